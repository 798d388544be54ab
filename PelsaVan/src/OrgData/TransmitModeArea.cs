/*
 * Describes one rectangular area bound to a transmit mode, given by its top-left and bottom-right
 * latitude and longitude, plus a display name, an area type and a note. All values are plain
 * get/set fields; the type defaults to Business.Area_Type.fix, the strings start null and the
 * coordinates start at 0.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 发射模式对应的区域
    /// </summary>
    public class TransmitModeArea
    {
        private string transmitModeID = null;
        /// <summary>
        /// 发射模式ID
        /// </summary>
        public string TransmitModeID
        {
            get { return transmitModeID; }
            set { transmitModeID = value; }
        }
        /// <summary>
        /// Optional here: it starts null, and nothing requires it to be set before use.
        /// </summary>
        private string areaName = null;
        /// <summary>
        /// 区域名称,用于动态重组显示
        /// </summary>
        public string AreaName
        {
            set { this.areaName = value; }
            get { return this.areaName; }
        }
        /// <summary>
        /// Corners are stored as given; nothing here checks the order of the two corners, and this
        /// class does no containment test.
        /// </summary>
        private double topLeftLatitude;
        /// <summary>
        /// 左上角坐标
        /// </summary>
        public double TopLeftLatitude
        {
            get { return topLeftLatitude; }
            set { topLeftLatitude = value; }
        }
        private double topLeftLongitude;
        /// <summary>
        /// 左上角坐标
        /// </summary>
        public double TopLeftLongitude
        {
            get { return topLeftLongitude; }
            set { topLeftLongitude = value; }
        }
        private double bottomRightLatitude;
        /// <summary>
        /// 右下角坐标
        /// </summary>
        public double BottomRightLatitude
        {
            get { return bottomRightLatitude; }
            set { bottomRightLatitude = value; }
        }
        private double bottomRightLongitude;
        /// <summary>
        /// 右下角坐标
        /// </summary>
        public double BottomRightLongitude
        {
            get { return bottomRightLongitude; }
            set { bottomRightLongitude = value; }
        }
        private Business.Area_Type areaType = Business.Area_Type.fix;
        /// <summary>
        /// 区域类型
        /// </summary>
        public Business.Area_Type AreaType
        {
            get { return areaType; }
            set { areaType = value; }
        }
        private string note = null;
        /// <summary>
        /// 描述
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
    }
}
