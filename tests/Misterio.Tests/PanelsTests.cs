using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Misterio.Tests
{
    /// <summary>
    /// Quick launch, which starts other programs.
    /// </summary>
    public class PanelsTests : Desktop, IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "misterio-" + Guid.NewGuid().ToString("N"));

        public PanelsTests()
        {
            // ApplicationData is $XDG_CONFIG_HOME under Mono.
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        }

        /// <summary>
        /// A program that writes what it was started with to a file, and so shows that it ran.
        /// </summary>
        private string Recorder(string path, string output)
        {
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > '" + output + "'\n");
            Process.Start("chmod", "+x '" + path + "'").WaitForExit();
            return path;
        }

        private static ListView OpenQuickLaunch(F1_Main f1)
        {
            f1.b_QuickLaunch.IsChecked = true;
            Pump();
            return Field<ListView>(Field<F2_QuickLaunch>(f1, "f2_quicklaunch"), "listView");
        }

        [Fact]
        public void Quick_launch_lists_the_folders_shortcuts_and_activating_one_starts_it()
        {
            string folder = Path.Combine(home, "Microsoft", "Internet Explorer", "Quick Launch");
            Directory.CreateDirectory(folder);
            string ran = Path.Combine(home, "ran");
            Recorder(Path.Combine(folder, "Recorder.sh"), ran);
            File.WriteAllText(Path.Combine(folder, "Notes.txt"), "");
            F1_Main f1 = StartPanel(Hotkeys());
            ListView rows = OpenQuickLaunch(f1);

            Assert.Equal(new[] { "Notes", "Recorder" }, new[] { rows.Items[0].Text, rows.Items[1].Text });
            rows.Items[1].Selected = true;
            typeof(ListView).GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { EventArgs.Empty });
            Assert.True(WaitFor(() => File.Exists(ran)));
        }

        [Fact]
        public void Quick_launch_opens_empty_without_its_folder()
        {
            F1_Main f1 = StartPanel(Hotkeys());
            Assert.Empty(OpenQuickLaunch(f1).Items);
        }

        public new void Dispose()
        {
            base.Dispose();
            Directory.Delete(home, true);
        }
    }
}
