/*
 * Callback raised with the recorder string when a track-at-once burn completes.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CompleteBurnTrackAtOnceEventHandler(object sender, string discRecorder);
}
