/*
 * Lists audio format codes as fixed integers. The three negative values mark same-as-input, raw
 * and unknown rather than real formats. The positive codes skip numbers, so they cannot be treated
 * as a contiguous range.
 */
namespace AlnoZa.GalnoNix
{
    public enum TDVSAudioFormatType
    {
        BRARENIA_AUDIO_FORMAT_SAME_AS_INPUT = -3, // 0xFFFFFFFD
        BRARENIA_AUDIO_FORMAT_RAW = -2, // 0xFFFFFFFE
        BRARENIA_AUDIO_FORMAT_UNKNOWN = -1, // 0xFFFFFFFF
        BRARENIA_AUDIO_FORMAT_AAC = 0,
        BRARENIA_AUDIO_FORMAT_MP3 = 1,
        BRARENIA_AUDIO_FORMAT_MP2 = 2,
        BRARENIA_AUDIO_FORMAT_AMR_NB = 3,
        /// <summary>
        /// AAC_2 has its own code 4, separate from AAC at 0, so a check against AAC alone will not
        /// match it.
        /// </summary>
        BRARENIA_AUDIO_FORMAT_AAC_2 = 4,
        BRARENIA_AUDIO_FORMAT_OGG = 8,
        BRARENIA_AUDIO_FORMAT_WAV = 9,
        BRARENIA_AUDIO_FORMAT_WMAV2 = 10, // 0x0000000A
        BRARENIA_AUDIO_FORMAT_MP4 = 11, // 0x0000000B
        BRARENIA_AUDIO_FORMAT_FLAC = 12, // 0x0000000C
        BRARENIA_AUDIO_FORMAT_ALAC = 13, // 0x0000000D
        BRARENIA_AUDIO_FORMAT_AC3 = 14, // 0x0000000E
        BRARENIA_AUDIO_FORMAT_PCM_S16LE = 20, // 0x00000014
        BRARENIA_AUDIO_FORMAT_PCM_S32LE = 21, // 0x00000015
        BRARENIA_AUDIO_FORMAT_PCM_U8 = 22,
        BRARENIA_AUDIO_FORMAT_VORBIS = 23,
        BRARENIA_AUDIO_FORMAT_M4A = 24,
    }
}
