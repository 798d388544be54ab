/*
 * Turns raw string settings from an ISysConfig into typed startup options: a radio type, a
 * language code and five mode switches. Every getter asks the config again on each read, so
 * nothing is cached and a changed source shows on the next access. The config passed to the
 * constructor is used by every property, so it must be non-null before any of them is read. The
 * five mode switches are read independently, and nothing here stops several of them from being
 * true at once.
 */
using System;


namespace PelsaVan.Config
{
    public class SysStartParameter
    {
        ISysConfig config = null;

        public SysStartParameter(ISysConfig _config)
        {
            config = _config;
        }

        public RadioType CurrentRadioType
        {
            get
            {
                // The match is exact and case-sensitive. Only "G4" selects G4, while "g4", " G4",
                // any other text or a missing key (null) all give U4.
                string radioType = config.GetSysSettingValue("CurrentRadioType");
                if (radioType == "G4")
                    return RadioType.G4;
                else
                    return RadioType.U4;
            }
        }

        public LanguageCode CultureLanguageCode
        {
            get
            {
                var languageTypeFromConfig = config.GetSysSettingValue("LanguageCode");

                // A missing key or an unknown name falls back to en.
                LanguageCode objLanguageCode;
                // Parsing ignores case, so "EN" and "en" both give LanguageCode.en.
                if (Enum.TryParse<LanguageCode>(languageTypeFromConfig, true, out objLanguageCode))
                {
                    return objLanguageCode;
                }
                else
                {
                    return LanguageCode.en;
                }
            }
        }

        //测试工程师模式，针对UAT
        public bool UseEngineerVersion
        {
            get
            {
                bool useEngineerVersion = false;
                // The same test is repeated for each mode switch below.
                string isUseEngineerVersion = config.GetSysSettingValue("UseEngineerVersion");
                // The value is trimmed and lowercased before the comparison. So " TRUE " yields
                // true, but "1", "yes" or an empty or missing value stays false.
                if (!String.IsNullOrEmpty(isUseEngineerVersion) && isUseEngineerVersion.Trim().ToLower() == "true")
                {
                    useEngineerVersion = true;
                }
                return useEngineerVersion;
            }
        }

        //工厂模式，用于产测
        public bool UseManufactureVersion
        {
            get
            {
                bool useManufactureVersion = false;
                string isUseManufactureVersion = config.GetSysSettingValue("UseManufactureVersion");
                if (!String.IsNullOrEmpty(isUseManufactureVersion) && isUseManufactureVersion.Trim().ToLower() == "true")
                {
                    useManufactureVersion = true;
                }
                return useManufactureVersion;
            }
        }

        //商用模式
        public bool UseBusinessVersion
        {
            get
            {
                bool useBusinessVersion = false;
                string isUseBusinessVersion = config.GetSysSettingValue("UseBusinessVersion");
                if (!String.IsNullOrEmpty(isUseBusinessVersion) && isUseBusinessVersion.Trim().ToLower() == "true")
                {
                    useBusinessVersion = true;
                }
                return useBusinessVersion;
            }
        }

        //用户模式
        public bool UseCustomerVersion
        {
            get
            {
                bool useCustomerVersion = false;
                string isUseCustomerVersion = config.GetSysSettingValue("UseCustomerVersion");
                if (!String.IsNullOrEmpty(isUseCustomerVersion) && isUseCustomerVersion.Trim().ToLower() == "true")
                {
                    useCustomerVersion = true;
                }
                return useCustomerVersion;
            }
        }

        //维修模式
        public bool UseRepairVersion
        {
            get
            {
                bool useRepairVersion = false;
                string isUseRepairVersion = config.GetSysSettingValue("UseRepairVersion");
                if (!String.IsNullOrEmpty(isUseRepairVersion) && isUseRepairVersion.Trim().ToLower() == "true")
                {
                    useRepairVersion = true;
                }
                return useRepairVersion;
            }
        }
    }
}
