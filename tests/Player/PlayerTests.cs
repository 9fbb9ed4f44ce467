/*
 * Exercises the media player library and the player's forms against the native libVideoPlayer.so,
 * copied next to the library assembly before the first test. Most tests drive a MediaPlayer
 * directly between Init and DeInit. The FormPlayer tests create that non-public form by
 * reflection, set its start file and reach its private player, buttons and handlers through the
 * reflection helpers. Test files are zero-filled files of a chosen size and extension. WaitFor
 * pumps messages until a condition holds or about five seconds pass. Each test has its own data
 * folder, and Dispose deletes the playlist config.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvleNix;
using GarteZa;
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
            // Three levels up from the test binaries to the repository's bin folder.
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin", "libVideoPlayer.so");
            // An existing copy is kept, so a rebuilt library reaches the tests only once the old
            // copy is removed.
            if (!File.Exists(Path.Combine(libDir, "libVideoPlayer.so")))
            {
                File.Copy(built, Path.Combine(libDir, "libVideoPlayer.so"));
            }
        }

        public void Dispose()
        {
            // the config folder is fixed at the first use in the process: no playlist goes on to the next test
            File.Delete(ucRecord.ConfigFile);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Non-public instance members, used to reach private fields, handlers and event methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

        private static Form NewFormPlayer(string file)
        {
            // Looked up by name in the assembly holding FormImage; the true argument allows the
            // non-public constructor. StartOpenFileName is set before Show, which opens the file.
            Type type = typeof(FormImage).Assembly.GetType("EvleNix.FormPlayer");
            Form form = (Form)Activator.CreateInstance(type, true);
            type.GetProperty("StartOpenFileName").SetValue(form, file);
            return form;
        }

        private static T Field<T>(Form form, string name)
        {
            // Read as declared on FormEx, so each field named here must be declared on that base
            // type, whatever the form's real type.
            return (T)typeof(FormEx).GetField(name, Any).GetValue(form);
        }

        private static MediaPlayer PlayerOf(Form form)
        {
            // Read on the form's runtime type; Player is the MediaPlayer the form drives.
            object param = form.GetType().GetField("mParam", Any).GetValue(form);
            return (MediaPlayer)param.GetType().GetProperty("Player").GetValue(param);
        }

        private static void Call(object target, Type type, string method, params object[] args)
        {
            type.GetMethod(method, Any).Invoke(target, args);
        }

        private static void Click(Form form, string button)
        {
            // All buttons go through one handler, mOnButtonClick, and the sender passed decides
            // the action.
            Call(form, form.GetType(), "mOnButtonClick", Field<object>(form, button), EventArgs.Empty);
        }

        private static void PressBar(SkinBar bar, int x)
        {
            // A left press at x, 5 pixels down, as a click on the bar there.
            Call(bar, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
        }

        private string MakeFile(string name, int size)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        private static void WaitFor(Func<bool> done)
        {
            // At most 100 rounds of 50 ms, about five seconds. It returns without failing, so the
            // asserts after it report a timeout.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void FormPlayerOpensItsStartFileAndPlaysIt()
        {
            string file = MakeFile("clip.mp4", 3000000);
            Type type = typeof(FormImage).Assembly.GetType("EvleNix.FormPlayer");
            Form form = (Form)Activator.CreateInstance(type, true);
            type.GetProperty("StartOpenFileName").SetValue(form, file);
            var param = type.GetField("mParam", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            MediaPlayer player = (MediaPlayer)param.GetType().GetProperty("Player").GetValue(param);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay);

                // IsSuccess 0 means opened. Duration is in seconds, as the seek test's PTS / 1e6 /
                // Duration shows.
                Assert.Equal(file, player.LastOpenFile);
                Assert.Equal(0, player.OpenData.IsSuccess);
                Assert.Equal(25, player.OpenData.Duration);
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
                // Open returns non-zero on failure. The player stays at end of file with no file
                // recorded, and Play fails too.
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
                // Jump takes a fraction of the duration. 0.5 gives 5,000,000 µs, so this file
                // lasts 10 s.
                Assert.Equal(5000000, player.PlayData.PTS);

                player.SetSpeed(5.0);
                // A speed above the range is clamped: 5.0 becomes 4.0.
                Assert.Equal(4.0, player.Speed);

                // sound off sets the engine to 0 and keeps the level, sound on gives it back
                player.SetVolume(0.3);
                Assert.Equal(0.3, LibraryAdapter.getVolume());
                player.IsHaveVolume = false;
                Assert.Equal(0.0, LibraryAdapter.getVolume());
                player.IsHaveVolume = true;
                Assert.Equal(0.3, LibraryAdapter.getVolume());

                // The shots folder does not exist beforehand, so the snapshot call must create it
                // for the image to be read back.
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
                // An .aac file opens with no video stream.
                Assert.False(player.OpenData.IsVideoStream);
                // Jumping to 90% leaves little to play. At end of file playback stops and OpenData
                // is cleared to null.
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
                // Both steps are taken from c.mp4: next wraps to a.mp4 and previous gives b.mp4.
                // So GetNextFile does not move the last file, as the saved c.mp4 below confirms.
                Assert.Equal("a.mp4", list.GetNextFile());
                Assert.Equal("b.mp4", list.GetPreFile());
                config.IsSaveSnapshot2Mem = true;
                // The object LoadConfig returned is what gets saved, so the flag changed on it is
                // written.
                list.SaveConfig(null);
            }
            using (ucRecord list = new ucRecord())
            {
                // A new list reads back what the first one saved.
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
            // 4000x3000 is larger than the window, so the image is shown scaled and the title's
            // percentage is not 100%.
            using (Bitmap bitmap = new Bitmap(4000, 3000)) { bitmap.Save(png); }
            string enc = MakeFile("snapENC.jpg", 5000);
            using (FormImage form = new FormImage())
            {
                form.Show();
                form.ShowImage(png);
                Assert.StartsWith("big.png ", form.Text);
                Assert.NotEqual("big.png 100%", form.Text);

                // The second file is not shown: the title still names big.png.
                form.ShowImage(enc);
                Assert.StartsWith("big.png ", form.Text);
            }
        }

        [Fact]
        public void FormPlayerButtonsPauseStepSpeedUpAndStop()
        {
            Form form = NewFormPlayer(MakeFile("long.mp4", 3000000));
            MediaPlayer player = PlayerOf(form);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay && player.PlayData != null);
                Click(form, "mSkinPicPlayPause");
                Assert.False(player.IsPlay);
                // Lets the pause settle before PTS is read, so the step is measured from a still
                // frame.
                Thread.Sleep(300);
                Application.DoEvents();

                // N steps one frame (40 ms) and stays paused
                long pts = player.PlayData.PTS;
                Call(form, form.GetType(), "OnKeyUp", new KeyEventArgs(Keys.N));
                // One frame is 40,000 µs, that is, 25 frames per second.
                Assert.Equal(pts + 40000, player.PlayData.PTS);
                Assert.False(player.IsPlay);

                Click(form, "mSkinPicPlayVFast");
                // One press of the fast button gives 1.2, shown in the label as "x 1.2".
                Assert.Equal(1.2, player.Speed);
                Assert.Equal("x 1.2", Field<Label>(form, "mLabPlaySpeed").Text);

                Click(form, "mSkinPicPlayClose");
                // Close stops playback, with the player at end of file and OpenData cleared.
                Assert.True(player.IsEOF);
                Assert.Null(player.OpenData);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FormPlayerRightThenLeftKeySeeksFiveSecondsOnAndBack()
        {
            Form form = NewFormPlayer(MakeFile("keys.mp4", 3000000));
            MediaPlayer player = PlayerOf(form);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay && player.PlayData != null);
                Click(form, "mSkinPicPlayPause");
                Thread.Sleep(300);
                Application.DoEvents();

                long pts = player.PlayData.PTS;
                Call(form, form.GetType(), "OnKeyUp", new KeyEventArgs(Keys.Right));
                // Right and Left each move 5 s, or 5,000,000 µs, so the pair returns to the same
                // PTS.
                Assert.Equal(pts + 5000000, player.PlayData.PTS);
                Call(form, form.GetType(), "OnKeyUp", new KeyEventArgs(Keys.Left));
                Assert.Equal(pts, player.PlayData.PTS);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FormPlayerSeekBarSpansItsRowAndSeeksWhereClicked()
        {
            Form form = NewFormPlayer(MakeFile("seek.mp4", 3000000));
            MediaPlayer player = PlayerOf(form);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay);
                SkinBar bar = Field<SkinBar>(form, "mSkinBarPlay");
                // The seek bar must reach right up to the fast button.
                Assert.Equal(Field<Control>(form, "mSkinPicPlayVFast").Left, bar.Right);

                PressBar(bar, bar.Width / 2);
                // PTS in µs over 1e6 gives seconds, and over the duration gives a fraction. A
                // press at half the width must land between 0.45 and 0.55.
                double at = player.PlayData.PTS / 1e6 / player.OpenData.Duration;
                Assert.InRange(at, 0.45, 0.55);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FormPlayerVolumeBarThenSoundButtonMutesAndRestores()
        {
            Form form = NewFormPlayer(MakeFile("sound.mp4", 3000000));
            MediaPlayer player = PlayerOf(form);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay);
                // A press 60 px along the volume bar sets a level above zero.
                PressBar(Field<SkinBar>(form, "mSkinBarVolume"), 60);
                double level = LibraryAdapter.getVolume();
                Assert.True(level > 0);

                // The sound button toggles: the first press sets the engine to 0, the second gives
                // back the bar's level.
                Click(form, "mSkinPicPlayVolume");
                Assert.Equal(0.0, LibraryAdapter.getVolume());
                Click(form, "mSkinPicPlayVolume");
                Assert.Equal(level, LibraryAdapter.getVolume());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FormPlayerPlaysADroppedFileThenTheNextInItsList()
        {
            string first = MakeFile("first.mp4", 3000000);
            string dropped = MakeFile("dropped.dav", 3000000);
            Form form = NewFormPlayer(first);
            MediaPlayer player = PlayerOf(form);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay);
                // A file drop carrying one path, handed straight to the panel's DragDrop handler.
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { dropped });
                Call(form, form.GetType(), "mPanelPlay_DragDrop", Field<Panel>(form, "mPanelPlay"),
                    new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                // The dropped file is opened at once.
                Assert.Equal(dropped, player.LastOpenFile);

                // after the last file of the list comes the first
                Click(form, "mSkinPicPlayNext");
                Assert.Equal(first, player.LastOpenFile);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FormPlayerSnapshotMenuWritesIntoTheConfiguredFolder()
        {
            Form form = NewFormPlayer(MakeFile("shot.mp4", 3000000));
            MediaPlayer player = PlayerOf(form);
            try
            {
                form.Show();
                WaitFor(() => player.IsPlay);
                Call(form, form.GetType(), "mMenuItem_Click", Field<object>(form, "mMenuItemSnapshot"), EventArgs.Empty);
                // The snapshot lands as a .jpg in the config's SnapshotPath.
                Assert.NotEmpty(Directory.GetFiles(Field<PlayerConfig>(form, "m_config").SnapshotPath, "*.jpg"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FormPlayerStartedOnAnImageShowsItAloneInFormImage()
        {
            string png = Path.Combine(dir, "start.png");
            using (Bitmap bitmap = new Bitmap(64, 48)) { bitmap.Save(png); }
            Form form = NewFormPlayer(png);
            FormImage image = null;
            try
            {
                form.Show();
                // Waits until a FormImage is open and the player form has hidden itself. The
                // assignment keeps the found form for the checks and the cleanup.
                WaitFor(() => (image = Application.OpenForms.OfType<FormImage>().FirstOrDefault()) != null && !form.Visible);
                Assert.NotNull(image);
                Assert.StartsWith("start.png ", image.Text);
                Assert.False(form.Visible);
            }
            finally
            {
                // closing the image window closes the player
                if (image != null) { image.Close(); } else { form.Close(); }
            }
        }
    }
}
