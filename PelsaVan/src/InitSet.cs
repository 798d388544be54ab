using System.Collections.Generic;
using PelsaVan.BaseData;
using PelsaVan.BusinessData;
using PelsaVan.Config;
using PelsaVan.DataRepository;

namespace PelsaVan
{
    /// <summary>
    /// Settings of the running program: the start parameters from the app settings, the login,
    /// the screen, and the profiles and models in use.
    /// </summary>
    public class InitSet
    {
        /// <summary>
        /// RF band of a model: one band or two.
        /// </summary>
        public enum RFBandType
        {
            Single,
            Dual
        }

        private static InitSet instance = null;

        private InitSet()
        {
            AllProfileInfos = new List<ProfileInfo>();
        }

        /// <summary>
        /// InitSet instance
        /// </summary>
        public static InitSet Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new InitSet();
                }
                return instance;
            }
        }

        /// <summary>
        /// Takes the radio type and the user types that may log in from the start parameters, and
        /// the models that may be chosen from the base data.
        /// </summary>
        public void Load(SysStartParameter startParameter)
        {
            AllEnableModelNumbers = new BaseDataRepository().GetAllModelNumberInfo().FindAll(m => m.Enbale == 1);
            CurrentRadioType = startParameter.CurrentRadioType;
            EnableUseEngineerVersion = startParameter.UseEngineerVersion;
            EnableUseManufactureVersion = startParameter.UseManufactureVersion;
            EnableUseBusinessVersion = startParameter.UseBusinessVersion;
            EnableUseCustomerVersion = startParameter.UseCustomerVersion;
            EnableUseRepairVersion = startParameter.UseRepairVersion;
        }

        public RadioType CurrentRadioType { get; private set; }

        public bool EnableUseEngineerVersion { get; private set; }

        public bool EnableUseManufactureVersion { get; private set; }

        public bool EnableUseBusinessVersion { get; private set; }

        public bool EnableUseCustomerVersion { get; private set; }

        public bool EnableUseRepairVersion { get; private set; }

        /// <summary>
        /// The user type chosen at login.
        /// </summary>
        public UserType LoginUserType { get; set; }

        /// <summary>
        /// 1 while the help panel is shown, 0 while it is hidden.
        /// </summary>
        public int HelpDisplayStatus { get; set; }

        /// <summary>
        /// Screen scaling in percent (100, 125, 150, 200).
        /// </summary>
        public int DpiPercent { get; set; }

        /// <summary>
        /// The model number chosen for the profile being edited.
        /// </summary>
        public string SelectedModelNumber { get; set; }

        /// <summary>
        /// The customer of the BSS data in use.
        /// </summary>
        public Customer BssCustomer { get; set; }

        /// <summary>
        /// The models that may be chosen; null until Load.
        /// </summary>
        public List<ModelNumberInfo> AllEnableModelNumbers { get; set; }

        /// <summary>
        /// The profiles known to the program.
        /// </summary>
        public List<ProfileInfo> AllProfileInfos { get; private set; }

        /// <summary>
        /// Adds a new profile.
        /// </summary>
        public void InsertProfile(ProfileInfo info)
        {
            AllProfileInfos.Add(info);
        }

        /// <summary>
        /// Replaces the profile with the same Guid.
        /// </summary>
        public void UpdateProfile(ProfileInfo info)
        {
            int index = AllProfileInfos.FindIndex(p => p.Guid == info.Guid);
            if (index >= 0)
                AllProfileInfos[index] = info;
        }
    }
}
