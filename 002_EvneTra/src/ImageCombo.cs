/*
 * A combo box that draws its own items. OnDrawItem paints the background and focus, then an image
 * from ImageList when the item is an ImageComboItem with an ImageIndex in range, then the text to
 * the image's right. The text uses the item's colour, and a bold font when Mark is set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// A combo box whose items (ImageComboItem) show the image of their ImageIndex in ImageList
    /// before their text. Items that are not ImageComboItem show their text only.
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
            // Index -1 occurs when there is no item to draw, for example the empty edit area, so
            // only the background is painted.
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
                // Centres the image vertically: a 20-pixel row and a 16-pixel image put it 2
                // pixels below the top.
                e.Graphics.DrawImage(image, x, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2);
                // The text starts 2 pixels after the image.
                x += image.Width + 2;
            }
            // Transparent marks an item with no colour of its own, so the system's item colour is
            // used.
            Color color = (imageItem != null && imageItem.ForeColor != Color.Transparent) ? imageItem.ForeColor : e.ForeColor;
            Font font = (imageItem != null && imageItem.Mark) ? new Font(e.Font, FontStyle.Bold) : e.Font;
            TextRenderer.DrawText(e.Graphics, item.ToString(), font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height), color, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            // Only the bold font created above is disposed; e.Font belongs to the caller.
            if (font != e.Font)
            {
                font.Dispose();
            }
            base.OnDrawItem(e);
        }
    }
}
