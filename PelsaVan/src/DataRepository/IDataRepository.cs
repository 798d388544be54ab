/*
 * Root repository contract: each repository exposes its connection string, and callers can only
 * read it.
 */
using PelsaVan.ManufactureData;
using PelsaVan.OrgData;
using PelsaVan.PpsSystemData;

namespace PelsaVan.DataRepository
{
    public interface IDataRepository
    {
        string ConnString
        {
            get;
        }

    }
}
