using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlnoZa.AppFx
{
	/// <summary>
	/// Moves and sizes a form's controls for the current theme, starting from the dimensions and
	/// locations kept at Init.
	/// </summary>
	public abstract class LayoutAdjusterBase
	{
		protected Form form;
		protected Dictionary<string, int> initialDimensions = new Dictionary<string, int>();
		protected Dictionary<string, Point> initialLocations = new Dictionary<string, Point>();

		public bool Initialized { get; private set; }

		public virtual void Init(Form owner)
		{
			form = owner;
			Initialized = true;
		}

		public abstract void Adjust(bool borderless, bool adjustBackground);
	}
}
