using System.ComponentModel;
using System.Windows.Forms;
using WinflowsCalcDLL;
using System.Media;
using System.Diagnostics;
using WinflowsCalcDLL.Data;
using FlatTabControl;
using Data = WinflowsCalcDLL.Data;

namespace AppUI
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public partial class FlowSheetForm : Form
    {
        private bool IsMsgDone = false;
        private bool IsMessage = false;

        public static FlowSheetForm instance;

        private int m_projectNumber = 0;
        private string m_FileName = string.Empty;
        private bool m_isNew = false;
        private bool isToolStrip = false;
        private string UnitOpName = string.Empty;
        private bool isChanged = false;
        private bool m_isFlowSheetStateChanged = false;
        private bool isCalcsRunning = false;
        private bool isLoading = false;
        private bool isProgramSaved = false;
        public string FeedFlow = string.Empty;
        public string ProdFlow = string.Empty;
        public string Split1Flow = string.Empty;
        public string Split2Flow = string.Empty;

        public string Split1Product = string.Empty;
        public string Split2Product = string.Empty;

        public bool ROClicked = false;

        private WaterAnalysisForm waterAnalysis;
        private double btnProductDose_originalTopvalue;

        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        public System.Windows.Forms.ToolStrip childToolstrip
        {
            get { return toolStrip2; }
            set { toolStrip2 = value; }
        }

        public FlowSheetForm()
        {
            InitializeComponent();

            UFClass = new Data.UFModule();
            classFB = new WinflowsCalcDLL.Data.FeedBleed();
        }

        public event DataChanged DataChange;
        public event RecalcNeeded recalcNeed;
        public int iSkipCount = 0;
        float ByPassPerm = 0;

        public MDIParentForm mdiref;


        public FlowSheetForm(string fileName, bool isNew, MDIParentForm md)
        {
            InitializeComponent();

            DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            instance = this;

            m_FileName = fileName;
            m_isNew = isNew;
            UFClass = new Data.UFModule();

            classFB = new WinflowsCalcDLL.Data.FeedBleed();
            
            mdiref = md;

            if (FlowsheetData.isWinflowsStart) LoadOnNewProject();
            else FlowsheetData.isWinflowsStart = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        public System.Windows.Forms.Label lblFP;
        public System.Windows.Forms.Label lblFP1;
        public System.Windows.Forms.Label lblFP2;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.Button btnRO1;
        private System.Windows.Forms.ImageList imgLstRO;
        private System.Windows.Forms.Button btnFeed;
        private System.Windows.Forms.Button btnWaterAnalysis;
        public System.Windows.Forms.Button btnPump;
        private System.Windows.Forms.TextBox txtConcentrate;
        private System.Windows.Forms.TextBox txtProduct;
        private System.Windows.Forms.TextBox txtFeedFlow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRecovery1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFeedByPass;
        private System.Windows.Forms.TextBox txtRecycle;
        private System.Windows.Forms.Button btnFeedStripper;
        private System.Windows.Forms.Button btnFeedAfterDose;
        private System.Windows.Forms.Button btnFeedPreDose;
        private System.Windows.Forms.Button btnProductStripper;
        private System.Windows.Forms.Button btnProductDose;
        private System.Windows.Forms.Button btnInterPassStripper;
        public System.Windows.Forms.Button btnInterpassPump;
        private System.Windows.Forms.Button btnRO2;
        private System.Windows.Forms.Button btnInterpassDosing;
        private FlatTabControl.FlatTabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripMenuItem flowsheetToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem singlePassToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twoPassToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twoStageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem feedPreDosingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem feedAfterDosigingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interDosingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productDosingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem co2StripperFeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cO2StripperInterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cO2StripperProductToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem feedBypassToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem interpumpTSMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem errorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem streamDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem explorerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inputToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flowsheetToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem feedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrayDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flowRatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scalingStrippingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cO2StrippingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pumpingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unitOpReportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton singlePassTSButton;
        private System.Windows.Forms.ToolStripButton twoPassTSButton;
        private System.Windows.Forms.ToolStripButton twoStageTSButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton feedPreDoseToolStripButton;
        private System.Windows.Forms.ToolStripButton feedAfterDoseToolStripButton;
        private System.Windows.Forms.ToolStripButton interpassDosingTSButton;
        private System.Windows.Forms.ToolStripButton productDoseToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton feedStripperToolStripButton;
        private System.Windows.Forms.ToolStripButton interPassStripperTSButton;
        private System.Windows.Forms.ToolStripButton productStripperToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButton15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton interpassPumpTSButton;
        private System.Windows.Forms.Label lblRecovery1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblRecycle1Flow;
        private System.Windows.Forms.NumericUpDown nudSysRecovery;
        private System.Windows.Forms.Label lblSysRecovery;
        private System.Windows.Forms.TextBox txtRecovery2;
        private System.Windows.Forms.Label lblRecovery2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem threePassToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton threePassTSButton;
        private System.Windows.Forms.ToolStripButton preProductPumpTSButton;
        private System.Windows.Forms.ToolStripButton preProductDoseToolStripButton;
        private System.Windows.Forms.ToolStripButton preProductStripperToolStripButton;
        private System.Windows.Forms.TextBox txtRecovery3;
        private System.Windows.Forms.Button btnPreProductDosing;
        private System.Windows.Forms.Button btnPreProductStripper;
        public System.Windows.Forms.Button btnProductPump;
        private System.Windows.Forms.Button btnRO3;
        private System.Windows.Forms.Label lblRecovery3;
        private System.Windows.Forms.ToolStripMenuItem preProductDosingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cO2StripperPreProductToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preProductPumpToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton threePassInterTSButton;
        private System.Windows.Forms.ToolStripMenuItem threePassInterToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton argoAnalyzerToolStripButton;
        private System.Windows.Forms.Button btnArgoAnalyzer;
        private System.Windows.Forms.ToolStripMenuItem argoAnalyzerToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton EDITSButton;
        private System.Windows.Forms.ToolStripMenuItem eDIToolStripMenuItem;
        private System.Windows.Forms.Button btnEDI;
        private System.Windows.Forms.Button btnPelton;
        private System.Windows.Forms.Button btnTurbo;
        private System.Windows.Forms.Button btnERI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton ERITSButton;
        private System.Windows.Forms.ToolStripButton TurboTSButton;
        private System.Windows.Forms.ToolStripButton PeltonTSButton;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.Label lblRO1FeedFlow;
        private System.Windows.Forms.Label lblRO2FeedFlow;
        private System.Windows.Forms.Label lblRO3PermFlow;
        private System.Windows.Forms.Label lblRO2PermFlow;
        private System.Windows.Forms.Label lblRO3FeedFlow;
        private System.Windows.Forms.Label lblRecycle2Flow;
        private System.Windows.Forms.Label lblRecycle3Flow;
        private System.Windows.Forms.Label lblRecycle5Flow;
        private System.Windows.Forms.Label lblRecycle4Flow;
        private System.Windows.Forms.Label lblChemP;
        private System.Windows.Forms.Label lblChemPP;
        private System.Windows.Forms.Label lblChemIP;
        private System.Windows.Forms.Label lblChemAD;
        private System.Windows.Forms.Label lblChemPD;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem workExchangerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pressureExchangerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem peltonWheelToolStripMenuItem;
        private System.Windows.Forms.Panel pnlBottomRight;
        private System.Windows.Forms.Panel pnlBottomFeed;
        private System.Windows.Forms.Label lblConcTDS;
        private System.Windows.Forms.Label lblPermeateTDS;
        private System.Windows.Forms.Label lblFeedTDS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblConcLSI;
        private System.Windows.Forms.Label lblPermLSI;
        private System.Windows.Forms.Label lblConcSnDI;
        private System.Windows.Forms.Label lblFeedLSI;
        private System.Windows.Forms.Label lblConcPH;
        private System.Windows.Forms.Label lblPermSnDI;
        private System.Windows.Forms.Label lblConcAlkalinity;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblPermPH;
        private System.Windows.Forms.Label lblFeedSnDI;
        private System.Windows.Forms.Label lblPermAlkalinity;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblFeedPH;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblFeedAlkalinity;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StepUptoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton argoConcToolStripButton;
        private System.Windows.Forms.Button btnArgoConc;
        private System.Windows.Forms.ToolStripMenuItem argoConcToolStripMenuItem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblConcAS;
        private System.Windows.Forms.Label lblFeedAS;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem combineStagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem cfToolStripMenuItem;
        private System.Windows.Forms.Button btnCF;
        private System.Windows.Forms.ToolStripButton CFTSButton;
        private System.Windows.Forms.Label lblPass1Conc;
        private System.Windows.Forms.Label lbl1stPassConcTDS;
        private System.Windows.Forms.Label lbl1stPassConcLSI;
        private System.Windows.Forms.Label lbl1stPassConcSDI;
        private System.Windows.Forms.Label lbl1stPassConcPH;
        private System.Windows.Forms.Label lbl1stPassConcAlk;
        private System.Windows.Forms.Label lbl1stPassConc;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblPermeate;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ToolStripMenuItem designGuidelinesToolStripMenuItem;
        private System.Windows.Forms.PictureBox valve1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtSysRecovery;
        private System.Windows.Forms.Label lblArrRecovery2;
        private System.Windows.Forms.TextBox txtArrRecovery2;
        private System.Windows.Forms.Label lblArrRecovery1;
        private System.Windows.Forms.TextBox txtArrRecovery1;
        private System.Windows.Forms.Label lblArrRecovery3;
        private System.Windows.Forms.TextBox txtArrRecovery3;
        private System.Windows.Forms.ToolStripButton product_1DoseToolStripButton;
        private System.Windows.Forms.Label lblChemP1;
        private System.Windows.Forms.Button btnProduct1Dose;
        private System.Windows.Forms.ToolStripMenuItem product_1DosingToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton UFButton;
        private System.Windows.Forms.Button btnUF;
        private System.Windows.Forms.Label lblRO1ActualPerm;
        private System.Windows.Forms.Label lblRO2ActualPerm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem uFPretreatmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripLanguage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuEnglish;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuChinese;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lblUF;
        private System.Windows.Forms.Label lblPermeateRec;
        private System.Windows.Forms.Label lblRO1PermFlow;
        private System.Windows.Forms.ToolStripButton toolStripFB;
        private System.Windows.Forms.ToolStripMenuItem menuFB;
        private System.Windows.Forms.PictureBox RO3Image;
        private System.Windows.Forms.PictureBox RO2Image;
        private System.Windows.Forms.PictureBox RO1Image;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox valve3;
        private System.Windows.Forms.PictureBox valve2;
        private System.Windows.Forms.PictureBox TempValve;

        #endregion
    }
}
