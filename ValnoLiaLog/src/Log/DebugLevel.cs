namespace ValnoLiaLog.Log
{
    /// <summary>
    /// Level of a log line; Debug is the default.
    /// </summary>
    public enum DebugLevel
    {
        Debug,
        DebugLevel_Info,
        Warning,
        DebugLevel_Error,
        DEBUG_LEVEL_ERROR = DebugLevel_Error
    }
}
