/*
 * Fixed bundle of a USB device path and the names of its read and write pipes, set once by the
 * constructor and exposed only through read-only properties.
 */
using System;

namespace ValnoLia.U3.CommraldafenLayer
{
    public class USBParamter
    {
        #region 成员变量和属性定义
        private String readPIPE = null;
        private String writePIPE = null;
        private String path;

        public String Path
        {
            get { return path; }
        }

        public String ReadPIPE
        {
            get { return readPIPE; }
        }

        public String WritePIPE
        {
            get { return writePIPE; }
        }

        #endregion
        #region 成员函数定义
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">The device path</param>
        /// <param name="readPIPE">The read pipe</param>
        /// <param name="writePIPE">The write pipe</param>
        public USBParamter(String path, String readPIPE, String writePIPE)
        {
            // Each value is stored exactly as passed, null included; nothing checks the pipes
            // against the path.
            this.path = path;
            this.readPIPE = readPIPE;
            this.writePIPE = writePIPE;
        }
        #endregion
    }
}
