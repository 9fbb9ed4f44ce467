/*
 * Keeps each face in the chat input box as a GifBox child control tied to one OBJECT_CHAR
 * placeholder in Text, with m_faces in the same order as the placeholders. placeFaces runs after
 * every text change and vertical scroll. It moves the n-th face onto the n-th placeholder and
 * removes faces left over from the end of the list. GetReObjectList pairs faces with placeholders
 * the same way. Ctrl+V with files or an image on the clipboard goes to the two delegates instead
 * of the box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// An object embedded in the chat input box: its character position and its COM pointer.
    /// </summary>
    public class REOBJECT
    {
        public int cp;
        public IntPtr poleobj;
    }

    /// <summary>
    /// The chat input box. A face is kept as a GifBox over one placeholder character of the text;
    /// pasting a file or an image hands it to the chat window instead of inserting it.
    /// </summary>
    public class CustomRichTextBox : RichTextBox
    {
        /// <summary>The character that stands for an embedded face in Text.</summary>
        public const char OBJECT_CHAR = '\uFFFC';

        public delegate void DeleGetACopyFile(String szFilePath);
        public delegate void DeleGetAImageFromClipboard(Image img);

        public DeleGetACopyFile OnGetACopyFile;
        public DeleGetAImageFromClipboard onGetAImageFromClipboard;

        /// <summary>
        /// The index in this list is the face's placeholder rank in Text, not its character
        /// position.
        /// </summary>
        private List<GifBox> m_faces = new List<GifBox>();

        public CustomRichTextBox()
        {
            TextChanged += (s, e) => placeFaces();
            VScroll += (s, e) => placeFaces();
        }

        public void InsertImageUseGifBox(Image img)
        {
            GifBox face = new GifBox(GifBox.DrawType.DrawType_Event);
            face.Image = img;
            face.ImageName = img.Tag as string;
            int height = Font.Height;
            face.Size = new Size(height, height);
            int position = SelectionStart;
            int before = 0;
            for (int i = 0; i < position && i < Text.Length; i++)
            {
                if (Text[i] == OBJECT_CHAR)
                {
                    before++;
                }
            }
            // Math.Min keeps the index in range when Text holds more placeholders than faces.
            m_faces.Insert(Math.Min(before, m_faces.Count), face);
            Controls.Add(face);
            SelectedText = OBJECT_CHAR.ToString();
            placeFaces();
        }

        /// <summary>
        /// The faces in text order. A face whose placeholder was deleted is dropped.
        /// </summary>
        public List<REOBJECT> GetReObjectList()
        {
            List<REOBJECT> list = new List<REOBJECT>();
            int index = 0;
            string text = Text;
            // Stopping when the faces run out means placeholders without a face get no entry.
            for (int cp = 0; cp < text.Length && index < m_faces.Count; cp++)
            {
                if (text[cp] == OBJECT_CHAR)
                {
                    REOBJECT reObject = new REOBJECT();
                    reObject.cp = cp;
                    // GetIUnknownForObject works here because GifBox is marked ComVisible.
                    reObject.poleobj = Marshal.GetIUnknownForObject(m_faces[index++]);
                    list.Add(reObject);
                }
            }
            return list;
        }

        private void placeFaces()
        {
            string text = Text;
            int index = 0;
            for (int cp = 0; cp < text.Length && index < m_faces.Count; cp++)
            {
                if (text[cp] == OBJECT_CHAR)
                {
                    m_faces[index++].Location = GetPositionFromCharIndex(cp);
                }
            }
            // With 3 faces but only 2 placeholders left, index ends at 2, so the last face is
            // removed and disposed.
            while (m_faces.Count > index)
            {
                GifBox face = m_faces[m_faces.Count - 1];
                m_faces.RemoveAt(m_faces.Count - 1);
                Controls.Remove(face);
                if (!face.IsDisposed)
                {
                    face.Dispose();
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V))
            {
                // Returning true consumes the key even when no listed file exists, so nothing is
                // pasted into the text.
                if (Clipboard.ContainsFileDropList() && OnGetACopyFile != null)
                {
                    foreach (string file in Clipboard.GetFileDropList())
                    {
                        if (File.Exists(file))
                        {
                            OnGetACopyFile(file);
                        }
                    }
                    return true;
                }
                if (Clipboard.ContainsImage() && onGetAImageFromClipboard != null)
                {
                    onGetAImageFromClipboard(Clipboard.GetImage());
                    return true;
                }
            }
            // Any other key, or a paste with neither handler's content, keeps the default
            // behaviour.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
