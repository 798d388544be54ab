namespace PelsaVan.BusinessData
{
    /// <summary>
    /// One power setting for one model, identified by ModelID and SettingID.
    /// </summary>
    public class PowerLevel
    {
        private int modelID;
        private int settingID;
        private string uiName;
        private int settingType;
        private int value;

        /// <summary>
        /// 고객에 지원하는 모델 원형에 해당함. : ModelCode.xml의 파일 및 RemoteConfigure 모델 ID에 매칭
        /// </summary>
        public int ModelID
        {
            get { return this.modelID; }
            set { this.modelID = value; }
        }

        /// <summary>
        /// 파워각의 ID
        /// </summary>
        public int SettingID
        {
            get { return this.settingID; }
            set { this.settingID = value; }
        }

        /// <summary>
        /// UI에 표시되는 이름
        /// </summary>
        public string UIName
        {
            get { return this.uiName; }
            set { this.uiName = value; }
        }

        /// <summary>
        /// 10 : Maximum, 20 : Set(4단계 Power Level일 경우, Mid)
        /// </summary>
        public int SettingType
        {
            // Only 10 and 20 are described; the property itself accepts any integer.
            get { return this.settingType; }
            set { this.settingType = value; }
        }

        /// <summary>
        /// 파워각의 값(ex. 6.5W -> 650)
        /// </summary>
        public int Value
        {
            // The value is an integer scaled by 100, so 0.5 W is stored as 50 and fractional watts
            // survive without floating point.
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
