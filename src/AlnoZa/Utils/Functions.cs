using System;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Reflection;
using System.Windows.Forms;

namespace AlnoZa.Utils
{
	public static class Functions
	{
		public enum FinishSound { Success, Stopped }

		/// <summary>
		/// Runs a tool of the family from the program folder; -1 when it cannot be started.
		/// </summary>
		public static int LaunchTool(Programs.ToolID tool, string args, bool wait)
		{
			try
			{
				Process p = Process.Start(GetAppPath(tool.ToString()), args);
				if (!wait) return 0;
				p.WaitForExit();
				return p.ExitCode;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		public static string GetAppPath(string asmName)
		{
			return Path.Combine(Application.StartupPath, asmName + ".exe");
		}

		public static void PlayFinishSound(FinishSound sound)
		{
			// Mono plays through ALSA; with no sound card its player spins on a pool thread for good
			if (Environment.OSVersion.Platform == PlatformID.Unix && !(Directory.Exists("/dev/snd") && Directory.GetFiles("/dev/snd", "pcm*").Length > 0)) return;
			(sound == FinishSound.Success ? SystemSounds.Asterisk : SystemSounds.Hand).Play();
		}

		/// <summary>
		/// Text of the link to the family's site on generated pages.
		/// </summary>
		public static string GetBrareniaLinkText()
		{
			return "Made with " + ((AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(Functions).Assembly, typeof(AssemblyProductAttribute))).Product;
		}

		/// <summary>
		/// Third-party toolbar offer: not part of this program, does nothing.
		/// </summary>
		public static void LaunchToolbarOffer()
		{
		}

		/// <summary>
		/// Usage status ping: this program sends none, does nothing.
		/// </summary>
		public static void Shoot(bool success, bool shutdown)
		{
		}
	}
}
