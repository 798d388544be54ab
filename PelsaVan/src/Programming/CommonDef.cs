/*
 * Defines plain value structs of public fields for radio programming records: contacts, channels
 * and their advanced settings, the receive group, transmit and receive address lists, and
 * per-channel repeater settings. Because they are structs, they copy on assignment, so editing a
 * copy taken from a list or array leaves the stored element unchanged. A new instance has every
 * int set to 0 and every string set to null. Most settings are int codes, and several structs
 * repeat one signaling group made of a type field plus ct and cd fields.
 */
using System.Windows.Forms;
using PelsaVan.Business;
using PelsaVan.DataRepository;
using PelsaVan.ManufactureData;
using PelsaVan.OrgData;
using PelsaVan.PpsSystemData;

namespace PelsaVan.Programming
{
    #region 联系人

    /// <summary>
    /// 联系人字段
    /// </summary>
    public struct SContact
    {
        /// <summary>ID</summary>
        public int id;

        /// <summary>Name</summary>
        public string name;

        /// <summary>ID的類型</summary>
        public int idType;

        /// <summary>角色</summary>
        public int role;

        /// <summary>揮手喚醒:0:关闭 1:开启</summary>
        public int isRaldafen;

        /// <summary>備註</summary>
        public string note;
    }

    #endregion

    #region  频道

    /// <summary>
    /// 频道字段
    /// </summary>
    public struct SChannel
    {
        /// <summary>ID</summary>
        public int ID;

        /// <summary>Name</summary>
        public string Name;

        /// <summary>是否支持中继</summary>
        public int IsSupportRepeater;

        /// <summary>接收频道带宽</summary>
        public int RxChanBandWidth;

        /// <summary>发射频道带宽</summary>
        public int TxChanBandWidth;

        /// <summary>接收频率</summary>
        public int RxFrequency;

        /// <summary>发射频率</summary>
        public int TxFrequency;
    }

    /// <summary>
    /// 频道其他字段
    /// </summary>
    public struct SChannelAdvInfo
    {
        /// <summary>ID</summary>
        public int ID;

        /// <summary>设定频道類型</summary>
        public int ChannelType;

        /// <summary>设定频道 Signalling : Squelch模式(TX) </summary>
        public int SignallingSquelchLogic;

        /// <summary>噪音靜音</summary>
        public int AutoMute;

        /// <summary>侧音</summary>
        public int SideTone;

        /// <summary>AF静噪等级</summary>
        public int AudioSquelchType;

        public int CarrierSquelchSetting;

        /// <summary>SINAD静噪等级</summary>
        public int SINADSquelchSetting;

        /// <summary>Emphasis模式</summary>
        public int Emphasis;

        public int Compander;

        /// <summary>信息重試</summary>
        public int MsgRetries;

        /// <summary>PTT信道自动断开时间</summary>
        public int RFActivityTimeout;

        /// <summary>Data呼頭</summary>
        public int UniLongDataEnable;

        /// <summary>ColorCode</summary>
        public int ColorCode;

        /// <summary>NAC</summary>
        public int NAC;

        /// <summary>DefaultCallID</summary>
        public int DefaultCallID;

        /// <summary>ATGID</summary>
        public int ATGID;

        /// <summary>
        /// Opens the transmit signaling group: this type field plus TaTxCtFreq through
        /// TaTxCdModSense match, field for field, the SaType and ct and cd fields of SRecvSaList.
        /// </summary>
        public int TaTxSaType;

        public int TaTxCtFreq;

        /// <summary>(TA Tx)CT码音亚音 : Squelch(TX) </summary>
        public int TaTxCtSte;

        /// <summary>(TA Tx)数字码的输入1-7位码</summary>
        public int TaTxCdCodeWord;

        /// <summary>(TA Tx)数字码的输入 : Squelch(TX) </summary>
        public int TaTxCdSte;

        public int TaTxCdModSense;

        /// <summary>静噪设置选项</summary>
        public int SquelchOption;

        /// <summary>电源克星</summary>
        public int PowerSavingRxOffDur;
    }

    #endregion

    #region  人员列表

    /// <summary>
    /// 接收组列表
    /// </summary>
    public struct SRecvGroupList
    {
        /// <summary>ZoneKnobID</summary>
        public int ZoneKnobID;

        /// <summary>静噪类型</summary>
        public int SigType;

        /// <summary>
        /// Together with ZoneKnobID and SigType, this forms the same three-field header that
        /// STransmitTable starts with.
        /// </summary>
        public int SigID;

        /// <summary>GroupAddr</summary>
        public string GroupAddr;

        /// <summary>
        /// A single int ID beside a single address string; STransmitTable holds both as list
        /// strings instead.
        /// </summary>
        public int GroupId;
    }

    /// <summary>
    /// 信道发射列表字段
    /// </summary>
    public struct STransmitTable
    {
        /// <summary>ZoneKnobID</summary>
        public int ZoneKnobID;

        /// <summary>静噪类型</summary>
        public int SigType;

        /// <summary>
        /// Repeats the ZoneKnobID, SigType and SigID header of SRecvGroupList.
        /// </summary>
        public int SigID;

        /// <summary>GroupAddrList</summary>
        public string GroupAddrList;

        /// <summary>GroupIdList</summary>
        public string GroupIdList;

        /// <summary>DefaultCallID</summary>
        public int DefaultCallID;

        /// <summary>RecognizaType</summary>
        public int RecognizaType;

        /// <summary>
        /// ctFreq through cdModSense is the same five-field group as in SRecvSaList, but here it
        /// has no SaType field beside it.
        /// </summary>
        public int ctFreq;

        public int ctSte;

        public int cdCodeWord;

        public int cdSte;

        public int cdModSense;

        /// <summary>NAC</summary>
        public int NAC;

        /// <summary>ColorCode</summary>
        public int ColorCode;
    }

    /// <summary>
    /// 接收地址列表
    /// </summary>
    public struct SRecvSaList
    {
        /// <summary>ZoneKnobID</summary>
        public int ZoneKnobID;

        /// <summary>静噪类型</summary>
        public int SigType;

        /// <summary>
        /// Stored beside both the ct and the cd fields, as TaTxSaType is in SChannelAdvInfo and as
        /// RxSaType and TxSaType are in SRepeaterSettingOfChan.
        /// </summary>
        public int SaType;

        /// <summary>CT频率</summary>
        public int ctFreq;

        /// <summary>Rx(CT)CTC/CSQ:值</summary>
        public int ctSte;

        public int cdCodeWord;

        /// <summary>Rx(CD)数字码的输入 : Squelch(TX) </summary>
        public int cdSte;

        /// <summary>
        /// Last of the ct and cd fields; SRecvSaList has no group ID or address fields, unlike
        /// SRecvGroupList.
        /// </summary>
        public int cdModSense;
    }

    #endregion

    #region 中继

    /// <summary>
    /// 信道通道相应的通讯的中継器设定
    /// </summary>
    public struct SRepeaterSettingOfChan
    {
        /// <summary>
        /// Int channel key, of the same type as SChannel.ID and SChannelAdvInfo.ID.
        /// </summary>
        public int ChannelID;

        public int SignalingType;

        public int RACID;

        /// <summary>
        /// The receive group has a type, a ct frequency, a cd code word and a mod sense, but no Ste
        /// fields; only the transmit group that starts at TxSaType carries TxCtSte and TxCdSte.
        /// </summary>
        public int RxSaType;

        public int RxCtFreq;

        public int RxCdCodeWord;

        public int RxCdModSense;

        /// <summary>
        /// The transmit group mirrors the TaTx group of SChannelAdvInfo, with six fields in the
        /// same order.
        /// </summary>
        public int TxSaType;

        public int TxCtFreq;

        public int TxCtSte;

        public int TxCdCodeWord;

        public int TxCdSte;

        public int TxCdModSense;

        /// <summary>(N)AccessCode類型</summary>
        public int AccessCodeType;
    }

    #endregion
}
