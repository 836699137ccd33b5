/*
 * Reads and writes rows of T_Business_StandardDrawings, mapping them to and from
 * LANVATO.Model.T_Business_StandardDrawings. Add, Update, UpdateInfo, Delete and GetModel bind
 * every value as a SqlParameter and run through DbHelperSQL. The list and count methods instead
 * append caller-supplied where and order-by text verbatim to a fixed column list. GetModelList
 * builds its SQL and hands it to GetModelListBySql, which turns each reader row into a model.
 * Several picture queries go through SqlHelper with its configured connection string and return
 * DataTables or DataSets.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Business_StandardDrawings
	/// </summary>
	public class T_Business_StandardDrawings
	{
		public T_Business_StandardDrawings()
		{}

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Passes the ID column and this table's name to DbHelperSQL.GetMaxID and returns whatever
		// that helper computes.
		return DbHelperSQL.GetMaxID("ID", "T_Business_StandardDrawings"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// Counts rows with the given ID; turning that count into a bool is left to
			// DbHelperSQL.Exists.
			strSql.Append("select count(1) from T_Business_StandardDrawings");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Business_StandardDrawings model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_StandardDrawings(");
			// This column order must match the value list below and parameter indexes 0 to 9 in
			// the array that follows.
			strSql.Append("ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@ChildId,@Picture,@CreateTime,@Creater,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// The second statement in the same batch returns the identity just generated.
			// @@IDENTITY is the session's last identity from any scope, including triggers.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@ChildId", SqlDbType.Int,4),
					new SqlParameter("@Picture", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			// Values are assigned by position, so adding or reordering a column means changing the
			// SQL text and these indexes together.
			parameters[0].Value = model.ChildId;
			parameters[1].Value = model.Picture;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.Creater;
			parameters[4].Value = model.State;
			parameters[5].Value = model.Null1;
			parameters[6].Value = model.Null2;
			parameters[7].Value = model.Null3;
			parameters[8].Value = model.Null4;
			parameters[9].Value = model.Null5;

			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				// @@IDENTITY comes back as a decimal (numeric(38,0)), which is why Convert.ToInt32
				// is used rather than an int cast. A null result becomes 0.
				return Convert.ToInt32(obj);
			}			
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(LANVATO.Model.T_Business_StandardDrawings model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Business_StandardDrawings set ");
			strSql.Append("ChildId=@ChildId,");
			strSql.Append("Picture=@Picture,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("Creater=@Creater,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			// Every column is overwritten from the model, so properties the caller left unset are
			// written as well.
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ChildId", SqlDbType.Int,4),
					new SqlParameter("@Picture", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.ChildId;
			parameters[1].Value = model.Picture;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.Creater;
			parameters[4].Value = model.State;
			parameters[5].Value = model.Null1;
			parameters[6].Value = model.Null2;
			parameters[7].Value = model.Null3;
			parameters[8].Value = model.Null4;
			parameters[9].Value = model.Null5;
			// ID sits last at index 10, matching the where clause rather than the set list.
			parameters[10].Value = model.ID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// An ID that matches no row updates 0 rows and returns false.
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
		/// 更新一条数据
		/// </summary>
		public bool UpdateInfo(LANVATO.Model.T_Business_StandardDrawings model)
		{
			// Uses the same statement and parameter layout as Update, so both methods have the
			// same effect.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Business_StandardDrawings set ");
			strSql.Append("ChildId=@ChildId,");
			strSql.Append("Picture=@Picture,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("Creater=@Creater,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ChildId", SqlDbType.Int,4),
					new SqlParameter("@Picture", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.ChildId;
			parameters[1].Value = model.Picture;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.Creater;
			parameters[4].Value = model.State;
			parameters[5].Value = model.Null1;
			parameters[6].Value = model.Null2;
			parameters[7].Value = model.Null3;
			parameters[8].Value = model.Null4;
			parameters[9].Value = model.Null5;
			parameters[10].Value = model.ID;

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
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_StandardDrawings ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// True only if a row with this ID existed and was removed.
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
			// Example: "3, 5,8" becomes the parameters @ID0="3", @ID1="5" and @ID2="8". The item
			// values never enter the SQL text. Each value is a trimmed string, so SQL Server
			// converts it for comparison with the int ID.
			string[] ids = IDlist.Split(',');
			SqlParameter[] parameters = new SqlParameter[ids.Length];
			StringBuilder names = new StringBuilder();
			for (int i = 0; i < ids.Length; i++)
			{
				if (i > 0)
				{
					names.Append(",");
				}
				names.Append("@ID" + i);
				parameters[i] = new SqlParameter("@ID" + i, ids[i].Trim());
			}
			strSql.Append("delete from T_Business_StandardDrawings ");
			// The placeholder list built above, for example "@ID0,@ID1,@ID2", goes inside the IN
			// clause.
			strSql.Append(" where ID in (" + names.ToString() + ")  ");
			// True when at least one listed ID was deleted, even if others were not found.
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
		public LANVATO.Model.T_Business_StandardDrawings GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// ID is matched exactly, so top 1 only limits the result to one row.
			strSql.Append("select  top 1 ID,ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 from T_Business_StandardDrawings ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if (dr.Read())
				{
					LANVATO.Model.T_Business_StandardDrawings model = new LANVATO.Model.T_Business_StandardDrawings();
					// Each column is checked for DBNull before assignment, so a null column leaves
					// the model's default value. The unboxing casts need the exact CLR type, so an
					// int cast on a smallint column would throw InvalidCastException.
					object value = dr["ID"];
					if (value != null && value != DBNull.Value)
					{
						model.ID = (int)value;
					}
					value = dr["ChildId"];
					if (value != null && value != DBNull.Value)
					{
						model.ChildId = (int)value;
					}
					value = dr["Picture"];
					if (value != null && value != DBNull.Value)
					{
						model.Picture = value.ToString();
					}
					value = dr["CreateTime"];
					if (value != null && value != DBNull.Value)
					{
						model.CreateTime = (DateTime)value;
					}
					value = dr["Creater"];
					if (value != null && value != DBNull.Value)
					{
						model.Creater = (int)value;
					}
					value = dr["State"];
					if (value != null && value != DBNull.Value)
					{
						model.State = (int)value;
					}
					value = dr["Null1"];
					if (value != null && value != DBNull.Value)
					{
						model.Null1 = value.ToString();
					}
					value = dr["Null2"];
					if (value != null && value != DBNull.Value)
					{
						model.Null2 = value.ToString();
					}
					value = dr["Null3"];
					if (value != null && value != DBNull.Value)
					{
						model.Null3 = value.ToString();
					}
					value = dr["Null4"];
					if (value != null && value != DBNull.Value)
					{
						model.Null4 = value.ToString();
					}
					value = dr["Null5"];
					if (value != null && value != DBNull.Value)
					{
						model.Null5 = value.ToString();
					}
					// Closes the reader early; the using block would also dispose it on both
					// return paths.
					dr.Close();
					return model;
				}
				// Null when no row has the given ID.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_StandardDrawings> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_StandardDrawings ");
			// strWhere is inserted after " where " as raw SQL. An empty or whitespace-only value
			// returns every row, and null throws on Trim.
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
			strSql.Append("select ID,ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_StandardDrawings ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Returns the same rows as GetModelList with the same filter, as a DataSet instead of
			// models.
			return DbHelperSQL.Query(strSql.ToString());
		}

		public DataSet AllIDimg(string strWhere)
		{
              // An empty argument is replaced by "1", so the lookup uses ID 1.
              if (strWhere.Trim() == "")
              {
                  strWhere = "1";
              }
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ID, ChildId, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 ");
			// Returns every drawing sharing the ChildId of the drawing with the given ID. If that
			// ID does not exist, the subquery yields NULL, and ChildId = NULL matches no rows.
			strSql.Append(" from T_Business_StandardDrawings where ChildId=(select ChildId from T_Business_StandardDrawings where ID=@ID) ");
			// The ID is passed as a string parameter, and SQL Server converts it for the
			// comparison.
			SqlParameter[] parameters = { new SqlParameter("@ID", strWhere.Trim()) };
			
			return SqlHelper.ExecuteDataSet(SqlHelper.CONN, CommandType.Text, strSql.ToString(), parameters);
		}

        /// <summary>
        /// Builds the same query as GetList(string) and returns its DataSet.
        /// </summary>
        public DataSet GetTypeimg(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
            strSql.Append(" FROM T_Business_StandardDrawings ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_StandardDrawings> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less omits TOP. Example: Top=10 produces "select  top 10 ID,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_StandardDrawings ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order-by clause is always appended, so filedOrder must name at least one column
			// or the statement is invalid.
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
			strSql.Append(" ID,ChildId,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_StandardDrawings ");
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
		public List<LANVATO.Model.T_Business_StandardDrawings> GetModelListBySql(string strSql)
		{
			List<LANVATO.Model.T_Business_StandardDrawings> lstModel = new List<LANVATO.Model.T_Business_StandardDrawings>();
			// Runs whatever SQL it is given. The result must contain all eleven column names read
			// below, because the reader's name indexer throws IndexOutOfRangeException for a
			// missing column.
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
				while (dr.Read())
				{
					LANVATO.Model.T_Business_StandardDrawings model = new LANVATO.Model.T_Business_StandardDrawings();
					// Same null check and exact-type casts as GetModel, repeated for every row.
					if (dr["ID"] != null && dr["ID"] != DBNull.Value)
					{
						model.ID = (int)dr["ID"];
					}
					if (dr["ChildId"] != null && dr["ChildId"] != DBNull.Value)
					{
						model.ChildId = (int)dr["ChildId"];
					}
					if (dr["Picture"] != null && dr["Picture"] != DBNull.Value)
					{
						model.Picture = dr["Picture"].ToString();
					}
					if (dr["CreateTime"] != null && dr["CreateTime"] != DBNull.Value)
					{
						model.CreateTime = (DateTime)dr["CreateTime"];
					}
					if (dr["Creater"] != null && dr["Creater"] != DBNull.Value)
					{
						model.Creater = (int)dr["Creater"];
					}
					if (dr["State"] != null && dr["State"] != DBNull.Value)
					{
						model.State = (int)dr["State"];
					}
					if (dr["Null1"] != null && dr["Null1"] != DBNull.Value)
					{
						model.Null1 = dr["Null1"].ToString();
					}
					if (dr["Null2"] != null && dr["Null2"] != DBNull.Value)
					{
						model.Null2 = dr["Null2"].ToString();
					}
					if (dr["Null3"] != null && dr["Null3"] != DBNull.Value)
					{
						model.Null3 = dr["Null3"].ToString();
					}
					if (dr["Null4"] != null && dr["Null4"] != DBNull.Value)
					{
						model.Null4 = dr["Null4"].ToString();
					}
					if (dr["Null5"] != null && dr["Null5"] != DBNull.Value)
					{
						model.Null5 = dr["Null5"].ToString();
					}
					lstModel.Add(model);
				}
				// The list has one model per row in reader order and is empty when no rows match.
				dr.Close();
				return lstModel;
			}
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The filter follows the same verbatim-where rule as GetList, so the count matches
			// that method's row count.
			strSql.Append("select count(1) FROM T_Business_StandardDrawings ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = DbHelperSQL.GetSingle(strSql.ToString());
			// A null scalar is treated as 0.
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
        /// 根据商品编号查询该商品的图片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GETztp(string id)
        {
            // The LEFT JOIN keeps drawings whose ChildId matches no subclass, and returns
            // ClassName as DBNull for them.
            string sql = @"SELECT tbs.Picture,ts.ClassName,tbs.id FROM 
      T_Business_StandardDrawings tbs LEFT join T_Business_SubClasses ts ON ts.ID=tbs.ChildId  WHERE tbs.ChildId=@ChildId ";
            // The id string is bound as a parameter and compared with ChildId.
            SqlParameter[] paras = { new SqlParameter("@ChildId", id) };
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql, paras);
            return dt;
        }
        /// <summary>
        /// 商品图片是否正在使用过
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GoodExistPic(string id)
        {
            // Counts goods with State 0 that reference this picture as their PictureId;
            // DbHelperSQL.Exists turns the count into the result.
            string sql = "select count(PictureId) from T_Business_Goods where PictureId=@PictureId and State=0";
            SqlParameter[] paras = { new SqlParameter("@PictureId", id) };
            return DbHelperSQL.Exists(sql,paras);
        }
        /// <summary>
        /// 查询图片
        /// </summary>
        /// <returns></returns>
        public DataTable GetSPXL()
        {
            // Only rows with state 0 are returned, as a one-column table of Picture values.
            string sql = "SELECT Picture FROM T_Business_StandardDrawings WHERE state=0 ";
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql);
            return dt;
        }
        /// <summary>
        /// 查询商品大类图片
        /// </summary>
        /// <returns></returns>
        public DataTable GetSPDL()
        {
            // Reads T_Business_Classes rather than this class's table, again limited to state 0.
            string sql = "SELECT Picture FROM T_Business_Classes WHERE state=0 ";
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql);
            return dt;
        }
        /// <summary>
        /// 查询商铺logo 图片
        /// </summary>
        /// <returns></returns>
        public DataTable GetSPLogo()
        {
            // Reads the BtoreLogoUrl column from T_Businesses for rows with state 0.
            string sql = "select BtoreLogoUrl from T_Businesses where state=0";
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql);
            return dt;
        }
	}
}
