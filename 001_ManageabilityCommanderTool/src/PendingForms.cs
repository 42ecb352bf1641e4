using System.Windows.Forms;
using ManageabilityStack;

// The forms and helpers of the jobs that their own issues bring (batch remote control, filters, storage, alerts,
// certificates, the hardware summary). Until then each does nothing.
namespace ManageabilityCommanderTool
{
    public class BatchForm : Form
    {
        public BatchForm(MainForm mainForm) { }
        public void SetSystems(AmtSystem[] systems) { }
    }

    public class StorageEnterpriseForm : Form
    {
        public StorageEnterpriseForm(AmtStorage storage) { }
    }

    public class AllocateStorageForm : Form
    {
        public AllocateStorageForm(AmtStorage storage, AmtEnterprise enterprise, AmtApplication application) { }
    }

    public class CertificateManagerForm : Form
    {
    }

    public static class AlertViewer
    {
        public static void ShowAlertViewer(Form owner) { }
    }
}
