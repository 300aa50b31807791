using System;
using System.Data;
using System.Data.SQLite;

namespace WinExcelIEview.DBservice
{
    /// <summary>
    /// SQLite数据库访问
    /// </summary>
    class SQLiteHelper
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 查询，语句出错时返回不含表的DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet Get(string sql)
        {
            DataSet ds = new DataSet();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(ConnectionString))
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, con))
                {
                    adapter.Fill(ds);
                }
            }
            catch (Exception)
            {
                ds = new DataSet();
            }
            return ds;
        }

        /// <summary>
        /// 执行更新，返回影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int Update(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection(ConnectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
