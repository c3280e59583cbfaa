/*
 * A fixed-size modal help dialog that picks its picture and heading from the program's resources
 * by player type and closes on Esc. The constructor builds the controls and hooks the key handler.
 * Callers then use ShowModal, which fills the heading, image and window title before showing the
 * dialog modally over a parent form.
 */
using System.Drawing;
using System.Windows.Forms;
using AlnoZa.AudioToFlashAppExt.Properties;

namespace AlnoZa.AudioToFlashAppExt
{
    using Resources = AlnoZa.AudioToFlashAppExt.Properties.Resources;

    public class HelpForm : Form
    {
        public HelpForm()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so the designer's setup never
            // raises it.
            KeyPress += new KeyPressEventHandler(HelpForm_KeyPress);
        }
        
        new private DialogResult ShowDialog(IWin32Window parent)
        {
            return base.ShowDialog(parent);
        }

        public DialogResult ShowModal(IWin32Window parent, int playerType)
        {
            // Any value outside 1–6 keeps the designer's "HOW TO USE" heading.
            switch (playerType)
            {
                // Types 1 to 4 each take their heading from their own resource string.
                case 1:
                    InstructionsHeaderLabel.Text = Resources.AudioPlaylistHelp8;
                    break;
                case 2:
                    InstructionsHeaderLabel.Text = Resources.KaraokePlayerHelp10;
                    break;
                case 3:
                    InstructionsHeaderLabel.Text = Resources.RadioStationHelp8;
                    break;
                case 4:
                    InstructionsHeaderLabel.Text = Resources.SpecialOrNewYearHelp9;
                    break;
                case 5:
                    // Cases 5 and 6 set the designer's text again. On a reused instance this
                    // replaces an earlier heading, whereas the default case keeps whatever text
                    // the label last had.
                    InstructionsHeaderLabel.Text = "HOW TO USE";
                    break;
                case 6:
                    InstructionsHeaderLabel.Text = "HOW TO USE";
                    break;
                default:
                    break;
            
            }

            // The image is looked up by the runtime type name plus the player number, e.g.
            // "HelpForm3" for type 3. A missing key or a non-image resource leaves the picture box
            // empty, and a subclass would look up its own name instead.
            TopImage.Image = Resources.ResourceManager.GetObject(GetType().Name + playerType.ToString()) as Image;
            // The parent must be a Form: any other window gives null here and this line throws.
            this.Text = (parent as Form).Text;

            // Passing the parent is what lets CenterParent place the dialog over it.
            return this.ShowDialog(parent);    
        }

        /// <summary>
        /// Obработка события кнопки клавиатуры
        /// </summary>
        private void HelpForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Closing a modal form this way makes ShowModal return DialogResult.Cancel.
            if (e.KeyChar == (char)27/*Esc*/)
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so in practice only base.Dispose does any
            // work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.InstructionsHeaderLabel = new System.Windows.Forms.Label();
            this.HintLabel1 = new System.Windows.Forms.Label();
            this.HintLabel2 = new System.Windows.Forms.Label();
            this.HintLabel3 = new System.Windows.Forms.Label();
            this.TopImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.TopImage)).BeginInit();
            this.SuspendLayout();
            // 
            // InstructionsHeaderLabel
            // 
            this.InstructionsHeaderLabel.AutoSize = true;
            this.InstructionsHeaderLabel.Font = new System.Drawing.Font("Arial Unicode MS", 23.25F);
            this.InstructionsHeaderLabel.Location = new System.Drawing.Point(12, 18);
            this.InstructionsHeaderLabel.Name = "InstructionsHeaderLabel";
            this.InstructionsHeaderLabel.Size = new System.Drawing.Size(164, 37);
            this.InstructionsHeaderLabel.TabIndex = 0;
            this.InstructionsHeaderLabel.Text = "HOW TO USE";
            this.InstructionsHeaderLabel.Visible = false;
            // 
            // HintLabel1
            // 
            this.HintLabel1.AutoSize = true;
            this.HintLabel1.Location = new System.Drawing.Point(393, 141);
            this.HintLabel1.Name = "HintLabel1";
            this.HintLabel1.Size = new System.Drawing.Size(42, 13);
            this.HintLabel1.TabIndex = 2;
            this.HintLabel1.Text = Resources.HelpForm_text_7;
            this.HintLabel1.Visible = false;
            // 
            // HintLabel2
            // 
            this.HintLabel2.AutoSize = true;
            this.HintLabel2.Location = new System.Drawing.Point(202, 248);
            this.HintLabel2.Name = "HintLabel2";
            this.HintLabel2.Size = new System.Drawing.Size(42, 13);
            this.HintLabel2.TabIndex = 3;
            this.HintLabel2.Text = Resources.HelpForm_text_8; 
            this.HintLabel2.Visible = false;
            // 
            // HintLabel3
            // 
            this.HintLabel3.AutoSize = true;
            this.HintLabel3.Location = new System.Drawing.Point(65, 248);
            this.HintLabel3.Name = "HintLabel3";
            this.HintLabel3.Size = new System.Drawing.Size(93, 13);
            this.HintLabel3.TabIndex = 4;
            this.HintLabel3.Text = Resources.HelpForm_text_9;
            this.HintLabel3.Visible = false;
            // 
            // TopImage
            // 
            this.TopImage.Location = new System.Drawing.Point(-1, -1);
            this.TopImage.Name = "TopImage";
            this.TopImage.Size = new System.Drawing.Size(443, 348);
            this.TopImage.TabIndex = 1;
            this.TopImage.TabStop = false;
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(439, 346);
            this.Controls.Add(this.HintLabel3);
            this.Controls.Add(this.HintLabel2);
            this.Controls.Add(this.HintLabel1);
            this.Controls.Add(this.TopImage);
            this.Controls.Add(this.InstructionsHeaderLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            ((System.ComponentModel.ISupportInitialize)(this.TopImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label InstructionsHeaderLabel;
        private System.Windows.Forms.PictureBox TopImage;
        private System.Windows.Forms.Label HintLabel1;
        private System.Windows.Forms.Label HintLabel2;
        private System.Windows.Forms.Label HintLabel3;
    }
}
