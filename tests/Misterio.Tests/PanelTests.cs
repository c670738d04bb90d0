using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Misterio.Tests
{
    /// <summary>
    /// Start, hide and show, move and exit of the panel.
    /// </summary>
    public class PanelTests : Desktop
    {
        [Fact]
        public void Start_builds_the_panel_from_saved_settings_and_hidden_windows()
        {
            Program.CurrentSettings = Hotkeys();
            Program.CurrentSettings.MisterioPosition = new Point(300, 200);
            Program.CurrentSettings.AutorunOnStartup = true;
            Program.SaveSettings();
            Program.CurrentHiddenWindows.ListWindows.Add(0x123, new NativeMethods.WINDOWPLACEMENT { IsMuted = true });
            Program.SaveHiddenWindows();
            Program.CurrentSettings = new Program.Settings();
            Program.CurrentHiddenWindows = new Program.HiddenWindows();

            string counter = null;
            Point location = Point.Empty;
            RunProgram(() =>
            {
                counter = Program.F1.b_HiddenWindows.Text;
                location = Program.F1.Location;
            });

            Assert.Equal("1 hidden window", counter);
            Assert.Equal(new Point(300, 200), location);
            Assert.Equal(Keys.Control | Keys.Shift | Keys.F1, Program.CurrentSettings.HideShowMisterio);
            RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "Misterio.exe", run.GetValue("Misterio"));
            run.DeleteValue("Misterio");
            // Windows hidden in an earlier run are picked again, with their stored mute state.
            Assert.Contains(0x123, Program.SelectedWindows);
            Assert.True(Program.CurrentHiddenWindows.ListWindows[0x123].IsMuted);
        }

        [Fact]
        public void Minimize_tray_menu_and_hotkey_hide_and_show_the_panel_with_its_open_panels()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            // With a hide/show hotkey set, the panel starts hidden.
            Assert.False(f1.Visible);
            Press("HideShowMisterio");
            Assert.True(f1.Visible);
            f1.b_Help.IsChecked = true;
            Form help = Field<F6_Help>(f1, "f6_help");
            Assert.True(help.Visible);

            Click(f1.b_Minimize);
            Assert.False(f1.Visible);
            Assert.False(help.Visible);
            Assert.Equal("Show menu", f1.notifyIcon.ContextMenuStrip.Items[0].Text);

            f1.notifyIcon.ContextMenuStrip.Items[0].PerformClick();
            Pump();
            Assert.True(f1.Visible);
            Assert.True(help.Visible);
            Assert.Equal("Hide menu", f1.notifyIcon.ContextMenuStrip.Items[0].Text);

            // Without a hide/show hotkey the tray icon, turned off or not, is the way back. The
            // warning is closed as soon as it shows.
            f1.Close();
            Timer ok = new Timer { Interval = 100, Enabled = true };
            ok.Tick += (s, e) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Warning!")?.Close();
            f1 = StartPanel(new Program.Settings { NotifyIcon = false });
            ok.Dispose();
            Click(f1.b_Minimize);
            Assert.False(f1.Visible);
            Assert.True(f1.notifyIcon.Visible);
        }

        [Fact]
        public void An_unlocked_panel_is_dragged_by_its_title_snaps_to_the_edge_and_keeps_its_place()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            Press("HideShowMisterio");
            Click(Field<ImageButton>(f1, "b_Lock"));
            Assert.Equal("\U0001F513", f1.b_Lock.Text);

            // The title is grabbed 10 px right of its left end and let go 5 px from the screen's.
            Xdotool("mousemove " + (f1.Left + 46) + " " + (f1.Top + 5) + " mousedown 1");
            Xdotool("mousemove 300 400 sleep 0.1 mousemove 51 400 sleep 0.1 mouseup 1");
            Assert.Equal(new Point(0, 395), f1.Location);
            Assert.Equal(new Point(0, 395), Program.CurrentSettings.MisterioPosition);
            Assert.Contains("<X>0</X>", System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml")));
        }

        [Fact]
        public void The_close_button_and_the_tray_menus_Exit_end_the_program()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            Click(f1.b_Close);
            Assert.True(f1.IsDisposed);

            f1 = StartPanel(Hotkeys());
            Assert.True(f1.notifyIcon.Visible);
            f1.notifyIcon.ContextMenuStrip.Items[1].PerformClick();
            Pump();
            Assert.True(f1.IsDisposed);
            Assert.False(f1.notifyIcon.Visible);
        }
    }
}
