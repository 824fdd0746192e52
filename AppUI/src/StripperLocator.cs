/*
 * Lets the user pick where the product CO2 stripper sits and stores the pick as the only row of
 * WinflowsData.StripperLocator. The constructor enables the two bypass options only when the
 * flowsheet has those bypasses. It then checks the option whose Tag equals the stored code, or the
 * treated-permeate code when the table is empty. OK clears the table and adds one row with the
 * checked option's Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Asks where the product CO2 stripper goes and keeps the answer in the single
    /// StripperLocator row: the location, in the same stream codes as the dose locator (32 final
    /// permeate, 46/47 first/second split permeate, 67/68 first/second permeate bypass).
    /// </summary>
    public class StripperLocator : Form
    {
        private GroupBox gbStripperLoc;
        private RadioButton optFinal, optFirst, optSecond, optByPass1, optByPass2;
        private Button btnOK, btnCancel;

        public StripperLocator()
        {
            InitializeComponent();
            optByPass1.Enabled = FlowsheetData.IsByPassPerm1;
            optByPass2.Enabled = FlowsheetData.IsByPassPerm2;
            // With no saved row, the treated-permeate code is used, so the final permeate option
            // starts checked.
            int location = WinflowsData.StripperLocator.Rows.Count > 0 ? Convert.ToInt32(WinflowsData.StripperLocator.Rows[0]["Location"]) : StreamsHelper.STRM_TREATED_PERM;
            foreach (RadioButton option in Options())
                option.Checked = (int)option.Tag == location && option.Enabled;
            // This fallback guarantees one checked option, which the Array.Find in btnOK_Click
            // depends on.
            if (!Array.Exists(Options(), o => o.Checked))
                optFinal.Checked = true;
        }

        private RadioButton[] Options()
        {
            // Builds a new array on each call, in a fixed order that is used both for the group
            // box layout and for the checked-option lookups.
            return new[] { optFinal, optFirst, optSecond, optByPass1, optByPass2 };
        }

        private void InitializeComponent()
        {
            gbStripperLoc = new GroupBox();
            optFinal = FixedDialog.Option("optFinal", "Final permeate", StreamsHelper.STRM_TREATED_PERM, 0);
            optFirst = FixedDialog.Option("optFirst", "First split permeate", StreamsHelper.STRM_SPLIT_1, 1);
            optSecond = FixedDialog.Option("optSecond", "Second split permeate", StreamsHelper.STRM_SPLIT_2, 2);
            optByPass1 = FixedDialog.Option("optByPass1", "First permeate bypass", StreamsHelper.STRM_BYPASSPERM_1, 3);
            optByPass2 = FixedDialog.Option("optByPass2", "Second permeate bypass", StreamsHelper.STRM_BYPASSPERM_2, 4);
            btnOK = new Button();
            btnCancel = new Button();

            gbStripperLoc.Text = "Stripper location";
            gbStripperLoc.Location = new Point(12, 12);
            gbStripperLoc.Size = new Size(260, 160);
            gbStripperLoc.Controls.AddRange(Options());

            btnOK.Text = Globals.cmbLanguage == "English" ? "OK" : "确定";
            btnOK.Location = new Point(116, 182);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = Globals.cmbLanguage == "English" ? "Cancel" : "取消";
            btnCancel.Location = new Point(197, 182);

            Text = "Product Stripper Location";
            ClientSize = new Size(284, 217);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(gbStripperLoc);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clearing the table first keeps it at a single row, however many times OK is pressed.
            WinflowsData.StripperLocator.Rows.Clear();
            WinflowsData.StripperLocator.Rows.Add((int)Array.Find(Options(), o => o.Checked).Tag);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
