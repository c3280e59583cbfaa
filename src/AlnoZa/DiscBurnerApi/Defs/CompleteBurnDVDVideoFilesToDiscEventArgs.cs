/*
 * Callback raised with the recorder string when a DVD-video file burn completes.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CompleteBurnDVDVideoFilesToDiscEventHandler(object sender, string discRecorder);
}
