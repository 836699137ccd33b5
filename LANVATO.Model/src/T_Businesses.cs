using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 商家表的实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Businesses
	{
		/// <summary>
		/// The empty constructor lets the serializer and data-mapping code build an instance before
		/// setting its properties.
		/// </summary>
		public T_Businesses()
		{}
		#region Model
		/// <summary>
		/// Every field lives in a private backing field and is exposed only through a plain
		/// property, so the serializer copies the whole record field by field.
		/// </summary>
		private int _id;
		/// <summary>
		/// Nullable ints let a row with no linked user or agency load without a substitute zero
		/// being invented.
		/// </summary>
		private int? _userid;
		private string _e_mail;
		private int? _agencyid;
		private string _storename;
		private string _storetype;
		private string _btorelogourl;
		private string _linkman;
		private string _address;
		/// <summary>
		/// Coordinates are held as strings, so any numeric comparison has to parse them first and
		/// must cope with null or text that is not a number.
		/// </summary>
		private string _longitude;
		private string _latitude;
		/// <summary>
		/// The max and min longitude and latitude form a bounding box next to the point above; each
		/// is a string, so nothing here keeps min below max.
		/// </summary>
		private string _maxlongitude;
		private string _maxlatitude;
		private string _minlongitude;
		private string _minlatitude;
		private string _servicetariffing;
		private string _tel;
		private string _mainbusiness;
		private string _settlement;
		/// <summary>
		/// The two pairs of start and end times are strings, so nothing here checks their format or
		/// that a start comes before its end.
		/// </summary>
		private string _onstart;
		private string _onend;
		private string _understart;
		private string _underend;
		private int? _isbusiness;
		private int? _payway;
		/// <summary>
		/// Auditor and audit state start at zero rather than null, so a new record reads as zero
		/// until someone sets them.
		/// </summary>
		private int? _auditor=0;
		private int? _auditstate=0;
		private DateTime? _audittime;
		private string _settletime;
		private string _file;
		private int? _state;
		/// <summary>
		/// Null1 to Null5 are spare string columns with no meaning in this class; anything stored
		/// in them is up to the caller.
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
		public int? UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string E_mail
		{
			set{ _e_mail=value;}
			get{return _e_mail;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? AgencyId
		{
			set{ _agencyid=value;}
			get{return _agencyid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string StoreName
		{
			set{ _storename=value;}
			get{return _storename;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string StoreType
		{
			set{ _storetype=value;}
			get{return _storetype;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string BtoreLogoUrl
		{
			set{ _btorelogourl=value;}
			get{return _btorelogourl;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string LinkMan
		{
			set{ _linkman=value;}
			get{return _linkman;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Longitude
		{
			set{ _longitude=value;}
			get{return _longitude;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Latitude
		{
			set{ _latitude=value;}
			get{return _latitude;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string MaxLongitude
		{
			set{ _maxlongitude=value;}
			get{return _maxlongitude;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string MaxLatitude
		{
			set{ _maxlatitude=value;}
			get{return _maxlatitude;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string MinLongitude
		{
			set{ _minlongitude=value;}
			get{return _minlongitude;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string MinLatitude
		{
			set{ _minlatitude=value;}
			get{return _minlatitude;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string ServiceTariffing
		{
			set{ _servicetariffing=value;}
			get{return _servicetariffing;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Tel
		{
			set{ _tel=value;}
			get{return _tel;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string MainBusiness
		{
			set{ _mainbusiness=value;}
			get{return _mainbusiness;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Settlement
		{
			set{ _settlement=value;}
			get{return _settlement;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string OnStart
		{
			set{ _onstart=value;}
			get{return _onstart;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string OnEnd
		{
			set{ _onend=value;}
			get{return _onend;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string UnderStart
		{
			set{ _understart=value;}
			get{return _understart;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string UnderEnd
		{
			set{ _underend=value;}
			get{return _underend;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? IsBusiness
		{
			set{ _isbusiness=value;}
			get{return _isbusiness;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? PayWay
		{
			set{ _payway=value;}
			get{return _payway;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? Auditor
		{
			set{ _auditor=value;}
			get{return _auditor;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public int? AuditState
		{
			set{ _auditstate=value;}
			get{return _auditstate;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public DateTime? AuditTime
		{
			set{ _audittime=value;}
			get{return _audittime;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string SettleTime
		{
			set{ _settletime=value;}
			get{return _settletime;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string File
		{
			set{ _file=value;}
			get{return _file;}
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
