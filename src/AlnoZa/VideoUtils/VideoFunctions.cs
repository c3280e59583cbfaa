/*
 * Translates the program's video and audio format ids into the converter component's types and
 * codec names, and drives the converter to open a file and grab a cover frame. GetVideoFormatType
 * is a plain numeric cast, while audio ids are mapped member by member.
 */
using System;
using System.IO;
using AlnoZa.DVSMP3TagEditor;
using AlnoZa.Utils;
using AlnoZa.VideoFileToIPOD;

namespace AlnoZa.VideoUtils
{
	/// <summary>
	/// Glue between the program's format definitions and the video converter component.
	/// </summary>
	public static class VideoFunctions
	{
		public static string GetContainerName(TDVSVideoFormatType format, CVideoConverterClass converter)
		{
			return ExtensionMethods.AsString(converter.GetContainerType(format));
		}

		public static string GetCodecName(int format, CVideoConverterClass converter)
		{
			// Every format not listed here, such as AVI_H264, MP4_H264_MAIN, MOV, MKV or an
			// undefined number like 7, reports "H.264".
			switch ((VideoDefs.VideoFormat)format)
			{
				case VideoDefs.VideoFormat.MP4_MPEG4:
				case VideoDefs.VideoFormat.PSP: return "MPEG-4";
				case VideoDefs.VideoFormat.AVI_XVID: return "Xvid";
				case VideoDefs.VideoFormat.VOB_MPEG2: return "MPEG-2";
				case VideoDefs.VideoFormat._3GP_H263: return "H.263";
				case VideoDefs.VideoFormat.SWF:
				case VideoDefs.VideoFormat.FLV: return "Sorenson H.263";
				case VideoDefs.VideoFormat.WEBM: return "VP8";
				case VideoDefs.VideoFormat.WMV: return "WMV8";
				case VideoDefs.VideoFormat.OGV: return "Theora";
				case VideoDefs.VideoFormat.NONE: return "";
				default: return "H.264";
			}
		}

		public static TDVSVideoFormatType GetVideoFormatType(VideoDefs.VideoFormat format)
		{
			// Depends on VideoFormat's numbers equalling the converter's, e.g. MOV (52) becomes
			// converter format 52.
			return (TDVSVideoFormatType)(int)format;
		}

		public static TDVSAudioFormatType GetAudioFormatType(AudioDefs.AudioFormat.ID format)
		{
			// Audio ids are mapped by name rather than cast; NONE and any unlisted value give the
			// invalid type.
			switch (format)
			{
				case AudioDefs.AudioFormat.ID.MP3: return TDVSAudioFormatType.BRARENIA_AFT_MP3;
				case AudioDefs.AudioFormat.ID.AAC: return TDVSAudioFormatType.BRARENIA_AFT_AAC;
				case AudioDefs.AudioFormat.ID.MP2: return TDVSAudioFormatType.BRARENIA_AFT_MP2;
				case AudioDefs.AudioFormat.ID.AMR_NB: return TDVSAudioFormatType.BRARENIA_AFT_AMR_NB;
				case AudioDefs.AudioFormat.ID.OGG: return TDVSAudioFormatType.BRARENIA_AFT_OGG;
				case AudioDefs.AudioFormat.ID.WAV: return TDVSAudioFormatType.BRARENIA_AFT_WAV;
				case AudioDefs.AudioFormat.ID.WMA: return TDVSAudioFormatType.BRARENIA_AFT_WMAV2;
				case AudioDefs.AudioFormat.ID.FLAC: return TDVSAudioFormatType.BRARENIA_AFT_FLAC;
				case AudioDefs.AudioFormat.ID.ALAC: return TDVSAudioFormatType.BRARENIA_AFT_ALAC;
				case AudioDefs.AudioFormat.ID.AC3: return TDVSAudioFormatType.BRARENIA_AFT_AC3;
				default: return TDVSAudioFormatType.BRARENIA_AFT_INVALID_UNKNOWN;
			}
		}

		/// <summary>
		/// Makes a frame of the video the converter has open (from its middle) the cover of the
		/// MP3's tag; the image is saved in tempDir.
		/// </summary>
		public static void SetCoverToTagsFromVideoFile(string mp3FileName, string tempDir, CVideoConverterClass converter, ID3ComTagClass tag)
		{
			Directory.CreateDirectory(tempDir);
			// The frame is named after the MP3, e.g. "song.mp3" with tempDir "/tmp/c" gives
			// "/tmp/c/song.jpg".
			string image = Path.Combine(tempDir, Path.GetFileNameWithoutExtension(mp3FileName) + ".jpg");
			// Takes the frame at half of the converter's Duration, so the video must already be
			// open in it, as OpenFileWithConverter arranges; the image must exist before it is
			// attached.
			converter.SaveFrame(converter.Duration / 2, image);
			tag.AttachPicture(image);
		}

		/// <summary>
		/// Opens the file in the converter; false when it cannot be opened, unless rethrow is set.
		/// </summary>
		public static bool OpenFileWithConverter(string fileName, CVideoConverterClass converter, bool rethrow)
		{
			try
			{
				converter.Open(fileName);
				return true;
			}
			catch (Exception)
			{
				// A bare throw passes on the original exception with its stack trace.
				if (rethrow) throw;
				return false;
			}
		}
	}
}
