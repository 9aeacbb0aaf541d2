// Stand-in for the HMI editor's driver SDK, which can't be had here: the base of every settings
// panel, which exchanges the values of its controls with the driver API object m_api.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// A settings panel as the editor uses it.
	/// </summary>
	public interface IDriverControl
	{
		void ControlInitialize(string strGroup, ushort usModel, string strAddress);
		uint DoDataExchange(bool bSave);
	}

	/// <summary>
	/// The panel base that every driver panel derives from.
	/// </summary>
	public class DriverControl : UserControl, IDriverControl
	{
		protected DriverAPI m_api;

		// What the loads show while GetSummary runs, null at other times.
		private List<string> m_Shown;

		public DriverAPI DriverAPIs
		{
			set { m_api = value; }
		}

		public string Group { get; set; }

		public virtual void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
		}

		/// <param name="bSave">true to store the controls in m_api, false to load them from it</param>
		/// <returns>0, or uint.MaxValue on failure</returns>
		public virtual uint DoDataExchange(bool bSave)
		{
			return 0;
		}

		/// <summary>
		/// The control of that name anywhere in the panel, null when none.
		/// </summary>
		public Control ControlGet(string strName)
		{
			Control[] oFound = this.Controls.Find(strName, true);
			return oFound.Length > 0 ? oFound[0] : null;
		}

		public void ControlEnable(string strName, bool bEnable)
		{
			ControlGet(strName).Enabled = bEnable;
		}

		public void ControlShow(string strName, bool bShow)
		{
			ControlGet(strName).Visible = bShow;
		}

		/// <summary>
		/// The combo's position is the position of the key's value in Values.
		/// </summary>
		public void DDX_Combo(bool bSave, string strName, string strKey, string[] Values)
		{
			ComboBox oCombo = (ComboBox)ControlGet(strName);
			if (bSave == true)
			{
				if (oCombo.SelectedIndex >= 0)
				{
					m_api[strKey] = Values[oCombo.SelectedIndex];
				}
				return;
			}
			oCombo.SelectedIndex = Array.IndexOf(Values, m_api[strKey]);
			Shown(oCombo.Text);
		}

		/// <summary>
		/// The radio is checked when the key holds strValue.
		/// </summary>
		public void DDX_Radio(bool bSave, string strName, string strKey, string strValue)
		{
			RadioButton oRadio = (RadioButton)ControlGet(strName);
			if (bSave == true)
			{
				if (oRadio.Checked == true)
				{
					m_api[strKey] = strValue;
				}
				return;
			}
			if (strValue.Equals(m_api[strKey]))
			{
				oRadio.Checked = true;
			}
			if (oRadio.Checked == true)
			{
				Shown(oRadio.Text);
			}
		}

		public void DDX_Text(bool bSave, string strName, string strKey)
		{
			Control oControl = ControlGet(strName);
			if (bSave == true)
			{
				m_api[strKey] = oControl.Text;
				return;
			}
			oControl.Text = Convert.ToString(m_api[strKey]);
			Shown(oControl.Text);
		}

		/// <summary>
		/// What a load shows, joined by ", ".
		/// </summary>
		public string GetSummary()
		{
			m_Shown = new List<string>();
			DoDataExchange(false);
			string strSummary = string.Join(", ", m_Shown);
			m_Shown = null;
			return strSummary;
		}

		private void Shown(string strText)
		{
			if (m_Shown != null && strText != "")
			{
				m_Shown.Add(strText);
			}
		}

		/// <summary>
		/// Adds a control at (x, y) to oParent, with a caption when strText isn't null.
		/// </summary>
		protected Control AddControl(Control oParent, Control oControl, string strName, string strText, int x, int y)
		{
			oControl.Name = strName;
			if (strText != null)
			{
				oControl.Text = strText;
			}
			oControl.SetBounds(x, y, 100, 24);
			oParent.Controls.Add(oControl);
			return oControl;
		}
	}
}
