// Stand-in for the stack library's typed CIM class AMT_BootCapabilities: the boot options that a managed device
// supports.
namespace Intel.Manageability.Cim.Typed
{
    /// <summary>
    /// The boot, lock and verbosity features of a device. Each XExist tells whether the device reports X.
    /// </summary>
    public class AMT_BootCapabilities
    {
        public bool IDERExist;
        public bool IDER;
        public bool SOLExist;
        public bool SOL;
        public bool BIOSReflashExist;
        public bool BIOSReflash;
        public bool BIOSSetupExist;
        public bool BIOSSetup;
        public bool BIOSPauseExist;
        public bool BIOSPause;
        public bool ForcePXEBootExist;
        public bool ForcePXEBoot;
        public bool ForceHardDriveBootExist;
        public bool ForceHardDriveBoot;
        public bool ForceHardDriveSafeModeBootExist;
        public bool ForceHardDriveSafeModeBoot;
        public bool ForceDiagnosticBootExist;
        public bool ForceDiagnosticBoot;
        public bool ForceCDorDVDBootExist;
        public bool ForceCDorDVDBoot;
        public bool VerbosityScreenBlankExist;
        public bool VerbosityScreenBlank;
        public bool VerbosityVerboseExist;
        public bool VerbosityVerbose;
        public bool VerbosityQuietExist;
        public bool VerbosityQuiet;
        public bool PowerButtonLockExist;
        public bool PowerButtonLock;
        public bool ResetButtonLockExist;
        public bool ResetButtonLock;
        public bool KeyboardLockExist;
        public bool KeyboardLock;
        public bool SleepButtonLockExist;
        public bool SleepButtonLock;
        public bool UserPasswordBypassExist;
        public bool UserPasswordBypass;
        public bool ForcedProgressEventsExist;
        public bool ForcedProgressEvents;
        public bool ConfigurationDataResetExist;
        public bool ConfigurationDataReset;
    }
}
