/*
 * Numbers the phases of a disc-at-once burn: preparing, writing and finishing.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnDiscAtOnceActionType
    {
        None = 0x0,
        Preparing = 0x1,
        Writing = 0x2,
        Finishing = 0x3
    };
}
