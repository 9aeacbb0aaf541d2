// Stand-in for the HMI editor's driver SDK, which can't be had here: the base of a driver's
// property object, which the editor asks for panels, summaries and names.
using System.Collections.Generic;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// The base that a driver's DriverProperty overrides.
	/// </summary>
	public class DriverProperty
	{
		private Dictionary<uint, DriverAPI> m_APIs = new Dictionary<uint, DriverAPI>();

		/// <summary>
		/// The API object of a driver ID, the same one each time.
		/// </summary>
		public DriverAPI DriverAPIs(uint DriverID)
		{
			DriverAPI oApi;
			if (m_APIs.TryGetValue(DriverID, out oApi) == false)
			{
				oApi = new DriverAPI();
				m_APIs[DriverID] = oApi;
			}
			return oApi;
		}

		/// <summary>
		/// The SDK's own panels: the node panel for "guimachinesio", else null.
		/// </summary>
		public virtual IDriverControl NewGUI(uint DriverID, string Group)
		{
			return Group == "guimachinesio" ? new MachineSIOControl() : null;
		}

		/// <summary>
		/// 0 when the driver gives a panel for the group Key, else uint.MaxValue.
		/// </summary>
		public virtual uint InQuiry(uint DriverID, string Key)
		{
			return this.NewGUI(DriverID, Key) != null ? 0 : uint.MaxValue;
		}

		public virtual object GetPropertySummary(uint DriverID, string strKey)
		{
			return null;
		}

		public virtual object GetPropertyName(uint DriverID)
		{
			return null;
		}

		public virtual object GetPropertyMakerName(uint DriverID)
		{
			return null;
		}
	}
}
