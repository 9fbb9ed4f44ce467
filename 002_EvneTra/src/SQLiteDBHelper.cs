/*
 * Keeps IM message records in an SQLite file behind static helpers. GetDBFilePath must run first:
 * it builds the shared connection string and creates the database file and the IMMsgRecord table
 * when they are absent. Every query helper then opens its own connection from that string. All
 * helpers except ExecuteReader close the connection before returning; ExecuteReader hands the open
 * connection to the returned reader.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;

namespace EvneTra
{
    public class SQLiteDBHelper
    {        
        /// <summary>
        /// Shared by all helpers; it stays empty until GetDBFilePath or the ConnectionString setter
        /// assigns it.
        /// </summary>
        private static string m_connectionString = string.Empty;

        public static string ConnectionString
        {
            get { return SQLiteDBHelper.m_connectionString; }
            set { SQLiteDBHelper.m_connectionString = value; }
        }

        public static bool GetDBFilePath(string dbFilePath)
        {
            // The path is joined by plain concatenation, so it must end with a directory
            // separator: data\ gives data\IMMsgRecord.db, while data would give
            // dataIMMsgRecord.db.
            string dbFileName = dbFilePath + "IMMsgRecord.db";

            // Assigned before the try block, so it keeps the new path even when the creation steps
            // below fail.
            ConnectionString = "Data Source=" + dbFileName + ";Version=3;";
            try
            {
                //判断数据库文件是否存在
                if (!System.IO.File.Exists(dbFileName))
                {
                    //不存在->创建数据库文件
                    SQLiteDBHelper.CreateDatabase(dbFileName);
                }

                //判断数据表是否存在
                if (!JudgeTableIsExist())
                {
                    //数据表不存在->创建数据表
                    CreateTable();
                }
            }
            catch
            {
                // Any failure in file creation, the table check or table creation is reported only
                // as false, and the exception is discarded.
                return false;
            }

            return true;
        }

        public static void CreateDatabase(String dbFileName)
        {
            // CreateFile makes an empty database file; the table is added separately by
            // CreateTable.
            SQLiteConnection.CreateFile(dbFileName);
        }

        public static bool JudgeTableIsExist()
        {
            //连接数据库
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='IMMsgRecord';";
                    // Counts sqlite_master rows of type table named IMMsgRecord; exactly 1 means
                    // the table exists.
                    int n = Convert.ToInt32(cmd.ExecuteScalar());
                    if (n == 1)     //表存在
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static void CreateTable()
        {
            // The statement has no IF NOT EXISTS, so it throws if the table already exists;
            // GetDBFilePath checks with JudgeTableIsExist before calling it.
            string table = "create table IMMsgRecord ("
                + "id bigint,"                      //主键
                + "szsenddevid varchar(32),"             //发送设备ID
                + "szsenduserid varchar(32),"            //发送用户ID
                + "szconfid varchar(32),"                //会议ID
                + "szrecvdevid varchar(32),"             //接收设备ID
                + "szrecvuserid varchar(32),"            //接收用户ID
                + "szsendtime datetime,"                 //发送时间
                + "imsgtype int,"                        //消息类型
                + "stmsgcontent varchar(512),"           //文字图片消息
                + "icombmsgorder int)";                  //单聊or群聊
                
            //连接数据库
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    cmd.CommandText = table;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行增删改SQL语句，并返回受影响的行数
        /// </summary>
        /// <param name="sql">要执行的SQL语句</param>
        /// <param name="parameters">要传入的参数</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            int res = 0;
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                // The statement runs inside a transaction that is committed only after it
                // succeeds. If ExecuteNonQuery throws, disposing the uncommitted transaction rolls
                // it back.
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sql;
                        if (parameters != null)
                            cmd.Parameters.AddRange(parameters); //添加参数
                        // Returns the number of rows changed by an INSERT, UPDATE or DELETE.
                        res = cmd.ExecuteNonQuery();
                    }
                    trans.Commit();
                }

            }
            return res;
        }


        /// <summary>
        /// 执行sql查询语句，并返回SQLiteDataReader
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(string sql, params SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);

            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);

            conn.Open();
            // CloseConnection ties the connection's lifetime to the reader: the caller must close
            // or dispose the reader, or the connection stays open.
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行SQL语句，返回表
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (parameters != null)
                        cmd.Parameters.AddRange(parameters);

                    // The connection is not opened here; Fill opens a closed connection itself and
                    // closes it again after loading the rows.
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    sda.Fill(dt);

                    return dt;
                }
            }
        }

        /// <summary>
        /// 查询一个值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (parameters != null)
                        cmd.Parameters.AddRange(parameters);

                    conn.Open();
                    // Returns the first column of the first row, or null when the query yields no
                    // rows.
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// 读取表的结构
        /// </summary>
        /// <returns></returns>
        public static DataTable GetSchema()
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                // The TABLES collection lists the tables of the connected database; the returned
                // DataTable stays usable after the connection closes.
                DataTable tbb = conn.GetSchema("TABLES");
                conn.Close();

                return tbb;
            }
        }
    }
}
