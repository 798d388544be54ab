/*
 * Maps known G4 version strings to "DBV1.xx" database labels through one fixed table that the
 * static constructor builds and all instances share.
 */
using System.Collections.Generic;

namespace PelsaVan.Programming.versionMap
{
    public class G4DBVersionMap
    {
        private static Dictionary<string, string> G4VersionToDBVersion;

        static G4DBVersionMap()
        {
            G4VersionToDBVersion = new Dictionary<string, string>();
            G4VersionToDBVersion.Add("G4B64BF-AP-V1.01", "DBV1.00");
            G4VersionToDBVersion.Add("V0.9-0.14A_T11C", "DBV1.01");
            G4VersionToDBVersion.Add("V0.9-0.14A_T11F", "DBV1.02");
        }

        /// <summary>
        /// Lookup is exact; an unknown version yields an empty string, not null, and a null
        /// argument makes ContainsKey throw.
        /// </summary>
        public string getDBVersion(string version)
        {
            if (G4VersionToDBVersion.ContainsKey(version))
            {
                return G4VersionToDBVersion[version];
            }

            return "";
        }
    }
}
