/*
 * Callback raised with the recorder string when a file burn completes.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CompleteBurnFilesToDiscEventHandler(object sender, string discRecorder);
}
