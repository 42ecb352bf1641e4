// Stand-in for the stack library's serial-over-LAN session of a managed system: the console end of the connected
// device's link (AmtDevice.Sol.cs), a TCP connection to its redirection port opened with the system's account.
using System.IO;
using System.Net.Sockets;

namespace ManageabilityStack
{
    public partial class AmtSystem
    {
        /// <summary>
        /// Opens the console end of the connected device's serial-over-LAN link, on which the caller runs a
        /// SerialHighDriver. Throws SocketException when the device's link is not there and IOException when the
        /// device refuses the account.
        /// </summary>
        public Stream OpenSerialConsole()
        {
            AmtDevice d = ConnectedDevice;
            TcpClient client = new TcpClient(d.Address, d.RedirectionPort);
            NetworkStream s = client.GetStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(username);
            w.Write(password);
            w.Flush();
            if (s.ReadByte() == 1) return s;
            client.Close();
            throw new IOException("The device refused the serial-over-LAN session.");
        }
    }
}
