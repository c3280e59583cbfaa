using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using AlnoZa.AppFxApi;
using AlnoZa.Utils;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// Loads a theme the program ships: the file &lt;id&gt;.theme in the themes folder, one entry a
	/// line: "color:&lt;name&gt;=#RRGGBB", "image:&lt;name&gt;=&lt;file in the themes folder&gt;" or
	/// "&lt;property&gt;=&lt;value&gt;" (e.g. DisplayInlineHelp, IsBorderless).
	/// </summary>
	public class ThemeLoader : IThemeLoader
	{
		private const string Extension = ".theme";

		private readonly string folder;
		private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

		public ThemeLoader(string folder)
		{
			this.folder = folder;
		}

		public bool Loaded { get; private set; }

		public string Name { get; private set; }

		public bool IsBorderless
		{
			get { return Loaded && FormattingFunctions.IsTrueValue(GetProperty("IsBorderless")); }
		}

		/// <summary>
		/// The ids of the themes in the folder; empty when there is none.
		/// </summary>
		public List<string> GetAvailableThemes()
		{
			List<string> themes = new List<string>();
			if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
			{
				foreach (string file in Directory.GetFiles(folder, "*" + Extension))
				{
					themes.Add(Path.GetFileNameWithoutExtension(file));
				}
				themes.Sort();
			}
			return themes;
		}

		public bool Load(string id)
		{
			string path = string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(id) ? null : Path.Combine(folder, id + Extension);
			if (path == null || !File.Exists(path))
			{
				return false;
			}
			entries.Clear();
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && !line.StartsWith("#"))
				{
					entries[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
			Name = id;
			Loaded = true;
			return true;
		}

		public string GetProperty(string name)
		{
			string value;
			return entries.TryGetValue(name, out value) ? value : null;
		}

		public bool HasColor(string name)
		{
			return entries.ContainsKey("color:" + name);
		}

		public Color GetColor(string name, Color defaultValue)
		{
			string value;
			if (!entries.TryGetValue("color:" + name, out value))
			{
				return defaultValue;
			}
			try
			{
				return ColorTranslator.FromHtml(value);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		public bool HasImage(string name)
		{
			return entries.ContainsKey("image:" + name);
		}

		/// <summary>
		/// null when the theme names no image, or its file cannot be read.
		/// </summary>
		public Image GetImage(string name)
		{
			string file;
			if (!entries.TryGetValue("image:" + name, out file))
			{
				return null;
			}
			try
			{
				return Image.FromFile(Path.Combine(folder, file));
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
