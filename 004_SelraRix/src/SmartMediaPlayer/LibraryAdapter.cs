using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using SelraRix;

namespace SmartMediaPlayer
{
    /// <summary>
    /// The player engine (VideoPlayer.dll) as MediaPlayer and the player's forms call it: file names
    /// go as UTF-8 with a terminating zero; the engine's events carry XML that XmlDeserialize reads
    /// into EventOpen, EventPlay and EventPixChange.
    /// </summary>
    public static class LibraryAdapter
    {
        private static byte[] FileNameBytes(string fileName)
        {
            return Encoding.UTF8.GetBytes(fileName + "\0");
        }

        public static int Init(Library_Event e)
        {
            return VideoPlayerManagedLayer.init(e);
        }

        public static int DeInit()
        {
            return VideoPlayerManagedLayer.deinit();
        }

        public static int Open(string fileName, IntPtr hwnd)
        {
            return VideoPlayerManagedLayer.open(FileNameBytes(fileName), hwnd);
        }

        public static int Close()
        {
            return VideoPlayerManagedLayer.close();
        }

        public static int Play()
        {
            return VideoPlayerManagedLayer.play();
        }

        public static int Pause()
        {
            return VideoPlayerManagedLayer.pause();
        }

        public static int step()
        {
            return VideoPlayerManagedLayer.step();
        }

        public static int Jump(double percent)
        {
            return VideoPlayerManagedLayer.jump(percent);
        }

        public static int JumpPts(long pts)
        {
            return VideoPlayerManagedLayer.jumpTs(pts);
        }

        public static int Speed(double percent)
        {
            return VideoPlayerManagedLayer.speed(percent);
        }

        public static int Volume(double percent)
        {
            return VideoPlayerManagedLayer.volume(percent);
        }

        public static double getVolume()
        {
            return VideoPlayerManagedLayer.get_volume();
        }

        public static int setMuted(bool muted)
        {
            return VideoPlayerManagedLayer.set_muted(muted ? 1 : 0);
        }

        public static int snapshot(string fileName, int quality)
        {
            return VideoPlayerManagedLayer.snapshot(FileNameBytes(fileName), quality);
        }

        public static int update_display()
        {
            return VideoPlayerManagedLayer.update_display();
        }

        public static object XmlDeserialize(Type type, string xml)
        {
            return XmlUtil.Deserialize(type, xml);
        }

        /// <summary>
        /// An image that the engine stored encrypted (*ENC.jpg): the engine turns the bytes back
        /// (mp_jpg_cryption, 0 = decrypt) and the result is read as an image.
        /// </summary>
        public static Image GetImage(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            IntPtr frame = Marshal.AllocHGlobal(data.Length);
            try
            {
                Marshal.Copy(data, 0, frame, data.Length);
                VideoPlayerManagedLayer.mp_jpg_cryption(frame, data.Length, (char)0);
                Marshal.Copy(frame, data, 0, data.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(frame);
            }
            return Image.FromStream(new MemoryStream(data));
        }
    }

    /// <summary>
    /// PLAY_EVENT_OPEN: IsSuccess 0 is success; Duration in seconds.
    /// </summary>
    public class EventOpen
    {
        public int IsSuccess;
        public int Duration;
        public bool IsVideoStream;
        public int VideoWidth;
        public int VideoHeight;
        public string VideoFormat;
        public string AudioFormat;
    }

    /// <summary>
    /// PLAY_EVENT_PLAY: the presentation time reached.
    /// </summary>
    public class EventPlay
    {
        public long PTS;
    }

    /// <summary>
    /// PLAY_EVENT_PIX_CHANGE: the new picture size of a live stream.
    /// </summary>
    public class EventPixChange
    {
        public int Width;
        public int Height;
    }
}
