using System;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Asks which permeate line the EDI unit polishes and keeps the answer in the single
    /// EDILocator row (Location): 32 product 1 (the RO permeate), 46 product 2, 47 product 3, the
    /// stream codes the calculation tests. The stack and option columns of an existing row are
    /// kept; a new row starts with no stack and all options off.
    /// </summary>
    public class EDILocator : Form
    {
        public const int Product1 = 32;
        public const int Product2 = 46;
        public const int Product3 = 47;

        private GroupBox gbLocation;
        private RadioButton optProduct1;
        private RadioButton optProduct2;
        private RadioButton optProduct3;
        private Button btnOK;
        private Button btnCancel;

        public EDILocator()
        {
            InitializeComponent();
            int current = WinflowsData.EDILocator.Rows.Count > 0 ? Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) : Product1;
            optProduct2.Checked = current == Product2;
            optProduct3.Checked = current == Product3;
            optProduct1.Checked = !optProduct2.Checked && !optProduct3.Checked;
            // Products 2 and 3 exist only when the flowsheet splits the permeate.
            optProduct2.Enabled = FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter || current == Product2;
            optProduct3.Enabled = FlowsheetData.isThreePass || FlowsheetData.isThreePassInter || current == Product3;
            if (Globals.cmbLanguage == "Chinese")
            {
                Text = "EDI位置";
                gbLocation.Text = "EDI处理的产水";
                optProduct1.Text = "产水1（反渗透产水）";
                optProduct2.Text = "产水2";
                optProduct3.Text = "产水3";
                btnOK.Text = "确定";
                btnCancel.Text = "取消";
            }
        }

        /// <summary>The chosen stream code.</summary>
        public int Location
        {
            get { return optProduct3.Checked ? Product3 : optProduct2.Checked ? Product2 : Product1; }
        }

        private void InitializeComponent()
        {
            gbLocation = new GroupBox();
            optProduct1 = FixedDialog.Option("optProduct1", "Product 1 (RO permeate)", null, 0);
            optProduct2 = FixedDialog.Option("optProduct2", "Product 2", null, 1);
            optProduct3 = FixedDialog.Option("optProduct3", "Product 3", null, 2);
            btnOK = new Button();
            btnCancel = new Button();

            gbLocation.Text = "Permeate treated by EDI";
            gbLocation.Location = new Point(12, 12);
            gbLocation.Size = new Size(260, 104);
            gbLocation.Controls.Add(optProduct1);
            gbLocation.Controls.Add(optProduct2);
            gbLocation.Controls.Add(optProduct3);

            btnOK.Text = "OK";
            btnOK.Location = new Point(116, 128);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(197, 128);

            Text = "EDI Location";
            ClientSize = new Size(284, 164);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(gbLocation);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        /// <summary>
        /// Writes the location into the locator row, creating the row (no stack, options off)
        /// when there is none.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (WinflowsData.EDILocator.Rows.Count == 0)
                WinflowsData.EDILocator.Rows.Add(Location, string.Empty, false, false, false, false);
            else
                WinflowsData.EDILocator.Rows[0][0] = Location;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
