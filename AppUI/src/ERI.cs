/*
 * Shows and edits the energy recovery device parameters kept in WinflowsData.WorkExchanger.
 * UnitOps_Load reads the device kind from ERDLocator, hides the inherited analysis tabs and fills
 * the feed labels from a flowsheet stream. It then calls LoadWorkExchangerGrid, which splits a
 * copy of the table by ParamType into four grids, converts values to display units and records
 * input values in the temp fields. Events on the input grid validate entries, lock or unlock the
 * efficiency rows by mode and keep the temp fields current. btnOK_Click compares the temp fields
 * with the saved rows to set recalculation flags, rebuilds the table in internal units, and may
 * recalculate, reload and report errors.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace AppUI
{
	/// <summary>
	/// The energy recovery device form, built on UnitOps. It hides the analysis tabs and edits the
	/// WorkExchanger table through four grids.
	/// </summary>
	public class ERI : AppUI.UnitOps
	{
		#region Variables

		/// <summary>
		/// Composition of the feed stream picked in UnitOps_Load; its row count decides whether the
		/// feed labels and activity coefficients are filled at all.
		/// </summary>
		public DataTable dtStreamComposition;
		public DataTable dtConcStreamComposition;
		public DataTable dtAntiscalants;

		/// <summary>
		/// Feed flow read from streamName during load when composition rows exist; it stays 0
		/// otherwise.
		/// </summary>
		private float flow;

		/// <summary>
		/// The feed readings below are taken from streamName during load; a reading of 0 or less
		/// makes its label show a fallback text instead of the value.
		/// </summary>
		private float temperature;
		private float pH;
		private float sdi;
		private float tds;
		private float alkalinity;
		private float fouling;
		/// <summary>
		/// Whole-number recovery from FlowSpecification Recovery1; 0 makes the label show 75.
		/// </summary>
		private int recovery = 0;
		private int concRecovery = 0;

		private float concFlow;
		private float concFlux;
		private float concTemperature;
		private float concpH;
		private float concSDI;
		private float concTurbidity;
		private float concFouling;
		private float concTDS;
		private float concAlkalinity;
		private float concSaltPassage;
		/// <summary>
		/// Stream number the feed readings come from, picked by flowsheet layout in UnitOps_Load;
		/// for example a single stage layout gives 5, and a two-pass layout with a Recycle3 flow
		/// above zero gives 6.
		/// </summary>
		private int streamName = 0;
		/// <summary>
		/// Concentrate stream number picked with streamName: 8 for single stage, 10 for the pass
		/// layouts, 15 for two stage, else 0.
		/// </summary>
		private int streamNameConc = 0;

		#endregion Variables
		/// <summary>
		/// 1 selects work exchanger titles, and 2 selects the pressure exchanger leakage default.
		/// Any other value takes the pressure exchanger titles.
		/// </summary>
		private int erdId = 0;
		/// <summary>
		/// groupBox2, groupBox3, groupBox4 and their labels and grid sit on tabPage2, which
		/// UnitOps_Load removes from tabControl1, so they are built but not shown.
		/// </summary>
		protected System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Read-only grid inside groupBox2 on the removed concentrate tab.
		/// </summary>
		protected System.Windows.Forms.DataGridView dgrdConcWaterWork;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lblConcConductivity;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		protected System.Windows.Forms.Label lblConcPi;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		protected System.Windows.Forms.Label lblConcLSI;
		private System.Windows.Forms.Label label18;
		protected System.Windows.Forms.Label lblConcCCPP;
		private System.Windows.Forms.Label label21;
		protected System.Windows.Forms.Label lblConcStruvite;
		private System.Windows.Forms.Label label25;
		protected System.Windows.Forms.Label lblConcCaPO4;
		private System.Windows.Forms.Label label29;
		protected System.Windows.Forms.Label lblConcSrSO4;
		private System.Windows.Forms.Label label32;
		protected System.Windows.Forms.Label lblConcSiO2;
		private System.Windows.Forms.Label label34;
		protected System.Windows.Forms.Label lblConcBaSO4;
		protected System.Windows.Forms.Label lblConcCaSO4;
		protected System.Windows.Forms.Label lblConcCaF2;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		/// <summary>
		/// groupBox4 holds the concentrate parameter labels; LoadTranslate still sets its title and
		/// some of its label texts.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox4;
		protected System.Windows.Forms.Label lblConcFlux;
		protected System.Windows.Forms.Label lblConcSalt;
		protected System.Windows.Forms.Label lblConcRecovery;
		protected System.Windows.Forms.Label lblConcFouling;
		protected System.Windows.Forms.Label lblConcSDI;
		protected System.Windows.Forms.Label lblConcTurbidity;
		protected System.Windows.Forms.Label lblConcTemperature;
		private System.Windows.Forms.Label label48;
		protected System.Windows.Forms.Label lblConcPH;
		protected System.Windows.Forms.Label lblConcTDS;
		protected System.Windows.Forms.Label lblTotalConcAlkalinity;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Label label54;
		protected System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label59;
		protected System.Windows.Forms.Label label60;
		private System.Windows.Forms.Label label61;
		/// <summary>
		/// The grid page added to the inherited tabControl1; after load it is the only page left
		/// and is selected.
		/// </summary>
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox8;
		/// <summary>
		/// Input grid, filled with ParamType 1 rows; it is the only grid whose cell events are
		/// wired, and rows are addressed by fixed position.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdWorkExch1;
		private System.Windows.Forms.GroupBox groupBox9;
		/// <summary>
		/// Performance grid, ParamType 2; row 0 holds the model selector and the other rows stay
		/// read-only.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdWorkExch2;
		private System.Windows.Forms.GroupBox groupBox10;
		/// <summary>
		/// Power results grid, ParamType 4; display only.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdWorkExch5;
		private System.Windows.Forms.GroupBox groupBox13;
		/// <summary>
		/// Circulation or booster pump grid, ParamType 3; display only.
		/// </summary>
		private System.Windows.Forms.DataGridView dgrdWorkExch4;
		/// <summary>
		/// The designer gives btnCancel DialogResult.Cancel as well as the Click handler.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// btnOK has no DialogResult, so pressing it runs btnOK_Click and leaves the form open.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// True only between the start of the label setup in UnitOps_Load and the end of
		/// LoadWorkExchangerGrid there.
		/// </summary>
		private bool isLoad = false;
		/// <summary>
		/// Source of the master work exchanger view via GetWorkExchangerData, fetched on load and
		/// again after each OK with ERI enabled.
		/// </summary>
		WinflowsCalcDLL.Data.DAL objWorkExch = new WinflowsCalcDLL.Data.DAL();
		/// <summary>
		/// These hold the last grid values in display units. btnOK compares them with the saved
		/// rows to decide which recalculation is needed.
		/// </summary>
		double tempDP = 0;
		/// <summary>
		/// tempLeakage follows ParamID 3, tempPowerCost ParamID 4, and tempCPEff, tempCPMEff and
		/// tempCPVEff ParamIDs 5, 6 and 7.
		/// </summary>
		double tempLeakage = 0;
		double tempPowerCost = 0;
		double tempCPEff = 0;
		double tempCPMEff = 0;
		double tempCPVEff = 0;
		/// <summary>
		/// Set when cost of power or an efficiency differs from the saved row, and cleared after
		/// CalculateWorkExchanger runs.
		/// </summary>
		bool IsExchangerNeedsformCal = false;
		/// <summary>
		/// Stays null unless designer components are added, which Dispose checks before disposing.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region Constructor

		/// <summary>
		/// base() builds the inherited UnitOps controls first, so InitializeComponent can add
		/// tabPage4 to tabControl1 and suspend layout on inherited pages and groups.
		/// </summary>
		public ERI(): base()
		{
			// Required for designer support
			InitializeComponent();
		}

		#endregion Constructor
		#region Methods

		#region BtnClick events

		#region UnitOps_Load

		/// <summary>
		/// Load runs in a fixed order: erdId is read, the base handler runs, tabs are removed and
		/// titles set, feed labels filled, saved names refreshed, grids built, and translation
		/// applied last.
		/// </summary>
		protected override void UnitOps_Load(object sender, System.EventArgs e)
		{
	        // erdId comes from the first cell of ERDLocator. It stays 0 when the table is empty,
	        // and 0 takes the pressure exchanger titles below.
	        if (WinflowsData.ERDLocator.Rows.Count > 0)
            {
                // Convert.ToInt32 throws for DBNull or non-numeric text; a value of 2 or any value
                // other than 1 takes the pressure exchanger titles.
                erdId = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
            }
            // The base handler runs before the tab and label changes below, so those changes are
            // applied over whatever the base load sets.
            base.UnitOps_Load(sender, e);

            // Remove the Concentrate Anaylsis & Composition tabpage.
            tabControl1.TabPages.Remove(tabPage2);
            // The two analysis tabs are removed, so the grid tab is the only one left, at index 0.
            tabControl1.TabPages.Remove(tabPage1);

            // To highlight the Grid tab by default. Mono shows no page after the selected one was
            // removed until the selection changes, hence the step through -1.
            tabControl1.SelectedIndex = -1;
            tabControl1.SelectedIndex = 0;

            if (erdId == 1)
            {
                this.Text = "Work Exchanger";
                // groupBox11 is inherited from UnitOps; only its title is set here, with the same
                // device word as the form title.
                groupBox11.Text = "Work Exchanger Feed Water Analysis";
                groupBox9.Text = "Work Exchanger Performance";
                groupBox10.Text = "Work Exchanger Power Results";
                // SelectedTab is the tab chosen by SelectedIndex above, so that assignment must
                // come first.
                tabControl1.SelectedTab.Text = "Work Exchanger";
            }
            else
            {
                this.Text = "Pressure Exchanger";
                groupBox11.Text = "Pressure Exchanger Feed Water Analysis";
                groupBox9.Text = "Pressure Exchanger Performance";
                groupBox10.Text = "Pressure Exchanger Power Results";
                tabControl1.SelectedTab.Text = "Pressure Exchanger";
            }
            // Places the inherited feed water grid 35 pixels from the top of its container.
            dgrdWaterWork.Top = 35;
            // label17 shows the name of the current pressure unit.
            label17.Text=UnitHelper.GetUnitName(UnitType.Pressure,UnitHelper.PresUnit);
            isLoad = true;
            #region Temperature UOM Conversion
            // The temperature unit is appended in brackets. LoadTranslate, called at the end of
            // load, replaces this text when the language is Chinese.
            Temperature.Text = Temperature.Text + " (" + UnitHelper.GetUnitName(UnitType.Temperature, UnitHelper.TempUnit) + ")";
            // label60 sits on the removed concentrate tab; it still gets the unit suffix and, in
            // Chinese, is overwritten by LoadTranslate.
            label60.Text = label60.Text + " (" + UnitHelper.GetUnitName(UnitType.Temperature, UnitHelper.TempUnit) + ")";
			#endregion Temperature UOM Conversion
        
            // Stream numbers depend on the flowsheet layout. If no layout flag is set, both stay
            // 0.
            if (FlowsheetData.isSingleStage)
            {
                // Single stage reads feed from stream 5 and concentrate from stream 8.
                streamName = 5;
                streamNameConc = 8;
            }
            else if (FlowsheetData.isTwoPass || FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
            {
                // In two- and three-pass layouts, a Recycle3 or Recycle5 flow above zero moves the
                // feed reading from stream 5 to stream 6.
                if (Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle3"]) > 0 || Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Recycle5"]) > 0)
                    streamName = 6;
                else
                    streamName = 5;
                // All three pass layouts share concentrate stream 10 whatever the feed stream.
                streamNameConc = 10;
            }
            else if (FlowsheetData.isTwoStage)
            {
                // Two stage reads feed from stream 5 and concentrate from stream 15.
                streamName = 5;
                streamNameConc = 15;
            }
            // Called even when no layout flag matched and streamName is still 0.
            dtStreamComposition = StreamsHelper.GetStreamCompositionForOutput(streamName);
            // With no composition rows, the labels keep their designer text and the stream fields
            // stay 0.
            if (dtStreamComposition.Rows.Count > 0)
            {
                flow = StreamsHelper.GetStreamFlow(streamName);
                // The raw reading goes to CalculateActCoefAndKii below; only the label shows the
                // ToExtTemp value with two decimals, for example 25.123 shown as 25.12 when no
                // conversion applies.
                temperature = StreamsHelper.GetStreamTemperature(streamName);
                // The fallback 25 is shown as written and is not passed through ToExtTemp.
                if (temperature <= 0) lblTemperature.Text = "25";
                else lblTemperature.Text = UnitHelper.ToExtTemp(temperature, UnitHelper.TempUnit).ToString("0.00");
                pH = StreamsHelper.GetStreampH(streamName);
                // pH and SDI at or below 0 show 7 and 4; positive values use default float
                // formatting.
                if (pH <= 0) lblPH.Text = "7";
                else lblPH.Text = pH.ToString();
                sdi = StreamsHelper.GetStreamSDI(streamName);
                if (sdi <= 0) lblSDI.Text = "4";
                else lblSDI.Text = sdi.ToString();
                tds = StreamsHelper.GetStreamTDS(streamName);
                // TDS is concatenated with default float formatting; zero or negative TDS leaves
                // the label empty rather than showing a fallback.
                if (tds > 0) lblTDS.Text = "" + tds;
                else lblTDS.Text = "";
                alkalinity = StreamsHelper.GetStreamAlkalinity(streamName);
                // Alkalinity shows two decimals, for example 123.456 becomes 123.46; zero or less
                // leaves the label empty.
                if(alkalinity > 0) lblTotalAlkalinity.Text = alkalinity.ToString("0.00");
                else lblTotalAlkalinity.Text = "";
                // Convert.ToUInt16 throws for values outside 0 to 65535. A recovery of 0 shows the
                // fallback 75.
                recovery = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
                if(recovery > 0) lblRecovery.Text = recovery.ToString();
                else lblRecovery.Text = "75";
                // fouling keeps its initial 0 in this class, so the label shows the 0.90 fallback.
                if (fouling <= 0) lblFouling.Text = "0.90";
                else lblFouling.Text = fouling.ToString();

                // The same ionic strength and temperature go to both CalculateActCoefAndKii
                // variants.
                Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(streamName), temperature);
                Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(streamName), temperature, true);
            }
            // Fetched before the language check so its names can be copied into saved rows, and
            // passed on as the grid source when WorkExchanger is empty.
            System.Data.DataView dvWorkExch = objWorkExch.GetWorkExchangerData();
            if (WinflowsData.WorkExchanger.Rows.Count > 0)
            {
                // ToTable takes a copy of the view's rows, so the name loops below read it without
                // touching the view's filter.
                DataTable dtView = dvWorkExch.ToTable();
                // Parameter names in the saved rows are replaced with names from the master view,
                // matched by ParamID. This way saved files show current names. For any other
                // language the names stay as saved.
                if (Globals.cmbLanguage == "Chinese")
                {
                    // Every master row is checked against every saved row; each saved row whose
                    // ParamID matches takes the master Parameter text, and unmatched saved rows
                    // keep theirs.
                    foreach (DataRow dtRow in dtView.Rows)
                    {
                        foreach (DataRow dtRow1 in WinflowsData.WorkExchanger.Rows)
                        {
                            if (dtRow["ParamID"].ToString() == dtRow1["ParamID"].ToString())
                                dtRow1["Parameter"] = dtRow["Parameter"];
                        }
                    }
                }
                else if (Globals.cmbLanguage == "English")
                {
                    foreach (DataRow dtRow in dtView.Rows)
                    {
                        foreach (DataRow dtRow1 in WinflowsData.WorkExchanger.Rows)
                        {
                            if (dtRow["ParamID"].ToString() == dtRow1["ParamID"].ToString())
                                dtRow1["Parameter"] = dtRow["Parameter"];
                        }
                    }
                }
            }
            // The master view goes along as the fallback source for when no saved rows exist.
            LoadWorkExchangerGrid(dvWorkExch);
            // Cleared once the grids are built, before translation runs.
            isLoad = false;
            // Called last so the Chinese titles replace the English ones set above.
            LoadTranslate();
        }
        
        #endregion UnitOps_Load
        /// <summary>
        /// Changes texts only when the language is Chinese; for any other value the English texts
        /// from load and the designer remain.
        /// </summary>
        private void LoadTranslate()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                // The culture must be set before ControlValue lookups so they read the ERI
                // resource strings.
                Utility.SettingCulture("AppUI.ChineseResx.ERI");

                // Uses the same erdId split as load: 1 takes work exchanger titles, anything else
                // pressure exchanger titles.
                if (erdId == 1)
                {
                    this.Text = "功交换器";
                    groupBox11.Text = "功交换器进水水质分析";
                    groupBox9.Text = "功交换器性能";
                    groupBox10.Text = "功交换器功率结果";
                    // SelectedTab is the grid page selected during load.
                    tabControl1.SelectedTab.Text = "功交换器";
                }
                else
                {
                    this.Text = "压力交换器";
                    groupBox11.Text = "压力交换器进水水质分析";
                    groupBox9.Text = "压力交换器性能";
                    groupBox10.Text = "压力交换器功率结果";
                    tabControl1.SelectedTab.Text = "压力交换器";
                }
                //------------------ Labels -------------------// 
                label2.Text = "选择水类型";
                // tabPage1 and tabPage2 were removed from tabControl1 during load, so these titles
                // land on pages that are not shown.
                tabPage1.Text = Utility.ControlValue("strFeedWaterAnalysis");
                tabPage2.Text = Utility.ControlValue("strConcWaterAnalysis");
                groupBox5.Text = Utility.ControlValue("strgroupBox5");
                TotalAlkalinity.Text = Utility.ControlValue("strTotalAlkalinity");
                Temperature.Text = Utility.ControlValue("strTemperature");
                Recovery.Text = Utility.ControlValue("strRecovery2");
                labelSnDI.Text = Utility.ControlValue("strlabelSnDI");
                label10.Text = Utility.ControlValue("strlabel10");
                label23.Text = Utility.ControlValue("strConductivity");
                lblNote.Text = Utility.ControlValue("strNote");
                // Button captions come from the resource set chosen by SettingCulture above.
                btnOK.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");

                // groupBox2 and the labels set through label54 all belong to the removed
                // concentrate tab.
                groupBox2.Text = Utility.ControlValue("strERIconc");
                label1.Text = Utility.ControlValue("strWaterType");
                label2.Text = Utility.ControlValue("strWaterlabel");
                label59.Text = Utility.ControlValue("strTotalAlkalinity");
                label60.Text = Utility.ControlValue("strTemperature");
                label52.Text = Utility.ControlValue("strRecovery2");
                label14.Text = Utility.ControlValue("strlabel10");
                label11.Text = Utility.ControlValue("strConductivity");
                groupBox4.Text = Utility.ControlValue("strgroupBox5");
                label56.Text = Utility.ControlValue("strTurbidity");
                label58.Text = Utility.ControlValue("strFoulingAllowance");
                label54.Text = Utility.ControlValue("strSlopelbl");
                label54.Text = Utility.ControlValue("strStruvite");
                // groupBox8 and groupBox13 hold the input and pump grids on the visible page;
                // groupBox9 and groupBox10 got their titles from the erdId branch above.
                groupBox8.Text = Utility.ControlValue("strGB08");
                groupBox13.Text = Utility.ControlValue("strGB013");

            }
        }
        #region User Functions

        #region LoadWorkExchangerGrid
        /// <summary>
        /// Populates the work exchanger grids.
        /// </summary>
        private void LoadWorkExchangerGrid(DataView dvWorkExchanger)
		{
            //------------- Work Exchanger Grid  -------------///
            DataTable dtWorkExcng = WinflowsData.WorkExchanger.Copy();
            // The grid works on a copy, so the row filters and the unit conversions below never
            // touch WinflowsData.WorkExchanger. btnOK writes the grid tables back.
            DataView dvWorkExcng = dtWorkExcng.DefaultView;
            // This count is repeated before each grid, and from the second time on the previous
            // RowFilter is still set, so it counts the previous grid's rows rather than the whole
            // copy.
            if (dvWorkExcng.ToTable().Rows.Count > 0)
            {
                // IsFileExists is true when saved rows exist. In that case the defaults below are
                // not applied and the stored values are kept.
                Globals.IsFileExists = true;
                // ParamType splits the parameters across the grids: 1 inputs, 2 performance, 3
                // circulation pump, 4 power results.
                dvWorkExcng.RowFilter = "ParamType = 1";
                // ToTable makes a new table, so grid edits go to that table and not to dtWorkExcng
                // or the master view.
                dgrdWorkExch1.DataSource = dvWorkExcng.ToTable();
            }
            else
            {
                Globals.IsFileExists = false;
                // Without saved rows the master view from GetWorkExchangerData is shown instead.
                // Its RowFilter is changed again for each later grid.
                dvWorkExchanger.RowFilter = "ParamType = 1";
                // The master view's filter is left at ParamType 1 until the performance section
                // changes it.
                dgrdWorkExch1.DataSource = dvWorkExchanger.ToTable();
            }

            // WorkExchID, UnitID, ParamType and ParamID stay in the bound table so btnOK can write
            // complete rows back, but are hidden from the user.
            dgrdWorkExch1.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch1.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch1.Columns["WorkExchID"].ReadOnly = true;

            // Parameter and Unit act as read-only labels; only the Value column can be edited.
            dgrdWorkExch1.Columns["Parameter"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch1.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch1.Columns["Parameter"].ReadOnly = true;
            dgrdWorkExch1.Columns["Parameter"].Width = 200;
            
            dgrdWorkExch1.Columns["Unit"].ReadOnly = true;
            dgrdWorkExch1.Columns["Unit"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch1.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch1.Columns["Unit"].Width = 60;

            dgrdWorkExch1.Columns["UnitID"].Visible = false;
            dgrdWorkExch1.Columns["ParamType"].Visible = false;
            dgrdWorkExch1.Columns["ParamID"].Visible = false;
            // Sorting is off because rows are addressed by position, such as Rows[0] for the mode
            // cell and rows 7 to 11 for computed values.
            dgrdWorkExch1.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch1.Columns["Value"].Width = 99;
            dgrdWorkExch1.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Keeps the font family of the current default style but sets 9 points regular in
            // place of the designer's bold style.
            dgrdWorkExch1.DefaultCellStyle.Font = new System.Drawing.Font(dgrdWorkExch1.DefaultCellStyle.Font.FontFamily, 9, FontStyle.Regular, GraphicsUnit.Point);

            if (Globals.cmbLanguage == "Chinese")
            {
                dgrdWorkExch1.Columns["Parameter"].HeaderText = "参数";
                dgrdWorkExch1.Columns["Unit"].HeaderText = "单位";
                dgrdWorkExch1.Columns["Value"].HeaderText = "值";
            }

            // Grid positions are fixed. Rows 0 to 6 are inputs and rows 7 to 11 are computed. The
            // input grid must therefore have at least 12 rows, or these indexers throw.
            for (int i = 7; i < 12; i++)
            {
                // Computed rows get the same AliceBlue shading as the read-only Parameter and Unit
                // columns.
                dgrdWorkExch1.Rows[i].Cells["Value"].ReadOnly = true;
                dgrdWorkExch1.Rows[i].Cells["Value"].Style.BackColor = System.Drawing.Color.AliceBlue;
            }

            // set the color of the users can modify the value[0-6]
            for (int i = 0; i < 7; i++)
            {
                // Row 0 gets these colours here and again below, after its cell is replaced by the
                // combo cell, which starts without them.
                dgrdWorkExch1.Rows[i].Cells["Value"].Style.BackColor = System.Drawing.Color.SeaShell;
                dgrdWorkExch1.Rows[i].Cells["Value"].Style.ForeColor = System.Drawing.Color.Blue;
            }

            //------------------ Cell Formatting -------------// 
            //---- Cell Type ----//
            DataGridViewComboBoxCell comboCell0 = new DataGridViewComboBoxCell();
            dgrdWorkExch1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgrdWorkExch1_EditingControlShowing);

            // The mode list stores 0 for Manual and 1 for Auto. The cell value is the id, not the
            // text.
            DataTable drp = new DataTable("YesNo");
            // id is typed double so the list ids and the stored 0 or 1 in the Value cell compare
            // equal when the combo looks up its display text.
            drp.Columns.Add("id", typeof(double));
            drp.Columns.Add("desc", typeof(string));
            drp.Rows.Add(0, "Manual");
            drp.Rows.Add(1, "Auto");

            comboCell0.DataSource = drp;
            comboCell0.DisplayMember = "desc";
            comboCell0.ValueMember = "id";

            //DataGridViewComboBoxDisplayStyle Properties //
            comboCell0.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;

            // Row 0 holds the Manual or Auto mode selector in place of a text cell.
            dgrdWorkExch1.Rows[0].Cells["Value"] = comboCell0;
            // The new cell takes the editable colours of rows 0 to 6.
            dgrdWorkExch1.Rows[0].Cells["Value"].Style.BackColor = System.Drawing.Color.SeaShell;
            dgrdWorkExch1.Rows[0].Cells["Value"].Style.ForeColor = System.Drawing.Color.Blue;
            // Values are changed in the bound DataTable, and the grid shows them through binding.
            foreach (System.Data.DataRow row in (dgrdWorkExch1.DataSource as System.Data.DataTable).Rows)
            {                
                // UnitID picks the handling: 0 plain numbers, 2 pressure, 3 flow, 5 power; rows
                // with any other UnitID are left as stored.
                if (Convert.ToDouble(row["UnitID"]) == 0)
                {
                    if (Convert.ToDouble(row["ParamID"]) == 3 && Convert.ToDouble(row["ParamType"]) == 1)
                    {
                        if (Globals.cmbLanguage == "English")
                            row["Parameter"] = "Leakage (reject in HP out stream)";
                        else
                            row["Parameter"] = "泄漏(高压出口)";
                        // The leakage default is 3 for erdId 1 and 6 for erdId 2. Any other erdId
                        // gets no default.
                        if (erdId == 1)
                        {
                            // Defaults are written only for a new design; a saved file keeps its
                            // stored leakage.
                            if (!Globals.IsFileExists)
                                row["Value"] = "3";
                        }
                        else if (erdId == 2)
                        {
                            if (!Globals.IsFileExists)
                                row["Value"] = "6";
                        }
                        // tempLeakage is a percent with no unit conversion, so it compares
                        // directly with the saved value in btnOK.
                        tempLeakage = Convert.ToDouble(row["Value"]);
                    }                    
                    
                    //Efficiency from Container Pump
                    if (!Globals.IsFileExists)
                    {
                        if (Convert.ToDouble(row["ParamID"]) == 1)
                        {
                            // The default 1 matches the Auto entry of the mode list.
                            row["Value"] = "1";
                        }

                        // The cost of power default 0.1 lies inside the 0 to 10 range that
                        // CellEndEdit enforces for row 3.
                        if (Convert.ToDouble(row["ParamID"]) == 4)
                        {
                            row["Value"] = "0.1";
                            tempPowerCost = Convert.ToDouble(row["Value"]);
                        }

                        // Find needs a primary key on Pump and throws MissingPrimaryKeyException
                        // without one. When pump 1 is missing, ParamIDs 5 to 7 keep their stored
                        // values and the temp fields stay 0.
                        DataRow pumpData = WinflowsData.Pump.Rows.Find(1);
                        // A row whose ParamID is not 5, 6 or 7 is untouched by the pump lookup,
                        // even when pump 1 exists.
                        if (pumpData != null)
                        {
                            if (Convert.ToDouble(row["ParamID"]) == 5)
                            {
                                // New designs copy pump, motor and VFD efficiencies from pump 1,
                                // so the Auto default starts with those figures in the locked
                                // cells.
                                row["Value"] = pumpData["Efficiency"];
                                tempCPEff = Convert.ToDouble(row["Value"]);
                            }
                            else if (Convert.ToDouble(row["ParamID"]) == 6)
                            {
                                row["Value"] = pumpData["MotorEff"];
                                tempCPMEff = Convert.ToDouble(row["Value"]);
                            }
                            else if (Convert.ToDouble(row["ParamID"]) == 7)
                            {
                                row["Value"] = pumpData["VFDEff"];
                                tempCPVEff = Convert.ToDouble(row["Value"]);
                            }
                        }
                    }
                    else
                    {
                        // With a saved file, the temp fields take the stored values, so btnOK sees
                        // no change unless the user edits these cells.
                        if (Convert.ToDouble(row["ParamID"]) == 4)
                        {
                            tempPowerCost = Convert.ToDouble(row["Value"]);
                        }
                        if (Convert.ToDouble(row["ParamID"]) == 5)
                        {
                            tempCPEff = Convert.ToDouble(row["Value"]);
                        }
                        else if (Convert.ToDouble(row["ParamID"]) == 6)
                        {
                            tempCPMEff = Convert.ToDouble(row["Value"]);
                        }
                        else if (Convert.ToDouble(row["ParamID"]) == 7)
                        {
                            tempCPVEff = Convert.ToDouble(row["Value"]);
                        }
                    } 
                }
                else if(Convert.ToDouble(row["UnitID"]) == 2) // Pressure  UnitType 
                {
                    // A new design takes the default LP discharge pressure (already in display
                    // units); saved pressures are converted to display units.
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Pressure, UnitHelper.PresUnit);
                    // Only ParamID 2 of a new design takes the default; every other pressure row,
                    // and ParamID 2 from a file, is converted from internal units.
                    if (!Globals.IsFileExists && Convert.ToDouble(row["ParamID"]) == 2)
                    {
                        row["Value"] = Utilities.DefaultLPDischargePressure();
                    }
                    else
                    {
                        // btnOK reverses this with ToIntPres when it writes the row back.
                        row["Value"] = UnitHelper.ToExtPres( Convert.ToDouble(row["Value"]), UnitHelper.PresUnit);
                    }
                    if (Convert.ToDouble(row["ParamID"]) == 2)
                    {
                        // tempDP holds the display-unit value; btnOK converts the saved value
                        // before comparing.
                        tempDP = Convert.ToDouble(row["Value"]);
                    }
                }
                else if (Convert.ToDouble(row["UnitID"]) == 3) //Flow UnitType
                { 
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Flow, UnitHelper.FlowUnit);
                    // Flow and power rows swap in the current unit name and a converted value;
                    // btnOK reverses them with ToIntFlow and ToIntPower.
                    row["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 5) //Power UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Power, UnitHelper.PowerUnit);
                    row["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit);
                }
            }
            {
                // Column 6 is the Value column; the table columns are WorkExchID, UnitID,
                // ParamType, ParamID, Parameter, Unit, Value. The comparison is against the
                // display text of the mode list, and that list only holds the English words.
                if (dgrdWorkExch1[6, 0].EditedFormattedValue.Equals("Auto"))
                {
                    // Same lock rule as cmb_SelectedIndexChanged and CellEndEdit; here it sets the
                    // starting state from the loaded mode.
                    foreach (DataGridViewRow dtRow in dgrdWorkExch1.Rows)
                    {
                        // ParamIDs 5, 6 and 7 are the pump, motor and VFD efficiencies. In Auto
                        // they are locked and drawn as computed values; in Manual they are
                        // editable.
                        if (Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 5 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 6 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 7)
                        {
                            dtRow.Cells["Value"].ReadOnly = true;
                            dtRow.Cells["Value"].Style.BackColor = System.Drawing.Color.AliceBlue;
                            dtRow.Cells["Value"].Style.ForeColor = Color.Black;
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow dtRow in dgrdWorkExch1.Rows)
                    {
                        if (Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 5 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 6 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 7)
                        {
                            dtRow.Cells["Value"].ReadOnly = false;
                            dtRow.Cells["Value"].Style.BackColor = System.Drawing.Color.SeaShell;
                            dtRow.Cells["Value"].Style.ForeColor = Color.Blue;
                        }
                    }
                }
            }
            //------------- Performance -------------///            
            if (dvWorkExcng.ToTable().Rows.Count > 0)
            {
                // Performance rows come from the copy when the previous filter still finds rows,
                // otherwise from the master view.
                dvWorkExcng.RowFilter = "ParamType = 2";
                dgrdWorkExch2.DataSource = dvWorkExcng.ToTable();
            }
            else
            {
                dvWorkExchanger.RowFilter = "ParamType = 2";
                dgrdWorkExch2.DataSource = dvWorkExchanger.ToTable();
            }
            // The performance grid gets the same hidden helper columns and label styling as the
            // input grid.
            dgrdWorkExch2.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch2.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch2.Columns["WorkExchID"].ReadOnly = true;

            dgrdWorkExch2.Columns["Parameter"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch2.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch2.Columns["Parameter"].ReadOnly = true;
            dgrdWorkExch2.Columns["Parameter"].Width = 200;
            dgrdWorkExch2.Columns["Unit"].ReadOnly = true;
            dgrdWorkExch2.Columns["Unit"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch2.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch2.Columns["Unit"].Width = 60;

            dgrdWorkExch2.Columns["UnitID"].Visible = false;
            dgrdWorkExch2.Columns["ParamType"].Visible = false;
            dgrdWorkExch2.Columns["ParamID"].Visible = false;
            // The whole Value column is shaded as computed, since only the model cell in row 0 is
            // meant for input.
            dgrdWorkExch2.Columns["Value"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch2.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;            
            dgrdWorkExch2.Columns["Value"].Width = 99;
            dgrdWorkExch2.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrdWorkExch2.DefaultCellStyle.Font = new System.Drawing.Font(dgrdWorkExch2.DefaultCellStyle.Font.FontFamily, 9, FontStyle.Regular, GraphicsUnit.Point);

            if (Globals.cmbLanguage == "Chinese")
            {
                dgrdWorkExch2.Columns["Parameter"].HeaderText = "参数";
                dgrdWorkExch2.Columns["Unit"].HeaderText = "单位";
                dgrdWorkExch2.Columns["Value"].HeaderText = "值";
            }

            //---- Cell Type ----//
            DataGridViewComboBoxCell comboCell2 = new ModelCell();
            // The model combo reads model ids and names from MasterData.WorkExchModels.
            comboCell2.DataSource = MasterData.WorkExchModels;
            // The combo shows model names and stores model ids, with ModelCell doing the
            // conversion in both directions.
            comboCell2.DisplayMember = "WorkExchModelName";
            comboCell2.ValueMember = "WorkExchModelID";

            //DataGridViewComboBoxDisplayStyle Properties //
            comboCell2.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;

            // Row 0 holds the model selector, the one cell of this grid the user edits.
            dgrdWorkExch2.ReadOnly = false;
            // The grid is made writable first; rows built from the designer's read-only row
            // template stay locked, so only row 0 is reopened.
            dgrdWorkExch2.Rows[0].Cells["Value"] = comboCell2;
            dgrdWorkExch2.Rows[0].ReadOnly = false;

            // UnitID 0 rows keep their stored values except ParamIDs 23 and 24, refilled from pump
            // 1.
            foreach (System.Data.DataRow row in (dgrdWorkExch2.DataSource as System.Data.DataTable).Rows)
            {
                if (Convert.ToDouble(row["UnitID"]) == 0)
                {                    
                    DataRow pumpData = WinflowsData.Pump.Rows.Find(1);
                    if (pumpData != null)
                    {
                        // ParamIDs 23 and 24 are refilled from pump 1 on every load, even when
                        // saved rows exist.
                        if (Convert.ToDouble(row["ParamID"]) == 23)
                            row["Value"] = pumpData["Efficiency"];
                        else if (Convert.ToDouble(row["ParamID"]) == 24)
                            row["Value"] = pumpData["MotorEff"];
                    }
                }
                else if (Convert.ToDouble(row["UnitID"]) == 2) // Pressure  UnitType 
                {
                    // Pressure, flow and power rows are converted to display units the same way as
                    // in the input grid.
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Pressure, UnitHelper.PresUnit);
                    row["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 3) //Flow UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Flow, UnitHelper.FlowUnit);
                    row["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 5) //Power UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Power, UnitHelper.PowerUnit);
                    row["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit);
                }
            }

            // Hiding rows 0 to 4 is only for the work exchanger (erdId 1). A DataGridView will not
            // hide the row at the binding's current position, which is row 0 right after binding.
            // So binding is suspended while that row is hidden; Mono checks the position even
            // then, so it is first moved to row 5, the first row that stays shown.
            if (erdId == 1)
            {
                // This is the CurrencyManager the grid's binding uses for its DataSource table,
                // whose Position the grid follows.
                CurrencyManager cm = (CurrencyManager)this.BindingContext[dgrdWorkExch2.DataSource];
                cm.Position = 5;
                cm.SuspendBinding();
                dgrdWorkExch2.Rows[0].Visible = false;
                cm.ResumeBinding();
                // Rows 1 to 4 are not at the current position, so they can be hidden after binding
                // resumes.
                dgrdWorkExch2.Rows[1].Visible = false;
                dgrdWorkExch2.Rows[2].Visible = false;
                dgrdWorkExch2.Rows[3].Visible = false;
                dgrdWorkExch2.Rows[4].Visible = false;
            }

            //------------- Circulation Pump -------------///
            if (dvWorkExcng.ToTable().Rows.Count > 0)
            {
                // Pump rows are chosen the same way, again guarded by a count made under the
                // previous filter.
                dvWorkExcng.RowFilter = "ParamType = 3";
                dgrdWorkExch4.DataSource = dvWorkExcng.ToTable();
            }
            else
            {
                dvWorkExchanger.RowFilter = "ParamType = 3";
                dgrdWorkExch4.DataSource = dvWorkExchanger.ToTable();
            }
            // The pump and power grids are display only: the designer makes them read-only and
            // nothing here reopens a cell.
            dgrdWorkExch4.Columns["WorkExchID"].Visible = false;            
            dgrdWorkExch4.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch4.Columns["WorkExchID"].ReadOnly = true;

            dgrdWorkExch4.Columns["Parameter"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch4.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch4.Columns["Parameter"].ReadOnly = true;
            dgrdWorkExch4.Columns["Parameter"].Width = 200;

            dgrdWorkExch4.Columns["Unit"].ReadOnly = true;
            dgrdWorkExch4.Columns["Unit"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch4.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch4.Columns["Unit"].Width = 60;

            dgrdWorkExch4.Columns["UnitID"].Visible = false;
            dgrdWorkExch4.Columns["ParamType"].Visible = false;
            dgrdWorkExch4.Columns["ParamID"].Visible = false;
            dgrdWorkExch4.Columns["Value"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch4.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;            
            dgrdWorkExch4.Columns["Value"].Width = 99;
            dgrdWorkExch4.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrdWorkExch4.DefaultCellStyle.Font = new System.Drawing.Font(dgrdWorkExch4.DefaultCellStyle.Font.FontFamily, 9, FontStyle.Regular, GraphicsUnit.Point);

            if (Globals.cmbLanguage == "Chinese")
            {
                dgrdWorkExch4.Columns["Parameter"].HeaderText = "参数";
                dgrdWorkExch4.Columns["Unit"].HeaderText = "单位";
                dgrdWorkExch4.Columns["Value"].HeaderText = "值";
            }
            // UnitID 0 rows are shown as stored; pressure, flow and power rows are converted for
            // display.
            foreach (System.Data.DataRow row in (dgrdWorkExch4.DataSource as System.Data.DataTable).Rows)
            {
                if (Convert.ToDouble(row["UnitID"]) == 0)
                {
                }
                else if (Convert.ToDouble(row["UnitID"]) == 2) // Pressure  UnitType 
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Pressure, UnitHelper.PresUnit);
                    row["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 3) //Flow UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Flow, UnitHelper.FlowUnit);
                    row["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 5) //Power UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Power, UnitHelper.PowerUnit);
                    row["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit);
                }
            }

            //------------- Power Results -------------///
            if (dvWorkExcng.ToTable().Rows.Count > 0)
            {
                // Power result rows are chosen the same way as the other grids.
                dvWorkExcng.RowFilter = "ParamType = 4";
                dgrdWorkExch5.DataSource = dvWorkExcng.ToTable();
            }
            else
            {
                dvWorkExchanger.RowFilter = "ParamType = 4";
                dgrdWorkExch5.DataSource = dvWorkExchanger.ToTable();
            }
            dgrdWorkExch5.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch5.Columns["WorkExchID"].Visible = false;
            dgrdWorkExch5.Columns["WorkExchID"].ReadOnly = true;

            dgrdWorkExch5.Columns["Parameter"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch5.Columns["Parameter"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch5.Columns["Parameter"].ReadOnly = true;
            dgrdWorkExch5.Columns["Parameter"].Width = 200;
            dgrdWorkExch5.Columns["Unit"].ReadOnly = true;
            dgrdWorkExch5.Columns["Unit"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch5.Columns["Unit"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgrdWorkExch5.Columns["Unit"].Width = 60;

            dgrdWorkExch5.Columns["UnitID"].Visible = false;
            dgrdWorkExch5.Columns["ParamType"].Visible = false;
            dgrdWorkExch5.Columns["ParamID"].Visible = false;
            dgrdWorkExch5.Columns["Value"].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            dgrdWorkExch5.Columns["Value"].SortMode = DataGridViewColumnSortMode.NotSortable;            
            dgrdWorkExch5.Columns["Value"].Width = 99;
            dgrdWorkExch5.Columns["Value"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrdWorkExch5.DefaultCellStyle.Font = new System.Drawing.Font(dgrdWorkExch5.DefaultCellStyle.Font.FontFamily, 9, FontStyle.Regular, GraphicsUnit.Point);

            if (Globals.cmbLanguage == "Chinese")
            {
                dgrdWorkExch5.Columns["Parameter"].HeaderText = "参数";
                dgrdWorkExch5.Columns["Unit"].HeaderText = "单位";
                dgrdWorkExch5.Columns["Value"].HeaderText = "值";
            }

            // Same per-UnitID conversion as the other grids, so btnOK can reverse it row by row.
            foreach (System.Data.DataRow row in (dgrdWorkExch5.DataSource as System.Data.DataTable).Rows)
            {
                if (Convert.ToDouble(row["UnitID"]) == 0)
                {

                }
                else if (Convert.ToDouble(row["UnitID"]) == 2) // Pressure  UnitType 
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Pressure, UnitHelper.PresUnit);
                    row["Value"] = UnitHelper.ToExtPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 3) //Flow UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Flow, UnitHelper.FlowUnit);
                    row["Value"] = UnitHelper.ToExtFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit);
                }
                else if (Convert.ToDouble(row["UnitID"]) == 5) //Power UnitType
                {
                    row["Unit"] = UnitHelper.GetUnitName(UnitType.Power, UnitHelper.PowerUnit);
                    row["Value"] = UnitHelper.ToExtPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit);
                }
            }

        }
        #endregion LoadWorkExchangerGrid

        /// <summary>
        /// Runs when any input grid cell enters edit mode; the combo handlers size the open list
        /// and keep the efficiency locks in step with the chosen mode.
        /// </summary>
        private void dgrdWorkExch1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Only the mode cell has a ComboBox editor. For text cells cb is null and the
                // subscriptions throw, which the catch absorbs.
                ComboBox cb = e.Control as ComboBox;
                cb.DropDown += new System.EventHandler(cmb_DropDown);
                cb.SelectedIndexChanged += new System.EventHandler(cmb_SelectedIndexChanged);
            }
            catch
            {
            }
            
        }
        /// <summary>
        /// Any exception in the lock update is swallowed, so a selection change never interrupts
        /// the edit.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Restores the mode cell background, which cmb_DropDown copies onto the open list.
                dgrdWorkExch1.Rows[0].Cells["Value"].Style.BackColor = System.Drawing.Color.SeaShell;
                // While the combo is open, EditedFormattedValue gives the selection being made, so
                // the locks follow the choice before the edit is committed.
                if (dgrdWorkExch1[6, 0].EditedFormattedValue.Equals("Auto"))
                {
                    foreach (DataGridViewRow dtRow in dgrdWorkExch1.Rows)
                    {
                        if (Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 5 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 6 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 7)
                        {
                            dtRow.Cells["Value"].ReadOnly = true;
                            dtRow.Cells["Value"].Style.BackColor = System.Drawing.Color.AliceBlue;
                            dtRow.Cells["Value"].Style.ForeColor = Color.Black;
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow dtRow in dgrdWorkExch1.Rows)
                    {
                        if (Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 5 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 6 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 7)
                        {
                            dtRow.Cells["Value"].ReadOnly = false;
                            dtRow.Cells["Value"].Style.BackColor = System.Drawing.Color.SeaShell;
                            dtRow.Cells["Value"].Style.ForeColor = Color.Blue;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    
        /// <summary>
        /// Before the list opens it takes the width of column 6, the Value column, and the mode
        /// cell's current back colour.
        /// </summary>
        private void cmb_DropDown(object sender, System.EventArgs e)
        {
            (sender as ComboBox).DropDownWidth = dgrdWorkExch1.Columns[6].Width;
            (sender as ComboBox).BackColor = dgrdWorkExch1.Rows[0].Cells["Value"].Style.BackColor;
        }

        /// <summary>
        /// For example, with DecimalChar '.', typing '.' into '1.5' is rejected and typing '7' is
        /// kept; Char.IsNumber also accepts non-ASCII digit characters.
        /// </summary>
        private void txtROPF_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, backspace (8) and the first character of Globals.DecimalChar are allowed. A
            // second decimal separator is rejected.
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8 & e.KeyChar != Globals.DecimalChar.ToCharArray()[0]) e.Handled = true;
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0]) e.Handled = true;
        }

        /// <summary>
        /// Raised when the grid cannot commit or format a cell value; if the edited text parses as
        /// a float the event is left unchanged.
        /// </summary>
        private void dgrdWorkExch1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            float value;
            // Parsing uses the current culture. A failure shows the message in the current
            // language and cancels the event.
            bool success = float.TryParse(dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
            // Any language other than English or Chinese shows no message but still cancels.
            if (!success)
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Number Expected.", "Winflows",
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                else if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show("预计数字", "Winflows",
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
        #endregion User Functions

		#endregion BtnClick events
        /// <summary>
        /// Returns false after showing a message when the edited value of the given row is out of
        /// range; for example 25 in row 2 fails, 15 passes, and 101 in row 5 fails.
        /// </summary>
        private bool ValidateWorkExch(int row)
        {
            bool flag = true;

            // Rows are checked by grid position, not ParamID. Row 2 (leakage) must be 0 to 20 for
            // both device types. Rows 4 to 6 must be 0 to 100. Other rows always pass.
            float value = Utilities.GetValue(dgrdWorkExch1.Rows[row].Cells["Value"].EditedFormattedValue);
            // With the input rows in ParamID order, row 2 is leakage (ParamID 3) and rows 4 to 6
            // are the efficiencies (ParamIDs 5 to 7); row 3, cost of power, is checked in
            // CellEndEdit instead.
            switch (row)
            {
                case 2:
                    if (erdId == 1)
                    {
                        if (value < 0 || value > 20)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Leakage Percent must be 0 to 20.", "Winflows",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else if (Globals.cmbLanguage == "Chinese")
                                MessageBox.Show("泄漏百分比须在 0 至 20 范围内。", "Winflows",
                             MessageBoxButtons.OK, MessageBoxIcon.Error); 
                            flag = false;
                        }
                    }
                    else
                    {
                        if (value < 0 || value > 20)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Leakage Percent must be 0 to 20.", "Winflows",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else if (Globals.cmbLanguage == "Chinese")
                                MessageBox.Show("泄漏百分比须在 0 至 20 范围内。", "Winflows",
                             MessageBoxButtons.OK, MessageBoxIcon.Error); 
                            flag = false;
                        }
                    }
                    break;

                case 4:
                case 5:
                case 6:
                    if (value < 0 || value > 100)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Percentage must be 0 to 100.", "Winflows",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else if (Globals.cmbLanguage == "Chinese")
                            MessageBox.Show("百分数必须在 0 至 100 范围内。", "Winflows",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                        flag = false;
                    }
                    break;
            }
            return flag;
        }

		/// <summary>
		/// Row 0, row 1, row 3 and rows 7 to 11 have no check here, so they pass.
		/// </summary>
		private void dgrdWorkExch1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
            // The Value cell of the row being left is checked whatever column raised the event,
            // and the user cannot leave an invalid row.
            if (!ValidateWorkExch(e.RowIndex))
                e.Cancel = true;
        }

		/// <summary>
		/// Closes without writing back; the grid tables are copies, so the values in
		/// WinflowsData.WorkExchanger stay as they were.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Compares the temp fields with the saved rows, returns if there are none, rebuilds the
		/// table from the grids, and for ERI flowsheets may recalculate, reloads the grids and
		/// reports errors; nothing here closes the form.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // IsPexWexCalculated is set before the checks. isERINeedsRecalc is cleared and is set
            // again only if pressure or leakage changed.
            Globals.IsPexWexCalculated = true;
            // Reset on each click, so it reflects only this click's pressure and leakage
            // comparison.
            Globals.isERINeedsRecalc = false;
            bool isDataSame = false;
            // Any exception in the comparisons, for example fewer than seven saved rows making
            // Rows[6] throw, is swallowed and the rebuild below still runs.
            try
            {
                if (WinflowsData.WorkExchanger.Rows.Count > 0)
                {
                    // These checks read the saved table by position. They expect rows 1 to 6 to
                    // hold ParamIDs 2 to 7, which is the order the rebuild below writes. The
                    // ParamID test skips a check when the order differs.
                    DataRow tmpPressureRow = WinflowsData.WorkExchanger.Rows[1];//dp
                    if (Convert.ToInt32(tmpPressureRow["ParamID"]) == 2)
                    {
                        // The saved value is in internal units and tempDP is in display units, so
                        // the saved value is converted before the exact comparison. A change in
                        // discharge pressure or leakage needs a new RO calculation. A change in
                        // cost or efficiency only needs the exchanger recalculation.
                        if (tempDP != (UnitHelper.ToExtPres(Convert.ToDouble(tmpPressureRow["Value"]), UnitHelper.PresUnit)))
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("ERI data has been changed, please perform RO calculation again.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show("ERI数据已经改变，请重新运行RO计算。", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // isDataSame records that the message has already been shown, so a
                            // leakage change does not show it a second time.
                            isDataSame = true;
                            // Set for the caller to read after this form; the next OK resets it
                            // before comparing again.
                            Globals.isERINeedsRecalc = true;
                        }
                    }

                    tmpPressureRow = null;
                    tmpPressureRow = WinflowsData.WorkExchanger.Rows[2];//Leakage
                    if (Convert.ToInt32(tmpPressureRow["ParamID"]) == 3)
                    {
                        // Example: saved 3 and grid 3 match; saved 3 and grid 6 flag a new RO
                        // calculation.
                        if (tempLeakage != (Convert.ToDouble(tmpPressureRow["Value"])))
                        {
                            if (!isDataSame)
                            {
                                if (Globals.cmbLanguage == "English")
                                    MessageBox.Show("ERI data has been changed, please perform RO calculation again.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                else
                                    MessageBox.Show("ERI数据已经改变，请重新运行RO计算。", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            Globals.isERINeedsRecalc = true;
                        }
                    }

                    tmpPressureRow = null;
                    tmpPressureRow = WinflowsData.WorkExchanger.Rows[3];//CostofPower
                    if (Convert.ToInt32(tmpPressureRow["ParamID"]) == 4)
                    {
                        // Cost of power and the efficiencies are UnitID 0 rows stored without
                        // conversion, so they compare directly with the temp fields.
                        if (tempPowerCost != (Convert.ToDouble(tmpPressureRow["Value"])))
                        {
                            // The flag stays set across clicks until CalculateWorkExchanger runs.
                            IsExchangerNeedsformCal = true;
                        }
                    }

                    tmpPressureRow = null;
                    tmpPressureRow = WinflowsData.WorkExchanger.Rows[4];//Work Eff
                    if (Convert.ToInt32(tmpPressureRow["ParamID"]) == 5)
                    {
                        if (tempCPEff != (Convert.ToDouble(tmpPressureRow["Value"])))
                        {
                            IsExchangerNeedsformCal = true;
                        }
                    }

                    tmpPressureRow = null;
                    tmpPressureRow = WinflowsData.WorkExchanger.Rows[5];//MotorEff
                    if (Convert.ToInt32(tmpPressureRow["ParamID"]) == 6)
                    {
                        if (tempCPMEff != (Convert.ToDouble(tmpPressureRow["Value"])))
                        {
                            IsExchangerNeedsformCal = true;
                        }
                    }

                    tmpPressureRow = null;
                    tmpPressureRow = WinflowsData.WorkExchanger.Rows[6];//VFDEff
                    if (Convert.ToInt32(tmpPressureRow["ParamID"]) == 7)
                    {
                        if (tempCPVEff != (Convert.ToDouble(tmpPressureRow["Value"])))
                        {
                            IsExchangerNeedsformCal = true;
                        }
                    }
                }
                else if (WinflowsData.WorkExchanger.Rows.Count == 0)
                {
                    // The check reads the saved table; with no rows there is nothing to compare or
                    // rebuild.
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Perform RO calculation first.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("先运行RO计算。", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // With no saved rows the method returns before the rebuild, so nothing is
                    // written and no calculation runs.
                    return;
                }
            }
            catch (Exception)
            {

            }
            // The table is emptied and rebuilt from the four grid tables in order: input,
            // performance, pump, power. Only rows with UnitID 0, 2, 3 or 5 are written back.
            // Values are converted back to internal units. The Rows.Add argument order must match
            // the column order of WinflowsData.WorkExchanger.
            WinflowsData.WorkExchanger.Rows.Clear();
            // Grid 1 goes first and keeps table order, so saved rows 0 to 6 end up in the order
            // the comparisons above read on the next click.
            foreach (System.Data.DataRow row in (dgrdWorkExch1.DataSource as System.Data.DataTable).Rows)
            {
                // Conversion mirrors load: UnitID 0 values go back as they are, and pressure, flow
                // and power values are turned back from display units.
                if (Convert.ToDouble(row["UnitID"]) == 0)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], row["Value"]);
                else if (Convert.ToDouble(row["UnitID"]) == 2)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 3)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 5)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit));
            }

            // The model cell in row 0 goes back as the model id double that ModelCell parses from
            // the chosen name.
            foreach (System.Data.DataRow row in (dgrdWorkExch2.DataSource as System.Data.DataTable).Rows)
            {
                if (Convert.ToDouble(row["UnitID"]) == 0)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], row["Value"]);
                else if (Convert.ToDouble(row["UnitID"]) == 2)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 3)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 5)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit));
            }
            foreach (System.Data.DataRow row in (dgrdWorkExch4.DataSource as System.Data.DataTable).Rows)
            {
                if (Convert.ToDouble(row["UnitID"]) == 0)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], row["Value"]);
                else if (Convert.ToDouble(row["UnitID"]) == 2)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 3)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 5)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit));
            }
            foreach (System.Data.DataRow row in (dgrdWorkExch5.DataSource as System.Data.DataTable).Rows)
            {
                if (Convert.ToDouble(row["UnitID"]) == 0)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], row["Value"]);
                else if (Convert.ToDouble(row["UnitID"]) == 2)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPres(Convert.ToDouble(row["Value"]), UnitHelper.PresUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 3)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntFlow(Convert.ToDouble(row["Value"]), UnitHelper.FlowUnit));
                else if (Convert.ToDouble(row["UnitID"]) == 5)
                    WinflowsData.WorkExchanger.Rows.Add(row["WorkExchID"], row["UnitID"], row["ParamType"], row["ParamID"], row["Parameter"], row["Unit"], UnitHelper.ToIntPower(Convert.ToDouble(row["Value"]), UnitHelper.PowerUnit));
            }
            // Without an ERI flowsheet the table is still rebuilt, but no calculation, reload or
            // error report follows.
            if (FlowsheetData.isERI)
            {
                // The exchanger calculation runs only when cost of power or a pump efficiency
                // changed since load or the last edit. The flag is cleared afterwards so the next
                // OK does not repeat it.
                if (IsExchangerNeedsformCal)
                {
                    // Called on the rebuilt table, which holds internal units again.
                    CalcsHelper.CalculateWorkExchanger(WinflowsData.WorkExchanger);
                    IsExchangerNeedsformCal = false;
                }
                // A fresh master view is fetched, although the rebuilt table now has rows and is
                // used as the source.
                DataView dvWorkExch = objWorkExch.GetWorkExchangerData();
                // WorkExchanger now has rows, so the reload shows the rebuilt and recalculated
                // rows rather than the master defaults.
                LoadWorkExchangerGrid(dvWorkExch);
                // It was set true at the start of this method and LoadWorkExchangerGrid does not
                // change it, so the else branch is reached only if code called in between clears
                // it.
                if (Globals.IsPexWexCalculated)
                {
                    string strErrMsg = string.Empty;
                    // Example: if slots 54 and 60 are set, their two messages appear back to back
                    // in one box.
                    for (int i = 0; i < 200; i++)
                    {
                        // Only error slots 54 to 65 are reported here, twelve entries.
                        // ErrorHelper.boolError and strErrorMsg need at least 66 entries. Messages
                        // are joined with no separator.
                        if (i > 53 && i < 66)
                        {
                            if (WinflowsCalcDLL.Data.ErrorHelper.boolError[i])
                                strErrMsg += WinflowsCalcDLL.Data.ErrorHelper.strErrorMsg[i];
                        }
                    }
                    // No set slot in that range means no box at all.
                    if (strErrMsg != string.Empty)
                    {
                        if (Globals.cmbLanguage =="English")
                            MessageBox.Show(strErrMsg, "ERI Errors", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(strErrMsg, "ERI错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }                        
                }
                else
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Perform RO calculation first.", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("先运行RO计算。", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
		}
        /// <summary>
        /// Only column 6, Value, is handled; row 0 is the mode, 1 discharge pressure, 2 leakage, 3
        /// cost of power, and 4 to 6 the efficiencies.
        /// </summary>
        void dgrdWorkExch1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 6)
            {
                if (e.RowIndex == 0)
                {
                    if (dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.Equals("Auto"))
                    {
                        foreach (DataGridViewRow dtRow in dgrdWorkExch1.Rows)
                        {
                            if (Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 5 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 6 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 7)
                            {
                                dtRow.Cells["Value"].ReadOnly = true;
                                dtRow.Cells["Value"].Style.BackColor = System.Drawing.Color.AliceBlue;
                            }
                        }
                    }
                    else
                    {
                        foreach (DataGridViewRow dtRow in dgrdWorkExch1.Rows)
                        {
                            if (Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 5 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 6 || Utilities.GetValue(dtRow.Cells["ParamID"].Value) == 7)
                            {
                                dtRow.Cells["Value"].ReadOnly = false;
                                dtRow.Cells["Value"].Style.BackColor = System.Drawing.Color.SeaShell;
                            }
                        }
                    }
                }
                if (e.RowIndex == 1)
                {
                    // The limits are in internal pressure units. The entry is converted to
                    // internal units and rounded to 4 places before the check. The message shows
                    // the limits in display units, with the upper one rounded to 2 places.
                    double minPresUOM = 0;
                    // The upper limit is in internal pressure units; the message converts both
                    // limits for display.
                    double maxPresUOM = 68.0457;
                    string strUOM = UnitHelper.GetUnitName(UnitType.Pressure, UnitHelper.PresUnit);
                    // Rounding to 4 places means an internal value up to 0.00005 above the limit,
                    // such as 68.04574, still passes.
                    double newValue = Math.Round(UnitHelper.ToIntPres((double)Utilities.GetValue(dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString()),
                       UnitHelper.PresUnit), 4);

                    if (newValue < minPresUOM || newValue > maxPresUOM)
                    {
                        if (Globals.cmbLanguage == "English")
                            MessageBox.Show("Discharge Pressure must be in the range " + UnitHelper.ToExtPres(minPresUOM, UnitHelper.PresUnit) + strUOM +
                                                        " - " + Math.Round(
                            UnitHelper.ToExtPres(maxPresUOM, UnitHelper.PresUnit), 2) + strUOM + ".", "Range Validation");
                        else
                            MessageBox.Show("排放压力须在范围内 " + UnitHelper.ToExtPres(minPresUOM, UnitHelper.PresUnit) + strUOM +
                                                        " - " + Math.Round(
                            UnitHelper.ToExtPres(maxPresUOM, UnitHelper.PresUnit), 2) + strUOM + ".", "范围验证");
                        // An out-of-range pressure is replaced by 0.00, and that value is what
                        // tempDP takes below.
                        dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";
                    }
                    // tempDP takes the cell text as typed, or 0.00 after a reset, matching the
                    // display-unit value btnOK compares.
                    tempDP = Convert.ToDouble(dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                }
                else if (e.RowIndex == 3)
                {
                    float value;
                    bool success = float.TryParse(dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                    if (success)
                    {
                        // Cost of power must be 0 to 10. Outside that range it is reset to 0.00.
                        // tempPowerCost is updated only when the text parses.
                        if (value < 0 || value > 10)
                        {
                            if (Globals.cmbLanguage == "English")
                                MessageBox.Show("Cost of Power value must range between 0 - 10", "Winflows",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("动力成本的数值须在 0 - 10 的范围内", "Winflows",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Example: entering 12 shows the message, the cell becomes 0.00 and
                            // tempPowerCost becomes 0; entering 0.25 is kept.
                            dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0.00";
                        }
                        tempPowerCost = Convert.ToDouble(dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    }
                }
                else if (e.RowIndex == 2)
                {
                    // No parse check is needed here because CellValidating, which runs before this
                    // handler, has already held the leakage within 0 to 20.
                    tempLeakage = Convert.ToDouble(dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                }

                else if (e.RowIndex == 4)
                {
                    // The efficiency temps update only when the text parses as a float, so an
                    // unparsable entry leaves the previous value for the change check in btnOK.
                    float value;
                    bool success = float.TryParse(dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                    if (success)
                    {
                        // Row 4 holds ParamID 5, so this follows the pump efficiency btnOK
                        // compares with saved row 4.
                        tempCPEff = Convert.ToDouble(dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                    }
                }
                else if (e.RowIndex == 5)
                {
                    float value;
                    bool success = float.TryParse(dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                    if (success)
                    {
                        // Row 5 holds ParamID 6, the motor efficiency compared with saved row 5.
                        tempCPMEff = Convert.ToDouble(dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    }
                }
                else if (e.RowIndex == 6)
                {
                    float value;
                    bool success = float.TryParse(dgrdWorkExch1[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                    if (success)
                    {
                        // Row 6 holds ParamID 7, the VFD efficiency compared with saved row 6.
                        tempCPVEff = Convert.ToDouble(dgrdWorkExch1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    }
                }
            }
        }
            #endregion Methods

        /// <summary>
        /// Disposes designer components only when disposing is true, then lets UnitOps release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// tabControl1, tabPage1, tabPage2, groupBox1, groupBox5 and groupBox11 are used here but
        /// not declared in this class.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgrdConcWaterWork = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblConcConductivity = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblConcPi = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblConcLSI = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblConcCCPP = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblConcStruvite = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblConcCaPO4 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblConcSrSO4 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblConcSiO2 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblConcBaSO4 = new System.Windows.Forms.Label();
            this.lblConcCaSO4 = new System.Windows.Forms.Label();
            this.lblConcCaF2 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblConcFlux = new System.Windows.Forms.Label();
            this.lblConcSalt = new System.Windows.Forms.Label();
            this.lblConcRecovery = new System.Windows.Forms.Label();
            this.lblConcFouling = new System.Windows.Forms.Label();
            this.lblConcSDI = new System.Windows.Forms.Label();
            this.lblConcTurbidity = new System.Windows.Forms.Label();
            this.lblConcTemperature = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.lblConcPH = new System.Windows.Forms.Label();
            this.lblConcTDS = new System.Windows.Forms.Label();
            this.lblTotalConcAlkalinity = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.dgrdWorkExch4 = new System.Windows.Forms.DataGridView();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.dgrdWorkExch5 = new System.Windows.Forms.DataGridView();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dgrdWorkExch2 = new System.Windows.Forms.DataGridView();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.dgrdWorkExch1 = new System.Windows.Forms.DataGridView();
            this.tabPage2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdConcWaterWork)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch4)).BeginInit();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch5)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch2)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.tabPage2.Size = new System.Drawing.Size(794, 588);
            this.tabPage2.Text = "Conc Water Analysis";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Size = new System.Drawing.Size(802, 617);
            this.tabControl1.Controls.SetChildIndex(this.tabPage4, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage1, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage2, 0);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.dgrdConcWaterWork);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(3, 4);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(419, 503);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "ERI Concentrate Water Analysis ";
            // 
            // dgrdConcWaterWork
            // 
            this.dgrdConcWaterWork.AllowUserToAddRows = false;
            this.dgrdConcWaterWork.AllowUserToDeleteRows = false;
            this.dgrdConcWaterWork.AllowUserToResizeColumns = false;
            this.dgrdConcWaterWork.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdConcWaterWork.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgrdConcWaterWork.ColumnHeadersHeight = 4;
            this.dgrdConcWaterWork.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgrdConcWaterWork.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdConcWaterWork.Location = new System.Drawing.Point(7, 43);
            this.dgrdConcWaterWork.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdConcWaterWork.MultiSelect = false;
            this.dgrdConcWaterWork.Name = "dgrdConcWaterWork";
            this.dgrdConcWaterWork.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdConcWaterWork.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgrdConcWaterWork.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgrdConcWaterWork.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgrdConcWaterWork.RowTemplate.Height = 17;
            this.dgrdConcWaterWork.RowTemplate.ReadOnly = true;
            this.dgrdConcWaterWork.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgrdConcWaterWork.Size = new System.Drawing.Size(406, 450);
            this.dgrdConcWaterWork.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(217, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Waterlabel";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(34, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Select Water Type";
            this.label2.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.lblConcConductivity);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.lblConcPi);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.lblConcLSI);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.lblConcCCPP);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.lblConcStruvite);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.lblConcCaPO4);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.lblConcSrSO4);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.lblConcSiO2);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.lblConcBaSO4);
            this.groupBox3.Controls.Add(this.lblConcCaSO4);
            this.groupBox3.Controls.Add(this.lblConcCaF2);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(429, 256);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox3.Size = new System.Drawing.Size(329, 251);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Saturation Data";
            // 
            // lblConcConductivity
            // 
            this.lblConcConductivity.AutoSize = true;
            this.lblConcConductivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcConductivity.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcConductivity.Location = new System.Drawing.Point(148, 226);
            this.lblConcConductivity.Name = "lblConcConductivity";
            this.lblConcConductivity.Size = new System.Drawing.Size(24, 15);
            this.lblConcConductivity.TabIndex = 34;
            this.lblConcConductivity.Text = "0.0";
            this.lblConcConductivity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(7, 226);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 15);
            this.label11.TabIndex = 33;
            this.label11.Text = "Conductivity";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(206, 226);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 15);
            this.label12.TabIndex = 32;
            this.label12.Text = ".....";
            // 
            // lblConcPi
            // 
            this.lblConcPi.AutoSize = true;
            this.lblConcPi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcPi.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcPi.Location = new System.Drawing.Point(148, 205);
            this.lblConcPi.Name = "lblConcPi";
            this.lblConcPi.Size = new System.Drawing.Size(24, 15);
            this.lblConcPi.TabIndex = 30;
            this.lblConcPi.Text = "0.0";
            this.lblConcPi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(7, 205);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(104, 15);
            this.label14.TabIndex = 31;
            this.label14.Text = "Osmotic Pressure";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(206, 205);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(49, 15);
            this.label15.TabIndex = 29;
            this.label15.Text = "Kg/cm2";
            // 
            // lblConcLSI
            // 
            this.lblConcLSI.AutoSize = true;
            this.lblConcLSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcLSI.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcLSI.Location = new System.Drawing.Point(148, 164);
            this.lblConcLSI.Name = "lblConcLSI";
            this.lblConcLSI.Size = new System.Drawing.Size(38, 15);
            this.lblConcLSI.TabIndex = 28;
            this.lblConcLSI.Text = "0.0 %";
            this.lblConcLSI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(7, 164);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(25, 15);
            this.label18.TabIndex = 24;
            this.label18.Text = "LSI";
            // 
            // lblConcCCPP
            // 
            this.lblConcCCPP.AutoSize = true;
            this.lblConcCCPP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcCCPP.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcCCPP.Location = new System.Drawing.Point(148, 185);
            this.lblConcCCPP.Name = "lblConcCCPP";
            this.lblConcCCPP.Size = new System.Drawing.Size(38, 15);
            this.lblConcCCPP.TabIndex = 20;
            this.lblConcCCPP.Text = "0.0 %";
            this.lblConcCCPP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(7, 185);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(39, 15);
            this.label21.TabIndex = 22;
            this.label21.Text = "CCPP";
            // 
            // lblConcStruvite
            // 
            this.lblConcStruvite.AutoSize = true;
            this.lblConcStruvite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcStruvite.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcStruvite.Location = new System.Drawing.Point(148, 143);
            this.lblConcStruvite.Name = "lblConcStruvite";
            this.lblConcStruvite.Size = new System.Drawing.Size(38, 15);
            this.lblConcStruvite.TabIndex = 16;
            this.lblConcStruvite.Text = "0.0 %";
            this.lblConcStruvite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(7, 143);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(47, 15);
            this.label25.TabIndex = 14;
            this.label25.Text = "Struvite";
            // 
            // lblConcCaPO4
            // 
            this.lblConcCaPO4.AutoSize = true;
            this.lblConcCaPO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcCaPO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcCaPO4.Location = new System.Drawing.Point(148, 123);
            this.lblConcCaPO4.Name = "lblConcCaPO4";
            this.lblConcCaPO4.Size = new System.Drawing.Size(38, 15);
            this.lblConcCaPO4.TabIndex = 11;
            this.lblConcCaPO4.Text = "0.0 %";
            this.lblConcCaPO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(7, 123);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(46, 15);
            this.label29.TabIndex = 13;
            this.label29.Text = "CaPO4";
            // 
            // lblConcSrSO4
            // 
            this.lblConcSrSO4.AutoSize = true;
            this.lblConcSrSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcSrSO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcSrSO4.Location = new System.Drawing.Point(148, 102);
            this.lblConcSrSO4.Name = "lblConcSrSO4";
            this.lblConcSrSO4.Size = new System.Drawing.Size(38, 15);
            this.lblConcSrSO4.TabIndex = 10;
            this.lblConcSrSO4.Text = "0.0 %";
            this.lblConcSrSO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(7, 102);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(43, 15);
            this.label32.TabIndex = 10;
            this.label32.Text = "SrSO4";
            // 
            // lblConcSiO2
            // 
            this.lblConcSiO2.AutoSize = true;
            this.lblConcSiO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcSiO2.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcSiO2.Location = new System.Drawing.Point(148, 82);
            this.lblConcSiO2.Name = "lblConcSiO2";
            this.lblConcSiO2.Size = new System.Drawing.Size(38, 15);
            this.lblConcSiO2.TabIndex = 10;
            this.lblConcSiO2.Text = "0.0 %";
            this.lblConcSiO2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(7, 82);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(34, 15);
            this.label34.TabIndex = 10;
            this.label34.Text = "SiO2";
            // 
            // lblConcBaSO4
            // 
            this.lblConcBaSO4.AutoSize = true;
            this.lblConcBaSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcBaSO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcBaSO4.Location = new System.Drawing.Point(138, 20);
            this.lblConcBaSO4.Name = "lblConcBaSO4";
            this.lblConcBaSO4.Size = new System.Drawing.Size(38, 15);
            this.lblConcBaSO4.TabIndex = 8;
            this.lblConcBaSO4.Text = "0.0 %";
            this.lblConcBaSO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConcCaSO4
            // 
            this.lblConcCaSO4.AutoSize = true;
            this.lblConcCaSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcCaSO4.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcCaSO4.Location = new System.Drawing.Point(148, 61);
            this.lblConcCaSO4.Name = "lblConcCaSO4";
            this.lblConcCaSO4.Size = new System.Drawing.Size(38, 15);
            this.lblConcCaSO4.TabIndex = 4;
            this.lblConcCaSO4.Text = "0.0 %";
            this.lblConcCaSO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblConcCaF2
            // 
            this.lblConcCaF2.AutoSize = true;
            this.lblConcCaF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcCaF2.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblConcCaF2.Location = new System.Drawing.Point(148, 40);
            this.lblConcCaF2.Name = "lblConcCaF2";
            this.lblConcCaF2.Size = new System.Drawing.Size(38, 15);
            this.lblConcCaF2.TabIndex = 2;
            this.lblConcCaF2.Text = "0.0 %";
            this.lblConcCaF2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(7, 20);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(46, 15);
            this.label38.TabIndex = 8;
            this.label38.Text = "BaSO4";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(7, 61);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(46, 15);
            this.label39.TabIndex = 4;
            this.label39.Text = "CaSO4";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(7, 40);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(36, 15);
            this.label40.TabIndex = 2;
            this.label40.Text = "CaF2";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.lblConcFlux);
            this.groupBox4.Controls.Add(this.lblConcSalt);
            this.groupBox4.Controls.Add(this.lblConcRecovery);
            this.groupBox4.Controls.Add(this.lblConcFouling);
            this.groupBox4.Controls.Add(this.lblConcSDI);
            this.groupBox4.Controls.Add(this.lblConcTurbidity);
            this.groupBox4.Controls.Add(this.lblConcTemperature);
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Controls.Add(this.lblConcPH);
            this.groupBox4.Controls.Add(this.lblConcTDS);
            this.groupBox4.Controls.Add(this.lblTotalConcAlkalinity);
            this.groupBox4.Controls.Add(this.label52);
            this.groupBox4.Controls.Add(this.label53);
            this.groupBox4.Controls.Add(this.label54);
            this.groupBox4.Controls.Add(this.label55);
            this.groupBox4.Controls.Add(this.label56);
            this.groupBox4.Controls.Add(this.label57);
            this.groupBox4.Controls.Add(this.label58);
            this.groupBox4.Controls.Add(this.label59);
            this.groupBox4.Controls.Add(this.label60);
            this.groupBox4.Controls.Add(this.label61);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(429, 4);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox4.Size = new System.Drawing.Size(330, 250);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Parameters";
            // 
            // lblConcFlux
            // 
            this.lblConcFlux.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcFlux.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcFlux.Location = new System.Drawing.Point(182, 224);
            this.lblConcFlux.Name = "lblConcFlux";
            this.lblConcFlux.Size = new System.Drawing.Size(140, 17);
            this.lblConcFlux.TabIndex = 28;
            this.lblConcFlux.Text = "Flux Decline Slopelbl";
            // 
            // lblConcSalt
            // 
            this.lblConcSalt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcSalt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcSalt.Location = new System.Drawing.Point(182, 201);
            this.lblConcSalt.Name = "lblConcSalt";
            this.lblConcSalt.Size = new System.Drawing.Size(140, 17);
            this.lblConcSalt.TabIndex = 27;
            this.lblConcSalt.Text = "Salt Passage Inclbl";
            // 
            // lblConcRecovery
            // 
            this.lblConcRecovery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcRecovery.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcRecovery.Location = new System.Drawing.Point(182, 177);
            this.lblConcRecovery.Name = "lblConcRecovery";
            this.lblConcRecovery.Size = new System.Drawing.Size(140, 17);
            this.lblConcRecovery.TabIndex = 26;
            this.lblConcRecovery.Text = "Recoverylbl";
            // 
            // lblConcFouling
            // 
            this.lblConcFouling.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcFouling.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcFouling.Location = new System.Drawing.Point(182, 154);
            this.lblConcFouling.Name = "lblConcFouling";
            this.lblConcFouling.Size = new System.Drawing.Size(140, 17);
            this.lblConcFouling.TabIndex = 25;
            this.lblConcFouling.Text = "Fouling Allowancelbl";
            // 
            // lblConcSDI
            // 
            this.lblConcSDI.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcSDI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcSDI.Location = new System.Drawing.Point(182, 130);
            this.lblConcSDI.Name = "lblConcSDI";
            this.lblConcSDI.Size = new System.Drawing.Size(140, 17);
            this.lblConcSDI.TabIndex = 24;
            this.lblConcSDI.Text = "SDIlbl";
            // 
            // lblConcTurbidity
            // 
            this.lblConcTurbidity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcTurbidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcTurbidity.Location = new System.Drawing.Point(182, 107);
            this.lblConcTurbidity.Name = "lblConcTurbidity";
            this.lblConcTurbidity.Size = new System.Drawing.Size(140, 17);
            this.lblConcTurbidity.TabIndex = 23;
            this.lblConcTurbidity.Text = "Turbidity";
            // 
            // lblConcTemperature
            // 
            this.lblConcTemperature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcTemperature.Location = new System.Drawing.Point(182, 83);
            this.lblConcTemperature.Name = "lblConcTemperature";
            this.lblConcTemperature.Size = new System.Drawing.Size(140, 17);
            this.lblConcTemperature.TabIndex = 15;
            this.lblConcTemperature.Text = "Temperaturelbl";
            // 
            // label48
            // 
            this.label48.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(152, 83);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(23, 17);
            this.label48.TabIndex = 22;
            this.label48.Visible = false;
            // 
            // lblConcPH
            // 
            this.lblConcPH.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcPH.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcPH.Location = new System.Drawing.Point(182, 60);
            this.lblConcPH.Name = "lblConcPH";
            this.lblConcPH.Size = new System.Drawing.Size(140, 17);
            this.lblConcPH.TabIndex = 21;
            this.lblConcPH.Text = "phlbl";
            // 
            // lblConcTDS
            // 
            this.lblConcTDS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConcTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcTDS.Location = new System.Drawing.Point(182, 37);
            this.lblConcTDS.Name = "lblConcTDS";
            this.lblConcTDS.Size = new System.Drawing.Size(140, 17);
            this.lblConcTDS.TabIndex = 20;
            this.lblConcTDS.Text = "TDSlbl";
            // 
            // lblTotalConcAlkalinity
            // 
            this.lblTotalConcAlkalinity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalConcAlkalinity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalConcAlkalinity.Location = new System.Drawing.Point(182, 13);
            this.lblTotalConcAlkalinity.Name = "lblTotalConcAlkalinity";
            this.lblTotalConcAlkalinity.Size = new System.Drawing.Size(140, 17);
            this.lblTotalConcAlkalinity.TabIndex = 19;
            this.lblTotalConcAlkalinity.Text = "TotalAlklbl";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.Location = new System.Drawing.Point(7, 178);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(79, 15);
            this.label52.TabIndex = 18;
            this.label52.Text = "Recovery (%)";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(7, 202);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(26, 15);
            this.label53.TabIndex = 17;
            this.label53.Text = "SPI";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.Location = new System.Drawing.Point(7, 225);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(110, 15);
            this.label54.TabIndex = 14;
            this.label54.Text = "Flux Decline Slope";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.Location = new System.Drawing.Point(7, 38);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(31, 15);
            this.label55.TabIndex = 12;
            this.label55.Text = "TDS";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(7, 108);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(53, 15);
            this.label56.TabIndex = 10;
            this.label56.Text = "Turbidity";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(7, 131);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(27, 15);
            this.label57.TabIndex = 10;
            this.label57.Text = "SDI";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(7, 155);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(107, 15);
            this.label58.TabIndex = 10;
            this.label58.Text = "Fouling Allowance";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(7, 14);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(162, 15);
            this.label59.TabIndex = 10;
            this.label59.Text = "Total Alkalinity (ppm CaCO3)";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(7, 84);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(78, 15);
            this.label60.TabIndex = 4;
            this.label60.Text = "Temperature";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(7, 61);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(23, 15);
            this.label61.TabIndex = 2;
            this.label61.Text = "pH";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.Controls.Add(this.btnCancel);
            this.tabPage4.Controls.Add(this.btnOK);
            this.tabPage4.Controls.Add(this.groupBox13);
            this.tabPage4.Controls.Add(this.groupBox10);
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Controls.Add(this.groupBox8);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(794, 588);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Work Exchanger";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCancel.Location = new System.Drawing.Point(304, 555);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnOK.Location = new System.Drawing.Point(410, 555);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.dgrdWorkExch4);
            this.groupBox13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox13.Location = new System.Drawing.Point(393, 390);
            this.groupBox13.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox13.Size = new System.Drawing.Size(374, 146);
            this.groupBox13.TabIndex = 9;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Circulation / Booster Pump";
            // 
            // dgrdWorkExch4
            // 
            this.dgrdWorkExch4.AllowUserToAddRows = false;
            this.dgrdWorkExch4.AllowUserToDeleteRows = false;
            this.dgrdWorkExch4.AllowUserToResizeColumns = false;
            this.dgrdWorkExch4.AllowUserToResizeRows = false;
            this.dgrdWorkExch4.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWorkExch4.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgrdWorkExch4.ColumnHeadersHeight = 26;
            this.dgrdWorkExch4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.Format = "0.000";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdWorkExch4.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgrdWorkExch4.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdWorkExch4.Location = new System.Drawing.Point(6, 17);
            this.dgrdWorkExch4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdWorkExch4.Name = "dgrdWorkExch4";
            this.dgrdWorkExch4.ReadOnly = true;
            this.dgrdWorkExch4.RowHeadersVisible = false;
            this.dgrdWorkExch4.RowTemplate.Height = 23;
            this.dgrdWorkExch4.RowTemplate.ReadOnly = true;
            this.dgrdWorkExch4.Size = new System.Drawing.Size(363, 123);
            this.dgrdWorkExch4.TabIndex = 0;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.dgrdWorkExch5);
            this.groupBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox10.Location = new System.Drawing.Point(8, 390);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox10.Size = new System.Drawing.Size(374, 146);
            this.groupBox10.TabIndex = 7;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Work Exchanger Power Results";
            // 
            // dgrdWorkExch5
            // 
            this.dgrdWorkExch5.AllowUserToAddRows = false;
            this.dgrdWorkExch5.AllowUserToDeleteRows = false;
            this.dgrdWorkExch5.AllowUserToResizeColumns = false;
            this.dgrdWorkExch5.AllowUserToResizeRows = false;
            this.dgrdWorkExch5.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWorkExch5.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgrdWorkExch5.ColumnHeadersHeight = 26;
            this.dgrdWorkExch5.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.Format = "0.000";
            dataGridViewCellStyle7.NullValue = null;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdWorkExch5.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgrdWorkExch5.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdWorkExch5.Location = new System.Drawing.Point(6, 17);
            this.dgrdWorkExch5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdWorkExch5.Name = "dgrdWorkExch5";
            this.dgrdWorkExch5.ReadOnly = true;
            this.dgrdWorkExch5.RowHeadersVisible = false;
            this.dgrdWorkExch5.RowTemplate.Height = 23;
            this.dgrdWorkExch5.RowTemplate.ReadOnly = true;
            this.dgrdWorkExch5.Size = new System.Drawing.Size(362, 123);
            this.dgrdWorkExch5.TabIndex = 0;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.dgrdWorkExch2);
            this.groupBox9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox9.Location = new System.Drawing.Point(393, 4);
            this.groupBox9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox9.Size = new System.Drawing.Size(374, 372);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Work Exchanger Performance";
            // 
            // dgrdWorkExch2
            // 
            this.dgrdWorkExch2.AllowUserToAddRows = false;
            this.dgrdWorkExch2.AllowUserToDeleteRows = false;
            this.dgrdWorkExch2.AllowUserToResizeColumns = false;
            this.dgrdWorkExch2.AllowUserToResizeRows = false;
            this.dgrdWorkExch2.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWorkExch2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgrdWorkExch2.ColumnHeadersHeight = 30;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.Format = "0.000";
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdWorkExch2.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgrdWorkExch2.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdWorkExch2.Location = new System.Drawing.Point(6, 18);
            this.dgrdWorkExch2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdWorkExch2.Name = "dgrdWorkExch2";
            this.dgrdWorkExch2.ReadOnly = true;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWorkExch2.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgrdWorkExch2.RowHeadersVisible = false;
            this.dgrdWorkExch2.RowTemplate.Height = 24;
            this.dgrdWorkExch2.RowTemplate.ReadOnly = true;
            this.dgrdWorkExch2.Size = new System.Drawing.Size(363, 347);
            this.dgrdWorkExch2.TabIndex = 0;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.dgrdWorkExch1);
            this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(8, 4);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox8.Size = new System.Drawing.Size(374, 372);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Input Parameters";
            // 
            // dgrdWorkExch1
            // 
            this.dgrdWorkExch1.AllowUserToAddRows = false;
            this.dgrdWorkExch1.AllowUserToDeleteRows = false;
            this.dgrdWorkExch1.AllowUserToResizeColumns = false;
            this.dgrdWorkExch1.AllowUserToResizeRows = false;
            this.dgrdWorkExch1.BackgroundColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWorkExch1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgrdWorkExch1.ColumnHeadersHeight = 30;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.Format = "0.000";
            dataGridViewCellStyle12.NullValue = null;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgrdWorkExch1.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgrdWorkExch1.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgrdWorkExch1.Location = new System.Drawing.Point(6, 18);
            this.dgrdWorkExch1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgrdWorkExch1.Name = "dgrdWorkExch1";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgrdWorkExch1.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgrdWorkExch1.RowHeadersVisible = false;
            this.dgrdWorkExch1.RowTemplate.Height = 26;
            this.dgrdWorkExch1.Size = new System.Drawing.Size(363, 347);
            this.dgrdWorkExch1.StandardTab = true;
            this.dgrdWorkExch1.TabIndex = 9;
            this.dgrdWorkExch1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdWorkExch1_CellEndEdit);
            this.dgrdWorkExch1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgrdWorkExch1_CellValidating);
            this.dgrdWorkExch1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgrdWorkExch1_DataError);
            // 
            // ERI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(802, 617);
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "ERI";
            this.tabPage2.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdConcWaterWork)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch4)).EndInit();
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch5)).EndInit();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch2)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorkExch1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The ERD model cell: it holds the model's integer id as the Value column's double, and
        /// shows and takes the model's name (a plain list cell matches neither type, and Mono's
        /// shows the bare value).
        /// </summary>
        private class ModelCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// A double such as 3.0 looks up model id 3 and shows its name; a non-double value, or
            /// an id with no row, falls back to base formatting. Find needs a primary key on
            /// WorkExchModels.
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // The double is truncated to int before the lookup, so 3.7 would look up id 3.
                DataRow model = value is double ? MasterData.WorkExchModels.Rows.Find((int)(double)value) : null;
                return model != null ? model["WorkExchModelName"] : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            /// <summary>
            /// Maps the shown name back to its id as a double by scanning the models in order; the
            /// first exact name match wins, so a repeated name resolves to the earlier row.
            /// </summary>
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                foreach (DataRow model in MasterData.WorkExchModels.Rows)
                    if (Convert.ToString(model["WorkExchModelName"]) == Convert.ToString(formattedValue))
                        return Convert.ToDouble(model["WorkExchModelID"]);
                // A name with no matching model goes to the base parser.
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }
    }
}
