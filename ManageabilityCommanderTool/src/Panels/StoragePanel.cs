using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The data storage of a connected system (obj1; obj2 its AmtStorage): its size and space left, and each
    /// enterprise's applications and their blocks.
    /// </summary>
    public class StoragePanel : ListPanel
    {
        public StoragePanel() : base("Data Storage", null, "Enterprise", "Application", "Vendor", "Block", "Size (bytes)")
        {
        }

        /// <summary>
        /// The tree below the storage node shows what is read.
        /// </summary>
        public override void Setup(MainForm parent, object obj1, object obj2)
        {
            base.Setup(parent, obj1, obj2);
            if (computer.State == AmtSystemObjState.Connected) parent.FetchHandler(computer, obj2);
        }

        protected override void Fill()
        {
            AmtStorage storage = computer.Storage;
            titleLabel.Text = string.Format("Data Storage: {0} bytes, {1} bytes free", storage.GetTotalSize(), storage.GetFreeSize());
            foreach (AmtEnterprise enterprise in storage.GetEnterpriseEntries())
            {
                Add(enterprise, enterprise.Name);
                foreach (AmtApplication application in storage.GetApplications(enterprise))
                {
                    Add(application, "", application.ApplicationName, application.VendorName);
                    foreach (AmtStorageBlock block in storage.GetBlocks(application)) Add(block, "", "", "", block.Name, block.Size.ToString());
                }
            }
        }
    }
}
