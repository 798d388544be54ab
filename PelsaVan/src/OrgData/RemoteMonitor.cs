namespace PelsaVan.OrgData
{
    /// <summary>
    /// 电台遥毙,静默,监听参数设置
    /// </summary>
    public class RemoteMonitor
    {
        /// <summary>
        /// Defaults to 0 and nothing in this class checks it, so an unassigned record still carries
        /// ID 0.
        /// </summary>
        private int settingID = 0;
        /// <summary>
        /// 参数配置ID
        /// </summary>
        public int SettingID
        {
            get { return settingID; }
            set { settingID = value; }
        }

        /// <summary>
        /// Only 0 and 255 have distinct meanings here, and 1 to 254 fall back to the default time.
        /// A stored 0 means the listen time is the value set, not "no listening".
        /// </summary>
        private int monitorTime = 0;
        /// <summary>
        /// 收听时间长度 单位：秒；取值范围 0~255； 0：设置有效， 设置的值就是收听时间，
        /// 255 ：默认时间， 默认时间为 18 秒，  1~254：无效， 默认时间
        /// </summary>
        public int MonitorTime
        {
            get { return monitorTime; }
            set { monitorTime = value; }
        }

        private int autoRecord = 0;
        /// <summary>
        /// 遥毙后是否自动上传录音： 0 ：自动上传；1：不自动上传；2：是由电台配置决定
        /// </summary>
        public int AutoRecord
        {
            get { return autoRecord; }
            set { autoRecord = value; }
        }

        private int isSilence = 0;
        /// <summary>
        /// 遥静后是否允许遥开：0：允许；1：不允许；2：是由电台配置决定
        /// </summary>
        public int IsSilence
        {
            get { return isSilence; }
            set { isSilence = value; }
        }


    }
}
