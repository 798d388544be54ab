using System;

namespace RenleVik
{
    /// <summary>
    /// Data of RegiteControlDispose: raised when a registered element is disposed.
    /// </summary>
    public class LanguageArgs : EventArgs
    {
    }
}
