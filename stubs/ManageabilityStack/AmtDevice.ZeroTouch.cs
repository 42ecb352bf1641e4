// Stand-in for the device's security profile as the firmware keeps it, its zero-touch setup and its One-Touch setup.
// Read from the device file: the trusted names and root certificates of <Security trustedFqdn="a,b"> and its
// <TrustedRoot name=".." organization=".."/> (made when the file is read) start the device's setup state
// (AmtDevice.Setup.cs); <Pki keyLengths="1024,2048" certChainMaxSize=".." rootCertMaxInstances=".." rootCertMaxSize=".."
// fqdnSuffixMaxEntries=".." fqdnSuffixMaxEntryLength=".." crlStoreSize=".."/>; <Power activeStateAC=".."
// wakeOnNetAccessThresholdAC=".." wakeOnNetAccessSleepTimer=".." activePowerPackage=".."/>; <ZeroTouch enabled="..">
// with its <Hash name=".." hash="hex" default=".." active=".."/>, read on first use.
// A device in setup mode with <Setup helloServer="address" helloPort=".." usbFile=".." helloInterval="seconds"/>
// takes the first free key of that USB setup file (a path relative to the device file) and, once it holds one, sends
// its hello from its own address to the hello server until the server takes it. The hello is 32 bytes: a 16-bit flag
// (network password changed, 0), the version byte (1), a zero byte, 4 zero bytes, the platform's UUID (16 bytes) and
// the PID's 8 characters without the dash.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace ManageabilityStack
{
    public partial class AmtDevice
    {
        private bool zeroTouchRead;
        private bool zeroTouchEnabled;
        private List<AmtSecurityAdmin.CertHashEntry.HashEntry> hashes;
        private Timer helloTimer;

        /// <summary>
        /// The One-Touch key (PID and PPS) that the device took from its USB setup file; null until then.
        /// </summary>
        public string SetupPid, SetupPps;

        /// <summary>
        /// Where the device in setup mode sends its hello, and the USB setup file it takes its key from.
        /// </summary>
        public IPEndPoint HelloServer;
        public string UsbSetupFile;

        private void ReadZeroTouch()
        {
            if (zeroTouchRead) return;
            zeroTouchRead = true;
            XmlElement z = Child("ZeroTouch");
            zeroTouchEnabled = Get(z, "enabled", "false") == "true";
            hashes = new List<AmtSecurityAdmin.CertHashEntry.HashEntry>();
            if (z != null)
            {
                foreach (XmlElement h in z.GetElementsByTagName("Hash"))
                {
                    hashes.Add(new AmtSecurityAdmin.CertHashEntry.HashEntry { FriendlyName = h.GetAttribute("name"), Hash = Utils.HexToBytes(h.GetAttribute("hash")),
                        Default = h.GetAttribute("default") == "true", Active = Get(h, "active", "true") == "true" });
                }
            }
        }

        public bool ZeroTouchEnabled { get { lock (this) { ReadZeroTouch(); return zeroTouchEnabled; } } set { lock (this) { ReadZeroTouch(); zeroTouchEnabled = value; } } }

        /// <summary>
        /// The certificate hashes that the device trusts for zero-touch setup; lock the list to change it.
        /// </summary>
        public List<AmtSecurityAdmin.CertHashEntry.HashEntry> Hashes { get { lock (this) { ReadZeroTouch(); return hashes; } } }

        /// <summary>
        /// The certificate capabilities of the device file's &lt;Pki&gt;, or null when the firmware has none.
        /// </summary>
        public PkiCapabilities Pki
        {
            get
            {
                XmlElement p = Child("Pki");
                if (p == null) return null;
                PkiCapabilities c = new PkiCapabilities();
                c.SupportedKeyLengths = Array.ConvertAll(p.GetAttribute("keyLengths").Split(','), uint.Parse);
                c.CertChainMaxSize = uint.Parse(p.GetAttribute("certChainMaxSize"));
                c.RootCertMaxInstances = uint.Parse(p.GetAttribute("rootCertMaxInstances"));
                c.RootCertMaxSize = uint.Parse(p.GetAttribute("rootCertMaxSize"));
                c.FqdnSuffixMaxEntries = uint.Parse(p.GetAttribute("fqdnSuffixMaxEntries"));
                c.FqdnSuffixMaxEntryLength = uint.Parse(p.GetAttribute("fqdnSuffixMaxEntryLength"));
                c.CrlStoreSize = uint.Parse(p.GetAttribute("crlStoreSize"));
                return c;
            }
        }

        /// <summary>
        /// Copies the device file's power settings into the settings: -1 where the file gives none.
        /// </summary>
        public void ReadPower(AmtSecuritySettings s)
        {
            XmlElement p = Child("Power");
            s.ActiveStateAC = int.Parse(Get(p, "activeStateAC", "-1"));
            s.WakeOnNetAccessThresholdAC = int.Parse(Get(p, "wakeOnNetAccessThresholdAC", "-1"));
            s.WakeOnNetAccessSleepTimer = int.Parse(Get(p, "wakeOnNetAccessSleepTimer", "-1"));
            s.ActivePowerPackage = int.Parse(Get(p, "activePowerPackage", "0"));
        }

        /// <summary>
        /// Takes the trusted names and roots of the device file, and starts sending hellos when the device file gives
        /// the device in setup mode a hello server.
        /// </summary>
        private void StartSetup(string folder)
        {
            XmlElement security = Child("Security");
            if (security != null)
            {
                if (security.HasAttribute("trustedFqdn")) TrustedFqdn = security.GetAttribute("trustedFqdn").Split(',');
                foreach (XmlElement r in security.GetElementsByTagName("TrustedRoot"))
                    TrustedRoots.Add(CertificateOperations.CreateSelfSignedCert(r.GetAttribute("name"), r.GetAttribute("organization"), null, 1024, CertificateOperations.SignatureAlgorithm.sha256WithRSAEncryption));
            }
            XmlElement s = Child("Setup");
            if (s == null || ProvisioningState != "In") return;
            HelloServer = new IPEndPoint(IPAddress.Parse(s.GetAttribute("helloServer")), int.Parse(s.GetAttribute("helloPort")));
            UsbSetupFile = Path.Combine(folder, s.GetAttribute("usbFile"));
            int interval = int.Parse(Get(s, "helloInterval", "5")) * 1000;
            helloTimer = new Timer(delegate { SendHello(); }, null, interval, interval);
        }

        private void SendHello()
        {
            byte[] hello = new byte[32];
            lock (this)
            {
                if (ProvisioningState != "In") { helloTimer.Dispose(); return; }
                if (SetupPid == null) TakeUsbKey();
                if (SetupPid == null) return;
                hello[2] = 1;
                List<AmtHardwareComputerSystem> platform = Items<AmtHardwareComputerSystem>("Hardware", "ComputerSystem");
                if (platform.Count > 0) Array.Copy(platform[0].UUID.ToByteArray(), 0, hello, 8, 16);
                Encoding.ASCII.GetBytes(SetupPid.Replace("-", ""), 0, 8, hello, 24);
            }
            try
            {
                using (TcpClient client = new TcpClient(new IPEndPoint(IPAddress.Parse(Address), 0)))
                {
                    client.Connect(HelloServer);
                    client.GetStream().Write(hello, 0, hello.Length);
                }
                helloTimer.Dispose();
            }
            catch (SocketException) { }
        }

        /// <summary>
        /// Takes the first free key of the USB setup file ("PID PPS 0" lines after its title line) and marks it taken.
        /// </summary>
        private void TakeUsbKey()
        {
            if (UsbSetupFile == null || !File.Exists(UsbSetupFile)) return;
            string[] lines = File.ReadAllLines(UsbSetupFile);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] key = lines[i].Split(' ');
                if (key.Length != 3 || key[2] != "0") continue;
                SetupPid = key[0];
                SetupPps = key[1];
                lines[i] = SetupPid + " " + SetupPps + " 1";
                File.WriteAllLines(UsbSetupFile, lines);
                return;
            }
        }

        /// <summary>
        /// Sets the device up through the key it holds: it takes the account as its administrator's and leaves setup
        /// mode, provisioned in Enterprise mode.
        /// </summary>
        public AmtCallStatus Setup(string pid, string pps, string username, string password)
        {
            lock (this)
            {
                if (ProvisioningState != "In") return AmtCallStatus.NotPermitted;
                if (SetupPid == null || pid != SetupPid || pps != SetupPps) return AmtCallStatus.AuthenticationFailed;
                Username = username;
                Password = password;
                ProvisioningState = "Post";
                ProvisioningMode = "Enterprise";
                return AmtCallStatus.Ok;
            }
        }
    }
}
