// Rows of the base data tables that IBaseDataRepository names and that no caller reads yet: the
// classes are there for the interface and hold no field until a caller needs one.

namespace PelsaVan.BaseData
{
    public class PSysCategoryCode { }
    public class PCategoryCode { }
    public class PSeries { }
    public class HardwareCode { }
    public class RFMaxPower { }
    public class NationCode { }
    public class CustomerType { }
    public class CustomerLanguage { }
}

namespace PelsaVan.DataRepository
{
    public class FunctionTypeForUser { }
    public class FunctionForUser { }
}
