/*
 * Runs the hello server that listens for provisioning hellos and turns each hello into a computer
 * that is set up and added. HelloServerState stops any running server before starting a new one on
 * the port in the box. HelloServerSinkEx drains HelloRequestPendingList on its own thread and
 * hands each hello to ProcessHello. ProcessHello does the slow network calls on that thread and
 * reaches the UI only through Invoke. AddProvisioningServerLog can be called from either thread
 * and always ends up on the form's thread.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityDirectorTool
{
    public partial class MainForm : Form
    {
        #region Hello server and its log

        /// <summary>
        /// Starts the hello server on the port of the box, or stops it.
        /// </summary>
        private void HelloServerState(bool enable)
        {
            // Stopping first means that a call with true restarts the server on the current port
            // value.
            if (helloServer != null)
            {
                helloServer.Stop();
                helloServer = null;
            }
            if (!enable) return;
            helloServer = new AmtHelloServer((ushort)provServerPortNumericUpDown.Value);
            helloServer.StateChangeEvent += new AmtHelloServer.StateChangeHandler(HelloServerStateChangeSink);
            helloServer.HelloEvent += new AmtHelloServer.HelloHandler(HelloServerSink);
            helloServer.Start();
            // A failed listen is only logged; helloServer stays set, so the next button click sees
            // IsListening as false, stops it and tries again.
            if (!helloServer.IsListening) AddProvisioningServerLog(string.Format("The hello server cannot listen on port {0}", helloServer.ListenPort));
        }

        private void provServerButton_Click(object sender, EventArgs e)
        {
            // Starts the server when none exists or it is not listening, and otherwise stops it.
            HelloServerState(helloServer == null || !helloServer.IsListening);
            mainTreeView_AfterSelect(this, null);
        }

        private void clearServerLogButton_Click(object sender, EventArgs e)
        {
            provisioningServerListView.Items.Clear();
            helloMsgToolStripStatusLabel.Text = "";
            clearServerLogButton.Enabled = false;
        }

        private void provisioningServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one viewer exists at a time; a new one is made only after the old one has been
            // closed and disposed.
            if (provisioningServerForm == null || provisioningServerForm.IsDisposed)
            {
                provisioningServerForm = new HelloViewerForm(this);
                provisioningServerForm.Show(this);
            }
            provisioningServerForm.Activate();
        }

        /// <summary>
        /// Works through the queued hellos, on its own thread, until none is left.
        /// </summary>
        private void HelloServerSinkEx()
        {
            while (!disposing)
            {
                AmtHelloServer.AmtHello hello;
                lock (HelloRequestPendingList)
                {
                    if (HelloRequestPendingList.Count == 0)
                    {
                        // HelloRequestHandler is cleared under the same lock that finds the list
                        // empty, so the reset happens in the same step as that check.
                        HelloRequestHandler = null;
                        return;
                    }
                    hello = (AmtHelloServer.AmtHello)HelloRequestPendingList[0];
                    HelloRequestPendingList.RemoveAt(0);
                }
                // Processing runs outside the lock, so new hellos can be queued while a slow
                // set-up is under way.
                ProcessHello(hello);
            }
        }

        /// <summary>
        /// Keeps the hello, matches its PID to a One-Touch key, sets the computer up with the key, adds it to the
        /// network and applies the key's security template, logging each step.
        /// </summary>
        private void ProcessHello(AmtHelloServer.AmtHello hello)
        {
            string address = hello.RemoteEndPoint.Address.ToString();
            Invoke(new MethodInvoker(delegate
            {
                HelloMsgList.Add(hello);
                if (provisioningServerForm != null && !provisioningServerForm.IsDisposed) provisioningServerForm.ShowHellos();
            }));
            AddProvisioningServerLog(string.Format("Hello from {0}, PID {1}", address, hello.Pid));
            // A hello with no PID skips the lookup and is logged as having no key.
            AmtProvisioningKey key = hello.Pid == null ? null : (AmtProvisioningKey)provisioningKeyStore.Keys[hello.Pid];
            if (key == null)
            {
                AddProvisioningServerLog(string.Format("No One-Touch key has the PID of {0}", address));
                return;
            }
            // HelloRequests counts every matched hello, while CompletedRequests counts only those
            // whose set-up returns Ok.
            key.HelloRequests++;
            AmtSystem system = new AmtSystem(address, 16992, "admin", key.AdminPassword, true, true);
            AmtCallStatus status = system.SecurityAdmin.SetupWithKey(key.Pid, key.Pps);
            if (status == AmtCallStatus.Ok)
            {
                key.State = AmtProvisioningKey.AmtProvisioningKeyState.Used;
                key.CompletedRequests++;
            }
            // The store is flushed on both outcomes, so the counts survive a failed set-up too.
            provisioningKeyStore.Flush();
            if (status != AmtCallStatus.Ok)
            {
                AddProvisioningServerLog(string.Format("Setting up {0} with the key {1} ({2}) failed: {3}", address, key.ConfigurationProfile, key.Pid, status));
                return;
            }
            AddProvisioningServerLog(string.Format("Set up {0} with the key {1} ({2})", address, key.ConfigurationProfile, key.Pid));
            // The template is looked up on the UI thread through Invoke.
            SecurityTemplate template = (SecurityTemplate)Invoke(new Func<string, SecurityTemplate>(GetSecurityTemplate), key.SecurityTemplate);
            if (template != null) QueueTemplate(system, template);
            else if (key.SecurityTemplate != null) AddProvisioningServerLog(string.Format("The security template {0} of the key is missing", key.SecurityTemplate));
            SafeAddComputer(system);
            Invoke(new MethodInvoker(SaveSettings));
            AddProvisioningServerLog(string.Format("Added {0} to the network", address));
            // The template is queued before the computer is added and saved, and it is launched
            // only afterwards.
            if (template != null) launchSetTemplate(system);
        }

        /// <summary>
        /// Adds a line to the server log and shows it in the status bar; callable from any thread.
        /// </summary>
        public void AddProvisioningServerLog(string text)
        {
            // Off the UI thread the call re-enters itself through Invoke, so the lines below
            // always run on the form's thread.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(AddProvisioningServerLog), text);
                return;
            }
            provisioningServerListView.Items.Add(new ListViewItem(new string[] { DateTime.Now.ToString(), text }));
            helloMsgToolStripStatusLabel.Text = text;
            clearServerLogButton.Enabled = true;
        }

        #endregion
    }
}
