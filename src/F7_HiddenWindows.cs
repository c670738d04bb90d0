/*
 * Lists the windows held in both hidden-window collections of Program.CurrentHiddenWindows and
 * lets the user restore a selection. RefreshList rebuilds every row with icons from ProcessIcon,
 * then FitToRows grows the form to the row count. b_ShowWindows_Click restores each selected
 * window from its stored placement, removes it from the collection it came from and puts back its
 * mute state. It then saves the collections, updates the main form's counter and calls RefreshList
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace Misterio
{
    internal class F7_HiddenWindows : Form
    {
        private IContainer components;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageList;
        private ImageButton b_ShowWindows;
        private Label l_Main;
        private ListView listView;

        internal F7_HiddenWindows()
        {
            InitializeComponent();
            // The second column takes the remaining width; e.g. with a 17 px scroll bar, 440 − 150
            // − 17 = 273.
            listView.Columns[1].Width = listView.Width - listView.Columns[0].Width - SystemInformation.VerticalScrollBarWidth;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        internal void RefreshList()
        {
            // Both are cleared together so that row i keeps image index i.
            listView.Items.Clear();
            imageList.Images.Clear();
            int i = 0;
            // Union merges the two collections' entries, and ToDictionary keeps each handle once,
            // throwing if a handle still repeats.
            foreach (int windowHandle in (Program.CurrentHiddenWindows.StackWindows.Union(Program.CurrentHiddenWindows.ListWindows)).ToDictionary(x => x.Key, x => x.Value).Keys.ToList())
            {
                string[] items = new string[3];
                int pid = 0;
                NativeMethods.GetWindowThreadProcessId((IntPtr)windowHandle, out pid);
                // GetProcessById throws if the process has ended, and nothing in this method
                // catches it.
                items[0] = Process.GetProcessById(pid).ProcessName;
                int length = NativeMethods.GetWindowTextLength((IntPtr)windowHandle);
                StringBuilder sb = new StringBuilder(length);
                // The buffer size passed is one more than the text length, leaving room for the
                // terminating null.
                NativeMethods.GetWindowText((IntPtr)windowHandle, sb, length + 1);
                items[1] = sb.ToString();
                // The handle goes in a third subitem with no column of its own, as hex such as
                // "1A2B", which b_ShowWindows_Click parses back with base 16.
                items[2] = windowHandle.ToString("X2");
                imageList.Images.Add(ProcessIcon(pid));
                ListViewItem lvItems = new ListViewItem(items, i);
                listView.Items.Add(lvItems);
                i++;
            }

            FitToRows(this, listView);
            this.Invalidate();

            // Sorting keeps each item's ImageIndex, so icons stay with their rows.
            listView.ListViewItemSorter = new ListViewItemComparer(0);
            listView.Sort();
            listView.Focus();
        }

        /// <summary>
        /// The icon of a window's program. F3_Windows lists its rows with the same fallbacks.
        /// </summary>
        internal static Icon ProcessIcon(int pid)
        {
            Icon icon = null;
            try
            {
                // MainModule can throw for a process this one cannot inspect; control then passes
                // to the shell lookup and, failing that, to the bundled default icon.
                icon = Icon.ExtractAssociatedIcon(Process.GetProcessById(pid).MainModule.FileName);
            }
            catch
            {
                try
                {
                    Native.SHFILEINFO shinfo = new Native.SHFILEINFO(true);
                    NativeMethods.SHGetFileInfo(Process.GetProcessById(pid).MainModule.FileName, 256, out shinfo, Native.SizeOfSHFILEINFO, 273u);
                    // A copy is kept, so the shell's handle can be destroyed.
                    icon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
                    NativeMethods.DestroyIcon(shinfo.hIcon);
                }
                catch
                {
                    icon = Misterio.Properties.Resources.DefaultIcon;
                }
            }
            return icon;
        }

        /// <summary>
        /// Grows the form with the rows of its list, as F2_QuickLaunch and F3_Windows do too.
        /// </summary>
        internal static void FitToRows(Form form, ListView listView)
        {
            // Mono scales the controls to its font but not MinimumSize, so the height also starts
            // from the rest of the form as it stands and the list's designed one-row 18 px; both
            // give MinimumSize where the font measures as designed.
            int formHeight = Math.Max(form.MinimumSize.Height, form.Height - listView.Height + 18);
            try
            {
                // The designed 18 px height already holds one row, so only count − 1 rows are
                // added; e.g. 5 rows of 17 px add 68. Past 30 rows the list stops at 30 visible
                // rows. An empty list makes GetItemRect(0) throw, and the catch keeps the base
                // height.
                if (listView.Items.Count <= 30)
                {
                    formHeight += (listView.Items.Count - 1) * listView.GetItemRect(0).Height;
                }
                else
                {
                    formHeight += 29 * listView.GetItemRect(0).Height;
                }

                // Caps the height to whole rows within half the space between GetDesktopRectY and
                // F1's height; e.g. (1000 − 200) / 2 / 17 = 23 rows, 391 px.
                if (formHeight > (Program.F1.GetDesktopRectY() - Program.F1.Height) / 2)
                {
                    formHeight = (int)Math.Floor((float)((Program.F1.GetDesktopRectY() - Program.F1.Height) / 2 / listView.GetItemRect(0).Height)) * listView.GetItemRect(0).Height;
                }

                form.Height = formHeight;
                Program.F1.SubFormMove(form);
            }
            catch
            {
                form.Height = formHeight;
            }
        }

        private void b_ShowWindows_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.SelectedItems)
            {
                int iHandle = Convert.ToInt32(item.SubItems[2].Text, 16);

                try
                {
                    NativeMethods.WINDOWPLACEMENT windowplacement = new NativeMethods.WINDOWPLACEMENT();
                    Boolean inList = false;
                    // A handle missing from ListWindows makes its indexer throw, so the
                    // StackWindows entry is used instead; if it is missing from both, the outer
                    // catch skips the item.
                    try
                    {
                        windowplacement = Program.CurrentHiddenWindows.ListWindows[iHandle];
                        inList = true;
                    }
                    catch
                    {
                        windowplacement = Program.CurrentHiddenWindows.StackWindows[iHandle];
                    }

                    NativeMethods.SetWindowPlacement((IntPtr)iHandle, ref windowplacement);
                    NativeMethods.ShowWindow((IntPtr)iHandle, NativeMethods.WindowShowStyle.Show);
                    // Raising the window to topmost and then clearing that flag brings it to the
                    // top of the z-order without leaving it topmost.
                    NativeMethods.SetWindowPos((IntPtr)iHandle, NativeMethods.hWndInsertAfter.HWND_TOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);
                    NativeMethods.SetWindowPos((IntPtr)iHandle, NativeMethods.hWndInsertAfter.HWND_NOTOPMOST, 0, 0, 0, 0, NativeMethods.uFlags.SWP_NOSIZE | NativeMethods.uFlags.SWP_NOMOVE);

                    if (inList)
                    {
                        Program.CurrentHiddenWindows.ListWindows.Remove(iHandle);
                    }
                    else
                    {
                        Program.CurrentHiddenWindows.StackWindows.Remove(iHandle);
                    }

                    // Waits 300 ms per window on this thread before giving it the foreground.
                    Thread.Sleep(300);
                    NativeMethods.SetForegroundWindow((IntPtr)iHandle);

                    if (Program.CurrentSettings.Mute && Program.Win7)
                    {
                        int pid = 0;
                        NativeMethods.GetWindowThreadProcessId((IntPtr)iHandle, out pid);
                        // IsMuted holds the mute state stored with the placement; null leaves mute
                        // alone.
                        if (windowplacement.IsMuted != null)
                        {
                            try
                            {
                                VolumeMixer.SetApplicationMute(pid, (bool)windowplacement.IsMuted);
                            }
                            catch
                            {
                                // If setting it by pid fails, the same state is tried on every
                                // process sharing that name, and each failure is ignored.
                                foreach (Process p in Process.GetProcessesByName(Process.GetProcessById(pid).ProcessName))
                                {
                                    try
                                    {
                                        VolumeMixer.SetApplicationMute(p.Id, (bool)windowplacement.IsMuted);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    continue;
                }
            }
            Program.SaveHiddenWindows();
            Program.F1.HiddenWindowsCounter();

            // Without Win7, mute applies to the whole system, so sound returns only once neither
            // collection holds a hidden window.
            if (Program.CurrentSettings.Mute && !Program.Win7
                && Program.CurrentHiddenWindows.ListWindows.Count + Program.CurrentHiddenWindows.StackWindows.Count == 0)
            {
                VolumeMixerXP.SetMute(false);
            }

            RefreshList();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Program.DrawBorders(this, e);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// listView is designed 18 px tall for one row, the height FitToRows counts from, and the
        /// button is anchored to the bottom so it follows the form as it grows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(F7_HiddenWindows));
            this.listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageList = new ImageList(this.components);
            this.l_Main = new Label();
            this.b_ShowWindows = new ImageButton();
            this.SuspendLayout();

            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.BorderStyle = BorderStyle.None;
            this.listView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.listView.Font = new Font("Arial", 8F);
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Location = new Point(7, 25);
            this.listView.Margin = new Padding(0);
            this.listView.Name = "listView";
            this.listView.Size = new Size(440, 18);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 1;
            this.listView.TabStop = false;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;

            this.columnHeader1.Width = 150;
            this.columnHeader2.Width = 0;

            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(16, 16);
            this.imageList.TransparentColor = Color.Transparent;

            this.l_Main.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.l_Main.BackColor = Color.Transparent;
            this.l_Main.ForeColor = Color.White;
            this.l_Main.Location = new Point(0, 4);
            this.l_Main.Margin = new Padding(0);
            this.l_Main.Name = "l_Main";
            this.l_Main.Size = new Size(454, 16);
            this.l_Main.TabIndex = 81;
            this.l_Main.Text = "Hidden windows list";
            this.l_Main.TextAlign = ContentAlignment.TopCenter;

            this.b_ShowWindows.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.b_ShowWindows.BackColor = Color.FromArgb(45, 45, 48);
            this.b_ShowWindows.BackgroundImageLayout = ImageLayout.Stretch;
            this.b_ShowWindows.ForeColor = Color.White;
            this.b_ShowWindows.IsEnabled = true;
            this.b_ShowWindows.Location = new Point(7, 47);
            this.b_ShowWindows.Margin = new Padding(0);
            this.b_ShowWindows.Name = "b_ShowWindows";
            this.b_ShowWindows.Size = new Size(137, 20);
            this.b_ShowWindows.TabIndex = 56;
            this.b_ShowWindows.Text = "Show selected windows";
            this.b_ShowWindows.TextAlign = ContentAlignment.MiddleCenter;
            this.b_ShowWindows.Click += new EventHandler(this.b_ShowWindows_Click);

            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaption;
            this.ClientSize = new Size(454, 74);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.b_ShowWindows);
            this.DoubleBuffered = true;
            this.Font = new Font("Verdana", 7.5F, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(454, 800);
            this.MinimumSize = new Size(454, 74);
            this.Name = "F7_HiddenWindows";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = Color.GhostWhite;
            this.ResumeLayout(false);
        }
    }
}
