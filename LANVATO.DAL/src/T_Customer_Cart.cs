/*
 * Reads and writes rows of the T_Customer_Cart table through DbHelperSQL and maps them to and from
 * LANVATO.Model.T_Customer_Cart objects. The basic methods do single-row work by ID with
 * SqlParameter arrays. The list and count methods append caller-supplied where and order-by text,
 * then pass it to DbHelperSQL.Query or to GetModelListBySql, which turns reader rows into models.
 * The extension methods build SQL by concatenation: a cart view joined to store, customer, goods
 * and picture tables, a lookup of the newest matching cart row, a quantity update, and updates
 * that set State to 1 instead of deleting rows. Every comma-separated ID list goes through
 * ToIdList before it reaches an IN clause, and the class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Customer_Cart
	/// </summary>
	public class T_Customer_Cart
	{
		public T_Customer_Cart()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		return DbHelperSQL.GetMaxID("ID", "T_Customer_Cart"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Customer_Cart");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The query yields a count of rows with this ID, and DbHelperSQL.Exists turns that
			// scalar into the boolean result.
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Customer_Cart model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Customer_Cart(");
			strSql.Append("StoreId,CustomerId,GoodsId,Number,CreateTime,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@StoreId,@CustomerId,@GoodsId,@Number,@CreateTime,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// Runs in the same batch as the insert, so the scalar read back is the identity value
			// the insert just generated.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@StoreId", SqlDbType.Int,4),
					new SqlParameter("@CustomerId", SqlDbType.Int,4),
					new SqlParameter("@GoodsId", SqlDbType.Int,4),
					new SqlParameter("@Number", SqlDbType.Money,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			parameters[0].Value = model.StoreId;
			parameters[1].Value = model.CustomerId;
			parameters[2].Value = model.GoodsId;
			parameters[3].Value = model.Number;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Null1;
			parameters[7].Value = model.Null2;
			parameters[8].Value = model.Null3;
			parameters[9].Value = model.Null4;
			parameters[10].Value = model.Null5;

			// A null scalar is reported as 0. Otherwise the identity, which @@IDENTITY returns as
			// a numeric value, is converted to int.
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
		public bool Update(LANVATO.Model.T_Customer_Cart model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Customer_Cart set ");
			strSql.Append("StoreId=@StoreId,");
			strSql.Append("CustomerId=@CustomerId,");
			strSql.Append("GoodsId=@GoodsId,");
			strSql.Append("Number=@Number,");
			strSql.Append("CreateTime=@CreateTime,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			// Every column except ID is overwritten, including CreateTime. A model built from
			// scratch rather than loaded with GetModel replaces stored values with whatever its
			// properties hold.
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@StoreId", SqlDbType.Int,4),
					new SqlParameter("@CustomerId", SqlDbType.Int,4),
					new SqlParameter("@GoodsId", SqlDbType.Int,4),
					new SqlParameter("@Number", SqlDbType.Money,8),
					new SqlParameter("@CreateTime", SqlDbType.DateTime),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.StoreId;
			parameters[1].Value = model.CustomerId;
			parameters[2].Value = model.GoodsId;
			parameters[3].Value = model.Number;
			parameters[4].Value = model.CreateTime;
			parameters[5].Value = model.State;
			parameters[6].Value = model.Null1;
			parameters[7].Value = model.Null2;
			parameters[8].Value = model.Null3;
			parameters[9].Value = model.Null4;
			parameters[10].Value = model.Null5;
			parameters[11].Value = model.ID;

			// Returns true when at least one row had a matching ID. A missing ID gives 0 rows and
			// false.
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
			// Removes the row outright, unlike DeleteCat, which keeps the row and sets State to 1.
			strSql.Append("delete from T_Customer_Cart ");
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
			strSql.Append("delete from T_Customer_Cart ");
			// ToIdList rebuilds the list from parsed integers, so " 4, 9" becomes "4,9". Text that
			// is not an integer throws before any SQL runs.
			strSql.Append(" where ID in ("+ToIdList(IDlist) + ")  ");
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
		public LANVATO.Model.T_Customer_Cart GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,StoreId,CustomerId,GoodsId,Number,CreateTime,State,Null1,Null2,Null3,Null4,Null5 from T_Customer_Cart ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The model is created before the read. Columns that hold DBNull leave the matching
			// property at the model's default value.
			LANVATO.Model.T_Customer_Cart model=new LANVATO.Model.T_Customer_Cart();
			SqlDataReader dr=DbHelperSQL.ExecuteReader(strSql.ToString(),parameters);
			using (dr)
			{
				// Only the first row is mapped. If no row has this ID, the method returns null
				// rather than an empty model.
				if(dr.Read())
				{
					object _obj;
					
				
					_obj= dr["ID"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						// These direct casts assume the column's provider type matches exactly:
						// int for the ID columns and State, decimal for the Money column Number,
						// DateTime for CreateTime.
						model.ID=(int)_obj;
					}
				
					_obj= dr["StoreId"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.StoreId=(int)_obj;
					}
				
					_obj= dr["CustomerId"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.CustomerId=(int)_obj;
					}
				
					_obj= dr["GoodsId"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.GoodsId=(int)_obj;
					}
				
					_obj= dr["Number"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.Number=(decimal)_obj;
					}
				
					_obj= dr["CreateTime"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.CreateTime=(DateTime)_obj;
					}
				
					_obj= dr["State"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.State=(int)_obj;
					}
				
					_obj= dr["Null1"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.Null1=_obj.ToString();
					}
				
					_obj= dr["Null2"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.Null2=_obj.ToString();
					}
				
					_obj= dr["Null3"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.Null3=_obj.ToString();
					}
				
					_obj= dr["Null4"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.Null4=_obj.ToString();
					}
				
					_obj= dr["Null5"];
					if(_obj!=null && _obj!=DBNull.Value)
					{
						model.Null5=_obj.ToString();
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
		public List<LANVATO.Model.T_Customer_Cart> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,StoreId,CustomerId,GoodsId,Number,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_Cart ");
			// Trim is called on strWhere, so it must not be null. An empty or all-blank value
			// leaves the where clause off and selects every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Delegates the mapping to GetModelListBySql, so both list overloads share one
			// row-to-model conversion.
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,StoreId,CustomerId,GoodsId,Number,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_Cart ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Customer_Cart> GetModelList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Zero or a negative Top drops the top clause and returns all matching rows.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,StoreId,CustomerId,GoodsId,Number,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_Cart ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by keyword is always appended, so filedOrder has to be a non-empty sort
			// expression for the statement to be valid SQL.
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,StoreId,CustomerId,GoodsId,Number,CreateTime,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Customer_Cart ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Same query as the list overload above but returned as an untyped DataSet from
			// DbHelperSQL.Query.
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 根据语句获取对象集合
		/// </summary>
		public List<LANVATO.Model.T_Customer_Cart> GetModelListBySql(string strSql)
		{
			// An empty result gives an empty list, never null.
			List<LANVATO.Model.T_Customer_Cart> modelList = new List<LANVATO.Model.T_Customer_Cart>();
			SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString());
			using (dr)
			{
				while (dr.Read())
				{
					LANVATO.Model.T_Customer_Cart model = new LANVATO.Model.T_Customer_Cart();
					object _obj;
					// Reads columns by name, so any statement passed in must select all twelve
					// columns used below. Otherwise the reader lookup fails.
					_obj = dr["ID"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.ID = (int)_obj;
					}
					_obj = dr["StoreId"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.StoreId = (int)_obj;
					}
					_obj = dr["CustomerId"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.CustomerId = (int)_obj;
					}
					_obj = dr["GoodsId"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.GoodsId = (int)_obj;
					}
					_obj = dr["Number"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.Number = (decimal)_obj;
					}
					_obj = dr["CreateTime"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.CreateTime = (DateTime)_obj;
					}
					_obj = dr["State"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.State = (int)_obj;
					}
					_obj = dr["Null1"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.Null1 = _obj.ToString();
					}
					_obj = dr["Null2"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.Null2 = _obj.ToString();
					}
					_obj = dr["Null3"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.Null3 = _obj.ToString();
					}
					_obj = dr["Null4"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.Null4 = _obj.ToString();
					}
					_obj = dr["Null5"];
					if (_obj != null && _obj != DBNull.Value)
					{
						model.Null5 = _obj.ToString();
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
			// Uses the same where-clause rule as the list methods: blank text counts every row in
			// the table.
			strSql.Append("select count(1) FROM T_Customer_Cart ");

			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			object obj = DbHelperSQL.GetSingle(strSql.ToString());
			// A null scalar becomes 0. Otherwise the count is converted to int.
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
		#region  ExtensionMethod
        /// <summary>
        /// 绑定购物车数据
        /// </summary>
        public DataSet selectByCat(int id, string strSb, string Did)
        {
            // Picks the effective unit price: SpecialPrice when IsSpecialPrice is 1, otherwise
            // Perice. Perice1 is the same price as text followed by 元/ and the unit, and Unit is
            // 元/ plus the unit alone.
            string strsql = "select car.ID,goods.Unit uni,bus.StoreName,bus.OnStart,bus.OnEnd,bus.UnderStart,bus.UnderEnd,bus.ID busID,car.GoodsId,stan.Picture,goods.GoodName,goods.Instruction,car.Number,bus.PayWay,\r\n"
                  + "(CASE WHEN goods.IsSpecialPrice=1 THEN goods.SpecialPrice ELSE goods.Perice END)Perice,"
                  + "(CASE WHEN goods.IsSpecialPrice=1 THEN CONVERT(VARCHAR(50),goods.SpecialPrice)+'元/'+goods.Unit ELSE CONVERT(VARCHAR(50),goods.Perice)+'元/'+goods.Unit END)Perice1,"
                  + "('元/'+goods.Unit)Unit "
                  + "from T_Customer_Cart car left join T_Businesses  bus on bus.ID = car.StoreId\r\n"
            + "left join T_Customer cus on cus.ID = car.CustomerId\r\n"
            + "left join T_Business_Goods goods on goods.ID = car.GoodsId\r\n"
            + "left join T_Business_StandardDrawings stan on stan.ID = goods.PictureId\r\n"
                  + "where car.State=0 and cus.UserId =" + id + "";

            // A null strSb passes this check too. The ?? then turns it into "", giving the pattern
            // '%%', which matches every non-null GoodName.
            if (strSb != "")
            {
                // Each single quote is doubled before the text goes inside the literal, so O'Neil
                // becomes O''Neil.
                strsql += "and goods.GoodName like '%" + (strSb ?? "").Replace("'", "''") + "%'";
            }
            if (Did != "")
            {
                // Narrows the view to the given cart IDs after ToIdList has parsed each element as
                // an integer.
                strsql += "and car.ID in (" + ToIdList(Did) + ")";
            }
            // Sorting by StoreId keeps the items of each store next to each other in the result.
            strsql += " order by StoreId";
            DataSet d = DbHelperSQL.Query(strsql);
            return d;
        }

        /// <summary>
        /// 便签购物车删除数据
        /// </summary>
        public bool DeleteCat(int ID)
        {
            // Marks the row rather than removing it. GetModel still returns it, but selectByCat
            // and slcurtTools skip it because they filter on State 0.
            string strsql = "update T_Customer_Cart set State=1 where ID=" + ID + "";
            int rows = DbHelperSQL.ExecuteSql(strsql);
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
        /// Sets State to 1 on every listed cart row. Returns true if at least one ID matched.
        /// </summary>
        public bool DeleteCatlist(string ID)
        {
            string strsql = "update T_Customer_Cart set State=1 where ID in (" + ToIdList(ID) + ")";
            int rows = DbHelperSQL.ExecuteSql(strsql);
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
        /// Runs the same statement as DeleteCatlist, with the same ToIdList parsing and the same
        /// result rule.
        /// </summary>
        public bool DeleteCatPL(string ID)
        {
            string strsql = "update T_Customer_Cart set State=1 where ID in (" + ToIdList(ID) + ")";
            int rows = DbHelperSQL.ExecuteSql(strsql);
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
        /// 获取发送信息
        /// </summary>
        public DataTable selectBysTo()
        {
            // Returns every column of T_Announcement as the first table of the query result.
            string strsql = "select * from T_Announcement";
            DataTable dt = DbHelperSQL.Query(strsql).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询购物车信息
        /// </summary>
        public DataTable slcurtTools(int StoId, int CusId, int GoodsId)
        {
            StringBuilder strSql = new StringBuilder();
            // top(1) together with the CreateTime descending sort returns at most one row: the
            // newest State 0 row for this store, customer and goods combination. The table is
            // empty when none exists.
            strSql.Append("select top(1) ID FROM T_Customer_Cart WHERE ");
            strSql.Append(" StoreId = " + StoId + "");
            strSql.Append(" and CustomerId = " + CusId + "");
            strSql.Append(" and GoodsId = " + GoodsId + "");
            strSql.Append(" and State=0 order by CreateTime desc");

            DataTable dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];

            // The ID column of the returned row fits insertData's ID parameter when an existing
            // cart line's quantity is to be changed.
            return dt;
        }

        /// <summary>
        /// 更新购物车数量
        /// </summary>
        public int insertData(int ID, decimal number)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Customer_Cart set");
            // Formatting with the invariant culture keeps the decimal point as a dot. For example,
            // 2.5 is written as 2.5, not 2,5 as some cultures would write it, which would break
            // the SQL.
            strSql.Append(" Number =" + number.ToString(CultureInfo.InvariantCulture) + "");
            strSql.Append(" where ID =" + ID + "");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString());


            // Returns the affected-row count, 0 when no row has this ID, instead of converting it
            // to a boolean like the other update methods.
            return rows;
        }

        /// <summary>
        /// Normalizes a comma-separated list of integers so that only parsed numbers reach an IN
        /// clause. For example, " 3, 7 ,12" becomes "3,7,12".
        /// </summary>
        private static string ToIdList(string idList)
        {
            // An empty string splits into one empty element, and int.Parse throws on it. A
            // trailing comma has the same effect, and so does any value outside the int range.
            string[] parts = idList.Split(',');
            List<string> ids = new List<string>(parts.Length);
            foreach (string part in parts)
            {
                ids.Add(int.Parse(part.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            // The rejoined list has no spaces and keeps the input's order and duplicates.
            return string.Join(",", ids.ToArray());
        }
		#endregion  ExtensionMethod
	}
}
