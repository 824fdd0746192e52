/*
 * Edits the degasser settings held in the Stripping table, one row per stripper with StripperID 1
 * to 4. All four pages are always built, and their check boxes and target boxes sit in [page, gas]
 * arrays, so a page's array index plus one is its StripperID. The type-based constructor then
 * removes the tabs the layout has no stripper for. LoadValues fills the controls from existing
 * rows. OK validates every page still shown before it writes anything, then creates or updates
 * those pages' rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// Degasser (stripper) inputs, one page for each stripper of the flowsheet: feed,
    /// interpass (interstage), pre-product and product. Each page keeps the Stripping row whose
    /// StripperID is the page's number (1-4), as ChemicalTreatment.StripStream reads it: the
    /// stripper works when CO2 stripping is on, and takes CO2, H2S and NH3 down to the target
    /// concentrations (mg/l) whose boxes are checked.
    /// </summary>
    public class Stripper : Form
    {
        /// <summary>
        /// These are the tab keys. Array.IndexOf on a tab's Name recovers the page index, so these
        /// names must stay unique and in StripperID order.
        /// </summary>
        private static readonly string[] PageNames = { "FeedStripper", "InterPassStripper", "PreProductStripper", "ProductStripper" };
        private static readonly string[] PageTitles = { "Feed", "Interstage", "Pre-Product", "Product" };
        /// <summary>
        /// The gas names are also part of the column names, as in isCO2 and CO2Concentration.
        /// </summary>
        private static readonly string[] GasNames = { "CO2", "H2S", "NH3" };

        private readonly int m_ProjectNumber;
        private readonly bool m_isNew;
        private readonly bool m_isWizard;
        private int m_PageIndex;

        private TabControl tabControl1;
        /// <summary>
        /// The arrays stay filled for removed tabs as well, so every index from 0 to 3 is always
        /// valid.
        /// </summary>
        private CheckBox[,] chkGas = new CheckBox[4, 3];
        private TextBox[,] txtTarget = new TextBox[4, 3];
        private Button btnOK, btnCancel;

        public Stripper(int projectNum, bool isNew, bool isWizard)
        {
            m_ProjectNumber = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
            // This constructor opens on the product page.
            m_PageIndex = 3;
            InitializeComponent();
            LoadValues();
        }

        /// <summary>
        /// Removes the pages a flowsheet type has no stripper for (as the dosing form does; an
        /// empty type is handled like ThreePass). pageIndex picks the page shown: 0 feed,
        /// 1 interpass, 2 pre-product, 3 product.
        /// </summary>
        public Stripper(int projectNum, string typeOfFlowsheet, int pageIndex)
        {
            m_ProjectNumber = projectNum;
            m_PageIndex = pageIndex;
            InitializeComponent();
            // SinglePass keeps feed and product; TwoPass and TwoStage keep feed, interpass and
            // product; every other type keeps all four pages.
            switch (typeOfFlowsheet)
            {
                case "SinglePass":
                    tabControl1.TabPages.RemoveByKey(PageNames[2]);
                    tabControl1.TabPages.RemoveByKey(PageNames[1]);
                    break;
                case "TwoPass":
                    tabControl1.TabPages.RemoveByKey(PageNames[2]);
                    // Only the visible text changes; the key stays InterPassStripper, so lookups
                    // by Name still work.
                    tabControl1.TabPages[PageNames[1]].Text = "InterPass";
                    break;
                case "TwoStage":
                    tabControl1.TabPages.RemoveByKey(PageNames[2]);
                    break;
                default:
                    tabControl1.TabPages[PageNames[1]].Text = "InterPass";
                    break;
            }
            LoadValues();
        }

        private void InitializeComponent()
        {
            bool english = Globals.cmbLanguage == "English";
            tabControl1 = new TabControl { Location = new Point(12, 12), Size = new Size(360, 160) };
            for (int page = 0; page < PageNames.Length; page++)
            {
                TabPage tp = new TabPage(PageTitles[page]) { Name = PageNames[page] };
                tp.Controls.Add(new Label { Text = english ? "Strip to (mg/l)" : "脱除至 (mg/l)", Location = new Point(160, 10), AutoSize = true });
                for (int gas = 0; gas < GasNames.Length; gas++)
                {
                    chkGas[page, gas] = new CheckBox { Text = GasNames[gas], Location = new Point(16, 34 + 30 * gas), AutoSize = true };
                    txtTarget[page, gas] = new TextBox { Location = new Point(160, 32 + 30 * gas), Size = new Size(100, 20), Text = "0" };
                    tp.Controls.Add(chkGas[page, gas]);
                    tp.Controls.Add(txtTarget[page, gas]);
                }
                tabControl1.TabPages.Add(tp);
            }

            btnOK = new Button { Text = english ? "OK" : "确定", Location = new Point(216, 182) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button { Text = english ? "Cancel" : "取消", Location = new Point(297, 182) };

            Text = english ? "CO2 Stripper" : "CO2 脱气塔";
            ClientSize = new Size(384, 217);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(tabControl1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void LoadValues()
        {
            for (int page = 0; page < PageNames.Length; page++)
            {
                // Rows.Find looks the row up by the table's primary key, given here as the
                // StripperID. A missing row leaves the page unchecked with targets of "0".
                DataRow row = WinflowsData.Stripping.Rows.Find(page + 1);
                if (row == null)
                    continue;
                for (int gas = 0; gas < GasNames.Length; gas++)
                {
                    // A null flag reads as unchecked.
                    chkGas[page, gas].Checked = row["is" + GasNames[gas]] != DBNull.Value && Convert.ToBoolean(row["is" + GasNames[gas]]);
                    txtTarget[page, gas].Text = Utilities.GetValue(row[GasNames[gas] + "Concentration"]).ToString();
                }
            }
            // If the requested page was removed, the first remaining tab stays selected.
            if (tabControl1.TabPages.ContainsKey(PageNames[m_PageIndex]))
                tabControl1.SelectedTab = tabControl1.TabPages[PageNames[m_PageIndex]];
        }

        /// <summary>
        /// Checks every shown page's targets (numbers, not negative) and writes its Stripping row.
        /// A target whose gas is not checked is kept as 0, so nothing of that gas is removed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // All shown pages are checked before any row is touched, so one bad entry leaves the
            // table unchanged. Unchecked gases are validated too.
            foreach (TabPage tp in tabControl1.TabPages)
            {
                int page = Array.IndexOf(PageNames, tp.Name);
                for (int gas = 0; gas < GasNames.Length; gas++)
                {
                    double value;
                    if (!double.TryParse(txtTarget[page, gas].Text, out value) || value < 0)
                    {
                        // The form switches to the offending page and focuses the box, so the
                        // message points at the field to fix.
                        tabControl1.SelectedTab = tp;
                        txtTarget[page, gas].Focus();
                        MessageBox.Show(Globals.cmbLanguage == "English" ? "Please enter a target of zero or more." : "请输入大于或等于零的目标值。", Globals.strWinflows);
                        return;
                    }
                }
            }
            // Rows for removed pages are left as they were.
            foreach (TabPage tp in tabControl1.TabPages)
            {
                int page = Array.IndexOf(PageNames, tp.Name);
                DataRow row = WinflowsData.Stripping.Rows.Find(page + 1);
                if (row == null)
                {
                    // A new row gets its key here and the gas columns below; its other columns
                    // keep the table's defaults.
                    row = WinflowsData.Stripping.NewRow();
                    row["StripperID"] = page + 1;
                    WinflowsData.Stripping.Rows.Add(row);
                }
                for (int gas = 0; gas < GasNames.Length; gas++)
                {
                    row["is" + GasNames[gas]] = chkGas[page, gas].Checked;
                    // double.Parse cannot fail here, because the same text passed TryParse above.
                    row[GasNames[gas] + "Concentration"] = chkGas[page, gas].Checked ? double.Parse(txtTarget[page, gas].Text) : 0;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
