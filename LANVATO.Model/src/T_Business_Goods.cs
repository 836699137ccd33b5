using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 机构商品表
	/// </summary>
	[Serializable]
	public partial class T_Business_Goods
	{
		public T_Business_Goods()
		{}
		#region Model
		/// <summary>
		/// Plain data record for a shop's item; setters store values unchecked.
		/// </summary>
		private int _id;
		private int? _parentid;
		private int? _pictureid;
		/// <summary>
		/// Both flags start at 0 on a new instance, so a new item is listed (IsGrounding 0) and not on special
		/// price until set.
		/// </summary>
		private int? _isgrounding = 0;
		private int? _isspecialprice = 0;
		/// <summary>
		/// Nothing here ties SpecialPrice to IsSpecialPrice; either can be set without the other,
		/// and a price can be null while the flag is 1.
		/// </summary>
		private decimal? _specialprice;
		private int? _businessid;
		private string _goodname;
		/// <summary>
		/// The misspelling is part of the property name Perice and must be kept wherever it is
		/// referenced.
		/// </summary>
		private decimal? _perice;
		private string _unit;
		private string _instruction;
		private string _origin;
		/// <summary>
		/// State has no starting value, so a new instance reads null.
		/// </summary>
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;
		/// <summary>
		/// 主键
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 商品蓬类ID
		/// </summary>
		public int? ParentId
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		/// <summary>
		/// 图片ID
		/// </summary>
		public int? PictureId
		{
			set{ _pictureid=value;}
			get{return _pictureid;}
		}
		/// <summary>
		/// 机构店铺商品是否上架
		/// </summary>
		public int? IsGrounding
		{
			set{ _isgrounding=value;}
			get{return _isgrounding;}
		}
		/// <summary>
		/// 是否有特价
		/// </summary>
		public int? IsSpecialPrice
		{
			set{ _isspecialprice=value;}
			get{return _isspecialprice;}
		}
		/// <summary>
		/// 特价
		/// </summary>
		public decimal? SpecialPrice
		{
			set{ _specialprice=value;}
			get{return _specialprice;}
		}
		/// <summary>
		/// 机构店铺ID
		/// </summary>
		public int? BusinessId
		{
			set{ _businessid=value;}
			get{return _businessid;}
		}
		/// <summary>
		/// 商品名称
		/// </summary>
		public string GoodName
		{
			set{ _goodname=value;}
			get{return _goodname;}
		}
		/// <summary>
		/// 单价
		/// </summary>
		public decimal? Perice
		{
			set{ _perice=value;}
			get{return _perice;}
		}
		/// <summary>
		/// 单位
		/// </summary>
		public string Unit
		{
			set{ _unit=value;}
			get{return _unit;}
		}
		/// <summary>
		/// 介绍
		/// </summary>
		public string Instruction
		{
			set{ _instruction=value;}
			get{return _instruction;}
		}
		/// <summary>
		/// 产地
		/// </summary>
		public string Origin
		{
			set{ _origin=value;}
			get{return _origin;}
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
