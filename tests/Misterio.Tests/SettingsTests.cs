using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Misterio.Tests
{
    /// <summary>
    /// The settings panel and the hotkeys panel it opens with.
    /// </summary>
    public class SettingsTests : Desktop
    {
        private static F5_Hotkeys OpenSettings(F1_Main f1)
        {
            f1.b_Settings.IsChecked = true;
            Pump();
            return Field<F5_Hotkeys>(f1, "f5_hotkeys");
        }

        /// <summary>
        /// Holds the modifiers, taps the key and lets go, as a person does, into the panel.
        /// </summary>
        private static void Type(Form over, string modifiers, string key, bool modifiersLetGoFirst = false)
        {
            Xdotool("mousemove " + (over.Left + 300) + " " + (over.Top + 5));
            NativeMethods.SetForegroundWindow(over.Handle);
            string up = modifiersLetGoFirst ? "keyup " + modifiers + " sleep 0.2 keyup " + key : "keyup " + key + " sleep 0.2 keyup " + modifiers;
            Xdotool("keydown " + modifiers + " keydown " + key + " sleep 0.1 " + up);
        }

        [Fact]
        public void Settings_open_beside_the_panel_and_each_toggle_is_saved_at_once()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            Press("HideShowMisterio");
            F5_Hotkeys f5 = OpenSettings(f1);
            F4_Settings f4 = Field<F4_Settings>(f1, "f4_settings");
            Assert.Equal(new Point(f1.Right + 1, f1.Top), f4.Location);
            Assert.Equal(new Point(f1.Left, f1.Bottom + 1), f5.Location);
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");

            Click(Field<ImageButton>(f4, "b_Mute"));
            Assert.True(Program.CurrentSettings.Mute);
            Assert.Contains("<Mute>true</Mute>", File.ReadAllText(file));

            Click(Field<ImageButton>(f4, "b_NotifyIcon"));
            Assert.False(f1.notifyIcon.Visible);
            Assert.Contains("<NotifyIcon>false</NotifyIcon>", File.ReadAllText(file));

            ImageButton autorun = Field<ImageButton>(f4, "b_AutorunOnStartup");
            Click(autorun);
            RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "Misterio.exe", run.GetValue("Misterio"));
            Click(autorun);
            Assert.Null(run.GetValue("Misterio"));
            Assert.Contains("<AutorunOnStartup>false</AutorunOnStartup>", File.ReadAllText(file));
        }

        [Fact]
        public void Hotkeys_panel_assigns_a_combination_refuses_a_duplicate_and_clears()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            F5_Hotkeys f5 = OpenSettings(f1);
            RichTextBox hideWindow = Field<RichTextBox>(f5, "tb_HideWindow");

            Click(Field<ImageButton>(f5, "l_HideWindow"));
            Type(f5, "ctrl+shift", "h");
            Assert.Equal(Keys.Control | Keys.Shift | Keys.H, Program.CurrentSettings.HideWindow);
            Assert.Equal("Ctrl + Shift + H", hideWindow.Text);
            Assert.False(Field<ImageButton>(f5, "l_HideWindow").IsChecked);
            // Modifiers let go before the key stay in the combination.
            Click(Field<ImageButton>(f5, "l_KillWindow"));
            Type(f5, "ctrl+shift", "k", true);
            Assert.Equal(Keys.Control | Keys.Shift | Keys.K, Program.CurrentSettings.KillWindow);

            // Another hotkey's combination flashes that one's box red and is refused.
            Keys showWindow = Program.CurrentSettings.ShowWindow;
            bool flashed = false;
            hideWindow.BackColorChanged += (s, e) => flashed |= hideWindow.BackColor == Color.Red;
            Click(Field<ImageButton>(f5, "l_ShowWindow"));
            Type(f5, "ctrl+shift", "h");
            Assert.True(flashed);
            Assert.Equal(showWindow, Program.CurrentSettings.ShowWindow);
            Assert.True(WaitFor(() => hideWindow.BackColor != Color.Red, 1000));

            Click(Field<ImageButton>(f5, "b_ClearHotkey"));
            Assert.Equal(Keys.None, Program.CurrentSettings.ShowWindow);
            Assert.Equal("", Field<RichTextBox>(f5, "tb_ShowWindow").Text);
        }

        [Fact]
        public void Closing_settings_registers_the_hotkeys_set_in_them()
        {
            Process pa;
            int a = StartWindow(out pa);
            Program.Settings settings = Hotkeys();
            settings.HideActiveWindow = Keys.None;
            F1_Main f1 = StartPanel(settings);
            F5_Hotkeys f5 = OpenSettings(f1);
            Click(Field<ImageButton>(f5, "l_HideActiveWindow"));
            Type(f5, "ctrl+shift", "j");
            f1.b_Settings.IsChecked = false;
            Pump();

            NativeMethods.SetForegroundWindow((IntPtr)a);
            Xdotool("key ctrl+shift+j");
            Assert.True(WaitFor(() => f1.b_HiddenWindows.Text == "1 hidden window"));
        }
    }
}
