using System;
namespace LANVATO.Model
{
	/// <summary>
	/// T_Business_Area:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Business_Area
	{
		public T_Business_Area()
		{}
		#region Model
		/// <summary>
		/// Plain data record for a shop's service band; setters store values unchecked.
		/// </summary>
		private int _id;
		private int? _businessid;
		/// <summary>
		/// Nothing here keeps MinRadius at or below MaxRadius, or either non-negative.
		/// </summary>
		private decimal? _maxradius;
		private decimal? _minradius;
		/// <summary>
		/// The misspelling is part of the property name StartingPerice and must be kept wherever it
		/// is referenced.
		/// </summary>
		private decimal? _startingperice;
		private DateTime? _createtime;
		/// <summary>
		/// Starts at 0 on a new instance, unlike the State fields of most other records, which
		/// start null.
		/// </summary>
		private int? _state = 0;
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
		/// 机构店铺ID
		/// </summary>
		public int? BusinessId
		{
			set{ _businessid=value;}
			get{return _businessid;}
		}
		/// <summary>
		/// 最大半径
		/// </summary>
		public decimal? MaxRadius
		{
			set{ _maxradius=value;}
			get{return _maxradius;}
		}
		/// <summary>
		/// 最小半径
		/// </summary>
		public decimal? MinRadius
		{
			set{ _minradius=value;}
			get{return _minradius;}
		}
		/// <summary>
		/// 起步价
		/// </summary>
		public decimal? StartingPerice
		{
			set{ _startingperice=value;}
			get{return _startingperice;}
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
