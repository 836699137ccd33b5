/*
 * Reads and writes deliveryman rows in SQL Server. Each method builds one SQL statement, either
 * with typed parameters or with caller-supplied condition text appended as written, and runs it
 * through DbHelperSQL; paged reads instead call the usp_Pager stored procedure through SqlHelper.
 * Single-row and list reads copy the same 30 columns into LANVATO.Model.T_Deliveryman objects,
 * skipping DBNull columns, and both GetModelList overloads hand their finished query to
 * GetModelListBySql. Several methods also touch T_Deliveryman_Orders, T_Businesses,
 * T_Deliveryman_Appraises, T_Users and T_Agencys. The class keeps no state, so calls need no set
 * order. The State value 1 written by UpdateList is the value that selectByTD, GetSHY, UpdateSHY
 * and ExistsGetSubClassesID exclude and UpdateXX selects.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using LANVATO.Model;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Deliveryman
	/// </summary>
	public class T_Deliveryman
	{
		public T_Deliveryman()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		// Hands the key column and table name to DbHelperSQL.GetMaxID. No SQL is built here, so
		// the result is whatever that helper computes.
		return DbHelperSQL.GetMaxID("ID", "T_Deliveryman"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts rows with the given ID through a typed Int parameter, so the ID is never
			// spliced into the SQL text; DbHelperSQL.Exists turns that count into the bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Deliveryman");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Deliveryman model)
		{
			// Builds one batch: an INSERT of 29 columns, which is every column except the ID key,
			// followed by select @@IDENTITY. A single round trip both stores the row and returns
			// the key the database generated for it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Deliveryman(");
			strSql.Append("UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude)");
			strSql.Append(" values (");
			strSql.Append("@UserId,@AgencyId,@E_mail,@DeliverymanName,@Address,@Longitude,@Latitude,@Tel,@CardId,@DeliveryTime,@Experience,@Tool,@Settlement,@AuditState,@Auditor,@AuditTime,@Area,@Radius,@IsOnline,@State,@Null1,@Null2,@Null3,@Null4,@Null5,@MaxLongitude,@MaxLatitude,@MinLongitude,@MinLatitude)");
			// @@IDENTITY yields the last identity value produced in the session. GetSingle below
			// reads it as the single scalar of the batch.
			strSql.Append(";select @@IDENTITY");
			// The order of this array is fixed because each Value below is assigned by index.
			// Adding or moving a parameter here means renumbering every assignment that follows. A
			// size of -1 on Null1 and Null2 declares nvarchar(max). Sizes such as 50 or 500 cap
			// what is sent, so longer strings are cut to that length.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@AgencyId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliverymanName", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CardId", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliveryTime", SqlDbType.NVarChar,50),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@Tool", SqlDbType.NVarChar,50),
					new SqlParameter("@Settlement", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Area", SqlDbType.NVarChar,500),
					new SqlParameter("@Radius", SqlDbType.Float,8),
					new SqlParameter("@IsOnline", SqlDbType.Int,4),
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
			// Indexes 0 to 28 match the array above one to one; for example, index 15 carries
			// AuditTime as DateTime and index 17 carries Radius as Float.
			parameters[0].Value = model.UserId;
			parameters[1].Value = model.AgencyId;
			parameters[2].Value = model.E_mail;
			parameters[3].Value = model.DeliverymanName;
			parameters[4].Value = model.Address;
			parameters[5].Value = model.Longitude;
			parameters[6].Value = model.Latitude;
			parameters[7].Value = model.Tel;
			parameters[8].Value = model.CardId;
			parameters[9].Value = model.DeliveryTime;
			parameters[10].Value = model.Experience;
			parameters[11].Value = model.Tool;
			parameters[12].Value = model.Settlement;
			parameters[13].Value = model.AuditState;
			parameters[14].Value = model.Auditor;
			parameters[15].Value = model.AuditTime;
			parameters[16].Value = model.Area;
			parameters[17].Value = model.Radius;
			parameters[18].Value = model.IsOnline;
			parameters[19].Value = model.State;
			parameters[20].Value = model.Null1;
			parameters[21].Value = model.Null2;
			parameters[22].Value = model.Null3;
			parameters[23].Value = model.Null4;
			parameters[24].Value = model.Null5;
            parameters[25].Value = model.MaxLongitude;
            parameters[26].Value = model.MaxLatitude;
            parameters[27].Value = model.MinLongitude;
            parameters[28].Value = model.MinLatitude;

			// A null scalar maps to 0, so callers can read 0 as "no key came back". Otherwise
			// @@IDENTITY arrives as a numeric value, and Convert.ToInt32 turns it into an int; for
			// example, a decimal 42 becomes 42.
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
		public bool Update(LANVATO.Model.T_Deliveryman model)
		{
			// Overwrites all 29 data columns of the row whose ID equals model.ID. Every property
			// of model must therefore already hold the value that should remain, including fields
			// the caller did not mean to change.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Deliveryman set ");
			strSql.Append("UserId=@UserId,");
			strSql.Append("AgencyId=@AgencyId,");
			strSql.Append("E_mail=@E_mail,");
			strSql.Append("DeliverymanName=@DeliverymanName,");
			strSql.Append("Address=@Address,");
			strSql.Append("Longitude=@Longitude,");
			strSql.Append("Latitude=@Latitude,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("CardId=@CardId,");
			strSql.Append("DeliveryTime=@DeliveryTime,");
			strSql.Append("Experience=@Experience,");
			strSql.Append("Tool=@Tool,");
			strSql.Append("Settlement=@Settlement,");
			strSql.Append("AuditState=@AuditState,");
			strSql.Append("Auditor=@Auditor,");
			strSql.Append("AuditTime=@AuditTime,");
			strSql.Append("Area=@Area,");
			strSql.Append("Radius=@Radius,");
			strSql.Append("IsOnline=@IsOnline,");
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
			// ID appears only in the WHERE clause, so this method selects the row by ID but never
			// changes the ID itself.
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@AgencyId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliverymanName", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CardId", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliveryTime", SqlDbType.NVarChar,50),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@Tool", SqlDbType.NVarChar,50),
					new SqlParameter("@Settlement", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Area", SqlDbType.NVarChar,500),
					new SqlParameter("@Radius", SqlDbType.Float,8),
					new SqlParameter("@IsOnline", SqlDbType.Int,4),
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
			parameters[1].Value = model.AgencyId;
			parameters[2].Value = model.E_mail;
			parameters[3].Value = model.DeliverymanName;
			parameters[4].Value = model.Address;
			parameters[5].Value = model.Longitude;
			parameters[6].Value = model.Latitude;
			parameters[7].Value = model.Tel;
			parameters[8].Value = model.CardId;
			parameters[9].Value = model.DeliveryTime;
			parameters[10].Value = model.Experience;
			parameters[11].Value = model.Tool;
			parameters[12].Value = model.Settlement;
			parameters[13].Value = model.AuditState;
			parameters[14].Value = model.Auditor;
			parameters[15].Value = model.AuditTime;
			parameters[16].Value = model.Area;
			parameters[17].Value = model.Radius;
			parameters[18].Value = model.IsOnline;
			parameters[19].Value = model.State;
			parameters[20].Value = model.Null1;
			parameters[21].Value = model.Null2;
			parameters[22].Value = model.Null3;
			parameters[23].Value = model.Null4;
			parameters[24].Value = model.Null5;
            parameters[25].Value = model.MaxLongitude;
            parameters[26].Value = model.MaxLatitude;
            parameters[27].Value = model.MinLongitude;
            parameters[28].Value = model.MinLatitude;
			// ID is the last parameter, index 29, after the 29 data values.
			parameters[29].Value = model.ID;

			// ExecuteSql returns the number of affected rows. A count of 0 means no row had this
			// ID, and the method reports that as false rather than throwing.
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
        /// Has the same shape as Update but writes only 17 data columns. AgencyId, AuditState,
        /// Auditor, AuditTime, Area, IsOnline, State and Null1 to Null5 are left out of the SET
        /// list, so those columns keep their stored values whatever the model holds.
        /// </summary>
        public bool UpdateNew(LANVATO.Model.T_Deliveryman model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Deliveryman set ");
            strSql.Append("UserId=@UserId,");
            strSql.Append("E_mail=@E_mail,");
            strSql.Append("DeliverymanName=@DeliverymanName,");
            strSql.Append("Address=@Address,");
            strSql.Append("Longitude=@Longitude,");
            strSql.Append("Latitude=@Latitude,");
            strSql.Append("Tel=@Tel,");
            strSql.Append("CardId=@CardId,");
            strSql.Append("DeliveryTime=@DeliveryTime,");
            strSql.Append("Experience=@Experience,");
            strSql.Append("Tool=@Tool,");
            strSql.Append("Settlement=@Settlement,");
            strSql.Append("Radius=@Radius,");
            strSql.Append("MaxLongitude=@MaxLongitude,");
            strSql.Append("MaxLatitude=@MaxLatitude,");
            strSql.Append("MinLongitude=@MinLongitude,");
            strSql.Append("MinLatitude=@MinLatitude");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliverymanName", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CardId", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliveryTime", SqlDbType.NVarChar,50),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@Tool", SqlDbType.NVarChar,50),
					new SqlParameter("@Settlement", SqlDbType.Int,4),
					new SqlParameter("@Radius", SqlDbType.Float,8),
                    new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
                    new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
                    new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
                    new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // Indexes differ from Update because the omitted columns are absent: Radius is 12 here
            // and ID is 17. Keep this list and the array above in step.
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.E_mail;
            parameters[2].Value = model.DeliverymanName;
            parameters[3].Value = model.Address;
            parameters[4].Value = model.Longitude;
            parameters[5].Value = model.Latitude;
            parameters[6].Value = model.Tel;
            parameters[7].Value = model.CardId;
            parameters[8].Value = model.DeliveryTime;
            parameters[9].Value = model.Experience;
            parameters[10].Value = model.Tool;
            parameters[11].Value = model.Settlement;
            parameters[12].Value = model.Radius;
            parameters[13].Value = model.MaxLongitude;
            parameters[14].Value = model.MaxLatitude;
            parameters[15].Value = model.MinLongitude;
            parameters[16].Value = model.MinLatitude;
            parameters[17].Value = model.ID;

            // Returns true when at least one row matched model.ID, and false when none did.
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
        /// Writes 25 columns: the full set except MaxLongitude, MaxLatitude, MinLongitude and
        /// MinLatitude, which keep their stored values. Otherwise it behaves like Update and
        /// returns true only when a row with model.ID was changed.
        /// </summary>
        public bool UpdataSta(LANVATO.Model.T_Deliveryman model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Deliveryman set ");
            strSql.Append("UserId=@UserId,");
            strSql.Append("AgencyId=@AgencyId,");
            strSql.Append("E_mail=@E_mail,");
            strSql.Append("DeliverymanName=@DeliverymanName,");
            strSql.Append("Address=@Address,");
            strSql.Append("Longitude=@Longitude,");
            strSql.Append("Latitude=@Latitude,");
            strSql.Append("Tel=@Tel,");
            strSql.Append("CardId=@CardId,");
            strSql.Append("DeliveryTime=@DeliveryTime,");
            strSql.Append("Experience=@Experience,");
            strSql.Append("Tool=@Tool,");
            strSql.Append("Settlement=@Settlement,");
            strSql.Append("AuditState=@AuditState,");
            strSql.Append("Auditor=@Auditor,");
            strSql.Append("AuditTime=@AuditTime,");
            strSql.Append("Area=@Area,");
            strSql.Append("Radius=@Radius,");
            strSql.Append("IsOnline=@IsOnline,");
            strSql.Append("State=@State,");
            strSql.Append("Null1=@Null1,");
            strSql.Append("Null2=@Null2,");
            strSql.Append("Null3=@Null3,");
            strSql.Append("Null4=@Null4,");
            strSql.Append("Null5=@Null5");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@AgencyId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliverymanName", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@CardId", SqlDbType.NVarChar,50),
					new SqlParameter("@DeliveryTime", SqlDbType.NVarChar,50),
					new SqlParameter("@Experience", SqlDbType.Int,4),
					new SqlParameter("@Tool", SqlDbType.NVarChar,50),
					new SqlParameter("@Settlement", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@Area", SqlDbType.NVarChar,500),
					new SqlParameter("@Radius", SqlDbType.Float,8),
					new SqlParameter("@IsOnline", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.AgencyId;
            parameters[2].Value = model.E_mail;
            parameters[3].Value = model.DeliverymanName;
            parameters[4].Value = model.Address;
            parameters[5].Value = model.Longitude;
            parameters[6].Value = model.Latitude;
            parameters[7].Value = model.Tel;
            parameters[8].Value = model.CardId;
            parameters[9].Value = model.DeliveryTime;
            parameters[10].Value = model.Experience;
            parameters[11].Value = model.Tool;
            parameters[12].Value = model.Settlement;
            parameters[13].Value = model.AuditState;
            parameters[14].Value = model.Auditor;
            parameters[15].Value = model.AuditTime;
            parameters[16].Value = model.Area;
            parameters[17].Value = model.Radius;
            parameters[18].Value = model.IsOnline;
            parameters[19].Value = model.State;
            parameters[20].Value = model.Null1;
            parameters[21].Value = model.Null2;
            parameters[22].Value = model.Null3;
            parameters[23].Value = model.Null4;
            parameters[24].Value = model.Null5;
            // ID sits at index 25 here because the four bounding coordinate parameters are absent
            // from this array.
            parameters[25].Value = model.ID;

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
        /// Works on T_Deliveryman_Orders, not T_Deliveryman. It sets Employed from JDZT and Reason
        /// from JJYY on the order row whose ID matches, and returns whether such a row was found.
        /// </summary>
        public bool UpdateJDZT(int ID, int JDZT, string JJYY)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Deliveryman_Orders set ");
            strSql.Append("Employed=@JDZT,");
            strSql.Append("Reason=@JJYY");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@JDZT", SqlDbType.Int,4),
					new SqlParameter("@JJYY", SqlDbType.NVarChar,4000),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = JDZT;
            // A null JJYY is stored as an empty string, so this method never writes NULL into
            // Reason. Text longer than the declared 4000 characters is cut to that size when sent.
            parameters[1].Value = JJYY ?? "";
            parameters[2].Value = ID;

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
			
			// Removes the one row with this ID whatever its AuditState or State, unlike
			// DeleteList, which removes only rows whose AuditState is 0.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Deliveryman ");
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
			// Deletes each listed ID whose AuditState is 0. Listed rows with another AuditState
			// stay in place and do not count toward the result, so a partial match still returns
			// true. IDlist must contain at least one integer, because an empty list leaves IN ()
			// empty and SQL Server rejects the statement.
			StringBuilder strSql=new StringBuilder();
			List<SqlParameter> parameters = new List<SqlParameter>();
			strSql.Append("delete from T_Deliveryman ");
			// BuildIdParameters fills the list and returns the matching names to go inside IN
			// (...). The text and the parameter list must come from this same call so that every
			// name has its parameter.
			strSql.Append(" where ID in ("+BuildIdParameters(IDlist, parameters) + ")  and AuditState=0");
			// The list is turned into an array only after BuildIdParameters has added every
			// parameter, so the array holds all of them.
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
		/// 更新数据状态
		/// </summary>
		public bool UpdateList(string IDlist )
		{
			// Sets State to 1 on each listed ID whose AuditState is 0, building the IN list the
			// same way DeleteList does. Rows with any other AuditState are not touched. Returns
			// true when at least one row changed.
			StringBuilder strSql=new StringBuilder();
			List<SqlParameter> parameters = new List<SqlParameter>();
			strSql.Append("update T_Deliveryman set [State]=1 ");
			strSql.Append(" where ID in ("+BuildIdParameters(IDlist, parameters) + ")  and AuditState=0");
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

		private static string BuildIdParameters(string IDlist, List<SqlParameter> parameters)
		{
			StringBuilder names = new StringBuilder();
			foreach (string item in IDlist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Building the name from parameters.Count keeps names unique even if the list
				// already held parameters, because each Add below raises the count before the next
				// name is made.
				string name = "@ID" + parameters.Count;
				// The comma goes before every name except the first, so no leading or trailing
				// separator is left in the IN list.
				if (names.Length > 0)
				{
					names.Append(",");
				}
				names.Append(name);
				SqlParameter parameter = new SqlParameter(name, SqlDbType.Int, 4);
				// int.Parse accepts a leading sign, so "-4" becomes -4. "4.5" or "abc" throws
				// FormatException, and "2147483648" throws OverflowException, before any SQL runs.
				parameter.Value = int.Parse(item.Trim());
				parameters.Add(parameter);
			}
			// For input with no numbers, such as ",," or an empty string, this returns an empty
			// string and adds no parameters.
			return names.ToString();
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public LANVATO.Model.T_Deliveryman GetModel(int ID)
		{
			
			// Reads at most one row, using top 1 and a typed ID, and copies each column into a new
			// model. Returns null when no row matches, so callers must check for null before use.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude from T_Deliveryman ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The model is created before reading; if no row comes back, it is discarded and null
			// is returned in its place.
			LANVATO.Model.T_Deliveryman model=new LANVATO.Model.T_Deliveryman();
			// The using block disposes the reader on every exit, including the two returns inside
			// it.
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
		        if(dr.Read())
				{
					object ojb;
					ojb = dr["ID"];
					// Each column is checked for DBNull before copying, so a NULL column leaves
					// that property at whatever the model's constructor set. Direct casts such as
					// (int), (DateTime) and (decimal) unbox, so they succeed only when the
					// column's runtime type is exactly that type; any other type throws
					// InvalidCastException.
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ID=(int)ojb;
					}
					ojb = dr["UserId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.UserId=(int)ojb;
					}
					ojb = dr["AgencyId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AgencyId=(int)ojb;
					}
					ojb = dr["E_mail"];
					if(ojb != null && ojb != DBNull.Value)
					{
						// String columns go through ToString, so they accept any non-null column
						// type.
						model.E_mail=ojb.ToString();
					}
					ojb = dr["DeliverymanName"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.DeliverymanName=ojb.ToString();
					}
					ojb = dr["Address"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Address=ojb.ToString();
					}
					ojb = dr["Longitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Longitude=ojb.ToString();
					}
					ojb = dr["Latitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Latitude=ojb.ToString();
					}
					ojb = dr["Tel"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Tel=ojb.ToString();
					}
					ojb = dr["CardId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.CardId=ojb.ToString();
					}
					ojb = dr["DeliveryTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.DeliveryTime=ojb.ToString();
					}
					ojb = dr["Experience"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Experience=(int)ojb;
					}
					ojb = dr["Tool"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Tool=ojb.ToString();
					}
					ojb = dr["Settlement"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Settlement=(int)ojb;
					}
					ojb = dr["AuditState"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AuditState=(int)ojb;
					}
					ojb = dr["Auditor"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Auditor=(int)ojb;
					}
					ojb = dr["AuditTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AuditTime=(DateTime)ojb;
					}
					ojb = dr["Area"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Area=ojb.ToString();
					}
					ojb = dr["Radius"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Radius=(decimal)ojb;
					}
					ojb = dr["IsOnline"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.IsOnline=(int)ojb;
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
					ojb = dr["MaxLongitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MaxLongitude=ojb.ToString();
					}
					ojb = dr["MaxLatitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MaxLatitude=ojb.ToString();
					}
					ojb = dr["MinLongitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MinLongitude=ojb.ToString();
					}
					ojb = dr["MinLatitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MinLatitude=ojb.ToString();
					}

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
		public List<LANVATO.Model.T_Deliveryman> GetModelList(string strWhere)
		{
			// strWhere is appended after where exactly as written, so it must be a complete SQL
			// condition such as "AuditState=0". A null strWhere throws on Trim, and a blank string
			// returns every row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Deliveryman ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Mapping is done by GetModelListBySql, which reads exactly the column names selected
			// above. Changing this column list means changing that method too.
			return GetModelListBySql(strSql.ToString());
		}

        /// <summary>
        /// 获得数据列表,审核业务员
        /// </summary>
        public DataTable GetAllAudit(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Calls usp_Pager with a FROM expression, a column list, the sort, the filter and the
            // page figures. The returned table holds one page, while the output @totalCount
            // reports how many rows match in all. The left joins keep deliverymen whose Auditor or
            // AgencyId has no match: AgencyName comes back NULL, and ISNULL replaces the missing
            // user name with a fixed placeholder text.
            SqlParameter[] parameters = {
					new SqlParameter("@totalCount", DbType.Int32),
					
					new SqlParameter("@tableName", " T_Deliveryman td LEFT JOIN dbo.T_Users tu on td.Auditor=tu.ID left join T_Agencys ta on td.AgencyId= ta.ID "),
					new SqlParameter("@columnName", " td.ID,td.UserId,td.AgencyId,ta.AgencyName,td.E_mail,td.DeliverymanName,td.Address,td.Longitude,td.Latitude,td.Tel,td.CardId,td.DeliveryTime,td.Experience,td.Tool,td.Settlement,td.AuditState,td.Auditor,td.AuditTime,td.Area,td.Radius,td.IsOnline,td.State,td.Null1,td.Null2,tu.Null3,td.Null4,td.Null5,ISNULL(tu.UserName,'无')name  "),
					new SqlParameter("@orderBy",order),
					new SqlParameter("@where", where),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)
			};

            // Marking this parameter as Output lets the procedure write the total back into it.
            // Its value is read only after the call below.
            parameters[0].Direction = ParameterDirection.Output;

            // The procedure runs through SqlHelper with SqlHelper.CONN rather than through
            // DbHelperSQL, which the non-paged methods use.
            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            // The output value exists only once ExecuteDataTable has returned. Convert.ToInt32
            // gives 0 for a null value, but throws InvalidCastException if the value is DBNull.
            totalCount = Convert.ToInt32(parameters[0].Value);
            return result;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Runs the same query as GetModelList(string) but returns the raw DataSet instead of
            // models, so callers read columns by name from its table. strWhere follows the same
            // rules: a full condition, non-null, and blank for all rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
            strSql.Append(" FROM T_Deliveryman ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        //根据派送范围统计可用配送员数量
        public DataSet GetSumJDS(string strWhere)
        {
            // Counts T_Deliveryman_Orders rows with Employed=1 and State=0 into the column ZJDS.
            // strWhere is joined with " and ", so it must be a bare condition with no leading and
            // or where.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" select COUNT(1) ZJDS
                            from T_Deliveryman_Orders DO
                            where DO.Employed=1 and DO.State=0 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetOrnerList(string strWhere)
        {
            // Returns 18 columns. Longitude, Latitude, State, Null1 to Null5 and the four bounding
            // coordinate columns are not selected, so callers of this method cannot read them from
            // the result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline ");
            strSql.Append(" FROM T_Deliveryman ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 配送中心首页
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetPSOrderList(string strWhere)
        {
            // Lists orders with DO.State 0, each joined to its store through DO.StoreId=B.ID.
            // Because this is an inner comma join, orders whose store row is missing drop out. HS
            // numbers the result rows 1, 2, 3 and so on in DO.ID order, and the numbering is
            // computed after the strWhere filter. The remaining aliases rename columns, and
            // callers read them by those names.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select ROW_NUMBER() over(order by DO.ID) as HS,DO.ID,CONVERT(datetime,DO.OrderTime,120) XDSJ,DO.LinkMan,DO.Tel LXRDH,DO.Address SPDZ,DO.Note PSLY,B.Address DPDZ,B.LinkMan DPLXR,
                            B.Tel DPDH,B.StoreName,B.BtoreLogoUrl
                            from T_Deliveryman_Orders DO,T_Businesses B
                            where DO.State=0 and DO.StoreId=B.ID  ");
            // The extra condition is joined with " and " to the fixed filter, so it must not begin
            // with and or where.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 配送中心评价
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetPJList(int top,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // top is spliced in as an integer literal, so 5 gives select top 5; 0 returns no rows,
            // and a negative value is rejected by SQL Server. XDRQ converts AppraiseTime with
            // style 120, which gives the yyyy-mm-dd hh:mi:ss text form. SUBSTRING from position 0
            // with length 11 yields only the first 10 characters, because position 0 lies before
            // the string, leaving the date part. The left join keeps appraisals that have no
            // matching business, with StoreName NULL.
            strSql.Append(@"select top "+top+@" DA.ID,B.StoreName,SUBSTRING( CONVERT(nvarchar, DA.AppraiseTime,120),0,11) XDRQ, DA.Note PJNR
from T_Deliveryman_Appraises DA left join T_Businesses B
on DA.Appraiser=B.ID where DA.State=0  ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 配送中心订单详细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetPSOrderMX(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Shows order detail with store and T_Orders data through left joins, so an order row
            // appears even if its store or order is missing. XDSJ uses the same
            // first-10-characters date cut as GetPJList. There is no built-in filter here, so
            // strWhere follows where directly, and a blank string returns every order row.
            strSql.Append(@"select DO.ID,tor.OrderId ddbh,B.StoreName,SUBSTRING( CONVERT(nvarchar,DO.OrderTime,120),0,11) XDSJ,B.Address DPDZ,
B.Tel DPDH,DO.LinkMan,DO.Tel LXDH,DO.Address PSDZ,DO.Note PSLY,B.LinkMan DPLXR
from T_Deliveryman_Orders DO left join T_Businesses B on DO.StoreId=B.ID left join 
T_Orders tor on tor.ID=DO.OrderId ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Deliveryman> GetModelList(int Top,string strWhere,string filedOrder)
		{
			// A Top above 0 adds top N, so 10 gives select top 10; a Top of 0 or less reads every
			// matching row. filedOrder is appended after order by in every case, so it must name
			// at least one column or the statement fails to parse.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Deliveryman ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
            // The finished text is mapped to models by GetModelListBySql, in the order the sort
            // produces.
            return GetModelListBySql(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			// Builds the same query as GetModelList(int, string, string) and has the same rules
			// for Top, strWhere and filedOrder, but returns the DataSet unmapped.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Auditor,AuditTime,Area,Radius,IsOnline,State,Null1,Null2,Null3,Null4,Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude ");
			strSql.Append(" FROM T_Deliveryman ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}
        /// <summary>
        /// 根据userId获取实体
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public LANVATO.Model.T_Deliveryman GetModelByUserId(int UserId)
        {

            // Looks rows up by UserId rather than ID and reads only the first row returned. If
            // several rows share that UserId, which row comes first is not fixed, since the query
            // has no order by. Returns null when no row matches. The name @UsersdId only has to
            // match between the SQL text and the array.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, UserId, AgencyId, E_mail, DeliverymanName, Address, Longitude, Latitude, Tel, CardId, DeliveryTime, Experience, Tool, Settlement, AuditState, Auditor, AuditTime, Area, Radius, IsOnline, State, Null1, Null2, Null3, Null4, Null5,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude from T_Deliveryman  ");
            strSql.Append(" where UserId=@UsersdId");
            SqlParameter[] parameters = {
					new SqlParameter("@UsersdId", SqlDbType.Int,4)			};
            parameters[0].Value = UserId;

            LANVATO.Model.T_Deliveryman model = new LANVATO.Model.T_Deliveryman();
            // The column mapping below repeats GetModel's mapping, so a change to the column list
            // must be made in both methods.
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    object ojb;
                    ojb = dr["ID"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.ID = (int)ojb;
                    }
                    ojb = dr["UserId"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.UserId = (int)ojb;
                    }
                    ojb = dr["AgencyId"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.AgencyId = (int)ojb;
                    }
                    ojb = dr["E_mail"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.E_mail = ojb.ToString();
                    }
                    ojb = dr["DeliverymanName"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.DeliverymanName = ojb.ToString();
                    }
                    ojb = dr["Address"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Address = ojb.ToString();
                    }
                    ojb = dr["Longitude"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Longitude = ojb.ToString();
                    }
                    ojb = dr["Latitude"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Latitude = ojb.ToString();
                    }
                    ojb = dr["Tel"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Tel = ojb.ToString();
                    }
                    ojb = dr["CardId"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.CardId = ojb.ToString();
                    }
                    ojb = dr["DeliveryTime"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.DeliveryTime = ojb.ToString();
                    }
                    ojb = dr["Experience"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Experience = (int)ojb;
                    }
                    ojb = dr["Tool"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Tool = ojb.ToString();
                    }
                    ojb = dr["Settlement"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Settlement = (int)ojb;
                    }
                    ojb = dr["AuditState"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.AuditState = (int)ojb;
                    }
                    ojb = dr["Auditor"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Auditor = (int)ojb;
                    }
                    ojb = dr["AuditTime"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.AuditTime = (DateTime)ojb;
                    }
                    ojb = dr["Area"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Area = ojb.ToString();
                    }
                    ojb = dr["Radius"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Radius = (decimal)ojb;
                    }
                    ojb = dr["IsOnline"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.IsOnline = (int)ojb;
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
                    ojb = dr["MaxLongitude"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.MaxLongitude = ojb.ToString();
                    }
                    ojb = dr["MaxLatitude"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.MaxLatitude = ojb.ToString();
                    }
                    ojb = dr["MinLongitude"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.MinLongitude = ojb.ToString();
                    }
                    ojb = dr["MinLatitude"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.MinLatitude = ojb.ToString();
                    }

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
		public List<LANVATO.Model.T_Deliveryman> GetModelListBySql(string  strSql)
		{
			// Runs any SELECT text and maps each row to a fresh model, keeping the order the
			// reader returns. The query must return every one of the 30 column names read below,
			// or the reader's indexer throws IndexOutOfRangeException for the missing name. A
			// query that returns no rows gives an empty list, never null.
			List<LANVATO.Model.T_Deliveryman> list = new List<LANVATO.Model.T_Deliveryman>();
			// The overload without parameters is used, so strSql must already be complete SQL text
			// with no placeholders.
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql))
			{
				while(dr.Read())
				{
					// A new model is created per row; reusing a single instance would make every
					// entry in the list the same object holding the last row's values.
					LANVATO.Model.T_Deliveryman model = new LANVATO.Model.T_Deliveryman();
					object ojb;
					ojb = dr["ID"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ID=(int)ojb;
					}
					ojb = dr["UserId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.UserId=(int)ojb;
					}
					ojb = dr["AgencyId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AgencyId=(int)ojb;
					}
					ojb = dr["E_mail"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.E_mail=ojb.ToString();
					}
					ojb = dr["DeliverymanName"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.DeliverymanName=ojb.ToString();
					}
					ojb = dr["Address"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Address=ojb.ToString();
					}
					ojb = dr["Longitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Longitude=ojb.ToString();
					}
					ojb = dr["Latitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Latitude=ojb.ToString();
					}
					ojb = dr["Tel"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Tel=ojb.ToString();
					}
					ojb = dr["CardId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.CardId=ojb.ToString();
					}
					ojb = dr["DeliveryTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.DeliveryTime=ojb.ToString();
					}
					ojb = dr["Experience"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Experience=(int)ojb;
					}
					ojb = dr["Tool"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Tool=ojb.ToString();
					}
					ojb = dr["Settlement"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Settlement=(int)ojb;
					}
					ojb = dr["AuditState"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AuditState=(int)ojb;
					}
					ojb = dr["Auditor"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Auditor=(int)ojb;
					}
					ojb = dr["AuditTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AuditTime=(DateTime)ojb;
					}
					ojb = dr["Area"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Area=ojb.ToString();
					}
					ojb = dr["Radius"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Radius=(decimal)ojb;
					}
					ojb = dr["IsOnline"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.IsOnline=(int)ojb;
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
					ojb = dr["MaxLongitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MaxLongitude=ojb.ToString();
					}
					ojb = dr["MaxLatitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MaxLatitude=ojb.ToString();
					}
					ojb = dr["MinLongitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MinLongitude=ojb.ToString();
					}
					ojb = dr["MinLatitude"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MinLatitude=ojb.ToString();
					}
					list.Add(model);
				}
			}
			return list;
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// Counts the rows that match strWhere. strWhere follows where as written, and a blank
			// string counts the whole table.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Deliveryman ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// A null scalar maps to 0; otherwise the count is converted to int.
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
		/// 分页
		/// </summary>
		public DataTable GetbyAudit(string order, string where, int pageSize, int pageIndex, out int totalCount)
		{
			// Pages through usp_Pager over deliverymen inner joined to their own user row on
			// UserId, so entries without a matching user are not listed. The auditor's name comes
			// from a correlated subquery on T_users by Auditor. AuditTime is formatted with
			// CONVERT style 20 into the time column. where is passed to the procedure unchanged.
			SqlParameter[] parameters = {
					new SqlParameter("@totalCount", DbType.Int32),
					new SqlParameter("@tableName", " T_Deliveryman td inner join T_Users tu on td.UserId=tu.ID"),
					new SqlParameter("@columnName", "tu.UserName,td.ID,(select UserName from T_users where id=td.Auditor) name,td.UserId,td.AgencyId,td.DeliverymanName,td.E_mail,td.DeliveryTime,td.Address,td.Tel,td.Experience,td.Tool,td.Settlement,td.AuditState,td.Auditor,(SELECT CONVERT(varchar(100), td.AuditTime, 20)) time,td.Radius,tu.Null3  "),
					new SqlParameter("@orderBy",order),
					new SqlParameter("@where", where),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)
			};

			parameters[0].Direction = ParameterDirection.Output;

			DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
			// Must be read after ExecuteDataTable, for the same reason as in GetAllAudit.
			totalCount = Convert.ToInt32(parameters[0].Value);
			return result;
		}

        /// <summary>
        /// 审核业务员
        /// </summary>
        public DataTable GetbyAudit1(string where)
        {
            // Uses the same columns and joins as GetbyAudit, but without paging. A non-empty where
            // is added after "where 1=1", so it must start with and, for example " and
            // td.AuditState=0"; an empty string returns every joined row.
            string sql = "select tu.UserName,td.ID,(select UserName from T_users where id=td.Auditor) name,td.UserId,td.AgencyId,td.DeliverymanName,td.E_mail,td.DeliveryTime,td.Address,td.Tel,td.Experience,td.Tool,td.Settlement,td.AuditState,td.Auditor,(SELECT CONVERT(varchar(100), td.AuditTime, 20)) time,td.Radius,tu.Null3 from T_Deliveryman td inner join T_Users tu on td.UserId=tu.ID ";
			if (where !="")
			{
				 sql = sql+(" where 1=1 ")+ where;
			} 
			// Only the first table of the returned DataSet is handed back.
			DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
		}
		/// <summary>
		/// 通过UserId查询业务员数据
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DataSet selectByTD(int id)
		{
            // id is an int, so concatenation always yields a plain number, such as UserId=42. Rows
            // with State 1 are excluded, and every column is returned.
            string strsql = "select * from T_Deliveryman where State <>1 and UserId=" + id;
			DataSet ds = DbHelperSQL.Query(strsql);
			return ds;
		}

        /// <summary>
        /// 获得审核业务员
        /// </summary>
        public DataTable GetSHY(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Builds a derived table T1 to serve as the pager's FROM clause. It holds each
            // deliveryman with State other than 1, plus SL, the count of that deliveryman's
            // T_Deliveryman_Orders rows with Employed=1 and State=0; those unqualified names
            // resolve to the order table, the innermost scope. The caller's where text is spliced
            // inside T1 right after State<>1, so it must begin with and. @where is passed empty
            // because filtering has already happened there.
            SqlParameter[] parameters = {
					new SqlParameter("@totalCount", DbType.Int32),
					new SqlParameter("@tableName", @" (SELECT 
         (SELECT COUNT(1) FROM  T_Deliveryman_Orders TOs WHERE TOs.DeliverymanId=D.ID AND Employed=1 AND State=0 )SL,ID,UserId,AgencyId,E_mail,DeliverymanName,Address,Longitude,Latitude,Tel,CardId,DeliveryTime,Experience,Tool,Settlement,AuditState,Area,Radius,IsOnline,STATE
          FROM  T_Deliveryman D where State<>1 "+where+") T1 "),
					new SqlParameter("@columnName","*"),
					new SqlParameter("@orderBy",order),
					new SqlParameter("@where", ""),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)
			};

            parameters[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            // Read after execution; it counts the rows of T1, which are already filtered.
            totalCount = Convert.ToInt32(parameters[0].Value);
            return result;
        }
        /// <summary>
        /// 获得分页数据
        /// </summary>
        public DataTable GetPaging(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Inner joins to T_Agencys on AgencyId and then to the agency's user through
            // ta.UserId. Deliverymen with no matching agency, or agencies with no matching user,
            // are left out. AgencyName is returned alongside the deliveryman columns.
            SqlParameter[] parameters = {
					new SqlParameter("@totalCount", DbType.Int32),
					new SqlParameter("@tableName", " T_Deliveryman td inner join T_Agencys ta on td.AgencyId=ta.ID inner join T_Users tu on ta.UserId=tu.ID"),
					new SqlParameter("@columnName","ta.AgencyName,td.ID,(select UserName from T_users where id=td.Auditor) name,td.UserId,td.AgencyId,td.DeliverymanName,td.E_mail,td.DeliveryTime,td.Address,td.Tel,td.Experience,td.Tool,td.Settlement,td.AuditState,td.Auditor,td.AuditTime,td.Radius "),
					new SqlParameter("@orderBy",order),
					new SqlParameter("@where", where),
					new SqlParameter("@pageSize", pageSize),
					new SqlParameter("@pageIndex", pageIndex)
			};

            parameters[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);
            // The total is read from the output parameter once the procedure has run.
            totalCount = Convert.ToInt32(parameters[0].Value);
            return result;
        }

        /// <summary>
        /// 查询state=1的数据
        /// </summary>
        /// <param name="Tid"></param>
        /// <returns></returns>
        public DataTable UpdateXX(int Tid)
        {
            // Only reads: returns the IDs of rows for this UserId whose state is 1, which is the
            // value UpdateList writes. An empty table means no such row exists.
            string sql = "select ID from T_Deliveryman where state = 1 and UserId="+Tid;
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查询state <>1的数据
        /// </summary>
        /// <param name="Tid"></param>
        /// <returns></returns>
        public DataTable UpdateSHY(int Tid)
        {
            // Only reads: returns a one-column table with the ID when that row exists and its
            // state is not 1, and an empty table otherwise. Rows.Count is therefore 0 or 1.
            string sql = "select ID from T_Deliveryman where state <> 1 and ID=" + Tid ;
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询ID是否在派送员表中
        /// </summary>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public DataTable ExistsGetSubClassesID(int ID)
        {
            // Returns the full row as a table when the ID exists and State is not 1, and an empty
            // table otherwise. The 1=1 prefix does not change the result.
            string sql = "select * from T_Deliveryman  where 1=1 and [State] <> 1 and ID=" + ID;
            return DbHelperSQL.Query(sql).Tables[0];
        }
		#endregion  BasicMethod
	}
}
