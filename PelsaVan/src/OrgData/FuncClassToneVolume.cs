/*
 * Plain row object holding one function class with its tone type and volume, all integers.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 一类功能的提示音类型和音量（tabFuncClassToneVolume 的一行）
    /// </summary>
    public class FuncClassToneVolume
    {
        public int FuncClass { get; set; }

        public int Type { get; set; }

        public int Volume { get; set; }
    }
}
