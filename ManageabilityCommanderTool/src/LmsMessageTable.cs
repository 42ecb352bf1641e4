/*
 * Holds one static dictionary from string keys to integer values, shared across the assembly
 * without an instance.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;
using ManageabilityCommanderTool.Panels;

namespace ManageabilityCommanderTool
{
    internal class LmsMessageTable
    {
        internal static Dictionary<string, int> lmsConnectMessages;
    }
}
