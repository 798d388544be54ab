/*
 * Returns appSettings values from the running executable's configuration file through one shared
 * instance, reopening that file on every lookup.
 */
using System.Configuration;

namespace LogExtraction
{
    public class ConfigAgent
    {
        #region field

        private static ConfigAgent m_instance;

        #endregion

        #region constructor and destructor

        private ConfigAgent()
        {

        }

        ~ConfigAgent()
        {

        }

        #endregion

        #region public function

        /// <summary>
        /// Creates the instance on the first call and hands back that same object afterwards.
        /// </summary>
        public static ConfigAgent GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new ConfigAgent();
            }
            return m_instance;
        }

        public string GetConfigValueByKey(string key)
        {
            Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection configKpiSection = configFile.AppSettings;
            // A key absent from appSettings yields a null element here, so reading Value throws a
            // NullReferenceException.
            return configKpiSection.Settings[key].Value;
        }

        #endregion
    }
}
