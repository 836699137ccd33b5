using System;

namespace LANVATO.Model
{
	/// <summary>
	/// 配送员评价表
	/// </summary>
	[Serializable]
	public class T_Deliveryman_Appraises
	{
		#region Model
		/// <summary>
		/// Plain data record for one courier review; setters store values unchecked.
		/// </summary>
		private int _id;
		private int? _deliverymanid;
		/// <summary>
		/// Nullable int id of the reviewer; which record it points to is not fixed here.
		/// </summary>
		private int? _appraiser;
		/// <summary>
		/// Free text with no length or empty check in this class.
		/// </summary>
		private string _note;
		private DateTime? _appraisetime;
		private int? _state;
		/// <summary>
		/// Reserved text fields, never read here.
		/// </summary>
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;

		public T_Deliveryman_Appraises()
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
		/// 配送员ID
		/// </summary>
		public int? DeliverymanId
		{
			set{ _deliverymanid=value;}
			get{return _deliverymanid;}
		}
		/// <summary>
		/// 评价人
		/// </summary>
		public int? Appraiser
		{
			set{ _appraiser=value;}
			get{return _appraiser;}
		}
		/// <summary>
		/// 评价内容
		/// </summary>
		public string Note
		{
			set{ _note=value;}
			get{return _note;}
		}
		/// <summary>
		/// 评价日期
		/// </summary>
		public DateTime? AppraiseTime
		{
			set{ _appraisetime=value;}
			get{return _appraisetime;}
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
