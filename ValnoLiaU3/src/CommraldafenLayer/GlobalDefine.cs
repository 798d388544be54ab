/*
 * Fixes the build's mode at compile time: GetMode always returns the constant MODE, here Normal
 * (0), which comes before R1_Debug and so is not a debug mode.
 */
namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// 程序的版本模式；调试模式都排在R1_Debug之后
    /// </summary>
    public enum AppMode
    {
        Normal = 0,
        FieldCommraldafen,
        R1_Debug,
        R1_Debug_FieldRSSI,
        R1_Debug_U4DataSystem,
        R1_Debug_AutoClose
    }

    /// <summary>
    /// 编译时确定的全局定义
    /// </summary>
    public static class GlobalDefine
    {
        /// <summary>
        /// 本版本的模式
        /// </summary>
        private const AppMode MODE = AppMode.Normal;

        public static AppMode GetMode()
        {
            return MODE;
        }
    }
}
