/*
 * Reads and updates order data in SQL Server by building SQL text around a condition string
 * supplied by the caller. The list methods pass that text to DbHelperSQL, or in GetListNew3 to a
 * paging stored procedure through SqlHelper. GetListNew1 and GetListNew3 compute each order's
 * total as the sum of lanvato_shop quantities times lanvato_dp_xxl prices. They also read
 * lanvato_dddy.dycs back as DYCS, so Add and Update change what those queries report. UpdateBLZT
 * sets the count flag that drives their DY column.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace DDCX
{
    public class Dingdan
    {
        public Dingdan()
        { }

        /// <summary>
        /// Appends the condition without checking whether it is blank, so callers must always pass
        /// one; the result comes from DbHelperSQL.Exists on a count query.
        /// </summary>
        public bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from lanvato_preg");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }

        public DataSet GetListNew1(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // DDJE sums num*pri over the order's lanvato_shop rows, matching prices by buyer uid
            // and product id; quantities 2 and 1 at prices 3 and 10 give 16, wrapped in ￥ and 元.
            // DYCS repeats the subquery so an order without a lanvato_dddy row reports 0 instead
            // of NULL. DY picks its first label only when count is 0.
            strSql.Append(@"select DD.id DDH,SX.pname SHR,'￥'+CONVERT(nvarchar,(select Sum(S.num*DP.pri)ZJE
                from lanvato_shop S, lanvato_cp_xxl CP,lanvato_dp_xxl DP
                where S.pid=CP.id and S.uid=DP.uid and DP.did=CP.id and S.did = DD.id ))+'元' DDJE, DD.dtime XDSJ,
                (case when (select top 1 dycs from maicl.lanvato_dddy where  ddid = DD.id) IS null then 0 else 
                (select top 1  dycs from maicl.lanvato_dddy where  ddid = DD.id) end ) DYCS,
                 (case DD.count when 0 then '处理' else '已处理' end)DY
                from lanvato_dingdan DD left join lanvato_slianxi SX on DD.uid=SX.id  ");
            // A blank or whitespace condition returns every order; a null condition throws
            // NullReferenceException at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        
        public DataSet GetListBH(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The base query has no WHERE, so the condition is joined with WHERE.
            strSql.Append(@"select * from lanvato_dianp ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetListNew2(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The base query already has a WHERE for its joins, so the caller's condition is
            // joined with AND and may use the S, CP and DP aliases.
            strSql.Append(@"select S.did DDH,CP.pname CPMC,S.num SL,DP.pri DJ
                            from lanvato_shop S, lanvato_cp_xxl CP,lanvato_dp_xxl DP
                            where S.pid=CP.id and S.uid=DP.uid and DP.did=CP.id");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns one page of orders and, through totalCount, the row count the usp_Pager
        /// procedure reports for the whole filter.
        /// </summary>
        public DataTable GetListNew3(string order,string where, int pageSize, int pageIndex, out int totalCount)  
        {
           
            // Inside the total subquery, DP refers to lanvato_dp_xxl; the outer DP is
            // lanvato_dianp, joined to the order by the fixed DP.id=DD.sid prefix in @where.
            SqlParameter[] parameters =
                new SqlParameter[] {
                    new SqlParameter("@totalCount", DbType.Int32),
                    new SqlParameter("@tableName", "lanvato_dianp DP, lanvato_dingdan DD left join lanvato_slianxi SX on DD.uid=SX.id "),
                    new SqlParameter("@columnName", @" DD.id DDH,SX.pname SHR,'￥'+CONVERT(nvarchar,(select Sum(S.num*DP.pri)ZJE
                from lanvato_shop S, lanvato_cp_xxl CP,lanvato_dp_xxl DP
                where S.pid=CP.id and S.uid=DP.uid and DP.did=CP.id and S.did = DD.id ))+'元' DDJE, DD.dtime XDSJ,
                (case when (select top 1 dycs from maicl.lanvato_dddy where  ddid = DD.id) IS null then 0 else 
                (select top 1  dycs from maicl.lanvato_dddy where  ddid = DD.id) end ) DYCS,DD.peisong ZFFS,
                ( case DD.payed when 1 then '已支付' else '未支付' end) ZFZT,
                 (case DD.count when 0 then '处理' else '已处理' end)DY "),
                    new SqlParameter("@orderBy", order),
                    new SqlParameter("@where", " AND  DP.id=DD.sid "+ (where.Trim() != "" ? "and " + where : "")),//where为查询条件
                    new SqlParameter("@pageSize", pageSize),
                    new SqlParameter("@pageIndex", pageIndex)
                     
         
                };
            // The direction must be set before the procedure runs so that the procedure's value is
            // copied back into parameters[0], which is read after the call returns.
            parameters[0].Direction = ParameterDirection.Output;

            //调用存储过程 
            DataTable result = SqlHelper.ExecuteDataTable(DbHelperSQL.connectionString, CommandType.StoredProcedure, "usp_Pager", parameters);
            //取出分页存储过程中的输出参数   
            totalCount = Convert.ToInt32(parameters[0].Value);
            return result;
        }

        public DataSet GetListNew4(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns one row per ordered item, combining order, recipient, product, price and
            // lanvato_dianp name; the condition is joined with AND.
            strSql.Append(@"select S.did DDH,CP.pname CPMC,S.num SL,DP.pri DJ,DD.dtime DDSJ,
      SX.pname SHR,SX.addr DZ,SX.email YX,SX.mobile DH,DD.peisong FKFS,DP1.pname DPMC,SX.beizhu Note
from lanvato_dianp DP1, lanvato_dingdan DD left join lanvato_slianxi SX on DD.uid=SX.id ,lanvato_shop S, lanvato_cp_xxl CP,lanvato_dp_xxl DP
where DP1.id=DD.sid and DD.id=S.did and S.pid=CP.id and S.uid=DP.uid and DP.did=CP.id
");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public int Add(string DDH)
        {
            StringBuilder strSql = new StringBuilder();
            // Records a new lanvato_dddy row with dycs starting at 1; the trailing select returns
            // the insert's row count, so a successful call returns 1.
            strSql.Append(@"INSERT INTO lanvato_dddy
           ([ddid]
           ,[dycs]
           ,[dysj])
     VALUES
           (@ddid,
           1,
           getdate());select @@ROWCOUNT");
            SqlParameter[] parameters = {
                new SqlParameter("@ddid", DDH ?? "")
            };
            object obj = SqlHelper.ExecuteScalar(DbHelperSQL.connectionString, CommandType.Text, strSql.ToString(), parameters);
            // ExecuteScalar may yield null or DBNull, and both map to 0.
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public bool Update(string strWhere, int iDYCS)
        {
            StringBuilder strSql = new StringBuilder();
            // iDYCS is inlined as integer text, and the caller's condition is appended
            // unconditionally; returns true when at least one row changed.
            strSql.Append("Update lanvato_dddy  Set dycs = " + iDYCS.ToString());
            strSql.Append(" where " + strWhere);
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool UpdateBLZT(string DDH)
        {
            StringBuilder strSql = new StringBuilder();
            // For a bit column, SQL Server converts the string 'True' to 1, after which the DY
            // case in GetListNew1 and GetListNew3 takes its non-zero branch.
            strSql.Append("Update lanvato_dingdan  Set [count] = 'True' ");
            strSql.Append(" where id = @id");
            SqlParameter[] parameters = {
                new SqlParameter("@id", DDH ?? "")
            };
            // True when at least one order row with this id was updated.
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
