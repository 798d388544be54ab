namespace ValnoLia.U3.BussinessLayer
{
    /// <summary>
    /// Stand-in: installing the U3 USB driver is Windows' (the driver package and its installer are
    /// not part of this program). Here there is no driver to install: InstallU3Driver installs
    /// nothing and says so (false, retCode 0).
    /// </summary>
    public static class USBAutoInstaller
    {
        /// <summary>
        /// 安装U3驱动；返回是否安装了驱动，retCode为安装程序的返回码
        /// </summary>
        public static bool InstallU3Driver(ref int retCode)
        {
            retCode = 0;
            return false;
        }
    }
}
