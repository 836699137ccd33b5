using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 实体类T_Business_Appraises 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Business_Appraises
	{
		public T_Business_Appraises()
		{}
		#region Model
		private int _id;
		private int? _businessid;
		/// <summary>
		/// Appraiser is a nullable int, so it holds the reviewer's id; null means no reviewer is
		/// linked.
		/// </summary>
		private int? _appraiser;
		/// <summary>
		/// AppraiseType is a nullable int; its values are not defined in this class.
		/// </summary>
		private int? _appraisetype;
		private string _note;
		/// <summary>
		/// AppraiseTime is nullable, so sorting reviews by time needs a rule for rows without one.
		/// </summary>
		private DateTime? _appraisetime;
		/// <summary>
		/// Spare string columns with no meaning in this class.
		/// </summary>
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;
		/// <summary>
		/// State is declared last but starts at zero, so a new review reads as zero until set.
		/// </summary>
		private int? _state=0;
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
		public int? BusinessId
		{
			set{ _businessid=value;}
			get{return _businessid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? Appraiser
		{
			set{ _appraiser=value;}
			get{return _appraiser;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? AppraiseType
		{
			set{ _appraisetype=value;}
			get{return _appraisetype;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Note
		{
			set{ _note=value;}
			get{return _note;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public DateTime? AppraiseTime
		{
			set{ _appraisetime=value;}
			get{return _appraisetime;}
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
