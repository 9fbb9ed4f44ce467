using System;
using System.Data.SQLite;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// 消息记录数据库操作: writes chat messages into the IMMsgRecord table of the local database
    /// that SQLiteDBHelper.GetDBFilePath set up at login.
    /// </summary>
    public class OpeRecordDB
    {
        /// <summary>
        /// Stores one message with its sender, conference and receiver ids. Text and face messages
        /// keep their text; the other types keep what their payload holds as text. The send time
        /// is the message's wall time (UTC). Returns false when the database cannot be written.
        /// </summary>
        public static bool AddMsg(GARNEMEX_IM_Msg msg, string sendDevId, string sendUserId, string confId, string recvDevId, string recvUserId, int iCombMsgOrder = 0)
        {
            string sql = "insert into IMMsgRecord (id, szsenddevid, szsenduserid, szconfid, szrecvdevid, szrecvuserid, szsendtime, imsgtype, stmsgcontent, icombmsgorder) "
                + "values (@id, @senddevid, @senduserid, @confid, @recvdevid, @recvuserid, @sendtime, @msgtype, @content, @order)";
            try
            {
                GARNEMEX_WallTime t = msg.msgSendTime;
                DateTime sendTime = new DateTime(t.iYear, t.iMonth, t.iDay, t.iHour, t.iMinute, t.iSecond);
                return SQLiteDBHelper.ExecuteNonQuery(sql,
                    new SQLiteParameter("@id", msg.iMsgID),
                    new SQLiteParameter("@senddevid", sendDevId ?? string.Empty),
                    new SQLiteParameter("@senduserid", sendUserId ?? string.Empty),
                    new SQLiteParameter("@confid", confId ?? string.Empty),
                    new SQLiteParameter("@recvdevid", recvDevId ?? string.Empty),
                    new SQLiteParameter("@recvuserid", recvUserId ?? string.Empty),
                    new SQLiteParameter("@sendtime", sendTime.ToString("yyyy-MM-dd HH:mm:ss")),
                    new SQLiteParameter("@msgtype", (int)msg.msgType),
                    new SQLiteParameter("@content", GetMsgContent(msg)),
                    new SQLiteParameter("@order", iCombMsgOrder)) == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The payload as UTF-8 text, cut at its first NUL.
        /// </summary>
        private static string GetMsgContent(GARNEMEX_IM_Msg msg)
        {
            if (msg.stMsg == null)
            {
                return string.Empty;
            }
            string text = System.Text.Encoding.UTF8.GetString(msg.stMsg);
            int iEnd = text.IndexOf('\0');
            return iEnd >= 0 ? text.Substring(0, iEnd) : text;
        }
    }
}
