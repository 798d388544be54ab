/*
 * Builds TransmitModeSetting objects ready for Save. GetTransmitModeSetting loads a stored mode
 * together with its repeater, trunking and area rows through one repository, filling in blank
 * repeater or trunking entities where the mode type does not use them.
 * NewInstance(TransmitModeType) creates a new mode under a fresh GUID with all three dependent
 * entities already linked to that ID. Neither method sets the access-code lists.
 */
using System;
using PelsaVan.OrgData;
using PelsaVan.Business;
using PelsaVan.FilePath;

namespace ValnoLia.U4.TransmitModeBiz
{
    public class TransmitModeSettingManager
    {
        public static TransmitModeSetting GetTransmitModeSetting(string transmitModeID)
        {
            TransmitModeSetting setting = null;
            string errMsg = "";
            // A null or empty ID returns null before any database access. So does a mode the
            // repository does not return.
            if (string.IsNullOrEmpty(transmitModeID)) return null;
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            TransmitMode transmitMode=rep.GetTransmitMode(transmitModeID, ref errMsg);
            if(transmitMode==null) return null;
            setting = new TransmitModeSetting();
            setting.ModeType = transmitMode.TransmitModeType;
            setting.EntityTransmitMode = transmitMode;
            RepeaterMode repMode = rep.GetRepeaterMode(transmitModeID, ref errMsg);
            setting.EntityRepeaterMode = repMode;

            TrunkingMode truMode = rep.GetTrunkingMode(transmitModeID, ref errMsg);
            setting.EntityTrunkingMode = truMode;

            
            // A blank entity tied to the mode ID is supplied only when the type does not use it
            // and none is stored. A Repeater or Trunking mode whose own row is missing keeps null
            // here.
            if (transmitMode.TransmitModeType != TransmitModeType.Repeater && setting.EntityRepeaterMode == null)
            {
                setting.EntityRepeaterMode = new RepeaterMode();
                setting.EntityRepeaterMode.TransmitModeID = transmitMode.ID;

            }
            if (transmitMode.TransmitModeType != TransmitModeType.Trunking && setting.EntityTrunkingMode == null)
            {
                setting.EntityTrunkingMode = new TrunkingMode();
                setting.EntityTrunkingMode.TransmitModeID = transmitMode.ID;
            }

            // The area is stored exactly as GetModeArea returns it, with no blank substitute.
            TransmitModeArea area = rep.GetModeArea(transmitModeID, ref errMsg);
            setting.EntityTransmitModeArea = area;
            return setting;
        }

        /// <summary>
        /// Always returns null; copyTransmitModeID is never read.
        /// </summary>
        public static TransmitModeSetting NewInstance(string copyTransmitModeID)
        {
            TransmitModeSetting setting =null;
            return setting;
        }

        public static TransmitModeSetting NewInstance(TransmitModeType type)
        {
            TransmitModeSetting setting = new TransmitModeSetting();
            setting.ModeType = type;
            // A fresh GUID string becomes the root ID and is copied into the repeater, trunking
            // and area entities. Save's insert path uses these as-is, so they arrive already
            // linked to the new mode.
            string id=Guid.NewGuid().ToString();

            TransmitMode transmitMode=new TransmitMode();
            transmitMode.ID=id;
            transmitMode.Name="";
            setting.EntityTransmitMode=transmitMode;

            setting.EntityRepeaterMode=new RepeaterMode();
            setting.EntityRepeaterMode.TransmitModeID=id;
            setting.EntityTrunkingMode = new TrunkingMode();
            setting.EntityTrunkingMode.TransmitModeID = id;
        
            TransmitModeArea area = new TransmitModeArea();
            area.TransmitModeID = id;
            setting.EntityTransmitModeArea = area;
           

            return setting;
        }
    
    }

}
