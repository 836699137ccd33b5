using System;

namespace LANVATO.Model
{
	/// <summary>
	/// 客户表
	/// </summary>
	[Serializable]
	public class T_Customer
	{
		#region Model
		/// <summary>
		/// Plain data record for a customer; setters store values unchecked.
		/// </summary>
		private int _id;
		private int? _userid;
		private string _e_mail;
		private string _customername;
		/// <summary>
		/// The property is NiceName as spelt; callers must use that name.
		/// </summary>
		private string _nicename;
		/// <summary>
		/// Held as text, so any value, including null or empty, is accepted.
		/// </summary>
		private string _sex;
		private string _tel;
		private DateTime? _createtime;
		/// <summary>
		/// Auditor and AuditState start at 0 on a new instance, while AuditTime and State start
		/// null, so 0 here can mean not yet set.
		/// </summary>
		private int? _auditor = 0;
		private int? _auditstate = 0;
		private DateTime? _audittime;
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;

		public T_Customer()
		{}

		/// <summary>
		/// 客户ID
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		public int? UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 邮箱
		/// </summary>
		public string E_mail
		{
			set{ _e_mail=value;}
			get{return _e_mail;}
		}
		/// <summary>
		/// 姓名
		/// </summary>
		public string CustomerName
		{
			set{ _customername=value;}
			get{return _customername;}
		}
		/// <summary>
		/// 昵称
		/// </summary>
		public string NiceName
		{
			set{ _nicename=value;}
			get{return _nicename;}
		}
		/// <summary>
		/// 性别
		/// </summary>
		public string Sex
		{
			set{ _sex=value;}
			get{return _sex;}
		}
		/// <summary>
		/// 手机
		/// </summary>
		public string Tel
		{
			set{ _tel=value;}
			get{return _tel;}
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
		/// 审核人
		/// </summary>
		public int? Auditor
		{
			set{ _auditor=value;}
			get{return _auditor;}
		}
		/// <summary>
		/// 审核状态
		/// </summary>
		public int? AuditState
		{
			set{ _auditstate=value;}
			get{return _auditstate;}
		}
		/// <summary>
		/// 审核时间
		/// </summary>
		public DateTime?AuditTime
		{
			set{ _audittime=value;}
			get{return _audittime;}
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
