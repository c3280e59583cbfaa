/*
 * Draws one of two images as the background of a transparent, double-buffered control, picked by
 * AlternateState. Image and ImageAlt only store a picture and invalidate, while BackgroundImage
 * changes only when AlternateState is assigned, so that property must be set after the images for
 * either to appear. The Paint handler draws nothing, so the base background painting shows the
 * chosen image unscaled at the top-left corner. UpdateStage toggles visibility and background
 * colour together.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using System.Drawing.Design;

namespace AlnoZa.Controls
{
    public class StaticImage : UserControl
    {
        private Image _Image;
        private Image _ImageAlt;
        private bool _AlternateState = false;
        private System.ComponentModel.IContainer components = null;

        public StaticImage()
        {
            InitializeComponent();

            BackgroundImageLayout = ImageLayout.None;
            // Double buffering with all painting in WM_PAINT keeps the background image from
            // flickering when the control redraws.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // This style must be on before Color.Transparent is assigned below, or the BackColor
            // setter throws ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Color.Transparent;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Paint += new PaintEventHandler(OnPaint);
            this.Size = new Size(29, 29);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "StaticImage";

            this.ResumeLayout(false);

        }

        #endregion

        [DefaultValue(null)]
        [Description("To draw the normal or an alternate state image.")]
        [Category("Image")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool AlternateState
        {
            get { return _AlternateState; }
            set
            {
                _AlternateState = value;
                // A null ImageAlt with value true leaves the control with no background image.
                BackgroundImage = value ? _ImageAlt : _Image;
            }
        }

        #region Public properties

        [DefaultValue(null)]
        [Description("The normal state image.")]
        [Category("Image")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image Image
        {
            get
            {
                return _Image;
            }
            set
            {
                // The new image is not shown until AlternateState is next assigned, since only
                // that setter updates BackgroundImage.
                _Image = value;
                this.Invalidate();
            }
        }

        [DefaultValue(null)]
        [Description("The alternate state image.")]
        [Category("Image")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ImageAlt
        {
            get
            {
                return _ImageAlt;
            }
            set
            {
                _ImageAlt = value;
                this.Invalidate();
            }
        }

		#endregion Public properties


		#region Public Methods

		/// <summary>
		/// True makes the control transparent and visible, and false copies the parent's colour and
		/// hides it, so a false call needs a non-null Parent.
		/// </summary>
		public void UpdateStage(bool finalStage)
		{
			if (finalStage)
			{
				BackColor = Color.Transparent;
			}
			else
			{
				BackColor = Parent.BackColor;
			}
			Visible = finalStage;
		}

		#endregion

		#region Private Methods

		private void OnPaint(Object sender, PaintEventArgs e)
		{
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposing only the designer container and the base control; the stored images are left
		/// as they are.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
