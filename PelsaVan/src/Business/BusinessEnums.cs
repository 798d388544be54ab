/*
 * Defines plain integer-backed enumerations for the business layer: step numbers, edit operation
 * codes, radio protocol and mode codes, hardware and function codes, and identity and brand
 * markers. None of them has behaviour or a [Flags] attribute, and none refers to another, so any
 * link between them lives in calling code. Several reuse member names with different numbers, so a
 * value has to be mapped by name rather than cast from one enum to another. Enums with no zero
 * member give default(T), and any field left unset, a value that Enum.IsDefined rejects.
 */
namespace PelsaVan.Business
{
    /// <summary>
    /// Runs 1 to 12 with no zero member. SingleRadioGroup uses the same names with other numbers:
    /// ChannelSet is 3 here but 7 there, so (SingleRadioGroup)(int)M1CreatorStep.ChannelSet gives
    /// ProtocolSet, not ChannelSet.
    /// </summary>
    public enum M1CreatorStep
    {
        DeviceDetail = 1,
        DeviceList = 2,
        ChannelSet = 3,
        ProtocolSet = 4,
        GroupCodeSet = 5,
        MemberCodeSet = 6,
        ZoneSet = 7,
        VoiceCall = 8,
        GPSLocationSet = 9,
        ServiceFuncSet = 10,
        DeviceParamSet = 11,
        ZoneKnobFuncSet = 12,
    }

    /// <summary>
    /// Contiguous from New = 0 to ReSetPara = 10, so default(OpCode) is New and a field left unset
    /// reads as New rather than as an invalid value.
    /// </summary>
    public enum OpCode
    {
        New = 0,
        Edit = 1,
        Copy = 2,
        View = 3,
        DetailEdit = 4,
        Add = 5,
        CyAdd = 6,
        Modify = 7,
        Update = 8,
        AddThenUpdate = 9,
        ReSetPara = 10,
    }

    /// <summary>
    /// The 34 members cover every value from 1 to 34 with no gap: Step1 to Step17 take 1 to 17, and
    /// the named members continue from A = 18, with Fun (23) and EngineerSetting (30) placed
    /// between letters. Casting any int in that range gives a defined member, while 0, the default,
    /// does not.
    /// </summary>
    public enum OrgCreatorStep
    {
        Step1 = 1,
        Step2 = 2,
        Step3 = 3,
        Step4 = 4,
        Step5 = 5,
        Step6 = 6,
        Step7 = 7,
        Step8 = 8,
        Step9 = 9,
        Step10 = 10,
        Step11 = 11,
        Step12 = 12,
        Step13 = 13,
        Step14 = 14,
        Step15 = 15,
        Step16 = 16,
        Step17 = 17,
        /// <summary>
        /// The wizard's steps by name, in the order the navigator walks them; O is the last.
        /// </summary>
        A = 18,
        B = 19,
        C = 20,
        D = 21,
        E = 22,
        Fun = 23,
        F = 24,
        G = 25,
        H = 26,
        I = 27,
        J = 28,
        K = 29,
        EngineerSetting = 30,
        L = 31,
        M = 32,
        N = 33,
        O = 34,
    }

    /// <summary>
    /// Has no zero member, so default(ProductHardwareCode) is undefined.
    /// </summary>
    public enum ProductHardwareCode
    {
        Camera = 1,
        GPSEngine = 2,
        BlueTooth = 3,
    }

    public enum ProgramMember
    {
        SelectOrg = 1,
        SelectMember = 2,
        ReviewData = 3,
    }

    /// <summary>
    /// ReviewData is 3 both here and in ProgramMember, but the two are separate types, so comparing
    /// them needs an explicit cast.
    /// </summary>
    public enum ProgramRadio
    {
        SelectProfile = 1,
        EnterDeviceInfo = 2,
        ReviewData = 3,
    }

    /// <summary>
    /// None is -1, so default(ProtocolType) is CSQ (0), not None; a value meant to be unset has to
    /// be assigned None explicitly. Each three-digit member sits under a one-digit member by
    /// integer division by 100: 501 / 100 = 5 (MDC1200), 802 / 100 = 8 (P25C), 903 / 100 = 9
    /// (P25T).
    /// </summary>
    public enum ProtocolType
    {
        None = -1,
        CSQ = 0,
        TwoTone = 1,
        FiveSixTone = 2,
        ARDS = 3,
        DMR = 4,
        MDC1200 = 5,
        MDC_Motorola = 501,
        DTMF = 6,
        DVOA = 7,
        P25C = 8,
        P25CSubGroup_TwoToneType1 = 801,
        P25CSubGroup_UniAddr = 802,
        P25CSubGroup_TwoToneType2 = 803,
        P25T = 9,
        P25TSubGroup_TwoToneType1 = 901,
        P25TSubGroup_UniAddr = 902,
        P25TSubGroup_TwoToneType2 = 903,
    }

    /// <summary>
    /// Values are sums of powers of two, though the enum has no [Flags] attribute: 33 = 32 + 1, 97
    /// = 64 + 32 + 1 and 129 = 128 + 1 contain SelectiveCall's bit (1), 36 = 32 + 4 and 68 = 64 + 4
    /// contain NormalScan's bit (4), and 48 = 32 + 16 contains TrunkingTGScan's. A test such as
    /// (mode &amp; SelectiveCall) != 0 is therefore true for five members, while an equality test
    /// matches only one.
    /// </summary>
    public enum ReceivingModeType
    {
        None = 0,
        SelectiveCall = 1,
        NormalScan = 4,
        FreeScan = 8,
        TrunkingTGScan = 16,
        MonitorMode = 33,
        PriorityScan = 36,
        TrunkingTGMonitor = 48,
        MultiSelectiveCall = 65,
        SilentScan = 68,
        MultiMonitorMode = 97,
        RadioCompatibleMode = 128,
        AdvancedSelectiveCall = 129,
    }

    public enum SAType
    {
        None = 0,
        CTCSS = 1,
        CDCSS = 2,
    }

    /// <summary>
    /// Eleven names also appear in M1CreatorStep, but the gap between their numbers is not
    /// constant: DeviceList is 3 here and 2 there, ChannelSet 7 against 3, and VoiceCall 13 against
    /// 8 because FunSelect takes 12. No fixed offset converts one enum to the other, while
    /// converting by name, for example with Enum.Parse, keeps the step.
    /// </summary>
    public enum SingleRadioGroup
    {
        GroupDetail = 1,
        MemberList = 2,
        DeviceList = 3,
        AssignList = 4,
        ConsoleSetting = 5,
        TransmitSet = 6,
        ChannelSet = 7,
        ProtocolSet = 8,
        GroupCodeSet = 9,
        MemberCodeSet = 10,
        ZoneSet = 11,
        FunSelect = 12,
        VoiceCall = 13,
        GPSLocationSet = 14,
        ServiceFuncSet = 15,
        DeviceParamSet = 16,
        ZoneKnobFuncSet = 17,
    }

    public enum TransmitModeType
    {
        TalkAround = 0,
        Repeater = 1,
        Trunking = 2,
    }

    /// <summary>
    /// DMR is 1 here but 4 in ProtocolType, so the two enums cannot be compared through their
    /// integer values.
    /// </summary>
    public enum TrunkingType
    {
        P25 = 0,
        DMR = 1,
        MPT1327 = 2,
    }

    public enum TxRx
    {
        Tx = 0,
        Rx = 1,
    }

    /// <summary>
    /// Codes are grouped by hundreds and are not contiguous: 408, 705 and 908 are absent, and the
    /// 800s jump from 809 to 818 and from 819 to 822. Stepping through a range by incrementing
    /// therefore hits undefined values, while Enum.GetValues returns only the defined ones. From
    /// 901 to 916 each Demo_ code is its 4xx counterpart plus 500 (401 to 901, 416 to 916); from
    /// 917 on the Demo_ codes continue in sequence without that offset, so Demo_Suspects is 917
    /// while Suspects is 501.
    /// </summary>
    public enum U4Function
    {
        VoiceCall = 101,
        EmergencyCall = 102,
        VoiceCallToGSM = 103,
        VoiceCallToVoIP = 104,
        VoiceCallToPSTN = 105,
        VoiceCallToOtherRadioSystem = 106,
        VoiceCallToConferenceCall = 107,
        TextMessage = 108,
        CannedMessage = 109,
        TextMessageWithManualACK = 110,
        ImageMessage = 111,
        Alarm = 201,
        RadioGPSSignalStrength = 202,
        KeypadLock = 203,
        Today = 204,
        VoiceCallRecord = 205,
        VoiceMemo = 206,
        Clone = 207,
        AutoReply = 208,
        RadioLocationInform = 209,
        OTA_Add_DelGrouptolisten = 301,
        OTA_Stun = 302,
        OTA_Unstun = 303,
        OTA_KillRadio = 304,
        OTA_ChangeEncryptionKeyofGroup = 305,
        OTA_StopGPSInformtoGroup = 306,
        OTA_ResumeGSPInformtoGroup = 307,
        OTA_ChangeGPSInformIntervalTime = 308,
        OTA_ChangeGPSInformTargetGroup = 309,
        OTA_RemoteMonitor = 310,
        OTA_RadioCheck = 311,
        OTA_LockChannelFrequencyTemporary = 312,
        OTA_CallAlert = 313,
        FireSuportForInfantry = 401,
        FireSuportForArtillery = 402,
        EnemyPostionSearch = 403,
        Compass = 404,
        GPSLocationRecording = 405,
        AssigningRadioAsRepeater = 406,
        Connecting2RadiosAsRepeater = 407,
        EncryptionForArmy = 409,
        MandownAlertForArmy = 410,
        KillRadioDevice = 411,
        Photograph = 412,
        VideoForArmy = 413,
        TakePhotoAndSend = 414,
        GPSLocationDisplayForArmy = 415,
        MorseCode = 416,
        Suspects = 501,
        MissingPeople = 502,
        StolenVehicle = 503,
        OnDutyVoiceRecord = 504,
        PhotographForPolice = 505,
        VideoForPolice = 506,
        EncryptionForPolice = 507,
        MandownAlertForPolice = 508,
        GPSLocationDisplayForPolice = 509,
        ForestFireFightingSupport = 601,
        FireFighterLocationInform = 602,
        GPSLocationDisplayForFireFighting = 603,
        FloorPositionInformInBuilding = 604,
        MandownAlertForFireFighting = 605,
        CompassForOutdoor = 701,
        GPSLocationRecordingForOutdoor = 702,
        AssigningRadioAsRepeaterForOutdoor = 703,
        Connecting2RadiosAsRepeaterForOutdoor = 704,
        PhotographForOutdoor = 706,
        VideoForOutdoor = 707,
        ConstructionDrawings = 708,
        GPSLocationDisplayForForOutdoor = 709,
        EmergencyAlertSetting = 805,
        OutOfRangeAlertSetting = 806,
        AudioSquelchSetting = 807,
        BackgroundNoiseReductionOnOff = 808,
        AlertToneSetting = 809,
        TxRxFrequencyReversingMode = 818,
        ManualSettingReceivingTable = 819,
        ChannelLock = 822,
        ModifyingCallTimeLimitTemporarily = 823,
        TxPowerSetting = 824,
        RNR = 825,
        RingModeSetting = 826,
        GsmFunctionSetting = 827,
        GsmStatusAckSetting = 828,
        GprsFunctionSetting = 829,
        GprsReceiveSetting = 830,
        ReminderAlertSetting = 831,
        Demo_FireSuportForInfantry = 901,
        Demo_FireSuportForArtillery = 902,
        Demo_EnemyPostionSearch = 903,
        Demo_Compass = 904,
        Demo_GPSLocationRecording = 905,
        Demo_AssigningRadioAsRepeater = 906,
        Demo_Connecting2RadiosAsRepeater = 907,
        Demo_Encryption = 909,
        Demo_MandownAlert = 910,
        Demo_KillRadioDevice = 911,
        Demo_Photograph = 912,
        Demo_VideoForArmy = 913,
        Demo_TakePhotoAndSend = 914,
        Demo_GPSLocationDisplay = 915,
        Demo_MorseCode = 916,
        Demo_Suspects = 917,
        Demo_MissingPeople = 918,
        Demo_StolenVehicle = 919,
        Demo_OnDutyVoiceRecord = 920,
        Demo_ForestFireFightingSupport = 921,
        Demo_FireFighterLocationInform = 922,
        Demo_FloorPositionInformInBuilding = 923,
        Demo_ConstructionDrawings = 924,
    }

    public enum type_Army
    {
        Infantry = 0,
        Artillery = 1,
    }

    /// <summary>
    /// Has no zero member, so default(type_Brand) is undefined.
    /// </summary>
    public enum type_Brand
    {
        Uni = 1,
        Not_Raldafen = 2,
    }

    public enum type_Identity
    {
        Normal = 0,
        Leader = 1,
        Console = 2,
    }

    /// <summary>
    /// The read tone of the display format setting (DisplayFormatSetting.AlertToneOnOff).
    /// </summary>
    public enum AlertToneOnOff
    {
        /// <summary>
        /// ON is the only member, so default(AlertToneOnOff), which is 0, and every other integer
        /// are undefined values of this type.
        /// </summary>
        ON = 1,
    }
}
