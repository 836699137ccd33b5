/*
 * Reads and writes store records in the T_Businesses table, with a few related reads and inserts
 * on appraisals, orders and customers. Each method builds its SQL in a StringBuilder or a literal,
 * binds values through SqlParameter where it uses any, and runs the command through DbHelperSQL or
 * SqlHelper, so no state is kept between calls. GetModel and GetModel1 map a single row field by
 * field into LANVATO.Model.T_Businesses, and the model-list methods pass their finished SELECT to
 * GetModelListBySql for the same mapping. Paged screens call the usp_Pager stored procedure with
 * table, column, filter and order text and read the total back from an output parameter. Arguments
 * named strWhere, where and filedOrder are inserted into the SQL text as they are, so callers must
 * pass valid SQL fragments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using LANVATO.Model;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Businesses
	/// </summary>
    public class T_Businesses
   {
       /// <summary>
       /// The class has no fields. Each call builds its own command text and parameter array, so
       /// one instance can be shared or a new one made per call without any difference in
       /// behaviour.
       /// </summary>
       public T_Businesses()
		{}
		#region  BasicMethod

     

      

        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Delegates to DbHelperSQL.GetMaxID with the ID column and this table name. The value
            // it returns depends entirely on that helper.
            return DbHelperSQL.GetMaxID("ID", "T_Businesses");
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts rows with the given primary key. DbHelperSQL.Exists turns that count into the
			// boolean, so the result depends on how the helper reads the single scalar.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Businesses");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
			parameters[0].Value = ID;

			// The ID is bound as a 4-byte Int parameter, not written into the text, so any int
			// value gives the same query shape.
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 判断是否通过审核
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool YDno(int ID)
        {
            // Counts rows that have both the given ID and AuditState 1. Other queries here, such
            // as GetListTop, also use AuditState 1 as the state a store must have to be listed. A
            // missing ID and an ID with another AuditState give the same result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from T_Businesses ");
            strSql.Append(" where AuditState=1 and ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
            parameters[0].Value = ID;

            // Shares DbHelperSQL.Exists with Exists, so the true or false decision rests on the
            // count the helper reads back.
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 商店还是电铺
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Yxdp(int ID)
        {
            // Same pattern as YDno, but the filter is IsBusiness=0, the value GetListTop and
            // GetShopCount also require. An unknown ID and a row with a nonzero IsBusiness both
            // give the non-matching result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from T_Businesses ");
            strSql.Append(" where IsBusiness=0 and ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)
			};
            parameters[0].Value = ID;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Businesses model)
		{
			// Inserts one row from every model property except ID. ID is left for the database to
			// assign, and the new value is read back in the same batch.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Businesses(");
			// The [File] column name is bracketed in the column list, while its parameter is plain
			// @File. The column list, the VALUES list and the parameter array must stay in the
			// same order.
			strSql.Append("UserId,E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,LinkMan,Address,Longitude,Latitude,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude,ServiceTariffing,Tel,MainBusiness,Settlement,OnStart,OnEnd,UnderStart,UnderEnd,IsBusiness,PayWay,Auditor,AuditState,AuditTime,SettleTime,[File],State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@UserId,@E_mail,@AgencyId,@StoreName,@StoreType,@BtoreLogoUrl,@LinkMan,@Address,@Longitude,@Latitude,@MaxLongitude,@MaxLatitude,@MinLongitude,@MinLatitude,@ServiceTariffing,@Tel,@MainBusiness,@Settlement,@OnStart,@OnEnd,@UnderStart,@UnderEnd,@IsBusiness,@PayWay,@Auditor,@AuditState,@AuditTime,@SettleTime,@File,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// Appending this SELECT makes the batch return the identity value created by the
			// INSERT as a scalar, which GetSingle then reads.
			strSql.Append(";select @@IDENTITY");
			// The array position of each parameter is its identity in the assignments below: index
			// 0 is UserId through index 34 for Null5. A size of 50 or 500 caps what is sent for
			// variable-length strings, and -1 means nvarchar(max) for Null1 and Null2.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@AgencyId", SqlDbType.Int,4),
					new SqlParameter("@StoreName", SqlDbType.NVarChar,50),
                    new SqlParameter("@StoreType", SqlDbType.NVarChar,50),
					new SqlParameter("@BtoreLogoUrl", SqlDbType.NVarChar,500),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceTariffing", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar,500),
					new SqlParameter("@Settlement", SqlDbType.NVarChar,50),
					new SqlParameter("@OnStart", SqlDbType.NVarChar,50),
					new SqlParameter("@OnEnd", SqlDbType.NVarChar,50),
					new SqlParameter("@UnderStart", SqlDbType.NVarChar,50),
					new SqlParameter("@UnderEnd", SqlDbType.NVarChar,50),
					new SqlParameter("@IsBusiness", SqlDbType.Int,4),
					new SqlParameter("@PayWay", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@SettleTime", SqlDbType.NVarChar,500),
					new SqlParameter("@File", SqlDbType.NVarChar,500),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
            // Each index here must match the declaration order above. Adding or removing a column
            // means shifting every later index in both places.
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.E_mail;
            parameters[2].Value = model.AgencyId;
            parameters[3].Value = model.StoreName;
            parameters[4].Value = model.StoreType;
			parameters[5].Value = model.BtoreLogoUrl;
			parameters[6].Value = model.LinkMan;
			parameters[7].Value = model.Address;
			parameters[8].Value = model.Longitude;
			parameters[9].Value = model.Latitude;
            parameters[10].Value = model.MaxLongitude;
            parameters[11].Value = model.MaxLatitude;
            parameters[12].Value = model.MinLongitude;
            parameters[13].Value = model.MinLatitude;
			parameters[14].Value = model.ServiceTariffing;
			parameters[15].Value = model.Tel;
			parameters[16].Value = model.MainBusiness;
			parameters[17].Value = model.Settlement;
			parameters[18].Value = model.OnStart;
			parameters[19].Value = model.OnEnd;
			parameters[20].Value = model.UnderStart;
			parameters[21].Value = model.UnderEnd;
			parameters[22].Value = model.IsBusiness;
			parameters[23].Value = model.PayWay;
			parameters[24].Value = model.Auditor;
			parameters[25].Value = model.AuditState;
			// AuditTime is the only DateTime parameter. The model's value is passed as it is, with
			// no conversion on this side.
			parameters[26].Value = model.AuditTime;
			parameters[27].Value = model.SettleTime;
			parameters[28].Value = model.File;
			parameters[29].Value = model.State;
			parameters[30].Value = model.Null1;
			parameters[31].Value = model.Null2;
			parameters[32].Value = model.Null3;
			parameters[33].Value = model.Null4;
			parameters[34].Value = model.Null5;

			// The scalar comes back as an object. When the helper yields null, the method returns
			// 0, so callers can treat 0 as no new ID.
			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				// Convert.ToInt32 handles the numeric type that the identity SELECT returns, which
				// a direct (int) cast would not.
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(LANVATO.Model.T_Businesses model)
		{
			// Overwrites every column of the row whose ID matches model.ID, including the four
			// hour fields and Null1 to Null5. Any model property left unset is written with the
			// model's default value.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Businesses set ");
			strSql.Append("UserId=@UserId,");
			strSql.Append("E_mail=@E_mail,");
			strSql.Append("AgencyId=@AgencyId,");
            strSql.Append("StoreName=@StoreName,");
            strSql.Append("StoreType=@StoreType,");
			strSql.Append("BtoreLogoUrl=@BtoreLogoUrl,");
			strSql.Append("LinkMan=@LinkMan,");
			strSql.Append("Address=@Address,");
			strSql.Append("Longitude=@Longitude,");
			strSql.Append("Latitude=@Latitude,");
            strSql.Append("MaxLongitude=@MaxLongitude,");
            strSql.Append("MaxLatitude=@MaxLatitude,");
            strSql.Append("MinLongitude=@MinLongitude,");
            strSql.Append("MinLatitude=@MinLatitude,");
			strSql.Append("ServiceTariffing=@ServiceTariffing,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("MainBusiness=@MainBusiness,");
			strSql.Append("Settlement=@Settlement,");
			strSql.Append("OnStart=@OnStart,");
			strSql.Append("OnEnd=@OnEnd,");
			strSql.Append("UnderStart=@UnderStart,");
			strSql.Append("UnderEnd=@UnderEnd,");
			strSql.Append("IsBusiness=@IsBusiness,");
			strSql.Append("PayWay=@PayWay,");
			strSql.Append("Auditor=@Auditor,");
			strSql.Append("AuditState=@AuditState,");
			strSql.Append("AuditTime=@AuditTime,");
			strSql.Append("SettleTime=@SettleTime,");
			strSql.Append("[File]=@File,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			// The WHERE uses the same model instance, so model.ID must hold the target row's key
			// before the call.
			strSql.Append(" where ID=@ID");
			// Same layout as in Add, with @ID appended as index 35. The SET list above relies on
			// parameter names, not positions, but the assignments below rely on positions.
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@AgencyId", SqlDbType.Int,4),
					new SqlParameter("@StoreName", SqlDbType.NVarChar,50),
                    new SqlParameter("@StoreType", SqlDbType.NVarChar,50),
					new SqlParameter("@BtoreLogoUrl", SqlDbType.NVarChar,500),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceTariffing", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar,500),
					new SqlParameter("@Settlement", SqlDbType.NVarChar,50),
					new SqlParameter("@OnStart", SqlDbType.NVarChar,50),
					new SqlParameter("@OnEnd", SqlDbType.NVarChar,50),
					new SqlParameter("@UnderStart", SqlDbType.NVarChar,50),
					new SqlParameter("@UnderEnd", SqlDbType.NVarChar,50),
					new SqlParameter("@IsBusiness", SqlDbType.Int,4),
					new SqlParameter("@PayWay", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@SettleTime", SqlDbType.NVarChar,500),
					new SqlParameter("@File", SqlDbType.NVarChar,500),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.E_mail;
            parameters[2].Value = model.AgencyId;
            parameters[3].Value = model.StoreName;
            parameters[4].Value = model.StoreType;
			parameters[5].Value = model.BtoreLogoUrl;
			parameters[6].Value = model.LinkMan;
			parameters[7].Value = model.Address;
			parameters[8].Value = model.Longitude;
			parameters[9].Value = model.Latitude;
            parameters[10].Value = model.MaxLongitude;
            parameters[11].Value = model.MaxLatitude;
            parameters[12].Value = model.MinLongitude;
            parameters[13].Value = model.MinLatitude;
			parameters[14].Value = model.ServiceTariffing;
			parameters[15].Value = model.Tel;
			parameters[16].Value = model.MainBusiness;
			parameters[17].Value = model.Settlement;
			parameters[18].Value = model.OnStart;
			parameters[19].Value = model.OnEnd;
			parameters[20].Value = model.UnderStart;
			parameters[21].Value = model.UnderEnd;
			parameters[22].Value = model.IsBusiness;
			parameters[23].Value = model.PayWay;
			parameters[24].Value = model.Auditor;
			parameters[25].Value = model.AuditState;
			parameters[26].Value = model.AuditTime;
			parameters[27].Value = model.SettleTime;
			parameters[28].Value = model.File;
			parameters[29].Value = model.State;
			parameters[30].Value = model.Null1;
			parameters[31].Value = model.Null2;
			parameters[32].Value = model.Null3;
			parameters[33].Value = model.Null4;
			parameters[34].Value = model.Null5;
			// Binds the key last, matching the position @ID was given in the array.
			parameters[35].Value = model.ID;

			// ExecuteSql returns the affected row count. The method returns false when no row has
			// that ID, so false does not mean an error was raised.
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
        /// 编辑
        /// </summary>
        public bool Update2(LANVATO.Model.T_Businesses model)
        {
            // Writes the same columns as Update except OnStart, OnEnd, UnderStart and UnderEnd.
            // Those four keep whatever the row already holds, so an edit screen that does not show
            // them cannot blank them out.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Businesses set ");
            strSql.Append("UserId=@UserId,");
            strSql.Append("E_mail=@E_mail,");
            strSql.Append("AgencyId=@AgencyId,");
            strSql.Append("StoreName=@StoreName,");
            strSql.Append("StoreType=@StoreType,");
            strSql.Append("BtoreLogoUrl=@BtoreLogoUrl,");
            strSql.Append("LinkMan=@LinkMan,");
            strSql.Append("Address=@Address,");
            strSql.Append("Longitude=@Longitude,");
            strSql.Append("Latitude=@Latitude,");
            strSql.Append("MaxLongitude=@MaxLongitude,");
            strSql.Append("MaxLatitude=@MaxLatitude,");
            strSql.Append("MinLongitude=@MinLongitude,");
            strSql.Append("MinLatitude=@MinLatitude,");
            strSql.Append("ServiceTariffing=@ServiceTariffing,");
            strSql.Append("Tel=@Tel,");
            strSql.Append("MainBusiness=@MainBusiness,");
            strSql.Append("Settlement=@Settlement,");
            strSql.Append("IsBusiness=@IsBusiness,");
            strSql.Append("PayWay=@PayWay,");
            strSql.Append("Auditor=@Auditor,");
            strSql.Append("AuditState=@AuditState,");
            strSql.Append("AuditTime=@AuditTime,");
            strSql.Append("SettleTime=@SettleTime,");
            strSql.Append("[File]=@File,");
            strSql.Append("State=@State,");
            strSql.Append("Null1=@Null1,");
            strSql.Append("Null2=@Null2,");
            strSql.Append("Null3=@Null3,");
            strSql.Append("Null4=@Null4,");
            strSql.Append("Null5=@Null5");
          
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4),
					new SqlParameter("@E_mail", SqlDbType.NVarChar,50),
					new SqlParameter("@AgencyId", SqlDbType.Int,4),
					new SqlParameter("@StoreName", SqlDbType.NVarChar,50),
                    new SqlParameter("@StoreType", SqlDbType.NVarChar,50),
					new SqlParameter("@BtoreLogoUrl", SqlDbType.NVarChar,500),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Longitude", SqlDbType.NVarChar,50),
					new SqlParameter("@Latitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@ServiceTariffing", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@MainBusiness", SqlDbType.NVarChar,500),
					new SqlParameter("@Settlement", SqlDbType.NVarChar,50),
					new SqlParameter("@IsBusiness", SqlDbType.Int,4),
					new SqlParameter("@PayWay", SqlDbType.Int,4),
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@AuditState", SqlDbType.Int,4),
					new SqlParameter("@AuditTime", SqlDbType.DateTime),
					new SqlParameter("@SettleTime", SqlDbType.NVarChar,500),
					new SqlParameter("@File", SqlDbType.NVarChar,500),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // The indexes here are four lower than in Update from IsBusiness onward: IsBusiness is
            // 18 here against 22 there, and ID is 31 against 35. Code copied between the two
            // methods needs the indexes adjusted.
            parameters[0].Value = model.UserId;
            parameters[1].Value = model.E_mail;
            parameters[2].Value = model.AgencyId;
            parameters[3].Value = model.StoreName;
            parameters[4].Value = model.StoreType;
            parameters[5].Value = model.BtoreLogoUrl;
            parameters[6].Value = model.LinkMan;
            parameters[7].Value = model.Address;
            parameters[8].Value = model.Longitude;
            parameters[9].Value = model.Latitude;
            parameters[10].Value = model.MaxLongitude;
            parameters[11].Value = model.MaxLatitude;
            parameters[12].Value = model.MinLongitude;
            parameters[13].Value = model.MinLatitude;
            parameters[14].Value = model.ServiceTariffing;
            parameters[15].Value = model.Tel;
            parameters[16].Value = model.MainBusiness;
            parameters[17].Value = model.Settlement;
            parameters[18].Value = model.IsBusiness;
            parameters[19].Value = model.PayWay;
            parameters[20].Value = model.Auditor;
            parameters[21].Value = model.AuditState;
            parameters[22].Value = model.AuditTime;
            parameters[23].Value = model.SettleTime;
            parameters[24].Value = model.File;
            parameters[25].Value = model.State;
            parameters[26].Value = model.Null1;
            parameters[27].Value = model.Null2;
            parameters[28].Value = model.Null3;
            parameters[29].Value = model.Null4;
            parameters[30].Value = model.Null5;
            parameters[31].Value = model.ID;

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
        /// 商铺编辑
        /// </summary>
        public bool Update1(LANVATO.Model.T_Businesses model)
        {
            // Touches only the four bounding coordinates (MaxLongitude, MaxLatitude, MinLongitude,
            // MinLatitude) of the row with model.ID. Every other column keeps its value, so a
            // model with only those five properties set is enough.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Businesses set ");
            strSql.Append("MaxLongitude=@MaxLongitude,");
            strSql.Append("MaxLatitude=@MaxLatitude,");
            strSql.Append("MinLongitude=@MinLongitude,");
            strSql.Append("MinLatitude=@MinLatitude");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@MaxLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MaxLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLongitude", SqlDbType.NVarChar,50),
					new SqlParameter("@MinLatitude", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.MaxLongitude;
            parameters[1].Value = model.MaxLatitude;
            parameters[2].Value = model.MinLongitude;
            parameters[3].Value = model.MinLatitude;
            parameters[4].Value = model.ID;
          

            // Returns true only when a row with that ID exists to be updated.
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
        /// 更改管理员
        /// </summary>
        /// <param name="Auditor"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetGk(int Auditor, int id)
        {
            // The current local time is formatted to whole seconds as a string, so any fraction of
            // a second is dropped before the value reaches the DateTime parameter.
            System.DateTime currtime = System.DateTime.Now;
            string Newtime = currtime.ToString("yyyy-MM-dd HH:mm:ss");
            StringBuilder strSql = new StringBuilder();
            // The UPDATE targets T_Customer, not T_Businesses. The id argument is matched against
            // T_Customer.ID, and both Auditor and AuditTime are written there.
            strSql.Append("update T_Customer set ");
            strSql.Append("Auditor=@Auditor, ");
            strSql.Append("AuditTime=@AuditTime ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@Auditor", SqlDbType.Int,4),
                    new SqlParameter("@AuditTime", SqlDbType.DateTime,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = Auditor;
            // A string goes into a SqlDbType.DateTime parameter. The provider converts the
            // yyyy-MM-dd HH:mm:ss text when the command runs.
            parameters[1].Value = Newtime;
            parameters[2].Value = id;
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
        /// 商铺     电铺审核人
        /// </summary>

        public bool UpdateShoporid(int Auditor, int id)
        {
          
                    // Sets only Auditor on the T_Businesses row with the given id. AuditTime is
                    // left as it is, unlike GetGk and UpdateAuditState, which also stamp the time.
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update T_Businesses set ");
                    strSql.Append("Auditor=@Auditor ");
                    strSql.Append(" where ID=@ID");
                    SqlParameter[] parameters = {
					new SqlParameter("@Auditor", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
                    parameters[0].Value = Auditor;
                    parameters[1].Value = id;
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
        /// 商铺是否通过审核
        /// </summary>
        public bool UpdateAuditState(int AuditState, int id,string fuwufeilv)
        {
            // Sets the audit state, stamps AuditTime with the current time to the second, and
            // replaces ServiceTariffing with fuwufeilv, all in one UPDATE on the row with that id.
            System.DateTime currtime = System.DateTime.Now;
            string Newtime = currtime.ToString("yyyy-MM-dd HH:mm:ss");
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Businesses set ");
            strSql.Append("AuditState=@AuditState, ");
            strSql.Append("AuditTime=@AuditTime, ");
            strSql.Append("ServiceTariffing=@fuwufeilv ");
            strSql.Append(" where ID=@ID ");
            // The parameters are declared in a different order from their use in the SET clause.
            // This works because SqlParameter binds by name, but the Value assignments below
            // follow the array order, so @fuwufeilv is index 1 and @AuditTime is index 2.
            SqlParameter[] parameters = {
					new SqlParameter("@AuditState", SqlDbType.Int,4),
                    new SqlParameter("@fuwufeilv", SqlDbType.NVarChar,50),
                    new SqlParameter("@AuditTime", SqlDbType.DateTime,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = AuditState;
            parameters[1].Value = fuwufeilv;
            parameters[2].Value = Newtime;
            parameters[3].Value = id;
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
		/// 商铺删除
		/// </summary>
		public bool Statusdelete(int id)
		{
			
			// Marks the row by setting State to 1 and leaves the record in place. Queries such as
			// GetListTop, GetShopCount and GetListNew1 only count or list rows with State 0, so
			// the row drops out of them.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("update T_Businesses set ");
            strSql.Append(" State='1' ");
            strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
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
			
			// Physically removes the row with that ID. Unlike Statusdelete, the record is gone
			// afterwards, and the result is false if no row matched.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Businesses ");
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
        /// 修改店铺LogoUrl
        /// </summary>
        public bool UpdateLogoUrl(int ID, string url)
        {

            // Replaces only BtoreLogoUrl for the row with that ID. The url is capped at 500
            // characters by the parameter size.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update T_Businesses set BtoreLogoUrl = @url ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@url", SqlDbType.NVarChar,500)			};
            parameters[0].Value = ID;
            // A null url is turned into DBNull.Value, so passing null clears the column to SQL
            // NULL.
            parameters[1].Value = (object)url ?? DBNull.Value;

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
        /// 修改附件URL
        /// </summary>
        public bool UpdateFJUrl(int ID, string url)
        {

            // Same shape as UpdateLogoUrl, but writes the bracketed [File] column. A null url
            // likewise becomes NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update T_Businesses set [File] = @url ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@url", SqlDbType.NVarChar,500)			};
            parameters[0].Value = ID;
            parameters[1].Value = (object)url ?? DBNull.Value;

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
		public bool DeleteList(string IDlist )
		{
			// Deletes the listed IDs, but only those whose AuditState is still 0. Audited rows in
			// the list are kept, and the result is true if at least one row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Businesses ");
			// ToIdList rebuilds the comma list from parsed integers before it is placed inside IN
			// (...). A bad entry throws before any SQL runs, so nothing is deleted.
			strSql.Append(" where ID in ("+ToIdList(IDlist) + ")  and AuditState=0");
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
		/// 审核
		/// </summary>
		public bool UpdateList(string IDlist )
		{
			// Sets State to 1, the same marker Statusdelete uses, on the listed IDs that still
			// have AuditState 0. IDs with any other AuditState are left unchanged.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Businesses set [State]=1 ");
			strSql.Append(" where ID in ("+ToIdList(IDlist) + ")  and AuditState=0");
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
		/// Normalises a comma-separated ID string into canonical integers. Each piece must parse as
		/// an int, or the method throws FormatException or OverflowException. A null IDlist throws
		/// on Split.
		/// </summary>
		private static string ToIdList(string IDlist)
		{
			// Splitting keeps empty entries, so an empty IDlist or a trailing comma produces an
			// empty piece that fails to parse.
			string[] parts = IDlist.Split(',');
			for (int i = 0; i < parts.Length; i++)
			{
				// Trims each piece and re-renders it with the invariant culture. For example, " 3,
				// 07 ,+12" becomes the pieces 3, 7 and 12. NumberStyles.Integer allows a leading
				// sign, so "-4" stays -4.
				parts[i] = int.Parse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			}
			// Joining with bare commas gives, for the example above, "3,7,12", ready to sit
			// between the IN parentheses.
			return string.Join(",", parts);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public LANVATO.Model.T_Businesses GetModel(int ID)
		{
			
			// Loads the row with the given primary key into a new model. It returns null when no
			// row matches, so callers must check for null before using the result.
			StringBuilder strSql=new StringBuilder();
            // The select list must name every column read below. The SqlDataReader string indexer
            // throws IndexOutOfRangeException for a name that is not in the result.
            strSql.Append("select  top 1 ID,UserId,E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,LinkMan,Address,Longitude,Latitude,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude,ServiceTariffing,Tel,MainBusiness,Settlement,OnStart,OnEnd,UnderStart,UnderEnd,IsBusiness,PayWay,Auditor,AuditState,AuditTime,SettleTime,[File],State,Null1,Null2,Null3,Null4,Null5 from T_Businesses ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The using block disposes the reader on every path, including the early return inside
			// the if.
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
				// Only the first row is read. TOP 1 already limits the result, and ID is the
				// filter, so at most one model is built.
				if (dr.Read())
				{
					LANVATO.Model.T_Businesses model = new LANVATO.Model.T_Businesses();
					object ojb;
					ojb = dr["ID"];
					// Each column is copied only when it is not DBNull. A NULL column leaves the
					// model property at whatever the model's constructor set.
					if(ojb != null && ojb != DBNull.Value)
					{
						// Direct unboxing casts like this need the column's runtime type to be
						// exactly int. A bigint or decimal column would throw InvalidCastException
						// here.
						model.ID=(int)ojb;
					}
					ojb = dr["UserId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.UserId=(int)ojb;
					}
					ojb = dr["E_mail"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.E_mail=ojb.ToString();
					}
					ojb = dr["AgencyId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AgencyId=(int)ojb;
					}
					ojb = dr["StoreName"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.StoreName=ojb.ToString();
					}
					ojb = dr["StoreType"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.StoreType=ojb.ToString();
					}
					ojb = dr["BtoreLogoUrl"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.BtoreLogoUrl=ojb.ToString();
					}
					ojb = dr["LinkMan"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.LinkMan=ojb.ToString();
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
					ojb = dr["ServiceTariffing"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ServiceTariffing=ojb.ToString();
					}
					ojb = dr["Tel"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Tel=ojb.ToString();
					}
					ojb = dr["MainBusiness"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.MainBusiness=ojb.ToString();
					}
					ojb = dr["Settlement"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Settlement=ojb.ToString();
					}
					ojb = dr["OnStart"];
					if(ojb != null && ojb != DBNull.Value)
					{
						// The four hour columns use a (string) cast instead of ToString, so they
						// must come back as a string type or the cast throws.
						model.OnStart=(string)ojb;
					}
					ojb = dr["OnEnd"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.OnEnd=(string)ojb;
					}
					ojb = dr["UnderStart"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.UnderStart=(string)ojb;
					}
					ojb = dr["UnderEnd"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.UnderEnd=(string)ojb;
					}
					ojb = dr["IsBusiness"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.IsBusiness=(int)ojb;
					}
					ojb = dr["PayWay"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.PayWay=(int)ojb;
					}
					ojb = dr["Auditor"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.Auditor=(int)ojb;
					}
					ojb = dr["AuditState"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.AuditState=(int)ojb;
					}
					ojb = dr["AuditTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						// AuditTime must be a SQL date-time type. The unboxing cast does no text
						// parsing.
						model.AuditTime=(DateTime)ojb;
					}
					ojb = dr["SettleTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.SettleTime=ojb.ToString();
					}
					// The column is selected as [File]. The brackets only quote the name, so the
					// reader exposes it as File.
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
					// Closing here is redundant with the using block, but it frees the connection
					// before the model is handed back.
					dr.Close();
					return model;
				}
				// Reached when Read finds no row, which is the null result callers must handle.
				return null;
			}
		}
        /// <summary>
        /// 根据UserID得到一个对象实体
        /// </summary>
        public LANVATO.Model.T_Businesses GetModel1(int ID)
        {

            // Same mapping as GetModel, but the filter is UserId. If several stores share one
            // UserId, TOP 1 returns just one of them, and SQL Server fixes no particular one
            // without an ORDER BY.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,UserId,E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,LinkMan,Address,Longitude,Latitude,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude,ServiceTariffing,Tel,MainBusiness,Settlement,OnStart,OnEnd,UnderStart,UnderEnd,IsBusiness,PayWay,Auditor,AuditState,AuditTime,SettleTime,[File],State,Null1,Null2,Null3,Null4,Null5 from T_Businesses ");
            strSql.Append(" where UserId=@UserId");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.Int,4)			};
            // The ID argument holds a user ID here and is bound to @UserId.
            parameters[0].Value = ID;

            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    LANVATO.Model.T_Businesses model = new LANVATO.Model.T_Businesses();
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
                    ojb = dr["E_mail"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.E_mail = ojb.ToString();
                    }
                    ojb = dr["AgencyId"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.AgencyId = (int)ojb;
                    }
                    ojb = dr["StoreName"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.StoreName = ojb.ToString();
                    }
                    ojb = dr["StoreType"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.StoreType = ojb.ToString();
                    }
                    ojb = dr["BtoreLogoUrl"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.BtoreLogoUrl = ojb.ToString();
                    }
                    ojb = dr["LinkMan"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.LinkMan = ojb.ToString();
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
                    ojb = dr["ServiceTariffing"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.ServiceTariffing = ojb.ToString();
                    }
                    ojb = dr["Tel"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Tel = ojb.ToString();
                    }
                    ojb = dr["MainBusiness"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.MainBusiness = ojb.ToString();
                    }
                    ojb = dr["Settlement"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Settlement = ojb.ToString();
                    }
                    ojb = dr["OnStart"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.OnStart = (string)ojb;
                    }
                    ojb = dr["OnEnd"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.OnEnd = (string)ojb;
                    }
                    ojb = dr["UnderStart"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.UnderStart = (string)ojb;
                    }
                    ojb = dr["UnderEnd"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.UnderEnd = (string)ojb;
                    }
                    ojb = dr["IsBusiness"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.IsBusiness = (int)ojb;
                    }
                    ojb = dr["PayWay"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.PayWay = (int)ojb;
                    }
                    ojb = dr["Auditor"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.Auditor = (int)ojb;
                    }
                    ojb = dr["AuditState"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.AuditState = (int)ojb;
                    }
                    ojb = dr["AuditTime"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.AuditTime = (DateTime)ojb;
                    }
                    ojb = dr["SettleTime"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.SettleTime = ojb.ToString();
                    }
                    ojb = dr["File"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.File = ojb.ToString();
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
                    dr.Close();
                    return model;
                }
                // A null result means no store row has this UserId.
                return null;
            }
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Businesses> GetModelList(string strWhere)
		{
			// Returns every row matching strWhere as models. A blank or whitespace-only strWhere
			// means no WHERE clause and so the whole table. A null strWhere throws on Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,UserId,E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,LinkMan,Address,Longitude,Latitude,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude,ServiceTariffing,Tel,MainBusiness,Settlement,OnStart,OnEnd,UnderStart,UnderEnd,IsBusiness,PayWay,Auditor,AuditState,AuditTime,SettleTime,[File],State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Businesses ");
			if(strWhere.Trim()!="")
			{
				// strWhere is inserted after "where" as raw SQL, so it may use any T_Businesses
				// column name but not a table alias.
				strSql.Append(" where "+strWhere);
			}
			// The column list above matches what GetModelListBySql reads by name, which that
			// method requires.
			return GetModelListBySql(strSql.ToString());
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns a DataSet rather than models, because the SELECT mixes in columns from
            // joined tables that the model has no place for.
            StringBuilder strSql = new StringBuilder();
            // The embedded \r\n pairs are only whitespace in the SQL. The aliases taid and tb.ID
            // let callers tell the agency ID from the store ID in the result.
            strSql.Append("select ta.ID taid,tu.UserName,tu.Password,tb.ID,tb.UserId,tb.E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,tb.LinkMan,tb.Address,tb.Longitude,tb.Latitude,\r\ntb.MaxLongitude,tb.MaxLatitude,tb.MinLongitude,tb.MinLatitude,tb.ServiceTariffing,tb.Tel,MainBusiness,Settlement,tb.[File],OnStart,OnEnd,UnderStart,\r\nUnderEnd,IsBusiness,PayWay,tb.Auditor,tb.AuditState,tb.AuditTime,tb.[State],tb.Null1,tb.Null2,tb.Null3,tb.Null4,tb.Null5 ");
            // The left joins keep stores that have no matching agency or user, with NULL in the
            // joined columns. Filters in strWhere should qualify ambiguous columns with tb, ta or
            // tu.
            strSql.Append(" FROM T_Businesses tb left join T_Agencys ta on tb.AgencyId=ta.ID left join T_Users tu on tu.ID=tb.UserId ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 拼车基地获得数据列表  商店
        /// </summary>
        public DataSet GetListNew1(string strWhere)
        {
            // Lists stores whose owning user has PermissionsType 2, with both the store and the
            // user at State 0. Only B.* is selected, so no user columns appear in the result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select B.* from T_Businesses B,T_Users U where 
                            B.UserId=U.ID and U.PermissionsType=2 and B.State=0 and U.State=0");
            if (strWhere.Trim() != "")
            {
                // strWhere is joined with "and", not "where", because the base query already has a
                // WHERE clause. It can refer to both aliases, B and U.
                strSql.Append(" and " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 店铺评价获得数据列表
        /// </summary>
        public DataSet GetDPPJList(int id, string strWhere)
        {
            // Lists appraisals of one store together with the store name and the appraiser's
            // CustomerName. The join matches the appraiser to T_Customer.UserId, not
            // T_Customer.ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select tb.StoreName, tc.CustomerName, ta.ID, ta.BusinessId, ta.Appraiser, ta.AppraiseType, ta.Note, ta.AppraiseTime,ta.[State], ta.Null1, ta.Null2, ta.Null3, ta.Null4, ta.Null5 ");
            // The integer id is concatenated straight into the text. Because tb.ID is filtered in
            // the WHERE, appraisals without a matching store are excluded despite the left join.
            strSql.Append(" from T_Business_Appraises ta left join T_Businesses tb on ta.BusinessId=tb.ID left join T_Customer tc on ta.Appraiser=tc.UserId where tb.ID= " + id);
            if (strWhere.Trim() != "")
            {
                // strWhere is appended with no separator, so the caller must begin it with its own
                // " and ..." or an " order by ...".
                strSql.Append(strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 我的评价——客户
        /// </summary>
        public DataTable GetMyPJList(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Paged appraisal list for the customer view. usp_Pager receives the joined table
            // text, the column list, the order and filter strings, and the page size and index,
            // and reports the total row count through @totalCount.
            SqlParameter[] parameter = new SqlParameter[] 
            {
                new SqlParameter("@totalCount",System.Data.DbType.Int32),
                new SqlParameter("@tableName"," T_Business_Appraises ta left join T_Businesses tb on ta.BusinessId=tb.ID left join T_Customer tc on ta.Appraiser=tc.UserId "),
                new SqlParameter("@columnName"," tb.StoreName, tc.NiceName, ta.ID, ta.BusinessId, ta.Appraiser, ta.AppraiseType, ta.Note, ta.AppraiseTime,ta.[State], ta.Null1, ta.Null2, ta.Null3, ta.Null4, ta.Null5  "),
                new SqlParameter("@orderBy",order),
                new SqlParameter("@where",where),
                new SqlParameter("@pageSize",pageSize),
                new SqlParameter("@pageIndex",pageIndex)
            };
            // Marking index 0 as Output is what lets usp_Pager write the total back. Without it,
            // the value read after the call would be the one sent in.
            parameter[0].Direction = ParameterDirection.Output;//output
            DataTable dt = SqlHelper.ExecuteDataTable(DbHelperSQL.connectionString, CommandType.StoredProcedure, "usp_Pager", parameter);
            // The total is read only after ExecuteDataTable has run, because output parameters are
            // filled when the command completes.
            totalCount = Convert.ToInt32(parameter[0].Value);
            return dt;
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetListTop(string strWhere,string top)
        {
            // Returns up to top listable stores with display columns. top must parse as an int
            // after trimming, or FormatException or OverflowException is thrown before any query
            // runs.
            StringBuilder strSql = new StringBuilder();
            // Derived columns: qssj joins OnStart and UnderEnd with a hyphen, PayWay becomes a
            // label for '0', for '1' and for anything else, and IDTJ is one label when the store
            // has at least one goods row with State 0 and IsSpecialPrice 1, and another label
            // otherwise.
            strSql.Append("select top " + int.Parse(top.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + " B.ID,B.UserId,B.E_mail,B.AgencyId,B.StoreName,B.StoreType,B.BtoreLogoUrl,B.LinkMan,B.[Address],B.Longitude,B.Latitude,B.ServiceTariffing,B.Tel,MainBusiness,B.OnStart+'-'+B.UnderEnd qssj,B.Settlement,B.OnStart,B.OnEnd,B.UnderStart,B.UnderEnd,B.IsBusiness,(case PayWay when '0' then '在线支付' when '1' then '货到付款' else '在线支付 货到付款' end) PayWay,B.Auditor,B.AuditState,B.AuditTime,B.[State],B.Null1,B.Null2,B.Null3,B.Null4,B.Null5 ,case when (select COUNT(1) from T_Business_Goods tbg where B.ID=tbg.BusinessId and tbg.[State]=0 and tbg.IsSpecialPrice=1)>0 then '有' else '无' end IDTJ  ");
            // A store is listed only if State is 0, IsBusiness is 0, AuditState is 1, Latitude and
            // Longitude are non-null, and MaxLatitude and MaxLongitude are both non-null and
            // non-empty.
            strSql.Append(" from T_Businesses B where B.State=0 and B.IsBusiness=0 and B.Latitude is not null and B.Longitude is not null and B.MaxLatitude is not null and B.MaxLongitude is not null and B.MaxLongitude<>'' and B.MaxLatitude<>'' and B.AuditState=1 ");
            if (strWhere.Trim() != "")
            {
                // Extra conditions are ANDed on, and may refer to the B alias.
                strSql.Append(" and " + strWhere);
            }
            // No ORDER BY is added, so which rows TOP keeps is up to SQL Server unless strWhere
            // ends with an order clause.
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 拼车基地 得到地图信息
        /// </summary>
        public DataSet GetBMole(int ID)
        {
            // Returns map data for one store, or for all stores when ID is 0. SettleTime and
            // [File] are not in this column list.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select ID, UserId, E_mail, AgencyId, StoreName, StoreType, BtoreLogoUrl, LinkMan, Address, Longitude, Latitude, MaxLongitude, MaxLatitude, MinLongitude, MinLatitude, ServiceTariffing, Tel, MainBusiness, Settlement, OnStart, OnEnd, UnderStart, UnderEnd, IsBusiness, PayWay, Auditor, AuditState, AuditTime, State, Null1, Null2, Null3, Null4, Null5 ");
            strSql.Append(" from dbo.T_Businesses ");
            if (ID != 0)
            {
                // Any nonzero ID, negative ones included, becomes an equality filter. An unknown
                // ID yields an empty table rather than null.
                strSql.Append(" where ID=" + ID);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        #region  BasicMethod
        /// <summary>
        /// 查询店铺信息列表
        /// </summary>
        /// <param name="order">排序方式</param>
        /// <param name="where">查询条件</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="totalCount">总记录数</param>
        public DataTable GetAllShop(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Paged admin list of stores through usp_Pager. The join takes the auditor's name from
            // T_Users via tb.Auditor and the agency name from T_Agencys, and a subquery takes the
            // owner's UserName as Tname. tbAuditTime is style 120 text cut to its first 16
            // characters, which keeps the year through the minutes. AuditState is turned into a
            // label for '1' and for '0', and any other value gives NULL.
            SqlParameter[] parameter = new SqlParameter[] 
            {
                new SqlParameter("@totalCount",System.Data.DbType.Int32),
                new SqlParameter("@tableName"," T_Businesses tb left join T_Users tu on tb.Auditor=tu.id "+
         " left join T_Agencys ta on tb.AgencyId=ta.ID " ),
                new SqlParameter("@columnName"," tb.ID,tb.Auditor AuditorID,(select UserName from T_Users where ID=tb.UserId) Tname,tu.ID Shid,ta.AgencyName DName,tb.AgencyId,tu.UserName AuditorName,ta.ID Did,tb.UserId,tb.MaxLongitude,tb.MaxLatitude,tb.MinLongitude,tb.MinLatitude, tb.E_mail,StoreName, StoreType, BtoreLogoUrl, tb.LinkMan, tb.[Address], tb.Longitude, tb.Latitude, tb.ServiceTariffing, tb.Tel, MainBusiness, Settlement, OnStart, OnEnd, UnderStart, UnderEnd, IsBusiness, PayWay, tb.[State],(SUBSTRING(CONVERT(varchar(100),tb.AuditTime, 120),0,17)) tbAuditTime, tb.Null1, tb.Null2, tb.Null3, tb.Null4, tb.Null5,"+
                     "(case when tb.AuditState='1' then '已审核' when tb.AuditState='0' then '未审核' end) AuditState "),
                new SqlParameter("@orderBy",order),
                new SqlParameter("@where",where),
                new SqlParameter("@pageSize",pageSize),
                new SqlParameter("@pageIndex",pageIndex)
            };
            // The output direction on @totalCount lets the procedure return the count of all
            // matching rows, not just the rows on this page.
            parameter[0].Direction = ParameterDirection.Output;//output
            DataTable dt = SqlHelper.ExecuteDataTable(DbHelperSQL.connectionString, CommandType.StoredProcedure, "usp_Pager", parameter);
            // Read after execution, as in GetMyPJList. The result is always the full match count,
            // which callers use for page navigation.
            totalCount = Convert.ToInt32(parameter[0].Value);
            return dt;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListB(string strWhere, SqlParameter[] parame)
        {
            // Lists stores with the auditor's user name, newest ID first, and passes parame with
            // the query. strWhere may therefore contain @-placeholders that parame supplies.
            StringBuilder strSql = new StringBuilder();
            // This query labels AuditState '0' and '1' with different texts from the ones
            // GetAllShop uses for the same values. Other values give NULL.
            strSql.Append("select tb.ID,Auditor AuditorID,tu.UserName AuditorName,UserId, E_mail, AgencyId, StoreName, StoreType, BtoreLogoUrl, LinkMan, [Address], Longitude, Latitude, ServiceTariffing, Tel, MainBusiness, Settlement, OnStart, OnEnd, UnderStart, UnderEnd, IsBusiness, PayWay, tb.[State], AuditTime, tb.Null1, tb.Null2, tb.Null3, tb.Null4, tb.Null5,(case when AuditState='0' then '可用' when AuditState='1' then '禁用' end) AuditState ");
            strSql.Append(" from T_Businesses tb left join T_Users tu on tb.Auditor=tu.id ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The ID in the ORDER BY resolves to tb.ID, because T_Users is referenced only as tu
            // and only the store table's ID is selected unqualified.
            strSql.Append(" order by ID desc ");
            return DbHelperSQL.Query(strSql.ToString(), parame);
        }


        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<LANVATO.Model.T_Businesses> GetModelList(int Top, string strWhere, string filedOrder)
        {
			// Like GetModelList(strWhere), but with an optional row limit and a required ordering.
			// The rows are mapped by GetModelListBySql.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
			// Top values of 0 or below add no TOP clause, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,UserId,E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,LinkMan,Address,Longitude,Latitude,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude,ServiceTariffing,Tel,MainBusiness,Settlement,OnStart,OnEnd,UnderStart,UnderEnd,IsBusiness,PayWay,Auditor,AuditState,AuditTime,SettleTime,[File],State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Businesses ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// ORDER BY is always appended, so filedOrder must be a non-empty ordering expression
			// or the SQL will not parse.
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
        }
 

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // DataSet counterpart of the previous method, with the same TOP rule (only values
            // above 0 add a limit) and the same required filedOrder.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,UserId,E_mail,AgencyId,StoreName,StoreType,BtoreLogoUrl,LinkMan,Address,Longitude,Latitude,MaxLongitude,MaxLatitude,MinLongitude,MinLatitude,ServiceTariffing,Tel,MainBusiness,Settlement,OnStart,OnEnd,UnderStart,UnderEnd,IsBusiness,PayWay,Auditor,AuditState,AuditTime,SettleTime,[File],State,Null1,Null2,Null3,Null4,Null5 ");
            strSql.Append(" FROM T_Businesses ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }




		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Businesses> GetModelListBySql(string strSql)
		{
			// Runs any caller-built SELECT and turns each row into a model. The SELECT must expose
			// every column name read below, or the reader's indexer throws at the first missing
			// name.
			List<LANVATO.Model.T_Businesses> list = new List<LANVATO.Model.T_Businesses>();
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
			// One model is created per row, and fields that are NULL in the database keep the
			// model's defaults.
			while (dr.Read())
			{
				LANVATO.Model.T_Businesses model = new LANVATO.Model.T_Businesses();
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
				ojb = dr["E_mail"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.E_mail=ojb.ToString();
				}
				ojb = dr["AgencyId"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.AgencyId=(int)ojb;
				}
				ojb = dr["StoreName"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.StoreName=ojb.ToString();
				}
                ojb = dr["StoreType"];
                    if (ojb != null && ojb != DBNull.Value)
                    {
                        model.StoreType = ojb.ToString();
                    }
				ojb = dr["BtoreLogoUrl"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.BtoreLogoUrl=ojb.ToString();
				}
				ojb = dr["LinkMan"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.LinkMan=ojb.ToString();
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
				ojb = dr["ServiceTariffing"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.ServiceTariffing=ojb.ToString();
				}
				ojb = dr["Tel"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Tel=ojb.ToString();
				}
				ojb = dr["MainBusiness"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.MainBusiness=ojb.ToString();
				}
				ojb = dr["Settlement"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Settlement=ojb.ToString();
				}
				ojb = dr["OnStart"];
				if(ojb != null && ojb != DBNull.Value)
				{
					// As in GetModel, the hour columns are unboxed as string, so a non-string
					// column type throws here rather than being converted.
					model.OnStart=(string)ojb;
				}
				ojb = dr["OnEnd"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.OnEnd=(string)ojb;
				}
				ojb = dr["UnderStart"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.UnderStart=(string)ojb;
				}
				ojb = dr["UnderEnd"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.UnderEnd=(string)ojb;
				}
				ojb = dr["IsBusiness"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.IsBusiness=(int)ojb;
				}
				ojb = dr["PayWay"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.PayWay=(int)ojb;
				}
				ojb = dr["Auditor"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Auditor=(int)ojb;
				}
				ojb = dr["AuditState"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.AuditState=(int)ojb;
				}
				ojb = dr["AuditTime"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.AuditTime=(DateTime)ojb;
				}
				ojb = dr["SettleTime"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.SettleTime=ojb.ToString();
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

				// The models are added in reader order, so any ORDER BY in strSql carries through
				// to the list.
				list.Add(model);
			}
			// The using block would close the reader anyway. After the loop, an empty result
			// simply gives an empty list, never null.
			dr.Close();
			}
			return list;
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// Counts T_Businesses rows matching strWhere, or all rows when it is blank. A null
			// scalar is reported as 0.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Businesses ");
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
        /// 获得商店数量
        /// </summary>
        public int GetShopCount(string strWhere)
        {
            // Counts stores with IsBusiness 0 and State 0. These are the same two flags GetListTop
            // filters on, but the coordinate and AuditState checks are not applied.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from T_Businesses  where IsBusiness=0 and [State]=0 ");
            if (strWhere.Trim() != "")
            {
                // The filter is joined with "and", because the base text already ends in a WHERE
                // clause.
                strSql.Append(" and " + strWhere);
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
        /// 获得推荐商店数量
        /// </summary>
        public int GetShopCounttj(string strWhere)
        {
            // Counts active stores with IsBusiness 0, non-null Latitude and Longitude, and
            // non-null MaxLatitude. Unlike GetListTop, it does not check MaxLongitude, empty
            // strings or AuditState, so the count can exceed what GetListTop would list for the
            // same filter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1)from T_Businesses B where B.State=0 and B.IsBusiness=0 and B.Latitude is not null and B.Longitude is not null and B.MaxLatitude is not null ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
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
        /// 获得推荐商店数量
        /// </summary>
        public int GetShopCounttjq(string strWhere)
        {
            // Runs the same base query and returns the same result as GetShopCounttj for the same
            // strWhere.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1)from T_Businesses B where B.State=0 and B.IsBusiness=0 and B.Latitude is not null and B.Longitude is not null and B.MaxLatitude is not null ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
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
        /// 获得数据库查询分页数据
        /// </summary>
        public int GetRecordCount(string strWhere, SqlParameter[] param)
        {
            // The count runs over T_Businesses joined to agencies, so strWhere can filter on ta
            // columns and use @-placeholders that param supplies. The left join keeps stores that
            // have no agency.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) FROM T_Businesses tb left join T_Agencys ta on tb.AgencyId=ta.ID ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Parameters are passed with the count query, unlike GetRecordCount(strWhere), which
            // sends none.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), param);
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
       /// 查询店铺类型
       /// </summary>
        public DataTable selectBusToID(string id)
        {
           // Returns only the StoreType column for one store, as a one-column DataTable that is
           // empty when nothing matches.
           string sql="select StoreType from T_Businesses where ID =@ID";
            // The string id is bound without a declared type. A null id becomes DBNull, and ID =
            // NULL matches no row under default ANSI null handling, so the table comes back empty.
            SqlParameter[] parameters = { new SqlParameter("@ID", (object)id ?? DBNull.Value) };
            // Tables[0] is taken directly, which relies on Query always returning at least one
            // table.
            DataTable dt = DbHelperSQL.Query(sql, parameters).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查询店铺信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable selectDPPJ(int ID)
        {
            // Finds the store that owns a given order and returns it with the order ID as ddid and
            // the store ID as dpid. Filtering on tor.ID drops stores with no such order, so the
            // left join acts like an inner join here.
            string sql = @"select top 1 tor.ID ddid,tb.ID dpid, UserId, E_mail, AgencyId, StoreName, StoreType, BtoreLogoUrl, LinkMan, tb.Address, Longitude, Latitude, MaxLongitude, MaxLatitude, MinLongitude, MinLatitude, ServiceTariffing, tb.Tel, MainBusiness, Settlement, OnStart, OnEnd, UnderStart, UnderEnd, IsBusiness, tb.PayWay, Auditor, AuditState, AuditTime, tb.State, tb.Null1, tb.Null2, tb.Null3, tb.Null4, tb.Null5 "
                +" from T_Businesses tb left join T_Orders tor on tb.ID=tor.BusinessId where tor.ID="+ID;
            // The result has at most one row because of TOP 1. An unknown order ID gives an empty
            // table.
            DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 查询用户信息
        /// </summary>
        /// <param name="id">用户ID</param>
        /// <returns></returns>
        public DataTable selcooke(int id)
        {
            // Loads the customer rows whose UserId equals id. The integer is concatenated into the
            // text, which cannot alter the query's shape because it is an int.
            string sql = "select ID, UserId, E_mail, CustomerName, NiceName, Sex, Tel, CreateTime, AuditState, Auditor, AuditTime, State, Null1, Null2, Null3, Null4, Null5 from T_Customer where UserId= "+id;
            // This call uses SqlHelper.CONN with an empty parameter array, rather than
            // DbHelperSQL.connectionString as most other methods do.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql, new SqlParameter[0]);
            return dt;

        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddDPPJ(LANVATO.Model.T_Business_Appraises model)
        {
            // Inserts one store appraisal into T_Business_Appraises and returns the new identity,
            // or 0 when no scalar comes back. The parameter order is BusinessId at index 0 through
            // Null5 at index 10.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Business_Appraises(");
            strSql.Append("BusinessId,Appraiser,AppraiseType,Note,AppraiseTime,State,Null1,Null2,Null3,Null4,Null5)");
            strSql.Append(" values (");
            strSql.Append("@BusinessId,@Appraiser,@AppraiseType,@Note,@AppraiseTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            strSql.Append(";select @@IDENTITY");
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

            // Same identity read as in Add. Convert.ToInt32 accepts the numeric type of
            // @@IDENTITY.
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
        /// 订单详情商家管理
        /// </summary>
        public DataTable GetbyOrders(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Paged order list for the store's management view. money sums the order's item
            // amounts, with 0 when there are no items, and OrderTime is style-20 text. zffs, zfzt,
            // DeliveryStatus and Cancellation are labels for the listed code values and NULL for
            // others, while Employed reads the active (state 0) delivery assignment: '0' and '2'
            // get labels, and anything else, including no assignment, gets the fallback label.
            SqlParameter[] parameter = new SqlParameter[] 
            {
                new SqlParameter("@totalCount",System.Data.DbType.Int32),
                new SqlParameter("@tableName"," T_Orders t LEFT JOIN T_Customer tc ON t.CustomerId=tc.ID"),

                new SqlParameter("@columnName"," t.id,t.OrderId,t.Receiver,ISNULL((SELECT SUM(tio.Money) FROM dbo.T_Order_Item tio WHERE tio.OrderId=t.ID GROUP BY tio.OrderId),0)money,(SELECT CONVERT(varchar(100), t.OrderTime, 20)) OrderTime,t.Note,(CASE WHEN t.PayWay ='0' THEN '在线支付' WHEN t.PayWay ='1' THEN '货到付款' ELSE '在线支付,货到付款' END ) zffs,\r\n" +
 " (CASE WHEN t.PayState ='0' THEN '未支付' WHEN t.PayState ='1' THEN '已支付' END ) zfzt,(CASE WHEN t.DeliveryStatus ='0' THEN '未配送' WHEN t.DeliveryStatus ='2' THEN '等待配送' END ) DeliveryStatus,(CASE WHEN t.Cancellation ='0' THEN '正常' WHEN t.Cancellation ='1' THEN '已取消' END ) Cancellation, (CASE WHEN (select tdo.Employed from T_Deliveryman_Orders tdo where tdo.OrderId=t.ID and state=0) ='0' THEN '未接' WHEN (select tdo.Employed from T_Deliveryman_Orders tdo where tdo.OrderId=t.ID and state=0) ='2' THEN '已拒绝' else '未雇佣' END ) Employed"),
                new SqlParameter("@orderBy",order),
                new SqlParameter("@where",where),
                new SqlParameter("@pageSize",pageSize),
                new SqlParameter("@pageIndex",pageIndex)
            };
            parameter[0].Direction = ParameterDirection.Output;//output
            // Uses SqlHelper.CONN here, while GetMyPJList and GetAllShop pass
            // DbHelperSQL.connectionString to the same procedure.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameter);
            // The total is read from the output parameter after the procedure has finished, as in
            // the other paged methods.
            totalCount = Convert.ToInt32(parameter[0].Value);
            return dt;
        }

        /// <summary>
        /// 根据查询条件查询订单
        /// </summary>
        public int GertOrderCount(string strWhere)
        {
            // Counts orders in T_Orders under the alias tod. The result is 0 if the helper gives
            // back no scalar.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1)from T_Orders tod ");
            if (strWhere.Trim() != "")
            {
                // strWhere is appended with no separator and no WHERE keyword, so the caller must
                // pass the whole clause, such as " where tod.BusinessId=5".
                strSql.Append(strWhere);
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
		#endregion  BasicMethod
	}
}
