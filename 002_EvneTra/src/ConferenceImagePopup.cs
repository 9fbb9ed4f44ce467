using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvneTra
{
    public class SelectFaceArgs : EventArgs
    {
        /// <summary>The face picked; its Tag holds the face file name.</summary>
        public Image Img;

        public SelectFaceArgs(Image img)
        {
            Img = img;
        }
    }

    public delegate void SelectFaceHnadler(object sender, SelectFaceArgs e);

    /// <summary>
    /// The face picker of the chat windows: a grid of the built-in faces (the chat window's face
    /// list) and of the user's own faces (*.gif in CustomImagePath). A click raises Selected.
    /// </summary>
    public class ConferenceImagePopup : Form
    {
        private FlowLayoutPanel m_panel = new FlowLayoutPanel();
        private Hashtable m_images = new Hashtable();
        private ToolTip m_toolTip = new ToolTip();
        private int m_itemWidth;
        private int m_itemHeight;

        public event SelectFaceHnadler Selected;

        public string ImagePath { get; set; }

        public string CustomImagePath { get; set; }

        /// <summary>Whether the user's own faces are offered too.</summary>
        public bool CanManage { get; set; }

        /// <summary>Whether a face's name shows as a tip over it.</summary>
        public bool ShowDemo { get; set; }

        public ConferenceImagePopup()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            m_panel.Dock = DockStyle.Fill;
            m_panel.AutoScroll = true;
            Controls.Add(m_panel);
            Deactivate += (s, e) => Hide();
        }

        /// <summary>
        /// Builds the grid: faces of itemWidth x itemHeight, columns x rows of them visible (the
        /// custom faces go to further rows), from the built-in face list (entries with an image
        /// name and an image).
        /// </summary>
        public void Init(int itemWidth, int itemHeight, int columns, int rows, int customColumns, int customRows, ArrayList faceList)
        {
            m_itemWidth = itemWidth;
            m_itemHeight = itemHeight;
            m_panel.Controls.Clear();
            m_images.Clear();
            foreach (object item in faceList)
            {
                if (item is ConferenceDialogSend.ChatFaceImageInfo)
                {
                    ConferenceDialogSend.ChatFaceImageInfo info = (ConferenceDialogSend.ChatFaceImageInfo)item;
                    addFace(info.m_imageName, info.m_image);
                }
                else if (item is P2PTalkFaceList.TalkFaceImageInfo)
                {
                    P2PTalkFaceList.TalkFaceImageInfo info = (P2PTalkFaceList.TalkFaceImageInfo)item;
                    addFace(info.m_szImageName, info.m_image);
                }
            }
            if (CanManage && CustomImagePath != null && Directory.Exists(CustomImagePath))
            {
                foreach (string file in Directory.GetFiles(CustomImagePath, "*.gif"))
                {
                    addFace(Path.GetFileName(file), Image.FromFile(file));
                }
            }
            int visibleRows = Math.Max(rows, customRows);
            ClientSize = new Size(Math.Max(columns, customColumns) * (itemWidth + 6) + SystemInformation.VerticalScrollBarWidth,
                visibleRows * (itemHeight + 6));
        }

        private void addFace(string name, Image image)
        {
            if (image == null || m_images.ContainsKey(name))
            {
                return;
            }
            image.Tag = name;
            m_images[name] = image;
            PictureBox box = new PictureBox();
            box.Size = new Size(m_itemWidth, m_itemHeight);
            box.SizeMode = PictureBoxSizeMode.Zoom;
            box.Image = image;
            box.Cursor = Cursors.Hand;
            if (ShowDemo)
            {
                m_toolTip.SetToolTip(box, name);
            }
            box.Click += (s, e) =>
            {
                Hide();
                if (Selected != null)
                {
                    Selected(this, new SelectFaceArgs(image));
                }
            };
            m_panel.Controls.Add(box);
        }

        /// <summary>The face of that file name (e.g. "f003.gif"), or null.</summary>
        public Image GetImageByImageCode(string imageCode)
        {
            Image image = (Image)m_images[imageCode];
            if (image == null && ImagePath != null && File.Exists(Path.Combine(ImagePath, imageCode)))
            {
                image = Image.FromFile(Path.Combine(ImagePath, imageCode));
            }
            return image;
        }

        /// <summary>Shows the picker just above (x, y); height is the button's height.</summary>
        public void Show(int x, int y, int height)
        {
            Location = new Point(x, Math.Max(0, y - height - Height));
            Show();
            Activate();
        }
    }
}
