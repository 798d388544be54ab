/*
 * Models the header and file list of a UniPPS package. The constructor always creates a four-byte
 * LeadingCode, a zero FileCount and an empty ProfileList. When autoCreateHead is true, it also
 * fills the lead bytes with 254, sets packet version 1 and version 1.0, and picks a product ID
 * from the radio type in the shared InitSet instance. FileCount is a separate field that nothing
 * here updates when ProfileList changes.
 */
using System;
using System.Collections.Generic;
using PelsaVan.Config;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 参考《UNIPPS-X_Programing_file_structure_v0.3_20161027》
    /// </summary>
    public class UniPPSProfile
    {
        private const int UNIPPS_HEAD_LEAD_CODE1 = 254;
        private const int UNIPPS_HEAD_LEAD_CODE2 = 254;
        private const int UNIPPS_HEAD_LEAD_CODE3 = 254;
        private const int UNIPPS_HEAD_LEAD_CODE4 = 254;
        private const int UNIPPS_PACKET_VERSION = 1;

        private byte[] leadingCode;
        private int version;
        private int productID;
        private int mainVersion;
        private int subVersion;
        private int fileCount;
        private List<ProfileData> profileList;

        public UniPPSProfile(bool autoCreateHead = true)
        {
            // This array is allocated even when autoCreateHead is false. In that case it holds
            // four zero bytes, and Version, ProductID, MainVersion and SubVersion stay at 0.
            LeadingCode = new byte[4];

            if (autoCreateHead)
            {
                LeadingCode[0] = UNIPPS_HEAD_LEAD_CODE1;
                LeadingCode[1] = UNIPPS_HEAD_LEAD_CODE2;
                LeadingCode[2] = UNIPPS_HEAD_LEAD_CODE3;
                LeadingCode[3] = UNIPPS_HEAD_LEAD_CODE4;
                this.version = UNIPPS_PACKET_VERSION;

                //这里按产品类型写入不同的产品码
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    ProductID = 2;
                }
                else if (InitSet.Instance.CurrentRadioType == RadioType.U4)
                {
                    ProductID = 1;
                }
                else
                {
                    // Any radio type other than G4 or U4 ends up here. The type is read only once,
                    // so later changes to CurrentRadioType leave this ProductID as it was set.
                    ProductID = 255;
                }

                this.mainVersion = 1;
                this.subVersion = 0;
            }

            this.fileCount = 0;
            this.profileList = new List<ProfileData>();
        }


        /// <summary>
        /// The setter accepts an array of any length and replaces the four-byte array made by the
        /// constructor.
        /// </summary>
        public byte[] LeadingCode
        {
            get { return leadingCode; }
            set { leadingCode = value; }
        }
        public int Version
        {
            get { return version; }
            set { version = value; }
        }
        public int ProductID
        {
            get { return productID; }
            set { productID = value; }
        }
        public int MainVersion
        {
            get { return mainVersion; }
            set { mainVersion = value; }
        }
        public int SubVersion
        {
            get { return subVersion; }
            set { subVersion = value; }
        }
        public int FileCount
        {
            get { return fileCount; }
            set { fileCount = value; }
        }
        public List<ProfileData> ProfileList
        {
            get { return profileList; }
            set { profileList = value; }
        } 
    }
}
