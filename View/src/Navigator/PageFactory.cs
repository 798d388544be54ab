/*
 * Builds the pages shown by navigation, each method returning a new control typed as
 * PPSUserControl. Most methods construct one fixed page. CreateStepPage turns a step name into an
 * OrgCreatorStep and, for step A only, reads the current organization to decide how the basic-info
 * page opens. Every other step yields null.
 */
using RenleVik.Properties;
using System;
using ValnoLia.U4.Controls;
using View.UI;
using Welcome.UI;
using System.Windows.Forms;
using PelsaVan.Business;
using OrgBusiness = PelsaVan.Business.OrgBusiness;
using PelsaVan.OrgData;
using View.UI.Orgnization;
using PelsaVan.NewFile;
using View.Navigator;

namespace View.Navigator
{
    public static class PageFactory
    {
        /// <summary>
        /// 使用初始欢迎页
        /// </summary>
        public static PPSUserControl CreateWelcomePage()
        {
            return new Welcome.UI.Welcome();
        }

        /// <summary>
        /// 创建导航的用户使用指南
        /// </summary>
        /// <returns></returns>
        public static PPSUserControl CreateUserGuidePage()
        {
            return new UserGuide();
        }

        public static PPSUserControl CreateTestSendPage()
        {
            return new LogUploadUI();
        }


        /// <summary>
        /// 组织视角设置变量
        /// </summary>
        /// <returns></returns>
        public static PPSUserControl CreateSettingPage()
        {
            return new Setting();
        }

        /// <summary>
        /// 按照Step 创建页面
        /// </summary>
        public static PPSUserControl CreateStepPage(string commandName)
        {
            // Matches commandName against OrgCreatorStep member names case-sensitively, so "A"
            // gives step A and a numeric string such as "0" is taken as that underlying value; an
            // unknown name throws ArgumentException.
            object result = Enum.Parse(typeof(OrgCreatorStep), commandName);
            if (result == null)
            {
                return null;
            }
            OrgCreatorStep step = (OrgCreatorStep)result;
            OrgBusiness.IOrganizationBiz org = new OrgBusiness.OrganizationBiz();
            Organization orgData = null;
            // Fixed at true, so an existing organization always opens with OpCode.CyAdd rather
            // than Modify.
            bool isCheckAdmin = true;
            switch (step)
            {
                case OrgCreatorStep.A:
                    frmOrgBasicInfo A = null;
                    // A null result means no organization is stored yet, which selects the add
                    // page with a new, empty Organization.
                    orgData = org.GetOrganization();
                    if (orgData == null)
                    {
                        A = new frmOrgBasicInfo(OpCode.Add, new Organization());
                    }
                    else
                    {
                        A = new frmOrgBasicInfo(isCheckAdmin ? OpCode.CyAdd : OpCode.Modify, orgData);
                    }
                    return A;

                // Steps other than A produce no page, so callers must handle a null return.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 组织部分的基础信息页面
        /// </summary>
        /// <returns></returns>
        public static PPSUserControl CreatefrmOrgBasicInfo()
        {
            // Uses the parameterless constructor, unlike CreateStepPage, which supplies an OpCode
            // and organization data.
            return new frmOrgBasicInfo();
        }

        public static PPSUserControl CreateContinueEditProfilePage(EntryType entryType)
        {
            // Passes entryType unchanged to the NewFile constructor.
            return new NewFile(entryType);
        }
    }
}
