/*
 * Plain row object of limits, split timing and resend settings for image messages. All fields are
 * integers apart from the string ID.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 图片短信设置（tabImageMessage 的一行）
    /// </summary>
    public class ImageMessage
    {
        public string ID { get; set; }

        /// <summary>
        /// Voice notes and text notes have separate length limits.
        /// </summary>
        public int MaxVoiceNoteLen { get; set; }

        public int MaxTextNoteLen { get; set; }

        public int SplitTime { get; set; }

        public int SplitRestTime { get; set; }

        public int EnableAutoResendReq { get; set; }

        public int CheckResendReqIntv { get; set; }

        public int ResendDataCount { get; set; }

        public int HdphotoPercentForShow { get; set; }

        public int AutoResendReqCount { get; set; }

        public int ResendReqIntv { get; set; }

        public int AvailableTime { get; set; }

        public int ShowPercent { get; set; }
    }
}
