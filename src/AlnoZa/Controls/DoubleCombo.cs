/*
 * Draws a drop-down list in which every item is a CustomListItem<CustomListItemRow> shown as two
 * text lines, taken from its rows 0 and 1. When visual styles are active, OnPaint paints the
 * closed box itself: it lays out rectangles from the client size, paints a themed button face and
 * a triangle arrow, then passes a synthetic edit-area DrawItemEventArgs to OnDrawItem. OnDrawItem
 * paints both the open list rows and that edit area. Item height comes from RecalcItemHeight,
 * which measures text through a lazily created, cached Graphics unless PreciseHeight overrides it.
 * AdjustFont rescales fonts when the screen is not at 96 DPI.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using AlnoZa.AppFxApi;
using AlnoZa.Presets;
using AlnoZa.Utils;

namespace AlnoZa.Controls
{
	/// <summary>
	/// ComboBox that draws each list item as two lines of text
	/// </summary>
	public sealed partial class DoubleCombo : System.Windows.Forms.ComboBox, IBrareniaControl
	{
		private Brush _backgroundBrush;
		private Brush _backgroundBrushItemHighlight;
		private Brush _backgroundBrushGray;
		private Brush _backgroundBrushUsed;
		private StringFormat _drawFormat;

		private int _itemHeight;
		private int _line1Height;
		private int _itemTextTop;
		private int _line1IndentX;
		private int _preciseHeight;
		private bool _defaultDpi;
		private int _arrowX;
		private int _arrowY;
		private Image _background;

		private bool _customRendered;
		private Rectangle _fullWindow;
		private Rectangle _fullWindowEdit;
		private Rectangle _insideWindow;
		private Rectangle _insideWindowEdit;

		private Dictionary<int, Rectangle> _invalidateRects;
		private static bool _supportedByOS;
		private VisualStyleRenderer _renderer;
		private Point[] _arrowPoints;

		private Graphics _screenGraphics;
		private Font _boldFont;
		private IContainer components;
		private Font _line1Font;
		private Font _line2Font;

		static DoubleCombo()
		{
			// Custom painting needs a Windows major version above 5, on top of the visual style
			// checks.
			_supportedByOS = Environment.OSVersion.Version.Major > 5;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public DoubleCombo()
		{
			_backgroundBrush = new SolidBrush(SystemColors.Window);
			_backgroundBrushItemHighlight = new SolidBrush(SystemColors.Highlight);
			_backgroundBrushGray = new SolidBrush(SystemColors.ButtonFace);
			_drawFormat = new StringFormat(StringFormatFlags.NoWrap);
			_defaultDpi = true;
			_invalidateRects = new Dictionary<int, Rectangle>();
			_arrowPoints = new Point[3];

			InitializeComponent();

			// A copy, as Dispose frees the line fonts and the inherited font belongs to others.
			Font font = (Font)Font.Clone();
			Line2Font = font;
			Line1Font = font;
			DynamicItemHeight = true;

			IntegralHeight = false;
			Sorted = false;
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawVariable;

			// All three conditions must hold. Otherwise UserPaint stays off and the native combo
			// box paints the closed box.
			_customRendered = VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser && _supportedByOS;
			SetStyle(ControlStyles.UserPaint, _customRendered);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			DoubleBuffered = true;

			// _itemHeight is still zero here, so this runs whenever the inherited ItemHeight is
			// non-zero.
			if (_itemHeight != ItemHeight)
			{
				RecalcItemHeight();
			}

			MinimumSize = new Size(160, 36);
			CreateRenderer();
		}

		/// <summary>
		/// Suppresses finalization, then runs the disposing path below.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// A failure while freeing a brush is swallowed, so the fonts and the cached
				// Graphics are still disposed afterwards.
				try
				{
					_backgroundBrush.Dispose();
					_backgroundBrushItemHighlight.Dispose();
					_backgroundBrushGray.Dispose();
				}
				catch
				{
				}

				if (Line1Font != null)
				{
					Line1Font.Dispose();
				}

				if (Line2Font != null)
				{
					Line2Font.Dispose();
				}

				if (_screenGraphics != null)
				{
					_screenGraphics.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Created on first use and kept for every later text measurement and DPI read. Dispose
		/// frees it.
		/// </summary>
		private Graphics Graphics
		{
			get
			{
				if (_screenGraphics == null)
				{
					_screenGraphics = CreateGraphics();
				}

				return _screenGraphics;
			}
		}

		public int IndexOf(object obj)
		{
			int index = -1;

			foreach (object item in Items)
			{
				// Compares obj and each item's Object, both cast to Preset, with ==. Any value
				// that isn't a Preset becomes null. The counter starts at -1, so a match on the
				// first item returns 0 and a match on the second returns 1.
				if ((obj as Preset) == ((item as CustomListItem<CustomListItemRow>).Object as Preset))
				{
					return index + 1;
				}

				index++;
			}

			return -1;
		}

		/// <summary>
		/// A renderer is made only while custom rendering is on, and only once. It is kept if
		/// theming later turns off.
		/// </summary>
		private void CreateRenderer()
		{
			if (!_customRendered || _renderer != null)
			{
				return;
			}

			_renderer = new VisualStyleRenderer(VisualStyleElement.Button.PushButton.Normal);
		}

		public int FindString(string searchString)
		{
			int index = -1;

			foreach (object item in Items)
			{
				// Only an exact, case-sensitive match of the item's ToString counts. Indexing
				// works as in IndexOf.
				if (item.ToString() == searchString)
				{
					return index + 1;
				}

				index++;
			}

			return -1;
		}

		/// <summary>
		/// For a 160×36 client area: _arrowX 142, _arrowY 17, points (142,17), (150,17), (146,21).
		/// That is a downward triangle 8 wide and 4 tall near the right edge. _arrowX also limits
		/// the width of the edit-area text.
		/// </summary>
		private void CalcArrowPoints()
		{
			_arrowX = _fullWindow.Width - 18;
			_arrowY = _fullWindow.Height / 2 - 1;
			_arrowPoints[0] = new Point(_arrowX, _arrowY);
			_arrowPoints[1] = new Point(_arrowX + 8, _arrowY);
			_arrowPoints[2] = new Point(_arrowX + 4, _arrowY + 4);
		}

		/// <summary>
		/// First line font accessor
		/// </summary>
		[Category("Appearance")]
		[Description("The font used to display the 1st line of an item")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font Line1Font
		{
			get
			{
				return _line1Font;
			}
			set
			{
				_line1Font = value;
			}
		}

		/// <summary>
		/// Second line font accessor
		/// </summary>
		[Category("Appearance")]
		[Description("The font used to display the 2nd line of an item")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Font Line2Font
		{
			get
			{
				return _line2Font;
			}
			set
			{
				_line2Font = value;
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			// Gives every row the same height, kept in step with ItemHeight.
			if (_itemHeight != ItemHeight)
			{
				RecalcItemHeight();
			}

			e.ItemHeight = _itemHeight;
			base.OnMeasureItem(e);
		}

		/// <summary>
		/// Returns true if the item height is recalculated on every paint
		/// </summary>
		[Browsable(false)]
		public bool DynamicItemHeight { get; set; }

		/// <summary>
		/// Adjust the window theme
		/// </summary>
		public void AdjustTheme()
		{
			// Renderer, paint style and repaint change only when the computed theming state
			// actually flips.
			bool wasCustomRendered = _customRendered;

			_customRendered = VisualStyleInformation.IsSupportedByOS && VisualStyleInformation.IsEnabledByUser && _supportedByOS;
			if (wasCustomRendered != _customRendered)
			{
				CreateRenderer();
				SetStyle(ControlStyles.UserPaint, _customRendered);
				Refresh();
			}
		}

		/// <summary>
		/// Event on draw
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Layout rectangles and arrow points are taken from the client area, again whenever its
			// size has changed.
			if (_fullWindow.Size != ClientSize)
			{
				_fullWindow = ClientRectangle;
				// With a 160×36 client: edit frame 160×37 at (0,0), inside 158×34 at (2,2), inside
				// edit 156×32 at (4,4).
				_fullWindowEdit = new Rectangle(new Point(_fullWindow.X, _fullWindow.Y), new Size(_fullWindow.Width, _fullWindow.Height + 1));
				_insideWindow = new Rectangle(new Point(_fullWindow.X + 2, _fullWindow.Y + 2), new Size(_fullWindow.Width - 2, _fullWindow.Height - 2));
				_insideWindowEdit = new Rectangle(new Point(_insideWindow.X + 2, _insideWindow.Y + 2), new Size(_insideWindow.Size.Width - 2, _insideWindow.Size.Height - 2));
				CalcArrowPoints();
			}

			if (DynamicItemHeight)
			{
				// The constructor sets DynamicItemHeight to true, so by default every paint
				// remeasures. RecalcItemHeight refreshes only if the height changed.
				RecalcItemHeight();
			}

			if (_background != null)
			{
				e.Graphics.DrawImage(_background, new Point(0, 0));
			}

			if (_customRendered)
			{
				// _renderer is set whenever _customRendered is true, because CreateRenderer runs
				// at construction and again when theming turns on.
				_renderer.DrawBackground(e.Graphics, _fullWindowEdit);
			}

			using (Brush arrowBrush = new SolidBrush(Enabled ? Color.Black : Color.Gray))
			{
				e.Graphics.FillPolygon(arrowBrush, _arrowPoints);
			}

			// Uses SelectedIndex. When nothing is selected it is -1, and OnDrawItem returns before
			// drawing text.
			DrawItemEventArgs editArgs = new DrawItemEventArgs(e.Graphics, Line1Font, _insideWindow, SelectedIndex, DrawItemState.ComboBoxEdit | DrawItemState.Focus);
			OnDrawItem(editArgs);
		}

		/// <summary>
		/// Event on draw of a list item or of the edit area
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (_boldFont == null)
			{
				_boldFont = new Font(Line1Font, FontStyle.Bold);
			}

			// Records the first bounds seen for each index. Later bounds for the same index do not
			// replace them.
			if (!_invalidateRects.ContainsKey(e.Index))
			{
				_invalidateRects[e.Index] = e.Bounds;
			}

			if (_itemHeight != ItemHeight)
			{
				RecalcItemHeight();
			}

			// The first drawn bounds fix the text origin. For example, bounds at Y 2 give
			// _itemTextTop 4, which the edit area from _insideWindow (Y 2) matches again later.
			if (_itemTextTop == 0)
			{
				_itemTextTop = e.Bounds.Y + 2;
				_line1IndentX = e.Bounds.X + 2;
			}

			// The themed edit path below draws only when these bounds match that first recorded
			// origin.
			bool textTopAtItem = _itemTextTop == e.Bounds.Y + 2;

			if (e.Index <= -1)
			{
				return;
			}

			CustomListItem<CustomListItemRow> item = Items[e.Index] as CustomListItem<CustomListItemRow>;
			if (item == null)
			{
				return;
			}

			bool drawThemedEdit = (e.State & DrawItemState.ComboBoxEdit) != 0 && _customRendered;
			int line2Top = _defaultDpi ? _insideWindowEdit.Y : _insideWindowEdit.Y - 2;
			Rectangle line1Bounds = e.Bounds;
			line1Bounds.Offset(0, _supportedByOS ? 2 : 0);

			if (drawThemedEdit)
			{
				if (!textTopAtItem)
				{
					return;
				}

				TextRenderer.DrawText(e.Graphics, ((Collection<CustomListItemRow>)item)[0].Text, Line1Font, new Rectangle(_line1IndentX, _itemTextTop, _arrowX - 5, _insideWindowEdit.Height), Color.Black, TextFormatFlags.SingleLine);

				int line2Offset = _line1Height + (_preciseHeight > 30 ? 3 : 0);
				TextRenderer.DrawText(e.Graphics, ((Collection<CustomListItemRow>)item)[1].Text, Line2Font, new Rectangle(_insideWindowEdit.X, line2Top + line2Offset, _arrowX - 5, _insideWindowEdit.Height), Color.Black, TextFormatFlags.SingleLine);
				return;
			}

			// Odd rows get ButtonFace and even rows Window, for alternating stripes. The edit area
			// always uses Window, and a focused list row uses Highlight.
			_backgroundBrushUsed = e.Index % 2 > 0 ? _backgroundBrushGray : _backgroundBrush;
			if ((e.State & DrawItemState.ComboBoxEdit) != 0)
			{
				_backgroundBrushUsed = _backgroundBrush;
			}
			else if ((e.State & DrawItemState.Focus) != 0)
			{
				_backgroundBrushUsed = _backgroundBrushItemHighlight;
			}

			e.Graphics.FillRectangle(_backgroundBrushUsed, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

			// Highlight text colour applies only to a focused list row, never to the edit area.
			Color textColor = (e.State & DrawItemState.Focus) != 0 && (e.State & DrawItemState.ComboBoxEdit) == 0
				? Color.FromKnownColor(KnownColor.HighlightText)
				: Color.Black;

			TextRenderer.DrawText(e.Graphics, ((Collection<CustomListItemRow>)item)[0].Text, _boldFont, line1Bounds, textColor, TextFormatFlags.SingleLine);
			TextRenderer.DrawText(e.Graphics, ((Collection<CustomListItemRow>)item)[1].Text, Line2Font, new Point(e.Bounds.X, e.Bounds.Y + _line1Height), textColor, TextFormatFlags.SingleLine);
		}

		public void AdjustFont()
		{
			float dpiX = Graphics.DpiX;

			// At 96 DPI nothing is rescaled. The flag also shifts the edit area's second line in
			// OnDrawItem.
			_defaultDpi = dpiX == 96d;
			if (_defaultDpi)
			{
				return;
			}

			// At 120 DPI the scale is 0.8 + 0.11 = 0.91. A 9 pt Font becomes 8.19 pt, and 9 pt
			// line fonts become about 7.78 pt after the extra 0.95 factor.
			float scale = 96f / dpiX + 0.11f;

			Font = new Font(Font.FontFamily, Font.Size * scale, Font.Style);

			Line1Font = new Font(Line1Font.FontFamily, Line1Font.Size * scale * 0.95f, Line1Font.Style);

			Line2Font = new Font(Line2Font.FontFamily, Line2Font.Size * scale * 0.95f, Line2Font.Style);
		}

		/// <summary>
		/// Recalculate the item height
		/// </summary>
		public void RecalcItemHeight()
		{
			// Each height is the measured height of a resource string in the given font, truncated
			// to an integer.
			_line1Height = (int)Graphics.MeasureString(global::StringResources.StringResources.fvQf8nhkYW(4900), Line1Font).Height;

			if (PreciseHeight <= 0)
			{
				// Without a positive PreciseHeight, a row is the sum of one line-1 height and one
				// line-2 height.
				_itemHeight = (int)Graphics.MeasureString(global::StringResources.StringResources.fvQf8nhkYW(4930), Line1Font).Height + (int)Graphics.MeasureString(global::StringResources.StringResources.fvQf8nhkYW(4960), Line2Font).Height;
			}
			else
			{
				_itemHeight = PreciseHeight;
			}

			// Returning on no change keeps the per-paint call in OnPaint from refreshing every
			// time.
			if (ItemHeight == _itemHeight)
			{
				return;
			}

			ItemHeight = _itemHeight;
			Refresh();
		}

		/// <summary>
		/// Set items to the combobox
		/// </summary>
		/// <param name="items"></param>
		public void SetItems(IList<CustomListItem<CustomListItemRow>> items)
		{
			// Replaces the whole list, keeping the given order, and then repaints once.
			Items.Clear();

			foreach (CustomListItem<CustomListItemRow> item in items)
			{
				Items.Add(item);
			}

			Refresh();
		}

		public void ClearItems()
		{
			Items.Clear();
			Refresh();
		}

		public int PreciseHeight
		{
			get
			{
				return _preciseHeight;
			}
			set
			{
				// A positive value also resizes the control and replaces the measured item height.
				// Zero or less leaves Height alone and restores measuring.
				if (value > 0)
				{
					Height = value;
				}

				_preciseHeight = value;
			}
		}

		public void SetBackground(Bitmap background)
		{
			// The bitmap is stored as given and drawn at the origin on each custom paint. It is
			// not disposed here.
			_background = background;
		}

		public void OnSystemThemeChanged(bool visualStylesEnabled)
		{
			AdjustTheme();

			// A repaint is forced when styles go off, even if AdjustTheme saw no change.
			if (!visualStylesEnabled)
			{
				Refresh();
			}
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			Name = global::StringResources.StringResources.fvQf8nhkYW(4990);
			Size = new Size(214, 27);
			ResumeLayout(false);
		}
	}
}
