/*
 * Maps the program's video and audio format ids to display names and file extensions, and holds
 * the file-dialog filter and the list of taggable extensions. VideoFormat's numbers are cast
 * straight to the converter's format type in VideoFunctions, so they must keep their values;
 * AudioFormat.ID is mapped member by member there instead.
 */
using System.Collections.Generic;

namespace AlnoZa.Utils
{
	public static class VideoDefs
	{
		/// <summary>
		/// Output video formats, numbered as the converter's TDVSVideoFormatType.
		/// </summary>
		public enum VideoFormat
		{
			NONE = -1,
			MP4_MPEG4 = 0,
			AVI_XVID = 1,
			VOB_MPEG2 = 2,
			_3GP_H263 = 3,
			PSP = 4,
			SWF = 5,
			FLV = 6,
			/// <summary>
			/// The numbers are not consecutive; 7, for example, names no member, so a cast of 7
			/// falls to the default branches below.
			/// </summary>
			AVI_H264 = 8,
			MP4_H264_MAIN = 21,
			MP4_H264_BASELINE = 22,
			MP4_H264_HIGH = 31,
			MOV = 52,
			WEBM = 53,
			WMV = 54,
			MKV = 55,
			OGV = 57,
		}

		public static class VideoContainers
		{
			public static readonly string MEDIA_CONTAINER_UNKNOWN = "Unknown";
		}

		/// <summary>
		/// Description and pattern parts alternate, split by "|", with patterns split by ";": one
		/// choice for the listed media types, one for any file.
		/// </summary>
		public static readonly string AllVideoFormatsFileDialogFilter =
			"Video and audio files|*.avi;*.mp4;*.m4v;*.mov;*.mkv;*.flv;*.wmv;*.asf;*.mpg;*.mpeg;*.vob;*.3gp;*.webm;*.ogv;*.mp3;*.wav;*.ogg;*.flac;*.m4a;*.aac;*.wma|All files|*.*";

		/// <summary>
		/// Extensions (lower case) of the formats that take tags.
		/// </summary>
		public static readonly IEnumerable<string> TaggableFormats = new[] { "mp3" };

		/// <summary>
		/// Formats of downloaded web video.
		/// </summary>
		public enum VideoFormatType { FLV, MP4_H264_AAC, WMV, MP4_MP4V_AAC }

		public static string GetFormatExt(VideoFormatType format)
		{
			switch (format)
			{
				case VideoFormatType.FLV: return ".flv";
				case VideoFormatType.MP4_H264_AAC: return ".mp4";
				case VideoFormatType.WMV: return ".wmv";
				// MP4_MP4V_AAC and any value outside the enum land here and get ".m4v".
				default: return ".m4v";
			}
		}

		/// <summary>
		/// Takes a plain int so raw converter numbers can be passed; NONE and unlisted numbers give
		/// an empty name.
		/// </summary>
		public static string GetFormatName(int format)
		{
			switch ((VideoFormat)format)
			{
				case VideoFormat.MP4_MPEG4: return "MP4 (MPEG-4)";
				case VideoFormat.AVI_XVID: return "AVI (Xvid)";
				case VideoFormat.VOB_MPEG2: return "VOB (MPEG-2)";
				case VideoFormat._3GP_H263: return "3GP (H.263)";
				case VideoFormat.PSP: return "PSP (MPEG-4)";
				case VideoFormat.SWF: return "SWF";
				case VideoFormat.FLV: return "FLV";
				case VideoFormat.AVI_H264: return "AVI (H.264)";
				case VideoFormat.MP4_H264_MAIN: return "MP4 (H.264 Main)";
				case VideoFormat.MP4_H264_BASELINE: return "MP4 (H.264 Baseline)";
				case VideoFormat.MP4_H264_HIGH: return "MP4 (H.264 High)";
				case VideoFormat.MOV: return "MOV (H.264)";
				case VideoFormat.WEBM: return "WebM (VP8)";
				case VideoFormat.WMV: return "WMV";
				case VideoFormat.MKV: return "MKV (H.264)";
				case VideoFormat.OGV: return "OGV (Theora)";
				default: return "";
			}
		}
	}

	public static class AudioDefs
	{
		public static class AudioFormat
		{
			/// <summary>
			/// NONE is -1, then MP3 is 0 and each following member counts up by one.
			/// </summary>
			public enum ID { NONE = -1, MP3, AAC, MP2, AMR_NB, OGG, WAV, WMA, FLAC, ALAC, AC3 }

			public static string GetFormatExt(ID id)
			{
				switch (id)
				{
					case ID.MP3: return ".mp3";
					case ID.AAC: return ".m4a";
					case ID.MP2: return ".mp2";
					case ID.AMR_NB: return ".amr";
					case ID.OGG: return ".ogg";
					case ID.WAV: return ".wav";
					case ID.WMA: return ".wma";
					case ID.FLAC: return ".flac";
					// ALAC shares ".m4a" with AAC, so the extension alone does not tell the two
					// apart.
					case ID.ALAC: return ".m4a";
					case ID.AC3: return ".ac3";
					default: return "";
				}
			}
		}
	}
}
