/*
 * Loads the window icon from the assembly's embedded resources through one shared resource
 * manager.
 */
using System.Drawing;
using System.Resources;

namespace FreeVideoToApp.Properties
{
	internal static class Resources
	{
		private static readonly ResourceManager resourceManager = new ResourceManager("FreeVideoToApp.Properties.Resources", typeof(Resources).Assembly);

		internal static Icon FormIcon
		{
			// A missing entry gives null, and an entry that is not an icon makes the cast throw.
			get { return (Icon)resourceManager.GetObject("FormIcon"); }
		}
	}
}
