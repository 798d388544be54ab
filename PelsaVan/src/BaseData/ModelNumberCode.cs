namespace PelsaVan.BaseData
{
    /// <summary>
    /// Decode ModelNumber
    /// </summary>
    public class ModelNumberCode
    {
        #region Variable

        private string m_BusinessCode;
        private string m_ProductCode;
        private string m_HardwareCode;
        private string m_ProtocolCode;
        private string m_SoftwareCode;
        private string m_RFBandFirstCode;
        private string m_RFBandSecondCode;
        private string m_LanguageCode;
        private string m_CertificationCode;
        private string m_SafetyCode;
        private string m_ModelVersion;
        private string m_SpecVersion;
        private string m_ModelNumber;

        private bool m_isValid = false;

        #endregion Variable

        #region constructor

        /// <summary>
        /// This method extracts code from the "Model Number".
        /// </summary>
        /// <param name="ModelNo">Model Number</param>
        public ModelNumberCode(string ModelNo)
        {
            // Null or empty input leaves Valid false and every code, including ModelNumber, null.
            if (string.IsNullOrEmpty(ModelNo))
            {
                m_isValid = false;
                return;
            }
            // Only an exact 40-character number is decoded, so every fixed offset below is in
            // range and Substring cannot throw.
            if (40 != ModelNo.Length)
            {
                m_isValid = false;
                return;
            }
            string mn = ModelNo;//For Channel : Business code제외


            // ModelNumber is set only after both checks pass, so a rejected input never stores the
            // raw string.
            this.ModelNumber = ModelNo;

            // A leading 'T', 'S' or 'U' is recorded as the business code; any other first
            // character leaves BusinessCode null.
            if ('T' == ModelNo[0] || 'S' == ModelNo[0] || 'U' == ModelNo[0])
            {
                //Business code가 있는 경우
                m_BusinessCode = ModelNo.Substring(0, 1);
                mn = ModelNo.Substring(1, ModelNo.Length - 1);
            }

            // Fields are read at fixed offsets of mn (ModelNo without any business code): 0-1
            // product, 2 hardware, 3-4 protocol, 5-6 software.
            m_ProductCode = mn.Substring(0, 2);
            m_HardwareCode = mn.Substring(2, 1);

            m_ProtocolCode = mn.Substring(3, 2);
            m_SoftwareCode = mn.Substring(5, 2);
            // Index 7 is not read into any field; the band codes start at 8 (8-9 first, 10-11
            // second).
            m_RFBandFirstCode = mn.Substring(8, 2);
            m_RFBandSecondCode = mn.Substring(10, 2);
            // 12-13 language, 14 certification, 15 safety, 16-17 model version and 18-20 spec
            // version; indices 21-39 are not decoded.
            m_LanguageCode = mn.Substring(12, 2);
            m_CertificationCode = mn.Substring(14, 1);
            m_SafetyCode = mn.Substring(15, 1);
            m_ModelVersion = mn.Substring(16, 2);
            m_SpecVersion = mn.Substring(18, 3);

            // Valid becomes true only here, after every field has been extracted.
            m_isValid = true;
        }

        /// <summary>
        /// Callers should check this before reading the codes, because a rejected input leaves them
        /// null.
        /// </summary>
        public bool Valid
        {
            get { return m_isValid; }
        }

        #endregion constructor

        #region Accessor

        /// <summary>
        /// Business code (1byte)
        /// </summary>
        public string BusinessCode
        {
            get { return m_BusinessCode; }
            set { this.m_BusinessCode = value; }
        }

        /// <summary>
        /// Product code (2byte)
        /// </summary>
        public string ProductCode
        {
            get { return this.m_ProductCode; }
            set { this.m_ProductCode = value; }
        }

        /// <summary>
        /// Hardware code (1byte)
        /// </summary>
        public string HardwareCode
        {
            get { return this.m_HardwareCode; }
            set { this.m_HardwareCode = value; }
        }

        /// <summary>
        /// Protocol code (2byte)
        /// </summary>
        public string ProtocolCode
        {
            get { return this.m_ProtocolCode; }
            set { this.m_ProtocolCode = value; }
        }

        /// <summary>
        /// Software code (2ByteCode)
        /// </summary>
        public string SoftwareCode
        {
            get { return this.m_SoftwareCode; }
            set { this.m_SoftwareCode = value; }
        }

        /// <summary>
        /// RF Band First code (2byte)
        /// </summary>
        public string RFBandFirstCode
        {
            get { return this.m_RFBandFirstCode; }
            set { this.m_RFBandFirstCode = value; }
        }

        /// <summary>
        /// RF Band Second code (2byte)
        /// </summary>
        public string RFBandSecondCode
        {
            get { return this.m_RFBandSecondCode; }
            set { this.m_RFBandSecondCode = value; }
        }

        /// <summary>
        /// Language code (2byte)
        /// </summary>
        public string LanguageCode
        {
            get { return this.m_LanguageCode; }
            set { this.m_LanguageCode = value; }
        }

        /// <summary>
        /// Certification code (1byte)
        /// </summary>
        public string CertificationCode
        {
            get { return this.m_CertificationCode; }
            set { this.m_CertificationCode = value; }
        }

        /// <summary>
        /// Safety code (1byte)
        /// </summary>
        public string SafetyCode
        {
            get { return this.m_SafetyCode; }
            set { this.m_SafetyCode = value; }
        }

        /// <summary>
        /// Model version (2byte)
        /// </summary>
        public string ModelVersion
        {
            get { return this.m_ModelVersion; }
            set { this.m_ModelVersion = value; }
        }

        /// <summary>
        /// Spec version (3byte)
        /// </summary>
        public string SpecVersion
        {
            get { return this.m_SpecVersion; }
            set { this.m_SpecVersion = value; }
        }

        /// <summary>
        /// Full number(40byte)
        /// </summary>
        public string ModelNumber
        {
            get { return this.m_ModelNumber; }
            set { this.m_ModelNumber = value; }
        }

        #endregion Accessor
    }
}
