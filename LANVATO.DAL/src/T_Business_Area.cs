/*
 * Maps rows of the T_Business_Area table to LANVATO.Model.T_Business_Area objects and back.
 * Insert, update, delete and single-row reads bind values as named SqlParameters through
 * DbHelperSQL. The list, count and query methods build SQL text by appending caller-supplied where
 * and order-by fragments. GetModel and GetModelListBySql copy each column that holds a value into
 * a fresh model, so a DBNull column leaves that property at its default. A second group of methods
 * goes through SqlHelper with SqlHelper.CONN: a paging stored procedure that reports a total
 * through an output parameter, a soft delete that sets State to 1, and two queries that join to
 * T_Businesses and keep only rows whose State is 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using LANVATO.Model;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Business_Area
	/// </summary>
	public class T_Business_Area
	{
		public T_Business_Area()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Passes the key column "ID" and the table name to DbHelperSQL.GetMaxID, which produces
		// the result; nothing here reads the table directly.
		return DbHelperSQL.GetMaxID("ID", "T_Business_Area"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts the rows whose ID equals the argument, bound as an Int parameter;
			// DbHelperSQL.Exists turns that count into the returned bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Business_Area");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Business_Area model)
		{
			// Sends the insert and "select @@IDENTITY" as one batch, so GetSingle returns the
			// identity generated for the new row; ID is left out of the column list because the
			// database assigns it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_Area(");
			strSql.Append("BusinessId,MaxRadius,MinRadius,StartingPerice,CreateTime,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@BusinessId,@MaxRadius,@MinRadius,@StartingPerice,@CreateTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			strSql.Append(";select @@IDENTITY");
			// Each parameter's position must match the index used in the assignments below.
			// NVarChar with size -1 means nvarchar(max) for Null1 and Null2, while Null3 to Null5
			// are limited to 50 characters.
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@MaxRadius", SqlDbType.Float,8),
					new SqlParameter("@MinRadius", SqlDbType.Float,8),
					new SqlParameter("@StartingPerice", SqlDbType.Money,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.BusinessId;
			parameters[1].Value = model.MaxRadius;
			parameters[2].Value = model.MinRadius;
			parameters[3].Value = model.StartingPerice;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Null1;
			parameters[7].Value = model.Null2;
			parameters[8].Value = model.Null3;
			parameters[9].Value = model.Null4;
			parameters[10].Value = model.Null5;

			// @@IDENTITY comes back as a numeric value rather than an int, hence Convert.ToInt32;
			// a null result from GetSingle is reported as 0.
			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(LANVATO.Model.T_Business_Area model)
		{
			// Overwrites every column of the matching row, CreateTime and State included, with the
			// model's values, so the caller should pass a fully populated model, for example one
			// loaded by GetModel and then edited.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Business_Area set ");
			strSql.Append("BusinessId=@BusinessId,");
			strSql.Append("MaxRadius=@MaxRadius,");
			strSql.Append("MinRadius=@MinRadius,");
			strSql.Append("StartingPerice=@StartingPerice,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			// @ID is the last entry, index 11, and is used only in the where clause, not in the
			// set list.
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@MaxRadius", SqlDbType.Float,8),
					new SqlParameter("@MinRadius", SqlDbType.Float,8),
					new SqlParameter("@StartingPerice", SqlDbType.Money,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.BusinessId;
			parameters[1].Value = model.MaxRadius;
			parameters[2].Value = model.MinRadius;
			parameters[3].Value = model.StartingPerice;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Null1;
			parameters[7].Value = model.Null2;
			parameters[8].Value = model.Null3;
			parameters[9].Value = model.Null4;
			parameters[10].Value = model.Null5;
			parameters[11].Value = model.ID;

			// Returns true when at least one row matched the ID; an ID with no row gives 0 rows
			// and false.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			// Removes the row physically, unlike DeleteDD below, which only sets State to 1 and
			// keeps the row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_Area ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_Area ");
			// Splits a comma-separated list of IDs and binds one Int parameter per entry: "3, 7"
			// becomes @ID0=3 and @ID1=7, and the where clause reads "ID in (@ID0,@ID1)". int.Parse
			// throws on a non-numeric or empty entry, such as the empty entry left by a trailing
			// comma in "3,7,", so no SQL runs in that case.
			string[] ids = IDlist.Split(',');
			string[] names = new string[ids.Length];
			SqlParameter[] parameters = new SqlParameter[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				names[i] = "@ID" + i;
				parameters[i] = new SqlParameter(names[i], SqlDbType.Int, 4);
				parameters[i].Value = int.Parse(ids[i].Trim());
			}
			strSql.Append(" where ID in ("+string.Join(",", names) + ")  ");
			// True when any of the listed IDs was deleted, even if others had no matching row.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public LANVATO.Model.T_Business_Area GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// "top 1" limits the read to at most one row; when nothing matches, model stays null
			// and is returned as null, so callers must check for it.
			strSql.Append("select  top 1 ID,BusinessId,MaxRadius,MinRadius,StartingPerice,CreateTime,State,Null1,Null2,Null3,Null4,Null5 from T_Business_Area ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			LANVATO.Model.T_Business_Area model=null;
			using(SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					model=new LANVATO.Model.T_Business_Area();
					// Every column is tested for DBNull before its cast, so a null column leaves
					// the model's default value instead of throwing an InvalidCastException.
					if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
					{
						model.ID=(int)dr["ID"];
					}
					if(dr["BusinessId"]!=null && dr["BusinessId"]!=DBNull.Value)
					{
						model.BusinessId=(int)dr["BusinessId"];
					}
					if(dr["MaxRadius"]!=null && dr["MaxRadius"]!=DBNull.Value)
					{
						model.MaxRadius=(decimal)dr["MaxRadius"];
					}
					if(dr["MinRadius"]!=null && dr["MinRadius"]!=DBNull.Value)
					{
						model.MinRadius=(decimal)dr["MinRadius"];
					}
					if(dr["StartingPerice"]!=null && dr["StartingPerice"]!=DBNull.Value)
					{
						model.StartingPerice=(decimal)dr["StartingPerice"];
					}
					if(dr["CreateTime"]!=null && dr["CreateTime"]!=DBNull.Value)
					{
						model.CreateTime=(DateTime)dr["CreateTime"];
					}
					if(dr["State"]!=null && dr["State"]!=DBNull.Value)
					{
						model.State=(int)dr["State"];
					}
					if(dr["Null1"]!=null && dr["Null1"]!=DBNull.Value)
					{
						model.Null1=dr["Null1"].ToString();
					}
					if(dr["Null2"]!=null && dr["Null2"]!=DBNull.Value)
					{
						model.Null2=dr["Null2"].ToString();
					}
					if(dr["Null3"]!=null && dr["Null3"]!=DBNull.Value)
					{
						model.Null3=dr["Null3"].ToString();
					}
					if(dr["Null4"]!=null && dr["Null4"]!=DBNull.Value)
					{
						model.Null4=dr["Null4"].ToString();
					}
					if(dr["Null5"]!=null && dr["Null5"]!=DBNull.Value)
					{
						model.Null5=dr["Null5"].ToString();
					}
					dr.Close();
				}
			}
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Area> GetModelList(string strWhere)
		{
			// A blank or whitespace-only strWhere returns every row. Otherwise the text is
			// appended unchanged, e.g. "State=0" gives "... FROM T_Business_Area  where State=0".
			// strWhere must not be null, because Trim is called on it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BusinessId,MaxRadius,MinRadius,StartingPerice,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Area ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Builds the same query as GetModelList(string) but returns DbHelperSQL's DataSet
			// instead of model objects.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BusinessId,MaxRadius,MinRadius,StartingPerice,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Area ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_Area> GetModelList(int Top,string strWhere,string filedOrder)
		{
			// Top greater than 0 adds "top N", and 0 or a negative value returns all rows.
			// filedOrder is always appended after "order by", so it must name at least one column:
			// Top=5, strWhere="", filedOrder="ID desc" gives "select  top 5 ID,... FROM
			// T_Business_Area  order by ID desc".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BusinessId,MaxRadius,MinRadius,StartingPerice,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Area ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// Follows the same Top, where and order rules as the overload above, returning a
			// DataSet instead of a list.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BusinessId,MaxRadius,MinRadius,StartingPerice,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Area ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 通过sql语句获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Area> GetModelListBySql(string strSql)
		{
			// Runs the given SQL text as is. Its result set must contain all twelve column names
			// read below, or the reader's indexer throws. A query with no rows yields an empty
			// list, not null.
			List<LANVATO.Model.T_Business_Area> ls = new List<Model.T_Business_Area>();
			using(SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
               // Each row read becomes a new model object appended to the list in reader order.
               while(dr.Read())
			   {
				   LANVATO.Model.T_Business_Area model=new LANVATO.Model.T_Business_Area();
				   if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
				   {
					   model.ID=(int)dr["ID"];
				   }
				   if(dr["BusinessId"]!=null && dr["BusinessId"]!=DBNull.Value)
				   {
					   model.BusinessId=(int)dr["BusinessId"];
				   }
				   if(dr["MaxRadius"]!=null && dr["MaxRadius"]!=DBNull.Value)
				   {
					   model.MaxRadius=(decimal)dr["MaxRadius"];
				   }
				   if(dr["MinRadius"]!=null && dr["MinRadius"]!=DBNull.Value)
				   {
					   model.MinRadius=(decimal)dr["MinRadius"];
				   }
				   if(dr["StartingPerice"]!=null && dr["StartingPerice"]!=DBNull.Value)
				   {
					   model.StartingPerice=(decimal)dr["StartingPerice"];
				   }
				   if(dr["CreateTime"]!=null && dr["CreateTime"]!=DBNull.Value)
				   {
					   model.CreateTime=(DateTime)dr["CreateTime"];
				   }
				   if(dr["State"]!=null && dr["State"]!=DBNull.Value)
				   {
					   model.State=(int)dr["State"];
				   }
				   if(dr["Null1"]!=null && dr["Null1"]!=DBNull.Value)
				   {
					   model.Null1=dr["Null1"].ToString();
				   }
				   if(dr["Null2"]!=null && dr["Null2"]!=DBNull.Value)
				   {
					   model.Null2=dr["Null2"].ToString();
				   }
				   if(dr["Null3"]!=null && dr["Null3"]!=DBNull.Value)
				   {
					   model.Null3=dr["Null3"].ToString();
				   }
				   if(dr["Null4"]!=null && dr["Null4"]!=DBNull.Value)
				   {
					   model.Null4=dr["Null4"].ToString();
				   }
				   if(dr["Null5"]!=null && dr["Null5"]!=DBNull.Value)
				   {
					   model.Null5=dr["Null5"].ToString();
				   }
				   ls.Add(model);
			   }
		            dr.Close();
		            return ls;
			}
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// Applies the same blank-or-appended where rules as GetList, and returns 0 when
			// GetSingle yields null.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Business_Area ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = DbHelperSQL.GetSingle(strSql.ToString());
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		#endregion  BasicMethod

        #region 存储过场
        /// <summary>
        /// 经营区域分页列表查询
        /// </summary>
        public DataTable GetbyArea(string order, string @where, int pageSize, int pageIndex, out int totalCount)
        {
            // Calls usp_Pager with a fixed table and the column list ID, MaxRadius, MinRadius,
            // StartingPerice. order, where, pageSize and pageIndex are passed through unchanged,
            // so their form is whatever the procedure expects.
            SqlParameter[] arParams = {
                    new SqlParameter("@totalCount", DbType.Int32),
					new SqlParameter("@tableName", " T_Business_Area "),
					new SqlParameter("@columnName", " ID,MaxRadius,MinRadius,StartingPerice "),
					new SqlParameter("@orderBy",order),
					new SqlParameter("@where", @where),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)

										  };
            // The direction must be set before execution so the procedure's output value is copied
            // back into arParams[0].
            arParams[0].Direction = ParameterDirection.Output;

            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", arParams);
            // Read only after ExecuteDataTable returns, which is when the output value has been
            // filled in.
            totalCount = Convert.ToInt32(arParams[0].Value);
            return dt;
        }
        /// <summary>
        /// 运营区域删除数据
        /// </summary>
        public int DeleteDD(int id)
        {
            // A soft delete that sets STATE to 1 and keeps the row. CKQJ and selMaxMaxRadius
            // filter on State=0, so the area drops out of their results. Returns the affected row
            // count, which is 0 when no row has that ID. id is an int, so the concatenation always
            // yields a plain number.
            string sql = "UPDATE T_Business_Area SET STATE=1 WHERE ID=" + id;
            return SqlHelper.ExecuteNonQuery(SqlHelper.CONN, CommandType.Text, sql);
        }
        /// <summary>
        /// 查询运行区域
        /// </summary>
        public DataTable CKQJ(int id)
        {
            // id is compared with T_Businesses.UserId. The query returns the areas of that user's
            // businesses, joined on BusinessId, where both the business and the area have State 0,
            // with the area's ID, radii, starting price and Null3.
            string str = @" SELECT ta.ID,MaxRadius,MinRadius,StartingPerice,ta.Null3 FROM T_Businesses tb, T_Business_Area ta WHERE tb.id=ta.BusinessId and ta.State=0 and tb.State=0  AND tb.UserId=" + id;
            return SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, str);
        }
        /// <summary>
        /// 查询最大经营区域
        /// </summary>
        public DataTable selMaxMaxRadius(int id)
        {
            // Returns one row whose MaxRadius column holds the largest MaxRadius among the user's
            // areas with State 0. The subquery must yield at most one business ID, since "=" with
            // several rows raises an error in SQL Server. If it yields none, no area matches and
            // max gives a single row holding NULL.
            string str = "select  max(MaxRadius)MaxRadius from T_Business_Area where State=0 and BusinessId = (select ID from T_Businesses where UserId= " + id + ")";
            return SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, str);
        }
        #endregion
	}
}
