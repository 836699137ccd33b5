using System;

namespace LANVATO.Model
{
	/// <summary>
	/// 标准图纸表
	/// </summary>
	[Serializable]
	public class T_Business_StandardDrawings
	{
		#region Model
		/// <summary>
		/// Plain data record with no checks: every setter stores whatever it is given, so any rule
		/// on these values lives outside this class.
		/// </summary>
		private int _id;
		/// <summary>
		/// Nullable, so a record can carry no parent link at all; the existing note says 1 marks a
		/// parent entry.
		/// </summary>
		private int? _childid;
		private string _picture;
		private DateTime? _createtime;
		private int? _creater;
		private int? _state;
		/// <summary>
		/// The five reserved text fields are never read here; they keep the record shape in step
		/// with other records that carry the same five.
		/// </summary>
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;

		public T_Business_StandardDrawings()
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
		/// 默认1为父级
		/// </summary>
		public int? ChildId
		{
			set{ _childid=value;}
			get{return _childid;}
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
		/// 上传时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 上传人
		/// </summary>
		public int? Creater
		{
			set{ _creater=value;}
			get{return _creater;}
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
