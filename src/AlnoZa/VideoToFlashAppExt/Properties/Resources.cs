/*
 * Serves the dialogs' bitmaps and help texts from the assembly's embedded resource set through one
 * shared ResourceManager, looking each entry up by name whenever its property is read.
 */
using System.Drawing;
using System.Resources;

namespace AlnoZa.VideoToFlashAppExt.Properties
{
	/// <summary>
	/// Images and help texts of the video player settings and help dialogs.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Every getter below goes through this one manager. The base name must match the embedded
		/// resource's full name, or every lookup fails.
		/// </summary>
		internal static readonly ResourceManager ResourceManager = new ResourceManager("AlnoZa.VideoToFlashAppExt.Properties.Resources", typeof(Resources).Assembly);

		/// <summary>
		/// A missing entry yields null. An entry that is not a Bitmap makes the cast throw.
		/// </summary>
		internal static Bitmap _201_Black { get { return (Bitmap)ResourceManager.GetObject("_201_Black"); } }

		internal static Bitmap Question { get { return (Bitmap)ResourceManager.GetObject("Question"); } }

		internal static Bitmap Help_1 { get { return (Bitmap)ResourceManager.GetObject("Help_1"); } }

		/// <summary>
		/// Calls without a culture use the current UI culture at read time, so text read after a
		/// language change follows the new language.
		/// </summary>
		internal static string Help_PlayerTitle_Style1 { get { return ResourceManager.GetString("Help_PlayerTitle_Style1"); } }

		internal static string Help_PlayerTitle_Style2 { get { return ResourceManager.GetString("Help_PlayerTitle_Style2"); } }

		internal static string Help_PlayerTitle_Style3 { get { return ResourceManager.GetString("Help_PlayerTitle_Style3"); } }

		internal static string Help_PlayerTitle_Style4 { get { return ResourceManager.GetString("Help_PlayerTitle_Style4"); } }

		internal static string Help_PlayerTitle_Style5 { get { return ResourceManager.GetString("Help_PlayerTitle_Style5"); } }

		internal static string Help_PlayerTitle_Style6 { get { return ResourceManager.GetString("Help_PlayerTitle_Style6"); } }
	}
}
