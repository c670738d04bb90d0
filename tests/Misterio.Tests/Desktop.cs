using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The panel, its hotkeys and the X server are one desktop: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Misterio.Tests
{
    /// <summary>
    /// Starts the panel as Program.Main joins it, other programs' windows beside it, and the
    /// explorer stand-in that the kill hotkeys spare; closes them all after each test.
    /// </summary>
    public abstract class Desktop : IDisposable
    {
        protected static readonly string Root = FindRoot();
        private readonly List<Process> started = new List<Process>();

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        protected Desktop()
        {
            if (Process.GetProcessesByName("explorer").Length == 0)
            {
                started.Add(Process.Start(Path.Combine(Root, "stubs", "bin", "explorer")));
            }
            Program.CurrentHiddenWindows = new Program.HiddenWindows();
            Program.SelectedWindows.Clear();
            Program.Win7 = true;
        }

        /// <summary>
        /// Every hotkey set, Ctrl+Shift+F1 to F8 in the order of the Settings fields (X keeps
        /// Ctrl+Alt+F-keys for switching screens).
        /// </summary>
        private protected static Program.Settings Hotkeys()
        {
            Program.Settings s = new Program.Settings();
            Keys k = Keys.F1;
            foreach (FieldInfo f in typeof(Program.Settings).GetFields().Where(f => f.FieldType == typeof(Keys)))
            {
                f.SetValue(s, Keys.Control | Keys.Shift | k++);
            }
            return s;
        }

        private protected F1_Main StartPanel(Program.Settings settings)
        {
            Program.CurrentSettings = settings;
            Program.F1 = new F1_Main();
            Program.F1.Show();
            Pump();
            return Program.F1;
        }

        /// <summary>
        /// Runs Program.Main, does the work once the panel is up, and closes it.
        /// </summary>
        protected static void RunProgram(Action whileRunning)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Application.Idle -= idle;
                whileRunning();
                Program.F1.Close();
            };
            Application.Idle += idle;
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Starts another program and waits for its window.
        /// </summary>
        protected int StartWindow(out Process p, string program = "xlogo")
        {
            p = Process.Start(program);
            started.Add(p);
            for (int i = 0; i < 100; i++)
            {
                int found = WindowsOf(p.Id).FirstOrDefault();
                if (found != 0)
                {
                    return found;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException(program + " showed no window");
        }

        protected static List<int> WindowsOf(int pid)
        {
            List<int> found = new List<int>();
            NativeMethods.EnumWindows((hWnd, lParam) =>
            {
                int owner;
                NativeMethods.GetWindowThreadProcessId(hWnd, out owner);
                if (owner == pid && NativeMethods.IsWindowVisible(hWnd))
                {
                    found.Add(hWnd.ToInt32());
                }
                return true;
            }, IntPtr.Zero);
            return found;
        }

        /// <summary>
        /// WM_HOTKEY with the id the panel registered for that hotkey, as the desktop sends it.
        /// </summary>
        protected static void Press(string hotkey)
        {
            int id = Field<Dictionary<string, int>>(Program.F1, "Hotkeys")[hotkey];
            Message m = Message.Create(Program.F1.Handle, 0x0312, (IntPtr)id, IntPtr.Zero);
            typeof(F1_Main).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.F1, new object[] { m });
            Pump();
        }

        protected static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        protected static void Pump(int ms = 300)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Waits for a condition while the panel's messages run.
        /// </summary>
        protected static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Pump(50))
            {
                if (condition())
                {
                    return true;
                }
            }
            return condition();
        }

        /// <summary>
        /// Real input through the X server, while the panel's messages run.
        /// </summary>
        protected static void Xdotool(string args)
        {
            Process p = Process.Start("xdotool", args);
            WaitFor(() => p.HasExited);
            Pump();
        }

        protected static void Click(Control c)
        {
            c.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Pump();
        }

        public void Dispose()
        {
            if (Program.F1 != null && !Program.F1.IsDisposed)
            {
                Program.F1.Close();
                Program.F1.Dispose();
            }
            Program.F1 = null;
            Pump(100);
            foreach (Process p in started)
            {
                try
                {
                    p.Kill();
                    p.WaitForExit(2000);
                }
                catch { }
            }
        }
    }
}
