/*
 * Preview form on which the title, time, GPS and channel labels are placed by dragging them with
 * the mouse. Callers set each label's text, position and font size through its set method, and a
 * size of zero or less blanks that label instead. A drag uses the shared fields curX, curY and
 * Mousedown. MouseDown records where inside the label the press happened and captures the mouse,
 * MouseMove keeps that point under the cursor and raises the label's event with the new top-left
 * corner, and MouseUp ends the drag. Closing only hides the form, so the same instance and its
 * subscribers can be shown again.
 */
using System.Windows.Forms;

namespace SmartEyeManager.PUControlManager
{
	/// <summary>
	/// The sender is the dragged label, and x, y are its new top-left corner in the form's client
	/// coordinates.
	/// </summary>
	public delegate void EventcurPoint(object sender, int x, int y);
	public class PuConfig_ShowPreview : Form
	{
		public PuConfig_ShowPreview()
		{
			this.InitializeComponent();
		}
		#region 字符位置设置 + GPS显示面板文字位置设置

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labeltitle;
		private System.Windows.Forms.Label labelGps;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Label labelChannel;

		#region GPS 文字位置设置

		/// <summary>
		/// Backing delegate for HandlePointGps, raised from labelGps_MouseMove.
		/// </summary>
		private EventcurPoint handlePointGps;
		public event EventcurPoint HandlePointGps
		{
			// Adds a handler without a lock. Delegate.Combine builds a new list from the value
			// read, and CompareExchange stores it only if the field still holds that value.
			// Otherwise the loop retries with the value another thread stored.
			add
			{
				EventcurPoint handler = handlePointGps;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Combine(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointGps, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
			// Removes a handler the same way, retrying until no other thread has changed the field
			// between the read and the swap.
			remove
			{
				EventcurPoint handler = handlePointGps;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Remove(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointGps, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
		}
		#endregion

		#region 通道文字位置设置
		/// <summary>
		/// Backing delegate for HandlePointChannel, raised from labelChannel_MouseMove. Its add and
		/// remove use the same compare-exchange retry as HandlePointGps.
		/// </summary>
		private EventcurPoint handlePointChannel;
		public event EventcurPoint HandlePointChannel
		{
			add
			{
				EventcurPoint handler = handlePointChannel;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Combine(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointChannel, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
			remove
			{
				EventcurPoint handler = handlePointChannel;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Remove(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointChannel, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
		}
		#endregion
		#region 标题文字位置设置
		/// <summary>
		/// 标题文字位置设置
		/// </summary>
		private EventcurPoint handlePointWord;
		/// <summary>
		/// Raised from labelTitle_MouseMove through handlePointWord, with the same lock-free add
		/// and remove.
		/// </summary>
		public event EventcurPoint HandlePointWord
		{
			add
			{
				EventcurPoint handler = handlePointWord;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Combine(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointWord, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
			remove
			{
				EventcurPoint handler = handlePointWord;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Remove(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointWord, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
		}
		#endregion

		#region 时间文字位置设置

		private EventcurPoint handlePointTime;
		/// <summary>
		/// Raised from labelTime_MouseMove through handlePointTime, with the same lock-free add and
		/// remove.
		/// </summary>
		public event EventcurPoint HandlePointTime
		{
			add
			{
				EventcurPoint handler = handlePointTime;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Combine(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointTime, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
			remove
			{
				EventcurPoint handler = handlePointTime;
				EventcurPoint preHandler;
				do
				{
					preHandler = handler;
					EventcurPoint newHandler = (EventcurPoint)System.Delegate.Remove(preHandler, value);

					handler = System.Threading.Interlocked.CompareExchange(
						ref handlePointTime, newHandler, preHandler);
				}
				while (handler != preHandler);
			}
		}
		#endregion
		#region 标题文字位置设置

		/// <summary>
		/// A wordSize of zero or less sets the text to one space and leaves the position and font
		/// as they were. Otherwise the label gets the text, the position, a 宋体 font of wordSize
		/// points and green text.
		/// </summary>
		public void setLabelTitle(string stringTitle, int x, int y, int wordSize)
		{
			if (wordSize <= 0)
				this.labeltitle.Text = " ";
			else
			{
				this.labeltitle.Text = stringTitle;
				this.labeltitle.Location = new System.Drawing.Point(x, y);
				this.labeltitle.Font = new System.Drawing.Font("宋体", wordSize);
				this.labeltitle.ForeColor = System.Drawing.Color.Green;
			}
		}
		#endregion

		#region 时间文字位置设置
		/// <summary>
		/// Shows a fixed sample date and time in the layout that timeFormat names, so the user can
		/// judge its size while placing it. timeFormat must match one of the listed strings
		/// exactly; any other value keeps the label's previous text.
		/// </summary>
		public void setlabelTime(string timeFormat, string timeSplit, int xPos, int yPos,
						int wordSize)
		{

			if (wordSize <= 0)
				this.labelTime.Text = " ";
			else
			{
				this.labelTime.Location = new System.Drawing.Point(xPos, yPos);
				// AutoSize lets the label width follow the length of the chosen sample text.
				this.labelTime.AutoSize = true;
				this.labelTime.Font = new System.Drawing.Font("宋体", wordSize);
				this.labelTime.ForeColor = System.Drawing.Color.Green;

				// Formats written with Chinese unit characters ignore timeSplit.
				if (timeFormat.Equals("DD日MM月YYYY年 hh:mm:ss"))
				{
					this.labelTime.Text = "01日01月2001年 13:01:01";
				}

				if (timeFormat.Equals("DD日MM月YYYY年 星期W hh:mm:ss"))
				{
					this.labelTime.Text = "01日01月2001年 星期一 13:01:01";
				}

				if (timeFormat.Equals("MM月DD日YYYY年 hh:mm:ss"))
				{
					this.labelTime.Text = "01月01日2001年 13:01:01";
				}

				if (timeFormat.Equals("MM月DD日YYYY年 星期W hh:mm:ss"))
				{
					this.labelTime.Text = "01月01日2001年 星期一 13:01:01";
				}

				if (timeFormat.Equals("YYYY年MM月DD日 hh:mm:ss"))
				{
					this.labelTime.Text = "2001年01月01日 13:01:01";
				}

				if (timeFormat.Equals("YYYY年MM月DD日 星期W hh:mm:ss"))
				{
					this.labelTime.Text = "2001年01月01日 星期一 13:01:01";
				}

				// Dash formats build the date from timeSplit: with "/" this gives 2001/01/01
				// 13:01:01.
				if (timeFormat.Equals("YYYY-MM-DD hh:mm:ss"))
				{
					this.labelTime.Text = "2001" + timeSplit + "01" + timeSplit + "01" + " 13:01:01";
				}

				if (timeFormat.Equals("YYYY-MM-DD 星期W hh:mm:ss"))
				{
					this.labelTime.Text = "2001" + timeSplit + "01" + timeSplit + "01" + " " +
											"星期一" + " 13:01:01";
				}

				if (timeFormat.Equals("DD-MM-YYYY hh:mm:ss"))
				{
					this.labelTime.Text = "01" + timeSplit + "01" + timeSplit + "2001" + " 13:01:01";
				}

				if (timeFormat.Equals("DD-MM-YYYY 星期W hh:mm:ss"))
				{
					this.labelTime.Text = "01" + timeSplit + "01" + timeSplit + "2001" + " " +
											"星期一" + " 13:01:01";
				}

				// Because the day and month samples are both 01, the MM-DD forms give the same
				// text as the DD-MM forms.
				if (timeFormat.Equals("MM-DD-YYYY hh:mm:ss"))
				{
					this.labelTime.Text = "01" + timeSplit + "01" + timeSplit + "2001" + " 13:01:01";
				}

				if (timeFormat.Equals("MM-DD-YYYY 星期W hh:mm:ss"))
				{
					this.labelTime.Text = "01" + timeSplit + "01" + timeSplit + "2001" + " " +
											"星期一" + " 13:01:01";
				}

				// Both no-time format names still show the full sample, weekday included, so the
				// label stays visible and can be placed.
				if (timeFormat.Equals("不叠加时间"))
				{
					this.labelTime.Text = "01" + timeSplit + "01" + timeSplit + "2001" + " " +
											"星期一" + " 13:01:01";
				}

				if (timeFormat.Equals("No time"))
				{
					this.labelTime.Text = "01" + timeSplit + "01" + timeSplit + "2001" + " " +
											"星期一" + " 13:01:01";
				}
			}
		}
		#endregion

		#region GPS文字位置设置
		/// <summary>
		/// Uses fixed sample coordinates as the GPS preview text, with the same zero-size rule as
		/// the title.
		/// </summary>
		public void setLabelGps(int xPos, int yPos, int wordSize)
		{
			if (wordSize <= 0)
				this.labelGps.Text = " ";
			else
			{
				this.labelGps.Text = "LAT:31.8517  LON:117.1979";
				this.labelGps.Location = new System.Drawing.Point(xPos, yPos);
				this.labelGps.AutoSize = true;
				this.labelGps.Font = new System.Drawing.Font("宋体", wordSize);
				this.labelGps.ForeColor = System.Drawing.Color.Green;
			}
		}
		#endregion

		#region 通道文字位置设置

		/// <summary>
		/// Shows the fixed word channel, with the same zero-size rule as the title.
		/// </summary>
		public void setLabelChannel(int xPos, int yPos, int wordSize)
		{
			if (wordSize <= 0)
				this.labelChannel.Text = " ";
			else
			{
				this.labelChannel.Text = "channel";
				this.labelChannel.Location = new System.Drawing.Point(xPos, yPos);
				this.labelChannel.Font = new System.Drawing.Font("宋体", wordSize);
				this.labelChannel.ForeColor = System.Drawing.Color.Green;
			}
		}
		#endregion

		/// <summary>
		/// Drag state shared by all four labels: curX and curY are the press point inside the
		/// label, and Mousedown means a drag is under way. Because one set of fields serves every
		/// label, only one label can be dragged at a time.
		/// </summary>
		public int curX = 0;
		public int curY = 0;
		public bool Mousedown = false;
		#region 方法
		#region 标题事件

		private void labelTitle_MouseMove(object sender, MouseEventArgs e)
		{
			if (Mousedown)
			{
				// Cursor.Position is in screen coordinates, so it is converted to client
				// coordinates before the grab offset is subtracted. With the cursor at client
				// (200, 100) and an offset of (10, 5), the label moves to (190, 95).
				System.Drawing.Point mousePoint = new System.Drawing.Point(Cursor.Position.X,
					Cursor.Position.Y);
				System.Drawing.Point clientPoint = this.PointToClient(mousePoint);

				this.labeltitle.Location = new System.Drawing.Point(clientPoint.X - this.curX,
					clientPoint.Y - this.curY);
				// With no subscriber, the label still moves but no position is reported.
				if (this.handlePointWord != null)
				{
					this.handlePointWord(sender, clientPoint.X - curX, clientPoint.Y - curY);
				}

			}
		}

		private void labelTitle_MouseUp(object sender, MouseEventArgs e)
		{
			this.Mousedown = false;
			// Releases the mouse capture taken in MouseDown, so later moves no longer reach this
			// label.
			this.labeltitle.Capture = false;
		}

		private void labelTitle_MouseDown(object sender, MouseEventArgs e)
		{
			// e.X and e.Y are relative to the label, which keeps the grabbed point under the
			// cursor during the drag.
			this.curX = e.X;
			this.curY = e.Y;
			this.Mousedown = true;
			// Capture keeps delivering moves to this label even when the cursor leaves its bounds.
			this.labeltitle.Capture = true;
		}
		#endregion

		#region GPS 事件

		/// <summary>
		/// Same drag logic as the title, reporting through handlePointGps.
		/// </summary>
		private void labelGps_MouseMove(object sender, MouseEventArgs e)
		{
			if (Mousedown)
			{
				System.Drawing.Point mousePoint = new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y);
				System.Drawing.Point clientPoint = this.PointToClient(mousePoint);

				this.labelGps.Location = new System.Drawing.Point(clientPoint.X - this.curX, clientPoint.Y - this.curY);
				if (this.handlePointGps != null)
				{
					this.handlePointGps(sender, clientPoint.X - curX, clientPoint.Y - curY);
				}
			}
		}

		private void labelGps_MouseDown(object sender, MouseEventArgs e)
		{
			this.curX = e.X;
			this.curY = e.Y;
			this.Mousedown = true;
			this.labelGps.Capture = true;
		}
		private void labelGps_MouseUp(object sender, MouseEventArgs e)
		{
			this.Mousedown = false;
			this.labelGps.Capture = false;
		}
		#endregion

		#region 通道事件
		/// <summary>
		/// Starts a channel drag the same way as the title.
		/// </summary>
		private void labelChannel_MouseDown(object sender, MouseEventArgs e)
		{
			this.curX = e.X;
			this.curY = e.Y;
			this.Mousedown = true;
			this.labelChannel.Capture = true;
		}

		/// <summary>
		/// Moves the channel label and reports the position through handlePointChannel.
		/// </summary>
		private void labelChannel_MouseMove(object sender, MouseEventArgs e)
		{
			if (Mousedown)
			{
				System.Drawing.Point mousePoint = new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y);
				System.Drawing.Point clientPoint = this.PointToClient(mousePoint);

				this.labelChannel.Location = new System.Drawing.Point(clientPoint.X - this.curX, clientPoint.Y - this.curY);
				if (this.handlePointChannel != null)
				{
					this.handlePointChannel(sender, clientPoint.X - curX, clientPoint.Y - curY);
				}
			}
		}

		private void labelChannel_MouseUp(object sender, MouseEventArgs e)
		{
			this.Mousedown = false;
			this.labelChannel.Capture = false;
		}
		#endregion

		#region 时间事件
		/// <summary>
		/// Moves the time label and reports the position through handlePointTime.
		/// </summary>
		private void labelTime_MouseMove(object sender, MouseEventArgs e)
		{
			if (Mousedown)
			{
				System.Drawing.Point mousePoint = new System.Drawing.Point(Cursor.Position.X,
					Cursor.Position.Y);
				System.Drawing.Point clientPoint = this.PointToClient(mousePoint);

				this.labelTime.Location = new System.Drawing.Point(clientPoint.X - this.curX, clientPoint.Y - this.curY);
				if (this.handlePointTime != null)
				{
					this.handlePointTime(sender, clientPoint.X - curX, clientPoint.Y - curY);
				}
			}
		}

		private void labelTime_MouseUp(object sender, MouseEventArgs e)
		{
			this.Mousedown = false;
			this.labelTime.Capture = false;
		}
		private void labelTime_MouseDown(object sender, MouseEventArgs e)
		{
			this.curX = e.X;
			this.curY = e.Y;
			this.Mousedown = true;
			this.labelTime.Capture = true;
		}
		#endregion
		#endregion
		#endregion


		/// <summary>
		/// Cancels every close request and hides the form instead, keeping its labels and event
		/// subscribers for the next time it is shown.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			this.Visible = false;
		}

		#region 释放已分配的资源
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		/// <summary>
		/// Each label gets a transparent background, an initial position and its own MouseDown,
		/// MouseMove and MouseUp handlers. DoubleBuffered reduces flicker while labels are dragged.
		/// </summary>
		private void InitializeComponent()
		{
			this.labeltitle = new System.Windows.Forms.Label();
			this.labelGps = new System.Windows.Forms.Label();
			this.labelTime = new System.Windows.Forms.Label();
			this.labelChannel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labeltitle
			// 
			this.labeltitle.AutoSize = true;
			this.labeltitle.BackColor = System.Drawing.Color.Transparent;
			this.labeltitle.Location = new System.Drawing.Point(42, 42);
			this.labeltitle.Name = "labeltitle";
			this.labeltitle.Size = new System.Drawing.Size(29, 12);
			this.labeltitle.TabIndex = 0;
			this.labeltitle.Text = "word";
			this.labeltitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseDown);
			this.labeltitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseMove);
			this.labeltitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelTitle_MouseUp);
			// 
			// labelGps
			// 
			this.labelGps.AutoSize = true;
			this.labelGps.BackColor = System.Drawing.Color.Transparent;
			this.labelGps.Location = new System.Drawing.Point(42, 215);
			this.labelGps.Name = "labelGps";
			this.labelGps.Size = new System.Drawing.Size(23, 12);
			this.labelGps.TabIndex = 1;
			this.labelGps.Text = "GPS";
			this.labelGps.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelGps_MouseDown);
			this.labelGps.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelGps_MouseMove);
			this.labelGps.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelGps_MouseUp);
			// 
			// labelTime
			// 
			this.labelTime.AutoSize = true;
			this.labelTime.BackColor = System.Drawing.Color.Transparent;
			this.labelTime.Location = new System.Drawing.Point(42, 139);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(29, 12);
			this.labelTime.TabIndex = 2;
			this.labelTime.Text = "time";
			this.labelTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelTime_MouseDown);
			this.labelTime.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelTime_MouseMove);
			this.labelTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelTime_MouseUp);
			// 
			// labelChannel
			// 
			this.labelChannel.AutoSize = true;
			this.labelChannel.BackColor = System.Drawing.Color.Transparent;
			this.labelChannel.Location = new System.Drawing.Point(47, 288);
			this.labelChannel.Name = "labelChannel";
			this.labelChannel.Size = new System.Drawing.Size(47, 12);
			this.labelChannel.TabIndex = 3;
			this.labelChannel.Text = "channel";
			this.labelChannel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelChannel_MouseDown);
			this.labelChannel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelChannel_MouseMove);
			this.labelChannel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.labelChannel_MouseUp);
			// 
			// PuConfig_ShowPreview
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.ClientSize = new System.Drawing.Size(660, 554);
			this.Controls.Add(this.labelChannel);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.labelGps);
			this.Controls.Add(this.labeltitle);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.Name = "PuConfig_ShowPreview";
			this.Text = "PuConfig_ShowPreview";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
