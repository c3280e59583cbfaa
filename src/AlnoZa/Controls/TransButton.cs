/*
 * Same transparent two-image background control as StaticImage, but both images are loaded from
 * fixed files in the constructor and there are no properties to replace them. Nothing appears
 * until AlternateState is first assigned, which then swaps BackgroundImage between the normal and
 * alternate picture.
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
    public class TransButton : UserControl
    {
        private Image _imageNrm;
        private Image _imageAlt;
        private bool _alternateState = false;
        private System.ComponentModel.IContainer components = null;

        public TransButton()
        {
            InitializeComponent();

            BackgroundImageLayout = ImageLayout.None;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.BackColor = Color.Transparent;

            // Paths resolve against the current working directory, not the executable's folder,
            // and Image.FromFile throws if either file is missing, so construction fails. The
            // files stay locked while the images are loaded.
            _imageAlt = Image.FromFile(System.IO.Path.Combine("..", "images", "P-button-alt.png"));
            _imageNrm = Image.FromFile(System.IO.Path.Combine("..", "images", "P-button.png"));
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

        public bool AlternateState
        {
            get { return _alternateState; }
            set
            {
                _alternateState = value;
                // True shows the alternate file image and false the normal one, with no repaint
                // code needed beyond the background change.
                BackgroundImage = value ? _imageAlt : _imageNrm;
            }
        }

        #region Private Methods

        private void OnPaint(Object sender, PaintEventArgs e)
        {
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Releases the designer container, then lets the base control free its own resources.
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
