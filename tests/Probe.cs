using System.Diagnostics;

namespace FreeVideoToApp.Tests
{
	/// <summary>
	/// Reads a media file's streams and format with ffprobe.
	/// </summary>
	internal static class Probe
	{
		/// <summary>
		/// ffprobe's compact lines, e.g. "stream|codec_name=h264|width=640|height=360".
		/// </summary>
		public static string Read(string file)
		{
			ProcessStartInfo info = new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name,width,height:format=format_name,duration -of compact \"" + file + "\"")
			{ UseShellExecute = false, RedirectStandardOutput = true };
			using (Process p = Process.Start(info))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		public static double Duration(string file)
		{
			string text = Read(file);
			int at = text.IndexOf("duration=") + 9;
			return double.Parse(text.Substring(at).Split('\n', '|')[0].Trim(), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
