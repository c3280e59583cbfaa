using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace AlnoZa.Utils
{
	/// <summary>
	/// Expands a package of resource files into an output folder, by an expander script of one
	/// entry a line: "dir &lt;folder&gt;" or "file &lt;key&gt; &lt;path&gt;", paths relative to the output
	/// folder; the path "." is the output path itself when that names a file. Lines starting with
	/// "#" are comments. Each key's resource is given in the order of Keys; a file given no
	/// resource is not written.
	/// </summary>
	public class Package
	{
		private readonly List<string> dirs = new List<string>();
		private readonly List<string[]> files = new List<string[]>();
		private string outPath;
		private string baseDir;
		private IList<object> resources;
		private IList<string> keys;
		private IList<string> values;

		public void Init(string expanderScript, string outPath)
		{
			this.outPath = outPath;
			bool isFolder = outPath.EndsWith("/") || outPath.EndsWith("\\") || Directory.Exists(outPath);
			baseDir = isFolder ? outPath : Path.GetDirectoryName(outPath);
			foreach (string line in expanderScript.Split('\n'))
			{
				string[] entry = line.Trim().Split(new[] { ' ' }, 3);
				if (entry[0] == "dir" && entry.Length == 2) dirs.Add(entry[1]);
				if (entry[0] == "file" && entry.Length == 3) files.Add(new[] { entry[1], entry[2] });
			}
		}

		public IEnumerable<string> Keys
		{
			get { foreach (string[] file in files) yield return file[0]; }
		}

		public void SetResourceFiles(IList<object> resources)
		{
			this.resources = resources;
		}

		/// <summary>
		/// In the files to fill, the first occurrence of each key, in this order, takes the value
		/// of the same index (null for none); empty keys are skipped.
		/// </summary>
		public void SetChangeableValues(IList<string> keys, IList<string> values)
		{
			this.keys = keys;
			this.values = values;
		}

		public void CreateDirs()
		{
			Directory.CreateDirectory(baseDir);
			foreach (string dir in dirs) Directory.CreateDirectory(Path.Combine(baseDir, dir));
		}

		public void CreateFiles(IList<string> namesToFill)
		{
			for (int i = 0; i < files.Count; i++)
			{
				object resource = resources == null || i >= resources.Count ? null : resources[i];
				string path = files[i][1] == "." ? outPath : Path.Combine(baseDir, files[i][1]);
				if (resource is string)
				{
					string text = (string)resource;
					if (namesToFill != null && namesToFill.Contains(files[i][0])) text = Fill(text);
					File.WriteAllText(path, text, new UTF8Encoding(false));
				}
				else if (resource is byte[])
				{
					File.WriteAllBytes(path, (byte[])resource);
				}
				else if (resource is Image)
				{
					((Image)resource).Save(path);
				}
			}
		}

		private string Fill(string text)
		{
			for (int i = 0; keys != null && i < keys.Count; i++)
			{
				int at = string.IsNullOrEmpty(keys[i]) ? -1 : text.IndexOf(keys[i]);
				if (at >= 0) text = text.Substring(0, at) + (values[i] ?? "") + text.Substring(at + keys[i].Length);
			}
			return text;
		}
	}
}
