/*
 * Holds one delivery-person order record as a serializable set of get/set properties over private
 * fields, with no validation or behaviour. There is no declared constructor, so the compiler's
 * parameterless one runs and only field initializers set anything: PushState starts at 0, ID at 0,
 * and every other field at null. The property order differs from the field order (PushState sits
 * after OrderId), which has no effect on how values are stored.
 */
using System;

namespace LANVATO.Model
{
    /// <summary>
    /// 配送员订单 
    /// </summary>
    [Serializable]
    public class T_Deliveryman_Orders
    {
        #region Model
        private int _id;
        private int? _deliverymanid;
        /// <summary>
        /// DeliverymanId, StoreId and OrderId are nullable ints, so an unassigned link reads as
        /// null rather than 0. OrderId here is numeric and cannot hold the string OrderId of
        /// T_Orders.
        /// </summary>
        private int? _storeid;
        private int? _orderid;
        private string _linkman;
        private string _tel;
        /// <summary>
        /// OrderTime is nullable; null means no time was assigned on this instance.
        /// </summary>
        private DateTime? _ordertime;
        private string _address;
        private string _note;
        /// <summary>
        /// Reason and Note are free text with no length or content check.
        /// </summary>
        private string _reason;
        /// <summary>
        /// Employed and ShowState have no initializer, so both read null on a new instance while
        /// PushState reads 0. A test for 0 will not match an unset Employed or ShowState.
        /// </summary>
        private int? _employed;
        private int? _showstate;
        /// <summary>
        /// This 0 initializer is the only non-null default in the class, so a freshly built record
        /// reports PushState 0 until a caller changes it.
        /// </summary>
        private int? _pushstate = 0;
        private int? _state;
        private string _null1;
        private string _null2;
        private string _null3;
        private string _null4;
        private string _null5;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            // The setter accepts any int, including 0 and negatives; nothing here ties the value
            // to a stored row.
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 配送员ID
        /// </summary>
        public int? DeliverymanId
        {
            set { _deliverymanid = value; }
            get { return _deliverymanid; }
        }
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int? StoreId
        {
            set { _storeid = value; }
            get { return _storeid; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public int? OrderId
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// 订单推送状态
        /// </summary>
        public int? PushState
        {
            set { _pushstate = value; }
            get { return _pushstate; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan
        {
            set { _linkman = value; }
            get { return _linkman; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel
        {
            set { _tel = value; }
            get { return _tel; }
        }
        /// <summary>
        /// 接单时间
        /// </summary>
        public DateTime? OrderTime
        {
            set { _ordertime = value; }
            get { return _ordertime; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            set { _note = value; }
            get { return _note; }
        }
        /// <summary>
        /// 原因
        /// </summary>
        public string Reason
        {
            set { _reason = value; }
            get { return _reason; }
        }
        /// <summary>
        /// 是否被雇佣
        /// </summary>
        public int? Employed
        {
            set { _employed = value; }
            get { return _employed; }
        }
        /// <summary>
        /// 在线显示状态
        /// </summary>
        public int? ShowState
        {
            set { _showstate = value; }
            get { return _showstate; }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public int? State
        {
            set { _state = value; }
            get { return _state; }
        }
        /// <summary>
        /// 空1
        /// </summary>
        public string Null1
        {
            set { _null1 = value; }
            get { return _null1; }
        }
        /// <summary>
        /// 空2
        /// </summary>
        public string Null2
        {
            set { _null2 = value; }
            get { return _null2; }
        }
        /// <summary>
        /// 空3
        /// </summary>
        public string Null3
        {
            set { _null3 = value; }
            get { return _null3; }
        }
        /// <summary>
        /// 空4
        /// </summary>
        public string Null4
        {
            set { _null4 = value; }
            get { return _null4; }
        }
        /// <summary>
        /// 空5
        /// </summary>
        public string Null5
        {
            set { _null5 = value; }
            get { return _null5; }
        }
        #endregion Model
    }
}
