/*
 * Creates the editing controls and summary values for the KEYKVCPU driver. NewGUI picks a control
 * class by group name, then hands it this driver's API set and the group, which DeviceControl
 * reads in DoDataExchange. GetPropertySummary builds a control through NewGUI only to ask it for
 * its summary. The display name and maker name come from a string resource in this assembly.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;

using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.KEYKVCPU
{
    /// <summary>
    /// DriverProperty に関する説明です。
    /// </summary>
    public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty
    {
        public DriverProperty()
        {
        }

        /// <summary>
        /// IDriverControlの生成処理を実行する外部公開メソッド
        /// </summary>
        /// <param name="DriverID">ドライバＩＤ</param>
        /// <param name="Group">コントロールのグループ</param>
        /// <returns>IDriverControl</returns>
        public override IDriverControl NewGUI(uint DriverID, string Group)
        {
            //渡されたコントロールによって処理を切り分ける
            IDriverControl DriverControl = null;
            // The three address groups share DeviceControl, which branches on Group itself; any
            // other group yields null.
            switch (Group)
            {
                case "guidsystemdevice":
                case "guiworddevice":
                case "guibitdevice":
                    DriverControl = new DeviceControl();
                    break;
                case "guiportsio":
                    DriverControl = new PortSIOControl();
                    break;
                case "guimachinesio":
                    // Machine settings use the base driver's control.
                    DriverControl = base.NewGUI(DriverID, Group);
                    break;
            }
            if (DriverControl == null)
            {
                return null;
            }

            //Driver共通プロパティを渡して補正する
            ((BradeVel.BaseClasses.EditDriver.DriverControl)DriverControl).DriverAPIs = this.DriverAPIs(DriverID);
            ((BradeVel.BaseClasses.EditDriver.DriverControl)DriverControl).Group = Group;
            return DriverControl;
        }

        public override uint InQuiry(uint DriverID, string Key)
        {
            // Passes every inquiry straight to the base class.
            return base.InQuiry(DriverID, Key);
        }

        public override object GetPropertySummary(uint DriverID, string strKey)
        {
            DriverControl oControl = null;
            // Keys other than these two return null.
            switch (strKey)
            {
                case "[node,summary]":
                    oControl = this.NewGUI(DriverID, "guimachinesio") as DriverControl;
                    break;
                case "[sio,summary]":
                    oControl = this.NewGUI(DriverID, "guiportsio") as DriverControl;
                    break;
            }
            if (oControl == null)
            {
                return null;
            }

            // The control is created fresh and configured with this driver's APIs before its
            // summary is read.
            return oControl.GetSummary();
        }

        public override object GetPropertyName(uint DriverID)
        {
            // The resource base name is the namespace plus ".String", i.e.
            // "BradeVel.Drivers.KEYKVCPU.String", looked up in this assembly.
            string strType = string.Format("{0}.String", this.GetType().Namespace);
            ResourceManager oRm = new ResourceManager(strType, Assembly.GetExecutingAssembly());
            return oRm.GetString("Name");
        }

        public override object GetPropertyMakerName(uint DriverID)
        {
            // Uses the same resource set as GetPropertyName, reading the "MakerName" entry.
            string strType = string.Format("{0}.String", this.GetType().Namespace);
            ResourceManager oRm = new ResourceManager(strType, Assembly.GetExecutingAssembly());
            return oRm.GetString("MakerName");
        }
    }
}
