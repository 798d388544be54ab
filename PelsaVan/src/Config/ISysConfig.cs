namespace PelsaVan.Config
{
    /// <summary>
    /// Reads system settings by name.
    /// </summary>
    public interface ISysConfig
    {
        string GetSysSettingValue(string name);
    }
    /// <summary>
    /// Explicit values. Persisted or compared ints must keep these numbers.
    /// </summary>
    public enum RadioType
    {
        /// <summary>
        /// 产品序列C,D,E,
        /// </summary>
        U4 = 0,
        /// <summary>
        /// M1产品序列
        /// </summary>
        M1 = 1,
        /// <summary>
        /// G4产品序列
        /// </summary>
        G4 = 2,
        Bo = 3,
        FCT = 4,
        P1 = 5,
    }
}
