using System.Diagnostics;
using System.IO;

namespace FreeVideoToApp.Tests
{
	/// <summary>
	/// Small media files made with ffmpeg's lavfi sources, in a folder of their own.
	/// </summary>
	internal static class Media
	{
		public static readonly string Dir = Path.Combine(Path.GetTempPath(), "FreeVideoToApp.Tests.media");

		/// <summary>
		/// A video of the given seconds with the given number of audio tracks.
		/// </summary>
		public static string Video(string name, int seconds, int audioTracks)
		{
			string args = "-f lavfi -i testsrc=size=320x240:rate=25:duration=" + seconds;
			string maps = " -map 0";
			for (int i = 1; i <= audioTracks; i++)
			{
				args += " -f lavfi -i sine=frequency=" + (220 * i) + ":duration=" + seconds;
				maps += " -map " + i;
			}
			return Make(name, args + maps + " -c:v libx264 -pix_fmt yuv420p -c:a aac");
		}

		public static string Make(string name, string args)
		{
			Directory.CreateDirectory(Dir);
			string path = Path.Combine(Dir, name);
			if (!File.Exists(path))
			{
				using (Process p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + args + " \"" + path + "\"") { UseShellExecute = false }))
				{
					p.WaitForExit();
				}
			}
			return path;
		}
	}
}
