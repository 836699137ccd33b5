using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using LANVATO.Model;
namespace LANVATO.DAL
{
	/// <summary>
	/// Data access for table T_Fullreduction, one row per model object. Methods build SQL text with
	/// StringBuilder and run it through DbHelperSQL, except the pager, which calls a stored
	/// procedure through SqlHelper. Lookups by key bind their values as SqlParameter. The list and
	/// count methods append the caller's where, order and SQL text as given, so callers must pass
	/// valid T-SQL fragments.
	/// </summary>
	public class T_Fullreduction 
	{
		public T_Fullreduction()
		{ }
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Passes only the column and table names. How the maximum is computed, and what comes back
		// for an empty table, is up to DbHelperSQL.GetMaxID.
		return DbHelperSQL.GetMaxID("ID", "T_Fullreduction"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// Counts rows whose ID equals the argument and hands that count to DbHelperSQL.Exists,
			// which reduces it to a bool.
			strSql.Append("select count(1) from T_Fullreduction");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}
                public bool Exists2(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_Fullreduction");
            // Unlike Exists, this matches on b_ID rather than ID and counts only rows whose State
            // is 0. A b_ID whose rows all have another State gives the same zero count as a b_ID
            // with no rows.
            strSql.Append(" where b_ID=@ID ");
            strSql.Append("  and State=0 ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(LANVATO.Model.T_Fullreduction model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Fullreduction(");
            strSql.Append("b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5)");
            strSql.Append(" values (");
            strSql.Append("@b_ID,@Price,@reduce,@State,@Null1,@Null2,@Nul3,@Nul4,@Nul5)");
            // The second statement returns the identity value just generated by the insert, which
            // GetSingle reads as the single result of the batch.
            strSql.Append(";select @@IDENTITY");
            // The parameter order matches the value assignments below by index, so a new column
            // needs a parameter and an assignment at the same position. Price and reduce are
            // stored as nvarchar(50), not as numbers. Null1 and Null2 use size -1, which SqlClient
            // maps to nvarchar(max).
            SqlParameter[] parameters = {
					new SqlParameter("@b_ID", SqlDbType.Int,4),
					new SqlParameter("@Price", SqlDbType.NVarChar,50),
					new SqlParameter("@reduce", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Nul3", SqlDbType.NVarChar,500),
					new SqlParameter("@Nul4", SqlDbType.NVarChar,500),
					new SqlParameter("@Nul5", SqlDbType.NVarChar,500)};
            parameters[0].Value = model.b_ID;
            parameters[1].Value = model.Price;
            parameters[2].Value = model.reduce;
            parameters[3].Value = model.State;
            parameters[4].Value = model.Null1;
            parameters[5].Value = model.Null2;
            parameters[6].Value = model.Nul3;
            parameters[7].Value = model.Nul4;
            parameters[8].Value = model.Nul5;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // When the helper gives back no value, 0 stands for "no new ID". Otherwise the
            // identity is converted to int from its returned type, which is decimal for
            // @@IDENTITY.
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
        public bool Update(LANVATO.Model.T_Fullreduction model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Fullreduction set ");
            strSql.Append("b_ID=@b_ID,");
            strSql.Append("Price=@Price,");
            strSql.Append("reduce=@reduce,");
            strSql.Append("State=@State,");
            strSql.Append("Null1=@Null1,");
            strSql.Append("Null2=@Null2,");
            strSql.Append("Nul3=@Nul3,");
            strSql.Append("Nul4=@Nul4,");
            strSql.Append("Nul5=@Nul5");
            // Every column except ID is overwritten. A model loaded with GetModel and then changed
            // keeps its other fields, while in a model built from scratch any unset int field is
            // written as 0.
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@b_ID", SqlDbType.Int,4),
					new SqlParameter("@Price", SqlDbType.NVarChar,50),
					new SqlParameter("@reduce", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Nul3", SqlDbType.NVarChar,500),
					new SqlParameter("@Nul4", SqlDbType.NVarChar,500),
					new SqlParameter("@Nul5", SqlDbType.NVarChar,500),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.b_ID;
            parameters[1].Value = model.Price;
            parameters[2].Value = model.reduce;
            parameters[3].Value = model.State;
            parameters[4].Value = model.Null1;
            parameters[5].Value = model.Null2;
            parameters[6].Value = model.Nul3;
            parameters[7].Value = model.Nul4;
            parameters[8].Value = model.Nul5;
            // @ID is last in the array, at index 9, and comes from model.ID. If no row has that
            // ID, nothing changes and Update returns false.
            parameters[9].Value = model.ID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Fullreduction ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// True means at least one row was deleted. Deleting an ID that is absent returns false
			// rather than throwing.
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
			List<string> ids = new List<string>();
			// Each comma-separated item is trimmed of spaces and single quotes and must parse as
			// an int, otherwise nothing is deleted and false is returned. Example: "1, '2',3"
			// becomes "1", "2" and "3", and the statement reads "where ID in (1,2,3)". A null or
			// empty list splits into one empty item, which fails the parse, so it also returns
			// false.
			foreach (string item in (IDlist ?? "").Split(','))
			{
				int id;
				if (!int.TryParse(item.Trim().Trim('\''), out id))
				{
					return false;
				}
				// Only the reparsed int text goes into the SQL, so the IN list holds nothing but
				// digits, minus signs and commas.
				ids.Add(id.ToString());
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Fullreduction ");
			strSql.Append(" where ID in ("+string.Join(",", ids) + ")  ");
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString());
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
		public LANVATO.Model.T_Fullreduction GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the read to a single row even if several rows share the ID.
			strSql.Append("select  top 1 ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 from T_Fullreduction ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			using (SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
			if(dr.Read())
			{
			LANVATO.Model.T_Fullreduction model=new LANVATO.Model.T_Fullreduction();
												// Each column is copied only when it is not DBNull,
												// and a NULL column leaves the model's default
												// value. The (int) casts need the column to come
												// back as a SQL int, otherwise they throw
												// InvalidCastException.
												if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
				{
					model.ID=(int)dr["ID"];
				}
												if(dr["b_ID"]!=null && dr["b_ID"]!=DBNull.Value)
				{
					model.b_ID=(int)dr["b_ID"];
				}
												if(dr["Price"]!=null && dr["Price"]!=DBNull.Value)
				{
					model.Price=dr["Price"].ToString();
				}
												if(dr["reduce"]!=null && dr["reduce"]!=DBNull.Value)
				{
					model.reduce=dr["reduce"].ToString();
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
												if(dr["Nul3"]!=null && dr["Nul3"]!=DBNull.Value)
				{
					model.Nul3=dr["Nul3"].ToString();
				}
												if(dr["Nul4"]!=null && dr["Nul4"]!=DBNull.Value)
				{
					model.Nul4=dr["Nul4"].ToString();
				}
												if(dr["Nul5"]!=null && dr["Nul5"]!=DBNull.Value)
				{
					model.Nul5=dr["Nul5"].ToString();
				}
							// A model is returned only when a row was read, and with no match the
							// method returns null. The using block disposes the reader on both
							// paths.
							dr.Close();
				return model;
			}
			else
			{
				return null;
			}
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Fullreduction> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 ");
			strSql.Append(" FROM T_Fullreduction ");
			// strWhere must not be null, since Trim is called on it. An empty or blank string
			// omits the where clause and returns every row, and any other text is placed after
			// "where" as is.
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 ");
			strSql.Append(" FROM T_Fullreduction ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}


        	/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetYh1(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 ");
			strSql.Append(" FROM T_Fullreduction ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // Price is nvarchar, so it is converted to money to sort by value: "20" comes before
            // "100", where a text sort would put "100" first. Every Price in the filtered rows
            // must convert to money, or SQL Server raises an error.
            strSql.Append(" ORDER BY CONVERT(money,Price) asc ");
			return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet Getyh(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every column of at most one matching row. With no order by, SQL Server
            // decides which matching row comes back.
            strSql.Append("select top 1 * ");
            strSql.Append(" from T_Fullreduction");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Fullreduction> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less omits the top clause, while Top 5 gives "select  top 5 ID,...".
			// filedOrder is always appended after "order by", so it must be a non-empty column
			// list.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 ");
			strSql.Append(" FROM T_Fullreduction ");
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 ");
			strSql.Append(" FROM T_Fullreduction ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Fullreduction> GetModelListBySql(string strSql)
		{
			List<LANVATO.Model.T_Fullreduction> modelList = new List<LANVATO.Model.T_Fullreduction>();
            // Runs the caller's SQL as is. Its result must include all ten column names read
            // below, because SqlDataReader throws IndexOutOfRangeException for a name it does not
            // have. Rows become models in the order the query returns them, and an empty result
            // gives an empty list, not null.
            using (SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
			while(dr.Read())
			{
				LANVATO.Model.T_Fullreduction model= new LANVATO.Model.T_Fullreduction();
								if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
				{
					model.ID=(int)dr["ID"];
				}
								if(dr["b_ID"]!=null && dr["b_ID"]!=DBNull.Value)
				{
					model.b_ID=(int)dr["b_ID"];
				}
								if(dr["Price"]!=null && dr["Price"]!=DBNull.Value)
				{
					model.Price=dr["Price"].ToString();
				}
								if(dr["reduce"]!=null && dr["reduce"]!=DBNull.Value)
				{
					model.reduce=dr["reduce"].ToString();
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
								if(dr["Nul3"]!=null && dr["Nul3"]!=DBNull.Value)
				{
					model.Nul3=dr["Nul3"].ToString();
				}
								if(dr["Nul4"]!=null && dr["Nul4"]!=DBNull.Value)
				{
					model.Nul4=dr["Nul4"].ToString();
				}
								if(dr["Nul5"]!=null && dr["Nul5"]!=DBNull.Value)
				{
					model.Nul5=dr["Nul5"].ToString();
				}
								modelList.Add(model);
			}
			dr.Close();
            }
			return modelList;
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Follows the same where rule as GetList, and a null result from GetSingle is reported
			// as 0.
			strSql.Append("select count(1) FROM T_Fullreduction ");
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

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		/// <param name="order">排序</param>
		/// <param name="where">条件，如 where id>10</param>
		/// <param name="pageSize">页尺寸</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="totalCount">总页数</param>
		/// <returns></returns>
		public DataTable GetTF(string order,string where, int pageSize,int pageIndex,out int totalCount)
		{
			// Builds the parameters for the stored procedure usp_Pager. The table and column list
			// are fixed here, while order, where, page size and page index come from the caller.
			// @totalCount is marked as Output below.
			SqlParameter[] parameters = {
					new SqlParameter("@totalCount", DbType.Int32),
					new SqlParameter("@tableName", " T_Fullreduction "), 
					new SqlParameter("@columnName", " ID,b_ID,Price,reduce,State,Null1,Null2,Nul3,Nul4,Nul5 "),
					new SqlParameter("@orderBy", order),
					new SqlParameter("@where", where),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)
			};
			parameters[0].Direction = ParameterDirection.Output;

            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
			// The output parameter is filled only after the procedure has run, so it must be read
			// after ExecuteDataTable. The rows come back in the table and the count comes back
			// through this parameter.
			totalCount = Convert.ToInt32(parameters[0].Value);
			return dt;
        }

        #endregion  BasicMethod
    }
}
