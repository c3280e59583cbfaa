/*
 * Track-at-once burn stages; None has value zero and is the default.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnTrackAtOnceActionType
    {
        None,
        Preparing,
        Verifying,
        Writing,
        Finishing
    }
}
