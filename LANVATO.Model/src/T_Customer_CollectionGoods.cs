using System;

namespace LANVATO.Model
{
	/// <summary>
	/// 客户收藏商品表
	/// </summary>
	[Serializable]
	public class T_Customer_CollectionGoods
	{
		#region Model
		/// <summary>
		/// Plain data record linking one customer to one item; nothing here stops the same pair
		/// being recorded twice.
		/// </summary>
		private int _id;
		/// <summary>
		/// The property is GoodId as spelt here; other records use other spellings for item ids.
		/// </summary>
		private int? _goodid;
		private int? _customerid;
		private DateTime? _createtime;
		private int? _state;
		/// <summary>
		/// Reserved text fields, never read here.
		/// </summary>
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;

		public T_Customer_CollectionGoods()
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
		/// 商品ID
		/// </summary>
		public int? GoodId
		{
			set{ _goodid=value;}
			get{return _goodid;}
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
