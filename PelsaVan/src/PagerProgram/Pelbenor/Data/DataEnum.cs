/*
 * Names sixteen data regions by index and gives each a size; the two enums share member names, so
 * parsing a RegionIndex name into RegionSize yields that region's size.
 */
namespace PagerProgram.Pelbenor.Data
{
    public enum RegionIndex
    {
        ReceiverParameter, //0
        PagerInformation,
        Secure,
        PagerConfiguration,
        ChannelInformation,
        MenuScan, //5
        ScanList,
        Profile,
        Signaling,
        FiveToneScourceID,
        MdcSourceID, //10
        GsmAck,
        GsmContactBook,
        MdcCanStatusMessage,
        GsmCanStatusMessage,
        SourcePrompt, //15
        /// <summary>
        /// TotalSize equals 16, the region count, and has no RegionSize entry.
        /// </summary>
        TotalSize, 
    };
    /// <summary>
    /// The sizes sum to 13768, and ChannelInformation at 4096 is the largest.
    /// </summary>
    public enum RegionSize
    {
        ReceiverParameter = 576, //0
        PagerInformation = 256,
        Secure = 128,
        PagerConfiguration = 640,
        ChannelInformation = 4096,
        MenuScan = 240, //5
        ScanList = 256,
        Profile = 448,
        Signaling = 2112,
        FiveToneScourceID = 192,
        MdcSourceID = 200, //10
        GsmAck = 48,
        GsmContactBook = 256,
        MdcCanStatusMessage = 960,
        GsmCanStatusMessage = 1280,
        SourcePrompt = 2080, //15
    };
}
