/*
 * Holds the data for one entry of an image combo list: display text, an image index, a mark flag,
 * a foreground colour and an arbitrary tag object. Each constructor sets a longer prefix of these
 * values, and any field it leaves out keeps its initializer or default (Transparent colour, index
 * -1, mark false, null text and tag). Every field can also be changed afterwards through its
 * matching property.
 */
using System.Drawing;

namespace EvneTra
{
    public class ImageComboItem
    {
        private bool mark;
        private object tag;
        private string text;
        /// <summary>
        /// Transparent stays the colour unless a constructor or the ForeColor setter replaces it.
        /// </summary>
        private Color forecolor = Color.FromKnownColor(KnownColor.Transparent);
        /// <summary>
        /// Stays -1 unless a constructor or ImageIndex supplies an index.
        /// </summary>
        private int imageindex = -1;

        public ImageComboItem()
        {
        }

        public ImageComboItem(string Text)
        {
            this.text = Text;
        }

        public ImageComboItem(string Text, int ImageIndex)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
        }

        public ImageComboItem(string Text, int ImageIndex, bool Mark, Color ForeColor, object Tag)
        {
            this.text = Text;
            this.imageindex = ImageIndex;
            this.mark = Mark;
            this.forecolor = ForeColor;
            this.tag = Tag;
        }

        public Color ForeColor
        {
            set { this.forecolor = value; }
            get { return this.forecolor; }
        }

        public int ImageIndex
        {
            set { this.imageindex = value; }
            get { return this.imageindex; }
        }

        public bool Mark
        {
            set { this.mark = value; }
            get { return this.mark; }
        }

        public object Tag
        {
            set { this.tag = value; }
            get { return this.tag; }
        }

        public string Text
        {
            set { this.text = value; }
            get { return this.text; }
        }

        /// <summary>
        /// A list control that shows items through ToString displays Text here; an item built
        /// without text returns null.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }
}
