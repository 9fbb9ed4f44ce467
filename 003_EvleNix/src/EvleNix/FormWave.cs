/*
 * Shows the two channels of an audio file as waveforms, with one background thread doing all
 * drawing. Form events (resizing, painting, the layer controls and the open callback) only record
 * state and signal the shared named event. The draw loop wakes on that signal, rebuilds its
 * off-screen buffer after a size change, plots channel 1 in the top half and channel 2 in the
 * bottom half, and renders onto the form's window. Nothing reaches the screen until the open
 * callback reports file details and stores the window handle. Closing clears that handle, stops
 * the loop and calls open_wave with nulls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using SmartMediaPlayer;
using SelraRix;

using System.Runtime.Serialization.Json;

namespace EvleNix
{
    public partial class FormWave : Form
    {
        //自动重置的命名事件：每次置为信号状态只释放一个等待的线程
        static EventWaitHandle evh = new EventWaitHandle(false, EventResetMode.AutoReset, "event_wave");

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code

        private System.Windows.Forms.Button mBtnOpen;
        private System.Windows.Forms.CheckBox mChkLayer;
        private System.Windows.Forms.ComboBox mCboLayer;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.mBtnOpen = new System.Windows.Forms.Button();
            this.mChkLayer = new System.Windows.Forms.CheckBox();
            this.mCboLayer = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mBtnOpen
            // 
            this.mBtnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnOpen.Location = new System.Drawing.Point(1041, 321);
            this.mBtnOpen.Name = "mBtnOpen";
            this.mBtnOpen.Size = new System.Drawing.Size(75, 23);
            this.mBtnOpen.TabIndex = 0;
            this.mBtnOpen.Text = "打开文件";
            this.mBtnOpen.UseVisualStyleBackColor = true;
            this.mBtnOpen.Click += new System.EventHandler(this.mBtnOpen_Click);
            // 
            // mChkLayer
            // 
            this.mChkLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mChkLayer.AutoSize = true;
            this.mChkLayer.Checked = true;
            this.mChkLayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mChkLayer.Location = new System.Drawing.Point(911, 325);
            this.mChkLayer.Name = "mChkLayer";
            this.mChkLayer.Size = new System.Drawing.Size(108, 16);
            this.mChkLayer.TabIndex = 3;
            this.mChkLayer.Text = "冗余(数据分层)";
            this.mChkLayer.UseVisualStyleBackColor = true;
            this.mChkLayer.CheckedChanged += new System.EventHandler(this.mChkLayer_CheckedChanged);
            // 
            // mCboLayer
            // 
            this.mCboLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCboLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCboLayer.FormatString = "N0";
            this.mCboLayer.FormattingEnabled = true;
            this.mCboLayer.Items.AddRange(new object[] {
            "0",
            "100",
            "1000",
            "10000"});
            this.mCboLayer.Location = new System.Drawing.Point(766, 323);
            this.mCboLayer.Name = "mCboLayer";
            this.mCboLayer.Size = new System.Drawing.Size(121, 20);
            this.mCboLayer.TabIndex = 4;
            this.mCboLayer.SelectedIndexChanged += new System.EventHandler(this.mCboLayer_SelectedIndexChanged);
            // 
            // FormWave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1128, 356);
            this.Controls.Add(this.mCboLayer);
            this.Controls.Add(this.mChkLayer);
            this.Controls.Add(this.mBtnOpen);
            this.Name = "FormWave";
            this.Text = "FormWave";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

#endregion

        /// <summary>
        /// Window handle the draw loop renders to; it stays zero until the open callback reports
        /// file details and is zeroed again on close, so rendering happens only between those two
        /// points.
        /// </summary>
        IntPtr m_panel_handle = IntPtr.Zero;

        /// <summary>
        /// Off-screen buffer, replaced together with bitmap in DrawToBuffer whenever isResize is
        /// set; only the draw thread touches it after construction.
        /// </summary>
        BufferedGraphics grafx;

        /// <summary>
        /// Written on the UI thread in OnSizeChanged together with ctrlWidth and ctrlHeight, then
        /// read and cleared by the draw thread.
        /// </summary>
        bool isResize = false;

        int ctrlWidth;
        int ctrlHeight;

        Bitmap bitmap = null;

        int mLayer = 0;

        /// <summary>
        /// Cleared in OnClosed to end mDrawLoop; the loop re-checks it after each wait, so at least
        /// every 50 ms.
        /// </summary>
        bool threadRun = true;

        /// <summary>
        /// Kept in a field so one delegate instance is created and stays referenced by the form
        /// across repeated opens.
        /// </summary>
        wave_open_callback openCallback =null;

        public FormWave()
        {
            InitializeComponent();

            // This fires SelectedIndexChanged while mChkLayer starts checked, setting mLayer to 10000.
            mCboLayer.SelectedIndex = mCboLayer.Items.Count - 1;

            // Starts the only drawing thread; it is not marked as background, so it runs until
            // OnClosed clears threadRun.
            new Thread(mDrawLoop).Start();

        }

        void mDrawLoop()
        {
            while (threadRun)
            {
                // True only when signalled; a timeout draws nothing and merely lets the loop
                // re-check threadRun.
                bool signalled = evh.WaitOne(50);
                if (m_panel_handle != IntPtr.Zero)
                {
                    if (signalled)
                    {
                        DrawToBuffer();
                        grafx.Render(Graphics.FromHwnd(m_panel_handle));
                    }
                }
            }
        }

        void DrawToBuffer()
        {
            if (isResize)
            {
                isResize = false;

                // A zero or negative size skips this pass with isResize already cleared, leaving
                // any old buffer in place for later passes.
                if (ctrlWidth <= 0 || ctrlHeight <= 0)
                {
                    return;
                }

                // Sets the context's maximum buffer one pixel larger than the client area so the
                // allocation below fits within it.
                BufferedGraphicsManager.Current.MaximumBuffer = new Size(ctrlWidth + 1, ctrlHeight + 1);
                if (grafx != null)
                {
                    grafx.Dispose();
                    grafx = null;
                }
                if (bitmap != null)
                {
                    bitmap.Dispose();
                    bitmap = null;
                }
                bitmap = new Bitmap(ctrlWidth, ctrlHeight);
                grafx = BufferedGraphicsManager.Current.Allocate(Graphics.FromImage(bitmap), 
                    new Rectangle(0, 0, ctrlWidth, ctrlHeight));

            }

            if (grafx == null)
            {
                return;
            }

            Graphics gs = grafx.Graphics;

            //背景画面
            gs.FillRectangle(Brushes.White, this.ClientRectangle);

            int width = ctrlWidth;
            int height = ctrlHeight / 2;
            //左右声道
            drawWave(gs, 1/*channel index 1 base*/, width, height, 0);
            drawWave(gs, 2, width, height, ctrlHeight / 2);

        }

        static void drawWave(Graphics g, int channelIndex, int iWidth, int iHeight, int iOffsetHeight)
        {
            short[] a16 = new short[3850];
            long start_ptr = 0, pts = 0, stream_pts = 0, media_pts = 10000;
            long ptr_qwPos = 0;
            long ptr_qwEnd = media_pts;
            long start = 0, end = 0, step = 0;

            VideoPlayerManagedLayer.get_wave_layer_info(channelIndex, 0, ref start_ptr, ref stream_pts);
            ptr_qwPos = 0;
            ptr_qwEnd = media_pts;

            // With ptr_qwPos 0 and ptr_qwEnd equal to media_pts, the window covers the whole
            // layer: start = start_ptr and end = start_ptr + stream_pts.
            start = start_ptr + stream_pts * ptr_qwPos / media_pts;
            end = start + stream_pts * (ptr_qwEnd - ptr_qwPos) / media_pts;

            step = (end - start) / 1920L;
            long out_len = a16.LongLength;

            // Asks for 1920 samples between start and end; out_len goes in as the buffer capacity
            // (3850) and comes back as the count written, and a count of zero or less draws
            // nothing.
            VideoPlayerManagedLayer.get_wave_data_16(channelIndex, 1920UL, start, end, a16, ref out_len);

            if (out_len <= 0) { return; }

            // Spreads the returned points over the full width: with iWidth 1128 and 1920 samples
            // each step is 0.5875 pixels.
            double step2 = 1.0 * iWidth / out_len;

            PointF[] points = new PointF[out_len];
            for (int i = 0; i < out_len; i++)
            {
                // Dividing by 65536 maps a 16-bit sample to about -0.5..0.5, so y runs from near
                // iOffsetHeight (level near 0.5) to iOffsetHeight + iHeight (sample -32768, level
                // -0.5), with 0 on the band's centre line.
                double level = (double)a16[i] / 65536.0;
                double x = i * step2;
                double y = ((double)iHeight / 2.0) - (level * iHeight) + iOffsetHeight;

                points[i] = new PointF((float)x, (float)y);
            }

            g.DrawLines(new Pen(Color.FromArgb(67, 217, 150), 1), points);
        }

        void wave_open_cb(IntPtr strJson, int len)
        {
            // Reads exactly len bytes as ANSI text, which is then parsed as JsonWaveFileData.
            var jsonStr = Marshal.PtrToStringAnsi(strJson, len);

            JsonWaveFileData st = XmlUtil.JsonDeserialize<JsonWaveFileData>(jsonStr);
            // Method 1 is progress: process 250 of duration 1000 prints 25, and a duration of 0
            // makes the long division throw. Values of 3 or more print as errors, and the
            // remaining values print file details and enable drawing.
            if (st.method == 1)
            {
                Console.WriteLine("process: {0}, duration: {1}, {2}", st.process, st.duration, (100L * st.process / st.duration));
            }
            else if (st.method >= 3)
            {
                Console.WriteLine("错误: {0}", st.method);
            }
            else
            {
                Console.WriteLine("channel_count: {0}", st.channel_count);
                Console.WriteLine("channel_1_sample_count: {0}", st.channel_1_sample_count);
                Console.WriteLine("channel_2_sample_count: {0}", st.channel_2_sample_count);

                Console.WriteLine("create_time: {0}", st.create_time);
                Console.WriteLine("start_pts: {0}", st.start_pts);
                Console.WriteLine("end_pts: {0}", st.end_pts);
                Console.WriteLine("codec_id: {0}", st.codec_id);
                Console.WriteLine("sample_rate: {0}", st.sample_rate);
                Console.WriteLine("sample_format: {0}", st.sample_format);
                Console.WriteLine("process: {0}", st.process);
                Console.WriteLine("duration: {0}", st.duration);

                // BeginInvoke runs this on the form's UI thread, where Handle is read, then wakes
                // the draw loop for the first picture.
                this.BeginInvoke(new Action(() => {
                    m_panel_handle = this.Handle;

                    evh.Set();
                }));
            }
        }

        private void mBtnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.ValidateNames = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path is shown in the title bar and then read back from there,
                // trimmed, as the file to open.
                this.Text = ofd.FileName.Trim();
            }
            else
            {
                return;
            }

            string path = this.Text.Trim();
            if (!File.Exists(path))
            {
                return;
            }

            if (openCallback == null)
            {
                openCallback = new wave_open_callback(wave_open_cb);
            }

            // open_wave is called with nulls before every new open, the same call OnClosed makes.
            VideoPlayerManagedLayer.open_wave(null, null);
            // The path is passed as UTF-8 bytes; the results arrive later through wave_open_cb.
            VideoPlayerManagedLayer.open_wave(Encoding.UTF8.GetBytes(path), openCallback);

        }

        private void mChkLayer_CheckedChanged(object sender, EventArgs e)
        {
            if (!mChkLayer.Checked)
            {
                // mChkLayer is already unchecked here, so the resulting SelectedIndexChanged leaves
                // mLayer as it was.
                mCboLayer.SelectedIndex = 0;
            }
            evh.Set();
        }

        private void mCboLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mChkLayer.Checked)
            {
                // Items are strings such as "10000", converted to an int.
                mLayer = Convert.ToInt32(mCboLayer.SelectedItem);
                evh.Set();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            ctrlWidth = this.ClientSize.Width;
            ctrlHeight = this.ClientSize.Height;
            isResize = true;
            // Only records the new size; the buffer itself is rebuilt on the draw thread.
            evh.Set();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Painting is handed to the draw thread by signalling it.
            evh.Set();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Zeroing the handle stops rendering, and the Set wakes the loop at once so it sees
            // threadRun false and exits without waiting for the timeout.
            this.m_panel_handle = IntPtr.Zero;
            this.threadRun = false;
            evh.Set();
            VideoPlayerManagedLayer.open_wave(null, null);
        }

    }
}
