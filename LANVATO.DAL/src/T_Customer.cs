/*
 * Reads and writes the T_Customer table on SQL Server, mapping its rows to and from
 * LANVATO.Model.T_Customer and handing all execution to the DbHelperSQL and SqlHelper helpers. The
 * class holds no state, so each method builds its own SQL text and parameters and can be called in
 * any order. Next to insert and update it offers two kinds of delete: Delete removes rows, while
 * Deleted only sets State to 1. Two queries keep only rows with state 0. It also has lookups by ID
 * or UserId, list queries that take raw where and order text from the caller, counts, and a pager
 * backed by the usp_Pager procedure. The recipient methods also touch T_CustomerAddress, where
 * means reads its DataTable by the column names GetCusModel returns, and two methods at the end
 * read or rename users in T_Users.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using LANVATO.DBUtility;
using System.Collections.Generic;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Customer
	/// </summary>
	public class T_Customer
	{
		public T_Customer()
		{}
		#region BasicMethod
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Passes the ID column and the T_Customer table name to the helper; how the maximum is
		// computed, and what an empty table yields, is left to DbHelperSQL.GetMaxID.
		return DbHelperSQL.GetMaxID("ID", "T_Customer"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts rows with the given ID through a typed int parameter and lets
			// DbHelperSQL.Exists turn that count into a bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Customer");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Customer model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Customer(");
			// The column list, the values list below and the parameter array must stay in the same
			// order, with indexes 0 to 15 matching the assignments; adding a column means changing
			// all three together.
			strSql.Append("UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@UserId,@E_mail,@CustomerName,@NiceName,@Sex,@Tel,@CreateTime,@Auditor,@AuditState,@AuditTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// Appending select @@IDENTITY to the same batch makes the single returned value the
			// identity generated by this insert in the session, which becomes the method's return
			// value.
			strSql.Append(";select @@IDENTITY");
			// Size -1 on Null1 and Null2 declares them as nvarchar(max); the other text parameters
			// are declared with the lengths given.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@NiceName", SqlDbType.NVarChar,50),
					new SqlParameter("@Sex", SqlDbType.NVarChar,10),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.E_mail;
			parameters[2].Value = model.CustomerName;
			parameters[3].Value = model.NiceName;
			parameters[4].Value = model.Sex;
			parameters[5].Value = model.Tel;
			parameters[6].Value = model.CreateTime;
			parameters[7].Value = model.Auditor;
			parameters[8].Value = model.AuditState;
			parameters[9].Value = model.AuditTime;
			parameters[10].Value = model.State;
			parameters[11].Value = model.Null1;
			parameters[12].Value = model.Null2;
			parameters[13].Value = model.Null3;
			parameters[14].Value = model.Null4;
			parameters[15].Value = model.Null5;

			// If the helper gives back null, 0 is returned; otherwise the identity value, which
			// SQL Server reports as a numeric, is converted to int.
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
		public bool Update(LANVATO.Model.T_Customer model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except ID is overwritten, so the model should first be read with
			// GetModel; a model built from scratch writes whatever its unset properties hold over
			// the stored values.
			strSql.Append("update T_Customer set ");
			strSql.Append("UserId=@UserId,");
			strSql.Append("E_mail=@E_mail,");
			strSql.Append("CustomerName=@CustomerName,");
			strSql.Append("NiceName=@NiceName,");
			strSql.Append("Sex=@Sex,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("Auditor=@Auditor,");
			strSql.Append("AuditState=@AuditState,");
			strSql.Append("AuditTime=@AuditTime,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			// @ID comes last at index 16, after the sixteen column values, matching the assignment
			// order below.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@NiceName", SqlDbType.NVarChar,50),
					new SqlParameter("@Sex", SqlDbType.NVarChar,10),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.E_mail;
			parameters[2].Value = model.CustomerName;
			parameters[3].Value = model.NiceName;
			parameters[4].Value = model.Sex;
			parameters[5].Value = model.Tel;
			parameters[6].Value = model.CreateTime;
			parameters[7].Value = model.Auditor;
			parameters[8].Value = model.AuditState;
			parameters[9].Value = model.AuditTime;
			parameters[10].Value = model.State;
			parameters[11].Value = model.Null1;
			parameters[12].Value = model.Null2;
			parameters[13].Value = model.Null3;
			parameters[14].Value = model.Null4;
			parameters[15].Value = model.Null5;
			parameters[16].Value = model.ID;

            // True when at least one row had the ID; an ID that does not exist gives false rather
            // than an error.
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
         /// Writes only the State column of one row and leaves the rest untouched; GetListB labels
         /// State '0' as 可用 and '1' as 禁用, and Deleted writes 1.
         /// </summary>
         public bool UpdataSta(int State, int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Customer set ");
			strSql.Append("State=@State ");
			strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = State;
			parameters[1].Value =id;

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
        /// Marks the row with State 1 instead of removing it; GetCusModel and GetCusModelByUserId,
        /// which filter on state = 0, stop returning it, while GetModel by ID still finds it.
        /// </summary>
        public bool Deleted(int id)
        {
             StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Customer set ");
            strSql.Append("State='1' ");
			strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = id;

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
			
			// Removes the row itself, unlike Deleted; rows in T_CustomerAddress that point at this
			// customer are not touched here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Customer ");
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
			// Rebuilds the ID list from integers only: each comma-separated part is trimmed of
			// spaces and single quotes and kept only if int.TryParse accepts it, so " 3,'7',x,,12"
			// becomes 3,7,12. A null list is treated as empty.
			List<string> ids = new List<string>();
			foreach (string part in (IDlist ?? "").Split(','))
			{
				int id;
				if (int.TryParse(part.Trim().Trim('\''), out id))
				{
					ids.Add(id.ToString());
				}
			}
			// With no valid ID left, nothing is sent and false is returned, so the statement is
			// never built with an empty IN () list, which SQL Server would reject.
			if (ids.Count == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Customer ");
			// Each entry was produced by int.ToString, so the IN list holds only digits, optional
			// minus signs and commas.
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
        /// Matches on the UserId column, not on ID, despite the parameter name; top 1 without order
        /// by means that when several rows share a UserId, which one comes back is not defined. No
        /// match returns null.
        /// </summary>
        public LANVATO.Model.T_Customer GetModelByUserId(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 from T_Customer ");
            strSql.Append(" where UserId=@UserId");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            // The model is created before reading but is returned only when a row exists.
            LANVATO.Model.T_Customer model = new LANVATO.Model.T_Customer();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    // Each column is checked against DBNull before the cast, so a NULL leaves the
                    // property at its initial value; the direct (int) and (DateTime) casts need
                    // the column's SQL type to map to exactly those .NET types.
                    if (dr["ID"] != null && dr["ID"] != DBNull.Value)
                    {
                        model.ID = (int)dr["ID"];
                    }
                    if (dr["UserId"] != null && dr["UserId"] != DBNull.Value)
                    {
                        model.UserId = (int)dr["UserId"];
                    }
                    if (dr["E_mail"] != null && dr["E_mail"] != DBNull.Value)
                    {
                        model.E_mail = dr["E_mail"].ToString();
                    }
                    if (dr["CustomerName"] != null && dr["CustomerName"] != DBNull.Value)
                    {
                        model.CustomerName = dr["CustomerName"].ToString();
                    }
                    if (dr["NiceName"] != null && dr["NiceName"] != DBNull.Value)
                    {
                        model.NiceName = dr["NiceName"].ToString();
                    }
                    if (dr["Sex"] != null && dr["Sex"] != DBNull.Value)
                    {
                        model.Sex = dr["Sex"].ToString();
                    }
                    if (dr["Tel"] != null && dr["Tel"] != DBNull.Value)
                    {
                        model.Tel = dr["Tel"].ToString();
                    }
                    if (dr["CreateTime"] != null && dr["CreateTime"] != DBNull.Value)
                    {
                        model.CreateTime = (DateTime)dr["CreateTime"];
                    }
                    if (dr["Auditor"] != null && dr["Auditor"] != DBNull.Value)
                    {
                        model.Auditor = (int)dr["Auditor"];
                    }
                    if (dr["AuditState"] != null && dr["AuditState"] != DBNull.Value)
                    {
                        model.AuditState = (int)dr["AuditState"];
                    }
                    if (dr["AuditTime"] != null && dr["AuditTime"] != DBNull.Value)
                    {
                        model.AuditTime = (DateTime)dr["AuditTime"];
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
                    // The using block's dispose closes the reader again, and it is what closes it
                    // on the no-row path.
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
		/// 得到一个对象实体
		/// </summary>
		public LANVATO.Model.T_Customer GetModel(int ID)
		{
			
			// Same mapping as GetModelByUserId but keyed on the primary ID, so at most one row
			// matches; State is not filtered, so rows marked by Deleted are still returned.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 from T_Customer ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			LANVATO.Model.T_Customer model=new LANVATO.Model.T_Customer();
			using (SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
					{
						model.ID=(int)dr["ID"];
					}
					if(dr["UserId"]!=null && dr["UserId"]!=DBNull.Value)
					{
						model.UserId=(int)dr["UserId"];
					}
					if(dr["E_mail"]!=null && dr["E_mail"]!=DBNull.Value)
					{
						model.E_mail=dr["E_mail"].ToString();
					}
					if(dr["CustomerName"]!=null && dr["CustomerName"]!=DBNull.Value)
					{
						model.CustomerName=dr["CustomerName"].ToString();
					}
					if(dr["NiceName"]!=null && dr["NiceName"]!=DBNull.Value)
					{
						model.NiceName=dr["NiceName"].ToString();
					}
					if(dr["Sex"]!=null && dr["Sex"]!=DBNull.Value)
					{
						model.Sex=dr["Sex"].ToString();
					}
					if(dr["Tel"]!=null && dr["Tel"]!=DBNull.Value)
					{
						model.Tel=dr["Tel"].ToString();
					}
					if(dr["CreateTime"]!=null && dr["CreateTime"]!=DBNull.Value)
					{
						model.CreateTime=(DateTime)dr["CreateTime"];
					}
					if(dr["Auditor"]!=null && dr["Auditor"]!=DBNull.Value)
					{
						model.Auditor=(int)dr["Auditor"];
					}
					if(dr["AuditState"]!=null && dr["AuditState"]!=DBNull.Value)
					{
						model.AuditState=(int)dr["AuditState"];
					}
					if(dr["AuditTime"]!=null && dr["AuditTime"]!=DBNull.Value)
					{
						model.AuditTime=(DateTime)dr["AuditTime"];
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
					return model;
				}
				else
				{
					return null;
				}
			}
		}

         /// <summary>
         /// Runs the same UserId lookup with the same mapping as GetModelByUserId, so both return
         /// identical results for the same argument.
         /// </summary>
         public LANVATO.Model.T_Customer GetT_CustomerModel(int UserID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 from T_Customer ");
			strSql.Append(" where UserId=@UserID");
			SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4)			};
			parameters[0].Value = UserID;

			LANVATO.Model.T_Customer model=new LANVATO.Model.T_Customer();
			using (SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr.Read())
				{
					if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
					{
						model.ID=(int)dr["ID"];
					}
					if(dr["UserId"]!=null && dr["UserId"]!=DBNull.Value)
					{
						model.UserId=(int)dr["UserId"];
					}
					if(dr["E_mail"]!=null && dr["E_mail"]!=DBNull.Value)
					{
						model.E_mail=dr["E_mail"].ToString();
					}
					if(dr["CustomerName"]!=null && dr["CustomerName"]!=DBNull.Value)
					{
						model.CustomerName=dr["CustomerName"].ToString();
					}
					if(dr["NiceName"]!=null && dr["NiceName"]!=DBNull.Value)
					{
						model.NiceName=dr["NiceName"].ToString();
					}
					if(dr["Sex"]!=null && dr["Sex"]!=DBNull.Value)
					{
						model.Sex=dr["Sex"].ToString();
					}
					if(dr["Tel"]!=null && dr["Tel"]!=DBNull.Value)
					{
						model.Tel=dr["Tel"].ToString();
					}
					if(dr["CreateTime"]!=null && dr["CreateTime"]!=DBNull.Value)
					{
						model.CreateTime=(DateTime)dr["CreateTime"];
					}
					if(dr["Auditor"]!=null && dr["Auditor"]!=DBNull.Value)
					{
						model.Auditor=(int)dr["Auditor"];
					}
					if(dr["AuditState"]!=null && dr["AuditState"]!=DBNull.Value)
					{
						model.AuditState=(int)dr["AuditState"];
					}
					if(dr["AuditTime"]!=null && dr["AuditTime"]!=DBNull.Value)
					{
						model.AuditTime=(DateTime)dr["AuditTime"];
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
					return model;
				}
				else
				{
					return null;
				}
			}
		}

         /// <summary>
         /// 根据ID查找顾客
         /// </summary>
         /// <param name="ID"></param>
         /// <returns></returns>
         public DataTable GetGKinfo(int ID)
         {
             // Returns the raw row as a DataTable instead of a model; ID is an int, so
             // concatenating it puts only a number into the SQL text.
             StringBuilder strSql = new StringBuilder();
             strSql.Append("select ID, UserId, E_mail, CustomerName, NiceName, Sex, Tel, CreateTime, AuditState, Auditor, AuditTime, State, Null1, Null2, Null3, Null4, Null5 from T_Customer ");
             strSql.Append(" where ID=" + ID);
             DataTable dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
             return dt;
         }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataTable GetCusModel(int ID)
         
        {

            StringBuilder strSql = new StringBuilder();
            // The left join keeps a customer with no matching address, with address, cuaID,
            // Longitude and Latitude then null. Only address rows with state 0 and [Default] 0 are
            // joined, and a customer with several such rows appears once per row. These columns
            // are the ones means reads from its tab argument.
            strSql.Append("select cu.ID ID,CustomerName,NiceName,Sex,UserId,Tel,cua.Address address,cua.ID cuaID,cua.Longitude,cua.Latitude from dbo.T_Customer cu left join dbo.T_CustomerAddress cua on cua.CustomerId=cu.ID and cua.state = 0 and cua.[Default] = 0");
            // Filters by UserId rather than the customer ID, and only customers whose state is 0.
            strSql.Append(" where cu.state = 0 and UserId=" + ID );
            DataTable dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;
        }

         /// <summary>
        /// 得到一个对象实体-获取客户
        /// </summary>
         public DataTable GetCusModelByUserId(int ID)
         
        {

            StringBuilder strSql = new StringBuilder();
            // select * returns every column of T_Customer for customers with state 0 and the given
            // UserId.
            strSql.Append("select * from dbo.T_Customer ");
            strSql.Append(" where state = 0  and UserId=" + ID);
            DataTable dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Customer> GetModelList(string strWhere)
		{
			// strWhere is appended as raw SQL after where, so the caller supplies a complete
			// condition with values written inline; an empty or blank string lists every row, and
			// a null string throws at Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// This column list must contain every column GetModelListBySql reads by name.
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Same query as GetModelList(strWhere) but returns the helper's DataSet instead of
			// mapped models.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

        public DataSet GetListB(string strWhere,SqlParameter[] parame)
		{
			StringBuilder strSql=new StringBuilder();
			// State is replaced by a text label: '0' becomes 可用 and '1' becomes 禁用, and any other
			// value becomes NULL because the case has no else; the numeric State is not in this
			// result.
			strSql.Append("select tc.ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,tc.CreateTime,tc.Auditor,tc.AuditState,tc.AuditTime,ta.[Address],tc.Null1,tc.Null2,tc.Null3,tc.Null4,tc.Null5,(case when tc.[State]='0' then '可用' when tc.[State]='1' then '禁用' end) [State] ");
			// The left join yields one row per address, so a customer with three addresses appears
			// three times and one with none appears once with a null Address.
			strSql.Append(" from T_Customer tc left join T_CustomerAddress ta on tc.id=ta.CustomerId ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
             strSql.Append(" order by ID desc ");
            // parame travels with the query, so strWhere can refer to those parameters by name
            // instead of writing values inline.
            return DbHelperSQL.Query(strSql.ToString(),parame);
		}


        public DataTable GetAllCus(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Paging is done by the usp_Pager stored procedure, which receives the table list,
            // column list, order, where text, page size and page index as parameters and writes
            // the total into @totalCount.
            SqlParameter[] parameters = {
                                      new SqlParameter("@totalCount",DbType.Int32),
                                      new SqlParameter("@tableName", " T_Customer tc,T_Users tu "),
                                      new SqlParameter("@columnName", " tc.ID tcID,tc.UserId Usid,tu.UserName tuName,(SUBSTRING(CONVERT(varchar(100),tu.Null3, 20),0,16)) Zcsj,tu.Password pwd,tc.Auditor tcAuditor,(select UserName from T_Users where ID=tc.Auditor)Uname,(SUBSTRING(CONVERT(varchar(100),tc.AuditTime, 120),0,17)) tcAuditTime,(SUBSTRING(CONVERT(varchar(100),tc.CreateTime, 120),0,17)) CTime,E_mail,CustomerName,NiceName,Sex,Tel,tc.[State],isnull((select Address from T_CustomerAddress ta where tc.id=ta.CustomerId and ta.[Default]=0),(select top 1 Address from T_CustomerAddress ta where tc.id=ta.CustomerId)) cAddress,isnull((select ID from T_CustomerAddress ta where tc.id=ta.CustomerId and ta.[Default]=0),(select top 1 ID from T_CustomerAddress ta where tc.id=ta.CustomerId)) cAddressid,tc.Null1,tc.Null2,tc.Null3,tc.Null4,tc.Null5,(case when tc.AuditState='0' then '禁用' when tc.AuditState='1' then '可用' end) AuditState "),
                                      new SqlParameter("@orderBy", order),
                                      new SqlParameter("@where", @where),
                                      new SqlParameter("@pageSize", pageSize),
                                      new SqlParameter("@pageIndex", pageIndex) 
                                  };
            // Marking @totalCount as output is what lets its value be read back after execution.
            parameters[0].Direction = ParameterDirection.Output;
            DataTable dt = SqlHelper.ExecuteDataTable(DbHelperSQL.connectionString, CommandType.StoredProcedure, "usp_Pager", parameters);
            // Read only after the call, once the procedure has written the output value.
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Customer> GetModelList(int Top,string strWhere,string filedOrder)
		{
			// Top above 0 adds top N, so 0 or a negative Top returns all matching rows; order by
			// is always appended, so filedOrder must be a non-empty sort list such as "ID desc".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer ");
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
			// DataSet counterpart of GetModelList(Top, strWhere, filedOrder), with the same rules
			// for Top, strWhere and filedOrder.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,E_mail,CustomerName,NiceName,Sex,Tel,CreateTime,Auditor,AuditState,AuditTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 通过sql语句返回对象列表
		/// </summary>
		public List<LANVATO.Model.T_Customer> GetModelListBySql(string strSql)
		{
			
			// Runs any caller-supplied SELECT and maps each row to a new model; the result must
			// contain all 17 columns read below, because SqlDataReader's name indexer throws
			// IndexOutOfRangeException for a missing one. No rows gives an empty list, not null.
			List<LANVATO.Model.T_Customer> lis = new List<LANVATO.Model.T_Customer>();
			using (SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
				while(dr.Read())
				{
					LANVATO.Model.T_Customer model=new LANVATO.Model.T_Customer();
					// DBNull columns leave the property unset, as in GetModel; the casts carry the
					// same exact-type requirement.
					if(dr["ID"]!=null && dr["ID"]!=DBNull.Value)
					{
						model.ID=(int)dr["ID"];
					}
					if(dr["UserId"]!=null && dr["UserId"]!=DBNull.Value)
					{
						model.UserId=(int)dr["UserId"];
					}
					if(dr["E_mail"]!=null && dr["E_mail"]!=DBNull.Value)
					{
						model.E_mail=dr["E_mail"].ToString();
					}
					if(dr["CustomerName"]!=null && dr["CustomerName"]!=DBNull.Value)
					{
						model.CustomerName=dr["CustomerName"].ToString();
					}
					if(dr["NiceName"]!=null && dr["NiceName"]!=DBNull.Value)
					{
						model.NiceName=dr["NiceName"].ToString();
					}
					if(dr["Sex"]!=null && dr["Sex"]!=DBNull.Value)
					{
						model.Sex=dr["Sex"].ToString();
					}
					if(dr["Tel"]!=null && dr["Tel"]!=DBNull.Value)
					{
						model.Tel=dr["Tel"].ToString();
					}
					if(dr["CreateTime"]!=null && dr["CreateTime"]!=DBNull.Value)
					{
						model.CreateTime=(DateTime)dr["CreateTime"];
					}
					if(dr["Auditor"]!=null && dr["Auditor"]!=DBNull.Value)
					{
						model.Auditor=(int)dr["Auditor"];
					}
					if(dr["AuditState"]!=null && dr["AuditState"]!=DBNull.Value)
					{
						model.AuditState=(int)dr["AuditState"];
					}
					if(dr["AuditTime"]!=null && dr["AuditTime"]!=DBNull.Value)
					{
						model.AuditTime=(DateTime)dr["AuditTime"];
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
					lis.Add(model);
				}
				dr.Close();
			}
			return lis;
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// Uses the same raw strWhere convention as GetModelList; a null result from the helper
			// is reported as 0.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Customer ");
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
        /// 更新收货人
        /// </summary>
        public bool means(LANVATO.Model.T_Customer model, DataTable tab, int count)
        {

            StringBuilder sql = new StringBuilder();
            // Both statements are built as literal SQL text, with every value passed through
            // SqlText so single quotes are doubled; the customer row is chosen by UserId.
            sql.Append("update dbo.T_Customer set CustomerName='" + SqlText(model.CustomerName) + "',Sex='" + SqlText(model.Sex) + "',Tel='" + SqlText(model.Tel) + "' where UserId='" + SqlText(model.UserId) + "'");

            StringBuilder sql1 = new StringBuilder();

            // count chooses between adding and editing an address: 1 inserts a new
            // T_CustomerAddress row, any other value updates the row whose ID is tab's cuaID. tab
            // must have at least one row, since only row 0 is read, with GetCusModel's column
            // names.
            if (1 == count)
            {
                // Values are positional, so their order must follow the column order of
                // T_CustomerAddress; DateTime.Now is written in the current culture's default
                // format, and two '0' values and five empty strings fill the remaining columns.
                sql1.Append("insert into dbo.T_CustomerAddress values('" + SqlText(tab.Rows[0]["ID"]) + "','" + SqlText(tab.Rows[0]["Address"]) + "','" + SqlText(tab.Rows[0]["Longitude"]) + "','" + SqlText(tab.Rows[0]["Latitude"]) + "','" + DateTime.Now + "','0','0','','','','','')");
            }
            else
            {
                // Only Longitude, Latitude and Address change; the row is picked by cuaID, which
                // GetCusModel leaves null when the customer had no joined address.
                sql1.Append("update dbo.T_CustomerAddress set Longitude='"+SqlText(tab.Rows[0]["Longitude"]) +"',Latitude='"+SqlText(tab.Rows[0]["Latitude"]) +"',Address='"+SqlText(tab.Rows[0]["Address"]) +"' where ID='"+ SqlText(tab.Rows[0]["cuaID"]) +"'");
            }

            // Both statements go to SqlHelper.ExecuteNonQuery together, the customer update first;
            // the method returns true when the reported row count is above 0.
            List<string> Sqlarr = new List<string>();
            Sqlarr.Add(sql.ToString());
            Sqlarr.Add(sql1.ToString());
            int rows = SqlHelper.ExecuteNonQuery(SqlHelper.CONN,Sqlarr);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static string SqlText(object value)
        {
            // Turns a value into text for a quoted SQL literal: null becomes an empty string, and
            // each single quote is doubled, so it's becomes it''s. DBNull also ends up empty,
            // since its ToString returns an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        //修改收获人
        public bool means1(LANVATO.Model.T_Customer model)
        {

            // Parameterised form of the T_Customer half of means: it updates CustomerName, Sex and
            // Tel for the given UserId and leaves T_CustomerAddress alone. Every row with that
            // UserId is updated.
            StringBuilder sql = new StringBuilder();
            sql.Append("update dbo.T_Customer set CustomerName=@CustomerName,Sex=@sex,Tel=@Tel where UserId=@UserId");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@CustomerName", SqlDbType.NVarChar,50),
					new SqlParameter("@Sex", SqlDbType.NVarChar,10),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.CustomerName;
			parameters[2].Value = model.Sex;
			parameters[3].Value = model.Tel;
			int rows = DbHelperSQL.ExecuteSql(sql.ToString(), parameters);

            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public int selectCustomerID(int id) {
            // Maps a UserId to the customer's ID; id is an int, so the SQL text holds only a
            // number, and Convert.ToInt32 returns 0 if the helper hands back null.
            string sql = "select id from T_Customer where userID=" + id + "";
            return Convert.ToInt32(DbHelperSQL.GetSingle(sql));
        }


        public string selUserTools(int id) {
            // Reads UserName from T_Users by ID; Convert.ToString turns a null result into an
            // empty string.
            string sql="select UserName from T_Users where ID="+id+"";
            string userName = Convert.ToString(DbHelperSQL.GetSingle(sql));
            return userName;
        }

        public bool BooTools(LANVATO.Model.T_Users model) {
            StringBuilder strSql = new StringBuilder();
            // Renames the user identified by model.ID using typed parameters; true when at least
            // one row changed.
            strSql.Append("update dbo.T_Users set UserName=@UserName where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserName", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.UserName;
            parameters[1].Value = model.ID;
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
		#endregion  BasicMethod
   }
}
