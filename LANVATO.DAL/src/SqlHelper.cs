/*
 * Runs ADO.NET commands against SQL Server through a set of static helpers. Each public method
 * builds a SqlCommand and passes it to PrepareCommand, which opens the connection if needed, binds
 * the command text, type, optional transaction and parameters, and then runs it. Most methods
 * clear the command's parameters afterwards so the caller's SqlParameter array can be attached to
 * another command. Two ExecuteNonQuery overloads run a batch of statements inside one transaction.
 * ExecuteDataReader hands its connection to the returned reader, so the caller must close or
 * dispose that reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace LANVATO.DAL
{
    public abstract class SqlHelper
    {
        
            /// <summary>
            /// Read once when the type is initialised; if the "SQLConnString" entry is missing, the
            /// indexer yields null and the first use of SqlHelper fails with a
            /// TypeInitializationException.
            /// </summary>
            public static readonly string CONN = System.Configuration.ConfigurationManager.ConnectionStrings["SQLConnString"].ConnectionString;
            /// <summary>
            /// 执行带有事务批量处理SQL命令
            /// </summary>
            /// <param name="connectionString"></param>
            /// <param name="sqlStringList"></param>
            public static void ExecuteNonQuery(string connectionString, Hashtable sqlStringList)
            {
                // Keys are SQL texts and values are their SqlParameter arrays, so the same text
                // cannot appear twice. Statements run in Hashtable enumeration order, not in
                // insertion order. Any failure rolls back every statement and rethrows.
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        // One command object is reused for every entry; only its text and
                        // parameters change per statement.
                        SqlCommand cmd = new SqlCommand();
                        try
                        {

                            //循环
                            foreach (DictionaryEntry myDE in sqlStringList)
                            {
                                string cmdText = myDE.Key.ToString();
                                SqlParameter[] cmdParms = (SqlParameter[])myDE.Value;
                                PrepareCommand(cmd, conn, trans, CommandType.Text, cmdText, cmdParms);
                                cmd.ExecuteNonQuery();
                                // Without this, the next statement would inherit the previous
                                // parameters. A SqlParameter also belongs to only one collection
                                // at a time.
                                cmd.Parameters.Clear();
                            }
                            // With an empty table, nothing has run, and the transaction is
                            // disposed without a commit.
                            if (sqlStringList.Count > 0)
                            {
                                trans.Commit();
                            }
                        }
                        catch
                        {
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
            /// <summary>
            /// 事务处理
            /// </summary>
            /// <param name="connectionString"></param>
            /// <param name="listSql"></param>
            /// <returns></returns>
            public static int ExecuteNonQuery(string connectionString, List<string> listSql)
            {
                // This overload returns the total rows affected across all statements. On any
                // failure it rolls back and returns 0 instead of throwing.
                SqlCommand cmd = new SqlCommand();
                SqlConnection conn = new SqlConnection(connectionString);
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                // Binds the connection and transaction once with no text; each statement's text is
                // assigned in the loop.
                PrepareCommand(cmd, conn, trans, CommandType.Text, null, null);
                try
                {
                    int count = 0;
                    for (int n = 0; n < listSql.Count; n++)
                    {
                        string strsql = listSql[n];
                        // Entries whose trimmed length is 0 or 1, such as "" or ";", are skipped
                        // rather than sent.
                        if (strsql.Trim().Length > 1)
                        {                            
                            cmd.CommandText = strsql;
                            // Example: two updates touching 3 and 2 rows give a count of 5.
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    trans.Commit();
                    cmd.Parameters.Clear();

                    return count;                    
                }
                catch
                {
                    // The exception is swallowed, so a result of 0 covers both failure and a batch
                    // that changed no rows.
                    trans.Rollback();
                    cmd.Parameters.Clear();

                    return 0;
                 
                }
                finally
                {
                    // Runs on success and on failure, since this connection is not in a using
                    // block.
                    conn.Close();
                }
                
            }
            public static DataSet ExecuteDataSet(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
            {
                DataSet ds = new DataSet();
                SqlCommand cmd = new SqlCommand();
                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    // PrepareCommand opens the connection. Fill leaves an already-open connection
                    // open, and the using block closes it.
                    PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        ad.Fill(ds);
                        // Detaches the caller's parameters so the same array can be reused in
                        // another call.
                        cmd.Parameters.Clear();
                    }
                }
                return ds;
            }
            public static object ExecuteScalar(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
            {
                SqlCommand cmd = new SqlCommand();
                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                    object res = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    return res;
                }
            }
            public static SqlDataReader ExecuteDataReader(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
            {
                SqlCommand cmd = new SqlCommand();
                // Not wrapped in using, because the reader returned below takes over closing this
                // connection.
                SqlConnection conn = new SqlConnection(connstr);
                PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                try
                {
                    // CloseConnection makes closing the reader also close the connection.
                    SqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    cmd.Parameters.Clear();
                    return sdr;
                }
                catch (Exception)
                {
                    // If execution fails, no reader exists to close the connection, so it is
                    // closed here before rethrowing.
                    conn.Close();
                    throw;
                }
            }
            public static int ExecuteNonQuery(SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] paras)
            {
                SqlCommand cmd = new SqlCommand();
                // Runs on the transaction's connection. Committing, rolling back and closing are
                // left to the caller who owns the transaction.
                PrepareCommand(cmd, tran.Connection, tran, cmdType, cmdText, paras);
                int res = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return res;
            }
            public static int ExecuteNonQuery(string connstr, CommandType cmdType, string cmdText, params SqlParameter[] paras)
            {
                SqlCommand cmd = new SqlCommand();
                using (SqlConnection conn = new SqlConnection(connstr))
                {
                    PrepareCommand(cmd, conn, null, cmdType, cmdText, paras);
                    int res = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    return res;
                }
            }
            public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params SqlParameter[] paras)
            {

                SqlCommand cmd = new SqlCommand();

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    PrepareCommand(cmd, conn, null, commandType, commandText, paras);
                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        DataTable dt = new DataTable();
                        ad.Fill(dt);
                        return dt;
                    }
                }
            }
            private static void PrepareCommand(SqlCommand comm, SqlConnection conn, SqlTransaction tran, CommandType cmdType, string cmdText, params SqlParameter[] paras)
            {
                // Already-open connections, such as those of a running transaction, are used as
                // they are.
                if (conn.State != ConnectionState.Open) conn.Open();
                comm.Connection = conn;
                comm.CommandText = cmdText;
                if (tran != null) comm.Transaction = tran;
                comm.CommandType = cmdType;
                // Null arrives when a caller passes null explicitly, as the List overload does. An
                // omitted params argument gives an empty array instead.
                if (paras != null)
                {
                    comm.Parameters.AddRange(paras);
                }
            }
    }
}
