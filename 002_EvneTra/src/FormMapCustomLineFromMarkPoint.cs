/*
 * Lets the user build an ordered list of mark points for a map line. The GlobalParam setter fills
 * the left list with every stored mark point, and the Line setter fills the right list with the
 * line's current points. Buttons and double-clicks copy points across, remove them and reorder the
 * right list. NewMarkPointList reads the right list back, and Preview sends its positions to the
 * map reviewer for mLineHandle, so GlobalParam and mLineHandle must be set before Preview is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.BVMapAdapter;

namespace EvneTra
{
    public partial class FormMapCustomLineFromMarkPoint : Form
	{
        private MonitorGlobalParam mGlobalParam;
		/// <summary>
		/// Passed unchanged to UpdateCustomMapLine on preview.
		/// </summary>
		public nint mLineHandle;
		private SelraRix.CustomMapMarkPointLine mMarkPointLine;

        public MonitorGlobalParam GlobalParam
        {
            set
            {
                mGlobalParam = value;
                for (int index = 0; index < mGlobalParam.localData.mapCustomMarkPoint.PointList.Count; ++index)
                {
                	SelraRix.CustomMapMarkPoint pt = mGlobalParam.localData.mapCustomMarkPoint.PointList[index];
                    mListSrc.Items.Add(pt);
                }
            }
        }

        public SelraRix.CustomMapMarkPointLine Line
        {
        	set
        	{
        		mMarkPointLine = value;
        		// Items are appended, so setting Line twice keeps the earlier points as well.
        		foreach (SelraRix.CustomMapMarkPoint it in mMarkPointLine.PointList)
        		{
        			mListDst.Items.Add(it);
        		}
        	}
        }
        
        public List<SelraRix.CustomMapMarkPoint> NewMarkPointList
        {
        	get
        	{
        		List<SelraRix.CustomMapMarkPoint> list = new List<SelraRix.CustomMapMarkPoint>();
        		foreach (SelraRix.CustomMapMarkPoint it in mListDst.Items)
        		{
        			if (it != null)
        			{
        				list.Add(it);
        			}
        		}
        		return list;
        	}
        }
        
       
		public FormMapCustomLineFromMarkPoint()
		{
			InitializeComponent();
		}
		
		void mButtonClick(object sender, EventArgs e)
		{
			if (sender == mBtnMove)
			{
				if (mListSrc.SelectedIndex >= 0)
				{
					// Copies rather than moves, so the left list never changes and one point may
					// appear several times in the line.
					mListDst.Items.Add(mListSrc.SelectedItem);
					mListDst.SelectedIndex = mListDst.Items.Count - 1;
				}
			}
			else if (sender == mBtnDel)
			{
				int index = mListDst.SelectedIndex;
				if (index >= 0)
				{
					mListDst.Items.RemoveAt(index);
					// Keeps the selection at the same position, or at the new last item: removing
					// index 2 of 3 items leaves 2, so index becomes 1. An emptied list gives -1,
					// which clears the selection.
					if (index >= mListDst.Items.Count)
						index = mListDst.Items.Count - 1;
					mListDst.SelectedIndex = index;
				}
			}
			else if (sender == mBtnUp)
			{
				int index = mListDst.SelectedIndex;
				if (index > 0)
				{
					int new_index = index - 1;
					// Swaps with the item above through tmp. Index 0 is skipped because nothing is
					// above it.
					object tmp = mListDst.Items[new_index];
					mListDst.Items[new_index] = mListDst.SelectedItem;
					mListDst.Items[index] = tmp;
					mListDst.SelectedIndex = new_index;
				}
			}
			else if (sender == mBtnDown)
			{
				int index = mListDst.SelectedIndex;
				// -1 means nothing is selected, and the last item cannot move down.
				if (index != -1 && index != mListDst.Items.Count - 1)
				{
					int new_index = index + 1;
					object tmp = mListDst.Items[new_index];
					mListDst.Items[new_index] = mListDst.SelectedItem;
					mListDst.Items[index] = tmp;
					mListDst.SelectedIndex = new_index;
				}
			}
			else if (sender == mBtnOK)
			{
				DialogResult = DialogResult.Yes;
				Close();
			}
			else if (sender == mBtnCancel)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else if (sender == mBtnPreview)
			{
				List<SelraRix.CustomMapMarkPoint> list = NewMarkPointList;
				// A line needs at least two points, so with fewer the preview does nothing.
				if (list.Count >= 2)
				{
					List<BVMAP_Point> new_points_list = new List<BVMAP_Point>();
					foreach (SelraRix.CustomMapMarkPoint it in list)
					{
						new_points_list.Add(it.Pos);
					}
					mGlobalParam.mapReviewer.UpdateCustomMapLine(mGlobalParam.bvMapHandle, mLineHandle, new_points_list);
				}
			}
		}
		
		void ListMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (sender == mListSrc)
			{
				if (mListSrc.SelectedIndex >= 0)
				{
					mListDst.Items.Add(mListSrc.SelectedItem);
					mListDst.SelectedIndex = mListDst.Items.Count - 1;
				}
			}
			else if (sender == mListDst)
			{
				if (mListDst.SelectedIndex >= 0)
				{
					// Unlike the < button, this leaves nothing selected afterwards.
					mListDst.Items.RemoveAt(mListDst.SelectedIndex);
				}
			}
		}

        void FormMapCustomLineFromMarkPoint_Load(object sender, EventArgs e)
        {
        	ChangeLanguage();
        }

        public virtual void ChangeLanguage()
        {
        	MultiLanguage.ReadConvertString(this);
        	MultiLanguage.ChangeFont(this);
        }
	}
}
