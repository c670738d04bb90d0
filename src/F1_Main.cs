/*
 * Runs a small always-on-top control panel that hides, restores, mutes and kills other top-level
 * windows through global hotkeys, and opens companion panels docked beside it. Load makes the form
 * a tool window, can write a Run registry entry, registers one hotkey per Keys field of the
 * settings, and reloads saved hidden windows into the selection. WM_HOTKEY messages are routed by
 * id to the hide, show, kill and mute actions. These actions share Program.SelectedWindows and the
 * ListWindows and StackWindows collections, and save them afterwards. Companion forms exist only
 * while their toggle is checked and follow the panel when it is dragged.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Misterio
{
    internal class F1_Main : Form
    {          
        /// <summary>
        /// Gap in pixels between the panel and a docked companion form, used by both SubFormMove
        /// overloads.
        /// </summary>
        protected int FormsOffset = 1;
        /// <summary>
        /// Maps a Program.Settings field name to the id it was registered under; only combinations
        /// that RegisterHotKey accepted are present, so WndProc looks actions up by these names.
        /// </summary>
        Dictionary<string, int> Hotkeys = new Dictionary<string, int>();
        /// <summary>
        /// Each companion form field is null while its toggle button is unchecked; the null checks
        /// in RefreshAll, SubFormMove and HiddenWindowsCounter rely on this.
        /// </summary>
        F2_QuickLaunch f2_quicklaunch;
        F3_Windows f3_windows;
        F4_Settings f4_settings;
        F5_Hotkeys f5_hotkeys;
        F6_Help f6_help;
        F7_HiddenWindows f7_hiddenwindows;
        /// <summary>
        /// Offset from the cursor's screen position to the form's top-left corner, set on mouse
        /// down; adding it to the cursor during a drag keeps the grabbed point under the pointer.
        /// </summary>
        Point mouseOffset;
        bool isMouseDown;
        /// <summary>
        /// Within this many pixels of a screen edge, a dragged panel snaps flush to that edge.
        /// </summary>
        const int DistanceToMonitorBorder = 10;
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Tray menu item whose text HideShowMisterio flips between "Show menu" and "Hide menu"; a
        /// left double-click on the tray icon clicks it.
        /// </summary>
        private ToolStripMenuItem отобразитьToolStripMenuItem;
        private ToolStripMenuItem выходToolStripMenuItem;
        internal NotifyIcon notifyIcon;
        internal ImageButton b_CurrentWindows;
        internal ImageButton b_Settings;
        internal ImageButton b_QuickLaunch;
        internal ImageButton b_HiddenWindows;
        internal ImageButton b_Minimize;
        internal ImageButton b_Close;
        internal ImageButton b_Help;
        internal ImageButton b_Lock;
        private Label l_Main;

        internal F1_Main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the panel on first load: window style, visibility, autorun, hotkeys, restored
        /// selection, z-order and saved position.
        /// </summary>
        private void F1_Main_Load(object sender, EventArgs e)
        {           
            // Adding WS_EX_TOOLWINDOW to the existing extended style keeps the panel out of the
            // taskbar and the Alt+Tab list; the other style bits are preserved by the OR.
            NativeMethods.SetWindowLong(Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));

            if (Program.CurrentSettings.HideShowMisterio != Keys.None)
            {
                // Hide is queued with BeginInvoke so it runs after Load returns and the form has
                // been shown; hiding directly inside Load would be undone by the show that
                // follows.
                BeginInvoke(new MethodInvoker(() => { Hide(); }));
                if (Program.CurrentSettings.NotifyIcon) { notifyIcon.Visible = true; }
            }
            else
            {
                // With no hide/show hotkey the panel could not be reached once hidden, so the tray
                // icon is forced on regardless of the NotifyIcon setting.
                notifyIcon.Visible = true;
                MessageBox.Show(this, "Misterio hide/show hotkey is not selected.\r\nIcon in notification area can't be disabled.",
                    "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }            

            if (Program.CurrentSettings.AutorunOnStartup)
            {
                try
                {
                    RegistryKey reg = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                    // The default of "" makes a missing value compare unequal, so the entry is
                    // written on first run and rewritten only when the executable path has
                    // changed.
                    string currentValue = reg.GetValue("Misterio", "").ToString();
                    if (currentValue != AppDomain.CurrentDomain.BaseDirectory + "Misterio.exe")
                    {
                        reg.SetValue("Misterio", AppDomain.CurrentDomain.BaseDirectory + "Misterio.exe");
                    }
                    reg.Close();
                }
                catch { }
            }

            RegisterHotKeys();
            b_Lock.Tag = new string[] { "🔒", "🔓" };

            // Windows still hidden from an earlier session are put back into the selection, so the
            // show hotkey can restore them after a restart.
            foreach (var w in Program.CurrentHiddenWindows.ListWindows)
            {
                Program.SelectedWindows.Add(w.Key);
            }
            HiddenWindowsCounter();

            // Both z-order calls are queued so they run once the form is visible; TOPMOST followed
            // by TOP raises the panel above the other windows.
            BeginInvoke(new MethodInvoker(() => { NativeMethods.SetWindowPos(Handle,
                NativeMethods.hWndInsertAfter.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOMOVE | NativeMethods.uFlags.SWP_NOSIZE); }));
            BeginInvoke(new MethodInvoker(() =>
            { NativeMethods.SetWindowPos(Handle, NativeMethods.hWndInsertAfter.HWND_TOP, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOMOVE | NativeMethods.uFlags.SWP_NOSIZE); }));

            // StartPosition is Manual in the designer, so the saved position is applied here as
            // is.
            Left = Program.CurrentSettings.MisterioPosition.X; Top = Program.CurrentSettings.MisterioPosition.Y; Validate();
        }

        private void Form1_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            notifyIcon.Visible = false;
        }

        /// <summary>
        /// Minimizing is turned into a hide: the state goes back to Normal first so the panel is
        /// not still minimized the next time it is shown.
        /// </summary>
        private void Form1_Main_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
                HideShowMisterio();
            }
        }

        /// <summary>
        /// Toggles the panel and the companion forms whose toggles are checked. Settings is closed
        /// by unchecking its toggle rather than hidden, so it does not come back on show.
        /// </summary>
        private void HideShowMisterio()
        {
            if (Visible)
            {
                Visible = false;
                if (b_QuickLaunch.IsChecked)
                {
                    f2_quicklaunch.Visible = false;
                }
                if (b_CurrentWindows.IsChecked)
                {
                    f3_windows.Visible = false;
                }
                if (b_Settings.IsChecked)
                {
                    b_Settings.IsChecked = false;
                }
                if (b_Help.IsChecked)
                {
                    f6_help.Visible = false;
                }
                отобразитьToolStripMenuItem.Text = "Show menu";
            }
            else
            {
                Visible = true;
                if (b_QuickLaunch.IsChecked)
                {
                    f2_quicklaunch.Visible = true;
                }
                if (b_CurrentWindows.IsChecked)
                {
                    f3_windows.Visible = true;
                }
                if (b_Help.IsChecked)
                {
                    f6_help.Visible = true;
                }
                отобразитьToolStripMenuItem.Text = "Hide menu";
                // Queued so the z-order change runs after the window has become visible again.
                BeginInvoke(new MethodInvoker(() => { NativeMethods.SetWindowPos(Handle,
                    NativeMethods.hWndInsertAfter.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOMOVE | NativeMethods.uFlags.SWP_NOSIZE); }));
                BeginInvoke(new MethodInvoker(() =>
                { NativeMethods.SetWindowPos(Handle, NativeMethods.hWndInsertAfter.HWND_TOP, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOMOVE | NativeMethods.uFlags.SWP_NOSIZE); }));
            }
        }

        /// <summary>
        /// Repaints the panel and each companion form that is open; forms that are closed are null
        /// and skipped.
        /// </summary>
        internal void RefreshAll()
        {
            Refresh();
            if (f2_quicklaunch != null)
            {
                f2_quicklaunch.Refresh();
            }
            if (f3_windows != null)
            {
                f3_windows.Refresh();
            }
            if (f4_settings != null)
            {
                f4_settings.Refresh();
            }
            if (f5_hotkeys != null)
            {
                f5_hotkeys.Refresh();
            }
            if (f6_help != null)
            {
                f6_help.Refresh();
            }
        }       

        /// <summary>
        /// Primary monitor width minus the part taken by the taskbar, i.e. the usable width; for
        /// example 1920 − (1920 − 1860) = 1860 with a 60-pixel taskbar at the side.
        /// </summary>
        internal int GetDesktopRectX()
        {
            return SystemInformation.PrimaryMonitorSize.Width - (Screen.PrimaryScreen.Bounds.Width - Screen.PrimaryScreen.WorkingArea.Width);
        }
        /// <summary>
        /// Usable height of the primary monitor in the same way; for example 1080 − (1080 − 1040) =
        /// 1040 with a 40-pixel taskbar, which is the bottom limit for docking and dragging.
        /// </summary>
        internal int GetDesktopRectY()
        {
            return SystemInformation.PrimaryMonitorSize.Height - (Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height);
        }

        /// <summary>
        /// Docks a companion form under the panel with a left edge matching the panel's, moving it
        /// left when it would pass the usable width and putting it above the panel when there is no
        /// room below. Example: panel Top 900, Height 124, offset 1, form height 300, usable height
        /// 1040; 900 + 124 + 1 + 300 = 1325 exceeds 1040, so Y = 900 − 1 − 300 = 599.
        /// </summary>
        internal void SubFormMove(Form f)
        {
            if (f != null)
            {
                Point p = Location;
                if (Left + f.Width > GetDesktopRectX())
                {
                    p.X = GetDesktopRectX() - f.Width;
                }
                if (Top + Height + FormsOffset + f.Height <= GetDesktopRectY())
                {
                    p.Y = Top + Height + FormsOffset;
                }
                else
                {
                    p.Y = Top - FormsOffset - f.Height;
                }
                f.Location = p;
            }
        }

        /// <summary>
        /// Lays out the settings pair: settings goes to the right of the panel, or to its left when
        /// that would pass the usable width. Hotkeys goes below the panel, or above it when there
        /// is no room. Both forms must exist or nothing moves.
        /// </summary>
        private void SubFormMove()
        {
            if (f4_settings != null && f5_hotkeys != null)
            {
                Point p = Location;
                if (Left + Width + FormsOffset + f4_settings.Width <= GetDesktopRectX())
                {
                    p.X = Left + Width + FormsOffset;                   
                }
                else
                {
                    p.X = Left - FormsOffset - f4_settings.Width;                  
                }
                f4_settings.Location = p;

                p = Location;
                if (Left + f5_hotkeys.Width > GetDesktopRectX())
                {
                    // When the hotkeys form would overflow on the right, it takes the settings
                    // form's left edge instead of the panel's.
                    p.X = f4_settings.Left;
                }
                if (Top + Height + FormsOffset + f5_hotkeys.Height <= GetDesktopRectY())
                {
                    p.Y = Top + Height + FormsOffset;
                }
                else
                {
                    p.Y = Top - FormsOffset - f5_hotkeys.Height;
                }
                f5_hotkeys.Location = p;
            }
        }

        /// <summary>
        /// Starts a drag from the title label, but only while b_Lock is checked and only with the
        /// left button.
        /// </summary>
        private void b_Misterio_MouseDown(object sender, MouseEventArgs e)
        {
            if (b_Lock.IsChecked)
            {
                int xOffset = 0;
                int yOffset = 0;

                if (e.Button == MouseButtons.Left)
                {
                    // e is relative to the label, so subtracting the label's own location gives
                    // the offset from the form corner. Example: label at (36,0), click at (10,5)
                    // gives an offset of (−46,−5).
                    yOffset = -e.Y - ((Control)sender).Location.Y;
                    xOffset = -e.X - ((Control)sender).Location.X;

                    mouseOffset = new Point(xOffset, yOffset);
                    isMouseDown = true;
                }
            }
        }

        /// <summary>
        /// Moves the panel with the cursor, snaps it to the screen edges, then moves every open
        /// companion form after it.
        /// </summary>
        private void b_Misterio_MouseMove(object sender, MouseEventArgs e)
        {
            if (b_Lock.IsChecked)
            {
                if (isMouseDown)
                {
                    Point mousePos = MousePosition;
                    mousePos.Offset(mouseOffset.X, mouseOffset.Y);
                    // A position within 10 pixels of the left or top edge snaps to 0; e.g. X = 7
                    // becomes 0.
                    if (mousePos.X <= DistanceToMonitorBorder) { mousePos.X = 0; }
                    if (mousePos.Y <= DistanceToMonitorBorder) { mousePos.Y = 0; }
                    // The right edge uses the full monitor width while the bottom uses the usable
                    // height from GetDesktopRectY, so the panel can snap against a bottom taskbar.
                    if (mousePos.X >= SystemInformation.PrimaryMonitorSize.Width - Width - DistanceToMonitorBorder)
                    {
                        mousePos.X = SystemInformation.PrimaryMonitorSize.Width - Width;
                    }
                    if (mousePos.Y >= GetDesktopRectY() - Height - DistanceToMonitorBorder)
                    {
                        mousePos.Y = GetDesktopRectY() - Height;
                    }
                    Location = mousePos;
                    // Each call does nothing for a form that is not open; the parameterless
                    // overload handles the settings and hotkeys pair.
                    SubFormMove(f2_quicklaunch);
                    SubFormMove(f3_windows);
                    SubFormMove(f6_help);
                    SubFormMove();
                }
            }
        }

        /// <summary>
        /// Ends the drag and saves the final position, so Load puts the panel back there on the
        /// next start.
        /// </summary>
        private void b_Misterio_MouseUp(object sender, MouseEventArgs e)
        {
            if (b_Lock.IsChecked)
            {
                if (e.Button == MouseButtons.Left)
                {
                    isMouseDown = false;
                    Program.CurrentSettings.MisterioPosition = new Point(Left, Top);
                    Program.SaveSettings();
                }
            }
        }

        /// <summary>
        /// Releases every id recorded in Hotkeys; the dictionary is left as is, and RegisterHotKeys
        /// clears it.
        /// </summary>
        private void UnregisterHotKeys()
        {
            foreach (var k in Hotkeys)
            {
                NativeMethods.UnregisterHotKey((IntPtr)Handle, k.Value);
            }
        }

        /// <summary>
        /// Registers one global hotkey for each Keys field of Program.Settings that is not None,
        /// with ids numbered upward from 0xFFFF0 in field order. Example: Ctrl+Shift+H gives
        /// MOD_CONTROL | MOD_SHIFT (plus MOD_NOREPEAT when Program.Win7) and the key code H.
        /// </summary>
        private void RegisterHotKeys()
        {
            UnregisterHotKeys();
            // Unregistering first lets this run again, as when the settings panel closes, without
            // leaving old registrations behind.
            int counter = 0xFFFF0;
            Hotkeys.Clear();

            typeof(Program.Settings).GetFields();
            foreach (var f in typeof(Program.Settings).GetFields())
            {
                if (f.FieldType == typeof(Keys))
                {
                    Keys k = (Keys)f.GetValue(Program.CurrentSettings);
                    if (k != Keys.None)
                    {
                        NativeMethods.fsModifiers fsMod = 0;
                        if (Program.Win7)
                        {
                            fsMod = NativeMethods.fsModifiers.MOD_NOREPEAT;
                        }

                        // Keys stores Control, Shift and Alt as high flag bits on top of the key
                        // code; each bit found is turned into the matching RegisterHotKey
                        // modifier.
                        if (NativeMethods.HasFlag(k, Keys.Control))
                        {
                            fsMod = fsMod | NativeMethods.fsModifiers.MOD_CONTROL;
                        }
                        if (NativeMethods.HasFlag(k, Keys.Shift))
                        {
                            fsMod = fsMod | NativeMethods.fsModifiers.MOD_SHIFT;
                        }
                        if (NativeMethods.HasFlag(k, Keys.Alt))
                        {
                            fsMod = fsMod | NativeMethods.fsModifiers.MOD_ALT;
                        }
                        //remove ctrl/alt/shift
                        // A combination that another hotkey holds fails for every id, so it is left
                        // unregistered rather than tried again.
                        if (NativeMethods.RegisterHotKey((IntPtr)Handle, counter, fsMod, (uint)k & ~(uint)Keys.Alt & ~(uint)Keys.Control & ~(uint)Keys.Shift))
                        {
                            Hotkeys.Add(f.Name, counter);
                        }
                        // The counter moves on even when registration fails, so each field keeps
                        // the id given by its position among the fields that are set.
                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// The WParam of a hotkey message carries the registered id; this returns false when name
        /// was never registered successfully.
        /// </summary>
        private bool IsHotkey(IntPtr wParam, string name)
        {
            int id;
            return Hotkeys.TryGetValue(name, out id) && wParam == (IntPtr)id;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // 0x0312 is WM_HOTKEY. Each action is wrapped in its own empty catch so a failure
            // never leaves the window procedure, and base.WndProc still handles every message.
            if (m.Msg == 0x0312)
            {
                if (IsHotkey(m.WParam, "HideShowMisterio"))
                {
                    try { HideShowMisterio(); } catch { }
                }
                if (IsHotkey(m.WParam, "HideWindow"))
                {
                    try { HideWindow(); } catch { }
                }
                if (IsHotkey(m.WParam, "ShowWindow"))
                {
                    try { ShowWindow(); } catch { }
                }
                if (IsHotkey(m.WParam, "KillWindow"))
                {
                    try { KillWindow(); } catch { }
                }
                if (IsHotkey(m.WParam, "HideActiveWindow"))
                {
                    try { HideActiveWindow(); } catch { }
                }
                if (IsHotkey(m.WParam, "ShowActiveWindow"))
                {
                    try { ShowActiveWindow(); } catch { }
                }
                if (IsHotkey(m.WParam, "KillActiveWindow"))
                {
                    try { KillActiveWindow(); } catch { }
                }
                if (IsHotkey(m.WParam, "MuteActiveWindow"))
                {
                    try { MuteUnmuteActiveWindow(); } catch { }
                }                
            }
            base.WndProc(ref m);
        }

        private void b_Minimize_Click(object sender, EventArgs e)
        {
            HideShowMisterio();
        }

        private void b_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opening creates the form off screen at −5000, shows it so it has a handle and its final
        /// size, fills it, then docks it, so it never appears at a default position. Closing
        /// disposes it and sets the field back to null.
        /// </summary>
        private void b_QuickLaunch_CheckedChanged(object sender, EventArgs e)
        {
            if (b_QuickLaunch.IsChecked)
            {
                f2_quicklaunch = new F2_QuickLaunch();
                f2_quicklaunch.Location = new Point(-5000, -5000);
                f2_quicklaunch.Show();
                f2_quicklaunch.RefreshList();
                SubFormMove(f2_quicklaunch);
                NativeMethods.SetWindowLong(f2_quicklaunch.Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(f2_quicklaunch.Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));
            }
            else
            {
                f2_quicklaunch.Dispose();
                f2_quicklaunch = null;
            }
        }

        private void b_CurrentWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (b_CurrentWindows.IsChecked)
            {
                f3_windows = new F3_Windows();
                f3_windows.Location = new Point(-5000, -5000);
                f3_windows.Show();
                f3_windows.RefreshList();
                SubFormMove(f3_windows);
                NativeMethods.SetWindowLong(f3_windows.Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(f3_windows.Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));

            }
            else
            {
                f3_windows.Dispose();
                f3_windows = null;
            }
        }

        /// <summary>
        /// Hotkeys stay unregistered while settings are open. Closing registers them again from the
        /// current settings so edits take effect, and repeats the warning when no hide/show hotkey
        /// is set.
        /// </summary>
        private void b_Settings_CheckedChanged(object sender, EventArgs e)
        {
            if (b_Settings.IsChecked)
            {
                UnregisterHotKeys();
                f4_settings = new F4_Settings();
                f4_settings.Location = new Point(-5000, -5000);
                f4_settings.Show();
                NativeMethods.SetWindowLong(f4_settings.Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(f4_settings.Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));
                
                f5_hotkeys = new F5_Hotkeys();
                f5_hotkeys.Location = new Point(-5000, -5000);
                f5_hotkeys.Show();
                NativeMethods.SetWindowLong(f5_hotkeys.Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(f5_hotkeys.Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));

                // Docking runs only after both forms exist, because the parameterless SubFormMove
                // needs both to be non-null.
                SubFormMove();
                f4_settings.Invalidate();
                f5_hotkeys.Invalidate();
            }
            else
            {
                RegisterHotKeys();
                f4_settings.Dispose();
                f4_settings = null;
                f5_hotkeys.Dispose();
                f5_hotkeys = null;
                if (Program.CurrentSettings.HideShowMisterio == Keys.None)
                {
                    MessageBox.Show(this, "Misterio hide/show hotkey is not selected.\r\nIcon in notification area can't be disabled.",
                        "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void b_Help_CheckedChanged(object sender, EventArgs e)
        {
            if (b_Help.IsChecked)
            {
                f6_help = new F6_Help();
                f6_help.Location = new Point(-5000, -5000);
                f6_help.Show();
                SubFormMove(f6_help);
                NativeMethods.SetWindowLong(f6_help.Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(f6_help.Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));
                f6_help.Invalidate();
            }
            else
            {
                f6_help.Dispose();
                f6_help = null;
            }
        }

        private void b_HiddenWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (b_HiddenWindows.IsChecked)
            {
                f7_hiddenwindows = new F7_HiddenWindows();
                f7_hiddenwindows.Location = new Point(-5000, -5000);
                f7_hiddenwindows.Show();
                f7_hiddenwindows.RefreshList();
                SubFormMove(f7_hiddenwindows);
                NativeMethods.SetWindowLong(f7_hiddenwindows.Handle, NativeMethods.GWL_EXSTYLE,
                (NativeMethods.GetWindowLong(f7_hiddenwindows.Handle, NativeMethods.GWL_EXSTYLE) | NativeMethods.WS_EX_TOOLWINDOW));

            }
            else
            {
                f7_hiddenwindows.Dispose();
                f7_hiddenwindows = null;
            }
        }

        /// <summary>
        /// The event arguments are cast to MouseEventArgs so that only a left double-click toggles
        /// the panel, through the same menu item the tray menu uses.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Left)
            {

                отобразитьToolStripMenuItem.PerformClick();
            }
        }

        private void отобразитьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HideShowMisterio();
        }

        /// <summary>
        /// Hiding the tray icon before closing keeps it from staying in the notification area after
        /// exit.
        /// </summary>
        private void выходToolStripMenuItem_Click(object sender, EventArgs e)
        {
            notifyIcon.Visible = false;
            Close();
        }

        /// <summary>
        /// Hides every selected window and records its placement in ListWindows so ShowWindow can
        /// restore it. The selection is copied with ToList so the loop is not affected by changes
        /// to the set. A handle that fails is skipped by its catch, and the others are still
        /// processed.
        /// </summary>
        private void HideWindow()
        {
            if (Program.SelectedWindows.Count > 0)
            {
                foreach (int hWnd in Program.SelectedWindows.ToList())
                {
                    try
                    {
                        int processID = 0;
                        NativeMethods.GetWindowThreadProcessId((IntPtr)hWnd, out processID);
                        NativeMethods.WINDOWPLACEMENT placement = new NativeMethods.WINDOWPLACEMENT();
                        NativeMethods.GetWindowPlacement((IntPtr)hWnd, ref placement);

                        if (Program.CurrentSettings.Mute)
                        {
                            if (Program.Win7)
                            {
                                // On Program.Win7 the window's earlier per-application mute state
                                // is stored in the placement, so showing it can restore that state
                                // instead of unmuting outright.
                                placement.IsMuted = VolumeMixer.GetApplicationMute(processID);
                                try
                                {
                                    VolumeMixer.SetApplicationMute(processID, true);
                                }
                                catch
                                {
                                    // If muting by process id throws, every process with the same
                                    // name is muted one by one, each failure ignored.
                                    foreach (var p in Process.GetProcessesByName(Process.GetProcessById(processID).ProcessName))
                                    {
                                        try
                                        {
                                            VolumeMixer.SetApplicationMute(p.Id, true);
                                        }
                                        catch { }
                                    }
                                }
                            }
                            else
                            {
                                // The other path mutes the whole system through VolumeMixerXP;
                                // ShowWindow and ShowActiveWindow undo this only after both hidden
                                // collections are empty.
                                VolumeMixerXP.SetMute(true);
                            }
                        }

                        // Sending the window to the bottom without activating it and then hiding
                        // it records it last in the z-order, so showing it later can raise it
                        // explicitly.
                        NativeMethods.SetWindowPos((IntPtr)hWnd, NativeMethods.hWndInsertAfter.HWND_BOTTOM, 0, 0, 0, 0,
                            NativeMethods.uFlags.SWP_NOACTIVATE | NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);                        

                        NativeMethods.ShowWindow((IntPtr)hWnd, NativeMethods.WindowShowStyle.Hide);

                        // Add throws for a handle that is already recorded; the catch then leaves
                        // the earlier placement in place.
                        Program.CurrentHiddenWindows.ListWindows.Add(hWnd, placement);
                    }
                    catch { }
                }
                Program.SaveHiddenWindows();
                HiddenWindowsCounter();
            }
        }

        /// <summary>
        /// Restores each selected window: its saved placement when one exists, visibility, a raise
        /// to the front, removal from ListWindows, focus and its earlier mute state.
        /// </summary>
        private void ShowWindow()
        {
            if (Program.SelectedWindows.Count > 0)
            {
                foreach (int hWnd in Program.SelectedWindows.ToList())
                {
                    try
                    {
                        NativeMethods.WINDOWPLACEMENT placement = new NativeMethods.WINDOWPLACEMENT();
                        try
                        {
                            // The indexer throws for a handle that was not hidden; the catch then
                            // leaves the default placement, whose IsMuted is null, so no mute
                            // state is restored.
                            placement = Program.CurrentHiddenWindows.ListWindows[hWnd];
                            NativeMethods.SetWindowPlacement((IntPtr)hWnd, ref placement);
                        }
                        catch { }

                        NativeMethods.ShowWindow((IntPtr)hWnd, NativeMethods.WindowShowStyle.Show);
                        // Making the window TOPMOST and then NOTOPMOST raises it above other
                        // windows without leaving it permanently on top.
                        NativeMethods.SetWindowPos((IntPtr)hWnd, NativeMethods.hWndInsertAfter.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);
                        NativeMethods.SetWindowPos((IntPtr)hWnd, NativeMethods.hWndInsertAfter.HWND_NOTOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);

                        try
                        {
                            Program.CurrentHiddenWindows.ListWindows.Remove(hWnd);
                        }
                        catch { }

                        // The UI thread blocks 300 ms for each window before giving it focus.
                        Thread.Sleep(300);                        
                        NativeMethods.SetForegroundWindow((IntPtr)hWnd);

                        if (Program.CurrentSettings.Mute)
                        {
                            if (Program.Win7)
                            {
                                int processID = 0;
                                NativeMethods.GetWindowThreadProcessId((IntPtr)hWnd, out processID);
                                if (placement.IsMuted != null)
                                {
                                    try
                                    {
                                        VolumeMixer.SetApplicationMute(processID, (bool)placement.IsMuted);
                                    }
                                    catch
                                    {
                                        foreach (var p in Process.GetProcessesByName(Process.GetProcessById(processID).ProcessName))
                                        {
                                            try
                                            {
                                                VolumeMixer.SetApplicationMute(p.Id, (bool)placement.IsMuted);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
                Program.SaveHiddenWindows();
                HiddenWindowsCounter();
                // Only on the non-Win7 path, and only once ListWindows and StackWindows are both
                // empty, is the system mute lifted.
                if (Program.CurrentSettings.Mute && !Program.Win7)
                {
                    if (Program.CurrentHiddenWindows.ListWindows.Count + Program.CurrentHiddenWindows.StackWindows.Count == 0)
                    {
                        VolumeMixerXP.SetMute(false);
                    }
                }
            }
        }

        /// <summary>
        /// Kills the process that owns each selected window, except a process whose id matches the
        /// first process named explorer, and removes the handle from the selection and from
        /// ListWindows.
        /// </summary>
        private void KillWindow()
        {
            foreach (int hWnd in Program.SelectedWindows.ToList())
            {
                try
                {
                    int processID = 0;
                    NativeMethods.GetWindowThreadProcessId((IntPtr)hWnd, out processID);
                    // When no explorer process exists, indexing [0] throws and the catch skips
                    // that handle, leaving it in both collections.
                    if (processID != Process.GetProcessesByName("explorer")[0].Id)
                    {
                        Process.GetProcessById(processID).Kill();
                    }                    
                    Program.SelectedWindows.Remove(hWnd);
                    Program.CurrentHiddenWindows.ListWindows.Remove(hWnd);
                }
                catch { }
            }
            Program.SaveHiddenWindows();
            HiddenWindowsCounter();
        }

        /// <summary>
        /// Hides the foreground window the same way HideWindow does, but records it in
        /// StackWindows. Windows of this process are ignored, so the panel cannot hide itself.
        /// </summary>
        private void HideActiveWindow()
        {
            try
            {
                // The foreground window is taken once: after hiding, another window comes to the
                // front.
                IntPtr hWnd = NativeMethods.GetForegroundWindow();
                int processID = 0;
                NativeMethods.GetWindowThreadProcessId(hWnd, out processID);
                if (processID == Process.GetCurrentProcess().Id)
                {
                    return;
                }

                NativeMethods.WINDOWPLACEMENT placement = new NativeMethods.WINDOWPLACEMENT();
                NativeMethods.GetWindowPlacement(hWnd, ref placement);

                if (Program.CurrentSettings.Mute)
                {
                    if (Program.Win7)
                    {
                        placement.IsMuted = VolumeMixer.GetApplicationMute(processID);
                        try
                        {
                            VolumeMixer.SetApplicationMute(processID, true);
                        }
                        catch
                        {
                            foreach (var p in Process.GetProcessesByName(Process.GetProcessById(processID).ProcessName))
                            {
                                try
                                {
                                    VolumeMixer.SetApplicationMute(p.Id, true);
                                }
                                catch { }
                            }
                        }
                    }
                    else
                    {
                        VolumeMixerXP.SetMute(true);
                    }
                }

                NativeMethods.SetWindowPos(hWnd, NativeMethods.hWndInsertAfter.HWND_BOTTOM, 0, 0, 0, 0,
                            NativeMethods.uFlags.SWP_NOACTIVATE | NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);

                NativeMethods.ShowWindow(hWnd, NativeMethods.WindowShowStyle.Hide);

                // The key is the handle as an int; Add throws for a handle already present and the
                // catch skips it, though the collections are still saved below.
                Program.CurrentHiddenWindows.StackWindows.Add(hWnd.ToInt32(), placement);
            }
            catch { }
            Program.SaveHiddenWindows();
            HiddenWindowsCounter();
        }

        /// <summary>
        /// Restores the window taken from StackWindows with Last(), the entry the collection
        /// enumerates last. An empty collection makes Last() throw, and the catch skips the
        /// restore, but saving and the counter still run.
        /// </summary>
        private void ShowActiveWindow()
        {
            try
            {
                var lastWin = Program.CurrentHiddenWindows.StackWindows.Last();
                var placement = lastWin.Value;
                NativeMethods.SetWindowPlacement((IntPtr)lastWin.Key, ref placement);

                NativeMethods.ShowWindow((IntPtr)lastWin.Key, NativeMethods.WindowShowStyle.Show);
                NativeMethods.SetWindowPos((IntPtr)lastWin.Key, NativeMethods.hWndInsertAfter.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);
                NativeMethods.SetWindowPos((IntPtr)lastWin.Key, NativeMethods.hWndInsertAfter.HWND_NOTOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);
                // The entry is removed only after placement, showing and raising have succeeded;
                // an earlier failure leaves it in StackWindows.
                Program.CurrentHiddenWindows.StackWindows.Remove(lastWin.Key);

                Thread.Sleep(300);                
                NativeMethods.SetForegroundWindow((IntPtr)lastWin.Key);

                if (Program.CurrentSettings.Mute)
                {
                    if (Program.Win7)
                    {
                        int processID = 0;
                        NativeMethods.GetWindowThreadProcessId((IntPtr)lastWin.Key, out processID);
                        if (placement.IsMuted != null)
                        {
                            try
                            {
                                VolumeMixer.SetApplicationMute(processID, (bool)placement.IsMuted);
                            }
                            catch
                            {
                                foreach (var p in Process.GetProcessesByName(Process.GetProcessById(processID).ProcessName))
                                {
                                    try
                                    {
                                        VolumeMixer.SetApplicationMute(p.Id, (bool)placement.IsMuted);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            Program.SaveHiddenWindows();
            HiddenWindowsCounter();
            if (Program.CurrentSettings.Mute && !Program.Win7)
            {
                if (Program.CurrentHiddenWindows.ListWindows.Count + Program.CurrentHiddenWindows.StackWindows.Count == 0)
                {
                    VolumeMixerXP.SetMute(false);
                }
            }
        }

        /// <summary>
        /// Kills the process that owns the foreground window, sparing the first explorer process;
        /// every failure, including a missing explorer, is ignored.
        /// </summary>
        private void KillActiveWindow()
        {
            try
            {
                int processID = 0;
                NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), out processID);
                if (processID != Process.GetProcessesByName("explorer")[0].Id)
                {
                    Process.GetProcessById(processID).Kill();
                }
                   
            }
            catch { }
        }

        /// <summary>
        /// Flips the per-application mute of the foreground window's process; it does nothing
        /// unless Program.Win7 is set.
        /// </summary>
        private void MuteUnmuteActiveWindow()
        {
            if (Program.Win7)
            {
                int processID = 0;
                NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), out processID);
                try
                {
                    // If reading or setting the state throws, each process with the same name is
                    // flipped on its own, so related processes can end up in different states.
                    VolumeMixer.SetApplicationMute(processID, !(bool)VolumeMixer.GetApplicationMute(processID));
                }
                catch
                {
                    foreach (var p in Process.GetProcessesByName(Process.GetProcessById(processID).ProcessName))
                    {
                        try
                        {
                            VolumeMixer.SetApplicationMute(p.Id, !(bool)VolumeMixer.GetApplicationMute(p.Id));
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the combined size of ListWindows and StackWindows on the hidden-windows button,
        /// e.g. 1 gives "1 hidden window" and 0 gives "0 hidden windows", then reloads the open
        /// window lists so they match.
        /// </summary>
        public void HiddenWindowsCounter()
        {
            int hiddenWindowsCount = Program.CurrentHiddenWindows.ListWindows.Count + Program.CurrentHiddenWindows.StackWindows.Count;
            if (hiddenWindowsCount == 1)
            {
                b_HiddenWindows.Text = "1 hidden window";
            }
            else
            {
                b_HiddenWindows.Text = hiddenWindowsCount.ToString() + " hidden windows";
            }
            if (f3_windows != null)
            {
                f3_windows.RefreshList();
            }
            if (f7_hiddenwindows != null)
            {
                f7_hiddenwindows.RefreshList();
            }
        }

        /// <summary>
        /// Program.DrawBorders paints first, before the base painting and the Paint handlers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Program.DrawBorders(this, e);
            base.OnPaint(e);         
        }

        /// <summary>
        /// Disposes the designer container, which owns the tray icon and its context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 130×124 borderless panel: minimum and maximum size lock it to that
        /// size, it is topmost and not in the taskbar, and Manual start position lets Load apply
        /// the saved location. The l_Main label is wired to the drag handlers, and the "99 hidden
        /// windows" text is replaced by HiddenWindowsCounter during Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F1_Main));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.отобразитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.выходToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.l_Main = new System.Windows.Forms.Label();
            this.b_Lock = new Misterio.ImageButton();
            this.b_Help = new Misterio.ImageButton();
            this.b_Close = new Misterio.ImageButton();
            this.b_Minimize = new Misterio.ImageButton();
            this.b_Settings = new Misterio.ImageButton();
            this.b_QuickLaunch = new Misterio.ImageButton();
            this.b_HiddenWindows = new Misterio.ImageButton();
            this.b_CurrentWindows = new Misterio.ImageButton();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipText = "Misterio";
            this.notifyIcon.BalloonTipTitle = "Misterio";
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Misterio";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.отобразитьToolStripMenuItem,
            this.выходToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(138, 48);
            // 
            // отобразитьToolStripMenuItem
            // 
            this.отобразитьToolStripMenuItem.Name = "отобразитьToolStripMenuItem";
            this.отобразитьToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.отобразитьToolStripMenuItem.Text = "Show menu";
            this.отобразитьToolStripMenuItem.Click += new System.EventHandler(this.отобразитьToolStripMenuItem_Click);
            // 
            // выходToolStripMenuItem
            // 
            this.выходToolStripMenuItem.Name = "выходToolStripMenuItem";
            this.выходToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.выходToolStripMenuItem.Text = "Exit";
            this.выходToolStripMenuItem.Click += new System.EventHandler(this.выходToolStripMenuItem_Click);
            // 
            // l_Main
            // 
            this.l_Main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.l_Main.BackColor = System.Drawing.Color.Transparent;
            this.l_Main.ForeColor = System.Drawing.Color.White;
            this.l_Main.Location = new System.Drawing.Point(36, 0);
            this.l_Main.Margin = new System.Windows.Forms.Padding(0);
            this.l_Main.Name = "l_Main";
            this.l_Main.Size = new System.Drawing.Size(58, 22);
            this.l_Main.TabIndex = 78;
            this.l_Main.Text = "Misterio";
            this.l_Main.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.l_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.b_Misterio_MouseDown);
            this.l_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.b_Misterio_MouseMove);
            this.l_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.b_Misterio_MouseUp);
            // 
            // b_Lock
            // 
            this.b_Lock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_Lock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_Lock.Button_RadioButton_CheckBox_Label = 2;
            this.b_Lock.ForeColor = System.Drawing.Color.White;
            this.b_Lock.IsEnabled = true;
            this.b_Lock.Location = new System.Drawing.Point(4, 4);
            this.b_Lock.Margin = new System.Windows.Forms.Padding(0);
            this.b_Lock.Name = "b_Lock";
            this.b_Lock.Size = new System.Drawing.Size(14, 14);
            this.b_Lock.TabIndex = 77;
            this.b_Lock.Tag = "";
            this.b_Lock.Text = "🔒";
            this.b_Lock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Lock.UseCompatibleTextRendering = true;
            // 
            // b_Help
            // 
            this.b_Help.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_Help.Button_RadioButton_CheckBox_Label = 1;
            this.b_Help.ForeColor = System.Drawing.Color.White;
            this.b_Help.IsEnabled = true;
            this.b_Help.Location = new System.Drawing.Point(22, 4);
            this.b_Help.Margin = new System.Windows.Forms.Padding(0);
            this.b_Help.Name = "b_Help";
            this.b_Help.Size = new System.Drawing.Size(14, 14);
            this.b_Help.TabIndex = 76;
            this.b_Help.Text = "?";
            this.b_Help.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.b_Help.CheckedChanged += new System.EventHandler(this.b_Help_CheckedChanged);
            // 
            // b_Close
            // 
            this.b_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_Close.ForeColor = System.Drawing.Color.White;
            this.b_Close.IsEnabled = true;
            this.b_Close.Location = new System.Drawing.Point(112, 4);
            this.b_Close.Margin = new System.Windows.Forms.Padding(0);
            this.b_Close.Name = "b_Close";
            this.b_Close.Size = new System.Drawing.Size(14, 14);
            this.b_Close.TabIndex = 72;
            this.b_Close.Text = "🗙";
            this.b_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Close.UseCompatibleTextRendering = true;
            this.b_Close.Click += new System.EventHandler(this.b_Close_Click);
            // 
            // b_Minimize
            // 
            this.b_Minimize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Minimize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_Minimize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_Minimize.ForeColor = System.Drawing.Color.White;
            this.b_Minimize.IsEnabled = true;
            this.b_Minimize.Location = new System.Drawing.Point(94, 4);
            this.b_Minimize.Margin = new System.Windows.Forms.Padding(0);
            this.b_Minimize.Name = "b_Minimize";
            this.b_Minimize.Size = new System.Drawing.Size(14, 14);
            this.b_Minimize.TabIndex = 71;
            this.b_Minimize.Text = "🗕";
            this.b_Minimize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Minimize.UseCompatibleTextRendering = true;
            this.b_Minimize.Click += new System.EventHandler(this.b_Minimize_Click);
            // 
            // b_Settings
            // 
            this.b_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b_Settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_Settings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_Settings.Button_RadioButton_CheckBox_Label = 1;
            this.b_Settings.ForeColor = System.Drawing.Color.White;
            this.b_Settings.IsEnabled = true;
            this.b_Settings.Location = new System.Drawing.Point(7, 97);
            this.b_Settings.Margin = new System.Windows.Forms.Padding(0);
            this.b_Settings.Name = "b_Settings";
            this.b_Settings.Size = new System.Drawing.Size(116, 20);
            this.b_Settings.TabIndex = 75;
            this.b_Settings.Text = "Settings";
            this.b_Settings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Settings.CheckedChanged += new System.EventHandler(this.b_Settings_CheckedChanged);
            // 
            // b_QuickLaunch
            // 
            this.b_QuickLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b_QuickLaunch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_QuickLaunch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_QuickLaunch.Button_RadioButton_CheckBox_Label = 1;
            this.b_QuickLaunch.ForeColor = System.Drawing.Color.White;
            this.b_QuickLaunch.IsEnabled = true;
            this.b_QuickLaunch.Location = new System.Drawing.Point(7, 73);
            this.b_QuickLaunch.Margin = new System.Windows.Forms.Padding(0);
            this.b_QuickLaunch.Name = "b_QuickLaunch";
            this.b_QuickLaunch.Size = new System.Drawing.Size(116, 20);
            this.b_QuickLaunch.TabIndex = 73;
            this.b_QuickLaunch.Text = "Quick launch";
            this.b_QuickLaunch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_QuickLaunch.CheckedChanged += new System.EventHandler(this.b_QuickLaunch_CheckedChanged);
            // 
            // b_HiddenWindows
            // 
            this.b_HiddenWindows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b_HiddenWindows.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_HiddenWindows.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_HiddenWindows.Button_RadioButton_CheckBox_Label = 1;
            this.b_HiddenWindows.ForeColor = System.Drawing.Color.White;
            this.b_HiddenWindows.IsEnabled = true;
            this.b_HiddenWindows.Location = new System.Drawing.Point(7, 25);
            this.b_HiddenWindows.Margin = new System.Windows.Forms.Padding(0);
            this.b_HiddenWindows.Name = "b_HiddenWindows";
            this.b_HiddenWindows.Size = new System.Drawing.Size(116, 20);
            this.b_HiddenWindows.TabIndex = 0;
            this.b_HiddenWindows.Text = "99 hidden windows";
            this.b_HiddenWindows.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_HiddenWindows.CheckedChanged += new System.EventHandler(this.b_HiddenWindows_CheckedChanged);
            // 
            // b_CurrentWindows
            // 
            this.b_CurrentWindows.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.b_CurrentWindows.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.b_CurrentWindows.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_CurrentWindows.Button_RadioButton_CheckBox_Label = 1;
            this.b_CurrentWindows.ForeColor = System.Drawing.Color.White;
            this.b_CurrentWindows.IsEnabled = true;
            this.b_CurrentWindows.Location = new System.Drawing.Point(7, 49);
            this.b_CurrentWindows.Margin = new System.Windows.Forms.Padding(0);
            this.b_CurrentWindows.Name = "b_CurrentWindows";
            this.b_CurrentWindows.Size = new System.Drawing.Size(116, 20);
            this.b_CurrentWindows.TabIndex = 74;
            this.b_CurrentWindows.Text = "Windows list";
            this.b_CurrentWindows.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_CurrentWindows.CheckedChanged += new System.EventHandler(this.b_CurrentWindows_CheckedChanged);
            // 
            // F1_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(130, 124);
            this.Controls.Add(this.b_Lock);
            this.Controls.Add(this.b_Help);
            this.Controls.Add(this.b_Close);
            this.Controls.Add(this.b_Minimize);
            this.Controls.Add(this.b_Settings);
            this.Controls.Add(this.b_QuickLaunch);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.b_HiddenWindows);
            this.Controls.Add(this.b_CurrentWindows);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 7.5F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(130, 124);
            this.MinimumSize = new System.Drawing.Size(130, 124);
            this.Name = "F1_Main";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.GhostWhite;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_Main_FormClosing);
            this.Load += new System.EventHandler(this.F1_Main_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_Main_SizeChanged);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
    }
}
