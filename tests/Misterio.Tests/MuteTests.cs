using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Misterio.Tests
{
    /// <summary>
    /// The mute hotkey, the Mute setting, and showing windows from the hidden windows list.
    /// </summary>
    public class MuteTests : Desktop
    {
        [DllImport("winmm.dll")]
        private static extern int waveOutGetVolume(IntPtr hwo, out uint dwVolume);

        private static uint SystemVolume()
        {
            uint volume;
            waveOutGetVolume(IntPtr.Zero, out volume);
            return volume;
        }

        private static Program.Settings Muting()
        {
            Program.Settings s = Hotkeys();
            s.Mute = true;
            return s;
        }

        private static void HideActive(int handle)
        {
            NativeMethods.SetForegroundWindow((IntPtr)handle);
            Press("HideActiveWindow");
        }

        /// <summary>
        /// Clicks the window's row in the hidden windows list, then "Show selected windows".
        /// </summary>
        private static void ShowFromList(F1_Main f1, int handle)
        {
            f1.b_HiddenWindows.IsChecked = true;
            Pump();
            F7_HiddenWindows f7 = Field<F7_HiddenWindows>(f1, "f7_hiddenwindows");
            ListView list = Field<ListView>(f7, "listView");
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => Convert.ToInt32(i.SubItems[2].Text, 16) == handle);
            // The row lies inside the list, where no scroll bar covers it.
            Assert.True(list.ClientRectangle.Contains(item.Bounds));
            Point p = list.PointToScreen(new Point(item.Bounds.Left + 50, item.Bounds.Top + item.Bounds.Height / 2));
            Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
            Assert.True(item.Selected);
            Click(Field<ImageButton>(f7, "b_ShowWindows"));
        }

        [Fact]
        public void MuteActiveWindow_flips_the_foreground_programs_mute()
        {
            Process pa;
            int a = StartWindow(out pa);
            StartPanel(Hotkeys());
            NativeMethods.SetForegroundWindow((IntPtr)a);

            Press("MuteActiveWindow");
            Assert.True(VolumeMixer.GetApplicationMute(pa.Id));
            Press("MuteActiveWindow");
            Assert.False(VolumeMixer.GetApplicationMute(pa.Id));
        }

        [Fact]
        public void Hidden_windows_are_muted_and_showing_gives_each_its_earlier_state_back()
        {
            Process pa, pb;
            int a = StartWindow(out pa);
            int b = StartWindow(out pb);
            VolumeMixer.SetApplicationMute(pb.Id, true);
            F1_Main f1 = StartPanel(Muting());
            f1.b_CurrentWindows.IsChecked = true;
            Pump();
            foreach (ListViewItem item in Field<ListView>(Field<F3_Windows>(f1, "f3_windows"), "listView").Items)
            {
                item.Checked = true;
            }

            Press("HideWindow");
            Assert.True(VolumeMixer.GetApplicationMute(pa.Id));
            Assert.True(VolumeMixer.GetApplicationMute(pb.Id));
            Press("ShowWindow");
            Assert.False(VolumeMixer.GetApplicationMute(pa.Id));
            Assert.True(VolumeMixer.GetApplicationMute(pb.Id));
        }

        [Fact]
        public void A_window_hidden_by_hotkey_comes_back_from_the_hidden_list_with_its_sound()
        {
            Process pa;
            int a = StartWindow(out pa);
            F1_Main f1 = StartPanel(Muting());

            HideActive(a);
            Assert.True(VolumeMixer.GetApplicationMute(pa.Id));
            ShowFromList(f1, a);
            Assert.True(NativeMethods.IsWindowVisible((IntPtr)a));
            Assert.False(VolumeMixer.GetApplicationMute(pa.Id));
            Assert.Equal("0 hidden windows", f1.b_HiddenWindows.Text);
        }

        [Fact]
        public void Before_Windows_7_the_system_stays_muted_until_the_last_hidden_window_is_shown()
        {
            Process pa, pb;
            int a = StartWindow(out pa);
            int b = StartWindow(out pb);
            F1_Main f1 = StartPanel(Muting());
            Program.Win7 = false;
            uint volume = SystemVolume();

            HideActive(a);
            HideActive(b);
            Assert.Equal(0u, SystemVolume());
            ShowFromList(f1, a);
            Assert.Equal(0u, SystemVolume());
            ShowFromList(f1, b);
            Assert.Equal(volume, SystemVolume());

            HideActive(a);
            Assert.Equal(0u, SystemVolume());
            Press("ShowActiveWindow");
            Assert.Equal(volume, SystemVolume());
        }
    }
}
