namespace Model.BaseValue
{
    /// <summary>
    /// Receiving modes of a zone knob (ReceivingMode.CurrentMode), the values of the business
    /// layer's ReceivingModeType.
    /// </summary>
    public enum ReceiveMode
    {
        NormalScan = 4,
        PriorityScan = 36,
        SilentScan = 68,
    }

    /// <summary>
    /// What ends the stay of a scan on a channel (MultiChannelScan.ResetMode).
    /// </summary>
    public enum ResetMode
    {
        Carrier = 0,
        Time = 1,
        TimeOrCarrierOff = 2,
    }

    public enum PriorityScanType
    {
        Disable = 0,
    }

    public enum SamplingFlag
    {
        Disable = 0,
    }

    public enum OpenSpeakerLogic
    {
        ActiveHigh = 0,
        ActiveLow = 1,
    }

    /// <summary>
    /// Which calls a scan records (MultiChannelScan.RecordFlag).
    /// </summary>
    public enum VoiceStorageNormalScan
    {
        Off = 0,
        IDMatch = 1,
        AllVoice = 2,
    }
}
