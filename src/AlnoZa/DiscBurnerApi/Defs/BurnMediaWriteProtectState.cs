/*
 * Each write-protect reason has its own bit, so one value can carry several reasons, and 0 means
 * Unknown.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnMediaWriteProtectState
    {
        Unknown              = 0x00000000,
        UntilPowerdown       = 0x00000001,
        ByCartridge          = 0x00000002,
        ByMediaSpecificReason= 0x00000004,
        BySoftwareWriteProtect=0x00000008,
        ByDiscControlBlock   = 0x00000010,
        ReadOnlyMedia        = 0x00004000
    };
}
