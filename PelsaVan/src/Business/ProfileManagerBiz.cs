/*
 * Creates, copies, overwrites, packs and unpacks profile database files, each of which may have a
 * companion folder with the same path minus ".db". The shared state is
 * PathsManagement.DbFileFullPath. The copy and prepare methods set it first, and the
 * OrganizationBiz and repository calls that follow read it, so they act on the new file. Each of
 * those methods then reads the profile row back with GetProfileInfo and registers it with
 * InitSet.Instance. The RF band queries read the product code from the MFG data of whichever file
 * DbFileFullPath currently names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using ValnoLia.U3.CommraldafenLayer;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;
using PelsaVan.BaseData;
using PelsaVan.BusinessData;
using PelsaVan.OrgData;
using PelsaVan.Mfg;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.Business.Import;

using ValnoLiaLog.Log;
using System.Data;
using PelsaVan.Mfg.TransData;
using Ionic.Zip;
using PelsaVan.Programming;

namespace PelsaVan.Business
{
    #region P25T sub group

    /// <summary>
    /// P25T子分组数据
    /// </summary>
    public class P25TSubGroup
    {
        /// <summary>
        /// P25 T Tone表类型
        /// </summary>
        public int ToneTableType { get; set; }
        /// <summary>
        /// P25 T Tone索引
        /// </summary>
        public int ToneIndex { get; set; }
        /// <summary>
        /// P25 T Tune最小频率
        /// </summary>
        public string MinFreq { get; set; }
        /// <summary>
        /// P25 T Tune最大频率
        /// </summary>
        public string MaxFreq { get; set; }
        /// <summary>
        /// P25 T 解码频率
        /// </summary>
        public string DecodeFreq { get; set; }
    }
    #endregion


    /// <summary>
    /// Operation profile biz class
    /// </summary>
    public class ProfileManagerBiz : BizBaze, IProfileManagerBiz
    {
        /// <summary>
        /// Native entry point imported from CheckCRC.dll with the cdecl calling convention; the
        /// managed signature passes an action code, an input buffer with its length, and an output
        /// buffer.
        /// </summary>
        [DllImport("CheckCRC.dll", EntryPoint = "LSB_CRC", CallingConvention = CallingConvention.Cdecl)]
        public static extern int LSB_CRC(int action, byte[] data, int length, byte[] outputData);

        #region Common Methods
        #region export profile
        /// <summary>
        /// ExportProfile() method,Export profile to local PC.
        /// </summary>
        /// <returns>
        /// Export suceess,return true;export fault return false.
        /// </returns>
        public bool ExportProfile()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// AddNewProfile() method,Add a new profile.
        /// </summary>
        /// <param name="sourceFileName">Sorce file's name.</param>
        /// <param name="opType">Opreation type.</param>
        /// <param name="orgBiz">oranization biz class.</param>
        /// <param name="errorMsg">Error message.</param>       
        /// <returns>
        /// Opreation sucess,return true;opreation fault return false.
        /// </returns>
        public bool AddNewProfile(int opCode, string sourceFileName, IOrganizationBiz orgBiz, ref string errorMsg)
        {
            // The new file gets a fresh GUID name in the org DB folder, so the copy below, with
            // overwrite set to false, does not meet an existing profile file.
            string dbFileFullPath = PathsManagement.GetOrgDbPathFolder() + Guid.NewGuid().ToString() + ".db";
            string orgDBPath;

            try
            {
                File.Copy(sourceFileName, dbFileFullPath, false);

                //把文件夹也拷贝过去
                orgDBPath = sourceFileName.Replace(".db", "");
                // A profile's companion folder shares the DB path minus ".db", for example
                // "C:\orgs\abc.db" with "C:\orgs\abc"; it is copied only when it exists.
                if (Directory.Exists(orgDBPath))
                {
                    CopyFolder(orgDBPath, dbFileFullPath.Replace(".db", ""));
                }

            }
            catch (Exception ex)
            {
                // On a copy failure the exception text goes back to the caller and DbFileFullPath
                // is left unchanged, because it is assigned only after the try block.
                errorMsg = ex.Message;
                return false;
            }

            //仅更新OrgDB.db,保存一些版本基本信息。
            PathsManagement.DbFileFullPath = dbFileFullPath;
            // An opCode of 3 passes true to UpdateAllDataAfterCopy; every other value passes
            // false. Both calls run against the file just set as DbFileFullPath.
            if (opCode == 3)
            {
                orgBiz.UpdateAllDataAfterCopy(true, ref errorMsg);
            }
            else
            {
                orgBiz.UpdateAllDataAfterCopy(false, ref errorMsg);
            }

            // The profile row is read from the freshly copied file after the update, so the
            // registered entry reflects the updated data.
            ProfileInfo info = GetProfileInfo(PathsManagement.DbFileFullPath);

            InitSet.Instance.InsertProfile(info);

            //Finished Create New Profile.
            return true;
        }


        /// <summary>
        /// CopyProfile() method,copy a profile from a file to a new file.
        /// </summary>
        /// <param name="opType">Opreation type.</param>
        /// <param name="sourceFileName">Sorce file's name.</param>
        /// <param name="destFileName">Destination file's name.</param>
        /// <param name="errorMsg">Error message.</param>
        /// <returns>
        /// Copy sucess,return true;copy fault return false.
        /// </returns>
        public bool CopyProfile(int opCode, string sourceFileName, string destFileName, ref string errorMsg)
        {
            // Same flow as AddNewProfile, but the caller chooses the destination. Because
            // overwrite is false, an existing destFileName makes File.Copy throw, and its message
            // is returned in errorMsg.
            try
            {
                File.Copy(sourceFileName, destFileName, false);

                string path = sourceFileName.Replace(".db", "");
                if (Directory.Exists(path))
                {
                    CopyFolder(path, destFileName.Replace(".db", ""));

                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }

            //仅更新OrgDB.db,保存一些版本基本信息。
            PathsManagement.DbFileFullPath = destFileName;
            // A new OrganizationBiz is created here instead of taking one from the caller, and
            // false is always passed.
            IOrganizationBiz orgBiz = new OrganizationBiz();
            orgBiz.UpdateAllDataAfterCopy(false, ref errorMsg);

            ProfileInfo info = GetProfileInfo(PathsManagement.DbFileFullPath);
            InitSet.Instance.InsertProfile(info);

            return true;
        }

        /// <summary>
        /// 转移文件夹
        /// </summary>
        /// <param name="direcSource">文件来源</param>
        /// <param name="direcTarget">转移目录</param>
        public static void CopyFolder(string direcSource, string direcTarget)
        {
            // Recursive copy. The target is created if missing, each file is copied with overwrite
            // on, and each subdirectory is copied by a recursive call. Files already in the target
            // but not in the source are kept; for example, copying a source holding f and B\g
            // yields target\f and target\B\g alongside anything already there.
            if (!Directory.Exists(direcTarget))
                Directory.CreateDirectory(direcTarget);

            DirectoryInfo sourceInfo = new DirectoryInfo(direcSource);

            FileInfo[] fileInfo = sourceInfo.GetFiles();
            foreach (FileInfo file in fileInfo)
            {
                file.CopyTo(Path.Combine(direcTarget, file.Name), true);
            }

            DirectoryInfo[] subDir = sourceInfo.GetDirectories();
            foreach (DirectoryInfo dir in subDir)
            {
                CopyFolder(Path.Combine(direcSource, dir.Name),
                    Path.Combine(direcTarget, dir.Name));
            }
        }

        /// <summary>
        /// OverwriteProfile() method,Overwrite the profile in destFileName path by tne file of sourceFileName.
        /// </summary>
        /// <param name="opType">Opreation type.</param>
        /// <param name="sourceFileName">Sorce file's name.</param>
        /// <param name="destFileName">Destination file's name.</param>
        /// <param name="errorMsg">Error message.</param>
        /// <returns>
        /// Copy sucess,return true;copy fault return false.
        /// </returns>
        public bool OverwriteProfile(int opCode, string sourceFileName, string destFileName, ref string errorMsg)
        {
            try
            {
                // Unlike CopyProfile, the destination DB is replaced if it exists.
                File.Copy(sourceFileName, destFileName, true);
                string path = sourceFileName.Replace(".db", "");
                if (Directory.Exists(path))
                {
                    //因此现有文件夹已经存在，需要先删除，再拷贝新文件夹
                    DirectoryInfo destDir = new DirectoryInfo(destFileName.Replace(".db", ""));

                    // CopyFolder only adds or overwrites files, so the old destination folder is
                    // deleted first; otherwise files from the replaced profile would survive next
                    // to the new ones. When the source has no folder, the existing destination
                    // folder is left as it is.
                    if (destDir.Exists == true)
                    {
                        destDir.Delete(true);
                    }

                    CopyFolder(path, destFileName.Replace(".db", ""));
                }
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }

            //仅更新OrgDB.db,保存一些版本基本信息。
            PathsManagement.DbFileFullPath = destFileName;
            IOrganizationBiz orgBiz = new OrganizationBiz();
            orgBiz.UpdateAllDataAfterCopy(false, ref errorMsg);

            ProfileInfo info = GetProfileInfo(PathsManagement.DbFileFullPath);
            // UpdateProfile is used rather than InsertProfile because the destination replaces a
            // profile entry that is already registered.
            InitSet.Instance.UpdateProfile(info);

            return true;
        }

        /// <summary>
        /// Get product protocol info.
        /// </summary>
        /// <returns>Product protocol info.</returns>
        public ProductProtocol GetProductProtocol()
        {
            // GetBssParameters returns all four BSS parameter sets from the current DbFileFullPath
            // in one call; only the protocol is kept here.
            IBbsDataRepository bbsReposit = new BbsDataRepository(PathsManagement.DbFileFullPath);
            Customer customerEntity;
            ProductProtocol protocolEntity;
            VoiceCallVocoderSetting vocoderEntity;
            ProductAppearance appaEntity;
            bbsReposit.GetBssParameters(out customerEntity, out protocolEntity,
                out vocoderEntity, out appaEntity);
            return protocolEntity;
        }

        /// <summary>
        /// Get customer info.
        /// </summary>
        /// <returns>Cuostom info.</returns>
        public Customer GetCustomer()
        {
            // Same single repository read as GetProductProtocol; only the customer entity is
            // returned.
            IBbsDataRepository bbsReposit = new BbsDataRepository(PathsManagement.DbFileFullPath);
            Customer customerEntity;
            ProductProtocol protocolEntity;
            VoiceCallVocoderSetting vocoderEntity;
            ProductAppearance appaEntity;
            bbsReposit.GetBssParameters(out customerEntity, out protocolEntity,
                out vocoderEntity, out appaEntity);
            return customerEntity;
        }

        /// <summary>
        /// Prepare new db file to use it.
        /// </summary>
        /// <param name="errorMsg">If fault,record the fault info to this param.</param>
        /// <returns>
        /// Pepare success,return true;pepare fault,return false.
        /// </returns>
        public bool PrepareNewDB(bool isByModel, string model, ref string errorMsg)
        {
            //Create a new db file to save this profile.
            string dbFileFullPath = PathsManagement.GetOrgDbPathFolder() + Guid.NewGuid().ToString() + ".db";
            // Assigned before the template copy so that the OrganizationBiz calls below, which
            // read DbFileFullPath, act on the new file.
            PathsManagement.DbFileFullPath = dbFileFullPath;

            //Copy OrgDB template file to new file.
            string sourceFileName = PathsManagement.GetU4ppsDbPathFullName();
            try
            {
                // The PPS template is copied onto the new GUID-named file.
                File.Copy(sourceFileName, PathsManagement.DbFileFullPath, true);
            }
            catch (Exception)
            {
                // The exception detail is replaced by the localized load-failed message.
                errorMsg = RenleVik.Properties.LKeyU4.P_LoadFailed;
                return false;
            }

            IOrganizationBiz orgBiz = new OrganizationBiz();

            //Copy Mfg template file to new file.
            string sourceMfgPath = string.Empty;
            string sourceBssPath = string.Empty;
            // In by-model mode, the MFG and BSS source databases come from the enabled model's own
            // DB folder; for example, a DBFolderName of "D:\Models\X" gives "D:\Models\X\" plus
            // DB_U4MFG_Name. An unknown model or a missing file throws rather than returning
            // false, so callers must handle exceptions as well as the return value.
            if (isByModel && !string.IsNullOrEmpty(model))
            {
                ModelNumberInfo info = InitSet.Instance.AllEnableModelNumbers.Find(
                                                            (m) => { return m.ModelNumber == model; });
                if (info == null)
                {
                    //非法情况 索引出错
                    throw new Exception(string.Format("Not Found DataBase Folder of Model {0} ",model));
                }

                // The file names are joined to the model folder with a backslash.
                sourceMfgPath = info.DBFolderName + "\\" + PathsManagement.DB_U4MFG_Name;
                if (!File.Exists(sourceMfgPath)) throw new Exception("Not Found MFG DataBase in Model Folder");

                sourceBssPath = info.DBFolderName + "\\" + PathsManagement.DB_U4BSS_Name;
                if (!File.Exists(sourceBssPath)) throw new Exception("Not Found BSS DataBase in Model Folder");
            }
            else
            {
                //MFG 模板
                sourceMfgPath = PathsManagement.GetU4MfgDbPathFullName();
                sourceBssPath = PathsManagement.GetU4BSSDbPathFullName();
            }
            // The order is MFG copy, BSS copy, then InitPPSDB. The first step that reports false
            // ends the method with false, and the profile is not registered.
            if (!orgBiz.CopyMfgDB(sourceMfgPath)) return false;

            //Copy Bss template file to new file.
            if (!orgBiz.CopyBssDB(sourceBssPath)) return false;

            if (!orgBiz.InitPPSDB()) return false;

            //Add new profile to UseProfile_db.
            IProfileManagerBiz profileBiz = new ProfileManagerBiz();
            // The profile is registered only after all three steps, so GetProfileInfo reads the
            // initialized data.
            ProfileInfo info1 = profileBiz.GetProfileInfo(PathsManagement.DbFileFullPath);
            InitSet.Instance.InsertProfile(info1);
            #region default RF frequency
            //默认RF频点.
            int rfStartFreq = 0;
            int rfEndFreq = 0;

            InitSet.RFBandType rfStyle = InitSet.RFBandType.Single;
            RFBandTypeInfo info2, info3;
            info2 = null;
            info3 = null;

            //首先获取配置RFBandType的类型
            profileBiz.GetRFBandTypeConfig(out rfStyle, out info2, out info3);

            int rfMinFreq = 0;
            int rfMaxFreq = 0;
            // When a default range is found, start and end are both set to the band minimum;
            // otherwise both stay 0. The maximum is not used.
            if (Common.GetDefaultRFBandRange(rfStyle, info2, info3, out rfMinFreq, out rfMaxFreq))
            {
                rfStartFreq = rfMinFreq;
                rfEndFreq = rfMinFreq;
            }

            //默认值设置为12.5,因为不灌值新预测进来通过ProfileTxFrequence等可能无法判断频道间隔,导致频道错乱
            #region $020
            rfEndFreq += 12500;
            #endregion$020
            // The end is always the start plus 12500. For example, a band minimum of 400000000
            // gives UpdateFreq 400000000 and 400012500, and no range gives 0 and 12500.
            orgBiz.UpdateFreq(rfStartFreq, rfEndFreq);
            //Finished preparing.
            #endregion
            return true;
        }

        /// <summary>
        /// Prepare new db file to use it.
        /// </summary>
        /// <param name="errorMsg">If fault,record the fault info to this param.</param>
        /// <returns>
        /// Pepare success,return true;pepare fault,return false.
        /// </returns>
        public bool PrepareNewDBForM5G1(bool isByModel, string model, ref string errorMsg)
        {
            //Create a new db file to save this profile.
            string dbFileFullPath = PathsManagement.GetOrgDbPathFolder() + Guid.NewGuid().ToString() + ".db";
            // Same flow as PrepareNewDB; the only difference is that all groups are cleared from
            // the copied PPS template before the MFG and BSS databases are added.
            PathsManagement.DbFileFullPath = dbFileFullPath;

            //Copy OrgDB template file to new file.
            string sourceFileName = PathsManagement.GetU4ppsDbPathFullName();
            try
            {
                File.Copy(sourceFileName, PathsManagement.DbFileFullPath, true);
            }
            catch (Exception)
            {
                errorMsg = RenleVik.Properties.LKeyU4.P_LoadFailed;
                return false;
            }

            // The repository opens the new copy, not the template, because DbFileFullPath already
            // names the new file.
            U4PPSDataRepository dataReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            dataReposit.deleteAllGroup();

            IOrganizationBiz orgBiz = new OrganizationBiz();

            //Copy Mfg template file to new file.
            string sourceMfgPath = string.Empty;
            string sourceBssPath = string.Empty;
            // Model lookup and template choice are identical to PrepareNewDB; an unknown model or
            // a missing MFG or BSS file throws.
            if (isByModel && !string.IsNullOrEmpty(model))
            {
                ModelNumberInfo info = InitSet.Instance.AllEnableModelNumbers.Find(
                                                            (m) => { return m.ModelNumber == model; });
                if (info == null)
                {
                    //非法情况 索引出错
                    throw new Exception(string.Format("Not Found DataBase Folder of Model {0} ",model));
                }

                sourceMfgPath = info.DBFolderName + "\\" + PathsManagement.DB_U4MFG_Name;
                if (!File.Exists(sourceMfgPath)) throw new Exception("Not Found MFG DataBase in Model Folder");

                sourceBssPath = info.DBFolderName + "\\" + PathsManagement.DB_U4BSS_Name;
                if (!File.Exists(sourceBssPath)) throw new Exception("Not Found BSS DataBase in Model Folder");
            }
            else
            {
                //MFG 模板
                sourceMfgPath = PathsManagement.GetU4MfgDbPathFullName();
               sourceBssPath = PathsManagement.GetU4BSSDbPathFullName();
            }
            // Each step that reports false ends the method without registering the profile.
            if (!orgBiz.CopyMfgDB(sourceMfgPath)) return false;

            //Copy Bss template file to new file.
            if (!orgBiz.CopyBssDB(sourceBssPath)) return false;

            if (!orgBiz.InitPPSDB()) return false;

            //Add new profile to UseProfile_db.
            IProfileManagerBiz profileBiz = new ProfileManagerBiz();
            ProfileInfo info1 = profileBiz.GetProfileInfo(PathsManagement.DbFileFullPath);
            // Registration follows the copies and InitPPSDB so the row is read from initialized
            // data.
            InitSet.Instance.InsertProfile(info1);

            #region default RF frequency
            //默认RF频点.
            int rfStartFreq = 0;
            int rfEndFreq = 0;

            InitSet.RFBandType rfStyle = InitSet.RFBandType.Single;
            RFBandTypeInfo info2, info3;
            info2 = null;
            info3 = null;

            //首先获取配置RFBandType的类型
            profileBiz.GetRFBandTypeConfig(out rfStyle, out info2, out info3);

            int rfMinFreq = 0;
            int rfMaxFreq = 0;
            // The default band minimum becomes both start and end; without a range both stay 0.
            if (Common.GetDefaultRFBandRange(rfStyle, info2, info3, out rfMinFreq, out rfMaxFreq))
            {
                rfStartFreq = rfMinFreq;
                rfEndFreq = rfMinFreq;
            }

            //默认值设置为12.5,因为不灌值新预测进来通过ProfileTxFrequence等可能无法判断频道间隔,导致频道错乱

            rfEndFreq += 12500;
            // As in PrepareNewDB, UpdateFreq receives the start and the start plus 12500, for
            // example 0 and 12500 when no range is found.
            orgBiz.UpdateFreq(rfStartFreq, rfEndFreq);
            //Finished preparing.
            #endregion
            return true;
        }

        /// <summary>
        /// Packs the listed profile DBs into one output file. Each existing DB, together with its
        /// companion folder, is zipped into the temp profile path, the zip bytes are loaded into a
        /// ProfileData, and NewImportFlow_v1.packPacket serializes the whole list to savePath. DB
        /// paths that don't exist are skipped silently.
        /// </summary>
        public bool CreateUnippsFiles(List<string> dbPathList, string savePath)
        {
            #region begin function define
            FileStream fs = null;
            UniPPSProfile uniPPS = new UniPPSProfile(true);
            List<byte[]> lenthByteList = new List<byte[]>();
            #endregion

            #region try内容

            try
            {
                foreach (string dbPath in dbPathList)//一个org pdf文件.
                {
                    if (!File.Exists(dbPath))
                        continue;
                    ProfileData profileData = new ProfileData();//一个org对象
                    // The ID is the file name without ".db". For "C:\orgs\abc.db", Replace gives
                    // "C:\orgs\abc", and LastIndexOf on the original path finds index 7, so
                    // Substring(8) yields "abc"; the indexes before the last backslash are
                    // unchanged by the replacement.
                    profileData.ProfileID = dbPath.Replace(".db", "").Substring(dbPath.LastIndexOf("\\") + 1);

                    string folderPathName = dbPath.Replace(".db", "");
                    if (!Directory.Exists(folderPathName))
                    {
                        // An empty folder name means only the DB file goes into the zip.
                        folderPathName = "";
                    }

                    string exportFilePath = PathsManagement.GetTempProfilePath();//获取CPS的当前路径，将bin转化为org，然后再压缩，最后发送出去

                    string orgFilePath = exportFilePath + profileData.ProfileID + ".zip";//设置压缩文件的路径，并压缩成文件

                    using (ZipFile zip = new ZipFile())
                    {
                        // With DotNetZip, -1 turns off parallel deflate, so compression runs on a
                        // single thread.
                        zip.ParallelDeflateThreshold = -1;
                        // The DB goes at the zip root and the folder under an entry named after
                        // the profile ID, so the archive keeps the side-by-side "abc.db" and "abc"
                        // layout.
                        zip.AddFile(dbPath, "\\");
                        if (!string.IsNullOrEmpty(folderPathName))
                        {
                            zip.AddDirectory(folderPathName, profileData.ProfileID);
                        }
                        zip.Save(orgFilePath);
                    }

                    FileInfo ImageFile = new FileInfo(orgFilePath);
                    byte[] LengthData = Common.TransByteData(BitConverter.GetBytes(Convert.ToUInt32(ImageFile.Length)));
                    FileStream fsMyfile = null;
                    try
                    {
                        // The whole zip is read into memory in one Read call sized to the file
                        // length.
                        fsMyfile = new FileStream(orgFilePath, FileMode.Open, FileAccess.Read);

                        byte[] data = new Byte[fsMyfile.Length];
                        fsMyfile.Read(data, 0, (int)fsMyfile.Length);//先读入考贝文件的信息,然后在写到ornfile
                        profileData.Data = data;
                    }
                    catch (Exception)
                    {
                        // A profile whose zip cannot be read is left out of the list; the finally
                        // block still closes the stream before the loop continues.
                        continue;
                    }
                    finally
                    {
                        if (fsMyfile != null)
                        {
                            fsMyfile.Close();
                            fsMyfile = null;
                        }
                    }
                    uniPPS.ProfileList.Add(profileData);
                }
                byte[] newData = null;

                int result = NewImportFlow_v1.packPacket(uniPPS, out newData);
                // FileMode.Create replaces any existing file at savePath with the packed bytes.
                fs = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite);
                fs.Write(newData, 0, newData.Length);//将.org文件写入到unipps
                return true;
            }
            #endregion

            #region catch内容
            catch (Exception ex)
            {
                // A failure anywhere, during zipping, reading or packing, removes the output file,
                // logs the message, source and target site, and returns false.
                File.Delete(savePath);
                ErrorLog.WriteLog(ex.Message + Environment.NewLine + ex.Source + Environment.NewLine + ex.TargetSite);
                return false;
            }
            #endregion

            #region finally内容
            finally
            {
                // Runs after both the success return and the failure path, so the output stream is
                // closed either way.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
            #endregion
        }

        /// <summary>
        /// Reads a profile bundle from savePath. A leading four-byte marker selects the new format,
        /// which is parsed by NewImportFlow_v1; anything else is parsed as the old format. Only the
        /// old format fills profileHead.
        /// </summary>
        public bool CreateDBFile(string savePath, ref PelsaVan.OrgData.ProfileHead profileHead)
        {
            FileStream fs = null;

            try
            {
                fs = new FileStream(savePath, FileMode.Open, FileAccess.Read);


                //$010 解决兼容旧版本
                byte[] flag = new byte[4];
                fs.Read(flag, 0, 4);
                // Convert.ToChar maps each byte to the char with the same code, so the test holds
                // only when all four leading bytes are 0xFE. The stream then sits just past the
                // marker, so the next byte read is the version.
                if (Convert.ToChar(flag[0]) == 0xfe && Convert.ToChar(flag[1]) == 0xfe
                    && Convert.ToChar(flag[2]) == 0xfe && Convert.ToChar(flag[3]) == 0xfe)
                {
                    byte[] version = new byte[1];
                    fs.Read(version, 0, 1);
                    PelsaVan.Business.Import.ImportFlow importObj = new PelsaVan.Business.Import.NewImportFlow_v1(fs, version[0]);

                    importObj.ParseData();
                }
                else
                {
                    // The old-format parser rewinds the stream to 0 itself, so the four bytes read
                    // for the marker test are read again.
                    profileHead = OldImportFlowParseData(profileHead, fs);
                }

            }
            catch (Exception ex)
            {
                // Any I/O, parse or CRC error is logged and reported as false.
                ErrorLog.WriteLog(ex.Message + Environment.NewLine + ex.Source + Environment.NewLine + ex.TargetSite);
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Old bundle layout: a 2-byte version, a 2-byte PPS version, a 4-byte export time in
        /// seconds, and a 2-byte packet count, then one 6-byte entry per packet (a 4-byte length
        /// and a 2-byte CRC), then the bodies in the same order. Each header field passes through
        /// Common.TransByteData before BitConverter reads it. Every body that is read is written to
        /// its own GUID-named .db file in the temp profile path.
        /// </summary>
        private static ProfileHead OldImportFlowParseData(ProfileHead profileHead, FileStream fsMyfile)
        {
            fsMyfile.Position = 0;

            int dataLen = 0;
            byte[] htiVersion = new byte[2];
            byte[] ppsVersion = new byte[2];
            byte[] exportDate = new byte[4];
            byte[] packetCount = new byte[2];

            fsMyfile.Read(htiVersion, 0, 2);
            fsMyfile.Read(ppsVersion, 0, 2);
            fsMyfile.Read(exportDate, 0, 4);
            fsMyfile.Read(packetCount, 0, 2);

            int HexTime = BitConverter.ToInt32(Common.TransByteData(exportDate), 0);
            if (profileHead == null)
            {
                profileHead = new ProfileHead();
            }
            // The seconds are added to 1970-1-1; for example, a value of 3600 gives 1970-01-01
            // 01:00:00.
            profileHead.ExprotDate = Convert.ToDateTime("1970-1-1").AddSeconds(HexTime);

            // The two 16-bit values are joined with a dot; for example, 1 and 5 give "1.5".
            profileHead.PpsVersion = BitConverter.ToUInt16(Common.TransByteData(htiVersion), 0).ToString() + "." +
                BitConverter.ToUInt16(Common.TransByteData(ppsVersion), 0).ToString();

            #region 版本显示
            // The 2-byte count is widened by Common.TransU16ToU32 and then read as an Int32.
            int bodyCount = BitConverter.ToInt32(Common.TransByteData(Common.TransU16ToU32(packetCount)), 0);
            #endregion
            // Each table entry takes 6 bytes, so the whole table must fit in the remaining stream;
            // the long cast keeps count*6 from overflowing int. For example, a count of 1000 needs
            // 6000 bytes after the 10-byte header.
            if (bodyCount < 0 || (long)bodyCount * 6 > fsMyfile.Length - fsMyfile.Position)
            {
                throw new Exception("Invalid packet count when CreateDBFile");
            }
          
            //读取包内容.
            List<byte[]> lenthData = new List<byte[]>();
            List<byte[]> dataCrc = new List<byte[]>();
            int i = 0;
            #region 预测数量多的情况
            for (i = 0; i < bodyCount; i++)
            {
                byte[] data = new byte[2];
                byte[] blockLen = new byte[4];
                fsMyfile.Read(blockLen, 0, 4);
                fsMyfile.Read(data, 0, 2);
                lenthData.Add(blockLen);
                dataCrc.Add(data);
            }
            #endregion

            List<byte[]> dbFileData = new List<byte[]>();
            byte[] body = null;
            foreach (byte[] lenth in lenthData)
            {
                dataLen = BitConverter.ToInt32(Common.TransByteData(lenth), 0);
                // Each body length is checked against the bytes still left before it is allocated.
                // For example, with a 100-byte file at position 40, a length of 70 throws.
                if (dataLen < 0 || dataLen > fsMyfile.Length - fsMyfile.Position)
                {
                    throw new Exception("Invalid block length when CreateDBFile");
                }
                body = new byte[dataLen];
                fsMyfile.Read(body, 0, dataLen);
                dbFileData.Add(body);
            }

            //计算校验值.
            //dataCrc  原始值.
            //bodyCRC交验值.
            ////校验crc数据,与原数据crc核对.			 
            for (i = 0; i < bodyCount; i++)
            {
                // Empty bodies are not CRC-checked.
                if (dbFileData[i] == null || dbFileData[i].Count() == 0)
                    continue;
                byte[] bodyCRC = new byte[2];
                // The CRC of each body is recomputed with DataCheck.CRC_CCITT_LSB and compared
                // with the value stored in the table.
                bodyCRC = DataCheck.CRC_CCITT_LSB(dbFileData[i], dbFileData[i].Length);

                // The byte-by-byte comparison runs only when both CRC arrays have the same length;
                // any differing byte throws, and nothing is written to disk.
                if (bodyCRC.Length == dataCrc[i].Length)
                {
                    for (int j = 0; j < bodyCRC.Length; j++)
                    {
                        if (bodyCRC.GetValue(j).ToString() != dataCrc[i].GetValue(j).ToString())
                        {
                            throw new Exception("bodyCRCCheck < 0 when CreateDBFile");
                        }
                    }
                }
            }

            foreach (byte[] dbByte in dbFileData)
            {
                // The temp folder is created on first use; the check repeats for each body.
                if (!Directory.Exists(PathsManagement.GetTempProfilePath()))
                {
                    Directory.CreateDirectory(PathsManagement.GetTempProfilePath());
                }
                // Each body gets a new GUID name, so repeated imports never write to the same
                // file.
                string dbPath = PathsManagement.GetTempProfilePath() + Guid.NewGuid().ToString() + ".db";
                FileStream fs = new FileStream(dbPath, FileMode.Create, FileAccess.Write);

                fs.Write(dbByte, 0, dbByte.Length);
                fs.Close();
            }
            return profileHead;
        }

        /// <summary>
        /// GetAllProfiles() method,Get all profiles.
        /// </summary>
        /// <returns>All profiles list.</returns>
        public List<ProfileInfo> GetAllProfiles()
        {
            // The repository scans the org DB folder for all profiles; rows that fail conversion
            // are dropped.
            List<ProfileInfo> list = new List<ProfileInfo>();

            //Get profile information and conver to profile entity.
            ProfileManageDataRepository reposit = new ProfileManageDataRepository();
            DataTable dtOrg = reposit.GetAllOrgOrRadioList(PathsManagement.GetOrgDbPathFolder());
            ConvertProfileDataToEntity(ref list, dtOrg);

            return list;
        }

        /// <summary>
        /// GetProfileInfo() method, Get profile information by file whether exsit in temp dirctory.
        /// </summary>
        /// <returns>All profiles list.</returns>
        public ProfileInfo GetProfileInfo(string dbPath)
        {
            // Returns the first converted row, or null when the table is null, empty, or every row
            // fails conversion.
            List<ProfileInfo> list = new List<ProfileInfo>();
            ProfileManageDataRepository reposit = new ProfileManageDataRepository();
            DataTable dtOrg = reposit.GetProfileData(dbPath);
            ConvertProfileDataToEntity(ref list, dtOrg);

            if (list.Count() > 0)
                return list[0];
            else
                return null;
        }

        /// <summary>
        /// ConvertProfileDataToEntity() method,Convert profile datatable to entity.
        /// </summary>
        /// <param name="list">List want to store profile entity.</param>
        /// <param name="dtOrg">Original profile datatable.</param>
        /// <returns>No returns</returns>
        private void ConvertProfileDataToEntity(ref List<ProfileInfo> list, DataTable dtOrg)
        {
            // A null table leaves the list untouched.
            if (dtOrg == null) return;

            foreach (DataRow dr in dtOrg.Rows)
            {
                try
                {
                    ProfileInfo profileEntity = new ProfileInfo();
                    profileEntity.Guid = Convert.ToString(dr["ID"]);
                    profileEntity.OrgID = Convert.ToString(dr["OrgID"]);
                    profileEntity.OrgName = Convert.ToString(dr["OrgName"]);
                    profileEntity.OrgCreateDate = Convert.ToDateTime(dr["OrgCreateDate"]);
                    profileEntity.BandType = Convert.ToString(dr["BandType"]);
                    profileEntity.OrgDBVersion = Convert.ToString(dr["OrgDBVersion"]);
                    profileEntity.OrgStep = Convert.ToInt32(dr["OrgStep"]);
                    profileEntity.DBFileAbsolutePath = Convert.ToString(dr["DBFileAbsolutePath"]);
                    // FinishDate is nullable: DBNull maps to null, and any other value is parsed
                    // from its string form.
                    if (dr.IsNull("FinishDate"))
                    {
                        profileEntity.FinishDate = null;
                    }
                    else
                    {
                        profileEntity.FinishDate = Convert.ToDateTime((dr["FinishDate"].ToString()));
                    }
                    // DBNull.ToString gives an empty string, so a missing model becomes "".
                    profileEntity.Model = dr["Model"].ToString();
                    list.Add(profileEntity);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// GetRFBandTypeConfig() method,Get rfband type.
        /// </summary>
        /// <param name="bandType">Band type.</param>
        /// <param name="firstBandType">First band type.</param>
        /// <param name="secondBandType">Second band type.</param>
        /// <returns>No return,return by params.</returns>
        public void GetRFBandTypeConfig(out InitSet.RFBandType bandType, out RFBandTypeInfo firstBandType, out RFBandTypeInfo secondBandType)
        {
            // Defaults are set first so every path leaves defined outputs. A missing product code
            // gives Single with no bands, "S" gives Single with the first band looked up by ID,
            // and "D" gives Dual with both bands. Any other value keeps the defaults, and an ID
            // with no match yields null from Find.
            bandType = InitSet.RFBandType.Single;
            firstBandType = null;
            secondBandType = null;

            // The repository reads the product code from the current DbFileFullPath, so the result
            // depends on which profile was last set.
            IMfgDataRepository mReposit = new MfgDataRepository(PathsManagement.DbFileFullPath);

            IBaseDataRepository bReposit = new BaseDataRepository();
            List<RFBandTypeInfo> rfBandTypeInfoList = bReposit.GetAllRFBandTypes();

            if (mReposit.ProductCode == null) //没有产品代号
            {
                bandType = InitSet.RFBandType.Single;
                firstBandType = null;
                secondBandType = null;
            }
            else if (mReposit.ProductCode.RFBandSingleDual == "S") //如果是单频或宽带,一个。
            {
                bandType = InitSet.RFBandType.Single;
                firstBandType = rfBandTypeInfoList.Find(b => b.ID == mReposit.ProductCode.RFFirstBandTypeID);
                secondBandType = null;
            }
            else if (mReposit.ProductCode.RFBandSingleDual == "D") //如果双频两个频段
            {
                bandType = InitSet.RFBandType.Dual;
                //设置RFBand.
                firstBandType = rfBandTypeInfoList.Find(b => b.ID == mReposit.ProductCode.RFFirstBandTypeID);
                secondBandType = rfBandTypeInfoList.Find(b => b.ID == mReposit.ProductCode.RFSecondBandTypeID);                
            }
        }

        //Get rfband type by model number code.
        public void GetRFBandTypeConfig(ModelNumberCode modelNumberCode, out InitSet.RFBandType bandType, out RFBandTypeInfo firstBandType, out RFBandTypeInfo secondBandType)
        {
            // "XX" marks an absent band code. Both "XX" gives Single with no bands. One "XX" gives
            // Single using the other code as the first band; for example, ("XX","A1") puts the
            // entry with Code "A1" in firstBandType. Two real codes give Dual, each band looked up
            // by Code.
            bandType = InitSet.RFBandType.Single;
            firstBandType = null;
            secondBandType = null;

            IBaseDataRepository bReposit = new BaseDataRepository();
            List<RFBandTypeInfo> rfBandTypeInfoList = bReposit.GetAllRFBandTypes();

            if (modelNumberCode.RFBandFirstCode == "XX" && modelNumberCode.RFBandSecondCode == "XX") //如果频段等于 XX-XX
            {
                bandType = InitSet.RFBandType.Single;
                firstBandType = null;
                secondBandType = null;
            }
            else if (modelNumberCode.RFBandFirstCode == "XX") //如果第一频段等于XX
            {
                bandType = InitSet.RFBandType.Single;
                firstBandType = rfBandTypeInfoList.Find(b => b.Code == modelNumberCode.RFBandSecondCode);
                secondBandType = null;
            }
            else if (modelNumberCode.RFBandSecondCode == "XX") // 如果第二频段等于XX
            {
                bandType = InitSet.RFBandType.Single;
                firstBandType = rfBandTypeInfoList.Find(b => b.Code == modelNumberCode.RFBandFirstCode);
                secondBandType = null;
            }
            else  //如果两个频段都有
            {
                bandType = InitSet.RFBandType.Dual;
                firstBandType = rfBandTypeInfoList.Find(b => b.Code == modelNumberCode.RFBandFirstCode);
                secondBandType = rfBandTypeInfoList.Find(b => b.Code == modelNumberCode.RFBandSecondCode);
            }            
        }

        /// <summary>
        /// GetMinRxFreq() method,Get min rxfreq.
        /// </summary>
        /// <returns>If single rfband return is firstband minrxfreq,if single dual band return is secondband minrxfreq.</returns>
        public int GetMinRxFreq()
        {
            // Single band: the first band's RxMinFreq. Dual: the smaller of the two minimums, for
            // example 136000000 rather than 400000000. The result is 0 when a needed band is null.
            int minRx = 0;            
            IProfileManagerBiz profileBiz = new ProfileManagerBiz();
            InitSet.RFBandType bandType = InitSet.RFBandType.Single;
            RFBandTypeInfo firstRFBand = null;
            RFBandTypeInfo secondRFBand = null;

            profileBiz.GetRFBandTypeConfig(out bandType, out firstRFBand, out secondRFBand);
            
            if (bandType == InitSet.RFBandType.Single)
            {
                if (firstRFBand != null)
                {
                    minRx = firstRFBand.RxMinFreq;
                }
            }
            else
            {
                if (firstRFBand != null && secondRFBand != null)
                {
                    minRx = firstRFBand.RxMinFreq < secondRFBand.RxMinFreq ? firstRFBand.RxMinFreq : secondRFBand.RxMinFreq;
                }
            }

            return minRx;
        }

        /// <summary>
        /// GetMinRxFreq() method,Get min txfreq.
        /// </summary>
        /// <returns>If single rfband return is firstband mintxfreq,if single dual band return is secondband mintxfreq.</returns>
        public int GetMinTxFreq()
        {
            // Same selection as GetMinRxFreq but on TxMinFreq: the first band for Single, the
            // lower of the two for Dual, and 0 when a needed band is missing.
            int minTx = 0;
            IProfileManagerBiz profileBiz = new ProfileManagerBiz();
            InitSet.RFBandType bandType;
            RFBandTypeInfo firstRFBand = null;
            RFBandTypeInfo secondRFBand = null;

            profileBiz.GetRFBandTypeConfig(out bandType, out firstRFBand, out secondRFBand);
            
            if (bandType == InitSet.RFBandType.Single)
            {
                if (firstRFBand != null)
                {
                    minTx = firstRFBand.TxMinFreq;
                }
            }
            else
            {

                if (firstRFBand != null && secondRFBand != null)
                {
                    minTx = firstRFBand.TxMinFreq < secondRFBand.TxMinFreq ? firstRFBand.TxMinFreq : secondRFBand.TxMinFreq;
                }
            }

            return minTx;
        }
        #endregion

        #region 恢复U3旧软件的数据
        /// <summary>
        /// RestoreU3DBDataToPPS() method, Restore db data from U3DB to ppsDb file.
        /// </summary>
        /// <param name="u3dbFilePath">U3Db file path.</param>
        /// <param name="ppsDbFilePath">Pps Db file path.</param>
        /// <param name="version">Db version flag.</param>
        /// <param name="errorMsg">Error message if occur.</param>
        /// <returns>Success return true or fail return false.</returns>
        public bool RestoreU3DBDataToPPS(string u3dbFilePath, string ppsDbFilePath, string u3DBVersion, ref string errorMsg)
        {
            // The factory picks a converter from the U3 DB version string and targets
            // ppsDbFilePath; init must run before updateDataToPPS, whose result becomes the return
            // value.
            PPSU4ParamConverterBase converter = PPSU4ParamConverterFactory.CreateConverterByDBVersion(u3DBVersion, ppsDbFilePath);
            converter.init();
            return converter.updateDataToPPS(u3dbFilePath);
        }
        #endregion
    }
}
