/*
 * Lists video format codes as fixed integers. The three negative values mark same-as-input, raw
 * and unknown rather than real formats. The numbering has gaps, so code must not loop over the
 * codes or range-check them arithmetically.
 */
namespace AlnoZa.GalnoNix
{
    public enum TDVSVideoFormatType
    {
        BRARENIA_VIDEO_FORMAT_SAME_AS_INPUT = -3, // 0xFFFFFFFD
        BRARENIA_VIDEO_FORMAT_RAW = -2, // 0xFFFFFFFE
        BRARENIA_VIDEO_FORMAT_UNKNOWN = -1, // 0xFFFFFFFF
        BRARENIA_VIDEO_FORMAT_MP4_MPEG4 = 0,
        BRARENIA_VIDEO_FORMAT_AVI_XVID = 1,
        BRARENIA_VIDEO_FORMAT_VOB_MPEG2 = 2,
        BRARENIA_VIDEO_FORMAT_3GP_H263 = 3,
        BRARENIA_VIDEO_FORMAT_PSP = 4,
        BRARENIA_VIDEO_FORMAT_SWF = 5,
        BRARENIA_VIDEO_FORMAT_FLV = 6,
        BRARENIA_VIDEO_FORMAT_MJPEG = 7,
        BRARENIA_VIDEO_FORMAT_AVI_H264 = 8,
        BRARENIA_VIDEO_FORMAT_DVD_JAMAICA = 12, // 0x0000000C
        BRARENIA_VIDEO_FORMAT_DVD = 13, // 0x0000000D
        BRARENIA_VIDEO_FORMAT_MPEG1 = 14,
        /// <summary>
        /// The H.264 MP4 variants sit at 21, 22 and 31, which are not consecutive, so they cannot
        /// be matched as one range.
        /// </summary>
        BRARENIA_VIDEO_FORMAT_MP4_H264_MAIN = 21, // 0x00000015
        BRARENIA_VIDEO_FORMAT_MP4_H264_BASELINE = 22, // 0x00000016
        BRARENIA_VIDEO_FORMAT_MP4_H264_HIGH = 31, // 0x0000001F
        /// <summary>
        /// Defined as LITE minus one, which gives 41, so changing LITE's value also moves HARD.
        /// </summary>
        BRARENIA_VIDEO_FORMAT_PSP_H264_HARD = BRARENIA_VIDEO_FORMAT_PSP_H264_LITE - 1, // 0x00000029
        BRARENIA_VIDEO_FORMAT_PSP_H264_LITE = 42, // 0x0000002A
        BRARENIA_VIDEO_FORMAT_AVI_FOR_WII = 50, // 0x00000032
        BRARENIA_VIDEO_FORMAT_NINTENDO_DS = 51, // 0x00000033
        BRARENIA_VIDEO_FORMAT_MOV = 52, // 0x00000034
        BRARENIA_VIDEO_FORMAT_WEBM = 53, // 0x00000035
        BRARENIA_VIDEO_FORMAT_WMV = 54, // 0x00000036
        BRARENIA_VIDEO_FORMAT_MKV = 55, // 0x00000037
        BRARENIA_VIDEO_FORMAT_M2TS = 56, // 0x00000038
        BRARENIA_VIDEO_FORMAT_OGV = 57, // 0x00000039
    }
}
