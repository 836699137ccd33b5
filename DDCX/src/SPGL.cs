/*
 * Manages three levels of catalog entries. The lanvato_cp_dl, lanvato_cp_xl and lanvato_cp_xxl
 * tables hold source rows; the lanvato_dp_dl, lanvato_dp_xl and lanvato_dp_xxl tables hold chosen
 * rows whose did column refers to a source id. The GetListSP methods read source rows, and the
 * GetListYXZSP methods join each chosen table to its source to add the source's pic. The Add and
 * Delete methods insert or remove chosen rows tagged with LoginModel.BH. Dingdan multiplies the
 * pri stored by AddXXL by lanvato_shop quantities, matching on uid and did.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace DDCX
{
    public class SPGL
    {
        public SPGL()
        { }
        public DataSet GetListSPDL(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Only rows with type = 1 are listed; any extra condition is joined with AND, and a
            // null condition throws at Trim.
            strSql.Append(@"select id,title,pic from lanvato_cp_dl 
                            where type = 1");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }

            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListYXZSPDL(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Because both tables are in scope, a condition column that exists in both needs the d
            // or c prefix, or SQL Server rejects it as ambiguous.
            strSql.Append("select d.*,c.pic from lanvato_dp_dl d,lanvato_cp_dl c where d.did=c.id ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListSPXL(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // No base filter here, so a non-blank condition is joined with WHERE.
            strSql.Append("select id,pname,pic from lanvato_cp_xl ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListYXZSPXL(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Same join pattern as the first level: d.* of the chosen row plus the pic of the
            // source row it refers to.
            strSql.Append("select d.*,c.pic from lanvato_dp_xl d,lanvato_cp_xl c where d.did=c.id ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListSPXXL(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Like GetListSPXL, a non-blank condition is joined with WHERE.
            strSql.Append("select id,pname,pic from lanvato_cp_xxl ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public DataSet GetListYXZSPXXL(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The d.pri values listed here are the prices Dingdan uses for order totals.
            strSql.Append("select d.*,c.pic from lanvato_dp_xxl d,lanvato_cp_xxl c where d.did=c.id  ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// At this level LoginModel.BH is stored in the type column; the other two levels store it
        /// in uid, and each Delete method matches on the same column its Add writes.
        /// </summary>
        public int AddDL( string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"INSERT INTO lanvato_dp_dl
           ([did]
           ,[type]
           )
            VALUES
           (@did,
           @type);select @@ROWCOUNT");
            // No existence check is made, so repeated calls with the same id insert repeated rows.
            SqlParameter[] parameters = {
                new SqlParameter("@did", id ?? ""),
                new SqlParameter("@type", LoginModel.BH ?? "")
            };
            object obj = SqlHelper.ExecuteScalar(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            // The batch's trailing select returns the insert's row count, giving 1 on success;
            // null or DBNull map to 0.
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public int AddXL(string id, string pname)
        {
            StringBuilder strSql = new StringBuilder();
            // Stores the given pname on the chosen row next to did and the LoginModel.BH value.
            strSql.Append(@"INSERT INTO lanvato_dp_xl
           ([did],
            [pname]
           ,[uid]
           )
            VALUES
           (@did,@pname,
           @uid);select @@ROWCOUNT");
            // Null arguments are sent as empty strings, not as database NULL.
            SqlParameter[] parameters = {
                new SqlParameter("@did", id ?? ""),
                new SqlParameter("@pname", pname ?? ""),
                new SqlParameter("@uid", LoginModel.BH ?? "")
            };
            object obj = SqlHelper.ExecuteScalar(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// pri and txt arrive as strings; any conversion to the column types happens in the
        /// database during the insert.
        /// </summary>
        public int AddXXL(string id, string pname, string pri, string txt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"INSERT INTO lanvato_dp_xxl
           ([did],
            [pname]
           ,[uid]
           ,[pri]
           ,[txt]
           )
            VALUES
           (@did,@pname,
           @uid,@pri,@txt);select @@ROWCOUNT");
            SqlParameter[] parameters = {
                new SqlParameter("@did", id ?? ""),
                new SqlParameter("@pname", pname ?? ""),
                new SqlParameter("@uid", LoginModel.BH ?? ""),
                new SqlParameter("@pri", pri ?? ""),
                new SqlParameter("@txt", txt ?? "")
            };
            // Returns 1 when the row was inserted, and 0 when the scalar is null or DBNull.
            object obj = SqlHelper.ExecuteScalar(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Removes every row with this did and type, so repeated rows added by AddDL are all
        /// deleted together.
        /// </summary>
        public bool DeleteDL(string id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete lanvato_dp_dl");
            strSql.Append(" where did = @did and type = @type");
            SqlParameter[] parameters = {
                new SqlParameter("@did", id ?? ""),
                new SqlParameter("@type", LoginModel.BH ?? "")
            };
            // True when at least one row was deleted, and false when nothing matched.
            int rows = SqlHelper.ExecuteNonQuery(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeleteXL(string id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete lanvato_dp_xl");
            // Matches on uid, the column AddXL fills with LoginModel.BH.
            strSql.Append(" where did = @did and uid = @uid");
            SqlParameter[] parameters = {
                new SqlParameter("@did", id ?? ""),
                new SqlParameter("@uid", LoginModel.BH ?? "")
            };
            // True when one or more rows were deleted.
            int rows = SqlHelper.ExecuteNonQuery(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeleteXXL(string id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete lanvato_dp_xxl");
            // Deleting here removes the price rows that Dingdan's total queries join through
            // DP.uid and DP.did.
            strSql.Append(" where did = @did and uid = @uid");
            SqlParameter[] parameters = {
                new SqlParameter("@did", id ?? ""),
                new SqlParameter("@uid", LoginModel.BH ?? "")
            };
            // True when one or more rows were deleted.
            int rows = SqlHelper.ExecuteNonQuery(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
