/*
 * Callback raised with the recorder string when a format or erase completes.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void CompleteDiscFormatEraseEventHandler(object sender, string discRecorder);
}
