// The editor's part, and no more: starts the driver, hands a panel its settings and shows it.
// Example.exe GROUP [KEY=VALUE ...]
using System;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace Example
{
	public class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			// With no group argument it prints the usage and exits with 2; 1 means the driver gave
			// no panel for the group, and 0 means a finished run.
			if (args.Length == 0)
			{
				Console.WriteLine("usage: Example.exe GROUP [KEY=VALUE ...]");
				return 2;
			}
			// Every call uses driver ID 1, and DriverAPIs gives the same API object for an ID each
			// time, so the settings stored below are the ones the panel loads and saves.
			const uint DriverID = 1;
			string strGroup = args[0];
			BradeVel.Drivers.KEYKVCPU.DriverProperty oProperty = new BradeVel.Drivers.KEYKVCPU.DriverProperty();
			Console.WriteLine("name: {0}", oProperty.GetPropertyName(DriverID));
			Console.WriteLine("maker: {0}", oProperty.GetPropertyMakerName(DriverID));

			DriverAPI oApi = oProperty.DriverAPIs(DriverID);
			for (int i = 1; i < args.Length; i++)
			{
				// Each argument is split at its first '=': "dev,address=DM7" stores "DM7" under
				// "dev,address".
				int iEqual = args[i].IndexOf('=');
				oApi[args[i].Substring(0, iEqual)] = args[i].Substring(iEqual + 1);
			}

			IDriverControl oControl = oProperty.NewGUI(DriverID, strGroup);
			if (oControl == null)
			{
				Console.WriteLine("no panel for {0}", strGroup);
				return 1;
			}
			// An unset "dev,model" converts to model 0, and an unset "dev,address" passes null.
			oControl.ControlInitialize(strGroup, Convert.ToUInt16(oApi["dev,model"]), (string)oApi["dev,address"]);
			Console.WriteLine("load: {0}", oControl.DoDataExchange(false));

			Form oForm = new Form();
			oForm.Text = strGroup;
			Control oPanel = (Control)oControl;
			Button bnOK = new Button();
			bnOK.Text = "OK";
			bnOK.DialogResult = DialogResult.OK;
			// The buttons sit 8 pixels under the panel: a panel 260 high puts OK at (8, 268), and
			// Cancel goes 8 pixels right of OK.
			bnOK.Location = new System.Drawing.Point(8, oPanel.Height + 8);
			Button bnCancel = new Button();
			bnCancel.Text = "Cancel";
			bnCancel.DialogResult = DialogResult.Cancel;
			bnCancel.Location = new System.Drawing.Point(bnOK.Right + 8, bnOK.Top);
			oForm.Controls.AddRange(new Control[] { oPanel, bnOK, bnCancel });
			oForm.AcceptButton = bnOK;
			oForm.CancelButton = bnCancel;
			oForm.ClientSize = new System.Drawing.Size(Math.Max(oPanel.Width, bnCancel.Right + 8), bnOK.Bottom + 8);
			// Only OK stores the controls back and then prints every key in ordinal order; Cancel
			// leaves the API as the load left it.
			if (oForm.ShowDialog() == DialogResult.OK)
			{
				Console.WriteLine("save: {0}", oControl.DoDataExchange(true));
				foreach (string strKey in oApi.Keys)
				{
					Console.WriteLine("{0}={1}", strKey, oApi[strKey]);
				}
			}

			Console.WriteLine("[sio,summary]: {0}", oProperty.GetPropertySummary(DriverID, "[sio,summary]"));
			Console.WriteLine("[node,summary]: {0}", oProperty.GetPropertySummary(DriverID, "[node,summary]"));
			return 0;
		}
	}
}
