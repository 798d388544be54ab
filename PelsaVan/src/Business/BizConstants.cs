/*
 * Holds shared constants and two checks: which protocol types allow a sub-audio choice, and
 * whether the current customer type is A.
 */
namespace PelsaVan.Business
{
    public class BizConstants
    {
        /// <summary>
        /// 根据型号创建根据型号创建的配置文件
        /// </summary>
        public const bool IfCreateProfileByModelNumber = true;

        public const string CSQ_ProtocolSettingID = "0000000000000000";
        /// <summary>
        /// 全部ID
        /// </summary>
        public const string AllGroup_GroupID = "0000000000000000";

        public const int RFBandTypeIDFor7_800 = 8;

        /// <summary>
        /// True only for CSQ, TwoTone, FiveSixTone, MDC1200 and DVOA. Every other value, including
        /// numbers outside the enum, gives false.
        /// </summary>
        public bool CanSelectSubAudio(ProtocolType protocolType)
        {
            switch (protocolType)
            {
                case ProtocolType.CSQ:
                case ProtocolType.TwoTone:
                case ProtocolType.FiveSixTone:
                case ProtocolType.MDC1200:
                case ProtocolType.DVOA:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the customer type from the InitSet singleton. Any exception on the way, such as a
        /// missing customer object, gives false rather than an error, and the comparison with "A"
        /// is case-sensitive.
        /// </summary>
        public static bool IsPpsForArmy()
        {
            bool returnData = false;
            try
            {
                if ("A" == InitSet.Instance.BssCustomer.CustomerType)
                {
                    returnData = true;
                }
                else
                    returnData = false;
            }
            catch
            {
                returnData = false;
            }

            return returnData;
            
        } 
    }
}
