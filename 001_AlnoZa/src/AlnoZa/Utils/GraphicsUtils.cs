using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AlnoZa.Utils
{
	public static class GraphicsUtils
	{
		/// <summary>
		/// The part of the bitmap under the given rectangle, clamped to the bitmap; null for a null
		/// bitmap or an empty part.
		/// </summary>
		public static Bitmap GetBitmapClip(Bitmap bitmap, int x, int y, int width, int height)
		{
			if (bitmap == null)
			{
				return null;
			}
			Rectangle part = Rectangle.Intersect(new Rectangle(x, y, width, height), new Rectangle(Point.Empty, bitmap.Size));
			if (part.Width <= 0 || part.Height <= 0)
			{
				return null;
			}
			return bitmap.Clone(part, bitmap.PixelFormat);
		}
	}

	public static class WindowUtils
	{
		public static Font CreateFont(Font font, string familyName)
		{
			return new Font(familyName, font.Size, font.Style);
		}
	}

	public static class NativeMethods
	{
		[DllImport("uxtheme.dll", EntryPoint = "IsThemeActive")]
		private static extern int UxIsThemeActive();

		/// <summary>
		/// Non-zero while visual styles are on; 0 where uxtheme is absent.
		/// </summary>
		public static int IsThemeActive()
		{
			try
			{
				return UxIsThemeActive();
			}
			catch (DllNotFoundException)
			{
				return 0;
			}
			catch (EntryPointNotFoundException)
			{
				return 0;
			}
		}
	}
}
