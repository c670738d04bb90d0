namespace Misterio
{
    partial class F5_Hotkeys
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F5_Hotkeys));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.l_Main = new System.Windows.Forms.Label();
            this.tb_HideShowMisterio = new System.Windows.Forms.RichTextBox();
            this.b_ClearHotkey = new Misterio.ImageButton();
            this.l_MuteActiveWindow = new Misterio.ImageButton();
            this.l_KillActiveWindow = new Misterio.ImageButton();
            this.l_ShowActiveWindow = new Misterio.ImageButton();
            this.l_HideActiveWindow = new Misterio.ImageButton();
            this.l_KillWindow = new Misterio.ImageButton();
            this.l_ShowWindow = new Misterio.ImageButton();
            this.l_HideWindow = new Misterio.ImageButton();
            this.l_HideShowMisterio = new Misterio.ImageButton();
            this.tb_HideWindow = new System.Windows.Forms.RichTextBox();
            this.tb_ShowWindow = new System.Windows.Forms.RichTextBox();
            this.tb_KillWindow = new System.Windows.Forms.RichTextBox();
            this.tb_HideActiveWindow = new System.Windows.Forms.RichTextBox();
            this.tb_ShowActiveWindow = new System.Windows.Forms.RichTextBox();
            this.tb_KillActiveWindow = new System.Windows.Forms.RichTextBox();
            this.tb_MuteActiveWindow = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // l_Main
            // 
            this.l_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.l_Main.BackColor = System.Drawing.Color.Transparent;
            this.l_Main.ForeColor = System.Drawing.Color.White;
            this.l_Main.Location = new System.Drawing.Point(0, 4);
            this.l_Main.Margin = new System.Windows.Forms.Padding(0);
            this.l_Main.Name = "l_Main";
            this.l_Main.Size = new System.Drawing.Size(335, 16);
            this.l_Main.TabIndex = 80;
            this.l_Main.Text = "Hotkeys";
            this.l_Main.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tb_HideShowMisterio
            // 
            this.tb_HideShowMisterio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_HideShowMisterio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_HideShowMisterio.DetectUrls = false;
            this.tb_HideShowMisterio.Enabled = false;
            this.tb_HideShowMisterio.Location = new System.Drawing.Point(176, 25);
            this.tb_HideShowMisterio.Margin = new System.Windows.Forms.Padding(0);
            this.tb_HideShowMisterio.Multiline = false;
            this.tb_HideShowMisterio.Name = "tb_HideShowMisterio";
            this.tb_HideShowMisterio.ReadOnly = true;
            this.tb_HideShowMisterio.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_HideShowMisterio.Size = new System.Drawing.Size(152, 20);
            this.tb_HideShowMisterio.TabIndex = 81;
            this.tb_HideShowMisterio.TabStop = false;
            this.tb_HideShowMisterio.Text = "";
            this.tb_HideShowMisterio.WordWrap = false;
            this.tb_HideShowMisterio.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_HideShowMisterio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_HideShowMisterio.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // b_ClearHotkey
            // 
            this.b_ClearHotkey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_ClearHotkey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_ClearHotkey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_ClearHotkey.ForeColor = System.Drawing.Color.White;
            this.b_ClearHotkey.IsEnabled = true;
            this.b_ClearHotkey.Location = new System.Drawing.Point(293, 25);
            this.b_ClearHotkey.Margin = new System.Windows.Forms.Padding(0);
            this.b_ClearHotkey.Name = "b_ClearHotkey";
            this.b_ClearHotkey.Size = new System.Drawing.Size(35, 20);
            this.b_ClearHotkey.TabIndex = 78;
            this.b_ClearHotkey.Text = "Clear";
            this.b_ClearHotkey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_ClearHotkey.Visible = false;
            this.b_ClearHotkey.Click += new System.EventHandler(this.b_ClearHotkey_Click);
            // 
            // l_MuteActiveWindow
            // 
            this.l_MuteActiveWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_MuteActiveWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_MuteActiveWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_MuteActiveWindow.ForeColor = System.Drawing.Color.White;
            this.l_MuteActiveWindow.IsEnabled = true;
            this.l_MuteActiveWindow.Location = new System.Drawing.Point(7, 193);
            this.l_MuteActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_MuteActiveWindow.Name = "l_MuteActiveWindow";
            this.l_MuteActiveWindow.Size = new System.Drawing.Size(168, 20);
            this.l_MuteActiveWindow.TabIndex = 77;
            this.l_MuteActiveWindow.Text = "Mute/Unmute active window";
            this.l_MuteActiveWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_MuteActiveWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_KillActiveWindow
            // 
            this.l_KillActiveWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_KillActiveWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_KillActiveWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_KillActiveWindow.ForeColor = System.Drawing.Color.White;
            this.l_KillActiveWindow.IsEnabled = true;
            this.l_KillActiveWindow.Location = new System.Drawing.Point(7, 169);
            this.l_KillActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_KillActiveWindow.Name = "l_KillActiveWindow";
            this.l_KillActiveWindow.Size = new System.Drawing.Size(168, 20);
            this.l_KillActiveWindow.TabIndex = 76;
            this.l_KillActiveWindow.Text = "Kill active window";
            this.l_KillActiveWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_KillActiveWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_ShowActiveWindow
            // 
            this.l_ShowActiveWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_ShowActiveWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_ShowActiveWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_ShowActiveWindow.ForeColor = System.Drawing.Color.White;
            this.l_ShowActiveWindow.IsEnabled = true;
            this.l_ShowActiveWindow.Location = new System.Drawing.Point(7, 145);
            this.l_ShowActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_ShowActiveWindow.Name = "l_ShowActiveWindow";
            this.l_ShowActiveWindow.Size = new System.Drawing.Size(168, 20);
            this.l_ShowActiveWindow.TabIndex = 75;
            this.l_ShowActiveWindow.Text = "Show window from stack";
            this.l_ShowActiveWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_ShowActiveWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_HideActiveWindow
            // 
            this.l_HideActiveWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_HideActiveWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_HideActiveWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_HideActiveWindow.ForeColor = System.Drawing.Color.White;
            this.l_HideActiveWindow.IsEnabled = true;
            this.l_HideActiveWindow.Location = new System.Drawing.Point(7, 121);
            this.l_HideActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_HideActiveWindow.Name = "l_HideActiveWindow";
            this.l_HideActiveWindow.Size = new System.Drawing.Size(168, 20);
            this.l_HideActiveWindow.TabIndex = 74;
            this.l_HideActiveWindow.Text = "Hide active window";
            this.l_HideActiveWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_HideActiveWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_KillWindow
            // 
            this.l_KillWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_KillWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_KillWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_KillWindow.ForeColor = System.Drawing.Color.White;
            this.l_KillWindow.IsEnabled = true;
            this.l_KillWindow.Location = new System.Drawing.Point(7, 97);
            this.l_KillWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_KillWindow.Name = "l_KillWindow";
            this.l_KillWindow.Size = new System.Drawing.Size(168, 20);
            this.l_KillWindow.TabIndex = 73;
            this.l_KillWindow.Text = "Kill selected windows";
            this.l_KillWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_KillWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_ShowWindow
            // 
            this.l_ShowWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_ShowWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_ShowWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_ShowWindow.ForeColor = System.Drawing.Color.White;
            this.l_ShowWindow.IsEnabled = true;
            this.l_ShowWindow.Location = new System.Drawing.Point(7, 73);
            this.l_ShowWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_ShowWindow.Name = "l_ShowWindow";
            this.l_ShowWindow.Size = new System.Drawing.Size(168, 20);
            this.l_ShowWindow.TabIndex = 72;
            this.l_ShowWindow.Text = "Show selected windows";
            this.l_ShowWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_ShowWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_HideWindow
            // 
            this.l_HideWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_HideWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_HideWindow.Button_RadioButton_CheckBox_Label = 1;
            this.l_HideWindow.ForeColor = System.Drawing.Color.White;
            this.l_HideWindow.IsEnabled = true;
            this.l_HideWindow.Location = new System.Drawing.Point(7, 49);
            this.l_HideWindow.Margin = new System.Windows.Forms.Padding(0);
            this.l_HideWindow.Name = "l_HideWindow";
            this.l_HideWindow.Size = new System.Drawing.Size(168, 20);
            this.l_HideWindow.TabIndex = 71;
            this.l_HideWindow.Text = "Hide selected windows";
            this.l_HideWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_HideWindow.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // l_HideShowMisterio
            // 
            this.l_HideShowMisterio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.l_HideShowMisterio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.l_HideShowMisterio.Button_RadioButton_CheckBox_Label = 1;
            this.l_HideShowMisterio.ForeColor = System.Drawing.Color.White;
            this.l_HideShowMisterio.IsEnabled = true;
            this.l_HideShowMisterio.Location = new System.Drawing.Point(7, 25);
            this.l_HideShowMisterio.Margin = new System.Windows.Forms.Padding(0);
            this.l_HideShowMisterio.Name = "l_HideShowMisterio";
            this.l_HideShowMisterio.Size = new System.Drawing.Size(168, 20);
            this.l_HideShowMisterio.TabIndex = 70;
            this.l_HideShowMisterio.Text = "Hide/Show Misterio";
            this.l_HideShowMisterio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.l_HideShowMisterio.CheckedChanged += new System.EventHandler(this.Hotkey_CheckedChanged);
            // 
            // tb_HideWindow
            // 
            this.tb_HideWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_HideWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_HideWindow.DetectUrls = false;
            this.tb_HideWindow.Enabled = false;
            this.tb_HideWindow.Location = new System.Drawing.Point(176, 49);
            this.tb_HideWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_HideWindow.Multiline = false;
            this.tb_HideWindow.Name = "tb_HideWindow";
            this.tb_HideWindow.ReadOnly = true;
            this.tb_HideWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_HideWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_HideWindow.TabIndex = 82;
            this.tb_HideWindow.TabStop = false;
            this.tb_HideWindow.Text = "";
            this.tb_HideWindow.WordWrap = false;
            this.tb_HideWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_HideWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_HideWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // tb_ShowWindow
            // 
            this.tb_ShowWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ShowWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ShowWindow.DetectUrls = false;
            this.tb_ShowWindow.Enabled = false;
            this.tb_ShowWindow.Location = new System.Drawing.Point(176, 73);
            this.tb_ShowWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_ShowWindow.Multiline = false;
            this.tb_ShowWindow.Name = "tb_ShowWindow";
            this.tb_ShowWindow.ReadOnly = true;
            this.tb_ShowWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_ShowWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_ShowWindow.TabIndex = 83;
            this.tb_ShowWindow.TabStop = false;
            this.tb_ShowWindow.Text = "";
            this.tb_ShowWindow.WordWrap = false;
            this.tb_ShowWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_ShowWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_ShowWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // tb_KillWindow
            // 
            this.tb_KillWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_KillWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_KillWindow.DetectUrls = false;
            this.tb_KillWindow.Enabled = false;
            this.tb_KillWindow.Location = new System.Drawing.Point(176, 97);
            this.tb_KillWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_KillWindow.Multiline = false;
            this.tb_KillWindow.Name = "tb_KillWindow";
            this.tb_KillWindow.ReadOnly = true;
            this.tb_KillWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_KillWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_KillWindow.TabIndex = 84;
            this.tb_KillWindow.TabStop = false;
            this.tb_KillWindow.Text = "";
            this.tb_KillWindow.WordWrap = false;
            this.tb_KillWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_KillWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_KillWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // tb_HideActiveWindow
            // 
            this.tb_HideActiveWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_HideActiveWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_HideActiveWindow.DetectUrls = false;
            this.tb_HideActiveWindow.Enabled = false;
            this.tb_HideActiveWindow.Location = new System.Drawing.Point(176, 121);
            this.tb_HideActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_HideActiveWindow.Multiline = false;
            this.tb_HideActiveWindow.Name = "tb_HideActiveWindow";
            this.tb_HideActiveWindow.ReadOnly = true;
            this.tb_HideActiveWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_HideActiveWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_HideActiveWindow.TabIndex = 85;
            this.tb_HideActiveWindow.TabStop = false;
            this.tb_HideActiveWindow.Text = "";
            this.tb_HideActiveWindow.WordWrap = false;
            this.tb_HideActiveWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_HideActiveWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_HideActiveWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // tb_ShowActiveWindow
            // 
            this.tb_ShowActiveWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_ShowActiveWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ShowActiveWindow.DetectUrls = false;
            this.tb_ShowActiveWindow.Enabled = false;
            this.tb_ShowActiveWindow.Location = new System.Drawing.Point(176, 145);
            this.tb_ShowActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_ShowActiveWindow.Multiline = false;
            this.tb_ShowActiveWindow.Name = "tb_ShowActiveWindow";
            this.tb_ShowActiveWindow.ReadOnly = true;
            this.tb_ShowActiveWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_ShowActiveWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_ShowActiveWindow.TabIndex = 86;
            this.tb_ShowActiveWindow.TabStop = false;
            this.tb_ShowActiveWindow.Text = "";
            this.tb_ShowActiveWindow.WordWrap = false;
            this.tb_ShowActiveWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_ShowActiveWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_ShowActiveWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // tb_KillActiveWindow
            // 
            this.tb_KillActiveWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_KillActiveWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_KillActiveWindow.DetectUrls = false;
            this.tb_KillActiveWindow.Enabled = false;
            this.tb_KillActiveWindow.Location = new System.Drawing.Point(176, 169);
            this.tb_KillActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_KillActiveWindow.Multiline = false;
            this.tb_KillActiveWindow.Name = "tb_KillActiveWindow";
            this.tb_KillActiveWindow.ReadOnly = true;
            this.tb_KillActiveWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_KillActiveWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_KillActiveWindow.TabIndex = 87;
            this.tb_KillActiveWindow.TabStop = false;
            this.tb_KillActiveWindow.Text = "";
            this.tb_KillActiveWindow.WordWrap = false;
            this.tb_KillActiveWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_KillActiveWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_KillActiveWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // tb_MuteActiveWindow
            // 
            this.tb_MuteActiveWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_MuteActiveWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_MuteActiveWindow.DetectUrls = false;
            this.tb_MuteActiveWindow.Enabled = false;
            this.tb_MuteActiveWindow.Location = new System.Drawing.Point(176, 193);
            this.tb_MuteActiveWindow.Margin = new System.Windows.Forms.Padding(0);
            this.tb_MuteActiveWindow.Multiline = false;
            this.tb_MuteActiveWindow.Name = "tb_MuteActiveWindow";
            this.tb_MuteActiveWindow.ReadOnly = true;
            this.tb_MuteActiveWindow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tb_MuteActiveWindow.Size = new System.Drawing.Size(152, 20);
            this.tb_MuteActiveWindow.TabIndex = 88;
            this.tb_MuteActiveWindow.TabStop = false;
            this.tb_MuteActiveWindow.Text = "";
            this.tb_MuteActiveWindow.WordWrap = false;
            this.tb_MuteActiveWindow.TextChanged += new System.EventHandler(this.RichTextBox_TextChanged);
            this.tb_MuteActiveWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyDown);
            this.tb_MuteActiveWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RichTextBox_KeyUp);
            // 
            // F5_Hotkeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(335, 220);
            this.Controls.Add(this.tb_MuteActiveWindow);
            this.Controls.Add(this.tb_KillActiveWindow);
            this.Controls.Add(this.tb_ShowActiveWindow);
            this.Controls.Add(this.tb_HideActiveWindow);
            this.Controls.Add(this.tb_KillWindow);
            this.Controls.Add(this.tb_ShowWindow);
            this.Controls.Add(this.tb_HideWindow);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.b_ClearHotkey);
            this.Controls.Add(this.l_MuteActiveWindow);
            this.Controls.Add(this.l_KillActiveWindow);
            this.Controls.Add(this.l_ShowActiveWindow);
            this.Controls.Add(this.l_HideActiveWindow);
            this.Controls.Add(this.l_KillWindow);
            this.Controls.Add(this.l_ShowWindow);
            this.Controls.Add(this.l_HideWindow);
            this.Controls.Add(this.l_HideShowMisterio);
            this.Controls.Add(this.tb_HideShowMisterio);
            this.Font = new System.Drawing.Font("Verdana", 7.5F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(335, 220);
            this.MinimumSize = new System.Drawing.Size(335, 220);
            this.Name = "F5_Hotkeys";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.GhostWhite;
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton l_HideShowMisterio;
        private ImageButton l_HideWindow;
        private ImageButton l_ShowWindow;
        private ImageButton l_KillWindow;
        private ImageButton l_HideActiveWindow;
        private ImageButton l_ShowActiveWindow;
        private ImageButton l_KillActiveWindow;
        private ImageButton l_MuteActiveWindow;
        private ImageButton b_ClearHotkey;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label l_Main;
        private System.Windows.Forms.RichTextBox tb_HideShowMisterio;
        private System.Windows.Forms.RichTextBox tb_HideWindow;
        private System.Windows.Forms.RichTextBox tb_ShowWindow;
        private System.Windows.Forms.RichTextBox tb_KillWindow;
        private System.Windows.Forms.RichTextBox tb_HideActiveWindow;
        private System.Windows.Forms.RichTextBox tb_ShowActiveWindow;
        private System.Windows.Forms.RichTextBox tb_KillActiveWindow;
        private System.Windows.Forms.RichTextBox tb_MuteActiveWindow;
    }
}
