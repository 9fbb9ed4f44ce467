/*
 * Tracks one AAC recording through APIPlayer's aac_record calls. RecordStart stores the record
 * type, passes the file name as UTF-8 bytes and sets IsRecording from the result; RecordStop
 * clears it.
 */
using System.Text;

namespace EvneTra
{
    public class RecordManage
    {
        private RecordType m_recordType;
        public RecordType ERecordType
        {
            get { return m_recordType; }
            set { m_recordType = value; }
        }
        public enum RecordType
        {
            Conf,
            P2P,
            GroupVoiceMsg,
            GeneralCall
        }
        public RecordManage()
        {
            // A new instance defaults to the conference type and not recording.
            m_recordType = RecordType.Conf;
            m_isRecording = false;
        }

        private bool m_isRecording;
        /// <summary>
        /// 是否正在aac录音
        /// </summary>
        public bool IsRecording
        {
            get { return m_isRecording; }
            set { m_isRecording = value; }
        }
        public int RecordStart(string fileName, RecordType recordType)
        {
            ERecordType = recordType;
            int result = -1;
            byte[] fileNameByte = System.Text.Encoding.UTF8.GetBytes(fileName);
            result = APIPlayer.aac_record_start(fileNameByte);
            // Only a zero result counts as success; any other code leaves IsRecording false and is
            // returned as is.
            if (result == 0)
            {
                IsRecording = true;
            }
            else
            {
                IsRecording = false;
            }
            return result;
        }
        public int RecordStop()
        {
            int result = -1;
            result = APIPlayer.aac_record_stop();
            // The flag is cleared even when the stop call returns a non-zero code.
            IsRecording = false;
            return result;
        }
    }
}
