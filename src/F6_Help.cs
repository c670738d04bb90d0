/*
 * A borderless, topmost about form: disabled rich text boxes each describe a feature under a
 * heading line, and borderless read-only text boxes and a PayPal link sit over the contact and
 * donation boxes. The constructor restyles the controls after InitializeComponent builds them, and
 * OnPaint draws the border before normal painting.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;


namespace Misterio
{
    internal class F6_Help : Form
    {
        private IContainer components;
        private Label l_Main;
        private RichTextBox rtb1;
        private RichTextBox rtb2;
        private RichTextBox rtb4;
        private RichTextBox rtb3;
        private RichTextBox rtb5;
        private RichTextBox rtb6;
        private LinkLabel l_Paypal;
        private TextBox tb_Email;
        private TextBox tb_Qiwi;
        private TextBox tb_WMR;
        private TextBox tb_WMZ;
        private TextBox textBox1;

        internal F6_Help()
        {
            InitializeComponent();

            foreach (Control c in Controls)
            {
                if (c.GetType() == typeof(RichTextBox))
                {
                    ((RichTextBox)c).SelectionProtected = true;
                    ((RichTextBox)c).SelectAll();
                    ((RichTextBox)c).SelectionColor = Color.Black;

                    // Bolds the heading line; each box here has text, and one with empty Text
                    // would have no Lines[0].
                    int start = ((RichTextBox)c).GetFirstCharIndexFromLine(0);
                    int length = ((RichTextBox)c).Lines[0].Length;
                    ((RichTextBox)c).Select(start, length);
                    ((RichTextBox)c).SelectionFont = new Font(((RichTextBox)c).SelectionFont, FontStyle.Bold);
                }
                // A read-only TextBox applies its ForeColor only once BackColor has been set, even
                // to its own value.
                if (c.GetType() == typeof(TextBox))
                {
                    ((TextBox)c).BackColor = ((TextBox)c).BackColor;
                    ((TextBox)c).ForeColor = Color.Blue;
                }
            }
        }

        private void l_Paypal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                string paymentAddress = "author@mail.example";
                string entireAmountofPayment = "Thanks for Misterio";
                string country = "RU";
                string currency = "USD";

                // The parameters are joined into the query string as written, and Process.Start
                // hands the address to the default browser.
                Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=" + paymentAddress + "&lc=" + country + "&item_name=" + entireAmountofPayment + "&currency_code=" + currency + "&PP%2dDonationsBF");
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Program.DrawBorders(this, e);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added earlier sit higher in z-order, so the text boxes and link, added before
        /// rtb5 and rtb6, lie on top of them; e.g. l_Paypal at (246, 264) falls inside rtb5, which
        /// spans y 247 to 335.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(F6_Help));
            this.l_Main = new Label();
            this.rtb1 = new RichTextBox();
            this.rtb2 = new RichTextBox();
            this.rtb4 = new RichTextBox();
            this.rtb3 = new RichTextBox();
            this.rtb5 = new RichTextBox();
            this.rtb6 = new RichTextBox();
            this.l_Paypal = new LinkLabel();
            this.tb_Email = new TextBox();
            this.tb_Qiwi = new TextBox();
            this.tb_WMR = new TextBox();
            this.tb_WMZ = new TextBox();
            this.textBox1 = new TextBox();
            this.SuspendLayout();

            this.l_Main.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.l_Main.BackColor = Color.Transparent;
            this.l_Main.ForeColor = Color.White;
            this.l_Main.Location = new Point(0, 4);
            this.l_Main.Margin = new Padding(0);
            this.l_Main.Name = "l_Main";
            this.l_Main.Size = new Size(335, 16);
            this.l_Main.TabIndex = 82;
            this.l_Main.Text = "About Misterio";
            this.l_Main.TextAlign = ContentAlignment.TopCenter;

            this.rtb1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb1.BorderStyle = BorderStyle.FixedSingle;
            this.rtb1.Enabled = false;
            this.rtb1.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.rtb1.Location = new Point(7, 25);
            this.rtb1.Name = "rtb1";
            this.rtb1.ReadOnly = true;
            this.rtb1.ScrollBars = RichTextBoxScrollBars.None;
            this.rtb1.Size = new Size(321, 46);
            this.rtb1.TabIndex = 88;
            this.rtb1.TabStop = false;
            this.rtb1.Text = "Hide windows from list:\nYou can hide all windows, that was checked in the list.\nYou can edit list of checked windows at any time.";

            this.rtb2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb2.BorderStyle = BorderStyle.FixedSingle;
            this.rtb2.Enabled = false;
            this.rtb2.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.rtb2.Location = new Point(7, 75);
            this.rtb2.Name = "rtb2";
            this.rtb2.ReadOnly = true;
            this.rtb2.ScrollBars = RichTextBoxScrollBars.None;
            this.rtb2.Size = new Size(321, 46);
            this.rtb2.TabIndex = 89;
            this.rtb2.TabStop = false;
            this.rtb2.Text = "Hide current active windows:\nYou can hide current active windows several times one by one.\nLast hidden window will be shown first - principle of the stack.";

            this.rtb4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb4.BorderStyle = BorderStyle.FixedSingle;
            this.rtb4.Enabled = false;
            this.rtb4.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.rtb4.Location = new Point(7, 175);
            this.rtb4.Name = "rtb4";
            this.rtb4.ReadOnly = true;
            this.rtb4.ScrollBars = RichTextBoxScrollBars.None;
            this.rtb4.Size = new Size(321, 32);
            this.rtb4.TabIndex = 90;
            this.rtb4.TabStop = false;
            this.rtb4.Text = "Kill window:\nYou can kill window by killing process, that created this window.";

            this.rtb3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb3.BorderStyle = BorderStyle.FixedSingle;
            this.rtb3.Enabled = false;
            this.rtb3.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.rtb3.Location = new Point(7, 125);
            this.rtb3.Name = "rtb3";
            this.rtb3.ReadOnly = true;
            this.rtb3.ScrollBars = RichTextBoxScrollBars.None;
            this.rtb3.Size = new Size(321, 46);
            this.rtb3.TabIndex = 91;
            this.rtb3.TabStop = false;
            this.rtb3.Text = "Mute/Unmute windows:\nWindows Vista and highter: mute windows after hiding.\nWindows XP: off all sounds, if at least one window is hidden.";

            this.rtb5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb5.BorderStyle = BorderStyle.FixedSingle;
            this.rtb5.Enabled = false;
            this.rtb5.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.rtb5.Location = new Point(7, 247);
            this.rtb5.Name = "rtb5";
            this.rtb5.ReadOnly = true;
            this.rtb5.ScrollBars = RichTextBoxScrollBars.None;
            this.rtb5.Size = new Size(321, 88);
            this.rtb5.TabIndex = 92;
            this.rtb5.TabStop = false;
            this.rtb5.Text = "Donate:\nYou can thank author, if Misterio was helpful, via                 or\nVISA Card: 0000000000000000\nQiwi: +70000000000\nWebmoney RUB: R000000000000\nWebmoney USD: Z000000000000";

            this.rtb6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rtb6.BorderStyle = BorderStyle.FixedSingle;
            this.rtb6.Enabled = false;
            this.rtb6.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.rtb6.Location = new Point(7, 211);
            this.rtb6.Name = "rtb6";
            this.rtb6.ReadOnly = true;
            this.rtb6.ScrollBars = RichTextBoxScrollBars.None;
            this.rtb6.Size = new Size(321, 32);
            this.rtb6.TabIndex = 93;
            this.rtb6.TabStop = false;
            this.rtb6.Text = "Contacts:\nE-mail for complaints and suggestions: author@mail.example.";

            this.l_Paypal.AutoSize = true;
            this.l_Paypal.BackColor = SystemColors.Control;
            this.l_Paypal.Font = new Font("Verdana", 8.25F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(204)));
            this.l_Paypal.Location = new Point(246, 264);
            this.l_Paypal.Name = "l_Paypal";
            this.l_Paypal.Size = new Size(51, 13);
            this.l_Paypal.TabIndex = 94;
            this.l_Paypal.TabStop = true;
            this.l_Paypal.Text = "PayPal";
            this.l_Paypal.VisitedLinkColor = Color.Blue;
            this.l_Paypal.LinkClicked += new LinkLabelLinkClickedEventHandler(this.l_Paypal_LinkClicked);

            this.tb_Email.BorderStyle = BorderStyle.None;
            this.tb_Email.Font = new Font("Arial", 8F);
            this.tb_Email.Location = new Point(198, 228);
            this.tb_Email.Name = "tb_Email";
            this.tb_Email.ReadOnly = true;
            this.tb_Email.Size = new Size(90, 13);
            this.tb_Email.TabIndex = 96;
            this.tb_Email.TabStop = false;
            this.tb_Email.Text = "author@mail.example";

            this.tb_Qiwi.BorderStyle = BorderStyle.None;
            this.tb_Qiwi.Font = new Font("Arial", 8F);
            this.tb_Qiwi.Location = new Point(38, 292);
            this.tb_Qiwi.Name = "tb_Qiwi";
            this.tb_Qiwi.ReadOnly = true;
            this.tb_Qiwi.Size = new Size(79, 13);
            this.tb_Qiwi.TabIndex = 97;
            this.tb_Qiwi.TabStop = false;
            this.tb_Qiwi.Text = "+70000000000";

            this.tb_WMR.BorderStyle = BorderStyle.None;
            this.tb_WMR.Font = new Font("Arial", 8F);
            this.tb_WMR.Location = new Point(94, 306);
            this.tb_WMR.Name = "tb_WMR";
            this.tb_WMR.ReadOnly = true;
            this.tb_WMR.Size = new Size(85, 13);
            this.tb_WMR.TabIndex = 98;
            this.tb_WMR.TabStop = false;
            this.tb_WMR.Text = "R000000000000";

            this.tb_WMZ.BorderStyle = BorderStyle.None;
            this.tb_WMZ.Font = new Font("Arial", 8F);
            this.tb_WMZ.Location = new Point(94, 320);
            this.tb_WMZ.Name = "tb_WMZ";
            this.tb_WMZ.ReadOnly = true;
            this.tb_WMZ.Size = new Size(86, 13);
            this.tb_WMZ.TabIndex = 99;
            this.tb_WMZ.TabStop = false;
            this.tb_WMZ.Text = "Z000000000000";

            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("Arial", 8F);
            this.textBox1.Location = new Point(67, 278);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(113, 13);
            this.textBox1.TabIndex = 100;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "0000000000000000";

            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaption;
            this.ClientSize = new Size(335, 342);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.tb_WMZ);
            this.Controls.Add(this.tb_WMR);
            this.Controls.Add(this.tb_Qiwi);
            this.Controls.Add(this.tb_Email);
            this.Controls.Add(this.l_Paypal);
            this.Controls.Add(this.rtb5);
            this.Controls.Add(this.rtb3);
            this.Controls.Add(this.rtb4);
            this.Controls.Add(this.rtb2);
            this.Controls.Add(this.rtb1);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.rtb6);
            this.Font = new Font("Verdana", 7.5F, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(335, 286);
            this.Name = "F6_Help";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = Color.GhostWhite;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
