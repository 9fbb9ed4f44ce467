using System.Drawing;
using System.Windows.Forms;

namespace SmartEyeManager.CustomCtrls
{
    /// <summary>
    /// A combo box whose ImageComboItem items show the image of their ImageIndex in ImageList
    /// before their text (the decoder's window layouts); other items show their text only.
    /// </summary>
    public class ImageCombo : ComboBox
    {
        public ImageCombo()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                base.OnDrawItem(e);
                return;
            }
            object item = Items[e.Index];
            ImageComboItem imageItem = item as ImageComboItem;
            int x = e.Bounds.Left;
            if (imageItem != null && ImageList != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < ImageList.Images.Count)
            {
                Image image = ImageList.Images[imageItem.ImageIndex];
                e.Graphics.DrawImage(image, x, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2);
                x += image.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            base.OnDrawItem(e);
        }
    }

    /// <summary>An ImageCombo item: its text and the index of its image (-1 for none).</summary>
    public class ImageComboItem
    {
        public ImageComboItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public string Text { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
