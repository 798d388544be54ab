namespace ValnoLia.U3.BussinessLayer
{
    /// <summary>
    /// HD Photo（JPEG XR）编码质量级别，传给编码器并写入.idx和文件头
    /// </summary>
    public enum HDPhotoQuality
    {
        /// <summary>
        /// 最高质量（无损）
        /// </summary>
        Image_Quality_Level1 = 1
    }
}
