using System.Windows.Forms;

namespace AlnoZa.Controls
{
	partial class Dl2View
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dl2View));
			this.itemPanel = new System.Windows.Forms.Panel();
			this.linkIcon = new System.Windows.Forms.PictureBox();
			this.linkBack = new System.Windows.Forms.LinkLabel();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.timeLabel = new System.Windows.Forms.Label();
			this.itemPanel2 = new System.Windows.Forms.Panel();
			this.linkIcon2 = new System.Windows.Forms.PictureBox();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.titleTextBox2 = new System.Windows.Forms.TextBox();
			this.timeLabel2 = new System.Windows.Forms.Label();
			this.subtitleLabel = new System.Windows.Forms.Label();
			this.loadingLabel = new System.Windows.Forms.Label();
			this.openFolderButton = new AlnoZa.Controls.IconButton();
			this.audioCheckBox = new AlnoZa.Controls.IconButton();
			this.sizeButton = new AlnoZa.Controls.IconButton();
			this.thumb2 = new AlnoZa.Controls.ThumbPictureBox();
			this.removeButton2 = new AlnoZa.Controls.IconButton();
			this.folderSelectButton = new AlnoZa.Controls.IconButton();
			this.scroller = new AlnoZa.Controls.Scroller();
			this.progressButton = new AlnoZa.Controls.IconButton();
			this.thumb = new AlnoZa.Controls.ThumbPictureBox();
			this.removeButton = new AlnoZa.Controls.IconButton();
			this.subCheckBox = new AlnoZa.Controls.IconButton();
			this.itemPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.linkIcon)).BeginInit();
			this.itemPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.linkIcon2)).BeginInit();
			this.SuspendLayout();
			// 
			// itemPanel
			// 
			this.itemPanel.BackColor = System.Drawing.Color.White;
			this.itemPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.itemPanel.Controls.Add(this.linkIcon);
			this.itemPanel.Controls.Add(this.linkBack);
			this.itemPanel.Controls.Add(this.progressButton);
			this.itemPanel.Controls.Add(this.thumb);
			this.itemPanel.Controls.Add(this.removeButton);
			this.itemPanel.Controls.Add(this.subCheckBox);
			this.itemPanel.Controls.Add(this.titleTextBox);
			this.itemPanel.Controls.Add(this.timeLabel);
			this.itemPanel.Location = new System.Drawing.Point(0, 0);
			this.itemPanel.Name = "itemPanel";
			this.itemPanel.Size = new System.Drawing.Size(739, 65);
			this.itemPanel.TabIndex = 3;
			this.itemPanel.Visible = false;
			// 
			// linkIcon
			// 
			this.linkIcon.Image = global::AlnoZa.Controls.Properties.Resources.LinkIcon;
			this.linkIcon.Location = new System.Drawing.Point(98, 35);
			this.linkIcon.Name = "linkIcon";
			this.linkIcon.Size = new System.Drawing.Size(15, 16);
			this.linkIcon.TabIndex = 37;
			this.linkIcon.TabStop = false;
			// 
			// linkBack
			// 
			this.linkBack.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(88)))), ((int)(((byte)(206)))));
			this.linkBack.AutoSize = true;
			this.linkBack.BackColor = System.Drawing.Color.Transparent;
			this.linkBack.Font = new System.Drawing.Font("Lucida Sans Unicode", 8F);
			this.linkBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkBack.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(88)))), ((int)(((byte)(206)))));
			this.linkBack.Location = new System.Drawing.Point(115, 35);
			this.linkBack.Name = "linkBack";
			this.linkBack.Size = new System.Drawing.Size(91, 13);
			this.linkBack.TabIndex = 36;
			this.linkBack.TabStop = true;
			this.linkBack.Text = "BackLink";
			// 
			// titleTextBox
			// 
			this.titleTextBox.BackColor = System.Drawing.Color.White;
			this.titleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.titleTextBox.ForeColor = System.Drawing.Color.White;
			this.titleTextBox.Location = new System.Drawing.Point(4, 4);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(0, 14);
			this.titleTextBox.TabIndex = 4;
			// 
			// timeLabel
			// 
			this.timeLabel.AutoSize = true;
			this.timeLabel.BackColor = System.Drawing.Color.Transparent;
			this.timeLabel.Location = new System.Drawing.Point(527, 9);
			this.timeLabel.Name = "timeLabel";
			this.timeLabel.Size = new System.Drawing.Size(0, 14);
			this.timeLabel.TabIndex = 1;
			// 
			// itemPanel2
			// 
			this.itemPanel2.BackColor = System.Drawing.Color.White;
			this.itemPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.itemPanel2.Controls.Add(this.linkIcon2);
			this.itemPanel2.Controls.Add(this.linkLabel2);
			this.itemPanel2.Controls.Add(this.openFolderButton);
			this.itemPanel2.Controls.Add(this.audioCheckBox);
			this.itemPanel2.Controls.Add(this.sizeButton);
			this.itemPanel2.Controls.Add(this.thumb2);
			this.itemPanel2.Controls.Add(this.removeButton2);
			this.itemPanel2.Controls.Add(this.folderSelectButton);
			this.itemPanel2.Controls.Add(this.titleTextBox2);
			this.itemPanel2.Controls.Add(this.timeLabel2);
			this.itemPanel2.Location = new System.Drawing.Point(109, 195);
			this.itemPanel2.Name = "itemPanel2";
			this.itemPanel2.Size = new System.Drawing.Size(630, 50);
			this.itemPanel2.TabIndex = 39;
			this.itemPanel2.Visible = false;
			// 
			// linkIcon2
			// 
			this.linkIcon2.Image = global::AlnoZa.Controls.Properties.Resources.LinkIcon;
			this.linkIcon2.Location = new System.Drawing.Point(92, 25);
			this.linkIcon2.Name = "linkIcon2";
			this.linkIcon2.Size = new System.Drawing.Size(15, 16);
			this.linkIcon2.TabIndex = 39;
			this.linkIcon2.TabStop = false;
			// 
			// linkLabel2
			// 
			this.linkLabel2.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(88)))), ((int)(((byte)(206)))));
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel2.Font = new System.Drawing.Font("Lucida Sans Unicode", 8F);
			this.linkLabel2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel2.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(88)))), ((int)(((byte)(206)))));
			this.linkLabel2.Location = new System.Drawing.Point(109, 27);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(91, 13);
			this.linkLabel2.TabIndex = 38;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "OpenContainingFolderLink";
			// 
			// titleTextBox2
			// 
			this.titleTextBox2.BackColor = System.Drawing.Color.White;
			this.titleTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.titleTextBox2.ForeColor = System.Drawing.Color.White;
			this.titleTextBox2.Location = new System.Drawing.Point(4, 4);
			this.titleTextBox2.Name = "titleTextBox2";
			this.titleTextBox2.Size = new System.Drawing.Size(0, 14);
			this.titleTextBox2.TabIndex = 4;
			// 
			// timeLabel2
			// 
			this.timeLabel2.AutoSize = true;
			this.timeLabel2.BackColor = System.Drawing.Color.Transparent;
			this.timeLabel2.Location = new System.Drawing.Point(527, 9);
			this.timeLabel2.Name = "timeLabel2";
			this.timeLabel2.Size = new System.Drawing.Size(0, 14);
			this.timeLabel2.TabIndex = 1;
			// 
			// subtitleLabel
			// 
			this.subtitleLabel.AutoSize = true;
			this.subtitleLabel.Location = new System.Drawing.Point(15, 198);
			this.subtitleLabel.Name = "subtitleLabel";
			this.subtitleLabel.Size = new System.Drawing.Size(71, 14);
			this.subtitleLabel.TabIndex = 38;
			this.subtitleLabel.Text = "stitle";
			this.subtitleLabel.Visible = false;
			// 
			// loadingLabel
			// 
			this.loadingLabel.BackColor = System.Drawing.Color.Gainsboro;
			this.loadingLabel.Location = new System.Drawing.Point(0, 184);
			this.loadingLabel.Name = "loadingLabel";
			this.loadingLabel.Size = new System.Drawing.Size(740, 1);
			this.loadingLabel.TabIndex = 37;
			this.loadingLabel.Visible = false;
			// 
			// openFolderButton
			// 
			this.openFolderButton.AutoCheck = false;
			this.openFolderButton.BackColor = System.Drawing.Color.Transparent;
			this.openFolderButton.Checked = false;
			this.openFolderButton.HasFrame = false;
			this.openFolderButton.HoverForeColor = System.Drawing.Color.Empty;
			this.openFolderButton.ImageChecked = global::AlnoZa.Controls.Properties.Resources.FolderChecked;
			this.openFolderButton.ImageCheckedHover = global::AlnoZa.Controls.Properties.Resources.FolderCheckedHover;
			this.openFolderButton.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.Blank;
			this.openFolderButton.ImageDown = global::AlnoZa.Controls.Properties.Resources.FolderDown;
			this.openFolderButton.ImageNormal = global::AlnoZa.Controls.Properties.Resources.Folder;
			this.openFolderButton.ImageNormalHover = global::AlnoZa.Controls.Properties.Resources.FolderHover;
			this.openFolderButton.ImageSize = new System.Drawing.Size(25, 22);
			this.openFolderButton.Location = new System.Drawing.Point(578, 13);
			this.openFolderButton.Name = "openFolderButton";
			this.openFolderButton.Size = new System.Drawing.Size(25, 22);
			this.openFolderButton.TabIndex = 36;
			this.openFolderButton.TextGlowColor = System.Drawing.Color.Empty;
			this.openFolderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// audioCheckBox
			// 
			this.audioCheckBox.AutoCheck = false;
			this.audioCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.audioCheckBox.Checked = false;
			this.audioCheckBox.HasFrame = false;
			this.audioCheckBox.HoverForeColor = System.Drawing.Color.Empty;
			this.audioCheckBox.ImageChecked = global::AlnoZa.Controls.Properties.Resources.SmallButton;
			this.audioCheckBox.ImageCheckedHover = global::AlnoZa.Controls.Properties.Resources.SmallButtonHover;
			this.audioCheckBox.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.SmallButtonDisabled;
			this.audioCheckBox.ImageDown = global::AlnoZa.Controls.Properties.Resources.SmallButtonDown;
			this.audioCheckBox.ImageNormal = global::AlnoZa.Controls.Properties.Resources.SmallButton;
			this.audioCheckBox.ImageNormalHover = global::AlnoZa.Controls.Properties.Resources.SmallButtonHover;
			this.audioCheckBox.ImageSize = new System.Drawing.Size(12, 12);
			this.audioCheckBox.Location = new System.Drawing.Point(612, 7);
			this.audioCheckBox.Name = "audioCheckBox";
			this.audioCheckBox.Size = new System.Drawing.Size(12, 12);
			this.audioCheckBox.TabIndex = 36;
			this.audioCheckBox.TextGlowColor = System.Drawing.Color.Empty;
			this.audioCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// sizeButton
			// 
			this.sizeButton.AutoCheck = false;
			this.sizeButton.AutoSize = true;
			this.sizeButton.BackColor = System.Drawing.Color.Transparent;
			this.sizeButton.ChangeCursor = true;
			this.sizeButton.Checked = false;
			this.sizeButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 8F, System.Drawing.FontStyle.Underline);
			this.sizeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(88)))), ((int)(((byte)(206)))));
			this.sizeButton.FrameColor = System.Drawing.Color.Transparent;
			this.sizeButton.HasFrame = false;
			this.sizeButton.HoverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(144)))), ((int)(((byte)(182)))));
			this.sizeButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.sizeButton.ImageChecked = global::AlnoZa.Controls.Properties.Resources.LinkArrow;
			this.sizeButton.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.LinkArrow;
			this.sizeButton.ImageNormal = global::AlnoZa.Controls.Properties.Resources.LinkArrow;
			this.sizeButton.ImageSize = new System.Drawing.Size(13, 15);
			this.sizeButton.Location = new System.Drawing.Point(406, 9);
			this.sizeButton.Name = "sizeButton";
			this.sizeButton.Padding = new System.Windows.Forms.Padding(7, 2, 0, 0);
			this.sizeButton.Size = new System.Drawing.Size(197, 19);
			this.sizeButton.TabIndex = 35;
			this.sizeButton.Text = "video size 956 Mb";
			this.sizeButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.sizeButton.TextGlowColor = System.Drawing.Color.White;
			this.sizeButton.Visible = false;
			// 
			// thumb2
			// 
			this.thumb2.BackColor = System.Drawing.Color.Black;
			this.thumb2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.thumb2.Image = null;
			this.thumb2.Location = new System.Drawing.Point(23, 8);
			this.thumb2.Name = "thumb2";
			this.thumb2.Size = new System.Drawing.Size(60, 34);
			this.thumb2.TabIndex = 34;
			this.thumb2.TabStop = false;
			this.thumb2.TextFont = new System.Drawing.Font("Lucida Sans Unicode", 7.5F);
			// 
			// removeButton2
			// 
			this.removeButton2.AutoCheck = false;
			this.removeButton2.BackColor = System.Drawing.Color.Transparent;
			this.removeButton2.Checked = false;
			this.removeButton2.HasFrame = false;
			this.removeButton2.HoverForeColor = System.Drawing.Color.Empty;
			this.removeButton2.ImageChecked = global::AlnoZa.Controls.Properties.Resources.SmallButtonChecked;
			this.removeButton2.ImageCheckedHover = global::AlnoZa.Controls.Properties.Resources.SmallButtonCheckedHover;
			this.removeButton2.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.SmallButtonDisabled;
			this.removeButton2.ImageDown = global::AlnoZa.Controls.Properties.Resources.SmallButtonDown;
			this.removeButton2.ImageNormal = global::AlnoZa.Controls.Properties.Resources.SmallButton;
			this.removeButton2.ImageNormalHover = global::AlnoZa.Controls.Properties.Resources.SmallButtonHover;
			this.removeButton2.ImageSize = new System.Drawing.Size(12, 12);
			this.removeButton2.Location = new System.Drawing.Point(723, 6);
			this.removeButton2.Name = "removeButton2";
			this.removeButton2.Size = new System.Drawing.Size(12, 12);
			this.removeButton2.TabIndex = 30;
			this.removeButton2.TextGlowColor = System.Drawing.Color.Empty;
			this.removeButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// folderSelectButton
			// 
			this.folderSelectButton.AutoCheck = false;
			this.folderSelectButton.BackColor = System.Drawing.Color.Transparent;
			this.folderSelectButton.Checked = false;
			this.folderSelectButton.HasFrame = false;
			this.folderSelectButton.HoverForeColor = System.Drawing.Color.Empty;
			this.folderSelectButton.ImageChecked = global::AlnoZa.Controls.Properties.Resources.FolderChecked;
			this.folderSelectButton.ImageCheckedHover = global::AlnoZa.Controls.Properties.Resources.FolderCheckedHover;
			this.folderSelectButton.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.FolderDisabled;
			this.folderSelectButton.ImageDown = global::AlnoZa.Controls.Properties.Resources.FolderDown;
			this.folderSelectButton.ImageNormal = global::AlnoZa.Controls.Properties.Resources.Folder;
			this.folderSelectButton.ImageNormalHover = global::AlnoZa.Controls.Properties.Resources.FolderHover;
			this.folderSelectButton.ImageSize = new System.Drawing.Size(22, 22);
			this.folderSelectButton.Location = new System.Drawing.Point(687, 23);
			this.folderSelectButton.Name = "folderSelectButton";
			this.folderSelectButton.Size = new System.Drawing.Size(22, 22);
			this.folderSelectButton.TabIndex = 17;
			this.folderSelectButton.TextGlowColor = System.Drawing.Color.Empty;
			this.folderSelectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// scroller
			// 
			this.scroller.ChannelColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.scroller.DownArrowImage = ((System.Drawing.Image)(resources.GetObject("scroller.DownArrowImage")));
			this.scroller.HideArrows = false;
			this.scroller.InnerMargin = 5;
			this.scroller.LargeChange = 20F;
			this.scroller.Location = new System.Drawing.Point(740, 0);
			this.scroller.Maximum = 100F;
			this.scroller.MinimumSize = new System.Drawing.Size(16, 88);
			this.scroller.Name = "scroller";
			this.scroller.Size = new System.Drawing.Size(16, 443);
			this.scroller.SmallChange = 1F;
			this.scroller.TabIndex = 4;
			this.scroller.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("scroller.ThumbBottomImage")));
			this.scroller.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("scroller.ThumbBottomSpanImage")));
			this.scroller.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("scroller.ThumbMiddleImage")));
			this.scroller.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("scroller.ThumbTopImage")));
			this.scroller.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("scroller.ThumbTopSpanImage")));
			this.scroller.UpArrowImage = ((System.Drawing.Image)(resources.GetObject("scroller.UpArrowImage")));
			this.scroller.Value = 0F;
			// 
			// progressButton
			// 
			this.progressButton.AutoCheck = false;
			this.progressButton.AutoSize = true;
			this.progressButton.BackColor = System.Drawing.Color.Transparent;
			this.progressButton.ChangeCursor = true;
			this.progressButton.Checked = false;
			this.progressButton.Font = new System.Drawing.Font("Lucida Sans Unicode", 8F, System.Drawing.FontStyle.Underline);
			this.progressButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(88)))), ((int)(((byte)(206)))));
			this.progressButton.FrameColor = System.Drawing.Color.Transparent;
			this.progressButton.HasFrame = false;
			this.progressButton.HoverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(144)))), ((int)(((byte)(182)))));
			this.progressButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.progressButton.ImageChecked = global::AlnoZa.Controls.Properties.Resources.LinkArrow;
			this.progressButton.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.LinkArrow;
			this.progressButton.ImageNormal = global::AlnoZa.Controls.Properties.Resources.LinkArrow;
			this.progressButton.ImageSize = new System.Drawing.Size(13, 15);
			this.progressButton.Location = new System.Drawing.Point(324, 13);
			this.progressButton.Name = "progressButton";
			this.progressButton.Padding = new System.Windows.Forms.Padding(7, 2, 0, 0);
			this.progressButton.Size = new System.Drawing.Size(197, 19);
			this.progressButton.TabIndex = 35;
			this.progressButton.Text = "downl 35%";
			this.progressButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.progressButton.TextGlowColor = System.Drawing.Color.White;
			this.progressButton.Visible = false;
			// 
			// thumb
			// 
			this.thumb.BackColor = System.Drawing.Color.Black;
			this.thumb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.thumb.Image = null;
			this.thumb.Location = new System.Drawing.Point(21, 12);
			this.thumb.Name = "thumb";
			this.thumb.Size = new System.Drawing.Size(70, 40);
			this.thumb.TabIndex = 34;
			this.thumb.TabStop = false;
			this.thumb.TextFont = new System.Drawing.Font("Lucida Sans Unicode", 7.5F);
			// 
			// removeButton
			// 
			this.removeButton.AutoCheck = false;
			this.removeButton.BackColor = System.Drawing.Color.Transparent;
			this.removeButton.Checked = false;
			this.removeButton.HasFrame = false;
			this.removeButton.HoverForeColor = System.Drawing.Color.Empty;
			this.removeButton.ImageChecked = global::AlnoZa.Controls.Properties.Resources.SmallButton;
			this.removeButton.ImageCheckedHover = global::AlnoZa.Controls.Properties.Resources.SmallButtonHover;
			this.removeButton.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.SmallButtonDisabled;
			this.removeButton.ImageDown = global::AlnoZa.Controls.Properties.Resources.SmallButtonDown;
			this.removeButton.ImageNormal = global::AlnoZa.Controls.Properties.Resources.SmallButton;
			this.removeButton.ImageNormalHover = global::AlnoZa.Controls.Properties.Resources.SmallButtonHover;
			this.removeButton.ImageSize = new System.Drawing.Size(12, 12);
			this.removeButton.Location = new System.Drawing.Point(722, 7);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(12, 12);
			this.removeButton.TabIndex = 30;
			this.removeButton.TextGlowColor = System.Drawing.Color.Empty;
			this.removeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// subCheckBox
			// 
			this.subCheckBox.AutoCheck = false;
			this.subCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.subCheckBox.Checked = false;
			this.subCheckBox.HasFrame = false;
			this.subCheckBox.HoverForeColor = System.Drawing.Color.Empty;
			this.subCheckBox.ImageChecked = global::AlnoZa.Controls.Properties.Resources.SubtitlesChecked;
			this.subCheckBox.ImageCheckedHover = global::AlnoZa.Controls.Properties.Resources.Blank;
			this.subCheckBox.ImageDisabled = global::AlnoZa.Controls.Properties.Resources.Blank;
			this.subCheckBox.ImageDown = global::AlnoZa.Controls.Properties.Resources.Blank;
			this.subCheckBox.ImageNormal = global::AlnoZa.Controls.Properties.Resources.Blank;
			this.subCheckBox.ImageNormalHover = global::AlnoZa.Controls.Properties.Resources.Blank;
			this.subCheckBox.ImageSize = new System.Drawing.Size(25, 22);
			this.subCheckBox.Location = new System.Drawing.Point(687, 21);
			this.subCheckBox.Name = "subCheckBox";
			this.subCheckBox.Size = new System.Drawing.Size(25, 22);
			this.subCheckBox.TabIndex = 17;
			this.subCheckBox.TextGlowColor = System.Drawing.Color.Empty;
			this.subCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// Dl2View
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.itemPanel2);
			this.Controls.Add(this.subtitleLabel);
			this.Controls.Add(this.loadingLabel);
			this.Controls.Add(this.scroller);
			this.Controls.Add(this.itemPanel);
			this.Font = new System.Drawing.Font("Lucida Sans Unicode", 8.4F);
			this.MaximumSize = new System.Drawing.Size(756, 0);
			this.MinimumSize = new System.Drawing.Size(756, 276);
			this.Name = "Dl2View";
			this.Size = new System.Drawing.Size(756, 444);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Dl2View_Paint);
			this.itemPanel.ResumeLayout(false);
			this.itemPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.linkIcon)).EndInit();
			this.itemPanel2.ResumeLayout(false);
			this.itemPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.linkIcon2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private Panel itemPanel;
		private PictureBox linkIcon;
		private LinkLabel linkBack;
		private TextBox titleTextBox;
		private Label timeLabel;
		private Panel itemPanel2;
		private PictureBox linkIcon2;
		private LinkLabel linkLabel2;
		private TextBox titleTextBox2;
		private Label timeLabel2;
		private Label subtitleLabel;
		private Label loadingLabel;
		private IconButton openFolderButton;
		private IconButton audioCheckBox;
		private IconButton sizeButton;
		private ThumbPictureBox thumb2;
		private IconButton removeButton2;
		private IconButton folderSelectButton;
		private Scroller scroller;
		private IconButton progressButton;
		private ThumbPictureBox thumb;
		private IconButton removeButton;
		private IconButton subCheckBox;
	}
}
