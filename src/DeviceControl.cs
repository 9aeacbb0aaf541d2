/*
 * Edits one device address for the KEYKVCPU driver as a device-type combo box and an address text
 * box. ControlInitialize fills the combo box and the shared m_Tbl map from device code to name
 * prefix for the given group. It must run before DoDataExchange, which fails while the map is
 * empty. On load, DoDataExchange parses the stored "dev,address" through m_api, finds the prefix
 * from the device code and splits the address text into prefix and remainder. When that fails, it
 * writes the group's default address back and lets the base class load it; saving goes straight to
 * the base class.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BradeVel.Utility;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.KEYKVCPU
{
	/// <summary>
	/// Device に関する説明です。
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{
		private System.ComponentModel.IContainer components = null;

		public DeviceControl()
		{
			InitializeComponent();

			// m_Tbl is filled only by ControlInitialize; DoDataExchange treats an empty table as
			// an uninitialised control.
			m_Tbl = new Hashtable();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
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
			this.Name = "DeviceControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion

		/// <summary>
		/// コントロールの初期化を実施します。
		/// </summary>
		/// <param name="strGroup">アドレスカテゴリ名</param>
		/// <param name="usModel">対象アドレスのdev,modelパラメータ</param>
		/// <param name="strAddress">対象アドレスのdev,addressパラメータ</param>
		public override void ControlInitialize( string strGroup, ushort usModel, string strAddress)
		{
			ComboBox oCombo;

			oCombo = ControlGet("ComboDeviceType") as ComboBox;
			// Without the combo box nothing is registered, so m_Tbl stays empty and every later
			// DoDataExchange returns uint.MaxValue.
			if( oCombo == null )
			{
				return;
			}

			// Each case adds the same names to the combo box and to m_Tbl under their device
			// codes, in display order; an unknown group adds nothing. DM (0x0000) and TM (0x0001)
			// keep the same codes in every group that has them.
			switch( strGroup )//カテゴリ
			{
				case "guidsystemdevice":
					oCombo.Items.Add("DM");
					m_Tbl[0x0000] = "DM";
					break;
				case "guiworddevice":
					oCombo.Items.Add("...");
					m_Tbl[0x0080] = "...";
					oCombo.Items.Add("TC");
					m_Tbl[0x0060] = "TC";
					oCombo.Items.Add("TS");
					m_Tbl[0x0062] = "TS";
					oCombo.Items.Add("CC");
					m_Tbl[0x0061] = "CC";
					oCombo.Items.Add("CS");
					m_Tbl[0x0063] = "CS";
					oCombo.Items.Add("DM");
					m_Tbl[0x0000] = "DM";
					oCombo.Items.Add("TM");
					m_Tbl[0x0001] = "TM";
					oCombo.Items.Add("AT");
					m_Tbl[0x0067] = "AT";
					oCombo.Items.Add("CTH");
					m_Tbl[0x0065] = "CTH";
					oCombo.Items.Add("CTC");
					m_Tbl[0x0066] = "CTC";
					break;
				case "guibitdevice":
					oCombo.Items.Add("...");
					m_Tbl[0x0080] = "...";
					oCombo.Items.Add("T");
					m_Tbl[0x00E0] = "T";
					oCombo.Items.Add("C");
					m_Tbl[0x00E1] = "C";
					oCombo.Items.Add("CTC");
					m_Tbl[0x00E2] = "CTC";
					oCombo.Items.Add("DM");
					m_Tbl[0x0000] = "DM";
					oCombo.Items.Add("TM");
					m_Tbl[0x0001] = "TM";

					//小数点
					SetSeparator(".");
					break;
			}
		}

		/// <summary>
		/// 与えられたAPIの取得/設定し、GUIの情報をセットします。
		/// </summary>
		/// <param name="bSave">true ならば 設定、false ならば 取得</param>
		public override uint DoDataExchange(bool bSave)
		{
			// Also reached when the group matched no case in ControlInitialize; uint.MaxValue is
			// the failure value used on every failing path here.
			if( m_Tbl.Count == 0 )
			{
				return uint.MaxValue;
			}

			if( bSave == true )
			{
				//設定時実行
				return base.DoDataExchange(bSave);
			}

			//編集コントロール
			ComboBox oComboType;
			TextBox oEditAddress;

			try
			{
				// A missing control makes a later line throw, and the catch below turns any
				// exception into uint.MaxValue.
				oComboType = (System.Windows.Forms.ComboBox)this.ControlGet("ComboDeviceType");
				oEditAddress = (System.Windows.Forms.TextBox)this.ControlGet("EditAddress");

				object oModel;
				ushort usModel;
				string strAddress;
				bool bWordOnly;
				byte[] Bytes = null;

				oModel = m_api["dev,model"];
				usModel = System.Convert.ToUInt16(oModel);
				strAddress = (string)m_api["dev,address"];
				bWordOnly = false;
				// The bit group parses and formats addresses in word-only mode, both here and in
				// the default-address path.
				if( Group == "guibitdevice" )
				{
					bWordOnly = true;	//ビット(ワードOnly機器)
				}

				//現在のアドレスでProperty取得を行う
				if( strAddress != null && m_api.StringToDeviceItem(usModel, strAddress, ref Bytes, bWordOnly) == 0 )
				{
					// In the system group the address must also be a system device item, otherwise
					// the default address is used.
					if( Group != "guidsystemdevice" || m_api.IsSystemDeviceItem(Bytes) == true )
					{
						//デバイス名称取得
						m_api.DeviceItemToString( usModel, Bytes, ref strAddress, bWordOnly );						
						// A leading letter means a device-name prefix followed by the address
						// number.
						if( char.IsLetter( strAddress, 0 ) == true )//先頭の文字チェック
						{
							//コードを取得
							ushort usCode;
							// Bytes 2 and 3 hold the device code low byte first, e.g.
							// Bytes[2]=0x61 and Bytes[3]=0x00 give 0x0061, which m_Tbl maps to
							// "CC".
							usCode = Bytes[2];	//下位バイト
							usCode |= (ushort)(Bytes[3]<<8);	//上位バイト

							//テーブルを検索
							string strMatch;
							// The cast to int matters because the keys were stored as int, and a
							// boxed ushort would not equal them in a Hashtable.
							strMatch = (string)m_Tbl[(int)usCode];
							if( strMatch != null && strMatch != "" )
							{
								oComboType.Text = strMatch;
								// With strMatch "CC" and strAddress "CC12", the type becomes "CC"
								// and the address box shows "12"; an unknown code falls through to
								// the default address.
								oEditAddress.Text = strAddress.Substring( strMatch.Length );

								//最新情報取得完了
								return 0;
							}
						}
						else
						{
							//T,C,CTC等の末尾にアドレスの無いものがこのパスへ来る。
							//アドレス情報取得不許可
							oComboType.Text = "...";
							// The whole string stays in the address box under the "..." type.
							oEditAddress.Text = strAddress;
							return 0;
						}
					}
				}

				//アドレス情報が取得できていない部分
				byte Index;
				// The reserved default device depends only on the group.
				if( Group == "guidsystemdevice" )
				{
					Index = (byte)DriverCommon.ReservedDevice.DM;
				}
				else if( Group == "guibitdevice" )
				{//グループ名による条件分岐
					Index = (byte)DriverCommon.ReservedDevice.BIT;
				}
				else
				{
					Index = (byte)DriverCommon.ReservedDevice.WORD;
				}

				//デフォルトアドレスを検索
				if( m_api.GetDefaultAddress( usModel, Index, ref Bytes ) == 0
					&& m_api.DeviceItemToString( usModel, Bytes, ref strAddress, bWordOnly ) == 0 ) 
				{
					//デフォルトアドレスをセットする
					m_api["dev,address"] = strAddress;
					// The default is written into m_api first so the base class loads it into the
					// controls.
					return base.DoDataExchange(bSave);
				}
			}
			catch
			{
                return uint.MaxValue;
			}
			// Reached when no default address could be found or formatted.
			return uint.MaxValue;
		}
	}
}
