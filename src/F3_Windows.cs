using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Misterio
{
    /// <summary>
    /// Lists other programs' visible, titled windows. Checking a row picks the window for the
    /// HideWindow, ShowWindow and KillWindow hotkeys.
    /// </summary>
    internal class F3_Windows : Form
    {
        private IContainer components;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageList;
        private Label l_Main;
        private ListView listView;

        internal F3_Windows()
        {
            InitializeComponent();
            listView.Columns[1].Width = listView.Width - listView.Columns[0].Width - SystemInformation.VerticalScrollBarWidth;
        }

        internal void RefreshList()
        {
            listView.Items.Clear();
            imageList.Images.Clear();
            int self = Process.GetCurrentProcess().Id;
            NativeMethods.EnumWindows((hWnd, lParam) =>
            {
                int pid = 0;
                NativeMethods.GetWindowThreadProcessId(hWnd, out pid);
                int length = NativeMethods.GetWindowTextLength(hWnd);
                if (pid != self && length > 0 && NativeMethods.IsWindowVisible(hWnd))
                {
                    string[] items = new string[3];
                    try
                    {
                        items[0] = Process.GetProcessById(pid).ProcessName;
                    }
                    catch
                    {
                        items[0] = pid.ToString();
                    }
                    StringBuilder sb = new StringBuilder(length);
                    NativeMethods.GetWindowText(hWnd, sb, length + 1);
                    items[1] = sb.ToString();
                    // The hex handle is a hidden third subitem, as in F7_HiddenWindows.
                    items[2] = hWnd.ToInt32().ToString("X2");
                    imageList.Images.Add(F7_HiddenWindows.ProcessIcon(pid));
                    // A picked window keeps its check after each refresh.
                    ListViewItem item = new ListViewItem(items, imageList.Images.Count - 1);
                    item.Checked = Program.SelectedWindows.Contains(hWnd.ToInt32());
                    listView.Items.Add(item);
                }
                return true;
            }, IntPtr.Zero);

            F7_HiddenWindows.FitToRows(this, listView);
            Invalidate();
            listView.ListViewItemSorter = new ListViewItemComparer(0);
            listView.Sort();
        }

        /// <summary>
        /// A picked window that is hidden now is not in the list, and so stays picked.
        /// </summary>
        private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            int handle = Convert.ToInt32(e.Item.SubItems[2].Text, 16);
            if (!e.Item.Checked)
            {
                Program.SelectedWindows.Remove(handle);
            }
            else if (!Program.SelectedWindows.Contains(handle))
            {
                Program.SelectedWindows.Add(handle);
            }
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

        private void InitializeComponent()
        {
            this.components = new Container();
            this.listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageList = new ImageList(this.components);
            this.l_Main = new Label();
            this.SuspendLayout();

            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.BorderStyle = BorderStyle.None;
            this.listView.CheckBoxes = true;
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
            this.listView.ItemChecked += new ItemCheckedEventHandler(this.listView_ItemChecked);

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
            this.l_Main.Text = "Windows list";
            this.l_Main.TextAlign = ContentAlignment.TopCenter;

            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaption;
            this.ClientSize = new Size(454, 50);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.listView);
            this.DoubleBuffered = true;
            this.Font = new Font("Verdana", 7.5F, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(454, 800);
            this.MinimumSize = new Size(454, 50);
            this.Name = "F3_Windows";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = Color.GhostWhite;
            this.ResumeLayout(false);
        }
    }
}
