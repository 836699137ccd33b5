using System;
namespace LANVATO.Model
{
	/// <summary>
	/// 代理表的实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Agencys
	{
		/// <summary>
		/// Parameterless constructor kept for serializers and mappers.
		/// </summary>
		public T_Agencys()
		{}
		#region Model
		/// <summary>
		/// Same layout as the merchant record: private backing fields, plain properties and
		/// Serializable, so instances can be copied whole.
		/// </summary>
		private int _id;
		private int? _userid;
		private string _e_mail;
		private string _agencyname;
		private string _servicetariffing;
		private string _address;
		private string _linkman;
		private string _tel;
		private string _cardid;
		private string _bankname;
		private string _bankaccount;
		/// <summary>
		/// Longitude and latitude are strings and must be parsed before any distance or radius
		/// check.
		/// </summary>
		private string _longitude;
		private string _latitude;
		/// <summary>
		/// Radius is a plain decimal, not nullable, so an unset record reads as 0 rather than null.
		/// </summary>
		private decimal _radius;
		private string _area;
		/// <summary>
		/// Unlike the merchant record, audit state has no initial value here, so it stays null
		/// until set.
		/// </summary>
		private int? _auditstate;
		/// <summary>
		/// Auditor is a string in this class but a nullable int in the merchant record, so the two
		/// cannot be compared directly.
		/// </summary>
		private string _auditor;
		private DateTime? _audittime;
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;
		/// <summary>
		/// The bounding-box fields are declared after the spare columns, but the order in which
		/// fields are declared has no effect on how properties are accessed.
		/// </summary>
		private string _maxlongitude;
		private string _maxlatitude;
		private string _minlongitude;
		private string _minlatitude;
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
		public string AgencyName
		{
			set{ _agencyname=value;}
			get{return _agencyname;}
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
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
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
		public string Tel
		{
			set{ _tel=value;}
			get{return _tel;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string CardId
		{
			set{ _cardid=value;}
			get{return _cardid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string BankName
		{
			set{ _bankname=value;}
			get{return _bankname;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string BankAccount
		{
			set{ _bankaccount=value;}
			get{return _bankaccount;}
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
		public decimal Radius
		{
			set{ _radius=value;}
			get{return _radius;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Area
		{
			set{ _area=value;}
			get{return _area;}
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
		public string Auditor
		{
			set{ _auditor=value;}
			get{return _auditor;}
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
		#endregion Model

	}
}
