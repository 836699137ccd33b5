/*
 * Runs SQL Server commands through SqlClient, using the connection string that is read from the
 * SQLConnString config entry when the class is first used. Each public method opens its own
 * connection through PrepareCommand, which opens it, sets the plain-text command and swaps null
 * input values for DBNull. GetMaxID and Exists are built on GetSingle. Every connection is
 * disposed before the method returns, except in ExecuteReader, where closing the reader closes it.
 * Parameters are cleared after each run because a SqlParameter can belong to only one command's
 * collection, which lets callers reuse them.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace LANVATO.DBUtility
{
    /// <summary>
    /// 数据访问基础类(基于SqlClient)
    /// </summary>
    public abstract class DbHelperSQL
    {
        //数据库连接字符串
        public static string connectionString = ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString;

        /// <summary>
        /// 取字段最大值加一,空表为1
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // Names are joined into the SQL text rather than passed as parameters. Example: if max
            // is 7 the result is 8; on an empty table max is NULL, GetSingle gives null, and the
            // result is 1.
            object obj = GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            return obj == null ? 1 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 第一行第一列为非零数字时为真
        /// </summary>
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            decimal cmdresult;
            // A value of 1 or 2.5 gives true; 0, non-numeric text, no row or NULL give false.
            return obj != null && decimal.TryParse(obj.ToString(), out cmdresult) && cmdresult != 0;
        }
        /// <summary>
        /// 执行SQL语句,返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, SQLString, cmdParms);
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }
        /// <summary>
        /// 返回第一行第一列,无行或为DBNull时返回null
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, SQLString, cmdParms);
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // ExecuteScalar gives null when there is no row and DBNull.Value when the cell is
                // NULL; both are returned as null.
                return (obj == null || obj == DBNull.Value) ? null : obj;
            }
        }
        /// <summary>
        /// 返回SqlDataReader,关闭时一并关闭连接
        /// </summary>
        public static SqlDataReader ExecuteReader(string SQLString, params SqlParameter[] cmdParms)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, connection, SQLString, cmdParms);
                // The connection is not in a using block because it must stay open for the reader,
                // so the caller must close or dispose the reader to free it.
                SqlDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return myReader;
            }
            catch
            {
                // No reader was handed out, so nothing else would close the connection.
                connection.Close();
                throw;
            }
        }
        /// <summary>
        /// 执行查询语句,返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            DataSet ds = new DataSet();
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, SQLString, cmdParms);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds, "ds");
                    cmd.Parameters.Clear();
                }
            }
            return ds;
        }
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open) conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    // SqlClient does not send an input parameter whose Value is null, so it is set
                    // to DBNull to send SQL NULL; output and return parameters are left as they
                    // are.
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && parameter.Value == null)
                    {
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
