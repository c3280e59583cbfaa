/*
 * Lets the user pick a theme and a preset for an HTML5 video player and switch each element's
 * visibility and color, showing a scaled preview. The element tree of the current theme is built
 * twice: as stacked check boxes and color buttons in panelEditVideo, and as nested PictureBoxes in
 * playerOverview. Each of those controls keeps its element in Tag, so edits write straight into
 * the theme's elements. Any change then calls UpdatePlayerImageSize, which resizes the preview
 * again from the element data. The preview has to be built before it is resized, because the
 * resize step reads every child control as a PictureBox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace AlnoZa.VideoToHTML5VideoAppExt
{
    /// <summary>
    /// This form gives the possibility to select the theme and 
    /// color of HTML5 video player element.
    /// </summary>
    public class ThemesSelectorForm : Form
    {
        private HTML5videoPlayer HTML5videoPlayer;
        /// <summary>
        /// The theme being shown and edited. It is replaced whenever another theme is picked in
        /// comboBoxThemes.
        /// </summary>
        private HTML5videoPlayerTheme HTML5videoPlayerTheme;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor of this class.
        /// </summary>
        /// <param name="p_HTML5Player">HTML5 video player element which we want to 
        /// display a theme and colors.</param>
        public ThemesSelectorForm(HTML5videoPlayer p_HTML5Player)
        {
            InitializeComponent();
            HTML5videoPlayer = p_HTML5Player;
            HTML5videoPlayerTheme = HTML5videoPlayer.CurrentTheme;
            // Both panels are cleared so the layout rebuilt below starts from height 0 and holds
            // only this theme's elements.
            panelEditVideo.Controls.Clear();
            playerOverview.Controls.Clear();
            ShowHTML5PlayerElement(HTML5videoPlayerTheme.Elements, panelEditVideo);
            ShowHTML5PlayerElementImage(HTML5videoPlayerTheme.Elements, playerOverview);
            UpdatePlayerImageSize(HTML5videoPlayerTheme);
            FillPresetsList(HTML5videoPlayerTheme);
            // The handler is attached only after FillPresetsList has selected the current preset,
            // so that first selection does not apply the preset again.
            this.listBoxPresets.SelectedIndexChanged += new System.EventHandler(this.listBoxPresets_SelectedIndexChanged);
        }

        /// <summary>
        /// Stores the chosen preset on the theme and applies it. The preview is then resized, which
        /// also copies colors and visibility back from the elements.
        /// </summary>
        void listBoxPresets_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (((ListBox)sender).SelectedItem != null)
            {
                this.HTML5videoPlayerTheme.CurrentPreset = (HTML5videoPreset)
                    ((ListBox)sender).SelectedItem;
                this.HTML5videoPlayerTheme.SetPreset((HTML5videoPreset)
                    ((ListBox)sender).SelectedItem);
                UpdatePlayerImageSize(this.HTML5videoPlayerTheme);
            }
        }

        /// <summary>
        /// Shows the theme's presets by their Name and selects the current preset. A null or empty
        /// Presets array leaves the list empty.
        /// </summary>
        private void FillPresetsList(HTML5videoPlayerTheme p_mb)
        {
            listBoxPresets.Items.Clear();
            if (p_mb.Presets != null)
            {
                if (p_mb.Presets.Length > 0)
                {
                    listBoxPresets.Items.AddRange(p_mb.Presets);
                    listBoxPresets.DisplayMember = "Name";
                    if (p_mb.CurrentPreset != null)
                    {
                        listBoxPresets.SelectedItem = p_mb.CurrentPreset;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the element tree depth first and puts all nested elements into the same flat
        /// panel. A switchable element gets a check box bound to Displayed, and a colored element
        /// gets a full-width button bound to BackgroundColor. An element can have both.
        /// </summary>
        private void ShowHTML5PlayerElement(HTML5videoPlayerElement[] el_array, Control parentElement)
        {
            for (int i = 0; i < el_array.Length; ++i)
            {
                if (el_array[i].Switched)
                {
                    CheckBox _cb = new CheckBox();
                    _cb.Text = el_array[i].Name;
                    _cb.Checked = el_array[i].Displayed;
                    _cb.Tag = el_array[i];
                    _cb.CheckedChanged += new System.EventHandler(_cb_CheckedChanged);
                    // Each new control goes below the ones already added, because its Top is the
                    // sum of their heights.
                    _cb.Top = GetControlHeight(parentElement);
                    parentElement.Controls.Add(_cb);
                }
                if (el_array[i].Colored)
                {
                    Button _cp = new Button();
                    _cp.Width = panelEditVideo.Width;
                    _cp.Height = 20;
                    _cp.Top = GetControlHeight(panelEditVideo);
                    _cp.BackColor = el_array[i].BackgroundColor;
                    _cp.Tag = el_array[i];
                    _cp.Text = el_array[i].Name;
                    _cp.Click += new System.EventHandler(_cp_Click);
                    parentElement.Controls.Add(_cp);
                }
                if (el_array[i].ElementsCount > 0)
                {
                    ShowHTML5PlayerElement(el_array[i].Elements, parentElement);
                }
            }
        }

        /// <summary>
        /// Builds one PictureBox per element, nested the same way as the elements, so a child's
        /// position is relative to its parent. The array is added in reverse, so later elements end
        /// up in front in the z-order. Sizes are left for ResizePlayerImage to set.
        /// </summary>
        private void ShowHTML5PlayerElementImage(HTML5videoPlayerElement[] el_array, Control panelElement)
        {
            for (int j = el_array.Length - 1; j >= 0; --j)
            {
                PictureBox _el = new PictureBox();
                _el.SizeMode = PictureBoxSizeMode.StretchImage;
                _el.BackColor = el_array[j].BackgroundColor;
                if (el_array[j].ImagePreview != null)
                {
                    _el.Image = el_array[j].ImagePreview;
                }
                panelElement.Controls.Add(_el);
                // ResizePlayerImage reads the element back from Tag to size and place this box.
                _el.Tag = el_array[j];
                if (el_array[j].ElementsCount > 0)
                {
                    ShowHTML5PlayerElementImage(el_array[j].Elements, _el);
                }
            }
        }

        /// <summary>
        /// Picks one uniform scale so the root element, Elements[0], fits inside playerOverview and
        /// keeps its aspect ratio. With a null theme the scale stays 1.
        /// </summary>
        private void UpdatePlayerImageSize(HTML5videoPlayerTheme HTML5videoPlayer)
        {
            double xscale = 1, yscale = 1;
            if (HTML5videoPlayer != null)
            {
                //check aspect ratio and find best size for base ratio
                double _tpcAspect =
                    (double)playerOverview.Width / (double)playerOverview.Height /
                     ((double)HTML5videoPlayer.Elements[0].Width /
                     (double)HTML5videoPlayer.Elements[0].Height);
                // Example: panel 340x251 and root 640x360 give (1.355 / 1.778) ≈ 0.76, so the
                // width limits the scale to 340/640 = 0.53125 and the height becomes 191. A
                // 300x300 root gives 1.355, so the height limits the scale to 251/300.
                if (_tpcAspect > 1)
                {
                    yscale = (double)playerOverview.Height / (double)HTML5videoPlayer.Elements[0].Height;
                    xscale = yscale;
                }
                else
                {
                    xscale = (double)playerOverview.Width / (double)HTML5videoPlayer.Elements[0].Width;
                    yscale = xscale;
                }
                //end check aspect ratio
            }
            ResizePlayerImage(xscale, yscale, playerOverview);
        }

        /// <summary>
        /// Recursively places and sizes every PictureBox from its element's coordinates multiplied
        /// by the scale, rounded to whole pixels. It reapplies the image or color and the Displayed
        /// flag, so it also serves as the preview refresh after any edit.
        /// </summary>
        private void ResizePlayerImage(Double scaleX, Double scaleY, Control panelElement)
        {
            for (int j = panelElement.Controls.Count - 1; j >= 0; --j)
            {
                PictureBox _pb = (PictureBox)panelElement.Controls[j];
                HTML5videoPlayerElement _hpee = (HTML5videoPlayerElement)_pb.Tag;
                _pb.Left = (int)Math.Round(_hpee.Left * scaleX);
                _pb.Top = (int)Math.Round(_hpee.Top * scaleY);
                _pb.Width = (int)Math.Round(_hpee.Width * scaleX);
                _pb.Height = (int)Math.Round(_hpee.Height * scaleY);
                if (_hpee.ImagePreview != null)
                {
                    _pb.Image = _hpee.ImagePreview;
                }
                else
                {
                    _pb.BackColor = _hpee.BackgroundColor;
                }
                _pb.Visible = _hpee.Displayed;
                if (_pb.Controls.Count > 0)
                {
                    ResizePlayerImage(scaleX, scaleY, _pb);
                }
            }
        }


        /// <summary>
        /// Returns the total height of the existing children, ignoring their Top values. For
        /// example, two 20-pixel buttons put the next control at 40.
        /// </summary>
        private int GetControlHeight(Control control)
        {
            int _out = 0;
            for (int i = 0; i < control.Controls.Count; ++i)
			{
			    _out += control.Controls[i].Height;
			}
            return _out;
        }

        /// <summary>
        /// Opens the color dialog and, on OK, writes the color into both the element and the
        /// button.
        /// </summary>
        private void _cp_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                ((HTML5videoPlayerElement)((Button)sender).Tag).
                    BackgroundColor = this.colorDialog1.Color;
                ((Button)sender).BackColor = this.colorDialog1.Color;
            }
            // The preview is refreshed even when the dialog is cancelled.
            UpdatePlayerImageSize(HTML5videoPlayerTheme);
        }

        /// <summary>
        /// Copies the check state into the element's Displayed flag, which the preview uses for
        /// Visible.
        /// </summary>
        private void _cb_CheckedChanged(object sender, EventArgs e)
        {
            ((HTML5videoPlayerElement)((CheckBox)sender).Tag).Displayed =
                ((CheckBox)sender).Checked;
            UpdatePlayerImageSize(HTML5videoPlayerTheme);
        }

        private void ChooseThemeForm_SizeChanged(object sender, EventArgs e)
        {
            UpdatePlayerImageSize(HTML5videoPlayerTheme);
        }

        /// <summary>
        /// Setting Text to the current theme's name selects the matching item, which raises
        /// SelectedIndexChanged and rebuilds the panels for that theme.
        /// </summary>
        private void ChooseThemeForm_Load(object sender, EventArgs e)
        {
            comboBoxThemes.Items.Clear();
            comboBoxThemes.Items.AddRange(HTML5videoPlayer.Themes);
            comboBoxThemes.DisplayMember = "Name";
            comboBoxThemes.Text = HTML5videoPlayer.CurrentTheme.Name;
            UpdateLocale();
        }

        private void comboBoxMenuThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both panels are cleared first so no controls tagged with the old theme's elements
            // remain. Disposing a control also takes it out of its panel.
            while (panelEditVideo.Controls.Count > 0) panelEditVideo.Controls[0].Dispose();
            while (playerOverview.Controls.Count > 0) playerOverview.Controls[0].Dispose();
            // The chosen theme becomes the player's CurrentTheme as soon as it is selected, and
            // both panels are then rebuilt from its elements.
            HTML5videoPlayerTheme = (HTML5videoPlayerTheme)((ComboBox)sender).SelectedItem;
            HTML5videoPlayer.CurrentTheme = HTML5videoPlayerTheme;
            ShowHTML5PlayerElement(HTML5videoPlayerTheme.Elements, panelEditVideo);
            ShowHTML5PlayerElementImage(HTML5videoPlayerTheme.Elements, playerOverview);
            UpdatePlayerImageSize(HTML5videoPlayerTheme);
            FillPresetsList(HTML5videoPlayerTheme);
        }

        /// <summary>
        /// Updates the interface depending on the selected locale.
        /// </summary>
        public void UpdateLocale()
        {
            // The designer placeholder texts are replaced with localized strings from
            // StringResources.
            this.label2.Text = StringResources.PlayerTheme;
            this.label1.Text = StringResources.PlayerColor;
            this.label4.Text = StringResources.Player;
            this.button_OK.Text = StringResources.OK;
            this.button_Cancel.Text = StringResources.Cancel;
            this.Text = StringResources.ChooseTheme;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.playerOverview = new System.Windows.Forms.Panel();
            this.panelEditVideo = new System.Windows.Forms.Panel();
            this.comboBoxThemes = new System.Windows.Forms.ComboBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.listBoxPresets = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // playerOverview
            // 
            this.playerOverview.BackColor = System.Drawing.SystemColors.Control;
            this.playerOverview.Location = new System.Drawing.Point(191, 26);
            this.playerOverview.Name = "playerOverview";
            this.playerOverview.Size = new System.Drawing.Size(340, 251);
            this.playerOverview.TabIndex = 0;
            this.playerOverview.Resize += new System.EventHandler(this.ChooseThemeForm_SizeChanged);
            // 
            // panelEditVideo
            // 
            this.panelEditVideo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEditVideo.Location = new System.Drawing.Point(13, 292);
            this.panelEditVideo.Name = "panelEditVideo";
            this.panelEditVideo.Size = new System.Drawing.Size(161, 0);
            this.panelEditVideo.TabIndex = 1;
            this.panelEditVideo.Visible = false;
            // 
            // comboBoxThemes
            // 
            this.comboBoxThemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThemes.FormattingEnabled = true;
            this.comboBoxThemes.Location = new System.Drawing.Point(12, 26);
            this.comboBoxThemes.Name = "comboBoxThemes";
            this.comboBoxThemes.Size = new System.Drawing.Size(162, 21);
            this.comboBoxThemes.TabIndex = 1;
            this.comboBoxThemes.SelectedIndexChanged += new System.EventHandler(this.comboBoxMenuThemes_SelectedIndexChanged);
            // 
            // listBoxPresets
            // 
            this.listBoxPresets.FormattingEnabled = true;
            this.listBoxPresets.Location = new System.Drawing.Point(13, 74);
            this.listBoxPresets.Name = "listBoxPresets";
            this.listBoxPresets.Size = new System.Drawing.Size(161, 199);
            this.listBoxPresets.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "label2";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(188, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "label4";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(0, 301);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(555, 2);
            this.label3.TabIndex = 28;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.65F);
            this.button_Cancel.Location = new System.Drawing.Point(408, 308);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(122, 32);
            this.button_Cancel.TabIndex = 30;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.65F);
            this.button_OK.Location = new System.Drawing.Point(275, 308);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(122, 32);
            this.button_OK.TabIndex = 29;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // ChooseThemeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(542, 349);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelEditVideo);
            this.Controls.Add(this.listBoxPresets);
            this.Controls.Add(this.comboBoxThemes);
            this.Controls.Add(this.playerOverview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseThemeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ChooseThemeForm";
            this.Load += new System.EventHandler(this.ChooseThemeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// playerOverview holds only the PictureBox preview tree. Adding other kinds of control to
        /// it would break the casts in ResizePlayerImage.
        /// </summary>
        private System.Windows.Forms.Panel playerOverview;
        private System.Windows.Forms.Panel panelEditVideo;
        private System.Windows.Forms.ComboBox comboBoxThemes;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ListBox listBoxPresets;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label3;
        private Button button_Cancel;
        private Button button_OK;

        #endregion
    }
}
