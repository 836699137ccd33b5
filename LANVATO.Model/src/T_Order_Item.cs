using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 实体类T_Order_Item 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class T_Order_Item
	{
		public T_Order_Item()
		{}
		#region Model
		/// <summary>
		/// Unlike the other records this class is not partial, so it cannot be extended in a second
		/// file.
		/// </summary>
		private int _id;
		private int? _orderid;
		private int? _goodid;
		/// <summary>
		/// Perice and Money are nullable but Number is not, so Money cannot always be derived from
		/// them. For example, a Perice of 2.50 and a Number of 3 would give 7.50, but nothing here
		/// keeps Money in step.
		/// </summary>
		private decimal? _perice;
		/// <summary>
		/// Number is a decimal, so a line can hold a fractional quantity; unset it reads as 0.
		/// </summary>
		private decimal _number;
		private decimal? _money;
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
		public int? OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? GoodId
		{
			set{ _goodid=value;}
			get{return _goodid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public decimal? Perice
		{
			set{ _perice=value;}
			get{return _perice;}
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
		public decimal? Money
		{
			set{ _money=value;}
			get{return _money;}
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
