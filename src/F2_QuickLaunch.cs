using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Misterio
{
    /// <summary>
    /// Lists the shortcuts of the Quick Launch folder; activating one starts it.
    /// </summary>
    internal class F2_QuickLaunch : Form
    {
        private IContainer components;
        private ColumnHeader columnHeader1;
        private ImageList imageList;
        private Label l_Main;
        private ListView listView;

        internal F2_QuickLaunch()
        {
            InitializeComponent();
            listView.Columns[0].Width = listView.Width - SystemInformation.VerticalScrollBarWidth;
        }

        internal void RefreshList()
        {
            listView.Items.Clear();
            imageList.Images.Clear();
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Microsoft", "Internet Explorer", "Quick Launch");
            // A missing folder leaves the list empty.
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    Icon icon;
                    try
                    {
                        icon = Icon.ExtractAssociatedIcon(file);
                    }
                    catch
                    {
                        icon = Properties.Resources.DefaultIcon;
                    }
                    imageList.Images.Add(icon ?? Properties.Resources.DefaultIcon);
                    ListViewItem item = new ListViewItem(Path.GetFileNameWithoutExtension(file), imageList.Images.Count - 1);
                    item.Tag = file;
                    listView.Items.Add(item);
                }
            }

            F7_HiddenWindows.FitToRows(this, listView);
            Invalidate();
            listView.ListViewItemSorter = new ListViewItemComparer(0);
            listView.Sort();
        }

        /// <summary>
        /// A double click or Enter on a row.
        /// </summary>
        private void listView_ItemActivate(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView.SelectedItems)
            {
                Process.Start((string)item.Tag);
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
            this.imageList = new ImageList(this.components);
            this.l_Main = new Label();
            this.SuspendLayout();

            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.BorderStyle = BorderStyle.None;
            this.listView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.listView.Font = new Font("Arial", 8F);
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.None;
            this.listView.Location = new Point(7, 25);
            this.listView.Margin = new Padding(0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new Size(202, 18);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.ItemActivate += new EventHandler(this.listView_ItemActivate);

            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(16, 16);
            this.imageList.TransparentColor = Color.Transparent;

            this.l_Main.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.l_Main.BackColor = Color.Transparent;
            this.l_Main.ForeColor = Color.White;
            this.l_Main.Location = new Point(0, 4);
            this.l_Main.Margin = new Padding(0);
            this.l_Main.Name = "l_Main";
            this.l_Main.Size = new Size(216, 16);
            this.l_Main.TabIndex = 81;
            this.l_Main.Text = "Quick launch";
            this.l_Main.TextAlign = ContentAlignment.TopCenter;

            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaption;
            this.ClientSize = new Size(216, 50);
            this.Controls.Add(this.l_Main);
            this.Controls.Add(this.listView);
            this.DoubleBuffered = true;
            this.Font = new Font("Verdana", 7.5F, FontStyle.Bold);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(216, 800);
            this.MinimumSize = new Size(216, 50);
            this.Name = "F2_QuickLaunch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Misterio";
            this.TopMost = true;
            this.TransparencyKey = Color.GhostWhite;
            this.ResumeLayout(false);
        }
    }
}
