/*
 * Renders the form's right-hand panel for whichever tree node is selected. It dispatches on the
 * node's Tag: on its exact runtime type when a Tag is present, or on the node's text matched
 * against resource strings when the Tag is null. Each branch follows the same steps: RightViewEx
 * switches to a panel type, Setup is given this form plus the objects the panel needs, and
 * UpdatePanel draws it. Hardware and store records are first formatted into text with
 * InfoTextStart, InfoTextAdd and InfoTextEnd and shown in an InformationPanel, while other nodes
 * pass their AmtSystem, found by walking a fixed number of Parent links up the tree, to a
 * dedicated panel. The handler shares DisplayedNode and uiRefreshTimer with the rest of the form:
 * it records the node it shows and switches the timer off, turning it back on only for watchdog
 * agent and heuristics nodes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;

namespace ManageabilityCommanderTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// When we select a tree node, we need to update the right panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Disable the UI refresh timer
            uiRefreshTimer.Enabled = false;

            // Find the selected node
            System.Windows.Forms.TreeNode node = (e == null) ? DisplayedNode : (DisplayedNode = e.Node);
            // The refresh timer is switched off before anything else, so this early return and
            // every other exit leaves it off unless the watchdog agent or heuristics branch
            // re-enables it. A null e re-renders the node already in DisplayedNode. Otherwise the
            // new node is stored in DisplayedNode first, so a later call with a null argument
            // redraws that same node.
            if (node == null || node == rootNode) {
                // Switch to the main panel
                if (discoverypanel != null) {
                    // With no node or the root node selected, the stored discovery panel instance
                    // is shown. If that panel is null, nothing is switched or redrawn and the
                    // method still returns.
                    RightViewEx(discoverypanel);
                    // CurrentPanelControl is read after RightViewEx here and in every branch, so
                    // Setup and UpdatePanel reach whichever panel is current once the switch has
                    // happened. This branch skips Setup and only redraws.
                    CurrentPanelControl.UpdatePanel();
                }
                return;
            }

            // Device
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtSystem)) {
                // Tags are matched with GetType() == typeof(...), which is an exact type test. A
                // Tag whose class derives from one of these types therefore matches none of the
                // branches, and the right panel is left as it was with the timer off. A system
                // node's Tag is the AmtSystem itself, which goes to ComputerPanel with a null
                // second argument.
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Tag;

                // Switch to the system view
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.ComputerPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();
            }

            // Memory Banks
            else if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Memory_Banks) == 0) {
                // Grouping nodes such as this one carry no Tag and are recognised by their text
                // alone. String.CompareTo compares under the current culture, and the branch runs
                // only when that comparison with this resource string returns 0.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                // InformationPanel is given three strings: a heading resource, a second entry that
                // only the application and enterprise branches fill, and the formatted body. Both
                // grouping branches leave the last two empty. The picture comes from
                // RebrandImageEx, called with a file name and the matching built-in image
                // resource.
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_Memory_Banks, "", "" }, ManageabilityControls.AboutForm.RebrandImageEx("Image-RAM.jpg", Properties.Resources.Image_RAM));
                CurrentPanelControl.UpdatePanel();
            }

            // Hardware Modules
            else if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Hardware_Modules) == 0) {
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_Hardware_Modules, "", "" }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Card.jpg", Properties.Resources.Image_Card));
                CurrentPanelControl.UpdatePanel();
            }

            // Computer System
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareComputerSystem)) {
                ManageabilityStack.AmtHardwareComputerSystem info = (ManageabilityStack.AmtHardwareComputerSystem)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                // Every record branch builds its body the same way. InfoTextStart seeds the
                // StringBuilder, each InfoTextAdd call appends one label and value pair, and
                // InfoTextEnd closes the text before it goes to the panel. The rows therefore
                // appear in exactly the order of these calls.
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_CS_Manu, info.Manufacturer));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_CS_Prod, info.Product));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_CS_Ver, info.Version));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_CS_SN, info.SerialNumber));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_CS_UUID, info.UUID.ToString()));
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                // The body built above goes in the third slot of the array, and the middle entry
                // stays empty for hardware records.
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_Computer_System, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Motherboard.jpg", Properties.Resources.Image_Motherboard));
                CurrentPanelControl.UpdatePanel();
            }

            // Memory Module
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareMemoryModule)) {
                ManageabilityStack.AmtHardwareMemoryModule mm = (ManageabilityStack.AmtHardwareMemoryModule)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                // A module whose Size is 0 gets only its form factor and type rows. The size, type
                // detail, manufacturer, part number, serial number and speed rows are left out
                // entirely.
                if (mm.Size != (ulong)0) {
                    // The size format receives two numbers: Size, and Size / 1024 computed with
                    // unsigned integer division that drops the remainder. Size 8192 gives 8192 and
                    // 8, and Size 1500 gives 1500 and 1. Any unit text comes from the format
                    // resource, not from this code.
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Size_0, string.Format(Properties.Resources.TreeNode_SM_Size_Format, mm.Size.ToString(), (mm.Size / (ulong)1024).ToString())));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Form_Factor, mm.FormFactor.ToString()));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Type_Detail, mm.TypeDetailStr));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Type, mm.Type.ToString()));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Manu, mm.Manufacturer));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Prod, mm.PartNumber));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Serial, mm.SerialNumber));
                    // Speed is also wrapped in its own format resource, so the surrounding text
                    // for the number lives in the resources.
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Speed_0, string.Format(Properties.Resources.TreeNode_SM_Speed_Format, mm.Speed.ToString())));
                } else {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Form_Factor, mm.FormFactor.ToString()));
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SM_Type, mm.Type.ToString()));
                }
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_System_Memory, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-RAM.jpg", Properties.Resources.Image_RAM));
                CurrentPanelControl.UpdatePanel();
            }

            // Hardware Module
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareModule)) {
                ManageabilityStack.AmtHardwareModule hd = (ManageabilityStack.AmtHardwareModule)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Vendor, hd.VendorIdStr));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Device, hd.DeviceIdStr));
                // These numeric identifiers are written as upper-case hexadecimal with no zero
                // padding, behind a literal 0x prefix. A DeviceID of 4660 shows as 0x1234 and a
                // value of 10 as 0xA, while the two string fields above carry readable names.
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Device_ID, "0x" + hd.DeviceID.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Revision_ID, "0x" + hd.RevisionID.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Prog_Interface, "0x" + hd.ProgIf.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Subclass, "0x" + hd.Subclass.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Base_Class, "0x" + hd.Baseclass.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Subvendor_ID, "0x" + hd.SubvendorID.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Subsystem_ID, "0x" + hd.SubsystemID.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_HD_Device_Location, "0x" + hd.DeviceLocation.ToString("X")));
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_Hardware_Device, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Card.jpg", Properties.Resources.Image_Card));
                CurrentPanelControl.UpdatePanel();
            }

            // Media Device
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareMediaDevice)) {
                ManageabilityStack.AmtHardwareMediaDevice hd = (ManageabilityStack.AmtHardwareMediaDevice)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MD_Model_Number, hd.ModelNumber));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MD_SN, hd.SerialNumber));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MD_Max_MSize, hd.MaxMediaSizeLStr));
                // The capabilities row is added only when the three strings together are
                // non-empty. In each string, every ", " becomes a line break, and the three are
                // then joined with further line breaks. For example, "A, B", "C" and an empty
                // third string yield A, B and C on separate lines followed by a trailing break,
                // because an empty string still keeps its separator.
                if (hd.CapabilitiesStr1.Length + hd.CapabilitiesStr2.Length + hd.CapabilitiesStr3.Length > 0) sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MD_Support_Cap, hd.CapabilitiesStr1.Replace(", ", "\r\n") + "\r\n" + hd.CapabilitiesStr2.Replace(", ", "\r\n") + "\r\n" + hd.CapabilitiesStr3.Replace(", ", "\r\n")));
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_Media_Device, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Harddisk.jpg", Properties.Resources.Image_Harddisk));
                CurrentPanelControl.UpdatePanel();
            }

            // Base Board
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareBaseBoard)) {
                ManageabilityStack.AmtHardwareBaseBoard hd = (ManageabilityStack.AmtHardwareBaseBoard)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_Manu, hd.Manufacturer));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_Prod, hd.Product));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_Version, hd.Version));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_SN, hd.SerialNumber));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_Asset_Tag, hd.AssetTag));
                // Replaceable is printed only when ReplaceableSpecified is set; otherwise the
                // generic Unknown resource is shown. This keeps a false value apart from a value
                // that was never supplied.
                if (hd.ReplaceableSpecified) {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_Replace, hd.Replaceable.ToString()));
                } else {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_MB_Replace, Properties.Resources.Unknown));
                }
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_System_Motherboard, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Motherboard.jpg", Properties.Resources.Image_Motherboard));
                CurrentPanelControl.UpdatePanel();
            }

            // Bios
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareBios)) {
                ManageabilityStack.AmtHardwareBios info = (ManageabilityStack.AmtHardwareBios)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SB_Vendor, info.Vendor));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SB_Version, info.Version));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SB_Release_Date, info.ReleaseDate));
                // Characteristics is turned into text by the static
                // AmtHardwareBios.GetCharacteristicsString rather than by ToString.
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SB_Charact, ManageabilityStack.AmtHardwareBios.GetCharacteristicsString(info.Characteristics)));
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_System_BIOS, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Flash.jpg", Properties.Resources.ImageFlash));
                CurrentPanelControl.UpdatePanel();
            }

            // Hardware Processor
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareProcessor)) {
                ManageabilityStack.AmtHardwareProcessor info = (ManageabilityStack.AmtHardwareProcessor)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Socket_Design, info.SocketDesignation));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Manu, info.Manufacturer));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Max_Speed_0, string.Format(Properties.Resources.TreeNode_SP_Max_Speed_Format, info.MaxSocketSpeed.ToString())));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Cur_Speed_0, string.Format(Properties.Resources.TreeNode_SP_Cur_Speed_Format, info.CurrentSpeed.ToString())));
                // The processor ID is formatted as upper-case hexadecimal without the 0x prefix
                // used in the hardware module branch, so 255 shows as FF.
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_ID, info.ID.ToString("X")));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Socket_Pop, info.SocketPopulated.ToString()));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Status, info.Status.ToString()));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Type, info.Type.ToString()));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Family, info.Family.ToString()));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Upgrade_Info, info.UpgradeInformation.ToString()));
                // Version is the one processor field checked for null here. When it is null, the
                // row is omitted rather than shown empty.
                if (info.Version != null) sb.Append(InfoTextAdd(Properties.Resources.TreeNode_SP_Version, info.Version.ToString()));
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_System_Processor, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-CPU.jpg", Properties.Resources.Image_CPU));
                CurrentPanelControl.UpdatePanel();
            }

            // Battery
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtHardwareBattery)) {
                ManageabilityStack.AmtHardwareBattery info = (ManageabilityStack.AmtHardwareBattery)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());

                // Manufacture Date
                if (info.SBDSManufactureDate != DateTime.MinValue) {
                    // DateTime.MinValue means no manufacture date, and the TreeNode_BT_Date_1
                    // resource is shown in its place. Any other value is printed with
                    // ToLongDateString, which follows the current culture's long date pattern.
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Date_0, info.SBDSManufactureDate.ToLongDateString()));
                } else {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Date_0, Properties.Resources.TreeNode_BT_Date_1));
                }

                // Battery capacity
                if (info.DesignCapacity != 0) {
                    // Capacity, voltage and the SBDS serial number each treat 0 as absent and show
                    // a fallback resource instead of the number. A non-zero value goes through a
                    // format resource, so a DesignCapacity of 4000 fills the mWh format with
                    // "4000".
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Cap, string.Format(Properties.Resources.TreeNode_BT_mWh_Format, info.DesignCapacity.ToString())));
                } else {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Cap, Properties.Resources.TreeNode_BT_Unknown));
                }

                // Voltage rating
                if (info.DesignVoltage != 0) {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Voltage, string.Format(Properties.Resources.TreeNode_BT_mVolt_Format, info.DesignVoltage.ToString())));
                } else {
                    // The voltage fallback uses its own TreeNode_BT_mVolt resource, not the
                    // TreeNode_BT_Unknown text used for capacity, serial number and error.
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Voltage, Properties.Resources.TreeNode_BT_mVolt));
                }

                // Serial number
                if (info.SBDSSerialNumber != 0) {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_SN, info.SBDSSerialNumber.ToString()));
                } else {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_SN, Properties.Resources.TreeNode_BT_Unknown));
                }

                // Battery chemistry
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Chem, info.DeviceChemistry));

                // Battery error
                if (info.MaximumErrorInBatteryData != 255) {
                    // A MaximumErrorInBatteryData of 255 is shown as unknown. Any other value is
                    // printed with a percent sign appended, so 3 shows as "3%".
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Error, info.MaximumErrorInBatteryData.ToString() + "%"));
                } else {
                    sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BT_Error, Properties.Resources.TreeNode_BT_Unknown));
                }

                // The remaining battery rows go to InfoTextAdd as they are, with no zero or empty
                // checks and no fallback text.
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_SN, info.SerialNumber));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_Version, info.SBDSVersionNumber));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_Location, info.Location));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_Manu, info.Manufacturer));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_Date, info.ManufactureDate));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_Name, info.DeviceName));
                sb.Append(InfoTextAdd(Properties.Resources.TreeNode_BTR_Chem, info.SBDSDeviceChemistry));
                sb.Append(InfoTextEnd());

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.TreeNode_System_Battery, "", sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Battery.jpg", Properties.Resources.Image_Battery));
                CurrentPanelControl.UpdatePanel();
            }

            // Hardware Asset
            else if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Hardware_Asset) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Tag;

                // This is the last link of the else-if chain that starts at the system branch.
                // From here on each check is a separate if, so every remaining condition is still
                // tested after a branch has run, and a tag-less node whose text matched two
                // resource strings would run both branches. The AmtSystem cast above takes the
                // direct parent's Tag and throws InvalidCastException if that Tag is another type.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.HardwareAssetPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();
            }

            // Networking
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Networking) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Tag;

                // Networking nodes are found by their text, and their AmtSystem is on the parent
                // one level up. A node at the top level has a null Parent, so reading its Tag
                // would throw NullReferenceException.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.NetworkingPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();
            }

            // Watchdogs
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Watchdogs) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Tag;

                // Watchdogs sit two levels below their system node, so the system comes from
                // node.Parent.Parent.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.WatchdogsPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();
            }

            // Watchdog Agent
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtWatchdogAgent)) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Parent.Tag;
                // A watchdog agent sits three levels below its system node. The agent itself is
                // passed as the second Setup argument.
                ManageabilityStack.AmtWatchdogAgent agent = (ManageabilityStack.AmtWatchdogAgent)node.Tag;

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.WatchdogAgentPanel));
                CurrentPanelControl.Setup(this, system, agent);
                // Within this handler, this branch and the heuristics branch are the only ones
                // that switch the refresh timer back on after it was disabled at the top.
                CurrentPanelControl.UpdatePanel();

                // Enable the UI refresh timer
                uiRefreshTimer.Enabled = true;
            }

            // Network Filter
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.CircuitBreakerFilterInfoType)) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Parent.Tag;
                // Network filter nodes are three levels below the system node. The filter object
                // from the Tag goes to NetworkFilterPanel alongside the system.
                ManageabilityStack.CircuitBreakerFilterInfoType filter = (ManageabilityStack.CircuitBreakerFilterInfoType)node.Tag;

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.NetworkFilterPanel));
                CurrentPanelControl.Setup(this, system, filter);
                CurrentPanelControl.UpdatePanel();
            }

            // Filters
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Filters) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Tag;

                //Get Filters
                ManageabilityStack.CircuitBreakerFilterInfoType[] filters = system.CircuitBreaker.GetCircuitBreakerFilters();

                // The filter array is obtained from system.CircuitBreaker.GetCircuitBreakerFilters
                // each time this node is shown, including redraws with a null argument, rather
                // than read from child nodes of the tree.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.NetworkFiltersPanel));
                CurrentPanelControl.Setup(this, system, filters);
                CurrentPanelControl.UpdatePanel();
            }

            // Heuristics
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Heuristics) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Tag;
                ManageabilityStack.CircuitBreakerFilterInfoType filter = (ManageabilityStack.CircuitBreakerFilterInfoType)node.Tag;

                // HeuristicPanel is set up with the system from two levels up and a null second
                // argument, and it is the other branch that leaves the refresh timer running.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.HeuristicPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();

                // Enable the UI refresh timer
                uiRefreshTimer.Enabled = true;
            }

            // Policies
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Policies) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Tag;
                ManageabilityStack.CircuitBreakerFilterInfoType filter = (ManageabilityStack.CircuitBreakerFilterInfoType)node.Tag;

                // Switch to the policy panel
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.NetworkPolicies));
                // This branch requires a null Tag, so the cast above yields null and
                // NetworkPolicies receives the system plus a null second argument.
                CurrentPanelControl.Setup(this, system, filter);
                CurrentPanelControl.UpdatePanel();
            }

            // Policy
            else if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.CircuitBreakerPolicyInfoType)) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Parent.Tag;
                // This else pairs only with the Policies check, not with the earlier chain. A
                // policy node sits three levels below its system node.
                ManageabilityStack.CircuitBreakerPolicyInfoType policy = (ManageabilityStack.CircuitBreakerPolicyInfoType)node.Tag;

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.NetworkPolicyPanel));
                CurrentPanelControl.Setup(this, system, policy);
                CurrentPanelControl.UpdatePanel();
            }

            // Event Log
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Event_Log) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Tag;

                // Event log and audit log nodes sit directly under the system node and are matched
                // by their text.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.EventPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();
            }

            // Audit Log
            if (node.Tag == null && node.Text.CompareTo(Properties.Resources.TreeNode_Audit_Log) == 0) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Tag;

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.AuditLogPanel));
                CurrentPanelControl.Setup(this, system, null);
                CurrentPanelControl.UpdatePanel();
            }

            // Storage
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtStorage)) {
                //Get AmtSystem
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Tag;
                // A storage node's Tag is the AmtStorage itself, and its parent holds the system.
                // Both are passed to StoragePanel.
                ManageabilityStack.AmtStorage storage = (ManageabilityStack.AmtStorage)node.Tag;

                // Switch to the storage panel
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.StoragePanel));
                CurrentPanelControl.Setup(this, system, storage);
                CurrentPanelControl.UpdatePanel();
            }

            // Application
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtApplication)) {
                // Display this application information
                ManageabilityStack.AmtApplication app = (ManageabilityStack.AmtApplication)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.AppStore_EName, app.EnterpriseName));
                sb.Append(InfoTextAdd(Properties.Resources.AppStore_AppName, app.ApplicationName));
                sb.Append(InfoTextAdd(Properties.Resources.AppStore_VName, app.VendorName));
                sb.Append(InfoTextAdd(Properties.Resources.AppStore_Par_App, app.PartnerApplication.ToString()));
                sb.Append(InfoTextAdd(Properties.Resources.GUID, app.UUID.ToString()));
                sb.Append(InfoTextEnd());

                // Application and enterprise records reuse InformationPanel, but they fill the
                // middle title entry with an info resource and use the flash image.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.AppStore, Properties.Resources.AppStore_Info, sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Flash.jpg", Properties.Resources.ImageFlash));
                CurrentPanelControl.UpdatePanel();
            }

            // Application Block
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtStorageBlock)) {
                // Display this storage block
                ManageabilityStack.AmtStorageBlock block = (ManageabilityStack.AmtStorageBlock)node.Tag;
                // A storage block needs two ancestors: its parent's Tag supplies the
                // AmtApplication, and the system is four levels up. Both objects go to
                // StorageBlockPanel in one object array, with the application at index 0 and the
                // block at index 1.
                ManageabilityStack.AmtApplication app = (ManageabilityStack.AmtApplication)node.Parent.Tag;
                ManageabilityStack.AmtSystem system = (ManageabilityStack.AmtSystem)node.Parent.Parent.Parent.Parent.Tag;

                // Switch to the storage block panel
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.StorageBlockPanel));
                CurrentPanelControl.Setup(this, system, new object[] { app, block });
                CurrentPanelControl.UpdatePanel();
            }

            // Enterprise
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtEnterprise)) {
                // Display this enterprise information
                ManageabilityStack.AmtEnterprise eni = (ManageabilityStack.AmtEnterprise)node.Tag;

                // Setup the UI panel
                StringBuilder sb = new StringBuilder(InfoTextStart());
                sb.Append(InfoTextAdd(Properties.Resources.EntStore_Name, eni.Name));
                sb.Append(InfoTextAdd(Properties.Resources.EntStore_Handle, eni.Handle.ToString()));
                sb.Append(InfoTextEnd());

                // Enterprise nodes list only the name and handle, under the enterprise store
                // heading and info text.
                RightViewEx(typeof(ManageabilityCommanderTool.Panels.InformationPanel));
                CurrentPanelControl.Setup(this, new string[] { Properties.Resources.EntStore, Properties.Resources.EntStore_Info, sb.ToString() }, ManageabilityControls.AboutForm.RebrandImageEx("Image-Flash.jpg", Properties.Resources.ImageFlash));
                CurrentPanelControl.UpdatePanel();
            }

            // MPS
            if (node.Tag != null && node.Tag.GetType() == typeof(ManageabilityStack.AmtMpsServer)) {
                //Get MPS server
                ManageabilityStack.AmtMpsServer mps = (ManageabilityStack.AmtMpsServer)node.Tag;

                RightViewEx(typeof(ManageabilityCommanderTool.Panels.MpsPanel));
                // MPS server nodes are not tied to a system. The AmtMpsServer from the Tag is the
                // first Setup argument, and the second is null.
                CurrentPanelControl.Setup(this, mps, null);
                CurrentPanelControl.UpdatePanel();
            }
        }
    }
}
