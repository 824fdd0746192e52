/*
 * Shows the results of a calculated RO design in a fixed dialog. A system summary sits at the top,
 * and below it a pass, stage and element tree drives the grids beside it. Loading translates
 * captions, builds the tree from the pass flags and ROElementData, fills the summary from
 * WinflowsData.streams and RODataHelper.roData, and sets the error button. Selecting a pass node
 * builds the stage table and saturation panel; a stage or element node builds the element table
 * and an ion composition table. Each display step first sets Globals.Temperature to its pass's
 * stream temperature, and grids are rebuilt from new DataTables and laid out by column position.
 */
#region Namespaces
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;
#endregion

namespace AppUI
{
	/// <summary>
	/// Holds no model data of its own. Every value comes from static members of FlowsheetData,
	/// WinflowsData, RODataHelper, DataHelper and Globals, read when the form loads or a node is
	/// selected. It writes Globals.Temperature, Globals.SelectedElement, the pass flux and system
	/// recovery values and ExplorerValues, so other code reading those sees what this form last
	/// displayed.
	/// </summary>
	public class Explorer : Form
	{
		/// <summary>
		/// Every ion array copy takes this many values. Array.Copy throws if a source array is
		/// shorter.
		/// </summary>
		private const int IonCount = 34;

		/// <summary>
		/// Checked only in Dispose. InitializeComponent does not assign it, so it stays null and
		/// Dispose goes straight to the base call.
		/// </summary>
		private IContainer components = null;

		private GroupBox grpSysData;
		/// <summary>
		/// Left summary table with caption, flow and TDS columns. Its rows are Feed, Product, Final
		/// Downstream Perm, Concentrate, Upstream Perm 1 and 2, and a Split Product 1 row whose
		/// three labels the designer hides.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel1;
		private Label lblFeedFlow;
		private Label lblFeedFlowVal;
		private Label lblProdFlowVal;
		private Label lblProdFlow;
		private Label lblPermFlow;
		private Label lblPermFlowVal;
		private Label lblPermTDS;
		private Label lblProdTDS;
		private Label lblFeedTDS;
		private Label lblTemperature;
		private Label lblConcFlow;
		private Label lblConcFlowVal;
		private Label lblConcTDS;
		private Label lblFlow;
		private Label lblTDS;
		/// <summary>
		/// Panel1 holds the tree, and Panel2 holds the three grids and the saturation group.
		/// dataGridView3 and groupBox1 sit at nearly the same spot, and the Format methods decide
		/// which of them is visible.
		/// </summary>
		private SplitContainer splitContainer1;
		private TreeView treeView1;
		/// <summary>
		/// Top grid of Panel2. For a pass node it shows the first part of the stage table, and for
		/// a stage or element node it shows the element table.
		/// </summary>
		private DataGridView dataGridView1;
		/// <summary>
		/// Right summary table. A System row and rows RO-1 to RO-3 (rows 2 to 5) hold temperature,
		/// recovery, feed pressure, average flux and element maximum flux.
		/// </summary>
		private TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// Ion composition grid for stage and element nodes, shown in place of groupBox1.
		/// </summary>
		private DataGridView dataGridView3;
		private Label label14;
		private Label label9;
		private Label lblRO1Recov;
		private Label lblRO2Temp;
		private Label lblSysRecov;
		private Label lblRecovery;
		private Label lblRO1Temp;
		private Label label26;
		private Label lblRO3Temp;
		private Label lblRawTemp;
		private Label lblRO2Recov;
		private Label lblRO3Recov;
		/// <summary>
		/// Saturation panel for the concentrate of a pass. It is shown after a pass node is chosen
		/// and hidden by FormatElementGrid and FormatCompGrid.
		/// </summary>
		private GroupBox groupBox1;
		private Label lblPi;
		private Label label10;
		private Label lblOPUnit;
		private Label lblLSI;
		private Label label4;
		private Label lblStruvite;
		private Label label2;
		private Label lblCCPP;
		private Label label22;
		/// <summary>
		/// Sits in Panel2 rather than in groupBox1 and is hidden in the designer, like label3.
		/// CalculateSaturation still writes its text and font.
		/// </summary>
		private Label lblCaPO4;
		private Label label3;
		private Label lblSrSO4;
		private Label label5;
		private Label lblSiO2;
		private Label label7;
		private Label lblBaSO4;
		private Label lblCaSO4;
		private Label lblCaF2;
		private Label label8;
		private Label label17;
		private Label label20;
		/// <summary>
		/// Lower grid for a pass node, which shows the remaining stage table columns beside a
		/// repeated Stage column. It is hidden for stage and element nodes.
		/// </summary>
		private DataGridView dataGridView4;
		/// <summary>
		/// Shares the top-right spot with lblError, and SetAlerts shows exactly one of the two.
		/// </summary>
		private Button btnError;
		/// <summary>
		/// Shown only when Globals.isRecalcNeeded is set at load. Nothing in this form changes it
		/// later.
		/// </summary>
		private Label lblAlert;
		private Label lblError;
		private Label label6;
		private Label lblPressure;
		private Label lblFeedPressVal;
		private Label lblRO2FeedPress;
		private Label lblRO3FeedPress;
		private Label lblSplit1;
		private Label lblSplitFlow;
		private Label lblSplitTDS;
		private Label lblSplit2;
		private Label lblSplit2Flow;
		private Label lblSplit2TDS;
		private Label lblSnDSI;
		private Label label12;
		private Label lblCond;
		private Label label13;
		private Label label15;
		/// <summary>
		/// Hidden in the designer, as are lblProdFlow1 and lblProdTDS1.
		/// </summary>
		private Label lblSplitProd1;
		private Label lblProdFlow1;
		private Label lblProdTDS1;
		private Label label19;
		private Label lblAvgFlux;
        private Label lblElementMax;
		private Label lblFluxAvg;
		private Label lblRO3Elem;
		private Label lblAvgFluxValue1;
        private Label lblRO2Elem;
		private Label lblAvgFluxValue3;
		private Label lblAvgFluxValue2;
        private Label lblRO1Elem;
		/// <summary>
		/// Visible only for the permeate recycle case checked in Explorer_Load.
		/// </summary>
		private Label lblRecyclePermeateNote;

		/// <summary>
		/// Only builds the controls. No data is read until the Load event runs Explorer_Load.
		/// </summary>
		public Explorer()
		{
			this.InitializeComponent();
		}

		#region Load
		/// <summary>
		/// Order matters here. LoadTransulate must replace the caption texts before
		/// DisplaySystemData appends unit suffixes to them, or the translation would overwrite the
		/// units. LoadTree must run before any node is selected. Any exception stops the remaining
		/// steps silently and leaves the form partly filled; for example, SetAlerts would then not
		/// run.
		/// </summary>
		private void Explorer_Load(object sender, EventArgs e)
		{
			// Setting SelectedNode below raises AfterSelect inside this try. So a failure while
			// building the RO-2 tables at load is also swallowed, and SetAlerts is then skipped.
			try
			{
				// Keeps the composition grid at its designer size of 258 by 431, and that grid has
				// no scroll bars.
				dataGridView3.AutoSize = false;

				LoadTransulate();

				// The flag is read once here. The alert label is not updated again while the form
				// is open.
				if (Globals.isRecalcNeeded)
					lblAlert.Visible = true;
				else
					lblAlert.Visible = false;

				// The note that total recovery excludes recirculated permeate is shown only when
				// recycle targets stage perm ID 2.
				if (FlowsheetData.isPermeateRecycle && FlowsheetData.RecycleStagePermID == 2)
				{
					lblRecyclePermeateNote.Visible = true;
				}
				else
					lblRecyclePermeateNote.Visible = false;

				// Nodes are added without clearing the tree. Building it twice on one instance
				// would duplicate the RO nodes, and the keyed lookups would hit the first copy.
				LoadTree();

				// Expands every pass and stage, so all element nodes are listed at once.
				treeView1.ExpandAll();
				// After this call, Globals.Pass1_Flux to Pass3_Flux, Globals.SystemRecovery and
				// Globals.ExplorerValues hold this form's values.
				DisplaySystemData();

				// Scrolls the tree back so the first RO node is in view after ExpandAll.
				treeView1.Nodes[0].EnsureVisible();

				// Setting SelectedNode raises AfterSelect, so a two-stage design opens showing the
				// RO-2 tables.
				if (FlowsheetData.isTwoStage)
				{
					// Nodes[1] exists here because LoadTree builds at least two root nodes
					// whenever isTwoStage is set.
					treeView1.SelectedNode = treeView1.Nodes[1];
				}

				// Runs last, so the error button state is set only if every step above succeeded.
				SetAlerts();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Only the Chinese case changes texts, and the English captions come from the designer.
		/// Some resource keys differ from the control names, for example lblExpTemp and lblReco.
		/// </summary>
		private void LoadTransulate()
		{
			// Any language other than "Chinese" keeps the designer's English texts.
			if (Globals.cmbLanguage == "Chinese")
			{
				// Selects the Chinese resource set. The ControlValue lookups below, and the
				// Chinese grid headers built later in this form, read from it.
				Utility.SettingCulture("AppUI.ChineseResx.Explorer");

				// The form caption uses the key "frmExplorer", not the control name.
				this.Text = Utility.ControlValue("frmExplorer");
				lblAlert.Text = Utility.ControlValue("lblAlert");
				btnError.Text = Utility.ControlValue("btnError");
				grpSysData.Text = Utility.ControlValue("grpSysData");
				lblFeedFlow.Text = Utility.ControlValue("lblFeedFlow");
				lblProdFlow.Text = Utility.ControlValue("lblProdFlow");
				lblPermFlow.Text = Utility.ControlValue("lblPermFlow");
				lblConcFlow.Text = Utility.ControlValue("lblConcFlow");
				lblSplit1.Text = Utility.ControlValue("lblSplit1");
				lblSplit2.Text = Utility.ControlValue("lblSplit2");
				lblTemperature.Text = Utility.ControlValue("lblExpTemp");
				lblAvgFlux.Text = Utility.ControlValue("lblAvgFlux");
				lblPressure.Text = Utility.ControlValue("lblFeedPress");
				lblRecovery.Text = Utility.ControlValue("lblReco");
				label10.Text = Utility.ControlValue("lblOsmoticPressure");
				lblFlow.Text = Utility.ControlValue("lblFeed");
				label19.Text = Utility.ControlValue("lblSysreq");
				groupBox1.Text = Utility.ControlValue("strSaturationData");
				label13.Text = Utility.ControlValue("strConductivity");
				label2.Text = Utility.ControlValue("lblStru");
				lblFluxAvg.Text = Utility.ControlValue("lblFluxAvg");
				lblElementMax.Text = Utility.ControlValue("lblElementMax");
			}
		}

		/// <summary>
		/// There are three states. With no errors or warnings, only the blue text is shown. If
		/// boolError[1] is set, the button reads "Not Valid"; otherwise the button offers errors or
		/// warnings. boolError[1] is checked only after VerifyProcess returns false.
		/// </summary>
		private void SetAlerts()
		{
			if (ErrorHelper.VerifyProcess())
			{
				// On success the label replaces the button. Its designer text and red color are
				// overwritten with the no-error message in blue.
				btnError.Visible = false;
				lblError.Visible = true;

				if (Globals.cmbLanguage == "English")
					lblError.Text = "No Errors/Warnings Detected";
				else
					lblError.Text = "未检测到错误/警告";

				lblError.ForeColor = Color.Blue;
			}
			else if (ErrorHelper.boolError[1])
			{
				// This branch and the next one differ only in the button text.
				btnError.Visible = true;
				lblError.Visible = false;

				if (Globals.cmbLanguage == "English")
					btnError.Text = "Not Valid-Press To See Errors!";
				else
					btnError.Text = "非查看错误的有效按钮！";
			}
			else
			{
				btnError.Visible = true;
				lblError.Visible = false;

				if (Globals.cmbLanguage == "English")
					btnError.Text = "Press to See Errors/Warnings";
				else
					btnError.Text = "按下以查看错误/警告";
			}

			// Set after all three branches. It only matters when the button is visible, because
			// the first branch hides it.
			btnError.ForeColor = Color.Red;
		}
		#endregion

		#region TreeView
		/// <summary>
		/// Node keys are the 1-based numbers "1", "2", ... and node texts are "RO-n", "Stage-n" and
		/// "Element-n". treeView1_AfterSelect depends on both the keys and the "RO-n" text. The
		/// three-pass check runs second, so it wins over the two-pass and two-stage flags.
		/// </summary>
		private void LoadTree()
		{
			// With none of the pass flags set, one RO node is built.
			int passes = 1;
			
			if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
				passes = 2;
			if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
				passes = 3;

			for (int i = 1; i <= passes; i++)
			{
				// The key is the plain pass number. Both Nodes[i.ToString()] below and
				// Convert.ToInt32(e.Node.Name) in treeView1_AfterSelect work from it.
				treeView1.Nodes.Add(i.ToString(), "RO-" + i.ToString());
				
				// GetArrayData is given the 1-based pass number i, while roData is indexed from 0
				// elsewhere. If the result is null, Convert.ToInt32 gives 0, and no stage nodes
				// are built for this pass.
				int banks = Convert.ToInt32(DataHelper.GetArrayData(i, "numBanks"));
				
				for (int j = 1; j <= banks; j++)
				{
					// Stage keys restart at "1" under each pass, so a stage node can be found only
					// through its parent pass node.
					treeView1.Nodes[i.ToString()].Nodes.Add(j.ToString(), "Stage-" + j.ToString());
					// ROElementData must have a two-column primary key of (pass, stage), both
					// 1-based. If a pair is missing, Find returns null and the indexer throws,
					// which ends Explorer_Load.
					int elements = (int)WinflowsData.ROElementData.Rows.Find(new object[] { i, j })["element"];

					// A count of 0 leaves the stage node without children. The (int) cast unboxes
					// the cell, so the "element" column must hold an Int32.
					for (int k = 1; k <= elements; k++)
					{
						treeView1.Nodes[i.ToString()].Nodes[j.ToString()].Nodes.Add(k.ToString(), "Element-" + k.ToString());
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Fills the System Data panel and copies the shown texts into Globals.ExplorerValues. It
		/// appends unit names to caption labels such as lblFlow, lblTemperature, lblAvgFlux and
		/// lblPressure, so it must run exactly once per form instance. A second call would add the
		/// suffix twice.
		/// </summary>
		private void DisplaySystemData()
		{
			// Replaces the designer's Transparent with the form's own back color for the flux
			// caption cell.
			lblAvgFlux.BackColor = this.BackColor;

			string unitattr = UnitHelper.GetUnitName(quantity.Flow, UnitHelper.FlowUnit);
			// Values assigned to it must already be float, since there is no cast, and
			// double.IsNaN accepts it by widening.
			float parameter = 0;
			double density = 0.0;
			double wt = 0.0;

			// For example, "Flow" becomes "Flow (name)" with the flow unit name in brackets, while
			// the temperature, flux and pressure captions get ", name" instead.
			lblFlow.Text = lblFlow.Text + " (" + unitattr + ")";
			lblTemperature.Text = lblTemperature.Text + ", " + UnitHelper.GetUnitName(quantity.Temperature, UnitHelper.TempUnit);

			// Raw temperature is always passed through ToExtTemp. For the pass temperatures below,
			// a zero is printed as-is and skips the conversion, so it reads 0.0 in any unit.
			parameter = WinflowsData.streams[0].Temperature;
			// A NaN feed temperature becomes 0 and is still passed through ToExtTemp. It therefore
			// shows whatever ToExtTemp gives for 0, not a fixed 0.0.
			if (double.IsNaN(parameter))
				parameter = 0f;
			lblRawTemp.Text = UnitHelper.ToExtTemp(parameter, UnitHelper.TempUnit).ToString("0.0");

			// RO-1 temperature is read from stream 6, the same stream that the flux loop and the
			// pass tables use for pass 0.
			parameter = WinflowsData.streams[6].Temperature;
			if (double.IsNaN(parameter))
				parameter = 0f;
			if (parameter != 0)
				lblRO1Temp.Text = UnitHelper.ToExtTemp(parameter, UnitHelper.TempUnit).ToString("0.0");
			else
				lblRO1Temp.Text = parameter.ToString("0.0");

			// RO-2 takes its temperature from stream 16 only for two-stage and from stream 14
			// otherwise, including two-pass. The same pass-to-stream choice (6, then 14 or 16,
			// then 24) is repeated in the flux loop, DisplayROData, CalculateSaturation,
			// treeView1_AfterSelect, DisplayBankData, DisplayElementComp and DisplayStageData. All
			// copies must stay in step.
			if (FlowsheetData.isTwoPass)
				parameter = WinflowsData.streams[14].Temperature;
			else if (FlowsheetData.isTwoStage)
				parameter = WinflowsData.streams[16].Temperature;
			else
				parameter = WinflowsData.streams[14].Temperature;
			
			if (double.IsNaN(parameter))
				parameter = 0f;

			if (parameter != 0)
				lblRO2Temp.Text = UnitHelper.ToExtTemp(parameter, UnitHelper.TempUnit).ToString("0.0");
			else
				lblRO2Temp.Text = parameter.ToString("0.0");

			// RO-3 temperature from stream 24 is read even when the RO-3 labels are hidden further
			// down.
			parameter = WinflowsData.streams[24].Temperature;
			
			if (double.IsNaN(parameter))
				parameter = 0f;

			if (parameter != 0)
				lblRO3Temp.Text = UnitHelper.ToExtTemp(parameter, UnitHelper.TempUnit).ToString("0.0");
			else
				lblRO3Temp.Text = parameter.ToString("0.0");

			// Feed and product flow come straight from WinflowsData.streams, while the other four
			// flows go through StreamsHelper.GetStreamFlow. All of them are converted with
			// ToExtFlow.
			parameter = WinflowsData.streams[0].Flow;
			if (double.IsNaN(parameter))
				parameter = 0f;
			// Flow unit 13 is printed in exponent form and all other flow units with two decimals.
			// The same rule is repeated for each flow below.
			if (UnitHelper.FlowUnit == 13)
				lblFeedFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00E+00");
			else
				lblFeedFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00");

			// Each flow label is paired with a TDS label from the same stream index (0, 33, 30,
			// 34, 46 and 47), so one summary row reads one stream.
			parameter = WinflowsData.streams[33].Flow;
			if (double.IsNaN(parameter))
				parameter = 0f;
			if (UnitHelper.FlowUnit == 13)
				lblProdFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00E+00");
			else
				lblProdFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00");

			parameter = StreamsHelper.GetStreamFlow(30);
			if (double.IsNaN(parameter))
				parameter = 0f;
			if (UnitHelper.FlowUnit == 13)
				lblPermFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00E+00");
			else
				lblPermFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00");

			parameter = StreamsHelper.GetStreamFlow(34);
			if (double.IsNaN(parameter))
				parameter = 0f;
			if (UnitHelper.FlowUnit == 13)
				lblConcFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00E+00");
			else
				lblConcFlowVal.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00");

			parameter = StreamsHelper.GetStreamFlow(46);
			if (double.IsNaN(parameter))
				parameter = 0f;
			if (UnitHelper.FlowUnit == 13)
				lblSplitFlow.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00E+00");
			else
				lblSplitFlow.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00");

			parameter = StreamsHelper.GetStreamFlow(47);
			if (double.IsNaN(parameter))
				parameter = 0f;
			if (UnitHelper.FlowUnit == 13)
				lblSplit2Flow.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00E+00");
			else
				lblSplit2Flow.Text = UnitHelper.ToExtFlow(parameter, UnitHelper.FlowUnit).ToString("0.00");

			lblAvgFlux.Text = lblAvgFlux.Text + ", " + UnitHelper.GetUnitName(quantity.Flux, UnitHelper.FluxUnit);
			int banks = 0;
			int elements = 0;
			int vessels = 0;

			double flux = 0.0;
			double fluxMax = 0.0;

			// Here "banks" is the highest zero-based pass index, not a stage count. For example,
			// three-pass gives 2, so the loop runs i = 0, 1, 2 over roData.
			if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
				banks = 1;
			else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
				banks = 2;

			// Runs once per active pass. Each pass fills its own average and element-maximum
			// labels and its own Globals.PassN_Flux.
			for (int i = 0; i <= banks; i++)
			{
				// Globals.Temperature is set per pass before the density and flux calls in this
				// iteration.
				if (i == 0)
					Globals.Temperature = WinflowsData.streams[6].Temperature;
				else if (i == 1)
				{
					if (FlowsheetData.isTwoStage)
						Globals.Temperature = WinflowsData.streams[16].Temperature;
					else
						Globals.Temperature = WinflowsData.streams[14].Temperature;
				}
				else
					Globals.Temperature = WinflowsData.streams[24].Temperature;
				//add the areas of elements per bank
				float area = 0;
				// This reset makes a pass with zero area show 0 instead of the previous pass's
				// flux.
				flux = 0.0;

				// Total membrane area of the pass is the sum over stages of vessels × elements per
				// vessel × element area. For example, 10×6×37 plus 5×6×37 gives 2220 + 1110 =
				// 3330, in the unit of the element data's Area.
				for (int k = 0; k < RODataHelper.GetRONumBanks(RODataHelper.roData[i]); k++)
				{
					// multiply the number of elements in the bank by the area of the element and store the bank area
					float bankArea = 0;
					bankArea = (RODataHelper.GetROStageVessels(RODataHelper.roData[i], k) *
						RODataHelper.GetROStageElements(RODataHelper.roData[i], k) *
						Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[i], k), "Area")));

					// area is summed as a float, so a pass has 0 only if every stage has zero
					// vessels, zero elements or zero element area.
					area += bankArea;
				}

				// With zero area the flux stays 0 and GetFlux is not called.
				if (area != 0.0f)
				{
					//weight % TDS and density for avg. flux calculation

					wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(StreamsHelper.GetStreamComposition(RODataHelper.GetROPermStream(RODataHelper.roData[i]))));
					density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
					// GetFlux receives the summed area and the zero-based pass index.
					// Globals.Temperature was set for this pass at the top of the iteration.
					flux = Utilities.GetFlux(area, i);
				}

				// The flux is formatted first, and the formatted text is then parsed back into
				// Globals.PassN_Flux. So the stored value carries the displayed rounding, for
				// example 12.3456 becomes "12.35" and then 12.35f. Format and parse both use the
				// current culture, so the round trip matches.
				flux = UnitHelper.ToExtFlux(flux, UnitHelper.FluxUnit);
				string strValue = string.Empty;
				// Flux in gfd, lmh or Lmh_460 is shown with two decimals and kg/m2/h in exponent
				// form. Any other unit also gets two decimals.
				if (UnitHelper.FluxUnit == (int)Flux.Imperial_US_gfd || UnitHelper.FluxUnit == (int)Flux.SI_lmh || UnitHelper.FluxUnit == (int)Flux.SI_Lmh_460)
					strValue = flux.ToString("0.00");
				else if (UnitHelper.FluxUnit == (int)Flux.SI_kg_m2_h)
					strValue = flux.ToString("0.00e+00");
				else
					strValue = flux.ToString("0.00");

				if (i == 0)
				{
					lblAvgFluxValue1.Text = strValue;
					// Convert.ToSingle parses with the current culture and accepts exponent form,
					// so "1.23e-03" still yields a number.
					Globals.Pass1_Flux = Convert.ToSingle(strValue);
				}
				else if (i == 1)
				{
					lblAvgFluxValue2.Text = strValue;
					Globals.Pass2_Flux = Convert.ToSingle(strValue);
				}
				else if (i == 2)
				{
					lblAvgFluxValue3.Text = strValue;
					Globals.Pass3_Flux = Convert.ToSingle(strValue);
				}

				// Finding ele flux max. value.
				double fluxEle = 0;
				// The maximum starts at 0. If every element flux is zero or negative, the label
				// shows 0.00, or its exponent form.
				double fluxEleMax = 0;

				int numberOfElements = 0;

				// Visits every element position of every stage in the pass. m runs from 0 to that
				// stage's element count minus 1.
				for (int k = 0; k < RODataHelper.GetRONumBanks(RODataHelper.roData[i]); k++)
				{
					numberOfElements = RODataHelper.GetROStageElements(RODataHelper.roData[i], k);

					for (int m = 0; m < numberOfElements; m++)
					{
						// Weight percent and density come from each element's own permeate ions.
						// GetElementFlux then receives them with the element's position m, pass i
						// and stage k.
						wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.roData[i].stage[k].module[m].permIons));
						density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
						fluxEle = Utilities.GetElementFlux(m, density, i, k, wt);
						// Each element flux is converted to the display unit before the
						// comparison, so the maximum is picked and shown in that unit.
						fluxEle = UnitHelper.ToExtFlux(fluxEle, UnitHelper.FluxUnit);

						if (fluxEle > fluxEleMax)
							fluxEleMax = fluxEle;
					}
				}

				// Uses the same format choice as the average flux above.
				if ((UnitHelper.FluxUnit == (int)Flux.Imperial_US_gfd) || (UnitHelper.FluxUnit == (int)Flux.SI_lmh) || (UnitHelper.FluxUnit == (int)Flux.SI_Lmh_460))
					strValue = fluxEleMax.ToString("0.00");
				else if (UnitHelper.FluxUnit == (int)Flux.SI_kg_m2_h)
					strValue = fluxEleMax.ToString("0.00e+00");
				else
					strValue = fluxEleMax.ToString("0.00");
				
				if (i == 0)
				{
					lblRO1Elem.Text = strValue;
				}
				else if (i == 1)
				{
					lblRO2Elem.Text = strValue;
				}
				else if (i == 2)
				{
					lblRO3Elem.Text = strValue;
				}
			}

			// TDS
			lblFeedTDS.Text = StreamsHelper.GetStreamTDS(0).ToString("0.00");
			// TDS labels use StreamsHelper.GetStreamTDS with two decimals and, unlike the flows,
			// no NaN check.
			lblProdTDS.Text = StreamsHelper.GetStreamTDS(33).ToString("0.00");
			lblPermTDS.Text = StreamsHelper.GetStreamTDS(30).ToString("0.00");
			lblConcTDS.Text = StreamsHelper.GetStreamTDS(34).ToString("0.00");
			lblSplitTDS.Text = StreamsHelper.GetStreamTDS(46).ToString("0.00");
			lblSplit2TDS.Text = StreamsHelper.GetStreamTDS(47).ToString("0.00");

			// Recovery
			if (Utilities.GetValue(lblFeedFlowVal.Text) > 0f)
			{
				// Recovery is computed from the label texts just formatted, so it carries their
				// rounding. The feed text is read back through GetValue, and a feed of 0 or less
				// skips the call and gives 0.
				parameter = Utilities.SetRecovery(lblProdFlowVal.Text, lblSplitFlow.Text, lblSplit2Flow.Text, lblFeedFlowVal.Text);
			}
			else
				parameter = 0;

            // The split 1 row is hidden when pass 0's splitFlow is exactly 0. Its labels have
            // already been filled either way.
            if (RODataHelper.roData[0].splitFlow == 0)
			{
				lblSplit1.Visible = lblSplitFlow.Visible = lblSplitTDS.Visible = false;
			}
			else
			{
				lblSplit1.Visible = lblSplitFlow.Visible = lblSplitTDS.Visible = true;
			}
			// In single stage the split 2 row is hidden without reading roData[1].
			if (FlowsheetData.isSingleStage)
			{
				lblSplit2.Visible = lblSplit2Flow.Visible = lblSplit2TDS.Visible = false;
			}
            else if (RODataHelper.roData[1].splitFlow == 0)
			{
				lblSplit2.Visible = lblSplit2Flow.Visible = lblSplit2TDS.Visible = false;
			}
			else
			{
				lblSplit2.Visible = lblSplit2Flow.Visible = lblSplit2TDS.Visible = true;
			}

			// NaN is detected from the formatted text. The label keeps that text while
			// Globals.SystemRecovery is set to 0.
			lblSysRecov.Text = (parameter * 100f).ToString("0.0");
			// For example, a parameter of 0.7512 shows "75.1" and stores 75.12 into
			// Globals.SystemRecovery.
			if (lblSysRecov.Text == "NaN")
			{
				Globals.SystemRecovery = 0f;
			}
			else
			{
				Globals.SystemRecovery = parameter * 100f;
			}

			float recovery = 0f;
			string strRecovery1 = string.Empty;
			string strRecovery2 = string.Empty;
			string strRecovery3 = string.Empty;
			// Fills the three pass recovery texts through ref parameters. They start empty, so a
			// text the call leaves unset gives an empty label.
			Utilities.GetExplorerRecovery(ref recovery, ref strRecovery1, ref strRecovery2, ref strRecovery3);

			lblRO1Recov.Text = strRecovery1;
			lblRO2Recov.Text = strRecovery2;
			lblRO3Recov.Text = strRecovery3;

			// The two visibility blocks run in this order on purpose. The three-pass block forces
			// the RO-2 items visible again, and its else branch hides only RO-3 items. So RO-2
			// visibility is left as the first block set it.
			if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
			{
				// For two-pass or two-stage designs all RO-2 items are shown. The RO-3 items are
				// set only by the next block.
				lblRO2FeedPress.Visible = label9.Visible = lblRO2Recov.Visible = true;
				lblAvgFluxValue2.Visible = true;
				lblRO2Temp.Visible = true;
				lblRO2Elem.Visible = true;
			}
			else
			{
				// With neither flag set, the RO-2 items are hidden here, and the three-pass block
				// may show them again.
				lblRO2FeedPress.Visible = label9.Visible = lblRO2Recov.Visible = false;
				lblAvgFluxValue2.Visible = false;
				lblRO2Temp.Visible = false;
				lblRO2Elem.Visible = false;
			}

			if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				lblRO2FeedPress.Visible = label9.Visible = lblRO2Recov.Visible = true;
				lblRO3FeedPress.Visible = label26.Visible = lblRO3Recov.Visible = true;
				lblAvgFluxValue2.Visible = true;
				lblAvgFluxValue3.Visible = true;
				lblRO3Temp.Visible = true;
				lblRO3Elem.Visible = true;
				lblRO2Temp.Visible = true;
				lblRO2Elem.Visible = true;
			}
			else
			{
				lblRO3FeedPress.Visible = label26.Visible = lblRO3Recov.Visible = false;
				lblAvgFluxValue3.Visible = false;
				lblRO3Temp.Visible = false;
				lblRO3Elem.Visible = false;
			}
			// Like the other captions, the pressure caption is stored in ExplorerValues with its
			// unit suffix, at slot 34.
			lblPressure.Text = lblPressure.Text + ", " + UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit);

			// Each pass shows its first stage's feed pressure. All three roData entries are read
			// even when RO-2 or RO-3 rows are hidden, so roData must always hold three passes.
			parameter = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
			if (double.IsNaN(parameter))
				parameter = 0f;
			// Feed pressure uses two decimals and never exponent form, whatever the pressure unit.
			lblFeedPressVal.Text = UnitHelper.ToExtPres(parameter, UnitHelper.PresUnit).ToString("0.00");

			parameter = RODataHelper.GetROStageFeedPress(RODataHelper.roData[1], 0);
			if (double.IsNaN(parameter))
				parameter = 0f;
			lblRO2FeedPress.Text = UnitHelper.ToExtPres(parameter, UnitHelper.PresUnit).ToString("0.00");

			parameter = RODataHelper.GetROStageFeedPress(RODataHelper.roData[2], 0);
			if (double.IsNaN(parameter))
				parameter = 0f;
			lblRO3FeedPress.Text = UnitHelper.ToExtPres(parameter, UnitHelper.PresUnit).ToString("0.00");


			// store values to globals
			Globals.ExplorerValues[0] = lblFeedFlowVal.Text;
			// Slots 0 to 29 hold the value texts and slots 30 to 44 hold the captions, taken after
			// the unit suffixes were added. Any code reading ExplorerValues by index needs this
			// order unchanged. The array must have at least 45 entries, or these assignments
			// throw.
			Globals.ExplorerValues[1] = lblProdFlowVal.Text;
			Globals.ExplorerValues[2] = lblPermFlowVal.Text;
			Globals.ExplorerValues[3] = lblConcFlowVal.Text;
			Globals.ExplorerValues[4] = lblSplitFlow.Text;
			Globals.ExplorerValues[5] = lblSplit2Flow.Text;
			Globals.ExplorerValues[6] = lblFeedTDS.Text;
			Globals.ExplorerValues[7] = lblProdTDS.Text;
			Globals.ExplorerValues[8] = lblPermTDS.Text;
			Globals.ExplorerValues[9] = lblConcTDS.Text;
			Globals.ExplorerValues[10] = lblSplitTDS.Text;
			Globals.ExplorerValues[11] = lblSplit2TDS.Text;
			// lblProdTDS1 is never filled in this form, so slot 12 always holds its designer text
			// "0.00".
			Globals.ExplorerValues[12] = lblProdTDS1.Text;
			Globals.ExplorerValues[13] = lblRawTemp.Text;
			Globals.ExplorerValues[14] = lblRO1Temp.Text;
			Globals.ExplorerValues[15] = lblRO2Temp.Text;
			Globals.ExplorerValues[16] = lblRO3Temp.Text;
			Globals.ExplorerValues[17] = lblSysRecov.Text;
			Globals.ExplorerValues[18] = lblRO1Recov.Text;
			Globals.ExplorerValues[19] = lblRO2Recov.Text;
			Globals.ExplorerValues[20] = lblRO3Recov.Text;
			Globals.ExplorerValues[21] = lblFeedPressVal.Text;
			Globals.ExplorerValues[22] = lblRO2FeedPress.Text;
			Globals.ExplorerValues[23] = lblRO3FeedPress.Text;
			Globals.ExplorerValues[24] = lblAvgFluxValue1.Text;
			Globals.ExplorerValues[25] = lblAvgFluxValue2.Text;
			Globals.ExplorerValues[26] = lblAvgFluxValue3.Text;
			Globals.ExplorerValues[27] = lblRO1Elem.Text;
			Globals.ExplorerValues[28] = lblRO2Elem.Text;
			Globals.ExplorerValues[29] = lblRO3Elem.Text;
			// Captions are copied after their unit suffixes, so slot 30 holds the flow caption
			// with the flow unit.
			Globals.ExplorerValues[30] = lblFlow.Text;
			Globals.ExplorerValues[31] = lblTDS.Text;
			Globals.ExplorerValues[32] = lblTemperature.Text;
			Globals.ExplorerValues[33] = lblRecovery.Text;
			Globals.ExplorerValues[34] = lblPressure.Text;
			Globals.ExplorerValues[35] = lblAvgFlux.Text;
			Globals.ExplorerValues[36] = lblFeedFlow.Text;
			Globals.ExplorerValues[37] = lblProdFlow.Text;
			Globals.ExplorerValues[38] = lblPermFlow.Text;
			Globals.ExplorerValues[39] = lblConcFlow.Text;
			Globals.ExplorerValues[40] = lblSplit1.Text;
			Globals.ExplorerValues[41] = lblSplit2.Text;
			Globals.ExplorerValues[42] = label19.Text;
			Globals.ExplorerValues[43] = lblFluxAvg.Text;
			Globals.ExplorerValues[44] = lblElementMax.Text;
		}

		/// <summary>
		/// Sums the mg/l values of a stream. Rows whose Ion contains "Total" and the "Carbon
		/// Dioxide (CO2)" row are left out of the TDS.
		/// </summary>
		private float GetTDS(int streamID)
		{
			// Builds a float sum of each row's "mg/l" through Utilities.GetValue. For example,
			// rows of 50, 100 and 5 mg/l, where the 5 is the CO2 row, plus a row of 125 whose name
			// contains "Total", give 150.
			float parameter = 0f;
			DataTable dt = StreamsHelper.GetStreamCompositionForOutput(streamID);

			foreach (DataRow dr in dt.Rows)
			{
				// The CO2 test matches the whole Ion text exactly. "Total" matches anywhere in it,
				// case sensitive.
				if (dr["Ion"].ToString().Contains("Total") || dr["Ion"].ToString().Equals("Carbon Dioxide (CO2)"))
				{
					// ignore these values
				}
				else
					parameter = parameter + Utilities.GetValue(dr["mg/l"]);
			}

			// A table with no rows returns 0.
			return parameter;
		}

		#region RO Data
		/// <summary>
		/// Builds the stage table for one zero-based pass. It has 17 columns, and FormatArrayGrid
		/// addresses them by position. So the column order here, the value order in Rows.Add, and
		/// the widths and visibility there must change together.
		/// </summary>
		private void DisplayROData(int roNum)
		{
			double recovery = 0.0;
			double unitFlow = 0.0;
			double concFlow = 0.0;
			double permFlow = 0.0;
			double permIonFlow = 0.0;
			double pressure = 0.0;
			double density = 0.0;
			double wt = 0.0;
			double feedTDS = 0.0;
			double permTDS = 0.0;
			double permA = 0.0;
			double permB = 0.0;
			double elemAge = 0.0;
			double avgFlux = 0.0;
			double deltaP = 0.0;
			double beta = 0.0;

			// Clears the old binding before the new stage table is built, so the grid keeps
			// nothing from the previous node.
			dataGridView1.DataSource = null;
			string colHeader = string.Empty;
			dataGridView1.AllowUserToOrderColumns = false;

			// The A and B captions depend on DAPC mode and on the language.
			string aFact = "";
			string bFact = "";

			// Sets the pass temperature that DensityFromMolal receives for every stage below.
			if (roNum == 0)
				Globals.Temperature = WinflowsData.streams[6].Temperature;
			else if (roNum == 1)
			{
				if (FlowsheetData.isTwoStage)
					Globals.Temperature = WinflowsData.streams[16].Temperature;
				else
					Globals.Temperature = WinflowsData.streams[14].Temperature;
			}
			else
				Globals.Temperature = WinflowsData.streams[24].Temperature;

			// set the A/B column captions first
			if (Globals.cmbLanguage == "English")
			{
				if (Globals.isDAPC)
				{
					aFact = "A-Value ACP";
					bFact = "B-Value ACP";
				}
				else
				{
					aFact = "A-Factor";
					bFact = "B-Factor";
				}
			}
			else
			{
				if (Globals.isDAPC)
				{
					aFact = "A值";
					bFact = "B值";
				}
				else
				{
					aFact = "A因子";
					bFact = "B因子";
				}
			}

			DataTable dtRO = new DataTable("Array");

			// Any language other than English takes the resource branch, which reads the resource
			// set selected in LoadTransulate.
			if (Globals.cmbLanguage == "English")
			{
				dtRO.Columns.Add("Stage");
				dtRO.Columns.Add("Vessels");
				dtRO.Columns.Add("No. of Elements");
				dtRO.Columns.Add("Element Type");
				dtRO.Columns.Add("Age");

				// Headers carry the unit names. Column names must stay unique within the table,
				// because Columns.Add throws on a duplicate name.
				colHeader = UnitHelper.GetUnitName(quantity.Flow, UnitHelper.FlowUnit);
				dtRO.Columns.Add("Feed Flow (" + colHeader + ")");
				dtRO.Columns.Add("Conc. Flow (" + colHeader + ")");
				dtRO.Columns.Add("Perm Flow (" + colHeader + ")");
				dtRO.Columns.Add("% Recovery");
				dtRO.Columns.Add("Last Element Beta");

				colHeader = UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit);
				dtRO.Columns.Add("Feed Pressure (" + colHeader + ")");
				dtRO.Columns.Add("Delta Pressure (" + colHeader + ")");

				colHeader = UnitHelper.GetUnitName(quantity.Flux, UnitHelper.FluxUnit);
				dtRO.Columns.Add("Avg. Flux (" + colHeader + ")");

				dtRO.Columns.Add("Feed TDS");
				dtRO.Columns.Add("Perm TDS");
			}
			else
			{
				dtRO.Columns.Add(Utility.ControlValue("strStage"));
				dtRO.Columns.Add(Utility.ControlValue("strVessals"));
				dtRO.Columns.Add(Utility.ControlValue("strnElements"));
				dtRO.Columns.Add(Utility.ControlValue("strEleType"));
				dtRO.Columns.Add(Utility.ControlValue("strAge"));

				colHeader = UnitHelper.GetUnitName(quantity.Flow, UnitHelper.FlowUnit);
				dtRO.Columns.Add(Utility.ControlValue("strFeedFlow") + " (" + colHeader + ")");
				dtRO.Columns.Add(Utility.ControlValue("strConcFlow") + " (" + colHeader + ")");
				dtRO.Columns.Add(Utility.ControlValue("strPermFlow") + " (" + colHeader + ")");
				dtRO.Columns.Add(Utility.ControlValue("strPerReco"));
				dtRO.Columns.Add(Utility.ControlValue("strLastEleBeta"));

				colHeader = UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit);
				dtRO.Columns.Add(Utility.ControlValue("strFeedPressure") + " (" + colHeader + ")");
				dtRO.Columns.Add(Utility.ControlValue("strDeltaPressure") + " (" + colHeader + ")");

				colHeader = UnitHelper.GetUnitName(quantity.Flux, UnitHelper.FluxUnit);
				dtRO.Columns.Add(Utility.ControlValue("strAvgFlux") + " (" + colHeader + ")");

				dtRO.Columns.Add(Utility.ControlValue("strFeedTDS"));
				dtRO.Columns.Add(Utility.ControlValue("strPremTDS"));
			}

			// Added after the language branch, so A and B are columns 15 and 16 in both languages,
			// where FormatArrayGrid expects them.
			dtRO.Columns.Add(aFact);
			dtRO.Columns.Add(bFact);

			// Adds one row per stage of the pass. roNum is the zero-based pass index taken from
			// the tree node.
			for (int i = 0; i < RODataHelper.GetRONumBanks(RODataHelper.roData[roNum]); i++)
			{
				// Each of the three stage flows goes through GetFlowValue with the density and
				// weight percent of its own ions (feed, permeate or concentrate) before unit
				// conversion.
				unitFlow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[roNum], i);
				wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[roNum], i)));
				density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
				unitFlow = Utilities.GetFlowValue(unitFlow, density, wt);
				
				// A NaN is turned into 0 after GetFlowValue and before ToExtFlow.
				if (double.IsNaN(unitFlow))
					unitFlow = 0;
				unitFlow = UnitHelper.ToExtFlow(unitFlow, UnitHelper.FlowUnit);

				permFlow = RODataHelper.GetROStagePermFlow(RODataHelper.roData[roNum], i);
				wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[roNum], i)));
				density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
				permFlow = Utilities.GetFlowValue(permFlow, density, wt);

				if (double.IsNaN(permFlow))
					permFlow = 0;
				permFlow = UnitHelper.ToExtFlow(permFlow, UnitHelper.FlowUnit);

				concFlow = RODataHelper.GetROStageConcFlow(RODataHelper.roData[roNum], i);
				wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageConcIons(RODataHelper.roData[roNum], i)));
				density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
				concFlow = Utilities.GetFlowValue(concFlow, density, wt);

				if (double.IsNaN(concFlow))
					concFlow = 0;
				concFlow = UnitHelper.ToExtFlow(concFlow, UnitHelper.FlowUnit);

				//both feed and permeate ports contain data
				if (unitFlow > 0)
				{
					// When feed flow is 0 the recovery is not recomputed. The previous stage's
					// value stays, or 0 for the first stage.
					recovery = Utilities.Recovery(permFlow, unitFlow);
				}

				//last module beta factor
				beta = RODataHelper.GetROModuleBeta(RODataHelper.roData[roNum], i, RODataHelper.GetROStageElements(RODataHelper.roData[roNum], i) - 1);

				//stage feed pressure
				pressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[roNum], i);
				// Pressure and delta pressure are converted to the display pressure unit and shown
				// with two decimals.
				pressure = UnitHelper.ToExtPres(pressure, UnitHelper.PresUnit);

				//Stage delta pressure
				deltaP = RODataHelper.GetROStageDP(RODataHelper.roData[roNum], i);
				deltaP = UnitHelper.ToExtPres(deltaP, UnitHelper.PresUnit);

				//average stage flux
				avgFlux = Utilities.GetAverageFlux(permFlow, roNum, i);

				// GetAverageFlux was given permFlow after ToExtFlow, so already in the display
				// flow unit. Its result is then converted to the display flux unit.
				avgFlux = UnitHelper.ToExtFlux(avgFlux, UnitHelper.FluxUnit);

				// tds calculations
				double[] strFeed = new double[IonCount];
				// GetBankTDS gets a new 34-value array rather than the array roData returns.
				Array.Copy(RODataHelper.GetROStageFeedIons(RODataHelper.roData[roNum], i), strFeed, IonCount);
				feedTDS = Utilities.GetBankTDS(strFeed);

				double[] strPerm = new double[IonCount];
				Array.Copy(RODataHelper.GetROStagePermIons(RODataHelper.roData[roNum], i), strPerm, IonCount);
				permTDS = Utilities.GetBankTDS(strPerm);

				string strValue = avgFlux.ToString("0.0");
				// Here the flux unit is compared by raw number. Units 1 and 3 get one decimal,
				// unit 4 gets exponent form, and the rest get two decimals.
				if ((UnitHelper.FluxUnit == 1) || (UnitHelper.FluxUnit == 3))
				{
					strValue = avgFlux.ToString("0.0");
				}
				else if (UnitHelper.FluxUnit == 4)
					strValue = avgFlux.ToString("0.00e+00");
				else
					strValue = avgFlux.ToString("0.00");
				
				// A and B values are shown with two decimals for every unit setting.
				permA = RODataHelper.GetROStageAValue(RODataHelper.roData[roNum], i);
				permB = RODataHelper.GetROStageBValue(RODataHelper.roData[roNum], i);

				// The age text uses the value's default ToString, not a fixed format.
				string strElemAge = RODataHelper.GetROStageElementAge(RODataHelper.roData[roNum], i).ToString();

				// Element age is shown only in DAPC mode; otherwise the cell is blank.
				if (!Globals.isDAPC)
					strElemAge = string.Empty;

				// Flow unit 13 gives exponent form for all three stage flows, as it does for the
				// summary flows.
				string strFlow, strConcentration, strPermeate;
				if (UnitHelper.FlowUnit == 13)
				{
					strFlow = unitFlow.ToString("0.00e+00");
					strConcentration = concFlow.ToString("0.00e+00");
					strPermeate = permFlow.ToString("0.00e+00");
				}
				else
				{
					strFlow = unitFlow.ToString("0.00");
					strConcentration = concFlow.ToString("0.00");
					strPermeate = permFlow.ToString("0.00");
				}

				// There are 17 values in the same order as the columns added above. The Element
				// Type column shows the element's "strModel".
				dtRO.Rows.Add(new object[]{
						i+1,
						RODataHelper.GetROStageVessels(RODataHelper.roData[roNum], i),
						RODataHelper.GetROStageElements(RODataHelper.roData[roNum], i),
						DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[roNum], i),"strModel"),
						strElemAge,
						strFlow,
						strConcentration,
						strPermeate,
						recovery.ToString("0.00"),
						beta.ToString("0.00"),
						pressure.ToString("0.00"),
						deltaP.ToString("0.00"),
						strValue,
						feedTDS.ToString("0.00"),
						permTDS.ToString("0.00"),
						permA.ToString("0.00"),
						permB.ToString("0.00")});
			}//end for loop

			dataGridView4.DataSource = null;
			// Each grid gets its own copy of the table here. FormatArrayGrid later rebinds
			// dataGridView4 to dataGridView1's copy.
			dataGridView1.DataSource = dtRO.Copy();
			dataGridView4.DataSource = dtRO.Copy();

			try
			{
				// Convert.ToInt32 rounds a double to the nearest integer, with ties going to the
				// even number. For example, 74.5 becomes 74, 75.5 becomes 76 and 74.6 becomes 75.
				// A failure here is ignored, and the saturation panel keeps whatever values it
				// last showed.
				recovery = RODataHelper.GetRORecovery(RODataHelper.roData[roNum]);
				CalculateSaturation(roNum, Convert.ToInt32(recovery));
			}
			catch
			{
			}
			groupBox1.Visible = true;
		}

		/// <summary>
		/// Saturation is computed for the concentrate of the pass's last stage, using the conc pH
		/// of that stage's last element. alSaturation is read by position: 0 BaSO4, 1 CaF2, 2 SiO2,
		/// 3 SrSO4, 4 LSI, 5 CaSO4, 6 CaPO4, 7 Struvite, 8 CCPP, 9 osmotic pressure, 10
		/// conductivity, 11 S&amp;DSI.
		/// </summary>
		private void CalculateSaturation(int pass, int recovery)
		{
			// Uses the same pass-to-stream choice as the other display methods. The temperature is
			// also passed explicitly to Utilities.CalculateSaturation below.
			if (pass == 0)
				Globals.Temperature = WinflowsData.streams[6].Temperature;
			else if (pass == 1)
			{
				if (FlowsheetData.isTwoStage)
					Globals.Temperature = WinflowsData.streams[16].Temperature;
				else
					Globals.Temperature = WinflowsData.streams[14].Temperature;
			}
			else
				Globals.Temperature = WinflowsData.streams[24].Temperature;

			// The last stage (banks - 1) and its last element (elements - 1) are used. A pass with
			// no stages or no elements gives index -1, and the resulting exception is swallowed by
			// the catch in DisplayROData.
			int banks = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]);
			int elements = RODataHelper.GetROStageElements(RODataHelper.roData[pass], banks - 1);
			float permPh = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], banks - 1, (elements - 1));
			
			// Copies only the first 34 values of the last stage's concentrate ions.
			double[] IonConc = new double[IonCount];
			Array.Copy(RODataHelper.GetROStageConcIons(RODataHelper.roData[pass], banks - 1), IonConc, IonCount);
			// This overload takes the ion array rather than a stream number.
			DataTable dt = StreamsHelper.GetStreamCompositionForOutput(IonConc);

			double baSO4 = 0.0;
			double caF2 = 0.0;
			double sio2 = 0.0;
			double srSO4 = 0.0;

			// CalculateTDS is called on that table with argument 2, and its result is read back as
			// a float through GetValue.
			float tds = Utilities.GetValue(Utilities.CalculateTDS(dt, 2));
			// recovery arrives as a whole number from DisplayROData's Convert.ToInt32, so 74.6 has
			// become 75.
			ArrayList alSaturation = Utilities.CalculateSaturation(IonConc, Globals.Temperature, permPh, tds, recovery);

			lblBaSO4.Text = alSaturation[0].ToString();
			string strSaturation = alSaturation[0].ToString().Replace("%", string.Empty);
			// The "%" sign is stripped before the number is read, so "105.3 %" becomes 105.3.
			// Above 100, both the name label and the value label turn bold.
			if (Utilities.GetValue(strSaturation) > 100)
				label8.Font = lblBaSO4.Font = new Font(lblBaSO4.Font, FontStyle.Bold);
			else
				label8.Font = lblBaSO4.Font = new Font(lblBaSO4.Font, FontStyle.Regular);

			// The same strip-and-compare runs for CaF2, SiO2, SrSO4, CaSO4, CaPO4 and Struvite. A
			// value of exactly 100 stays regular.
			lblCaF2.Text = alSaturation[1].ToString();
			strSaturation = alSaturation[1].ToString().Replace("%", string.Empty);
			if (Utilities.GetValue(strSaturation) > 100)
				label20.Font = lblCaF2.Font = new Font(lblCaF2.Font, FontStyle.Bold);
			else
				label20.Font = lblCaF2.Font = new Font(lblCaF2.Font, FontStyle.Regular);

			lblSiO2.Text = alSaturation[2].ToString();
			strSaturation = alSaturation[2].ToString().Replace("%", string.Empty);
			if (Utilities.GetValue(strSaturation) > 100)
				label7.Font = lblSiO2.Font = new Font(lblSiO2.Font, FontStyle.Bold);
			else
				label7.Font = lblSiO2.Font = new Font(lblSiO2.Font, FontStyle.Regular);

			lblSrSO4.Text = alSaturation[3].ToString();
			strSaturation = alSaturation[3].ToString().Replace("%", string.Empty);
			if (Utilities.GetValue(strSaturation) > 100)
				label5.Font = lblSrSO4.Font = new Font(lblSrSO4.Font, FontStyle.Bold);
			else
				label5.Font = lblSrSO4.Font = new Font(lblSrSO4.Font, FontStyle.Regular);

			// LSI gets no bold check and is shown as returned.
			lblLSI.Text = alSaturation[4].ToString();
			lblCaSO4.Text = alSaturation[5].ToString();

			strSaturation = alSaturation[5].ToString().Replace("%", string.Empty);
			if (Utilities.GetValue(strSaturation) > 100)
				label17.Font = lblCaSO4.Font = new Font(lblCaSO4.Font, FontStyle.Bold);
			else
				label17.Font = lblCaSO4.Font = new Font(lblCaSO4.Font, FontStyle.Regular);

			lblCaPO4.Text = alSaturation[6].ToString();
			strSaturation = alSaturation[6].ToString().Replace("%", string.Empty);
			if (Utilities.GetValue(strSaturation) > 100)
				label3.Font = lblCaPO4.Font = new Font(lblCaPO4.Font, FontStyle.Bold);
			else
				label3.Font = lblCaPO4.Font = new Font(lblCaPO4.Font, FontStyle.Regular);

			lblStruvite.Text = alSaturation[7].ToString();
			strSaturation = alSaturation[7].ToString().Replace("%", string.Empty);
			if (Utilities.GetValue(strSaturation) > 100)
				label2.Font = lblStruvite.Font = new Font(lblStruvite.Font, FontStyle.Bold);
			else
				label2.Font = lblStruvite.Font = new Font(lblStruvite.Font, FontStyle.Regular);

			// NaN is matched as the current culture's text for Single.NaN and shown as 0.00
			// instead.
			lblCCPP.Text = alSaturation[8].ToString() == Single.NaN.ToString() ? "0.00" : alSaturation[8].ToString();
			// Index 9 is converted to float and then to the display pressure unit, while the other
			// entries are shown as returned.
			lblPi.Text = UnitHelper.ToExtPres(Convert.ToSingle(alSaturation[9]), UnitHelper.PresUnit).ToString("0.00");
			// The unit label text follows the current pressure unit on every pass selection.
			lblOPUnit.Text = UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit);
			// The unit label is placed right after lblPi, so a wider value pushes the unit to the
			// right.
			lblOPUnit.Left = lblPi.Right;
			lblCond.Text = alSaturation[10].ToString() == Single.NaN.ToString() ? "0.00" : alSaturation[10].ToString();
			// S&DSI is shown as returned, with no NaN replacement.
			lblSnDSI.Text = alSaturation[11].ToString();

			groupBox1.Visible = true;
		}

        /// <summary>
        /// FormatArrayGrid
        /// </summary>
		private void FormatArrayGrid()
		{
			// dataGridView3 is hidden so that groupBox1, at the same spot, can be seen.
			dataGridView3.Visible = false;
			dataGridView1.Visible = true;
			dataGridView4.Visible = true;

			// Grid 4 now shares dataGridView1's table instead of the separate copy assigned in
			// DisplayROData.
			dataGridView4.DataSource = dataGridView1.DataSource;

            // Set the Column Header Font
			dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 7.25f, FontStyle.Bold);
			dataGridView4.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 7.25f, FontStyle.Bold);

            // Set the Column Widths.
			dataGridView1.Columns[0].Width = 40;
			// Widths and visibility in this method use positions 0 to 16, so they need the
			// 17-column table from DisplayROData.
			dataGridView1.Columns[1].Width = 45;
			dataGridView1.Columns[2].Width = 50;
			dataGridView1.Columns[3].Width = 165;
			dataGridView1.Columns[4].Width = 30;
			dataGridView1.Columns[5].Width = 60;
			dataGridView1.Columns[6].Width = 60;
			dataGridView1.Columns[7].Width = 50;
			dataGridView1.Columns[8].Width = 55;
			dataGridView1.Columns[9].Width = 60;

            // For dataGridView4, widths are set only for columns 0 and 9 to 16. The columns it
            // hides keep their default widths.
            dataGridView4.Columns[9].Width=58;
            dataGridView4.Columns[10].Width=65;
            dataGridView4.Columns[11].Width=60;
            dataGridView4.Columns[12].Width=70;
            dataGridView4.Columns[13].Width=60;
            dataGridView4.Columns[14].Width=70;
            dataGridView4.Columns[15].Width=70;
            dataGridView4.Columns[16].Width=70;

			// dataGridView1 shows Stage through % Recovery (columns 0 to 8). dataGridView4 shows
			// Stage and Last Element Beta through Perm TDS (columns 0 and 9 to 14).
			dataGridView1.Columns[0].Visible = true;
			dataGridView1.Columns[1].Visible = true;
			dataGridView1.Columns[2].Visible = true;
			dataGridView1.Columns[3].Visible = true;
			dataGridView1.Columns[4].Visible = true;
			dataGridView1.Columns[5].Visible = true;
			dataGridView1.Columns[6].Visible = true;
			dataGridView1.Columns[7].Visible = true;
			dataGridView1.Columns[8].Visible = true;
			dataGridView1.Columns[9].Visible = false;
			dataGridView1.Columns[10].Visible = false;
			dataGridView1.Columns[11].Visible = false;
			dataGridView1.Columns[12].Visible = false;
			dataGridView1.Columns[13].Visible = false;
			// Column 14 is hidden by its header text. The name used here must equal the header
			// that DisplayROData gave it in each language.
			if (Globals.cmbLanguage == "English")
				dataGridView1.Columns["Perm TDS"].Visible = false;
			else
				dataGridView1.Columns[Utility.ControlValue("strPremTDS")].Visible = false;

			dataGridView1.Columns[15].Visible = false;
			dataGridView1.Columns[16].Visible = false;
			dataGridView4.Columns[0].Width = 40;
			dataGridView4.Columns[0].Visible = true;
			dataGridView4.Columns[1].Visible = false;
			dataGridView4.Columns[2].Visible = false;
			dataGridView4.Columns[3].Visible = false;
			dataGridView4.Columns[4].Visible = false;
			dataGridView4.Columns[5].Visible = false;
			dataGridView4.Columns[6].Visible = false;
			dataGridView4.Columns[7].Visible = false;
			dataGridView4.Columns[8].Visible = false;
			dataGridView4.Columns[9].Visible = true;
			dataGridView4.Columns[10].Visible = true;
			dataGridView4.Columns[11].Visible = true;
			dataGridView4.Columns[12].Visible = true;
			dataGridView4.Columns[13].Visible = true;
			dataGridView4.Columns[14].Visible = true;
			dataGridView1.Columns[15].Visible = true;
			dataGridView1.Columns[16].Visible = true;

			// NotSortable keeps the rows in stage order and turns off sorting by header click.
			foreach (DataGridViewColumn col in dataGridView1.Columns)
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
			foreach (DataGridViewColumn col in dataGridView4.Columns)
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		#endregion

		#region treeview events
		/// <summary>
		/// A node's FullPath includes its parents, for example RO-2\Stage-1\Element-3. So the
		/// Contains checks set the pass temperature for stage and element nodes too. Node names are
		/// 1-based numbers from LoadTree, hence the "- 1" to get zero-based pass, stage and element
		/// indices.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			double deltaT = 0;

			// If SelectedNode is null, FullPath throws and the catch leaves Globals.Temperature
			// unchanged. The display methods below set it again for their pass.
			try
			{
				if (treeView1.SelectedNode.FullPath.Contains("RO-1"))
				{
					Globals.Temperature = WinflowsData.streams[6].Temperature;
				}
				else if (treeView1.SelectedNode.FullPath.Contains("RO-2"))
				{
					if (FlowsheetData.isTwoStage)
						Globals.Temperature = WinflowsData.streams[16].Temperature;
					else
						Globals.Temperature = WinflowsData.streams[14].Temperature;
				}
				else if (treeView1.SelectedNode.FullPath.Contains("RO-3"))
					Globals.Temperature = WinflowsData.streams[24].Temperature;
			}
			catch (Exception)
			{
			}

			// Level 0 is a pass, level 1 a stage and level 2 an element, as built by LoadTree.
			if (e.Node.Level == 0)
			{
				// For example, node "RO-2" has Name "2", which gives pass index 1.
				DisplayROData(Convert.ToInt32(e.Node.Name) - 1);
				FormatArrayGrid();
			}
			else if (e.Node.Level == 1)
			{
				Globals.SelectedElement = 0;
				// Module 0 is passed for a stage node. DisplayBankData then shows stage
				// composition, which does not use it.
				DisplayBankData(Convert.ToInt32(e.Node.Parent.Name) - 1, Convert.ToInt32(e.Node.Name) - 1, 0);
			}
			else
			{
				// The element number stays 1-based so FormatElementGrid can match it against the
				// "Element No." column, which holds i+1. For a stage node it is 0, which matches
				// no row, so nothing is highlighted.
				Globals.SelectedElement = Convert.ToInt32(e.Node.Name);
				// For Element-3 of Stage-1 under RO-2, this calls DisplayBankData(1, 0, 2).
				DisplayBankData(Convert.ToInt32(e.Node.Parent.Parent.Name) - 1, Convert.ToInt32(e.Node.Parent.Name) - 1, Convert.ToInt32(e.Node.Name) - 1);
			}
		}

		#region Element
		/// <summary>
		/// Fills the element table for every element of the stage. The module argument matters only
		/// when the element composition is shown. Globals.cmbLanguage must be English or Chinese,
		/// since only those branches add columns before rows are added.
		/// </summary>
		private void DisplayBankData(int pass, int stage, int module)
		{
			int elements = 0;
			int elementID = 0;

			double recovery = 0.0;
			double unitFlow = 0.0;
			double concFlow = 0.0;
			double permFlow = 0.0;
			double permIonFlow = 0.0;
			double pressure = 0.0;
			double netPressure = 0.0;
			double density = 0.0;
			double wt = 0.0;
			double feedTDS = 0.0;
			double permTDS = 0.0;
			double avgFlux = 0.0;
			double deltaP = 0.0;
			double beta = 0.0;

			// The element count and element ID come from the stage, so every element row of the
			// stage uses the same elementID.
			elements = RODataHelper.GetROStageElements(RODataHelper.roData[pass], stage);
			elementID = RODataHelper.GetROStageElementID(RODataHelper.roData[pass], stage);

			DataTable dtFeed = new DataTable();
			double colHeader = 0;
			double feedUnitFlow = 0;

			//set temperature
			if (pass == 0)
				Globals.Temperature = WinflowsData.streams[6].Temperature;
			else if (pass == 1)
			{
				if (FlowsheetData.isTwoStage)
					Globals.Temperature = WinflowsData.streams[16].Temperature;
				else
					Globals.Temperature = WinflowsData.streams[14].Temperature;
			}
			else
				Globals.Temperature = WinflowsData.streams[24].Temperature;

			//colHeader of element tables
			if (Globals.cmbLanguage == "English")
			{
				// Each language branch adds ten columns, matching the ten values per row added in
				// the loop.
				dtFeed.Columns.Add("Element No.");

				string strVal = UnitHelper.GetUnitName(quantity.Flow, UnitHelper.FlowUnit);
				dtFeed.Columns.Add("Feed Flow (" + strVal + ")");
				dtFeed.Columns.Add("Perm Flow (" + strVal + ")");
				dtFeed.Columns.Add("% Recovery");
				dtFeed.Columns.Add("Conc. Pol");

				strVal = UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit);
				dtFeed.Columns.Add("Feed Pressure (" + strVal + ")");
				dtFeed.Columns.Add("Net Pressure (" + strVal + ")");
				dtFeed.Columns.Add("DP (" + strVal + ")");

				strVal = UnitHelper.GetUnitName(quantity.Flux, UnitHelper.FluxUnit);
				dtFeed.Columns.Add("Flux (" + strVal + ")");

				dtFeed.Columns.Add("AValue (µm/(s-MPa))");
			}
			else if (Globals.cmbLanguage == "Chinese")
			{
				// The "DP" caption is the same text in both languages.
				dtFeed.Columns.Add(Utility.ControlValue("streleno"));

				string strVal = UnitHelper.GetUnitName(quantity.Flow, UnitHelper.FlowUnit);
				dtFeed.Columns.Add(Utility.ControlValue("strFeedFlow") + " (" + strVal + ")");
				dtFeed.Columns.Add(Utility.ControlValue("strPermFlow") + " (" + strVal + ")");
				dtFeed.Columns.Add(Utility.ControlValue("strPerReco"));
				dtFeed.Columns.Add(Utility.ControlValue("strConcpol"));

				strVal = UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit);
				dtFeed.Columns.Add(Utility.ControlValue("strFeedPressure") + " (" + strVal + ")");
				dtFeed.Columns.Add(Utility.ControlValue("StrNetPressure") + " (" + strVal + ")");
				dtFeed.Columns.Add("DP (" + strVal + ")");

				strVal = UnitHelper.GetUnitName(quantity.Flux, UnitHelper.FluxUnit);
				dtFeed.Columns.Add(Utility.ControlValue("strFlux") + " (" + strVal + ")");

				dtFeed.Columns.Add(Utility.ControlValue("strAValue") + " (µm/(s-MPa))");
			}

			// Adds one row per element position of the stage, with i from 0 to elements - 1.
			for (int i = 0; i < elements; i++)
			{
				// set feed flow vars
				unitFlow = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[pass], stage, i);
				// Feed and permeate flows are each converted with the density and weight percent
				// of their own ions, as in DisplayROData.
				wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[pass], stage, i)));
				density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
				unitFlow = Utilities.GetFlowValue(unitFlow, density, wt);

				// set permeate flow const
				permFlow = RODataHelper.GetROModulePermFlow(RODataHelper.roData[pass], stage, i);
                wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(RODataHelper.roData[pass], stage, i)));
				density = Chemistry.DensityFromMolal(wt, Globals.Temperature);
				permFlow = Utilities.GetFlowValue(permFlow, density, wt);

				//set the flow values in prefered unit
				unitFlow = UnitHelper.ToExtFlow(unitFlow, UnitHelper.FlowUnit);
				// Unlike the stage table, there is no NaN check here.
				permFlow = UnitHelper.ToExtFlow(permFlow, UnitHelper.FlowUnit);

				// caculate mod recovery for unit or differing
				if (unitFlow > 0)
				{
					// When feed flow is 0 the recovery is not recomputed. The previous element's
					// value stays, or 0 for the first element.
					recovery = Utilities.Recovery(permFlow, unitFlow);
				}

				// set beta factor for each element
				beta = RODataHelper.GetROModuleBeta(RODataHelper.roData[pass], stage, i);

				//set the pressure
				pressure = RODataHelper.GetROModuleFeedPress(RODataHelper.roData[pass], stage, i);
				// Feed, net and delta pressures are all converted to the display pressure unit
				// before Utilities.DisplayBankData receives pressure and deltaP.
				pressure = UnitHelper.ToExtPres(pressure, UnitHelper.PresUnit);

				// set net press
				netPressure = RODataHelper.GetROModuleNetPress(RODataHelper.roData[pass], stage, i);
				netPressure = UnitHelper.ToExtPres(netPressure, UnitHelper.PresUnit);

				//set stage/bank ro pressure difference
				deltaP = RODataHelper.GetROModuleDP(RODataHelper.roData[pass], stage, i);
				deltaP = UnitHelper.ToExtPres(deltaP, UnitHelper.PresUnit);

				// calculate tds for permeate
				wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.roData[pass].stage[stage].module[i].permIons));
				// wt and density are recomputed from this element's permeate ions and passed on,
				// with density passed by ref.
				density = Chemistry.DensityFromMolal(wt, Globals.Temperature);

				// calculate the flux
				Utilities.DisplayBankData(ref avgFlux, pass, stage, i, ref density, elementID, ref feedTDS, ref permTDS, pressure, deltaP, wt);
					// Utilities.DisplayBankData returns avgFlux, feedTDS and permTDS through ref
					// parameters.
					string flux = avgFlux.ToString("0.0");
				// Flux in lmh or gfd gets one decimal. Every other unit uses "0.00e00", which
				// shows a sign only for negative exponents, for example 1.23e03 or 1.23e-03.
				if ((UnitHelper.FluxUnit == (int)Flux.SI_lmh) || (UnitHelper.FluxUnit == (int)Flux.Imperial_US_gfd))
				{
					flux = avgFlux.ToString("0.0");
				}
				else
					flux = avgFlux.ToString("0.00e00");

				string strFlow, strPermeate;
                // Here the exponent form is tied to the ImpGal_per_day flow enum, not to a raw
                // number.
                if (UnitHelper.FlowUnit == (int)Flow.ImpGal_per_day)
                {
                    strFlow = unitFlow.ToString("0.00e+00");
                    strPermeate = permFlow.ToString("0.00e+00");
                }
                else
                {
                    strFlow = unitFlow.ToString("0.00");
                    strPermeate = permFlow.ToString("0.00");
                }

                // Adds ten values, one per column. Element number i + 1 is what FormatElementGrid
                // matches against Globals.SelectedElement.
                dtFeed.Rows.Add(new object[]{i+1, strFlow, strPermeate,
                    recovery.ToString("0.00"), beta.ToString("0.00"), pressure.ToString("0.00"), netPressure.ToString("0.00"), deltaP.ToString("0.00"),
                    flux, feedTDS.ToString("0.00")});
			}//end for loop

			dataGridView1.DataSource = null;
			// The table is bound directly, without a copy.
			dataGridView1.DataSource = dtFeed;

			FormatElementGrid();

			// During AfterSelect, SelectedNode is the node just chosen. Level 1 means a stage,
			// which gets stage composition; deeper levels get element composition.
			if (treeView1.SelectedNode.Level == 1)
				DisplayStageData(pass, stage);
			else
				DisplayElementComp(pass, stage, module);

			// FormatCompGrid also runs at the end of both composition methods.
			FormatCompGrid();
		}

		/// <summary>
		/// Sets widths for 10 columns by position, so the element table must keep at least 10
		/// columns. Rows[0] requires at least one row, so a stage with no elements throws here.
		/// </summary>
		private void FormatElementGrid()
		{
			// Hides the saturation panel and the lower stage grid, which only pass nodes use.
			groupBox1.Visible = false;
			dataGridView1.Visible = true;
			dataGridView4.Visible = false;

			dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 7.25f, FontStyle.Bold);
			
			// Sets the widths of the ten element columns by position.
			dataGridView1.Columns[0].Width = 45;
			dataGridView1.Columns[1].Width = 55;
			dataGridView1.Columns[2].Width = 55;
			dataGridView1.Columns[3].Width = 60;
			dataGridView1.Columns[4].Width = 53;
			dataGridView1.Columns[5].Width = 55;
			dataGridView1.Columns[6].Width = 60;
			dataGridView1.Columns[7].Width = 50;
			dataGridView1.Columns[8].Width = 56;
			dataGridView1.Columns[9].Width = 69;

			foreach (DataGridViewColumn col in dataGridView1.Columns)
				col.SortMode = DataGridViewColumnSortMode.NotSortable;

			// Clears the first row's selection, so that only the match below, if any, stays
			// selected.
			dataGridView1.Rows[0].Selected = false;
			// The row whose first cell equals Globals.SelectedElement is highlighted, and the loop
			// stops at the first match.
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				try
				{
					// A cell whose value can't be converted to an int throws into the empty catch,
					// and the loop moves on to the next row.
					if (row.Cells[0].Value != null)
					{
						if (Convert.ToInt32(row.Cells[0].Value) == Globals.SelectedElement)
						{
							row.Selected = true;
							break;
						}
						else
							row.Selected = false;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Builds the ion table for one element. In ERI mode, the very first element of pass 0,
		/// stage 0 takes its feed from stream 6 instead of its own module feed ions.
		/// </summary>
		private void DisplayElementComp(int pass, int stage, int module)
		{
			DataTable dtComp = new DataTable();
			// IonID is typed Int32, so the Rows.Find calls with int keys match it.
			dtComp.Columns.Add("IonID", typeof(Int32));

			if (Globals.cmbLanguage == "English")
			{
				dtComp.Columns.Add("Ion");
				dtComp.Columns.Add("Feed (mg/l)");
				dtComp.Columns.Add("Perm. (mg/l)");
				dtComp.Columns.Add("Conc. (mg/l)");
			}
			else if (Globals.cmbLanguage == "Chinese")
			{
				dtComp.Columns.Add(Utility.ControlValue("strIon"));
				dtComp.Columns.Add(Utility.ControlValue("strFeed") + " (mg/l)");
				dtComp.Columns.Add("产水(mg/l)");
				dtComp.Columns.Add(Utility.ControlValue("strConc") + " (mg/l)");
			}

			// The primary key on IonID lets Rows.Find work and makes a duplicate ID throw on Add.
			dtComp.PrimaryKey = new DataColumn[] { dtComp.Columns["IonID"] };

			// The ion list comes from WAComposition, viewed in IonID order with CurrentRows, which
			// leaves out deleted rows.
			DataViewManager dvMgr = new DataViewManager(WinflowsData.WinflowsDataBase);
			DataView dvIons = dvMgr.CreateDataView(WinflowsData.WAComposition);
			dvIons.RowStateFilter = DataViewRowState.CurrentRows;
			dvIons.Sort = "IonID";

			double[] feedIon = new double[IonCount];
			double[] concIon = new double[IonCount];
			double[] permIon = new double[IonCount];

			if (FlowsheetData.isERI)
			{
				// Here the stream composition array is used directly, not copied into feedIon.
				if (pass == 0 && stage == 0 && module == 0)
					feedIon = StreamsHelper.GetStreamComposition(6);
				else
					Array.Copy(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[pass], stage, module), feedIon, IonCount);
			}
			else
				Array.Copy(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[pass], stage, module), feedIon, IonCount);

			// Copies the concentrate and permeate ions of this one element, 34 values each.
			Array.Copy(RODataHelper.GetROModuleConcIons(RODataHelper.roData[pass], stage, module), concIon, IonCount);
			Array.Copy(RODataHelper.GetROModulePermIons(RODataHelper.roData[pass], stage, module), permIon, IonCount);

			// Builds three output tables, each keyed by IonID below, so the value loop can look up
			// one ion per table.
			DataTable dtFeed = StreamsHelper.GetStreamCompositionForOutput(feedIon);
			DataTable dtPerm = StreamsHelper.GetStreamCompositionForOutput(permIon);
			DataTable dtConc = StreamsHelper.GetStreamCompositionForOutput(concIon);

			dtFeed.PrimaryKey = new DataColumn[] { dtFeed.Columns["IonID"] };
			dtConc.PrimaryKey = new DataColumn[] { dtConc.Columns["IonID"] };
			dtPerm.PrimaryKey = new DataColumn[] { dtPerm.Columns["IonID"] };

			//add ions to dtComp
			foreach (DataRow dr in dvIons.ToTable().Rows)
			{
				// Rows whose Ion text contains "Total" are left out of the grid, and their IDs
				// then find no row in the value loop.
				if (dr["Ion"].ToString().Contains("Total"))
				{
					// don't add this row
				}
				else
				{
					string strIon = string.Empty;
					strIon = dr["Ion"].ToString();
					// The short ion name is the text between the first "(" and ")". For example,
					// "Carbon Dioxide (CO2)" gives "CO2". A name without both brackets would
					// throw.
					strIon = strIon.Substring(strIon.IndexOf("(") + 1, strIon.IndexOf(")") - strIon.IndexOf("(") - 1);
					// Each ion row starts with 0 in the three value columns, and the loop below
					// overwrites the ones it fills.
					dtComp.Rows.Add(new object[] { dr["IonID"], strIon, 0, 0, 0 });
				}
			}

			//add ions values to dtComp
			for (int i = 0; i < 23; i++)
			{
				// Only IonIDs 1 to 23 are filled, except 10 and 23 (i = 9 and 22). Those two, and
				// any ion with a higher ID, keep 0. Each filled ID must exist in all three output
				// tables, or the indexer on a null row throws.
				if (i == 9 || i == 22)
				{
					// don't add this row
				}
				else
				{
					DataRow dr = dtComp.Rows.Find((i + 1));
					if (dr != null)
					{
						dr[2] = String.Format("{0:0.00}", dtFeed.Rows.Find((i + 1))["mg/l"]);
						dr[3] = String.Format("{0:0.00}", dtPerm.Rows.Find((i + 1))["mg/l"]);
						dr[4] = String.Format("{0:0.00}", dtConc.Rows.Find((i + 1))["mg/l"]);
					}
				}
			}

			float tdsFeed = 0f;
			float tdsPerm = 0f;
			float tdsConc = 0f;

			float feedPh = 0f;
			float permPh = 0f;
			float concPh = 0f;

			double[] IonPairFeed = new double[MasterData.maxIonPair];
			double[] IonPairPerm = new double[MasterData.maxIonPair];
			double[] IonPairConc = new double[MasterData.maxIonPair];

			string osmoticPressureFeed, osmoticPressurePerm, osmoticPressureConc;
			string feedCond, permCond, concCond;

			double densityFeed = 0.0;
			double densityPerm = 0.0;
			double densityConc = 0.0;

			// Sets the temperature for the density, osmotic pressure and conductivity calculations
			// below, with the same pass-to-stream choice as elsewhere.
			if (pass == 0)
				Globals.Temperature = WinflowsData.streams[6].Temperature;
			else if (pass == 1)
			{
				if (FlowsheetData.isTwoStage)
					Globals.Temperature = WinflowsData.streams[16].Temperature;
				else
					Globals.Temperature = WinflowsData.streams[14].Temperature;
			}
			else
				Globals.Temperature = WinflowsData.streams[24].Temperature;

			// Takes the TDS of each stream from GetBankTDS on the full 34-value arrays.
			tdsFeed = Utilities.GetBankTDS(feedIon);
			tdsPerm = Utilities.GetBankTDS(permIon);
			tdsConc = Utilities.GetBankTDS(concIon);

			// The summary rows use IDs 24 to 30 in dtComp, whose primary key is IonID. These IDs
			// must not match any ion row's IonID, because adding a duplicate key throws.
			dtComp.Rows.Add(new object[]
            { 
                24, 
                "TDS", 
                tdsFeed.ToString("0.00"), 
                tdsPerm.ToString("0.00"), 
                tdsConc.ToString("0.00")
            });

			// pH, Osmotic Press, Conductivity, Density, Ionic Strength, Hardness
			IonPairFeed = new double[MasterData.maxIonPair];
			IonPairPerm = new double[MasterData.maxIonPair];
			IonPairConc = new double[MasterData.maxIonPair];

			// The pH values come from this element only.
			feedPh = RODataHelper.GetROModuleFeedPH(RODataHelper.roData[pass], stage, module);
			permPh = RODataHelper.GetROModulePermPH(RODataHelper.roData[pass], stage, module);
			concPh = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], stage, module);

			dtComp.Rows.Add(new object[] 
            { 
                25, 
                "pH", 
                feedPh.ToString("0.00"), 
                permPh.ToString("0.00"), 
                concPh.ToString("0.00") 
            });

			// Each stream gets its own zeroed ion pair array. Osmotic pressure and conductivity
			// use Globals.Temperature and that stream's pH, and the pressure is converted to the
			// display unit.
			osmoticPressureFeed = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(feedIon, IonPairFeed, Globals.Temperature, feedPh, false), UnitHelper.PresUnit).ToString("0.00");
			feedCond = Chemistry.CalculateConductivityFromPairs(feedIon, IonPairFeed, Globals.Temperature, feedPh, true).ToString("0.00");

			osmoticPressurePerm = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(permIon, IonPairPerm, Globals.Temperature, permPh, false), UnitHelper.PresUnit).ToString("0.00");
			permCond = Chemistry.CalculateConductivityFromPairs(permIon, IonPairPerm, Globals.Temperature, permPh, true).ToString("0.00");

			osmoticPressureConc = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(concIon, IonPairConc, Globals.Temperature, concPh, false), UnitHelper.PresUnit).ToString("0.00");
			concCond = Chemistry.CalculateConductivityFromPairs(concIon, IonPairConc, Globals.Temperature, concPh, true).ToString("0.00");

			// Conductivity below 10 is shown with one decimal and larger values as whole numbers.
			// For example, 8.456 becomes "8.5" and 1234.56 becomes "1235".
			if (Utilities.GetValue(feedCond) < 10)
				feedCond = Utilities.GetValue(feedCond).ToString("0.0");
			else
				feedCond = Utilities.GetValue(feedCond).ToString("0");
			
			// Uses the same one-decimal or whole-number rule as the feed conductivity.
			if (Utilities.GetValue(permCond) < 10)
				permCond = Utilities.GetValue(permCond).ToString("0.0");
			else
                permCond = Utilities.GetValue(permCond).ToString("0");
			
			if (Utilities.GetValue(concCond) < 10)
				concCond = Utilities.GetValue(concCond).ToString("0.0");
			else
                concCond = Utilities.GetValue(concCond).ToString("0");

			// Row 26's label carries the pressure unit name after "Pi. ".
			dtComp.Rows.Add(new object[] 
            { 
                26, 
                "Pi. " + UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit), 
                osmoticPressureFeed, 
                osmoticPressurePerm, 
                osmoticPressureConc
            });
			
			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] 
                { 
                    27, 
                    "Conductivity at 25°C(µS/cm)", 
                    feedCond, 
                    permCond, 
                    concCond
                });
			else
				dtComp.Rows.Add(new object[] 
                { 
                    27, 
                    "25℃的电导率(µS/cm)", 
                    feedCond, 
                    permCond, 
                    concCond
                });

			// Hardness adds the "ppm as CACO3" values of the first two rows by position, not by
			// IonID. So those two rows' order in GetStreamCompositionForOutput matters.
			// Concentrate hardness is shown with one decimal, feed and permeate with two.
			string feedHardness = (Convert.ToSingle(dtFeed.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(dtFeed.Rows[1]["ppm as CACO3"])).ToString("0.00");
			string permHardness = (Convert.ToSingle(dtPerm.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(dtPerm.Rows[1]["ppm as CACO3"])).ToString("0.00");
			string concHardness = (Convert.ToSingle(dtConc.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(dtConc.Rows[1]["ppm as CACO3"])).ToString("0.0");

			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] 
                { 
                    28, 
                    "Hardness, ppm as CaCO3", 
                    feedHardness, 
                    permHardness,  
                    concHardness
                });
			else
				dtComp.Rows.Add(new object[] 
                { 
                    28, 
                    "硬度, ppm as CaCO3", 
                    feedHardness, 
                    permHardness, 
                    concHardness
                });

			// Densities use the weight percent of each stream's ions at Globals.Temperature and
			// are shown with two decimals.
			double wtPctFeed = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedIon));
			string strdensityFeed = Chemistry.DensityFromMolal(wtPctFeed, Globals.Temperature).ToString("0.00");
			double wtPctPerm = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(permIon));
			string strdensityPerm = Chemistry.DensityFromMolal(wtPctPerm, Globals.Temperature).ToString("0.00");
			double wtPctConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(concIon));
			string strdensityConc = Chemistry.DensityFromMolal(wtPctConc, Globals.Temperature).ToString("0.00");

			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] 
                { 
                    29, 
                    "Density, kg/m3", 
                    strdensityFeed, 
                    strdensityPerm, 
                    strdensityConc
                });
			else
				dtComp.Rows.Add(new object[] 
                { 
                    29, 
                    "密度, kg/m3", 
                    strdensityFeed, 
                    strdensityPerm, 
                    strdensityConc
                });

			// Ionic strength is computed from the ion array alone, with no temperature or pH.
			string feedStrength = Chemistry.IonicStrengthMolal(feedIon).ToString("0.00");
			string permStrength = Chemistry.IonicStrengthMolal(permIon).ToString("0.00");
			string concStrength = Chemistry.IonicStrengthMolal(concIon).ToString("0.00");

			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] 
                { 
                    30, 
                    "Ionic Strength", 
                    feedStrength, 
                    permStrength, 
                    concStrength
                });
			else
				dtComp.Rows.Add(new object[] 
                           { 
                            30, 
                            "离子强度", 
                            feedStrength, 
                            permStrength, 
                            concStrength});

			// The view and manager are disposed after dvIons.ToTable() was read above, and the
			// copied table does not depend on them.
			dvIons.Dispose();
			dvMgr.Dispose();

			// Unbinds the old table, then binds the new one.
			dataGridView3.DataSource = null;
			dataGridView3.DataSource = dtComp;

			FormatCompGrid();
		}


		// show composition for each stage for roNum
		private void DisplayStageData(int pass, int stage)
		{
			// Builds the same table as DisplayElementComp, but from the stage's ion arrays. Feed
			// pH is the first element's, permeate pH is the stage's own, and concentrate pH is the
			// last element's.
			DataTable dtComp = new DataTable();
			int elements = 0;

			dtComp.Columns.Add("IonID", typeof(Int32));

			if (Globals.cmbLanguage == "English")
			{
				dtComp.Columns.Add("Ion");
				dtComp.Columns.Add("Feed (mg/l)");
				dtComp.Columns.Add("Perm. (mg/l)");
				dtComp.Columns.Add("Conc. (mg/l)");
			}
			else if (Globals.cmbLanguage == "Chinese")
			{
				dtComp.Columns.Add(Utility.ControlValue("strIon"));
				dtComp.Columns.Add(Utility.ControlValue("strFeed") + " (mg/l)");
				dtComp.Columns.Add("产水(mg/l)");
				dtComp.Columns.Add(Utility.ControlValue("strConc") + " (mg/l)");
			}

			dtComp.PrimaryKey = new DataColumn[] { dtComp.Columns["IonID"] };

			DataViewManager dvMgr = new DataViewManager(WinflowsData.WinflowsDataBase);
			DataView dvIons = dvMgr.CreateDataView(WinflowsData.WAComposition);
			dvIons.RowStateFilter = DataViewRowState.CurrentRows;
			dvIons.Sort = "IonID";

			double[] feedIon = new double[IonCount];
			double[] concIon = new double[IonCount];
			double[] permIon = new double[IonCount];

			// In ERI mode, stage 0 of pass 0 takes stream 6 as its feed, matching the first
			// element's case in DisplayElementComp.
			if (FlowsheetData.isERI)
			{
				if (pass == 0 && stage == 0)
					feedIon = StreamsHelper.GetStreamComposition(6);
				else
					Array.Copy(RODataHelper.GetROStageFeedIons(RODataHelper.roData[pass], stage), feedIon, IonCount);
			}
			else
				Array.Copy(RODataHelper.GetROStageFeedIons(RODataHelper.roData[pass], stage), feedIon, IonCount);

			// elements is used only for the last-element concentrate pH below.
			elements = RODataHelper.GetROStageElements(RODataHelper.roData[pass], stage);
			Array.Copy(RODataHelper.GetROStageConcIons(RODataHelper.roData[pass], stage), concIon, IonCount);
			Array.Copy(RODataHelper.GetROStagePermIons(RODataHelper.roData[pass], stage), permIon, IonCount);

			DataTable dtFeed = StreamsHelper.GetStreamCompositionForOutput(feedIon);
			DataTable dtPerm = StreamsHelper.GetStreamCompositionForOutput(permIon);
			DataTable dtConc = StreamsHelper.GetStreamCompositionForOutput(concIon);
			dtFeed.PrimaryKey = new DataColumn[] { dtFeed.Columns["IonID"] };
			dtConc.PrimaryKey = new DataColumn[] { dtConc.Columns["IonID"] };
			dtPerm.PrimaryKey = new DataColumn[] { dtPerm.Columns["IonID"] };

			//add ions to dtComp
			foreach (DataRow dr in dvIons.ToTable().Rows)
			{
				if (dr["Ion"].ToString().Contains("Total"))
				{
					// don't add this row
				}
				else
				{
					string strIon = string.Empty;
					strIon = dr["Ion"].ToString();
					strIon = strIon.Substring(strIon.IndexOf("(") + 1, strIon.IndexOf(")") - strIon.IndexOf("(") - 1);
					dtComp.Rows.Add(new object[] { dr["IonID"], strIon, 0, 0, 0 });
				}
			}

			//add ions values to dtComp
			for (int i = 0; i < 23; i++)
			{
				// Uses the same ID rule as DisplayElementComp: 1 to 23, except 10 and 23.
				if (i == 9 || i == 22)
				{
					// don't add this row
				}
				else
				{
					DataRow dr = dtComp.Rows.Find((i + 1));
					if (dr != null)
					{
						dr[2] = String.Format("{0:0.00}", dtFeed.Rows.Find((i + 1))["mg/l"]);
						dr[3] = String.Format("{0:0.00}", dtPerm.Rows.Find((i + 1))["mg/l"]);
						dr[4] = String.Format("{0:0.00}", dtConc.Rows.Find((i + 1))["mg/l"]);
					}
				}
			}

			float tdsFeed = 0f;
			float tdsPerm = 0f;
			float tdsConc = 0f;

			float feedPh = 0f;
			float permPh = 0f;
			float concPh = 0f;

			double[] IonPairFeed = new double[MasterData.maxIonPair];
			double[] IonPairPerm = new double[MasterData.maxIonPair];
			double[] IonPairConc = new double[MasterData.maxIonPair];

			string osmoticPressureFeed, osmoticPressurePerm, osmoticPressureConc;
			string feedCond, permCond, concCond;

			double densityFeed = 0.0;
			double densityPerm = 0.0;
			double densityConc = 0.0;

			//set temperature
			if (pass == 0)
				Globals.Temperature = WinflowsData.streams[6].Temperature;
			else if (pass == 1)
			{
				if (FlowsheetData.isTwoStage)
					Globals.Temperature = WinflowsData.streams[16].Temperature;
				else
					Globals.Temperature = WinflowsData.streams[14].Temperature;
			}
			else
				Globals.Temperature = WinflowsData.streams[24].Temperature;

			tdsFeed = Utilities.GetBankTDS(feedIon);
			tdsPerm = Utilities.GetBankTDS(permIon);
			tdsConc = Utilities.GetBankTDS(concIon);

			// Summary rows use IDs 24 to 30, the same scheme as in DisplayElementComp.
			dtComp.Rows.Add(new object[] { 24, "TDS", tdsFeed.ToString("0.00"), tdsPerm.ToString("0.00"), tdsConc.ToString("0.00") });

			// pH, Osmotic Press, Conductivity, Density, Ionic Strength, Hardness
			IonPairFeed = new double[MasterData.maxIonPair];
			IonPairPerm = new double[MasterData.maxIonPair];
			IonPairConc = new double[MasterData.maxIonPair];

			// Element index elements - 1 requires the stage to have at least one element.
			feedPh = RODataHelper.GetROModuleFeedPH(RODataHelper.roData[pass], stage, 0);
			permPh = RODataHelper.roData[pass].stage[stage].permPh;
			concPh = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], stage, elements - 1);

			dtComp.Rows.Add(new object[] { 25, "pH", feedPh.ToString("0.00"), permPh.ToString("0.00"), concPh.ToString("0.00") });

			osmoticPressureFeed = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(feedIon, IonPairFeed, Globals.Temperature, feedPh, false), UnitHelper.PresUnit).ToString("0.00");
			feedCond = Chemistry.CalculateConductivityFromPairs(feedIon, IonPairFeed, Globals.Temperature, feedPh, true).ToString("0.00");

			osmoticPressurePerm = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(permIon, IonPairPerm, Globals.Temperature, permPh, false), UnitHelper.PresUnit).ToString("0.00");
			permCond = Chemistry.CalculateConductivityFromPairs(permIon, IonPairPerm, Globals.Temperature, permPh, true).ToString("0.00");

			osmoticPressureConc = UnitHelper.ToExtPres(Chemistry.OsmoticPressureFromPairs(concIon, IonPairConc, Globals.Temperature, concPh, false), UnitHelper.PresUnit).ToString("0.00");
			concCond = Chemistry.CalculateConductivityFromPairs(concIon, IonPairConc, Globals.Temperature, concPh, true).ToString("0.00");

			if (Utilities.GetValue(feedCond) < 10)
				feedCond = Utilities.GetValue(feedCond).ToString("0.0");
			else
				feedCond = Utilities.GetValue(feedCond).ToString("0");
			
			if (Utilities.GetValue(permCond) < 10)
				permCond = Utilities.GetValue(permCond).ToString("0.0");
			else
				permCond = Utilities.GetValue(permCond).ToString("0");
			
			if (Utilities.GetValue(concCond) < 10)
				concCond = Utilities.GetValue(concCond).ToString("0.0");
			else
				concCond = Utilities.GetValue(concCond).ToString("0");

			dtComp.Rows.Add(new object[] { 26, "Pi. " + UnitHelper.GetUnitName(quantity.Pressure, UnitHelper.PresUnit), osmoticPressureFeed, osmoticPressurePerm, osmoticPressureConc });
			dtComp.Rows.Add(new object[] { 27, "Conductivity at 25°C(µS/cm)", feedCond, permCond, concCond });

			// Hardness takes output rows 0 and 1 by position, as in DisplayElementComp.
			string feedHardness = (Convert.ToSingle(dtFeed.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(dtFeed.Rows[1]["ppm as CACO3"])).ToString("0.00");
			string permHardness = (Convert.ToSingle(dtPerm.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(dtPerm.Rows[1]["ppm as CACO3"])).ToString("0.00");
			string concHardness = (Convert.ToSingle(dtConc.Rows[0]["ppm as CACO3"]) + Convert.ToSingle(dtConc.Rows[1]["ppm as CACO3"])).ToString("0.0");

			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] { 28, "Hardness, ppm as CaCO3", feedHardness, permHardness, concHardness });
			else
				dtComp.Rows.Add(new object[] { 28, "硬度, ppm as CaCO3", feedHardness, permHardness, concHardness });

			double wtPctFeed = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedIon));
            string strdensityFeed = Chemistry.DensityFromMolal(wtPctFeed, Globals.Temperature).ToString("0.00");
			double wtPctPerm = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(permIon));
			string strdensityPerm = Chemistry.DensityFromMolal(wtPctPerm, Globals.Temperature).ToString("0.00");
			double wtPctConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(concIon));
			string strdensityConc = Chemistry.DensityFromMolal(wtPctConc, Globals.Temperature).ToString("0.00");

			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] { 29, "Density, kg/m3", strdensityFeed, strdensityPerm, strdensityConc });
			else
				dtComp.Rows.Add(new object[] { 29, "密度, kg/m3", strdensityFeed, strdensityPerm, strdensityConc });

			string feedStrength = Chemistry.IonicStrengthMolal(feedIon).ToString("0.00");
			string permStrength = Chemistry.IonicStrengthMolal(permIon).ToString("0.00");
			string concStrength = Chemistry.IonicStrengthMolal(concIon).ToString("0.00");

			if (Globals.cmbLanguage == "English")
				dtComp.Rows.Add(new object[] { 30, "Ionic Strength", feedStrength, permStrength, concStrength });
			else
				dtComp.Rows.Add(new object[] { 30, "离子强度", feedStrength, permStrength, concStrength });

			dvIons.Dispose();
			dvMgr.Dispose();

			dataGridView3.DataSource = null;
			// Binds the new table, replacing whatever the grid showed before.
			dataGridView3.DataSource = dtComp;

			FormatCompGrid();
		}

		/// <summary>
		/// Column 0 holds IonID and is hidden. The three value columns are right-aligned.
		/// </summary>
		private void FormatCompGrid()
		{
			// Hides the saturation panel and the lower stage grid, so only the top grid and this
			// composition grid remain.
			groupBox1.Visible = false;
			dataGridView3.Visible = true;
			dataGridView4.Visible = false;

			dataGridView3.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 7.25f, FontStyle.Bold);
			dataGridView3.Columns[0].Visible = false;
			// Four visible columns of 60 each, 240 in all, fit inside the 258-wide grid. Positions
			// 0 to 4 need the five columns built by the composition methods.
			dataGridView3.Columns[1].Width = 60;
			dataGridView3.Columns[2].Width = 60;
			dataGridView3.Columns[3].Width = 60;
			dataGridView3.Columns[4].Width = 60;

			// The feed, permeate and concentrate values are right-aligned, and the ion name column
			// keeps the designer's left alignment.
			dataGridView3.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridView3.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dataGridView3.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

			// Turning off sorting keeps summary rows 24 to 30 below the ion rows.
			foreach (DataGridViewColumn col in dataGridView3.Columns)
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		#endregion
		#endregion

		#region form events

		private void Explorer_Paint(object sender, PaintEventArgs e)
		{
			// Draws a vertical gradient from AliceBlue to LightSteelBlue over the form's full
			// Width and Height on every Paint.
			LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height),
										Color.AliceBlue,
										Color.LightSteelBlue,
										LinearGradientMode.Vertical);

			e.Graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
		}

		private void btnError_Click(object sender, EventArgs e)
		{
			// Opens the error list as a modal dialog, so this form waits until it closes.
			CalcErrors frmError = new CalcErrors();
			frmError.ShowDialog();
		}

		/// <summary>
		/// Together with Explorer_Scroll, which forces NewValue to 0, this keeps the form at the
		/// top.
		/// </summary>
		private void Explorer_Activated(object sender, EventArgs e)
		{
			// Repaints before the scroll position is reset.
			this.Refresh();
			this.VerticalScroll.Value = 0;
		}

		private void Explorer_Scroll(object sender, ScrollEventArgs e)
		{
			// Every scroll event gets NewValue 0, so the scroll range from AutoScrollMinSize
			// always snaps back to the top.
			e.NewValue = 0;
		}

		#endregion

		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}

		#region Designer
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when disposing is true and the field is not null.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. lblError and btnError sit at almost the same top-right spot,
		/// and SetAlerts shows only one of them at a time. The form's AutoScrollMinSize height of
		/// 700 is larger than its client height of 559, so the form always has a vertical scroll
		/// range.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.grpSysData = new System.Windows.Forms.GroupBox();
			this.lblRecyclePermeateNote = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblAvgFlux = new System.Windows.Forms.Label();
			this.lblRO3Elem = new System.Windows.Forms.Label();
			this.lblAvgFluxValue1 = new System.Windows.Forms.Label();
			this.lblRO2Elem = new System.Windows.Forms.Label();
			this.lblAvgFluxValue3 = new System.Windows.Forms.Label();
			this.lblAvgFluxValue2 = new System.Windows.Forms.Label();
			this.lblRO1Elem = new System.Windows.Forms.Label();
			this.lblFluxAvg = new System.Windows.Forms.Label();
			this.lblElementMax = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.lblTemperature = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblRO1Recov = new System.Windows.Forms.Label();
			this.lblRO2Temp = new System.Windows.Forms.Label();
			this.lblSysRecov = new System.Windows.Forms.Label();
			this.lblRO1Temp = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.lblRO3Temp = new System.Windows.Forms.Label();
			this.lblRawTemp = new System.Windows.Forms.Label();
			this.lblRO2Recov = new System.Windows.Forms.Label();
			this.lblRO3Recov = new System.Windows.Forms.Label();
			this.lblRecovery = new System.Windows.Forms.Label();
			this.lblPressure = new System.Windows.Forms.Label();
			this.lblFeedPressVal = new System.Windows.Forms.Label();
			this.lblRO2FeedPress = new System.Windows.Forms.Label();
			this.lblRO3FeedPress = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFeedFlow = new System.Windows.Forms.Label();
			this.lblProdFlowVal = new System.Windows.Forms.Label();
			this.lblProdFlow = new System.Windows.Forms.Label();
			this.lblPermFlow = new System.Windows.Forms.Label();
			this.lblPermFlowVal = new System.Windows.Forms.Label();
			this.lblPermTDS = new System.Windows.Forms.Label();
			this.lblProdTDS = new System.Windows.Forms.Label();
			this.lblFeedTDS = new System.Windows.Forms.Label();
			this.lblFlow = new System.Windows.Forms.Label();
			this.lblTDS = new System.Windows.Forms.Label();
			this.lblFeedFlowVal = new System.Windows.Forms.Label();
			this.lblConcFlow = new System.Windows.Forms.Label();
			this.lblConcFlowVal = new System.Windows.Forms.Label();
			this.lblConcTDS = new System.Windows.Forms.Label();
			this.lblSplit1 = new System.Windows.Forms.Label();
			this.lblSplitFlow = new System.Windows.Forms.Label();
			this.lblSplitTDS = new System.Windows.Forms.Label();
			this.lblSplit2 = new System.Windows.Forms.Label();
			this.lblSplit2Flow = new System.Windows.Forms.Label();
			this.lblSplit2TDS = new System.Windows.Forms.Label();
			this.lblSplitProd1 = new System.Windows.Forms.Label();
			this.lblProdFlow1 = new System.Windows.Forms.Label();
			this.lblProdTDS1 = new System.Windows.Forms.Label();
			this.lblError = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.dataGridView4 = new System.Windows.Forms.DataGridView();
			this.dataGridView3 = new System.Windows.Forms.DataGridView();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.lblCaPO4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblCond = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblSnDSI = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblPi = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblOPUnit = new System.Windows.Forms.Label();
			this.lblLSI = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblStruvite = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblCCPP = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.lblSrSO4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblSiO2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblBaSO4 = new System.Windows.Forms.Label();
			this.lblCaSO4 = new System.Windows.Forms.Label();
			this.lblCaF2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.btnError = new System.Windows.Forms.Button();
			this.lblAlert = new System.Windows.Forms.Label();
			this.grpSysData.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSysData
			// 
			this.grpSysData.BackColor = System.Drawing.Color.Transparent;
			this.grpSysData.Controls.Add(this.lblRecyclePermeateNote);
			this.grpSysData.Controls.Add(this.tableLayoutPanel2);
			this.grpSysData.Controls.Add(this.tableLayoutPanel1);
			this.grpSysData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpSysData.Location = new System.Drawing.Point(4, 30);
			this.grpSysData.Name = "grpSysData";
			this.grpSysData.Size = new System.Drawing.Size(957, 220);
			this.grpSysData.TabIndex = 0;
			this.grpSysData.TabStop = false;
			this.grpSysData.Text = "System Data";
			// 
			// lblRecyclePermeateNote
			// 
			this.lblRecyclePermeateNote.AutoSize = true;
			this.lblRecyclePermeateNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecyclePermeateNote.ForeColor = System.Drawing.Color.Blue;
			this.lblRecyclePermeateNote.Location = new System.Drawing.Point(365, 190);
			this.lblRecyclePermeateNote.Name = "lblRecyclePermeateNote";
			this.lblRecyclePermeateNote.Size = new System.Drawing.Size(527, 22);
			this.lblRecyclePermeateNote.TabIndex = 3;
			this.lblRecyclePermeateNote.Text = "Note : Total recovery does not include the recirculated permeate.";
			this.lblRecyclePermeateNote.Visible = false;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel2.ColumnCount = 6;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.20312F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.29696F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.59083F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.67449F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.67469F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.55991F));
			this.tableLayoutPanel2.Controls.Add(this.lblAvgFlux, 4, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblRO3Elem, 5, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblAvgFluxValue1, 4, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblRO2Elem, 5, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblAvgFluxValue3, 4, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblAvgFluxValue2, 4, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblRO1Elem, 5, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblFluxAvg, 4, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblElementMax, 5, 1);
			this.tableLayoutPanel2.Controls.Add(this.label19, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblTemperature, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label14, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.label9, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblRO1Recov, 2, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblRO2Temp, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblSysRecov, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblRO1Temp, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.label26, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblRO3Temp, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblRawTemp, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblRO2Recov, 2, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblRO3Recov, 2, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblRecovery, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblPressure, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblFeedPressVal, 3, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblRO2FeedPress, 3, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblRO3FeedPress, 3, 5);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(370, 16);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 6;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(548, 171);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// lblAvgFlux
			// 
			this.lblAvgFlux.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel2.SetColumnSpan(this.lblAvgFlux, 2);
			this.lblAvgFlux.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvgFlux.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgFlux.Location = new System.Drawing.Point(362, 1);
			this.lblAvgFlux.Name = "lblAvgFlux";
			this.lblAvgFlux.Size = new System.Drawing.Size(182, 64);
			this.lblAvgFlux.TabIndex = 5;
			this.lblAvgFlux.Text = "Permeate Flux";
			this.lblAvgFlux.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRO3Elem
			// 
			this.lblRO3Elem.AutoSize = true;
			this.lblRO3Elem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO3Elem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO3Elem.Location = new System.Drawing.Point(464, 150);
			this.lblRO3Elem.Name = "lblRO3Elem";
			this.lblRO3Elem.Size = new System.Drawing.Size(80, 20);
			this.lblRO3Elem.TabIndex = 13;
			this.lblRO3Elem.Text = "0.00";
			this.lblRO3Elem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAvgFluxValue1
			// 
			this.lblAvgFluxValue1.AutoSize = true;
			this.lblAvgFluxValue1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvgFluxValue1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgFluxValue1.Location = new System.Drawing.Point(362, 108);
			this.lblAvgFluxValue1.Name = "lblAvgFluxValue1";
			this.lblAvgFluxValue1.Size = new System.Drawing.Size(95, 20);
			this.lblAvgFluxValue1.TabIndex = 12;
			this.lblAvgFluxValue1.Text = "0.00";
			this.lblAvgFluxValue1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO2Elem
			// 
			this.lblRO2Elem.AutoSize = true;
			this.lblRO2Elem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO2Elem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO2Elem.Location = new System.Drawing.Point(464, 129);
			this.lblRO2Elem.Name = "lblRO2Elem";
			this.lblRO2Elem.Size = new System.Drawing.Size(80, 20);
			this.lblRO2Elem.TabIndex = 11;
			this.lblRO2Elem.Text = "0.00";
			this.lblRO2Elem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAvgFluxValue3
			// 
			this.lblAvgFluxValue3.AutoSize = true;
			this.lblAvgFluxValue3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvgFluxValue3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgFluxValue3.Location = new System.Drawing.Point(362, 150);
			this.lblAvgFluxValue3.Name = "lblAvgFluxValue3";
			this.lblAvgFluxValue3.Size = new System.Drawing.Size(95, 20);
			this.lblAvgFluxValue3.TabIndex = 10;
			this.lblAvgFluxValue3.Text = "0.00";
			this.lblAvgFluxValue3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAvgFluxValue2
			// 
			this.lblAvgFluxValue2.AutoSize = true;
			this.lblAvgFluxValue2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvgFluxValue2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAvgFluxValue2.Location = new System.Drawing.Point(362, 129);
			this.lblAvgFluxValue2.Name = "lblAvgFluxValue2";
			this.lblAvgFluxValue2.Size = new System.Drawing.Size(95, 20);
			this.lblAvgFluxValue2.TabIndex = 9;
			this.lblAvgFluxValue2.Text = "0.00";
			this.lblAvgFluxValue2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO1Elem
			// 
			this.lblRO1Elem.AutoSize = true;
			this.lblRO1Elem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO1Elem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO1Elem.Location = new System.Drawing.Point(464, 108);
			this.lblRO1Elem.Name = "lblRO1Elem";
			this.lblRO1Elem.Size = new System.Drawing.Size(80, 20);
			this.lblRO1Elem.TabIndex = 8;
			this.lblRO1Elem.Text = "0.00";
			this.lblRO1Elem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFluxAvg
			// 
			this.lblFluxAvg.AutoSize = true;
			this.lblFluxAvg.BackColor = System.Drawing.Color.Transparent;
			this.lblFluxAvg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFluxAvg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFluxAvg.Location = new System.Drawing.Point(362, 66);
			this.lblFluxAvg.Name = "lblFluxAvg";
			this.lblFluxAvg.Size = new System.Drawing.Size(95, 20);
			this.lblFluxAvg.TabIndex = 7;
			this.lblFluxAvg.Text = "Avg.";
			this.lblFluxAvg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblElementMax
			// 
			this.lblElementMax.AutoSize = true;
			this.lblElementMax.BackColor = System.Drawing.Color.Transparent;
			this.lblElementMax.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblElementMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblElementMax.Location = new System.Drawing.Point(464, 66);
			this.lblElementMax.Name = "lblElementMax";
			this.lblElementMax.Size = new System.Drawing.Size(80, 20);
			this.lblElementMax.TabIndex = 6;
			this.lblElementMax.Text = "Element Max";
			this.lblElementMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label19.Location = new System.Drawing.Point(4, 87);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(54, 20);
			this.label19.TabIndex = 0;
			this.label19.Text = "System";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTemperature
			// 
			this.lblTemperature.AutoSize = true;
			this.lblTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTemperature.Location = new System.Drawing.Point(65, 1);
			this.lblTemperature.Name = "lblTemperature";
			this.lblTemperature.Size = new System.Drawing.Size(98, 64);
			this.lblTemperature.TabIndex = 0;
			this.lblTemperature.Text = "Temperature";
			this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(4, 108);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(54, 20);
			this.label14.TabIndex = 0;
			this.label14.Text = "RO-1";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(4, 129);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(54, 20);
			this.label9.TabIndex = 0;
			this.label9.Text = "RO-2";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRO1Recov
			// 
			this.lblRO1Recov.AutoSize = true;
			this.lblRO1Recov.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO1Recov.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO1Recov.Location = new System.Drawing.Point(170, 108);
			this.lblRO1Recov.Name = "lblRO1Recov";
			this.lblRO1Recov.Size = new System.Drawing.Size(83, 20);
			this.lblRO1Recov.TabIndex = 1;
			this.lblRO1Recov.Text = "0.00";
			this.lblRO1Recov.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO2Temp
			// 
			this.lblRO2Temp.AutoSize = true;
			this.lblRO2Temp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO2Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO2Temp.Location = new System.Drawing.Point(65, 129);
			this.lblRO2Temp.Name = "lblRO2Temp";
			this.lblRO2Temp.Size = new System.Drawing.Size(98, 20);
			this.lblRO2Temp.TabIndex = 0;
			this.lblRO2Temp.Text = "0.00";
			this.lblRO2Temp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSysRecov
			// 
			this.lblSysRecov.AutoSize = true;
			this.lblSysRecov.BackColor = System.Drawing.Color.Transparent;
			this.lblSysRecov.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSysRecov.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSysRecov.Location = new System.Drawing.Point(170, 87);
			this.lblSysRecov.Name = "lblSysRecov";
			this.lblSysRecov.Size = new System.Drawing.Size(83, 20);
			this.lblSysRecov.TabIndex = 1;
			this.lblSysRecov.Text = "0.00";
			this.lblSysRecov.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO1Temp
			// 
			this.lblRO1Temp.AutoSize = true;
			this.lblRO1Temp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO1Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO1Temp.Location = new System.Drawing.Point(65, 108);
			this.lblRO1Temp.Name = "lblRO1Temp";
			this.lblRO1Temp.Size = new System.Drawing.Size(98, 20);
			this.lblRO1Temp.TabIndex = 0;
			this.lblRO1Temp.Text = "0.00";
			this.lblRO1Temp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label26.Location = new System.Drawing.Point(4, 150);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(54, 20);
			this.label26.TabIndex = 0;
			this.label26.Text = "RO-3";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRO3Temp
			// 
			this.lblRO3Temp.AutoSize = true;
			this.lblRO3Temp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO3Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO3Temp.Location = new System.Drawing.Point(65, 150);
			this.lblRO3Temp.Name = "lblRO3Temp";
			this.lblRO3Temp.Size = new System.Drawing.Size(98, 20);
			this.lblRO3Temp.TabIndex = 0;
			this.lblRO3Temp.Text = "0.00";
			this.lblRO3Temp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRawTemp
			// 
			this.lblRawTemp.AutoSize = true;
			this.lblRawTemp.BackColor = System.Drawing.Color.Transparent;
			this.lblRawTemp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRawTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRawTemp.Location = new System.Drawing.Point(65, 87);
			this.lblRawTemp.Name = "lblRawTemp";
			this.lblRawTemp.Size = new System.Drawing.Size(98, 20);
			this.lblRawTemp.TabIndex = 1;
			this.lblRawTemp.Text = "0.00";
			this.lblRawTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO2Recov
			// 
			this.lblRO2Recov.AutoSize = true;
			this.lblRO2Recov.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO2Recov.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO2Recov.Location = new System.Drawing.Point(170, 129);
			this.lblRO2Recov.Name = "lblRO2Recov";
			this.lblRO2Recov.Size = new System.Drawing.Size(83, 20);
			this.lblRO2Recov.TabIndex = 1;
			this.lblRO2Recov.Text = "0.00";
			this.lblRO2Recov.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO3Recov
			// 
			this.lblRO3Recov.AutoSize = true;
			this.lblRO3Recov.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO3Recov.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO3Recov.Location = new System.Drawing.Point(170, 150);
			this.lblRO3Recov.Name = "lblRO3Recov";
			this.lblRO3Recov.Size = new System.Drawing.Size(83, 20);
			this.lblRO3Recov.TabIndex = 1;
			this.lblRO3Recov.Text = "0.00";
			this.lblRO3Recov.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRecovery
			// 
			this.lblRecovery.AutoSize = true;
			this.lblRecovery.BackColor = System.Drawing.Color.Transparent;
			this.lblRecovery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRecovery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecovery.Location = new System.Drawing.Point(170, 1);
			this.lblRecovery.Name = "lblRecovery";
			this.lblRecovery.Size = new System.Drawing.Size(83, 64);
			this.lblRecovery.TabIndex = 1;
			this.lblRecovery.Text = "Recovery,%";
			this.lblRecovery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPressure
			// 
			this.lblPressure.AutoSize = true;
			this.lblPressure.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPressure.Location = new System.Drawing.Point(260, 1);
			this.lblPressure.Name = "lblPressure";
			this.lblPressure.Size = new System.Drawing.Size(95, 64);
			this.lblPressure.TabIndex = 1;
			this.lblPressure.Text = "Feed Pressure";
			this.lblPressure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblFeedPressVal
			// 
			this.lblFeedPressVal.AutoSize = true;
			this.lblFeedPressVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFeedPressVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFeedPressVal.Location = new System.Drawing.Point(260, 108);
			this.lblFeedPressVal.Name = "lblFeedPressVal";
			this.lblFeedPressVal.Size = new System.Drawing.Size(95, 20);
			this.lblFeedPressVal.TabIndex = 2;
			this.lblFeedPressVal.Text = "0.00";
			this.lblFeedPressVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO2FeedPress
			// 
			this.lblRO2FeedPress.AutoSize = true;
			this.lblRO2FeedPress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO2FeedPress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO2FeedPress.Location = new System.Drawing.Point(260, 129);
			this.lblRO2FeedPress.Name = "lblRO2FeedPress";
			this.lblRO2FeedPress.Size = new System.Drawing.Size(95, 20);
			this.lblRO2FeedPress.TabIndex = 3;
			this.lblRO2FeedPress.Text = "0.00";
			this.lblRO2FeedPress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRO3FeedPress
			// 
			this.lblRO3FeedPress.AutoSize = true;
			this.lblRO3FeedPress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblRO3FeedPress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRO3FeedPress.Location = new System.Drawing.Point(260, 150);
			this.lblRO3FeedPress.Name = "lblRO3FeedPress";
			this.lblRO3FeedPress.Size = new System.Drawing.Size(95, 20);
			this.lblRO3FeedPress.TabIndex = 4;
			this.lblRO3FeedPress.Text = "0.00";
			this.lblRO3FeedPress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.76454F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.19363F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.04184F));
			this.tableLayoutPanel1.Controls.Add(this.lblFeedFlow, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblProdFlowVal, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblProdFlow, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblPermFlow, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblPermFlowVal, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblPermTDS, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblProdTDS, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblFeedTDS, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblFlow, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblTDS, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblFeedFlowVal, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblConcFlow, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblConcFlowVal, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblConcTDS, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblSplit1, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.lblSplitFlow, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.lblSplitTDS, 2, 5);
			this.tableLayoutPanel1.Controls.Add(this.lblSplit2, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.lblSplit2Flow, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.lblSplit2TDS, 2, 6);
			this.tableLayoutPanel1.Controls.Add(this.lblSplitProd1, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.lblProdFlow1, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.lblProdTDS1, 2, 7);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 17);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 9;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(345, 188);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// lblFeedFlow
			// 
			this.lblFeedFlow.AutoSize = true;
			this.lblFeedFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblFeedFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFeedFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFeedFlow.Location = new System.Drawing.Point(4, 28);
			this.lblFeedFlow.Name = "lblFeedFlow";
			this.lblFeedFlow.Size = new System.Drawing.Size(167, 20);
			this.lblFeedFlow.TabIndex = 0;
			this.lblFeedFlow.Text = "Feed";
			this.lblFeedFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblProdFlowVal
			// 
			this.lblProdFlowVal.AutoSize = true;
			this.lblProdFlowVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdFlowVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProdFlowVal.Location = new System.Drawing.Point(178, 49);
			this.lblProdFlowVal.Name = "lblProdFlowVal";
			this.lblProdFlowVal.Size = new System.Drawing.Size(73, 21);
			this.lblProdFlowVal.TabIndex = 0;
			this.lblProdFlowVal.Text = "0.00";
			this.lblProdFlowVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProdFlow
			// 
			this.lblProdFlow.AutoSize = true;
			this.lblProdFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblProdFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProdFlow.Location = new System.Drawing.Point(4, 49);
			this.lblProdFlow.Name = "lblProdFlow";
			this.lblProdFlow.Size = new System.Drawing.Size(167, 21);
			this.lblProdFlow.TabIndex = 0;
			this.lblProdFlow.Text = "Product";
			this.lblProdFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPermFlow
			// 
			this.lblPermFlow.AutoSize = true;
			this.lblPermFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblPermFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPermFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPermFlow.Location = new System.Drawing.Point(4, 71);
			this.lblPermFlow.Name = "lblPermFlow";
			this.lblPermFlow.Size = new System.Drawing.Size(167, 20);
			this.lblPermFlow.TabIndex = 0;
			this.lblPermFlow.Text = "Final Downstream Perm";
			this.lblPermFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPermFlowVal
			// 
			this.lblPermFlowVal.AutoSize = true;
			this.lblPermFlowVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPermFlowVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPermFlowVal.Location = new System.Drawing.Point(178, 71);
			this.lblPermFlowVal.Name = "lblPermFlowVal";
			this.lblPermFlowVal.Size = new System.Drawing.Size(73, 20);
			this.lblPermFlowVal.TabIndex = 0;
			this.lblPermFlowVal.Text = "0.00";
			this.lblPermFlowVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPermTDS
			// 
			this.lblPermTDS.AutoSize = true;
			this.lblPermTDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPermTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPermTDS.Location = new System.Drawing.Point(258, 71);
			this.lblPermTDS.Name = "lblPermTDS";
			this.lblPermTDS.Size = new System.Drawing.Size(83, 20);
			this.lblPermTDS.TabIndex = 0;
			this.lblPermTDS.Text = "0.00";
			this.lblPermTDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProdTDS
			// 
			this.lblProdTDS.AutoSize = true;
			this.lblProdTDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProdTDS.Location = new System.Drawing.Point(258, 49);
			this.lblProdTDS.Name = "lblProdTDS";
			this.lblProdTDS.Size = new System.Drawing.Size(83, 21);
			this.lblProdTDS.TabIndex = 0;
			this.lblProdTDS.Text = "0.00";
			this.lblProdTDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFeedTDS
			// 
			this.lblFeedTDS.AutoSize = true;
			this.lblFeedTDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFeedTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFeedTDS.Location = new System.Drawing.Point(258, 28);
			this.lblFeedTDS.Name = "lblFeedTDS";
			this.lblFeedTDS.Size = new System.Drawing.Size(83, 20);
			this.lblFeedTDS.TabIndex = 0;
			this.lblFeedTDS.Text = "0.00";
			this.lblFeedTDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFlow
			// 
			this.lblFlow.AutoSize = true;
			this.lblFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFlow.Location = new System.Drawing.Point(178, 1);
			this.lblFlow.Name = "lblFlow";
			this.lblFlow.Size = new System.Drawing.Size(73, 26);
			this.lblFlow.TabIndex = 0;
			this.lblFlow.Text = "Flow";
			this.lblFlow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTDS
			// 
			this.lblTDS.AutoSize = true;
			this.lblTDS.BackColor = System.Drawing.Color.Transparent;
			this.lblTDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTDS.Location = new System.Drawing.Point(258, 1);
			this.lblTDS.Name = "lblTDS";
			this.lblTDS.Size = new System.Drawing.Size(83, 26);
			this.lblTDS.TabIndex = 0;
			this.lblTDS.Text = "TDS (mg/l)";
			this.lblTDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblFeedFlowVal
			// 
			this.lblFeedFlowVal.AutoSize = true;
			this.lblFeedFlowVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFeedFlowVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFeedFlowVal.Location = new System.Drawing.Point(178, 28);
			this.lblFeedFlowVal.Name = "lblFeedFlowVal";
			this.lblFeedFlowVal.Size = new System.Drawing.Size(73, 20);
			this.lblFeedFlowVal.TabIndex = 0;
			this.lblFeedFlowVal.Text = "0.00";
			this.lblFeedFlowVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblConcFlow
			// 
			this.lblConcFlow.AutoSize = true;
			this.lblConcFlow.BackColor = System.Drawing.Color.Transparent;
			this.lblConcFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblConcFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConcFlow.Location = new System.Drawing.Point(4, 92);
			this.lblConcFlow.Name = "lblConcFlow";
			this.lblConcFlow.Size = new System.Drawing.Size(167, 22);
			this.lblConcFlow.TabIndex = 0;
			this.lblConcFlow.Text = "Concentrate";
			this.lblConcFlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblConcFlowVal
			// 
			this.lblConcFlowVal.AutoSize = true;
			this.lblConcFlowVal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblConcFlowVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConcFlowVal.Location = new System.Drawing.Point(178, 92);
			this.lblConcFlowVal.Name = "lblConcFlowVal";
			this.lblConcFlowVal.Size = new System.Drawing.Size(73, 22);
			this.lblConcFlowVal.TabIndex = 0;
			this.lblConcFlowVal.Text = "0.00";
			this.lblConcFlowVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblConcTDS
			// 
			this.lblConcTDS.AutoSize = true;
			this.lblConcTDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblConcTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConcTDS.Location = new System.Drawing.Point(258, 92);
			this.lblConcTDS.Name = "lblConcTDS";
			this.lblConcTDS.Size = new System.Drawing.Size(83, 22);
			this.lblConcTDS.TabIndex = 0;
			this.lblConcTDS.Text = "0.00";
			this.lblConcTDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSplit1
			// 
			this.lblSplit1.AutoSize = true;
			this.lblSplit1.BackColor = System.Drawing.Color.Transparent;
			this.lblSplit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplit1.Location = new System.Drawing.Point(4, 115);
			this.lblSplit1.Name = "lblSplit1";
			this.lblSplit1.Size = new System.Drawing.Size(167, 20);
			this.lblSplit1.TabIndex = 0;
			this.lblSplit1.Text = "Upstream Perm 1";
			this.lblSplit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSplitFlow
			// 
			this.lblSplitFlow.AutoSize = true;
			this.lblSplitFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplitFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplitFlow.Location = new System.Drawing.Point(178, 115);
			this.lblSplitFlow.Name = "lblSplitFlow";
			this.lblSplitFlow.Size = new System.Drawing.Size(73, 20);
			this.lblSplitFlow.TabIndex = 0;
			this.lblSplitFlow.Text = "0.00";
			this.lblSplitFlow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSplitTDS
			// 
			this.lblSplitTDS.AutoSize = true;
			this.lblSplitTDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplitTDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplitTDS.Location = new System.Drawing.Point(258, 115);
			this.lblSplitTDS.Name = "lblSplitTDS";
			this.lblSplitTDS.Size = new System.Drawing.Size(83, 20);
			this.lblSplitTDS.TabIndex = 0;
			this.lblSplitTDS.Text = "0.00";
			this.lblSplitTDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSplit2
			// 
			this.lblSplit2.AutoSize = true;
			this.lblSplit2.BackColor = System.Drawing.Color.Transparent;
			this.lblSplit2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplit2.Location = new System.Drawing.Point(4, 136);
			this.lblSplit2.Name = "lblSplit2";
			this.lblSplit2.Size = new System.Drawing.Size(167, 20);
			this.lblSplit2.TabIndex = 0;
			this.lblSplit2.Text = "Upstream Perm 2";
			this.lblSplit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSplit2Flow
			// 
			this.lblSplit2Flow.AutoSize = true;
			this.lblSplit2Flow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplit2Flow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplit2Flow.Location = new System.Drawing.Point(178, 136);
			this.lblSplit2Flow.Name = "lblSplit2Flow";
			this.lblSplit2Flow.Size = new System.Drawing.Size(73, 20);
			this.lblSplit2Flow.TabIndex = 0;
			this.lblSplit2Flow.Text = "0.00";
			this.lblSplit2Flow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSplit2TDS
			// 
			this.lblSplit2TDS.AutoSize = true;
			this.lblSplit2TDS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplit2TDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplit2TDS.Location = new System.Drawing.Point(258, 136);
			this.lblSplit2TDS.Name = "lblSplit2TDS";
			this.lblSplit2TDS.Size = new System.Drawing.Size(83, 20);
			this.lblSplit2TDS.TabIndex = 0;
			this.lblSplit2TDS.Text = "0.00";
			this.lblSplit2TDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSplitProd1
			// 
			this.lblSplitProd1.AutoSize = true;
			this.lblSplitProd1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSplitProd1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSplitProd1.Location = new System.Drawing.Point(4, 157);
			this.lblSplitProd1.Name = "lblSplitProd1";
			this.lblSplitProd1.Size = new System.Drawing.Size(167, 23);
			this.lblSplitProd1.TabIndex = 1;
			this.lblSplitProd1.Text = "Split Product 1";
			this.lblSplitProd1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSplitProd1.Visible = false;
			// 
			// lblProdFlow1
			// 
			this.lblProdFlow1.AutoSize = true;
			this.lblProdFlow1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdFlow1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProdFlow1.Location = new System.Drawing.Point(178, 157);
			this.lblProdFlow1.Name = "lblProdFlow1";
			this.lblProdFlow1.Size = new System.Drawing.Size(73, 23);
			this.lblProdFlow1.TabIndex = 3;
			this.lblProdFlow1.Text = "0.00";
			this.lblProdFlow1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProdFlow1.Visible = false;
			// 
			// lblProdTDS1
			// 
			this.lblProdTDS1.AutoSize = true;
			this.lblProdTDS1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblProdTDS1.Location = new System.Drawing.Point(258, 157);
			this.lblProdTDS1.Name = "lblProdTDS1";
			this.lblProdTDS1.Size = new System.Drawing.Size(83, 23);
			this.lblProdTDS1.TabIndex = 4;
			this.lblProdTDS1.Text = "0.00";
			this.lblProdTDS1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProdTDS1.Visible = false;
			// 
			// lblError
			// 
			this.lblError.AutoSize = true;
			this.lblError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(698, 7);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(323, 20);
			this.lblError.TabIndex = 3;
			this.lblError.Text = "Data Changed! Recalculation Needed";
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(4, 256);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView4);
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView3);
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer1.Panel2.Controls.Add(this.lblCaPO4);
			this.splitContainer1.Panel2.Controls.Add(this.label3);
			this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
			this.splitContainer1.Size = new System.Drawing.Size(960, 435);
			this.splitContainer1.SplitterDistance = 125;
			this.splitContainer1.TabIndex = 1;
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.ShowRootLines = false;
			this.treeView1.Size = new System.Drawing.Size(125, 435);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// dataGridView4
			// 
			this.dataGridView4.AllowUserToAddRows = false;
			this.dataGridView4.AllowUserToDeleteRows = false;
			this.dataGridView4.AllowUserToResizeColumns = false;
			this.dataGridView4.AllowUserToResizeRows = false;
			this.dataGridView4.BackgroundColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView4.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView4.GridColor = System.Drawing.SystemColors.MenuHighlight;
			this.dataGridView4.Location = new System.Drawing.Point(3, 227);
			this.dataGridView4.Name = "dataGridView4";
			this.dataGridView4.ReadOnly = true;
			this.dataGridView4.RowHeadersVisible = false;
			this.dataGridView4.RowHeadersWidth = 62;
			this.dataGridView4.RowTemplate.Height = 18;
			this.dataGridView4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView4.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView4.Size = new System.Drawing.Size(557, 203);
			this.dataGridView4.TabIndex = 13;
			// 
			// dataGridView3
			// 
			this.dataGridView3.AllowUserToAddRows = false;
			this.dataGridView3.AllowUserToDeleteRows = false;
			this.dataGridView3.AllowUserToResizeColumns = false;
			this.dataGridView3.AllowUserToResizeRows = false;
			this.dataGridView3.BackgroundColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.Format = "0.00";
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView3.DefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView3.GridColor = System.Drawing.SystemColors.MenuHighlight;
			this.dataGridView3.Location = new System.Drawing.Point(570, 1);
			this.dataGridView3.Name = "dataGridView3";
			this.dataGridView3.ReadOnly = true;
			this.dataGridView3.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dataGridView3.RowHeadersVisible = false;
			this.dataGridView3.RowHeadersWidth = 62;
			// 18: Mono draws no text in a row lower than the font needs.
			this.dataGridView3.RowTemplate.Height = 18;
			this.dataGridView3.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dataGridView3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView3.Size = new System.Drawing.Size(258, 431);
			this.dataGridView3.TabIndex = 1;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.GridColor = System.Drawing.SystemColors.MenuHighlight;
			this.dataGridView1.Location = new System.Drawing.Point(3, 3);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowHeadersWidth = 62;
			this.dataGridView1.RowTemplate.Height = 18;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(557, 198);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// lblCaPO4
			// 
			this.lblCaPO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaPO4.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblCaPO4.Location = new System.Drawing.Point(680, 371);
			this.lblCaPO4.Name = "lblCaPO4";
			this.lblCaPO4.Size = new System.Drawing.Size(91, 15);
			this.lblCaPO4.TabIndex = 11;
			this.lblCaPO4.Text = "0.0 %";
			this.lblCaPO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCaPO4.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(593, 371);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 20);
			this.label3.TabIndex = 13;
			this.label3.Text = "CaPO4";
			this.label3.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.lblCond);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.lblSnDSI);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.lblPi);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.lblOPUnit);
			this.groupBox1.Controls.Add(this.lblLSI);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.lblStruvite);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lblCCPP);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.lblSrSO4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.lblSiO2);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.lblBaSO4);
			this.groupBox1.Controls.Add(this.lblCaSO4);
			this.groupBox1.Controls.Add(this.lblCaF2);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(572, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(225, 427);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Saturation Data (Concentrate)";
			// 
			// lblCond
			// 
			this.lblCond.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCond.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblCond.Location = new System.Drawing.Point(108, 257);
			this.lblCond.Name = "lblCond";
			this.lblCond.Size = new System.Drawing.Size(63, 15);
			this.lblCond.TabIndex = 34;
			this.lblCond.Text = "0.0";
			this.lblCond.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.ForeColor = System.Drawing.Color.DarkBlue;
			this.label15.Location = new System.Drawing.Point(169, 256);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(43, 15);
			this.label15.TabIndex = 32;
			this.label15.Text = " µS/cm";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSnDSI
			// 
			this.lblSnDSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSnDSI.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblSnDSI.Location = new System.Drawing.Point(93, 207);
			this.lblSnDSI.Name = "lblSnDSI";
			this.lblSnDSI.Size = new System.Drawing.Size(78, 15);
			this.lblSnDSI.TabIndex = 31;
			this.lblSnDSI.Text = "0.0";
			this.lblSnDSI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(6, 207);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(59, 20);
			this.label12.TabIndex = 30;
			this.label12.Text = "S&&DSI";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.DarkBlue;
			this.label6.Location = new System.Drawing.Point(169, 286);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 15);
			this.label6.TabIndex = 29;
			this.label6.Text = " mg/l";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.Visible = false;
			// 
			// lblPi
			// 
			this.lblPi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPi.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblPi.Location = new System.Drawing.Point(93, 232);
			this.lblPi.Name = "lblPi";
			this.lblPi.Size = new System.Drawing.Size(78, 15);
			this.lblPi.TabIndex = 28;
			this.lblPi.Text = "0.0";
			this.lblPi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(6, 232);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(102, 20);
			this.label10.TabIndex = 27;
			this.label10.Text = "Osm. Press.";
			// 
			// lblOPUnit
			// 
			this.lblOPUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOPUnit.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblOPUnit.Location = new System.Drawing.Point(169, 231);
			this.lblOPUnit.Name = "lblOPUnit";
			this.lblOPUnit.Size = new System.Drawing.Size(43, 15);
			this.lblOPUnit.TabIndex = 26;
			this.lblOPUnit.Text = "Kg/cm2";
			this.lblOPUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblLSI
			// 
			this.lblLSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLSI.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblLSI.Location = new System.Drawing.Point(93, 182);
			this.lblLSI.Name = "lblLSI";
			this.lblLSI.Size = new System.Drawing.Size(78, 15);
			this.lblLSI.TabIndex = 25;
			this.lblLSI.Text = "0.0";
			this.lblLSI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 182);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(34, 20);
			this.label4.TabIndex = 23;
			this.label4.Text = "LSI";
			// 
			// lblStruvite
			// 
			this.lblStruvite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStruvite.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblStruvite.Location = new System.Drawing.Point(93, 157);
			this.lblStruvite.Name = "lblStruvite";
			this.lblStruvite.Size = new System.Drawing.Size(91, 15);
			this.lblStruvite.TabIndex = 22;
			this.lblStruvite.Text = "0.0 %";
			this.lblStruvite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(6, 157);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 20);
			this.label2.TabIndex = 20;
			this.label2.Text = "Struvite";
			// 
			// lblCCPP
			// 
			this.lblCCPP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCCPP.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblCCPP.Location = new System.Drawing.Point(93, 287);
			this.lblCCPP.Name = "lblCCPP";
			this.lblCCPP.Size = new System.Drawing.Size(78, 15);
			this.lblCCPP.TabIndex = 17;
			this.lblCCPP.Text = "0.0";
			this.lblCCPP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCCPP.Visible = false;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label22.Location = new System.Drawing.Point(6, 287);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(55, 20);
			this.label22.TabIndex = 19;
			this.label22.Text = "CCPP";
			this.label22.Visible = false;
			// 
			// lblSrSO4
			// 
			this.lblSrSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSrSO4.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblSrSO4.Location = new System.Drawing.Point(93, 133);
			this.lblSrSO4.Name = "lblSrSO4";
			this.lblSrSO4.Size = new System.Drawing.Size(91, 15);
			this.lblSrSO4.TabIndex = 10;
			this.lblSrSO4.Text = "0.0 %";
			this.lblSrSO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(6, 133);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 20);
			this.label5.TabIndex = 10;
			this.label5.Text = "SrSO4";
			// 
			// lblSiO2
			// 
			this.lblSiO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSiO2.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblSiO2.Location = new System.Drawing.Point(93, 108);
			this.lblSiO2.Name = "lblSiO2";
			this.lblSiO2.Size = new System.Drawing.Size(91, 15);
			this.lblSiO2.TabIndex = 10;
			this.lblSiO2.Text = "0.0 %";
			this.lblSiO2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(6, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(46, 20);
			this.label7.TabIndex = 10;
			this.label7.Text = "SiO2";
			// 
			// lblBaSO4
			// 
			this.lblBaSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBaSO4.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblBaSO4.Location = new System.Drawing.Point(93, 33);
			this.lblBaSO4.Name = "lblBaSO4";
			this.lblBaSO4.Size = new System.Drawing.Size(91, 15);
			this.lblBaSO4.TabIndex = 8;
			this.lblBaSO4.Text = "0.0 %";
			this.lblBaSO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCaSO4
			// 
			this.lblCaSO4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaSO4.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblCaSO4.Location = new System.Drawing.Point(93, 83);
			this.lblCaSO4.Name = "lblCaSO4";
			this.lblCaSO4.Size = new System.Drawing.Size(91, 15);
			this.lblCaSO4.TabIndex = 4;
			this.lblCaSO4.Text = "0.0 %";
			this.lblCaSO4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCaF2
			// 
			this.lblCaF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCaF2.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblCaF2.Location = new System.Drawing.Point(93, 58);
			this.lblCaF2.Name = "lblCaF2";
			this.lblCaF2.Size = new System.Drawing.Size(91, 15);
			this.lblCaF2.TabIndex = 2;
			this.lblCaF2.Text = "0.0 %";
			this.lblCaF2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(6, 33);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(63, 20);
			this.label8.TabIndex = 8;
			this.label8.Text = "BaSO4";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label17.Location = new System.Drawing.Point(6, 83);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(63, 20);
			this.label17.TabIndex = 4;
			this.label17.Text = "CaSO4";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(6, 59);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(49, 20);
			this.label20.TabIndex = 2;
			this.label20.Text = "CaF2";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(6, 257);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(154, 20);
			this.label13.TabIndex = 33;
			this.label13.Text = "Conductivity at 25C";
			// 
			// btnError
			// 
			this.btnError.BackColor = System.Drawing.Color.SteelBlue;
			this.btnError.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnError.Location = new System.Drawing.Point(695, 7);
			this.btnError.Name = "btnError";
			this.btnError.Size = new System.Drawing.Size(218, 27);
			this.btnError.TabIndex = 2;
			this.btnError.Text = "Press to See Errors/Warnings";
			this.btnError.UseVisualStyleBackColor = false;
			this.btnError.Click += new System.EventHandler(this.btnError_Click);
			// 
			// lblAlert
			// 
			this.lblAlert.AutoSize = true;
			this.lblAlert.BackColor = System.Drawing.Color.Transparent;
			this.lblAlert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAlert.ForeColor = System.Drawing.Color.Red;
			this.lblAlert.Location = new System.Drawing.Point(148, 9);
			this.lblAlert.Name = "lblAlert";
			this.lblAlert.Size = new System.Drawing.Size(323, 20);
			this.lblAlert.TabIndex = 3;
			this.lblAlert.Text = "Data Changed! Recalculation Needed";
			this.lblAlert.Visible = false;
			// 
			// Explorer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(0, 700);
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(968, 559);
			this.Controls.Add(this.btnError);
			this.Controls.Add(this.lblAlert);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.grpSysData);
			this.Controls.Add(this.lblError);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Explorer";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Explorer";
			this.Activated += new System.EventHandler(this.Explorer_Activated);
			this.Load += new System.EventHandler(this.Explorer_Load);
			this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.Explorer_Scroll);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Explorer_Paint);
			this.grpSysData.ResumeLayout(false);
			this.grpSysData.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
