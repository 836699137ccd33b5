/*
 * Reads and writes the T_Business_SubClasses table, whose rows are subclasses tied to a parent
 * class through PrentId. Single-row methods bind typed SqlParameters and go through DbHelperSQL,
 * while the list, count and top-n methods append a caller-supplied predicate verbatim after "
 * where ". Rows are retired in two ways: Delete and DeleteList remove them, while GetUpDeleteTo
 * sets State to 1, so most lookups keep only State=0 rows or exclude State=1. The two paging
 * methods and GETtbs use SqlHelper with the usp_Pager procedure or plain text, and join users,
 * parent classes and standard drawings. The two reader loops fill the model field by field and
 * skip DBNull columns.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using LANVATO.DBUtility;
using System.Collections.Generic;
using LANVATO.Model;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Business_SubClasses
	/// </summary>
	public class T_Business_SubClasses
	{
		public T_Business_SubClasses()
		{}
		public int GetMaxId()
		{
			return DbHelperSQL.GetMaxID("ID", "T_Business_SubClasses"); 
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
    {
        // Matches by ID alone with no State filter, so a row soft-deleted by GetUpDeleteTo still
        // counts as existing here.
        StringBuilder strSql = new StringBuilder();
        strSql.Append("select count(1) from T_Business_SubClasses");
        strSql.Append(" where ID=@ID");
        SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
        parameters[0].Value = ID;

        return DbHelperSQL.Exists(strSql.ToString(), parameters);
    }

    /// <summary>
    /// 判断专业下名称不允许重复
    /// </summary>
    /// <param name="ID"></param>
    /// <param name="name"></param>
    /// <returns></returns>
        public bool Existsname(int ID,string name)
        {
            // Looks for a duplicate name only among active rows (State=0) under one parent, so the
            // same ClassName may appear under different parents or on soft-deleted rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_Business_SubClasses");
            strSql.Append(" where PrentId=@PrentId and State=0 and ClassName=@ClassName");
            SqlParameter[] parameters = {
					new SqlParameter("@PrentId", SqlDbType.Int),
                    new SqlParameter("@ClassName", SqlDbType.VarChar, 50)};
            // The ID argument is the parent's ID and is bound to PrentId, not to the row's own ID.
            parameters[0].Value = ID;
            parameters[1].Value = name;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 通过id判断SubClass表中的id是否存在
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable ExistsGetSubClassesID(int ID)
        {
            // ID is an int, so concatenating it can only produce digits and a minus sign. Rows
            // with State 1 are excluded, but any other State value passes.
            string strSql = @"select ID, ClassName,PrentId, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_SubClasses  where 1=1 and [State] <> 1 and ID=" + ID + "";
            // Returns the first table of the result; when no active row has this ID the table is
            // empty rather than null.
            return DbHelperSQL.Query(strSql).Tables[0]; 
        }
    

		/// <summary>
		/// 增加一条数据
        /// </summary>
        public int Add(LANVATO.Model.T_Business_SubClasses model)
        {
            // Inserts every column except ID; the trailing select @@IDENTITY returns the identity
            // value generated in this session in the same round trip.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Business_SubClasses(");
            strSql.Append("ClassName,PrentId,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5)");
            strSql.Append(" values (");
            strSql.Append("@ClassName,@PrentId,@CreateTime,@Creater,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.NVarChar,50),
					new SqlParameter("@PrentId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
            parameters[0].Value = model.ClassName;
            parameters[1].Value = model.PrentId;
            parameters[2].Value = model.CreateTime;
            parameters[3].Value = model.Creater;
            parameters[4].Value = model.State;
            parameters[5].Value = model.Null1;
            parameters[6].Value = model.Null2;
            parameters[7].Value = model.Null3;
            parameters[8].Value = model.Null4;
            parameters[9].Value = model.Null5;

            // GetSingle yields the identity as an object (a decimal from @@IDENTITY), which
            // Convert.ToInt32 turns into the new ID. A null result becomes 0, so callers can treat
            // 0 as "no ID returned".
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
        /// 更新一条数据
		/// </summary>
		public bool Update(LANVATO.Model.T_Business_SubClasses model)
		{
			// Overwrites every column of the row whose ID matches model.ID, including PrentId,
			// CreateTime and Creater, so the model must carry the full current values and not only
			// the edited ones.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Business_SubClasses set ");
			strSql.Append("ClassName=@ClassName,");
			strSql.Append("PrentId=@PrentId,");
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
					new SqlParameter("@PrentId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // Parameter indexes must follow the order of the array above, with @ID last at index
            // 10; adding a column means keeping both lists in step.
            parameters[0].Value = model.ClassName;
			parameters[1].Value = model.PrentId;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.Creater;
			parameters[4].Value = model.State;
			parameters[5].Value = model.Null1;
			parameters[6].Value = model.Null2;
			parameters[7].Value = model.Null3;
			parameters[8].Value = model.Null4;
			parameters[9].Value = model.Null5;
			parameters[10].Value = model.ID;
 
			// Returns true only when at least one row was changed. A model whose ID matches no row
			// gives false, not an exception.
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
        /// 声明一个方法，判断专业名称是否存在 
        /// </summary>
        /// <param name="ClassName"></param>
        /// <returns></returns>
        public bool ExistsName(string ClassName)
        {
            // Unlike Existsname, this checks the name across all parents among active rows. The
            // select list is passed to DbHelperSQL.Exists as it stands.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, ClassName, PrentId, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_SubClasses");
            strSql.Append(" where ClassName=@ClassName and State=0");
            SqlParameter[] parameters = {
					new SqlParameter("@ClassName", SqlDbType.VarChar, 50)};
            parameters[0].Value = ClassName;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 通过id一个方法，编辑型号判断型号名称是否重复
        /// </summary>
        /// <param name="ClassName"></param>
        /// <returns></returns>
        public bool ExistsUpName(int id, string ClassName)
        {
            // Used when editing: it excludes the row being edited (ID != @id) so keeping a
            // record's own name is not reported as a duplicate, and it checks all parents among
            // State=0 rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, ClassName, PrentId, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 from T_Business_SubClasses");
            strSql.Append(" where ClassName = @ClassName and State=0 and ID != @id");
            SqlParameter[] parameters = {
			        new SqlParameter("@ID", SqlDbType.Int),
					new SqlParameter("@ClassName", SqlDbType.VarChar, 50)};
            // Index 0 is the id, bound under the name @ID, and index 1 is the name, matching the
            // declaration order above.
            parameters[0].Value = id;
            parameters[1].Value = ClassName;


            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据选择编辑
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool GetUpdateTo(LANVATO.Model.T_Business_SubClasses model)
        {
            // Same as Update except that PrentId is not written, so an edit through this method
            // can never move a subclass to another parent.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Business_SubClasses set ");
            strSql.Append("ClassName=@ClassName,");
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
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Creater", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // Indexes here are one lower than in Update from CreateTime onward, because the
            // @PrentId slot is missing; @ID sits at index 9.
            parameters[0].Value = model.ClassName;
            parameters[1].Value = model.CreateTime;
            parameters[2].Value = model.Creater;
            parameters[3].Value = model.State;
            parameters[4].Value = model.Null1;
            parameters[5].Value = model.Null2;
            parameters[6].Value = model.Null3;
            parameters[7].Value = model.Null4;
            parameters[8].Value = model.Null5;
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
			
			// Physically removes the row. Related rows such as standard drawings whose ChildId
			// points at it are not touched here. GetUpDeleteTo is the soft alternative.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_SubClasses ");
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
        /// 修改选择删除
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool GetUpDeleteTo(int ID)
        {
            // Soft delete: only State is set to 1 and all other columns stay. Queries that filter
            // State=0 or State<>1 then hide the row, while Exists and GetModel still find it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Business_SubClasses set [State]=1 ");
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
        public bool DeleteList(string IDlist)
        {
            StringBuilder strSql = new StringBuilder();
            // Example: "1, '2',,3" splits into "1", " '2'" and "3"; the empty piece between the
            // commas is dropped by RemoveEmptyEntries.
            string[] items = IDlist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder inList = new StringBuilder();
            foreach (string item in items)
            {
                // Strips spaces, then single quotes, then spaces again, so both 5 and '5' are
                // accepted. A piece holding only spaces or quotes becomes empty and is skipped.
                string value = item.Trim().Trim('\'').Trim();
                if (value == "")
                {
                    continue;
                }
                // Naming by parameters.Count rather than by loop position keeps names gapless
                // after skipped pieces: "1, '2',,3" yields @ID0,@ID1,@ID2.
                string name = "@ID" + parameters.Count;
                if (inList.Length > 0)
                {
                    inList.Append(",");
                }
                inList.Append(name);
                SqlParameter parameter = new SqlParameter(name, SqlDbType.Int, 4);
                // int.Parse throws FormatException on a non-numeric piece, and nothing is deleted
                // because the statement has not run yet.
                parameter.Value = int.Parse(value);
                parameters.Add(parameter);
            }
            // When no usable ID remains, including for an empty string, no SQL is sent and the
            // result is false.
            if (parameters.Count == 0)
            {
                return false;
            }
            strSql.Append("delete from T_Business_SubClasses ");
            strSql.Append(" where ID in (" + inList.ToString() + ")  ");
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray()) > 0;
        }


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public LANVATO.Model.T_Business_SubClasses GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 is a guard only, since ID is expected to match at most one row. Soft-deleted
			// rows are returned too, because State is not filtered.
			strSql.Append("select  top 1 ID,ClassName,PrentId,CreateTime,Creater,[State],Null1,Null2,Null3,Null4,Null5 from T_Business_SubClasses ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

            using (SqlDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dataReader.Read())
                {
                    LANVATO.Model.T_Business_SubClasses model = new LANVATO.Model.T_Business_SubClasses();
                    object obj;
                    // Each column is copied only when it is not DBNull, so a NULL in the database
                    // leaves the model property at its default. The (int) and (DateTime) casts
                    // require the columns to arrive as exactly those CLR types.
                    obj = dataReader["ID"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.ID = (int)obj;
                    }
                    obj = dataReader["ClassName"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.ClassName = obj.ToString();
                    }
                    obj = dataReader["PrentId"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.PrentId = (int)obj;
                    }
                    obj = dataReader["CreateTime"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.CreateTime = (DateTime)obj;
                    }
                    obj = dataReader["Creater"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Creater = (int)obj;
                    }
                    obj = dataReader["State"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.State = (int)obj;
                    }
                    obj = dataReader["Null1"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null1 = obj.ToString();
                    }
                    obj = dataReader["Null2"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null2 = obj.ToString();
                    }
                    obj = dataReader["Null3"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null3 = obj.ToString();
                    }
                    obj = dataReader["Null4"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null4 = obj.ToString();
                    }
                    obj = dataReader["Null5"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null5 = obj.ToString();
                    }
                    // Closing before returning is redundant with the using block, which disposes
                    // the reader on every path.
                    dataReader.Close();
                    return model;
                }
                // No matching row gives null, so callers must check before using the result.
                return null;
            }
		}
        /// <summary>
        /// 获得型号数据列表
        /// </summary>
        /// <returns></returns>
			public List<LANVATO.Model.T_Business_SubClasses> GetModelList(string strWhere)
        {
            // strWhere must not be null, since Trim is called on it. A blank string means no
            // filter; otherwise it must be a complete SQL predicate without the word where.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ClassName,PrentId,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
            strSql.Append(" FROM T_Business_SubClasses ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Shares the column-to-property mapping in GetModelListBySql, so the select list must
            // keep these column names.
            return GetModelListBySql(strSql.ToString());
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns the raw DataSet instead of models; the same strWhere rules as GetModelList
			// apply.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ClassName,PrentId,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_SubClasses ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
        /// <summary>
        /// 每个型号大类下的标准图纸
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetTypeID(string strWhere)
        {
            // Builds exactly the same statement as GetList(strWhere); only the name differs.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ClassName,PrentId,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
            strSql.Append(" FROM T_Business_SubClasses ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListInfo(string strWhere)
        {
            // Reads the parent table T_Business_Classes, not the subclass table, and returns a
            // Picture column instead of PrentId.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("  select ID, ClassName, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5 ");
            strSql.Append(" from T_Business_Classes ");
            if (strWhere.Trim() != "")
            {
                // The filter, the per-name dedup and the ordering are all added only when strWhere
                // is not blank. With a blank strWhere every row comes back unordered and not
                // deduplicated. Example: two rows named "A" with IDs 3 and 7 leave only ID 7,
                // listed before lower IDs.
                strSql.Append(" where 1=1 and " + strWhere + " and ID in (select max(ID) from T_Business_Classes group by ClassName) order by id desc ");
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取型号类名小卡片
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetMinListInfo(string strWhere)
        {
            // Builds exactly the same query as GetListInfo, so both have the same blank-filter
            // behaviour.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, ClassName, Picture, CreateTime, Creater, State, Null1, Null2, Null3, Null4, Null5   ");
            strSql.Append(" from T_Business_Classes  ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where 1=1 and " + strWhere + " and ID in (select max(ID) from T_Business_Classes group by ClassName) order by id desc ");
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_SubClasses> GetModelList(int Top,string strWhere,string filedOrder)
		{
			// Top of 0 or less omits the top clause and returns every matching row. Example: Top=5
			// yields "select  top 5 ID,...".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,ClassName,PrentId,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_SubClasses ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by clause is always appended, so filedOrder must hold at least one column
			// expression, such as "ID desc".
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // DataSet twin of the top-n GetModelList, with the same Top, strWhere and filedOrder
            // rules.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,ClassName,PrentId,CreateTime,Creater,State,Null1,Null2,Null3,Null4,Null5 ");
            strSql.Append(" FROM T_Business_SubClasses ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }
		/// <summary>
		/// 通过SQL语句返回实体
		/// </summary>
		/// <returns></returns>
		public List<LANVATO.Model.T_Business_SubClasses> GetModelListBySql(string strSql)		{
            // Runs any statement and maps each row through the same DBNull checks as GetModel.
            // Every column read below must be present in the result, or the reader indexer throws.
            List<LANVATO.Model.T_Business_SubClasses> li = new List<Model.T_Business_SubClasses>();
            using (SqlDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                // Each row becomes a new model appended in reader order, so the list keeps
                // whatever ordering the SQL specified. No rows give an empty list, not null.
                while (dataReader.Read())
                {
                    LANVATO.Model.T_Business_SubClasses model = new LANVATO.Model.T_Business_SubClasses();
                    object obj;
                    obj = dataReader["ID"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.ID = (int)obj;
                    }
                    obj = dataReader["ClassName"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.ClassName = obj.ToString();
                    }
                    obj = dataReader["PrentId"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.PrentId = (int)obj;
                    }
                    obj = dataReader["CreateTime"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.CreateTime = (DateTime)obj;
                    }
                    obj = dataReader["Creater"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Creater = (int)obj;
                    }
                    obj = dataReader["State"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.State = (int)obj;
                    }
                    obj = dataReader["Null1"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null1 = obj.ToString();
                    }
                    obj = dataReader["Null2"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null2 = obj.ToString();
                    }
                    obj = dataReader["Null3"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null3 = obj.ToString();
                    }
                    obj = dataReader["Null4"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null4 = obj.ToString();
                    }
                    obj = dataReader["Null5"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Null5 = obj.ToString();
                    }
                    li.Add(model);
                }
                dataReader.Close();
            }
            return li;
		}

		/// <summary>
		/// 获得总记录数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// count(1) counts every row that passes strWhere, soft-deleted ones included unless
			// the predicate filters State.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Business_SubClasses ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null result from GetSingle maps to 0; otherwise the scalar count is converted to
			// int.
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
        /// 型号子类记录列表分页数据
        /// </summary>
        public DataTable GetbyAudit(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Inputs for the usp_Pager procedure: a join expression as the table, a column list,
            // and the order, where, page size and page index values from the caller. @totalCount
            // is switched to an output parameter below.
            SqlParameter[] parameters = 
                {
                    new SqlParameter("@totalCount",DbType.Int32 ),              
		            new SqlParameter("@tableName",
                        " T_Business_SubClasses tbs "+
                        "inner join T_Users tu on tbs.Creater=tu.ID " +
                        "inner join T_Business_Classes tbc on tbs.PrentId=tbc.ID"   
                       ),	
		            new SqlParameter("@columnName",
                        " tbs.ID,tbs.ClassName SubClassName,tbc.ClassName,(SELECT CONVERT(varchar(100), tbs.CreateTime, 20)) time,tbs.Creater,tu.UserName," +
                        "(select top 1 tbsd.Picture from T_Business_StandardDrawings tbsd where tbsd.ChildId=tbs.ID and tbsd.[State]<>1) Picture" 
                       ),	
	                new SqlParameter("@orderBy",order),		
	                new SqlParameter("@where", where),                    
		            new SqlParameter("@pageSize",pageSize),                 		
		            new SqlParameter("@pageIndex",pageIndex)
		};

            parameters[0].Direction = ParameterDirection.Output;

            // totalCount can be read only after the procedure has run, because that is when the
            // output value is filled in.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
        }

        /// <summary>
        /// Paging like GetbyAudit, but with left joins so that subclasses lacking a creator or
        /// parent row still appear with NULL names. It always hides State=1 rows.
        /// </summary>
        public DataTable GetPagingTo(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            SqlParameter[] parameters = 
                {
                    new SqlParameter("@totalCount",DbType.Int32 ),              
		            new SqlParameter("@tableName", " T_Business_SubClasses tb " +
                                                         "left join T_Users tu on tb.Creater=tu.ID " +
                                                         "left join T_Business_Classes tc on tb.PrentId=tc.ID "                 
                       ),	
		            new SqlParameter("@columnName", " tb.ID,tc.ClassName tc1,tb.ClassName tb2,tb.CreateTime,tb.Creater,tu.UserName " +
                                                           ",(select top 1 tbsd.Picture from T_Business_StandardDrawings tbsd where tbsd.ChildId=tb.ID and tbsd.[State]<>1) Picture "                            
                                           ),	
	                    new SqlParameter("@orderBy",order),		
	                    new SqlParameter("@where", where+" and tb.state <> 1"),                    
		            new SqlParameter("@pageSize",pageSize),                 		
		            new SqlParameter("@pageIndex",pageIndex)
		};

            parameters[0].Direction = ParameterDirection.Output;

            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
        }

        /// <summary>
        /// 新版获取型号大类-子类
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GETtbs(string id)
        {
            // Lists the active subclasses (State=0) of one parent. tsid and Picture each come from
            // a separate TOP 1 subquery over the subclass's State=0 standard drawings and are NULL
            // when it has none.
            string sql = @"SELECT tb.id,(SELECT TOP 1 ts.ID FROM dbo.T_Business_StandardDrawings ts WHERE ts.ChildId=tb.ID AND ts.State=0) tsid,tb.ClassName,
     (SELECT TOP 1 ts.Picture FROM dbo.T_Business_StandardDrawings ts WHERE ts.ChildId=tb.ID AND ts.State=0)Picture FROM T_Business_SubClasses tb WHERE   tb.PrentId=@PrentId and tb.State=0 ";
            // The id string is bound as a parameter without a declared type, so SQL Server
            // converts it when comparing with PrentId.
            SqlParameter[] pars = {
                                     new SqlParameter("@PrentId",id)
                                  };
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql, pars);
            return dt;
        }
        /// <summary>
        /// 判断子类是否与商品绑定
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Boolean GoodExistSubClass(string id)
        {
            // Counts active goods (State=0) whose PictureId points at any standard drawing of this
            // subclass. Drawings are matched regardless of their own State, so a soft-deleted
            // drawing still binds the subclass.
            string sql = @"select count(PictureId) from T_Business_Goods where PictureId in(select ID from T_Business_StandardDrawings tbsd where ChildId=@ChildId)and State=0";

            SqlParameter[] parameters = {
					        new SqlParameter("@ChildId", id)            };
            // The result comes from DbHelperSQL.Exists on this count and indicates whether any
            // such goods row exists.
            return DbHelperSQL.Exists(sql, parameters);
        }

	}
}
