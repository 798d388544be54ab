/*
 * Holds one record of settings as a mutable bag of values: five string identifiers plus a longer
 * run of integer settings, each kept in a private field. Each field is exposed through a get/set
 * property that reads or writes it directly, with no checks, conversion or side effects. No
 * constructor is declared, so a new instance starts with every string null and every integer zero
 * until a caller assigns them. Receive and transmit settings sit in separate fields, so changing
 * one side never alters the other.
 */
namespace PelsaVan.ZoneData
{
    /// <summary>
    /// Because this is a class, an instance is shared by reference: a setter called through any
    /// reference is seen by every holder of that instance.
    /// </summary>
    public class SingleConvCHKnob
    {
        /// <summary>
        /// Identifier fields are strings that stay null until set; nothing here rejects null, empty
        /// or malformed text.
        /// </summary>
        private string m_ZoneID;
        /// <summary>
        /// KnobIndex is a plain int with no range check, so negative or very large values are
        /// stored as given.
        /// </summary>
        private int m_KnobIndex;
        private string m_ChannelID;
        private string m_ConvFreqID;
        private string m_ProtocolSettingID;
        /// <summary>
        /// Each receive-side field from here to RxCDModSense has a transmit-side twin below with
        /// the same type. They are stored apart, so copying receive values to the transmit side
        /// means setting each field explicitly.
        /// </summary>
        private int m_RxSaType;
        private int m_RxCTFreq;
        private int m_RxCDCodeWord;
        private int m_RxCDModSense;
        private int m_TxSaType;
        private int m_TxCTFreq;
        private int m_TxCDCodeWord;
        private int m_TxCDModSense;
        /// <summary>
        /// The NAC and color code values are also kept as separate Rx and Tx integers. They default
        /// to zero, which cannot be told apart from a value explicitly set to zero.
        /// </summary>
        private int m_RxNAC;
        private int m_TxNAC;
        private int m_RxColorCode;
        private int m_TxColorCode;
        private int m_TxPowerLevel;
        private int m_AudioSquelch;
        private int m_OpenSpeakerLogic;
        /// <summary>
        /// DefaultGroupID is the only string among the settings that follow. The rest are integers
        /// stored exactly as assigned, with no mapping to enums or flags here.
        /// </summary>
        private string m_DefaultGroupID;
        private int m_Emphasis;
        private int m_Compander;
        private int m_HangTime;
        private int m_DispatchCHFlag;
        private int m_Encryption;
        private int m_RFPerformance;
        private int m_PushToListen;
        private int m_Privacy;
        private int m_SquelchOption;
        private int m_VoiceBuffering;
        private int m_ResetMode;
        /// <summary>
        /// No unit is attached to DelayNTime here; whatever scale a caller uses is stored
        /// unchanged.
        /// </summary>
        private int m_DelayNTime;
        /// <summary>
        /// EnableCarrierOffTime and CarrierOffDelayTime are independent fields: setting the delay
        /// does not turn on the enable value, and clearing the enable value does not reset the
        /// delay.
        /// </summary>
        private int m_EnableCarrierOffTime;
        private int m_CarrierOffDelayTime;
        private int m_AlertMode;
        private int m_RecordFlag;
        private int m_DutyStatus;
        private int m_RequestCTCD;
        private int m_SignalingSquelch;
        private int m_TransmitMode;
        /// <summary>
        /// Every property below passes straight through to its m_ field, so reading right after
        /// writing returns the same value, and the setter runs no validation or change
        /// notification.
        /// </summary>
        public string ZoneID
        {
            get { return m_ZoneID; }
            set { m_ZoneID = value; }
        }
        public int KnobIndex
        {
            get { return m_KnobIndex; }
            set { m_KnobIndex = value; }
        }
        public string ChannelID
        {
            get { return m_ChannelID; }
            set { m_ChannelID = value; }
        }
        public string ConvFreqID
        {
            get { return m_ConvFreqID; }
            set { m_ConvFreqID = value; }
        }
        public string ProtocolSettingID
        {
            get { return m_ProtocolSettingID; }
            set { m_ProtocolSettingID = value; }
        }
        /// <summary>
        /// RxSaType and TxSaType are read and written independently. Nothing keeps them equal or
        /// checks the related CT and CD values against them.
        /// </summary>
        public int RxSaType
        {
            get { return m_RxSaType; }
            set { m_RxSaType = value; }
        }
        public int RxCTFreq
        {
            get { return m_RxCTFreq; }
            set { m_RxCTFreq = value; }
        }
        public int RxCDCodeWord
        {
            get { return m_RxCDCodeWord; }
            set { m_RxCDCodeWord = value; }
        }
        public int RxCDModSense
        {
            get { return m_RxCDModSense; }
            set { m_RxCDModSense = value; }
        }
        public int TxSaType
        {
            get { return m_TxSaType; }
            set { m_TxSaType = value; }
        }
        public int TxCTFreq
        {
            get { return m_TxCTFreq; }
            set { m_TxCTFreq = value; }
        }
        public int TxCDCodeWord
        {
            get { return m_TxCDCodeWord; }
            set { m_TxCDCodeWord = value; }
        }
        public int TxCDModSense
        {
            get { return m_TxCDModSense; }
            set { m_TxCDModSense = value; }
        }
        public int RxNAC
        {
            get { return m_RxNAC; }
            set { m_RxNAC = value; }
        }
        public int TxNAC
        {
            get { return m_TxNAC; }
            set { m_TxNAC = value; }
        }
        public int RxColorCode
        {
            get { return m_RxColorCode; }
            set { m_RxColorCode = value; }
        }
        public int TxColorCode
        {
            get { return m_TxColorCode; }
            set { m_TxColorCode = value; }
        }
        public int TxPowerLevel
        {
            get { return m_TxPowerLevel; }
            set { m_TxPowerLevel = value; }
        }
        public int AudioSquelch
        {
            get { return m_AudioSquelch; }
            set { m_AudioSquelch = value; }
        }
        public int OpenSpeakerLogic
        {
            get { return m_OpenSpeakerLogic; }
            set { m_OpenSpeakerLogic = value; }
        }
        /// <summary>
        /// Returns null if never assigned, so code that reads it before a set must handle null.
        /// </summary>
        public string DefaultGroupID
        {
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }
        public int Emphasis
        {
            get { return m_Emphasis; }
            set { m_Emphasis = value; }
        }
        public int Compander
        {
            get { return m_Compander; }
            set { m_Compander = value; }
        }
        public int HangTime
        {
            get { return m_HangTime; }
            set { m_HangTime = value; }
        }
        public int DispatchCHFlag
        {
            get { return m_DispatchCHFlag; }
            set { m_DispatchCHFlag = value; }
        }
        public int Encryption
        {
            get { return m_Encryption; }
            set { m_Encryption = value; }
        }
        public int RFPerformance
        {
            get { return m_RFPerformance; }
            set { m_RFPerformance = value; }
        }
        public int PushToListen
        {
            get { return m_PushToListen; }
            set { m_PushToListen = value; }
        }
        public int Privacy
        {
            get { return m_Privacy; }
            set { m_Privacy = value; }
        }
        public int SquelchOption
        {
            get { return m_SquelchOption; }
            set { m_SquelchOption = value; }
        }
        public int VoiceBuffering
        {
            get { return m_VoiceBuffering; }
            set { m_VoiceBuffering = value; }
        }
        public int ResetMode
        {
            get { return m_ResetMode; }
            set { m_ResetMode = value; }
        }
        public int DelayNTime
        {
            get { return m_DelayNTime; }
            set { m_DelayNTime = value; }
        }
        public int EnableCarrierOffTime
        {
            get { return m_EnableCarrierOffTime; }
            set { m_EnableCarrierOffTime = value; }
        }
        public int CarrierOffDelayTime
        {
            get { return m_CarrierOffDelayTime; }
            set { m_CarrierOffDelayTime = value; }
        }
        public int AlertMode
        {
            get { return m_AlertMode; }
            set { m_AlertMode = value; }
        }
        public int RecordFlag
        {
            get { return m_RecordFlag; }
            set { m_RecordFlag = value; }
        }
        public int DutyStatus
        {
            get { return m_DutyStatus; }
            set { m_DutyStatus = value; }
        }
        public int RequestCTCD
        {
            get { return m_RequestCTCD; }
            set { m_RequestCTCD = value; }
        }
        public int SignalingSquelch
        {
            get { return m_SignalingSquelch; }
            set { m_SignalingSquelch = value; }
        }
        /// <summary>
        /// The last property follows the same pattern. Adding a setting means adding a new private
        /// field plus a matching property, since this class has no shared storage or mapping table.
        /// </summary>
        public int TransmitMode
        {
            get { return m_TransmitMode; }
            set { m_TransmitMode = value; }
        }
    }
}
