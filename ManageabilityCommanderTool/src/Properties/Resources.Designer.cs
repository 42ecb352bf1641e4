namespace ManageabilityCommanderTool.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ManageabilityCommanderTool.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string S([global::System.Runtime.CompilerServices.CallerMemberName] string name = null) {
            return ResourceManager.GetString(name, resourceCulture);
        }

        internal static string About_SubName => S();
        internal static string AppStore => S();
        internal static string AppStore_AppName => S();
        internal static string AppStore_EName => S();
        internal static string AppStore_Info => S();
        internal static string AppStore_Par_App => S();
        internal static string AppStore_VName => S();
        internal static string BlockRemovalError => S();
        internal static string ConnBtn_Connect => S();
        internal static string ConnBtn_Disconnect => S();
        internal static string DefaultComputerFilename => S();
        internal static string EntStore => S();
        internal static string EntStore_Handle => S();
        internal static string EntStore_Info => S();
        internal static string EntStore_Name => S();
        internal static string GUID => S();
        internal static string LV_AntiSpoof_Both => S();
        internal static string LV_AntiSpoof_None => S();
        internal static string LV_AntiSpoof_Str => S();
        internal static string LV_AntiSpoof_V4 => S();
        internal static string LV_AntiSpoof_V6 => S();
        internal static string LV_Info_V4_Counter => S();
        internal static string LV_Info_V4_Flt => S();
        internal static string LV_Info_V6_Counter => S();
        internal static string LV_Info_V6_Flt => S();
        internal static string LV_Info_V6_V4 => S();
        internal static string MainForm_DiscoveryBtn_Start => S();
        internal static string MainForm_DiscoveryBtn_Stop => S();
        internal static string MainForm_FD_SaveML => S();
        internal static string MainForm_Rec_Alert_Format => S();
        internal static string MainForm_Save_Asset => S();
        internal static string OpenIntelAmtComputers => S();
        internal static string Program_MsgBox_0 => S();
        internal static string Program_MsgBox_1 => S();
        internal static string Remove => S();
        internal static string RemoveSelectedItem => S();
        internal static string SaveIntelAmtComputers => S();
        internal static string SlashSeperator => S();
        internal static string State_Connected => S();
        internal static string State_Connecting => S();
        internal static string State_Disconnected => S();
        internal static string State_Failed => S();
        internal static string StorageBlocksTitle => S();
        internal static string TreeNode_Audit_Log => S();
        internal static string TreeNode_BTR_Chem => S();
        internal static string TreeNode_BTR_Date => S();
        internal static string TreeNode_BTR_Location => S();
        internal static string TreeNode_BTR_Manu => S();
        internal static string TreeNode_BTR_Name => S();
        internal static string TreeNode_BTR_SN => S();
        internal static string TreeNode_BTR_Version => S();
        internal static string TreeNode_BT_Cap => S();
        internal static string TreeNode_BT_Chem => S();
        internal static string TreeNode_BT_Date_0 => S();
        internal static string TreeNode_BT_Date_1 => S();
        internal static string TreeNode_BT_Error => S();
        internal static string TreeNode_BT_SN => S();
        internal static string TreeNode_BT_Unknown => S();
        internal static string TreeNode_BT_Voltage => S();
        internal static string TreeNode_BT_mVolt => S();
        internal static string TreeNode_BT_mVolt_Format => S();
        internal static string TreeNode_BT_mWh_Format => S();
        internal static string TreeNode_CS_Manu => S();
        internal static string TreeNode_CS_Prod => S();
        internal static string TreeNode_CS_SN => S();
        internal static string TreeNode_CS_UUID => S();
        internal static string TreeNode_CS_Ver => S();
        internal static string TreeNode_Computer_System => S();
        internal static string TreeNode_Data_Storage => S();
        internal static string TreeNode_Event_Log => S();
        internal static string TreeNode_Filters => S();
        internal static string TreeNode_HD_Base_Class => S();
        internal static string TreeNode_HD_Device => S();
        internal static string TreeNode_HD_Device_ID => S();
        internal static string TreeNode_HD_Device_Location => S();
        internal static string TreeNode_HD_Prog_Interface => S();
        internal static string TreeNode_HD_Revision_ID => S();
        internal static string TreeNode_HD_Subclass => S();
        internal static string TreeNode_HD_Subsystem_ID => S();
        internal static string TreeNode_HD_Subvendor_ID => S();
        internal static string TreeNode_HD_Vendor => S();
        internal static string TreeNode_Hardware_Asset => S();
        internal static string TreeNode_Hardware_Device => S();
        internal static string TreeNode_Hardware_Modules => S();
        internal static string TreeNode_Heuristics => S();
        internal static string TreeNode_MB_Asset_Tag => S();
        internal static string TreeNode_MB_Manu => S();
        internal static string TreeNode_MB_Prod => S();
        internal static string TreeNode_MB_Replace => S();
        internal static string TreeNode_MB_SN => S();
        internal static string TreeNode_MB_Version => S();
        internal static string TreeNode_MD_Max_MSize => S();
        internal static string TreeNode_MD_Model_Number => S();
        internal static string TreeNode_MD_SN => S();
        internal static string TreeNode_MD_Support_Cap => S();
        internal static string TreeNode_Media_Device => S();
        internal static string TreeNode_Memory_Banks => S();
        internal static string TreeNode_Network => S();
        internal static string TreeNode_Networking => S();
        internal static string TreeNode_Policies => S();
        internal static string TreeNode_SB_Charact => S();
        internal static string TreeNode_SB_Release_Date => S();
        internal static string TreeNode_SB_Vendor => S();
        internal static string TreeNode_SB_Version => S();
        internal static string TreeNode_SM_Form_Factor => S();
        internal static string TreeNode_SM_Manu => S();
        internal static string TreeNode_SM_Prod => S();
        internal static string TreeNode_SM_Serial => S();
        internal static string TreeNode_SM_Size_0 => S();
        internal static string TreeNode_SM_Size_Format => S();
        internal static string TreeNode_SM_Speed_0 => S();
        internal static string TreeNode_SM_Speed_Format => S();
        internal static string TreeNode_SM_Type => S();
        internal static string TreeNode_SM_Type_Detail => S();
        internal static string TreeNode_SP_Cur_Speed_0 => S();
        internal static string TreeNode_SP_Cur_Speed_Format => S();
        internal static string TreeNode_SP_Family => S();
        internal static string TreeNode_SP_ID => S();
        internal static string TreeNode_SP_Manu => S();
        internal static string TreeNode_SP_Max_Speed_0 => S();
        internal static string TreeNode_SP_Max_Speed_Format => S();
        internal static string TreeNode_SP_Socket_Design => S();
        internal static string TreeNode_SP_Socket_Pop => S();
        internal static string TreeNode_SP_Status => S();
        internal static string TreeNode_SP_Type => S();
        internal static string TreeNode_SP_Upgrade_Info => S();
        internal static string TreeNode_SP_Version => S();
        internal static string TreeNode_System_BIOS => S();
        internal static string TreeNode_System_Battery => S();
        internal static string TreeNode_System_Memory => S();
        internal static string TreeNode_System_Motherboard => S();
        internal static string TreeNode_System_Processor => S();
        internal static string TreeNode_This_Computer => S();
        internal static string TreeNode_Watchdogs => S();
        internal static string Unknown => S();
        internal static string XmlFileFilter => S();
        internal static System.Drawing.Bitmap ImageFlash => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(ImageFlash), resourceCulture);
        internal static System.Drawing.Bitmap Image_Battery => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(Image_Battery), resourceCulture);
        internal static System.Drawing.Bitmap Image_CPU => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(Image_CPU), resourceCulture);
        internal static System.Drawing.Bitmap Image_Card => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(Image_Card), resourceCulture);
        internal static System.Drawing.Bitmap Image_Harddisk => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(Image_Harddisk), resourceCulture);
        internal static System.Drawing.Bitmap Image_Motherboard => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(Image_Motherboard), resourceCulture);
        internal static System.Drawing.Bitmap Image_RAM => (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(Image_RAM), resourceCulture);
    }
}
