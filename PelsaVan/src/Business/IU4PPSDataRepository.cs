/*
 * Adds public info and begin and commit transaction calls to IDataRepository.
 */
using PelsaVan.DataRepository;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public interface IU4PPSDataRepository : IDataRepository
    {
        PublicInfo GetPublicInfo();

        void BeginTransaction();

        void CommitTransaction();
    }
}
