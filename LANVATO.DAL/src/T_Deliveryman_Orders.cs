/*
 * Reads and writes rows of T_Deliveryman_Orders, each tying a deliveryman and store to an order,
 * through DbHelperSQL, and pages joined order data through SqlHelper's stored procedure usp_Pager.
 * Key lookups and writes bind typed SqlParameter values. The list and count queries append the
 * caller's where and order-by text into the SQL. Every reader-based lookup sends its rows through
 * ReadModel, which maps columns by name onto a Model.T_Deliveryman_Orders. The methods share no
 * state, and each call builds and runs its own command.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using LANVATO.Model;
using System.Collections.Generic;
using System.Data.Common;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Deliveryman_Orders
	/// </summary>
	public class T_Deliveryman_Orders
	{
		public T_Deliveryman_Orders()
		{}
		#region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Only the column and table names are passed; how the maximum is found, and what comes
            // back for an empty table, is up to DbHelperSQL.GetMaxID.
            return DbHelperSQL.GetMaxID("ID", "T_Deliveryman_Orders");
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) returns one scalar row even when nothing matches, so DbHelperSQL.Exists
			// gets a number to judge in every case.
			strSql.Append("select count(1) from T_Deliveryman_Orders");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 判断订单是否有外卖送货
        /// </summary>
        public bool ExistsorderID(int OrderId)
        {
            StringBuilder strSql = new StringBuilder();
            // Matches on the order's id and ignores State, so a row counts here even though
            // GetModelByOrderId, which only reads State=0 rows, would return null for it.
            strSql.Append("select count(1) from T_Deliveryman_Orders");
            strSql.Append(" where OrderId=@OrderId");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.Int,4)			};
            parameters[0].Value = OrderId;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 判断订单是否有外卖送货
        /// </summary>
        public bool ExistsorderID2(int OrderId)
        {
            StringBuilder strSql = new StringBuilder();
            // Queries T_Orders rather than the assignment table: the argument is compared with the
            // order's own ID, and only orders with DeliveryStatus=1 count.
            strSql.Append(" select count(1) from T_Orders ");
            strSql.Append(" where DeliveryStatus=1 and ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
            parameters[0].Value = OrderId;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Deliveryman_Orders model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Deliveryman_Orders(");
			// ID is left out because the database generates it, and the order of this column list
			// must match both the values list and the parameter array below.
			strSql.Append("DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@DeliverymanId,@StoreId,@OrderId,@PushState,@LinkMan,@Tel,@OrderTime,@Address,@Note,@Reason,@Employed,@ShowState,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
            // The batch ends by selecting @@IDENTITY, so the single scalar GetSingle returns is
            // the new row's ID, fetched in the same round trip as the insert.
            strSql.Append(";select @@IDENTITY");
			// Sizes follow the column definitions. A size of -1 on NVarChar means nvarchar(max),
			// used for Null1 and Null2.
			SqlParameter[] parameters = {
					new SqlParameter("@DeliverymanId", SqlDbType.Int,4),
					new SqlParameter("@StoreId", SqlDbType.Int,4),
					new SqlParameter("@OrderId", SqlDbType.Int,4),
					new SqlParameter("@PushState", SqlDbType.Int,4),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderTime", SqlDbType.DateTime),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Note", SqlDbType.NVarChar,500),
					new SqlParameter("@Reason", SqlDbType.NVarChar,500),
					new SqlParameter("@Employed", SqlDbType.Int,4),
					new SqlParameter("@ShowState", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			// Indexes follow the declaration order above. For example, index 12 is @State, so
			// adding a column means inserting it at the same position in all three lists.
			parameters[0].Value = model.DeliverymanId;
			parameters[1].Value = model.StoreId;
			parameters[2].Value = model.OrderId;
			parameters[3].Value = model.PushState;
			parameters[4].Value = model.LinkMan;
			parameters[5].Value = model.Tel;
			parameters[6].Value = model.OrderTime;
			parameters[7].Value = model.Address;
			parameters[8].Value = model.Note;
			parameters[9].Value = model.Reason;
			parameters[10].Value = model.Employed;
			parameters[11].Value = model.ShowState;
			parameters[12].Value = model.State;
			parameters[13].Value = model.Null1;
			parameters[14].Value = model.Null2;
			parameters[15].Value = model.Null3;
			parameters[16].Value = model.Null4;
			parameters[17].Value = model.Null5;

			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
            // A null scalar yields 0. Otherwise @@IDENTITY comes back as a numeric, for example
            // decimal 42, which Convert.ToInt32 turns into 42.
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
		public bool Update(LANVATO.Model.T_Deliveryman_Orders model)
		{
			// Overwrites every column of the row with the given ID, so fields left unset on the
			// model are written as their defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Deliveryman_Orders set ");
			strSql.Append("DeliverymanId=@DeliverymanId,");
			strSql.Append("StoreId=@StoreId,");
			strSql.Append("OrderId=@OrderId,");
			strSql.Append("PushState=@PushState,");
			strSql.Append("LinkMan=@LinkMan,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("OrderTime=@OrderTime,");
			strSql.Append("Address=@Address,");
			strSql.Append("Note=@Note,");
			strSql.Append("Reason=@Reason,");
			strSql.Append("Employed=@Employed,");
			strSql.Append("ShowState=@ShowState,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@DeliverymanId", SqlDbType.Int,4),
					new SqlParameter("@StoreId", SqlDbType.Int,4),
					new SqlParameter("@OrderId", SqlDbType.Int,4),
					new SqlParameter("@PushState", SqlDbType.Int,4),
					new SqlParameter("@LinkMan", SqlDbType.NVarChar,50),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderTime", SqlDbType.DateTime),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Note", SqlDbType.NVarChar,500),
					new SqlParameter("@Reason", SqlDbType.NVarChar,500),
					new SqlParameter("@Employed", SqlDbType.Int,4),
					new SqlParameter("@ShowState", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			// @ID is declared last, so the key sits at index 18, after the eighteen data values.
			parameters[0].Value = model.DeliverymanId;
			parameters[1].Value = model.StoreId;
			parameters[2].Value = model.OrderId;
			parameters[3].Value = model.PushState;
			parameters[4].Value = model.LinkMan;
			parameters[5].Value = model.Tel;
			parameters[6].Value = model.OrderTime;
			parameters[7].Value = model.Address;
			parameters[8].Value = model.Note;
			parameters[9].Value = model.Reason;
			parameters[10].Value = model.Employed;
			parameters[11].Value = model.ShowState;
			parameters[12].Value = model.State;
			parameters[13].Value = model.Null1;
			parameters[14].Value = model.Null2;
			parameters[15].Value = model.Null3;
			parameters[16].Value = model.Null4;
			parameters[17].Value = model.Null5;
			parameters[18].Value = model.ID;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Returns false when no row has model.ID, for example when it was already deleted.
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
		/// Reassigns by order id rather than row ID, so every assignment row for that order gets
		/// the new deliveryman and note, and OrderTime is reset to today's date.
		/// </summary>
		public bool Update(string orderID, string ShyID, string note )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Deliveryman_Orders set ");
			strSql.Append("DeliverymanId=@ShyID,");
			strSql.Append("Note=@note,");
			strSql.Append("OrderTime=@OrderTime");
			strSql.Append(" where orderID=@orderID");
			SqlParameter[] parameters = {
					new SqlParameter("@ShyID", SqlDbType.Int,4),
					new SqlParameter("@note", SqlDbType.NVarChar,500),
                    new SqlParameter("@OrderTime", SqlDbType.NVarChar,500),
					new SqlParameter("@orderID", SqlDbType.Int,4)

			};
			// Both ids arrive as strings but are bound to Int parameters. They are converted when
			// the command runs, so a non-numeric string fails at execution, not here.
			parameters[0].Value = ShyID;
			parameters[1].Value = note;
            // DateTime.Now.Date drops the time of day, and the ToString/Convert.ToDateTime round
            // trip goes through the current culture, giving today at 00:00.
            parameters[2].Value = Convert.ToDateTime(DateTime.Now.Date.ToString());
			parameters[3].Value = orderID;
			

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// False means no assignment row existed for that order id, so nothing was reassigned.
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
			
			// Removes one assignment row by its primary key. False is returned when no row had
			// that ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Deliveryman_Orders ");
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
			strSql.Append("delete from T_Deliveryman_Orders ");
			// Each comma-separated piece becomes its own parameter. For example, "3, 7" binds
			// @ID0=3 and @ID1=7 and produces " where ID in (@ID0,@ID1)".
			string[] ids = IDlist.Split(',');
			List<SqlParameter> parameters = new List<SqlParameter>();
			StringBuilder names = new StringBuilder();
			for (int i = 0; i < ids.Length; i++)
			{
				string name = "@ID" + i.ToString();
				SqlParameter parameter = new SqlParameter(name, SqlDbType.Int, 4);
				// int.Parse throws on an empty or non-numeric piece, such as the trailing comma in
				// "3,", before any SQL is sent, so nothing is deleted.
				parameter.Value = int.Parse(ids[i].Trim());
				parameters.Add(parameter);
				// The separator goes only before the second and later names, which keeps the IN
				// list free of a leading comma.
				if (i > 0)
				{
					names.Append(",");
				}
				names.Append(name);
			}
			// True if at least one listed ID was deleted. IDs that do not exist are ignored.
			strSql.Append(" where ID in ("+names.ToString() + ")  ");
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
        /// 获取外卖订单分页
        /// </summary>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="where">条件语句</param>
        /// <param name="order">排序语句</param>
        /// <param name="totalCount">总数</param>
        public DataTable GetList(string order, string where, int pageSize, int pageIndex,out int totalCount)
        {
           
            // usp_Pager receives the join, the column list, the caller's order and where text, and
            // the page values. The ID it returns is the assignment row's tdo.ID, while OrderId is
            // the orders table's own OrderId column.
            SqlParameter[] parameters = { 
                                            new SqlParameter("@totalCount",  DbType.Int32),
                                            new SqlParameter("@tableName",  " T_Deliveryman_Orders tdo inner join T_Orders tos on tdo.OrderId = tos.id inner join T_Customer tc on tc.id = tos.CustomerId"),
										    new SqlParameter("@columnName",   " tdo.ID,tos.OrderId,tos.[Address],tos.Tel,tc.CustomerName,tos.OrderTime "),
										    new SqlParameter("@orderBy",  order),
										    new SqlParameter("@where",  where),
										    new SqlParameter("@pageSize",pageSize),
										    new SqlParameter("@pageIndex", pageIndex)
									    };

            // Marked as output so the procedure can write the total back into this parameter.
            parameters[0].Direction = ParameterDirection.Output;
            var dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parameters);

        

            // Output values are filled in only after the command has run, so the total is read
            // here, after ExecuteDataTable.
            totalCount = Convert.ToInt32(parameters[0].Value);

            return dt;
        }
        /// <summary>
        /// 得到根据订单编号得到一个对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Model.T_Deliveryman_Orders GetModelByOrderId(int ID)
        {
            // Only assignment rows with State=0 match. Without an order by, top 1 picks an
            // unspecified row when several match, and null is returned when none does.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select  top 1 ID,DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5 from T_Deliveryman_Orders ");
            strSql.Append(" where [State]=0 and OrderId=@OrderId");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.Int,4)			};
            parameters[0].Value = ID;

            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    LANVATO.Model.T_Deliveryman_Orders model = ReadModel(dr);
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
		public LANVATO.Model.T_Deliveryman_Orders GetModel(int ID)
		{
			
			// Looks up by primary key, so at most one row matches. null means no such ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5 from T_Deliveryman_Orders ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    LANVATO.Model.T_Deliveryman_Orders model = ReadModel(dr);
                    dr.Close();
                    return model;
                }
                else
                {
                    return null;
                }
            }
		}

		public List<LANVATO.Model.T_Deliveryman_Orders> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Deliveryman_Orders ");
			// An empty or whitespace-only filter reads the whole table. A null strWhere throws on
			// Trim.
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Deliveryman_Orders ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Same columns as GetModelList, returned as an untyped DataSet instead of mapped
			// models.
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Deliveryman_Orders> GetModelList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less removes the limit. Top=5 gives "select  top 5 ID,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Deliveryman_Orders ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended after "order by", so it must name at least one column
			// or the statement will not parse.
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// Builds the same text as GetModelList(Top, strWhere, filedOrder) but returns the raw
			// DataSet.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,DeliverymanId,StoreId,OrderId,PushState,LinkMan,Tel,OrderTime,Address,Note,Reason,Employed,ShowState,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Deliveryman_Orders ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 通过SQL语句查询数据库所有数据
		/// </summary>
		/// <param name="strSql"></param>
		/// <returns></returns>
		public List<Model.T_Deliveryman_Orders> GetModelListBySql(string strSql)
		{
			List<LANVATO.Model.T_Deliveryman_Orders> list = new List<LANVATO.Model.T_Deliveryman_Orders>();
            // Runs the given SQL as it is. Because ReadModel reads by column name, the query must
            // return all nineteen columns, or the reader throws IndexOutOfRangeException on the
            // first missing one.
            using (SqlDataReader dr = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                // An empty result gives an empty list, never null.
                while (dr.Read())
                {
                    list.Add(ReadModel(dr));
                }
                dr.Close();
            }
			return list;
		}

		/// <summary>
		/// 从当前行读取一个对象实体
		/// </summary>
		private static LANVATO.Model.T_Deliveryman_Orders ReadModel(SqlDataReader dr)
		{
			// Columns holding DBNull are skipped and keep the model's default. The unboxing casts
			// require the integer columns to come back as 32-bit int and OrderTime as datetime.
			LANVATO.Model.T_Deliveryman_Orders model = new LANVATO.Model.T_Deliveryman_Orders();
			object ojb;
			ojb = dr["ID"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ID=(int)ojb;
			}
			ojb = dr["DeliverymanId"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.DeliverymanId=(int)ojb;
			}
			ojb = dr["StoreId"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.StoreId=(int)ojb;
			}
			ojb = dr["OrderId"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.OrderId=(int)ojb;
			}
			ojb = dr["PushState"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.PushState=(int)ojb;
			}
			ojb = dr["LinkMan"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.LinkMan=ojb.ToString();
			}
			ojb = dr["Tel"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.Tel=ojb.ToString();
			}
			ojb = dr["OrderTime"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.OrderTime=(DateTime)ojb;
			}
			ojb = dr["Address"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.Address=ojb.ToString();
			}
			ojb = dr["Note"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.Note=ojb.ToString();
			}
			ojb = dr["Reason"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.Reason=ojb.ToString();
			}
			ojb = dr["Employed"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.Employed=(int)ojb;
			}
			ojb = dr["ShowState"];
			if(ojb != null && ojb != DBNull.Value)
			{
				model.ShowState=(int)ojb;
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
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// With a blank filter this counts every row. A null scalar is mapped to 0.
			strSql.Append("select count(1) FROM T_Deliveryman_Orders ");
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
        /// 得到当前判断和当前员工
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int getOldCount(int userid)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts the user's open assignments: rows with Employed=0 and State=0 whose
            // deliveryman has that UserId. For example, userid 12 yields "td.UserId =12".
            strSql.Append(" select COUNT(1) from T_Deliveryman_Orders tder  left join T_Orders ord on ord.ID = tder.OrderId left join T_Deliveryman td on  td.ID = tder.DeliverymanId ");
            // The condition on td.UserId drops rows that found no matching deliveryman, so the
            // left join to T_Deliveryman behaves like an inner join here.
            strSql.Append(" where tder.Employed = 0 and tder.State = 0 and td.UserId =" + userid + "");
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
        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
