/*
 * Serial port settings page for the KEYKVCPU driver. The constructor narrows the speed list to
 * four rates, disables the frame-parameter panels, hides the station fields and moves the default
 * button to the bottom-right corner. DoDataExchange binds each control to a "[sio],..." key in
 * both directions, mapping speed items by position to fixed codes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.Utility;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.KEYKVCPU
{
	/// <summary>
	/// PortSIO に関する説明です。
	/// </summary>
	public class PortSIOControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
	{
		private System.ComponentModel.IContainer components = null;

		public PortSIOControl()
		{
			InitializeComponent();

			ComboBox oCombo;
			oCombo = this.ControlGet("cbSpeed") as ComboBox;
			// Without cbSpeed the constructor stops here, so nothing is disabled, hidden or moved.
			if(oCombo == null)
			{
				return;
			}
			oCombo.Items.Clear();
			// These items must keep the same order as the code array in DoDataExchange.
			oCombo.Items.AddRange(new object[] { "9600", "19200", "38400", "57600" });

			//使用しないコントロールをdisableにする
			this.ControlEnable("panel2", false);
			this.ControlEnable("lbLength", false);
			this.ControlEnable("panel3", false);
			this.ControlEnable("lbParity", false);
			this.ControlEnable("panel4", false);
			this.ControlEnable("lbStop", false);
			this.ControlEnable("panel5", false);
			this.ControlEnable("lbFlow", false);
			this.ControlShow("lbStation", false);
			this.ControlShow("udStation", false);

			//通信初期化
			Button oDefaultButton = (Button)this.ControlGet("bnDefault");
			// With a 400x300 control and an 80x24 button, the button moves to (320,276).
			Point oNewLoc = new Point(this.Size.Width - oDefaultButton.Size.Width,
									this.Size.Height - oDefaultButton.Size.Height);
			oDefaultButton.Location = oNewLoc;

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortSIOControl));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PortSIOControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion

		/// <summary>
		/// 与えられたAPIから変数を取得/設定し、GUIの情報をセットします。
		/// </summary>
		/// <param name="bSave">true ならば 設定、false ならば 取得</param>
		public override uint DoDataExchange(bool bSave)
		{
			// Items and codes pair by index, e.g. "19200" is stored as "0192".
			this.DDX_Combo( bSave, "cbSpeed", string.Format("[sio],{0}", PSIO.speed),
				new string[] {"0096", "0192", "0384", "0576"} );

			//コネクタの選択(偶用)
			this.DDX_Radio( bSave, "rdRS232c", string.Format("[sio],{0}", PSIO.siotype), "1" );
			// The three connector radios share the siotype key, each standing for its own value:
			// 1, 2 or 4.
			this.DDX_Radio( bSave, "rdRS422_2", string.Format("[sio],{0}", PSIO.siotype), "2" );
			this.DDX_Radio( bSave, "rdRS422_4", string.Format("[sio],{0}", PSIO.siotype), "4" );

			//フレームパラメーター
			this.DDX_Radio( bSave, "rdLength8", string.Format("[sio],{0}", PSIO.length), "2" );
			// Length, parity, stop bits and flow each bind one radio only, to the values 2, 2, 1
			// and 1.
			this.DDX_Radio( bSave, "rdParityEven", string.Format("[sio],{0}", PSIO.parity), "2" );
			this.DDX_Radio( bSave, "rdStop1", string.Format("[sio],{0}", PSIO.stop), "1" );
			this.DDX_Radio( bSave, "rdFlowNone", string.Format("[sio],{0}", PSIO.flow), "1" );
			
			//通信監視時間
			this.DDX_Text( bSave, "udTimeout", string.Format("[sio],{0}", PSIO.timeout) );
			// Timeout, retry and transmit wait are exchanged as plain text.
			this.DDX_Text( bSave, "udRetry", string.Format("[sio],{0}", PSIO.retry) );
			this.DDX_Text( bSave, "udTxWait", string.Format("[sio],{0}", PSIO.txwait) );
			// Returns 0 whatever the individual exchanges did.
			return 0;
		}
	}
}
