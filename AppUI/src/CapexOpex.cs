/*
 * Estimates capital and operating cost per m3 of product in a dialog built in code: the
 * constructor lays out three grids and a stripper group, fills them, then prices them at once.
 * LoadData takes each section from the stored CapexMemb and CapexOthers rows when there are any,
 * otherwise from the calculated design. Calculate hands grids and boxes to the CapEx methods and
 * sums the four section figures. OK checks the inputs, prices again and writes them back in the
 * row layout LoadData reads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace CapexOpexCostEstimate
{
    /// <summary>
    /// Capital and operating cost per m3 of product: the elements and housings of the design
    /// spread over their lifetimes, the dosing chemicals, the pump energy and the strippers,
    /// priced by CapEx. The inputs start from the project's CapexMemb/CapexOthers tables, or from
    /// the calculated design when the project has none; OK writes them back (and to SaveDataTemp)
    /// so the reports show the same figures.
    /// </summary>
    public class CapexOpex : Form
    {
        /// <summary>CapexMemb rows with this element id are the cartridge filters (no housing cost).</summary>
        public const int CartridgeFilterID = 900;
        /// <summary>
        /// Stream number passed to StreamsHelper for the product flow; it sets the default flow and
        /// divides the pump energy.
        /// </summary>
        private const int ProductStream = 33;

        private Label lblFlow, lblAOT, lblMembTotal, lblChemTotal, lblPumpTotal, lblStripTotal, lblTotal;
        private TextBox txtFlow, txtAOT, txtStripCount, txtStripCost, txtStripLife, txtStripTotalCost;
        private DataGridView dgvMembrane, dgvChemical, dgvPump;
        private Button btnCalculate, btnOK, btnCancel;

        /// <summary>
        /// Order matters: the grids and boxes must exist before LoadData adds rows to them, and
        /// Calculate runs last so the dialog opens with totals already shown.
        /// </summary>
        public CapexOpex()
        {
            InitializeComponent();
            LoadData();
            Calculate();
        }

        /// <summary>
        /// The header order fixes the cell indexes used by the load, save and pump code; in the
        /// pump grid, for example, cell 2 is energy and cell 3 is power cost.
        /// </summary>
        private void InitializeComponent()
        {
            lblFlow = new Label { Text = "Product flow (m3/h)", Location = new Point(12, 15), AutoSize = true };
            txtFlow = new TextBox { Name = "txtFlow", Location = new Point(160, 12), Width = 90 };
            lblAOT = new Label { Text = "Annual operating time (days)", Location = new Point(280, 15), AutoSize = true };
            txtAOT = new TextBox { Name = "txtAOT", Location = new Point(470, 12), Width = 90 };

            dgvMembrane = NewGrid("dgvMembrane", new Point(12, 45), new Size(960, 160),
                "ID", "Element", "Elements", "Housings", "Element cost ($)", "Housing cost ($)", "Element life (yr)",
                "Housing life (yr)", "Elements total ($)", "Housings total ($)", "Elements ($/m3)", "Housings ($/m3)");
            dgvMembrane.Columns[0].Visible = false;
            lblMembTotal = NewTotal(new Point(12, 210));

            dgvChemical = NewGrid("dgvChemical", new Point(12, 240), new Size(470, 140),
                "ID", "Chemical", "Cost ($/kg)", "Dose (kg/h)", "Cost ($/m3)");
            dgvChemical.Columns[0].Visible = false;
            lblChemTotal = NewTotal(new Point(12, 385));

            dgvPump = NewGrid("dgvPump", new Point(502, 240), new Size(470, 140),
                "ID", "Pump", "Energy (kWh/m3)", "Power cost ($/kWh)", "Cost ($/m3)");
            dgvPump.Columns[0].Visible = false;
            lblPumpTotal = NewTotal(new Point(502, 385));

            GroupBox grpStripper = new GroupBox { Text = "Strippers", Location = new Point(12, 415), Size = new Size(960, 55) };
            txtStripCount = NewStripperBox(grpStripper, "txtStripCount", "Count", 10);
            txtStripCost = NewStripperBox(grpStripper, "txtStripCost", "Cost each ($)", 170);
            txtStripLife = NewStripperBox(grpStripper, "txtStripLife", "Life (yr)", 360);
            txtStripTotalCost = NewStripperBox(grpStripper, "txtStripTotalCost", "Total ($)", 530);
            txtStripTotalCost.ReadOnly = true;
            lblStripTotal = new Label { Location = new Point(720, 24), AutoSize = true };
            grpStripper.Controls.Add(lblStripTotal);

            lblTotal = new Label { Name = "lblTotal", Location = new Point(12, 485), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            Label lblTotalText = new Label { Text = "Total cost ($/m3 product):", Location = new Point(12, 485), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            lblTotal.Location = new Point(200, 485);

            btnCalculate = new Button { Text = "Calculate", Location = new Point(730, 480) };
            btnCalculate.Click += new EventHandler(btnCalculate_Click);
            btnOK = new Button { Text = "OK", Location = new Point(815, 480) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button { Text = "Cancel", Location = new Point(897, 480), DialogResult = DialogResult.Cancel };

            Text = "CAPEX / OPEX";
            ClientSize = new Size(984, 515);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblFlow, txtFlow, lblAOT, txtAOT, dgvMembrane, lblMembTotal, dgvChemical, lblChemTotal,
                dgvPump, lblPumpTotal, grpStripper, lblTotalText, lblTotal, btnCalculate, btnOK, btnCancel });
        }

        private static DataGridView NewGrid(string name, Point location, Size size, params string[] headers)
        {
            DataGridView grid = new DataGridView { Name = name, Location = location, Size = size, AllowUserToAddRows = false, RowHeadersVisible = false };
            grid.ColumnCount = headers.Length;
            // The membrane grid has 12 headers, so cells 0, 1 and 8-11 are locked and 2-7 are
            // typed; the chemical and pump grids have 5, leaving only cells 2 and 3 editable.
            for (int i = 0; i < headers.Length; i++)
            {
                grid.Columns[i].HeaderText = headers[i];
                grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Names, and every result computed by CapEx, are not typed in.
                grid.Columns[i].ReadOnly = i <= 1 || i >= headers.Length - (headers.Length == 12 ? 4 : 1);
            }
            return grid;
        }

        private static Label NewTotal(Point location)
        {
            return new Label { Location = location, AutoSize = true };
        }

        private static TextBox NewStripperBox(GroupBox group, string name, string caption, int left)
        {
            group.Controls.Add(new Label { Text = caption, Location = new Point(left, 24), AutoSize = true });
            TextBox box = new TextBox { Name = name, Location = new Point(left + 90, 21), Width = 70 };
            group.Controls.Add(box);
            return box;
        }

        #region Inputs

        /// <summary>Fills the inputs from the project's cost tables, or from the design.</summary>
        private void LoadData()
        {
            // A saved Flow row wins; otherwise the product stream flow is multiplied by 3600, a
            // per-second rate turned into the per-hour figure the caption asks for.
            DataRow[] flow = WinflowsData.CapexOthers.Select("item = 'Flow'");
            txtFlow.Text = flow.Length > 0 ? Utilities.GetValue(flow[0]["Cost"]).ToString("0.00")
                : (StreamsHelper.GetStreamFlow(ProductStream) * 3600).ToString("0.00");
            // SaveData gives the AOT row id 0, so a key lookup finds it; with no such row a full
            // year of 365 days is assumed.
            DataRow aot = WinflowsData.CapexOthers.Rows.Find(0);
            txtAOT.Text = aot != null ? Utilities.GetValue(aot["Cost"]).ToString("0.00") : "365.00";

            // Only the eight input cells are loaded from saved rows; the four result columns are
            // left empty.
            if (WinflowsData.CapexMemb.Rows.Count > 0)
            {
                foreach (DataRow row in WinflowsData.CapexMemb.Rows)
                    dgvMembrane.Rows.Add(row["ElementID"], ElementName(Convert.ToInt32(row["ElementID"])), row["ElemCount"], row["HousingCount"],
                        row["ElementCost"], row["HousingCost"], row["MembLife"], row["HousingLife"]);
            }
            else
                LoadDesignElements();

            DataRow[] chem = WinflowsData.CapexOthers.Select("item = 'Chem'", "id");
            DataRow[] pump = WinflowsData.CapexOthers.Select("item = 'Pump'", "id");
            DataRow[] strip = WinflowsData.CapexOthers.Select("item = 'Stripper'", "id");
            // Any saved row, even just AOT and Flow, makes the saved lists win: the design is then
            // not read, and a section with no saved rows stays empty.
            if (WinflowsData.CapexOthers.Rows.Count > 0)
            {
                foreach (DataRow row in chem)
                    dgvChemical.Rows.Add(row["id"], row["Name"], row["Cost"], row["Misc"]);
                // Pump rows store energy in Misc and power cost in Cost, the reverse of the grid
                // order, matching SaveData.
                foreach (DataRow row in pump)
                    dgvPump.Rows.Add(row["id"], row["Name"], row["Misc"], row["Cost"]);
                if (strip.Length > 0)
                {
                    // The stripper row keeps the count in Misc, the unit cost in Cost and the life
                    // in EquipmentCost.
                    txtStripCount.Text = Convert.ToString(strip[0]["Misc"]);
                    txtStripCost.Text = Convert.ToString(strip[0]["Cost"]);
                    txtStripLife.Text = Convert.ToString(strip[0]["EquipmentCost"]);
                }
            }
            else
            {
                LoadDesignChemicals();
                LoadDesignPumps();
                // One stripper for each flowsheet stripper flag that is set, so 0 to 4; their cost
                // starts at 0 and their life at 10 years.
                int strippers = (FlowsheetData.isFeedStripper ? 1 : 0) + (FlowsheetData.isProductStripper ? 1 : 0)
                    + (FlowsheetData.isInterStripper ? 1 : 0) + (FlowsheetData.isPreProductStripper ? 1 : 0);
                txtStripCount.Text = strippers.ToString();
                txtStripCost.Text = "0";
                txtStripLife.Text = "10";
            }
        }

        private static string ElementName(int elementID)
        {
            // The cartridge filter id is not looked up in the element master data; an id not found
            // there shows as its number.
            if (elementID == CartridgeFilterID)
                return "Cartridge filters";
            DataRow element = MasterData.Elements.Rows.Find(elementID);
            return element == null ? elementID.ToString() : Convert.ToString(element["strModel"]);
        }

        /// <summary>One row per element model of the RO array: elements and housings summed over the banks.</summary>
        private void LoadDesignElements()
        {
            // All banks in pass then stage order, so models appear in the order the array first
            // uses them.
            foreach (DataRow bank in WinflowsData.ROElementData.Select("", "Pass, Stage"))
            {
                int elementID = Convert.ToInt32(Utilities.GetValue(bank["ElementID"]));
                int vessels = Convert.ToInt32(Utilities.GetValue(bank["Vessel"]));
                int elements = vessels * Convert.ToInt32(Utilities.GetValue(bank["Element"]));
                if (elementID <= 0 || vessels <= 0)
                    continue;
                DataGridViewRow same = null;
                // A model used in several banks gets one summed row, each vessel counting as a
                // housing: 4 vessels of 6 plus 2 vessels of 6 give 36 elements and 6 housings.
                foreach (DataGridViewRow row in dgvMembrane.Rows)
                    if (Convert.ToInt32(row.Cells[0].Value) == elementID)
                        same = row;
                // A new model starts with zero costs, a 3-year element life and a 10-year housing
                // life.
                if (same == null)
                    dgvMembrane.Rows.Add(elementID, ElementName(elementID), elements, vessels, 0.0, 0.0, 3.0, 10.0);
                else
                {
                    same.Cells[2].Value = Convert.ToInt32(same.Cells[2].Value) + elements;
                    same.Cells[3].Value = Convert.ToInt32(same.Cells[3].Value) + vessels;
                }
            }
        }

        /// <summary>The chemicals dosed in the design, with their calculated flow in kg/h.</summary>
        private void LoadDesignChemicals()
        {
            int id = 1;
            foreach (DataRow dose in WinflowsData.Dosing.Rows)
            {
                int chemicalID = Convert.ToInt32(Utilities.GetValue(dose["ChemicalID"]));
                if (chemicalID <= 0)
                    continue;
                DataRow chemical = MasterData.Chemicals.Rows.Find(chemicalID);
                string name = chemical == null ? chemicalID.ToString() : Convert.ToString(chemical["ChemicalName"]);
                // Cost per kg starts at 0; the kg/s flow times 3600 gives the kg/h dose column.
                dgvChemical.Rows.Add(id++, name, 0.0, (Utilities.GetValue(dose["FlowRateKGPS"]) * 3600).ToString("0.00"));
            }
        }

        /// <summary>
        /// The pumps of the design (feed, interstage or second pass, third pass) with their
        /// energy per m3 of product from CapEx.CalculateEfficiency.
        /// </summary>
        private void LoadDesignPumps()
        {
            double product = StreamsHelper.GetStreamFlow(ProductStream);
            string[] names = { "High pressure pump", FlowsheetData.isTwoStage ? "Interstage pump" : "Second pass pump", "Third pass pump" };
            // Pump type t reads stage data roData[t - 1]; a type is left out when the Pump table
            // has no row with that key or roData is shorter than t.
            for (int type = 1; type <= 3; type++)
            {
                if (WinflowsData.Pump.Rows.Find(type) == null || type > RODataHelper.roData.Length)
                    continue;
                // The second pump exists only with an interstage pump or more than one pass; the
                // third only with three passes.
                if (type == 2 && !(FlowsheetData.isInterPump || FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
                    continue;
                if (type == 3 && !(FlowsheetData.isThreePass || FlowsheetData.isThreePassInter))
                    continue;
                float efficiency = 0, hp = 0, energy = 0;
                // A failing efficiency calculation leaves the pump in the list with zero energy.
                try
                {
                    CapEx.CalculateEfficiency(type, ref efficiency, ref hp, ref energy);
                }
                catch (Exception)
                {
                    energy = 0;
                }
                // energy is per m3 pumped; the cost table wants it per m3 of product. The stage
                // feed is a mass flow (kg/s): turned into m3/s as CapEx.CalculateHP does.
                double tds = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
                double pumped = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0) / Chemistry.DensityFromMolal(tds, Globals.Temperature) / (1 - 0.01 * tds);
                // Energy per m3 pumped is scaled by pumped over product flow: 0.5 kWh/m3 with 0.02
                // pumped and 0.01 product gives 1.0 kWh per m3 of product; a zero product flow
                // gives 0.
                double perProduct = product > 0 ? energy * pumped / product : 0;
                if (double.IsNaN(perProduct) || double.IsInfinity(perProduct))
                    perProduct = 0;
                dgvPump.Rows.Add(type, names[type - 1], perProduct.ToString("0.000"), 0.0);
            }
        }

        #endregion

        #region Calculation

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>Prices every section through CapEx and shows the section totals and their sum.</summary>
        public void Calculate()
        {
            string membTotal = "0", chemTotal = "0", pumpTotal = "0", stripTotalCost = "0", stripTotal = "0";
            // Each CapEx call reads the grid or stripper boxes and the flow text as they stand, so
            // unsaved edits are priced too.
            CapEx.CalculateMembrane(dgvMembrane, txtFlow.Text, ref membTotal, txtAOT.Text);
            CapEx.CalculateDosing(dgvChemical, txtFlow.Text, ref chemTotal);
            CapEx.CalculatePump(dgvPump, txtFlow.Text, ref pumpTotal);
            CapEx.CalculateStripper(ref stripTotalCost, txtStripCount.Text, txtStripCost.Text, txtAOT.Text, txtFlow.Text, txtStripLife.Text, ref stripTotal);
            // A stripper cost divided by a zero flow or life is infinite; it counts as nothing.
            if (double.IsInfinity(Utilities.GetValue(stripTotal)))
                stripTotal = "0.00";
            txtStripTotalCost.Text = stripTotalCost;

            lblMembTotal.Text = "Elements and housings ($/m3): " + membTotal;
            lblChemTotal.Text = "Dosing ($/m3): " + chemTotal;
            lblPumpTotal.Text = "Pumping ($/m3): " + pumpTotal;
            lblStripTotal.Text = "Stripping ($/m3): " + stripTotal;
            double total = Utilities.GetValue(membTotal) + Utilities.GetValue(chemTotal) + Utilities.GetValue(pumpTotal) + Utilities.GetValue(stripTotal);
            lblTotal.Text = total.ToString("0.00");
        }

        #endregion

        #region Save

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Rejects a flow not above 0 and an operating time not above 0 or above 366 days;
            // nothing is priced or saved then.
            if (Utilities.GetValue(txtFlow.Text) <= 0 || Utilities.GetValue(txtAOT.Text) <= 0 || Utilities.GetValue(txtAOT.Text) > 366)
            {
                MessageBox.Show(this, "Enter a product flow above 0 and an annual operating time of 1-366 days.", Text);
                return;
            }
            Calculate();
            SaveData();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes the inputs to CapexMemb and CapexOthers (id 0 = AOT, then Flow, the chemicals,
        /// the pumps and the stripper) and stages them in SaveDataTemp.
        /// </summary>
        public void SaveData()
        {
            // Both tables are emptied and rebuilt from the grids, so the stored rows are exactly
            // the grid rows at OK.
            WinflowsData.CapexMemb.Clear();
            // Column order matches what LoadData reads back; counts are parsed, then rounded to
            // integers.
            foreach (DataGridViewRow row in dgvMembrane.Rows)
                WinflowsData.CapexMemb.Rows.Add(Convert.ToInt32(row.Cells[0].Value), Convert.ToInt32(Utilities.GetValue(row.Cells[2].Value)),
                    Convert.ToInt32(Utilities.GetValue(row.Cells[3].Value)), Utilities.GetValue(row.Cells[4].Value), Utilities.GetValue(row.Cells[5].Value),
                    Utilities.GetValue(row.Cells[6].Value), Utilities.GetValue(row.Cells[7].Value));

            WinflowsData.CapexOthers.Clear();
            // Ids run from 0 in write order: AOT gets 0, which LoadData finds by key, and Flow
            // gets 1, followed by chemicals, pumps and the stripper.
            int id = 0;
            WinflowsData.CapexOthers.Rows.Add(id++, "AOT", "Annual operating time", Utilities.GetValue(txtAOT.Text), 0, 0);
            WinflowsData.CapexOthers.Rows.Add(id++, "Flow", "Product flow", Utilities.GetValue(txtFlow.Text), 0, 0);
            foreach (DataGridViewRow row in dgvChemical.Rows)
                WinflowsData.CapexOthers.Rows.Add(id++, "Chem", Convert.ToString(row.Cells[1].Value), Utilities.GetValue(row.Cells[2].Value), Utilities.GetValue(row.Cells[3].Value), 0);
            // Pumps store power cost as Cost and energy as Misc, swapping grid cells 3 and 2.
            foreach (DataGridViewRow row in dgvPump.Rows)
                WinflowsData.CapexOthers.Rows.Add(id++, "Pump", Convert.ToString(row.Cells[1].Value), Utilities.GetValue(row.Cells[3].Value), Utilities.GetValue(row.Cells[2].Value), 0);
            WinflowsData.CapexOthers.Rows.Add(id++, "Stripper", "Stripper", Utilities.GetValue(txtStripCost.Text), Convert.ToInt32(Utilities.GetValue(txtStripCount.Text)), Utilities.GetValue(txtStripLife.Text));

            SaveDataTemp.StripCost = txtStripCost.Text;
            SaveDataTemp.StripperLife = txtStripLife.Text;
            SaveDataTemp.GetCapexData();
        }

        #endregion
    }
}
