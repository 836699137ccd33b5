/*
 * Reads and writes order rows in the T_Orders table on SQL Server and builds the order, settlement
 * and delivery reports that join it with customers, businesses, items and deliverymen. Each method
 * builds its SQL text, runs it through DbHelperSQL or SqlHelper, and returns a bool, a count, a
 * model, a model list, a DataSet or a DataTable. Single values are bound as SqlParameter,
 * comma-separated id lists are expanded by InList into numbered parameters, and the filter and
 * sort fragments that callers pass in are spliced into the SQL text as given. Paged lists all call
 * the usp_Pager stored procedure and read the total count from its output parameter. The class
 * keeps no fields, so each call builds and runs its own statement.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
namespace LANVATO.DAL
{
	/// <summary>
	/// 数据访问类:T_Orders
	/// </summary>
	public class T_Orders
	{
        /// <summary>
        /// 获取订单的最大Id
        /// </summary>
        public int GetMaxId()
        {
            // Delegates to the shared helper, passing the ID column and the T_Orders table name;
            // how the maximum is found and what an empty table yields are decided inside
            // DbHelperSQL.GetMaxID.
            return DbHelperSQL.GetMaxID("ID", "T_Orders");
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) returns a single number, which DbHelperSQL.Exists turns into the bool
			// result; the ID is bound as an Int parameter.
			strSql.Append("select count(1) from T_Orders");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 根据id得到订单号
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public int GetOrderID(int ID)
		{
			StringBuilder strSql=new StringBuilder();
			// Reads T_Deliveryman_Orders, not T_Orders: ID here is the key of that assignment
			// table, and its OrderId column holds the T_Orders primary key (other queries in this
			// class join tdo.OrderId=tod.ID), not the order-number string.
			strSql.Append("select OrderId from T_Deliveryman_Orders ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// If the helper returns null for a missing row, Convert.ToInt32 turns it into 0, so
			// callers cannot tell a missing row from a stored 0.
			return Convert.ToInt32(DbHelperSQL.GetSingle(strSql.ToString(),parameters));
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Orders model)
		{
			StringBuilder strSql=new StringBuilder();
			// ID is not in the column list; the key the table generates is what the trailing
			// @@IDENTITY select reads back. The yh column is not written here, although Update and
			// GetModel handle it.
			strSql.Append("insert into T_Orders(");
			strSql.Append("OrderId,CustomerId,Receiver,Address,Tel,BusinessId,DeliveryStatus,OrderTime,PayWay,PayState,IsHandle,ShowState,PushState,Note,DeliveryTime,QDState,State,Null1,Null2,Null3,Null4,Null5,Cancellation)");
			strSql.Append(" values (");
			strSql.Append("@OrderId,@CustomerId,@Receiver,@Address,@Tel,@BusinessId,@DeliveryStatus,@OrderTime,@PayWay,@PayState,@IsHandle,@ShowState,@PushState,@Note,@DeliveryTime,@QDState,@State,@Null1,@Null2,@Null3,@Null4,@Null5,@Cancellation)");
			// The second statement makes the batch return the identity value created by this
			// insert, so GetSingle receives the new ID rather than a row count.
			strSql.Append(";select @@IDENTITY");
			// Each position in this array must match the assignment below with the same index,
			// from parameters[0] (@OrderId) to parameters[22] (@Cancellation). SQL Server binds
			// them to the text by name. Size -1 makes Null1 and Null2 nvarchar(max).
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.Int,4),
					new SqlParameter("@Receiver", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@DeliveryStatus", SqlDbType.Int,4),
					new SqlParameter("@OrderTime", SqlDbType.DateTime),
					new SqlParameter("@PayWay", SqlDbType.Int,4),
					new SqlParameter("@PayState", SqlDbType.Int,4),
					new SqlParameter("@IsHandle", SqlDbType.Int,4),
					new SqlParameter("@ShowState", SqlDbType.Int,4),
					new SqlParameter("@PushState", SqlDbType.Int,4),
					new SqlParameter("@Note", SqlDbType.NVarChar,500),
					new SqlParameter("@DeliveryTime", SqlDbType.DateTime),
					new SqlParameter("@QDState", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@Cancellation", SqlDbType.Int,4)};
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.CustomerId;
			parameters[2].Value = model.Receiver;
			parameters[3].Value = model.Address;
			parameters[4].Value = model.Tel;
			parameters[5].Value = model.BusinessId;
			parameters[6].Value = model.DeliveryStatus;
			parameters[7].Value = model.OrderTime;
			parameters[8].Value = model.PayWay;
			parameters[9].Value = model.PayState;
			parameters[10].Value = model.IsHandle;
			parameters[11].Value = model.ShowState;
			parameters[12].Value = model.PushState;
			parameters[13].Value = model.Note;
			parameters[14].Value = model.DeliveryTime;
			parameters[15].Value = model.QDState;
			parameters[16].Value = model.State;
			parameters[17].Value = model.Null1;
			parameters[18].Value = model.Null2;
			parameters[19].Value = model.Null3;
			parameters[20].Value = model.Null4;
			parameters[21].Value = model.Null5;
			parameters[22].Value = model.Cancellation;
            
            // @@IDENTITY comes back as a decimal, which Convert.ToInt32 narrows to the int ID; a
            // null result gives 0.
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
		public bool Update(LANVATO.Model.T_Orders model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except ID is overwritten from the model, so a model that was only
			// partly filled writes its default values over the stored ones; loading it with
			// GetModel first keeps the other columns.
			strSql.Append("update T_Orders set ");
			strSql.Append("OrderId=@OrderId,");
			strSql.Append("CustomerId=@CustomerId,");
			strSql.Append("Receiver=@Receiver,");
			strSql.Append("Address=@Address,");
			strSql.Append("Tel=@Tel,");
			strSql.Append("BusinessId=@BusinessId,");
			strSql.Append("DeliveryStatus=@DeliveryStatus,");
			strSql.Append("OrderTime=@OrderTime,");
			strSql.Append("PayWay=@PayWay,");
			strSql.Append("PayState=@PayState,");
			strSql.Append("IsHandle=@IsHandle,");
			strSql.Append("ShowState=@ShowState,");
			strSql.Append("PushState=@PushState,");
			// DeliveryTime comes before Note here but after it in the parameter array; binding is
			// by name, so only the array index used in each assignment below has to be right.
			strSql.Append("DeliveryTime=@DeliveryTime,");
			strSql.Append("Note=@Note,");
			strSql.Append("QDState=@QDState,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5,");
            strSql.Append("yh=@yh,");
            strSql.Append("Cancellation=@Cancellation");
			strSql.Append(" where ID=@ID");
			// 25 parameters: the 23 from Add, plus @yh at index 22 and @ID last at index 24, which
			// moves @Cancellation from index 22 in Add to index 23 here.
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerId", SqlDbType.Int,4),
					new SqlParameter("@Receiver", SqlDbType.NVarChar,50),
					new SqlParameter("@Address", SqlDbType.NVarChar,500),
					new SqlParameter("@Tel", SqlDbType.NVarChar,50),
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@DeliveryStatus", SqlDbType.Int,4),
					new SqlParameter("@OrderTime", SqlDbType.DateTime),
					new SqlParameter("@PayWay", SqlDbType.Int,4),
					new SqlParameter("@PayState", SqlDbType.Int,4),
					new SqlParameter("@IsHandle", SqlDbType.Int,4),
					new SqlParameter("@ShowState", SqlDbType.Int,4),
					new SqlParameter("@PushState", SqlDbType.Int,4),
					new SqlParameter("@Note", SqlDbType.NVarChar,500),
					new SqlParameter("@DeliveryTime", SqlDbType.DateTime),
					new SqlParameter("@QDState", SqlDbType.NVarChar,50),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
                    new SqlParameter("@yh", SqlDbType.NVarChar,50),
					new SqlParameter("@Cancellation", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.CustomerId;
			parameters[2].Value = model.Receiver;
			parameters[3].Value = model.Address;
			parameters[4].Value = model.Tel;
			parameters[5].Value = model.BusinessId;
			parameters[6].Value = model.DeliveryStatus;
			parameters[7].Value = model.OrderTime;
			parameters[8].Value = model.PayWay;
			parameters[9].Value = model.PayState;
			parameters[10].Value = model.IsHandle;
			parameters[11].Value = model.ShowState;
			parameters[12].Value = model.PushState;
			parameters[13].Value = model.Note;
			parameters[14].Value = model.DeliveryTime;
			parameters[15].Value = model.QDState;
			parameters[16].Value = model.State;
			parameters[17].Value = model.Null1;
			parameters[18].Value = model.Null2;
			parameters[19].Value = model.Null3;
			parameters[20].Value = model.Null4;
			parameters[21].Value = model.Null5;
            parameters[22].Value = model.yh;
			parameters[23].Value = model.Cancellation;
			parameters[24].Value = model.ID;

			// True when at least one row matched the ID; an unknown ID gives 0 affected rows and
			// so false.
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
        /// 管理员订单取消
        /// </summary>
        public bool UpdateCancel(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Orders set ");
            // Only Cancellation changes, always to 1. Calling this again on a cancelled order
            // still reports true, because SQL Server counts the matched row as affected.
            strSql.Append("Cancellation=@Cancellation ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@Cancellation", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = 1;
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
        /// 根据订单id的修改状态
        /// </summary>
        public bool UpdateDeliveryStatus(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Orders set ");
            strSql.Append("DeliveryStatus=@DeliveryStatus ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@DeliveryStatus", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            // The status goes as the text "2" in an NVarChar parameter and SQL Server converts it
            // when storing. The id string is bound to an Int parameter, so it has to hold numeric
            // text or the command fails when it runs.
            parameters[0].Value = "2";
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
        /// 更新一条数据
        /// </summary>
        public bool Update1(LANVATO.Model.T_Orders model)
        {
            // Writes only DeliveryStatus from the model, keyed by model.ID; all other model fields
            // are ignored, unlike in Update.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Orders set ");
            strSql.Append(" DeliveryStatus=@DeliveryStatus ");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@DeliveryStatus", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = model.DeliveryStatus;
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
        /// <summary>
        /// 接单更新状态及信息
        /// </summary>
        /// <param name="Did"></param>
        /// <param name="DeliveryStatus"></param>
        /// <param name="Null3"></param>
        /// <param name="IsHandle"></param>
        /// <returns></returns>
        public bool Appjd(int Did,string DeliveryStatus, string Null3, string IsHandle)
        {
            // Changes three columns in one statement: DeliveryStatus, Null3 and IsHandle take the
            // caller's strings as given, and Did selects the row by ID. The NVarChar values are
            // converted by SQL Server where the columns are numeric.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Orders set ");
            strSql.Append(" DeliveryStatus=@DeliveryStatus, ");
            strSql.Append(" Null3=@Null3, ");
            strSql.Append(" IsHandle=@IsHandle ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@DeliveryStatus",SqlDbType.NVarChar,50),
                    new SqlParameter("@Null3",SqlDbType.NVarChar,50),
                    new SqlParameter("@IsHandle",SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)
            };
            parameters[0].Value = DeliveryStatus;
            parameters[1].Value = Null3;
            parameters[2].Value = IsHandle;
            parameters[3].Value = Did;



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
			// A physical delete; deleteOrd and DeleteDD only mark rows. Rows in other tables, such
			// as T_Order_Item entries, are not touched by this statement.
			strSql.Append("delete from T_Orders ");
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
			strSql.Append("delete from T_Orders ");
			List<SqlParameter> parameters = new List<SqlParameter>();
			// InList adds one parameter per non-empty comma-separated entry and returns their
			// names, e.g. "4,9" gives "@p0,@p1". With no non-empty entry the clause becomes "in
			// ()", which SQL Server rejects, so at least one id is expected.
			strSql.Append(" where ID in ("+InList(IDlist, parameters) + ")  ");
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray());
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
		public LANVATO.Model.T_Orders GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
            // Unlike the list queries, this column list includes yh, which the reader code below
            // reads; without it in the select, dataReader["yh"] would throw
            // IndexOutOfRangeException.
            strSql.Append("select  top 1 ID,OrderId,CustomerId,Receiver,Address,Tel,BusinessId,DeliveryStatus,OrderTime,PayWay,PayState,IsHandle,ShowState,PushState,Note,DeliveryTime,QDState,State,Null1,Null2,Null3,Null4,Null5,Cancellation,yh from T_Orders ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			using (SqlDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
				// Only the first row is read, and with top 1 on the ID at most one exists; no row
				// makes the method return null.
				if (dataReader.Read())
				{
					LANVATO.Model.T_Orders model = new LANVATO.Model.T_Orders();
					object obj;
					obj = dataReader["ID"];
					// Each column is copied only when it is not DBNull, so NULL columns leave the
					// model's default value. Casts such as (int)obj unbox and need the column's
					// exact CLR type, so an int column changed to bigint or decimal would throw
					// InvalidCastException.
					if (obj != null && obj != DBNull.Value)
					{
						model.ID = (int)obj;
					}
					obj = dataReader["OrderId"];
					if (obj != null && obj != DBNull.Value)
					{
						model.OrderId = obj.ToString();
					}
					obj = dataReader["CustomerId"];
					if (obj != null && obj != DBNull.Value)
					{
						model.CustomerId = (int)obj;
					}
					obj = dataReader["Receiver"];
					if (obj != null && obj != DBNull.Value)
					{
						model.Receiver = obj.ToString();
					}
					obj = dataReader["Address"];
					if (obj != null && obj != DBNull.Value)
					{
						model.Address = obj.ToString();
					}
					obj = dataReader["Tel"];
					if (obj != null && obj != DBNull.Value)
					{
						model.Tel = obj.ToString();
					}
					obj = dataReader["BusinessId"];
					if (obj != null && obj != DBNull.Value)
					{
						model.BusinessId = (int)obj;
					}
					obj = dataReader["DeliveryStatus"];
					if (obj != null && obj != DBNull.Value)
					{
						model.DeliveryStatus = (int)obj;
					}
					obj = dataReader["OrderTime"];
					if (obj != null && obj != DBNull.Value)
					{
						model.OrderTime = (DateTime)obj;
					}
					obj = dataReader["PayWay"];
					if (obj != null && obj != DBNull.Value)
					{
						model.PayWay = (int)obj;
					}
					obj = dataReader["PayState"];
					if (obj != null && obj != DBNull.Value)
					{
						model.PayState = (int)obj;
					}
					obj = dataReader["IsHandle"];
					if (obj != null && obj != DBNull.Value)
					{
						model.IsHandle = (int)obj;
					}
					obj = dataReader["ShowState"];
					if (obj != null && obj != DBNull.Value)
					{
						model.ShowState = (int)obj;
					}
					obj = dataReader["PushState"];
					if (obj != null && obj != DBNull.Value)
					{
						model.PushState = (int)obj;
					}
					obj = dataReader["Note"];
					if (obj != null && obj != DBNull.Value)
					{
						model.Note = obj.ToString();
					}
					obj = dataReader["DeliveryTime"];
					if (obj != null && obj != DBNull.Value)
					{
						model.DeliveryTime = (DateTime)obj;
					}
					obj = dataReader["QDState"];
					if (obj != null && obj != DBNull.Value)
					{
						model.QDState = obj.ToString();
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
					obj = dataReader["Cancellation"];
					if (obj != null && obj != DBNull.Value)
					{
						model.Cancellation = (int)obj;
					}
					obj = dataReader["yh"];
					if (obj != null && obj != DBNull.Value)
					{
						model.yh = obj.ToString();
					}
					// The reader is closed before returning; leaving the using block would also
					// dispose it.
					dataReader.Close();
					return model;
				}
				return null;
			}
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Orders> GetModelList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The column list leaves out yh, in line with GetModelListBySql; any column read there
			// has to appear in every select that feeds it.
			strSql.Append("select ID,OrderId,CustomerId,Receiver,Address,Tel,BusinessId,DeliveryStatus,OrderTime,PayWay,PayState,IsHandle,ShowState,PushState,Note,DeliveryTime,QDState,State,Null1,Null2,Null3,Null4,Null5,Cancellation ");
			strSql.Append(" FROM T_Orders ");
			// strWhere is a raw SQL condition appended after "where"; "" or whitespace lists every
			// row. Because of Trim(), a null argument throws NullReferenceException.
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
			strSql.Append("select ID,OrderId,CustomerId,Receiver,Address,Tel,BusinessId,DeliveryStatus,OrderTime,PayWay,PayState,IsHandle,ShowState,PushState,Note,DeliveryTime,QDState,State,Null1,Null2,Null3,Null4,Null5,Cancellation ");
			strSql.Append(" FROM T_Orders ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// Same columns and filter as GetModelList(string), returned as an untyped DataSet
			// instead of mapped models.
			return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 根据订单明细id查询信息详细
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet SjDdinfo(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select toi.ID toiID, toi.OrderId toiOrderId,tbc.ClassName, toi.GoodId toiGoodId, toi.Perice toiPerice, toi.Number toiNumber, toi.Money toiMoney, toi.State toiState,tbgs.GoodName tbgGoodName,tbs.Picture imgurl,tb.StoreName,tbgs.Unit tbgsUnit,tor.Null1 torNull1 ");
            // Six tables are joined with commas and their join conditions sit in this WHERE, so an
            // order item without a matching order, goods, store, class or picture row is left out
            // of the result.
            strSql.Append(" from T_Order_Item toi,T_Orders tor,T_Business_Goods tbgs,T_Businesses tb,T_Business_Classes tbc,T_Business_StandardDrawings tbs where tbc.ID=tbgs.ParentId and  toi.OrderId=tor.ID and toi.GoodId=tbgs.ID and tbgs.BusinessId=tb.ID and tbs.ID=tbgs.PictureId ");
            if (strWhere.Trim() != "")
            {
                // The caller's condition is joined with "and" because a WHERE already exists; the
                // descending sort on toi.ID is added only in this branch, so an empty filter
                // returns rows in no set order.
                strSql.Append(" and " + strWhere + " order by toi.ID desc  ");
            }

            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 根据订单明细id查询订单
        /// </summary>
        public DataSet SjxxOrderID(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Correlated subqueries fill in the extra columns per order. NAME is the first
            // matching customer name. SHname is the deliveryman's name only while DeliveryStatus
            // is 1 and otherwise the fixed fallback text. Money sums every item row and is NULL
            // for an order with none.
            strSql.Append("SELECT Tod.OrderId,TOd.Receiver,TOd.DeliveryTime,TOd.Cancellation,TOd.Null1 TOdNull1,(SELECT TOP 1 CustomerName FROM T_Customer WHERE ID=tod.CustomerId)NAME,Tod.Tel,Tod.OrderTime,Tod.Address,Tod.DeliveryStatus,isnull((SELECT TOP 1 DeliverymanName FROM T_Deliveryman_Orders tdo,T_Deliveryman tdv WHERE tdo.OrderId=tod.ID AND tdv.ID=tdo.DeliverymanId and TOd.DeliveryStatus=1 ),'无')SHname,Tod.PayWay,Tod.PayState,Tod.Note,(select SUM(Money) from T_Order_Item toi where toi.OrderId=TOd.ID)Money ");
            strSql.Append(" FROM T_Orders TOd ");
            if (strWhere.Trim() != "")
            {
                // Both the filter and the ordering are added only when strWhere is non-empty, as
                // in SjDdinfo.
                strSql.Append(" where "+strWhere + " order by TOd.ID desc ");
            }


            return DbHelperSQL.Query(strSql.ToString());
        }
        #region 获取所有公告
        /// <summary>
        /// Lists announcements with the author's user name. Style 120 renders ReleaseTime as
        /// yyyy-mm-dd hh:mi:ss, 19 characters, and SUBSTRING(...,0,20) keeps characters 1 to 19
        /// because position 0 lies before the string, so the full timestamp is returned. The
        /// argument is appended after " and ".
        /// </summary>
        public DataSet GetAllGG(string and)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ta.ID,tu.UserName,Title,(SUBSTRING(CONVERT(varchar(100),ReleaseTime, 120),0,20)) ReleaseTime, Content, Author, AnnouncementType, ta.State, ta.Null1, ta.Null2, ta.Null3, ta.Null4, ta.Null5 ");
            strSql.Append(" from T_Announcement ta,T_Users tu where ta.Author=tu.ID ");
            if (and.Trim() != "")
            {
                strSql.Append(" and " + and);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion

        /// <summary>
        /// Lists non-deleted orders (tdd.State 0) of active customers for one business, newest
        /// first. Distribution "0" selects DeliveryStatus 0, 2 or 3 plus any cancelled order
        /// whatever its status. Any other value, null included, selects DeliveryStatus 1. tiomoney
        /// sums only item rows with State 0, and ISNULL turns an order with no such item into 0.
        /// </summary>
        public DataSet AppGetList(string Distribution,string Sjid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select tdd.ID,tdd.Receiver,tc.State,tc.CustomerName,ISNULL((SELECT SUM(tio.Money) FROM dbo.T_Order_Item tio WHERE tio.OrderId=tdd.ID and tio.State=0 GROUP BY tio.OrderId),0) tiomoney, tdd.OrderId, CustomerId, Address, tdd.Tel, BusinessId, DeliveryStatus, (SUBSTRING(CONVERT(varchar(100),OrderTime, 120),0,20)) OrderTime, PayWay, PayState, IsHandle, ShowState, PushState, Note, tdd.State, tdd.Null1, tdd.Null2, tdd.Null3, tdd.Null4, tdd.Null5,tdd.Cancellation ");
            strSql.Append(" from T_Orders tdd,T_Customer tc where tdd.State=0 ");
            SqlParameter[] parameters = {
					new SqlParameter("@BusinessId", SqlDbType.NVarChar,50)};
            // Sjid is sent as NVarChar and converted by SQL Server for the comparison with
            // BusinessId; both branches use this same parameter array.
            parameters[0].Value = Sjid;
            if (Distribution== "0")
            {
                strSql.Append(" and tc.State=0 and tc.ID=tdd.CustomerId and (DeliveryStatus=0 or DeliveryStatus=2 or DeliveryStatus=3 or Cancellation=1) and BusinessId =@BusinessId order by tdd.ID desc ");
                return DbHelperSQL.Query(strSql.ToString(), parameters);
            }
            else
            {
                strSql.Append(" and tc.State=0 and tc.ID=tdd.CustomerId and DeliveryStatus=1 and BusinessId =@BusinessId order by tdd.ID desc ");
                return DbHelperSQL.Query(strSql.ToString(), parameters);
            }
        }

        /// <summary>
        /// 根据物流查看订单
        /// </summary>
        public DataSet AppGetListByDL(string Distribution,string agencyid)
        {
            StringBuilder strSql = new StringBuilder();
            // Same columns as AppGetList, but covers every business with State 0 under the given
            // AgencyId instead of one business.
            strSql.Append("select tdd.ID,tdd.Receiver,tc.State,tc.CustomerName,ISNULL((SELECT SUM(tio.Money) FROM dbo.T_Order_Item tio WHERE tio.OrderId=tdd.ID and tio.State=0 GROUP BY tio.OrderId),0) tiomoney, tdd.OrderId, CustomerId, Address, tdd.Tel, BusinessId, DeliveryStatus, (SUBSTRING(CONVERT(varchar(100),OrderTime, 120),0,20)) OrderTime, PayWay, PayState, IsHandle, ShowState, PushState, Note, tdd.State, tdd.Null1, tdd.Null2, tdd.Null3, tdd.Null4, tdd.Null5,tdd.Cancellation ");
            strSql.Append(" from T_Orders tdd,T_Customer tc where tdd.State=0 ");
            SqlParameter[] parameters = {
					new SqlParameter("@DeliveryStatus", SqlDbType.NVarChar,50),
					new SqlParameter("@AgencyId", SqlDbType.NVarChar,50)};
            // @DeliveryStatus carries Distribution itself. In the "0" branch it matches status 0
            // and the literal adds status 2. Otherwise the status must equal the value passed,
            // e.g. "1" lists delivered orders. Unlike AppGetList, the "0" branch does not add
            // cancelled orders.
            parameters[0].Value = Distribution;
            parameters[1].Value = agencyid;
            if (Distribution == "0")
            {
                strSql.Append(" and tc.State=0 and tc.ID=tdd.CustomerId and (DeliveryStatus=@DeliveryStatus or DeliveryStatus=2) and BusinessId in (select ID from T_Businesses where State=0 and AgencyId=@AgencyId) order by tdd.ID desc ");
                return DbHelperSQL.Query(strSql.ToString(), parameters);
            }
            else
            {
                strSql.Append(" and tc.State=0 and tc.ID=tdd.CustomerId and DeliveryStatus=@DeliveryStatus and BusinessId in (select ID from T_Businesses where State=0 and AgencyId=@AgencyId) order by tdd.ID desc ");
                return DbHelperSQL.Query(strSql.ToString(), parameters);
            }
        }


        /// <summary>
        /// 抢单查询
        /// </summary>
        public DataSet getGrabList(String sqlstr)
        {
            StringBuilder strSql=new StringBuilder();
            // Employed is a scalar subquery over assignment rows with state 0, so it expects at
            // most one such row per order; SQL Server raises an error when a scalar subquery
            // returns several. tiomoney has no ISNULL and is NULL for an order without items.
            // Style 20 formats OrderTime the same way as style 120.
            strSql.Append("select tos.ID,tos.Receiver,(select sum(toi.money) from  T_Order_Item toi where toi.OrderId=tos.ID ) tiomoney,(select tdo.Employed from T_Deliveryman_Orders tdo where tdo.OrderId=tos.ID and tdo.state=0) Employed,tos.PayWay,tos.PayState,tos.DeliveryStatus,tos.OrderId,tos.Address,tos.Tel,tc.CustomerName,CONVERT(varchar(100), tos.OrderTime, 20) OrderTime,tos.Cancellation ");
            // The left join keeps orders whose customer row is missing, with CustomerName NULL.
            strSql.Append(" from T_Orders tos left join T_Customer tc on tos.CustomerId=tc.id ");
            if (sqlstr!="")
            {
                // The descending ID order is added only together with a filter.
                strSql.Append(" where "+sqlstr+" order by tos.ID desc ");
            }
            return DbHelperSQL.Query(strSql.ToString());
            
        }

        #region 新界面的 获取订单信息

        public DataTable GetList(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // The CASE columns map PayWay 0 and 1 to labels and any other value to a combined
            // label. PayState and Cancellation 0 and 1 get labels. DeliveryStatus gets a label
            // only for 3, so every other status comes back NULL. money is ISNULL-wrapped and is 0
            // for an order with no items.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName","  T_Orders tos left join T_Customer tc on tos.CustomerId=tc.id"),
                       new SqlParameter("@columnName"," tos.id,tos.OrderId,tos.Receiver,ISNULL((SELECT SUM(tio.Money) FROM dbo.T_Order_Item tio WHERE tio.OrderId=tos.ID GROUP BY tio.OrderId),0)money,(SELECT CONVERT(varchar(100), tos.OrderTime, 20)) OrderTime,tos.Note,(CASE WHEN tos.PayWay ='0' THEN '在线支付' WHEN tos.PayWay ='1' THEN '货到付款' ELSE '在线支付,货到付款' END ) zffs,\r\n (CASE WHEN tos.PayState ='0' THEN '未支付' WHEN tos.PayState ='1' THEN '已支付' END ) zfzt,(CASE WHEN tos.DeliveryStatus ='3' THEN '已拒绝' END ) DeliveryStatus,(CASE WHEN tos.Cancellation ='0' THEN '正常' WHEN tos.Cancellation ='1' THEN '已取消' END ) Cancellation"),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",where),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            // The count parameter is set to Output before the call so the procedure can write the
            // total into it.
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            // The out count is read from the output parameter after the procedure has run, so it
            // arrives together with the page.
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }

        #endregion

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public List<LANVATO.Model.T_Orders> GetModelList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less leaves out the top clause and returns all matching rows; Top 10
            // gives "select  top 10 ID,...". filedOrder is appended after "order by" in every
            // case, so it has to be a non-empty sort expression.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,OrderId,CustomerId,Receiver,Address,Tel,BusinessId,DeliveryStatus,OrderTime,PayWay,PayState,IsHandle,ShowState,PushState,Note,DeliveryTime,QDState,State,Null1,Null2,Null3,Null4,Null5,Cancellation ");
            strSql.Append(" FROM T_Orders ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return GetModelListBySql(strSql.ToString());
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Same SQL as the model overload with the same Top and filedOrder rules, returned as a
            // DataSet instead of mapped models.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,OrderId,CustomerId,Receiver,Address,Tel,BusinessId,DeliveryStatus,OrderTime,PayWay,PayState,IsHandle,ShowState,PushState,Note,DeliveryTime,QDState,State,Null1,Null2,Null3,Null4,Null5,Cancellation ");
            strSql.Append(" FROM T_Orders ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 根据SQL语句获得数据列表
        /// </summary>
        public List<LANVATO.Model.T_Orders> GetModelListBySql(string strSql)
        {
            List<LANVATO.Model.T_Orders> modelList = new List<LANVATO.Model.T_Orders>();
            // strSql has to select every column read below under these names; SqlDataReader throws
            // IndexOutOfRangeException for a missing one. Extra columns are ignored. yh is not
            // read, so models built here keep yh at its default.
            using (SqlDataReader dataReader = DbHelperSQL.ExecuteReader(strSql.ToString()))
            {
                // Each row becomes a new model; an empty result gives an empty list, not null.
                while (dataReader.Read())
                {
                    LANVATO.Model.T_Orders model = new LANVATO.Model.T_Orders();
                    object obj;
                    obj = dataReader["ID"];
                    // Same DBNull guard and exact-type casts as in GetModel.
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.ID = (int)obj;
                    }
                    obj = dataReader["OrderId"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.OrderId = obj.ToString();
                    }
                    obj = dataReader["CustomerId"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.CustomerId = (int)obj;
                    }
                    obj = dataReader["Receiver"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Receiver = obj.ToString();
                    }
                    obj = dataReader["Address"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Address = obj.ToString();
                    }
                    obj = dataReader["Tel"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Tel = obj.ToString();
                    }
                    obj = dataReader["BusinessId"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.BusinessId = (int)obj;
                    }
                    obj = dataReader["DeliveryStatus"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.DeliveryStatus = (int)obj;
                    }
                    obj = dataReader["OrderTime"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.OrderTime = (DateTime)obj;
                    }
                    obj = dataReader["PayWay"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.PayWay = (int)obj;
                    }
                    obj = dataReader["PayState"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.PayState = (int)obj;
                    }
                    obj = dataReader["IsHandle"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.IsHandle = (int)obj;
                    }
                    obj = dataReader["ShowState"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.ShowState = (int)obj;
                    }
                    obj = dataReader["PushState"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.PushState = (int)obj;
                    }
                    obj = dataReader["Note"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Note = obj.ToString();
                    }
                    obj = dataReader["DeliveryTime"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.DeliveryTime = (DateTime)obj;
                    }
                    obj = dataReader["QDState"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.QDState = obj.ToString();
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
                    obj = dataReader["Cancellation"];
                    if (obj != null && obj != DBNull.Value)
                    {
                        model.Cancellation = (int)obj;
                    }
                    modelList.Add(model);
                }
                dataReader.Close();
            }
            return modelList;
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere follows the same rules as in GetModelList(string). count(1) returns one row
            // even with no matches, and a null result still maps to 0.
            strSql.Append("select count(1) FROM T_Orders ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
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
        /// 分页获取全部订单
        /// </summary>
        public DataTable GetAllOrders(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // The alias [to] is bracketed because TO is a reserved word in T-SQL; most output
            // columns carry a "to" prefix. isMoney is NULL for an order without items. toOrderTime
            // takes SUBSTRING(style 120, 0, 17), which keeps characters 1 to 16: the date with
            // hours and minutes, without seconds.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName"," T_Orders [to] left join T_Customer tc on [to].CustomerId=tc.ID left join T_Businesses tb on [to].BusinessId=tb.ID "),
                       new SqlParameter("@columnName"," [to].ID toID,[to].QDState,[to].Receiver,tc.CustomerName,tb.ServiceTariffing fl,(select SUM([Money]) from T_Order_Item toi where toi.OrderId=[to].ID) isMoney,[to].OrderId toOrderId, [to].CustomerId, [to].[Address] toAddress, [to].Tel toTel, [to].BusinessId toBusinessId, [to].DeliveryStatus toDeliveryStatus,tb.StoreName ShopName, (SUBSTRING(CONVERT(varchar(100),[to].OrderTime, 120),0,17)) toOrderTime,(CASE WHEN [to].PayWay ='0' THEN '在线支付' WHEN [to].PayWay ='1' THEN '货到付款' ELSE '在线支付,货到付款' END ) toPayWay,(CASE WHEN [to].PayState ='0' THEN '未支付' WHEN [to].PayState ='1' THEN '已支付' END ) toPayState, [to].IsHandle toIsHandle, [to].ShowState toShowState, [to].PushState toPushState, [to].Note toNote, [to].[State] toState,Cancellation "),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",where),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }

        public DataTable GetOrdTools(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // T_Order_Item is left-joined directly, so an order appears once per item row, and
            // Money is that item's amount, not the order total; an order without items appears
            // once with Money NULL. DeliveryStatus 0 to 3 and PayWay and PayState 0 and 1 map to
            // labels, and other values to NULL.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName"," T_Orders ord left join T_Businesses tb on tb.ID = ord.BusinessId \r\nleft join T_Customer tc on tc.ID = ord.CustomerId\r\nleft join T_Order_Item toit on toit.OrderId = ord.ID "),
                       new SqlParameter("@columnName","  ord.ID,ord.OrderId,tb.StoreName,tb.Tel,CONVERT(nvarchar, ord.OrderTime,20) OrderTime,tb.BtoreLogoUrl,(case ord.DeliveryStatus when 0 then '未配送' when 1 then '已配送' when 2 then '等待配送' when 3 then '拒绝配送' end)DeliveryStatus,tb.MainBusiness,tc.CustomerName,toit.Money,(case ord.PayWay when '0' then '在线支付' when '1' then'货到付款' end)PayWay,(case ord.PayState when '0' then'未支付' when '1' then '已支付' end)PayState  "),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",where),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }
        
        /// <summary>
        /// 隐藏已配送或已取消的订单，返回影响的记录数
        /// </summary>
        /// <param name="str">订单ID列表</param>
        /// <returns>影响的记录数</returns>
        public int delOrders(string str)
        {
            StringBuilder strSql = new StringBuilder();
            // Hides orders by setting ShowState to 1. Only rows that are delivered (DeliveryStatus
            // 1) or cancelled change; listed ids that meet neither condition are left alone, so
            // the returned count can be lower than the number of ids passed.
            strSql.Append("update T_Orders set ShowState=1 ");
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append(" where (DeliveryStatus =1 or Cancellation=1) and ID in ("+InList(str, parameters)+")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray());
            return rows;
        }
        public int selOrds(int BID)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts pending orders of one active business: State, ShowState, Cancellation,
            // IsHandle and DeliveryStatus must all be 0. The tb.State test makes the left join act
            // as an inner join. BID is concatenated into the text as an int.
            strSql.Append("select count(1) from T_Orders tor left join T_Businesses tb on tb.ID= tor.BusinessId where tb.State=0 and tor.State =0 ");
            strSql.Append(" and tor.ShowState=0  and tor.Cancellation=0 and tor.IsHandle=0 and tor.DeliveryStatus=0 and tb.ID =" + BID);
            // count(1) returns exactly one row, with 0 when nothing matches.
            return Convert.ToInt32(DbHelperSQL.GetSingle(strSql.ToString()));
        }
        public DataSet selOrdBys(int BID)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns IDs of delivered, visible, non-deleted orders whose assignment row has
            // Employed 1 and whose Null3 is 1 with Null4 still NULL. The business is matched
            // through tdor.StoreId, not tor.BusinessId. The WHERE tests on tdor and tbv make their
            // left joins act as inner joins.
            strSql.Append("SELECT tor.ID FROM  T_Orders tor left join  T_Deliveryman_Orders tdor on tdor.OrderId =  tor.ID left join T_Deliveryman td on  td.ID = tdor.DeliverymanId  left join T_Businesses tbv on tbv.ID = tdor.StoreId");
            strSql.Append(" where tor.State =0 and tor.ShowState =0 and tor.DeliveryStatus = 1 and tdor.Employed =1 and tor.Null3 = 1 and tor.Null4 IS null and tbv.ID =" + BID);
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            return ds;
        }
        public DataSet selOrdByJd(int AgencyId,string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * from T_Orders tos");
            // Lists rejected orders (DeliveryStatus 3) of businesses under AgencyId. where is
            // appended directly after the closing parenthesis with no separator, so the caller
            // supplies its own leading " and ..." or an empty string.
            strSql.Append(" where tos.DeliveryStatus=3 and tos.State=0 and tos.BusinessId in (select ID from T_Businesses where AgencyId=" + AgencyId + ")" + where);
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            return ds;
        }
        public int updateOrdBy(string strID)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Sets Null4 to '1' for the listed IDs. selOrdBys picks only rows where Null4 IS NULL,
            // so orders passed here drop out of its next result, and selCus and selCus1 require
            // Null4 = 1.
            strSql.Append("update T_Orders set Null4 = '1' where ID in (" + InList(strID, parameters) + ")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray());
            return rows;
        }
        public int updateOrdByJD(string strID)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // @Null2 is added before InList runs, so the list names start at @p1: "5,6" becomes
            // "@p1,@p2", because each name comes from parameters.Count.
            SqlParameter null2 = new SqlParameter("@Null2", SqlDbType.NVarChar, -1);
            // The timestamp is stored as text in the current culture's format, so code that reads
            // Null2 back has to parse that format.
            null2.Value = DateTime.Now.ToString();
            parameters.Add(null2);
            strSql.Append("update T_Orders set Null2 = @Null2 where ID in (" + InList(strID, parameters) + ")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray());
            return rows;
        }
        public DataSet selCus(int userID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT tor.ID FROM  T_Orders tor left join T_Customer tbv on tbv.ID = tor.CustomerId");
            // Next marker stage after updateOrdBy: delivered, visible orders with Null3 1 and
            // Null4 1 but Null5 still NULL, for the customer whose UserId is userID. updateCus
            // sets Null5 to '1', so the same orders stop appearing here.
            strSql.Append(" where tor.State =0 and tor.ShowState =0 and tor.DeliveryStatus = 1 and tor.Null3 = 1 and tor.Null4 = 1 and tor.Null5 IS null and tbv.UserId =" + userID);
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            return ds;
        }
        public DataSet selCus1(int cID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT tor.ID FROM  T_Orders tor left join T_Customer tbv on tbv.ID = tor.CustomerId");
            // Same filter as selCus, keyed directly by tor.CustomerId instead of the customer's
            // UserId.
            strSql.Append(" where tor.State =0 and tor.ShowState =0 and tor.DeliveryStatus = 1  and tor.Null3 = 1 and tor.Null4 = 1 and tor.Null5 IS null and tor.CustomerId ="+ cID);
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            return ds;
        }
        public int updateCus(string strID)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Sets the Null5 marker that selCus and selCus1 test with Null5 IS null.
            strSql.Append("update T_Orders set Null5 = '1' where ID in (" + InList(strID, parameters) + ")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray());
            return rows;
        }
        /// <summary>
        /// admin app处理订单支付状态
        /// </summary>
        /// <param name="Oid"></param>
        /// <returns></returns>
        public int updateOrd(string Oid)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Matches on OrderId, the order-number column, not on ID, so the InList values are
            // order numbers. Along with PayState 1 it sets State back to 0, which reverses the
            // State=1 mark that deleteOrd writes.
            strSql.Append("update T_Orders set PayState=1,state=0 where OrderId in (" + InList(Oid, parameters) + ")");
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters.ToArray());
            return rows;
        }
        /// <summary>
        /// admin app按订单号删除订单（标记状态）
        /// </summary>
        /// <param name="Oid"></param>
        /// <returns></returns>
        public int deleteOrd(string Oid)
        {
            StringBuilder strSql = new StringBuilder();
            // Soft delete: State 1 hides the row from the many queries here that filter on State
            // 0. Every row that shares this OrderId is marked, and the number marked is returned.
            strSql.Append("update T_Orders set State=1 where OrderId=@OrderId ");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.NVarChar,50)};
            parameters[0].Value = Oid;
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            return rows;
        }
        /// <summary>
        /// 获取未接单提醒的数量
        /// </summary>
        public int selOrds2(int userID, int MaxClass)
        {
            StringBuilder strSql = new StringBuilder();

            // Same pending-order count as selOrds, with userID matched against tb.ID.
            strSql.Append("select COUNT(1) from T_Orders tor left join T_Businesses tb on tb.ID=tor.BusinessId where tb.State=0 and tor.State=0 ");
            strSql.Append(" and tor.ShowState=0  and tor.Cancellation=0 and tor.IsHandle=0 and tor.DeliveryStatus=0 and tb.ID =" + userID);
            // MaxClass has to be among the ParentId values of the goods in the order's items, so
            // an order counts if any one of its items belongs to that class; the number is spliced
            // in as the left side of the in.
            strSql.Append(" and "+MaxClass + " in (select ParentId from T_Business_Goods where ID in (select GoodId from T_Order_Item where OrderId=tor.ID))");
            return Convert.ToInt32(DbHelperSQL.GetSingle(strSql.ToString()));
        }
        #region 商家端订单的CRUD
        public DataTable GetbyOrders(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Merchant-side page through usp_Pager. Unlike the admin GetList, DeliveryStatus comes
            // back as its raw value. Employed is read from the order's active assignment row by a
            // scalar subquery, which expects at most one such row.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName"," T_Orders t LEFT JOIN T_Customer tc ON t.CustomerId=tc.ID"),
                       new SqlParameter("@columnName"," t.id,t.Receiver,(select tdo.Employed from T_Deliveryman_Orders tdo where tdo.OrderId=t.ID and state=0) Employed,t.OrderId,tc.CustomerName,ISNULL((SELECT SUM(tio.Money) FROM dbo.T_Order_Item tio WHERE tio.OrderId=t.ID GROUP BY tio.OrderId),0)money,(SELECT CONVERT(varchar(100), t.OrderTime, 20)) OrderTime,t.Note,(CASE WHEN t.PayWay ='0' THEN '在线支付' WHEN t.PayWay ='1' THEN '货到付款' ELSE '在线支付,货到付款' END ) zffs,\r\n (CASE WHEN t.PayState ='0' THEN '未支付' WHEN t.PayState ='1' THEN '已支付' END ) zfzt,t.DeliveryStatus,Cancellation "),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",where),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }
        #endregion 商家端订单的CRUD

        #region 管理员结算对账
        /// <summary>
        /// Settlement per order for one store. The caller's where text is copied into each of three
        /// subqueries: zxzf sums the items of orders with PayWay 0, hdfk those with PayWay 1, and
        /// xsze the items whatever the PayWay. Each counts only when the outer row has state 0 and
        /// DeliveryStatus 1, and isnull turns a missing sum into 0.
        /// </summary>
        public DataTable GetAgencyDdjs(string order, string where, int pageSize, int pageIndex, out int totalCount,string storeid)
        {
            // storeid goes through QuoteLiteral into the pager filter, so it reaches usp_Pager as
            // a quoted literal. The fixed filter also keeps only paid (PayState 1), non-deleted
            // orders.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName"," T_Orders td left join T_Businesses tb on tb.ID=td.BusinessId"),
                       new SqlParameter("@columnName",@"td.ID,tb.SettleTime,td.OrderId,ServiceTariffing,isnull((select SUM(toi.[Money]) from T_Orders tod left join T_Order_Item toi on toi.OrderId=tod.ID
  where tod.PayWay=0 and td.state=0 and td.DeliveryStatus=1 "+where+ @" and tod.id=td.id),0) 'zxzf',isnull((select SUM(toi.[Money]) from T_Orders tod left join T_Order_Item toi on toi.OrderId=tod.ID where tod.PayWay=1 and td.state=0 and td.DeliveryStatus=1 "+where+@" and tod.id=td.id),0) 'hdfk',isnull(
( select SUM(toi.[Money]) from T_Orders tod left join T_Order_Item toi on toi.OrderId=tod.ID and tod.BusinessId=tb.ID and td.state=0 and td.DeliveryStatus=1 "+where+@" and tod.id=td.id),0) 'xsze'"),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where"," and td.state=0 and td.PayState=1 and td.BusinessId="+QuoteLiteral(storeid)),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }

        /// <summary>
        /// Per-day totals for one deliveryman from QISJ to ZHISJ. t1 builds the day list: the top
        /// 365 rows of T_Business_Goods, numbered by ROW_NUMBER, give RQ = start + n - 1 and QX = n
        /// - 1. QX is kept up to the day difference of the two dates, so a range five days wide
        /// yields QX 0 to 5, six days. The list can never exceed 365 days or the row count of
        /// T_Business_Goods.
        /// </summary>
        public DataTable GetSHYDdjs(string order, string QISJ, string ZHISJ, int pageSize, int pageIndex, out int totalCount,string shyid)
        {
            // Each assignment row of shyid with DO.State 0 is matched to the listed day of its
            // OrderTime: style 120 cut to 10 characters (yyyy-mm-dd) and compared by DATEDIFF in
            // days. PSJE converts Null1 to money, with '0' for NULL. DDE sums item money only for
            // delivered, non-deleted orders. Rows are grouped per day and assignment row, then per
            // day, giving DDS as the row count plus the PSJE and DDE totals.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName"," (select  RQ,COUNT(1) DDS ,SUM(PSJE) PSJE,SUM(DDE) DDE from(select T3.RQ,T3.ID,sum(T3.PSJE)PSJE,sum(T3.DDE)DDE from\r\n   (select SUBSTRING(CONVERT(nvarchar, DO.OrderTime,120),0,11) RQ,DO.ID,CONVERT(money,isnull(O.Null1,'0')) PSJE,\r\n   (select sum(OI.Money) from T_Order_Item OI where OI.OrderId=O.ID and O.[State]=0 and O.DeliveryStatus=1) DDE from T_Deliveryman_Orders DO left join T_Orders O on DO.OrderId=O.ID,\r\n   (select t1.RQ from (select top 365 CONVERT(datetime,"+QuoteLiteral(QISJ)+" )+ ROW_NUMBER() over(order by getdate()) -  1 RQ ,ROW_NUMBER() over(order by getdate()) -  1 QX from  T_Business_Goods ) t1 where t1.QX <= DATEDIFF(DAY, CONVERT(datetime,"+QuoteLiteral(QISJ)+" ), CONVERT(datetime,"+QuoteLiteral(ZHISJ)+" ))) T2 where  DATEDIFF(DAY, CONVERT(datetime, SUBSTRING( CONVERT(nvarchar, DO.OrderTime,120),0,11)+' 00:00:01'),T2.RQ)= 0 and DO.State=0 and DO.DeliverymanId="+QuoteLiteral(shyid)+@") T3 group by T3.RQ,T3.ID)T4 group by  T4.RQ) T5"),
                       new SqlParameter("@columnName","*"),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",""),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }

        /// <summary>
        /// Per-class settlement for business SJID over delivered, non-deleted orders. T3 collects
        /// the item rows paid online (PayWay 0), with their count and their sum as ZXJE, and T4 the
        /// cash-on-delivery rows (PayWay 1) as HDJE. Both are grouped by class and matched to
        /// T_Business_Classes by ClassName. where is inserted right after the business filter in
        /// both, so it has to start with " and".
        /// </summary>
        public DataTable GetDdjs(string order, string where, int pageSize, int pageIndex, out int totalCount, string SJID)
        {
            // The fixed filter requires BS.ClassName=T4.ClassName, so only classes with at least
            // one cash-on-delivery row appear. DDS adds both counts when T3 has one and otherwise
            // takes T4's count. BankAccount comes from the first active partner row of this
            // business whose Null3 equals the class ID.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName",@"T_Business_Classes BS left join (select ClassName,count(XJ)DDS,SUM(XJ) ZXJE,T1.ID from(select  BC.ClassName,OI.Money XJ,BC.ID from T_Business_Classes BC,T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=0 and O.DeliveryStatus=1 and O.State=0 and O.BusinessId="+QuoteLiteral(SJID)+where +@" and OI.GoodId in (select BG.ID from T_Business_Goods BG where BG.ParentId=BC.ID) ) T1 group by T1.ID,T1.ClassName) T3 on BS.ClassName=T3.ClassName left join (select ClassName,count(XJ)DDS,SUM(XJ) HDJE,T2.ID  from(select BC.ClassName, OI.OrderId,O.PayWay,OI.Money XJ,BC.ID  from T_Business_Classes BC,T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=1 and O.DeliveryStatus=1 and O.State=0 and O.BusinessId="+QuoteLiteral(SJID)+where+@" and OI.GoodId in (select BG.ID from T_Business_Goods BG where BG.ParentId=BC.ID) ) T2 group by T2.ClassName,T2.ID) T4 on BS.ClassName=T4.ClassName left join T_Businesses tb on tb.ID="+QuoteLiteral(SJID)+""),
                       new SqlParameter("@columnName",@" BS.ClassName,tb.Null4,(case when T3.DDS is not null then T3.DDS+T4.DDS else T4.DDS END) DDS,isnull(T3.ZXJE,0) ZXJE,isnull(T4.HDJE,0) HDJE,tb.ServiceTariffing,ISNULL(T3.ID,T4.ID) BCID, tb.SettleTime,(select top 1 BankAccount from T_Business_Partner where BusinessId="+QuoteLiteral(SJID)+ @" and Null3=ISNULL(T3.ID,T4.ID) and State=0) BankAccount"),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where"," and BS.State=0 and BS.ClassName=T4.ClassName"),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }

        public DataTable GetDdjsBySJ(string where, string SJID) 
        {
            // Same query as GetDdjs without paging: the fixed pager filter becomes the final
            // WHERE, and SJID is bound once as @SJID wherever GetDdjs quoted it. where is still
            // inserted twice as raw text.
            string sql= @"select BS.ClassName,tb.Null4,(case when T3.DDS is not null then T3.DDS+T4.DDS else T4.DDS END) DDS,isnull(T3.ZXJE,0) ZXJE,isnull(T4.HDJE,0) HDJE,tb.ServiceTariffing,ISNULL(T3.ID,T4.ID) BCID, tb.SettleTime,(select top 1 BankAccount from T_Business_Partner where BusinessId=@SJID and Null3=ISNULL(T3.ID,T4.ID) and State=0) BankAccount from T_Business_Classes BS left join (select ClassName,count(XJ)DDS,SUM(XJ) ZXJE,T1.ID from(select  BC.ClassName,OI.Money XJ,BC.ID from T_Business_Classes BC,T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=0 and O.DeliveryStatus=1 and O.State=0 and O.BusinessId=@SJID "+where +@" and OI.GoodId in (select BG.ID from T_Business_Goods BG where BG.ParentId=BC.ID) ) T1 group by T1.ID,T1.ClassName) T3 on BS.ClassName=T3.ClassName left join (select ClassName,count(XJ)DDS,SUM(XJ) HDJE,T2.ID  from(select BC.ClassName, OI.OrderId,O.PayWay,OI.Money XJ,BC.ID  from T_Business_Classes BC,T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=1 and O.DeliveryStatus=1 and O.State=0 and O.BusinessId=@SJID "+where+@" and OI.GoodId in (select BG.ID from T_Business_Goods BG where BG.ParentId=BC.ID) ) T2 group by T2.ClassName,T2.ID) T4 on BS.ClassName=T4.ClassName left join T_Businesses tb on tb.ID=@SJID where BS.State=0 and BS.ClassName=T4.ClassName";
            SqlParameter[] parameters = {
					new SqlParameter("@SJID", SqlDbType.NVarChar,50)};
            parameters[0].Value = SJID;
            DataTable result = DbHelperSQL.Query(sql, parameters).Tables[0];
            return result;

        }

        /// <summary>
        /// admindyj根据代言查询
        /// </summary>
        public DataTable GetDdjsByDY(string order, string where, int pageSize, int pageIndex, out int totalCount,string SJID)
        {
            // Per-business totals of delivered, non-deleted orders. T3 groups items paid online
            // (PayWay 0) by BusinessId, T4 the cash-on-delivery items (PayWay 1), and T4 is
            // left-joined onto T3 by BusinessId. where is copied into both subqueries, and tb is
            // joined on tb.ID equal to SJID.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName",@"(select T1.BusinessId,count(XJ)DDS,SUM(XJ) ZXJE from(select O.BusinessId,OI.Money XJ from T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=0 and O.DeliveryStatus=1 and O.State=0 " +where+ @") T1 group by BusinessId ) T3 left join ( select T2.BusinessId,count(XJ)DDS,SUM(XJ) HDFK from(select O.BusinessId,OI.Money XJ from T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=1 and O.DeliveryStatus=1 and O.State=0 "+where+ @") T2 group by BusinessId ) T4 on T3.BusinessId=T4.BusinessId  left join T_Businesses tb on tb.ID="+QuoteLiteral(SJID)+""),
                       new SqlParameter("@columnName"," tb.StoreName,(case when T3.DDS is not null then T3.DDS+T4.DDS else T4.DDS END) DDS,isnull(T3.ZXJE,0) ZXJE,isnull(T4.HDFK,0) HDJE,tb.ServiceTariffing,tb.Null4,tb.SettleTime"),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",""),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;

            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }
        /// <summary>
        /// adminapp根据代言查询
        /// </summary>
        public DataTable GetDdjsByDYAPP(string where, string SJID)
        {
            // Unpaged form of GetDdjsByDY; SJID is bound as @SJID instead of being quoted into the
            // text, while where is still inserted into both subqueries as raw text.
            string sql= @"select tb.StoreName,(case when T3.DDS is not null then T3.DDS+T4.DDS else T4.DDS END) DDS,isnull(T3.ZXJE,0) ZXJE,isnull(T4.HDFK,0) HDJE,tb.ServiceTariffing,tb.Null4,tb.SettleTime from (select T1.BusinessId,count(XJ)DDS,SUM(XJ) ZXJE from(select O.BusinessId,OI.Money XJ from T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=0 and O.DeliveryStatus=1 and O.State=0 " + where+ @") T1 group by BusinessId ) T3 left join ( select T2.BusinessId,count(XJ)DDS,SUM(XJ) HDFK from(select O.BusinessId,OI.Money XJ from T_Order_Item OI,T_Orders O where OI.OrderId=O.ID and O.PayWay=1 and O.DeliveryStatus=1 and O.State=0 " +where+ @") T2 group by BusinessId ) T4 on T3.BusinessId=T4.BusinessId  left join T_Businesses tb on tb.ID=@SJID";
            SqlParameter[] parameters = {
					new SqlParameter("@SJID", SqlDbType.NVarChar,50)};
            parameters[0].Value = SJID;
            DataTable result = DbHelperSQL.Query(sql, parameters).Tables[0];
            return result;
        }

        /// <summary>
        /// 根据订单id查询订单详情
        /// </summary>
        public DataTable CXDDXQ(string id)
        {
            
            // The comma joins act as inner joins, so an order whose customer or business row is
            // missing returns no row. PSZT gives one label for DeliveryStatus 0 and the other for
            // every other value, 2 and 3 included. @ID is NVarChar and SQL Server converts it for
            // the comparison with the int id.
            string strSql = "SELECT tor.OrderId,tc.CustomerName,tor.Tel,tor.Address,bus.StoreName,Convert(varchar(100),tor.OrderTime,20) OrderTime,\r\n(CASE WHEN tor.DeliveryStatus=0 THEN '未配送' ELSE '已配送' END )PSZT,tor.Note FROM dbo.T_Orders tor,T_Customer tc,T_Businesses bus WHERE tor.CustomerId=tc.ID AND tor.BusinessId=bus.ID and tor.id=@ID";
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.NVarChar,50)};
            parameters[0].Value = id;
            DataTable result = DbHelperSQL.Query(strSql, parameters).Tables[0];
            return result;
        }
        #endregion 管理员结算对账


        #region admin app管理订单状态
        public DataTable GetOrdersByAudit(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Admin audit page. Customer name and store name come from scalar subqueries, money
            // sums the order's items and is NULL without items, and DeliveryStatus 0 to 3 map to
            // labels with other values NULL. order and where go to usp_Pager as given.
            SqlParameter[] p = new SqlParameter[]{ 
                       new SqlParameter("@totalCount",DbType.Int32),
                       new SqlParameter("@tableName"," T_Orders tod LEFT JOIN T_Businesses tb ON tod.BusinessId=tb.ID "),
                       new SqlParameter("@columnName"," tod.OrderId,tod.ID,tod.QDState,tod.Receiver,(select SUM([Money]) from T_Order_Item toi where toi.OrderId=tod.ID) money,tb.ServiceTariffing,tod.Tel toTel,(select CustomerName from T_Customer where ID=tod.CustomerId) CustomerName,(SELECT CONVERT(varchar(100), tod.OrderTime, 20)) time,tod.Note,(CASE WHEN tod.PayWay ='0' THEN '在线支付' WHEN tod.PayWay ='1' THEN '货到付款' ELSE '在线支付,货到付款' END ) zffs,\r\n (CASE WHEN tod.PayState ='0' THEN '未支付' WHEN tod.PayState ='1' THEN '已支付' END ) zfzt,tod.Address,(CASE WHEN tod.DeliveryStatus ='0' THEN '未配送' WHEN tod.DeliveryStatus ='1' THEN '已配送' WHEN tod.DeliveryStatus ='2' THEN '等待配送' WHEN tod.DeliveryStatus ='3' THEN '拒绝配送' END ) DeliveryStatus,(select StoreName from T_Businesses where ID=tod.BusinessId) StoreName,Cancellation "),
                       new SqlParameter("@orderBy",order),
                       new SqlParameter("@where",where),
                       new SqlParameter("@pageSize",pageSize),
                       new SqlParameter("@pageIndex",pageIndex)  
             };
            p[0].Direction = ParameterDirection.Output;
     
            DataTable result = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", p);
            totalCount = Convert.ToInt32(p[0].Value);

            return result;
        }

        public DataTable CXDDMX(string where)
        {
            // where is appended after "tor.[State]=0 ", so it has to begin with "and". That State
            // test also makes the left join to T_Orders act as an inner join, so items whose order
            // is missing are dropped.
            string strSql = "SELECT tor.OrderId,titem.Perice,titem.Number,tbg.Unit,titem.Money,tbg.Instruction,tbg.GoodName \r\n                FROM T_Order_Item titem LEFT JOIN T_Orders tor ON titem.OrderId=tor.ID   \r\n                LEFT JOIN T_Business_Goods tbg ON titem.GoodId=tbg.ID where tor.[State]=0 "+where;
            DataTable result = DbHelperSQL.Query(strSql).Tables[0];
            return result;
        }
        /// <summary>
        /// 详情汇总
        /// </summary>
        public DataTable CXDDMXByStore(string where)
        {
            // There is no base condition: where is the whole WHERE clause and has to be non-empty.
            // Items whose goods or class row is missing still appear, with ClassName NULL.
            string strSql = "SELECT tbc.ClassName,toi.[Money] from T_Order_Item toi left join T_Business_Goods tbg on toi.GoodId=tbg.ID left join T_Business_Classes tbc on tbg.ParentId=tbc.ID where " +where;
            DataTable result = DbHelperSQL.Query(strSql).Tables[0];
            return result;
        }
    #endregion

        /// <summary>
        /// 物流对账订单查询
        /// </summary>
        /// <param name="RQ"></param>
        /// <param name="shyid"></param>
        /// <returns></returns>
        public DataTable CXSHYDDByStore(string RQ, string shyid) 
        {
            // RQ is compared with the assignment's OrderTime in style 23 (yyyy-mm-dd), so it has
            // to be passed in exactly that form. Store details come from four separate scalar
            // subqueries on T_Businesses; psfy is the order's Null1 and psje its item total.
            string strsql = @"select tod.Null1 psfy,(select StoreName from T_Businesses tb where tb.ID=tod.BusinessId) storename,
  (select LinkMan from T_Businesses tb where tb.ID=tod.BusinessId) linkname ,
  (select Tel from T_Businesses tb where tb.ID=tod.BusinessId) tel,
  (select [Address] from T_Businesses tb where tb.ID=tod.BusinessId) adress,
  (select SUM(toi.[Money]) from T_Order_Item toi where toi.OrderId=tod.ID) psje
   from T_Orders tod where tod.ID in(select OrderId from T_Deliveryman_Orders tdo where 
   CONVERT(varchar(100), tdo.OrderTime, 23)=@RQ and tdo.DeliverymanId=@DeliverymanId) and tod.DeliveryStatus=1 and tod.[State]=0";
            SqlParameter[] parameters = {
					new SqlParameter("@RQ", SqlDbType.NVarChar,100),
					new SqlParameter("@DeliverymanId", SqlDbType.NVarChar,50)};
            parameters[0].Value = RQ;
            parameters[1].Value = shyid;
            DataTable result = DbHelperSQL.Query(strsql, parameters).Tables[0];
            return result;
        }

        /// <summary>
        /// 按id删除订单  更新订单状态
        /// </summary>
        public int DeleteDD(int id)
        {
            DateTime time=DateTime.Now;
            // Marks the order instead of deleting it: DeliveryStatus 3, IsHandle 1, and the
            // current time written into Null2. Concatenation turns the DateTime into text in the
            // current culture's format, placed inside quotes; the int id is concatenated as
            // digits.
            string sql = "UPDATE T_Orders SET DeliveryStatus=3,IsHandle=1,Null2='"+time+"' WHERE ID="+id+"";
            List<string> list = new List<string>();
            list.Add(sql);
            // The helper receives the statement as a one-element list, and the int it returns is
            // handed straight back.
            return SqlHelper.ExecuteNonQuery(SqlHelper.CONN, list);
        }


        /// <summary>
        /// 通过用户id查询订单信息
        /// </summary>
        public DataTable selectBysTo(int id) 
        {
            // Orders of the customer whose UserId is id, limited to active businesses and visible,
            // non-deleted orders, newest OrderTime first. The WHERE tests on tb and tc make both
            // left joins act as inner joins. The int id is concatenated into the text.
            string sql = "select ord.ID,ord.OrderId,tb.ID busID,tb.StoreName,tb.Tel,CONVERT(nvarchar, ord.OrderTime,20) OrderTime,tb.BtoreLogoUrl,(case ord.DeliveryStatus when 0 then '未配送' when 1 then '已配送' when 2 then '等待配送' when 3 then '拒绝配送' end)DeliveryStatus,tb.MainBusiness,tc.CustomerName,ord.Cancellation ca,ord.PayWay,ord.PayState from T_Orders ord left join T_Businesses tb on tb.ID = ord.BusinessId \r\nleft join T_Customer tc on tc.ID = ord.CustomerId\r\nwhere tb.State = 0 and  ord.State=0 and ord.ShowState=0 and tc.UserId ="+id+" order by ord.OrderTime desc";
            DataTable result = DbHelperSQL.Query(sql).Tables[0];
            return result;
        }

        /// <summary>
        /// 当前月份最大订单号
        /// </summary>
        public DataTable selectMaxOrderID(string ym) 
        {
            // MAX compares the order numbers as strings, so the part after the prefix has to be
            // fixed-width to give the newest number: with prefix "A", "A9" sorts above "A10". With
            // no match, MAX still returns one row, and its OrderId is DBNull.
            string sql = "select max(OrderId)OrderId from T_Orders where OrderId like @ym+'%'";
            SqlParameter[] parameters = {
					new SqlParameter("@ym", SqlDbType.NVarChar,50)};
            parameters[0].Value = ym;
            DataTable result = DbHelperSQL.Query(sql, parameters).Tables[0];
            return result;
        }

        /// <summary>
        ///根据订单编号查询id
        /// </summary>
        public int selectByOID(string oID) 
        {
            string sql = "select ID from T_Orders where OrderId =@OrderId";
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.NVarChar,50)};
            parameters[0].Value = oID;
            // Convert.ToInt32 maps a null result to 0, so an unknown order number comes back as 0.
            int result =Convert.ToInt32(DbHelperSQL.GetSingle(sql, parameters));
            return result;
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为参数占位符列表
        /// </summary>
        private static string InList(string list, List<SqlParameter> parameters)
        {
            // Builds the names for an IN (...) list and appends the parameters to the caller's
            // list. Entries are split on commas and trimmed, one pair of surrounding single quotes
            // is removed, and empty entries are skipped: "3, '7' ,,9" gives the values "3", "7"
            // and "9". A single quote on its own is kept, because stripping needs at least two
            // characters. A null list throws in Split.
            List<string> names = new List<string>();
            foreach (string item in list.Split(','))
            {
                string value = item.Trim();
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2);
                }
                if (value.Length == 0)
                {
                    continue;
                }
                // Names come from the running parameter count, so they stay unique when the caller
                // has already added parameters; one existing parameter makes the first name @p1.
                string name = "@p" + parameters.Count;
                // Each value is sent as nvarchar(max) text. Comparisons with int columns such as
                // ID rely on SQL Server converting it, and a non-numeric value then fails when the
                // command runs.
                SqlParameter parameter = new SqlParameter(name, SqlDbType.NVarChar, -1);
                parameter.Value = value;
                parameters.Add(parameter);
                names.Add(name);
            }
            // Returns an empty string when nothing was added, which leaves the caller's IN list
            // empty.
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 生成SQL字符串常量
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // Doubles every single quote and wraps the result in quotes, so it's becomes 'it''s';
            // a null value throws NullReferenceException. The result is spliced into SQL text
            // where a quoted string literal is expected.
            return "'" + value.Replace("'", "''") + "'";
        }
    }
}
