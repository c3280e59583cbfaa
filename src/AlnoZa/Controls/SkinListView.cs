using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AppFxApi;

namespace AlnoZa.Controls
{
	/// <summary>
	/// List view that shows the part of the window's theme background it covers.
	/// </summary>
	public class SkinListView : ListView, IBrareniaControl
	{
		private Bitmap background;
		private bool drawBackgroundImage;

		public bool DrawBackgroundImage
		{
			get { return drawBackgroundImage; }
			set
			{
				drawBackgroundImage = value;
				BackgroundImage = value ? background : null;
			}
		}

		public void SetBackground(Bitmap bitmap)
		{
			background = bitmap;
			DrawBackgroundImage = drawBackgroundImage;
		}

		public void OnSystemThemeChanged(bool visualStylesEnabled)
		{
			Invalidate();
		}

		/// <summary>
		/// Repaints at once, or only marks the list for repainting.
		/// </summary>
		public void Refresh(bool immediately)
		{
			if (immediately) Refresh(); else Invalidate();
		}
	}
}
