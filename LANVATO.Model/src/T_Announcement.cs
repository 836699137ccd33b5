/*
 * Holds one announcement record as a serializable set of get/set properties, each backed by its
 * own private field with no checks, conversion or logic in between. Values come out exactly as
 * they were assigned, so any rules about titles, types or state are enforced outside this class.
 */
using System;

namespace LANVATO.Model
{
    /// <summary>
    /// 消息公告
    /// </summary>
    [Serializable]
    public class T_Announcement
    {
        #region Model
        /// <summary>
        /// ID is a plain int, so a new instance reports 0 until it is assigned, and 0 cannot be
        /// told apart from an unset key.
        /// </summary>
        private int _id;
        private string _title;
        private DateTime? _releasetime;
        private string _content;
        /// <summary>
        /// Author is stored as a nullable integer rather than a name, so it holds whatever number
        /// the caller sets, or null.
        /// </summary>
        private int? _author;
        private string _announcementtype;
        /// <summary>
        /// There is no initializer here, so State is null on a new announcement, unlike
        /// T_Business_Area, where state starts at 0.
        /// </summary>
        private int? _state;
        private string _null1;
        private string _null2;
        private string _null3;
        private string _null4;
        private string _null5;

        /// <summary>
        /// The empty constructor leaves every field at its language default: null for strings and
        /// nullable values, and 0 for ID.
        /// </summary>
        public T_Announcement()
        { }

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 公告标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime? ReleaseTime
        {
            set { _releasetime = value; }
            get { return _releasetime; }
        }
        /// <summary>
        /// 公告内容
        /// </summary>
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        /// <summary>
        /// 作者
        /// </summary>
        public int? Author
        {
            set { _author = value; }
            get { return _author; }
        }
        /// <summary>
        /// 公告类型
        /// </summary>
        public string AnnouncementType
        {
            set { _announcementtype = value; }
            get { return _announcementtype; }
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
