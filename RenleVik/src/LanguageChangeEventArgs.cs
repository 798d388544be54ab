using System;

namespace RenleVik
{
    /// <summary>
    /// Data of LanguageChangeEventHandler: raised after the current language has been switched.
    /// </summary>
    public class LanguageChangeEventArgs : EventArgs
    {
    }
}
