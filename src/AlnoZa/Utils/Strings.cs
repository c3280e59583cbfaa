using System;
using System.IO;

namespace AlnoZa.Utils
{
	public static class FormattingFunctions
	{
		public static bool IsTrueValue(string value)
		{
			return value != null && Array.IndexOf(new[] { "1", "true", "yes", "on" }, value.Trim().ToLowerInvariant()) >= 0;
		}

		public static bool IsFalseValue(string value)
		{
			return value != null && Array.IndexOf(new[] { "0", "false", "no", "off" }, value.Trim().ToLowerInvariant()) >= 0;
		}

		/// <summary>
		/// The text with its first letter in upper case, and the rest in lower case when lowerRest is set.
		/// </summary>
		public static string TransformCapitalize(string text, bool lowerRest)
		{
			if (string.IsNullOrEmpty(text)) return text;
			return char.ToUpper(text[0]) + (lowerRest ? text.Substring(1).ToLower() : text.Substring(1));
		}
	}

	public static class StringsOnl
	{
		public static readonly string BackSlash = Path.DirectorySeparatorChar.ToString();

		/// <summary>
		/// Settings key: a true value makes Tags follow Remove's enabled state.
		/// </summary>
		public static readonly string AllowRemoteHelp = "AllowRemoteHelp";
	}

	/// <summary>
	/// Settings keys of the code objects the program creates by class name.
	/// </summary>
	public static class Tags
	{
		public static class AVExternalConverter
		{
			public static readonly string Object = "AVExternalConverter.Object";
		}

		public static class PresetEditor
		{
			public static readonly string Object = "PresetEditor.Object";
		}

		public static class AppExtender
		{
			public static readonly string Object = "AppExtender.Object";
		}
	}

	public class ModuleMissingException : ApplicationException
	{
		public ModuleMissingException(string message) : base(message)
		{
		}
	}

	public enum UIProgressState { NoProgress, Indeterminate, Normal, Error, Paused }
}
