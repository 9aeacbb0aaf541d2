// Stand-in for the HMI editor's driver SDK, which can't be had here: the base of the serial port
// panel, and the node panel that the SDK gives for the group guimachinesio.
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>
	/// The serial port panel's controls; the driver fills and exchanges them.
	/// </summary>
	public class PortSIOControl : DriverControl
	{
		public PortSIOControl()
		{
			ComboBox oCombo = new ComboBox();
			oCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			AddControl(this, oCombo, "cbSpeed", null, 8, 8);
			AddControl(this, new RadioButton(), "rdRS232c", "RS-232C", 8, 36);
			AddControl(this, new RadioButton(), "rdRS422_2", "RS-422 2W", 116, 36);
			AddControl(this, new RadioButton(), "rdRS422_4", "RS-422 4W", 224, 36);
			string[] strFrames = { "Length", "Parity", "Stop", "Flow" };
			string[] strRadios = { "rdLength8", "8 bits", "rdParityEven", "Even", "rdStop1", "1 bit", "rdFlowNone", "None" };
			for (int i = 0; i < strFrames.Length; i++)
			{
				AddControl(this, new Label(), "lb" + strFrames[i], strFrames[i], 8, 64 + 28 * i);
				Control oPanel = AddControl(this, new Panel(), "panel" + (i + 2), null, 116, 64 + 28 * i);
				AddControl(oPanel, new RadioButton(), strRadios[2 * i], strRadios[2 * i + 1], 0, 0);
			}
			AddControl(this, new Label(), "lbStation", "Station", 8, 176);
			AddControl(this, new NumericUpDown(), "udStation", null, 116, 176);
			string[] strWatches = { "udTimeout", "udRetry", "udTxWait" };
			for (int i = 0; i < strWatches.Length; i++)
			{
				NumericUpDown oUpDown = new NumericUpDown();
				oUpDown.Maximum = 65535;
				AddControl(this, oUpDown, strWatches[i], null, 8 + 108 * i, 204);
			}
			AddControl(this, new Button(), "bnDefault", "Default", 8, 232);
			this.Size = new Size(332, 260);
		}
	}

	/// <summary>
	/// The node panel: the station number, kept under "[node],station".
	/// </summary>
	public class MachineSIOControl : DriverControl
	{
		public MachineSIOControl()
		{
			AddControl(this, new NumericUpDown(), "udStation", null, 8, 8);
			this.Size = new Size(124, 40);
		}

		public override uint DoDataExchange(bool bSave)
		{
			this.DDX_Text(bSave, "udStation", "[node],station");
			return 0;
		}
	}
}
