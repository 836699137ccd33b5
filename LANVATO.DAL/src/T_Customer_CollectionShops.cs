/*
 * Reads and writes customers' favourite-shop records in T_Customer_CollectionShops through the
 * DbHelperSQL helper, mapping rows to and from LANVATO.Model.T_Customer_CollectionShops. It also
 * lists favourite goods and marks them removed in T_Customer_CollectionGoods. Each method builds
 * its SQL in a StringBuilder, binds most values as SqlParameters, and appends caller-supplied
 * where, order or suffix text verbatim. The State column carries the collection's lifecycle:
 * AddShop inserts State 0, Removestore and Removestorecollection set State 1, ScShop treats any
 * State other than 1 as still collected, and the favourites queries list only State 0. The
 * column-to-property mapping is written out twice, in GetModel and GetModelListBySql, so a schema
 * change must be applied to both; the class holds no fields, so calls need no particular order.
 */
using LANVATO.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Customer_CollectionShops
	/// </summary>
	public class T_Customer_CollectionShops
	{
		public T_Customer_CollectionShops()
		{}
		#region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Delegates to DbHelperSQL.GetMaxID with the ID column and this table's name; the
            // computation itself lives in that helper.
            return DbHelperSQL.GetMaxID("ID", "T_Customer_CollectionShops");
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts rows with the given ID, and DbHelperSQL.Exists turns the result of that count
			// query into the bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Customer_CollectionShops");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 判断收藏
        /// </summary>
        public bool ScShop(int uID, int sID)
        {
            // A shop counts as collected when a row for this customer and business has a State
            // other than 1, because Removestore marks rows with State 1 instead of deleting them;
            // e.g. uID 7 and sID 12 with one row at State 0 gives true, and with only a State 1
            // row gives false.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select COUNT(1) from T_Customer_CollectionShops tcc");
            strSql.Append(" where [State]<>1 and tcc.CustomerId=@uID and BussinessId=@sID ");
            SqlParameter[] parameters = {
					new SqlParameter("@uID", SqlDbType.Int,4),
                    new SqlParameter("@sID", SqlDbType.Int,4)			};
            parameters[0].Value = uID;
            parameters[1].Value = sID;
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Customer_CollectionShops model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Customer_CollectionShops(");
			strSql.Append("BussinessId,CustomerId,CreateTime,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@BussinessId,@CustomerId,@CreateTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// select @@IDENTITY runs in the same batch, so GetSingle returns the new row's
			// identity value; it comes back as a numeric, which Convert.ToInt32 turns into an int
			// such as 57.
			strSql.Append(";select @@IDENTITY");
			// A size of -1 on Null1 and Null2 declares nvarchar(max); Null3 to Null5 are limited
			// to 50 characters.
			SqlParameter[] parameters = {
					new SqlParameter("@BussinessId", SqlDbType.Int,4),
					new SqlParameter("@CustomerId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			// Values are assigned by array index, so adding a column means adding a SqlParameter
			// and its index assignment in step.
			parameters[0].Value = model.BussinessId;
			parameters[1].Value = model.CustomerId;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.State;
			parameters[4].Value = model.Null1;
			parameters[5].Value = model.Null2;
			parameters[6].Value = model.Null3;
			parameters[7].Value = model.Null4;
			parameters[8].Value = model.Null5;

			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null result from GetSingle is reported as 0, so 0 signals that no identity came
			// back.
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
        /// 收藏店铺
        /// </summary>
        /// <param name="Uid">登陆账号</param>
        /// <param name="ShopID">商铺号</param>
        public int AddShop(int Uid, int ShopID)
        {
            // Shortened insert that sets only business, customer, server time via GETDATE() and
            // State 0, the value the favourites queries list; Null1 to Null5 are left out. Note
            // the argument order: Uid binds to CustomerId and ShopID to BussinessId. No duplicate
            // check is made here, so two calls insert two rows; ScShop can be used to test first.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Customer_CollectionShops(");
            strSql.Append("BussinessId,CustomerId,CreateTime,[State])");
            strSql.Append(" values (");
            strSql.Append("@ShopID,@Uid,GETDATE(),0)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ShopID", SqlDbType.Int,4),
					new SqlParameter("@Uid", SqlDbType.Int,4)};
            parameters[0].Value = ShopID;
            parameters[1].Value = Uid;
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
		public bool Update(LANVATO.Model.T_Customer_CollectionShops model)
		{
			// Overwrites every column of the row whose ID equals model.ID, so properties left at
			// their defaults on the model are written too; returns true when at least one row was
			// affected and false when no row has that ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Customer_CollectionShops set ");
			strSql.Append("BussinessId=@BussinessId,");
			strSql.Append("CustomerId=@CustomerId,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@BussinessId", SqlDbType.Int,4),
					new SqlParameter("@CustomerId", SqlDbType.Int,4),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.BussinessId;
			parameters[1].Value = model.CustomerId;
			parameters[2].Value = model.CreateTime;
			parameters[3].Value = model.State;
			parameters[4].Value = model.Null1;
			parameters[5].Value = model.Null2;
			parameters[6].Value = model.Null3;
			parameters[7].Value = model.Null4;
			parameters[8].Value = model.Null5;
			// @ID is last in the array, at index 9; it selects the row and is not itself updated.
			parameters[9].Value = model.ID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}else{
				return false;
			}
		}
        /// <summary>
        /// 删除收藏店铺
        /// </summary>
        public bool Removestore(int ID)
        {

            // Marks the row instead of deleting it: State 1 hides it from ScShop and from the
            // State 0 queries below while keeping it in the table, whereas Delete removes it
            // physically.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Customer_CollectionShops set ");
            strSql.Append("State=1");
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
        /// 删除收藏商品
        /// </summary>
        public bool Removestorecollection(int ID)
        {

            // Same marking, but on T_Customer_CollectionGoods, so ID here is a goods-collection
            // row ID, such as the ID column returned by Commoditycollection.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Customer_CollectionGoods set ");
            strSql.Append("State=1");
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			// Physical delete by ID; returns true only if a row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Customer_CollectionShops ");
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Customer_CollectionShops ");
			// IDlist is spliced in as-is and must be a non-empty comma-separated list of integers,
			// e.g. "3,5,8" gives where ID in (3,5,8); an empty string yields in (), which SQL
			// Server rejects.
			strSql.Append(" where ID in ("+IDlist + ")  ");
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString());
			// True when at least one listed ID was deleted, and IDs that are not found are
			// skipped; e.g. "3,99" with only 3 present still returns true.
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
		public LANVATO.Model.T_Customer_CollectionShops GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the read to one row; when no row matches, model stays null and null is
			// returned.
			strSql.Append("select  top 1 ID,BussinessId,CustomerId,CreateTime,State,Null1,Null2,Null3,Null4,Null5 from T_Customer_CollectionShops ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			LANVATO.Model.T_Customer_CollectionShops model=null;
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				if (dr.Read())
				{
					model=new LANVATO.Model.T_Customer_CollectionShops();
					// Each column is copied only when it is not DBNull, so a NULL leaves the model
					// property at its default; the direct casts need int and datetime columns, and
					// other types throw InvalidCastException.
					object ojb; 
					ojb = dr["ID"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ID=(int)ojb;
					}
					ojb = dr["BussinessId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.BussinessId=(int)ojb;
					}
					ojb = dr["CustomerId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.CustomerId=(int)ojb;
					}
					ojb = dr["CreateTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.CreateTime=(DateTime)ojb;
					}
					ojb = dr["State"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.State=(int)ojb;
					}
					ojb = dr["Null1"];
					if(ojb != null && ojb != DBNull.Value)
					{
						// Text columns go through ToString, so any non-null database type is
						// accepted.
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
					dr.Close();
				}
			}
			return model;
		}
       


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Customer_CollectionShops> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BussinessId,CustomerId,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_CollectionShops ");
			// strWhere must not be null, because Trim is called on it; an empty or whitespace
			// value drops the where clause and returns every row, and any other text is appended
			// verbatim, e.g. "CustomerId=3 and State=0".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Rows are turned into models by GetModelListBySql.
			return GetModelListBySql(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,BussinessId,CustomerId,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_CollectionShops ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Same query as GetModelList, returned as a DataSet instead of models.
			return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetShopsList(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // The left join keeps a collection row whose BussinessId has no business row, with
            // null business columns; the ID column returned is the business ID, not the collection
            // row ID.
            strSql.Append("select bus.ID ID,bus.BtoreLogoUrl,bus.Address,bus.StoreName,bus.MainBusiness from dbo.T_Customer_CollectionShops shops left join ");
            strSql.Append(" dbo.T_Businesses bus on shops.BussinessId=bus.ID ");
            // The user ID is mapped to a customer ID through T_Customer.UserId. The = comparison
            // needs the subquery to return at most one row or SQL Server raises an error, and no
            // row yields an empty result. Rows of every State are returned, including those
            // Removestore set to 1.
            strSql.Append(" where shops.CustomerId=(select ID from dbo.T_Customer cus where cus.UserId=" + id + ")");
            return DbHelperSQL.Query(strSql.ToString());
        }


		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Customer_CollectionShops> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less omits TOP and returns all matching rows.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,BussinessId,CustomerId,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_CollectionShops ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is required, because an empty value leaves a bare order by and the
			// statement fails; e.g. Top 5, strWhere "CustomerId=3" and filedOrder "CreateTime
			// desc" give select top 5 ID,... FROM T_Customer_CollectionShops where CustomerId=3
			// order by CreateTime desc.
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
			strSql.Append(" ID,BussinessId,CustomerId,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_CollectionShops ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			// Same statement as the overload above, returned as a DataSet.
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 通过sql语句获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Customer_CollectionShops> GetModelListBySql(string strSql)
		{
			// The list is created before reading, so a query with no rows returns an empty list,
			// never null.
			List<LANVATO.Model.T_Customer_CollectionShops> modelList = new List<LANVATO.Model.T_Customer_CollectionShops>();
			using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
                // The SQL passed in must return all ten columns under these exact names, because
                // reading a missing name from SqlDataReader throws IndexOutOfRangeException.
                while (dr.Read())
				{
					LANVATO.Model.T_Customer_CollectionShops model=new LANVATO.Model.T_Customer_CollectionShops();
					object ojb; 
					ojb = dr["ID"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.ID=(int)ojb;
					}
					ojb = dr["BussinessId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.BussinessId=(int)ojb;
					}
					ojb = dr["CustomerId"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.CustomerId=(int)ojb;
					}
					ojb = dr["CreateTime"];
					if(ojb != null && ojb != DBNull.Value)
					{
						model.CreateTime=(DateTime)ojb;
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
					modelList.Add(model);
				}
				dr.Close();
			}
			return modelList;
		}
		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Customer_CollectionShops ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Follows the same strWhere rules as GetModelList, and a null result from GetSingle is
			// treated as a count of zero.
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
        /// 收藏店铺
        /// </summary>
        /// <param name="Userid">登陆账号</param>
        public DataTable Customerfavorites(string Userid)
        {
            var sqltext = new StringBuilder();
            // Only State 0 rows are listed, so collections removed through Removestore drop out.
            // The CASE turns PayWay codes into labels: 0 is online payment, 1 is cash on delivery
            // and 2 is both. It has no ELSE branch, so any other code yields NULL.
            sqltext.Append(@"select tu.ID uid,tcc.id tcid,tb.Settlement,(case tb.PayWay when 0 then '在线支付' when 1 then '货到付款' when 2 then '在线支付  货到付款' end)PayWay,tcc.State,tb.StoreName shop,tb.StoreType,tb.ID tbid,tb.[Address] dz,tb.MainBusiness zy,tb.BtoreLogoUrl logo from T_Customer_CollectionShops tcc,T_Businesses tb,T_Users tu where tcc.BussinessId=tb.ID and tcc.CustomerId=tu.ID and tcc.State=0 and tu.ID=@Userid");
            SqlParameter[] parameters = {
					new SqlParameter("@Userid", SqlDbType.NVarChar,50)			};
            parameters[0].Value = Userid;
            DataSet ds = DbHelperSQL.Query(sqltext.ToString(), parameters);
            // Query returns a DataSet, and the rows of this single select are in its first table.
            DataTable dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// 收藏商品
        /// </summary>
        /// <param name="Userid">登陆账号</param>
        /// <param name="sql">条件语句</param>
        public DataTable Commoditycollectionnow(string Userid, string sql)
        {
            var sqltext = new StringBuilder();
            // The sql argument is appended right after tu.ID=@Userid with no separator, so it must
            // start with a space and extend the condition or add ordering, e.g. " and
            // tbg.Perice<100" or " order by tcc.ID desc"; an empty string keeps the base query.
            // These are inner joins, so a good without a matching picture in
            // T_Business_StandardDrawings is left out.
            sqltext.Append(@"select tcc.ID ID,tbg.GoodName Name,tbsd.Picture imgurl,tbg.Instruction sm,tbg.Perice jiage from T_Customer_CollectionGoods tcc,T_Business_Goods tbg,T_Customer tc,T_Users tu,T_Business_StandardDrawings tbsd
where tcc.GoodId=tbg.ID and tcc.CustomerId=tc.ID and tc.UserId=tu.ID and tbg.PictureId=tbsd.ID and tcc.[State]=0 and tu.ID=@Userid" + sql);
            SqlParameter[] parameters = {
					new SqlParameter("@Userid", SqlDbType.NVarChar,50)			};
            parameters[0].Value = Userid;
            DataSet ds = DbHelperSQL.Query(sqltext.ToString(), parameters);
            DataTable dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// 收藏店铺
        /// </summary>
        /// <param name="Userid">登陆账号</param>
        /// <param name="sql">条件语句</param>
        public DataTable Customerfavoritesnow(string Userid, string sql)
        {
            var sqltext = new StringBuilder();
            // Same as Customerfavorites, plus qssj, which joins OnStart and UnderEnd with a
            // hyphen; under SQL Server's default null concatenation, a NULL in either gives a NULL
            // qssj. The sql suffix follows the same rules as in Commoditycollectionnow.
            sqltext.Append(@" select tu.ID uid,tcc.id tcid,tb.Settlement,(case tb.PayWay when 0 then '在线支付' when 1 then '货到付款' when 2 then '在线支付  货到付款' end)PayWay,tcc.State,tb.StoreName shop,tb.StoreType,tb.ID tbid,tb.[Address] dz,tb.MainBusiness zy,tb.BtoreLogoUrl logo,tb.OnStart+'-'+tb.UnderEnd qssj from T_Customer_CollectionShops tcc,T_Businesses tb,T_Users tu where tcc.BussinessId=tb.ID and tcc.CustomerId=tu.ID and tcc.State=0 and tu.ID=@Userid" + sql);
            SqlParameter[] parameters = {
					new SqlParameter("@Userid", SqlDbType.NVarChar,50)			};
            parameters[0].Value = Userid;
            DataSet ds = DbHelperSQL.Query(sqltext.ToString(), parameters);
            DataTable dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// 收藏商品
        /// </summary>
        /// <param name="Userid">登陆账号</param>
        public DataTable Commoditycollection(string Userid)
        {
            var sqltext = new StringBuilder();
            // Also joins the owning business through tb.ID = tbg.BusinessId, so a good without a
            // business row drops out. Unit is prefixed with '元/', e.g. a Unit of kg gives 元/kg,
            // and a NULL Unit gives NULL.
            sqltext.Append(@"select tcc.ID ID,tbg.GoodName Name,tb.Address,tb.MainBusiness,tb.OnStart+'-'+tb.UnderEnd qssj,tbsd.Picture imgurl,tbg.Instruction sm,tb.StoreName,tb.StoreType,tbg.Perice jiage,tb.ID tbid,tbg.ID tbgid,('元/'+tbg.Unit)Unit  from T_Customer_CollectionGoods tcc,T_Business_Goods tbg,T_Customer tc,T_Users tu,T_Business_StandardDrawings tbsd,T_Businesses tb
where tcc.GoodId=tbg.ID and tcc.CustomerId=tc.ID and tc.UserId=tu.ID and tbg.PictureId=tbsd.ID and tb.ID = tbg.BusinessId and tcc.[State]=0 and tu.ID=@Userid");
            SqlParameter[] parameters = {
					new SqlParameter("@Userid", SqlDbType.NVarChar,50)			};
            parameters[0].Value = Userid;
            DataSet ds = DbHelperSQL.Query(sqltext.ToString(), parameters);
            DataTable dt = ds.Tables[0];
            return dt;
        }
		#endregion  BasicMethod
	}
}
