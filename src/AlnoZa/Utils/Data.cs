using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AlnoZa.Utils
{
	/// <summary>
	/// Tag values of a media file.
	/// </summary>
	public class BasicInfo
	{
		public string TagTitle;
		public string TagArtist;
		public string TagAlbum;
		public string TagYear;
		public string TagComment;
		public string TagGenre;
		public int TagTrack;
		public bool TagArtWork;
	}

	/// <summary>
	/// What is converted of one file: its tags, the chosen tracks and the trim interval.
	/// SelectedAudioTrackIds starts with one entry, the first audio track.
	/// </summary>
	public class ConversionInfo : BasicInfo
	{
		public int SelectedVideoTrackId;
		public List<int> SelectedAudioTrackIds = new List<int> { 0 };
		public bool Trim;
		public double trim_StartPos;
		public double trim_EndPos;
		public int OriginalVideoWidth;
	}

	/// <summary>
	/// Tag values to write into a file, with an optional cover image.
	/// </summary>
	public class TagsInfo
	{
		public int Track;
		public string Title;
		public string Year;
		public string Album;
		public string Genre;
		public string Artist;
		public string Comment;
		public string ArtworkFileName;
		public bool AttachPicture;
	}

	public class BasicErrorInfo
	{
		public BasicErrorInfo(string fileName, string message)
		{
			FileName = fileName;
			Message = message;
		}

		public string FileName { get; private set; }

		public string Message { get; set; }
	}

	public interface ITrackSet
	{
	}

	public class TrackSet : ITrackSet
	{
		public class BasicTrackInfo
		{
			public BasicTrackInfo(string name, int internalIndex)
			{
				Name = name;
				InternalIndex = internalIndex;
			}

			public string Name { get; private set; }

			public int InternalIndex { get; private set; }
		}

		public List<BasicTrackInfo> Tracks = new List<BasicTrackInfo>();
	}

	/// <summary>
	/// One file of the list with its output path (OutFileName and OutFilePath are the same value).
	/// </summary>
	public class ConversionItem
	{
		public ConversionItem(string fileName, string name, ConversionInfo info, double duration, TrackSet trackSet)
		{
			FileName = fileName;
			Name = name;
			Info = info;
			Duration = duration;
			TrackSet = trackSet;
		}

		public string FileName { get; private set; }

		public string Name { get; private set; }

		public string OutFileName { get; set; }

		public string OutFilePath
		{
			get { return OutFileName; }
			set { OutFileName = value; }
		}

		public object Info { get; private set; }

		public object TrackSet { get; private set; }

		public double Duration { get; private set; }
	}

	public class CustomListItemRow
	{
		public CustomListItemRow(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
	}

	/// <summary>
	/// A list entry made of text rows, holding the object it stands for.
	/// </summary>
	public class CustomListItem<T> : Collection<T>
	{
		public CustomListItem(object obj, IList<T> rows) : base(new List<T>(rows))
		{
			Object = obj;
		}

		public object Object { get; private set; }

		public override string ToString()
		{
			CustomListItemRow row = Count > 0 ? this[0] as CustomListItemRow : null;
			return row != null ? row.Text : base.ToString();
		}
	}
}
