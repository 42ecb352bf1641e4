using System.Windows.Forms;
using ManageabilityStack;

// The forms and helpers of the jobs that their own issues bring (filters, the hardware summary). Until then each does nothing.
namespace ManageabilityCommanderTool
{
    public class AddFilterForm : Form
    {
        public AddFilterForm(AmtSystem computer) { }
    }

    public static class PrintExportClass
    {
        public static void SaveHardwareAssetToFile(AmtSystem system, string fileName, string directory) { }
    }
}
