/*
 * Checks Configuration against a fresh config.ini in a folder of its own. An empty file yields the
 * defaults. Values written by one instance are read back by a new instance over the same file, and
 * sections Configuration does not own survive the write.
 */
using System.Collections;
using System.IO;
using System.Linq;
using SelraRix;
using Xunit;

namespace Tests.Library
{
    /// <summary>
    /// Configuration keeps the client's settings in config.ini: what one run stores the next run
    /// reads, absent settings have their defaults, and what other programs keep there stays.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// A new random folder for each call keeps tests from sharing a file.
        /// </summary>
        private static string ConfigFile(params string[] lines)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ConfigurationTests", Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "config.ini");
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void AbsentSettingsHaveTheirDefaults()
        {
            // No lines are given, so the file is empty and every value read is a default.
            Configuration config = new Configuration(ConfigFile());
            Assert.Equal(9701, config.LoginPort);
            Assert.Equal("SimpChinese.lang", config.LanguageFileName);
            Assert.False(config.AutoLoginString);
            // new int[28] holds 28 zeros, so every alarm kind defaults to mode 0. The audio list
            // defaults to 28 empty strings.
            Assert.Equal(new ArrayList(new int[28]), config.AlarmModeList);
            Assert.Equal(new ArrayList(new string[28].Select(t => "").ToArray()), config.GetAlarmEventAudioList());
            Assert.False(config.getClientPlugVisibleValue("Map"));
        }

        [Fact]
        public void StoredSettingsAreReadByTheNextRunAndOtherSectionsStay()
        {
            // The [player] section is not read by Configuration. The last assert below reads it
            // raw to show it survived writeConfigFile.
            string file = ConfigFile("[player]", "volume=80", "[cu_config]", "language=English.lang", "[alarm_event_mode]", "amDiskError=3", "amFace=1", "amVideoMd=7");
            Configuration config = new Configuration(file);
            // The first five alarm modes follow the list's kind order: disk error 3, face 1, the
            // missing kind 0, video motion 7, then 0.
            Assert.Equal("English.lang", config.LanguageFileName);
            // A kind missing (amVideoLost) has no reaction.
            Assert.Equal(new ArrayList { 3, 1, 0, 7, 0 }, config.AlarmModeList.GetRange(0, 5));

            config.LoginIp = "10.0.0.5";
            config.LoginPort = 9800;
            // Per-server values are joined with '|': two servers, two user names and two empty
            // passwords. ServerIp and ServerUserName come back split at each '|'.
            config.saveLoginConfig("10.0.0.5|10.0.0.6", "9800|9701", "admin|guest", "|", "True|False", "True");
            config.writeConfigFile();

            Configuration next = new Configuration(file);
            Assert.Equal("10.0.0.5", next.LoginIp);
            Assert.Equal(9800, next.LoginPort);
            Assert.True(next.AutoLoginString);
            Assert.Equal("English.lang", next.LanguageFileName);
            Assert.Equal(new ArrayList { "10.0.0.5", "10.0.0.6" }, next.ServerIp);
            Assert.Equal(new ArrayList { "admin", "guest" }, next.ServerUserName);
            // Read straight from the file, apart from Configuration, to show the foreign section
            // is still there.
            Assert.Equal("80", IniFileAdapter.GetIniKeyValue("player", "volume", "", 16, file));

            // No history is one empty entry, as UserLoginInfoMapping reads it.
            next.clearLoginHistory();
            // A fresh instance already sees the cleared list, so clearLoginHistory writes the file
            // itself, with no writeConfigFile call.
            Assert.Equal(new ArrayList { "" }, new Configuration(file).ServerIp);
        }
    }
}
