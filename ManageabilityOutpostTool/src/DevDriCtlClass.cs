/*
 * Wraps Windows SetupAPI and configuration-manager calls so the tool can rescan hardware, list
 * setup classes with their names and descriptions, list the devices of a class with their status,
 * enable, disable or remove one device, and find a port name in the Ports class. The device-level
 * methods share one sequence: open a device information set for a class GUID, select a member by
 * index with SetupDiEnumDeviceInfo, act on it, then destroy the set. GetSOLPortName builds on
 * EnumerateDevices, which reads names through GetDeviceStringProperty. DeviceControl and
 * DeviceRemove address a device only by class GUID and its position among present devices on the
 * local machine.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// All methods are static, and each device information set a method opens is destroyed by that
    /// same method on every path after it was created.
    /// </summary>
    public class DevDriCtlClass
    {
        /// <summary>
        /// With a null device ID and CM_LOCATE_DEVNODE_NORMAL flags this yields the root node of
        /// the device tree in dH; any nonzero return is a CR_ error code.
        /// </summary>
        [DllImport("cfgmgr32.dll", EntryPoint = "CM_Locate_DevNode_Ex", SetLastError = true)]
        private static extern Int32 CM_Locate_DevNode_Ex(ref IntPtr dH, String ID, UInt32 ulFlg,
            IntPtr mH);
 
        [DllImport("cfgmgr32.dll", EntryPoint = "CM_Reenumerate_DevNode_Ex", SetLastError = true)]
        private static extern Int32 CM_Reenumerate_DevNode_Ex(Int32 dH, UInt32 ulFlg,
            IntPtr mH);

        /// <summary>
        /// Writes up to ClassGuidListSize GUIDs whose setup class name matches ClassName;
        /// EnumerateDevices passes a single Guid by ref as a one-element list.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiClassGuidsFromNameEx(String ClassName, ref Guid ClassGuidList, int ClassGuidListSize, ref int RequiredSize,
            String MachineName, IntPtr Reserved);

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SetupDiGetClassDevsEx(ref Guid ClassGuid, String Enumerator,
            IntPtr hwndParent, Int32 Flags, IntPtr DeviceInfoSet, String MachineName,
            IntPtr Reserved);
 
        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiGetDeviceInfoListDetail(IntPtr DeviceInfoSet,
            ref SP_DEVINFO_LIST_DETAIL_DATA DeviceInfoSetDetailData);


        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet, Int32 MemberIndex,
            ref SP_DEVINFO_DATA DeviceInfoData);
 
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern Boolean SetupDiGetDeviceRegistryProperty(IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData, Int32 Property, ref Int32 PropertyRegDataType,
            Byte[] PropertyBuffer, Int32 PropertyBufferSize, ref Int32 RequiredSize);

        /// <summary>
        /// Returns CR_SUCCESS with a GUID for each class index, and CR_NO_SUCH_VALUE once the index
        /// passes the last class; EnumerateClasses depends on both codes.
        /// </summary>
        [DllImport("cfgmgr32.dll")]
        static extern UInt32 CM_Enumerate_Classes(UInt32 ulClassIndex, ref Guid ClassGuid, UInt32 ulFlags);

        /// <summary>
        /// Size arguments here count characters, while the managed buffers are byte arrays that are
        /// later decoded as UTF-16.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern Boolean SetupDiClassNameFromGuidEx(ref Guid ClassGuid, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]Byte[] ClassName, Int32 ClassNameSize, ref Int32 RequiredSize, String MachineName, IntPtr Reserved);

        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern Boolean SetupDiGetClassDescriptionEx(ref Guid ClassGuid, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]Byte[] ClassDescription, Int32 ClassDescriptionSize, ref Int32 RequiredSize, String MachineName, IntPtr Reserved);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

        [DllImport("setupapi.dll")]
        static extern Boolean SetupDiLoadClassIcon(ref Guid ClassGuid, ref IntPtr LargeIcon, ref Int32 MiniIconIndex);
 
        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiSetClassInstallParams(IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData, 
            ref SP_CLASSINSTALL_HEADER ClassInstallParams, Int32 ClassInstallParamsSize);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiCallClassInstaller(UInt32 InstallFunction,
            IntPtr DeviceInfoSet, ref SP_DEVINFO_DATA DeviceInfoData);

        [DllImport("setupapi.dll", SetLastError = true)]
        static extern Boolean SetupDiGetDeviceInstallParams(IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData,
            ref SP_DEVINSTALL_PARAMS DeviceInstallParams);


        /// <summary>
        /// BufferLen counts characters; DeviceRemove only checks the return code and never reads
        /// the returned ID.
        /// </summary>
        [DllImport("cfgmgr32.dll", SetLastError = false)]
        static extern uint CM_Get_Device_ID_Ex(int dnDevInst, byte[] Buffer, uint BufferLen, uint ulFlags, IntPtr hMachine);

        [DllImport("cfgmgr32.dll", SetLastError = false)]
        static extern uint CM_Get_DevNode_Status_Ex(ref uint pulStatus, ref uint pulProblemNumber, int dnDevInst, uint ulFlags, IntPtr hMachine);


        private const Int32 CM_LOCATE_DEVNODE_NORMAL = 0x00000000;

        /// <summary>
        /// Value SetupDiGetClassDevsEx returns when it cannot build a device information set.
        /// </summary>
        public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        public const Int32 DIGCF_PRESENT        = 0x00000002;
        public const Int32 DIGCF_ALLCLASSES     = 0x00000004;
        public const Int32 DIGCF_DEVICEINTERFACE= 0x00000010;
        public const Int32 DIGCF_PROFILE        = 0x00000008;


        public const Int32 DICS_ENABLE          = 0x00000001;
        public const Int32 DICS_FLAG_GLOBAL     = 0x00000001;


        public const Int32 DICS_DISABLE         = 0x00000002;
        public const Int32 DICS_FLAG_CONFIGSPECIFIC = 0x00000002;

        public const Int32 DIF_REMOVE           = 5;
        public const Int32 DIF_PROPERTYCHANGE   = 18;
        /// <summary>
        /// Scope for DIF_REMOVE meaning the device is removed from every hardware profile rather
        /// than one.
        /// </summary>
        private const Int32 DI_REMOVEDEVICE_GLOBAL= 0x00000001;
        private const Int32 DI_NEEDRESTART       = 0x00000080;
        private const Int32 DI_NEEDREBOOT        = 0x00000100;
        public const Int32 DN_STARTED = 8;
        public const Int32 DN_HAS_PROBLEM = 1024;
        public const Int32 DN_PRIVATE_PROBLEM = 32768;
        public const Int32 CM_PROB_DISABLED = 22;
        private const Int32 SPDRP_FRIENDLYNAME = 12;
        private const Int32 SPDRP_DEVICEDESC = 0;

        private const Int32 CR_SUCCESS = 0;
        /// <summary>
        /// Return codes of CM_Enumerate_Classes that EnumerateClasses treats as end of list and as
        /// an entry to skip.
        /// </summary>
        private const Int32 CR_NO_SUCH_VALUE = 37;
        private const Int32 CR_INVALID_DATA = 31;
        const Int32 LINE_LEN = 256;
 

        /// <summary>
        /// Asks the configuration manager to re-enumerate from the root node so newly attached
        /// hardware is detected; returns 0 on success and -1 if either the locate or the
        /// re-enumerate call fails.
        /// </summary>
        public static int cmdHWRescan()
        {
            IntPtr devNode;
            devNode = System.IntPtr.Zero;
            int retVal = -1;
            if (CM_Locate_DevNode_Ex(ref devNode, null, 0, IntPtr.Zero) != 0)
            {
                return retVal;
            }
            // The node handle is narrowed to Int32 because this import declares the node as a
            // 32-bit value.
            if (CM_Reenumerate_DevNode_Ex(devNode.ToInt32(), 0, IntPtr.Zero) != 0)
            {
                return retVal;
            }
            retVal = 0;
            return retVal;
        }
        /// <summary>
        /// Common first member of every class-install parameter block; cbSize must be the size of
        /// this header alone, not of the enclosing struct.
        /// </summary>
        private struct SP_CLASSINSTALL_HEADER
        {
            public Int32 cbSize;
            public UInt32 InstallFunction;
        }
        /// <summary>
        /// Managed result record filled by EnumerateDevices: display name plus the raw status flags
        /// and problem code from CM_Get_DevNode_Status_Ex.
        /// </summary>
        public struct SP_DEVINFOSTATUS_DATA
        {
            public String DeviceName;
            public UInt32 pulStatus;
            public UInt32 pulProblemNumber;
        }
        /// <summary>
        /// Identifies one device within a set; cbSize must be set to the struct size before
        /// SetupDiEnumDeviceInfo fills it.
        /// </summary>
        private struct SP_DEVINFO_DATA
        {
            public Int32 cbSize;
            public Guid ClassGuid;
            public Int32 DevInst;
            public IntPtr Reserved;
        }
        /// <summary>
        /// RemoteMachineName is marshalled inline as a fixed 260-character string; DeviceRemove
        /// only ever reads the still-zero handle field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SP_DEVINFO_LIST_DETAIL_DATA
        {
            public Int32 cbSize;
            public Guid ClassGuid;
            public IntPtr RemoteMachineHandle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String RemoteMachineName;
        }

        /// <summary>
        /// DriverPath is an inline 260-byte array, so the marshalled size follows that constant.
        /// </summary>
        private struct SP_DEVINSTALL_PARAMS
        {
            public Int32 cbSize;
            public Int32 Flags;
            public Int32 FlagsEx;
            public IntPtr hwndParent;
            public IntPtr InstallMsgHandler;
            public IntPtr InstallMsgHandlerContext;
            public IntPtr FileQueue;
            public IntPtr ClassInstallReserved;
            public Int32 Reserved;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 260)]
            public Byte[] DriverPath;
        }
        /// <summary>
        /// Property-change request whose header must come first so the header's address is also the
        /// address of the whole block.
        /// </summary>
        struct SP_PROPCHANGE_PARAMS
        {
            public SP_CLASSINSTALL_HEADER ClassInstallHeader;
            public Int32 StateChange;
            public Int32 Scope;
            public Int32 HwProfile;
        }
        private struct SP_REMOVEDEVICE_PARAMS
        {
            public SP_CLASSINSTALL_HEADER ClassInstallHeader;
            public Int32 Scope;
            public Int32 HwProfile;
        }
 
        /// <summary>
        /// Reads a string registry property of a device into a 1024-byte buffer and returns it
        /// without its terminating null, or null if the call fails, including when the value does
        /// not fit.
        /// </summary>
        private static String GetDeviceStringProperty(IntPtr DeviceInfoSet,
                ref SP_DEVINFO_DATA DeviceInfoData, Int32 Prop)
        {

            // Only an output of the call; the initial value is overwritten with the property's
            // registry type.
            Int32 RegDataType = 0x00000001;
            Int32 RequiredSize = 0;
            Byte[] Property = new Byte[1024];
            if (!SetupDiGetDeviceRegistryProperty(DeviceInfoSet, ref DeviceInfoData, Prop,
                                                  ref RegDataType, Property,
                                                  1024, ref RequiredSize)) return null;
            UnicodeEncoding uniEncoding = new UnicodeEncoding();
            // RequiredSize is in bytes including the terminating null, so halving it gives
            // characters; for "COM1" it is 10, 10 / 2 - 1 = 4, and Remove(4) drops the null and
            // the zero bytes after it.
            return (uniEncoding.GetString(Property)).Remove((RequiredSize / 2) - 1);
        }
        /// <summary>
        /// Thin pass-through that loads the large icon handle and mini icon index for a setup
        /// class.
        /// </summary>
        public static bool GetClassIcon(ref Guid ClassGuid, ref IntPtr LargeIcon,
                ref Int32 MiniIconIndex)
        {
            return SetupDiLoadClassIcon(ref ClassGuid, ref LargeIcon, ref MiniIconIndex);
        }
        /// <summary>
        /// Gets the text description of a setup class, optionally on a named machine, into
        /// ClassDescription; returns false if the call fails or the text needs more than 256
        /// characters.
        /// </summary>
        public static Boolean GetClassDescriptionEx(ref Guid ClassGuid, ref String ClassDescription,
                                                    String MachineName)
        {
            // 256 characters of two bytes each, as the size argument counts characters.
            Byte[] DescriptionBuffer = new Byte[512];
            Int32 RequiredSize = 0;


            if (!SetupDiGetClassDescriptionEx(ref ClassGuid, DescriptionBuffer,
                    256, ref RequiredSize, MachineName, IntPtr.Zero)
                ) return false;

            // RequiredSize counts characters including the null, so anything above the 256 passed
            // in would not fit the buffer.
            if (RequiredSize > 256) return false;

            UnicodeEncoding uniEncoding = new UnicodeEncoding();
            // For a 17-character description RequiredSize is 18, and Remove(17) keeps exactly the
            // text.
            ClassDescription = (uniEncoding.GetString(DescriptionBuffer)).Remove(RequiredSize - 1);
            return true;
        }
        /// <summary>
        /// Collects up to ListSize setup-class GUIDs from the local machine into GuidNameList, then
        /// resolves each to a class name on MachineName into ClassesNameList; RequiredSize ends as
        /// the count of names found.
        /// </summary>
        public static Boolean EnumerateClasses(String MachineName, Int32 Flags,
                                                    ref Guid[] GuidNameList,
                                                    ref String[] ClassesNameList,
                                                    Int32 ListSize, ref Int32 RequiredSize)
        {
            Int32 enumIdx = 0;
            Guid testGuid = Guid.Empty;

            // At most ListSize class indexes are tried, so GuidNameList must hold ListSize
            // entries; skipped indexes leave no gap because enumIdx advances only on stored
            // entries.
            for (uint i = 0; i < ListSize; i++)
            {
                UInt32 retVal = CM_Enumerate_Classes(i, ref testGuid, 0);

                if (CR_INVALID_DATA == retVal)
                {
                    /*
                     * Ignore any data that causes an error and continue the
                     * enumeration to the next item.
                     */
                    continue;
                }
                else if (CR_NO_SUCH_VALUE == retVal)
                {
                    /*
                     * We have reached the end of the enumeration.
                     */
                    break;
                }
                GuidNameList[enumIdx] = testGuid;
                enumIdx++;
            }


            // Count of GUIDs gathered, used as the bound for the name pass.
            RequiredSize = enumIdx;
            Byte[] NameBuffer = new Byte[256];
            Int32 ClassNameSize = 0;
            enumIdx = 0;
            // Names are packed by enumIdx, so ClassesNameList[i] matches GuidNameList[i] only
            // while every name lookup succeeds.
            for (Int32 i = 0; i < RequiredSize; i++)
            {
                if (SetupDiClassNameFromGuidEx(ref  GuidNameList[i],
                                               NameBuffer,
                                               256,
                                               ref ClassNameSize,
                                               MachineName,
                                               IntPtr.Zero))
                {
                    UnicodeEncoding uniEncoding = new UnicodeEncoding();
                    // ClassNameSize counts characters including the null; a name "Ports" gives 6,
                    // and Remove(5) keeps the five letters.
                    ClassesNameList[enumIdx] = (uniEncoding.GetString(NameBuffer)).Remove(ClassNameSize - 1);
                    enumIdx++;
                }
            }
            RequiredSize = enumIdx;
  
            return true;
        }
        /// <summary>
        /// Lists devices of the class named by ClassStr on MachineName, using the caller's
        /// SetupDiGetClassDevsEx flags, and stores each device's name and node status in
        /// DeviceInfoStatusList; RequiredSize ends as the number of entries filled, capped by
        /// DeviceInfoStatusListSize.
        /// </summary>
        public static Boolean EnumerateDevices(String MachineName, String ClassStr, Int32 Flags,
                                                 ref SP_DEVINFOSTATUS_DATA[] DeviceInfoStatusList,
                                                 Int32 DeviceInfoStatusListSize, ref Int32 RequiredSize)
        {
            Int32 GuidListSize = 0;

            Guid ClassGuid = Guid.Empty;
            Int32 memberIndex = 0;
            IntPtr deviceInfoSet = IntPtr.Zero;

                // With a null or empty class name ClassGuid stays Guid.Empty and is passed on as
                // is.
                if (ClassStr != null && ClassStr.Length != 0)
                    {
                      bool ret = SetupDiClassGuidsFromNameEx(ClassStr, ref ClassGuid, 1, ref GuidListSize, MachineName, IntPtr.Zero);
                        if (ret == false) return false;
                }

            deviceInfoSet = SetupDiGetClassDevsEx(ref ClassGuid, null, IntPtr.Zero, Flags, IntPtr.Zero,
                MachineName, IntPtr.Zero);

            if (deviceInfoSet == INVALID_HANDLE_VALUE) return false;
 
            SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();
            DeviceInfoData.cbSize = Marshal.SizeOf(DeviceInfoData);

            memberIndex = 0;	// No members to start with.
 
            // SetupDiEnumDeviceInfo is evaluated before the size check, so enumeration stops
            // either when no device is left at this index or when the list is full.
            for (memberIndex = 0; (SetupDiEnumDeviceInfo(deviceInfoSet, memberIndex, ref DeviceInfoData)) && (memberIndex < DeviceInfoStatusListSize); memberIndex++) 
            {
                String friendlyName = GetDeviceStringProperty(deviceInfoSet, ref DeviceInfoData, DevDriCtlClass.SPDRP_FRIENDLYNAME);
                // Devices without a friendly name fall back to their device description; if both
                // reads fail the stored name is null.
                if (friendlyName == null)
                    friendlyName = GetDeviceStringProperty(deviceInfoSet, ref DeviceInfoData, DevDriCtlClass.SPDRP_DEVICEDESC);

                UInt32 tulStatus = 0;
                UInt32 tulProblemNumber = 0;
                // A failed status query abandons the whole listing: the set is destroyed and false
                // returned, leaving RequiredSize unchanged even though earlier entries were
                // written.
                if (CM_Get_DevNode_Status_Ex(ref tulStatus, ref tulProblemNumber, DeviceInfoData.DevInst, 0, IntPtr.Zero) != 0)
                {
                    SetupDiDestroyDeviceInfoList(deviceInfoSet);
                    return false;
                }

                DeviceInfoStatusList[memberIndex].DeviceName = friendlyName;
                DeviceInfoStatusList[memberIndex].pulStatus = tulStatus;
                DeviceInfoStatusList[memberIndex].pulProblemNumber = tulProblemNumber;
            }
            // After the loop memberIndex equals the number of devices stored.
            RequiredSize = memberIndex;
            if (deviceInfoSet != DevDriCtlClass.INVALID_HANDLE_VALUE) SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return true;
        }
        /// <summary>
        /// Changes the state of the DeviceIndex-th present device of a class on the local machine
        /// by running a DIF_PROPERTYCHANGE through the class installer; returns false only when the
        /// set cannot be opened or no device exists at that index, and true once the device was
        /// found.
        /// </summary>
        public static Boolean DeviceControl(Guid ClassGuid, Int32 DeviceIndex, Int32 Action)
        {
            IntPtr deviceInfoSet = IntPtr.Zero;
            deviceInfoSet = SetupDiGetClassDevsEx(ref ClassGuid, null, IntPtr.Zero,
                                                DIGCF_PRESENT, IntPtr.Zero, null, IntPtr.Zero);
 
            if (deviceInfoSet == INVALID_HANDLE_VALUE) return false;
            SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();
            DeviceInfoData.cbSize = Marshal.SizeOf(DeviceInfoData);
            if(!SetupDiEnumDeviceInfo(deviceInfoSet, DeviceIndex, 
                                      ref DeviceInfoData)
              ) { SetupDiDestroyDeviceInfoList(deviceInfoSet); return false; }

            SP_PROPCHANGE_PARAMS PropChange = new SP_PROPCHANGE_PARAMS();
 
            // Action is copied straight into StateChange, so values other than enable or disable
            // take the default branch and are passed through unchanged.
            switch(Action)
            { 
                case DICS_ENABLE: 
                  PropChange.ClassInstallHeader.cbSize = Marshal.SizeOf(PropChange.ClassInstallHeader);
                  PropChange.ClassInstallHeader.InstallFunction = (UInt32)DIF_PROPERTYCHANGE;
                  PropChange.StateChange = Action;
                  PropChange.Scope = DICS_FLAG_GLOBAL;
                  PropChange.HwProfile = 0;
                  // The header is passed by ref, but the size given covers the whole
                  // property-change block that begins at it.
                  if (SetupDiSetClassInstallParams(deviceInfoSet, ref DeviceInfoData,
                                                    ref PropChange.ClassInstallHeader,
                                                    Marshal.SizeOf(PropChange)))
                  {
                      // For enable, this first global change is attempted, then the fields are
                      // reset to a config-specific scope for the common call below, so enable is
                      // applied at both scopes while disable uses only the config-specific one.
                      SetupDiCallClassInstaller((UInt32)DIF_PROPERTYCHANGE,
                                            deviceInfoSet,
                                            ref DeviceInfoData);
                  }
 
                  PropChange.ClassInstallHeader.cbSize = Marshal.SizeOf(PropChange.ClassInstallHeader);
                  PropChange.ClassInstallHeader.InstallFunction = (UInt32)DIF_PROPERTYCHANGE;
                  PropChange.StateChange = Action;
                  PropChange.Scope = DICS_FLAG_CONFIGSPECIFIC;
                  PropChange.HwProfile = 0;
                  break;
                case DICS_DISABLE: 
                default:
                  PropChange.ClassInstallHeader.cbSize = Marshal.SizeOf(PropChange.ClassInstallHeader);
                  PropChange.ClassInstallHeader.InstallFunction = (UInt32)DIF_PROPERTYCHANGE;
                  PropChange.StateChange = Action;
                  PropChange.Scope = DICS_FLAG_CONFIGSPECIFIC;
                  PropChange.HwProfile = 0;
                  break;
            }
            SP_DEVINSTALL_PARAMS DevInstallParams = new SP_DEVINSTALL_PARAMS();
            // Runs the change prepared by the switch; install parameters are read only if both
            // this call and the class installer succeed.
            if( SetupDiSetClassInstallParams(deviceInfoSet, ref DeviceInfoData,
                                              ref PropChange.ClassInstallHeader,
                                              Marshal.SizeOf(PropChange)
                )
            )
            {  
                if (SetupDiCallClassInstaller((UInt32)DIF_PROPERTYCHANGE,
                    deviceInfoSet, ref DeviceInfoData))
                {
                  DevInstallParams.cbSize = Marshal.SizeOf(DevInstallParams);
                  if (SetupDiGetDeviceInstallParams(deviceInfoSet,
                        ref DeviceInfoData, ref DevInstallParams
                        )
                  )
                  { 
                    Int32 reboot = ( DI_NEEDRESTART | DI_NEEDREBOOT ) & DevInstallParams.Flags;
                  }
                }
            }
            SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return true;
        }
 
 
        /// <summary>
        /// Removes the DeviceIndex-th present device of a class on the local machine through
        /// DIF_REMOVE with global scope; returns false only when the set cannot be opened or no
        /// device exists at that index.
        /// </summary>
        public static Boolean DeviceRemove(Guid ClassGuid, Int32 DeviceIndex)
        {
            IntPtr deviceInfoSet = IntPtr.Zero;
            deviceInfoSet = SetupDiGetClassDevsEx(ref ClassGuid, null, IntPtr.Zero,
                                                  DIGCF_PRESENT, IntPtr.Zero, null, IntPtr.Zero);
 
            if (deviceInfoSet == INVALID_HANDLE_VALUE) return false;
            SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();
            DeviceInfoData.cbSize = Marshal.SizeOf(DeviceInfoData);
            if (!SetupDiEnumDeviceInfo(deviceInfoSet, DeviceIndex, 
                                       ref DeviceInfoData)
                ) { SetupDiDestroyDeviceInfoList(deviceInfoSet); return false; }
            SP_REMOVEDEVICE_PARAMS remove = new SP_REMOVEDEVICE_PARAMS();
            SP_DEVINSTALL_PARAMS devparams = new SP_DEVINSTALL_PARAMS();
 
            const int nDevChars = 256;
            byte[] pDevID = new byte[nDevChars];
  
            // Never passed to SetupDiGetDeviceInfoListDetail, so RemoteMachineHandle stays zero
            // and the ID query below targets the local machine.
            SP_DEVINFO_LIST_DETAIL_DATA detailData = new SP_DEVINFO_LIST_DETAIL_DATA();
            detailData.cbSize = Marshal.SizeOf(detailData);
 
            // Removal goes ahead only if the device's instance ID can be read with a 256-character
            // buffer.
            uint ret       = CM_Get_Device_ID_Ex( DeviceInfoData.DevInst, pDevID, nDevChars, 0, detailData.RemoteMachineHandle );
 
            if ( ret != 0 )
            {
               SetupDiDestroyDeviceInfoList(deviceInfoSet);
               return true;
            }

            // The header size is that of the header alone, while the size passed to
            // SetupDiSetClassInstallParams below is that of the full removal block.
            remove.ClassInstallHeader.cbSize = Marshal.SizeOf(remove.ClassInstallHeader);
            remove.ClassInstallHeader.InstallFunction = (UInt32)DIF_REMOVE;
            remove.Scope = DI_REMOVEDEVICE_GLOBAL;
            remove.HwProfile = 0;
         if(SetupDiSetClassInstallParams(deviceInfoSet, ref DeviceInfoData,
                                               ref remove.ClassInstallHeader,
                                               Marshal.SizeOf(remove)
              )
         )
         {
            if (SetupDiCallClassInstaller((UInt32)DIF_REMOVE,
                                           deviceInfoSet, ref DeviceInfoData))
            {
               devparams.cbSize = Marshal.SizeOf(devparams);
               if (SetupDiGetDeviceInstallParams(deviceInfoSet,
                                                  ref DeviceInfoData, ref devparams)
               )
               {
                  int reboot = (DI_NEEDRESTART | DI_NEEDREBOOT) & devparams.Flags;
               }
            }
         }
            SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return true;
        }
 
 
        /// <summary>
        /// Finds the first present Ports-class device whose name contains "SOL" or the Intel AMT
        /// text and returns the text inside its last parentheses, or null if enumeration fails or
        /// nothing matches.
        /// </summary>
        public static String GetSOLPortName()
        {
            // DIGCF_DEVICEINTERFACE is 0x10, so the list holds 16 entries and at most 16 devices
            // are examined.
            DevDriCtlClass.SP_DEVINFOSTATUS_DATA[] DeviceInfoStatusList = new DevDriCtlClass.SP_DEVINFOSTATUS_DATA[DIGCF_DEVICEINTERFACE];
            Int32 DeviceInfoStatusListSize = 0;
            if (!DevDriCtlClass.EnumerateDevices(null, "Ports", DIGCF_PRESENT, ref DeviceInfoStatusList, DIGCF_DEVICEINTERFACE, ref DeviceInfoStatusListSize)) return null;

            Int32 enumIdx = 0;
            for (enumIdx = 0; enumIdx < DeviceInfoStatusListSize; enumIdx++)
            {
                // The "SOL" test comes first, so a name matching both strings takes this branch;
                // both branches extract the port the same way.
                if (DeviceInfoStatusList[enumIdx].DeviceName.Contains("SOL")) {
                    // For a name ending in "(COM3)", splitting on '(' leaves "COM3)" as the last
                    // piece, and splitting that on ')' yields "COM3".
                    var pieces = DeviceInfoStatusList[enumIdx].DeviceName.Split('(');
                    var lastPiece = pieces[pieces.Length - 1];
                    return lastPiece.Split(')')[0];
                }
                else if (DeviceInfoStatusList[enumIdx].DeviceName.Contains("Intel(R) Active Management Technology"))
                {
                    var pieces = DeviceInfoStatusList[enumIdx].DeviceName.Split('(');
                    var lastPiece = pieces[pieces.Length - 1];
                    return lastPiece.Split(')')[0];
                }
            }
            return null;
        }
    }
}
