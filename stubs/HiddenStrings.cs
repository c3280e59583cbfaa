// Stand-ins for the product's hidden-string tables and its string encoder. They decode nothing:
// each lookup returns the number it is given as text, and ecdc.make returns its input, so the
// resources keyed through them use those numbers.
using System.Globalization;

namespace StringResources
{
	public static class StringResources
	{
		public static string fvQf8nhkYW(int id) { return id.ToString(CultureInfo.InvariantCulture); }

		public static string GetString(int id) { return fvQf8nhkYW(id); }
	}

	public static class StringTable
	{
		public static string Get(int id) { return id.ToString(CultureInfo.InvariantCulture); }

		public static string GetString(int id) { return Get(id); }
	}
}

namespace StringTable
{
	public static class Strings
	{
		public static string Get(int id) { return id.ToString(CultureInfo.InvariantCulture); }
	}
}

namespace LookupTables
{
	public static class StringTable
	{
		public static string K7at7BH7IT(int id) { return id.ToString(CultureInfo.InvariantCulture); }
	}
}

namespace Localization
{
	public static class Bootstrap
	{
		public static string LookupString(int id) { return id.ToString(CultureInfo.InvariantCulture); }
	}
}

namespace AlnoZa.Utils
{
	public static class ecdc
	{
		public static string make(string text, string key, bool encode) { return text; }
	}
}
