using System;

namespace LANVATO.Model
{
	/// <summary>
	/// 客户收藏门店
	/// </summary>
	[Serializable]
	public class T_Customer_CollectionShops
	{
		#region Model
		/// <summary>
		/// Plain data record linking one customer to one shop; nothing here stops the same pair
		/// being recorded twice.
		/// </summary>
		private int _id;
		/// <summary>
		/// Spelt with a double s here, unlike BusinessId in other records; the property keeps that
		/// spelling.
		/// </summary>
		private int? _bussinessid;
		private int? _customerid;
		private DateTime? _createtime;
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;

		public T_Customer_CollectionShops()
		{}

		/// <summary>
		/// 主键
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 门店ID
		/// </summary>
		public int? BussinessId
		{
			set{ _bussinessid=value;}
			get{return _bussinessid;}
		}
		/// <summary>
		/// 客户ID
		/// </summary>
		public int? CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 收藏时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 预留字段1
		/// </summary>
		public string Null1
		{
			set{ _null1=value;}
			get{return _null1;}
		}
		/// <summary>
		/// 预留字段2
		/// </summary>
		public string Null2
		{
			set{ _null2=value;}
			get{return _null2;}
		}
		/// <summary>
		/// 预留字段3
		/// </summary>
		public string Null3
		{
			set{ _null3=value;}
			get{return _null3;}
		}
		/// <summary>
		/// 预留字段4
		/// </summary>
		public string Null4
		{
			set{ _null4=value;}
			get{return _null4;}
		}
		/// <summary>
		/// 预留字段5
		/// </summary>
		public string Null5
		{
			set{ _null5=value;}
			get{return _null5;}
		}
		#endregion Model

	}
}
