/*
 * Makes alarm nodes in a video-review tree blink by toggling their icon and hiding their text on a
 * WinForms timer. StartNodeBlink finds the node through the parent control, wraps it in a
 * BlinkNode kept in a shared list, moves it to the top of the tree and starts the timer. Each tick
 * first drops nodes whose blinking has ended (flag cleared or time limit reached), restoring their
 * text and status icon. It then toggles the nodes that are left. Once the list is empty, the timer
 * stops and the parent control is asked to re-sort the tree.
 */
using static SelraRix.CuSession;
using System;
using System.Collections;
using System.Windows.Forms;

namespace EvneTra 
{
	public class TreeNodeBlink
	{
		/// <summary>
		/// Blink state for one tree node; the node's original text is captured at construction so
		/// stop() can restore it after blinking blanks it.
		/// </summary>
		public class BlinkNode
		{
			private const int BLINK_LIGHT = 16;
			private const int BLINK_DARK = 17;

			private TreeNodeBlink m_parent;
			public TreeNodeInType m_TreeNode;
			/// <summary>
			/// Time of the last toggle in milliseconds; it starts at 0, so the first Blink() call
			/// always toggles at once.
			/// </summary>
			private long m_iTickCount;
			private int m_iBlinkCount;
			/// <summary>
			/// Time of the first toggle, used by isBlink() to measure the configured blink
			/// duration.
			/// </summary>
			private long m_iBlinkTime;
			private bool m_bNormalStatus;
			private String m_NodeText;

			public BlinkNode(TreeNodeInType treeNode, TreeNodeBlink parent)
			{
				m_parent = parent;
				m_TreeNode = treeNode;
				m_iTickCount = 0;
				m_iBlinkCount = 0;
				m_iBlinkTime = 0;
				m_bNormalStatus = true;
				m_NodeText = treeNode.Text;
			}

			public void Blink()
			{
				long curTime;
				DateTime currentTime = DateTime.Now;
				// Ticks are 100 ns units, so dividing by 10000 gives milliseconds; e.g. 5,000,000
				// ticks is 500 ms.
				curTime = currentTime.Ticks / 10000; //返回的是 ms
				// The timer fires about every 10 ms, but a toggle happens only after more than 500
				// ms have passed, giving a blink period of roughly one second.
				if (curTime - m_iTickCount > 500)
				{
					if(m_iBlinkCount == 0)
					{
						m_iBlinkTime = curTime;
					}

					blink();
					m_iBlinkCount++;
					m_iTickCount = DateTime.Now.Ticks / 10000;
				}
			}

			public bool isBlink()
			{
				// A flagged node that has not toggled yet is kept, since m_iBlinkTime has not been
				// set and the duration check cannot run.
				if (m_TreeNode.bFlicker && m_iBlinkCount == 0)
				{
					return true;
				}
				else if (!m_TreeNode.bFlicker || (m_parent.m_globalParam.config.NodeBlinkTime != -1 &&
					DateTime.Now.Ticks / 10000 - m_iBlinkTime >= m_parent.m_globalParam.config.NodeBlinkTime * 1000))
				{
					stop();
					return false;
				}
				else
				{
					return true;
				}
			}

			private void blink()
			{
				if (m_TreeNode == null)
				{
					return;
				}
				// Normal status switches to the light image and keeps the text; the next call
				// switches to the dark image and empties the text, then the flag flips.
				m_TreeNode.SelectedImageIndex = m_TreeNode.ImageIndex = m_bNormalStatus ? BLINK_LIGHT : BLINK_DARK;
				m_TreeNode.Text = m_bNormalStatus ? m_NodeText : "";
				m_bNormalStatus = !m_bNormalStatus;
			}

			public void stop()
			{
				m_iBlinkCount = 0;
				m_iTickCount = 0;
				m_bNormalStatus = true;
				m_TreeNode.bFlicker = false;
				m_TreeNode.Text = m_NodeText;
				// When the Pu is not found, the method returns here, leaving the icon unrestored
				// and the map review list not told.
				Pu pu = m_parent.GetPuByID(m_TreeNode.Name);
				if (pu == null)
				{
					return;
				}
				// Restores the node's regular status icon, replacing the blink images.
				m_parent.m_Parent.setPuStatus(m_TreeNode, pu);

				m_parent.m_globalParam.mapReviewList.StopFlckerOnTimeOver(m_TreeNode.Name);
			}
		}

		private MonitorGlobalParam m_globalParam;
		private VideoReviewControl m_Parent;
		private ArrayList m_blinkNodeList;
		private Timer m_timerBlink;

		public TreeNodeBlink(MonitorGlobalParam global, VideoReviewControl parent)
		{
			m_globalParam = global;
			m_Parent = parent;
			m_blinkNodeList = new ArrayList ();
			m_blinkNodeList.Clear ();
			CreateTimerBlink();
		}

		public bool StartNodeBlink(String szPuID)
		{
			if(szPuID.Length <= 0 || m_Parent == null)
			{
				return false;
			}
			// Replaces every "UA" in the ID with "PU" so callers can pass either form and match
			// tree node names.
			szPuID = szPuID.Replace("UA", "PU");//有可能会传PU，需要替换下
			TreeNodeInType session = m_Parent.getSession(m_globalParam.garnemexSession.DefaultSessionName);
			if (session == null)
			{
				return false;
			}

			// An existing entry is reused, so repeated starts for the same ID never add a
			// duplicate to the list.
			BlinkNode blinkNode = FindBlinkNode(szPuID);
			
			if(blinkNode == null)
			{
				// 遍历树，找到 szUaID 的树节点，并新建一个 BlinkNode 放进列表中
				TreeNodeInType node = m_Parent.GetAlarmPuNode(szPuID);
				if(node == null)
				{
					return false;
				}
				blinkNode = CreateBlinkNode(node);
				node.bFlicker = true;
			}
			else
			{
				if (!blinkNode.m_TreeNode.bFlicker)
				{
					blinkNode.m_TreeNode.bFlicker = true;
				}
			}

			if (m_timerBlink == null)
			{
				CreateTimerBlink();
			}
			if (!m_timerBlink.Enabled)
			{
				// A 10 ms interval only sets how often the list is checked; the visible toggle
				// rate comes from the 500 ms test in Blink().
				m_timerBlink.Interval = 10;
				m_timerBlink.Start();
			}

			// Moves the blinking node to the first position in the tree.
			m_Parent.InsertFirstPos(blinkNode.m_TreeNode);
			return true;
		}

		public bool StopNodeBlink(String szPuID)
		{
			if(szPuID.Length <= 0 || m_Parent == null)
			{
				return false;
			}
			szPuID = szPuID.Replace("UA", "PU");
			TreeNodeInType session = m_Parent.getSession(m_globalParam.garnemexSession.DefaultSessionName);
			if (session == null)
			{
				return false;
			}
			TreeNodeInType node = m_Parent.GetAlarmPuNode(szPuID);
			if (node == null)
			{
				return false;
			}

			BlinkNode blinkNode = FindBlinkNode(szPuID);
			if (blinkNode == null)
			{
				// With no list entry the flag is cleared directly; when there is an entry,
				// RemoveBlinkNode clears it through stop().
				node.bFlicker = false;
			}

			RemoveBlinkNode(node);
			// The tree is re-sorted only when the last blinking node is removed, which undoes the
			// first-position moves.
			if (m_blinkNodeList.Count <= 0 && m_timerBlink.Enabled)
			{
				m_timerBlink.Stop();
				m_Parent.StartTreeNodeSort();
			}
			return true;
		}

		public void StopBlinkAll()
		{
			// Removes only the entries whose isBlink() reports false; entries still within their
			// blink period stay in the list.
			if (m_blinkNodeList.Count > 0)
			{
				int i = 0;
				while (i < m_blinkNodeList.Count)
				{
					BlinkNode node = (BlinkNode)m_blinkNodeList[i];
					if (!node.isBlink())
					{
						node.stop();
						m_blinkNodeList.RemoveAt(i);
						// The scan restarts from index 0 after each removal, so no entry is
						// skipped when the list shifts.
						i = 0;
					}
					else
					{
						++i;
					}
				}
			}

			if (m_blinkNodeList.Count <= 0 && m_timerBlink.Enabled)
			{
				m_timerBlink.Stop();
				m_Parent.StartTreeNodeSort();
			}
		}

		public BlinkNode FindBlinkNode(String szPuID)
		{
			if (szPuID.Length <= 0 || m_blinkNodeList.Count <= 0)
			{
				return null;
			}
			
			BlinkNode node = null;
			for (int i = 0; i < m_blinkNodeList.Count; ++i)
			{
				BlinkNode tmpNode = (BlinkNode)m_blinkNodeList[i];
				// The match is case-insensitive and returns the first hit, e.g. "pu001" finds a
				// node named "PU001".
				if (tmpNode != null && szPuID.Equals(tmpNode.m_TreeNode.Name, StringComparison.CurrentCultureIgnoreCase))
				{
					node = tmpNode;
					break;
				}
			}

			return node;
		}

		public BlinkNode CreateBlinkNode(TreeNodeInType node)
		{
			if (node == null)
			{
				return null;
			}
			// No duplicate check is done here; callers look up FindBlinkNode first.
			BlinkNode blinkNode = new BlinkNode(node, this);
			m_blinkNodeList.Add(blinkNode);

			return blinkNode;
		}

		public void RemoveBlinkNode(TreeNodeInType node)
		{
			if (node == null)
			{
				return;
			}
			BlinkNode blinkNode = FindBlinkNode(node.Name);
			if (blinkNode != null)
			{
				blinkNode.stop();
				m_blinkNodeList.Remove(blinkNode);
			}
		}

		private void CreateTimerBlink()
		{
			if (m_timerBlink == null)
			{
				m_timerBlink = new Timer();
				m_timerBlink.Tick += new EventHandler(timerBlinkProc);
			}
		}

		public Pu GetPuByID(String szPuID)
		{
			if (m_globalParam.garnemexSession.DefaultSession == null || szPuID.Length <= 0)
			{
				return null;
			}

			return m_globalParam.garnemexSession.DefaultSession.GetPuByID(szPuID);
		}

        private void timerBlinkProc(Object myObject, EventArgs myEventArgs)
        {
            if (m_blinkNodeList.Count <= 0)
            {
                // On an empty list this stops the timer and triggers the tree sort.
                StopBlinkAll();
            }

            int i = 0;
            while (i < m_blinkNodeList.Count)
            {
                BlinkNode node = (BlinkNode)m_blinkNodeList[i];
                if (!node.isBlink())
                {
                    node.stop();
                    m_blinkNodeList.RemoveAt(i);
                    i = 0;
                }
                else
                {
                    ++i;
                }
            }

			// Toggling runs only after pruning, so a node that has just been stopped is not
			// blanked again.
			for (int j = 0; j < m_blinkNodeList.Count; ++j)
			{
				BlinkNode node = (BlinkNode)m_blinkNodeList[j];
				node.Blink();
			}

			// 为了禁止占用过多资源，这里睡一下
			System.Threading.Thread.Sleep(1);
		}
	}
}
