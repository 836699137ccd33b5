/*
 * Reads and writes rows of the T_Agencys table, plus a few business and settlement reports, over
 * SQL Server through DbHelperSQL and SqlHelper. Single-row writes bind their values through
 * SqlParameter arrays whose positions must match the index assignments that follow them. Reads
 * come in two shapes: typed models filled column by column from a SqlDataReader, and untyped
 * DataSet or DataTable results. Many list methods splice a caller-written SQL fragment into the
 * statement text, so the caller owns its syntax, including whether it must begin with "and". Paged
 * methods send table, column, order and filter text to the usp_Pager procedure and read the total
 * count back from an output parameter. Rows share state only through the database: Statusdelete
 * sets State to 1, and GetModelByUserId and JSAge read only rows with State 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using LANVATO.DBUtility;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Agencys
	/// </summary>
	public class T_Agencys
	{
		public T_Agencys()
		{}
        #region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Passes the column and table names to DbHelperSQL.GetMaxID and returns its value
            // unchanged.
            return DbHelperSQL.GetMaxID("ID", "T_Agencys");
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts rows with the given ID and binds the key as @ID, so the value never becomes
			// part of the SQL text. DbHelperSQL.Exists turns the count query's result into the
			// boolean.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Agencys");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 判断报名信息是否能修该
        /// </summary>
        public bool Dyno(int ID)
        {
            // Runs the same count as Exists with AuditState=1 added, so the result can be true
            // only for a row that both exists and has AuditState 1. A missing ID and a row in any
            // other audit state give the same count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from T_Agencys ");
            strSql.Append(" where AuditState=1 and ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(LANVATO.Model.T_Agencys model)
        {
            // The insert and the identity query travel as one batch, so the trailing "select
            // @@IDENTITY" runs on the same connection as the insert, and GetSingle reads its value
            // as the method's return.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Agencys(");
            // The column list, the values list, the parameters array and the assignments below
            // must stay in the same order. The SQL binds parameters by name, but the values are
            // filled by array index, so adding a column in only one place shifts every later value
            // into the wrong parameter.
            strSql.Append("UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude)");
            strSql.Append(" values (");
            strSql.Append("@UserId,@E_mail,@AgencyName,@ServiceTariffing,@Address,@LinkMan,@Tel,@CardId,@BankName,@BankAccount,@Longitude,@Latitude,@Radius,@Area,@AuditState,@Auditor,@AuditTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5,@MaxLongitude,@MaxLatitude,@MinLongitude,@MinLatitude)");
            // The ';' splits the batch into an insert and a select, which is why the call below is
            // GetSingle rather than ExecuteSql.
            strSql.Append(";select @@IDENTITY");
            // Size -1 on Null1 and Null2 declares them nvarchar(max). The other string parameters
            // carry the fixed lengths shown.
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@AgencyName", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceTariffing", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CardId", SqlDbType.NVarChar,50),
					new SqlParameter("@BankName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccount", SqlDbType.NVarChar,50),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Radius", SqlDbType.Decimal,18),
					new SqlParameter("@Area", SqlDbType.NVarChar,500),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.NVarChar,50),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50)};
            // Indexes 0 to 26 follow the array above. ID is absent from the insert, and the value
            // read back through @@IDENTITY becomes the returned key.
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.E_mail;
            parameters[2].Value = model.AgencyName;
            parameters[3].Value = model.ServiceTariffing;
            parameters[4].Value = model.Address;
            parameters[5].Value = model.LinkMan;
            parameters[6].Value = model.Tel;
            parameters[7].Value = model.CardId;
            parameters[8].Value = model.BankName;
            parameters[9].Value = model.BankAccount;
            parameters[10].Value = model.Longitude;
            parameters[11].Value = model.Latitude;
            parameters[12].Value = model.Radius;
            parameters[13].Value = model.Area;
            parameters[14].Value = model.AuditState;
            parameters[15].Value = model.Auditor;
            parameters[16].Value = model.AuditTime;
            parameters[17].Value = model.State;
            parameters[18].Value = model.Null1;
            parameters[19].Value = model.Null2;
            parameters[20].Value = model.Null3;
            parameters[21].Value = model.Null4;
            parameters[22].Value = model.Null5;
                // The four bounding values are bound as NVarChar strings, like Longitude and
                // Latitude, not as numbers.
                parameters[23].Value = model.MaxLongitude;
                parameters[24].Value = model.MaxLatitude;
                parameters[25].Value = model.MinLongitude;
                parameters[26].Value = model.MinLatitude;

            // When the batch yields nothing, GetSingle's null becomes 0, so 0 means no key came
            // back. Otherwise Convert.ToInt32 turns the returned number into an int: a new row
            // numbered 57 returns 57.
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
		public bool Update(LANVATO.Model.T_Agencys model)
		{
			// Writes every column except ID from the model in one statement. Any property the
			// caller did not set replaces the stored value, so a row should be loaded with
			// GetModel first and changed only where needed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Agencys set ");
			strSql.Append("UserId=@UserId,");
			strSql.Append("E_mail=@E_mail,");
			strSql.Append("AgencyName=@AgencyName,");
			strSql.Append("ServiceTariffing=@ServiceTariffing,");
			strSql.Append("Address=@Address,");
			strSql.Append("LinkMan=@LinkMan,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("CardId=@CardId,");
			strSql.Append("BankName=@BankName,");
			strSql.Append("BankAccount=@BankAccount,");
			strSql.Append("Longitude=@Longitude,");
			strSql.Append("Latitude=@Latitude,");
			strSql.Append("Radius=@Radius,");
			strSql.Append("Area=@Area,");
			strSql.Append("AuditState=@AuditState,");
			strSql.Append("Auditor=@Auditor,");
			strSql.Append("AuditTime=@AuditTime,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5,");
			strSql.Append("MaxLongitude=@MaxLongitude,");
			strSql.Append("MaxLatitude=@MaxLatitude,");
			strSql.Append("MinLongitude=@MinLongitude,");
			strSql.Append("MinLatitude=@MinLatitude");
			strSql.Append(" where ID=@ID");
			// ID sits last, at index 27, after the 27 column parameters that are shared with Add.
			// The same ordering rule as in Add applies.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@AgencyName", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceTariffing", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CardId", SqlDbType.NVarChar,50),
					new SqlParameter("@BankName", SqlDbType.NVarChar,50),
					new SqlParameter("@BankAccount", SqlDbType.NVarChar,50),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Radius", SqlDbType.Decimal,18),
					new SqlParameter("@Area", SqlDbType.NVarChar,500),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.NVarChar,50),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.E_mail;
			parameters[2].Value = model.AgencyName;
			parameters[3].Value = model.ServiceTariffing;
			parameters[4].Value = model.Address;
			parameters[5].Value = model.LinkMan;
			parameters[6].Value = model.Tel;
			parameters[7].Value = model.CardId;
			parameters[8].Value = model.BankName;
			parameters[9].Value = model.BankAccount;
			parameters[10].Value = model.Longitude;
			parameters[11].Value = model.Latitude;
			parameters[12].Value = model.Radius;
			parameters[13].Value = model.Area;
			parameters[14].Value = model.AuditState;
			parameters[15].Value = model.Auditor;
			parameters[16].Value = model.AuditTime;
			parameters[17].Value = model.State;
			parameters[18].Value = model.Null1;
			parameters[19].Value = model.Null2;
			parameters[20].Value = model.Null3;
			parameters[21].Value = model.Null4;
			parameters[22].Value = model.Null5;
			parameters[23].Value = model.MaxLongitude;
			parameters[24].Value = model.MaxLatitude;
			parameters[25].Value = model.MinLongitude;
			parameters[26].Value = model.MinLatitude;
			// ID only selects the row in the where clause. It is the one value that is not written
			// to a column.
			parameters[27].Value = model.ID;

			// Returns true only when at least one row matched ID. An unknown ID gives 0 rows and
			// false rather than an exception.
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
		/// 更改审核者
		/// </summary>
		public bool UpdateAuditorid(int Auditorid,int Agencys)
		{
			// Changes only Auditor, for the row whose ID is Agencys, binding Auditorid as an int.
			// Every other column, including AuditTime, is left as it is.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Agencys set ");
			strSql.Append("Auditor=@Auditor ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = Auditorid;
			parameters[1].Value = Agencys;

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
		/// 审核
		/// </summary>
		public bool UpdateSta(int Sta,int id,string fuwufeilv)
		{
            // The audit time comes from the clock of the machine running this code, not the
            // database clock. It is formatted to whole seconds, so a call at 14:05:09.734 stores
            // 14:05:09.
            DateTime dt = DateTime.Now;
            string timestr = dt.ToString("yyyy-MM-dd HH:mm:ss");
			StringBuilder strSql=new StringBuilder();
			// One statement writes AuditState, AuditTime and ServiceTariffing (taken from
			// fuwufeilv), so all three change together for the row.
			strSql.Append("update T_Agencys set ");
			strSql.Append("AuditState=@AuditState, ");
			strSql.Append("AuditTime=@AuditTime, ");
			strSql.Append("ServiceTariffing=@ServiceTariffing ");
			strSql.Append(" where ID=@ID");
			// The array order differs from the order in the SQL text. SqlClient matches
			// text-command parameters by name, so only the names and the index assignments below
			// have to agree.
			SqlParameter[] parameters = {
					new SqlParameter("@AuditState", SqlDbType.Int,4),
                    new SqlParameter("@ServiceTariffing", SqlDbType.NVarChar,50),
                    new SqlParameter("@AuditTime", SqlDbType.DateTime,50),
					new SqlParameter("@ID", SqlDbType.NVarChar,50)};
			parameters[0].Value = Sta;
            parameters[1].Value = fuwufeilv;
            parameters[2].Value = timestr;
            parameters[3].Value = id;

			// Returns true when the id matched at least one row, false when none did.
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
        /// 状态删除
        /// </summary>
        public bool Statusdelete(int id)
        {
            // Marks the row by setting State to 1 instead of removing it. GetModelByUserId and
            // JSAge read only State 0 rows, so a marked agency drops out of those, while GetModel
            // and the list methods without a State filter still return it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Agencys set ");
            strSql.Append("State='1' ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.NVarChar,50)};
            parameters[0].Value = id;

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
			
			// Removes the row for good, unlike Statusdelete. Returns false when no row had that
			// ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Agencys ");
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
			// IDlist is placed inside the IN list as text, so it must be a comma-separated list of
			// IDs: "3,7,9" gives "where ID in (3,7,9)". An empty string produces "in ()", which
			// SQL Server rejects.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Agencys ");
			strSql.Append(" where ID in ("+IDlist + ")  ");
			// No parameters are passed, so the statement text carries everything. The result is
			// true when at least one listed ID was deleted.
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
		public LANVATO.Model.T_Agencys GetModel(int ID)
		{
			
			// Reads one row by primary key, and "top 1" caps the result at a single row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude from T_Agencys ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The model is created before the read but is returned only if a row exists. A missing
			// ID yields null, so callers must check before using the result.
			LANVATO.Model.T_Agencys model=new LANVATO.Model.T_Agencys();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {

                // Each column is copied only when it is not DBNull. A NULL in the table leaves the
                // property at whatever the model class starts it with.
                if (dr.Read())
                {
                    if (dr["ID"] != null && dr["ID"] != DBNull.Value)
                    {
                        // The direct casts require the database columns to stay int, decimal and
                        // DateTime as read here. If a type changes, for example ID becoming
                        // bigint, the unboxing throws InvalidCastException.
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
                    if (dr["AgencyName"] != null && dr["AgencyName"] != DBNull.Value)
                    {
                        model.AgencyName = dr["AgencyName"].ToString();
                    }
                    if (dr["ServiceTariffing"] != null && dr["ServiceTariffing"] != DBNull.Value)
                    {
                        model.ServiceTariffing = dr["ServiceTariffing"].ToString();
                    }
                    if (dr["Address"] != null && dr["Address"] != DBNull.Value)
                    {
                        model.Address = dr["Address"].ToString();
                    }
                    if (dr["LinkMan"] != null && dr["LinkMan"] != DBNull.Value)
                    {
                        model.LinkMan = dr["LinkMan"].ToString();
                    }
                    if (dr["Tel"] != null && dr["Tel"] != DBNull.Value)
                    {
                        model.Tel = dr["Tel"].ToString();
                    }
                    if (dr["CardId"] != null && dr["CardId"] != DBNull.Value)
                    {
                        model.CardId = dr["CardId"].ToString();
                    }
                    if (dr["BankName"] != null && dr["BankName"] != DBNull.Value)
                    {
                        model.BankName = dr["BankName"].ToString();
                    }
                    if (dr["BankAccount"] != null && dr["BankAccount"] != DBNull.Value)
                    {
                        model.BankAccount = dr["BankAccount"].ToString();
                    }
                    if (dr["Longitude"] != null && dr["Longitude"] != DBNull.Value)
                    {
                        model.Longitude = dr["Longitude"].ToString();
                    }
                    if (dr["Latitude"] != null && dr["Latitude"] != DBNull.Value)
                    {
                        model.Latitude = dr["Latitude"].ToString();
                    }
                    if (dr["Radius"] != null && dr["Radius"] != DBNull.Value)
                    {
                        model.Radius = (decimal)dr["Radius"];
                    }
                    if (dr["Area"] != null && dr["Area"] != DBNull.Value)
                    {
                        model.Area = dr["Area"].ToString();
                    }
                    if (dr["AuditState"] != null && dr["AuditState"] != DBNull.Value)
                    {
                        model.AuditState = (int)dr["AuditState"];
                    }
                    if (dr["Auditor"] != null && dr["Auditor"] != DBNull.Value)
                    {
                        model.Auditor = dr["Auditor"].ToString();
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
                    if (dr["MaxLongitude"] != null && dr["MaxLongitude"] != DBNull.Value)
                    {
                        model.MaxLongitude = dr["MaxLongitude"].ToString();
                    }
                    if (dr["MaxLatitude"] != null && dr["MaxLatitude"] != DBNull.Value)
                    {
                        model.MaxLatitude = dr["MaxLatitude"].ToString();
                    }
                    if (dr["MinLongitude"] != null && dr["MinLongitude"] != DBNull.Value)
                    {
                        model.MinLongitude = dr["MinLongitude"].ToString();
                    }
                    if (dr["MinLatitude"] != null && dr["MinLatitude"] != DBNull.Value)
                    {
                        model.MinLatitude = dr["MinLatitude"].ToString();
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
        /// 得到一个对象实体
        /// </summary>
        public LANVATO.Model.T_Agencys GetModel1(int ID)
        {

            // Uses the same column mapping as GetModel, but the argument is matched against
            // UserId, not ID. With no ORDER BY, "top 1" takes whichever row SQL Server returns
            // first when one user owns several agency rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude from T_Agencys ");
            strSql.Append(" where UserId=@UserId");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
            // The parameter named ID is bound to @UserId.
            parameters[0].Value = ID;

            LANVATO.Model.T_Agencys model = new LANVATO.Model.T_Agencys();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {

                if (dr.Read())
                {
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
                    if (dr["AgencyName"] != null && dr["AgencyName"] != DBNull.Value)
                    {
                        model.AgencyName = dr["AgencyName"].ToString();
                    }
                    if (dr["ServiceTariffing"] != null && dr["ServiceTariffing"] != DBNull.Value)
                    {
                        model.ServiceTariffing = dr["ServiceTariffing"].ToString();
                    }
                    if (dr["Address"] != null && dr["Address"] != DBNull.Value)
                    {
                        model.Address = dr["Address"].ToString();
                    }
                    if (dr["LinkMan"] != null && dr["LinkMan"] != DBNull.Value)
                    {
                        model.LinkMan = dr["LinkMan"].ToString();
                    }
                    if (dr["Tel"] != null && dr["Tel"] != DBNull.Value)
                    {
                        model.Tel = dr["Tel"].ToString();
                    }
                    if (dr["CardId"] != null && dr["CardId"] != DBNull.Value)
                    {
                        model.CardId = dr["CardId"].ToString();
                    }
                    if (dr["BankName"] != null && dr["BankName"] != DBNull.Value)
                    {
                        model.BankName = dr["BankName"].ToString();
                    }
                    if (dr["BankAccount"] != null && dr["BankAccount"] != DBNull.Value)
                    {
                        model.BankAccount = dr["BankAccount"].ToString();
                    }
                    if (dr["Longitude"] != null && dr["Longitude"] != DBNull.Value)
                    {
                        model.Longitude = dr["Longitude"].ToString();
                    }
                    if (dr["Latitude"] != null && dr["Latitude"] != DBNull.Value)
                    {
                        model.Latitude = dr["Latitude"].ToString();
                    }
                    if (dr["Radius"] != null && dr["Radius"] != DBNull.Value)
                    {
                        model.Radius = (decimal)dr["Radius"];
                    }
                    if (dr["Area"] != null && dr["Area"] != DBNull.Value)
                    {
                        model.Area = dr["Area"].ToString();
                    }
                    if (dr["AuditState"] != null && dr["AuditState"] != DBNull.Value)
                    {
                        model.AuditState = (int)dr["AuditState"];
                    }
                    if (dr["Auditor"] != null && dr["Auditor"] != DBNull.Value)
                    {
                        model.Auditor = dr["Auditor"].ToString();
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
                    if (dr["MaxLongitude"] != null && dr["MaxLongitude"] != DBNull.Value)
                    {
                        model.MaxLongitude = dr["MaxLongitude"].ToString();
                    }
                    if (dr["MaxLatitude"] != null && dr["MaxLatitude"] != DBNull.Value)
                    {
                        model.MaxLatitude = dr["MaxLatitude"].ToString();
                    }
                    if (dr["MinLongitude"] != null && dr["MinLongitude"] != DBNull.Value)
                    {
                        model.MinLongitude = dr["MinLongitude"].ToString();
                    }
                    if (dr["MinLatitude"] != null && dr["MinLatitude"] != DBNull.Value)
                    {
                        model.MinLatitude = dr["MinLatitude"].ToString();
                    }

                    dr.Close();
                    return model;
                }
                else
                {
                    // Returns null when the user has no agency row at all.
                    return null;
                }
            }

        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public LANVATO.Model.T_Agencys GetModelByUserId(int UserId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude from T_Agencys ");
            // Differs from GetModel1 only by "State=0", so rows marked by Statusdelete are
            // skipped. A user whose only row has State 1 gets null.
            strSql.Append(" where UserId=@UserId and State=0");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
            parameters[0].Value = UserId;

            LANVATO.Model.T_Agencys model = new LANVATO.Model.T_Agencys();
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {

                if (dr.Read())
                {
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
                    if (dr["AgencyName"] != null && dr["AgencyName"] != DBNull.Value)
                    {
                        model.AgencyName = dr["AgencyName"].ToString();
                    }
                    if (dr["ServiceTariffing"] != null && dr["ServiceTariffing"] != DBNull.Value)
                    {
                        model.ServiceTariffing = dr["ServiceTariffing"].ToString();
                    }
                    if (dr["Address"] != null && dr["Address"] != DBNull.Value)
                    {
                        model.Address = dr["Address"].ToString();
                    }
                    if (dr["LinkMan"] != null && dr["LinkMan"] != DBNull.Value)
                    {
                        model.LinkMan = dr["LinkMan"].ToString();
                    }
                    if (dr["Tel"] != null && dr["Tel"] != DBNull.Value)
                    {
                        model.Tel = dr["Tel"].ToString();
                    }
                    if (dr["CardId"] != null && dr["CardId"] != DBNull.Value)
                    {
                        model.CardId = dr["CardId"].ToString();
                    }
                    if (dr["BankName"] != null && dr["BankName"] != DBNull.Value)
                    {
                        model.BankName = dr["BankName"].ToString();
                    }
                    if (dr["BankAccount"] != null && dr["BankAccount"] != DBNull.Value)
                    {
                        model.BankAccount = dr["BankAccount"].ToString();
                    }
                    if (dr["Longitude"] != null && dr["Longitude"] != DBNull.Value)
                    {
                        model.Longitude = dr["Longitude"].ToString();
                    }
                    if (dr["Latitude"] != null && dr["Latitude"] != DBNull.Value)
                    {
                        model.Latitude = dr["Latitude"].ToString();
                    }
                    if (dr["Radius"] != null && dr["Radius"] != DBNull.Value)
                    {
                        model.Radius = (decimal)dr["Radius"];
                    }
                    if (dr["Area"] != null && dr["Area"] != DBNull.Value)
                    {
                        model.Area = dr["Area"].ToString();
                    }
                    if (dr["AuditState"] != null && dr["AuditState"] != DBNull.Value)
                    {
                        model.AuditState = (int)dr["AuditState"];
                    }
                    if (dr["Auditor"] != null && dr["Auditor"] != DBNull.Value)
                    {
                        model.Auditor = dr["Auditor"].ToString();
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
                    if (dr["MaxLongitude"] != null && dr["MaxLongitude"] != DBNull.Value)
                    {
                        model.MaxLongitude = dr["MaxLongitude"].ToString();
                    }
                    if (dr["MaxLatitude"] != null && dr["MaxLatitude"] != DBNull.Value)
                    {
                        model.MaxLatitude = dr["MaxLatitude"].ToString();
                    }
                    if (dr["MinLongitude"] != null && dr["MinLongitude"] != DBNull.Value)
                    {
                        model.MinLongitude = dr["MinLongitude"].ToString();
                    }
                    if (dr["MinLatitude"] != null && dr["MinLatitude"] != DBNull.Value)
                    {
                        model.MinLatitude = dr["MinLatitude"].ToString();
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
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Agencys> GetModelList(string strWhere)
		{
			// strWhere is appended as is after "where", so it must be a complete predicate without
			// the keyword, such as "State=0 and AuditState=1". An empty or blank string returns
			// every row, and null throws on Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Agencys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Hands the finished statement to GetModelListBySql, which maps each row. The column
			// list here must contain every column that method reads.
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
            // Builds the same statement as GetModelList but returns an untyped DataSet from
            // DbHelperSQL.Query, where NULLs stay DBNull instead of model defaults.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Agencys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得代理店名称列表
		/// </summary>
		public DataSet Getsun(string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
			// Selects only ID and AgencyName and excludes rows without a name. Because the base
			// query already has a where clause, strWhere is joined with "and" and must be a bare
			// predicate.
			strSql.Append("select ID,AgencyName from T_Agencys where AgencyName is not null");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" and "+strWhere);
			}
            // Orders by newest ID first, after any extra filter has been applied.
            strSql.Append(" order by ID desc ");
			DataSet ds = DbHelperSQL.Query(strSql.ToString());
			return ds;
        }
        /// <summary>
        /// 后台代理店分页
        /// </summary>
		public DataTable GetAllAge(string order, string @where, int pageSize, int pageIndex, out int totalCount)
         {
             // Every pager parameter carries SQL text: @tableName holds the join, @columnName the
             // select list, and @orderBy and @where the caller's fragments. usp_Pager receives
             // these with the page size and index and writes @totalCount.
             SqlParameter[] parameters = new SqlParameter[] {
                 new SqlParameter("@totalCount",DbType.Int32), 
                 new SqlParameter("@tableName", @" T_Agencys ta left join T_Users tu on ta.UserId=tu.ID "), 
                 new SqlParameter("@columnName", @" ta.ID,ta.UserId Usid,(select UserName from T_Users where T_Users.ID=ta.Auditor) Dname,tu.UserName tuName,Radius,tu.ID tuID,ta.Auditor,ta.E_mail,ta.AgencyName,ta.ServiceTariffing,ta.[Address],ta.LinkMan,ta.Tel,ta.CardId,ta.BankName,ta.BankAccount,ta.Area,ta.AuditState,(SUBSTRING(CONVERT(varchar(100),AuditTime, 120),0,17)) CTime,ta.[State],ta.Null1,ta.Null2,ta.Null3,ta.Null4,ta.Null5,ta.MaxLongitude,ta.MaxLatitude,ta.MinLongitude,ta.MinLatitude,ta.Longitude,ta.Latitude "), 
                 new SqlParameter("@orderBy", @order), 
                 new SqlParameter("@where", @where), 
                 new SqlParameter("@pageSize",pageSize), 
                 new SqlParameter("@pageIndex", pageIndex) 
             };
             // The output direction must be set before execution so the count the procedure writes
             // can be read back afterwards.
             parameters[0].Direction = ParameterDirection.Output;
             // order and where, written with the C# @ prefix, are ordinary string parameters. They
             // reach the procedure unchanged, as text.
             DataTable dt = SqlHelper.ExecuteDataTable(DbHelperSQL.connectionString, CommandType.StoredProcedure, "usp_Pager", parameters);
             // totalCount is whatever usp_Pager wrote to @totalCount, and dt holds the rows the
             // procedure returned.
             totalCount = Convert.ToInt32(parameters[0].Value);
             return dt;
         }
        /// <summary>
        /// 代理商结算
        /// </summary>
        public DataTable JSAge(string order, string @where, string where1, int pageSize, int pageIndex, out int totalCount)
        {
            // T1 has one row per agency ta and business B with B.AgencyId = ta.ID. Only agencies
            // with State 0 whose user tu also has State 0 are included, so agencies without a
            // business get no row. Each row's FWF is A × (1 − r/100) − C × r/100. A and C are that
            // business's order-item Money sums, each times its own ServiceTariffing / 100: A for
            // PayWay 0, C for PayWay 1. Both count only State 0 orders and items with
            // DeliveryStatus 1. r is the agency's ServiceTariffing, and a NULL rate or an empty
            // sum counts as 0.
            SqlParameter[] parameters = new SqlParameter[] {
                 new SqlParameter("@totalCount",DbType.Int32), 
                 new SqlParameter("@tableName", @" (select ta.ID,ta.ServiceTariffing,ta.AgencyName,tu.UserName,ta.LinkMan,ta.Tel,ta.BankAccount,isnull((select SUM(OI.Money)*CONVERT(money, isnull(B.ServiceTariffing,0))/100 from T_Orders O,T_Order_Item OI where O.State=0 and OI.State=0 and O.ID=OI.OrderId and O.BusinessId=B.ID and O.PayWay=0 and O.DeliveryStatus=1 "+@where+"),0)*(1- CONVERT(money, isnull(ta.ServiceTariffing,0))/100)-isnull((select SUM(OI.Money)*CONVERT(money, isnull(B.ServiceTariffing,0))/100  from T_Orders O,T_Order_Item OI where O.State=0 and OI.State=0 and O.ID=OI.OrderId and O.BusinessId=B.ID and O.PayWay=1 and O.DeliveryStatus=1 "+@where+" ),0)*CONVERT(money, isnull(ta.ServiceTariffing,0))/100 FWF from T_Agencys ta,T_Businesses B,T_Users tu where ta.State=0 "+where1+" and B.AgencyId=ta.ID and tu.State=0 and tu.ID=ta.UserId) T1 "), 
                 new SqlParameter("@columnName", @" ID,SUM(FWF) fwf ,T1.ServiceTariffing,T1.AgencyName,T1.UserName,T1.LinkMan,T1.Tel,T1.BankAccount"), 
                 new SqlParameter("@orderBy", @order), 
                 new SqlParameter("@where", @"group by ID,ServiceTariffing,AgencyName,UserName,LinkMan,Tel,BankAccount" ),
                 new SqlParameter("@pageSize",pageSize), 
                 new SqlParameter("@pageIndex", pageIndex) 
             };
            // Example: business rate 10, agency rate 20, PayWay 0 items 1000 and PayWay 1 items
            // 500 give 100 × 0.8 − 50 × 0.2 = 70. The where argument sits inside both order
            // subqueries right after DeliveryStatus=1, and where1 sits after ta.State=0. Each must
            // be empty or start with "and"; where uses the O and OI aliases, where1 the ta, B and
            // tu aliases.
            parameters[0].Direction = ParameterDirection.Output;
            // The text passed as @where is a GROUP BY over T1's non-summed columns, which matches
            // SUM(FWF) in @columnName. The result is one row per agency: two businesses at 70 and
            // 30 give fwf 100.
            DataTable dt = SqlHelper.ExecuteDataTable(DbHelperSQL.connectionString, CommandType.StoredProcedure, "usp_Pager", parameters);
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;
        }
		/// <summary>
		/// 后台代理店
		/// </summary>
		public DataTable GetAllAge1( string @where)
		{
            // Uses the same select list and left join as GetAllAge but returns every matching row
            // with no paging. where follows " where 1=1 ", so it must start with "and", such as "
            // and ta.AuditState=1".
            string strSql = @"select ta.ID,ta.UserId Usid,(select UserName from T_Users where T_Users.ID=ta.Auditor) Dname,tu.UserName tuName,Radius,tu.ID tuID,ta.Auditor,ta.E_mail,ta.AgencyName,ta.ServiceTariffing,ta.[Address],ta.LinkMan,ta.Tel,ta.CardId,ta.BankName,ta.BankAccount,ta.Area,ta.AuditState,(SUBSTRING(CONVERT(varchar(100),AuditTime, 120),0,17)) CTime,ta.[State],ta.Null1,ta.Null2,ta.Null3,ta.Null4,ta.Null5,ta.MaxLongitude,ta.MaxLatitude,ta.MinLongitude,ta.MinLatitude,ta.Longitude,ta.Latitude from T_Agencys ta left join T_Users tu on ta.UserId=tu.ID ";
            // An empty string skips the clause. null also passes this test, but it concatenates as
            // nothing, so it also returns all rows.
            if (where != "")
            {
                 strSql = strSql + " where 1=1 " + where;
            }
            
			// Returns only the first table of the DataSet.
			return DbHelperSQL.Query(strSql).Tables[0];
		}


        public DataSet GetListB(string strWhere, SqlParameter[] parame)
        {
             StringBuilder strSql=new StringBuilder();
            strSql.Append("select ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
            strSql.Append(" FROM T_Agencys ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by ID desc ");
            return DbHelperSQL.Query(strSql.ToString(), parame);
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Agencys> GetModelList(int Top,string strWhere,string filedOrder)
		{
			// A Top greater than 0 adds "top N", while 0 or a negative value returns every
			// matching row. Example: Top 5, strWhere "State=0" and filedOrder "ID desc" yield
			// "select  top 5 ID,... FROM T_Agencys  where State=0 order by ID desc".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Agencys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// "order by" is always appended, so filedOrder must name at least one column. An empty
			// value leaves a bare "order by", which SQL Server rejects.
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// Builds exactly the statement of the typed overload above but returns the raw
			// DataSet, so both must change together whenever the column list changes.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,E_mail,AgencyName,ServiceTariffing,Address,LinkMan,Tel,CardId,BankName,BankAccount,Longitude,Latitude,Radius,Area,AuditState,Auditor,AuditTime,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Agencys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得报名信息列表
		/// </summary>
        public List<LANVATO.Model.T_Agencys> GetModelListBySql(string strSql)
		{
            // Runs any caller-supplied select text without parameters and maps each row the same
            // way GetModel does. The result must expose every column name read below, or the name
            // indexer throws IndexOutOfRangeException.
            List<LANVATO.Model.T_Agencys> list = new List<LANVATO.Model.T_Agencys>();
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
				// Creates one new model per row. No rows gives an empty list, never null, unlike
				// the single-row readers that return null.
				while (dr.Read())
				{
					LANVATO.Model.T_Agencys model=new LANVATO.Model.T_Agencys();
					if(dr["ID"]!=null && dr["ID"]!=DBNull.Value )
					{
						model.ID= (int) dr["ID"];
					}
					if(dr["UserId"]!=null && dr["UserId"]!=DBNull.Value )
					{
						model.UserId= (int) dr["UserId"];
					}
					if(dr["E_mail"]!=null && dr["E_mail"]!=DBNull.Value )
					{
						model.E_mail= dr["E_mail"].ToString();
					}
					if(dr["AgencyName"]!=null && dr["AgencyName"]!=DBNull.Value )
					{
						model.AgencyName= dr["AgencyName"].ToString();
					}
					if(dr["ServiceTariffing"]!=null && dr["ServiceTariffing"]!=DBNull.Value )
					{
						model.ServiceTariffing= dr["ServiceTariffing"].ToString();
					}
					if(dr["Address"]!=null && dr["Address"]!=DBNull.Value )
					{
						model.Address= dr["Address"].ToString();
					}
					if(dr["LinkMan"]!=null && dr["LinkMan"]!=DBNull.Value )
					{
						model.LinkMan= dr["LinkMan"].ToString();
					}
					if(dr["Tel"]!=null && dr["Tel"]!=DBNull.Value )
					{
						model.Tel= dr["Tel"].ToString();
					}
					if(dr["CardId"]!=null && dr["CardId"]!=DBNull.Value )
					{
						model.CardId= dr["CardId"].ToString();
					}
					if(dr["BankName"]!=null && dr["BankName"]!=DBNull.Value )
					{
						model.BankName= dr["BankName"].ToString();
					}
					if(dr["BankAccount"]!=null && dr["BankAccount"]!=DBNull.Value )
					{
						model.BankAccount= dr["BankAccount"].ToString();
					}
					if(dr["Longitude"]!=null && dr["Longitude"]!=DBNull.Value )
					{
						model.Longitude= dr["Longitude"].ToString();
					}
					if(dr["Latitude"]!=null && dr["Latitude"]!=DBNull.Value )
					{
						model.Latitude= dr["Latitude"].ToString();
					}
					if(dr["Radius"]!=null && dr["Radius"]!=DBNull.Value )
					{
						model.Radius= (decimal) dr["Radius"];
					}
					if(dr["Area"]!=null && dr["Area"]!=DBNull.Value )
					{
						model.Area= dr["Area"].ToString();
					}
					if(dr["AuditState"]!=null && dr["AuditState"]!=DBNull.Value )
					{
						model.AuditState= (int) dr["AuditState"];
					}
					if(dr["Auditor"]!=null && dr["Auditor"]!=DBNull.Value )
					{
						model.Auditor= dr["Auditor"].ToString();
					}
					if(dr["AuditTime"]!=null && dr["AuditTime"]!=DBNull.Value )
					{
						model.AuditTime= (DateTime) dr["AuditTime"];
					}
					if(dr["State"]!=null && dr["State"]!=DBNull.Value )
					{
						model.State= (int) dr["State"];
					}
					if(dr["Null1"]!=null && dr["Null1"]!=DBNull.Value )
					{
						model.Null1= dr["Null1"].ToString();
					}
					if(dr["Null2"]!=null && dr["Null2"]!=DBNull.Value )
					{
						model.Null2= dr["Null2"].ToString();
					}
					if(dr["Null3"]!=null && dr["Null3"]!=DBNull.Value )
					{
						model.Null3= dr["Null3"].ToString();
					}
					if(dr["Null4"]!=null && dr["Null4"]!=DBNull.Value )
					{
						model.Null4= dr["Null4"].ToString();
					}
					if(dr["Null5"]!=null && dr["Null5"]!=DBNull.Value )
					{
						model.Null5= dr["Null5"].ToString();
					}
					if(dr["MaxLongitude"]!=null && dr["MaxLongitude"]!=DBNull.Value )
					{
						model.MaxLongitude= dr["MaxLongitude"].ToString();
					}
					if(dr["MaxLatitude"]!=null && dr["MaxLatitude"]!=DBNull.Value )
					{
						model.MaxLatitude= dr["MaxLatitude"].ToString();
					}
					if(dr["MinLongitude"]!=null && dr["MinLongitude"]!=DBNull.Value )
					{
						model.MinLongitude= dr["MinLongitude"].ToString();
					}
					if(dr["MinLatitude"]!=null && dr["MinLatitude"]!=DBNull.Value )
					{
						model.MinLatitude= dr["MinLatitude"].ToString();
					}
                    list.Add(model);
				}
                dr.Close();
			}
            return list;
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// Follows the same optional where rule as GetList: blank means all rows, and anything
			// else is appended after "where".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Agencys ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// GetSingle runs without parameters because the filter is already part of the text. A
			// null result is reported as 0.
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
        /// 获得数据列表
        /// </summary>
        public DataTable GetShopList(string order, string @where, int pageSize, int pageIndex, out int totalCount)
        {
            
            // Pages T_Businesses rather than T_Agencys through usp_Pager. The inner join drops
            // businesses whose UserId has no T_Users row, and the business's Null3 is aliased n3
            // so it stays apart from the user's Null3.
            SqlParameter[] parameters = new SqlParameter[] {
                 new SqlParameter("@totalCount",DbType.Int32), 
                 new SqlParameter("@tableName", @" T_Businesses tb inner join dbo.T_Users tu on tb.UserId=tu.ID "), 
                 new SqlParameter("@columnName", @" tb.ID,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tb.SettleTime,tb.Null3 n3,tu.Null3,tb.Null4,tb.Null5,tb.ServiceTariffing "), 
                 new SqlParameter("@orderBy", @order), 
                 new SqlParameter("@where", @where), 
                 new SqlParameter("@pageSize",pageSize), 
                 new SqlParameter("@pageIndex", pageIndex) 
             };
            parameters[0].Direction = ParameterDirection.Output;
            // This call takes its connection from SqlHelper.CONN, whereas GetAllAge and JSAge pass
            // DbHelperSQL.connectionString.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            totalCount = Convert.ToInt32(parameters[0].Value);
            return dt;

        }

        /// <summary>
        /// APP店铺列表
        /// </summary>
        public DataTable GetShopListJSApp(string where)
        {
            // Uses the same columns and join as GetShopList without paging. "where " is always
            // emitted, so where is required and must be a complete predicate, such as
            // "tb.AuditState=1". An empty value leaves a dangling "where" that SQL Server rejects.
            string strSql = @"select tb.ID,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tb.SettleTime,tb.Null3 n3,tu.Null3,tb.Null4,tb.Null5,tb.ServiceTariffing from T_Businesses tb inner join dbo.T_Users tu on tb.UserId=tu.ID where " + where;

            DataTable dt = DbHelperSQL.Query(strSql).Tables[0];
            return dt;
        }

        /// <summary>
        /// WAP店铺列表
        /// </summary>
        public DataTable GetShopList1(string where)
        {
            // The DataTable created here is replaced by the query result below.
            DataTable dt = new DataTable();
            // Differs from GetShopList in its columns: it adds BtoreLogoUrl, returns tb.Null3
            // under the alias mode, and leaves out SettleTime, Null4 and Null5.
            string strSql = @"select tb.ID,tb.BtoreLogoUrl,tb.StoreName,tb.StoreType,tb.LinkMan,tb.Tel,tb.MainBusiness,tb.IsBusiness,tb.[Address],tb.AuditState,tb.Auditor,tb.AuditTime,tu.Null3,tb.ServiceTariffing,tb.Null3   mode from T_Businesses tb inner join dbo.T_Users tu on tb.UserId=tu.ID ";
            // An empty where returns every joined business. Otherwise where follows " where 1=1 "
            // and must start with "and".
            if (where != "")
            {
                strSql = strSql + " where 1=1 " + where;
            }
            dt = DbHelperSQL.Query(strSql).Tables[0];
            return dt;
        }
        #endregion  BasicMethod
    }
}
