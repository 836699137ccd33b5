/*
 * Wraps ADO.NET calls to SQL Server, with every public method funnelling through PrepareCommand.
 * PrepareCommand opens the connection if needed, attaches an optional transaction and adds
 * parameters. Methods that create a connection close it through using or finally, except
 * ExecuteDataReader, which hands the open connection to the returned reader. Most methods clear
 * the command's parameters after running so the same SqlParameter objects can join another
 * command; ExecuteDataTable leaves them attached. CONN is read from the SQLConnString
 * configuration entry when the type is first used, so a missing entry makes the first access
 * throw.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Configuration;
using System.Collections.Generic;

namespace DDCX
{
	//数据库访问基础类
    public abstract class SqlHelper
    {
        //数据库连接字符串
        public static readonly string CONN = ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString;

        #region    执行带事务处理的批量SQL

        /// <summary>
        /// 在一个事务中执行多条SQL语句
        /// </summary>
        /// <param name="connectionString">一个有效的连接字符串</param>
        /// <param name="sqlStringList">键为SQL语句，值为相应的参数数组</param>
        public static void ExecuteNonQuery(string connectionString, Hashtable sqlStringList)
        {
            // The connection is opened explicitly before the transaction begins, so
            // PrepareCommand's open check does nothing on each pass.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                using (SqlTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // One command is reused for all statements; clearing its parameters after
                        // each run is needed because AddRange appends and a parameter may belong
                        // to only one collection.
                        SqlCommand cmd = new SqlCommand();
                        // Hashtable enumeration order is unspecified, so statements must not rely
                        // on running in insertion order; keys are unique, so identical SQL text
                        // cannot appear twice.
                        foreach (DictionaryEntry item in sqlStringList)
                        {
                            string sql = item.Key.ToString();
                            SqlParameter[] cmdParms = (SqlParameter[])item.Value;
                            PrepareCommand(cmd, conn, transaction, CommandType.Text, sql, cmdParms);
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                        // With an empty table nothing ran, and the transaction is disposed without
                        // a commit.
                        if (sqlStringList.Count > 0)
                        {
                            transaction.Commit();
                        }
                    }
                    catch
                    {
                        // A failure in any statement undoes all earlier statements of the batch
                        // before the exception is rethrown.
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }


        /// <summary> 
        /// 事务执行 
        /// </summary> 
        /// <param name="connectionString">一个有效的连接字符串</param> 
        /// <param name="listSql">SQL语句列表</param> 
        /// <returns>受影响的行数，失败时为0</returns> 
        public static int ExecuteNonQuery(string connectionString, List<string> listSql)
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(connectionString);
            con.Open();
            SqlTransaction tran = con.BeginTransaction();
            // With null text and no parameters this only binds the command to the connection and
            // transaction; each statement then supplies its own text.
            PrepareCommand(cmd, con, tran, CommandType.Text, null, null);

            try
            {
                int rows = 0;
                for (int n = 0; n < listSql.Count; n++)
                {
                    string strsql = listSql[n];
                    // Entries that are empty or a single character after trimming are skipped; a
                    // null entry throws inside the try and lands in the catch.
                    if (strsql.Trim().Length > 1)
                    {
                        cmd.CommandText = strsql;
                        // Affected rows are summed: statements changing 2, 0 and 5 rows return 7.
                        rows += cmd.ExecuteNonQuery();
                    }
                }
                tran.Commit();
                cmd.Parameters.Clear();
                return rows;
            }
            catch
            {
                // Any failure rolls back the whole list and returns 0, which matches the result of
                // a batch that changed no rows.
                tran.Rollback();
                cmd.Parameters.Clear();
                return 0;
            }
            finally
            {
                // Runs on both return paths, so the connection is closed after commit or rollback.
                con.Close();
            }

        }
        #endregion

        #region    执行不带事务处理的SQL

        /// <summary>
        /// 执行指定数据库连接字符串的命令,返回DataSet.
        /// </summary>
        /// <param name="connstr">数据库连接字符串.</param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等.)</param>
        /// <param name="cmdText">T-SQL语句 例如 Select * from Products</param> 
        /// <param name="paras">执行命令所需的sql语句对应参数sqlParameter[]</param> 
        /// <returns></returns> 
        public static DataSet ExecuteDataSet(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
        {
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                //根据参数集合paras，和对应sql语句cmdText生成cmd对象
                PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                //创建并填充适配器
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    // Because PrepareCommand already opened the connection, Fill leaves it open
                    // and the using block closes it; each result set becomes one table.
                    da.Fill(ds);//将适配器的数据填充到dataset
                    // Clearing frees the caller's SqlParameter objects for use in another command.
                    cmd.Parameters.Clear();
                }
            }
            return ds;
        }

        /// <summary>
        /// 执行指定数据库连接字符串的命令,返回SqlDataReader.
        /// </summary>
        /// <param name="connstr"></param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等.)</param>
        /// <param name="cmdText">T-SQL语句 例如 Select * from Products</param>
        /// <param name="paras">执行命令所需的sql语句对应参数</param>
        /// <returns>返回包含查询结果集的SqlDataReader对象</returns>
        public static SqlDataReader ExecuteDataReader(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
        {
            SqlCommand cmd = new SqlCommand();
            //这里没有用using语块，因为必须返回SqlDataReader对象，而using会在执行完后自动释放对象
            SqlConnection conn = new SqlConnection(connstr);
            //调用此方法开始db操作，会根据传入参数对cmd对象进行初始化
            PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
            // The caller owns the returned reader and must dispose it, since that is what closes
            // the connection.
            try
            {
                //将CommandBehavior.CloseConnection传递到cmd中，以便在datareader读取完数据后关闭reader的同时关闭conn连接
                SqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();//执行成功后清除cmd中的sql语句参数
                return sdr;
            }
            catch (System.Exception)
            {//执行异常则关闭db并继续抛出异常
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 在指定事务中执行sql语句，返回受影响行数
        /// </summary>
        /// <param name="tran">所在的事务</param> 
        /// <param name="cmdType">执行命令的类型（存储过程或T-SQL语句等）</param> 
        /// <param name="cmdText">存储过程名称或T-SQL语句</param> 
        /// <param name="paras">执行命令所需的参数</param> 
        /// <returns>返回此SQL语句执行所影响到的行数</returns> 
        public static int ExecuteNonQuery(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] paras)
        {
            // The transaction's connection must already be open; this method neither commits nor
            // closes, leaving both to the caller.
            SqlCommand cmd = new SqlCommand();
            //调用PrepareCommand方法，对SqlCommand 对象设置参数 
            PrepareCommand(cmd, tran.Connection, tran, cmdType, cmdText, paras);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 执行指定数据库连接字符串的命令,并返回受影响的行数.
        /// </summary>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等.)</param>
        /// <param name="cmdText">T-SQL语句 例如 Select * from Products</param>
        /// <param name="connstr">一个有效的数据库连接字符串</param>
        /// <param name="paras">执行命令所需的sql语句对应参数</param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                // Returns the rows affected, or -1 for statements that report no count; Dingdan
                // and SPGL treat only values above 0 as success.
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }


        /// <summary>
        /// 执行指定数据库连接字符串的命令,返回DataTable.
        /// </summary>
        /// <param name="connectionString">一个有效的数据库连接字符串</param>
        /// <param name="commandType">命令类型(存储过程, 文本, 等等.)</param>
        /// <param name="commandText">T-SQL语句 例如 Select * from Products</param>
        /// <param name="paras">执行命令所需的sql语句对应参数</param>
        /// <returns>返回数据表</returns>
        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params SqlParameter[] paras)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, commandType, commandText, paras);
                // Parameters are not cleared here, so output values such as usp_Pager's total stay
                // on the caller's objects, which remain bound to this command.
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
        }

        #endregion

        #region    执行带返回值的SQL

        /// <summary>
        /// 返回首行首列
        /// </summary>
        /// <param name="connstr">数据库连接字符串</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="cmdText">存储过程名称或T-SQL语句</param>
        /// <param name="paras">执行命令所需的参数</param>
        /// <returns>首行首列的值</returns>
        public static object ExecuteScalar(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
        {
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(connstr))
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                // Yields the first column of the first row, null when there are no rows and DBNull
                // for a NULL value; an INSERT produces no result set, so the callers' trailing
                // select @@ROWCOUNT becomes that first row.
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }
        #endregion

        #region   准备执行一个命令
        /// <summary>
        /// 准备执行一个命令
        /// </summary>
        /// <param name="comm">sql命令</param>
        /// <param name="conn">Sql连接</param>
        /// <param name="tran">事务，可为null</param>
        /// <param name="cmdType">命令类型,例如 存储过程或者文本</param>
        /// <param name="cmdText">命令文本,例如:Select * from Products</param>
        /// <param name="paras">执行命令的参数</param>
        private static void PrepareCommand(SqlCommand comm, SqlConnection conn, SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] paras)
        {
            //检查连接，如果连接关闭则打开
            if (conn.State != ConnectionState.Open)
                conn.Open();
            //将Sql语句和连接信息传给SqlCommand对象
            comm.Connection = conn;
            // A null command text is allowed here, as the batch method sets the text before each
            // execution.
            comm.CommandText = cmdText;
            //当有事务的时候
            if (tran != null)
                comm.Transaction = tran;
            // A transaction is attached only when given, so untransacted calls leave the command's
            // Transaction unset.
            comm.CommandType = cmdType;
            // Parameters are appended rather than replaced, which is why callers clear the
            // collection before reusing a command.
            if (paras != null)//有参数时候将参数加进去
                comm.Parameters.AddRange(paras);
        }

        #endregion
    }
}
