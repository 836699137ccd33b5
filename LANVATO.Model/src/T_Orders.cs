/*
 * Holds one order record as a serializable set of get/set properties over private fields, with no
 * logic beyond storing values. Five status fields start at 0 on construction, while the rest start
 * null. Callers therefore see 0 rather than null for those five until they set them.
 */
using System;

namespace LANVATO.Model
{
	/// <summary>
	/// T_Orders:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class T_Orders
	{
		public T_Orders()
		{}
		#region Model
		private int _id;
		private string _yh;
		private string _orderid;
		private int? _customerid;
		private string _receiver;
		private string _address;
		private string _tel;
		private int? _businessid;
		/// <summary>
		/// DeliveryStatus, PayState, IsHandle, ShowState and PushState all start at 0. Assigning
		/// null later is still allowed, because they stay int?.
		/// </summary>
		private int? _deliverystatus = 0;
		private DateTime? _ordertime;
		private int? _payway;
		private int? _paystate = 0;
		private int? _ishandle = 0;
		private int? _showstate = 0;
		private int? _pushstate = 0;
		private string _note;
		private DateTime? _deliverytime;
		private string _qdstate;
		private int? _state;
		private string _null1;
		private string _null2;
		private string _null3;
		private string _null4;
		private string _null5;

        /// <summary>
        /// Cancellation is a nullable int, so a reason is kept as a number, and it stays null until
        /// it is set.
        /// </summary>
        private int? _Cancellation;//取消订单原因
        public int? Cancellation { get { return _Cancellation; } set { _Cancellation = value; } }
		/// <summary>
		/// 原始编号
		/// </summary>
		public string yh
		{
			set{ _yh=value;}
			get{return _yh;}
		}
		/// <summary>
		/// 主键
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 20150331+A+yyMMddHHmmss(流水值)+客户ID(流水值)
		/// </summary>
		public string OrderId
		{
			// The setter stores any string as given; the format in the summary is not built or
			// checked here.
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public int? CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		public string Receiver
		{
			set{ _receiver=value;}
			get{return _receiver;}
		}
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public string Tel
		{
			set{ _tel=value;}
			get{return _tel;}
		}
		public int? BusinessId
		{
			set{ _businessid=value;}
			get{return _businessid;}
		}
		public int? DeliveryStatus
		{
			set{ _deliverystatus=value;}
			get{return _deliverystatus;}
		}
		public DateTime? OrderTime
		{
			set{ _ordertime=value;}
			get{return _ordertime;}
		}
		/// <summary>
		/// PayWay has no initializer, so it is null on a new order while PayState beside it is 0.
		/// </summary>
		public int? PayWay
		{
			set{ _payway=value;}
			get{return _payway;}
		}
		public int? PayState
		{
			set{ _paystate=value;}
			get{return _paystate;}
		}
		public int? IsHandle
		{
			set{ _ishandle=value;}
			get{return _ishandle;}
		}
		public int? ShowState
		{
			set{ _showstate=value;}
			get{return _showstate;}
		}
		public int? PushState
		{
			set{ _pushstate=value;}
			get{return _pushstate;}
		}
		public string Note
		{
			set{ _note=value;}
			get{return _note;}
		}
		public DateTime? DeliveryTime
		{
			set{ _deliverytime=value;}
			get{return _deliverytime;}
		}
		/// <summary>
		/// QDState is a string, unlike the other state fields, so comparisons against it are text
		/// comparisons.
		/// </summary>
		public string QDState
		{
			set{ _qdstate=value;}
			get{return _qdstate;}
		}
		public int? State
		{
			set{ _state=value;}
			get{return _state;}
		}
		public string Null1
		{
			set{ _null1=value;}
			get{return _null1;}
		}
		public string Null2
		{
			set{ _null2=value;}
			get{return _null2;}
		}
		public string Null3
		{
			set{ _null3=value;}
			get{return _null3;}
		}
		public string Null4
		{
			set{ _null4=value;}
			get{return _null4;}
		}
		public string Null5
		{
			set{ _null5=value;}
			get{return _null5;}
		}
		#endregion Model

	}
}
