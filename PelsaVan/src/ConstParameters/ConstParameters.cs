/*
 * Collects string constants that the existing comments group into navigation-bar entries, main-tab
 * markers and a sequence of step entries.
 */
using System.Windows.Forms;


namespace PelsaVan.ConstParameters
{
    public class ConstParameters
    {
        //导航栏
        public const string m_A = "fbnGuide";
        public const string m_B = "fbnSysSetting";
        public const string m_C = "fbnNewFile";
        /// <summary>
        /// m_D, m_E and m_G hold their own constant names as values, unlike the entries around
        /// them.
        /// </summary>
        public const string m_D = "m_D";
        public const string m_E = "m_E";
        public const string m_F = "fbnQueryAndEdit";
        public const string m_G = "m_G";

        //主界面TAB目录符号
        public const string m_C1 = "";
        public const string m_C2 = "";
        public const string m_C3 = "";
        public const string m_C4 = "";

        /// <summary>
        /// step_A and step_B name specific buttons, and the steps after them follow in alphabetical
        /// order.
        /// </summary>
        public const string step_A = "btnCreateOrg";
        public const string step_B = "btnCreateGroup";
        public const string step_C = "";
        public const string step_D = "";
        public const string step_E = "";
        public const string step_F = "";
        public const string step_G = "";
        public const string step_H = "";
        public const string step_I = "";
        public const string step_J = "";
    }
}
