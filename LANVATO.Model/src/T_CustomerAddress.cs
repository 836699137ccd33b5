using System;
namespace LANVATO.Model
{
	/// <summary>
	/// T_CustomerAddress:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_CustomerAddress
	{
		public T_CustomerAddress()
		{}
		#region Model
		/// <summary>
		/// Plain data record for one customer address; setters store values unchecked.
		/// </summary>
		private int _id;
		private int? _customerid;
		private string _address;
		/// <summary>
		/// Coordinates are text and must be parsed before use; null or empty is possible.
		/// </summary>
		private string _longitude;
		private string _latitude;
		private DateTime? _createtime;
		/// <summary>
		/// Starts at 0 on a new instance, which the data-access queries read as the default address; nothing
		/// here keeps a single default per customer.
		/// </summary>
		private int? _default = 0;
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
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
		/// 客户地址
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 经度
		/// </summary>
		public string Longitude
		{
			set{ _longitude=value;}
			get{return _longitude;}
		}
		/// <summary>
		/// 纬度
		/// </summary>
		public string Latitude
		{
			set{ _latitude=value;}
			get{return _latitude;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 默认
		/// </summary>
		public int? Default
		{
			set{ _default=value;}
			get{return _default;}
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
		/// 空1
		/// </summary>
		public string Null1
		{
			set{ _null1=value;}
			get{return _null1;}
		}
		/// <summary>
		/// 空2
		/// </summary>
		public string Null2
		{
			set{ _null2=value;}
			get{return _null2;}
		}
		/// <summary>
		/// 空3
		/// </summary>
		public string Null3
		{
			set{ _null3=value;}
			get{return _null3;}
		}
		/// <summary>
		/// 空4
		/// </summary>
		public string Null4
		{
			set{ _null4=value;}
			get{return _null4;}
		}
		/// <summary>
		/// 空5
		/// </summary>
		public string Null5
		{
			set{ _null5=value;}
			get{return _null5;}
		}
		#endregion Model

	}
}
