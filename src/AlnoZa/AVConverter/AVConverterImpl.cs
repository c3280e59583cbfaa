using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using System.Text;

using AlnoZa.AppFx;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;
using AlnoZa.Presets;
using AlnoZa.VideoFileToIPOD;
using AlnoZa.AVConverterApi;
using AlnoZa.VideoUtils;

namespace AlnoZa.AVConverter
{
	/// <summary>
	/// Converts a list of items on a background worker using one shared converter and records one
	/// error slot per item.
	/// </summary>
	public class AVConverterImpl : WorkerBase, IAVConverter, IWorker, ILoggable, IVideoHelper
	{
		#region private and protected fields

		/// <summary>
		/// Wrapper for video/audio converter
		/// </summary>
		private CVideoConverterClass videoConverter = new CVideoConverterClass();	// must not be null
		
		/// <summary>
		/// Helper to save preset fields to settings
		/// </summary>
		private Preset preset;

		/// <summary>
		/// Folder to save covers and converted samples
		/// </summary>
		private string tempDir = FileUtils.GetBrareniaFolder(FileUtils.BrareniaFolderType.EXTRACTEDCOVER);

		/// <summary>
		/// Cover extraction and writing to MP3 tags
		/// </summary>
		private IMp3TagWriter tagger = null;

		/// <summary>
		/// To trace errors
		/// </summary>
		private string loggerId;

		/// <summary>
		/// Whether to create a playlist of converted files
		/// </summary>
		private bool createPlayList;

		/// <summary>
		/// Errors of converted items, in the same order as the items
		/// </summary>
		private List<BasicErrorInfo> conversionErrors = new List<BasicErrorInfo>();

		#endregion private and protected fields

		//---------------------------------------------------------------------------------

#region Constructor

		/// <summary>
		/// Standard constructor
		/// </summary>
		public AVConverterImpl()
			:base()
		{
			this.WorkerSupportsCancellation = true;	// to change, if necessary
		}
#endregion Constructor

		//---------------------------------------------------------------------------------

#region IAVConverter Members

		#region public properties

		/// <summary>
		/// Property is not IProperty but global for all IWorker.
		/// </summary>
		void IAVConverter.SetIProgress(IProgressDlg iprogress)
		{
			base.SetIProgress(iprogress);
		}

		/// <summary>
		/// Getter of a list of BasicErrorInfo with the same count and order as items passed in Convert()
		/// </summary>
		public IList<BasicErrorInfo> ErrorInfos
		{
			get
			{
				return conversionErrors;
			}
		}

		#endregion public properties

		#region public methods

		/// <summary>
		/// Initializing of IAVConverter. Must be called before any other methods.
		/// </summary>
		/// <param name="obj">Object supporting IMp3TagWriter interface</param>
		/// <param name="loggerId">Identifier of logger to trace errors</param>
		/// <returns>Returns the result of IMp3TagWriter.Init(), or true if no IMp3TagWriter object was passed.</returns>
		/// <example>
		/// <code>
		/// AVConverter.Init(new Mp3TagWriterImpl(), loggerId);
		/// </code>
		/// </example>
		public bool Init(object obj, string loggerId)
		{
			this.tagger = obj as IMp3TagWriter;
			this.loggerId = loggerId;
			// With no tag writer passed, conversion still runs and simply skips tagging.
			return tagger != null ? tagger.Init(loggerId) : true;
		}

		/// <summary>
		/// Sets folder to store converted sample preview and covers
		/// </summary>
		/// <param name="tempDir">Full pathname to temporary folder</param>
		/// <example>
		/// <code>
		/// AVConverter.SetTempDir("c:\\data\\brarenia\\AlnoZa");
		/// </code>
		/// </example>
		public void SetTempDir(string tempDir)
		{
			this.tempDir = tempDir;
		}

		/// <summary>
		/// Returns a set of supported video formats
		/// </summary>
		/// <returns>List of video format constants</returns>
		private List<TDVSVideoFormatType> GetSupportedVideoFormats()
		{
			List<TDVSVideoFormatType> formatsList = new List<TDVSVideoFormatType>();

			uint num = videoConverter.GetNumberOfSupportedVideoFormats();
			for (uint i = 0; i < num; i++)
			{
				formatsList.Add(videoConverter.GetSupportedVideoFormatByIndex(i));
			}

			return formatsList;
		}

		/// <summary>
		/// Returns container names of supported video formats. Unknown format is included with an empty name
		/// </summary>
		/// <returns>Dictionary, with key and value lines as format constant - container name</returns>
		/// <example>
		/// <code>
		/// IDictionary videoExtensions = avConverter.GetVideoExtensions();
		/// </code>
		/// </example>
		public IDictionary<int, string> GetVideoExtensions()
		{
			Dictionary<int, string> dict = new Dictionary<int, string>();

			List<TDVSVideoFormatType> videoFormats = GetSupportedVideoFormats();
			// Relies on the converter reporting the same count as GetSupportedVideoFormats just
			// did; a larger count would index past the list.
			uint num = videoConverter.GetNumberOfSupportedVideoFormats();
			for (uint i = 0; i < num; i++)
			{
				string containerName = VideoFunctions.GetContainerName(videoFormats[(int)i], videoConverter);
				dict[(int)videoFormats[(int)i]] = (containerName == VideoDefs.VideoContainers.MEDIA_CONTAINER_UNKNOWN ? "" : containerName);
			}
			// Key -1 stands for an unknown format, so lookups with it return an empty name instead
			// of failing.
			dict[-1] = ""; //unknown format
			return dict;
		}

		/// <summary>
		/// Returns a set of supported video codecs for UI
		/// </summary>
		/// <returns>Dictionary, with key and value lines as format constant - codec name</returns>
		/// <example>
		/// <code>
		/// IDictionary videoCodecs = avConverter.GetSupportedVideoCodecsDict();
		/// </code>
		/// </example>
		public IDictionary<int, string> GetSupportedVideoCodecsDict()
		{
			List<TDVSVideoFormatType> videoFormats = GetSupportedVideoFormats();
			IDictionary<int, string> dict = new Dictionary<int, string>();
			uint num = videoConverter.GetNumberOfSupportedVideoFormats();
			for (uint i = 0; i < num; i++)
			{
				int format = (int)videoFormats[(int)i];
				dict[format] = VideoFunctions.GetCodecName(format, videoConverter);
			}

			return dict;
		}

		/// <summary>
		/// Returns a set of supported video formats for UI
		/// </summary>
		/// <returns>Dictionary, with key and value lines as format constant - format name</returns>
		/// <example>
		/// <code>
		/// IDictionary videoFormats = avConverter.GetSupportedVideoFormatsDict();
		/// </code>
		/// </example>
		public IDictionary<int, string> GetSupportedVideoFormatsDict()
		{
			List<TDVSVideoFormatType> videoFormats = GetSupportedVideoFormats();
			IDictionary<int, string> dict = new Dictionary<int, string>();

			uint num = videoConverter.GetNumberOfSupportedVideoFormats();
			for (uint i = 0; i < num; i++)
			{
				int format = (int)videoFormats[(int)i];
				dict[format] = VideoDefs.GetFormatName(format);
			}

			return dict;
		}

		/// <summary>
		/// Worker thread routine to convert using thirdparty thread
		/// </summary>
		protected override void bgw_DoWork(object sender, DoWorkEventArgs e)
		{
			AVConverterImpl sourceObj = sender as AVConverterImpl;
			// The argument must be a List of ConversionItem, as passed by Convert; any other IList
			// type makes this cast throw.
			IList<ConversionItem> itemList = (List<ConversionItem>)e.Argument;
			ConversionInfo info;
			Preset preset = sourceObj.preset;
			CVideoConverterClass videoConverter = sourceObj.videoConverter;

			// Waits at most about 2 seconds (100 x 20 ms) for the progress dialog to become ready,
			// then continues anyway.
			for (int i = 0; i < 100; i++)
			{
				System.Threading.Thread.Sleep(20);
				if (sourceObj.iprogress == null || sourceObj.iprogress.Ready)	// default thirdparty thread gets Ready after some time
				{
					break;
				}
			}
			
			if (sourceObj.iprogress != null)
			{
				sourceObj.iprogress.SetProgress(1);
				sourceObj.iprogress.SetTotalProgress(1);
			}

			double totalDuration = 0d;
			// Fills ErrorInfos with one slot per item before any conversion so index i always
			// matches item i; zero-duration items are flagged up front but still attempted.
			for (int i = 0; i < itemList.Count; i++)
			{
				conversionErrors.Add(null);
				if (itemList[i].Duration == 0)
				{
					conversionErrors[i] = new BasicErrorInfo(itemList[i].FileName, "Zero duration file");
				}
				// The sum is the denominator for overall progress; if every item has zero
				// duration, the total percentage stays 0.
				totalDuration += itemList[i].Duration;
			}
			double totalDurationBefore = 0d;

			TDVSVideoStreamOptions videoOptions = new TDVSVideoStreamOptions();
			if (preset.VideoFormat != (int)VideoDefs.VideoFormat.NONE)
			{
				videoOptions.nFormatType = VideoFunctions.GetVideoFormatType((VideoDefs.VideoFormat)preset.VideoFormat);
				// The crop-to-fit flag is OR-ed into the width field, so the width value must not
				// use that flag's bits.
				videoOptions.nWidth = preset.VideoWidth | (int)TDVSWidthHeightFlags.WHF_RATIO_CROP_TO_FIT;
				videoOptions.nHeight = preset.VideoHeight;
				videoOptions.dFrameRate = preset.VideoFrameRate;
				videoOptions.nBitRate = preset.VideoBitrate;
			}
			else
			{
				videoOptions.nFormatType = TDVSVideoFormatType.BRARENIA_VFT_INVALID_UNKNOWN;
			}

			TDVSAudioStreamOptions audioOptions = new TDVSAudioStreamOptions();
			// Audio options are built once from the preset and reused for every item.
			audioOptions.nFormatType = VideoFunctions.GetAudioFormatType((AudioDefs.AudioFormat.ID)preset.AudioFormat);
			audioOptions.nBitRate = preset.AudioBitrate;
			audioOptions.nSampleRate = preset.AudioSampleRate;
			audioOptions.nChannels = preset.AudioChannels;

			for (int i = 0; i < itemList.Count; i++)		// items to convert
			{
				if (sourceObj.iprogress != null)
				{
					sourceObj.iprogress.RemoveLastProcessString();
					// Replaces the previous item's progress line with this file's name, then adds
					// a fresh progress line for it.
					sourceObj.iprogress.AddProcessString(new ProcessingString(itemList[i].FileName, sourceObj.iprogress.GetColor(ProgressColorKind.PROC_DONE)));
					sourceObj.iprogress.AddProcessString(new ProcessingString(ProcessingString.StringKind.PROGRESS));
				}

				info = itemList[i].Info as ConversionInfo;
				try
				{
					videoConverter.Open(itemList[i].FileName);
					if (preset.VideoFormat != (int)VideoDefs.VideoFormat.NONE)
					{
						videoConverter.AddOutputVideoFormat(info.SelectedVideoTrackId, videoOptions);
					}
					if (preset.AudioFormat != (int)AudioDefs.AudioFormat.ID.NONE)
					{
						// With no audio track selected, a file is still converted if video output
						// is requested; only audio-only output fails.
						if (info.SelectedAudioTrackIds.Count == 0)
						{
							if (preset.VideoFormat == (int)VideoDefs.VideoFormat.NONE)
							{
								throw new Exception("No audio track found");
							}
						}
						else
						{
							videoConverter.AddOutputAudioFormat(
								(itemList[i].TrackSet as TrackSet).Tracks[info.SelectedAudioTrackIds[0]].InternalIndex, audioOptions);
						}
					}
	 
					if (info.Trim)
					{

						// The converter takes a start and a length, so the end position is turned
						// into a duration, e.g. start 10 and end 25 give 15.
						videoConverter.SetTimeInterval(info.trim_StartPos, info.trim_EndPos - info.trim_StartPos);
					}

					videoConverter.Save(itemList[i].OutFileName);
					
					while (true)
					{
						System.Threading.Thread.Sleep(100);
						// Polled every 100 ms; on cancel both bars jump to 100 and the remaining
						// items are skipped after this loop.
						if (sourceObj.CancellationPending)
						{
							if (log != null) log.Info("worker.CancellationPending is true, cancel the task");
							if (sourceObj.iprogress != null)
							{
								sourceObj.iprogress.SetProgress(100);
								sourceObj.iprogress.SetTotalProgress(100);
							}
							sourceObj.cancelled = true;
							break;
						}

						double posinsec = 0;
						TDVSConverterErrorCode errCode;
						videoConverter.GetTimeProcessedEx(out posinsec, out errCode);
						if (errCode != TDVSConverterErrorCode.AVERR_NO_ERROR)
						{
							// Throwing moves this item into the catch below, so its error is
							// recorded and the next item still runs.
							throw new Exception("videoConverter returned " + errCode.ToString());
						}
						double duration = videoConverter.Duration;
						// A negative position signals that saving has finished; this file's
						// duration is then added to the base for overall progress.
						if (posinsec < 0)	// is finished
						{
							totalDurationBefore += duration;

							System.Threading.Thread.Sleep(2000);	// make sure AV converter has released the sample file
							break;
						}
						
						// Per-file percentage, e.g. 30 s processed of 120 s gives 25; values of 0
						// and 1 are not sent because the bar already starts at 1.
						int currentPos = (int)(posinsec * 100 / duration);
						if (currentPos > 1)
						{
							if (sourceObj.iprogress != null)
							{
								sourceObj.iprogress.SetProgress(currentPos);
							}
						}

						// Overall progress adds the durations of finished files, e.g. 60 s done
						// before plus 30 s now, out of 180 s total, gives 50.
						double totalPosInSec = posinsec + totalDurationBefore;
						double totalCurrentPos = totalDuration > 0 ? totalPosInSec * 100 / totalDuration : 0;
						if (sourceObj.iprogress != null)
						{
							sourceObj.iprogress.SetTotalProgress((int)totalCurrentPos);
						}

						ProgressChangedEventArgs progressArgs =
							new ProgressChangedEventArgs((int)totalCurrentPos, totalCurrentPos);

						sourceObj.bgw_ProgressChanged(sender, progressArgs);
					}

					if (sourceObj.cancelled)
					{
						break;
					}

					// Tagging uses the same converter that just produced the file, after the save
					// has finished.
					if (sourceObj.tagger != null)
					{
						sourceObj.tagger.SetTempDir(sourceObj.tempDir);
						sourceObj.tagger.SetVideoConverter(videoConverter);
						sourceObj.tagger.Write(itemList[i].OutFileName, info);
					}
					ItemProcessedEventArgs itemArgs = new ItemProcessedEventArgs(i, itemList[i]);
					sourceObj.itemProcessedHandler(sender, itemArgs);
				}
				catch (System.Exception e1)
				{
					if (log != null)
					{
						log.Error("Exception: " + e1.Message);
					}
					// Keeps the zero-duration entry already created for this item and replaces its
					// message with the exception text.
					if (conversionErrors[i] == null)
					{
						conversionErrors[i] = new BasicErrorInfo(itemList[i].FileName, e1.Message);
					}
					else
					{
						conversionErrors[i].Message = e1.Message;
					}

					if (sourceObj.iprogress != null)
					{
						sourceObj.iprogress.RemoveLastProcessString();
						// Removes both the name line and the progress line, then shows the name
						// again in the error colour.
						sourceObj.iprogress.RemoveLastProcessString();

						sourceObj.iprogress.AddProcessString(new ProcessingString(itemList[i].FileName, sourceObj.iprogress.GetColor(ProgressColorKind.PROC_ERROR)));
						sourceObj.iprogress.AddProcessString(new ProcessingString(ProcessingString.StringKind.PROGRESS));
					}

				}
			}

			// The playlist holds the output names of the items that did not fail.
			if(!sourceObj.cancelled && sourceObj.createPlayList)
			{
				List<string> fileList = new List<string>();
				foreach(ConversionItem item in itemList)
				{
					if (conversionErrors[itemList.IndexOf(item)] == null)
						fileList.Add(item.OutFileName);
				}

				iTunesHelper itunesHelper = new iTunesHelper(videoConverter);
				StringBuilder sbTitle = new StringBuilder("New Playlist ");
				sbTitle.AppendFormat("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
				itunesHelper.CreateiTunesPlaylist(sbTitle.ToString(), fileList);
			}

			if (sourceObj.iprogress != null)
			{
				sourceObj.iprogress.RemoveLastProcessString();
			}
		}

		public void SetPreset(object preset)
		{
			this.preset = preset as Preset;
		}

		public void SetTagsWriter(IMp3TagWriter w) { Init(w, loggerId); }

		/// <summary>
		/// Starts versatile conversion
		/// </summary>
		/// <param name="items">Items to convert</param>
		/// <param name="createPlayList">Whether to create a playlist of converted files</param>
		/// <example>
		/// <code>
		/// avConverter.Convert(items, false);
		/// </code>
		/// </example>
		public void Convert(IList<ConversionItem> items, bool createPlayList)
		{
			this.createPlayList = createPlayList;

			cancelled = false;
			// Clears through the property, which returns the same list the worker fills, so
			// results from an earlier run are dropped.
			ErrorInfos.Clear();
			bgw.RunWorkerAsync(items);
		}
#endregion public methods
#endregion IAVConverter Members

#region IWorker Members

		/// <summary>
		/// See IWorker.cs
		/// </summary>
		void IWorker.SetResourceManagers(ResourceManager managerClass, ResourceManager managerApi)
		{
			base.SetResourceManagers(managerClass, managerApi);
		}

		/// <summary>
		/// See IWorker.cs
		/// </summary>
		void IWorker.Cancel()
		{
			base.Cancel();
		}

		/// <summary>
		/// See IWorker.cs
		/// </summary>
		event EventHandler<RunWorkerCompletedEventArgs> IWorker.completedEvent
		{
			add
			{
				base.completedEvent += value;
			}
			remove
			{
				base.completedEvent -= value;
			}
		}

		/// <summary>
		/// See IWorker.cs
		/// </summary>
		event EventHandler<ProgressChangedEventArgs> IWorker.progressChangedEvent
		{
			add
			{
				base.progressChangedEvent += value;
			}
			remove
			{
				base.progressChangedEvent -= value;
			}
		}

		/// <summary>
		/// See IWorker.cs
		/// </summary>
		event EventHandler<ItemProcessedEventArgs> IWorker.itemProcessedEvent
		{
			add
			{
				base.itemProcessedEvent += value;
			}
			remove
			{
				base.itemProcessedEvent -= value;
			}
		}
#endregion IWorker members ==========

		#region ILoggable Members

		/// <summary>
		/// See ILoggable.cs
		/// </summary>
		void ILoggable.SetLogger(AlnoZa.Utils.ILogWriter value)
		{
			base.SetLogger(value);
		}

		#endregion

		#region IVideoHelper Members

		public double GetDuration(string fileName)
		{
			// Returns -1 when the file cannot be opened; the error is logged only if a logger is
			// set.
			StringBuilder sbLogMessage;
			try
			{
				if (VideoFunctions.OpenFileWithConverter(fileName, videoConverter, false))
				{
					return videoConverter.Duration;
				}
				else
				{
					throw new ThirdPartyLibException("VideoFunctions.OpenFileWithConverter() returns false");
				}
			}
			catch (Exception e)
			{
				if (log != null)
				{
					sbLogMessage = new StringBuilder("Failed to OpenFileWithConverter(");
					sbLogMessage.AppendFormat("{0}): {1}", fileName, e.Message);
					log.Error(sbLogMessage.ToString());
				}
			}

			return -1;
		}

		public int GetVideoTrackId(string fileName)
		{
			// Falls back to 0 when the file has no video stream and reading stream 0 throws.
			int ret = 0;	// only one video track in one file is supported
			CVideoConverterClass videoConverter = new CVideoConverterClass();
			videoConverter.Open(fileName);
			IAVInformationExtractor ie = videoConverter as IAVInformationExtractor;
			try
			{
				ret = ie.GetInputVideoStream(0).nIndex;
			}
			catch (Exception)
			{
				// no video tracks
			}
			return ret;
		}

		public ITrackSet GetAudioTracks(string fileName)
		{
			TrackSet ts = new TrackSet();
			// Uses its own converter, so the shared one used for conversion is not reopened.
			CVideoConverterClass videoConverter = new CVideoConverterClass();
			videoConverter.Open(fileName);
			IAVInformationExtractor ie = videoConverter as IAVInformationExtractor;
			uint num = ie.GetInputAudioStreamCount();

			TDVSAudioStreamOptions audioOptions;
			StringBuilder sbValue = new StringBuilder();
			for (uint i = 0; i < num; i++)
			{
				audioOptions = ie.GetInputAudioStream(i);

				sbValue.Remove(0, sbValue.Length);
				// Bitrate is shown in kilobits, e.g. 128000 becomes "128 KBit".
				sbValue.AppendFormat("{0}, {1} Hz, {2} KBit, {3} channels",
					ie.GetAudioFormatName(audioOptions.nFormatType), audioOptions.nSampleRate, audioOptions.nBitRate / 1000, audioOptions.nChannels);
				
				// Stores the stream's own index, which Convert later passes to
				// AddOutputAudioFormat as InternalIndex.
				TrackSet.BasicTrackInfo track = new TrackSet.BasicTrackInfo(sbValue.ToString(), (int)audioOptions.nIndex);
				ts.Tracks.Add(track);
			}
			
			return ts;
		}

		#endregion
	}
}
