/*
 * Copies tag values from a ConversionInfo into an mp3 file's ID3 v2 tag, and reads that tag back
 * into a new ConversionInfo. The temp folder and converter given through SetTempDir and
 * SetVideoConverter are used only when artwork is written, so set them before Write in that case.
 */
using System;

using AlnoZa.Utils;
using AlnoZa.AppFxApi;
using AlnoZa.VideoFileToIPOD;
using AlnoZa.DVSMP3TagEditor;
using AlnoZa.VideoUtils;

namespace AlnoZa.AVConverter
{
	internal class Mp3TagWriterImpl : IMp3TagWriter, ILoggable, IMp3TagReader
	{
		#region protected field

		protected string tempDir;
		protected CVideoConverterClass videoConverter;

		#endregion protected field

#region IMp3TagWriter Memebers

		public bool Init(string loggerId)
		{
			return true;
		}

		public void SetLogger(AlnoZa.Utils.ILogWriter log)
		{
		}

		public void SetTempDir(string tempDir)
		{
			this.tempDir = tempDir;
		}

		public void SetVideoConverter(object converter)
		{
			this.videoConverter = converter as CVideoConverterClass;
		}

		/// <summary>
		/// Null strings and a zero track leave the linked tag's existing value in place; the v2 tag
		/// is saved once at the end.
		/// </summary>
		public void Write(string fileName, ConversionInfo info)
		{
			ID3ComTagClass tag = new ID3ComTagClass();
			tag.Link(fileName);

			if (info.TagTitle != null)
			{
				tag.Title = info.TagTitle;
			}

			if (info.TagArtist != null)
			{
				tag.Artist = info.TagArtist;
			}

			if (info.TagAlbum != null)
			{
				tag.Album = info.TagAlbum;
			}

			if (info.TagYear != null)
			{
				tag.Year = info.TagYear;
			}

			if (info.TagTrack != 0)
			{
				tag.Track = info.TagTrack;
			}

			if (info.TagComment != null)
			{
				tag.Comment = info.TagComment;
			}

			if (info.TagArtWork)
			{
				VideoFunctions.SetCoverToTagsFromVideoFile(fileName, tempDir, videoConverter, tag);
			}

			tag.SaveV2Tag();
		}

#endregion IMp3TagWriter Memebers

#region IMp3TagReader Members

		public BasicInfo Read(string fileName)
		{
			// Non-mp3 names, in any letter case, and files without a v2 tag both yield null.
			if(!fileName.ToLower().EndsWith(".mp3"))
			{
				return null;
			}

			BasicInfo info = new ConversionInfo();

			ID3ComTagClass tag = new ID3ComTagClass();
			tag.Link(fileName);

			if (!tag.HasV2Tag)
			{
				return null;
			}

			info.TagAlbum = tag.Album;
			info.TagArtist = tag.Artist;
			info.TagComment = tag.Comment;
			info.TagTitle = tag.Title;
			// int.MaxValue becomes 0, the value Write treats as no track and skips.
			info.TagTrack = tag.Track == int.MaxValue ? 0 : tag.Track;
			info.TagYear = tag.Year;
			
			return info;
		}
#endregion IMp3TagReader Members
	}
}
