/*
 * Write stages numbered from zero with None as the default; Verifying has a higher number than
 * Completed.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnWriteActionType
    {
        None,
        ValidatingMedia,
        FormattingMedia,
        InitializingHardware,
        CalibratingPower,
        WritingData,
        Finalization,
        Completed,
        Verifying
    }
}
