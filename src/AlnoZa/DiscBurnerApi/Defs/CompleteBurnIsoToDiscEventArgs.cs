/*
 * Callback raised with the recorder string when an ISO burn completes.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CompleteBurnIsoToDiscEventHandler(object sender, string discRecorder);
}
