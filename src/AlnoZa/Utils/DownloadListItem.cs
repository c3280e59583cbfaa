/*
 * Models one row of the download list as an observable item. Each public setter stores its value
 * and then raises FieldUpdatedEventHandler with the FieldType of what changed, so a listener can
 * refresh just that part. ListItemActionType and FieldUpdatedEventArgs are what rows and their
 * owner exchange. GetStatusString turns the state and progress into the status text.
 */
using System;
using System.Drawing;

namespace AlnoZa.Utils
{
	/// <summary>
	/// What a row of the download list asks its owner to do.
	/// </summary>
	public enum ListItemActionType
	{
		CheckClicked, Click, ComboIndexChanged, DoubleClick, FormatButtonClicked, LearnMoreButtonClicked, MouseRightButtonClicked,
		OutputFolderButtonClicked, PauseButtonClicked, RemoveButtonClicked, SelectionChanged, StartButtonClicked, StopButtonClicked
	}

	public class FieldUpdatedEventArgs : EventArgs
	{
		public FieldUpdatedEventArgs(DownloadListItem.FieldType fieldType)
		{
			FieldType = fieldType;
		}

		public DownloadListItem.FieldType FieldType { get; private set; }
	}

	/// <summary>
	/// One download of the download list. Setting a field raises FieldUpdatedEventHandler, which
	/// the item's row follows.
	/// </summary>
	public class DownloadListItem
	{
		/// <summary>
		/// Inactive, Completed, Cancelled and Failed have no text of their own; GetStatusString
		/// shows Status for them.
		/// </summary>
		public enum ItemState { Inactive, Checking, Ready, Downloading, Converting, Processing, Enqueued, Paused, Completed, Cancelled, Failed }

		public enum ItemKind { Single, Multiple, Channel }

		public enum FieldType { Image, Duration, Progress, Status, DownloadedSize, DownloadRate, SelectedFormat, Title, State, SplitStatus, VideoCount, CheckedVideoCount }

		/// <summary>
		/// Raised on the setter's thread, after the new value is stored, even when the value did
		/// not change.
		/// </summary>
		public event EventHandler<FieldUpdatedEventArgs> FieldUpdatedEventHandler;

		private ItemState state;
		private string title, status, duration, selectedFormat, estimatedSize;
		private Image image;
		private float progress;
		private int videoCount, checkedVideoCount;

		/// <summary>
		/// Kind and Url are plain properties and raise no event.
		/// </summary>
		public ItemKind Kind { get; set; }

		public string Url { get; set; }

		/// <summary>
		/// Multiple and Channel both count as multi.
		/// </summary>
		public bool IsMultiItem
		{
			get { return Kind != ItemKind.Single; }
		}

		public ItemState State { get { return state; } set { state = value; Updated(FieldType.State); } }

		public string Title { get { return title; } set { title = value; Updated(FieldType.Title); } }

		public string Status { get { return status; } set { status = value; Updated(FieldType.Status); } }

		public string Duration { get { return duration; } set { duration = value; Updated(FieldType.Duration); } }

		public Image Image { get { return image; } set { image = value; Updated(FieldType.Image); } }

		/// <summary>
		/// Percent, 0 to 100.
		/// </summary>
		public float Progress { get { return progress; } set { progress = value; Updated(FieldType.Progress); } }

		public string SelectedFormat { get { return selectedFormat; } set { selectedFormat = value; Updated(FieldType.SelectedFormat); } }

		/// <summary>
		/// Raises FieldType.DownloadedSize, since no FieldType is named for the estimated size.
		/// </summary>
		public string EstimatedSize { get { return estimatedSize; } set { estimatedSize = value; Updated(FieldType.DownloadedSize); } }

		public int VideoCount { get { return videoCount; } set { videoCount = value; Updated(FieldType.VideoCount); } }

		public int CheckedVideoCount { get { return checkedVideoCount; } set { checkedVideoCount = value; Updated(FieldType.CheckedVideoCount); } }

		/// <summary>
		/// The state as a status line, e.g. "Downloading 45%".
		/// </summary>
		public string GetStatusString()
		{
			switch (state)
			{
				case ItemState.Checking: return "Checking...";
				case ItemState.Ready: return "Ready";
				// {0:0} rounds to a whole percent: a progress of 45.6 gives "Downloading 46%".
				case ItemState.Downloading: return string.Format("Downloading {0:0}%", progress);
				case ItemState.Converting: return string.Format("Converting {0:0}%", progress);
				case ItemState.Processing: return "Processing...";
				case ItemState.Enqueued: return "Waiting in the queue";
				case ItemState.Paused: return "Paused";
				// A null Status gives "", so callers never get null.
				default: return status ?? "";
			}
		}

		private void Updated(FieldType field)
		{
			// Without a listener a setter just stores its value.
			if (FieldUpdatedEventHandler != null)
			{
				FieldUpdatedEventHandler(this, new FieldUpdatedEventArgs(field));
			}
		}
	}
}
