using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace AlnoZa.Utils
{
	public static class FileUtils
	{
		public enum BrareniaFolderType { ftBaseFolder, EXTRACTEDCOVER }

		/// <summary>
		/// The family's folder under the user's application data, created when missing; never throws.
		/// </summary>
		public static string GetBrareniaFolder(BrareniaFolderType type)
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlnoZa");
			if (type == BrareniaFolderType.EXTRACTEDCOVER)
			{
				folder = Path.Combine(folder, "ExtractedCover");
			}
			try
			{
				Directory.CreateDirectory(folder);
			}
			catch (Exception)
			{
			}
			return folder;
		}

		public static string GetBrareniaPath(BrareniaFolderType type, string subPath)
		{
			return Path.Combine(GetBrareniaFolder(type), subPath);
		}

		/// <summary>
		/// Adds the first index that names no existing file and, when given, none of takenNames
		/// (bare names, without folder and extension): "a.mp4" becomes "a(1).mp4" or "a(2).mp4";
		/// a bare name gets the index at its end.
		/// </summary>
		public static string AppendIndexToFileName(string fileName, ICollection<string> takenNames = null)
		{
			string ext = Path.GetExtension(fileName);
			string stem = fileName.Substring(0, fileName.Length - ext.Length);
			string result;
			int index = 1;
			do
			{
				result = stem + "(" + index++ + ")" + ext;
			}
			while (File.Exists(result) || Directory.Exists(result) || (takenNames != null && takenNames.Contains(Path.GetFileNameWithoutExtension(result))));
			return result;
		}

		public static string MakeSafeName(string name)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(c, '_');
			}
			return name;
		}

		public static void OpenDirectory(string folder)
		{
			NetUtils.OpenUrlInBrowser(folder);
		}
	}
}
