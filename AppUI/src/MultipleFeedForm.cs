/*
 * Keeps up to three source-water compositions and their blend in one bound DataTable, and turns
 * them into stream records that are mixed into a blend. Load binds either a copy of the saved
 * MFComposition or a table from the DAL, then binds the profile combos. Profile choices, CSV
 * imports and cell edits fill a stream's block, and UpdateRowValues followed by UpdateSum keep its
 * derived columns and Total rows current. A stream's Balance calls ConvertIntoStreamData, which
 * runs CalcMolalForIons and copies the molal values from MasterData.IonLibraryMolal into that
 * stream's record. Button enabled states enforce the order of these steps, and colIndex, set by a
 * right-click on a stream header, tells Save, Clear and Delete which block to act on.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL.Data;
using System.IO;
using System.Drawing.Drawing2D;
using System.Collections;
#endregion

namespace AppUI
{
    /// <summary>
    /// Dialog that blends up to three source waters. Each stream is edited in its own grid block
    /// and balanced into stream 63, 64 or 65. Balance Total mixes them into stream 66, whose
    /// composition fills the blend block. In this class only the OK handler writes MultipleFeed,
    /// MFComposition, WaterAnalysis and WAComposition.
    /// </summary>
    public class MultipleFeedForm : System.Windows.Forms.Form
    {
        #region PRIVATE VARIABLES

        /// <summary>
        /// Written by every CalcMolalForIons run, so it holds the TDS of whichever block was
        /// calculated last. btnDone_Click stores it in WaterAnalysis.
        /// </summary>
        private double tds = 0.0;
        /// <summary>
        /// Grid column of the last right-clicked stream header (5 to 16). Save, Clear and Delete
        /// act on the stream it falls in.
        /// </summary>
        private int colIndex = 0;
        /// <summary>
        /// Receives the project number passed to the second constructor; the parameterless
        /// constructor leaves it at 0.
        /// </summary>
        private int m_ProjectNum = 0;
        /// <summary>
        /// Holds the profile name last reported by RenameForm. SaveItem_Click passes it to
        /// UpdateCustomLibName and SaveCustomLibrary, then selects it by Text in the stream's
        /// combo. It is never reset, so it carries over from one save to the next.
        /// </summary>
        private string m_NewWaterProfileName = string.Empty;
        /// <summary>
        /// One DAL instance serves every library read and write in this dialog: the starting
        /// composition, the profile list, a profile's composition, and saving, renaming and
        /// deleting custom profiles.
        /// </summary>
        private DAL objMultiWaterAn = new DAL();
        /// <summary>
        /// While true, the profile combos' SelectedIndexChanged handlers do nothing.
        /// </summary>
        private bool m_isSelectionChanged = false;

        /// <summary>
        /// Receives the density out-value of the last CalcMolalForIons run that finished without an
        /// exception.
        /// </summary>
        private double guessDensity;

        /// <summary>
        /// Read by the caller; set only when SaveItem_Click creates a new profile successfully.
        /// </summary>
        public bool isNewWASaved = false;

        /// <summary>
        /// Each pair holds a box's value on entering and on leaving; a difference marks the stream
        /// for Balance again.
        /// </summary>
        double feedNew = 0.0, feedOld = 0.0;
        /// <summary>
        /// Each Balance handler stores the share it is about to balance in feed1New, feed2New or
        /// feed3New.
        /// </summary>
        double feed1Old = 0.0, feed1New = 0.0;
        double feed2Old = 0.0, feed2New = 0.0;
        double feed3Old = 0.0, feed3New = 0.0;
        double alkOld = 0.0, alkNew = 0.0;
        double pHOld = 0.0, pHNew = 0.0;
        double tempOld = 0.0, tempNew = 0.0;

        /// <summary>
        /// These counters are static, so every instance of the form shares them and they keep their
        /// values between openings of the dialog.
        /// </summary>
        static int alkCounter = 0, pHCounter = 0, tempCounter = 0, feedCounter = 0;

        /// <summary>
        /// A grid cell's value before editing, compared after CellEndEdit.
        /// </summary>
        double OldCompositionValue = 0.0;
        /// <summary>
        /// Read back from the grid after UpdateRowValues and UpdateSum have run, so the comparison
        /// sees the stored value, including a 0 written by the range check, and not the typed text.
        /// </summary>
        double NewCompositionValue = 0.0;

        #endregion

        #region CONTROLS

        /// <summary>
        /// All block logic addresses this grid by column index. Reordering the bound table's
        /// columns would therefore break FormatGrid, UpdateSum, the imports, SelectionChanged and
        /// Balance Total together.
        /// </summary>
        private System.Windows.Forms.DataGridView multipleFeedDataGridView;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.TextBox txtFeed1;
        private System.Windows.Forms.TextBox txtPH1;
        private System.Windows.Forms.TextBox txtTemperature1;
        private System.Windows.Forms.TextBox txtFeed2;

        private System.Windows.Forms.TextBox txtPH2;
        private System.Windows.Forms.TextBox txtTemperature2;
        private System.Windows.Forms.TextBox txtFeed3;

        private System.Windows.Forms.TextBox txtPH3;
        private System.Windows.Forms.TextBox txtTemperature3;
        /// <summary>
        /// Read-only. UpdateFeedTempPHandAlkTotal fills it from the mixed stream, and its
        /// TextChanged handler sets its color.
        /// </summary>
        private System.Windows.Forms.TextBox txtFeedTotal;
        private System.Windows.Forms.TextBox txtPHTotal;

        private System.Windows.Forms.TextBox txtTemperatureTotal;

        /// <summary>
        /// Shown only by multipleFeedDataGridView_MouseUp after colIndex has been set, so its Save,
        /// Clear and Delete items act on the stream under the clicked header.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        /// <summary>
        /// This is the form's AcceptButton, but pressing Enter clicks it only while it is enabled.
        /// </summary>
        private System.Windows.Forms.Button btnDone;
        /// <summary>
        /// Carries DialogResult.Cancel and is the form's CancelButton. Clicking it or pressing Esc
        /// closes the dialog without writing MultipleFeed, MFComposition, WaterAnalysis or
        /// WAComposition. Stream records already changed by Balance, Balance Total or Clear stay
        /// changed.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Load replaces the designer item list by setting DataSource, and SelectedValue is then
        /// the selected row's IonLibraryId. Because the style is DropDownList, setting Text can
        /// only select an existing item.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbMultiProfile1;
        private System.Windows.Forms.ComboBox cmbMultiProfile2;
        private System.Windows.Forms.ComboBox cmbMultiProfile3;
        private System.Windows.Forms.TextBox txtAlkalinity3;
        /// <summary>
        /// Read-only. UpdateFeedTempPHandAlkTotal fills it from the mixed stream, and the case 17
        /// branch of CalcMolalForIons reads it as the blend's alkalinity.
        /// </summary>
        private System.Windows.Forms.TextBox txtAlkalinityTotal;
        private System.Windows.Forms.TextBox txtAlkalinity2;
        private System.Windows.Forms.TextBox txtAlkalinity1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Load removes these designer columns with Columns.Clear, so the grid shows the bound
        /// table's columns. Cell lookups by name, such as "Ion", then refer to the table's columns
        /// and not to these fields.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Ion;
        private System.Windows.Forms.DataGridViewTextBoxColumn mgl1;
        private System.Windows.Forms.DataGridViewTextBoxColumn meql1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCo31;
        private System.Windows.Forms.DataGridViewTextBoxColumn mgl2;
        private System.Windows.Forms.DataGridViewTextBoxColumn meql2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCO32;
        private System.Windows.Forms.DataGridViewTextBoxColumn mgl3;
        private System.Windows.Forms.DataGridViewTextBoxColumn meql3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCO33;
        private System.Windows.Forms.DataGridViewTextBoxColumn mgl6;
        private System.Windows.Forms.DataGridViewTextBoxColumn meqlTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ppmCaCO36;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Each import button loads one stream's block and its alkalinity, temperature and pH from
        /// a CSV file.
        /// </summary>
        private Button btnImportSource1;
        private Button btnImportSource2;
        private Button btnImportSource3;
        /// <summary>
        /// Starts disabled. Any of these enables it: an edit to that stream's cells, pH,
        /// temperature or alkalinity, a profile choice, or an import. Its click handler disables it
        /// again once the share check passes.
        /// </summary>
        private Button btnBalance1;
        private Button btnBalance2;
        private Button btnBalance3;
        /// <summary>
        /// Enabled by ConvertIntoStreamData and by a changed share. Disabled at Load when nothing
        /// is saved, by a share total above 100, and by an ApplicationException from the
        /// calculation.
        /// </summary>
        private Button btnTotalBalance;
        /// <summary>
        /// Container for components such as contextMenuStrip1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Leaves m_ProjectNum at 0.
        /// </summary>
        public MultipleFeedForm()
        {
            // Builds every control and wires every handler; the Load handler later swaps the
            // grid's columns for the bound table's.
            InitializeComponent();
        }

        /// <summary>
        /// Same as the parameterless constructor, and also keeps the project number.
        /// </summary>
        public MultipleFeedForm(int projectNum)
        {
            InitializeComponent();
            m_ProjectNum = projectNum;
        }

        /// <summary>
        /// The steps run in a fixed order. Defaults come first, then the grid's data and the combos
        /// bound under the raised flag, then FormatGrid on the bound columns, then the saved values
        /// and the stream rebuild. The flag is lowered only at the very end.
        /// </summary>
        private void MultipleFeedForm_Load(object sender, System.EventArgs e)
        {
            LoadTranslate();
            // Defaults for a new blend. When a saved blend exists, the restore below overwrites
            // them.
            txtAlkalinity1.Text = txtAlkalinity2.Text = txtAlkalinity3.Text = WinflowsCalcDLL.Globals.ZeroValue.ToString("0.00");
            // Default pH and temperature text, shown with 2 decimals in place of the designer
            // text.
            txtPH1.Text = txtPH2.Text = txtPH3.Text = WinflowsCalcDLL.Utility.Utilities.GetValue("7.00").ToString("0.00");
            txtTemperature1.Text = txtTemperature2.Text = txtTemperature3.Text = WinflowsCalcDLL.Utility.Utilities.GetValue("25").ToString("0.00");
            // OK stays disabled until Balance Total succeeds.
            this.btnDone.Enabled = false;

            // The Balance buttons start disabled so that Balance Total, which refuses to run while
            // any of them is enabled, is not blocked before the user changes anything.
            btnBalance1.Enabled = false;
            btnBalance2.Enabled = false;
            btnBalance3.Enabled = false;

            // Drops the designer-built columns so the grid shows the bound table's columns.
            // Everything below addresses those by position. Columns 0 to 4 hold the ion data
            // (IonID, Ion, Polarity, Charge, Mass). Columns 5 to 8 are stream 1, 9 to 12 stream 2,
            // 13 to 16 stream 3 and 17 to 20 the blend. Each block holds mg/l, meq/l, ppm as CaCO3
            // and molal.
            multipleFeedDataGridView.Columns.Clear();

            // A non-empty MFComposition supplies the saved four-block table; otherwise the DAL
            // supplies the starting table.
            if (WinflowsCalcDLL.Data.WinflowsData.MFComposition.Rows.Count > 0)
            {
                // Columns from 5 on are made writable before Copy, which carries the schema over,
                // so the grid's copy can be edited. Edits go to the copy only. MFComposition is
                // rewritten just in btnDone_Click.
                for (int i = 5; i < WinflowsCalcDLL.Data.WinflowsData.MFComposition.Columns.Count; i++)
                    WinflowsCalcDLL.Data.WinflowsData.MFComposition.Columns[i].ReadOnly = false;

                multipleFeedDataGridView.DataSource = WinflowsCalcDLL.Data.WinflowsData.MFComposition.Copy();
            }
            else
            {
                // Without saved rows, the DAL table is bound as it is, not copied, after its value
                // columns are made writable in the same way.
                DataTable dt = objMultiWaterAn.GetMultipleFeedComposition();
                for (int i = 5; i < dt.Columns.Count; i++)
                    dt.Columns[i].ReadOnly = false;

                multipleFeedDataGridView.DataSource = dt;
            }

            // Raised before the combos are bound and given the saved ids, so their
            // SelectedIndexChanged handlers do not reload library compositions over the grid just
            // copied from MFComposition. It is cleared again at the end of Load.
            m_isSelectionChanged = true;

            // Appended after LoadTranslate, so the unit follows the translated label.
            lblTemperature.Text += " (" + UnitHelper.GetUnitName((short)UNITTYPE.NORMAL_TEMP_UNIT, UnitHelper.TempUnit) + ")";

            // One profile table serves all three combos, and its IonLibraryId becomes each combo's
            // SelectedValue.
            DataTable comboBindingSource = objMultiWaterAn.FillIonLibraryCombo(1);
            // DisplayMember follows the language: Name for English, ChineseName for Chinese, and
            // none is set for any other language.
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                this.cmbMultiProfile1.DisplayMember = "Name";
            else if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
                this.cmbMultiProfile1.DisplayMember = "ChineseName";
            
            this.cmbMultiProfile1.ValueMember = "IonLibraryId";
            // Assigning DataSource moves the selection and raises SelectedIndexChanged; the raised
            // flag keeps that event from loading a profile into the grid.
            this.cmbMultiProfile1.DataSource = comboBindingSource;
            // Each combo gets its own BindingContext. All three share one DataTable, and with a
            // shared context they would share one CurrencyManager and change selection together.
            BindingContext bindingContext1 = new BindingContext();
            cmbMultiProfile1.BindingContext = bindingContext1;

            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                this.cmbMultiProfile2.DisplayMember = "Name";
            else if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
                this.cmbMultiProfile2.DisplayMember = "ChineseName";

            this.cmbMultiProfile2.ValueMember = "IonLibraryId";
            this.cmbMultiProfile2.DataSource = comboBindingSource;
            BindingContext bindingContext2 = new BindingContext();
            cmbMultiProfile2.BindingContext = bindingContext2;

            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                this.cmbMultiProfile3.DisplayMember = "Name";
            else if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
                this.cmbMultiProfile3.DisplayMember = "ChineseName";

            this.cmbMultiProfile3.ValueMember = "IonLibraryId";
            this.cmbMultiProfile3.DataSource = comboBindingSource;
            BindingContext bindingContext3 = new BindingContext();
            cmbMultiProfile3.BindingContext = bindingContext3;

            // FormatGrid must follow the binding. It addresses columns 0 to 20 and the Ion column
            // of the bound table, and these exist only once DataSource is set.
            FormatGrid();
            // A saved blend exists, so each stream's profile, share, alkalinity, pH and
            // temperature are restored. Temperatures are stored in the internal unit and converted
            // to the display unit here.
            if (WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows.Count > 0)
            {
                this.cmbMultiProfile1.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["IonLibID1"]);
                this.cmbMultiProfile2.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["IonLibID2"]);
                this.cmbMultiProfile3.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["IonLibID3"]);
                this.txtFeed1.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Feed1"]);
                this.txtFeed2.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Feed2"]);
                this.txtFeed3.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Feed3"]);
                this.txtFeedTotal.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["FeedTotal"]);
                this.txtAlkalinity1.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Alkalinity1"]);
                this.txtAlkalinity2.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Alkalinity2"]);
                this.txtAlkalinity3.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Alkalinity3"]);
                this.txtAlkalinityTotal.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["AlkalinityTotal"]);
                this.txtPH1.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["pH1"]);
                this.txtPH2.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["pH2"]);
                this.txtPH3.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["pH3"]);
                this.txtPHTotal.Text = string.Format("{0:0.00}", WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["pHTotal"]);
                // ToExtTemp converts the stored internal temperature into the display unit before
                // it is shown with 2 decimals.
                this.txtTemperature1.Text = UnitHelper.ToExtTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Temperature1"]), UnitHelper.TempUnit).ToString("0.00");
                this.txtTemperature2.Text = UnitHelper.ToExtTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Temperature2"]), UnitHelper.TempUnit).ToString("0.00");
                this.txtTemperature3.Text = UnitHelper.ToExtTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["Temperature3"]), UnitHelper.TempUnit).ToString("0.00");
                this.txtTemperatureTotal.Text = UnitHelper.ToExtTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsCalcDLL.Data.WinflowsData.MultipleFeed.Rows[0]["TemperatureTotal"]), UnitHelper.TempUnit).ToString("0.00");

                // Rebuilds streams 63, 64 and 65 from the restored grid so Balance Total can mix
                // them without balancing each stream again. Streams with a zero feed share are
                // skipped, and any exception is swallowed.
                try
                {
                    // GetValue parses the share text just restored. A stream whose share is 0
                    // keeps its stream record unchanged.
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeed1.Text) != 0)
                        ConvertIntoStreamData(63, txtFeed1.Text, txtAlkalinity1.Text, txtPH1.Text, txtTemperature1.Text, 5);

                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeed2.Text) != 0)
                        ConvertIntoStreamData(64, txtFeed2.Text, txtAlkalinity2.Text, txtPH2.Text, txtTemperature2.Text, 9);

                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeed3.Text) != 0)
                        ConvertIntoStreamData(65, txtFeed3.Text, txtAlkalinity3.Text, txtPH3.Text, txtTemperature3.Text, 13);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Nothing is saved yet, so there is no balanced stream to mix.
                this.btnTotalBalance.Enabled = false;
            }
            // From here on, choosing a profile in any combo reloads that stream's block from the
            // library.
            m_isSelectionChanged = false;
        }

        /// <summary>
        /// Only Chinese is translated; any other language keeps the designer text.
        /// </summary>
        private void LoadTranslate()
        {
            if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.MultipleFeedForm");

                this.Text = Utility.ControlValue("frmMulfeedform");
                this.label8.Text = Utility.ControlValue("frmMulFeedformlabel1");
                this.label7.Text = Utility.ControlValue("frmMulFeedformlabel2");
                this.label2.Text = Utility.ControlValue("lblFeedper");
                this.label1.Text = Utility.ControlValue("lblAlkalinity");
                this.lblTemperature.Text = Utility.ControlValue("lblTemp");
                this.label13.Text = Utility.ControlValue("lblNotes");
                btnDone.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");
                // All three Balance buttons use the same key, so they show the same translated
                // text.
                this.btnBalance1.Text = Utility.ControlValue("btnBalance");
                this.btnBalance2.Text = Utility.ControlValue("btnBalance");
                this.btnBalance3.Text = Utility.ControlValue("btnBalance");
                this.btnTotalBalance.Text = Utility.ControlValue("btnTotalBalance");
                this.btnImportSource1.Text = Utility.ControlValue("btnImportSource1");
                this.btnImportSource2.Text = Utility.ControlValue("btnImportSource2");
                this.btnImportSource3.Text = Utility.ControlValue("btnImportSource3");
            }
        }

        /// <summary>
        /// Hides column 0, columns 2 to 4 and each block's molal column (8, 12, 16, 20). It then
        /// labels and formats the value columns, locks the blend block and sets per-row
        /// editability. It expects at least 21 columns.
        /// </summary>
        private void FormatGrid()
        {
            // The bold header font is built from the grid's own font, so the headers keep its
            // family and size.
            multipleFeedDataGridView.ColumnHeadersDefaultCellStyle.Font = new Font(multipleFeedDataGridView.Font, FontStyle.Bold);

            // Column 0 holds IonID. It is hidden but still read: SelectionChanged matches rows by
            // it, UpdateSum uses it to leave out IonID 21, and btnDone_Click stores it.
            multipleFeedDataGridView.Columns[0].Visible = false;
            multipleFeedDataGridView.Columns[2].Visible = false;
            multipleFeedDataGridView.Columns[3].Visible = false;
            multipleFeedDataGridView.Columns[4].Visible = false;
            multipleFeedDataGridView.Columns[8].Visible = false;
            multipleFeedDataGridView.Columns[12].Visible = false;
            multipleFeedDataGridView.Columns[16].Visible = false;
            multipleFeedDataGridView.Columns[20].Visible = false;
            // Column 1 shows the ion name. It is widened, tinted and left-aligned so it reads as a
            // label column.
            multipleFeedDataGridView.Columns[1].Width = 151;
            multipleFeedDataGridView.Columns[1].DefaultCellStyle.BackColor = Color.AliceBlue;
            multipleFeedDataGridView.Columns[1].DefaultCellStyle.ForeColor = Color.Black;
            multipleFeedDataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // The loop stops two short of the column count so i + 2 stays in range. At i = 5, 9,
            // 13 and 17 it labels a block's three visible columns. For i of 17 and above it also
            // locks columns i to i + 2, which with 21 columns covers 17 to 20.
            for (int i = 5; i < multipleFeedDataGridView.Columns.Count - 2; i++)
            {
                if (i == 5 || i == 9 || i == 13 || i == 17)
                {
                    multipleFeedDataGridView.Columns[i].HeaderText = "mg/l";
                    multipleFeedDataGridView.Columns[i].ReadOnly = false;
                    multipleFeedDataGridView.Columns[i].Width = 61;
                    multipleFeedDataGridView.Columns[i + 1].HeaderText = "meq/l";
                    multipleFeedDataGridView.Columns[i + 1].ReadOnly = false;
                    multipleFeedDataGridView.Columns[i + 1].Width = 61;
                    multipleFeedDataGridView.Columns[i + 2].HeaderText = "ppm as CaCO3";
                    multipleFeedDataGridView.Columns[i + 2].ReadOnly = false;
                    multipleFeedDataGridView.Columns[i + 2].Width = 61;

                    // This sets the whole grid's default alignment, so every cell without an
                    // alignment of its own is right-aligned, the hidden columns included.
                    // Repeating it for each block changes nothing.
                    multipleFeedDataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                if (i >= 17)
                {
                    multipleFeedDataGridView.Columns[i].ReadOnly = true;
                    multipleFeedDataGridView.Columns[i].DefaultCellStyle.BackColor = Color.AliceBlue;
                    multipleFeedDataGridView.Columns[i + 1].ReadOnly = true;
                    multipleFeedDataGridView.Columns[i + 1].DefaultCellStyle.BackColor = Color.AliceBlue;
                    multipleFeedDataGridView.Columns[i + 2].ReadOnly = true;
                    multipleFeedDataGridView.Columns[i + 2].DefaultCellStyle.BackColor = Color.AliceBlue;
                }
            }



            foreach (DataGridViewRow row in multipleFeedDataGridView.Rows)
            {
                // Rows are matched by their Ion text, so renaming an ion row changes its
                // editability. Total rows are filled by UpdateSum.
                if (Convert.ToString(row.Cells["Ion"].Value).Contains("Total"))
                {
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = Color.SteelBlue;
                    row.DefaultCellStyle.ForeColor = Color.White;
                    row.DefaultCellStyle.Font = new Font(multipleFeedDataGridView.Font, FontStyle.Bold);
                }

                else if (Convert.ToString(row.Cells["Ion"].Value).Contains("Carbon Dioxide") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Carbonate (CO3)") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Bicarbonate (HCO3)"))
                {
                    // These three species are filled in by CalcMolalForIons from alkalinity and
                    // pH, so the whole row is locked.
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = Color.AliceBlue;
                }
                else if (Convert.ToString(row.Cells["Ion"].Value).Contains("Ammonia") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Fluoride") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Silica") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Hydrogen Sulfide") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Phosphate") ||
                    Convert.ToString(row.Cells["Ion"].Value).Contains("Boron"))
                {
                    // The row is locked, then the mg/l cell of each stream (columns 5, 9, 13) is
                    // reopened and shown white.
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = Color.AliceBlue;
                    multipleFeedDataGridView[5, row.Index].ReadOnly = false;
                    multipleFeedDataGridView[5, row.Index].Style.BackColor = Color.White;
                    multipleFeedDataGridView[9, row.Index].ReadOnly = false;
                    multipleFeedDataGridView[9, row.Index].Style.BackColor = Color.White;
                    multipleFeedDataGridView[13, row.Index].ReadOnly = false;
                    multipleFeedDataGridView[13, row.Index].Style.BackColor = Color.White;
                }

                else
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        // All other ions: every value cell of the three streams (columns 5 to 16)
                        // is editable; the blend block stays locked.
                        if (cell.ColumnIndex > 4 && cell.ColumnIndex < 17)
                            cell.ReadOnly = false;
                    }
                }
            }
            // Sorting is disabled, which keeps row order fixed; the import and Balance Total write
            // rows by position. mg/l and ppm show 2 decimals, meq/l shows 4.
            foreach (DataGridViewColumn col in multipleFeedDataGridView.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                if (col.HeaderText == "mg/l" || col.HeaderText == "ppm as CaCO3")
                    col.DefaultCellStyle.Format = "0.00";
                else if (col.HeaderText == "meq/l")
                    col.DefaultCellStyle.Format = "0.0000";
            }
        }

        /// <summary>
        /// Save Water Profile into Database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveItem_Click(object sender, EventArgs e)
        {
            // Reused below to carry the selected ids of combos 2 and 3 across rebinding.
            int id = 0;
            // Keeps the combo rebinding below from reloading library compositions over the grid
            // being saved.
            m_isSelectionChanged = true;
            // Cleared first, so the caller sees true only when this call created a profile.
            this.isNewWASaved = false;

            DialogResult renameResult = DialogResult.None;
            // This RenameForm serves only the create paths; the update paths build a new one
            // preset with the profile's current name.
            RenameForm renameForm = new RenameForm();
            renameForm.Text = "Water Profile Name";
            // Through this handler, the name entered in RenameForm reaches m_NewWaterProfileName
            // when the form raises Rename_OnClose.
            renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);

            // colIndex picks the stream: 5 to 8 is stream 1, 9 to 12 stream 2 and 13 to 16 stream
            // 3. Each branch ends in break, so the loop does its work at most once.
            foreach (DataGridViewColumn oItem in multipleFeedDataGridView.Columns)
            {
                if (colIndex > 4 && colIndex < 9)
                {
                    // A non-zero IonLibraryId takes the update path: after confirmation and an
                    // optional rename, the profile is saved with the create flag false. Id 0 takes
                    // the create path, with the name from RenameForm and the flag true.
                    if (Convert.ToInt32(cmbMultiProfile1.SelectedValue) != 0)
                    {
                        // Any language other than English gets the Chinese prompt here.
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        {
                            if (MessageBox.Show("Do You want to Update the Water Profile " + cmbMultiProfile1.Text, "Update Water Prifile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // The rename form starts with the current profile name. If the
                                // name that comes back equals the current one, only
                                // SaveCustomLibrary runs.
                                renameForm = new RenameForm(cmbMultiProfile1.Text);
                                renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);
                                // Modal: the save below runs only after the rename form closes
                                // with OK.
                                renameResult = renameForm.ShowDialog(this);
                                if (renameResult == DialogResult.OK)
                                {
                                    // The stored profile is renamed first so the save below writes
                                    // under the new name.
                                    if (m_NewWaterProfileName != cmbMultiProfile1.Text)
                                        objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile1.Text);

                                    // The last argument is the first grid column of this stream's
                                    // block (5, 9 or 13).
                                    objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, false, 5);
                                }
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("是否要更新水文件  " + cmbMultiProfile1.Text, "更新水配置文件", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                renameForm = new RenameForm(cmbMultiProfile1.Text);
                                renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);
                                renameResult = renameForm.ShowDialog(this);
                                if (renameResult == DialogResult.OK)
                                {
                                    if (m_NewWaterProfileName != cmbMultiProfile1.Text)
                                        objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile1.Text);

                                    objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, false, 5);
                                }
                            }
                        }
                    }
                    else
                    {
                        renameResult = renameForm.ShowDialog(this);
                        if (renameResult == DialogResult.OK)
                        {
                            // isNewWASaved is set only when the create call reports success.
                            if (objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, true, 5))
                                this.isNewWASaved = true;
                        }
                    }
                    break;
                }
                else if (colIndex > 8 && colIndex < 13)
                {
                    // Stream 2 uses the same prompts and calls as stream 1, with combo 2 and block
                    // start 9.
                    if (Convert.ToInt32(cmbMultiProfile2.SelectedValue) != 0)
                    {
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        {
                            if (MessageBox.Show("Do You want to Update the Water Profile " + cmbMultiProfile2.Text, "Update Water Prifile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                renameForm = new RenameForm(cmbMultiProfile2.Text);
                                renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);
                                renameResult = renameForm.ShowDialog(this);
                                if (renameResult == DialogResult.OK)
                                {
                                    if (m_NewWaterProfileName != cmbMultiProfile2.Text)
                                        objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile2.Text);

                                    objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, false, 9);
                                }
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("是否要更新水文件 " + cmbMultiProfile2.Text, "更新水配置文件", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                renameForm = new RenameForm(cmbMultiProfile2.Text);
                                renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);
                                renameResult = renameForm.ShowDialog(this);
                                if (renameResult == DialogResult.OK)
                                {
                                    if (m_NewWaterProfileName != cmbMultiProfile2.Text)
                                        objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile2.Text);

                                    objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, false, 9);
                                }
                            }
                        }
                    }
                    else
                    {
                        renameResult = renameForm.ShowDialog(this);
                        if (renameResult == DialogResult.OK)
                        {
                            if (objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, true, 9))
                                this.isNewWASaved = true;
                        }
                    }
                    break;
                }
                else if (colIndex > 12 && colIndex < 17)
                {
                    // Stream 3 uses the same flow, with combo 3 and block start 13.
                    if (Convert.ToInt32(cmbMultiProfile3.SelectedValue) != 0)
                    {
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        {
                            if (MessageBox.Show("Do You want to Update the Water Profile " + cmbMultiProfile3.Text, "Update Water Profile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                renameForm = new RenameForm(cmbMultiProfile3.Text);
                                renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);
                                renameResult = renameForm.ShowDialog(this);
                                if (renameResult == DialogResult.OK)
                                {
                                    if (m_NewWaterProfileName != cmbMultiProfile3.Text)
                                        objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile3.Text);

                                    objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, false, 13);
                                }
                            }
                        }
                        else
                        {
                            if (MessageBox.Show("是否要更新水文件 " + cmbMultiProfile3.Text, "更新水配置文件", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                renameForm = new RenameForm(cmbMultiProfile3.Text);
                                renameForm.Rename_OnClose += new RenameCloseHandler(RenameForm_Rename_OnClose);
                                renameResult = renameForm.ShowDialog(this);
                                if (renameResult == DialogResult.OK)
                                {
                                    if (m_NewWaterProfileName != cmbMultiProfile3.Text)
                                        objMultiWaterAn.UpdateCustomLibName(m_NewWaterProfileName, cmbMultiProfile3.Text);

                                    objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, false, 13);
                                }
                            }
                        }
                    }
                    else
                    {
                        renameResult = renameForm.ShowDialog(this);
                        if (renameResult == DialogResult.OK)
                        {
                            if (objMultiWaterAn.SaveCustomLibrary(multipleFeedDataGridView.DataSource as DataTable, m_NewWaterProfileName, true, 13))
                                this.isNewWASaved = true;
                        }
                    }
                    break;
                }
            }

            // The profile list is reloaded so added or renamed profiles appear. Combos 2 and 3
            // read their current id before rebinding and restore it afterwards.
            DataTable comboBindingSource = objMultiWaterAn.FillIonLibraryCombo(1);
            this.cmbMultiProfile1.DisplayMember = "Name";
            this.cmbMultiProfile1.ValueMember = "IonLibraryId";
            this.cmbMultiProfile1.DataSource = comboBindingSource;
            BindingContext bindingContext1 = new BindingContext();
            cmbMultiProfile1.BindingContext = bindingContext1;

            // Read before DataSource changes, because assigning a new DataSource moves the
            // selection; the SelectedValue assignment below restores it.
            id = Convert.ToInt32(cmbMultiProfile2.SelectedValue.ToString());
            this.cmbMultiProfile2.DisplayMember = "Name";
            this.cmbMultiProfile2.ValueMember = "IonLibraryId";
            this.cmbMultiProfile2.DataSource = comboBindingSource;
            BindingContext bindingContext2 = new BindingContext();
            cmbMultiProfile2.BindingContext = bindingContext2;
            this.cmbMultiProfile2.SelectedValue = id;

            id = Convert.ToInt32(cmbMultiProfile3.SelectedValue.ToString());
            this.cmbMultiProfile3.DisplayMember = "Name";
            this.cmbMultiProfile3.ValueMember = "IonLibraryId";
            this.cmbMultiProfile3.DataSource = comboBindingSource;
            BindingContext bindingContext3 = new BindingContext();
            cmbMultiProfile3.BindingContext = bindingContext3;
            this.cmbMultiProfile3.SelectedValue = id;

            // Setting Text on a drop-down list selects the item with that exact name, so the
            // stream's combo points at the profile just saved.
            if (colIndex > 4 && colIndex < 9)
                this.cmbMultiProfile1.Text = m_NewWaterProfileName;

            else if (colIndex > 8 && colIndex < 13)
                this.cmbMultiProfile2.Text = m_NewWaterProfileName;

            else if (colIndex > 12 && colIndex < 17)
                this.cmbMultiProfile3.Text = m_NewWaterProfileName;

            // Lowered only after the Text selections above, so those selections do not overwrite
            // the block just saved with library data.
            m_isSelectionChanged = false;
        }

        /// <summary>
        /// Get name into which the profile needs to be updated
        /// </summary>
        /// <param name="newName"></param>
        private void RenameForm_Rename_OnClose(string newName)
        {
            // An empty name is ignored, so m_NewWaterProfileName keeps its earlier value.
            if (newName != string.Empty)
                m_NewWaterProfileName = newName;
        }

        /// <summary>
        /// Delete the custom library from the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Delete_Click(object sender, EventArgs e)
        {
            // Any language other than English gets the Chinese prompt. Both paths call
            // DeleteWaterProfile only when the user answers Yes.
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                if (MessageBox.Show("Do You Want To Delete This Water Profile.", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteWaterProfile();
                }
            }
            else
            {
                if (MessageBox.Show("您要删除该水质背景吗？.", "确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteWaterProfile();
                }
            }
        }

        /// <summary>
        /// Deletes by display name, and only for a profile with a non-zero id. Afterwards the
        /// profile list is reloaded and the stream's combo, share, temperature, pH and alkalinity
        /// are set to 0.
        /// </summary>
        public void DeleteWaterProfile()
        {
            // With id 0 nothing is deleted, but the combo rebinding and input reset below still
            // run.
            if (colIndex > 4 && colIndex < 9)
            {
                if (Convert.ToInt32(cmbMultiProfile1.SelectedValue) != 0)
                    objMultiWaterAn.DeleteCustomLibrary(cmbMultiProfile1.Text);
            }
            else if (colIndex > 8 && colIndex < 13)
            {
                if (Convert.ToInt32(cmbMultiProfile2.SelectedValue) != 0)
                    objMultiWaterAn.DeleteCustomLibrary(cmbMultiProfile2.Text);
            }
            else if (colIndex > 12 && colIndex < 17)
            {
                if (Convert.ToInt32(cmbMultiProfile3.SelectedValue) != 0)
                    objMultiWaterAn.DeleteCustomLibrary(cmbMultiProfile3.Text);
            }
            // Carries the selected ids of combos 2 and 3 across rebinding, as in SaveItem_Click.
            int id = 0;
            //Reset combo box after deletion. As in SaveItem_Click, the rebinding must not reload
            // library compositions, nor ask for the profile just deleted.
            m_isSelectionChanged = true;
            DataTable comboBindingSource = objMultiWaterAn.FillIonLibraryCombo(1);
            this.cmbMultiProfile1.DisplayMember = "Name";
            this.cmbMultiProfile1.ValueMember = "IonLibraryId";
            this.cmbMultiProfile1.DataSource = comboBindingSource;
            BindingContext bindingContext1 = new BindingContext();
            cmbMultiProfile1.BindingContext = bindingContext1;

            id = Convert.ToInt32(cmbMultiProfile2.SelectedValue.ToString());
            this.cmbMultiProfile2.DisplayMember = "Name";
            this.cmbMultiProfile2.ValueMember = "IonLibraryId";
            this.cmbMultiProfile2.DataSource = comboBindingSource;
            BindingContext bindingContext2 = new BindingContext();
            cmbMultiProfile2.BindingContext = bindingContext2;
            this.cmbMultiProfile2.SelectedValue = id;

            id = Convert.ToInt32(cmbMultiProfile3.SelectedValue.ToString());
            this.cmbMultiProfile3.DisplayMember = "Name";
            this.cmbMultiProfile3.ValueMember = "IonLibraryId";
            this.cmbMultiProfile3.DataSource = comboBindingSource;
            BindingContext bindingContext3 = new BindingContext();
            cmbMultiProfile3.BindingContext = bindingContext3;
            this.cmbMultiProfile3.SelectedValue = id;
            // Because the flag is already lowered, the SelectedValue resets below go through the
            // SelectedIndexChanged handlers. When the selection actually changes, they load
            // profile 0 into the stream's block and enable its Balance button.
            m_isSelectionChanged = false;

            if (colIndex > 4 && colIndex < 9)
            {
                // GetValue(0) cast to int is 0, so the combo selects the item whose IonLibraryId
                // is 0, if the list holds one.
                cmbMultiProfile1.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(0);
                // After this, the share, temperature, pH and alkalinity boxes for the stream all
                // read 0.00.
                txtFeed1.Text = string.Format("{0:0.00}", 0);
                txtTemperature1.Text = string.Format("{0:0.00}", 0);
                txtPH1.Text = string.Format("{0:0.00}", 0);
                txtAlkalinity1.Text = string.Format("{0:0.00}", 0);
            }
            else if (colIndex > 8 && colIndex < 13)
            {
                cmbMultiProfile2.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(0);
                txtFeed2.Text = string.Format("{0:0.00}", 0);
                txtTemperature2.Text = string.Format("{0:0.00}", 0);
                txtPH2.Text = string.Format("{0:0.00}", 0);
                txtAlkalinity2.Text = string.Format("{0:0.00}", 0);
            }
            else if (colIndex > 12 && colIndex < 17)
            {
                cmbMultiProfile3.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(0);
                txtFeed3.Text = string.Format("{0:0.00}", 0);
                txtTemperature3.Text = string.Format("{0:0.00}", 0);
                txtPH3.Text = string.Format("{0:0.00}", 0);
                txtAlkalinity3.Text = string.Format("{0:0.00}", 0);
            }
        }

        /// <summary>
        /// To Clear the Composition Values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Clear_Click(object sender, EventArgs e)
        {
            // Only a Yes runs ClearComposiionValues, and colIndex decides which stream it clears.
            if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
            {
                if (MessageBox.Show("Do You want to Clear all values for the composition", "Confirm Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ClearComposiionValues();
                }
            }
            else
            {
                if (MessageBox.Show("您要清除所有的成分值吗？", "Confirm Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ClearComposiionValues();
                }
            }
        }

        /// <summary>
        /// Clear all the values of particular composition
        /// </summary>
        public void ClearComposiionValues()
        {
            // Blanks all four columns of the stream's block in every row, Total rows included. It
            // also zeroes the matching stream record (63, 64 or 65).
            if (colIndex > 4 && colIndex < 9)
            {
                foreach (DataGridViewRow oItem in multipleFeedDataGridView.Rows)
                {
                    // A DBNull cell shows the grid's NullValue of 0.00, because the column styles
                    // set only Format and inherit NullValue from the grid.
                    oItem.Cells[5].Value = DBNull.Value;
                    oItem.Cells[6].Value = DBNull.Value;
                    oItem.Cells[7].Value = DBNull.Value;
                    oItem.Cells[8].Value = DBNull.Value;
                }
                // m_isSelectionChanged is not raised here. If the selection changes,
                // cmbMultiProfile1_SelectedIndexChanged runs and loads profile 0 into columns 5 to
                // 8 after the blanking above.
                cmbMultiProfile1.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(0);
                txtFeed1.Text = string.Format("{0:0.00}", 0);
                txtTemperature1.Text = string.Format("{0:0.00}", 0);
                txtPH1.Text = string.Format("{0:0.00}", 0);
                txtAlkalinity1.Text = string.Format("{0:0.00}", 0);
                WinflowsCalcDLL.Data.StreamsHelper.ZeroStream(63);
            }
            else if (colIndex > 8 && colIndex < 13)
            {
                foreach (DataGridViewRow oItem in multipleFeedDataGridView.Rows)
                {
                    oItem.Cells[9].Value = DBNull.Value;
                    oItem.Cells[10].Value = DBNull.Value;
                    oItem.Cells[11].Value = DBNull.Value;
                    oItem.Cells[12].Value = DBNull.Value;
                }
                cmbMultiProfile2.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(0);
                txtFeed2.Text = string.Format("{0:0.00}", 0);
                txtTemperature2.Text = string.Format("{0:0.00}", 0);
                txtPH2.Text = string.Format("{0:0.00}", 0);
                txtAlkalinity2.Text = string.Format("{0:0.00}", 0);
                WinflowsCalcDLL.Data.StreamsHelper.ZeroStream(64);
            }
            else if (colIndex > 12 && colIndex < 17)
            {
                foreach (DataGridViewRow oItem in multipleFeedDataGridView.Rows)
                {
                    oItem.Cells[13].Value = DBNull.Value;
                    oItem.Cells[14].Value = DBNull.Value;
                    oItem.Cells[15].Value = DBNull.Value;
                    oItem.Cells[16].Value = DBNull.Value;
                }
                cmbMultiProfile3.SelectedValue = (int)WinflowsCalcDLL.Utility.Utilities.GetValue(0);
                txtFeed3.Text = string.Format("{0:0.00}", 0);
                txtTemperature3.Text = string.Format("{0:0.00}", 0);
                txtPH3.Text = string.Format("{0:0.00}", 0);
                txtAlkalinity3.Text = string.Format("{0:0.00}", 0);
                WinflowsCalcDLL.Data.StreamsHelper.ZeroStream(65);
            }
        }

        /// <summary>
        /// Opens the menu only for a right-click on a header of columns 5 to 16. Clicks on cells,
        /// on the Ion column or on the blend headers open nothing.
        /// </summary>
        private void multipleFeedDataGridView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a right-click on a stream column header (5 to 16) opens the menu. colIndex
            // keeps its value after the menu closes.
            DataGridView.HitTestInfo hit = multipleFeedDataGridView.HitTest(e.X, e.Y);

            if (hit.ColumnIndex > 4 && hit.ColumnIndex < 17)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        if (hit.ColumnIndex > 0)
                        {
                            // Stored before the menu opens, because the menu item handlers read
                            // colIndex to pick the stream.
                            colIndex = hit.ColumnIndex;
                            // The point is given in grid coordinates, so the menu opens at the
                            // mouse.
                            this.contextMenuStrip1.Show(multipleFeedDataGridView, new Point(e.X, e.Y));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the Total Cations and Total Anions rows for one block. A col of 5 to 7, 9 to
        /// 11 or 13 to 15 picks that stream; every other value, 17 included, sums the blend block
        /// 17 to 19. Rows with Charge &gt; 0 count as cations and the rest as anions, except IonID
        /// 21, which is left out of both. Select(...)[0] throws unless rows starting with 'Total
        /// Cations' and 'Total anions' exist. LIKE follows the table's CaseSensitive setting, which
        /// is false by default.
        /// </summary>
        private void UpdateSum(int col)
        {
            // Each block has its own set of float accumulators, and only the set chosen by col is
            // filled and written.
            float mg1Cations = 0.0f, meq1Cations = 0.0f, caco31Cations = 0.0f;
            float meq1CationsAbs = 0.0f, meq1AnionsAbs = 0.0f, caco31CationsAbs = 0.0f, caco31AnionsAbs = 0.0f;
            float mg1Anions = 0.0f, meq1Anions = 0.0f, caco31Anions = 0.0f;
            float mg2Cations = 0.0f, meq2Cations = 0.0f, caco32Cations = 0.0f;
            float calcmeq2 = 0.0f, calcmeq2Abs = 0.0f, calccaco32 = 0.0f, calcCaco32Abs = 0.0f;
            float mg2Anions = 0.0f, meq2Anions = 0.0f, caco32Anions = 0.0f;
            float mg3Cations = 0.0f, meq3Cations = 0.0f, caco33Cations = 0.0f;
            float calcmeq3 = 0.0f, calcmeq3Abs = 0.0f, calccaco33 = 0.0f, calcCaco33Abs = 0.0f;
            float mg3Anions = 0.0f, meq3Anions = 0.0f, caco33Anions = 0.0f;

            float mgTotalCations = 0.0f, meqTotalCations = 0.0f, caco3TotalCations = 0.0f;
            float cationsCalcTDSmeq = 0.0f, anionsCalcTDSmeq = 0.0f, cationsCalcTDScaco3 = 0.0f, anionsCalcTDScaco3 = 0.0f;
            float mgTotalAnions = 0.0f, meqTotalAnions = 0.0f, caco3TotalAnions = 0.0f;

            // Sums are read from the bound DataTable by index: 5 to 7, 9 to 11, 13 to 15 or 17 to
            // 19. The molal columns are not summed.
            foreach (DataRow dr in (multipleFeedDataGridView.DataSource as DataTable).Rows)
            {
                // Total rows are skipped so the old totals are not summed into the new ones.
                if (dr["Ion"].ToString().Contains("Total"))
                {
                }
                else if (WinflowsCalcDLL.Utility.Utilities.GetValue(dr["Charge"]) > 0.0f)
                {
                    if (col == 5 || col == 6 || col == 7)
                    {
                        mg1Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[5]);
                        meq1Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[6]);
                        caco31Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[7]);
                    }
                    else if (col == 9 || col == 10 || col == 11)
                    {
                        mg2Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[9]);
                        meq2Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[10]);
                        caco32Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[11]);
                    }
                    else if (col == 13 || col == 14 || col == 15)
                    {
                        mg3Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[13]);
                        meq3Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[14]);
                        caco33Cations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[15]);
                    }
                    else
                    {
                        mgTotalCations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[17]);
                        meqTotalCations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[18]);
                        caco3TotalCations += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[19]);
                    }
                }
                else
                {
                    if (WinflowsCalcDLL.Utility.Utilities.GetValue(dr["IonID"]) != 21.0f)
                    {
                        if (col == 5 || col == 6 || col == 7)
                        {
                            mg1Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[5]);
                            meq1Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[6]);
                            caco31Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[7]);
                        }
                        else if (col == 9 || col == 10 || col == 11)
                        {
                            mg2Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[9]);
                            meq2Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[10]);
                            caco32Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[11]);
                        }
                        else if (col == 13 || col == 14 || col == 15)
                        {
                            mg3Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[13]);
                            meq3Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[14]);
                            caco33Anions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[15]);
                        }
                        else
                        {
                            mgTotalAnions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[17]);
                            meqTotalAnions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[18]);
                            caco3TotalAnions += WinflowsCalcDLL.Utility.Utilities.GetValue(dr[19]);
                        }
                    }
                }
            }
            // The meq/l and ppm values of library rows 1 and 12 are added to the cation and anion
            // totals, the anion ones as absolute values. This happens only when the block's meq/l
            // sum is already positive, so an empty stream keeps totals of exactly zero. mg/l
            // totals are stored as text with 2 decimals, meq/l rounded to 4 and ppm to 2.
            if (col == 5 || col == 6 || col == 7)
            {
                // Rows 1 and 12 of MasterData.IonLibraryMolal are found by primary key. Example:
                // cation meq/l cells summing to 3.2, with row 1's meq/l at 0.05, store 3.25.
                meq1CationsAbs = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
                meq1AnionsAbs = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
                caco31CationsAbs = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
                caco31AnionsAbs = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));
                if (meq1Cations > 0.0f)
                {
                    meq1Cations += meq1CationsAbs;
                    caco31Cations += caco31CationsAbs;
                }
                if (meq1Anions > 0.0f)
                {
                    meq1Anions += meq1AnionsAbs;
                    caco31Anions += caco31AnionsAbs;
                }

                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][5] = mg1Cations.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][6] = Math.Round(meq1Cations, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][7] = Math.Round(caco31Cations, 2);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][5] = mg1Anions.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][6] = Math.Round(meq1Anions, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][7] = Math.Round(caco31Anions, 2);
            }
            else if (col == 9 || col == 10 || col == 11)
            {
                // Stream 2 block: same steps, writing columns 9 to 11 of the Total rows.
                calcmeq2 = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
                calcmeq2Abs = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
                calccaco32 = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
                calcCaco32Abs = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));
                if (meq2Cations > 0.0f)
                {
                    meq2Cations += calcmeq2;
                    caco32Cations += calccaco32;
                }
                if (meq2Anions > 0.0f)
                {
                    meq2Anions += calcmeq2Abs;
                    caco32Anions += calcCaco32Abs;
                }

                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][9] = mg2Cations.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][10] = Math.Round(meq2Cations, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][11] = Math.Round(caco32Cations, 2);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][9] = mg2Anions.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][10] = Math.Round(meq2Anions, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][11] = Math.Round(caco32Anions, 2);
            }
            else if (col == 13 || col == 14 || col == 15)
            {
                // Stream 3 block: same steps, writing columns 13 to 15 of the Total rows.
                calcmeq3 = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
                calcmeq3Abs = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
                calccaco33 = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
                calcCaco33Abs = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));
                if (meq3Cations > 0.0f)
                {
                    meq3Cations += calcmeq3;
                    caco33Cations += calccaco33;
                }
                if (meq3Anions > 0.0f)
                {
                    meq3Anions += calcmeq3Abs;
                    caco33Anions += calcCaco33Abs;
                }

                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][13] = mg3Cations.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][14] = Math.Round(meq3Cations, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][15] = Math.Round(caco33Cations, 2);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][13] = mg3Anions.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][14] = Math.Round(meq3Anions, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][15] = Math.Round(caco33Anions, 2);
            }
            else
            {
                // Blend block, reached for col 17 and any other unmatched value: same steps,
                // writing columns 17 to 19.
                cationsCalcTDSmeq = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["meq/l"]);
                anionsCalcTDSmeq = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["meq/l"]));
                cationsCalcTDScaco3 = Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(1)["ppm as CaCO3"]);
                anionsCalcTDScaco3 = Math.Abs(Convert.ToSingle(MasterData.IonLibraryMolal.Rows.Find(12)["ppm as CaCO3"]));
                if (meqTotalCations > 0.0f)
                {
                    meqTotalCations += cationsCalcTDSmeq;
                    caco3TotalCations += cationsCalcTDScaco3;
                }
                if (meqTotalAnions > 0.0f)
                {
                    meqTotalAnions += anionsCalcTDSmeq;
                    caco3TotalAnions += anionsCalcTDScaco3;
                }
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][17] = mgTotalCations.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][18] = Math.Round(meqTotalCations, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total Cations*'")[0][19] = Math.Round(caco3TotalCations, 2);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][17] = mgTotalAnions.ToString("0.00");
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][18] = Math.Round(meqTotalAnions, 4);
                (multipleFeedDataGridView.DataSource as DataTable).Select("Ion like 'Total anions*'")[0][19] = Math.Round(caco3TotalAnions, 2);
            }
        }

        private void multipleFeedDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Keeps the value before editing so CellEndEdit can tell a change from a mere visit.
            // Only stream columns 5 to 16 are tracked.
            if (e.ColumnIndex >= 5 && e.ColumnIndex <= 16)
                OldCompositionValue = Convert.ToDouble(multipleFeedDataGridView[e.ColumnIndex, e.RowIndex].Value);
        }

        private void multipleFeedDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only mg/l cells are range-checked, from 0 to 100000 inclusive. An out-of-range
            // number is replaced by 0. Text that does not parse is not checked here.
            if (e.ColumnIndex == 5 || e.ColumnIndex == 9 || e.ColumnIndex == 13)
            {
                float value = 0.0f;
                // EditedFormattedValue is the typed text, and float.TryParse reads it with the
                // current culture. Example: 150000 fails the range check and the cell becomes 0.
                bool res = float.TryParse(multipleFeedDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString(), out value);
                if (res)
                {
                    if (value < 0 || value > 100000)
                    {
                        if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                            MessageBox.Show("mg/l value must range between 0 - 100000", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
                            MessageBox.Show("mg/l 的数值须在 0 - 100000 的范围内", "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    }
                }
            }

            // UpdateRowValues runs before UpdateSum so the totals include this row as just
            // updated.
            Utilities.UpdateRowValues(e.RowIndex, e.ColumnIndex, multipleFeedDataGridView.DataSource as DataTable, txtTemperature1.Text, txtTemperature2.Text, txtTemperature3.Text, colIndex);
            UpdateSum(e.ColumnIndex);
            NewCompositionValue = Convert.ToDouble(multipleFeedDataGridView[e.ColumnIndex, e.RowIndex].Value);

            // A real change means the stream needs Balance again, and OK is withdrawn until
            // Balance Total is rerun.
            if (OldCompositionValue != NewCompositionValue)
            {
                // Example: an edit in column 10, stream 2's meq/l, enables only btnBalance2.
                if (e.ColumnIndex < 9 && e.ColumnIndex > 4)
                    btnBalance1.Enabled = true;
                if (e.ColumnIndex < 13 && e.ColumnIndex > 8)
                    btnBalance2.Enabled = true;
                if (e.ColumnIndex < 17 && e.ColumnIndex > 12)
                    btnBalance3.Enabled = true;

                this.btnDone.Enabled = false;
            }

            feedCounter = tempCounter = pHCounter = alkCounter = 0;

            // Column 1 holds the ion's display name, and that name decides whether the carbon
            // recalculation below runs.
            string cationName = multipleFeedDataGridView[1, e.RowIndex].Value.ToString();
            try
            {
                // Takes the text from after the first '(' up to, but not including, the last
                // character. Example: in 'Bicarbonate (HCO3)' the '(' is at 12, so Substring(13,
                // 18 - 14) gives 'HCO3'. A bicarbonate edit recomputes the carbon species of the
                // edited stream only. Any exception here is ignored.
                if (cationName.Substring(cationName.IndexOf("(") + 1, cationName.Length - (cationName.IndexOf("(") + 2)).ToUpper() == "HCO3")
                {
                     if (e.ColumnIndex < 9 && e.ColumnIndex > 4)
                         CalcMolalForIons(5);
                     if (e.ColumnIndex < 13 && e.ColumnIndex > 8)
                         CalcMolalForIons(9);
                     if (e.ColumnIndex < 17 && e.ColumnIndex > 12)
                         CalcMolalForIons(13);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Red marks a blend total other than 100.
        /// </summary>
        private void textBox7_TextChanged(object sender, System.EventArgs e)
        {
            // Example: a blend total of 99.99 shows red, and 100.00 shows black.
            if (WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeedTotal.Text) != 100)
                txtFeedTotal.ForeColor = Color.Red;
            else
                txtFeedTotal.ForeColor = Color.Black;
        }

        /// <summary>
        /// A changed share enables Balance Total and withdraws OK, because the existing blend was
        /// computed with the old shares.
        /// </summary>
        private void txtFeed1_Leave(object sender, EventArgs e)
        {
            // feedOld comes from txtFeed1_Enter for whichever share box had focus, so entering and
            // leaving without a change does nothing.
            feedNew = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            if (feedOld != feedNew)
            {
                if (WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text) > 0 || WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text) <= 100)
                {
                    if ((sender as TextBox).Name == "txtFeed1")
                        btnTotalBalance.Enabled = true;
                    else if ((sender as TextBox).Name == "txtFeed2")
                        btnTotalBalance.Enabled = true;
                    else if ((sender as TextBox).Name == "txtFeed3")
                        btnTotalBalance.Enabled = true;
                }
                btnDone.Enabled = false;
            }
        }

        private void textBox2_Leave(object sender, EventArgs e)
        {
            // A pH outside 0 to 14 is replaced by 7 and focus returns to the box. The value is
            // then shown with 2 decimals, and the stream's Balance is enabled.
            pHNew = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            if (pHOld!=pHNew)
            {
                // Example: 14.5 is replaced by 7, shown as 7.00, and focus is sent back; 14 and 0
                // pass unchanged.
                if (WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text) < 0 || WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text) > 14)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
                    else if (WinflowsCalcDLL.Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("pH 值须在 0 - 14 的范围内", "范围验证");
                    (sender as TextBox).Text = "7";
                    (sender as TextBox).Focus();
                }
                (sender as TextBox).Text = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text).ToString("0.00");

                // The box name decides which stream's Balance is enabled; only that one changes.
                if ((sender as TextBox).Name == "txtPH1")
                    btnBalance1.Enabled = true;
                else if ((sender as TextBox).Name == "txtPH2")
                    btnBalance2.Enabled = true;
                else if ((sender as TextBox).Name == "txtPH3")
                    btnBalance3.Enabled = true;

                btnDone.Enabled = false;
            }
        }

        private void txtTemperature1_Leave(object sender, EventArgs e)
        {
            tempNew = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            if (tempOld != tempNew)
            {
                // Limits are in the internal unit and exclusive: the entry is converted first, and
                // 0 and 100 themselves are rejected. The message shows the limits converted to the
                // display unit, and a rejected entry becomes 25 internal units, shown in the
                // display unit.
                double min = 0.0;
                double max = 100.0;
                string unit = UnitHelper.GetUnitName((short)UNITTYPE.NORMAL_TEMP_UNIT, UnitHelper.TempUnit);
                // The check uses the converted value. Example: if the display unit is the internal
                // one, 99.5 passes and 100 is replaced. Whatever text ends up in the box is then
                // rounded to 2 decimals.
                double temp = UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text), UnitHelper.TempUnit);
                if (temp <= min || temp >= max)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show("Temperature must be in between " + UnitHelper.ToExtTemp(min, UnitHelper.TempUnit).ToString() + unit + " - " + UnitHelper.ToExtTemp(max, UnitHelper.TempUnit).ToString() + unit + ".", "Range Validation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("排放压力须在范围内 " + UnitHelper.ToExtTemp(min, UnitHelper.TempUnit).ToString() + unit + " - " + UnitHelper.ToExtTemp(max, UnitHelper.TempUnit).ToString() + unit + ".", "范围验证", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    (sender as TextBox).Text = UnitHelper.ToExtTemp(25, UnitHelper.TempUnit).ToString();
                    (sender as TextBox).Focus();
                }
                (sender as TextBox).Text = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text).ToString("0.00");
                tempCounter = 1;

                if ((sender as TextBox).Name == "txtTemperature1")
                    btnBalance1.Enabled = true;
                else if ((sender as TextBox).Name == "txtTemperature2")
                    btnBalance2.Enabled = true;
                else if ((sender as TextBox).Name == "txtTemperature3")
                    btnBalance3.Enabled = true;

                btnDone.Enabled = false;
            }
        }
        /// <summary>
        /// Pass the Data for Stream
        /// </summary>
        public void getData(ref ArrayList arrMultipleFeed)
        {
            // The order is fixed and read by position in btnDone_Click: 0 to 2 profile ids, 3 to 6
            // feed 1, 2, 3 and total, 7 to 10 alkalinity, 11 to 14 pH, 15 to 18 temperature.
            // Temperatures are converted to the internal unit; the other values are taken as
            // shown.
            arrMultipleFeed.Add(this.cmbMultiProfile1.SelectedValue);
            arrMultipleFeed.Add(this.cmbMultiProfile2.SelectedValue);
            arrMultipleFeed.Add(this.cmbMultiProfile3.SelectedValue);
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeed1.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeed2.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeed3.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtFeedTotal.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtAlkalinity1.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtAlkalinity2.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtAlkalinity3.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtAlkalinityTotal.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtPH1.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtPH2.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtPH3.Text));
            arrMultipleFeed.Add(WinflowsCalcDLL.Utility.Utilities.GetValue(txtPHTotal.Text));
            arrMultipleFeed.Add((float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperature1.Text), UnitHelper.TempUnit));
            arrMultipleFeed.Add((float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperature2.Text), UnitHelper.TempUnit));
            arrMultipleFeed.Add((float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperature3.Text), UnitHelper.TempUnit));
            arrMultipleFeed.Add((float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperatureTotal.Text), UnitHelper.TempUnit));
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            ArrayList arrMultipleFeed = new ArrayList();
            // Only a shortfall is refused here. OK can only be enabled after Balance Total has
            // required the shares to sum to exactly 100.
            if (Convert.ToDouble(txtFeed1.Text) + Convert.ToDouble(txtFeed2.Text) + Convert.ToDouble(txtFeed3.Text) < 100)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    MessageBox.Show("The sum of all 3 Feeds is not 100 %", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("所有三股原水的总和不是100%", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // getData reads the boxes as they are now, so the Total boxes hold the values
                // Balance Total last wrote.
                getData(ref arrMultipleFeed);

                // Cleared first so MultipleFeed keeps a single row, the one Load reads as Rows[0].
                WinflowsData.MultipleFeed.Rows.Clear();
                // Rows.Add is positional. After the four alkalinity values the table expects the
                // four temperatures (list items 15 to 18) and then the four pH values (11 to 14),
                // so the list is reordered here and not in getData.
                WinflowsData.MultipleFeed.Rows.Add(arrMultipleFeed[0], arrMultipleFeed[1], arrMultipleFeed[2], arrMultipleFeed[3], arrMultipleFeed[4], arrMultipleFeed[5], arrMultipleFeed[6],
                    arrMultipleFeed[7], arrMultipleFeed[8], arrMultipleFeed[9], arrMultipleFeed[10], arrMultipleFeed[15], arrMultipleFeed[16], arrMultipleFeed[17], arrMultipleFeed[18],
                    arrMultipleFeed[11], arrMultipleFeed[12], arrMultipleFeed[13], arrMultipleFeed[14]);


                // For the first analysis of the project, a new row gets the blend's temperature,
                // pH and alkalinity, tds, and fixed values for the remaining columns. Otherwise
                // only those four fields of the existing row are overwritten.
                if (WinflowsData.WaterAnalysis.Rows.Count == 0)
                {
                    WinflowsData.WaterAnalysis.Rows.Clear();
                    // Items 18, 14 and 10 are the blend's temperature in internal units, its pH
                    // and its alkalinity. The constants after them fill the remaining columns by
                    // position, and tds is written as text with 2 decimals.
                    WinflowsData.WaterAnalysis.Rows.Add(arrMultipleFeed[18], arrMultipleFeed[14], arrMultipleFeed[10], 0, 4, 0.9, tds.ToString("0.00"), 0, 0, 0, 0.0, 75, 5);
                }
                else
                {
                    // Only these four columns change; the rest of the existing analysis row is
                    // kept.
                    WinflowsData.WaterAnalysis.Rows[0]["temperature"] = arrMultipleFeed[18];
                    WinflowsData.WaterAnalysis.Rows[0]["ph"] = arrMultipleFeed[14];
                    WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"] = arrMultipleFeed[10];
                    WinflowsData.WaterAnalysis.Rows[0]["TDS"] = tds.ToString("0.00");
                }

                // MFComposition keeps all four blocks, and Load copies it back when the dialog is
                // reopened. WAComposition takes only the blend block. The cell names used here
                // must match the bound table's column names.
                WinflowsData.MFComposition.Rows.Clear();
                
                // Every grid row is stored in grid order, Total rows included, and GetValue turns
                // each value cell into a number.
                foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                {
                    WinflowsData.MFComposition.Rows.Add(
                    dr.Cells["IonID"].Value,
                    dr.Cells["Ion"].Value,
                    dr.Cells["Polarity"].Value,
                    dr.Cells["Charge"].Value,
                    dr.Cells["Mass"].Value,

                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["mg/l_1"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["meq/l_1"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["ppm as CaCO3_1"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["molal_1"].Value),

                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["mg/l_2"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["meq/l_2"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["ppm as CaCO3_2"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["molal_2"].Value),

                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["mg/l_3"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["meq/l_3"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["ppm as CaCO3_3"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["molal_3"].Value),

                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["mg/l_Total"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["meq/l_Total"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["ppm as CaCO3_Total"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["molal_Total"].Value));
                }

                // Refilled with the same rows, but carrying only the blend block's four columns as
                // its values.
                WinflowsData.WAComposition.Rows.Clear();
                foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                {
                    WinflowsData.WAComposition.Rows.Add(
                    dr.Cells["IonID"].Value,
                    dr.Cells["Ion"].Value,
                    dr.Cells["Polarity"].Value,
                    dr.Cells["Charge"].Value,
                    dr.Cells["Mass"].Value,

                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["mg/l_Total"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["meq/l_Total"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["ppm as CaCO3_Total"].Value),
                    WinflowsCalcDLL.Utility.Utilities.GetValue(dr.Cells["molal_Total"].Value));
                }
                // Setting DialogResult closes the modal dialog and returns OK to the caller.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Paints a vertical gradient from AliceBlue to LightSteelBlue over the whole form on every
        /// repaint.
        /// </summary>
        private void MultipleFeedForm_Paint(object sender, PaintEventArgs e)
        {
            //Draw Background Image
            LinearGradientBrush linGrBrush = new LinearGradientBrush(
            new Rectangle(0, 0, this.Width, this.Height),
            Color.AliceBlue,
            Color.LightSteelBlue,
            LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(linGrBrush, 0, 0, this.Width, this.Height);
        }

        private void SelectionChanged(int IonID, int col)
        {
            // Fills one stream's block from a library profile. IonId is made the key so each grid
            // row is matched by its IonID in column 0, not by position. Library columns 5 to 8 go
            // to the stream's four columns; any col other than 5 or 9 is treated as stream 3.
            DataTable dt = objMultiWaterAn.FillIonComposition(true, 0, IonID);

            // The primary key lets Rows.Find look up a profile row by IonID in the loop below.
            DataColumn[] key = new DataColumn[1];
            key[0] = dt.Columns["IonId"];
            dt.PrimaryKey = key;

            foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
            {
                // Every grid row, Total rows included, must have its IonID in the profile table.
                // Otherwise Find returns null and the indexing below throws.
                DataRow drow = dt.Rows.Find(dr.Cells[0].Value);
                if (col == 5)
                {
                    // Values are written as text from GetValue(...).ToString(), in the current
                    // culture's number format.
                    dr.Cells[5].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[5]).ToString();
                    dr.Cells[6].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[6]).ToString();
                    dr.Cells[7].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[7]).ToString();
                    dr.Cells[8].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[8]).ToString();
                }
                else if (col == 9)
                {
                    dr.Cells[9].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[5]).ToString();
                    dr.Cells[10].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[6]).ToString();
                    dr.Cells[11].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[7]).ToString();
                    dr.Cells[12].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[8]).ToString();
                }
                else
                {
                    dr.Cells[13].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[5]).ToString();
                    dr.Cells[14].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[6]).ToString();
                    dr.Cells[15].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[7]).ToString();
                    dr.Cells[16].Value = WinflowsCalcDLL.Utility.Utilities.GetValue(drow[8]).ToString();
                }

            }

            // All rows are recomputed before the totals.
            foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                Utilities.UpdateRowValues(dr.Index, col, multipleFeedDataGridView.DataSource as DataTable, txtTemperature1.Text, txtTemperature2.Text, txtTemperature3.Text, colIndex);
            // col is the block start (5, 9 or 13), which UpdateSum maps to that stream's totals.
            UpdateSum(col);
        }

        private void cmbMultiProfile1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while m_isSelectionChanged is raised, so loading and rebinding do not
            // overwrite the grid.
            if (!m_isSelectionChanged)
            {
                // SelectedValue is turned into an int through its string form, so the id must be
                // numeric text.
                int id = Convert.ToInt32(cmbMultiProfile1.SelectedValue.ToString());
                // The block now differs from its last balance, so the stream's Balance is enabled.
                SelectionChanged(id, 5); btnBalance1.Enabled = true;
            }
        }

        private void cmbMultiProfile2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isSelectionChanged)
            {
                // Stream 2: same steps, with block start 9.
                int id = Convert.ToInt32(cmbMultiProfile2.SelectedValue.ToString());
                SelectionChanged(id, 9); btnBalance2.Enabled = true;
            }
        }

        private void cmbMultiProfile3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isSelectionChanged)
            {
                // Stream 3: same steps, with block start 13.
                int id = Convert.ToInt32(cmbMultiProfile3.SelectedValue.ToString());
                SelectionChanged(id, 13); btnBalance3.Enabled = true;
            }
        }

        /// <summary>
        /// Because a DataError handler is attached, the grid does not show its default error
        /// dialog; this empty handler shows no message either.
        /// </summary>
        private void multipleFeedDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void txtAlkalinity1_Leave(object sender, EventArgs e)
        {
            // A changed alkalinity only marks the stream for Balance again.
            alkNew = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            if (alkOld != alkNew)
            {
                if ((sender as TextBox).Name == "txtAlkalinity1")
                    btnBalance1.Enabled = true;
                else if ((sender as TextBox).Name == "txtAlkalinity2")
                    btnBalance2.Enabled = true;
                else if ((sender as TextBox).Name == "txtAlkalinity3")
                    btnBalance3.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the mixed stream's flow, pH, temperature (in the display unit) and alkalinity in
        /// the Total boxes, rounded to 2 decimals.
        /// </summary>
        private void UpdateFeedTempPHandAlkTotal(int StreamId)
        {
            // Setting this text raises textBox7_TextChanged, which colors the total.
            txtFeedTotal.Text = Math.Round(WinflowsData.streams[StreamId].Flow, 2).ToString("0.00");
            txtPHTotal.Text = Math.Round(WinflowsData.streams[StreamId].PH, 2).ToString("0.00");
            // The stream's temperature is converted from internal units to the display unit before
            // rounding.
            txtTemperatureTotal.Text = Math.Round(UnitHelper.ToExtTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(WinflowsData.streams[StreamId].Temperature), UnitHelper.TempUnit), 2).ToString("0.00");
            txtAlkalinityTotal.Text = Math.Round(WinflowsData.streams[StreamId].Alkalinity, 2).ToString("0.00");
        }

        /// <summary>
        /// Runs the ion balance for one block (5, 9, 13 or 17) with that block's temperature in the
        /// internal unit, its pH and its alkalinity. It then copies the resulting carbon species
        /// into the grid. The calculation leaves its results in MasterData.IonLibraryMolal, and
        /// both this method and ConvertIntoStreamData read them from there, so it must run before
        /// either reads them.
        /// </summary>
        private void CalcMolalForIons(int col)
        {
            // density is copied to guessDensity after a run that raises no exception.
            double density = 0, BaseLoad = 0, ChargeBalAdj = 0;
            int negativeIon = 0;
            try
            {
                // Picks the block's inputs: the stream 1, 2 or 3 boxes for col 5, 9 or 13, and the
                // Total boxes for col 17.
                switch (col)
                {
                    case 5:
                        // density and tds are out parameters; tds is the form's field and keeps
                        // this block's value after the method returns.
                        Utilities.CalculateMolalForIons(multipleFeedDataGridView.DataSource as DataTable, (float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperature1.Text), UnitHelper.TempUnit),
                        WinflowsCalcDLL.Utility.Utilities.GetValue(txtPH1.Text), Convert.ToDouble(txtAlkalinity1.Text), false, col, out density, out BaseLoad, out ChargeBalAdj, out tds);
                        break;

                    case 9:
                        Utilities.CalculateMolalForIons(multipleFeedDataGridView.DataSource as DataTable, (float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperature2.Text), UnitHelper.TempUnit),
                        WinflowsCalcDLL.Utility.Utilities.GetValue(txtPH2.Text), Convert.ToDouble(txtAlkalinity2.Text), false, col, out density, out BaseLoad, out ChargeBalAdj, out tds);
                        break;

                    case 13:
                        Utilities.CalculateMolalForIons(multipleFeedDataGridView.DataSource as DataTable, (float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperature3.Text), UnitHelper.TempUnit),
                        WinflowsCalcDLL.Utility.Utilities.GetValue(txtPH3.Text), Convert.ToDouble(txtAlkalinity3.Text), false, col, out density, out BaseLoad, out ChargeBalAdj, out tds);
                        break;
                    case 17:
                        // The blend uses the Total boxes, which UpdateFeedTempPHandAlkTotal fills.
                        Utilities.CalculateMolalForIons(multipleFeedDataGridView.DataSource as DataTable, (float)UnitHelper.ToIntTemp(WinflowsCalcDLL.Utility.Utilities.GetValue(txtTemperatureTotal.Text), UnitHelper.TempUnit),
                        WinflowsCalcDLL.Utility.Utilities.GetValue(txtPHTotal.Text), Convert.ToDouble(txtAlkalinityTotal.Text), false, col, out density, out BaseLoad, out ChargeBalAdj, out tds);
                        break;
                }

                // Library rows 32, 33 and 34 feed the grid rows named exactly 'Bicarbonate
                // (HCO3)', 'Carbon Dioxide (CO2)' and 'Carbonate (CO3)'. A negative mg/l zeroes
                // all three cells of that species and triggers the warning below. For bicarbonate
                // and carbonate the meq/l and ppm values are negated, and for carbon dioxide they
                // are copied as they are. Example: a BaseMeq/l of -1.5 for row 32 shows as 1.5000.
                if (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"]) < 0)
                {
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Bicarbonate (HCO3)'")[0][col] = "0.00";
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Bicarbonate (HCO3)'")[0][col + 1] = "0.0000";
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Bicarbonate (HCO3)'")[0][col + 2] = "0.00";
                    negativeIon = 1;
                }
                else
                {
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Bicarbonate (HCO3)'")[0][col] = string.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(32)["BaseMg/l"]);
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Bicarbonate (HCO3)'")[0][col + 1] = string.Format("{0:0.0000}", -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMeq/l"]));
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Bicarbonate (HCO3)'")[0][col + 2] = string.Format("{0:0.00}", -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BasePPM as caco3"]));
                }
                if (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"]) < 0)
                {
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbon Dioxide (CO2)'")[0][col] = "0.00";
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbon Dioxide (CO2)'")[0][col + 1] = "0.0000";
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbon Dioxide (CO2)'")[0][col + 2] = "0.00";
                    negativeIon = 2;
                }
                else
                {
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbon Dioxide (CO2)'")[0][col] = string.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(33)["BaseMg/l"]);
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbon Dioxide (CO2)'")[0][col + 1] = string.Format("{0:0.0000}", MasterData.IonLibraryMolal.Rows.Find(33)["BaseMeq/l"]);
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbon Dioxide (CO2)'")[0][col + 2] = string.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(33)["BasePPM as caco3"]);
                }
                if (Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"]) < 0)
                {
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbonate (CO3)'")[0][col] = "0.00";
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbonate (CO3)'")[0][col + 1] = "0.0000";
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbonate (CO3)'")[0][col + 2] = "0.00";
                    negativeIon = 3;
                }
                else
                {
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbonate (CO3)'")[0][col] = string.Format("{0:0.00}", MasterData.IonLibraryMolal.Rows.Find(34)["BaseMg/l"]);
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbonate (CO3)'")[0][col + 1] = string.Format("{0:0.0000}", -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMeq/l"]));
                    (multipleFeedDataGridView.DataSource as DataTable).Select("Ion = 'Carbonate (CO3)'")[0][col + 2] = string.Format("{0:0.00}", -1 * Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BasePPM as caco3"]));
                }

                // negativeIon only records that some species went negative; the last one found
                // wins.
                if (negativeIon == 1 || negativeIon == 2 || negativeIon == 3)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show("Please Change Alkalinity or pH. HCO3, CO3 and CO2 Values are Negetive.", "Winflows");
                    else
                        MessageBox.Show("请改变碱度或pH，HCO3、CO3及CO2为负值", "Winflows");
                }

                // Totals are recomputed after the carbon cells are written, so they include the
                // new values.
                UpdateSum(col);
                guessDensity = density;
            }
            catch (ApplicationException ae)
            {
                // An ApplicationException from the calculation is shown to the user. Balance Total
                // is then disabled and this stream's feed share is set to 0.
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    MessageBox.Show(ae.Message, "Water Analysis");
                else
                    MessageBox.Show(ae.Message, "水质分析");
                this.btnTotalBalance.Enabled = false;
                if (col == 5)
                    this.txtFeed1.Text = "0.00";
                if (col == 9)
                    this.txtFeed2.Text = "0.00";
                if (col == 13)
                    this.txtFeed3.Text = "0.00";
            }
            catch (Exception ex)
            {
                // Any other exception only shows its message; Balance Total and the share keep
                // their current state.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// KeyPress handler shared by every share, alkalinity, pH and temperature box, and by the
        /// form itself. Example: with '.' as the decimal character, a letter typed into "12" is
        /// dropped, and so is a second '.' typed into "12.5".
        /// </summary>
        private void txtFeed1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits, backspace (8), the configured decimal character and '-' pass. Other keys are
            // dropped once the box already holds text.
            if ((!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != WinflowsCalcDLL.Globals.DecimalChar.ToCharArray()[0] && e.KeyChar != '-' && (sender as TextBox).Text.Length > 0))
                e.Handled = true;

            // only allow one decimal point
            if ((sender as TextBox).Text.Contains(WinflowsCalcDLL.Globals.DecimalChar) && e.KeyChar == WinflowsCalcDLL.Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
        }

        private void txtFeed2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits and backspace only. The single & evaluates both tests and gives the
            // same result as &&.
            if (!Char.IsNumber(e.KeyChar) & e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// Old values are captured on Enter and compared on Leave. One field serves all three boxes
        /// because only one box has focus at a time.
        /// </summary>
        private void txtTemperature1_Enter(object sender, EventArgs e)
        {
            tempOld = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
        }

        private void txtPH1_Enter(object sender, EventArgs e)
        {
            pHOld = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
        }

        private void txtAlkalinity1_Enter(object sender, EventArgs e)
        {
            alkOld = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
        }

        /// <summary>
        /// Every branch stores into the one feedOld field, since only one share box has focus at a
        /// time.
        /// </summary>
        private void txtFeed1_Enter(object sender, EventArgs e)
        {
            if ((sender as TextBox).Name == "txtFeed1")
            {
                feedOld = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            }
            else if ((sender as TextBox).Name == "txtFeed2")
            {
                feedOld = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            }
            else if ((sender as TextBox).Name == "txtFeed3")
            {
                feedOld = WinflowsCalcDLL.Utility.Utilities.GetValue((sender as TextBox).Text);
            }
        }

        /// <summary>
        /// Expects two header lines, then 21 lines whose second comma field is read. The first 18
        /// are ion mg/l values, followed by alkalinity, temperature in internal units and pH.
        /// </summary>
        private void btnImportSource1_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog();
            // The open dialog starts in the application's folder and lists only .CSV files.
            dialog.InitialDirectory = Application.StartupPath;
            dialog.Filter = "CSV File (*.CSV) | *.CSV";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filePath = dialog.FileName;

                string str;

                StreamReader objSReader = null;
                
                try
                {
                    // File.Open with only a mode opens the file for read and write with no
                    // sharing. A file held open by another program fails here, and its message is
                    // shown.
                    objSReader = new StreamReader(File.Open(filePath, FileMode.Open));
                    // The first two lines are read and discarded as headers.
                    objSReader.ReadLine();
                    objSReader.ReadLine();

                    for (int i = 0; i < 21; i++)
                    {
                        // A missing line or field throws. The catch below shows the message, and
                        // rows already written keep their new values.
                        str = objSReader.ReadLine();
                        string[] strTemplist = str.Split(',');
                        if (i < 9)
                            multipleFeedDataGridView.Rows[i].Cells[5].Value = Convert.ToDouble(strTemplist[1]);
                        else if (i < 18 && i > 8)
                            multipleFeedDataGridView.Rows[i + 1].Cells[5].Value = Convert.ToDouble(strTemplist[1]);
                        else if (i == 18)
                            SetMainData(5, strTemplist[1].ToString(), 18);
                        else if (i == 19)
                            SetMainData(5, strTemplist[1], 19);
                        else if (i == 20)
                            SetMainData(5, strTemplist[1].ToString(), 20);
                    }
                    // The reader is closed before the recalculation; if an exception occurs, the
                    // catch blocks close it instead.
                    objSReader.Close();
                    
                    // After the values are in, every row and the stream totals are recomputed and
                    // the stream's Balance is enabled.
                    foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                        Utilities.UpdateRowValues(dr.Index, 5, multipleFeedDataGridView.DataSource as DataTable, txtTemperature1.Text, txtTemperature2.Text, txtTemperature3.Text, colIndex);
                    
                    UpdateSum(5);
                    btnBalance1.Enabled = true;
                }
                catch (ApplicationException ae)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show(ae.Message, "Water Analysis");
                    else
                        MessageBox.Show(ae.Message, "水质分析");
                    if (objSReader != null)
                        objSReader.Close();
                }
                catch (Exception ex)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show(ex.Message, "Water Analysis");
                    else
                        MessageBox.Show(ex.Message, "水质分析");
                    if (objSReader != null)
                        objSReader.Close();
                }
            }
        }

        /// <summary>
        /// Same as btnImportSource1_Click, for stream 2, column 9.
        /// </summary>
        private void btnImportSource2_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            dialog.Filter = "CSV File (*.CSV) | *.CSV";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filePath = dialog.FileName;

                string str;

                StreamReader objSReader = null;
                
                try
                {
                    // Stream 2 import: same line layout, written to column 9.
                    objSReader = new StreamReader(File.Open(filePath, FileMode.Open));
                    objSReader.ReadLine();
                    objSReader.ReadLine();

                    for (int i = 0; i < 21; i++)
                    {
                        str = objSReader.ReadLine();
                        string[] strTemplist = str.Split(',');
                        if (i < 9)
                            multipleFeedDataGridView.Rows[i].Cells[9].Value = Convert.ToDouble(strTemplist[1]);
                        else if (i < 18 && i > 8)
                            multipleFeedDataGridView.Rows[i + 1].Cells[9].Value = Convert.ToDouble(strTemplist[1]);
                        else if (i == 18)
                            SetMainData(9, strTemplist[1].ToString(), 18);
                        else if (i == 19)
                            SetMainData(9, strTemplist[1], 19);
                        else if (i == 20)
                            SetMainData(9, strTemplist[1].ToString(), 20);
                    }
                    objSReader.Close();

                    foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                        Utilities.UpdateRowValues(dr.Index, 9, multipleFeedDataGridView.DataSource as DataTable, txtTemperature1.Text, txtTemperature2.Text, txtTemperature3.Text, colIndex);
                    UpdateSum(9);
                    btnBalance2.Enabled = true;
                }
                catch (ApplicationException ae)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show(ae.Message, "Water Analysis");
                    else
                        MessageBox.Show(ae.Message, "水质分析"); 
                    if (objSReader != null)
                        objSReader.Close();
                }
                catch (Exception ex)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show(ex.Message, "Water Analysis");
                    else
                        MessageBox.Show(ex.Message, "水质分析");
                    if (objSReader != null)
                        objSReader.Close();
                }
            }
        }

        /// <summary>
        /// Same as btnImportSource1_Click, for stream 3, column 13.
        /// </summary>
        private void btnImportSource3_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            dialog.Filter = "CSV File (*.CSV) | *.CSV";
            dialog.Multiselect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                filePath = dialog.FileName;

                string str;

                StreamReader objSReader = null;

                try
                {
                    // Stream 3 import: same line layout, written to column 13.
                    objSReader = new StreamReader(File.Open(filePath, FileMode.Open));
                    objSReader.ReadLine();
                    objSReader.ReadLine();

                    for (int i = 0; i < 21; i++)
                    {
                        str = objSReader.ReadLine();
                        string[] strTemplist = str.Split(',');
                        if (i < 9)
                            multipleFeedDataGridView.Rows[i].Cells[13].Value = Convert.ToDouble(strTemplist[1]);
                        else if (i < 18 && i > 8)
                            multipleFeedDataGridView.Rows[i + 1].Cells[13].Value = Convert.ToDouble(strTemplist[1]);
                        else if (i == 18)
                            SetMainData(13, strTemplist[1].ToString(), 18);
                        else if (i == 19)
                            SetMainData(13, strTemplist[1], 19);
                        else if (i == 20)
                            SetMainData(13, strTemplist[1].ToString(), 20);
                    }
                    objSReader.Close();

                    foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                        Utilities.UpdateRowValues(dr.Index, 13, multipleFeedDataGridView.DataSource as DataTable, txtTemperature1.Text, txtTemperature2.Text, txtTemperature3.Text, colIndex);
                    UpdateSum(13);
                    btnBalance3.Enabled = true;
                }
                catch (ApplicationException ae)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show(ae.Message, "Water Analysis");
                    else
                        MessageBox.Show(ae.Message, "水质分析");
                    if (objSReader != null)
                        objSReader.Close();
                }
                catch (Exception ex)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show(ex.Message, "Water Analysis");
                    else
                        MessageBox.Show(ex.Message, "水质分析");
                    if (objSReader != null)
                        objSReader.Close();
                }
            }
        }

        /// <summary>
        /// Copies one balanced stream into WinflowsData.streams[StreamID]. col is the first column
        /// of its grid block (5, 9 or 13). Exceptions are swallowed, which can leave the stream
        /// partly written.
        /// </summary>
        private void ConvertIntoStreamData(int StreamID, string StreamFlow, string StreamAlk, string StreamPH, string StreamTemp, int col)
        {
            try
            {
                // Each row's derived values for this block are recomputed first, so
                // CalcMolalForIons starts from the current cells.
                foreach (DataGridViewRow dr in multipleFeedDataGridView.Rows)
                {
                    Utilities.UpdateRowValues(dr.Index, col, multipleFeedDataGridView.DataSource as DataTable, txtTemperature1.Text, txtTemperature2.Text, txtTemperature3.Text, colIndex);
                }
                // Enabled before CalcMolalForIons, whose ApplicationException path disables it
                // again. A calculation that fails in that way therefore leaves Balance Total off.
                this.btnTotalBalance.Enabled = true;
                CalcMolalForIons(col);

                // CalcMolalForIons catches its own exceptions, so these assignments run even after
                // a failed calculation.
                WinflowsData.streams[StreamID].Alkalinity = Utilities.GetValue(StreamAlk);
                WinflowsData.streams[StreamID].Flow = Utilities.GetValue(StreamFlow);
                WinflowsData.streams[StreamID].PH = Utilities.GetValue(StreamPH);
                // The temperature text is in the display unit, and the stream record keeps
                // internal units.
                WinflowsData.streams[StreamID].Temperature = (float)UnitHelper.ToIntTemp(Utilities.GetValue(StreamTemp), UnitHelper.TempUnit);

                // Ions 0 to 33 take the Molal column of library rows 1 to 34, which
                // CalcMolalForIons has just filled for this block. Calling it after this loop
                // would store whatever the previous calculation left in
                // MasterData.IonLibraryMolal.
                for (int i = 0; i < 34; i++)
                {
                    WinflowsData.streams[StreamID].Ions[i] = 0;
                    WinflowsData.streams[StreamID].Ions[i] = Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(i + 1)["Molal"]);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Balances stream 1 into stream 63. The three shares together may not exceed 100; if they
        /// do, this share is set to 0, Balance Total is disabled and the button stays on, so
        /// Balance Total reports stream 1 as pending until it is balanced.
        /// </summary>
        private void btnBalance1_Click(object sender, EventArgs e)
        {
            feed1New = Utilities.GetValue(txtFeed1.Text);
            if (Utilities.GetValue(txtFeed1.Text) == 0)
                if (Utilities.GetValue(txtFeed1.Text) < 0 || Utilities.GetValue(txtFeed1.Text) > 100)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Feed value must be in the range of 0 - 100", "Range Validation");
                    else
                        MessageBox.Show("原水值须在0-100范围", "范围验证");
                    txtFeed1.Text = "100";
                    txtFeed1.Focus();
                    return;
                }

            // Example: "60" becomes "60.00" before the total is checked.
            txtFeed1.Text = Utilities.GetValue(txtFeed1.Text).ToString("0.00");

            // Example: 60 + 30 + 20 = 110 is rejected and this share is set to 0.00, while 60 + 30
            // + 10 = 100 is balanced.
            float FeedTotal = Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text);

            // A total of exactly 100 passes; only a total above 100 is rejected.
            if (FeedTotal <= 100)
            {
                try
                {
                    // StreamID here holds grid column 5 and is passed as col; the stream index is
                    // 63.
                    int StreamID = 0;
                    StreamID = 5;
                    ConvertIntoStreamData(63, txtFeed1.Text, txtAlkalinity1.Text, txtPH1.Text, txtTemperature1.Text, StreamID);
                }
                catch { }
            }
            else
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Feed total must not exceed 100", "Range Validation");
                else
                    MessageBox.Show("原水总和不能超过100", "范围验证");
                txtFeed1.Focus();
                txtFeed1.Text = "0.00";
                this.btnTotalBalance.Enabled = false;
                return;
            }
            feedCounter = 1;
            // A disabled Balance button is what Balance Total reads as a balanced stream.
            btnBalance1.Enabled = false;
        }

        /// <summary>
        /// Same as btnBalance1_Click, for stream 2: column 9, stream 64.
        /// </summary>
        private void btnBalance2_Click(object sender, EventArgs e)
        {
            feed2New = Utilities.GetValue(txtFeed2.Text);
            if (Utilities.GetValue(txtFeed2.Text) == 0)
                if (Utilities.GetValue(txtFeed2.Text) < 0 || Utilities.GetValue(txtFeed2.Text) > 100)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Feed value must be in the range of 0 - 100", "Range Validation");
                    else
                        MessageBox.Show("原水值须在0-100范围", "范围验证");
                    txtFeed2.Text = "100";
                    txtFeed2.Focus();
                    return;
                }

            txtFeed2.Text = Utilities.GetValue(txtFeed2.Text).ToString("0.00");

            // Example: shares of 20, 90 and 0 total 110, so share 2 is set to 0.00 and Balance
            // Total is disabled.
            float FeedTotal = Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text);

            if (FeedTotal <= 100)
            {
                try
                {
                    int StreamID = 0;
                    StreamID = 9;
                    ConvertIntoStreamData(64, txtFeed2.Text, txtAlkalinity2.Text, txtPH2.Text, txtTemperature2.Text, StreamID);
                }
                catch { }
            }
            else
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Feed total must not exceed 100", "Range Validation");
                else
                    MessageBox.Show("原水总和不能超过100", "范围验证");
                txtFeed2.Focus();
                txtFeed2.Text = "0.00";
                this.btnTotalBalance.Enabled = false;
                return;
            }
            feedCounter = 1;
            btnBalance2.Enabled = false;
        }

        /// <summary>
        /// Same as btnBalance1_Click, for stream 3: column 13, stream 65.
        /// </summary>
        private void btnBalance3_Click(object sender, EventArgs e)
        {
            feed3New = Utilities.GetValue(txtFeed3.Text);
            if (Utilities.GetValue(txtFeed3.Text) == 0)
                if (Utilities.GetValue(txtFeed3.Text) < 0 || Utilities.GetValue(txtFeed3.Text) > 100)
                {
                    if (Globals.cmbLanguage == "English")
                        MessageBox.Show("Feed value must be in the range of 0 - 100", "Range Validation");
                    else
                        MessageBox.Show("原水值须在0-100范围", "范围验证");
                    txtFeed3.Text = "100";
                    txtFeed3.Focus();
                    return;
                }

            txtFeed3.Text = Utilities.GetValue(txtFeed3.Text).ToString("0.00");

            // Example: shares of 50, 30 and 30 total 110, so share 3 is set to 0.00 and Balance
            // Total is disabled.
            float FeedTotal = Utilities.GetValue(txtFeed1.Text) + Utilities.GetValue(txtFeed2.Text) + Utilities.GetValue(txtFeed3.Text);

            if (FeedTotal <= 100)
            {
                try
                {
                    int StreamID = 0;
                    StreamID = 13;
                    ConvertIntoStreamData(65, txtFeed3.Text, txtAlkalinity3.Text, txtPH3.Text, txtTemperature3.Text, StreamID);
                }
                catch { }
            }
            else
            {
                if (Globals.cmbLanguage == "English")
                    MessageBox.Show("Feed total must not exceed 100", "Range Validation");
                else
                    MessageBox.Show("原水总和不能超过100", "范围验证");
                txtFeed3.Focus();
                txtFeed3.Text = "0.00";
                this.btnTotalBalance.Enabled = false;
                return;
            }
            feedCounter = 1;
            btnBalance3.Enabled = false;
        }

        /// <summary>
        /// A still-enabled Balance button means that stream has changes that are not yet balanced,
        /// so the blend is refused until it is balanced. After that, the shares must sum to exactly
        /// 100.
        /// </summary>
        private void btnTotalBalance_Click(object sender, EventArgs e)
        {
            // Streams are checked in order 1, 2, 3, so each click reports only the first pending
            // stream.
            if (btnBalance1.Enabled)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    MessageBox.Show("Data changed for stream 1, perform balance !", "Multiple Feed : Stream 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("原水1数据已经改变，运行平衡！", "Multiple Feed : Stream 1", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (btnBalance2.Enabled)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    MessageBox.Show("Data changed for stream 2, perform balance !", "Multiple Feed : Stream 2", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("原水2数据已经改变，运行平衡！", "Multiple Feed : Stream 2", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (btnBalance3.Enabled)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    MessageBox.Show("Data changed for stream 3, perform balance !", "Multiple Feed : Stream 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("原水3数据已经改变，运行平衡！", "Multiple Feed : Stream 3", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (Convert.ToDouble(txtFeed1.Text) + Convert.ToDouble(txtFeed2.Text) + Convert.ToDouble(txtFeed3.Text) != 100)
            {
                if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                    MessageBox.Show("The sum of all the feed flow should be 100 %", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("原水总和应为100%", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                double tds1 = 0.0, tds2 = 0.0, tds3 = 0.0;

                // The TDS of each block decides which streams take part; all three at zero means
                // no composition was entered.
                tds1 = Utilities.CalculateTDS(multipleFeedDataGridView.DataSource as DataTable, 5);

                tds2 = Utilities.CalculateTDS(multipleFeedDataGridView.DataSource as DataTable, 9);

                tds3 = Utilities.CalculateTDS(multipleFeedDataGridView.DataSource as DataTable, 13);
                // Example: blocks with TDS of 0, 350 and 0 pass this test, and stream 64 alone is
                // copied into 66 below.
                if (tds1 == 0 && tds2 == 0 && tds3 == 0)
                {
                    if (WinflowsCalcDLL.Globals.cmbLanguage == "English")
                        MessageBox.Show("Please enter water composition", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show("请输入水质成分", "Winflows Multiple Feed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The shares are written again here because editing a share enables only Balance
                // Total, not the stream's Balance. Without these assignments the mix would use the
                // shares stored by the last Balance.
                WinflowsData.streams[63].Flow = Convert.ToSingle(txtFeed1.Text);
                WinflowsData.streams[64].Flow = Convert.ToSingle(txtFeed2.Text);
                WinflowsData.streams[65].Flow = Convert.ToSingle(txtFeed3.Text);

                // Streams whose block has zero TDS take no part. With all three, 63 and 64 are
                // mixed into 66, and then 65 is mixed with that result into 66 again. With two,
                // the pair is mixed straight into 66. With one, it is copied into 66.
                if (tds1 != 0 && tds2 != 0 && tds3 != 0)
                {
                    StreamsHelper.MixStream(63, 64, 66);
                    StreamsHelper.MixStream(65, 66, 66);
                }
                else if (tds1 != 0 && tds2 != 0)
                {
                    StreamsHelper.MixStream(63, 64, 66);
                }
                else if (tds2 != 0 && tds3 != 0)
                {
                    StreamsHelper.MixStream(64, 65, 66);
                }
                else if (tds1 != 0 && tds3 != 0)
                {
                    StreamsHelper.MixStream(63, 65, 66);
                }
                else
                {
                    // Example: with tds1 at 0 and tds2 non-zero, 64 is selected. With only tds3
                    // non-zero, both tests fail and 65 is used.
                    StreamsHelper.CopyStream(tds1 != 0 ? 63 : tds2 != 0 ? 64 : 65, 66);
                }

                // The Total boxes are filled from stream 66 before its composition is copied, so
                // getData later reads the blend's own share, pH, temperature and alkalinity.
                UpdateFeedTempPHandAlkTotal(66);

                System.Data.DataTable tb = new DataTable();

                // The output table for stream 66 supplies the mg/l, meq/l, ppm as CaCO3 and molal
                // columns read below.
                tb = StreamsHelper.GetStreamCompositionForOutput(66);
                int i = 0;
                // Output rows are copied onto grid rows by position into the blend block, columns
                // 17 to 20. The output table must therefore list ions in the same order as the
                // grid.
                foreach (DataRow dr in tb.Rows)
                {
                    if (multipleFeedDataGridView.Rows.Count > 1)
                    {
                        // Column 20, the hidden molal column, is filled as well, and btnDone_Click
                        // stores it as molal_Total.
                        multipleFeedDataGridView[17, i].Value = dr["mg/l"];
                        multipleFeedDataGridView[18, i].Value = dr["meq/l"];
                        multipleFeedDataGridView[19, i].Value = dr["ppm as CaCO3"];
                        multipleFeedDataGridView[20, i].Value = dr["molal"];
                        i++;
                    }
                }
                // This is the only place OK is enabled. Edits to shares, pH, temperature or
                // composition disable it again, so OK always follows a completed Balance Total.
                this.btnDone.Enabled = true;
            }
        }

        /// <summary>
        /// idx is the data line number from the import: 18 is alkalinity, 19 temperature (converted
        /// from the internal to the display unit) and 20 pH. Values are written as read.
        /// </summary>
        private void SetMainData(int col, string val, int idx)
        {
            try
            {
                if (col == 5)
                {
                    if (idx == 18)
                        txtAlkalinity1.Text = val;
                    else if (idx == 19)
                        txtTemperature1.Text = UnitHelper.ToExtTemp(Convert.ToDouble(val), UnitHelper.TempUnit).ToString();
                    else if (idx == 20)
                        txtPH1.Text = val;
                }
                else if (col == 9)
                {
                    if (idx == 18)
                        txtAlkalinity2.Text = val;
                    else if (idx == 19)
                        txtTemperature2.Text = UnitHelper.ToExtTemp(Convert.ToDouble(val), UnitHelper.TempUnit).ToString();
                    else if (idx == 20)
                        txtPH2.Text = val;
                }
                else if (col == 13)
                {
                    if (idx == 18)
                        txtAlkalinity3.Text = val;
                    else if (idx == 19)
                        txtTemperature3.Text = UnitHelper.ToExtTemp(Convert.ToDouble(val), UnitHelper.TempUnit).ToString();
                    else if (idx == 20)
                        txtPH3.Text = val;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Cell tooltips show only while this form is the active window.
        /// </summary>
        private void MultipleFeedForm_Activated(object sender, EventArgs e)
        {
            multipleFeedDataGridView.ShowCellToolTips = true;
        }
        /// <summary>
        /// Turned off again whenever the form loses activation.
        /// </summary>
        private void MultipleFeedForm_Deactivate(object sender, EventArgs e)
        {
            multipleFeedDataGridView.ShowCellToolTips = false;
        }

        /// <summary>
        /// Disposes the components container, and with it contextMenuStrip1, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Users cannot add, delete or resize grid rows, so the row set is always
        /// the bound table's. The three combos use DropDownList style, btnDone is the AcceptButton,
        /// btnCancel is the CancelButton, and the form's own KeyPress is routed to
        /// txtFeed1_KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.multipleFeedDataGridView = new System.Windows.Forms.DataGridView();
            this.Ion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meql1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCo31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meql2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCO32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meql3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCO33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mgl6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.meqlTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ppmCaCO36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.txtFeed1 = new System.Windows.Forms.TextBox();
            this.txtPH1 = new System.Windows.Forms.TextBox();
            this.txtTemperature1 = new System.Windows.Forms.TextBox();
            this.txtFeed2 = new System.Windows.Forms.TextBox();
            this.txtPH2 = new System.Windows.Forms.TextBox();
            this.txtTemperature2 = new System.Windows.Forms.TextBox();
            this.txtFeed3 = new System.Windows.Forms.TextBox();
            this.txtPH3 = new System.Windows.Forms.TextBox();
            this.txtTemperature3 = new System.Windows.Forms.TextBox();
            this.txtFeedTotal = new System.Windows.Forms.TextBox();
            this.txtPHTotal = new System.Windows.Forms.TextBox();
            this.txtTemperatureTotal = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbMultiProfile1 = new System.Windows.Forms.ComboBox();
            this.cmbMultiProfile2 = new System.Windows.Forms.ComboBox();
            this.cmbMultiProfile3 = new System.Windows.Forms.ComboBox();
            this.txtAlkalinity3 = new System.Windows.Forms.TextBox();
            this.txtAlkalinityTotal = new System.Windows.Forms.TextBox();
            this.txtAlkalinity2 = new System.Windows.Forms.TextBox();
            this.txtAlkalinity1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btnImportSource1 = new System.Windows.Forms.Button();
            this.btnImportSource2 = new System.Windows.Forms.Button();
            this.btnImportSource3 = new System.Windows.Forms.Button();
            this.btnBalance1 = new System.Windows.Forms.Button();
            this.btnBalance2 = new System.Windows.Forms.Button();
            this.btnBalance3 = new System.Windows.Forms.Button();
            this.btnTotalBalance = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.multipleFeedDataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // multipleFeedDataGridView
            // 
            this.multipleFeedDataGridView.AllowUserToAddRows = false;
            this.multipleFeedDataGridView.AllowUserToDeleteRows = false;
            this.multipleFeedDataGridView.AllowUserToResizeColumns = false;
            this.multipleFeedDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.multipleFeedDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.multipleFeedDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.multipleFeedDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Ion,
            this.mgl1,
            this.meql1,
            this.ppmCaCo31,
            this.mgl2,
            this.meql2,
            this.ppmCaCO32,
            this.mgl3,
            this.meql3,
            this.ppmCaCO33,
            this.mgl6,
            this.meqlTotal,
            this.ppmCaCO36});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Format = "0.00";
            dataGridViewCellStyle2.NullValue = "0.00";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.multipleFeedDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.multipleFeedDataGridView.GridColor = System.Drawing.SystemColors.MenuHighlight;
            this.multipleFeedDataGridView.Location = new System.Drawing.Point(6, 34);
            this.multipleFeedDataGridView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.multipleFeedDataGridView.MultiSelect = false;
            this.multipleFeedDataGridView.Name = "multipleFeedDataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.multipleFeedDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.multipleFeedDataGridView.RowHeadersVisible = false;
            this.multipleFeedDataGridView.RowHeadersWidth = 62;
            // 19: Mono draws no text in a row lower than the 9-point font needs.
            this.multipleFeedDataGridView.RowTemplate.Height = 19;
            this.multipleFeedDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.multipleFeedDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.multipleFeedDataGridView.Size = new System.Drawing.Size(888, 453);
            this.multipleFeedDataGridView.TabIndex = 0;
            this.multipleFeedDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.multipleFeedDataGridView_CellEndEdit);
            this.multipleFeedDataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.multipleFeedDataGridView_CellEnter);
            this.multipleFeedDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.multipleFeedDataGridView_DataError);
            this.multipleFeedDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.multipleFeedDataGridView_MouseUp);
            // 
            // Ion
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Ion.DefaultCellStyle = dataGridViewCellStyle4;
            this.Ion.Frozen = true;
            this.Ion.HeaderText = "Ion";
            this.Ion.MinimumWidth = 8;
            this.Ion.Name = "Ion";
            this.Ion.ReadOnly = true;
            this.Ion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Ion.Width = 140;
            // 
            // mgl1
            // 
            this.mgl1.HeaderText = "mg/l";
            this.mgl1.MinimumWidth = 8;
            this.mgl1.Name = "mgl1";
            this.mgl1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl1.Width = 62;
            // 
            // meql1
            // 
            this.meql1.HeaderText = "meq/l";
            this.meql1.MinimumWidth = 8;
            this.meql1.Name = "meql1";
            this.meql1.Width = 62;
            // 
            // ppmCaCo31
            // 
            this.ppmCaCo31.HeaderText = "ppm CaCO3";
            this.ppmCaCo31.MinimumWidth = 8;
            this.ppmCaCo31.Name = "ppmCaCo31";
            this.ppmCaCo31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCo31.Width = 62;
            // 
            // mgl2
            // 
            this.mgl2.HeaderText = "mg/l";
            this.mgl2.MinimumWidth = 8;
            this.mgl2.Name = "mgl2";
            this.mgl2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl2.Width = 62;
            // 
            // meql2
            // 
            this.meql2.HeaderText = "meq/l";
            this.meql2.MinimumWidth = 8;
            this.meql2.Name = "meql2";
            this.meql2.Width = 62;
            // 
            // ppmCaCO32
            // 
            this.ppmCaCO32.HeaderText = "ppm CaCO3";
            this.ppmCaCO32.MinimumWidth = 8;
            this.ppmCaCO32.Name = "ppmCaCO32";
            this.ppmCaCO32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCO32.Width = 62;
            // 
            // mgl3
            // 
            this.mgl3.HeaderText = "mg/l";
            this.mgl3.MinimumWidth = 8;
            this.mgl3.Name = "mgl3";
            this.mgl3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl3.Width = 62;
            // 
            // meql3
            // 
            this.meql3.HeaderText = "meq/l";
            this.meql3.MinimumWidth = 8;
            this.meql3.Name = "meql3";
            this.meql3.Width = 62;
            // 
            // ppmCaCO33
            // 
            this.ppmCaCO33.HeaderText = "ppm CaCO3";
            this.ppmCaCO33.MinimumWidth = 8;
            this.ppmCaCO33.Name = "ppmCaCO33";
            this.ppmCaCO33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCO33.Width = 62;
            // 
            // mgl6
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.mgl6.DefaultCellStyle = dataGridViewCellStyle5;
            this.mgl6.HeaderText = "mg/l";
            this.mgl6.MinimumWidth = 8;
            this.mgl6.Name = "mgl6";
            this.mgl6.ReadOnly = true;
            this.mgl6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.mgl6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.mgl6.Width = 62;
            // 
            // meqlTotal
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.meqlTotal.DefaultCellStyle = dataGridViewCellStyle6;
            this.meqlTotal.HeaderText = "meq/l";
            this.meqlTotal.MinimumWidth = 8;
            this.meqlTotal.Name = "meqlTotal";
            this.meqlTotal.ReadOnly = true;
            this.meqlTotal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.meqlTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.meqlTotal.Width = 62;
            // 
            // ppmCaCO36
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.ppmCaCO36.DefaultCellStyle = dataGridViewCellStyle7;
            this.ppmCaCO36.HeaderText = "ppm CaCO3";
            this.ppmCaCO36.MinimumWidth = 8;
            this.ppmCaCO36.Name = "ppmCaCO36";
            this.ppmCaCO36.ReadOnly = true;
            this.ppmCaCO36.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ppmCaCO36.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ppmCaCO36.Width = 62;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(6, 495);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 22);
            this.label2.TabIndex = 4;
            this.label2.Text = "Feed (%)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(6, 547);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 22);
            this.label3.TabIndex = 5;
            this.label3.Text = "pH";
            // 
            // lblTemperature
            // 
            this.lblTemperature.AutoSize = true;
            this.lblTemperature.BackColor = System.Drawing.Color.Transparent;
            this.lblTemperature.Location = new System.Drawing.Point(6, 573);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(113, 22);
            this.lblTemperature.TabIndex = 5;
            this.lblTemperature.Text = "Temperature";
            // 
            // txtFeed1
            // 
            this.txtFeed1.Location = new System.Drawing.Point(170, 493);
            this.txtFeed1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeed1.Name = "txtFeed1";
            this.txtFeed1.Size = new System.Drawing.Size(74, 28);
            this.txtFeed1.TabIndex = 1;
            this.txtFeed1.Text = "100";
            this.txtFeed1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeed1.Enter += new System.EventHandler(this.txtFeed1_Enter);
            this.txtFeed1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtFeed1.Leave += new System.EventHandler(this.txtFeed1_Leave);
            // 
            // txtPH1
            // 
            this.txtPH1.Location = new System.Drawing.Point(170, 545);
            this.txtPH1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPH1.Name = "txtPH1";
            this.txtPH1.Size = new System.Drawing.Size(74, 28);
            this.txtPH1.TabIndex = 7;
            this.txtPH1.Text = "7.00";
            this.txtPH1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPH1.Enter += new System.EventHandler(this.txtPH1_Enter);
            this.txtPH1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtPH1.Leave += new System.EventHandler(this.textBox2_Leave);
            // 
            // txtTemperature1
            // 
            this.txtTemperature1.Location = new System.Drawing.Point(170, 571);
            this.txtTemperature1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperature1.Name = "txtTemperature1";
            this.txtTemperature1.Size = new System.Drawing.Size(74, 28);
            this.txtTemperature1.TabIndex = 10;
            this.txtTemperature1.Text = "25";
            this.txtTemperature1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemperature1.Enter += new System.EventHandler(this.txtTemperature1_Enter);
            this.txtTemperature1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtTemperature1.Leave += new System.EventHandler(this.txtTemperature1_Leave);
            // 
            // txtFeed2
            // 
            this.txtFeed2.Location = new System.Drawing.Point(382, 493);
            this.txtFeed2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeed2.Name = "txtFeed2";
            this.txtFeed2.Size = new System.Drawing.Size(74, 28);
            this.txtFeed2.TabIndex = 2;
            this.txtFeed2.Text = "0";
            this.txtFeed2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeed2.Enter += new System.EventHandler(this.txtFeed1_Enter);
            this.txtFeed2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtFeed2.Leave += new System.EventHandler(this.txtFeed1_Leave);
            // 
            // txtPH2
            // 
            this.txtPH2.Location = new System.Drawing.Point(382, 545);
            this.txtPH2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPH2.Name = "txtPH2";
            this.txtPH2.Size = new System.Drawing.Size(74, 28);
            this.txtPH2.TabIndex = 8;
            this.txtPH2.Text = "7.00";
            this.txtPH2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPH2.Enter += new System.EventHandler(this.txtPH1_Enter);
            this.txtPH2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtPH2.Leave += new System.EventHandler(this.textBox2_Leave);
            // 
            // txtTemperature2
            // 
            this.txtTemperature2.Location = new System.Drawing.Point(382, 571);
            this.txtTemperature2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperature2.Name = "txtTemperature2";
            this.txtTemperature2.Size = new System.Drawing.Size(74, 28);
            this.txtTemperature2.TabIndex = 11;
            this.txtTemperature2.Text = "25";
            this.txtTemperature2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemperature2.Enter += new System.EventHandler(this.txtTemperature1_Enter);
            this.txtTemperature2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtTemperature2.Leave += new System.EventHandler(this.txtTemperature1_Leave);
            // 
            // txtFeed3
            // 
            this.txtFeed3.Location = new System.Drawing.Point(591, 493);
            this.txtFeed3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeed3.Name = "txtFeed3";
            this.txtFeed3.Size = new System.Drawing.Size(74, 28);
            this.txtFeed3.TabIndex = 3;
            this.txtFeed3.Text = "0";
            this.txtFeed3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeed3.Enter += new System.EventHandler(this.txtFeed1_Enter);
            this.txtFeed3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtFeed3.Leave += new System.EventHandler(this.txtFeed1_Leave);
            // 
            // txtPH3
            // 
            this.txtPH3.Location = new System.Drawing.Point(591, 545);
            this.txtPH3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPH3.Name = "txtPH3";
            this.txtPH3.Size = new System.Drawing.Size(74, 28);
            this.txtPH3.TabIndex = 9;
            this.txtPH3.Text = "7.00";
            this.txtPH3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPH3.Enter += new System.EventHandler(this.txtPH1_Enter);
            this.txtPH3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtPH3.Leave += new System.EventHandler(this.textBox2_Leave);
            // 
            // txtTemperature3
            // 
            this.txtTemperature3.Location = new System.Drawing.Point(591, 571);
            this.txtTemperature3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperature3.Name = "txtTemperature3";
            this.txtTemperature3.Size = new System.Drawing.Size(74, 28);
            this.txtTemperature3.TabIndex = 12;
            this.txtTemperature3.Text = "25";
            this.txtTemperature3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTemperature3.Enter += new System.EventHandler(this.txtTemperature1_Enter);
            this.txtTemperature3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtTemperature3.Leave += new System.EventHandler(this.txtTemperature1_Leave);
            // 
            // txtFeedTotal
            // 
            this.txtFeedTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFeedTotal.Location = new System.Drawing.Point(804, 493);
            this.txtFeedTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFeedTotal.Name = "txtFeedTotal";
            this.txtFeedTotal.ReadOnly = true;
            this.txtFeedTotal.Size = new System.Drawing.Size(74, 28);
            this.txtFeedTotal.TabIndex = 6;
            this.txtFeedTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFeedTotal.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // txtPHTotal
            // 
            this.txtPHTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPHTotal.Location = new System.Drawing.Point(804, 545);
            this.txtPHTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPHTotal.Name = "txtPHTotal";
            this.txtPHTotal.ReadOnly = true;
            this.txtPHTotal.Size = new System.Drawing.Size(74, 28);
            this.txtPHTotal.TabIndex = 6;
            this.txtPHTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTemperatureTotal
            // 
            this.txtTemperatureTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTemperatureTotal.Location = new System.Drawing.Point(804, 571);
            this.txtTemperatureTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTemperatureTotal.Name = "txtTemperatureTotal";
            this.txtTemperatureTotal.ReadOnly = true;
            this.txtTemperatureTotal.Size = new System.Drawing.Size(74, 28);
            this.txtTemperatureTotal.TabIndex = 6;
            this.txtTemperatureTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.clearToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(110, 100);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(109, 32);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.SaveItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(109, 32);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.Clear_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(109, 32);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.Delete_Click);
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.Color.SteelBlue;
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnDone.Location = new System.Drawing.Point(804, 601);
            this.btnDone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(89, 25);
            this.btnDone.TabIndex = 13;
            this.btnDone.Text = "OK";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.btnCancel.Location = new System.Drawing.Point(591, 601);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 25);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.SteelBlue;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label7.Location = new System.Drawing.Point(711, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(182, 23);
            this.label7.TabIndex = 8;
            this.label7.Text = "Total";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(6, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(127, 22);
            this.label8.TabIndex = 8;
            this.label8.Text = "Select Water Profile";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbMultiProfile1
            // 
            this.cmbMultiProfile1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMultiProfile1.FormattingEnabled = true;
            this.cmbMultiProfile1.Items.AddRange(new object[] {
            "Well Seawater",
            "Surface Seawater",
            "Deep Well Brackish Water",
            "Surface Brackish Water",
            "RO Permeate",
            "UF Permeate from Natural Water",
            "UF Permeate from Wastewater",
            "MBR Permeate",
            "Wastewater"});
            this.cmbMultiProfile1.Location = new System.Drawing.Point(161, 5);
            this.cmbMultiProfile1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMultiProfile1.Name = "cmbMultiProfile1";
            this.cmbMultiProfile1.Size = new System.Drawing.Size(181, 30);
            this.cmbMultiProfile1.TabIndex = 9;
            this.cmbMultiProfile1.SelectedIndexChanged += new System.EventHandler(this.cmbMultiProfile1_SelectedIndexChanged);
            // 
            // cmbMultiProfile2
            // 
            this.cmbMultiProfile2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMultiProfile2.FormattingEnabled = true;
            this.cmbMultiProfile2.Items.AddRange(new object[] {
            "Well Seawater",
            "Surface Seawater",
            "Deep Well Brackish Water",
            "Surface Brackish Water",
            "RO Permeate",
            "UF Permeate from Natural Water",
            "UF Permeate from Wastewater",
            "MBR Permeate",
            "Wastewater"});
            this.cmbMultiProfile2.Location = new System.Drawing.Point(344, 5);
            this.cmbMultiProfile2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMultiProfile2.Name = "cmbMultiProfile2";
            this.cmbMultiProfile2.Size = new System.Drawing.Size(183, 30);
            this.cmbMultiProfile2.TabIndex = 9;
            this.cmbMultiProfile2.SelectedIndexChanged += new System.EventHandler(this.cmbMultiProfile2_SelectedIndexChanged);
            // 
            // cmbMultiProfile3
            // 
            this.cmbMultiProfile3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMultiProfile3.FormattingEnabled = true;
            this.cmbMultiProfile3.Items.AddRange(new object[] {
            "Well Seawater",
            "Surface Seawater",
            "Deep Well Brackish Water",
            "Surface Brackish Water",
            "RO Permeate",
            "UF Permeate from Natural Water",
            "UF Permeate from Wastewater",
            "MBR Permeate",
            "Wastewater"});
            this.cmbMultiProfile3.Location = new System.Drawing.Point(529, 5);
            this.cmbMultiProfile3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbMultiProfile3.Name = "cmbMultiProfile3";
            this.cmbMultiProfile3.Size = new System.Drawing.Size(181, 30);
            this.cmbMultiProfile3.TabIndex = 9;
            this.cmbMultiProfile3.SelectedIndexChanged += new System.EventHandler(this.cmbMultiProfile3_SelectedIndexChanged);
            // 
            // txtAlkalinity3
            // 
            this.txtAlkalinity3.Location = new System.Drawing.Point(591, 519);
            this.txtAlkalinity3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinity3.Name = "txtAlkalinity3";
            this.txtAlkalinity3.Size = new System.Drawing.Size(74, 28);
            this.txtAlkalinity3.TabIndex = 6;
            this.txtAlkalinity3.Text = "0";
            this.txtAlkalinity3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlkalinity3.Enter += new System.EventHandler(this.txtAlkalinity1_Enter);
            this.txtAlkalinity3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtAlkalinity3.Leave += new System.EventHandler(this.txtAlkalinity1_Leave);
            // 
            // txtAlkalinityTotal
            // 
            this.txtAlkalinityTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAlkalinityTotal.Location = new System.Drawing.Point(804, 519);
            this.txtAlkalinityTotal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinityTotal.Name = "txtAlkalinityTotal";
            this.txtAlkalinityTotal.ReadOnly = true;
            this.txtAlkalinityTotal.Size = new System.Drawing.Size(74, 28);
            this.txtAlkalinityTotal.TabIndex = 13;
            this.txtAlkalinityTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAlkalinity2
            // 
            this.txtAlkalinity2.Location = new System.Drawing.Point(382, 519);
            this.txtAlkalinity2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinity2.Name = "txtAlkalinity2";
            this.txtAlkalinity2.Size = new System.Drawing.Size(74, 28);
            this.txtAlkalinity2.TabIndex = 5;
            this.txtAlkalinity2.Text = "0";
            this.txtAlkalinity2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlkalinity2.Enter += new System.EventHandler(this.txtAlkalinity1_Enter);
            this.txtAlkalinity2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtAlkalinity2.Leave += new System.EventHandler(this.txtAlkalinity1_Leave);
            // 
            // txtAlkalinity1
            // 
            this.txtAlkalinity1.Location = new System.Drawing.Point(170, 519);
            this.txtAlkalinity1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAlkalinity1.Name = "txtAlkalinity1";
            this.txtAlkalinity1.Size = new System.Drawing.Size(74, 28);
            this.txtAlkalinity1.TabIndex = 4;
            this.txtAlkalinity1.Text = "0";
            this.txtAlkalinity1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAlkalinity1.Enter += new System.EventHandler(this.txtAlkalinity1_Enter);
            this.txtAlkalinity1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            this.txtAlkalinity1.Leave += new System.EventHandler(this.txtAlkalinity1_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(6, 522);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 22);
            this.label1.TabIndex = 10;
            this.label1.Text = "Alkalinity (ppm CaCO3)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Location = new System.Drawing.Point(12, 605);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(741, 22);
            this.label13.TabIndex = 32;
            this.label13.Text = "Note :- Right Click on column header for options to Save, Delete and Clear Water Template.";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnImportSource1
            // 
            this.btnImportSource1.BackColor = System.Drawing.Color.SteelBlue;
            this.btnImportSource1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportSource1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnImportSource1.Location = new System.Drawing.Point(250, 493);
            this.btnImportSource1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportSource1.Name = "btnImportSource1";
            this.btnImportSource1.Size = new System.Drawing.Size(113, 25);
            this.btnImportSource1.TabIndex = 34;
            this.btnImportSource1.TabStop = false;
            this.btnImportSource1.Text = "Import Water 1";
            this.btnImportSource1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportSource1.UseVisualStyleBackColor = false;
            this.btnImportSource1.Click += new System.EventHandler(this.btnImportSource1_Click);
            // 
            // btnImportSource2
            // 
            this.btnImportSource2.BackColor = System.Drawing.Color.SteelBlue;
            this.btnImportSource2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportSource2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnImportSource2.Location = new System.Drawing.Point(462, 493);
            this.btnImportSource2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportSource2.Name = "btnImportSource2";
            this.btnImportSource2.Size = new System.Drawing.Size(113, 25);
            this.btnImportSource2.TabIndex = 35;
            this.btnImportSource2.TabStop = false;
            this.btnImportSource2.Text = "Import Water 2";
            this.btnImportSource2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportSource2.UseVisualStyleBackColor = false;
            this.btnImportSource2.Click += new System.EventHandler(this.btnImportSource2_Click);
            // 
            // btnImportSource3
            // 
            this.btnImportSource3.BackColor = System.Drawing.Color.SteelBlue;
            this.btnImportSource3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportSource3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnImportSource3.Location = new System.Drawing.Point(671, 493);
            this.btnImportSource3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportSource3.Name = "btnImportSource3";
            this.btnImportSource3.Size = new System.Drawing.Size(112, 25);
            this.btnImportSource3.TabIndex = 36;
            this.btnImportSource3.TabStop = false;
            this.btnImportSource3.Text = "Import Water 3";
            this.btnImportSource3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportSource3.UseVisualStyleBackColor = false;
            this.btnImportSource3.Click += new System.EventHandler(this.btnImportSource3_Click);
            // 
            // btnBalance1
            // 
            this.btnBalance1.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBalance1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBalance1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBalance1.Location = new System.Drawing.Point(250, 526);
            this.btnBalance1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBalance1.Name = "btnBalance1";
            this.btnBalance1.Size = new System.Drawing.Size(113, 25);
            this.btnBalance1.TabIndex = 37;
            this.btnBalance1.TabStop = false;
            this.btnBalance1.Text = "Balance";
            this.btnBalance1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBalance1.UseVisualStyleBackColor = false;
            this.btnBalance1.Click += new System.EventHandler(this.btnBalance1_Click);
            // 
            // btnBalance2
            // 
            this.btnBalance2.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBalance2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBalance2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBalance2.Location = new System.Drawing.Point(462, 526);
            this.btnBalance2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBalance2.Name = "btnBalance2";
            this.btnBalance2.Size = new System.Drawing.Size(113, 25);
            this.btnBalance2.TabIndex = 38;
            this.btnBalance2.TabStop = false;
            this.btnBalance2.Text = "Balance";
            this.btnBalance2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBalance2.UseVisualStyleBackColor = false;
            this.btnBalance2.Click += new System.EventHandler(this.btnBalance2_Click);
            // 
            // btnBalance3
            // 
            this.btnBalance3.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBalance3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBalance3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnBalance3.Location = new System.Drawing.Point(671, 526);
            this.btnBalance3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBalance3.Name = "btnBalance3";
            this.btnBalance3.Size = new System.Drawing.Size(112, 25);
            this.btnBalance3.TabIndex = 39;
            this.btnBalance3.TabStop = false;
            this.btnBalance3.Text = "Balance";
            this.btnBalance3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBalance3.UseVisualStyleBackColor = false;
            this.btnBalance3.Click += new System.EventHandler(this.btnBalance3_Click);
            // 
            // btnTotalBalance
            // 
            this.btnTotalBalance.BackColor = System.Drawing.Color.SteelBlue;
            this.btnTotalBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTotalBalance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnTotalBalance.Location = new System.Drawing.Point(686, 601);
            this.btnTotalBalance.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnTotalBalance.Name = "btnTotalBalance";
            this.btnTotalBalance.Size = new System.Drawing.Size(112, 25);
            this.btnTotalBalance.TabIndex = 40;
            this.btnTotalBalance.TabStop = false;
            this.btnTotalBalance.Text = "Balance Total";
            this.btnTotalBalance.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTotalBalance.UseVisualStyleBackColor = false;
            this.btnTotalBalance.Click += new System.EventHandler(this.btnTotalBalance_Click);
            // 
            // MultipleFeedForm
            // 
            this.AcceptButton = this.btnDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(898, 631);
            this.Controls.Add(this.multipleFeedDataGridView);
            this.Controls.Add(this.btnTotalBalance);
            this.Controls.Add(this.btnBalance3);
            this.Controls.Add(this.btnBalance2);
            this.Controls.Add(this.btnBalance1);
            this.Controls.Add(this.cmbMultiProfile3);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnImportSource2);
            this.Controls.Add(this.btnImportSource3);
            this.Controls.Add(this.txtAlkalinity3);
            this.Controls.Add(this.btnImportSource1);
            this.Controls.Add(this.txtAlkalinity2);
            this.Controls.Add(this.txtAlkalinityTotal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAlkalinity1);
            this.Controls.Add(this.cmbMultiProfile2);
            this.Controls.Add(this.cmbMultiProfile1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTemperature3);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTemperature);
            this.Controls.Add(this.txtTemperatureTotal);
            this.Controls.Add(this.txtTemperature2);
            this.Controls.Add(this.txtPHTotal);
            this.Controls.Add(this.txtTemperature1);
            this.Controls.Add(this.txtPH3);
            this.Controls.Add(this.txtPH2);
            this.Controls.Add(this.txtPH1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFeed3);
            this.Controls.Add(this.txtFeedTotal);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtFeed2);
            this.Controls.Add(this.txtFeed1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleFeedForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Multiple Feed Water Analysis";
            this.Activated += new System.EventHandler(this.MultipleFeedForm_Activated);
            this.Deactivate += new System.EventHandler(this.MultipleFeedForm_Deactivate);
            this.Load += new System.EventHandler(this.MultipleFeedForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MultipleFeedForm_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFeed1_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.multipleFeedDataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
