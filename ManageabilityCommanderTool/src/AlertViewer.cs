/*
 * Shows trap alerts in a list. The constructor replays the alerts the listener already holds and
 * then subscribes to OnAlert for new ones. A static field keeps at most one viewer, and closing it
 * unsubscribes and clears the field, so the next ShowAlertViewer call builds a fresh one.
 */
using System;
using System.Net;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityCommanderTool
{
    /// <summary>
    /// Lists the alerts that the main window's listener received from every device, newest first, and those that
    /// come while it is open. One viewer at a time.
    /// </summary>
    public class AlertViewer : Form
    {
        private static AlertViewer viewer;

        private AmtTrapListener listener;

        private ListView alertListView;
        private ColumnHeader timeColumnHeader;
        private ColumnHeader sourceColumnHeader;
        private ColumnHeader sequenceColumnHeader;
        private ColumnHeader severityColumnHeader;
        private ColumnHeader descriptionColumnHeader;

        public static void ShowAlertViewer(Form owner)
        {
            // The owner must be a MainForm or the cast throws. An existing viewer is reused and
            // brought to the front.
            if (viewer == null) viewer = new AlertViewer(((MainForm)owner).trapListener);
            viewer.Show(owner);
            viewer.Activate();
        }

        private AlertViewer(AmtTrapListener listener)
        {
            InitializeComponent();
            this.listener = listener;
            // Replayed alerts have no end point. Each insert goes to the top, so if alerts A then
            // B are replayed, B ends up first.
            foreach (AmtAlert alert in listener.Alerts) AddAlert(null, alert);
            listener.OnAlert += AlertSink;
        }

        private void AlertSink(IPEndPoint endPoint, AmtAlert alert)
        {
            // BeginInvoke queues AddAlert on the thread that owns the form's handle rather than
            // touching the list view from the caller's thread.
            BeginInvoke(new AmtTrapListener.AmtNetworkEventHandler(AddAlert), endPoint, alert);
        }

        private void AddAlert(IPEndPoint endPoint, AmtAlert alert)
        {
            AmtEventRecord record = alert.Event;
            // The Event column joins the record's source and severity, for example "source,
            // severity".
            alertListView.Items.Insert(0, new ListViewItem(new string[] { record.Time.ToString("G"), alert.TrapSource.ToString(), alert.SequenceNumber.ToString(), record.Source + ", " + record.Severity, record.Description }));
        }

        private void AlertViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this, the listener would keep calling AlertSink, and so BeginInvoke, on the
            // closed form.
            listener.OnAlert -= AlertSink;
            viewer = null;
        }

        private void InitializeComponent()
        {
            this.alertListView = new System.Windows.Forms.ListView();
            this.timeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.sourceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.sequenceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.severityColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // alertListView
            // 
            this.alertListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeColumnHeader,
            this.sourceColumnHeader,
            this.sequenceColumnHeader,
            this.severityColumnHeader,
            this.descriptionColumnHeader});
            this.alertListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alertListView.FullRowSelect = true;
            this.alertListView.GridLines = true;
            this.alertListView.Name = "alertListView";
            this.alertListView.TabIndex = 0;
            this.alertListView.UseCompatibleStateImageBehavior = false;
            this.alertListView.View = System.Windows.Forms.View.Details;
            // 
            // timeColumnHeader
            // 
            this.timeColumnHeader.Text = "Time";
            this.timeColumnHeader.Width = 130;
            // 
            // sourceColumnHeader
            // 
            this.sourceColumnHeader.Text = "System";
            this.sourceColumnHeader.Width = 90;
            // 
            // sequenceColumnHeader
            // 
            this.sequenceColumnHeader.Text = "Number";
            this.sequenceColumnHeader.Width = 55;
            // 
            // severityColumnHeader
            // 
            this.severityColumnHeader.Text = "Event";
            this.severityColumnHeader.Width = 160;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = "Description";
            this.descriptionColumnHeader.Width = 300;
            // 
            // AlertViewer
            // 
            this.ClientSize = new System.Drawing.Size(760, 300);
            this.Controls.Add(this.alertListView);
            this.Name = "AlertViewer";
            this.ShowInTaskbar = false;
            this.Text = "Alert Viewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AlertViewer_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
