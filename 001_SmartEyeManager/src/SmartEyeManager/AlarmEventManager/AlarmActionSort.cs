/*
 * Orders alarm tree nodes by their int Tag, usable wherever an IComparer is accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SmartEyeManager.AlarmEventManager
{
	public class AlarmActionSort : IComparer
	{
		public int Compare(object x, object y)
		{
			TreeNode treeNode = x as TreeNode;
			TreeNode treeNode2 = y as TreeNode;
			if (treeNode == null || treeNode2 == null)
			{
				return 0;
			}
			// Two Tag-1 nodes sort by their Name parsed as an integer, so "9" precedes "10".
			if (1 == (int)treeNode.Tag && 1 == (int)treeNode2.Tag)
			{
				return int.Parse(treeNode.Name) - int.Parse(treeNode2.Name);
			}
			// Tag-6 nodes come before any others.
			if (6 == (int)treeNode.Tag && 6 != (int)treeNode2.Tag)
			{
				return -1;
			}
			if (6 != (int)treeNode.Tag && 6 == (int)treeNode2.Tag)
			{
				return 1;
			}
			// Two nonzero tags compare equal; if either tag is 0, the nodes sort by Text.
			if ((int)treeNode.Tag != 0 && (int)treeNode2.Tag != 0)
			{
				return 0;
			}
			return treeNode.Text.CompareTo(treeNode2.Text);
		}
	}
}
