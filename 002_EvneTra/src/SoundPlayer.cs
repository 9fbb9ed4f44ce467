/*
 * Plays sound files through the Windows MCI command-string API, either once or repeated with a
 * pause between plays. Repeated plays are queued as Player objects, and each one holds a first-in,
 * first-out list of file paths. A 10 ms Windows Forms timer polls every queued Player, and a
 * Player plays its next path once its interval has passed. When a Player's list empties, its
 * finished callback is raised and it is dropped from the queue. SynPlay instead polls one Player
 * in a blocking loop on the calling thread. Every MCI play is posted to the main form's thread and
 * first closes all open MCI devices, so a new sound cuts off the one playing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace EvneTra
{
    public class SoundPlayer
    {
        // Globals
        private MonitorGlobalParam m_globalParam = null;
        /// <summary>
        /// Raises Tick on the thread running the message loop; it is created once in the
        /// constructor and enabled only while Players are queued.
        /// </summary>
        private System.Windows.Forms.Timer m_timerPlayer = null;
        /// <summary>
        /// Created on the first queued repeat; Players stay here until they are drained or Stop
        /// clears them.
        /// </summary>
        private List<Player> m_SoundPlayerList = null;
        public class PlayerElement
        {
            private String m_szSoundFile;
            public PlayerElement(String szSoundFile)
            {
                m_szSoundFile = szSoundFile;
            }
            public String GetSoundFile()
            {
                return m_szSoundFile;
            }
        }
        public class Player
        {
            /// <summary>
            /// Pending paths: the front entry plays next and is removed after it plays, so Count is
            /// the number of plays left.
            /// </summary>
            public List<PlayerElement> m_playerElementList;
            private SoundPlayer m_parent = null;
            private int m_iTickCount;
            /// <summary>
            /// Despite the name, this is compared against tick-count milliseconds.
            /// </summary>
            private int m_iIntervalSec;
            public delegate void delegatePlayFinished(Player player);
            private delegatePlayFinished m_playFinished;
            public Player(SoundPlayer parent, int iIntervalSec)
            {
                m_parent = parent;
                m_playerElementList = new List<PlayerElement>();
                // unchecked lets the subtraction wrap when TickCount is near int.MinValue,
                // matching the wrapping difference taken in PlayerPoll.
                m_iTickCount = unchecked(Environment.TickCount - iIntervalSec - 1);
                m_iIntervalSec = iIntervalSec;
            }
            public void AddSoundFile(String szSoundFile)
            {
                // Empty paths are dropped, so a Player built from an empty path has zero files and
                // counts as finished on its first timer tick.
                if (szSoundFile.Length > 0)
                {
                    m_playerElementList.Add(new PlayerElement(szSoundFile));
                }
            }
            public bool PlayerPoll()
            {
                // m_iTickCount starts one interval in the past, so the first poll plays at once; later plays
                // wait until more than m_iIntervalSec tick-count milliseconds pass, e.g. 1200
                // gives 1.2 s between plays.
                if (Environment.TickCount - m_iTickCount > m_iIntervalSec)
                {
                    // Play Next File
                    PlaySoundFile();

                    // The interval restarts from the current tick rather than adding to the old
                    // value, so each gap is measured from the actual play, timer delay included.
                    m_iTickCount = Environment.TickCount;
                    return true;
                }
                return false;
            }
            public int GetFileCount()
            {
                return m_playerElementList.Count;
            }
            private void PlaySoundFile()
            {
                // With nothing left to play, PlayerPoll still resets the tick count and returns
                // true.
                if (m_playerElementList.Count <= 0)
                {
                    return;
                }
                int iIndex = 0;
                PlayerElement playerElement = m_playerElementList[iIndex];
                if (playerElement != null)
                {
                    // Play Next File
                    m_parent.Play(playerElement.GetSoundFile());

                    // Removing the entry after playing makes the list a queue: a Player with three
                    // entries plays three times and then reports zero files.
                    m_playerElementList.Remove(playerElement);
                }
            }
            public void RegisterCallback(delegatePlayFinished callback)
            {
                // Replaces any earlier callback; only one is kept.
                m_playFinished = callback;
            }
            /// <summary>
            /// Raised by the timer once the list is empty, and by Stop for every Player still
            /// queued, so the callback may see files left.
            /// </summary>
            public void OnPlayFinished()
            {
                if (m_playFinished != null)
                { 
                    m_playFinished(this);
                }
            }
            /// <summary>
            /// Repeats the path iPlayCount times for use with Play(Player). Unlike Play(string,
            /// ...), the interval is not clamped, and a count of zero gives an empty Player.
            /// </summary>
            public static Player CreatePlayer(SoundPlayer parent, String szSoundFile, int iPlayCount, int iInterval)
            {
                Player player = new Player(parent, iInterval);
                for (int i = 0; i < iPlayCount; ++i)
                {
                    player.AddSoundFile(szSoundFile);
                }

                return player;
            }
        }
        public SoundPlayer(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            CreateTimer();
        }

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        private static extern int mciSendString(string lpstrCommand, string lpstrReturnString, int uReturnLength, int hwndCallback);

        // Asynchronism Alarm Sound
        public bool Play(string SoundFile, int iPlayCount = 1, int iIntervalSec = 1200)
        {
            if (SoundFile.Length <= 0 || iPlayCount <= 0)
            {
                return false;
            }
            // Intervals outside 1001..10000 ms fall back to 1200: for example, 500 becomes 1200
            // while 3000 is kept.
            if (iIntervalSec <= 1000 || iIntervalSec > 10000)
            {
                iIntervalSec = 1200;
            }

            // A single play skips the queue. Overload resolution picks the private one-argument
            // Play, because it needs no default arguments.
            if (iPlayCount == 1)
            {
                Play(SoundFile);
                return true;
            }
            if (m_SoundPlayerList == null)
            {
                m_SoundPlayerList = new List<Player>();
                m_SoundPlayerList.Clear();
            }
            Player player = new Player(this, iIntervalSec);
            for (int iIndex = 0; iIndex < iPlayCount; ++iIndex)
            { 
                player.AddSoundFile(SoundFile);
            }
            m_SoundPlayerList.Add(player);
            // StartTimer does nothing if the timer is already running, so all queued Players share
            // one timer.
            StartTimer();
            return true;
        }
        /// <summary>
        /// Queues a prepared Player as it is, without checking its interval or file count.
        /// </summary>
        public bool Play(Player player)
        {
            if (player == null)
            {
                return false;
            }
            if (m_SoundPlayerList == null)
            {
                m_SoundPlayerList = new List<Player>();
                m_SoundPlayerList.Clear();
            }
            m_SoundPlayerList.Add(player);
            StartTimer();
            return true;
        }
        public bool SynPlay(string SoundFile, int iPlayCount = 1, int iIntervalSec = 1200)
        {
            if (SoundFile.Length <= 0 || iPlayCount <= 0)
            {
                return false;
            }
            if (iIntervalSec <= 1000 || iIntervalSec > 10000)
            {
                iIntervalSec = 1200;
            }
            if (iPlayCount == 1)
            {
                Play(SoundFile);
                return true;
            }
            Player player = new Player(this, iIntervalSec);
            for (int iIndex = 0; iIndex < iPlayCount; ++iIndex)
            {
                player.AddSoundFile(SoundFile);
            }
            // Spins with a 1 ms sleep, so the call lasts about (iPlayCount − 1) × interval; for
            // example, 3 plays at 1200 ms block for about 2.4 s. This Player is never queued, so
            // Stop does not end it and no callback fires.
            while (player.GetFileCount() > 0)
            {
                player.PlayerPoll();
                Thread.Sleep(1);
            }
            return true;
        }

        private delegate void delPlayNotifySound(string szSoundPath);
        private void Play(string szSoundFile)
        {
            if (szSoundFile == null || szSoundFile.Length <= 0)
            {
                return;
            }
            // Without a main form whose handle exists, the sound is dropped silently. BeginInvoke
            // runs the MCI calls on the form's thread and returns at once.
            if (m_globalParam.mainForm != null && m_globalParam.mainForm.IsHandleCreated)
            {
                m_globalParam.mainForm.BeginInvoke(
                    new delPlayNotifySound(
                        (soundFile) =>
                        {
                            try
                            {
                                String szPlayCommand = "open "+"\""+soundFile+"\""+" alias media";
                                // Closing all devices first frees the "media" alias for reuse, so
                                // the newest sound replaces any still playing. Any exception from
                                // these calls is swallowed by the empty catch.
                                mciSendString("close all", "", 0, 0);
                                mciSendString(szPlayCommand, "", 0, 0);
                                mciSendString("play media", "", 0, 0);
                            }
                            catch
                            { }
                        }),
                    szSoundFile);
            }
        }
        private void Pause()
        {
            mciSendString("pause media", "", 0, 0);
        }
        /// <summary>
        /// Stops the timer, tells every queued Player it finished, empties the queue and closes the
        /// sound under the "media" alias.
        /// </summary>
        public void Stop()
        {
            StopTimer();
            if (m_SoundPlayerList != null)
            {
                foreach (Player player in m_SoundPlayerList)
                {
                    player.OnPlayFinished();
                }
                m_SoundPlayerList.Clear();
            }
            mciSendString("close media", "", 0, 0);
        }
        private void CreateTimer()
        {
            if (m_timerPlayer == null)
            {
                m_timerPlayer = new System.Windows.Forms.Timer();
                m_timerPlayer.Tick += new EventHandler(TimerPlayerProc);
            }
        }
        private void StartTimer()
        {
            if (!m_timerPlayer.Enabled)
            {
                // Polling every 10 ms sets the timing granularity, so a repeat may start up to
                // about one tick late.
                m_timerPlayer.Interval = 10;
                m_timerPlayer.Enabled = true;
            }
        }
        private void StopTimer()
        {
            if (m_timerPlayer.Enabled)
            {
                m_timerPlayer.Enabled = false;
            }
        }
        private void TimerPlayerProc(Object myObject, EventArgs myEventArgs)
        {
            // An empty queue turns the timer off, and the loop below then does nothing.
            if (m_SoundPlayerList.Count <= 0)
            {
                StopTimer();
            }
            int iIndex = 0;
            while (iIndex < m_SoundPlayerList.Count)
            {
                Player player = m_SoundPlayerList[iIndex];
                player.PlayerPoll();
                if (player.GetFileCount() <= 0)
                {
                    player.OnPlayFinished();
                    // Removal shifts later entries down, so the scan restarts at 0. Players that
                    // played earlier in this tick do not play again, because their interval has
                    // just restarted.
                    m_SoundPlayerList.Remove(player);
                    iIndex = 0;
                }
                else
                {
                    ++iIndex;
                }
            }
            Thread.Sleep(1);
        }
    }
}
