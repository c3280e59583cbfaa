/*
 * Describes a disc's media state as combinable bit values, and two masks split the descriptive
 * bits from the bits that block writing.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnDataMediaState
    {
        Unknown              = 0x00000000,
        OverwriteOnly        = 0x00000001,
        /// <summary>
        /// The same low bit as OverwriteOnly.
        /// </summary>
        RandomlyWritable     = 0x00000001,
        Blank                = 0x00000002,
        Appendable           = 0x00000004,
        FinalSession         = 0x00000008,

        /// <summary>
        /// This mask equals 0xF, so ANDing a state with it keeps only the four low descriptive
        /// bits.
        /// </summary>
        InformationalMask    = OverwriteOnly | Appendable | FinalSession | Blank,

        Damaged              = 0x00000400,
        EraseRequired        = 0x00000800,
        NonEmptySession      = 0x00001000,
        WriteProtected       = 0x00002000,
        Finalized            = 0x00004000,
        UnsupportedMedia     = 0x00008000,

        /// <summary>
        /// This mask equals 0xFC00, so a nonzero result from ANDing a state with it means at least
        /// one blocking condition is set.
        /// </summary>
        UnsupportedMask      = Finalized | WriteProtected | Damaged | EraseRequired | NonEmptySession | UnsupportedMedia
    };
}
