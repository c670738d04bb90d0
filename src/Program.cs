using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Misterio
{
    public static class Program
    {
        /// <summary>
        /// F1_Main and F5_Hotkeys walk the fields by reflection. Every Keys field is a hotkey with
        /// an "l_" label and a "tb_" box of the same name in F5_Hotkeys, and every bool field a
        /// check box of the same name in F4_Settings.
        /// </summary>
        public class Settings
        {
            public Keys HideShowMisterio;
            public Keys HideWindow;
            public Keys ShowWindow;
            public Keys KillWindow;
            public Keys HideActiveWindow;
            public Keys ShowActiveWindow;
            public Keys KillActiveWindow;
            public Keys MuteActiveWindow;
            public bool NotifyIcon = true;
            public bool AutorunOnStartup;
            public bool Mute;
            public Point MisterioPosition = new Point(100, 100);
        }

        /// <summary>
        /// Hidden windows keyed by handle, with the placement they had before hiding.
        /// </summary>
        [Serializable]
        internal class HiddenWindows
        {
            /// <summary>
            /// Hidden by the HideWindow hotkey from the windows picked in the list.
            /// </summary>
            public Dictionary<int, NativeMethods.WINDOWPLACEMENT> ListWindows = new Dictionary<int, NativeMethods.WINDOWPLACEMENT>();
            /// <summary>
            /// Hidden by the HideActiveWindow hotkey; ShowActiveWindow takes the last one.
            /// </summary>
            public Dictionary<int, NativeMethods.WINDOWPLACEMENT> StackWindows = new Dictionary<int, NativeMethods.WINDOWPLACEMENT>();
        }

        internal static Settings CurrentSettings = new Settings();
        internal static HiddenWindows CurrentHiddenWindows = new HiddenWindows();
        /// <summary>
        /// Handles of the windows checked in F3_Windows.
        /// </summary>
        internal static List<int> SelectedWindows = new List<int>();
        internal static F1_Main F1;
        /// <summary>
        /// Windows 7 and later mute per program through the audio sessions, XP the whole system.
        /// </summary>
        internal static bool Win7 = Environment.OSVersion.Version >= new Version(6, 1);
        /// <summary>
        /// The name of every key code, indexed by the code. Code 0 is no key and shows empty.
        /// </summary>
        internal static string[] HotkeysNames = Enumerable.Range(0, 256).Select(k => k == 0 ? "" : ((Keys)k).ToString()).ToArray();

        private static string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");
        private static string HiddenWindowsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HiddenWindows.xml");
        private static XmlSerializer SettingsSerializer = new XmlSerializer(typeof(Settings));
        /// <summary>
        /// XmlSerializer cannot hold dictionaries, so the hidden windows take a DataContractSerializer.
        /// </summary>
        private static DataContractSerializer HiddenWindowsSerializer = new DataContractSerializer(typeof(HiddenWindows));

        [STAThread]
        private static void Main()
        {
            CurrentSettings = (Settings)Load(SettingsSerializer.Deserialize, SettingsFile) ?? new Settings();
            CurrentHiddenWindows = (HiddenWindows)Load(HiddenWindowsSerializer.ReadObject, HiddenWindowsFile) ?? new HiddenWindows();
            F1 = new F1_Main();
            Application.Run(F1);
        }

        internal static void SaveSettings()
        {
            Save(SettingsSerializer.Serialize, SettingsFile, CurrentSettings);
        }

        internal static void SaveHiddenWindows()
        {
            Save(HiddenWindowsSerializer.WriteObject, HiddenWindowsFile, CurrentHiddenWindows);
        }

        /// <summary>
        /// Null where the file is missing or unreadable, as on the first start.
        /// </summary>
        private static object Load(Func<Stream, object> read, string file)
        {
            try
            {
                using (FileStream s = File.OpenRead(file))
                {
                    return read(s);
                }
            }
            catch
            {
                return null;
            }
        }

        private static void Save(Action<Stream, object> write, string file, object value)
        {
            using (FileStream s = File.Create(file))
            {
                write(s, value);
            }
        }

        /// <summary>
        /// The forms have no system border, so each draws its own.
        /// </summary>
        internal static void DrawBorders(Form form, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, form.ClientRectangle, Color.FromArgb(45, 45, 48), ButtonBorderStyle.Solid);
        }
    }
}
