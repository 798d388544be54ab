using System;

namespace PelsaVan
{
    /// <summary>
    /// user type
    /// </summary>
    public enum UserType : Int16
    {
        Engineer,
        Manufacture,
        Business,
        Customer,
        Repair
    }

    public enum AccessType
    {
        ReadOnly,
        WriteBySingleModule,
        WriteByMultiModule
    }

    /// <summary>
    /// Stored as short. The value 0 means no language is selected.
    /// </summary>
    public enum LanguageCode : short
    {
        none = 0,
        en = 1,
        de = 2,
        en_US = 3,
        zh_TW = 4,
        zh_CN = 5
    }
}
