/*
 * Supplies static navigation data for the organization creation steps: a step list for a database
 * file, the last step value, and two lookup tables keyed by step. One table maps a subset of steps
 * to localized step strings. The other maps the integer value of each listed step to its enum
 * member name. Both tables are public static fields, so every caller shares the same mutable
 * dictionaries.
 */
using System.Collections.Generic;
using PelsaVan.Business;
using PelsaVan.NewFile;
using PelsaVan.OrgData;
using View.UI;
using Welcome.UI;

namespace View.Navigator
{
    public class NavigatorCommon
    {
        /// <summary>
        /// Ignores dbFileName and builds a new, empty list on each call, so callers get no steps
        /// whatever the file is.
        /// </summary>
        public static List<int> GetBizPathSteps(string dbFileName)
        {
            List<int> biz = new List<int>();
            return biz;
        }

        /// <summary>
        /// Casts step O to its underlying integer value.
        /// </summary>
        public static int GetLastStepValueInNormal()
        {
            return (int)OrgCreatorStep.O;
        }

        /// <summary>
        /// Gives the same value as GetLastStepValueInNormal, step O cast to int.
        /// </summary>
        public static int GetActionLastStepValueInNormal()
        {
            return (int)OrgCreatorStep.O;
        }

        /// <summary>
        /// Only nine steps have an entry; F, G, H, I, L, M, N and O are absent, so indexing with
        /// them throws KeyNotFoundException while TryGetValue returns false.
        /// </summary>
        public static Dictionary<OrgCreatorStep, string> LKeyU4CreateOrgStep
           = new Dictionary<OrgCreatorStep, string>()
        {
            { OrgCreatorStep.A, RenleVik.Properties.LKeyU4.U4PPS_Step_A},
            { OrgCreatorStep.B, RenleVik.Properties.LKeyU4.U4PPS_Step_B},
            { OrgCreatorStep.C, RenleVik.Properties.LKeyU4.U4PPS_Step_C},
            { OrgCreatorStep.D, RenleVik.Properties.LKeyU4.U4PPS_Step_D},
            { OrgCreatorStep.E, RenleVik.Properties.LKeyU4.U4PPS_Step_E},
            { OrgCreatorStep.Fun, RenleVik.Properties.LKeyU4.U4PPS_Step_Fun},
            { OrgCreatorStep.J, RenleVik.Properties.LKeyU4.U4PPS_Step_J},
            { OrgCreatorStep.K, RenleVik.Properties.LKeyU4.U4PPS_Step_K},
            { OrgCreatorStep.EngineerSetting, RenleVik.Properties.LKeyU4.U4PPS_Step_EngineerSetting}
        };

        /// <summary>
        /// Keys are the steps' integer values and values their names from ToString, so the key
        /// (int)OrgCreatorStep.B maps to "B"; because a collection initializer calls Add, two steps
        /// sharing an underlying value would make this initializer throw on the duplicate key.
        /// </summary>
        public static Dictionary<int, string> AllOrgSteps = new Dictionary<int, string>()
        {
            { (int)OrgCreatorStep.A, OrgCreatorStep.A.ToString() },
            { (int)OrgCreatorStep.B, OrgCreatorStep.B.ToString() },
            { (int)OrgCreatorStep.C, OrgCreatorStep.C.ToString() },
            { (int)OrgCreatorStep.D, OrgCreatorStep.D.ToString() },
            { (int)OrgCreatorStep.E, OrgCreatorStep.E.ToString() },
            { (int)OrgCreatorStep.Fun, OrgCreatorStep.Fun.ToString() },
            { (int)OrgCreatorStep.F, OrgCreatorStep.F.ToString() },
            { (int)OrgCreatorStep.G, OrgCreatorStep.G.ToString() },
            { (int)OrgCreatorStep.H, OrgCreatorStep.H.ToString() },
            { (int)OrgCreatorStep.I, OrgCreatorStep.I.ToString() },
            { (int)OrgCreatorStep.J, OrgCreatorStep.J.ToString() },
            { (int)OrgCreatorStep.K, OrgCreatorStep.K.ToString() },
            { (int)OrgCreatorStep.EngineerSetting, OrgCreatorStep.EngineerSetting.ToString() },
            { (int)OrgCreatorStep.L, OrgCreatorStep.L.ToString() },
            { (int)OrgCreatorStep.M, OrgCreatorStep.M.ToString() },
            { (int)OrgCreatorStep.N, OrgCreatorStep.N.ToString() },
            { (int)OrgCreatorStep.O, OrgCreatorStep.O.ToString() }
        };
    }
}
