/*
 * Keeps provisioning keys, each a PID and passphrase pair, in a table keyed by PID that is loaded
 * from and saved to one binary-serialized registry value. New keys take the next PID from a
 * counter kept in the same registry key and a random passphrase. Each PID and each passphrase
 * group ends in a checksum character from a 36-symbol alphabet. Changes to the table stay in
 * memory until Flush writes the whole set, and Refresh discards them by reloading.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using ManageabilityStack;
using Microsoft.Win32;

namespace ManageabilityDirectorTool
{
	/// <summary>
	/// Provisioning key store
	/// </summary>
	public class AmtProvisioningKeyStore
	{
		private RegistryKey reg;			// Registry entry we are using to store this data
		/// <summary>
		/// Keyed by the formatted PID, so each PID appears at most once.
		/// </summary>
		public Hashtable Keys = new Hashtable();

		public AmtProvisioningKeyStore(RegistryKey reg)
		{
			this.reg = reg;
			Refresh();
		}

		public void Refresh()
		{
			Keys.Clear();
			AmtProvisioningKey[] storedKeys = GetKeysFromReg();
			// Hashtable.Add throws if the stored array holds two keys with the same PID.
			if (storedKeys != null) foreach (AmtProvisioningKey key in storedKeys) Keys.Add(key.Pid, key);
		}

		public void Flush()
		{
			ArrayList list = new ArrayList();
			foreach (AmtProvisioningKey key in Keys.Values) list.Add(key);
			// Replaces the whole stored array with the current table, so keys removed in memory
			// disappear from the registry too.
			SetKeysInReg((AmtProvisioningKey[])list.ToArray(typeof(AmtProvisioningKey)));
		}

		public AmtProvisioningKey GetNewKey()
		{
			AmtProvisioningKey key = AmtProvisioningKey.GetNextKey(reg);
			// Add throws if the generated PID is already in the table, unlike AddKey, which
			// replaces.
			Keys.Add(key.Pid, key);
			return key;
		}

		public void AddKey(AmtProvisioningKey key)
		{
			Keys[key.Pid] = key;
		}

		public void RemoveKey(AmtProvisioningKey key)
		{
			Keys.Remove(key.Pid);
		}

		private AmtProvisioningKey[] GetKeysFromReg()
		{
			// Any exception during the read or the cast yields an empty array, so a missing or
			// unreadable value loads as no keys.
			try { return (AmtProvisioningKey[])Utils.UnserializeBinary((byte[])reg.GetValue("ProvisioningKeys", null)); }
			catch (Exception) { return new AmtProvisioningKey[0]; }
		}

		private void SetKeysInReg(AmtProvisioningKey[] keys)
		{
			reg.SetValue("ProvisioningKeys", Utils.SerializeBinary(keys));
		}
	}

	/// <summary>
	/// Provisioning key
	/// </summary>
	[Serializable]
	public class AmtProvisioningKey
	{
		public enum AmtProvisioningKeyState { Creation = 0, Pending = 1, Used = 2 };

		private static string alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		private static RandomNumberGenerator randomGenerator = new RNGCryptoServiceProvider();

		public string Pid;								// PID in the form #### - #### with checksum
		public string Pps;								// Provisioniong Passphrase in the form ### - ### - ... with checksum
		public AmtProvisioningKeyState State;
		public DateTime GenTime;						// UTC time of key creation
		public int HelloRequests;						// number of hello messages received
		public int CompletedRequests;					// number of provisioning completed for this key

		// Additional profile data
		public string AdminPassword;
		public string ConfigurationProfile;
		public string SecurityTemplate;

		public AmtProvisioningKey(string pid, string pps, AmtProvisioningKeyState state, DateTime genTime)
		{
			Pid = pid;
			Pps = pps;
			State = state;
			GenTime = genTime;
			HelloRequests = 0;
			CompletedRequests = 0;
		}

		private static int NextRandom(int max)
		{
			byte[] b = new byte[4];
			// Rejection sampling: limit is the largest multiple of max, so every remainder is
			// equally likely; for max 36 it is 4294967292.
			uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
			uint v;
			do { randomGenerator.GetBytes(b); v = BitConverter.ToUInt32(b, 0); } while (v >= limit);
			return (int)(v % (uint)max);
		}

		private static char ComputeChecksum(string s)
		{
			int result = 0;
			// The sum of the character codes modulo 36 picks the checksum; for "000" it is 144 %
			// 36 = 0, giving '0'.
			for (int i = 0; i < s.Length; i++) result += s[i];
			result = result % alphabet.Length;
			return alphabet[result];
		}

		private static string GenerateRandomPid()
		{
			string pid = "";
			for (int i = 0; i < 7; i++) pid += alphabet[NextRandom(alphabet.Length)];
			pid += ComputeChecksum(pid);
			return pid.Substring(0, 4) + '-' + pid.Substring(4, 4);
		}

		private static string GenerateUserPid(string userPid)
		{
			if (userPid.Length != 7) return null;
			userPid += ComputeChecksum(userPid);
			return userPid.Substring(0, 4) + '-' + userPid.Substring(4, 4);
		}

		private static string GenerateNextPid(string pid)
		{
			// The eighth character is the old checksum and is dropped before the increment.
			pid = pid.Replace("-", "").Trim();
			if (pid.Length != 8) return null;
			pid = pid.Substring(0, 7);
			char[] npid = pid.ToCharArray();
			bool increment = true;
			// Adds one to the seven characters as a base-36 number: '9' steps to 'A', and 'Z'
			// wraps to '0' and carries left. For example, "0000000" becomes "0000001", and its
			// checksum 337 % 36 = 13 gives "0000-001D".
			for (int i = 6; i >= 0; i--)
			{
				if (increment == true)
				{
					increment = false;
					npid[i]++;
					if (npid[i] == ':') npid[i] = 'A';
					if (npid[i] > 'Z') { increment = true; npid[i] = '0'; }
				}
			}
			pid = new string(npid);
			pid += ComputeChecksum(pid);
			return pid.Substring(0, 4) + '-' + pid.Substring(4, 4);
		}

		private static string GetNextPid(RegistryKey reg)
		{
			// The registry holds the last PID issued, and the incremented value is written back
			// before it is returned.
			string pid = (string)reg.GetValue("NextKeyPid", "0000-0000");
			if (pid == null) pid = "0000-0000";

			pid = GenerateNextPid(pid);
			// A stored value that is not 8 characters without dashes restarts the sequence, which
			// gives "0000-001D".
			if (pid == null) pid = GenerateNextPid("0000-0000");

			reg.SetValue("NextKeyPid", pid);
			return pid;
		}

		private static string GenerateRandomPps()
		{
			string pps = "";
			string group;
			for (int i = 0; i < 8; i++)
			{
				group = "";
				for (int j = 0; j < 3; j++) group += alphabet[NextRandom(alphabet.Length)];
				group += ComputeChecksum(group);
				pps += group;
				if (i < 7) pps += '-';
			}
			return pps;
		}

		private static string GenerateUserPps(string userPps)
		{
			if (userPps.Length != 24) return null;

			string pps = "";
			string group;
			for (int i = 0; i < 8; i++)
			{
				group = userPps.Substring(i * 3, 3);
				group += ComputeChecksum(group);
				pps += group;
				if (i < 7) pps += '-';
			}
			return pps;
		}

		public static AmtProvisioningKey GetNextKey(RegistryKey reg)
		{
			return new AmtProvisioningKey(GetNextPid(reg), GenerateRandomPps(), AmtProvisioningKeyState.Pending, DateTime.Now);
		}

		public static AmtProvisioningKey GetNullKey()
		{
			// All-zero input gives PID "0000-000C", from 336 % 36 = 12, and a passphrase of eight
			// "0000" groups.
			return new AmtProvisioningKey(GenerateUserPid("0000000"), GenerateUserPps("000000000000000000000000"), AmtProvisioningKeyState.Pending, DateTime.Now);
		}

		public static string GetFullPps() { return GenerateRandomPps(); }
		/// <summary>
		/// The first 30 characters are six zero groups with their dashes, and characters 30 to 38
		/// are the last two random groups.
		/// </summary>
		public static string GetWeakPps() { string r = GenerateRandomPps(); string n = GenerateUserPps("000000000000000000000000"); return n.Substring(0, 30) + r.Substring(30, 9); }
		public static string GetNullPps() { return GenerateUserPps("000000000000000000000000"); }
	}
}
