/*
 * Shows a 540×270 panel advertising a premium subscription: it fills its labels from CommonData,
 * lays out a caption beside a PayPal-image button, and sends both order buttons to
 * NetUtils.OpenStoreUrl. Hover feedback comes from CheckMouse, which compares the cursor with
 * GlobalLocation and then shows or hides a background image and the close button. The owner drives
 * that check through GlobalLocation, OnMouseMove and ShowBackground, alongside the control's own
 * MouseMove and MouseLeave. The close button raises CloseSubscription so the owner can remove the
 * panel, and OnSetCulture reruns the text and layout setup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlnoZa.Controls;
using AlnoZa.Controls.Properties;
using AlnoZa.Utils;
using AlnoZa.AppFx;
using AlnoZa.Resources;
using AlnoZa.AppFxApi;

// Suppress all CS1591 missing XML comment
#pragma warning disable 1591

namespace AlnoZa.Controls
{
    public class PremiumSubscription : UserControl
    {
        private System.ComponentModel.IContainer components;
        private IconButton remove;
        private System.Drawing.Point globalLocation;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labDesc;
        private System.Windows.Forms.Label labLeft;
        private System.Windows.Forms.Label labSessions;
        private System.Windows.Forms.Button btAdditionalCheckout;
        private System.Windows.Forms.Label labWeWorkWith;
        private System.Windows.Forms.Button btOrder;

        /// <summary>
        /// Raised only from the close button's click. With no subscriber the click does nothing,
        /// because the handler checks for null.
        /// </summary>
        public event VoidDelegate CloseSubscription;

        public PremiumSubscription()
        {
            this.globalLocation = new Point(0, 0);
            // Hover feedback stays off until the owner sets ShowBackground to true.
            this.ShowBackground = false;

            InitializeComponent();
        }
        /// <summary>
        /// Top-left corner of this control in the same coordinates as the cursor position
        /// CheckMouse reads. The owner has to update it whenever the panel moves.
        /// </summary>
        public Point GlobalLocation
        {
            set {
                this.globalLocation = value;
                // A new position can move the panel under or away from the cursor, so the hover
                // state is refreshed.
                CheckMouse();
            }
            get { return this.globalLocation; }
        }

        /// <summary>
        /// InitializeDisplay overwrites labTitle on Load and on every OnSetCulture, so a title set
        /// earlier is replaced by CommonData.PremiumUserBenefits.
        /// </summary>
        public string TitleText
        {
            get { return this.labTitle.Text; }
            set { this.labTitle.Text = value; }
        }

        private bool _showBackground = false;

        public bool ShowBackground
        {
            get { return _showBackground; }
            set { _showBackground = value; }
        }

        /// <summary>
        /// Raised by the close button, not by a subscribe action.
        /// </summary>
        private void button_subscribe_Click(object sender, EventArgs e)
        {
            if (CloseSubscription != null)
                CloseSubscription();
        }

        private void buttonOrder_Click(object sender, EventArgs e)
        {
            // Both order buttons open the same store page; btAdditionalCheckout uses the handler
            // below.
            NetUtils.OpenStoreUrl();
        }

        private void linkLabel2_LinkClicked(object sender, EventArgs e)
        {
            NetUtils.OpenStoreUrl();
        }

        private void PremiumSubscription_Load(object sender, EventArgs e)
        {
            // Runs on Load, when the designer size is already applied, because the centring
            // arithmetic reads Width.
            InitializeDisplay();
            // The designer sets the hover background. It is cleared here so the panel starts plain
            // until CheckMouse sees the cursor over it.
            this.BackgroundImage = null;
            remove.Visible = false;
        }

        private void InitializeDisplay()
        {

            this.labTitle.Text = CommonData.PremiumUserBenefits;
            this.labDesc.Text = "• " + CommonData.AdFreeProducts;
            this.labLeft.Text = "• " + CommonData.PriorityTechSupport;
            this.labSessions.Text = "• " + CommonData.RemoteSessions;
            this.btOrder.Text = CommonData.OrderPremiumSub;
            this.labWeWorkWith.Text = CommonData.WeWorkWith;
 
            // Centres the caption and the PayPal button as one group with a 5 px gap. With the
            // designer sizes (540 wide, caption 100, button 70) the caption starts at
            // (540-100-70-5)/2 = 182. AutoSize widths change with culture, so this is recomputed
            // on every culture change.
            this.labWeWorkWith.Left = (Width - labWeWorkWith.Width - btAdditionalCheckout.Width - 5) / 2;
            this.btAdditionalCheckout.Left = labWeWorkWith.Left + labWeWorkWith.Width + 5;
            // Aligns the button's bottom edge 2 px below the caption's bottom: 227 + (18-20) + 2 =
            // 227.
            this.btAdditionalCheckout.Top = labWeWorkWith.Top + (labWeWorkWith.Height - btAdditionalCheckout.Height) + 2;
        }

        /// <summary>
        /// Lets the owner forward mouse movement from outside this control's own surface, since
        /// child controls receive their own mouse events and this control's MouseMove does not fire
        /// over them.
        /// </summary>
        public void OnMouseMove()
        {
            CheckMouse();
        }

        /// <summary>
        /// Reloads every text and recomputes the caption and PayPal button positions for the new
        /// AutoSize widths.
        /// </summary>
        public void OnSetCulture()
        {
            InitializeDisplay();
        }

        private void PremiumSubscription_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            OnMouseMove();
        }

        private void CheckMouse()
        {
            // While ShowBackground is false the hover state is never updated, and it defaults to
            // false in the constructor.
            if (!ShowBackground)
                return;

            Point m = WinApi.GetCursorPos();
            // Compares screen cursor coordinates with GlobalLocation, so the owner must keep
            // GlobalLocation set to this control's screen position. The edges at Width and Height
            // count as inside.
            if (m.X < GlobalLocation.X  || 
                m.X > GlobalLocation.X + this.Width || 
                m.Y < GlobalLocation.Y || 
                m.Y > GlobalLocation.Y + this.Height)
            {
                BackgroundImage = null;
                remove.Visible = false;
            }
            else {
                BackgroundImage = Properties.Resources.PremimSubBack;
                remove.Visible = true;
            }
        }
        private void PremiumSubscription_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave repeats the bounds check so the background and close button are hidden
            // once the cursor is outside.
            OnMouseMove();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode is None, so the fixed pixel positions here and the layout arithmetic in
        /// InitializeDisplay are not rescaled. The close button is anchored top-right at x 515 with
        /// width 12, so it stays 540-515-12 = 13 px from the right edge if the panel is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.labTitle = new Label();
            this.labDesc = new Label();
            this.labLeft = new Label();
            this.labSessions = new Label();
            this.btOrder = new System.Windows.Forms.Button();
            this.labWeWorkWith = new Label();
            this.btAdditionalCheckout = new System.Windows.Forms.Button();
            this.remove = new IconButton();
            this.SuspendLayout();

            //
            //labTitle
            //
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labTitle.Location = new Point(37, 15);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new Size(205, 23);
            this.labTitle.TabIndex = 33;

            //
            //labWaY
            //
            this.labDesc.AutoSize = true;
            this.labDesc.Font = new Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labDesc.Image = Properties.Resources.Ok;
            this.labDesc.ImageAlign = ContentAlignment.BottomLeft;
            this.labDesc.Location = new Point(38, 54);
            this.labDesc.Name = "labWaY";
            this.labDesc.Size = new Size(141, 18);
            this.labDesc.TabIndex = 34;

            //
            //labLeft
            //
            this.labLeft.AutoSize = true;
            this.labLeft.Font = new Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labLeft.Image = Properties.Resources.Ok;
            this.labLeft.ImageAlign = ContentAlignment.BottomLeft;
            this.labLeft.Location = new Point(38, 82);
            this.labLeft.Name = "labLeft";
            this.labLeft.Size = new Size(277, 18);
            this.labLeft.TabIndex = 35;

            //
            //labSessions
            //
            this.labSessions.AutoSize = true;
            this.labSessions.Font = new Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labSessions.Image = Properties.Resources.Ok;
            this.labSessions.ImageAlign = ContentAlignment.BottomLeft;
            this.labSessions.Location = new Point(38, 109);
            this.labSessions.Name = "labSessions";
            this.labSessions.Size = new Size(252, 18);
            this.labSessions.TabIndex = 36;

            //
            //btOrder
            //
            this.btOrder.BackgroundImage = Properties.Resources.BuySubBack;
            this.btOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOrder.FlatAppearance.BorderSize = 0;
            this.btOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOrder.Font = new Font("Arial", 14F);
            this.btOrder.ForeColor = System.Drawing.Color.White;
            this.btOrder.Location = new Point(20, 147);
            this.btOrder.Name = "btOrder";
            this.btOrder.Size = new Size(500, 54);
            this.btOrder.TabIndex = 37;
            this.btOrder.UseVisualStyleBackColor = true;
            this.btOrder.Click += new System.EventHandler(this.buttonOrder_Click);

            //
            //labWeWorkWith
            //
            this.labWeWorkWith.AutoSize = true;
            this.labWeWorkWith.Font = new Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labWeWorkWith.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labWeWorkWith.Location = new Point(163, 227);
            this.labWeWorkWith.Name = "labWeWorkWith";
            this.labWeWorkWith.Size = new Size(100, 18);
            this.labWeWorkWith.TabIndex = 38;

            //
            //btAdditionalCheckout
            //
            this.btAdditionalCheckout.BackgroundImage = Properties.Resources.PayPal;
            this.btAdditionalCheckout.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAdditionalCheckout.FlatAppearance.BorderSize = 0;
            this.btAdditionalCheckout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btAdditionalCheckout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btAdditionalCheckout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdditionalCheckout.ForeColor = System.Drawing.Color.Transparent;
            this.btAdditionalCheckout.Location = new Point(305, 228);
            this.btAdditionalCheckout.Name = "btAdditionalCheckout";
            this.btAdditionalCheckout.Size = new Size(70, 20);
            this.btAdditionalCheckout.TabIndex = 39;
            this.btAdditionalCheckout.UseVisualStyleBackColor = true;
            this.btAdditionalCheckout.Click += new System.EventHandler(this.linkLabel2_LinkClicked);

            //
            //remove
            //
            this.remove.AlternateState = false;
            this.remove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.remove.BackColor = System.Drawing.Color.Transparent;
            this.remove.DrawFocusOnPressed = false;
            this.remove.Highlighted = false;
            this.remove.HoverColor = System.Drawing.Color.Empty;
            this.remove.ImageDown = Properties.Resources.Remove_over_new;
            this.remove.ImageDownA = Properties.Resources.Remove_over_s_new;
            this.remove.ImageNorm = Properties.Resources.Remove_norm_new;
            this.remove.ImageNormA = Properties.Resources.Remove_norm_s_new;
            this.remove.ImageOver = Properties.Resources.Remove_over_new;
            this.remove.ImageOverA = Properties.Resources.Remove_over_s_new;
            this.remove.ImageSize = new System.Drawing.Size(12, 12);
            this.remove.Location = new System.Drawing.Point(515, 11);
            this.remove.Name = "remove";
            this.remove.Size = new Size(12, 12);
            this.remove.TabIndex = 32;
            this.remove.TextHighlightColor = System.Drawing.Color.Empty;
            this.remove.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.remove.Click += new System.EventHandler(this.button_subscribe_Click);

            //
            //PremiumSubscription
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = Properties.Resources.PremimSubBack;
            this.Controls.Add(btAdditionalCheckout);
            this.Controls.Add(labWeWorkWith);
            this.Controls.Add(btOrder);
            this.Controls.Add(labSessions);
            this.Controls.Add(labLeft);
            this.Controls.Add(labDesc);
            this.Controls.Add(labTitle);
            this.Controls.Add(remove);
            this.Name = "PremiumSubscription";
            this.Size = new System.Drawing.Size(540, 270);
            this.Load += new System.EventHandler(this.PremiumSubscription_Load);
            this.MouseLeave += new System.EventHandler(this.PremiumSubscription_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PremiumSubscription_MouseMove);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
