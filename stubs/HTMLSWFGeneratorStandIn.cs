// Stand-in for the native SWF player and page generator (AlnoZa.HtmlSWFGenerator's
// HTMLSWFGeneratorClass). No Flash player exists here, so it writes one HTML5 page instead: an
// <audio> or <video> element for each file added, the page next to the first file and named after it.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace AlnoZa.HtmlSWFGenerator
{
	public class HTMLSWFGeneratorStandIn
	{
		private static readonly string[] AudioExtensions = { ".mp3", ".m4a", ".aac", ".ogg", ".oga", ".wav", ".flac", ".wma" };
		private readonly List<string> files = new List<string>();
		private readonly List<int[]> sizes = new List<int[]>();

		public void Create(string videoFileName, int width, int height, int mode)
		{
			Clear();
			Add(videoFileName, width, height, mode);
		}

		public void Add(string videoFileName, int width, int height, int mode)
		{
			files.Add(videoFileName);
			sizes.Add(new[] { width, height });
		}

		public void Generate()
		{
			if (files.Count == 0) return;
			StringBuilder page = new StringBuilder("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\" /><title>Player</title></head>\n<body>\n");
			for (int i = 0; i < files.Count; i++)
			{
				string name = WebUtility.HtmlEncode(Path.GetFileName(files[i]));
				bool audio = System.Array.IndexOf(AudioExtensions, Path.GetExtension(files[i]).ToLowerInvariant()) >= 0;
				string size = !audio && sizes[i][0] > 0 && sizes[i][1] > 0 ? string.Format(" width=\"{0}\" height=\"{1}\"", sizes[i][0], sizes[i][1]) : "";
				page.AppendFormat("<p>{0}</p>\n<{1} controls src=\"{0}\"{2}></{1}>\n", name, audio ? "audio" : "video", size);
			}
			page.Append("</body>\n</html>\n");
			File.WriteAllText(Path.ChangeExtension(files[0], ".html"), page.ToString());
		}

		public void Clear()
		{
			files.Clear();
			sizes.Clear();
		}
	}
}
