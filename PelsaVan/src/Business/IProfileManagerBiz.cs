/*
 * Profile contract over database files: adding, copying and overwriting profiles from source
 * files, preparing a new database, and reading product, customer, band and frequency settings.
 */
using System.Collections.Generic;
using PelsaVan.BaseData;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.BusinessData;

namespace PelsaVan.Business
{
    public interface IProfileManagerBiz : IBizBase
    {
        bool ExportProfile();

        /// <summary>
        /// The operation is given as a plain int, and the organization business object is passed
        /// in.
        /// </summary>
        bool AddNewProfile(int opCode, string sourceFileName, IOrganizationBiz orgBiz, ref string errorMsg);

        bool CopyProfile(int opCode, string sourceFileName, string destFileName, ref string errorMsg);

        bool OverwriteProfile(int opCode, string sourceFileName, string destFileName, ref string errorMsg);

        List<ProfileInfo> GetAllProfiles();

        bool PrepareNewDB(bool isByModel, string model, ref string errorMsg);

        int GetMinRxFreq();

        ProductProtocol GetProductProtocol();

        Customer GetCustomer();

        ProfileInfo GetProfileInfo(string dbPath);

        /// <summary>
        /// All three results come back as out parameters, so an implementation must assign each one
        /// before returning.
        /// </summary>
        void GetRFBandTypeConfig(out InitSet.RFBandType bandType, out RFBandTypeInfo firstBandType, out RFBandTypeInfo secondBandType);

        bool RestoreU3DBDataToPPS(string u3dbFilePath, string ppsDbFilePath, string u3DBVersion, ref string errorMsg);
    }
}
