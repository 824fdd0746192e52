/*
 * Shows the streams of the current flowsheet as a tree and, for the stream the user picks, fills
 * three read-only grids: ion composition, bulk properties, and saturation and scaling indices.
 * Load builds the tree from Utilities.FindStream and selects the first stream, which raises
 * AfterSelect and fills the grids before the form appears. AfterSelect writes Globals.Temperature
 * before the density calculation reads it, and afterwards publishes the three grid tables to
 * Globals. Export writes a CSV of the selected stream's composition and reads temperature, pH and
 * alkalinity back from fixed row positions in the properties grid, so that grid's row order must
 * stay as AfterSelect builds it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.IO;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    public partial class StreamsData : Form
    {

        public StreamsData()
        {
            // Wires the Load, AfterSelect and Click handlers, so it must run before any control is
            // touched.
            InitializeComponent();
        }

        float OriginalTemp = 0;
        private void StreamsData_Load(object sender, EventArgs e)
        {
            // Only the value "Chinese" swaps the captions to resource strings; every other value
            // keeps the designer's English text.
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.StreamsData");
                this.Text = Utility.ControlValue("lblStreamsData");
                this.label2.Text = Utility.ControlValue("lblIonComposition");
                this.label1.Text = Utility.ControlValue("lblComposition");
                this.label25.Text = Utility.ControlValue("lblSaturationData");
                this.btnExport.Text = Utility.ControlValue("btnstmExport");
                this.btnCancel.Text = Utility.ControlValue("btnOK");
            }
            int[] index = new int[54];

            float splitFlow = 0, splitFlow1 = 0;

            try
            {
                // Reads SplitFlow from the RO rows keyed 1 and 2. A missing row makes Find return
                // null, and the exception that follows is swallowed, leaving both values at 0.
                splitFlow = Utilities.GetValue(WinflowsData.ROData.Rows.Find(1)["SplitFlow"]);
                if (WinflowsData.ROData.Rows.Count > 1) splitFlow1 = Utilities.GetValue(WinflowsData.ROData.Rows.Find(2)["SplitFlow"]);
            }
            catch { }

            string[] streamNames;
            // Only the value "English" gets the English names; every other value gets the Chinese
            // array. The two arrays are indexed by stream number and must keep the same length and
            // order.
            if (Globals.cmbLanguage == "English")
            {
                // The four two-stage entries change which name a stream number shows; for example,
                // when isTwoStage is set, stream 14 reads "RO1 Permeate" instead of "RO2 Element
                // Feed".
                streamNames = new string[] {"Raw Feed","Feed Bypass","Net Feed","Predosed Feed","Stripped Feed",
                    "Treated Feed","RO1 Element Feed","RO1 Recycle","RO1 Concentrate",
                    "DownStream Perm RO1","RO1 Concentrate",
                    "Stripped Interpass","Interpass EDI","Dosed InterPass",
                    FlowsheetData.isTwoStage ? "RO1 Permeate" : "RO2 Element Feed",
                    FlowsheetData.isTwoStage ? "RO1 Concentrate" : "RO2 Concentrate",
                    FlowsheetData.isTwoStage ? "RO2 Element Feed" : "",
                    FlowsheetData.isTwoStage ? "Stripped RO2 Feed" : "",
                    FlowsheetData.isTwoStage ? "Dosed RO2 Feed" : "",
                    FlowsheetData.isTwoStage ? "RO2 Permeate" : "",
                    "Downstream Perm RO2","RO2 Stripped Permeate","","RO2 Dosed Permeate",
                    "RO3 Element Feed","RO3 Concentrate","",
                    "","","","Final RO Permeate",
                    "Stripped Final Perm","Dosed Final Permeate","Product",
                    "Concentrate","","","",
                    "RO1 Conc. After ERD","","","",
                    "","","EDI Product",
                    "","Upstream Perm RO1","Upstream Perm RO2",
                    "RO1 Stripped Permeate","Dosed Upstream RO1","EDI Product RO1",
                    "RO2 Stripped Permeate","Dosed Upstream RO2","EDI Product RO2",
                    "Recycled Permeate","Mixed Product","Mixed Product Dosed 1",
                    "Mixed Product Dosed 2","Product Dosed 1","Product Dosed 2",
                    "","","",
                    "","","","",
                    "ByPass Perm RO1","ByPass Perm RO2",
                    "1st ByPass Perm Dosed","2nd ByPass Perm Dosed","","",
                    "EDI Concentrate","EDI Electrode Bleed"};
            }
            else
            {
                streamNames = new string[] {"原进水","进水勾兑","净进水","加药前进水","脱气进水",
                    "处理后进水","第一级膜元件进水","第一级浓水回流","第一级浓水",
                    "第一级下游产水","第一级浓水",
                    "级间脱气","级间EDI","级间加药",
                    FlowsheetData.isTwoStage ? "第一段产水" : "第二级膜元件进水",
                    FlowsheetData.isTwoStage ? "第一段浓水" : "第二级浓水",
                    FlowsheetData.isTwoStage ? "第二段膜元件进水" : "",
                    FlowsheetData.isTwoStage ? "脱气第二段进水" : "",
                    FlowsheetData.isTwoStage ? "加药第二段进水" : "",
                    FlowsheetData.isTwoStage ? "第二段产水" : "",
                    "第二级下游产水","脱气第二级产水","","加药第二级产水",
                    "第三级膜元件进水","第三级浓水","",
                    "","","","最终反渗透水生产",
                    "脱气最终产水","加药最终产水","产水",
                    "浓水","","","",
                    "ERI之后的第一级浓水","","","",
                    "","","EDI产品",
                    "","第一级上游产水","第二级上游产水",
                    "脱气第一级产水","加药第一级上游（产水）","EDI产水 第一级",
                    "脱气第二级产水","加药第二级上游产水","EDI参数 第二级",
                    "参数回流","混合产水","加药混合产水1",
                    "加药混合产水2","加药产水1","加药产水2",
                    "","","",
                    "","","","",
                    "第一级产水勾兑","第二级产水勾兑",
                    "脱气第一级勾兑产水","脱气第二级勾兑产水","","",
                    "EDI浓水","EDI极水"};
            }

            int n = 0;
            // FindStream fills index with the stream numbers to list and sets n; the loop below
            // treats n as the last filled position and includes it.
            index = Utilities.FindStream(out n);

            // The root node's key is also "0", so selecting the root shows stream 0 in the grids.
            trvStream.Nodes.Add("0", "Streams");
            for (int i = 0; i <= n; i++)
            {
                // The first entry found is always added as it is, without the EDI checks or the
                // exclusion list below.
                if (i == 0)
                    trvStream.Nodes["0"].Nodes.Add(index[i].ToString(), streamNames[index[i]]);
                else
                {
                    // Entries of 0 after the first position are skipped, so stream 0 can only
                    // appear through the first entry.
                    if (index[i] > 0)
                    {
                        // The first cell of EDILocator's first row selects a case. For 32, a
                        // stream named "Product" is left out. For 46 or 47, one entry of
                        // streamNames is renamed, and that name then holds for every node added
                        // after it.
                        if (WinflowsData.EDILocator != null && WinflowsData.EDILocator.Rows.Count > 0)
                        {
                            if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 32)
                            {
                                if (streamNames[index[i]] == "Product") continue;
                            }
                            else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0])== 46)  streamNames[49] = "EDI Feed";
                            else if (Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]) == 47) streamNames[52] = "EDI Feed";
                        }
                        // These stream numbers are never listed, whatever FindStream returns.
                        if (index[i] != 73 && index[i] != 74 && index[i] != 44 && index[i] != 53 && index[i] != 50)
                        trvStream.Nodes["0"].Nodes.Add(index[i].ToString(), streamNames[index[i]]);
                    }
                }
            }
            // Setting SelectedNode raises AfterSelect, which is what fills the grids the first
            // time.
            trvStream.SelectedNode = trvStream.Nodes["0"].FirstNode;
            trvStream.ExpandAll();

            // Overrides the designer's single-cell setting so that several ion cells can be
            // selected at once.
            dgrvIon.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgrvIon.MultiSelect = true;
        }


        private void trvStream_AfterSelect(object sender, TreeViewEventArgs e)
        {
            DataTable ionTable = new DataTable();
            DataTable basicTable = new DataTable();

            string[] Chineseions = new string[23];

            // The node key is the stream number given when the node was added; the parse fails for
            // any key that is not numeric.
            int n = Convert.ToInt32(e.Node.Name);
            // Must come before the density row below, because DensityFromMolal reads
            // Globals.Temperature.
            Globals.Temperature = StreamsHelper.GetStreamTemperature(n);
            Globals.IsSolutionDensityCalculated = true;

            ionTable = StreamsHelper.GetStreamCompositionForOutput(Convert.ToInt32(e.Node.Name));
            // For an empty composition nothing is rebuilt: the grids keep the previous stream's
            // data, and Globals is still refreshed from them at the end.
            if (ionTable.Rows.Count > 0)
            {
                DataColumn dcn = new DataColumn("Ions");
                DataColumn dcv = new DataColumn("mg/l");

                if (Globals.cmbLanguage == "Chinese")
                { dcn = new DataColumn("离子"); dcv = new DataColumn("毫克/升"); }

                basicTable.Columns.Add(dcn);
                basicTable.Columns.Add(dcv);

                if (Globals.cmbLanguage == "Chinese")
                {
                    // Replaces the placeholder array. The names are read by row position, so they
                    // must follow ionTable's row order.
                    Chineseions = Globals.GetChineseIonNames(null);
                }

                // i counts every composition row, including skipped ones, so it stays equal to the
                // row position used to index Chineseions.
                int i = 0;
                foreach (DataRow dr in ionTable.Rows)
                {
                    DataRow newdr = basicTable.NewRow();
                    if (Globals.cmbLanguage == "English") newdr[0] = dr["Ion"].ToString();
                    else
                    {
                        // The Chinese branch leaves out rows by position (9 and 22) and adds the
                        // row here with its value already set.
                        if (i != 9 && i != 22)
                        {
                            newdr[1] = dr[2].ToString() == "" ? "0.000" : Utilities.GetValue(dr[2]).ToString("0.000");
                            newdr[0] = Chineseions[i];
                            basicTable.Rows.Add(newdr);
                        }
                    }

                    // Empty values show as "0.000"; otherwise the value is formatted with three
                    // decimals, so 12.3456 becomes "12.346".
                    newdr[1] = dr[2].ToString() == "" ? "0.000" : Utilities.GetValue(dr[2]).ToString("0.000");

                    // The English branch leaves out rows by their name rather than by position.
                    if (Globals.cmbLanguage == "English")
                        if (newdr[0].ToString() != "Total Cations" && newdr[0].ToString() != "Total Anions")
                            basicTable.Rows.Add(newdr);
                    i++;
                }

                // Binding a new table regenerates the columns, so the widths, alignment and sort
                // settings below must be applied again after each binding.
                dgrvIon.DataSource = basicTable;
                dgrvIon.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgrvIon.Columns[0].Width = 160;
                dgrvIon.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgrvIon.ColumnHeadersDefaultCellStyle.Font = new Font(dgrvIon.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
                dgrvIon.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgrvIon.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue;
                dgrvIon.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                dgrvIon.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrvIon.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrvIon.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                // The properties table is built in a fixed order: flow, temperature, pressure,
                // TDS, pH, alkalinity, hardness, density and ionic strength. Export reads rows 1,
                // 4 and 5 by position.
                basicTable = new DataTable();
                DataColumn dc1 = new DataColumn("Parameter");
                DataColumn dc2 = new DataColumn("Value");

                if (Globals.cmbLanguage == "Chinese")
                {
                    dc1 = new DataColumn("参数");
                    dc2 = new DataColumn("值");
                }

                basicTable.Columns.Add(dc1);
                basicTable.Columns.Add(dc2);

                float f = 0;

                f = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].Flow;
                // Every value in this table maps NaN to 0 before formatting, so a stream that was
                // never calculated shows 0.00 instead of NaN.
                if (float.IsNaN(f)) f = 0;
                basicTable.Rows.Clear();
                DataRow dr1 = basicTable.NewRow();
                // The unit text comes from UnitHelper for the same FlowUnit that ToExtFlow
                // converts to, so the label and the value agree.
                dr1[0] = "Flow, " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "流量, " + UnitHelper.GetUnitName(3, UnitHelper.FlowUnit);
                }
                dr1[1] = UnitHelper.ToExtFlow(f, UnitHelper.FlowUnit).ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                f = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].Temperature;

                if (float.IsNaN(f)) f = 0;
                dr1[0] = "Temperature, " + UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "\u00A0温度, " + UnitHelper.GetUnitName(1, UnitHelper.TempUnit);
                }
                // Converts the stored temperature to the display unit. Export converts it back
                // with ToIntTemp.
                dr1[1] = UnitHelper.ToExtTemp(f, UnitHelper.TempUnit).ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                // Copies stream 32's pressure onto stream 31 in the shared streams data before
                // reading. The change remains after the form closes.
                WinflowsData.streams[31].Pressure = WinflowsData.streams[32].Pressure;
                f = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].Pressure;
                if (float.IsNaN(f)) f = 0;
                dr1[0] = "Pressure, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "压力, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                }
                dr1[1] = UnitHelper.ToExtPres(f, UnitHelper.PresUnit).ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                dr1[0] = "TDS, mg/l";
                // TDS, pH and alkalinity are shown without unit conversion.
                f = StreamsHelper.GetStreamTDS(Convert.ToInt32(e.Node.Name));
                if (float.IsNaN(f)) f = 0;
                dr1[1] = f.ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                f = WinflowsData.streams[Convert.ToInt32(e.Node.Name)].PH;
                if (float.IsNaN(f)) f = 0;
                dr1[0] = "pH";
                dr1[1] = f.ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                dr1[0] = "Alkalinity, ppm CaCO3";
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "碱度, ppm as CaCO3";
                }
                f = StreamsHelper.GetStreamAlkalinity(Convert.ToInt32(e.Node.Name));
                if (float.IsNaN(f)) f = 0;
                dr1[1] = f.ToString("0.000");
                basicTable.Rows.Add(dr1);


                dr1 = basicTable.NewRow();
                // Sum of the "ppm as CaCO3" column of the first two composition rows; for example,
                // 120 + 40 shows as "160.00". At least two rows are needed.
                f = Convert.ToSingle(ionTable.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(ionTable.Rows[1]["ppm as CACO3"]);
                if (float.IsNaN(f)) f = 0;
                dr1[0] = "Hardness, ppm as CaCO3 ";
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "硬度, ppm as CaCO3";
                }
                dr1[1] = f.ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                dr1[0] = "Density, kg/m3";
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "密度, kg/m3";
                }
                // Converts the composition to grams of solute per kg of water, then to weight
                // percent; DensityFromMolal combines that with the temperature set at the top.
                double temp = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(StreamsHelper.GetStreamComposition(Convert.ToInt32(e.Node.Name))));

                f = (float)Chemistry.DensityFromMolal(temp, Globals.Temperature);
                if (float.IsNaN(f)) f = 0;
                dr1[1] = f.ToString("0.00");
                basicTable.Rows.Add(dr1);

                dr1 = basicTable.NewRow();
                f = (float)Chemistry.IonicStrengthMolal(StreamsHelper.GetStreamComposition(Convert.ToInt32(e.Node.Name)));
                if (float.IsNaN(f)) f = 0;
                dr1[0] = "Ionic Strength";
                if (Globals.cmbLanguage == "Chinese")
                {
                    dr1[0] = "离子强度";
                }
                dr1[1] = f.ToString("0.00");
                basicTable.Rows.Add(dr1);

                dgrvBasic.DataSource = basicTable;
                dgrvBasic.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgrvBasic.Columns[0].Width = 160;
                dgrvBasic.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgrvBasic.ColumnHeadersDefaultCellStyle.Font = new Font(dgrvBasic.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
                dgrvBasic.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgrvBasic.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue;
                dgrvBasic.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                dgrvBasic.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrvBasic.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrvBasic.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                basicTable = new DataTable();
                DataColumn dc11 = new DataColumn("Parameter");
                DataColumn dc22 = new DataColumn("Value");

                if (Globals.cmbLanguage == "Chinese")
                {
                    dc11 = new DataColumn("参数");
                    dc22 = new DataColumn("值");
                }

                basicTable.Columns.Add(dc11);
                basicTable.Columns.Add(dc22);

                ArrayList arrListData = new ArrayList();
                // The saturation rows take items from this list out of order (0, 1, 4, 2, 3, 8, 6,
                // 7, 10, 11), so the list must hold at least 12 items.
                arrListData = StreamsHelper.CalculateStreamSaturation(Convert.ToInt32(e.Node.Name));

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[0][0] = "BaSO4 Saturation";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[0][0] = "BaSO4 饱和度"; }
                // The "0%" format multiplies by 100, so a ratio of 1.23 shows as "123%".
                basicTable.Rows[0][1] = Utilities.GetValue(arrListData[0]).ToString("0%");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[1][0] = "CaF2 Saturation";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[1][0] = "CaF2 饱和度"; }
                basicTable.Rows[1][1] = Utilities.GetValue(arrListData[1]).ToString("0%");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[2][0] = "CaSO4 Saturation";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[2][0] = "CaSO4 饱和度"; }
                basicTable.Rows[2][1] = Utilities.GetValue(arrListData[4]).ToString("0%");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[3][0] = "SiO2 Saturation";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[3][0] = "SiO2 饱和度"; }
                basicTable.Rows[3][1] = Utilities.GetValue(arrListData[2]).ToString("0%");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[4][0] = "SrSO4 Saturation";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[4][0] = "SrSO4 饱和度"; }
                basicTable.Rows[4][1] = Utilities.GetValue(arrListData[3]).ToString("0%");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[5][0] = "Struvite Saturation";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[5][0] = "磷酸氨镁 饱和度"; }
                basicTable.Rows[5][1] = Utilities.GetValue(arrListData[8]).ToString("0%");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[6][0] = "Langelier Index";
                if (Globals.cmbLanguage == "Chinese") basicTable.Rows[6][0] = "拉格朗日指数";
                // The two indices are shown as plain numbers with two decimals, not as
                // percentages.
                basicTable.Rows[6][1] = Utilities.GetValue(arrListData[6]).ToString("0.00");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[7][0] = "Stiff-Davis Index";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[7][0] = "史蒂夫-戴维斯 指数"; }
                basicTable.Rows[7][1] = Utilities.GetValue(arrListData[7]).ToString("0.00");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[8][0] = "Osmotic Pressure, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit);
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[8][0] = " "+"渗透压, " + UnitHelper.GetUnitName(2, UnitHelper.PresUnit); }
                // Osmotic pressure is formatted without unit conversion, although its label uses
                // the current pressure unit name.
                basicTable.Rows[8][1] = Utilities.GetValue(arrListData[10]).ToString("0.00");

                basicTable.Rows.Add(basicTable.NewRow());
                basicTable.Rows[9][0] = "Conductivity at 25°C, µS/cm ";
                if (Globals.cmbLanguage == "Chinese") { basicTable.Rows[9][0] = "电导率  25°C，µS/cm"; }
                // Below 10 one decimal is kept, so 8.46 becomes "8.5"; otherwise the value is
                // rounded to a whole number, so 245.6 becomes "246".
                if (Utilities.GetValue(arrListData[11]) < 10)
                    basicTable.Rows[9][1] = Utilities.GetValue(arrListData[11]).ToString("0.0");
                else
                    basicTable.Rows[9][1] = Utilities.GetValue(arrListData[11]).ToString("0");

                dgrdSaturation.DataSource = basicTable;
                dgrdSaturation.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgrdSaturation.Columns[0].Width = 160;
                dgrdSaturation.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgrdSaturation.ColumnHeadersDefaultCellStyle.Font = new Font(dgrdSaturation.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
                dgrdSaturation.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgrdSaturation.Columns[0].DefaultCellStyle.BackColor = Color.AliceBlue;
                dgrdSaturation.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                dgrdSaturation.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrdSaturation.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgrdSaturation.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Only percentage rows are checked. The % sign is removed and rows above 100 are
                // shown in bold; for example, "123%" becomes 123, which is bold, while "100%"
                // stays regular.
                foreach (DataGridViewRow dr in dgrdSaturation.Rows)
                {
                    if (!dr.Cells[1].Value.ToString().Contains("%")) continue;
                    string s = string.Format("{0:N}", dr.Cells[1].Value);
                    s = s.Replace("%", string.Empty);
                    if (Utilities.GetValue(s) > 100)
                        dr.DefaultCellStyle.Font = new Font(dgrdSaturation.DefaultCellStyle.Font, FontStyle.Bold);
                }
            }
            // Runs on every selection; the casts give null while a grid has never been bound.
            Globals.dgrdIonComp = (DataTable)dgrvIon.DataSource;
            Globals.dgrdBasic = (DataTable)dgrvBasic.DataSource;
            Globals.dgrdSatur = (DataTable)dgrdSaturation.DataSource;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Without a selected node there is no stream number to export.
            if (trvStream.SelectedNode == null)
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = Application.StartupPath;
            dlg.DefaultExt.Equals(".CSV");
            // The filter limits the dialog to .csv files.
            dlg.Filter = "Comma Seperated Values (CSV)| *.csv";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                StreamWriter thisStreamWriter = null;
                try
                {
                    // File.Create replaces any existing file of that name.
                    thisStreamWriter = new StreamWriter(File.Create(dlg.FileName));

                    string strData = "";
                    // The title uses the node's display text, so it follows the form's language.
                    thisStreamWriter.WriteLine("Water Composition of " + trvStream.SelectedNode.Text);
                    strData = "Ion,mg/l,meq/l,PPM as CaCO3,Molal";
                    thisStreamWriter.WriteLine(strData);

                    DataTable ionTable = new DataTable();
                    ionTable = StreamsHelper.GetStreamCompositionForOutput(Convert.ToInt32(trvStream.SelectedNode.Name));
                    if (ionTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in ionTable.Rows)
                        {
                            // Rows with IonID 10 are left out, and only IonIDs below 20 are
                            // written. Molal uses scientific notation, so 0.000123 is written as
                            // "1.23e-04".
                            if (Convert.ToInt32(dr["IonID"]) == 10)
                            {
                                continue;
                            }
                            if (Convert.ToInt32(dr["IonID"]) < 20)
                                thisStreamWriter.WriteLine(dr["Ion"].ToString() + "," + string.Format("{0:0.00}", dr["mg/l"]) + "," + string.Format("{0:0.0000}", dr["meq/l"])
                                    + "," + string.Format("{0:0.00}", dr["ppm as CaCO3"]) + "," + string.Format("{0:0.00e+00}", dr["molal"]));
                        }
                        // Reads rows 5, 1 and 4 of the properties grid, which hold alkalinity,
                        // temperature and pH in the order AfterSelect adds them.
                        thisStreamWriter.WriteLine("Alkalinity," + string.Format("{0:0.00}", dgrvBasic.Rows[5].Cells[1].Value));
                        // The grid shows temperature in the display unit; ToIntTemp converts it
                        // back before it is written.
                        thisStreamWriter.WriteLine("Temperature (" + UnitHelper.GetUnitName(1, 2) + ")," + UnitHelper.ToIntTemp(Utilities.GetValue(dgrvBasic.Rows[1].Cells[1].Value), UnitHelper.TempUnit).ToString("0.00"));
                        thisStreamWriter.WriteLine("pH," + string.Format("{0:0.00}", dgrvBasic.Rows[4].Cells[1].Value));
                    }
                    // The writer is closed here only after all lines are written.
                    thisStreamWriter.Close();
                }
                catch (ApplicationException ex)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show(ex.Message, "Stream Data");
                    else
                        MessageBox.Show(ex.Message, "流股数据");

                    return;
                }
                catch (Exception exx)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show(exx.Message, "Stream Data");
                    else
                        MessageBox.Show(exx.Message, "流股数据");
                    return;
                }
            }
        }

        /// <summary>
        /// Clicking still closes a modal dialog, because the designer sets the button's
        /// DialogResult to Cancel; this handler adds nothing to that.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }
    }
}
