/*
 * Drives the panel's windows list and its window hotkeys end to end against real child-program
 * windows. It asserts on window visibility, window placement, the hidden-windows counter text and
 * the static Program.SelectedWindows and Program.CurrentHiddenWindows. The helpers open the list
 * through the panel's toggle, find rows by the hexadecimal handle in the third column, check rows
 * and read a window's normal position. Each test starts windows with StartWindow and the panel
 * with StartPanel(Hotkeys()), then fires hotkeys by name with Press, except the last test, which
 * sends real keys through Xdotool.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Misterio.Tests
{
    /// <summary>
    /// The windows list and the hotkeys that hide, show and kill other programs' windows.
    /// </summary>
    public class WindowTests : Desktop
    {
        /// <summary>
        /// Checking b_CurrentWindows opens the windows view, and Pump lets the UI act on that
        /// before the list is read from the f3_windows form by member name.
        /// </summary>
        private static ListView OpenWindowsList(F1_Main f1)
        {
            f1.b_CurrentWindows.IsChecked = true;
            Pump();
            return Field<ListView>(Field<F3_Windows>(f1, "f3_windows"), "listView");
        }

        private static ListViewItem Row(ListView rows, int handle)
        {
            // Returns null when no row matches, which the tests use to assert that a window has
            // left the list. For example, text "1A00003" parses to 27262979. Text that is not
            // hexadecimal throws.
            return rows.Items.Cast<ListViewItem>().FirstOrDefault(i => Convert.ToInt32(i.SubItems[2].Text, 16) == handle);
        }

        private static void Pick(ListView rows, params int[] handles)
        {
            foreach (int h in handles)
            {
                // Row returns null for an unlisted handle, so this throws unless the window is
                // already in the list.
                Row(rows, h).Checked = true;
            }
            // Runs pending UI work once after all the checks, so their effect is in place before
            // the caller asserts.
            Pump();
        }

        private static NativeMethods.RECT Place(int handle)
        {
            NativeMethods.WINDOWPLACEMENT p = new NativeMethods.WINDOWPLACEMENT();
            NativeMethods.GetWindowPlacement((IntPtr)handle, ref p);
            // The normal (restored) rectangle is compared before the hide and after the show, so
            // its value doesn't depend on the window's current state.
            return p.Placement.rcNormalPosition;
        }

        [Fact]
        public void Windows_list_shows_other_programs_windows_and_checking_picks_them()
        {
            Process pa, pb;
            int a = StartWindow(out pa);
            int b = StartWindow(out pb, "xclock");
            F1_Main f1 = StartPanel(Hotkeys());
            // The panel starts hidden, as the last test asserts, so this press shows it before the
            // list is opened.
            Press("HideShowMisterio");
            ListView rows = OpenWindowsList(f1);

            Assert.Equal("xlogo", Row(rows, a).SubItems[0].Text);
            Assert.Equal("xclock", Row(rows, b).SubItems[1].Text);
            // The panel's own windows are left out.
            Assert.DoesNotContain(rows.Items.Cast<ListViewItem>(), i => i.SubItems[0].Text == Process.GetCurrentProcess().ProcessName);

            Pick(rows, a, b);
            // Unchecking a removes it from the picks and leaves only b, as the next assert shows.
            Row(rows, a).Checked = false;
            Assert.Equal(new[] { b }, Program.SelectedWindows);
            // Refreshing keeps the picks checked and adds none twice.
            Field<F3_Windows>(f1, "f3_windows").RefreshList();
            Assert.True(Row(rows, b).Checked);
            Assert.Equal(new[] { b }, Program.SelectedWindows);
        }

        [Fact]
        public void HideWindow_and_ShowWindow_hide_and_bring_back_the_picked_windows_at_their_places()
        {
            Process pa, pb;
            int a = StartWindow(out pa);
            int b = StartWindow(out pb);
            Xdotool("windowmove " + a + " 200 150");
            NativeMethods.RECT place = Place(a);
            F1_Main f1 = StartPanel(Hotkeys());
            ListView rows = OpenWindowsList(f1);
            Pick(rows, a, b);

            Press("HideWindow");
            Assert.False(NativeMethods.IsWindowVisible((IntPtr)a));
            Assert.False(NativeMethods.IsWindowVisible((IntPtr)b));
            Assert.Equal("2 hidden windows", f1.b_HiddenWindows.Text);
            // A hidden window drops out of the list, so no row is found for it.
            Assert.Null(Row(rows, a));
            // Hidden windows stay picked, so ShowWindow can bring them back.
            Assert.Equal(new[] { a, b }, Program.SelectedWindows);

            Press("ShowWindow");
            Assert.True(NativeMethods.IsWindowVisible((IntPtr)a));
            Assert.True(NativeMethods.IsWindowVisible((IntPtr)b));
            // Compared with the position taken after the move to 200,150, which shows the window
            // comes back where it was.
            Assert.Equal(place.Left, Place(a).Left);
            Assert.Equal(place.Top, Place(a).Top);
            Assert.Equal("0 hidden windows", f1.b_HiddenWindows.Text);
        }

        [Fact]
        public void ShowWindow_after_a_restart_brings_back_the_windows_hidden_before_it()
        {
            Process pa;
            int a = StartWindow(out pa);
            F1_Main f1 = StartPanel(Hotkeys());
            Pick(OpenWindowsList(f1), a);
            Press("HideWindow");
            f1.Close();
            // The restarted panel takes its hotkeys from the file.
            Program.SaveSettings();
            // With both in-memory collections emptied, ShowWindow in the restarted program can
            // only find the window from state kept outside memory.
            Program.SelectedWindows.Clear();
            Program.CurrentHiddenWindows = new Program.HiddenWindows();

            RunProgram(() => Press("ShowWindow"));

            Assert.True(NativeMethods.IsWindowVisible((IntPtr)a));
            Assert.Empty(Program.CurrentHiddenWindows.ListWindows);
        }

        [Fact]
        public void KillWindow_ends_the_picked_windows_programs_and_drops_the_picks()
        {
            Process pa, pb;
            int a = StartWindow(out pa);
            int b = StartWindow(out pb);
            F1_Main f1 = StartPanel(Hotkeys());
            Pick(OpenWindowsList(f1), a);

            Press("KillWindow");
            // Allows up to 3 seconds for the picked program to exit. The unpicked b must still be
            // running.
            Assert.True(pa.WaitForExit(3000));
            Assert.False(pb.HasExited);
            Assert.Empty(Program.SelectedWindows);
        }

        [Fact]
        public void HideActiveWindow_hides_the_foreground_window_and_ShowActiveWindow_brings_back_the_last_first()
        {
            Process pa, pb;
            int a = StartWindow(out pa);
            int b = StartWindow(out pb);
            F1_Main f1 = StartPanel(Hotkeys());

            NativeMethods.SetForegroundWindow((IntPtr)a);
            Press("HideActiveWindow");
            Assert.False(NativeMethods.IsWindowVisible((IntPtr)a));
            Assert.Equal("1 hidden window", f1.b_HiddenWindows.Text);
            NativeMethods.SetForegroundWindow((IntPtr)b);
            Press("HideActiveWindow");
            Assert.Equal("2 hidden windows", f1.b_HiddenWindows.Text);

            // The last window hidden comes back first, so b shows while a stays hidden.
            Press("ShowActiveWindow");
            Assert.True(NativeMethods.IsWindowVisible((IntPtr)b));
            Assert.False(NativeMethods.IsWindowVisible((IntPtr)a));
            Press("ShowActiveWindow");
            Assert.True(NativeMethods.IsWindowVisible((IntPtr)a));
            Assert.Equal("0 hidden windows", f1.b_HiddenWindows.Text);
        }

        [Fact]
        public void HideActiveWindow_never_hides_the_panel_itself()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            Press("HideShowMisterio");
            // Makes the panel itself the foreground window, so the next press targets the panel's
            // own handle.
            NativeMethods.SetForegroundWindow(f1.Handle);

            Press("HideActiveWindow");
            Assert.True(f1.Visible);
            // The counter stays at zero, so nothing was recorded as hidden.
            Assert.Equal("0 hidden windows", f1.b_HiddenWindows.Text);
        }

        [Fact]
        public void KillActiveWindow_ends_the_foreground_program()
        {
            Process pa;
            int a = StartWindow(out pa);
            StartPanel(Hotkeys());
            NativeMethods.SetForegroundWindow((IntPtr)a);

            Press("KillActiveWindow");
            Assert.True(pa.WaitForExit(3000));
        }

        [Fact]
        public void A_hotkey_pressed_on_the_keyboard_works_while_the_panel_is_hidden()
        {
            Process pa;
            int a = StartWindow(out pa);
            // Another hotkey holds HideWindow's Ctrl+Shift+F2 for 5 s: the panel starts without it
            // (one that kept trying would hang until then and take it).
            Form holder = new Form();
            // Reading Handle creates the form's window, so RegisterHotKey has a window to bind the
            // key to.
            IntPtr h = holder.Handle;
            NativeMethods.RegisterHotKey(h, 1, NativeMethods.fsModifiers.MOD_CONTROL | NativeMethods.fsModifiers.MOD_SHIFT, (uint)Keys.F2);
            new Thread(() => { Thread.Sleep(5000); NativeMethods.UnregisterHotKey(h, 1); }).Start();
            F1_Main f1 = StartPanel(Hotkeys());
            // Only HideWindow is missing. The other hotkeys still register.
            Assert.DoesNotContain("HideWindow", Field<Dictionary<string, int>>(f1, "Hotkeys").Keys);
            holder.Dispose();
            Assert.False(f1.Visible);
            NativeMethods.SetForegroundWindow((IntPtr)a);

            // HideActiveWindow is the fifth hotkey, Ctrl+Shift+F5.
            Xdotool("key ctrl+shift+F5");
            // Polls with WaitFor because the hotkey message arrives asynchronously.
            Assert.True(WaitFor(() => f1.b_HiddenWindows.Text == "1 hidden window"));
            Assert.False(NativeMethods.IsWindowVisible((IntPtr)a));
        }
    }
}
