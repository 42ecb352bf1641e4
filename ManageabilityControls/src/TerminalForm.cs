using System;
using System.Collections;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// The serial-over-LAN console window of one system: a terminal screen fed by the system's serial driver.
    /// </summary>
    public class TerminalForm : Form
    {
        /// <summary>
        /// The open terminal form of each system.
        /// </summary>
        private static Hashtable forms = new Hashtable();

        private AmtSystem computer;
        private SerialHighDriver serial;
        private TerminalControl terminalControl;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.terminalControl = new ManageabilityControls.TerminalControl();
            this.SuspendLayout();
            // 
            // terminalControl
            // 
            this.terminalControl.Location = new System.Drawing.Point(0, 0);
            this.terminalControl.Name = "terminalControl";
            this.terminalControl.TabIndex = 0;
            // 
            // TerminalForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.terminalControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TerminalForm";
            this.Text = "Terminal";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TerminalForm_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Opens the console of a system on its serial driver; it becomes the system's terminal form.
        /// </summary>
        public TerminalForm(AmtSystem computer, SerialHighDriver serial)
        {
            InitializeComponent();
            terminalControl.SetSize(3);
            ClientSize = terminalControl.Size;
            this.computer = computer;
            this.serial = serial;
            serial.ProcessCharEvent += SerialCharHandler;
            serial.ProcessEscapeCodeEvent += SerialEscapeCodeHandler;
            lock (forms) forms[computer] = this;
        }

        /// <summary>
        /// Closes and disposes the system's terminal form, if one is open.
        /// </summary>
        public static void DisposeRemotingForm(AmtSystem computer)
        {
            TerminalForm f;
            lock (forms) f = (TerminalForm)forms[computer];
            if (f == null) return;
            if (f.InvokeRequired) f.Invoke(new MethodInvoker(f.Close)); else f.Close();
            f.Dispose();
        }

        /// <summary>
        /// Raised on the driver's thread; the screen is changed on the UI thread.
        /// </summary>
        private void SerialCharHandler(SerialHighDriver sender, char c)
        {
            OnUIThread(delegate { terminalControl.WriteChar(c); terminalControl.InvalidateTerminal(); });
        }

        private void SerialEscapeCodeHandler(SerialHighDriver sender, SerialHighDriver.EscCode code, int[] args)
        {
            OnUIThread(delegate { terminalControl.ProcessEscapeCode(code, args); terminalControl.InvalidateTerminal(); });
        }

        private void OnUIThread(MethodInvoker work)
        {
            if (InvokeRequired) BeginInvoke(work); else work();
        }

        private void TerminalForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            serial.ProcessCharEvent -= SerialCharHandler;
            serial.ProcessEscapeCodeEvent -= SerialEscapeCodeHandler;
            lock (forms) if (forms[computer] == this) forms.Remove(computer);
        }
    }
}
