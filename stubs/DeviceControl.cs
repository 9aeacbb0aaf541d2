// Stand-in for the HMI editor's driver SDK, which can't be had here: the base of the device
// address panels, a type list and an address box.
using System;
using System.Collections;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// An address panel: the device type (ComboDeviceType) and the number after it (EditAddress).
	/// </summary>
	public class DeviceControl : DriverControl
	{
		// Device code (boxed int) to the type shown in the list, filled by the driver.
		protected Hashtable m_Tbl;

		// Characters that the address box takes besides digits.
		private string m_Separator = "";

		public DeviceControl()
		{
			ComboBox oCombo = new ComboBox();
			oCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			AddControl(this, oCombo, "ComboDeviceType", null, 8, 8);
			AddControl(this, new TextBox(), "EditAddress", null, 116, 8).KeyPress += EditAddress_KeyPress;
		}

		public void SetSeparator(string strSeparator)
		{
			m_Separator = strSeparator;
		}

		private void EditAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && m_Separator.IndexOf(e.KeyChar) < 0;
		}

		/// <summary>
		/// Loads "dev,address" as the longest type of m_Tbl that it begins with ("..." for none) and
		/// the rest, or stores the type and the box back when the API can read them.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			ComboBox oCombo = (ComboBox)ControlGet("ComboDeviceType");
			TextBox oEdit = (TextBox)ControlGet("EditAddress");
			string strAddress;
			if (bSave == true)
			{
				strAddress = (oCombo.Text == "..." ? "" : oCombo.Text) + oEdit.Text;
				byte[] Bytes = null;
				if (m_api.StringToDeviceItem(Convert.ToUInt16(m_api["dev,model"]), strAddress, ref Bytes, Group == "guibitdevice") != 0)
				{
					return uint.MaxValue;
				}
				m_api["dev,address"] = strAddress;
				return 0;
			}

			strAddress = Convert.ToString(m_api["dev,address"]);
			string strMatch = DriverAPI.LongestPrefix(strAddress, m_Tbl.Values);
			oCombo.Text = strMatch == "" ? "..." : strMatch;
			oEdit.Text = strAddress.Substring(strMatch.Length);
			return 0;
		}
	}
}
