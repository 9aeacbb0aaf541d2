// Stand-in for the HMI editor's driver SDK, which can't be had here: the driver API object that
// the editor hands each panel as m_api. It keeps the settings by key and parses and prints the
// PLC's device addresses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using BradeVel.Utility;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// The settings of one driver, by key ("dev,address", "[sio],speed" ...), and its address calls.
	/// </summary>
	public class DriverAPI
	{
		// The devices of word items and of bit (word-only) items by prefix; "" is a bare number.
		private static readonly Dictionary<string, ushort> m_WordDevices = new Dictionary<string, ushort> {
			{ "DM", 0x0000 }, { "TM", 0x0001 }, { "TC", 0x0060 }, { "CC", 0x0061 }, { "TS", 0x0062 },
			{ "CS", 0x0063 }, { "CTH", 0x0065 }, { "CTC", 0x0066 }, { "AT", 0x0067 }, { "", 0x0080 } };
		private static readonly Dictionary<string, ushort> m_BitDevices = new Dictionary<string, ushort> {
			{ "T", 0x00E0 }, { "C", 0x00E1 }, { "CTC", 0x00E2 }, { "DM", 0x0000 }, { "TM", 0x0001 }, { "", 0x0080 } };

		private SortedDictionary<string, object> m_Values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		/// <summary>
		/// The value of a key, null when it is not set.
		/// </summary>
		public object this[string strKey]
		{
			get
			{
				object oValue;
				m_Values.TryGetValue(strKey, out oValue);
				return oValue;
			}
			set { m_Values[strKey] = value; }
		}

		/// <summary>
		/// The keys that are set, in order.
		/// </summary>
		public ICollection<string> Keys
		{
			get { return m_Values.Keys; }
		}

		/// <summary>
		/// Parses an address into an item: Bytes[0] is 1 when a bit number follows, Bytes[1] that bit,
		/// Bytes[2..3] the device code low byte first, Bytes[4..7] the number.
		/// </summary>
		/// <returns>0, or uint.MaxValue when the address can't be read</returns>
		public uint StringToDeviceItem(ushort usModel, string strAddress, ref byte[] Bytes, bool bWordOnly)
		{
			Dictionary<string, ushort> oDevices = bWordOnly ? m_BitDevices : m_WordDevices;
			string strPrefix = LongestPrefix(strAddress, oDevices.Keys);
			ushort usCode = oDevices[strPrefix];
			string strNumber = strAddress.Substring(strPrefix.Length);
			string strBit = null;
			// Only DM and TM take a bit number, and only as bit items, as in DM100.05.
			int iDot = strNumber.IndexOf('.');
			if (iDot >= 0 && bWordOnly && usCode <= 0x0001)
			{
				strBit = strNumber.Substring(iDot + 1);
				strNumber = strNumber.Substring(0, iDot);
			}
			uint uiNumber;
			byte byBit = 0;
			if (!uint.TryParse(strNumber, NumberStyles.None, CultureInfo.InvariantCulture, out uiNumber)
				|| (strBit != null && !byte.TryParse(strBit, NumberStyles.None, CultureInfo.InvariantCulture, out byBit)))
			{
				return uint.MaxValue;
			}
			Bytes = new byte[8];
			Bytes[0] = (byte)(strBit != null ? 1 : 0);
			Bytes[1] = byBit;
			Bytes[2] = (byte)usCode;
			Bytes[3] = (byte)(usCode >> 8);
			BitConverter.GetBytes(uiNumber).CopyTo(Bytes, 4);
			return 0;
		}

		/// <summary>
		/// The longest of Prefixes that strAddress begins with, "" for none.
		/// </summary>
		internal static string LongestPrefix(string strAddress, IEnumerable Prefixes)
		{
			string strMatch = "";
			foreach (string strPrefix in Prefixes)
			{
				if (strPrefix.Length > strMatch.Length && strAddress.StartsWith(strPrefix, StringComparison.Ordinal))
				{
					strMatch = strPrefix;
				}
			}
			return strMatch;
		}

		/// <summary>
		/// Prints an item in the form that StringToDeviceItem reads.
		/// </summary>
		/// <returns>0, or uint.MaxValue for a code that the table doesn't hold</returns>
		public uint DeviceItemToString(ushort usModel, byte[] Bytes, ref string strAddress, bool bWordOnly)
		{
			ushort usCode = (ushort)(Bytes[2] | (Bytes[3] << 8));
			foreach (KeyValuePair<string, ushort> oDevice in bWordOnly ? m_BitDevices : m_WordDevices)
			{
				if (oDevice.Value == usCode)
				{
					strAddress = oDevice.Key + BitConverter.ToUInt32(Bytes, 4).ToString(CultureInfo.InvariantCulture);
					if (Bytes[0] != 0)
					{
						strAddress += "." + Bytes[1].ToString("D2", CultureInfo.InvariantCulture);
					}
					return 0;
				}
			}
			return uint.MaxValue;
		}

		/// <summary>
		/// True for a DM item, the only system device.
		/// </summary>
		public bool IsSystemDeviceItem(byte[] Bytes)
		{
			return Bytes[2] == 0x00 && Bytes[3] == 0x00;
		}

		/// <summary>
		/// The default item of a kind of DriverCommon.ReservedDevice: DM0, or the bare number 0 for bits.
		/// </summary>
		public uint GetDefaultAddress(ushort usModel, byte Index, ref byte[] Bytes)
		{
			string strAddress = Index == (byte)DriverCommon.ReservedDevice.BIT ? "0" : "DM0";
			return StringToDeviceItem(usModel, strAddress, ref Bytes, false);
		}
	}
}
