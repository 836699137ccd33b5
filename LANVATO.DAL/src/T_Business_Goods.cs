/*
 * Reads and writes rows of the T_Business_Goods table in SQL Server. Rows are mapped to and from
 * LANVATO.Model.T_Business_Goods objects, or returned as DataSet and DataTable results for joined
 * listings. Most methods build SQL text in a StringBuilder and pass it, with SqlParameter arrays
 * where there are any, to the static DbHelperSQL or SqlHelper helpers, and the class keeps no
 * state between calls. Rows are removed in two ways: Delete and DeleteList delete them, while
 * SataDelete and DeleteSP set State to 1, which the State=0 filters in the listing queries then
 * leave out. Comma-separated ID lists pass through SafeIdList before they are placed inside an IN
 * clause.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using LANVATO.DBUtility;
using LANVATO.Model;
using System.Collections.Generic;
using System.Globalization;
namespace LANVATO.DAL  
{
    /// <summary>
    /// T_Business_Goods
    /// </summary>
    public class T_Business_Goods
    {
        public T_Business_Goods()
        {}
        #region  BasicMethod



		/// <summary>
		/// Passes the column name ID and this table's name to DbHelperSQL.GetMaxID and returns
		/// whatever that helper returns.
		/// </summary>
		public int GetMaxId()
		{
		return DbHelperSQL.GetMaxID("ID", "T_Business_Goods"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			// Counts the rows whose ID matches; DbHelperSQL.Exists turns that count into the
			// boolean. ID is bound as a parameter, so any int value can be passed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_Business_Goods");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(LANVATO.Model.T_Business_Goods model)
		{
			// The column list and the values list must stay in the same order, and that order must
			// match the parameter array and the indexes assigned below; ID is not listed because
			// the database assigns it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Business_Goods(");
			strSql.Append("ParentId,PictureId,SpecialPrice,BusinessId,IsGrounding,GoodName,Perice,Unit,Instruction,Origin,IsSpecialPrice,State,Null1,Null2,Null3,Null4,Null5)");
			strSql.Append(" values (");
			strSql.Append("@ParentId,@PictureId,@SpecialPrice,@BusinessId,@IsGrounding,@GoodName,@Perice,@Unit,@Instruction,@Origin,@IsSpecialPrice,@State,@Null1,@Null2,@Null3,@Null4,@Null5)");
			// The second statement returns the identity value created by the insert in the same
			// batch, so one GetSingle call both inserts the row and fetches its new ID.
			strSql.Append(";select @@IDENTITY");
			// A size of -1 on NVarChar binds as nvarchar(max), so Null1 and Null2 take text of any
			// length, while Null3 to Null5 are sized to 50 characters.
			SqlParameter[] parameters = {
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@PictureId", SqlDbType.Int,4),
					new SqlParameter("@SpecialPrice", SqlDbType.Money,8),
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@IsGrounding", SqlDbType.Int,4),
					new SqlParameter("@GoodName", SqlDbType.NVarChar,50),
					new SqlParameter("@Perice", SqlDbType.Money,8),
					new SqlParameter("@Unit", SqlDbType.NVarChar,50),
					new SqlParameter("@Instruction", SqlDbType.NVarChar,500),
					new SqlParameter("@Origin", SqlDbType.NVarChar,500),
					new SqlParameter("@IsSpecialPrice", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50)};
			// Each index refers to the parameter at that position in the array above, so adding a
			// column means adding it to the SQL, the array and this list at the same position. If
			// a string property is null, its parameter is left with no value, so every field
			// should hold a value, even an empty string.
			parameters[0].Value = model.ParentId;
			parameters[1].Value = model.PictureId;
			parameters[2].Value = model.SpecialPrice;
			parameters[3].Value = model.BusinessId;
			parameters[4].Value = model.IsGrounding;
			parameters[5].Value = model.GoodName;
			parameters[6].Value = model.Perice;
			parameters[7].Value = model.Unit;
			parameters[8].Value = model.Instruction;
			parameters[9].Value = model.Origin;
			parameters[10].Value = model.IsSpecialPrice;
			parameters[11].Value = model.State;
			parameters[12].Value = model.Null1;
			parameters[13].Value = model.Null2;
			parameters[14].Value = model.Null3;
			parameters[15].Value = model.Null4;
			parameters[16].Value = model.Null5;

			// @@IDENTITY comes back as a numeric value, so Convert.ToInt32 is used rather than a
			// cast; when GetSingle yields null the method returns 0, which callers can treat as no
			// row created.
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
		public bool Update(LANVATO.Model.T_Business_Goods model)
		{
			// Every column except ID is overwritten from the model, so a model that was not loaded
			// in full (for example through GetModel) writes default values over the stored ones.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Business_Goods set ");
			strSql.Append("ParentId=@ParentId,");
			strSql.Append("PictureId=@PictureId,");
			strSql.Append("SpecialPrice=@SpecialPrice,");
			strSql.Append("BusinessId=@BusinessId,");
			strSql.Append("IsGrounding=@IsGrounding,");
			strSql.Append("GoodName=@GoodName,");
			strSql.Append("Perice=@Perice,");
			strSql.Append("Unit=@Unit,");
			strSql.Append("Instruction=@Instruction,");
			strSql.Append("Origin=@Origin,");
			strSql.Append("IsSpecialPrice=@IsSpecialPrice,");
			strSql.Append("State=@State,");
			strSql.Append("Null1=@Null1,");
			strSql.Append("Null2=@Null2,");
			strSql.Append("Null3=@Null3,");
			strSql.Append("Null4=@Null4,");
			strSql.Append("Null5=@Null5");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ParentId", SqlDbType.Int,4),
					new SqlParameter("@PictureId", SqlDbType.Int,4),
					new SqlParameter("@SpecialPrice", SqlDbType.Money,8),
					new SqlParameter("@BusinessId", SqlDbType.Int,4),
					new SqlParameter("@IsGrounding", SqlDbType.Int,4),
					new SqlParameter("@GoodName", SqlDbType.NVarChar,50),
					new SqlParameter("@Perice", SqlDbType.Money,8),
					new SqlParameter("@Unit", SqlDbType.NVarChar,50),
					new SqlParameter("@Instruction", SqlDbType.NVarChar,500),
					new SqlParameter("@Origin", SqlDbType.NVarChar,500),
					new SqlParameter("@IsSpecialPrice", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Null1", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null2", SqlDbType.NVarChar,-1),
					new SqlParameter("@Null3", SqlDbType.NVarChar,50),
					new SqlParameter("@Null4", SqlDbType.NVarChar,50),
					new SqlParameter("@Null5", SqlDbType.NVarChar,50),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			// Index 17 is @ID, the last parameter in the array; it picks the row to update and is
			// not itself changed.
			parameters[0].Value = model.ParentId;
			parameters[1].Value = model.PictureId;
			parameters[2].Value = model.SpecialPrice;
			parameters[3].Value = model.BusinessId;
			parameters[4].Value = model.IsGrounding;
			parameters[5].Value = model.GoodName;
			parameters[6].Value = model.Perice;
			parameters[7].Value = model.Unit;
			parameters[8].Value = model.Instruction;
			parameters[9].Value = model.Origin;
			parameters[10].Value = model.IsSpecialPrice;
			parameters[11].Value = model.State;
			parameters[12].Value = model.Null1;
			parameters[13].Value = model.Null2;
			parameters[14].Value = model.Null3;
			parameters[15].Value = model.Null4;
			parameters[16].Value = model.Null5;
			parameters[17].Value = model.ID;

			// Returns true only if at least one row matched the ID; an unknown ID gives false and
			// no exception.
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
        /// 更新一条数据
        /// </summary>
        public bool SataDelete(int ID)
        {
            // Marks the row with State=1 rather than deleting it; the app listing and search
            // queries below select only State=0 goods, so the row drops out of them but stays in
            // the table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Business_Goods set State=1");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4),
					};
            parameters[0].Value = ID;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0) {
                return true;
            } else {
                return false;
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			// Removes the row for good, unlike SataDelete; returns false when no row had that ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Business_Goods ");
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
			// Deletes every row whose ID appears in the list, and returns true if at least one row
			// went.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from T_Business_Goods ");
            // SafeIdList keeps only the entries that parse as integers; for example "4,'9',abc"
            // becomes "4,9", so only numbers reach the IN clause.
            strSql.Append(" where ID in ("+SafeIdList(IDlist) + ")  ");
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
		public LANVATO.Model.T_Business_Goods GetModel(int ID)
		{
			
			// Reads at most one row by primary key and returns null when no row has that ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ID,ParentId,PictureId,SpecialPrice,BusinessId,IsGrounding,GoodName,Perice,Unit,Instruction,Origin,IsSpecialPrice,State,Null1,Null2,Null3,Null4,Null5 from T_Business_Goods ");
			strSql.Append(" where ID=@ID");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)			};
			parameters[0].Value = ID;

			// The using block disposes the reader on both return paths, including the early return
			// inside the if.
			using (SqlDataReader sdr = DbHelperSQL.ExecuteReader(strSql.ToString(), parameters))
			{
				if (sdr.Read())
				{
					LANVATO.Model.T_Business_Goods model = new LANVATO.Model.T_Business_Goods();
					object ojb;
					ojb = sdr["ID"];
					// A column holding DBNull is skipped, so the property keeps the default given
					// by the model's constructor. The direct (int) and (decimal) unboxing casts
					// require the columns to be exactly int and money; any other SQL type throws
					// InvalidCastException.
					if (ojb != null && ojb != DBNull.Value)
					{
						model.ID = (int)ojb;
					}
					ojb = sdr["ParentId"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.ParentId = (int)ojb;
					}
					ojb = sdr["PictureId"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.PictureId = (int)ojb;
					}
					ojb = sdr["SpecialPrice"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.SpecialPrice = (decimal)ojb;
					}
					ojb = sdr["BusinessId"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.BusinessId = (int)ojb;
					}
					ojb = sdr["IsGrounding"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.IsGrounding = (int)ojb;
					}
					ojb = sdr["GoodName"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.GoodName = ojb.ToString();
					}
					ojb = sdr["Perice"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Perice = (decimal)ojb;
					}
					ojb = sdr["Unit"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Unit = ojb.ToString();
					}
					ojb = sdr["Instruction"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Instruction = ojb.ToString();
					}
					ojb = sdr["Origin"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Origin = ojb.ToString();
					}
					ojb = sdr["IsSpecialPrice"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.IsSpecialPrice = (int)ojb;
					}
					ojb = sdr["State"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.State = (int)ojb;
					}
					ojb = sdr["Null1"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null1 = ojb.ToString();
					}
					ojb = sdr["Null2"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null2 = ojb.ToString();
					}
					ojb = sdr["Null3"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null3 = ojb.ToString();
					}
					ojb = sdr["Null4"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null4 = ojb.ToString();
					}
					ojb = sdr["Null5"];
					if (ojb != null && ojb != DBNull.Value)
					{
						model.Null5 = ojb.ToString();
					}
					sdr.Close();
					return model;
				}
				// Reached only when Read returned false, meaning no row matched.
				return null;
			}
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<LANVATO.Model.T_Business_Goods> GetModelList(string strWhere)
		{
			// strWhere is appended to the SQL text as is, without the where keyword, and must not
			// be null because Trim is called on it; an empty or all-blank string returns the whole
			// table.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ParentId,PictureId,SpecialPrice,BusinessId,IsGrounding,GoodName,Perice,Unit,Instruction,Origin,IsSpecialPrice,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Goods ");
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
			// Same query and strWhere rules as the list overload, but the rows come back untyped
			// as a DataSet from DbHelperSQL.Query.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,ParentId,PictureId,SpecialPrice,BusinessId,IsGrounding,GoodName,Perice,Unit,Instruction,Origin,IsSpecialPrice,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Goods ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
        /// <summary>
        /// Inner-joins each goods row to its drawing through PictureId and to that drawing's
        /// subclass through ChildId, returning the subclass name as bzName. Goods without a
        /// matching drawing or subclass are left out. The argument, when not blank, is appended
        /// after " and ", so it must be a condition without a leading and.
        /// </summary>
        public DataSet GetMoleID(string and) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select tbg.ID,tbs.ClassName bzName,Picture,ParentId, PictureId, SpecialPrice, BusinessId, IsGrounding, GoodName, Perice, Unit, Instruction, Origin, IsSpecialPrice, tbg.State, tbg.Null1, tbg.Null2, tbg.Null3, tbg.Null4, tbg.Null5 ");
            strSql.Append(" from T_Business_Goods tbg,T_Business_StandardDrawings tbsd,T_Business_SubClasses tbs where tbg.PictureId=tbsd.ID and tbsd.ChildId=tbs.ID ");
            if (and.Trim() != "")
            {
                strSql.Append(" and " + and);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Lists one business's goods with State=0, newest ID first, joined to their class and
        /// drawing. ID is passed as a string parameter, so SQL Server converts it when comparing it
        /// with BusinessId.
        /// </summary>
        public DataSet APPgetSp(string ID) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ClassName,tbg.ID,tbs.Picture tbsPicture,tbs.ChildId, ParentId, PictureId, SpecialPrice, BusinessId, IsGrounding, GoodName, Perice, Unit, Instruction, Origin, IsSpecialPrice, tbg.State, tbg.Null1, tbg.Null2, tbg.Null3, tbg.Null4, tbg.Null5 ");
            strSql.Append(" from T_Business_Goods tbg,T_Business_Classes tbc ,T_Business_StandardDrawings tbs ");
            strSql.Append(" where BusinessId=@BusinessId and tbg.ParentId = tbc.ID and tbg.PictureId=tbs.ID and tbg.State=0 order by tbg.ID desc");
            SqlParameter[] parameters = {
                    new SqlParameter("@BusinessId", ID)
                    };
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

         /// <summary>
         /// Searches one business's State=0 goods by a part of their name, newest ID first.
         /// </summary>
         public DataSet NameGetGoodAll(string Name, int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ClassName,tbg.ID,tbs.Picture tbsPicture,tbs.ChildId,ParentId, PictureId, SpecialPrice, BusinessId, IsGrounding, GoodName, Perice, Unit, Instruction, Origin, IsSpecialPrice, tbg.State, tbg.Null1, tbg.Null2, tbg.Null3, tbg.Null4, tbg.Null5 ");
            strSql.Append(" from T_Business_Goods tbg,T_Business_Classes tbc ,T_Business_StandardDrawings tbs ");
            // Name is wrapped in % on both sides, so it matches anywhere in GoodName, and any % or
            // _ inside Name also works as a wildcard. ID is an int, so it is written into the text
            // as digits.
            strSql.Append(" where BusinessId=" + ID + "and GoodName like '%'+@Name+'%' and tbg.ParentId = tbc.ID and tbg.PictureId=tbs.ID and tbg.State=0 order by tbg.ID desc");
            SqlParameter[] parameters = {
                    new SqlParameter("@Name", Name)
                    };
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }


		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public List<LANVATO.Model.T_Business_Goods> GetModelList(int Top,string strWhere,string filedOrder)
		{
			// Top of 0 or less adds no top clause, so every matching row is returned.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,ParentId,PictureId,SpecialPrice,BusinessId,IsGrounding,GoodName,Perice,Unit,Instruction,Origin,IsSpecialPrice,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Goods ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by is always appended, so filedOrder must hold at least one column; an
			// empty value leaves a bare order by in the SQL.
			strSql.Append(" order by " + filedOrder);
			return GetModelListBySql(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			// DataSet version of the overload above, with the same Top, strWhere and filedOrder
			// rules.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ID,ParentId,PictureId,SpecialPrice,BusinessId,IsGrounding,GoodName,Perice,Unit,Instruction,Origin,IsSpecialPrice,State,Null1,Null2,Null3,Null4,Null5 ");
			strSql.Append(" FROM T_Business_Goods ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 通过sql语句得到实体
		/// </summary>
		/// <param name="strSql">查询语句</param>
		/// <returns>实体列表</returns>
		public List<LANVATO.Model.T_Business_Goods> GetModelListBySql(string strSql)
		{
			// Runs any select whose column names match those read below and maps each row into a
			// new model; a query with no rows gives an empty list, never null.
			List<LANVATO.Model.T_Business_Goods> list=new List<LANVATO.Model.T_Business_Goods>();
			using (SqlDataReader sdr = DbHelperSQL.ExecuteReader(strSql.ToString()))
			{
			LANVATO.Model.T_Business_Goods model;
			while (sdr.Read())
			{
				// A new model is made for each row, so every row's DBNull columns keep that
				// model's defaults instead of the previous row's values.
				model = new LANVATO.Model.T_Business_Goods();
				object ojb; 
			    ojb = sdr["ID"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.ID=(int)ojb;
				}
				ojb = sdr["ParentId"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.ParentId=(int)ojb;
				}
				ojb = sdr["PictureId"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.PictureId=(int)ojb;
				}
				ojb = sdr["SpecialPrice"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.SpecialPrice=(decimal)ojb;
				}
				ojb = sdr["BusinessId"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.BusinessId=(int)ojb;
				}
				ojb = sdr["IsGrounding"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.IsGrounding=(int)ojb;
				}
				ojb = sdr["GoodName"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.GoodName=ojb.ToString();
				}
				ojb = sdr["Perice"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Perice=(decimal)ojb;
				}
				ojb = sdr["Unit"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Unit=ojb.ToString();
				}
				ojb = sdr["Instruction"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Instruction=ojb.ToString();
				}
				ojb = sdr["Origin"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Origin=ojb.ToString();
				}
				ojb = sdr["IsSpecialPrice"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.IsSpecialPrice=(int)ojb;
				}
				ojb = sdr["State"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.State=(int)ojb;
				}
				ojb = sdr["Null1"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null1=ojb.ToString();
				}
				ojb = sdr["Null2"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null2=ojb.ToString();
				}
				ojb = sdr["Null3"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null3=ojb.ToString();
				}
				ojb = sdr["Null4"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null4=ojb.ToString();
				}
				ojb = sdr["Null5"];
				if(ojb != null && ojb != DBNull.Value)
				{
					model.Null5=ojb.ToString();
				}
				list.Add(model);
			}
			sdr.Close();
			}
			return list;
		}

		/// <summary>
		/// 获得查询分页数据
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			// Counts the rows matching strWhere, with the same rules as GetModelList: non-null, no
			// where keyword, blank means all rows. Returns 0 if GetSingle yields null.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) FROM T_Business_Goods ");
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
        /// 查询商户结算信息
        /// </summary>
        public DataTable GetAllSettlement(string order, string where, int pageSize, int pageIndex, out int totalCount,string agencyid)
        {
            // Calls the usp_Pager stored procedure with a table name, a column list, a condition
            // string and paging values, and reads the total row count back through the first
            // parameter.
            SqlParameter[] parm = 
            { 
                new SqlParameter("@totalCount", DbType.Int32), //总记录数
                new SqlParameter("@tableName", " T_Businesses tb"), //表名
                new SqlParameter("@columnName", " tb.SettleTime,tb.Null3,tb.StoreName,ServiceTariffing,tb.ID tbID,"
  +"isnull((select SUM(toi.[Money]) from T_Orders tod left join T_Order_Item toi on toi.OrderId=tod.ID\r\n  "
  +"where tod.PayWay=0 and tod.BusinessId=tb.ID and tod.State=0 and tod.DeliveryStatus=1 " + where + "),0) 'zxzf',"
  +"isnull((select SUM(toi.[Money]) from T_Orders tod left join T_Order_Item toi on toi.OrderId=tod.ID "
  +"where tod.PayWay=1 and tod.BusinessId=tb.ID and tod.State=0 and tod.DeliveryStatus=1 " + where + "),0) 'hdfk',"
  +"isnull(( select SUM(toi.[Money]) from T_Orders tod left join T_Order_Item toi on toi.OrderId=tod.ID "
  +"and tod.BusinessId=tb.ID and tod.State=0 and tod.DeliveryStatus=1 " + where + "),0) 'xsze'"), //列名
                new SqlParameter("@orderBy", order), //排序列
                new SqlParameter("@where", " and tb.AuditState=1 and tb.AgencyId='" + (agencyid ?? "").Replace("'", "''") + "'"),  //条件语句 ,不带where 
                new SqlParameter("@pageSize", pageSize), //每页数据量
                new SqlParameter("@pageIndex", pageIndex) //当前页
            };
            
            // The count is only filled in after the procedure has run, so it is read after
            // ExecuteDataTable returns, never before.
            parm[0].Direction = ParameterDirection.Output; //设置总记录数 方向为输出 
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parm);

            totalCount = Convert.ToInt32(parm[0].Value);//解析 总记录数
            return dt;
        }


        public DataTable GetbyGoods(string order, string where, int pageSize, int pageIndex, out int totalCount)
        {
            // Pages the goods listing through usp_Pager. The column list turns Perice into
            // decimal(18,2) and maps IsSpecialPrice 1, and IsGrounding '0', to one fixed label
            // each, with a second label for every other value. The table list names three tables
            // with no join conditions, so any link between tg, tc and tbs has to come through the
            // caller's where text.
            SqlParameter[] parm = 
            { 
                new SqlParameter("@totalCount", DbType.Int32), //总记录数
                new SqlParameter("@tableName", " dbo.T_Business_Goods tg,dbo.T_Business_Classes tc,dbo.T_Business_StandardDrawings tbs "), //表名
                new SqlParameter("@columnName", "  tg.ID,tc.ClassName,tg.GoodName,CONVERT(decimal(18,2), tg.Perice)Perice,case tg.IsSpecialPrice when 1 then '是' else '否' end ISTJ,\r\n    tg.SpecialPrice, (case tg.IsGrounding when '0' THEN '上架' else '下架' end)Grounding,tg.Unit,tg.Instruction "), //列名
                new SqlParameter("@orderBy", order), //排序列
                new SqlParameter("@where",  where),  //条件语句 ,不带where 
                new SqlParameter("@pageSize", pageSize), //每页数据量
                new SqlParameter("@pageIndex", pageIndex) //当前页
            };
            parm[0].Direction = ParameterDirection.Output; //设置总记录数 方向为输出 
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.StoredProcedure, "usp_Pager", parm);
            totalCount = Convert.ToInt32(parm[0].Value);//解析 总记录数
            return dt;
        }


        /// <summary>
        /// Sets State=1 on every listed row, the same change SataDelete makes to one row, and
        /// returns how many rows were changed.
        /// </summary>
        public int DeleteSP(string ids) {
            string sql = "UPDATE T_Business_Goods SET STATE=1 WHERE ID in (" + SafeIdList(ids) + ")";
            return SqlHelper.ExecuteNonQuery(SqlHelper.CONN, CommandType.Text, sql);
        }


        /// <summary>
        /// Sets IsGrounding on every listed row to the given string, which SQL Server converts to
        /// the column type; a null IsGrounding is sent as DBNull. Returns the number of rows
        /// changed.
        /// </summary>
        public int UpdataSXJ(string ids, string IsGrounding) {
            string sql = "UPDATE T_Business_Goods SET IsGrounding=@IsGrounding WHERE ID in (" + SafeIdList(ids) + ")";
            SqlParameter[] parm = {
                                      new SqlParameter("@IsGrounding", (object)IsGrounding ?? DBNull.Value)
                                  };
            return SqlHelper.ExecuteNonQuery(SqlHelper.CONN, CommandType.Text, sql, parm);
        }
         /// <summary>
         /// Updates every row of one business whose ParentId matches, using dpid as the business
         /// and maxid as the parent. Any null argument is sent as DBNull, and an equality test
         /// against NULL matches no rows.
         /// </summary>
         public int UpdataSXJ2(string ids, string IsGrounding,string dpid,string maxid)
         {
             string sql = "UPDATE T_Business_Goods SET IsGrounding=@IsGrounding WHERE ParentId=@ParentId and BusinessId=@BusinessId";
             SqlParameter[] parm = {
                                       new SqlParameter("@IsGrounding", (object)IsGrounding ?? DBNull.Value),
                                       new SqlParameter("@ParentId", (object)maxid ?? DBNull.Value),
                                       new SqlParameter("@BusinessId", (object)dpid ?? DBNull.Value)
                                   };
             return SqlHelper.ExecuteNonQuery(SqlHelper.CONN, CommandType.Text, sql, parm);
         }

        
      /// <summary>
      /// 修改商品价格
      /// </summary>
      public int UpdataSpAddPrice(int ParentId,int ChildId,double price,string BusinessId) 
      {
             // Multiplies Perice by price for one business's State=0 goods. ChildId 0 selects the
             // goods by ParentId; any other ChildId selects goods whose PictureId belongs to a
             // drawing with that ChildId.
             string sql = "";
             if (ChildId == 0)
             {
                 // price is formatted with two decimals and the invariant culture, so the SQL
                 // always gets a period as the decimal sign. For example, 0.9 becomes "0.90" and a
                 // Perice of 100 becomes 90.
                 sql = "update T_Business_Goods set Perice=perice*" + price.ToString("f2", CultureInfo.InvariantCulture) + " where [state]=0 and BusinessId=@BusinessId and ParentId=" + ParentId + "";
             }
             else
             {
                 sql = "update T_Business_Goods set Perice=perice*" + price.ToString("f2", CultureInfo.InvariantCulture) + " where [state]=0 and BusinessId=@BusinessId and PictureId in (select ID from T_Business_StandardDrawings where ChildId=" + ChildId + ")";
             }
             SqlParameter[] parm = {
                                       new SqlParameter("@BusinessId", (object)BusinessId ?? DBNull.Value)
                                   };
             return SqlHelper.ExecuteNonQuery(SqlHelper.CONN, CommandType.Text, sql, parm);
      }

        /// <summary>
        /// 获取有效的
        /// </summary>
         public DataTable GETtbs(string ChildId)
         {
             // Returns a class's drawings except those with State 1. Rows whose State is NULL are
             // also left out, because NULL<>1 is not true in SQL.
             string sql = "SELECT ID,Picture,Creater,[State] FROM T_Business_StandardDrawings where ChildId=@ChildId and [State]<>1";
             SqlParameter[] parm = { 
                                       new SqlParameter("@ChildId",ChildId),                                       
                                   };
             DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql, parm);
             return dt;
         }

        /// <summary>
        /// 获取全部
        /// </summary>
         public DataTable GETtbsTo(string ChildId)
         {
             // Same as GETtbs but with no State filter, so drawings with State 1 or NULL are
             // returned too.
             string sql = "SELECT ID,Picture,Creater,[State] FROM T_Business_StandardDrawings where ChildId=@ChildId";
             SqlParameter[] parm = { 
                                       new SqlParameter("@ChildId",ChildId),                                       
                                   };
             DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.CONN, CommandType.Text, sql, parm);
             return dt;
         }

        /// <summary>
        /// 类目（工具）列表
        /// </summary>
        /// <param name="ID">店铺ID</param>
        /// <param name="ClassName">类目名称</param>
        public DataTable CookByData(int ID, string ClassName, int top)
        {
            // Lists distinct classes with State=0 that have goods in shop ID, limited to top rows.
            // Because the where tests tb.ID, the left joins act as inner joins and classes with no
            // goods there drop out.
            StringBuilder sb = new StringBuilder();
            sb.Append("select DISTINCT top (" + top + ") tbc.ID,tbc.Picture,tbc.ClassName from T_Business_Classes tbc left join T_Business_Goods tbg on tbc.ID =tbg.ParentId left join T_Businesses tb on tb.ID = tbg.BusinessId where tbc.State =0 and tb.ID = '" + ID + "'");
            // The ClassName filter is added only when a name is given.
            if (!string.IsNullOrEmpty(ClassName))
            {
                sb.Append(" and tbc.ClassName like '%'+@ClassName+'%'");
            }
            // The parameter is always sent; ?? "" makes sure it has a value even when ClassName is
            // null and the filter was not added.
            SqlParameter[] parameters = {
                    new SqlParameter("@ClassName", ClassName ?? "")
                    };
            DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 分类(工具)
        /// </summary>
        public DataTable CookByData1(int ID,string ClassName)
        {
            // Same class lookup as CookByData with no row limit, adding the shop's PayWay column;
            // DISTINCT keeps one row per class and PayWay pair.
            StringBuilder sb = new StringBuilder();
            sb.Append("select DISTINCT  tbc.ID,tbc.Picture,tbc.ClassName,tb.PayWay from T_Business_Classes tbc left join T_Business_Goods tbg on tbc.ID =tbg.ParentId left join T_Businesses tb on tb.ID = tbg.BusinessId where tbc.State =0 and tb.ID = '" + ID + "'");
            if (!string.IsNullOrEmpty(ClassName))
            {
                sb.Append(" and tbc.ClassName like '%'+@ClassName+'%'");
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@ClassName", ClassName ?? "")
                    };
            DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 工具总数
        /// </summary>
        public int selectCountTools(int ID, string ClassName)
        {
            // Counts join rows, not distinct classes: a class with three goods in the shop adds 3,
            // so this can be larger than the row count of CookByData1.
            string sql = "select COUNT(1) from T_Business_Classes tbc \r\nleft join T_Business_Goods tbg on tbc.ID = tbg.ParentId\r\nleft join T_Businesses tb on tb.ID = tbg.BusinessId where tbc.State =0 and tb.ID = '" + ID + "'";
            if (!string.IsNullOrEmpty(ClassName))
            {
                sql = sql + " and tbc.ClassName like '%'+@ClassName+'%'";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@ClassName", ClassName ?? "")
                    };
            object obj = DbHelperSQL.GetSingle(sql, parameters);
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
        /// 查询类目的商品
        /// </summary>
        /// <param name="id">类目ID</param>
        public DataTable SelectByGoods(int id, int spId, string strCon, int top)
        {
            StringBuilder sb = new StringBuilder();
            // Lists a class's goods in one business that are listed (IsGrounding=0), have State=0
            // and are not special-price. The Unit column is returned with a fixed text put in
            // front of it.
            sb.Append("select top "+top+"  tbg.ID,tbc.ID TbcID,tbg.GoodName,tbg.Instruction,tbg.Perice,tbst.Picture,('元/'+tbg.Unit)Unit from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =0");
            sb.Append(" and tbc.ID = '"+id+"' and tbg.BusinessId="+spId+"");
            if (!string.IsNullOrEmpty(strCon)) {
                sb.Append(" and tbg.GoodName like '%'+@strCon+'%'");
            }
            // As in the other searches, @strCon is always bound, with null replaced by an empty
            // string, whether or not the like filter was added.
            SqlParameter[] parameters = {
                    new SqlParameter("@strCon", strCon ?? "")
                    };
            DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
            return dt;
        }

         public DataTable SelectByGoods1(int id, int spId, string strCon, int top)
         {
             // Same goods listing as SelectByGoods but also returns Origin and the plain Unit.
             StringBuilder sb = new StringBuilder();
             sb.Append("select top " + top + "  tbg.ID,tbg.Origin,tbc.ID TbcID,tbg.Unit,tbg.GoodName,tbg.Instruction,tbg.Perice,tbst.Picture from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId where tbg.IsGrounding=0 and tbg.State =0 and tbg.IsSpecialPrice =0");
             // With id 0 neither the class nor the business filter is added, so spId is ignored
             // and matching goods of every business come back.
             if (id != 0)
             {
                 sb.Append(" and tbc.ID = '" + id + "' and tbg.BusinessId=" + spId + "");
             }
             if (!string.IsNullOrEmpty(strCon))
             {
                 sb.Append(" and tbg.GoodName like '%'+@strCon+'%'");
             }
             SqlParameter[] parameters = {
                     new SqlParameter("@strCon", strCon ?? "")
                     };
             DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
             return dt;
         }

        /// <summary>
        /// 查询类目的商品总数
        /// </summary>
        public int SelectByGoodsNum(int id, int spID, string strCon)
        {
            // Counts the goods SelectByGoods1 would list without its top limit, with the same rule
            // that id 0 drops both the class and business filters.
            string sql = "select count(1) from T_Business_Goods tbg\r\nleft join T_Business_Classes tbc on tbc.ID = tbg.ParentId\r\nleft join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId\r\n where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =0";
            if (id != 0)
            {
                sql = sql+" and tbc.ID = '" + id + "' and tbg.BusinessId="+spID+"";
            }
            if (!string.IsNullOrEmpty(strCon)) {
                sql = sql + " and tbg.GoodName like '%'+@strCon+'%'";
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@strCon", strCon ?? "")
                    };
            object obj = DbHelperSQL.GetSingle(sql, parameters);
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
        /// 商品特价
        /// </summary>
        public DataTable SelectByGoodsToSpecial(int id, int BId, string strCon, int top)
        {
            // Lists special-price goods (IsSpecialPrice=1) that are listed and have State=0, for
            // one class and business, with the same name filter as the other searches.
            StringBuilder sb = new StringBuilder();
            // One parameter array is shared by every branch, and @strCon is bound even when the
            // query text never uses it.
            SqlParameter[] parameters = {
                    new SqlParameter("@strCon", strCon ?? "")
                    };
            // For top of 2 or less, this branch only builds the select clause; the filters are
            // added after the if chain, and then the query runs.
            if (top <= 2)
            {
                sb.Append("select top(" + top + ") tbg.ID,tbc.ID TbcID,tbg.GoodName,tbg.Instruction,tbg.Perice,tbst.Picture,tbg.SpecialPrice,('元/'+tbg.Unit)Unit from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =1");
            }
            else if(top>2){
                // For top above 2, the query returns up to two rows whose IDs are not among the
                // first top-2 IDs of the same filtered set. With top=5, the inner query picks
                // three IDs and up to two other matches come back.
                StringBuilder sb1 = new StringBuilder();
                sb1.Append("select top 2 tbg.ID,tbc.ID TbcID,tbg.GoodName,tbg.Instruction,tbg.Perice,tbst.Picture,tbg.SpecialPrice,('元/'+tbg.Unit)Unit from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId  where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =1 ");
                sb1.Append(" and tbc.ID = '"+id+"' and tbg.BusinessId="+BId+"");
                if (!string.IsNullOrEmpty(strCon))
                {
                    sb1.Append(" and tbg.GoodName like '%'+@strCon+'%'");
                }
                // The inner query repeats the outer filters, so the rows it leaves out come from
                // the same set the outer query reads.
                sb1.Append(" and tbg.ID not IN(select top " + (top - 2) + " tbg.ID from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId  where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =1 ");
                sb1.Append(" and tbc.ID = '"+id+"' and tbg.BusinessId="+BId+"");
                if (!string.IsNullOrEmpty(strCon))
                {
                    sb1.Append(" and tbg.GoodName like '%'+@strCon+'%'");
                }
                sb1.Append(" )");
                DataTable dt1 = DbHelperSQL.Query(sb1.ToString(), parameters).Tables[0];
                return dt1;
            }
            else
            {
                sb.Append(" and tbc.ID = '"+id+"' and tbg.BusinessId="+BId+"");
                if (!string.IsNullOrEmpty(strCon))
                {
                    sb.Append(" and tbg.GoodName like '%'+@strCon+'%'");
                }
                DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
                return dt;
            }
            // Finishes the top of 2 or less query: the class and business filters and the optional
            // name filter are appended before it runs.
            sb.Append(" and tbc.ID = '"+id+"' and tbg.BusinessId="+BId+"");
            if (!string.IsNullOrEmpty(strCon))
            {
                sb.Append(" and tbg.GoodName like '%'+@strCon+'%'");
            }DataTable dt2 = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
            return dt2;
        }


        /// <summary>
        /// APP商品分类
        /// </summary>
        public DataTable SelectByGoodsSP(int id, string strCon)
        {
            StringBuilder sb = new StringBuilder();
            // Lists the State=0 subclasses whose PrentId equals id. For each, two separate
            // subqueries take one State=0 drawing's ID as tsid and one drawing's Picture. A
            // subclass with no such drawing gets NULL in both columns.
            sb.Append("SELECT tb.id,(SELECT TOP 1 ts.ID FROM dbo.T_Business_StandardDrawings ts WHERE ts.ChildId=tb.ID AND ts.State=0) tsid,tb.ClassName,\r\n                            " +
                            "(SELECT TOP 1 ts.Picture FROM dbo.T_Business_StandardDrawings ts WHERE ts.ChildId=tb.ID AND ts.State=0)Picture FROM T_Business_SubClasses tb WHERE   tb.PrentId="+id+" and tb.State=0 ");
            if (!string.IsNullOrEmpty(strCon))
            {
                sb.Append(" and ClassName like '%'+@strCon+'%'");
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@strCon", strCon ?? "")
                    };
            DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 商品特价(营造主体)
        /// </summary>
        public DataTable SelectByGoodsToSpecial1(int BId)
        {
            // Returns every listed, State=0, special-price good of one business with no class
            // filter or row limit, joined to the business to add its PayWay.
            StringBuilder sb = new StringBuilder();
            sb.Append("select  tbg.ID,tbc.ID TbcID,tbg.GoodName,tbg.Instruction,tbg.Unit,tbg.Perice,tbst.Picture,tbg.SpecialPrice,('元/'+tbg.Unit)Unit,tb.PayWay from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId LEFT JOIN dbo.T_Businesses tb ON tbg.BusinessId=tb.ID where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =1");
            sb.Append(" and tbg.BusinessId=" + BId + "");
            DataTable dt = DbHelperSQL.Query(sb.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 商品特价按名称搜索
        /// </summary>
        public DataTable SelectByGoodsToSpecial2(int BId,string spname)
        {
            // Same as SelectByGoodsToSpecial1 with an optional name search; the like filter is
            // added only when spname is neither null nor empty.
            StringBuilder sb = new StringBuilder();
            sb.Append("select  tbg.ID,tbc.ID TbcID,tbg.GoodName,tbg.Instruction,tbg.Unit,tbg.Perice,tbst.Picture,tbg.SpecialPrice,('元/'+tbg.Unit)Unit,tb.PayWay from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId LEFT JOIN dbo.T_Businesses tb ON tbg.BusinessId=tb.ID where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =1");
            sb.Append(" and tbg.BusinessId=" + BId + "");
            if (spname!="" && spname!=null)
            {
                sb.Append(" and tbg.GoodName like '%'+@spname+'%'");
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@spname", spname ?? "")
                    };
            DataTable dt = DbHelperSQL.Query(sb.ToString(), parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询特价商品总数
        /// </summary>
        public int SelectToCount(int id, int BId, string strCon)
        {
            // Counts special-price goods with the same filters as the listing; id 0 drops both the
            // class and business filters, so BId is then ignored.
            StringBuilder sb = new StringBuilder();
            sb.Append("select count(1) from T_Business_Goods tbg left join T_Business_Classes tbc on tbc.ID = tbg.ParentId left join T_Business_StandardDrawings tbst on tbst.ID = tbg.PictureId  where tbg.IsGrounding=0 and tbg.State =0  and  tbg.IsSpecialPrice =1");
            if (id != 0)
            {
                sb.Append(" and tbc.ID = '" + id + "' and tbg.BusinessId=" + BId + "");
            }
            if (!string.IsNullOrEmpty(strCon)) {
                sb.Append(" and tbg.GoodName like '%'+@strCon+'%'");
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@strCon", strCon ?? "")
                    };
            object obj = DbHelperSQL.GetSingle(sb.ToString(), parameters);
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
        /// 商品详情
        /// </summary>
        public DataTable SelectGoods(int Bid, int Gid)
        {
            // Builds one good's detail row: when IsSpecialPrice is 0, Price and JG1 use Perice,
            // and for any other value they use SpecialPrice; JG is that price converted to text
            // and followed by a fixed text and Unit. For example, with IsSpecialPrice 1, Perice 20
            // and SpecialPrice 15, Price is 15.
            string sql = "SELECT  TB.ID,TBU.ID tbid,TB.GoodName,TBU.OnStart,TBU.OnEnd,TBU.UnderStart,TBU.UnderEnd,TB.Instruction,(CASE WHEN TB.IsSpecialPrice=0 THEN CONVERT(VARCHAR(20),TB.Perice)+'元/'+TB.Unit ELSE CONVERT(VARCHAR(20),tb.SpecialPrice) +'元/'+TB.Unit END)JG,(CASE WHEN TB.IsSpecialPrice=0 THEN TB.Perice ELSE TB.SpecialPrice END)Price,";
            sql = sql + "\r\n('元/'+TB.Unit)Unit,(CASE WHEN TB.IsSpecialPrice=0 THEN TB.Perice ELSE tb.SpecialPrice END)JG1,TBU.StoreName,ts.Picture,TBU.PayWay FROM dbo.T_Business_Goods TB ";
            // Only IsGrounding=0 is required here, not State=0. Testing TBU.ID in the where means
            // a good whose business row is missing returns no row.
            sql = sql + " LEFT JOIN T_Business_StandardDrawings TS ON TB.PictureId=TS.ID LEFT JOIN T_Businesses TBU ON TB.BusinessId=TBU.ID WHERE tb.IsGrounding=0  and TBU.ID=" + Bid + " and TB.ID=" + Gid + "";
             DataTable dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        
        }

        /// <summary>
        /// 整理逗号分隔的ID列表，只保留整数
        /// </summary>
        private static string SafeIdList(string ids)
        {
            // Splits on commas, trims spaces and then single quotes from each piece, and keeps the
            // pieces that parse as int, written back in plain form. For example, " 3,'07',x" gives
            // "3,7". A null input is treated as an empty string.
            List<string> list = new List<string>();
            foreach (string s in (ids ?? "").Split(','))
            {
                int id;
                if (int.TryParse(s.Trim().Trim('\''), out id))
                {
                    list.Add(id.ToString());
                }
            }
            // When no piece parses, the result is an empty string.
            return string.Join(",", list);
        }
        #endregion  BasicMethod
        #region  ExtensionMethod
        #endregion  ExtensionMethod
    }
}
