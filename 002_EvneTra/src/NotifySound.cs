/*
 * Plays the client's notification sounds for chat messages, server disconnects, conference speak
 * results and ringing. Each event builds a path: a non-empty configured path wins, otherwise a
 * default file under the local NotifySoundLocation folder. One-shot sounds go straight to a shared
 * SoundPlayer. Looping sounds go through three RepeatPlaySound instances that share that player
 * and are started and stopped in pairs. The disconnect loop is stopped by ServerConnectOk, the
 * ringing loop by EndPlayRingingSound and the phone ring by EndPlayPhoneRingSound.
 */
using SelraRix;
using System;

namespace EvneTra
{
    public class NotifySound
    {
        private MonitorGlobalParam m_globalParam;

        /// <summary>
        /// Single player shared by the one-shot sounds and by all three repeaters, so every
        /// notification sound goes through this one object.
        /// </summary>
        private SoundPlayer m_SoundPlayer;
        /// <summary>
        /// Repeater for the disconnect sound only; ServerConnectOk is the call that stops it.
        /// </summary>
        private RepeatPlaySound m_repeatPlaySound;
        private RepeatPlaySound m_repeatPlayRingingSound;
        private RepeatPlaySound m_repeatPlayPhoneRingSound;


        //声音文件路径
        private String m_NewMsgSound;
        /// <summary>
        /// Each of these fields holds the path resolved by the most recent call of its method and
        /// is overwritten on every call.
        /// </summary>
        private String m_ServerDisconnect;
        private String m_ConfStartSpeakOK;
        private String m_ConfStartSpeakFailed;
        private String m_ConfEndSpeak;

        public NotifySound(MonitorGlobalParam global)
        {
            m_globalParam = global;
            m_SoundPlayer = new SoundPlayer(m_globalParam);
            m_repeatPlaySound = new RepeatPlaySound(m_globalParam, m_SoundPlayer);
            m_repeatPlayRingingSound = new RepeatPlaySound(m_globalParam, m_SoundPlayer);
            m_repeatPlayPhoneRingSound = new RepeatPlaySound(m_globalParam, m_SoundPlayer);
        }

        public void NewIMMsgArrived()
        {
            // If the configured path is empty, the default is used, e.g.
            // "<NotifySoundLocation>\NewIMMsg.wav".
            String sDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\NewIMMsg.wav";
            string sConfigSound = m_globalParam.config.NewIMMessage;
            m_NewMsgSound = sConfigSound.Length > 0 ? sConfigSound : sDefaultSound;
            m_SoundPlayer.Play(m_NewMsgSound, 1, 1200);
        }

        public void ServerDisconnect()
        {
            String szDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ServerDisconnect.mp3";
            // Picks a localized default file: English, Arabic and Indonesia share the "_en" file,
            // Uzbek and Russian get their own, and Chinese or any other language keeps the plain
            // ServerDisconnect.mp3.
            switch (MultiLanguage.ELanguageType)
            {
                case MultiLanguage.LanguageType.English:
                case MultiLanguage.LanguageType.Arabic:
                case MultiLanguage.LanguageType.Indonesia:
                    szDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ServerDisconnect_en.mp3";
                    break;
                case MultiLanguage.LanguageType.Uzbek:
                    szDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ServerDisconnect_uz.mp3";
                    break;
                case MultiLanguage.LanguageType.Russian:
                    szDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ServerDisconnect_ru.mp3";
                    break;
                case MultiLanguage.LanguageType.Chinese:
                    break;
                default:
                    break;
            }

            String szConfigSound = m_globalParam.config.ServerDisconnectSound;
            // The path is resolved before the hint check so m_ServerDisconnect is set even when the
            // hint is turned off.
            m_ServerDisconnect = szConfigSound.Length > 0 ? szConfigSound : szDefaultSound;
            // A value of 0 turns the disconnect sound off entirely, so no sound plays and no loop
            // starts.
            if (m_globalParam.config.IsHintServerDisConnect == 0)
            {
                return;
            }

            // A positive interval starts a loop that runs until ServerConnectOk stops it; zero or
            // less plays the sound once through the shared player with its own arguments instead.
            if (m_globalParam.config.ServerDisInterval > 0)
            {
                m_repeatPlaySound.Start(m_ServerDisconnect, m_globalParam.config.ServerDisInterval);
            }
            else
            {
                m_SoundPlayer.Play(m_ServerDisconnect, 3, 4000);
            }

        }

        public void ServerConnectOk()
        {
            // Only the disconnect repeater is stopped; the ringing and phone-ring loops keep
            // running until their own End methods are called.
            m_repeatPlaySound.Stop();
        }

        public void StartPlayRingingSound()
        {
            // Ringing always uses the fixed file under NotifySoundLocation; unlike the other
            // events, there is no configuration override.
            String szDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\dispatch_join.mp3";
            m_repeatPlayRingingSound.Start(szDefaultSound, 1);
        }

        public void EndPlayRingingSound()
        {
            m_repeatPlayRingingSound.Stop();
        }

        public void StartPlayPhoneRingSound()
        {
            // Phone ring also uses a fixed file with no config override, and it has its own
            // repeater, so it can run at the same time as the ringing loop.
            String szDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\phonering.mp3";
            m_repeatPlayPhoneRingSound.Start(szDefaultSound, 1);
        }

        public void EndPlayPhoneRingSound()
        {
            m_repeatPlayPhoneRingSound.Stop();
        }

        public void ConfStartSpeakOK()
        {
            String sDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ConfStartSpeakOK.wav";
            string sConfigSound = m_globalParam.config.ConfStartSpeakOK;
            // Same fallback rule as the other one-shot events: a non-empty config string replaces
            // the default .wav.
            m_ConfStartSpeakOK = sConfigSound.Length > 0 ? sConfigSound : sDefaultSound;
            m_SoundPlayer.Play(m_ConfStartSpeakOK, 1, 1200);
        }

        public void ConfStartSpeakFailed()
        {
            String sDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ConfStartSpeakFailed.mp3";
            string sConfigSound = m_globalParam.config.ConfStartSpeakFailed;
            m_ConfStartSpeakFailed = sConfigSound.Length > 0 ? sConfigSound : sDefaultSound;
            m_SoundPlayer.Play(m_ConfStartSpeakFailed, 1, 1200);
        }

        public void ConfEndSpeak()
        {
            String sDefaultSound = GlobalParam.GetInstance().localData.NotifySoundLocation + "\\ConfEndSpeak.wav";
            string sConfigSound = m_globalParam.config.ConfEndSpeak;
            m_ConfEndSpeak = sConfigSound.Length > 0 ? sConfigSound : sDefaultSound;
            m_SoundPlayer.Play(m_ConfEndSpeak, 1, 1200);
        }

        private delegate void delPlayNotifySound(String szSoundPath);
    }
}
