/*
 * Lets the user pick one of six player types and a size, shows a preview picture for the pair, and
 * stores the choice as one number under "flash#type_size". ShowModal loads the stored number from
 * the given reader, shows the dialog over the parent form and, on OK, sets the new number in the
 * same object used as an IPropsCache. Changing the type refills the size list and keeps the
 * position when the new list still has it. Types 5 and 6 get a shorter list, whose fifth item
 * stands for size 7 in both the picture table and the stored number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonData = AlnoZa.Resources.CommonData;
using AlnoZa.Utils;

namespace AlnoZa.VideoToFlashAppExt
{
    public class PlayerSettingsForm : Form
    {
        /// <summary>
        /// Hundreds digit of the ids; with seven sizes the picture table runs from 101 to 607.
        /// </summary>
        private const int PlayerTypesCount = 6;

        private Form _parent;
        private IPropsReader _reader;

        /// <summary>
        /// A size's position plus one is the size part of an id, so this order must match the
        /// picture resources.
        /// </summary>
        private static readonly string[] sizes = new[]
        {
            "336x280", "512x288", "768x432", "1024x576", "1280x720", "size6", "size7"
        };

        /// <summary>
        /// Maps each id to its resource name without the leading underscore; filled once by the
        /// static constructor.
        /// </summary>
        private static readonly IDictionary<int, string> 

            pictures = new Dictionary<int, string>();

        private IContainer components = null;
        private Button ButtonOK;
        private Button ButtonCancel;
        private ComboBox playerTypesCmbx;
        private Label txtPlayerImageLabel;
        private Label txtPlayerColor;
        private Label txtPlayerType;
        private ListView playerSizesList;
        private ColumnHeader sizeColumn;
        private PictureBox PlayerSettingsPreviewPict;
        private Button btnHelp;
        private Label separatorLabel;

        static PlayerSettingsForm()
        {
            // Builds every type and size pair, including sizes 6 and 7 for types 5 and 6. Example:
            // 203 maps to "203_768x432".
            for (int i = 1; i <= PlayerTypesCount; i++)
                for (int j = 1; j <= sizes.Length; j++)
                {
                    int id = i*100 + j;
                    pictures.Add(id, id + "_" + sizes[j - 1]);
                }         
        }

        public PlayerSettingsForm(Form parent)
        {
            _parent = parent;

            InitializeComponent();

            // Shown until a size selection raises the list's event and SetImage replaces it.
            PlayerSettingsPreviewPict.Image =
                Properties.Resources._201_Black;

            // These items, like the designer's six, are replaced when SetCulture refills the list.
            playerSizesList.Items.Clear();

            foreach (string size in sizes)
                this.playerSizesList.Items.Add(new ListViewItem(size));

            SetCulture();
        }

        private void FillPlayerSizes()
        {
            // Zero-based, so cases 4 and 5 below are types 5 and 6.
            int playerType = playerTypesCmbx.SelectedIndex;

            string[] items;
            switch (playerType)
            {
                case 4:
                case 5:
                    items = new string[] { "336x280", "512x288", "768x432", "1024x576", "size7" };
                    break;

                default:
                    items = new string[] { "336x280", "512x288", "768x432", "1024x576", "1280x720", "size6", "size7" };
                    break;
            }

            playerSizesList.Items.Clear();
            playerSizesList.SelectedItems.Clear();

            foreach (string item in items)
                playerSizesList.Items.Add(item);

            // Always leaves one size selected, which GetID_TypeSizeFromData relies on.
            playerSizesList.Items[0].Selected = true;
        }

        public void SetCulture()
        {
            // Setting the type index to 0 raises the type change handler, which fills the sizes
            // once; the next call fills them again and selects the first.
            FillPlayerTypes();
            FillPlayerSizes();
            SetTexts();
        }

        private void SetTexts()
        {
            this.Text = CommonData.FlashPlayer;
            txtPlayerColor.Text = CommonData.PlayerColor;
            txtPlayerType.Text = CommonData.PlayerType;
            txtPlayerImageLabel.Text = CommonData.PlayerImageLabel;
            
            // ButtonOK
            ButtonOK.Text = CommonData.OK;

            // ButtonCancel
            ButtonCancel.Text = CommonData.Cancel;
        }

        private void FillPlayerTypes()
        {
            // A name's position plus one is the type number used in ids and passed to the help
            // form.
            string[] types = new string[] { "Type 1", "Type 2", "Type 3", "Type 4", "Type 5", "Type 6" };

            playerTypesCmbx.Items.Clear();
            playerTypesCmbx.Items.AddRange(types);
            playerTypesCmbx.SelectedIndex = 0;
        }

        private DialogResult ShowDialogOver(IWin32Window owner)
        {
            DialogResult = DialogResult.None;
            return ShowDialog(owner);
        }

        /// <summary>
        /// The provider must also be an IPropsCache, because SaveSettings sets the result through
        /// that cast.
        /// </summary>
        public DialogResult ShowModal(IPropsReader provider)
        {
            _reader = provider;

            // Runs before the dialog is shown, so it opens on the stored choice; a stored type
            // outside 1 to 6 makes the index assignment fail.
            LoadSettings();

            DialogResult result = ShowDialogOver(_parent);

            // Settings are written only when the dialog is confirmed.
            if (result == DialogResult.OK)
                SaveSettings();

            return result;
        }

        private void GetData(int id_size, out int type, out int size)
        {
            // Values below 100 carry no type.
            if (id_size < 100)
                throw new IndexOutOfRangeException("invalid id_size");
            
            // Example: 507 splits into type 5 and size 7.
            type = id_size / 100;
            size = id_size % 100;
        }

        private void LoadSettings()
        {
            // The default 101 is type 1 with the first size, the same default AppExtender reads.
            int id_size = (_reader.Get("flash#type_size", 101));
            int type, size;
            GetData(id_size, out type, out size);

            // Setting the type first raises playerTypesCmbx_SelectedIndexChanged, which refills
            // the size list for that type before a size is picked from it. Type must be 1 to 6.
            playerTypesCmbx.SelectedIndex = type - 1;

            // Clears the first item that the refill selected, so only the stored size ends up
            // selected.
            playerSizesList.SelectedIndices.Clear();

            // Types 5 and 6 show only five sizes, with "size7" as the fifth, so a stored size of 7
            // is moved to list position 5. Example: 507 selects the fifth item.
            if ((type == 5 || type == 6) && size == 7)
                size -= 2;

            // An out-of-range size falls back to the first item rather than failing.
            if (size > 0 && size <= playerSizesList.Items.Count)
                playerSizesList.Items[size - 1].Selected = true;
            else
                playerSizesList.Items[0].Selected = true;

            playerSizesList.Select();
        }

        private void playerSizesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list raises this event with nothing selected, so it is ignored.
            if (playerSizesList.SelectedIndices.Count <= 0)
                return;

            // While FillPlayerTypes clears the types no type is selected, so no preview is looked
            // up.
            if (playerTypesCmbx.SelectedItem == null)
                return;

            int type = playerTypesCmbx.SelectedIndex + 1;
            int size = playerSizesList.SelectedIndices[0] + 1;

            // Reverse of the mapping in LoadSettings: the fifth item of the short list for types 5
            // and 6 is size 7 in the picture table.
            if ((type == 5 || type == 6) && size == 5)
                size += 2;

            SetImage(type, size);
        }

        private void SaveSettings()
        {
            IPropsCache cache = _reader as IPropsCache;
            // Set only changes the in-memory value; PropsProvider writes it to the registry when
            // its SaveTo runs.
            cache.Set("flash#type_size", GetID_TypeSizeFromData());
        }

        private int GetID_TypeSizeFromData()
        {
            int playerType = playerTypesCmbx.SelectedIndex + 1;
            // A click on the list's blank space leaves no size selected, and then the first size is
            // taken.
            int playerSize = (playerSizesList.SelectedIndices.Count > 0 ? playerSizesList.SelectedIndices[0] : 0) + 1;

            // Same mapping as the preview, so 5 at position 5 is saved as 507, not 505.
            if ((playerType == 5 || playerType == 6) && playerSize == 5)
                playerSize += 2;

            // Encodes type and size as one number. Example: type 3, size 4 gives 304. GetData
            // splits it back with / 100 and % 100.
            return playerType * 100 + playerSize;
        }

        private void SetImage(int type, int size)
        {
            // Resource names carry a leading underscore, e.g. "_203_768x432".
            string name = "_" + pictures[type * 100 + size];

            // GetObject returns null for a missing resource name, and the preview is then left
            // empty.
            PlayerSettingsPreviewPict.Image = Properties.Resources.ResourceManager.
                GetObject(name) as Image;
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            HelpForm helpForm = new HelpForm();
            helpForm.ShowModal(this, 
                playerTypesCmbx.SelectedIndex + 1); ;
        }

        private void playerTypesCmbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays -1 when no size is selected, and then FillPlayerSizes' first item is kept.
            int index = -1;

            if (playerSizesList.SelectedIndices.Count > 0)
                index = playerSizesList.SelectedIndices[0];

            FillPlayerSizes();

            // Keeps the previous position only if the new list still has it. Index 0 is already
            // selected by FillPlayerSizes.
            if (index > 0 && index < playerSizesList.Items.Count)
                playerSizesList.Items[index].Selected = true;
        }

        /// <summary>
        /// Disposes the component container when called from Dispose(); the base form disposes its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel set DialogResult, so either click closes the dialog with that result, and
        /// CancelButton also maps Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem listViewItem1 = new ListViewItem("336x280");
            ListViewItem listViewItem2 = new ListViewItem("512x288");
            ListViewItem listViewItem3 = new ListViewItem("768x432");
            ListViewItem listViewItem4 = new ListViewItem("1024x576");
            ListViewItem listViewItem5 = new ListViewItem("1280x720");
            ListViewItem listViewItem6 = new ListViewItem("size6");
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.playerTypesCmbx = new ComboBox();
            this.txtPlayerImageLabel = new Label();
            this.txtPlayerColor = new Label();
            this.txtPlayerType = new Label();
            this.playerSizesList = new ListView();
            this.sizeColumn = new ColumnHeader();
            this.PlayerSettingsPreviewPict = new PictureBox();
            this.btnHelp = new Button();
            this.separatorLabel = new Label();
            ((ISupportInitialize)(this.PlayerSettingsPreviewPict)).BeginInit();
            this.SuspendLayout();
            // ButtonOK
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Font = new Font("Microsoft Sans Serif", 8.65f);
            this.ButtonOK.Location = new Point(288, 315);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new Size(122, 32);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // ButtonCancel
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Font = new Font("Microsoft Sans Serif", 8.65f);
            this.ButtonCancel.Location = new Point(421, 315);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new Size(122, 32);
            this.ButtonCancel.TabIndex = 0;
            this.ButtonCancel.Text = "";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // playerTypesCmbx
            this.playerTypesCmbx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.playerTypesCmbx.FormattingEnabled = true;
            this.playerTypesCmbx.Location = new Point(12, 26);
            this.playerTypesCmbx.Name = "playerTypesCmbx";
            this.playerTypesCmbx.Size = new Size(131, 21);
            this.playerTypesCmbx.TabIndex = 1;
            this.playerTypesCmbx.SelectedIndexChanged += new EventHandler(this.playerTypesCmbx_SelectedIndexChanged);
            // txtPlayerImageLabel
            this.txtPlayerImageLabel.AutoSize = true;
            this.txtPlayerImageLabel.Location = new Point(188, 9);
            this.txtPlayerImageLabel.Name = "txtPlayerImageLabel";
            this.txtPlayerImageLabel.Size = new Size(39, 13);
            this.txtPlayerImageLabel.TabIndex = 2;
            this.txtPlayerImageLabel.Text = "";
            // txtPlayerColor
            this.txtPlayerColor.AutoSize = true;
            this.txtPlayerColor.Location = new Point(10, 55);
            this.txtPlayerColor.Name = "txtPlayerColor";
            this.txtPlayerColor.Size = new Size(65, 13);
            this.txtPlayerColor.TabIndex = 2;
            this.txtPlayerColor.Text = "";
            // txtPlayerType
            this.txtPlayerType.AutoSize = true;
            this.txtPlayerType.Location = new Point(10, 8);
            this.txtPlayerType.Name = "txtPlayerType";
            this.txtPlayerType.Size = new Size(62, 13);
            this.txtPlayerType.TabIndex = 2;
            this.txtPlayerType.Text = "";
            // playerSizesList
            this.playerSizesList.Columns.AddRange(new ColumnHeader[] { this.sizeColumn });
            this.playerSizesList.HeaderStyle = ColumnHeaderStyle.None;
            this.playerSizesList.HideSelection = false;
            listViewItem6.ToolTipText = "";
            this.playerSizesList.Items.AddRange(new ListViewItem[] {
                listViewItem1,
                listViewItem2,
                listViewItem3,
                listViewItem4,
                listViewItem5,
                listViewItem6 });
            this.playerSizesList.Location = new Point(13, 73);
            this.playerSizesList.MultiSelect = false;
            this.playerSizesList.Name = "playerSizesList";
            this.playerSizesList.Size = new Size(161, 217);
            this.playerSizesList.TabIndex = 3;
            this.playerSizesList.UseCompatibleStateImageBehavior = false;
            this.playerSizesList.View = View.Details;
            this.playerSizesList.SelectedIndexChanged += new EventHandler(this.playerSizesList_SelectedIndexChanged);
            // sizeColumn
            this.sizeColumn.Width = 150;
            // PlayerSettingsPreviewPict
            this.PlayerSettingsPreviewPict.Location = new Point(191, 26);
            this.PlayerSettingsPreviewPict.Name = "PlayerSettingsPreviewPict";
            this.PlayerSettingsPreviewPict.Size = new Size(352, 264);
            this.PlayerSettingsPreviewPict.TabIndex = 4;
            this.PlayerSettingsPreviewPict.TabStop = false;
            // btnHelp
            this.btnHelp.BackgroundImage = Properties.Resources.Question;
            this.btnHelp.BackgroundImageLayout = ImageLayout.Center;
            this.btnHelp.Location = new Point(148, 25);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(25, 23);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.HelpButton_Click);
            // separatorLabel
            this.separatorLabel.BorderStyle = BorderStyle.Fixed3D;
            this.separatorLabel.ImeMode = ImeMode.NoControl;
            this.separatorLabel.Location = new Point(0, 301);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new Size(555, 2);
            this.separatorLabel.TabIndex = 27;
            // PlayerSettingsForm
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImageLayout = ImageLayout.None;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(554, 359);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.PlayerSettingsPreviewPict);
            this.Controls.Add(this.playerSizesList);
            this.Controls.Add(this.txtPlayerImageLabel);
            this.Controls.Add(this.txtPlayerColor);
            this.Controls.Add(this.txtPlayerType);
            this.Controls.Add(this.playerTypesCmbx);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PlayerSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            ((ISupportInitialize)(this.PlayerSettingsPreviewPict)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
