/*
 * Erase progress callback that passes the recorder string and the elapsed and estimated total
 * seconds as ints.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public delegate void DiscFormatEraseEventHandler(object sender, string discRecorder, int elapsedSeconds, int estimatedTotalSeconds);
}
