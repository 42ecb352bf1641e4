using System;
using System.Security.Cryptography;
using System.Text;

namespace ManageabilityOutpostTool
{
    /// <summary>
    /// Encrypts and decrypts data with the data protection API, for the current user or for the
    /// local machine, and converts strings to and from bytes.
    /// </summary>
    public class CryptProtectClass
    {
        public enum cpStore
        {
            CurrentUser,
            LocalMachine
        }

        private DataProtectionScope scope;

        /// <summary>
        /// Creates a protector for the given store.
        /// </summary>
        public CryptProtectClass(cpStore store)
        {
            scope = (cpStore.LocalMachine == store) ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser;
        }

        /// <summary>
        /// Encrypts data; entropy may be null.
        /// </summary>
        public byte[] Encrypt(byte[] data, byte[] entropy)
        {
            return ProtectedData.Protect(data, entropy, scope);
        }

        /// <summary>
        /// Decrypts data made by Encrypt with the same store and entropy.
        /// </summary>
        public byte[] Decrypt(byte[] data, byte[] entropy)
        {
            return ProtectedData.Unprotect(data, entropy, scope);
        }

        /// <summary>
        /// Returns the string's bytes (UTF-16).
        /// </summary>
        public byte[] StrToByteArray(string str)
        {
            return Encoding.Unicode.GetBytes(str);
        }

        /// <summary>
        /// Returns the string whose bytes (UTF-16) StrToByteArray gave.
        /// </summary>
        public string ByteArrayToStr(byte[] data)
        {
            return Encoding.Unicode.GetString(data);
        }
    }
}
