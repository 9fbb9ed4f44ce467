/*
 * Shows one image at a time in a zoomable box and steps through the other images in its folder.
 * ShowImage is the single entry point: drag and drop, the open dialog and the arrow buttons all
 * end in it. It records imagePath, which the zoom handler and the arrows read back. The arrows
 * rebuild a name-sorted list of the folder's jpg, jpeg, png and bmp files on every click and wrap
 * around at either end. When MainForm is set, that window is hidden once this one is shown and
 * closed when this one closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using SmartMediaPlayer;

namespace EvleNix
{
    public class FormImage : Form
    {
        private IContainer components = null;
        private SplitContainer splitContainer1;
        private Button btnNext;
        private Button btnPre;
        private Button btnOpen;
        /// <summary>
        /// Full path of the image last loaded. It stays null until ShowImage first succeeds, and
        /// while it is null the arrows and the zoom title do nothing.
        /// </summary>
        private string imagePath;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.btnNext = new Button();
            this.btnPre = new Button();
            this.btnOpen = new Button();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Margin = new Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.BackColor = SystemColors.Control;
            this.splitContainer1.Panel2.BackColor = SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.btnOpen);
            this.splitContainer1.Panel2.Controls.Add(this.btnPre);
            this.splitContainer1.Panel2.Controls.Add(this.btnNext);
            this.splitContainer1.Size = new Size(828, 518);
            this.splitContainer1.SplitterDistance = 478;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Location = new Point(761, 9);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(58, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnPre
            // 
            this.btnPre.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPre.Location = new Point(697, 9);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new Size(58, 23);
            this.btnPre.TabIndex = 1;
            this.btnPre.Text = "<";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Click += new EventHandler(this.btnPre_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOpen.Location = new Point(633, 9);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(58, 23);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            // 
            // FormImage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(828, 518);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormImage";
            this.ShowIcon = false;
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        ImageGlass.ImageBox picMain = new ImageGlass.ImageBox();
        public FormImage()
        {
            InitializeComponent();

            var color = Color.FromArgb(76, 74, 72);
            splitContainer1.BackColor = color;
            splitContainer1.Panel1.BackColor = color;
            splitContainer1.Panel2.BackColor = Color.Gray;

            // Must follow InitializeComponent, because initPicMain adds the box to
            // splitContainer1.Panel1, which is only created there.
            this.initPicMain();
        }

        internal FormPlayer MainForm { get; set; }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (this.MainForm != null)
            {
                // The main window is hidden while this one is open. OnClosed closes it in turn. Queued, as
                // .NET raises Shown: Mono raises it at once, and a player started on an image showed after it.
                this.BeginInvoke(new Action(this.MainForm.Hide));
            }
        }

        private void initPicMain()
        {
            picMain.AllowDrop = true;
            picMain.BackColor = Color.FromArgb(76, 74, 72);
            picMain.BorderStyle = BorderStyle.None;
            picMain.Dock = DockStyle.Fill;
            picMain.GridDisplayMode = ImageGlass.ImageBoxGridDisplayMode.None;
            picMain.HorizontalScrollBarStyle = ImageGlass.ImageBoxScrollBarStyle.WhenZoomed;
            picMain.InterpolationMode = InterpolationMode.Default;
            picMain.Location = new Point(0, 0);
            picMain.Name = "picMain";
            picMain.Size = new Size(920, 363);
            picMain.TabIndex = 1;
            picMain.VerticalScrollBarStyle = ImageGlass.ImageBoxScrollBarStyle.WhenZoomed;
            picMain.Zoom = 100D;
            picMain.MouseWheel += new MouseEventHandler(PicMain_MouseWheel);
            picMain.Zoomed += new EventHandler<ImageGlass.ImageBoxZoomEventArgs>(PicMain_Zoomed);
            picMain.DragDrop += new DragEventHandler(PicMain_DragDrop);
            picMain.DragEnter += new DragEventHandler(PicMain_DragEnter);

            this.splitContainer1.Panel1.Controls.Add(this.picMain);
        }
        private void PicMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var  flist = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Copy is offered only for a single file with one of the four image extensions.
                // Otherwise Effect stays None and the drop is refused.
                if (flist != null && flist.Length == 1)
                {
                    if (flist[0].EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || flist[0].EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) || flist[0].EndsWith(".png", StringComparison.OrdinalIgnoreCase) || flist[0].EndsWith(".bmp", StringComparison.OrdinalIgnoreCase))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                }
            }
        }
        private void PicMain_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var flist = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (flist != null && flist.Length > 0)
                {
                    // Only the first path is used, since DragEnter already allowed just one file.
                    this.ShowImage(flist[0]);
                }
            }
        }

        private void PicMain_Zoomed(object sender, ImageGlass.ImageBoxZoomEventArgs e)
        {
            if(this.imagePath != null)
            {
                var info = new FileInfo(this.imagePath);
                // The title pairs the file name with the current zoom, for example "a.png 150%".
                this.Text = string.Format("{0} {1}%", info.Name, this.picMain.Zoom);
            }
        }
        private void PicMain_MouseWheel(object sender, MouseEventArgs e)
        {
            this.picMain.ZoomWithMouseWheel(e.Delta, e.Location);
        }

        public void ShowImage(string filename)
        {
            try
            {
                Image image = null;
                // Names ending in ENC.jpg or ENC.jpeg are loaded through LibraryAdapter.GetImage.
                // Every other file is read straight from disk.
                if (filename.EndsWith("ENC.jpg", StringComparison.InvariantCultureIgnoreCase)
                    || filename.EndsWith("ENC.jpeg", StringComparison.InvariantCultureIgnoreCase))
                {
                    image = LibraryAdapter.GetImage(filename);
                }
                else
                {
                    image = Image.FromFile(filename);
                }
                // The box gets the new image before the old one is disposed, so the disposed image
                // is never the one on display.
                var oldImage = this.picMain.Image;
                this.picMain.Image = image;
                if (oldImage != null && oldImage != image)
                {
                    oldImage.Dispose();
                }
                // Fits the new image to the box, and the title below then shows the zoom that
                // results.
                this.picMain.ZoomAuto();

                // Reached only after a successful load. Any exception jumps to the empty catch, so
                // the previous image, path and title all stay as they were.
                this.imagePath = filename;
                var info = new FileInfo(this.imagePath);
                this.Text = string.Format("{0} {1}%", info.Name, this.picMain.Zoom);
            }
            catch (Exception ) { }
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            
            if(this.MainForm != null)
            {
                // Closing this viewer also closes the main window, which OnShown had hidden.
                this.MainForm.Close();
            }
        }

        /// <summary>
        /// Keys are bare file names and values are full paths. Keeping them sorted by name gives
        /// the arrows a stable order, and IndexOfKey can find the current file.
        /// </summary>
        private SortedList<string, string> mGetSortedList(FileInfo info)
        {
            var names = new SortedList<string, string>();
            foreach (var file in info.Directory.EnumerateFiles())
            {
                if (string.Compare(file.Extension, ".jpg", true) == 0
                    || string.Compare(file.Extension, ".jpeg", true) == 0
                    || string.Compare(file.Extension, ".png", true) == 0
                    || string.Compare(file.Extension, ".bmp", true) == 0)
                {
                    names.Add(file.Name, file.FullName);
                }
            }
            return names;
        }
        private void btnPre_Click(object sender, EventArgs e)
        {
            if (this.imagePath != null)
            {
                var info = new FileInfo(this.imagePath);
                var list = this.mGetSortedList(info);
                int index = list.IndexOfKey(info.Name);
                // Adding Count before the modulo keeps the index non-negative. With 5 files and
                // the current at index 0, (0 - 1 + 5) % 5 = 4, which wraps to the last file.
                ShowImage(list.Values[(index - 1 + list.Count) % list.Count]);
            }    
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.imagePath != null)
            {
                var info = new FileInfo(this.imagePath);
                var list = this.mGetSortedList(info);
                int index = list.IndexOfKey(info.Name);
                // With 5 files and the current at index 4, (4 + 1 + 5) % 5 = 0, which wraps to the
                // first file. If the current file is missing from the list, IndexOfKey gives -1
                // and this shows index 0.
                ShowImage(list.Values[(index + 1 + list.Count) % list.Count]);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            var filename = mSelectImageFile();
            if (filename != null)
            {
                this.ShowImage(filename);
            }
        }
        public static string mSelectImageFile()
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Multiselect = false;
                dlg.Filter = "Image File(*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
                var result = dlg.ShowDialog();
                // Only an OK or Yes result returns the chosen path. Cancelling returns null, which
                // btnOpen_Click skips. The method is static, so it can be called without a viewer
                // window.
                if (result == DialogResult.Yes || result == DialogResult.OK)
                {
                    return dlg.FileName;
                }
                dlg.Dispose();
            }
            return null;
        }
    }
}
