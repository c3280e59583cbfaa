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

		/// <summary>
		/// A 4:3 thumbnail of a wide video holds it between black bars: the middle 16:9 part is
		/// returned; other images come back as they are.
		/// </summary>
		public static Image AdjustYouTubeThumbnail(Image thumbnail)
		{
			if (thumbnail.Width * 3 != thumbnail.Height * 4)
			{
				return thumbnail;
			}
			int height = thumbnail.Width * 9 / 16;
			return GetBitmapClip(new Bitmap(thumbnail), 0, (thumbnail.Height - height) / 2, thumbnail.Width, height);
		}
	}

	public static class WinApi
	{
		public static Point GetCursorPos()
		{
			return System.Windows.Forms.Cursor.Position;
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
