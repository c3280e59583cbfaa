/*
 * A modal dialog for picking a player type and a colour that previews the matching image and saves
 * the choice as one integer in a props store. The constructor fills both lists. ShowModal then
 * decodes the stored integer with GetAspects to select list entries, shows the dialog, and on OK
 * encodes the selection back with getSelAspectIndeks. The stored value is a type code times 100
 * plus the 1-based colour, where list positions 1 to 6 map to codes 1, 5, 6, 7, 8 and 9. The
 * preview uses the list position instead, so the third type with colour 2 is stored as 602 but
 * previewed from key 302.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlnoZa.AudioToFlashAppExt.Properties;
using AlnoZa.Resources;
using AlnoZa.Utils;

namespace AlnoZa.AudioToFlashAppExt
{
    public class PlayerSettingsForm: Form
    {
        /// <summary>
        /// Number of entries in the player-type list; the static constructor builds preview keys
        /// for each of them.
        /// </summary>
        private const int NUMBER_OF_PLAYERS = 6;
        private Form parent;
        private IPropsReader props;
        /// <summary>
        /// Preview name suffixes keyed by list position times 100 plus colour, for positions 1 to 6
        /// and colours 1 to 7; for example, key 203 maps to "203_SC5".
        /// </summary>
        private static IDictionary<int, string> aspects = new Dictionary<int, string>();
        /// <summary>
        /// Indexed by colour number minus one, not by player type; its length sets how many colour
        /// keys each position gets.
        /// </summary>
        private static readonly string[] PLAYER_TYPE_SPECS = new[] { "XS", "RC", "SC5", "SC10", "SC20", "SC50", "Spec7" };

        static PlayerSettingsForm()
        {
            for (int pType = 1; pType <= NUMBER_OF_PLAYERS; ++pType)
            {
                for (int colorNo = 1; colorNo <= PLAYER_TYPE_SPECS.Length; ++colorNo)
                {
                    int indeks = pType * 100 + colorNo;
                    aspects.Add(indeks, indeks + "_" + PLAYER_TYPE_SPECS[colorNo - 1]);
                }
            }
        }
        public PlayerSettingsForm(Form parent)
        {
            this.parent = parent;
            InitializeComponent();
            SetCulture();
        }

        private DialogResult ShowModalDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }
        public DialogResult ShowModal(IPropsReader provider)
        {
            DialogResult ret;
            props = provider;
            InitConfig();
            ApplyResources();
            // The parent passed to the constructor owns the dialog, which opens centred on it.
            ret = ShowModalDialog(this.parent);
            // Props are written back only on OK; Cancel leaves the store unchanged.
            if (ret == DialogResult.OK)
            {
                SetPropsValues();
            }
            return ret;
        }

        /// <summary>
        /// Example: 703 gives pType 7, so playertype 4 and colortype 3. Codes 1 to 4 pass through
        /// unchanged, and any value under 100 throws.
        /// </summary>
        private void GetAspects(int indeks, out int playertype, out int colortype)
        {
            int pType, colorNo;

            if (indeks < 100)
            {
                throw (new IndexOutOfRangeException("Invalid aspect index"));
            }

            pType = indeks / 100;

            switch (pType)
            {
                case 5:
                    playertype = 2;
                    break;
                case 6:
                    playertype = 3;
                    break;
                case 7:
                    playertype = 4;
                    break;
                case 8:
                    playertype = 5;
                    break;
                case 9:
                    playertype = 6;
                    break;
                default:
                    playertype = pType;
                    break;
            }
            colorNo = (indeks % 100);
            colortype = colorNo;
        }

        private void InitConfig()
        {
            int playertype, colortype;
            // 101, the first type with the first colour, is used when nothing is stored.
            int aspectIndeks = props.Get<int>("aspectIndeks", 101);
            GetAspects(aspectIndeks, out playertype, out colortype);
            // Setting the index raises SelectedIndexChanged, which refills the colour list with
            // its first item selected, so the stored colour can only be selected after this line.
            listPlayerType.SelectedIndex = playertype - 1;

			listAspect.SelectedIndices.Clear();
			// colortype must fall within the refilled list, because colour 7 exists only for the
			// first player type.
			listAspect.Items[colortype - 1].Selected = true;
			listAspect.Select();
        }

        private void PlayerSettingsForm_HelpButtonClicked(object sender, EventArgs ev)
        {
            HelpForm playerHelp = new HelpForm();
            // The help form receives the 1-based list position of the current player type.
            playerHelp.ShowModal(this, listPlayerType.SelectedIndex + 1);
        }

        private void listPlayerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillAspects();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetPropsValues()
        {
            IPropsCache props = this.props as IPropsCache;
            props.Set("aspectIndeks", getSelAspectIndeks());
        }

        private int getSelAspectIndeks()
        {
            int pt;
            int co;

            // Inverse of GetAspects: position 1 stays 1 and positions 2 to 6 become codes 5 to 9,
            // so position 4 with the third colour returns 703.
            switch (listPlayerType.SelectedIndex + 1)
            {
                case 2:
                    pt = 5;
                    break;
                case 3:
                    pt = 6;
                    break;
                case 4:
                    pt = 7;
                    break;
                case 5:
                    pt = 8;
                    break;
                case 6:
                    pt = 9;
                    break;
                default:
                    pt = 1;
                    break;
            }

            // A click on the list's blank space leaves no colour selected, and then the first
            // colour is taken.
            co = (listAspect.SelectedIndices.Count > 0 ? listAspect.SelectedIndices[0] : 0) + 1;
            return (pt * 100 + co);

        }

        private void changePlayerType(int index, int colorNo)
        {
            // List position 3 with colour 2 builds "FlashPlayer_302_RC". A key outside the
            // dictionary throws, and a name with no resource gives null, which empties the
            // preview.
            string aspectToSet = "FlashPlayer_" + aspects[index * 100 + colorNo];
            PreviewPicture.Image = Properties.Resources.ResourceManager.GetObject(aspectToSet) as Image;
        }

        public void SetCulture()
        {
            // Setting index 0 here already runs FillAspects through the event handler, and the
            // next line rebuilds the same list.
            FillPlayerTypes();
            FillAspects();
            ApplyResources();
        }


        private void ApplyResources()
        {
            this.Text = CommonData.FlashPlayer;
            label1.Text = CommonData.PlayerColor;
            labelAspect.Text = CommonData.PlayerType;
            labelPlayerType.Text = CommonData.PlayerImageLabel;
            buttonOK.Text = CommonData.OK;
            buttonCancel.Text = CommonData.Cancel;
        }

        private void FillPlayerTypes()
        {
            string[] strings = { "XiaoShi", "Reitz Columbus", "Showtecs Compact 5", "Showtecs Compact 10",
                                        "Showtecs Compact 20","Showtecs Compact 50" };
            listPlayerType.Items.Clear();
            listPlayerType.Items.AddRange(strings);
            // Raises SelectedIndexChanged, so the colour list and the preview follow.
            listPlayerType.SelectedIndex = 0;
        }

        private void FillAspects()
        {
            int i = 0;
            string[] spec;
            // The first player type gets seven colours and the others six, which stays within the
            // colour range of aspects.
            if (listPlayerType.SelectedIndex == 0)
            {
                spec = new string[] { "Color 1", "Color 2", "Color 3", "Color 4", "Color 5",
                                      "Color 6", "Color 7" };
            }
            else
            {
                spec = new string[] { "Color 1", "Color 2", "Color 3", "Color 4", "Color 5",
                                      "Color 6" };
            }

            // Clearing also removes the placeholder items that InitializeComponent adds.
            listAspect.Items.Clear();
            listAspect.SelectedItems.Clear();

            for (i = 0; i < spec.Length; i++)
            {
                listAspect.Items.Add(spec[i]);
            }
            // Selecting the first colour raises the list's SelectedIndexChanged and so refreshes
            // the preview.
            listAspect.Items[0].Selected = true;
        }

        #region Windows Form Designer generated code

        private Button buttonCancel;
        private Button buttonOK;
        private ComboBox listPlayerType;
        private Label label1;
        private Label labelPlayerType;
        private Label labelAspect;
        private Label labelHead;
        private ListView listAspect;
        private ColumnHeader columnHeader1;
        private PictureBox PreviewPicture;
        private Button buttonHelp;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// OK and Cancel carry DialogResult values, so either button closes the modal dialog with
        /// that result. The combo box, the list view and the help button are wired to the handlers
        /// in this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("default");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("4:3");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("16:9");
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPlayerType = new System.Windows.Forms.Label();
            this.labelAspect = new System.Windows.Forms.Label();
            this.labelHead = new System.Windows.Forms.Label();
            this.listPlayerType = new System.Windows.Forms.ComboBox();
            this.listAspect = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.PreviewPicture = new System.Windows.Forms.PictureBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.65F);
            this.buttonCancel.Location = new System.Drawing.Point(140, 329);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(122, 31);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.65F);
            this.buttonOK.Location = new System.Drawing.Point(10, 329);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(122, 31);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Player type";
            // 
            // labelPlayerType
            // 
            this.labelPlayerType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPlayerType.AutoSize = true;
            this.labelPlayerType.Location = new System.Drawing.Point(8, 209);
            this.labelPlayerType.Name = "labelPlayerType";
            this.labelPlayerType.Size = new System.Drawing.Size(39, 13);
            this.labelPlayerType.TabIndex = 2;
            this.labelPlayerType.Text = "Aspect";
            // 
            // labelAspect
            // 
            this.labelAspect.AutoSize = true;
            this.labelAspect.Location = new System.Drawing.Point(8, 10);
            this.labelAspect.Name = "labelAspect";
            this.labelAspect.Size = new System.Drawing.Size(62, 13);
            this.labelAspect.TabIndex = 2;
            this.labelAspect.Text = "Video Size";
            // 
            // labelHead
            // 
            this.labelHead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHead.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelHead.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHead.Location = new System.Drawing.Point(0, 315);
            this.labelHead.Name = "labelHead";
            this.labelHead.Size = new System.Drawing.Size(273, 2);
            this.labelHead.TabIndex = 27;
            // 
            // listPlayerType
            // 
            this.listPlayerType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listPlayerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listPlayerType.FormattingEnabled = true;
            this.listPlayerType.Location = new System.Drawing.Point(11, 27);
            this.listPlayerType.Name = "listPlayerType";
            this.listPlayerType.Size = new System.Drawing.Size(216, 21);
            this.listPlayerType.TabIndex = 1;
            this.listPlayerType.SelectedIndexChanged += new System.EventHandler(this.listPlayerType_SelectedIndexChanged);
            // 
            // listAspect
            // 
            this.listAspect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left));
            this.listAspect.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listAspect.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listAspect.HideSelection = false;
            listViewItem3.ToolTipText = "Widescreen";
            this.listAspect.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listAspect.Location = new System.Drawing.Point(11, 75);
            this.listAspect.MultiSelect = false;
            this.listAspect.Name = "listAspect";
            this.listAspect.Size = new System.Drawing.Size(250, 124);
            this.listAspect.TabIndex = 3;
            this.listAspect.UseCompatibleStateImageBehavior = false;
            this.listAspect.View = System.Windows.Forms.View.Details;
            this.listAspect.SelectedIndexChanged += new EventHandler(this.listAspect_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 150;
            // 
            // PreviewPicture
            // 
            this.PreviewPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PreviewPicture.Location = new System.Drawing.Point(11, 226);
            this.PreviewPicture.Name = "PreviewPicture";
            this.PreviewPicture.Size = new System.Drawing.Size(250, 75);
            this.PreviewPicture.TabIndex = 4;
            this.PreviewPicture.TabStop = false;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackgroundImage = Properties.Resources.Question;
            this.buttonHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonHelp.Location = new System.Drawing.Point(237, 26);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(25, 23);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new EventHandler(PlayerSettingsForm_HelpButtonClicked);
            // 
            // PlayerSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(272, 372);
            this.Controls.Add(this.labelHead);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.PreviewPicture);
            this.Controls.Add(this.listAspect);
            this.Controls.Add(this.labelPlayerType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelAspect);
            this.Controls.Add(this.listPlayerType);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "aspect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flash player settings";
            ((System.ComponentModel.ISupportInitialize)(this.PreviewPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private void listAspect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list raises this event while its selection is cleared or replaced, with nothing
            // selected; such calls skip the preview update.
            if (listAspect.SelectedIndices.Count > 0 && listPlayerType.SelectedItem != null)
            {
                changePlayerType(listPlayerType.SelectedIndex + 1, listAspect.SelectedIndices[0] + 1);
            }
        }
    }
}
