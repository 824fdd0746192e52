using System;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Asks which energy-recovery device the flowsheet uses and keeps the answer in the single
    /// ERDLocator row (ERDID): 1 a work exchanger, 2 a pressure exchanger. Both take their
    /// energy from the concentrate; the pressure exchanger is the one whose high-pressure outlet
    /// joins the membrane feed beside the high-pressure pump.
    /// </summary>
    public class ERDLocator : Form
    {
        public const int WorkExchanger = 1;
        public const int Concentrate = 2;

        private GroupBox gbDevice;
        private RadioButton optWorkExchanger;
        private RadioButton optPressureExchanger;
        private Button btnOK;
        private Button btnCancel;

        public ERDLocator()
        {
            InitializeComponent();
            CheckLanguage();
            int current = WinflowsData.ERDLocator.Rows.Count > 0 ? Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]) : WorkExchanger;
            optWorkExchanger.Checked = current != Concentrate;
            optPressureExchanger.Checked = current == Concentrate;
        }

        private void InitializeComponent()
        {
            gbDevice = new GroupBox();
            optWorkExchanger = FixedDialog.Option("optWorkExchanger", "Work exchanger", null, 0);
            optPressureExchanger = FixedDialog.Option("optPressureExchanger", "Pressure exchanger", null, 1);
            btnOK = new Button();
            btnCancel = new Button();

            gbDevice.Text = "Energy recovery device";
            gbDevice.Location = new Point(12, 12);
            gbDevice.Size = new Size(260, 80);
            gbDevice.Controls.Add(optWorkExchanger);
            gbDevice.Controls.Add(optPressureExchanger);

            btnOK.Text = "OK";
            btnOK.Location = new Point(116, 104);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(197, 104);

            Text = "Energy Recovery";
            ClientSize = new Size(284, 140);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(gbDevice);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void CheckLanguage()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.FlowSheetConfiguration");
                this.Text = gbDevice.Text = Utility.ControlValue("flwConfiggpbox6");
                btnOK.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");
            }
        }

        /// <summary>
        /// Replaces the locator row with the chosen device and tells the reports which one it is.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int device = optPressureExchanger.Checked ? Concentrate : WorkExchanger;
            WinflowsData.ERDLocator.Rows.Clear();
            WinflowsData.ERDLocator.Rows.Add(device);
            Globals.IsWEX = device == WorkExchanger;
            Globals.IsPEX = device == Concentrate;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
