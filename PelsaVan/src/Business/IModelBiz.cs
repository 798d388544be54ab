/*
 * Builds a new model number from two source database paths and a model name.
 */
namespace PelsaVan.Business
{
    public interface IModelBiz
    {
        bool CreateNewModelNumberByReadRadio(string mfgDbSourcePath, string bssDbSourcePath, string modelName, ref string errorMsg);
    }
}
