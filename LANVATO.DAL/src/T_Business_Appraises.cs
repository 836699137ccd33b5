/*
 * Maps rows of the T_Business_Appraises table to and from LANVATO.Model.T_Business_Appraises
 * objects through the static DbHelperSQL helper. The single-row operations (Exists, Add, Update,
 * Delete and GetModel) bind their values as typed SqlParameters. The list, count and batch-delete
 * methods splice text straight into the SQL. Model-returning list methods build a select and pass
 * it to GetModelListBySql, which reads each row column by column; the DataSet variants send the
 * same select to DbHelperSQL.Query. The class has no fields, so its methods can be called in any
 * order on any instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Business_Appraises
	/// </summary>
	public class T_Business_Appraises
	{
		public T_Business_Appraises()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// The largest ID is worked out by DbHelperSQL.GetMaxID from the column and table names
		// given here; what an empty table yields is decided there.
		return DbHelperSQL.GetMaxID("ID", "T_Business_Appraises"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) gives the number of rows with this ID, and DbHelperSQL.Exists turns that
			// count into the returned bool.
			strSql.Append("select count(1) from T_Business_Appraises");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Business_Appraises model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_Appraises(");
			// ID is left out of the column list, so the database assigns it; every other column
			// takes its value from the model.
			strSql.Append("BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@BusinessId,@Appraiser,@AppraiseType,@Note,@AppraiseTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// The appended select runs in the same batch and returns the identity value just
			// generated, which becomes Add's result; for a new row with ID 42 it yields 42, and
			// Convert.ToInt32 turns the numeric value into the int 42.
			strSql.Append(";select @@IDENTITY");
			// The array order must match the index assignments below; size -1 on Null1 and Null2
			// makes them nvarchar(max), while Note is capped at 500 and Null3 to Null5 at 50.
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@Appraiser", SqlDbType.Int,4),
					new SqlParameter("@AppraiseType", SqlDbType.Int,4),
					new SqlParameter("@Note", SqlDbType.NVarChar,500),
					new SqlParameter("@AppraiseTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.BusinessId;
			parameters[1].Value = model.Appraiser;
			parameters[2].Value = model.AppraiseType;
			parameters[3].Value = model.Note;
			parameters[4].Value = model.AppraiseTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Null1;
			parameters[7].Value = model.Null2;
			parameters[8].Value = model.Null3;
			parameters[9].Value = model.Null4;
			parameters[10].Value = model.Null5;

			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// With no value returned, Add reports 0, so callers should treat 0 as no new ID.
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
		public bool Update(LANVATO.Model.T_Business_Appraises model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Business_Appraises set ");
			strSql.Append("BusinessId=@BusinessId,");
			strSql.Append("Appraiser=@Appraiser,");
			strSql.Append("AppraiseType=@AppraiseType,");
			strSql.Append("Note=@Note,");
			strSql.Append("AppraiseTime=@AppraiseTime,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			// Every column except ID is overwritten, so load the model first (for example with
			// GetModel) and change only what is needed; properties left at their defaults are
			// written as those defaults.
			strSql.Append(" where ID=@ID");
			// @ID comes last, at index 11, after the eleven columns in the same order as the set
			// clause.
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@Appraiser", SqlDbType.Int,4),
					new SqlParameter("@AppraiseType", SqlDbType.Int,4),
					new SqlParameter("@Note", SqlDbType.NVarChar,500),
					new SqlParameter("@AppraiseTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.BusinessId;
			parameters[1].Value = model.Appraiser;
			parameters[2].Value = model.AppraiseType;
			parameters[3].Value = model.Note;
			parameters[4].Value = model.AppraiseTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Null1;
			parameters[7].Value = model.Null2;
			parameters[8].Value = model.Null3;
			parameters[9].Value = model.Null4;
			parameters[10].Value = model.Null5;
			parameters[11].Value = model.ID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// The result is false when no row has the model's ID, because nothing was updated.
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
			strSql.Append("delete from T_Business_Appraises ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;

			// Delete reports true when at least one row with this ID was removed.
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
			// The ID list is rebuilt from the items that parse as integers, and anything else is
			// dropped; for " 3, x,7,,-2" idSql becomes "3,7,-2", and a null IDlist is treated as
			// empty.
			StringBuilder idSql = new StringBuilder();
			foreach (string item in (IDlist ?? "").Split(','))
			{
				int id;
				if (int.TryParse(item.Trim(), out id))
				{
					if (idSql.Length > 0)
					{
						idSql.Append(",");
					}
					idSql.Append(id);
				}
			}
			// When no item parsed, false is returned without running a query, since "in ()" would
			// not be valid SQL.
			if (idSql.Length == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_Appraises ");
			// idSql holds only the integers and commas appended above, and that text is placed
			// inside the in list.
			strSql.Append(" where ID in ("+idSql.ToString() + ")  ");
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
		public LANVATO.Model.T_Business_Appraises GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the read to one row for the given ID.
			strSql.Append("select  top 1 ID,BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5 from T_Business_Appraises ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;

			// The model is filled only if a row is read, and null is returned otherwise.
			LANVATO.Model.T_Business_Appraises model=new LANVATO.Model.T_Business_Appraises();
			
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dr.Read())
				{

					// Each property is set only when its column is not DBNull, so a NULL column
					// leaves the model's default; the casts need the column types to match, or
					// unboxing throws InvalidCastException.
					if (dr["ID"] != null && dr["ID"] != DBNull.Value)
					{
						model.ID = (int)dr["ID"];
					}

					if (dr["BusinessId"] != null && dr["BusinessId"] != DBNull.Value)
					{
						model.BusinessId = (int)dr["BusinessId"];
					}

					if (dr["Appraiser"] != null && dr["Appraiser"] != DBNull.Value)
					{
						model.Appraiser = (int)dr["Appraiser"];
					}

					if (dr["AppraiseType"] != null && dr["AppraiseType"] != DBNull.Value)
					{
						model.AppraiseType = (int)dr["AppraiseType"];
					}

					if (dr["Note"] != null && dr["Note"] != DBNull.Value)
					{
						model.Note = dr["Note"].ToString();
					}

					if (dr["AppraiseTime"] != null && dr["AppraiseTime"] != DBNull.Value)
					{
						model.AppraiseTime = (DateTime)dr["AppraiseTime"];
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

					// The reader is closed before returning; the enclosing using also disposes it.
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
		public List<LANVATO.Model.T_Business_Appraises> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Appraises ");
			// strWhere goes in as raw SQL after "where"; an empty or whitespace string means no
			// filter, and a null one throws NullReferenceException on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The row-to-model mapping is left to GetModelListBySql.
			return GetModelListBySql(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Appraises ");
			// The filter rules are the same as in GetModelList(strWhere), but rows come back as a
			// DataSet from DbHelperSQL.Query.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_Appraises> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less omits the top clause and returns every matching row; Top = 5
			// produces "select  top 5 ID,…".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Appraises ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended after "order by", so callers must supply an ordering
			// expression.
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
				// This follows the same Top and filter rules as the model-returning overload
				// above.
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Appraises ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 根据SQL语句获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Appraises> GetModelListBySql(string strSql)
		{
			// The statement can be any select, but it must return all twelve columns under these
			// names, since the name indexer throws IndexOutOfRangeException for a missing column.
			List<LANVATO.Model.T_Business_Appraises> modelList = new List<LANVATO.Model.T_Business_Appraises>();
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
				// Each row read adds one model in reader order, and an empty result yields an
				// empty list rather than null.
				while (dr.Read())
				{
					LANVATO.Model.T_Business_Appraises model = new LANVATO.Model.T_Business_Appraises();

					// NULL columns keep the model's defaults, and the casts require int and
					// datetime column types, just as in GetModel.
					if (dr["ID"] != null && dr["ID"] != DBNull.Value)
					{
						model.ID = (int)dr["ID"];
					}

					if (dr["BusinessId"] != null && dr["BusinessId"] != DBNull.Value)
					{
						model.BusinessId = (int)dr["BusinessId"];
					}

					if (dr["Appraiser"] != null && dr["Appraiser"] != DBNull.Value)
					{
						model.Appraiser = (int)dr["Appraiser"];
					}

					if (dr["AppraiseType"] != null && dr["AppraiseType"] != DBNull.Value)
					{
						model.AppraiseType = (int)dr["AppraiseType"];
					}

					if (dr["Note"] != null && dr["Note"] != DBNull.Value)
					{
						model.Note = dr["Note"].ToString();
					}

					if (dr["AppraiseTime"] != null && dr["AppraiseTime"] != DBNull.Value)
					{
						model.AppraiseTime = (DateTime)dr["AppraiseTime"];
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

					modelList.Add(model);
				}
				dr.Close();
				return modelList;
			}
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The count uses the same raw strWhere rules as the list methods, including the
			// exception on null.
			strSql.Append("select count(1) FROM T_Business_Appraises ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = DbHelperSQL.GetSingle(strSql.ToString());
			// With no value returned, the count is reported as 0.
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
	}
}
