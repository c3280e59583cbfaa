/*
 * Draws a thumbnail image zoomed to fill the control and, once an image is set, overlays a
 * translucent strip in the bottom-right corner that holds a time text. Setting Time measures the
 * text with a cached Graphics and stores a strip width, which the Paint handler then uses. The
 * time font is static, so all instances share it.
 */
namespace AlnoZa.Controls {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	#region Thumb picture box.

	public partial class ThumbPictureBox : UserControl {
		// Private.
		private string _time;
		/// <summary>
		/// Created on first use by GetGraphics, used only to measure text, and disposed with the
		/// control.
		/// </summary>
		private Graphics _graphics;
		private int _width_timeCode;
		/// <summary>
		/// Each constructor and each TimeFont set replaces this font for every instance.
		/// </summary>
		private static Font _timeFont;
		private IContainer _container;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Graphics GetGraphics() {
			if (this._graphics == null) {
				this._graphics = this.CreateGraphics();
			}
			return this._graphics;
		}

		[DefaultValue("1:00"), Category("Appearance")]
		public string Time {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return this._time;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Null or empty hides the strip by zeroing its width but keeps the previous text.
				if (string.IsNullOrEmpty(value)) {
					this._width_timeCode = 0;
					return;
				}

				this._time = value;
				// If the text starts with the table's prefix string, the first three characters
				// are dropped before measuring.
				if (this._time.StartsWith(StringResources.StringTable.Get(8682))) {
					this._time = value.Substring(3, value.Length - 3);
				}

				// Strip width is the text's width in TimeFont, the font it is drawn in, plus 4 pixels
				// of padding; a text measuring 26.7 pixels gives 26 + 4 = 30.
				this._width_timeCode = (int)this.GetGraphics().MeasureString(this._time, this.TimeFont).Width + 4;
			}
		}
		public Font TimeFont {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return ThumbPictureBox._timeFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// A null value falls back to a 7.5-point bold font.
				ThumbPictureBox._timeFont = value ?? new Font(StringResources.StringTable.Get(8692), 7.5F, FontStyle.Bold);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ThumbPictureBox() {
			// This is the strip width at start, because the default text set next is not measured.
			this._width_timeCode = 30;
			this._time = StringResources.StringTable.Get(8706);
			this.TimeFont = new Font(StringResources.StringTable.Get(8718), 7.5F, FontStyle.Bold);

			this.InitializeComponent();

			base.SetStyle(ControlStyles.UserPaint, true);
			// Double buffering with all painting in WM_PAINT keeps the overlay from flickering.
			base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.BackColor = Color.WhiteSmoke;
			this.BackgroundImageLayout = ImageLayout.Zoom;
		}

		public Image Image {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return base.BackgroundImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				base.BackgroundImage = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ThumbPictureBox_Paint(object sender, PaintEventArgs e) {
			if (base.BackgroundImage != null) {
				using (SolidBrush strip = new SolidBrush(Color.FromArgb(120, 0, 0, 0))) {
					// The strip is 16 pixels tall; on a 70 by 40 control with a 30-pixel strip it
					// spans x 40–70 and y 24–40, with the text at (43, 26).
					e.Graphics.FillRectangle(strip, new Rectangle(this.Width - this._width_timeCode, this.Height - 16, this._width_timeCode, 16));
				}
				e.Graphics.DrawString(this.Time, this.TimeFont, Brushes.White, this.Width - this._width_timeCode + 3, this.Height - 16 + 2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this._container != null) {
					this._container.Dispose();
				}
				if (this._graphics != null) {
					this._graphics.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// Der Designer benötigt diese Methode - Ändern Sie sie nicht mit dem Code-Editor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitializeComponent() {
			this.SuspendLayout();
			this.Name = StringResources.StringTable.Get(8732);
			this.Size = new Size(70, 40);
			this.Paint += new PaintEventHandler(this.ThumbPictureBox_Paint);
			this.ResumeLayout(false);

		}
	}

	#endregion
}
