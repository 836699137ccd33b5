using System;

namespace LANVATO.Model
{
	/// <summary>
	/// 配送员表
	/// </summary>
	[Serializable]
	public class T_Deliveryman
	{
		#region Model
		/// <summary>
		/// Plain data record; every setter stores its value unchecked.
		/// </summary>
		private int _id;
		private int? _userid;
		private int? _agencyid;
		private string _e_mail;
		private string _deliverymanname;
		private string _address;
		/// <summary>
		/// Coordinates are held as text, so a caller must parse them before any distance or range
		/// test, and may meet null or empty strings.
		/// </summary>
		private string _longitude;
		private string _latitude;
		private string _tel;
		private string _cardid;
		/// <summary>
		/// Held as free text, not a DateTime, unlike the other time fields.
		/// </summary>
		private string _deliverytime;
		private int? _experience;
		private string _tool;
		private int? _settlement;
		private int? _auditstate;
		private int? _auditor;
		private string _area;
		/// <summary>
		/// Nullable decimal; null means no range has been set, which differs from a range of 0.
		/// </summary>
		private decimal? _radius;
		/// <summary>
		/// Starts at 0 on a new instance while State and the audit fields start null.
		/// </summary>
		private int? _isonline = 0;
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;
		/// <summary>
		/// Declared after the reserved fields, but AuditTime is exposed beside the other audit
		/// properties.
		/// </summary>
		private DateTime? _audittime;
		/// <summary>
		/// The four bounds are text like Longitude and Latitude; nothing here keeps the minimum
		/// below the maximum.
		/// </summary>
		private string _maxlongitude;
		private string _maxlatitude;
		private string _minlongitude;
		private string _minlatitude;

		public T_Deliveryman()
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
		/// 用户ID
		/// </summary>
		public int? UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// 机构代理ID
		/// </summary>
		public int? AgencyId
		{
			set{ _agencyid=value;}
			get{return _agencyid;}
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
		/// 配送人员名字
		/// </summary>
		public string DeliverymanName
		{
			set{ _deliverymanname=value;}
			get{return _deliverymanname;}
		}
		/// <summary>
		/// 地址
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
		/// 手机号
		/// </summary>
		public string Tel
		{
			set{ _tel=value;}
			get{return _tel;}
		}
		/// <summary>
		/// 身份证
		/// </summary>
		public string CardId
		{
			set{ _cardid=value;}
			get{return _cardid;}
		}
		/// <summary>
		/// 送货时间
		/// </summary>
		public string DeliveryTime
		{
			set{ _deliverytime=value;}
			get{return _deliverytime;}
		}
		/// <summary>
		/// 送货经验
		/// </summary>
		public int? Experience
		{
			set{ _experience=value;}
			get{return _experience;}
		}
		/// <summary>
		/// 配送工具
		/// </summary>
		public string Tool
		{
			set{ _tool=value;}
			get{return _tool;}
		}
		/// <summary>
		/// 收入所得
		/// </summary>
		public int? Settlement
		{
			set{ _settlement=value;}
			get{return _settlement;}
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
		/// 审核人
		/// </summary>
		public int? Auditor
		{
			set{ _auditor=value;}
			get{return _auditor;}
		}
		/// <summary>
		/// 审核时间
		/// </summary>
		public DateTime? AuditTime
		{
			set{ _audittime=value;}
			get{return _audittime;}
		}
		/// <summary>
		/// 所在地址
		/// </summary>
		public string Area
		{
			set{ _area=value;}
			get{return _area;}
		}
		/// <summary>
		/// 服务范围
		/// </summary>
		public decimal? Radius
		{
			set{ _radius=value;}
			get{return _radius;}
		}
		/// <summary>
		/// 是否在线
		/// </summary>
		public int? IsOnline
		{
			set{ _isonline=value;}
			get{return _isonline;}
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
		/// <summary>
		/// 最大经度
		/// </summary>
		public string MaxLongitude
		{
			set{ _maxlongitude=value;}
			get{return _maxlongitude;}
		}
		/// <summary>
		/// 最大纬度
		/// </summary>
		public string MaxLatitude
		{
			set{ _maxlatitude=value;}
			get{return _maxlatitude;}
		}
		/// <summary>
		/// 最小经度
		/// </summary>
		public string MinLongitude
		{
			set{ _minlongitude=value;}
			get{return _minlongitude;}
		}
		/// <summary>
		/// 最小纬度
		/// </summary>
		public string MinLatitude
		{
			set{ _minlatitude=value;}
			get{return _minlatitude;}
		}
		#endregion Model

	}
}
