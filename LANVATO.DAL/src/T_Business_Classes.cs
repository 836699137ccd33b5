/*
 * Reads and writes rows of the T_Business_Classes table, each holding a class name, picture path,
 * creation time, creator ID, a State flag and five spare text columns Null1 to Null5. Most methods
 * build their own SQL text and pass it to DbHelperSQL; the two paging methods instead run the
 * usp_Pager stored procedure through SqlHelper, and no state is kept between calls. Deletion comes
 * in two forms: Delete and DeleteList remove rows, while GetUpDelete only sets State to 1, which
 * ExistsID and ExistsGetID then filter out. Rows read back are turned into
 * LANVATO.Model.T_Business_Classes objects by the same column-by-column mapping in GetModel and
 * GetModelListBySql.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace LANVATO.DAL
{
    /// <summary>
    /// 数据访问类:T_Business_Classes
    /// </summary>
	public class T_Business_Classes
	{
		public T_Business_Classes()
		{}
        #region  BasicMethod
        /// <summary>
        /// Delegates to DbHelperSQL.GetMaxID with the ID column and this table name, so whatever
        /// that helper computes, including for an empty table, is what callers receive.
        /// </summary>
        public int GetMaxId()
        {
            return DbHelperSQL.GetMaxID("ID", "T_Business_Classes");
        }
        /// <summary>
        /// 根据ID查询信息
        /// </summary>
        public DataTable ExistsID(int ID)
        {
            // ID is an int, so string.Format writes only digits and possibly a minus sign into the
            // SQL text. The State <> 1 test leaves out rows that GetUpDelete has marked, so a
            // soft-deleted ID gives a table with no rows.
            string sql = string.Format(@"select ID, ClassName, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_Classes where 1=1 and [State] <> 1 and ID={0}", ID);
            // Only the first table of the returned DataSet is used; callers check its row count to
            // learn whether the ID exists and is not soft-deleted.
            return DbHelperSQL.Query(sql).Tables[0];
        }
        /// <summary>
        /// 根据ID查询信息
        /// </summary>
        public DataTable ExistsGetID(int ID)
        {
            // Runs exactly the same query as ExistsID, so both methods return the same table for
            // the same ID.
            string sql = string.Format(@"select ID, ClassName, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_Classes where 1=1 and [State] <> 1 and ID={0}", ID);
            return DbHelperSQL.Query(sql).Tables[0];
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            StringBuilder strSql=new StringBuilder();
            // Unlike ExistsID, no State filter is applied, so a row soft-deleted by GetUpDelete
            // (State = 1) still counts as existing here.
            strSql.Append("select count(1) from T_Business_Classes");
            strSql.Append(" where ID=@ID");
            // The ID is bound as a typed Int parameter instead of being formatted into the text.
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return DbHelperSQL.Exists(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 查询名称是否存在
        /// </summary>
        public bool ExistsName(string ClassName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, ClassName, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_Classes  ");
            // State=0 is narrower than the State <> 1 used by ExistsID: a row with State 2, for
            // example, is not matched here but is returned there. Soft-deleted names (State 1) are
            // not treated as taken.
            strSql.Append(" where ClassName=@ClassName and State=0 ");
            SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.VarChar,50)			};
            parameters[0].Value = ClassName;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 查询修改名称是否存在
        /// </summary>
        public bool ExistsUpName(int id,string ClassName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, ClassName, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_Classes ");
            // Leaves out the row being edited, so saving a class under its own unchanged name is
            // not reported as a clash: with row 5 named "Tea", ExistsUpName(5, "Tea") only matches
            // other rows named "Tea" with State 0.
            strSql.Append(" where ClassName = @ClassName and ID != @id and State=0 ");
            SqlParameter[] parameters = {
                    new SqlParameter("@ID", SqlDbType.Int),
					new SqlParameter("@ClassName", SqlDbType.VarChar,50) };
            // Values are bound by array position, with index 0 the ID and index 1 the class name,
            // matching the order in which the parameters were created.
            parameters[0].Value = id;
		    parameters[1].Value = ClassName;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Business_Classes model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_Classes(");
			strSql.Append("ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@ClassName,@Picture,@CreateTime,@Creater,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            // The trailing select @@IDENTITY makes the same batch return the identity value
            // produced by the insert, and GetSingle hands that value back as the method's result.
            strSql.Append(";select @@IDENTITY");
			// Values are assigned below by index, so this array order must stay in step with those
			// assignments; adding a column means adding both a parameter and its assignment at the
			// same position. A size of -1 declares Null1 and Null2 as nvarchar(max), while Null3
			// to Null5 are declared with 50 characters.
			SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
					new SqlParameter("@Picture", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.ClassName;
			parameters[1].Value = model.Picture;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.Creater;
			parameters[4].Value = model.State;
			parameters[5].Value = model.Null1;
			parameters[6].Value = model.Null2;
			parameters[7].Value = model.Null3;
			parameters[8].Value = model.Null4;
			parameters[9].Value = model.Null5;

            // @@IDENTITY comes back as a numeric rather than an int, which is why Convert.ToInt32
            // is used instead of a cast. A null result becomes 0, which callers can read as no new
            // ID.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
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
        /// Builds and runs the same insert-and-return-identity batch as Add, so it also returns the
        /// new ID, or 0 when GetSingle gives null.
        /// </summary>
        public int AddSp(LANVATO.Model.T_Business_Classes model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Business_Classes(");
            strSql.Append("ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5)");
            strSql.Append(" values (");
            strSql.Append("@ClassName,@Picture,@CreateTime,@Creater,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
					new SqlParameter("@Picture", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.ClassName;
            parameters[1].Value = model.Picture;
            parameters[2].Value = model.CreateTime;
            parameters[3].Value = model.Creater;
            parameters[4].Value = model.State;
            parameters[5].Value = model.Null1;
            parameters[6].Value = model.Null2;
            parameters[7].Value = model.Null3;
            parameters[8].Value = model.Null4;
            parameters[9].Value = model.Null5;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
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
		/// 增加一条数据
		/// </summary>
		public bool AddClass(LANVATO.Model.T_Business_Classes model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_Classes(");
			strSql.Append("ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@ClassName,@Picture,@CreateTime,@Creater,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            // The identity select is still part of this batch, but AddClass only looks at the
            // count that ExecuteSql returns and drops the new ID. Use Add when the ID is needed.
            strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
					new SqlParameter("@Picture", SqlDbType.NVarChar,500),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.ClassName;
			parameters[1].Value = model.Picture;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.Creater;
			parameters[4].Value = model.State;
			parameters[5].Value = model.Null1;
			parameters[6].Value = model.Null2;
			parameters[7].Value = model.Null3;
			parameters[8].Value = model.Null4;
			parameters[9].Value = model.Null5;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
			// Reports success only when that count is above zero.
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
		public bool Update(LANVATO.Model.T_Business_Classes model)
		{
			StringBuilder strSql=new StringBuilder();
			// Overwrites every column of the row, CreateTime and Creater included. The model must
			// therefore carry the stored values for fields that should stay the same, for example
			// by loading it with GetModel first. A model built from scratch would write its
			// default values over them.
			strSql.Append("update T_Business_Classes set ");
			strSql.Append("ClassName=@ClassName,");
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
			// @ID is the last parameter, at index 10, because it belongs to the where clause after
			// the ten set columns; the index-based assignments below depend on this order.
			SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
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
			parameters[0].Value = model.ClassName;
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

			// When no row has model.ID, nothing is changed and the method returns false instead of
			// throwing.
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
        /// 更新一条数据
        /// </summary>
        public bool UpdateInfo(LANVATO.Model.T_Business_Classes model)
        {
            // Runs the same full-row update as Update with the same parameter binding. It needs
            // the same fully populated model and returns false when model.ID matches no row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Business_Classes set ");
            strSql.Append("ClassName=@ClassName,");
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
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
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
            parameters[0].Value = model.ClassName;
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
        /// 更新一条数据
        /// </summary>
        public bool GetUpdate(LANVATO.Model.T_Business_Classes model)
        {
            // Uses the same statement and binding as Update and UpdateInfo, so a change to the
            // column list has to be made in all three methods to keep them the same.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Business_Classes set ");
            strSql.Append("ClassName=@ClassName,");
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
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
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
            parameters[0].Value = model.ClassName;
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
			// Removes the row for good, unlike GetUpDelete; afterwards Exists, GetModel and every
			// list method no longer see it.
			strSql.Append("delete from T_Business_Classes ");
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
        /// 将状态更新为已删除
        /// </summary>
        public bool GetUpDelete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            // A soft delete: the row stays with State set to 1. ExistsID and ExistsGetID skip it,
            // and ExistsName stops treating its name as taken. Exists, GetModel and the list
            // methods still return it unless strWhere filters on State.
            strSql.Append("update T_Business_Classes set [State]=1 ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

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
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			List<string> ids = new List<string>();
			// A null list is treated as empty. Each comma-separated piece is trimmed and kept only
			// if it parses as an int, then written back with ToString, so only integer text
			// reaches the SQL. For example, "3, x,7" becomes "where ID in (3,7)".
			foreach (string item in (IDlist ?? "").Split(','))
			{
				int id;
				if (int.TryParse(item.Trim(), out id))
				{
					ids.Add(id.ToString());
				}
			}
			// When nothing parses, as with "" or "a,b", the method returns false without running
			// any SQL, since an empty "in ()" list would not be valid.
			if (ids.Count == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_Classes ");
			strSql.Append(" where ID in ("+string.Join(",", ids.ToArray()) + ")  ");
			// Duplicate IDs such as "4,4" only repeat a value inside the in list. The method
			// returns true when the count ExecuteSql returns is above zero, so it succeeds if any
			// listed row was removed.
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
		public LANVATO.Model.T_Business_Classes GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// No State filter is applied, so a soft-deleted row is still loaded. top 1 caps the
			// result at a single row.
			strSql.Append("select  top 1 ID, ClassName, Picture, CreateTime, Creater, [State], Null1, Null2, Null3, Null4, Null5 from T_Business_Classes ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The model is created before reading, so a column that is DBNull leaves that property
			// at the model's default value.
			LANVATO.Model.T_Business_Classes model=new LANVATO.Model.T_Business_Classes();
			using (SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					object ojb;
					ojb=dr["ID"];
					if(ojb != null && ojb != DBNull.Value)
					{
						// This is an unboxing cast, which needs the column to arrive as exactly
						// int; a bigint or decimal column would throw InvalidCastException.
						model.ID=(int)ojb;
					}
					ojb=dr["ClassName"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ClassName=ojb.ToString();
					}
					ojb=dr["Picture"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Picture=ojb.ToString();
					}
					ojb=dr["CreateTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						// The same exact-type rule applies: CreateTime must be a column type that
						// the reader returns as DateTime.
						model.CreateTime=(DateTime)ojb;
					}
					ojb=dr["Creater"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Creater=(int)ojb;
					}
					ojb=dr["State"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.State=(int)ojb;
					}
					ojb=dr["Null1"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null1=ojb.ToString();
					}
					ojb=dr["Null2"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null2=ojb.ToString();
					}
					ojb=dr["Null3"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null3=ojb.ToString();
					}
					ojb=dr["Null4"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null4=ojb.ToString();
					}
					ojb=dr["Null5"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null5=ojb.ToString();
					}
					// The using block would close the reader anyway; the explicit Close releases
					// it before the return.
					dr.Close();
					return model;
				}
				else
				{
					// No matching row gives null, so callers must check the result before using
					// it.
					return null;
				}
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Classes> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Classes ");
			// strWhere is placed as raw SQL after "where". An empty or all-space string selects
			// every row, and a null strWhere throws NullReferenceException at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return GetModelListBySql(strSql.ToString());
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListInfo(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // UserName comes from T_Users through a left join on Creater, so it is null when the
            // creator ID has no user row.
            strSql.Append("select t.ID, t.ClassName, t.Picture, t.CreateTime, t.Creater, t.[State], t.Null1, t.Null2, t.Null3, t.Null4, t.Null5,UserName  ");
            strSql.Append(" from T_Business_Classes t left join T_Users u on t.Creater=u.ID  ");
            if (strWhere.Trim() != "")
            {
                // Only with a non-empty filter does the query keep, for each ClassName, the row
                // with the highest ID and sort by ID descending; rows named "Tea" with IDs 3 and 8
                // collapse to ID 8. The max is taken over the whole table before strWhere applies,
                // so if row 8 fails the filter, neither row appears. With an empty filter, every
                // row is returned with no order by.
                strSql.Append(" where 1=1 and " + strWhere+ " and t.ID in (select max(ID) from T_Business_Classes group by ClassName) order by id desc ");
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Classes ");
			// Builds the same text as GetModelList(strWhere) but returns the raw DataSet instead
			// of mapping rows to models.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_Classes> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less leaves out the top clause and returns every matching row; for
			// Top 10 the text begins "select  top 10 ID,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Classes ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is appended without a check, so it must be a non-empty order expression
			// such as "ID desc"; an empty string leaves a bare "order by" and the query fails.
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// Produces the same text as GetModelList(Top, strWhere, filedOrder) and returns it as
			// a DataSet instead of a model list.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,ClassName,Picture,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Classes ");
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
		public List<LANVATO.Model.T_Business_Classes> GetModelListBySql(string strSql)
		{
			List<LANVATO.Model.T_Business_Classes> modelList = new List<LANVATO.Model.T_Business_Classes>();
			// Runs whatever SQL text it is given, so it can serve custom queries. The result must
			// contain all eleven columns by name, because the reader's indexer throws
			// IndexOutOfRangeException for a missing one.
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
				while (dr.Read())
				{
					// A new model is made for each row, so no value carries over from the previous
					// row when a column is DBNull.
					LANVATO.Model.T_Business_Classes model = new LANVATO.Model.T_Business_Classes();
					object ojb;
					ojb = dr["ID"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.ID = (int)ojb;
					}
					ojb = dr["ClassName"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.ClassName = ojb.ToString();
					}
					ojb = dr["Picture"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Picture = ojb.ToString();
					}
					ojb = dr["CreateTime"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.CreateTime = (DateTime)ojb;
					}
					ojb = dr["Creater"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Creater = (int)ojb;
					}
					ojb = dr["State"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.State = (int)ojb;
					}
					ojb = dr["Null1"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null1 = ojb.ToString();
					}
					ojb = dr["Null2"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null2 = ojb.ToString();
					}
					ojb = dr["Null3"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null3 = ojb.ToString();
					}
					ojb = dr["Null4"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null4 = ojb.ToString();
					}
					ojb = dr["Null5"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null5 = ojb.ToString();
					}

					// Rows are added in the order the reader returns them; a query with no matches
					// gives an empty list, not null.
					modelList.Add(model);
				}
				dr.Close();
			}
			return modelList;
		}
		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Business_Classes ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null from GetSingle becomes 0; otherwise the count(1) value is converted to int.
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
		public DataTable GetbyAgencys(string order, string where, int pageSize, int pageIndex, out int totalCount)
		{
			// usp_Pager receives the from clause, column list, order, filter, page size and page
			// index as parameters, and its body decides how pages are counted; order and where are
			// passed through as given. The column list formats CreateTime with CONVERT style 20 as
			// yyyy-mm-dd hh:mi:ss text under the name time, so this result has no CreateTime
			// column.
			SqlParameter[] parameters ={
                                          new SqlParameter("@totalCount",DbType.Int32),
                                          new SqlParameter ("@tableName", " T_Business_Classes tb left join T_Users tu on tb.Creater=tu.ID"),
                                          new SqlParameter ("@columnName", " tb.ID,tb.ClassName,tb.Picture,(SELECT CONVERT(varchar(100), tb.CreateTime, 20)) time,tb.Creater,tu.UserName "),
                                          new SqlParameter ("@orderBy", order),
                                          new SqlParameter ("@where", where),
                                          new SqlParameter ("@pageSize",pageSize),
                                          new SqlParameter ("@pageIndex",pageIndex)
                                      };
            ////参数设置为output方向
            parameters[0].Direction = ParameterDirection.Output;
            DataTable dt;
            // Parameter 0 is marked Output before this call so the procedure can write the total
            // row count into it.
            dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            // The output value can only be read after the procedure has run, which is why
            // totalCount is read after ExecuteDataTable.
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
		}

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataTable GetPaging(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Makes the same usp_Pager call as GetbyAgencys, except that CreateTime is returned as
            // its own column instead of formatted text.
            SqlParameter[] parameters ={
                                          new SqlParameter("@totalCount",DbType.Int32),
                                          new SqlParameter ("@tableName", " T_Business_Classes tb left join T_Users tu on tb.Creater=tu.ID "),
                                          new SqlParameter ("@columnName", " tb.ID,tb.ClassName,tb.Picture,tb.CreateTime,tb.Creater,tu.UserName "),
                                          new SqlParameter ("@orderBy", order),
                                          new SqlParameter ("@where", where),
                                          new SqlParameter ("@pageSize",pageSize),
                                          new SqlParameter ("@pageIndex",pageIndex)
                                      };
            ////参数设置为output方向
            parameters[0].Direction = ParameterDirection.Output;
            DataTable dt;
            dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
        }

        /// <summary>
        /// 查询该分类下是否存在商品
        /// </summary>
        public bool GoodExistClass(string id)
        {
            // Counts T_Business_Goods rows whose ParentId equals the given class ID. The ID
            // arrives as a string, and the parameter's type is inferred from that string value.
            string sql = @"select count(ParentId) from T_Business_Goods where ParentId=@ParentId";
            SqlParameter[] parameters = { new SqlParameter("@ParentId", id) };
            return DbHelperSQL.Exists(sql, parameters);
        }

        /// <summary>
        /// 查询工厂商家的分类
        /// </summary>
        public DataSet GetListMax(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Starts from T_Business_Partner and matches its Null3 value to a class ID. The left
            // join keeps partners whose Null3 matches no class, with ClassName null.
            strSql.Append("select tbp.Null3,tbc.ClassName from T_Business_Partner tbp left join T_Business_Classes tbc on tbp.Null3=tbc.ID ");
            if (strWhere.Trim() != "")
            {
                // strWhere applies to the joined rows, so its conditions can refer to the tbp and
                // tbc aliases.
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion  BasicMethod
	}
}
