// The driver's jobs, through its DriverProperty as the editor joins the panels.
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

namespace BradeVel.Drivers.KEYKVCPU.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts with a fresh DriverProperty
	/// and an empty API.
	/// </summary>
	public class DriverTests
	{
		private const uint DriverID = 1;
		private DriverProperty m_Property = new DriverProperty();

		/// <summary>
		/// DriverAPIs gives one object per ID, so values set here are what Open's panel loads and
		/// what a save writes back to.
		/// </summary>
		private DriverAPI Api
		{
			get { return m_Property.DriverAPIs(DriverID); }
		}

		// The editor's steps: the settings into the API, the panel from NewGUI, then a load.
		private DriverControl Open(string strGroup, params string[] Settings)
		{
			// Settings alternate key and value: ("dev,address", "TS5") stores "TS5" under
			// "dev,address".
			for (int i = 0; i < Settings.Length; i += 2)
			{
				Api[Settings[i]] = Settings[i + 1];
			}
			// Only groups with a panel can be opened, since NewGUI gives null for others; the
			// panel gets model 0 and the address just set, or null.
			DriverControl oPanel = (DriverControl)m_Property.NewGUI(DriverID, strGroup);
			oPanel.ControlInitialize(strGroup, 0, (string)Api["dev,address"]);
			Assert.Equal(0u, oPanel.DoDataExchange(false));
			return oPanel;
		}

		private static void AssertShows(DriverControl oPanel, string strType, string strNumber)
		{
			Assert.Equal(strType, oPanel.ControlGet("ComboDeviceType").Text);
			Assert.Equal(strNumber, oPanel.ControlGet("EditAddress").Text);
		}

		[Fact]
		public void NameAndMakerComeFromTheDriversResources()
		{
			Assert.Equal("KV CPU", m_Property.GetPropertyName(DriverID));
			Assert.Equal("KEY", m_Property.GetPropertyMakerName(DriverID));
		}

		[Fact]
		public void EachGroupGivesItsPanelAndAnUnlistedGroupNone()
		{
			Assert.IsType<DeviceControl>(m_Property.NewGUI(DriverID, "guidsystemdevice"));
			Assert.IsType<DeviceControl>(m_Property.NewGUI(DriverID, "guiworddevice"));
			Assert.IsType<DeviceControl>(m_Property.NewGUI(DriverID, "guibitdevice"));
			Assert.IsType<PortSIOControl>(m_Property.NewGUI(DriverID, "guiportsio"));
			Assert.IsType<MachineSIOControl>(m_Property.NewGUI(DriverID, "guimachinesio"));
			Assert.Null(m_Property.NewGUI(DriverID, "guiother"));
			Assert.Equal(0u, m_Property.InQuiry(DriverID, "guiportsio"));
			Assert.Equal(uint.MaxValue, m_Property.InQuiry(DriverID, "guiother"));
		}

		[Fact]
		public void WordAddressLoadsAsTypeAndNumberAndSavesBack()
		{
			// The address splits at its longest listed type into "TS" and "5"; the save joins the
			// list and the box again, "TS" + "12".
			DriverControl oPanel = Open("guiworddevice", "dev,address", "TS5");
			AssertShows(oPanel, "TS", "5");
			oPanel.ControlGet("EditAddress").Text = "12";
			Assert.Equal(0u, oPanel.DoDataExchange(true));
			Assert.Equal("TS12", Api["dev,address"]);
		}

		[Fact]
		public void EmptyNumberIsRefusedOnSaveAndTheAddressStays()
		{
			DriverControl oPanel = Open("guiworddevice", "dev,address", "CC3");
			// An empty box leaves "CC" with no number, which StringToDeviceItem can't read, so the
			// save fails before it writes.
			oPanel.ControlGet("EditAddress").Text = "";
			Assert.Equal(uint.MaxValue, oPanel.DoDataExchange(true));
			Assert.Equal("CC3", Api["dev,address"]);
		}

		[Fact]
		public void SystemPanelKeepsDmAndReplacesOtherAddressesWithTheDefault()
		{
			// DM7 stays; TM5 is not DM, so the load shows the default DM0 and stores it in the
			// API.
			AssertShows(Open("guidsystemdevice", "dev,address", "DM7"), "DM", "7");
			AssertShows(Open("guidsystemdevice", "dev,address", "TM5"), "DM", "0");
			Assert.Equal("DM0", Api["dev,address"]);
		}

		[Fact]
		public void BitPanelShowsBitTypesBitNumbersAndBareNumbers()
		{
			// CTC wins over C as the longer match, and a DM bit number stays in the box. A bare
			// number matches no type, so the list shows "...".
			AssertShows(Open("guibitdevice", "dev,address", "CTC2"), "CTC", "2");
			AssertShows(Open("guibitdevice", "dev,address", "DM100.05"), "DM", "100.05");
			AssertShows(Open("guibitdevice", "dev,address", "7"), "...", "7");
		}

		[Fact]
		public void PortPanelLoadsAndSavesTheSioValues()
		{
			// The speed code "0384" shows as 38400, and siotype 2 checks the two-wire RS-422
			// radio. The frame panels are disabled, the station is hidden and Default moves to the
			// bottom-right corner.
			DriverControl oPanel = Open("guiportsio", "[sio],speed", "0384", "[sio],siotype", "2", "[sio],timeout", "3000");
			Assert.Equal("38400", oPanel.ControlGet("cbSpeed").Text);
			Assert.True(((RadioButton)oPanel.ControlGet("rdRS422_2")).Checked);
			Assert.Equal("3000", oPanel.ControlGet("udTimeout").Text);
			foreach (string strName in new string[] { "panel2", "panel3", "panel4", "panel5" })
			{
				Assert.False(oPanel.ControlGet(strName).Enabled);
			}
			Assert.True(oPanel.ControlGet("udTimeout").Visible);
			Assert.False(oPanel.ControlGet("udStation").Visible);
			Control oDefault = oPanel.ControlGet("bnDefault");
			Assert.Equal(new Point(oPanel.Width - oDefault.Width, oPanel.Height - oDefault.Height), oDefault.Location);

			((ComboBox)oPanel.ControlGet("cbSpeed")).SelectedIndex = 1;
			((RadioButton)oPanel.ControlGet("rdRS422_4")).Checked = true;
			oPanel.ControlGet("udTimeout").Text = "500";
			// Saving turns list position 1 into "0192" and the four-wire radio into siotype "4".
			Assert.Equal(0u, oPanel.DoDataExchange(true));
			Assert.Equal("0192", Api["[sio],speed"]);
			Assert.Equal("4", Api["[sio],siotype"]);
			Assert.Equal("500", Api["[sio],timeout"]);
		}

		[Fact]
		public void SummariesGiveTheValuesSetInTheApi()
		{
			Api["[sio],speed"] = "0096";
			Api["[sio],siotype"] = "1";
			Api["[sio],retry"] = "3";
			Api["[node],station"] = "4";
			// A summary joins what a load of the matching panel shows with ", "; a key with no
			// summary gives null.
			Assert.Equal("9600, RS-232C, 3", m_Property.GetPropertySummary(DriverID, "[sio,summary]"));
			Assert.Equal("4", m_Property.GetPropertySummary(DriverID, "[node,summary]"));
			Assert.Null(m_Property.GetPropertySummary(DriverID, "[dev,summary]"));
		}
	}
}
