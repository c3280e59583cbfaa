/*
 * Lists the media profile kinds a recorder can report, each pinned to an explicit hexadecimal code
 * and grouped by media family, so a numeric profile code can be cast straight to a member.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnProfileType
    {
        /// <summary>
        /// Zero means no usable profile, and it is also the default value of an unset field of this
        /// type.
        /// </summary>
        Invalid                 = 0x0000,

        NonRemovableDisk        = 0x0001,
        RemovableDisk           = 0x0002,

        MoErasable              = 0x0003,
        MoWriteOnce             = 0x0004,
        AsMo                    = 0x0005,

        Cdrom                   = 0x0008,
        CdRecordable            = 0x0009,
        CdRewritable            = 0x000A,

        Dvdrom                  = 0x0010,
        DvdDashRecordable       = 0x0011,
        DvdRam                  = 0x0012,
        DvdDashRewritable       = 0x0013,
        DvdDashRwSequential     = 0x0014,
        DvdDashRDualSequential  = 0x0015,
        DvdDashRDualLayerJump   = 0x0016,
        DvdPlusRw               = 0x001A,
        DvdPlusR                = 0x001B,

        Ddcdrom                 = 0x0020,
        DdcdRecordable          = 0x0021,
        DdcdRewritable          = 0x0022,

        DvdPlusRwDual           = 0x002A,
        DvdPlusRDual            = 0x002B,

        BdRom                   = 0x0040,
        BdRSequential           = 0x0041,
        BdRRandomRecording      = 0x0042,
        BdRewritable            = 0x0043,

        HdDvdRom                = 0x0050,
        HdDvdRecordable         = 0x0051,
        HdDvdRam                = 0x0052,

        /// <summary>
        /// Codes between the listed ones have no name, so casting an unlisted number gives a value
        /// that matches no member.
        /// </summary>
        NonStandard             = 0xffff
    }
}
