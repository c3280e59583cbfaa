using System;
using System.Threading;

namespace AlnoZa.Utils
{
	public static class LocaleUtils
	{
		public delegate void CurrentCultureChangedHandler(string culture);

		/// <summary>
		/// The site's language path segment for a culture, e.g. "de" for "de-DE"; empty for the
		/// root site (English and unknown cultures).
		/// </summary>
		public static string GetLocaleSpecificUrlSubstring(string culture)
		{
			if (string.IsNullOrEmpty(culture) || culture.StartsWith("en", StringComparison.OrdinalIgnoreCase))
			{
				return "";
			}
			return culture.Split('-')[0].ToLowerInvariant();
		}

		/// <summary>
		/// Puts the culture's site segment (its full name when fullName is set) in place of {index}
		/// of the format; with no segment, "{index}/" is dropped, e.g. "http://site/{0}/" gives
		/// "http://site/de/" or "http://site/".
		/// </summary>
		public static string FormatBrareniaStringWithCultureID(string format, string cultureId, bool fullName, int index, bool lowerCase)
		{
			string segment = fullName ? cultureId : GetLocaleSpecificUrlSubstring(cultureId);
			string placeholder = "{" + index + "}";
			if (string.IsNullOrEmpty(segment))
			{
				return format.Replace(placeholder + "/", "").Replace(placeholder, "");
			}
			return format.Replace(placeholder, lowerCase ? segment.ToLowerInvariant() : segment);
		}

		public static string FormatBrareniaStringWithCultureName(string format, bool fullName, int index)
		{
			return FormatBrareniaStringWithCultureID(format, Thread.CurrentThread.CurrentUICulture.Name, fullName, index, false);
		}
	}
}
