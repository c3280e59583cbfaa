using System;
using System.Collections.Generic;
using System.Drawing;
using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;

namespace AlnoZa.AVConverterApi
{
	/// <summary>
	/// Converts a list of items with one preset on a background worker.
	/// </summary>
	public interface IAVConverter : IWorker
	{
		void SetIProgress(IProgressDlg iprogress);
		IList<BasicErrorInfo> ErrorInfos { get; }
		void SetPreset(object preset);
		void SetTagsWriter(IMp3TagWriter writer);
		void Convert(IList<ConversionItem> items, bool createPlayList);
		IDictionary<int, string> GetSupportedVideoFormatsDict();
		IDictionary<int, string> GetSupportedVideoCodecsDict();
		IDictionary<int, string> GetVideoExtensions();
	}

	/// <summary>
	/// Probes media files. GetDuration returns -1 for a file that cannot be read.
	/// </summary>
	public interface IVideoHelper
	{
		double GetDuration(string fileName);
		int GetVideoTrackId(string fileName);
		ITrackSet GetAudioTracks(string fileName);
	}

	/// <summary>
	/// Progress display the worker reports to; called from the worker thread.
	/// </summary>
	public interface IProgressDlg
	{
		bool Ready { get; }
		void SetProgress(int percent);
		void SetTotalProgress(int percent);
		void RemoveLastProcessString();
		void AddProcessString(ProcessingString line);
		Color GetColor(ProgressColorKind kind);
	}
}
