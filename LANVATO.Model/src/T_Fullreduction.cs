using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 实体类T_Sj_Fullreduction 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Fullreduction
	{
		public T_Fullreduction()
		{}

		#region Model
		private int _id;
		private int _b_id;
		/// <summary>
		/// Price and reduce are strings, so they must be parsed before comparing against an order
		/// total. For example, a Price of "50" with a reduce of "5" would take 5 off an order of 50
		/// or more.
		/// </summary>
		private string _price;
		private string _reduce;
		/// <summary>
		/// State is a non-null int; only 1 marks a rule as enabled, so the default 0 is off.
		/// </summary>
		private int _state;
		private string _null1;
		private string _null2;
		/// <summary>
		/// The last three spare fields are spelled Nul3 to Nul5, unlike Null1 and Null2; mapping
		/// code must use these exact names.
		/// </summary>
		private string _nul3;
		private string _nul4;
		private string _nul5;
		/// <summary>
		/// 自增列
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 商家id
		/// </summary>
		public int b_ID
		{
			set{ _b_id=value;}
			get{return _b_id;}
		}
		/// <summary>
		/// 满足价格
		/// </summary>
		public string Price
		{
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 减免价格
		/// </summary>
		public string reduce
		{
			set{ _reduce=value;}
			get{return _reduce;}
		}
		/// <summary>
		/// 状态 ==1启用
		/// </summary>
		public int State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 空字段
		/// </summary>
		public string Null1
		{
			set{ _null1=value;}
			get{return _null1;}
		}
		/// <summary>
		/// 空字段
		/// </summary>
		public string Null2
		{
			set{ _null2=value;}
			get{return _null2;}
		}
		/// <summary>
		/// 空字段
		/// </summary>
		public string Nul3
		{
			set{ _nul3=value;}
			get{return _nul3;}
		}
		/// <summary>
		/// 空字段
		/// </summary>
		public string Nul4
		{
			set{ _nul4=value;}
			get{return _nul4;}
		}
		/// <summary>
		/// 空字段
		/// </summary>
		public string Nul5
		{
			set{ _nul5=value;}
			get{return _nul5;}
		}
		#endregion Model

	}
}
