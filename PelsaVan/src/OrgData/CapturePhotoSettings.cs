/*
 * Plain row object that holds one camera's capture parameters as integers. None of the values are
 * checked or converted here, so any range or encoding rule belongs to the code that reads or
 * writes the table.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 摄像头的拍照参数（tabCapturePhotoSettings 的一行）
    /// </summary>
    public class CapturePhotoSettings
    {
        public int CameraId { get; set; }

        public int OpticalZoom { get; set; }

        public int ShuttleMode { get; set; }

        public int ExposeTriger { get; set; }

        public int ISO { get; set; }

        public int Aperture { get; set; }

        /// <summary>
        /// Width and height are kept as two separate integers. ResolutionY holds the other axis.
        /// </summary>
        public int ResolutionX { get; set; }

        public int ResolutionY { get; set; }

        public int DigitalZoom { get; set; }

        public int WhiteBalance { get; set; }

        public int Saturation { get; set; }

        public int Contract { get; set; }

        public int Denoise { get; set; }

        public int Sharpness { get; set; }

        public int ColorExpress { get; set; }

        public int BitFormat { get; set; }

        public int FrameRate { get; set; }

        public int Brightness { get; set; }
    }
}
