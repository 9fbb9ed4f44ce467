/*
 * Static helpers that clear a ComboBox and fill it with ListItem entries from arrays or an
 * ArrayList, each keyed by its 1-based position. Some overloads stop at a sentinel value, and
 * items added before it stay in the box.
 */
using System.Collections;
using System.Windows.Forms;

namespace SmartEyeManager
{
	internal class AddListToComboBox
	{
		public static void AddListComboBox(string[] name, int num, ComboBox comboBox)
		{
			comboBox.Items.Clear();
			// The caller supplies num, which must not exceed the array length.
			for (int i = 0; i < num; i++)
			{
				// A null entry and an empty string both end the fill early; break and return have
				// the same effect here because nothing follows the loop.
				if (name[i] == null)
				{
					break;
				}
				if (name[i].Length == 0)
				{
					return;
				}
				// Keys start at 1, so name[0] becomes item 1.
				ListItem listItem = new ListItem(i + 1, name[i]);
				comboBox.Items.Add(listItem);
			}
		}

		public static void AddListComboBox(int[] value, int num, ComboBox comboBox)
		{
			comboBox.Items.Clear();
			for (int i = 0; i < num; i++)
			{
				ListItem listItem = new ListItem(i + 1, value[i]);
				comboBox.Items.Add(listItem);
			}
		}

		public static void AddListComboBox(double[] value, int num, ComboBox comboBox)
		{
			comboBox.Items.Clear();
			for (int i = 0; i < num; i++)
			{
				ListItem listItem = new ListItem(i + 1, value[i]);
				comboBox.Items.Add(listItem);
			}
		}

		public static void AddListComboBox(ArrayList value, int dataType, ComboBox comboBox)
		{
			comboBox.Items.Clear();
			ListItem listItem = null;
			for (int i = 0; i < value.Count; i++)
			{
				// dataType picks the cast applied to each element: 1 is int, 2 is string and 3 is
				// ImageRect.
				switch (dataType)
				{
				case 1:
				{
					int num = (int)value[i];
					// A zero int ends the list, so {5, 0, 7} yields only item 1.
					if (num == 0)
					{
						return;
					}
					listItem = new ListItem(i + 1, num);
					break;
				}
				case 2:
				{
					listItem = new ListItem(i + 1, (string)value[i]);
					break;
				}
				case 3:
				{
					SelraRix.ImageRect imageRect = (SelraRix.ImageRect)value[i];
					// A 0 x 0 size ends the list; a width of 640 and height of 480 displays as
					// "640 x 480".
					if (imageRect.imageSize.width == 0 && imageRect.imageSize.height == 0)
					{
						return;
					}
					string text = imageRect.imageSize.width + " x " + imageRect.imageSize.height;
					listItem = new ListItem(i + 1, text);
					break;
				}
				}
				comboBox.Items.Add(listItem);
			}
		}
	}
}
