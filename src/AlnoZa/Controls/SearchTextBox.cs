/*
 * A search field made of a borderless TextBox, a hint Label laid over it and an icon on the right,
 * inside a UserControl that paints its own one-pixel frame. When focus enters the control, the
 * hint is hidden and focus moves to the text box. When focus leaves, the hint comes back if the
 * box is empty. Both cases repaint so the frame switches between its focused and unfocused
 * colours. Text reads and writes the inner text box, each of its changes is forwarded through
 * SearchTextChanged, and at Load the icon and text box are placed from the control's width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlnoZa.Controls {
    public class SearchTextBox : UserControl {
        public event EventHandler SearchTextChanged;

        /// <summary>
        /// Frame colours for the unfocused state; the three focused fields below replace them in
        /// Paint while ContainsFocus is true.
        /// </summary>
        private Color borderColor = Color.FromArgb(226, 227, 234);
        private Color topLineColor = Color.FromArgb(171, 173, 179);
        private Color bottomLineColor = Color.FromArgb(227, 233, 239);
        private Color focusedBorderColor = Color.FromArgb(181, 207, 231);
        private Color focusedTopLineColor = Color.FromArgb(61, 123, 173);
        private Color focusedBottomLineColor = Color.FromArgb(183, 217, 237);

        private IContainer components = null;
        private TextBox searchTextBox;
        private PictureBox iconPictureBox;
        private Label tooltipLabel;

        public SearchTextBox() {
            InitializeComponent();
        }

        /// <summary>
        /// Invalidate makes Paint run again, and with ContainsFocus now true it draws the focused
        /// frame.
        /// </summary>
        private void SearchTextBox_Enter(object sender, EventArgs e) {
            tooltipLabel.Visible = false;
            searchTextBox.Focus();
            Invalidate();
        }

        private void SearchTextBox_Leave(object sender, EventArgs e) {
            // The hint reappears when focus leaves an empty box, or when Text is set in code.
            tooltipLabel.Visible = string.IsNullOrEmpty(searchTextBox.Text);
            // Repaints so the frame goes back to the unfocused colours.
            Invalidate();
        }

        [Category("Text")]
        [DefaultValue(typeof(string), "")]
        [Description("The search text box text.")]
        public override string Text {
            get {
                return searchTextBox.Text;
            }
            set {
                // The inner TextBox raises TextChanged on a change, so setting this also raises
                // SearchTextChanged.
                searchTextBox.Text = value;
                // The hint stays hidden while focus is inside the control, even for an empty
                // value, so it cannot cover text the user is about to type.
                tooltipLabel.Visible = string.IsNullOrEmpty(value) && !ContainsFocus;
            }
        }

        private void SearchTextBox_Load(object sender, EventArgs e) {
            // Runs only once, at Load; the anchors handle later resizes. At the default width of
            // 135, the icon sits at x 113 and the text box is 108 wide.
            iconPictureBox.Left = this.Width - 22;
            // Centres the icon vertically: (22 - 15) / 2 = 3, using integer division.
            iconPictureBox.Top = (this.Height - iconPictureBox.Height) / 2;
            // The label is AutoSize, so its height follows its font, and this centres it
            // vertically the same way as the icon.
            tooltipLabel.Top = (this.Height - tooltipLabel.Height) / 2;
            searchTextBox.Width = iconPictureBox.Left - 5;
        }

        private void searchTextBox_TextChanged(object sender, EventArgs e) {
            if (SearchTextChanged != null) {
                // The sender passed on is the inner TextBox, not this control, so handlers must
                // not cast it to SearchTextBox.
                SearchTextChanged(sender, e);
            }
        }

        private void tooltipLabel_Click(object sender, EventArgs e) {
            // The hint covers the text box, so a click on it passes focus to the text box.
            searchTextBox.Focus();
        }

        private void SearchTextBox_Paint(object sender, PaintEventArgs e) {
            if (this.ContainsFocus) {
                // The sides span the full height, and the right edge uses Width - 1 because x =
                // Width lies just outside the control.
                using (Pen pen = new Pen(focusedBorderColor)) e.Graphics.DrawLine(pen, new Point(0, 0), new Point(0, this.Height));
                using (Pen pen = new Pen(focusedBorderColor)) e.Graphics.DrawLine(pen, new Point(this.Width - 1, 0), new Point(this.Width - 1, this.Height));
                using (Pen pen = new Pen(focusedBottomLineColor)) e.Graphics.DrawLine(pen, new Point(0, this.Height - 1), new Point(this.Width, this.Height - 1));
                // The top line is drawn last so its colour wins at both top corners.
                using (Pen pen = new Pen(focusedTopLineColor)) e.Graphics.DrawLine(pen, new Point(0, 0), new Point(this.Width, 0));
            } else {
                using (Pen pen = new Pen(borderColor)) e.Graphics.DrawLine(pen, new Point(0, 0), new Point(0, this.Height));
                using (Pen pen = new Pen(borderColor)) e.Graphics.DrawLine(pen, new Point(this.Width - 1, 0), new Point(this.Width - 1, this.Height));
                using (Pen pen = new Pen(bottomLineColor)) e.Graphics.DrawLine(pen, new Point(0, this.Height - 1), new Point(this.Width, this.Height - 1));
                using (Pen pen = new Pen(topLineColor)) e.Graphics.DrawLine(pen, new Point(0, 0), new Point(this.Width, 0));
            }
        }

        /// <summary>
        /// components is disposed only when it is not null; the child controls sit in Controls and
        /// are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is added to Controls first, which puts it in front of the text box in z-order,
        /// so the hint covers the text box until hidden. The positions and sizes set here are
        /// replaced at Load.
        /// </summary>
        private void InitializeComponent() {
            this.searchTextBox = new TextBox();
            this.tooltipLabel = new Label();
            this.iconPictureBox = new PictureBox();
            ((ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.searchTextBox.BackColor = Color.White;
            this.searchTextBox.BorderStyle = BorderStyle.None;
            this.searchTextBox.Location = new Point(2, 2);
            this.searchTextBox.Name = "";
            this.searchTextBox.Size = new Size(113, 13);
            this.searchTextBox.TabIndex = 0;
            this.searchTextBox.TextChanged += new EventHandler(this.searchTextBox_TextChanged);
            // 
            // tooltipLabel
            // 
            this.tooltipLabel.AutoSize = true;
            this.tooltipLabel.BackColor = Color.White;
            this.tooltipLabel.Font = new Font("", 8.25f, FontStyle.Italic, GraphicsUnit.Point, ((byte)(204)));
            this.tooltipLabel.ForeColor = Color.FromArgb(157, 157, 157);
            this.tooltipLabel.Location = new Point(4, 3);
            this.tooltipLabel.Name = "";
            this.tooltipLabel.Size = new Size(94, 13);
            this.tooltipLabel.TabIndex = 71;
            this.tooltipLabel.Text = "";
            this.tooltipLabel.Click += new EventHandler(this.tooltipLabel_Click);
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.iconPictureBox.Image = Properties.Resources.search;
            this.iconPictureBox.ImeMode = ImeMode.NoControl;
            this.iconPictureBox.Location = new Point(116, 2);
            this.iconPictureBox.Name = "";
            this.iconPictureBox.Size = new Size(15, 15);
            this.iconPictureBox.TabIndex = 70;
            this.iconPictureBox.TabStop = false;
            // 
            // SearchTextBox
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tooltipLabel);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.searchTextBox);
            this.MinimumSize = new Size(40, 22);
            this.Name = "";
            this.Size = new Size(135, 22);
            this.Load += new EventHandler(this.SearchTextBox_Load);
            this.Paint += new PaintEventHandler(this.SearchTextBox_Paint);
            this.Enter += new EventHandler(this.SearchTextBox_Enter);
            this.Leave += new EventHandler(this.SearchTextBox_Leave);
            ((ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
