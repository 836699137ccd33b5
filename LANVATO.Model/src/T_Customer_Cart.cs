using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 实体类T_Customer_Cart 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Customer_Cart
	{
		public T_Customer_Cart()
		{}
		#region Model
		/// <summary>
		/// One cart row joins a customer, a store and a goods id; all three may be null, so a query
		/// filtering on them will skip rows where they are missing.
		/// </summary>
		private int _id;
		private int? _storeid;
		private int? _customerid;
		private int? _goodsid;
		/// <summary>
		/// Number is a non-null decimal, so it can hold a fractional quantity, and an unset row
		/// reads as 0.
		/// </summary>
		private decimal _number;
		/// <summary>
		/// CreateTime is nullable, so ordering by it has to decide where rows without a time go.
		/// </summary>
		private DateTime? _createtime;
		private int? _state;
		/// <summary>
		/// Spare string columns with no meaning in this class.
		/// </summary>
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? StoreId
		{
			set{ _storeid=value;}
			get{return _storeid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? GoodsId
		{
			set{ _goodsid=value;}
			get{return _goodsid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public decimal Number
		{
			set{ _number=value;}
			get{return _number;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Null1
		{
			set{ _null1=value;}
			get{return _null1;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Null2
		{
			set{ _null2=value;}
			get{return _null2;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Null3
		{
			set{ _null3=value;}
			get{return _null3;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Null4
		{
			set{ _null4=value;}
			get{return _null4;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Null5
		{
			set{ _null5=value;}
			get{return _null5;}
		}
		#endregion Model

	}
}
