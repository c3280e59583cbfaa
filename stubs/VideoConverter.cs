// Stand-in for the native video converter component (type library AlnoZa.VideoFileToIPOD:
// CVideoConverterClass, IAVInformationExtractor and the TDVS* types). It is not the native
// engine: it hands the work on to Debian's ffprobe (probing) and ffmpeg (conversion, frames).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace AlnoZa.VideoFileToIPOD
{
	public enum TDVSVideoFormatType
	{
		BRARENIA_VFT_INVALID_UNKNOWN = -1,
		BRARENIA_VFT_MP4_MPEG4 = 0,
		BRARENIA_VFT_AVI_XVID = 1,
		BRARENIA_VFT_VOB_MPEG2 = 2,
		BRARENIA_VFT_3GP_H263 = 3,
		BRARENIA_VFT_PSP = 4,
		BRARENIA_VFT_SWF = 5,
		BRARENIA_VFT_FLV = 6,
		BRARENIA_VFT_AVI_H264 = 8,
		BRARENIA_VFT_MP4_H264_MAIN = 21,
		BRARENIA_VFT_MP4_H264_BASELINE = 22,
		BRARENIA_VFT_MP4_H264_HIGH = 31,
		BRARENIA_VFT_MOV = 52,
		BRARENIA_VFT_WEBM = 53,
		BRARENIA_VFT_WMV = 54,
		BRARENIA_VFT_MKV = 55,
		BRARENIA_VFT_OGV = 57,
	}

	public enum TDVSAudioFormatType
	{
		BRARENIA_AFT_INVALID_UNKNOWN = -1,
		BRARENIA_AFT_AAC = 0,
		BRARENIA_AFT_MP3 = 1,
		BRARENIA_AFT_MP2 = 2,
		BRARENIA_AFT_AMR_NB = 3,
		BRARENIA_AFT_OGG = 8,
		BRARENIA_AFT_WAV = 9,
		BRARENIA_AFT_WMAV2 = 10,
		BRARENIA_AFT_FLAC = 12,
		BRARENIA_AFT_ALAC = 13,
		BRARENIA_AFT_AC3 = 14,
	}

	[Flags]
	public enum TDVSWidthHeightFlags
	{
		WHF_NONE = 0,
		WHF_RATIO_CROP_TO_FIT = 0x40000000,
	}

	public enum TDVSConverterErrorCode
	{
		AVERR_NO_ERROR = 0,
		AVERR_CONVERSION_FAILED = 1,
	}

	public enum TDVSMediaContainerType
	{
		cm_Unknown, cm_3GP, cm_AVI, cm_DVD, cm_FLV, cm_IMAGE2, cm_MKV, cm_MP3, cm_MP4, cm_OGG,
		cm_PSP, cm_SWF, cm_ASF, cm_WAV, cm_FLAC, cm_VOB, cm_MOV, cm_M2TS
	}

	public struct TDVSVideoStreamOptions
	{
		public int nIndex;
		public int nWidth;
		public int nHeight;
		public int nBitRate;
		public double dFrameRate;
		public TDVSVideoFormatType nFormatType;
	}

	public struct TDVSAudioStreamOptions
	{
		public int nIndex;
		public int nBitRate;
		public int nSampleRate;
		public int nChannels;
		public TDVSAudioFormatType nFormatType;
	}

	public interface IAVInformationExtractor
	{
		TDVSVideoStreamOptions GetInputVideoStream(uint index);
		uint GetInputAudioStreamCount();
		TDVSAudioStreamOptions GetInputAudioStream(uint index);
		string GetAudioFormatName(TDVSAudioFormatType format);
	}

	public class CVideoConverterClass : IAVInformationExtractor
	{
		// format, container, ffmpeg encoder and its extra options
		private static readonly object[][] VideoTable =
		{
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_MP4_MPEG4, TDVSMediaContainerType.cm_MP4, "mpeg4", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_AVI_XVID, TDVSMediaContainerType.cm_AVI, "libxvid", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_VOB_MPEG2, TDVSMediaContainerType.cm_VOB, "mpeg2video", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_3GP_H263, TDVSMediaContainerType.cm_3GP, "h263", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_PSP, TDVSMediaContainerType.cm_PSP, "mpeg4", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_SWF, TDVSMediaContainerType.cm_SWF, "flv", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_FLV, TDVSMediaContainerType.cm_FLV, "flv", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_AVI_H264, TDVSMediaContainerType.cm_AVI, "libx264", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_MP4_H264_MAIN, TDVSMediaContainerType.cm_MP4, "libx264", "-profile:v main" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_MP4_H264_BASELINE, TDVSMediaContainerType.cm_MP4, "libx264", "-profile:v baseline" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_MP4_H264_HIGH, TDVSMediaContainerType.cm_MP4, "libx264", "-profile:v high" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_MOV, TDVSMediaContainerType.cm_MOV, "libx264", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_WEBM, TDVSMediaContainerType.cm_Unknown, "libvpx", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_WMV, TDVSMediaContainerType.cm_ASF, "wmv2", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_MKV, TDVSMediaContainerType.cm_MKV, "libx264", "" },
			new object[] { TDVSVideoFormatType.BRARENIA_VFT_OGV, TDVSMediaContainerType.cm_OGG, "libtheora", "" },
		};

		// format, ffprobe codec name, ffmpeg encoder
		private static readonly object[][] AudioTable =
		{
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_AAC, "aac", "aac" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_MP3, "mp3", "libmp3lame" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_MP2, "mp2", "mp2" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_AMR_NB, "amr_nb", "aac" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_OGG, "vorbis", "libvorbis" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_WAV, "pcm_s16le", "pcm_s16le" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_WMAV2, "wmav2", "wmav2" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_FLAC, "flac", "flac" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_ALAC, "alac", "alac" },
			new object[] { TDVSAudioFormatType.BRARENIA_AFT_AC3, "ac3", "ac3" },
		};

		private static readonly List<Process> running = new List<Process>();

		private string inputFile;
		private double duration;
		private readonly List<TDVSVideoStreamOptions> videoStreams = new List<TDVSVideoStreamOptions>();
		private readonly List<TDVSAudioStreamOptions> audioStreams = new List<TDVSAudioStreamOptions>();
		private readonly List<string> outputArgs = new List<string>();
		private string intervalArgs = "";
		private Process process;
		private double processed;

		static CVideoConverterClass()
		{
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { lock (running) foreach (Process p in running.ToArray()) Kill(p); };
		}

		public double Duration
		{
			get { return duration; }
		}

		public uint GetNumberOfSupportedVideoFormats()
		{
			return (uint)VideoTable.Length;
		}

		public TDVSVideoFormatType GetSupportedVideoFormatByIndex(uint index)
		{
			return (TDVSVideoFormatType)VideoTable[index][0];
		}

		public TDVSMediaContainerType GetContainerType(TDVSVideoFormatType format)
		{
			object[] row = Array.Find(VideoTable, r => (TDVSVideoFormatType)r[0] == format);
			return row == null ? TDVSMediaContainerType.cm_Unknown : (TDVSMediaContainerType)row[1];
		}

		public void Open(string fileName)
		{
			StopRunning();
			inputFile = fileName;
			duration = 0;
			videoStreams.Clear();
			audioStreams.Clear();
			outputArgs.Clear();
			intervalArgs = "";

			string output;
			if (Run("ffprobe", "-v error -show_entries format=duration:stream=index,codec_type,codec_name,bit_rate,sample_rate,channels,width,height -of flat " + Quote(fileName), out output) != 0)
			{
				throw new COMException("ffprobe cannot read " + fileName);
			}

			Dictionary<string, Dictionary<string, string>> streams = new Dictionary<string, Dictionary<string, string>>();
			List<string> order = new List<string>();
			foreach (string line in output.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq < 0) continue;
				string key = line.Substring(0, eq).Trim();
				string value = line.Substring(eq + 1).Trim().Trim('"');
				if (key == "format.duration")
				{
					double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out duration);
				}
				else if (key.StartsWith("streams.stream."))
				{
					string[] parts = key.Split('.');
					if (!streams.ContainsKey(parts[2]))
					{
						streams[parts[2]] = new Dictionary<string, string>();
						order.Add(parts[2]);
					}
					streams[parts[2]][parts[3]] = value;
				}
			}

			foreach (string n in order)
			{
				Dictionary<string, string> s = streams[n];
				string type = Get(s, "codec_type");
				if (type == "video")
				{
					TDVSVideoStreamOptions v = new TDVSVideoStreamOptions();
					v.nIndex = ToInt(Get(s, "index"));
					v.nWidth = ToInt(Get(s, "width"));
					v.nHeight = ToInt(Get(s, "height"));
					v.nBitRate = ToInt(Get(s, "bit_rate"));
					v.nFormatType = TDVSVideoFormatType.BRARENIA_VFT_INVALID_UNKNOWN;
					videoStreams.Add(v);
				}
				else if (type == "audio")
				{
					TDVSAudioStreamOptions a = new TDVSAudioStreamOptions();
					a.nIndex = ToInt(Get(s, "index"));
					a.nBitRate = ToInt(Get(s, "bit_rate"));
					a.nSampleRate = ToInt(Get(s, "sample_rate"));
					a.nChannels = ToInt(Get(s, "channels"));
					object[] row = Array.Find(AudioTable, r => (string)r[1] == Get(s, "codec_name"));
					a.nFormatType = row == null ? TDVSAudioFormatType.BRARENIA_AFT_INVALID_UNKNOWN : (TDVSAudioFormatType)row[0];
					audioStreams.Add(a);
				}
			}

			if (videoStreams.Count + audioStreams.Count == 0)
			{
				throw new COMException("No media streams in " + fileName);
			}
		}

		public TDVSVideoStreamOptions GetInputVideoStream(uint index)
		{
			return videoStreams[(int)index];
		}

		public uint GetInputAudioStreamCount()
		{
			return (uint)audioStreams.Count;
		}

		public TDVSAudioStreamOptions GetInputAudioStream(uint index)
		{
			return audioStreams[(int)index];
		}

		public string GetAudioFormatName(TDVSAudioFormatType format)
		{
			object[] row = Array.Find(AudioTable, r => (TDVSAudioFormatType)r[0] == format);
			return row == null ? "UNKNOWN" : ((string)row[1]).ToUpperInvariant();
		}

		public void AddOutputVideoFormat(int streamId, TDVSVideoStreamOptions options)
		{
			object[] row = Array.Find(VideoTable, r => (TDVSVideoFormatType)r[0] == options.nFormatType);
			if (row == null)
			{
				throw new COMException("Unsupported video format " + options.nFormatType);
			}
			bool isVideo = videoStreams.Exists(v => v.nIndex == streamId);
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("-map 0:{0} -c:v {1} {2} -pix_fmt yuv420p", isVideo ? streamId.ToString() : "v:0", row[2], row[3]);

			int width = options.nWidth & ~(int)TDVSWidthHeightFlags.WHF_RATIO_CROP_TO_FIT;
			bool crop = (options.nWidth & (int)TDVSWidthHeightFlags.WHF_RATIO_CROP_TO_FIT) != 0;
			if (width > 0 && options.nHeight > 0)
			{
				if (crop)
				{
					sb.AppendFormat(" -vf scale={0}:{1}:force_original_aspect_ratio=increase,crop={0}:{1}", width, options.nHeight);
				}
				else
				{
					sb.AppendFormat(" -s {0}x{1}", width, options.nHeight);
				}
			}
			if (options.dFrameRate > 0)
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, " -r {0}", options.dFrameRate);
			}
			if (options.nBitRate > 0)
			{
				sb.AppendFormat(" -b:v {0}", options.nBitRate);
			}
			outputArgs.Add(sb.ToString());
		}

		public void AddOutputAudioFormat(int streamIndex, TDVSAudioStreamOptions options)
		{
			object[] row = Array.Find(AudioTable, r => (TDVSAudioFormatType)r[0] == options.nFormatType);
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("-map 0:{0} -c:a {1}", streamIndex, row == null ? "aac" : row[2]);
			if (options.nBitRate > 0) sb.AppendFormat(" -b:a {0}", options.nBitRate);
			if (options.nSampleRate > 0) sb.AppendFormat(" -ar {0}", options.nSampleRate);
			if (options.nChannels > 0) sb.AppendFormat(" -ac {0}", options.nChannels);
			outputArgs.Add(sb.ToString());
		}

		public void SetTimeInterval(double start, double length)
		{
			intervalArgs = string.Format(CultureInfo.InvariantCulture, "-ss {0} -t {1} ", start, length);
		}

		public void Save(string outFileName)
		{
			StopRunning();
			processed = 0;
			string args = "-nostdin -y -loglevel error -nostats -progress pipe:1 " + intervalArgs + "-i " + Quote(inputFile) + " " +
				string.Join(" ", outputArgs.ToArray()) + " " + Quote(outFileName);
			process = Start("ffmpeg", args);
			process.Start();
			lock (running) running.Add(process);
			Drain(process.StandardOutput, line =>
			{
				// progress lines: out_time_us=1234567 (microseconds)
				long us;
				if (line.StartsWith("out_time_us=") && long.TryParse(line.Substring(12), out us) && us >= 0) processed = us / 1e6;
			});
			Drain(process.StandardError, line => { });
		}

		public void GetTimeProcessedEx(out double position, out TDVSConverterErrorCode error)
		{
			error = TDVSConverterErrorCode.AVERR_NO_ERROR;
			position = processed;
			if (process != null && process.HasExited)
			{
				process.WaitForExit();
				position = -1;
				if (process.ExitCode != 0)
				{
					error = TDVSConverterErrorCode.AVERR_CONVERSION_FAILED;
				}
			}
		}

		public void SaveFrame(double second, string imageFileName)
		{
			string output;
			if (Run("ffmpeg", string.Format(CultureInfo.InvariantCulture, "-nostdin -y -loglevel error -ss {0} -i {1} -map 0:v:0 -frames:v 1 {2}",
				second, Quote(inputFile), Quote(imageFileName)), out output) != 0)
			{
				throw new COMException("Cannot save a frame of " + inputFile);
			}
		}

		private void StopRunning()
		{
			if (process != null)
			{
				Kill(process);
				process = null;
			}
		}

		private static void Kill(Process p)
		{
			try
			{
				if (!p.HasExited) p.Kill();
			}
			catch (InvalidOperationException)
			{
			}
			lock (running) running.Remove(p);
		}

		private static Process Start(string program, string args)
		{
			Process p = new Process();
			p.StartInfo = new ProcessStartInfo(program, args);
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = true;
			p.StartInfo.RedirectStandardError = true;
			p.StartInfo.CreateNoWindow = true;
			return p;
		}

		private static int Run(string program, string args, out string output)
		{
			using (Process p = Start(program, args))
			{
				p.Start();
				Drain(p.StandardError, line => { });
				output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return p.ExitCode;
			}
		}

		/// <summary>
		/// Reads a child's output on a thread of its own, so that a long conversion holds no
		/// thread-pool thread.
		/// </summary>
		private static void Drain(System.IO.TextReader reader, Action<string> onLine)
		{
			new System.Threading.Thread(() =>
			{
				string line;
				while ((line = reader.ReadLine()) != null) onLine(line);
			}) { IsBackground = true }.Start();
		}

		private static string Quote(string arg)
		{
			return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		private static string Get(Dictionary<string, string> d, string key)
		{
			string v;
			return d.TryGetValue(key, out v) ? v : "";
		}

		private static int ToInt(string s)
		{
			int v;
			return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
		}
	}
}
