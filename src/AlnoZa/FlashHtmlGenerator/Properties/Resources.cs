using System.Resources;

namespace AlnoZa.FlashHtmlGenerator.Properties
{
	/// <summary>
	/// The audio player page's expander script and its page templates, one a skin colour.
	/// </summary>
	internal static class Resources
	{
		internal static readonly ResourceManager ResourceManager = new ResourceManager("AlnoZa.FlashHtmlGenerator.Properties.Resources", typeof(Resources).Assembly);

		internal static string ResourceExpanderScript
		{
			get { return ResourceManager.GetString("ResourceExpanderScript"); }
		}
	}
}
