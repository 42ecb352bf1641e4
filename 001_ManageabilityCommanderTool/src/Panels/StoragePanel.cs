using System.Collections.Generic;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// The data storage of a connected system (obj1; obj2 its AmtStorage): its size and space left, and each
    /// enterprise's applications and their blocks.
    /// </summary>
    public class StoragePanel : ListPanel
    {
        public StoragePanel() : base("Data Storage", false, "Enterprise", "Application", "Vendor", "Block", "Size (bytes)")
        {
        }

        /// <summary>
        /// The tree below the storage node shows what is read.
        /// </summary>
        public override void Setup(MainForm parent, object obj1, object obj2)
        {
            base.Setup(parent, obj1, obj2);
            parent.FetchHandler(computer, obj2);
        }

        protected override IEnumerable<string[]> Rows()
        {
            AmtStorage storage = computer.Storage;
            infoLabel.Text = string.Format("{0} bytes, {1} bytes free", storage.GetTotalSize(), storage.GetFreeSize());
            List<string[]> rows = new List<string[]>();
            foreach (AmtEnterprise enterprise in storage.GetEnterpriseEntries())
            {
                rows.Add(new string[] { enterprise.Name });
                foreach (AmtApplication application in storage.GetApplications(enterprise))
                {
                    rows.Add(new string[] { "", application.ApplicationName, application.VendorName });
                    foreach (AmtStorageBlock block in storage.GetBlocks(application)) rows.Add(new string[] { "", "", "", block.Name, block.Size.ToString() });
                }
            }
            return rows;
        }
    }
}
