using System.Resources;

namespace AlnoZa.VideoFlashHtmlGenerator.Properties
{
	/// <summary>
	/// The video player pages' expander scripts, page templates, script and key files.
	/// </summary>
	internal static class Resources
	{
		internal static readonly ResourceManager ResourceManager = new ResourceManager("AlnoZa.VideoFlashHtmlGenerator.Properties.Resources", typeof(Resources).Assembly);

		internal static string MaxiPlayerResourceExpanderScript
		{
			get { return ResourceManager.GetString("MaxiPlayerResourceExpanderScript"); }
		}

		internal static string MultiPlayerResourceExpanderScript
		{
			get { return ResourceManager.GetString("MultiPlayerResourceExpanderScript"); }
		}
	}
}
