/*
 * Defines a small item type nested in the main form that pairs display text with an integer handle
 * and an arbitrary tag object.
 */
using System.Windows.Forms;
using System.Net.NetworkInformation;
using ManageabilityCommanderTool.Panels;

namespace ManageabilityCommanderTool
{
    public partial class MainForm : Form
    {
        // Used to contain info about a device action.
        private class DropDownItem
        {
            public string Text;
            public object Tag;
            public int Handle;
            /// <summary>
            /// List and combo controls show an item through ToString, so only Text appears on
            /// screen.
            /// </summary>
            public override string ToString() { return Text; }
            public DropDownItem() { }
            public DropDownItem(string Text, int Handle, object Tag) { this.Text = Text; this.Handle = Handle; this.Tag = Tag; }
        }
    }
}
