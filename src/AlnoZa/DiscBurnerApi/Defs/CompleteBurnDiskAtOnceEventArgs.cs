/*
 * Callback raised with the recorder string when a disc-at-once burn completes.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CompleteBurnDiscAtOnceEventHandler(object sender, string discRecorder);
}
