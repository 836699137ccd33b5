using System;
namespace LANVATO.Model
{
	/// <summary>
	/// T_Business_Partner:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class T_Business_Partner
	{
		public T_Business_Partner()
		{}
		#region Model
		/// <summary>
		/// Each partner row points at a merchant through BusinessId; a null value leaves the row
		/// unlinked.
		/// </summary>
		private int _id;
		private int? _businessid;
		private string _name;
		private string _tel;
		private string _bankname;
		/// <summary>
		/// Bank name and account are held as plain strings with no format check in this class.
		/// </summary>
		private string _bankaccount;
		/// <summary>
		/// File is a string, so this class holds a name or path for the file, never its contents.
		/// </summary>
		private string _file;
		/// <summary>
		/// State starts at zero rather than null, so a new partner reads as zero until it is
		/// changed.
		/// </summary>
		private int? _state=0;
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
		public int? BusinessId
		{
			set{ _businessid=value;}
			get{return _businessid;}
		}
		/// <summary>
		/// Auto-generated property.
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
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
