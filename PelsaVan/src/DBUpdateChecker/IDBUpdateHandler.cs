/*
 * Declares one update call on a database path, with errors returned through a ref string.
 */
namespace PelsaVan.DBUpdateChecker
{
    public interface IDBUpdateHandler
    {
        bool Update(string dbPath, ref string errMsg);
    }
}
