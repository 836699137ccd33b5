using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 门店分类表
	/// </summary>
	[Serializable]
	public partial class T_Business_Classes
	{
		public T_Business_Classes()
		{}
		#region Model
		/// <summary>
		/// Plain data record for a shop category; setters store values unchecked.
		/// </summary>
		private int _id;
		private string _classname;
		private string _picture;
		private DateTime? _createtime;
		private int? _creater;
		/// <summary>
		/// The existing note gives 1 as the usable state; State has no starting value, so a new
		/// instance reads null, not 1.
		/// </summary>
		private int? _state;
		/// <summary>
		/// Reserved text fields, never read in this class.
		/// </summary>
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
		/// 分类名称
		/// </summary>
		public string ClassName
		{
			set{ _classname=value;}
			get{return _classname;}
		}
		/// <summary>
		/// 图片路径
		/// </summary>
		public string Picture
		{
			set{ _picture=value;}
			get{return _picture;}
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
		/// 创建人
		/// </summary>
		public int? Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		/// <summary>
		/// 1为可用状态
		/// </summary>
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		/// <summary>
		/// 预留字段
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
