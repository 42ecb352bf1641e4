/*
 * Shows one storage block and the application that owns it.
 */
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A storage block of a connected system (obj1); obj2 is { AmtApplication, AmtStorageBlock }.
    /// </summary>
    public class StorageBlockPanel : ListPanel
    {
        public StorageBlockPanel() : base("Storage Block", null, "Property", "Value")
        {
        }

        protected override void Fill()
        {
            // item must be an object array with the application at index 0 and the block at index
            // 1, or these casts throw.
            AmtApplication application = (AmtApplication)((object[])item)[0];
            AmtStorageBlock block = (AmtStorageBlock)((object[])item)[1];
            titleLabel.Text = block.Name;
            // The size is a byte count with a unit appended; for example, 512 becomes "512 bytes".
            Add(null, "Size", block.Size + " bytes");
            Add(null, "Application", application.ApplicationName);
            Add(null, "Vendor", application.VendorName);
            Add(null, "Enterprise", application.EnterpriseName);
            Add(null, "Application UUID", application.UUID.ToString());
        }
    }
}
