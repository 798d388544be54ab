using System;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 配置文件点击编程后，会增加一次记录
    /// </summary>
    public class ProgramBackup
    {
        /// <summary>
        /// A backup with no log assigned keeps null here, so readers must check before using its
        /// fields.
        /// </summary>
        private ProgramLog backupLog;
        /// <summary>
        /// 编程备份的基本信息
        /// </summary>
        public ProgramLog BackupLog
        {
            get { return backupLog; }
            set { backupLog = value; }
        }

        /// <summary>
        /// Plain int with no range check; this class does not constrain which values mark a
        /// management or commraldafen profile.
        /// </summary>
        private int profileType;
        /// <summary>
        ///  保存本次编程的是管理档或者通讯档
        /// </summary>
        public int ProfileType
        {
            get { return profileType; }
            set { profileType = value; }
        }
    }
    /// <summary>
    /// 编程备份日志
    /// </summary>
    public class ProgramLog
    {
        /// <summary>
        /// 备份历史记录ID(36)
        /// </summary>
        private string id;

        /// <summary>
        /// 备份历史记录ID(36)
        /// </summary>
        public string Id
        {
            // Expected to hold a 36-character ID, matching the profile ID width; the setter does
            // not check length.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 备份日期
        /// </summary>
        private DateTime programDateTime;
        /// <summary>
        /// 备份日期
        /// </summary>
        public DateTime ProgramDateTime
        {
            // Uninitialised logs report default(DateTime) rather than null.
            get { return programDateTime; }
            set { programDateTime = value; }
        }
        /// <summary>
        /// 备份操作员
        /// </summary>
        private string operater;
        /// <summary>
        /// 编程操作员
        /// </summary>
        public string Operater
        {
            // Operator name is stored as text, so no link to a user ID is kept here.
            get { return operater; }
            set { operater = value; }
        }
        /// <summary>
        /// 配置文件名
        /// </summary>
        private string profileName;
        /// <summary>
        /// 配置文件名
        /// </summary>
        public string ProfileName
        {
            get { return profileName; }
            set { profileName = value; }
        }
        /// <summary>
        /// 成员名
        /// </summary>
        private string memberName;
        /// <summary>
        /// 成员名
        /// </summary>
        public string MemberName
        {
            get { return memberName; }
            set { memberName = value; }
        }
        /// <summary>
        /// 射频号
        /// </summary>
        private string radioNo;
        /// <summary>
        /// 射频号
        /// </summary>
        public string RadioNo
        {
            // All identifying fields are free-form strings; empty or null values pass through
            // unchanged.
            get { return radioNo; }
            set { radioNo = value; }
        }
        /// <summary>
        /// 机身码
        /// </summary>
        private string deviceMsn;
        /// <summary>
        /// 机身码
        /// </summary>
        public string DeviceMsn
        {
            get { return deviceMsn; }
            set { deviceMsn = value; }
        }
        /// <summary>
        /// PPS软件版本
        /// </summary>
        private string ppsVersion;
        /// <summary>
        /// PPS软件版本
        /// </summary>
        public string PpsVersion
        {
            // Kept as text, separately from the database version below, so both can be recorded
            // per programming run.
            get { return ppsVersion; }
            set { ppsVersion = value; }
        }
        /// <summary>
        /// 数据库版本
        /// </summary>
        private string dbVersion;
        /// <summary>
        /// 数据库版本
        /// </summary>
        public string DbVersion
        {
            get { return dbVersion; }
            set { dbVersion = value; }
        }
    }
}
