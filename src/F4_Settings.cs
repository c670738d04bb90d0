using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Misterio
{
    /// <summary>
    /// One check box per bool field of Program.Settings, named "b_" plus the field name. Each
    /// change is saved and takes effect at once.
    /// </summary>
    internal class F4_Settings : Form
    {
        private Label l_Main;
        private ImageButton b_NotifyIcon;
        private ImageButton b_AutorunOnStartup;
        private ImageButton b_Mute;

        internal F4_Settings()
        {
            InitializeComponent();

            foreach (FieldInfo f in typeof(Program.Settings).GetFields())
            {
                if (f.FieldType == typeof(bool))
                {
                    ImageButton b = (ImageButton)Controls.Find("b_" + f.Name, true)[0];
                    b.IsChecked = (bool)f.GetValue(Program.CurrentSettings);
                    // Subscribed after loading, so showing the stored value changes nothing.
                    b.CheckedChanged += new EventHandler(this.Setting_CheckedChanged);
                }
            }
        }

        private void Setting_CheckedChanged(object sender, EventArgs e)
        {
            ImageButton b = (ImageButton)sender;
            typeof(Program.Settings).GetField(b.Name.Remove(0, 2)).SetValue(Program.CurrentSettings, b.IsChecked);
            Program.SaveSettings();

            // Without the hide/show hotkey the tray icon is the only way back, so it stays.
            Program.F1.notifyIcon.Visible = Program.CurrentSettings.NotifyIcon || Program.CurrentSettings.HideShowMisterio == Keys.None;

            if (b == b_AutorunOnStartup)
            {
                try
                {
                    RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                    if (b.IsChecked)
                    {
                        reg.SetValue("Misterio", AppDomain.CurrentDomain.BaseDirectory + "Misterio.exe");
                    }
                    else
                    {
                        reg.DeleteValue("Misterio", false);
                    }
                    reg.Close();
                }
                catch { }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Program.DrawBorders(this, e);
            base.OnPaint(e);
        }

        private void InitializeComponent()
        {
            this.l_Main = new Label();
            this.b_NotifyIcon = new ImageButton();
            this.b_AutorunOnStartup = new ImageButton();
            this.b_Mute = new ImageButton();
            this.SuspendLayout();

            this.l_Main.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.l_Main.BackColor = Color.Transparent;
            this.l_Main.ForeColor = Color.White;
            this.l_Main.Location = new Point(0, 4);
            this.l_Main.Margin = new Padding(0);
            this.l_Main.Name = "l_Main";
            this.l_Main.Size = new Size(200, 16);
            this.l_Main.TabIndex = 80;
            this.l_Main.Text = "Settings";
            this.l_Main.TextAlign = ContentAlignment.TopCenter;

            this.b_NotifyIcon.BackColor = Color.FromArgb(45, 45, 48);
            this.b_NotifyIcon.Button_RadioButton_CheckBox_Label = 2;
            this.b_NotifyIcon.ForeColor = Color.White;
            this.b_NotifyIcon.IsEnabled = true;
            this.b_NotifyIcon.Location = new Point(7, 25);
            this.b_NotifyIcon.Margin = new Padding(0);
            this.b_NotifyIcon.Name = "b_NotifyIcon";
            this.b_NotifyIcon.Size = new Size(186, 20);
            this.b_NotifyIcon.TabIndex = 70;
            this.b_NotifyIcon.Text = "Icon in notification area";
            this.b_NotifyIcon.TextAlign = ContentAlignment.MiddleLeft;

            this.b_AutorunOnStartup.BackColor = Color.FromArgb(45, 45, 48);
            this.b_AutorunOnStartup.Button_RadioButton_CheckBox_Label = 2;
            this.b_AutorunOnStartup.ForeColor = Color.White;
            this.b_AutorunOnStartup.IsEnabled = true;
            this.b_AutorunOnStartup.Location = new Point(7, 49);
            this.b_AutorunOnStartup.Margin = new Padding(0);
            this.b_AutorunOnStartup.Name = "b_AutorunOnStartup";
            this.b_AutorunOnStartup.Size = new Size(186, 20);
            this.b_AutorunOnStartup.TabIndex = 71;
            this.b_AutorunOnStartup.Text = "Autorun on startup";
            this.b_AutorunOnStartup.TextAlign = ContentAlignment.MiddleLeft;

            this.b_Mute.BackColor = Color.FromArgb(45, 45, 48);
            this.b_Mute.Button_RadioButton_CheckBox_Label = 2;
            this.b_Mute.ForeColor = Color.White;
            this.b_Mute.IsEnabled = true;
            this.b_Mute.Location = new Point(7, 73);
            this.b_Mute.Margin = new Padding(0);
            this.b_Mute.Name = "b_Mute";
            this.b_Mute.Size = new Size(186, 20);
            this.b_Mute.TabIndex = 72;
            this.b_Mute.Text = "Mute hidden windows";
            this.b_Mute.TextAlign = ContentAlignment.MiddleLeft;

            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaption;
            this.ClientSize = new Size(200, 100);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.b_NotifyIcon);
            this.Controls.Add(this.b_AutorunOnStartup);
            this.Controls.Add(this.b_Mute);
            this.DoubleBuffered = true;
            this.Font = new Font("Verdana", 7.5F, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(200, 100);
            this.MinimumSize = new Size(200, 100);
            this.Name = "F4_Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = Color.GhostWhite;
            this.ResumeLayout(false);
        }
    }
}
