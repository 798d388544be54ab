/*
 * Carries one profile entry joined with its version data: the organisation's identifier, name,
 * creation date, backend type, local database version and file path, setup step, finish timestamp
 * and device model. Every member is a private field behind a public get/set property that stores
 * and returns the value unchanged. No property validates or derives anything, so instances are
 * plain data holders that other code fills and reads.
 */
using System;
using NLog;

namespace PelsaVan
{
    /// <summary>
    /// PROFILE 和 VERSION 資料表關聯的物件
    /// </summary>
    public class ProfileInfo
    {
        /// <summary>
        /// PROFILE 資料表的ID，項目的唯一代號
        /// </summary>
        private string _Guid;
        /// <summary>
        /// 組織唯一碼，來自後台
        /// </summary>
        private string _OrgID;
        /// <summary>
        /// 組織名稱
        /// </summary>
        private string _OrgName;
        /// <summary>
        /// 建立組織的日期
        /// </summary>
        private DateTime _OrgCreateDate;
        /// <summary>
        /// 使用的後台種類
        /// </summary>
        private string _BandType;
        /// <summary>
        /// 本機使用的組織內容資料庫版本
        /// </summary>
        private string _OrgDBVersion;
        /// <summary>
        /// 後台提供的組織的目前設定狀態
        /// </summary>
        private int _OrgStep;
        /// <summary>
        /// 組織資料庫檔案的本機絕對路徑
        /// </summary>
        private string _DBFileAbsolutePath;

        /// <summary>
        /// 本文件最終驗證的資訊
        /// </summary>
        private DateTime? _FinishDate;
        /// <summary>
        /// 使用的機型
        /// </summary>
        private string _Model;
        public string Guid
        {
            get { return _Guid; }
            set{ _Guid =  value; }

        }
        public string OrgID
        {
            get { return _OrgID; }
            set { _OrgID = value; }
        }
        public string OrgName
        {
            get { return _OrgName; }
            set { _OrgName = value; }
        }
        
        /// <summary>
        /// DateTime is a value type, so a date that was never set reads as DateTime.MinValue rather
        /// than null, unlike FinishDate.
        /// </summary>
        public DateTime OrgCreateDate
        {
            get{ return _OrgCreateDate; }
            set { _OrgCreateDate = value; }
        }
        public string BandType
        {
            get{ return _BandType; }
            set { _BandType = value; }
        }

        public string OrgDBVersion
        {
            get
            {
               
                    return _OrgDBVersion;
        
            }
            set
            {
               _OrgDBVersion = value;
            }
        }

        /// <summary>
        /// OrgStep defaults to 0 when never assigned, so a 0 here cannot be told apart from an
        /// unset step.
        /// </summary>
        public int OrgStep
        {
            get{ return _OrgStep; }
            set { _OrgStep = value; }
        }

        /// <summary>
        /// The path is stored as given, with no check that it exists or is absolute.
        /// </summary>
        public string DBFileAbsolutePath
        {
            get { return _DBFileAbsolutePath; }
            set { _DBFileAbsolutePath = value; }
        }

        /// <summary>
        /// This date is nullable, so a missing finish date stays null. Readers need to check
        /// HasValue before reading Value.
        /// </summary>
        public DateTime? FinishDate
        {
            get { return _FinishDate; }
            set { _FinishDate = value; }
        }

        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

    }
}
