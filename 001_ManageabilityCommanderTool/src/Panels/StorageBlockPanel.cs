using System.Collections.Generic;
using ManageabilityStack;

namespace ManageabilityCommanderTool.Panels
{
    /// <summary>
    /// A storage block of a connected system (obj1); obj2 is { AmtApplication, AmtStorageBlock }.
    /// </summary>
    public class StorageBlockPanel : ListPanel
    {
        private AmtApplication application;
        private AmtStorageBlock block;

        public StorageBlockPanel() : base("Storage Block", false, "Property", "Value")
        {
        }

        public override void Setup(MainForm parent, object obj1, object obj2)
        {
            base.Setup(parent, obj1, obj2);
            object[] objs = (object[])obj2;
            application = (AmtApplication)objs[0];
            block = (AmtStorageBlock)objs[1];
            titleLabel.Text = block.Name;
        }

        protected override IEnumerable<string[]> Rows()
        {
            return new string[][] {
                new string[] { "Size", block.Size + " bytes" },
                new string[] { "Application", application.ApplicationName },
                new string[] { "Vendor", application.VendorName },
                new string[] { "Enterprise", application.EnterpriseName },
                new string[] { "Application UUID", application.UUID.ToString() } };
        }
    }
}
