namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 区域旋钮位置的功能：它回报 GPS 的对象（tabZoneKnobFunc 的一行）
    /// </summary>
    public class ZoneKnobFunc
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public string GPSInformID { get; set; }
    }
}
