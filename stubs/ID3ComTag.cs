// Stand-in for the native ID3 tag editor component (AlnoZa.DVSMP3TagEditor.ID3ComTagClass). It
// does the work on TagLibSharp: it reads a file's ID3v2 tag and writes it back as ID3v2.3.
using TagLib;

namespace AlnoZa.DVSMP3TagEditor
{
	public class ID3ComTagClass
	{
		private File file;
		private TagLib.Id3v2.Tag tag;

		/// <summary>
		/// Opens the file; its ID3v2 tag is created when it has none (HasV2Tag tells).
		/// </summary>
		public void Link(string fileName)
		{
			file = File.Create(fileName);
			tag = (TagLib.Id3v2.Tag)file.GetTag(TagTypes.Id3v2, false);
			HasV2Tag = tag != null;
			if (tag == null)
			{
				tag = (TagLib.Id3v2.Tag)file.GetTag(TagTypes.Id3v2, true);
			}
		}

		public bool HasV2Tag { get; private set; }

		public string Title
		{
			get { return tag.Title; }
			set { tag.Title = value; }
		}

		public string Artist
		{
			get { return tag.FirstPerformer; }
			set { tag.Performers = new[] { value }; }
		}

		public string Album
		{
			get { return tag.Album; }
			set { tag.Album = value; }
		}

		public string Year
		{
			get { return tag.Year == 0 ? "" : tag.Year.ToString(); }
			set
			{
				uint year;
				tag.Year = uint.TryParse(value, out year) ? year : 0;
			}
		}

		public string Comment
		{
			get { return tag.Comment; }
			set { tag.Comment = value; }
		}

		/// <summary>
		/// int.MaxValue for no track.
		/// </summary>
		public int Track
		{
			get { return tag.Track == 0 ? int.MaxValue : (int)tag.Track; }
			set { tag.Track = (uint)value; }
		}

		/// <summary>
		/// Makes the image the tag's front cover.
		/// </summary>
		public void AttachPicture(string imageFileName)
		{
			tag.Pictures = new IPicture[] { new Picture(imageFileName) { Type = PictureType.FrontCover } };
		}

		public void SaveV2Tag()
		{
			tag.Version = 3;
			file.Save();
			file.Dispose();
		}
	}
}
