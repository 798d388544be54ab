/*
 * Registers a new model by creating a folder named after the model under the data database folder.
 * It then copies the MFG and BSS database files into that folder and inserts an enabled model
 * record whose ID follows the largest existing one.
 */
using System.IO;
using System.Linq;
using PelsaVan.BaseData;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    public class ModelBiz : IModelBiz
    {
        /// <summary>
        /// Returns false and sets errorMsg if a database file cannot be copied.
        /// </summary>
        public bool CreateNewModelNumberByReadRadio(string mfgDbSourcePath,string bssDbSourcePath, string modelName, ref string errorMsg)
        {
            //机型同真机读取的机型名称基本一致
            string siteDbPath = PathsManagement.GetDataDbPathFolder() + modelName;
            // The folder is created before the copies and stays in place if a copy fails.
            if (!Directory.Exists(siteDbPath))
            {
                Directory.CreateDirectory(siteDbPath);
            }
            string mfgdbPath = siteDbPath + "\\U4MFG.db";
            string bssDbPath = siteDbPath + "\\U4BSS.db";
            try
            {
                // With overwrite false, copying onto existing files throws. The error is reported
                // and no model record is inserted.
                File.Copy(mfgDbSourcePath, mfgdbPath,false);
                File.Copy(bssDbSourcePath, bssDbPath,false);
            }
            catch (System.Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            //首先Id为机型最大Id+1
            int mID = 1;
            // With no enabled-model list the ID starts at 1. Otherwise it is the current maximum
            // plus one, for example 4 becomes 5.
            if(InitSet.Instance.AllEnableModelNumbers != null)
            {
                mID = InitSet.Instance.AllEnableModelNumbers.Max(m => m.ID);
                mID++;
            }
            ModelNumberInfo model = new ModelNumberInfo();
            model.ID = mID;
            model.DBFolderName = modelName;
            model.ModelNumber = modelName;
            model.Enbale = 1;

            BaseDataRepository modelbase = new BaseDataRepository();
            modelbase.InsertModelNumberInfo(model);
            return true;
            
        }
    }
}
