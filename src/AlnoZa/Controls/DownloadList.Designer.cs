using AlnoZa.Controls.Properties;

namespace AlnoZa.Controls
{
    partial class DownloadList
    {
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора; не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.progressLabel = new System.Windows.Forms.Label();
			this.titleText = new System.Windows.Forms.TextBox();
			this.templatePanel = new System.Windows.Forms.Panel();
			this.formatButton = new IconButton();
			this.thumbPictureBox = new ThumbPictureBox();
			this.removeButton = new IconButton();
			this.pauseButton = new IconButton();
			this.scrollTimer = new System.Windows.Forms.Timer( this.components );
			this.scrollbarPicture = new System.Windows.Forms.PictureBox();
			this.templatePanel.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.scrollbarPicture ) ).BeginInit();
			this.SuspendLayout();
			this.progressBar.Location = new System.Drawing.Point( 537, 21 );
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size( 133, 18 );
			this.progressBar.TabIndex = 5;
			this.progressLabel.AutoSize = true;
			this.progressLabel.BackColor = System.Drawing.Color.Transparent;
			this.progressLabel.Location = new System.Drawing.Point( 527, 9 );
			this.progressLabel.Name = "progressLabel";
			this.progressLabel.Size = new System.Drawing.Size( 0, 14 );
			this.progressLabel.TabIndex = 1;
			this.titleText.BackColor = System.Drawing.Color.White;
			this.titleText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.titleText.ForeColor = System.Drawing.Color.White;
			this.titleText.Location = new System.Drawing.Point( 4, 4 );
			this.titleText.Name = "titleText";
			this.titleText.Size = new System.Drawing.Size( 0, 14 );
			this.titleText.TabIndex = 4;
			this.templatePanel.BackColor = System.Drawing.Color.White;
			this.templatePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.templatePanel.Controls.Add( this.formatButton );
			this.templatePanel.Controls.Add( this.thumbPictureBox );
			this.templatePanel.Controls.Add( this.removeButton );
			this.templatePanel.Controls.Add( this.pauseButton );
			this.templatePanel.Controls.Add( this.titleText );
			this.templatePanel.Controls.Add( this.progressLabel );
			this.templatePanel.Controls.Add( this.progressBar );
			this.templatePanel.Location = new System.Drawing.Point( 0, 0 );
			this.templatePanel.Name = "templatePanel";
			this.templatePanel.Size = new System.Drawing.Size( 739, 60 );
			this.templatePanel.TabIndex = 2;
			this.formatButton.AlternateState = false;
			this.formatButton.AutoSize = true;
			this.formatButton.BackColor = System.Drawing.Color.Transparent;
			this.formatButton.ButtonText = "MP4 320p ~28Mb";
			this.formatButton.DrawComboButton = true;
			this.formatButton.DrawFocusOnPressed = false;
			this.formatButton.Font = new System.Drawing.Font( "Arial", 8.6F, System.Drawing.FontStyle.Underline );
			this.formatButton.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 83 ) ) ) ), ( (int)( ( (byte)( 125 ) ) ) ), ( (int)( ( (byte)( 147 ) ) ) ) );
			this.formatButton.HighlightColor = System.Drawing.Color.Transparent;
			this.formatButton.Highlighted = false;
			this.formatButton.HoverColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 92 ) ) ) ), ( (int)( ( (byte)( 144 ) ) ) ), ( (int)( ( (byte)( 182 ) ) ) ) );
			this.formatButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.formatButton.ImageDown = global::AlnoZa.Controls.Properties.Resources.SingleVideo;
			this.formatButton.ImageNorm = global::AlnoZa.Controls.Properties.Resources.SingleVideo;
			this.formatButton.ImageOver = global::AlnoZa.Controls.Properties.Resources.SingleVideo;
			this.formatButton.ImageSize = new System.Drawing.Size( 13, 15 );
			this.formatButton.Location = new System.Drawing.Point( 95, 32 );
			this.formatButton.Name = "formatButton";
			this.formatButton.Padding = new System.Windows.Forms.Padding( 7, 2, 0, 0 );
			this.formatButton.Size = new System.Drawing.Size( 197, 19 );
			this.formatButton.TabIndex = 35;
			this.formatButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.formatButton.TextHighlightColor = System.Drawing.Color.White;
			this.formatButton.TextHOffset = 6;
			this.thumbPictureBox.BackColor = System.Drawing.Color.WhiteSmoke;
			this.thumbPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.thumbPictureBox.Image = null;
			this.thumbPictureBox.Location = new System.Drawing.Point( 21, 10 );
			this.thumbPictureBox.Name = "thumbPictureBox";
			this.thumbPictureBox.Size = new System.Drawing.Size( 70, 40 );
			this.thumbPictureBox.TabIndex = 34;
			this.thumbPictureBox.TabStop = false;
			this.removeButton.AlternateState = false;
			this.removeButton.BackColor = System.Drawing.Color.Transparent;
			this.removeButton.ButtonText = null;
			this.removeButton.DrawFocusOnPressed = false;
			this.removeButton.Highlighted = false;
			this.removeButton.HoverColor = System.Drawing.Color.Empty;
			this.removeButton.ImageDown = global::AlnoZa.Controls.Properties.Resources.Remove_down;
			this.removeButton.ImageDownA = global::AlnoZa.Controls.Properties.Resources.Remove_down_s;
			this.removeButton.ImageNorm = global::AlnoZa.Controls.Properties.Resources.Remove_norm;
			this.removeButton.ImageNormA = global::AlnoZa.Controls.Properties.Resources.Remove_norm_s;
			this.removeButton.ImageOver = global::AlnoZa.Controls.Properties.Resources.Remove_over;
			this.removeButton.ImageOverA = global::AlnoZa.Controls.Properties.Resources.Remove_over_s;
			this.removeButton.ImageSize = new System.Drawing.Size( 18, 18 );
			this.removeButton.Location = new System.Drawing.Point( 709, 21 );
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size( 18, 18 );
			this.removeButton.TabIndex = 30;
			this.removeButton.TextHighlightColor = System.Drawing.Color.Empty;
			this.removeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.pauseButton.AlternateState = false;
			this.pauseButton.BackColor = System.Drawing.Color.Transparent;
			this.pauseButton.ButtonText = null;
			this.pauseButton.DrawFocusOnPressed = false;
			this.pauseButton.Highlighted = false;
			this.pauseButton.HoverColor = System.Drawing.Color.Empty;
			this.pauseButton.ImageDown = global::AlnoZa.Controls.Properties.Resources.Pause_down;
			this.pauseButton.ImageDownA = global::AlnoZa.Controls.Properties.Resources.Pause_down_s;
			this.pauseButton.ImageNorm = global::AlnoZa.Controls.Properties.Resources.Pause_norm;
			this.pauseButton.ImageNormA = global::AlnoZa.Controls.Properties.Resources.Pause_norm_s;
			this.pauseButton.ImageOver = global::AlnoZa.Controls.Properties.Resources.Pause_over;
			this.pauseButton.ImageOverA = global::AlnoZa.Controls.Properties.Resources.Pause_over_s;
			this.pauseButton.ImageSize = new System.Drawing.Size( 18, 18 );
			this.pauseButton.Location = new System.Drawing.Point( 683, 21 );
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new System.Drawing.Size( 18, 18 );
			this.pauseButton.TabIndex = 17;
			this.pauseButton.TextHighlightColor = System.Drawing.Color.Empty;
			this.pauseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.scrollTimer.Interval = 30;
			this.scrollTimer.Tick += new System.EventHandler( this.scrollTimer_Tick );
			this.scrollbarPicture.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.scrollbarPicture.BackgroundImage = global::AlnoZa.Controls.Properties.Resources.Scroll;
			this.scrollbarPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.scrollbarPicture.Location = new System.Drawing.Point( 740, 0 );
			this.scrollbarPicture.Name = "scrollbarPicture";
			this.scrollbarPicture.Size = new System.Drawing.Size( 16, 275 );
			this.scrollbarPicture.TabIndex = 3;
			this.scrollbarPicture.TabStop = false;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add( this.scrollbarPicture );
			this.Controls.Add( this.templatePanel );
			this.Font = new System.Drawing.Font( "Tahoma", 8.4F );
			this.ForeColor = System.Drawing.Color.Black;
			this.MaximumSize = new System.Drawing.Size( 756, 0 );
			this.MinimumSize = new System.Drawing.Size( 756, 276 );
			this.Name = "DownloadList";
			this.Size = new System.Drawing.Size( 756, 276 );
			this.Scroll += new System.Windows.Forms.ScrollEventHandler( this.DownloadList_Scroll );
			this.templatePanel.ResumeLayout( false );
			this.templatePanel.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.scrollbarPicture ) ).EndInit();
			this.ResumeLayout( false );
        }

		#endregion

		private System.Windows.Forms.PictureBox scrollbarPicture;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label progressLabel;
		private System.Windows.Forms.TextBox titleText;
		private IconButton pauseButton;
		private System.Windows.Forms.Panel templatePanel;
		private IconButton removeButton;
		private ThumbPictureBox thumbPictureBox;
		private IconButton formatButton;
		private System.Windows.Forms.Timer scrollTimer;
	}
}
