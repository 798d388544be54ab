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
        Repair,
        /// <summary>
        /// The login names of the types above: Login and the main window treat 1 to 4 as the
        /// manufacture, business, customer and repair logins.
        /// </summary>
        QA = Manufacture,
        Operator = Business,
        External_operator = Customer,
        IPQC = Repair,
        Administrator,
        Factory,
        BusinessAdmin,
        AudioOperator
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
