/*
 * Looks up named appSettings values; an absent key gives null.
 */
using System.Configuration;

namespace PelsaVan.Config
{
    public class SysConfig:ISysConfig
    {
        public string GetSysSettingValue(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }
    }
}
