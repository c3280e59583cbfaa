/*
 * Defines five burn type values, implicitly numbered zero through four in declaration order.
 */
namespace AlnoZa.BurnUtils
{
    public enum BurnGlobalType
    {
        Data,
        Image,
        DVDVideo,
        CDDATrackAtOnce,
        CDDADiscAtOnce
    }
}
