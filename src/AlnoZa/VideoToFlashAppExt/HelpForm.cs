/*
 * Shows a modal help dialog with a title and a picture for one numbered player style. ShowModal
 * takes the label text from six resource strings chosen by the style number, looks up an image
 * resource named from the same number, and then opens the form as a modal dialog over the given
 * owner. Pressing Escape closes it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlnoZa.VideoToFlashAppExt
{
    public class HelpForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPlayerName;
        private System.Windows.Forms.PictureBox HelpPicturebox;

        public HelpForm()
        {
            //
            // Required for Windows Forms designer support
            //
            InitializeComponent();
        }

        private DialogResult ShowBaseDialog( IWin32Window owner )
        {
            return base.ShowDialog( owner );
        }
        
        public DialogResult ShowModal( IWin32Window parent , int playerType )
        {
            // Numbers outside 1 to 6 match no case, so the label keeps the text it last had, which
            // is empty on a new form.
            switch( playerType )
            {
                case 1:
                    lblPlayerName.Text = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_PlayerTitle_Style1;
                    break;
                case 2:
                    lblPlayerName.Text = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_PlayerTitle_Style2;
                    break;
                case 3:
                    lblPlayerName.Text = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_PlayerTitle_Style3;
                    break;
                case 4:
                    lblPlayerName.Text = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_PlayerTitle_Style4;
                    break;
                case 5:
                    lblPlayerName.Text = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_PlayerTitle_Style5;
                    break;
                case 6:
                    lblPlayerName.Text = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_PlayerTitle_Style6;
                    break;
            }

            // The resource name is built from the number, so style 3 looks up "Help_3". If no
            // object by that name is an Image, the as cast gives null and the picture box shows no
            // image.
            HelpPicturebox.Image = AlnoZa.VideoToFlashAppExt.Properties.Resources.ResourceManager.GetObject( "Help_" + playerType.ToString() ) as System.Drawing.Image;

            return ShowBaseDialog( parent );
        }

        private void OnKeyPressed(object sender, KeyPressEventArgs e)
        {
            // Character 27 is the ASCII Escape code, so Escape closes the dialog and the pending
            // ShowDialog call returns.
            if( e.KeyChar == ( char )27 )
                Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Child components are released only on an explicit Dispose, never from the
                // finalizer path.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPlayerName = new System.Windows.Forms.Label();
            this.HelpPicturebox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPicturebox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPlayerName
            // 
            this.lblPlayerName.AutoSize = true;
            this.lblPlayerName.Font = new System.Drawing.Font("Trebuchet MS", 23.25F);
            this.lblPlayerName.Location = new System.Drawing.Point(12, 18);
            this.lblPlayerName.Name = "lblPlayerName";
            this.lblPlayerName.Size = new System.Drawing.Size(164, 37);
            this.lblPlayerName.TabIndex = 0;
            this.lblPlayerName.Text = "";
            // 
            // HelpPicturebox
            // 
            this.HelpPicturebox.Image = AlnoZa.VideoToFlashAppExt.Properties.Resources.Help_1;
            this.HelpPicturebox.Location = new System.Drawing.Point(19, 58);
            this.HelpPicturebox.Name = "HelpPicturebox";
            this.HelpPicturebox.Size = new System.Drawing.Size(535, 416);
            this.HelpPicturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.HelpPicturebox.TabIndex = 1;
            this.HelpPicturebox.TabStop = false;
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(578, 499);
            this.Controls.Add(this.HelpPicturebox);
            this.Controls.Add(this.lblPlayerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressed);
            ((System.ComponentModel.ISupportInitialize)(this.HelpPicturebox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
