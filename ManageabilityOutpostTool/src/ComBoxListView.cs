using System;
using System.Windows.Forms;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// The list view of the Outpost control panel's serial agent permissions.
    /// </summary>
    public class ComBoxListView : ListView
    {
    }
}
