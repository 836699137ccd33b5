/*
 * Reads and writes rows of the T_Business_Partner table, mapping them to and from
 * LANVATO.Model.T_Business_Partner objects through the static DbHelperSQL and SqlHelper classes.
 * Each method builds its own SQL text and parameters and holds no shared state, so calls can come
 * in any order. Single-row methods bind typed parameters, while the list, count and join queries
 * append caller-supplied where and order text as written. Both GetModelList overloads hand their
 * finished SELECT to GetModelListBySql for row mapping. DeleteList and DeletePartner both use
 * BuildIdParameters to turn a comma-separated ID string into numbered int parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Business_Partner合作伙伴表
	/// </summary>
	public class T_Business_Partner
	{
		public T_Business_Partner()
		{}
		#region BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Column and table names are passed as plain strings, so renaming the key column or the
		// table means changing this call as well.
		return DbHelperSQL.GetMaxID("ID", "T_Business_Partner"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// Counts matching rows instead of reading them; DbHelperSQL.Exists turns that count
			// into the bool result.
			strSql.Append("select count(1) from T_Business_Partner");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Business_Partner model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_Partner(");
			// ID is left out so the database assigns it; File is bracketed because FILE is a
			// reserved word in T-SQL.
			strSql.Append("BusinessId,Name,Tel,BankName,BankAccount,[File],State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@BusinessId,@Name,@Tel,@BankName,@BankAccount,@File,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            // Runs in the same batch as the insert, so the single value returned by GetSingle is
            // the identity just created.
            strSql.Append(";select @@IDENTITY");
			// Order matters: the values below are assigned by array index, so adding or moving a
			// parameter means renumbering every assignment; size -1 maps Null1 and Null2 to
			// nvarchar(max).
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@BankName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccount", SqlDbType.NVarChar,50),
					new SqlParameter("@File", SqlDbType.NVarChar,500),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.BusinessId;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Tel;
			parameters[3].Value = model.BankName;
			parameters[4].Value = model.BankAccount;
			parameters[5].Value = model.File;
			parameters[6].Value = model.State;
			parameters[7].Value = model.Null1;
			parameters[8].Value = model.Null2;
			parameters[9].Value = model.Null3;
			parameters[10].Value = model.Null4;
			parameters[11].Value = model.Null5;

            // @@IDENTITY comes back as a numeric value, e.g. 42 arrives as decimal 42 and
            // Convert.ToInt32 yields 42; a null result makes Add return 0.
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
		public bool Update(LANVATO.Model.T_Business_Partner model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except ID is overwritten from the model, so a partly filled model
			// replaces stored values with whatever its other properties hold.
			strSql.Append("update T_Business_Partner set ");
			strSql.Append("BusinessId=@BusinessId,");
			strSql.Append("Name=@Name,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("BankName=@BankName,");
			strSql.Append("BankAccount=@BankAccount,");
			strSql.Append("[File]=@File,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			// @ID is appended last, at index 12, to match the assignment after the column values.
			SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@BankName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccount", SqlDbType.NVarChar,50),
					new SqlParameter("@File", SqlDbType.NVarChar,500),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.BusinessId;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.Tel;
			parameters[3].Value = model.BankName;
			parameters[4].Value = model.BankAccount;
			parameters[5].Value = model.File;
			parameters[6].Value = model.State;
			parameters[7].Value = model.Null1;
			parameters[8].Value = model.Null2;
			parameters[9].Value = model.Null3;
			parameters[10].Value = model.Null4;
			parameters[11].Value = model.Null5;
			parameters[12].Value = model.ID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// An ID that matches no row leaves rows at 0, so the caller gets false instead of an
			// exception.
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
			// Removes the row physically, unlike DeletePartner, which only sets State to 1.
			strSql.Append("delete from T_Business_Partner ");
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
			List<SqlParameter> parameters = new List<SqlParameter>();
			// Fills parameters and returns the placeholder list; for example "3,'7',x" gives
			// "@id0,@id1" with values 3 and 7, and x is dropped.
			string ids = BuildIdParameters(IDlist, parameters);
			// When no part of IDlist parses as an integer, no statement is sent and the method
			// returns false.
			if (ids == "")
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_Partner ");
			strSql.Append(" where ID in ("+ids + ")  ");
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters.ToArray());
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
		public LANVATO.Model.T_Business_Partner GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Top 1 limits the read to a single row even if the ID filter matched more than one.
			strSql.Append("select  top 1 ID,BusinessId,Name,Tel,BankName,BankAccount,[File],State,Null1,Null2,Null3,Null4,Null5 from T_Business_Partner ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			using(SqlDataReader dr= DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				// No matching row yields null, so callers must check before using the model.
				if (!dr.Read())
				{
					return null;
				}
				LANVATO.Model.T_Business_Partner model=new LANVATO.Model.T_Business_Partner();
				// Each column is tested against DBNull before assignment, so a NULL column leaves
				// that property at its default; the direct (int) casts require ID, BusinessId and
				// State to come back as SQL int, otherwise they throw InvalidCastException.
				object ojb; 
				ojb = dr["ID"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.ID=(int)ojb;
				}
				ojb = dr["BusinessId"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.BusinessId=(int)ojb;
				}
				ojb = dr["Name"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Name=ojb.ToString();
				}
				ojb = dr["Tel"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Tel=ojb.ToString();
				}
				ojb = dr["BankName"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.BankName=ojb.ToString();
				}
				ojb = dr["BankAccount"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.BankAccount=ojb.ToString();
				}
				// The reader indexer takes the bare column name; the brackets are needed only in
				// the SQL text.
				ojb = dr["File"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.File=ojb.ToString();
				}
				ojb = dr["State"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.State=(int)ojb;
				}
				ojb = dr["Null1"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null1=ojb.ToString();
				}
				ojb = dr["Null2"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null2=ojb.ToString();
				}
				ojb = dr["Null3"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null3=ojb.ToString();
				}
				ojb = dr["Null4"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null4=ojb.ToString();
				}
				ojb = dr["Null5"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null5=ojb.ToString();
				}
				// Closing here is in addition to the disposal by the using block, which runs after
				// the return.
				dr.Close();
				return model;
			}
		}

        
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Partner> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BusinessId,Name,Tel,BankName,BankAccount,[File],State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Partner ");
			// strWhere must not be null because Trim is called on it; blank text means no filter
			// and all rows are returned.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,BusinessId,Name,Tel,BankName,BankAccount,[File],State,Null1,Null2,Null3,Null4,Null5 ");
            strSql.Append(" FROM T_Business_Partner ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Returns the same columns as GetModelList but as an untyped DataSet instead of model
            // objects.
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 取得所有合作伙伴相关信息
        /// </summary>
        public DataSet getPartnerAll(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The aliases tbid, tbtel, fe and n3 keep the business and partner columns apart where
            // both tables share a name such as ID, Tel or Null3.
            strSql.Append("select tb.ID tbid,tbc.ClassName,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel tbtel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tb.ServiceTariffing,tbp.Name,tbp.ID,tbp.Tel,tbp.BankName,tbp.BankAccount,tbp.[File] fe,tb.Null3,tbp.Null3 n3 ");
            // The inner join drops partners whose BusinessId has no business row; the left join on
            // tbp.Null3 keeps partners without a class, and ClassName is then NULL. Where text
            // must prefix shared column names with tb or tbp.
            strSql.Append(" from T_Business_Partner tbp inner join T_Businesses tb on tbp.BusinessId=tb.ID left join T_Business_Classes tbc on tbc.ID=tbp.Null3 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 取得所有合作伙伴相关信息
        /// </summary>
        public DataSet PartnerIDInfo(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Builds exactly the same statement as getPartnerAll.
            strSql.Append("select tb.ID tbid,tbc.ClassName,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel tbtel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tb.ServiceTariffing,tbp.Name,tbp.ID,tbp.Tel,tbp.BankName,tbp.BankAccount,tbp.[File] fe,tb.Null3,tbp.Null3 n3 ");
            strSql.Append(" from T_Business_Partner tbp inner join T_Businesses tb on tbp.BusinessId=tb.ID left join T_Business_Classes tbc on tbc.ID=tbp.Null3 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_Partner> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of 0 or less adds no TOP clause, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BusinessId,Name,Tel,BankName,BankAccount,[File],State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Partner ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always added, so filedOrder must hold a valid column list; e.g.
			// Top=5, strWhere "State=0", filedOrder "ID desc" gives "select top 5 ... where
			// State=0 order by ID desc".
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// Same statement as the list overload above, returned as a DataSet from
			// DbHelperSQL.Query.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BusinessId,Name,Tel,BankName,BankAccount,[File],State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Partner ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得搜索后的数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Partner> GetModelListBySql(string strSql)
		{
			List<LANVATO.Model.T_Business_Partner> list=new List<LANVATO.Model.T_Business_Partner>();
			
			// The SQL may be any query, but its result must contain all thirteen column names read
			// below, or the reader indexer throws IndexOutOfRangeException.
			using(SqlDataReader dr= DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
				// An empty result gives an empty list, never null; models are added in the order
				// the reader returns rows.
				while (dr.Read())
				{
					
					LANVATO.Model.T_Business_Partner model=new LANVATO.Model.T_Business_Partner();
					object ojb; 
					ojb = dr["ID"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ID=(int)ojb;
					}
					ojb = dr["BusinessId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.BusinessId=(int)ojb;
					}
					ojb = dr["Name"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Name=ojb.ToString();
					}
					ojb = dr["Tel"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Tel=ojb.ToString();
					}
					ojb = dr["BankName"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.BankName=ojb.ToString();
					}
					ojb = dr["BankAccount"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.BankAccount=ojb.ToString();
					}
					ojb = dr["File"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.File=ojb.ToString();
					}
					ojb = dr["State"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.State=(int)ojb;
					}
					ojb = dr["Null1"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null1=ojb.ToString();
					}
					ojb = dr["Null2"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null2=ojb.ToString();
					}
					ojb = dr["Null3"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null3=ojb.ToString();
					}
					ojb = dr["Null4"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null4=ojb.ToString();
					}
					ojb = dr["Null5"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Null5=ojb.ToString();
					}

					list.Add(model);
				}
				dr.Close();
			}
			return list;
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) always returns one row, so GetSingle normally yields a number; a null
			// result is still mapped to 0.
			strSql.Append("select count(1) FROM T_Business_Partner ");
			object obj;
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			obj=DbHelperSQL.GetSingle(strSql.ToString());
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
        /// Paging is done by the usp_Pager stored procedure, which receives the join, column list,
        /// order and where text as parameters; this column list adds tbp.Null5 to the one used by
        /// getPartnerAll.
        /// </summary>
        public DataTable GetPartnerList(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@totalCount", DbType.Int32),
					new SqlParameter("@tableName", " T_Business_Partner tbp inner join T_Businesses tb on tbp.BusinessId=tb.ID left join T_Business_Classes tbc on tbc.ID=tbp.Null3"),
					new SqlParameter("@columnName", " tb.ID tbid,tbc.ClassName,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel tbtel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tb.ServiceTariffing,tbp.Name,tbp.ID,tbp.Tel,tbp.BankName,tbp.BankAccount,tbp.[File] fe,tb.Null3,tbp.Null3 n3,tbp.Null5 "),
					new SqlParameter("@orderBy", order),
					new SqlParameter("@where", where),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)
            };
            // Marked as output so the procedure can write the total row count, which is read after
            // the call completes.
            parameters[0].Direction = ParameterDirection.Output;
            DataTable dt= SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            // The count is only available after ExecuteDataTable returns; out totalCount is filled
            // from it.
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
        }
        /// <summary>
        /// 根据条件取得合作伙伴列表
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>返回datatable</returns>
        public DataTable GetPartnerList2(string where)
        {
            // "where 1=1" lets the caller's text begin with a condition joiner, e.g. " and
            // tb.AuditState=1"; an empty where returns every joined row. This list also adds
            // tbc.ID as tbcid.
            string str = "select tb.ID tbid,tbc.ClassName,tbc.ID tbcid,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel tbtel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tb.ServiceTariffing,tbp.Name,tbp.ID,tbp.Tel,tbp.BankName,tbp.BankAccount,tbp.[File] fe,tb.Null3,tbp.Null3 n3 from T_Business_Partner tbp inner join T_Businesses tb on tbp.BusinessId=tb.ID left join T_Business_Classes tbc on tbc.ID=tbp.Null3 where 1=1  " + where;
            // Only the first table of the returned DataSet is used.
            DataTable dt = DbHelperSQL.Query(str).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据id删除商家合作伙伴
        /// </summary>
        public int DeletePartner(string ids)
        {
            int iResult = 0;
            List<SqlParameter> parameters = new List<SqlParameter>();
            string idParams = BuildIdParameters(ids, parameters);
            if (idParams == "")
            {
                return iResult;
            }
            // Marks rows by setting STATE to 1 rather than deleting them; the return value is the
            // affected row count, 0 when no ID in ids parses.
            string strSQL = "UPDATE T_Business_Partner SET STATE=1 WHERE ID in (" + idParams + ")";
            iResult = SqlHelper.ExecuteNonQuery(SqlHelper.CONN, CommandType.Text, strSQL, parameters.ToArray());
            return iResult;
        }

        /// <summary>
        /// 将逗号分隔的ID列表转换为参数
        /// </summary>
        private static string BuildIdParameters(string idList, List<SqlParameter> parameters)
        {
            List<string> names = new List<string>();
            // A null list is treated as empty; Split on an empty string gives one empty piece,
            // which fails to parse, so the result is "".
            foreach (string part in (idList ?? "").Split(','))
            {
                int id;
                // Spaces and single quotes are trimmed, so "'5'" is accepted; pieces that are not
                // integers are skipped silently.
                if (int.TryParse(part.Trim().Trim('\''), out id))
                {
                    // Names are numbered by the count of accepted IDs, so skipped pieces leave no
                    // gaps; duplicates each get their own parameter, e.g. " 4,'9',abc,4" gives
                    // "@id0,@id1,@id2" with values 4, 9 and 4.
                    string name = "@id" + names.Count;
                    names.Add(name);
                    SqlParameter parameter = new SqlParameter(name, SqlDbType.Int, 4);
                    parameter.Value = id;
                    parameters.Add(parameter);
                }
            }
            return string.Join(",", names.ToArray());
        }

        #endregion  BasicMethod
		#region  ExtensionMethod

		#endregion  ExtensionMethod
	}
}
