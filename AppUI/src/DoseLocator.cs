/*
 * Edits where a product's dose goes. The dialog offers seven options, each tagged with the stream
 * code it stands for. On opening, it restores the current choice from the DoseLocator row keyed by
 * FlowsheetData.Product and disables the bypass options the flowsheet lacks. OK replaces that row
 * with the chosen code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Asks where a product dose (FlowsheetData.Product: 1 or 2) goes and keeps the answer in
    /// the DoseLocator row owned by that product. The location is the stream the library doses:
    /// 32 the final permeate, 46 and 47 the first and second split permeate, 55 the mixed
    /// product, 58 the mixed product with its bypass, 67 and 68 the first and second permeate
    /// bypass.
    /// </summary>
    public class DoseLocator : Form
    {
        private GroupBox gbDoseLoc;
        private RadioButton optFinal, optFirst, optSecond, optMixedProduct, optMixProdByPass, optByPassDose1, optByPassDose2;
        private Button btnOK, btnCancel;

        public DoseLocator()
        {
            InitializeComponent();
            CheckLanguage();
            // The mixed-product-with-bypass option needs at least one permeate bypass, so it is
            // enabled when either bypass exists.
            optByPassDose1.Enabled = FlowsheetData.IsByPassPerm1;
            optByPassDose2.Enabled = FlowsheetData.IsByPassPerm2;
            optMixProdByPass.Enabled = FlowsheetData.IsByPassPerm1 || FlowsheetData.IsByPassPerm2;

            // The row is looked up by the product key; with no row, the stored location is taken
            // to be the final permeate.
            System.Data.DataRow current = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
            int location = current == null ? StreamsHelper.STRM_TREATED_PERM : Convert.ToInt32(current["Location"]);
            // A stored location whose option is now disabled leaves nothing checked, e.g. 67 with
            // IsByPassPerm1 false, so the next step falls back to the final permeate.
            foreach (RadioButton option in Options())
                option.Checked = (int)option.Tag == location && option.Enabled;
            if (!Array.Exists(Options(), o => o.Checked))
                optFinal.Checked = true;
        }

        /// <summary>
        /// Builds a new array on each call, in the same order as the tab indexes 0 to 6.
        /// </summary>
        private RadioButton[] Options()
        {
            return new[] { optFinal, optFirst, optSecond, optMixedProduct, optMixProdByPass, optByPassDose1, optByPassDose2 };
        }

        private void InitializeComponent()
        {
            gbDoseLoc = new GroupBox();
            optFinal = FixedDialog.Option("optFinal", "Final permeate", StreamsHelper.STRM_TREATED_PERM, 0);
            optFirst = FixedDialog.Option("optFirst", "First split permeate", StreamsHelper.STRM_SPLIT_1, 1);
            optSecond = FixedDialog.Option("optSecond", "Second split permeate", StreamsHelper.STRM_SPLIT_2, 2);
            optMixedProduct = FixedDialog.Option("optMixedProduct", "Mixed product", StreamsHelper.MIX_PRODUCT_STREAM, 3);
            optMixProdByPass = FixedDialog.Option("optMixProdByPass", "Mixed product with bypass", StreamsHelper.MIX_PRODUCT_BYPASS_DOSED, 4);
            optByPassDose1 = FixedDialog.Option("optByPassDose1", "First permeate bypass", StreamsHelper.STRM_BYPASSPERM_1, 5);
            optByPassDose2 = FixedDialog.Option("optByPassDose2", "Second permeate bypass", StreamsHelper.STRM_BYPASSPERM_2, 6);
            btnOK = new Button();
            btnCancel = new Button();

            gbDoseLoc.Text = "Dose location";
            gbDoseLoc.Location = new Point(12, 12);
            gbDoseLoc.Size = new Size(260, 210);
            gbDoseLoc.Controls.AddRange(Options());

            btnOK.Text = "OK";
            btnOK.Location = new Point(116, 232);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(197, 232);

            Text = "Product Dose Location";
            ClientSize = new Size(284, 267);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(gbDoseLoc);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void CheckLanguage()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.DoseLocator");
                this.Text = Utility.ControlValue("frmDoseLocTitle");
                gbDoseLoc.Text = Utility.ControlValue("gbDoseLoc");
                foreach (RadioButton option in Options())
                    option.Text = Utility.ControlValue(option.Name);
                btnOK.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");
            }
        }

        /// <summary>
        /// Replaces this product's locator row with the chosen location.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            RadioButton chosen = Array.Find(Options(), o => o.Checked);
            System.Data.DataRow current = WinflowsData.DoseLocator.Rows.Find(FlowsheetData.Product);
            if (current != null)
                WinflowsData.DoseLocator.Rows.Remove(current);
            // Removing the old row first keeps one row per product key; adding a second row with
            // the same key would violate the table's primary key.
            WinflowsData.DoseLocator.Rows.Add((int)chosen.Tag, FlowsheetData.Product);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
