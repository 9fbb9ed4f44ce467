/*
 * Wraps the native playback calls in LibraryAdapter and keeps a managed copy of the player's
 * state. Init must run first: it registers On_Library_Event as the native callback and reads the
 * current volume. SetHandle supplies the window handle that Open passes along, so it has to be
 * called before Open. The callback refreshes the cached open, play, snapshot and pixel data from
 * each event's payload, then forwards the event to LibraryEvent subscribers. The control methods
 * return the library's code, log it to the console, and change flags such as IsPlay only when the
 * code is 0.
 */
using System;
using System.Runtime.InteropServices;   //提供对非托管代码进行访问及互操作（unmanaged code）的功能


namespace SmartMediaPlayer
{
    public class MediaPlayer
    {
        private IntPtr mHandle = IntPtr.Zero;
        private bool mIsPlay;
        private bool mIsEOF = true;
        /// <summary>
        /// Placeholder until Init replaces it with the library's current volume.
        /// </summary>
        private double mVolume = 0.1;
        private double mSpeed = 1.0;
        private bool mIsHaveVolume = true;  //是否有声音
        private string mLastOpenFile;
        private string mSnapshotFileName;
        private Library_Event mLibraryEvent;
        private EventOpen mOpenData;
        private EventPlay mPlayData;
        private EventPixChange mPixChange;


        public MediaPlayer()
        {

        }

        public void SetHandle(IntPtr handle)
        {
            mHandle = handle;
        }

        /// <summary>
        /// 是否在播放中
        /// </summary>
        public bool IsPlay
        {
            get { return mIsPlay; }
        }

        public bool IsEOF
        {
            get { return mIsEOF; }
        }

        /// <summary>
        /// 音量
        /// </summary>
        public double Volume
        {
            get { return mVolume; }
        }

        public double Speed
        {
            get { return mSpeed; }
        }

        public bool IsHaveVolume
        {
            get { return mIsHaveVolume; }
            // Turning sound off sends 0 to the library but leaves mVolume untouched, so setting
            // true again restores the last level; the library's return code is only logged.
            set 
            {
                mIsHaveVolume = value;
                if (mIsHaveVolume)
                {
                    int code = LibraryAdapter.Volume(Volume);
                    Console.WriteLine("Volume " + code.ToString());
                }
                else
                {
                    int code = LibraryAdapter.Volume(0);
                    Console.WriteLine("Volume " + code.ToString());
                }
            }
        }

        public string LastOpenFile
        {
            get { return mLastOpenFile; }
        }

        public EventOpen OpenData
        {
            get { return mOpenData; }
        }

        public EventPlay PlayData
        {
            get { return mPlayData; }
        }

        public EventPixChange PixChange
        {
            get { return mPixChange; }
        }

        public string SnapshotFileName
        {
            get { return mSnapshotFileName; }
            set { mSnapshotFileName = value; }
        }

        public event Library_Event LibraryEvent
        {
            add { mLibraryEvent += value; }
            remove { mLibraryEvent -= value; }
        }

        public Int32 Init()
        {
            sEngineCallback = new Library_Event(On_Library_Event); 
            Int32 code = LibraryAdapter.Init(sEngineCallback);
            Console.WriteLine("Init " + code.ToString());
            mVolume = LibraryAdapter.getVolume();
            return code;
        }

        /// <summary>
        /// The static reference keeps the delegate reachable while native code may still call it; a
        /// second instance's Init replaces it.
        /// </summary>
        static Library_Event sEngineCallback = null;

        void On_Library_Event(PlayEvent e, IntPtr xml)
        {
            // The pointer is read as an ANSI string; the Open, Play and PixChange payloads are
            // deserialized from it as XML, and the as cast yields null if the result is not the
            // expected type.
            string str = Marshal.PtrToStringAnsi(xml);   //将xml转换为string
            if (e == PlayEvent.PLAY_EVENT_EOF)
            {
                // End of file also drops OpenData, matching what Close does.
                mIsPlay = false;
                mIsEOF = true;
                mOpenData = null;
            }
            else if (e == PlayEvent.PLAY_EVENT_OPEN)
            {
                mOpenData = LibraryAdapter.XmlDeserialize(typeof(EventOpen), str) as EventOpen;      //将xml转换为创建的对象
            }
            else if (e == PlayEvent.PLAY_EVENT_Snapshot)
            {
                mSnapshotFileName = str;
            }
            else if (e == PlayEvent.PLAY_EVENT_PLAY)
            {
                mPlayData = LibraryAdapter.XmlDeserialize(typeof(EventPlay), str) as EventPlay;
            }
            else if (e == PlayEvent.PLAY_EVENT_PIX_CHANGE)
            {
                mPixChange = LibraryAdapter.XmlDeserialize(typeof(EventPixChange), str) as EventPixChange;
            }

            if (mLibraryEvent != null)
            {
                // Subscribers get the raw pointer, not the decoded string, and run after the
                // cached fields have been updated.
                mLibraryEvent(e, xml);
            }
        }

        public Int32 DeInit()
        {
            // Closes any open media before the library is shut down.
            LibraryAdapter.Close();
            Int32 code = LibraryAdapter.DeInit();
            Console.WriteLine("DeInit " + code.ToString());
            return code;
        }

        public Int32 Open(string filename)
        {

             // Any previous file is closed first, and sound is switched on, which sends the stored
             // volume before the new file opens.
             LibraryAdapter.Close();
             IsHaveVolume = true;
             Int32 code = LibraryAdapter.Open(filename, mHandle);
             Console.WriteLine("Open " + code.ToString());
             if (code == 0)
             {
                 mIsEOF = false;
                 mLastOpenFile = filename;

                 // Self-assignment runs the setter again, so the stored volume is sent to the
                 // newly opened media.
                 IsHaveVolume = IsHaveVolume;			//重新应用音量
             }
             
             return code;
        }


        public Int32 Close()
        {
            Int32 code = LibraryAdapter.Close();
            Console.WriteLine("Close " + code.ToString());
            // State is reset whatever code the library returns.
            mIsEOF = true;
            mIsPlay = false;
            mOpenData = null;
            return code;
        }


        public Int32 Play()
        {
            Int32 code = LibraryAdapter.Play();
            Console.WriteLine("Play " + code.ToString());
            if (code == 0)
            {
                mIsPlay = true;
            }
            return code;
        }


        public Int32 Pause()
        {
            Int32 code = LibraryAdapter.Pause();
            Console.WriteLine("Pause " + code.ToString());
            if (code == 0)
            {
                mIsPlay = false;
            }
            return code;
        }


        public Int32 Step()
        {
            Int32 code = LibraryAdapter.step();
            Console.WriteLine("Step " + code.ToString());
            if (code == 0)
            {
                // Stepping one frame leaves the player paused.
                mIsPlay = false;
            }
            return code;
        }


        public Int32 Jump(double percent)
        {
            Int32 code = LibraryAdapter.Jump(percent);
            Console.WriteLine("Jump " + code.ToString());
            return code;
        }

        public Int32 JumpPTS(long pts)
        {
            Int32 code = LibraryAdapter.JumpPts(pts);
            Console.WriteLine("Jump pts " + code.ToString());
            return code;
        }


        public Int32 SetSpeed(double percent)
        {
            // Clamps the rate to 0.2–4.0, so 5.0 becomes 4.0 and 0.1 becomes 0.2; mSpeed takes the
            // clamped value even if the library returns an error.
            if (percent < 0.2)
            {
                percent = 0.2;
            }
            if (percent > 4.0)
            {
                percent = 4.0;
            }
            Int32 code = LibraryAdapter.Speed(percent);
            mSpeed = percent;
            Console.WriteLine("Speed " + code.ToString() + "  Current:" + mSpeed);
            return code;
        }

        public Int32 SetVolume(double percent)
        {
            Int32 code = LibraryAdapter.Volume(percent);
            Console.WriteLine("Volume " + code.ToString());
            // mVolume is stored whatever code the library returns; a nonzero level sets
            // mIsHaveVolume directly without going through the setter, and 0 leaves the flag as it
            // was.
            mVolume = percent;
            if (mVolume != 0)
            {
                mIsHaveVolume = true;
            }
            return code;
        }

        public Int32 setMuted(bool muted)
        {
            // Goes straight to the library and does not change IsHaveVolume.
            Int32 code = LibraryAdapter.setMuted(muted);
            Console.WriteLine("muted " + code.ToString());
            return code;
        }

        public Int32 Snapshot(string filename, Int32 quality)
        {
            Int32 code = LibraryAdapter.snapshot(filename, quality);
            Console.WriteLine("Snapshot " + code.ToString());
            return code;
        }

        public Int32 UpdateDisplay()
        {
            Int32 code = LibraryAdapter.update_display();
            Console.WriteLine("update_display " + code.ToString());
            return code;
        }

    }
}
