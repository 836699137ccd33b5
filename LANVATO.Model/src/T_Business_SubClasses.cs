using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 商家店铺分类表的实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Business_SubClasses
	{
		public T_Business_SubClasses()
		{}
		#region Model
		/// <summary>
		/// The whole set of fields is copied on serialization, so adding one changes the serialized
		/// shape.
		/// </summary>
		private int _id;
		private string _classname;
		/// <summary>
		/// PrentId names the parent category row; null leaves the row without a parent, which makes
		/// it a top-level entry.
		/// </summary>
		private int? _prentid;
		private DateTime? _createtime;
		/// <summary>
		/// Creater is a nullable int, so it holds the id of the creating user rather than a name.
		/// </summary>
		private int? _creater;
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
		public string ClassName
		{
			set{ _classname=value;}
			get{return _classname;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? PrentId
		{
			set{ _prentid=value;}
			get{return _prentid;}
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
		public int? Creater
		{
			set{ _creater=value;}
			get{return _creater;}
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
