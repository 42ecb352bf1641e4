// Stand-in for the stack library's debug log and its window: the events that the tools log, kept in memory,
// written to the debug log file once it is started, and shown in a window on request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ManageabilityStack
{
    /// <summary>
    /// The debug log window. Its static members log events and write the log and exception files.
    /// </summary>
    public class AmtDebugForm : Form
    {
        public enum EventType { Error, Warning, Info, Security }

        private static List<string[]> events = new List<string[]>();
        private static StreamWriter logFile = null;
        private static AmtDebugForm form = null;

        private System.Windows.Forms.ListView eventListView;
        private System.Windows.Forms.ColumnHeader timeColumn;
        private System.Windows.Forms.ColumnHeader typeColumn;
        private System.Windows.Forms.ColumnHeader sourceColumn;
        private System.Windows.Forms.ColumnHeader eventColumn;
        private System.Windows.Forms.TextBox detailTextBox;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.eventListView = new System.Windows.Forms.ListView();
            this.timeColumn = new System.Windows.Forms.ColumnHeader();
            this.typeColumn = new System.Windows.Forms.ColumnHeader();
            this.sourceColumn = new System.Windows.Forms.ColumnHeader();
            this.eventColumn = new System.Windows.Forms.ColumnHeader();
            this.detailTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // eventListView
            // 
            this.eventListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.timeColumn,
            this.typeColumn,
            this.sourceColumn,
            this.eventColumn});
            this.eventListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventListView.FullRowSelect = true;
            this.eventListView.MultiSelect = false;
            this.eventListView.Name = "eventListView";
            this.eventListView.TabIndex = 0;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.Details;
            this.eventListView.SelectedIndexChanged += new System.EventHandler(this.eventListView_SelectedIndexChanged);
            // 
            // timeColumn
            // 
            this.timeColumn.Text = "Time";
            this.timeColumn.Width = 80;
            // 
            // typeColumn
            // 
            this.typeColumn.Text = "Type";
            this.typeColumn.Width = 60;
            // 
            // sourceColumn
            // 
            this.sourceColumn.Text = "Source";
            this.sourceColumn.Width = 120;
            // 
            // eventColumn
            // 
            this.eventColumn.Text = "Event";
            this.eventColumn.Width = 300;
            // 
            // detailTextBox
            // 
            this.detailTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.detailTextBox.Multiline = true;
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.ReadOnly = true;
            this.detailTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.detailTextBox.Size = new System.Drawing.Size(584, 100);
            this.detailTextBox.TabIndex = 1;
            // 
            // AmtDebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.eventListView);
            this.Controls.Add(this.detailTextBox);
            this.Name = "AmtDebugForm";
            this.Text = "Debug Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public AmtDebugForm()
        {
            InitializeComponent();
            lock (events) foreach (string[] e in events) AddItem(e);
        }

        /// <summary>
        /// Shows the debug window with the events logged so far; later events are added as they come.
        /// </summary>
        public static void ShowForm()
        {
            if (form == null || form.IsDisposed)
            {
                AmtDebugForm f = new AmtDebugForm();
                lock (events) form = f;
            }
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// Writes every later event to the file too.
        /// </summary>
        public static void StartDebugLog(string file)
        {
            lock (events)
            {
                if (logFile == null) logFile = new StreamWriter(file, true);
                logFile.AutoFlush = true;
            }
        }

        /// <summary>
        /// Appends an exception report, with the tool's version, to the file.
        /// </summary>
        public static void GenerateExceptionFile(string file, string text, string version)
        {
            File.AppendAllText(file, string.Format("{0} - Version {1}\r\n{2}\r\n\r\n", DateTime.Now, version, text));
        }

        public static void LogEvent(object sender, EventType type, string title)
        {
            LogEvent(sender, type, title, null);
        }

        /// <summary>
        /// Logs an event from sender: a one-line title and an optional detail text.
        /// </summary>
        public static void LogEvent(object sender, EventType type, string title, string detail)
        {
            DateTime now = DateTime.Now;
            string source = (sender == null) ? "" : sender.GetType().Name;
            string[] item = new string[] { now.ToLongTimeString(), type.ToString(), source, title, detail };
            AmtDebugForm f;
            lock (events)
            {
                events.Add(item);
                if (logFile != null) logFile.WriteLine("{0} {1} {2}: {3}{4}", now.ToString("yyyy-MM-dd HH:mm:ss.fff"), type, source, title, detail == null ? "" : "\r\n" + detail);
                f = form;
            }
            if (f != null && !f.IsDisposed && f.IsHandleCreated)
            {
                f.BeginInvoke(new MethodInvoker(delegate { f.AddItem(item); }));
            }
        }

        /// <summary>
        /// Adds an event (time, type, source, title, detail) to the list.
        /// </summary>
        private void AddItem(string[] e)
        {
            ListViewItem item = new ListViewItem(new string[] { e[0], e[1], e[2], e[3] });
            item.Tag = e[4];
            eventListView.Items.Add(item);
        }

        private void eventListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            detailTextBox.Text = (eventListView.SelectedItems.Count == 0) ? "" : (string)eventListView.SelectedItems[0].Tag;
        }
    }
}
