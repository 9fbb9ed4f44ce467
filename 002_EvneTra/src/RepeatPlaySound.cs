/*
 * Replays one sound file repeatedly with a pause between plays, using a WinForms timer that polls
 * every 10 ms. Start stores the file and interval and starts the timer. Each tick starts a new
 * play only after the previous play has reported finishing and the interval in seconds has passed.
 * The finish callback records the end time and clears the busy flag, so each pause is counted from
 * the end of a play.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace EvneTra
{
    public class RepeatPlaySound
    {
        public RepeatPlaySound(MonitorGlobalParam globalParam, SoundPlayer soundPlayer)
        {
            m_globalParam = globalParam;
            m_SoundPlayer = soundPlayer;

            m_timer = new System.Windows.Forms.Timer();
            m_timer.Tick += new EventHandler(TimerProc);

            m_iRepeatInterval = 0;
            m_iTickCount = 0;
            m_bPlayFinish = true;

            m_FinishedCallback = new SoundPlayer.Player.delegatePlayFinished(procOnPlayFinishedCallback);
        }

        public bool Start(string szFileName, int iInterval)
        {
            // Calling this while already running only swaps the file and interval used by the next
            // play.
            if (szFileName.Length <= 0 || iInterval <= 0)
            {
                return false;
            }

            m_szFileName = szFileName;
            m_iRepeatInterval = iInterval;
            if (!m_timer.Enabled)
            {
                m_timer.Interval = 10;
                m_timer.Start();
            }

            return true;
        }

        public void Stop()
        {
            if (m_timer.Enabled)
            {
                m_timer.Stop();
                if (m_SoundPlayer != null)
                {
                    m_SoundPlayer.Stop();
                }
            }
        }

        private void TimerProc(Object myObject, EventArgs myEventArgs)
        {
            // The uint cast keeps elapsed time correct across TickCount wraparound. With an
            // interval of 5, a replay waits until more than 5000 ms have passed since the last
            // finish.
            if (unchecked((uint)(System.Environment.TickCount - m_iTickCount)) > m_iRepeatInterval * 1000 && m_bPlayFinish)
            {
                m_bPlayFinish = false;

                m_player = SoundPlayer.Player.CreatePlayer(m_SoundPlayer, m_szFileName, 3, 4000);
                m_player.RegisterCallback(m_FinishedCallback);
                m_SoundPlayer.Play(m_player);

            }

            System.Threading.Thread.Sleep(1);
        }

        private void procOnPlayFinishedCallback(SoundPlayer.Player palyer)
        {
            m_iTickCount = System.Environment.TickCount;
            m_bPlayFinish = true;
        }

        MonitorGlobalParam m_globalParam = null;

        SoundPlayer m_SoundPlayer = null;

        System.Windows.Forms.Timer m_timer = null;

        int m_iRepeatInterval = 0;

        int m_iTickCount = 0;

        bool m_bPlayFinish = true;

        string m_szFileName = string.Empty;

        SoundPlayer.Player m_player = null;
        SoundPlayer.Player.delegatePlayFinished m_FinishedCallback = null;
    }
}
