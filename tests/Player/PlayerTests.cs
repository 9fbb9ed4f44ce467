using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvleNix;
using SmartMediaPlayer;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// The player's jobs on the VideoPlayer.dll stand-in (bin/libVideoPlayer.so, copied beside the
    /// library, where Mono looks for it). The engine is one per process, so these tests run in turn.
    /// </summary>
    [Collection("VideoPlayer")]
    public class PlayerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "player-tests-" + Guid.NewGuid().ToString("N"));

        public PlayerTests()
        {
            Directory.CreateDirectory(dir);
            // the player's config goes to LocalApplicationData, here a folder of the test's own
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            string libDir = Path.GetDirectoryName(typeof(MediaPlayer).Assembly.Location);
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "libVideoPlayer.so");
            if (!File.Exists(Path.Combine(libDir, "libVideoPlayer.so")))
            {
                File.Copy(built, Path.Combine(libDir, "libVideoPlayer.so"));
            }
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string MakeFile(string name, int size)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void FormPlayerOpensItsStartFileAndPlaysIt()
        {
            string file = MakeFile("clip.mp4", 300000);
            Type type = typeof(FormImage).Assembly.GetType("EvleNix.FormPlayer");
            Form form = (Form)Activator.CreateInstance(type, true);
            type.GetProperty("StartOpenFileName").SetValue(form, file);
            var param = type.GetField("mParam", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            MediaPlayer player = (MediaPlayer)param.GetType().GetProperty("Player").GetValue(param);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay);

                Assert.Equal(file, player.LastOpenFile);
                Assert.Equal(0, player.OpenData.IsSuccess);
                Assert.Equal(3, player.OpenData.Duration);
                Assert.True(player.OpenData.IsVideoStream);
                Assert.True(player.IsPlay);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void MissingFileDoesNotOpenAndLeavesThePlayerStopped()
        {
            MediaPlayer player = new MediaPlayer();
            player.Init();
            try
            {
                Assert.NotEqual(0, player.Open(Path.Combine(dir, "missing.mp4")));
                Assert.True(player.IsEOF);
                Assert.Null(player.LastOpenFile);
                Assert.NotEqual(0, player.OpenData.IsSuccess);
                Assert.NotEqual(0, player.Play());
                Assert.False(player.IsPlay);
            }
            finally
            {
                player.DeInit();
            }
        }

        [Fact]
        public void PauseSeekSpeedVolumeAndSnapshotActOnTheOpenFile()
        {
            MediaPlayer player = new MediaPlayer();
            player.Init();
            try
            {
                Assert.Equal(0, player.Open(MakeFile("clip.dav", 1200000)));
                Assert.Equal(640, player.PixChange.Width);
                Assert.Equal(0, player.Play());
                Assert.True(player.IsPlay);
                Assert.Equal(0, player.Pause());
                Assert.False(player.IsPlay);

                // seeking reports the new position, in microseconds
                Assert.Equal(0, player.Jump(0.5));
                Assert.Equal(5000000, player.PlayData.PTS);

                player.SetSpeed(5.0);
                Assert.Equal(4.0, player.Speed);

                // sound off sets the engine to 0 and keeps the level, sound on gives it back
                player.SetVolume(0.3);
                Assert.Equal(0.3, LibraryAdapter.getVolume());
                player.IsHaveVolume = false;
                Assert.Equal(0.0, LibraryAdapter.getVolume());
                player.IsHaveVolume = true;
                Assert.Equal(0.3, LibraryAdapter.getVolume());

                string shot = Path.Combine(dir, "shots", "a.jpg");
                Assert.Equal(0, player.Snapshot(shot, 100));
                Assert.Equal(shot, player.SnapshotFileName);
                using (Image image = Image.FromFile(shot)) { Assert.True(image.Width > 0); }
            }
            finally
            {
                player.DeInit();
            }
        }

        [Fact]
        public void EndOfFileStopsAndClearsTheOpenData()
        {
            MediaPlayer player = new MediaPlayer();
            player.Init();
            try
            {
                player.Open(MakeFile("short.aac", 1000));
                Assert.False(player.OpenData.IsVideoStream);
                player.Jump(0.9);
                player.Play();
                WaitFor(() => player.IsEOF);
                Assert.True(player.IsEOF);
                Assert.False(player.IsPlay);
                Assert.Null(player.OpenData);
            }
            finally
            {
                player.DeInit();
            }
        }

        [Fact]
        public void PlaylistStepsAroundAndKeepsItsFiles()
        {
            using (ucRecord list = new ucRecord())
            {
                PlayerConfig config = list.LoadConfig();
                list.AddFile("a.mp4");
                list.AddFile("b.mp4");
                list.AddFile("c.mp4");
                list.SetLastFileName("c.mp4");
                Assert.Equal("a.mp4", list.GetNextFile());
                Assert.Equal("b.mp4", list.GetPreFile());
                config.IsSaveSnapshot2Mem = true;
                list.SaveConfig(null);
            }
            using (ucRecord list = new ucRecord())
            {
                PlayerConfig config = list.LoadConfig();
                Assert.Equal(new[] { "a.mp4", "b.mp4", "c.mp4" }, config.RecordFiles);
                Assert.Equal("c.mp4", config.LastRecordFileName);
                Assert.True(config.IsSaveSnapshot2Mem);
            }
        }

        [Fact]
        public void FormImageShowsAnImageFittedAndLeavesAnEncryptedOneHidden()
        {
            string png = Path.Combine(dir, "big.png");
            using (Bitmap bitmap = new Bitmap(4000, 3000)) { bitmap.Save(png); }
            string enc = MakeFile("snapENC.jpg", 5000);
            using (FormImage form = new FormImage())
            {
                form.Show();
                form.ShowImage(png);
                Assert.StartsWith("big.png ", form.Text);
                Assert.NotEqual("big.png 100%", form.Text);

                form.ShowImage(enc);
                Assert.StartsWith("big.png ", form.Text);
            }
        }
    }
}
