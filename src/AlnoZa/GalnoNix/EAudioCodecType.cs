using System;
using System.Runtime.InteropServices;

namespace AlnoZa.GalnoNix
{
    /// <summary>
    /// The values cross into the native conversion engine as plain ints, so each member must keep
    /// its number; renaming is harmless, renumbering is not.
    /// </summary>
    [Guid("4AE6A982-7588-4022-B931-70D242773834")]
	public enum EAudioCodecType :int
	{
		/// <summary>
		/// Negative values are not output formats: they mean pass-through, raw, or an unrecognised
		/// format.
		/// </summary>
		BRARENIA_AUDIO_FORMAT_SAME_AS_INPUT      = -3,   ///< Saved as is
		BRARENIA_AUDIO_FORMAT_RAW                = -2,
		BRARENIA_AUDIO_FORMAT_UNKNOWN            = -1,   ///< Unknow format

		/// <summary>
		/// Numbering has gaps (5 to 7, 0xf to 0x13); a new member must not reuse a number the
		/// engine assigns to another format.
		/// </summary>
		BRARENIA_AUDIO_FORMAT_AAC                = 0x0,  ///< Audio-AAC-raw (no container)
		BRARENIA_AUDIO_FORMAT_MP3                = 0x1,  ///< Audio-MP3  (no container)
		BRARENIA_AUDIO_FORMAT_MP2                = 0x2,  ///< Audio-MP2 (no container)
		BRARENIA_AUDIO_FORMAT_AMR_NB             = 0x3,  ///< Audio-AMR raw (no container)
		BRARENIA_AUDIO_FORMAT_AAC_2              = 0x4,  ///< Audio-AAC in ADTS

		BRARENIA_AUDIO_FORMAT_OGG                = 0x8,  ///< Audio-OGG (no container)
		BRARENIA_AUDIO_FORMAT_WAV                = 0x9,  ///< Audio-WAV
		BRARENIA_AUDIO_FORMAT_WMAV2              = 0xa,  ///< Audio-WMAv2 (no container)
		BRARENIA_AUDIO_FORMAT_MP4                = 0xb,  ///< Audio-MP4 (no container)
		BRARENIA_AUDIO_FORMAT_FLAC               = 0xc,  ///< Audio-Flac (no container)
		BRARENIA_AUDIO_FORMAT_ALAC               = 0xd,  ///< Audio-Apple Lossless (no container)
		BRARENIA_AUDIO_FORMAT_AC3                = 0xe,  ///< Audio-AC-3 (no container)
		BRARENIA_AUDIO_FORMAT_PCM_S16LE          = 0x14, ///< Audio-PCM LittleEndian  16 bits int (WAV, no container)
		BRARENIA_AUDIO_FORMAT_PCM_S32LE          = 0x15, ///< Audio-PCM LittleEndian  32 bits int (WAV, no container)
		BRARENIA_AUDIO_FORMAT_PCM_U8             = 0x16, ///< Audio-PCM  unsigned 8 bits int (WAV, no container)
		BRARENIA_AUDIO_FORMAT_VORBIS             = 0x17, ///< Audio Vorbis (Ogg container)
		BRARENIA_AUDIO_FORMAT_M4A                = 0x18, ///< Audio-MP4 (M4A container)
		BRARENIA_AUDIO_FORMAT_M4B                = 0x19, ///< Audio-MP4 (M4B container)
	}    
}
