#pragma warning disable 1591

namespace WinflowsCalcDLL.DataSources {


    /// <summary>
    /// The project data set: the parts of the typed DataSet that DataSet2.Designer.cs lacks (the
    /// constructor, the table fields and properties, and the table classes with their columns).
    /// A project is saved with WriteXml as a .win file and opened with ReadXml.
    /// </summary>
    public partial class DataSet2 {

        /// <summary>
        /// Initialization runs between BeginInit and EndInit, so the set is complete before the
        /// constructor returns. None of the table properties below creates its table on demand:
        /// each getter only returns its field, so a field left unset during construction shows up
        /// as a null table.
        /// </summary>
        public DataSet2() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// Holds the relation named FK_Streams_StreamsComposition that ties a StreamsComposition
        /// row to the Streams row with the same StreamID. It is only stored here; no property of
        /// this class exposes it.
        /// </summary>
        private global::System.Data.DataRelation relationFK_Streams_StreamsComposition;

        private ROElementDataDataTable tableROElementData;

        /// <summary>
        /// Returns the field as it stands; the getter neither creates nor checks the table. The
        /// same holds for every table property that follows.
        /// </summary>
        public ROElementDataDataTable ROElementData {
            get {
                return this.tableROElementData;
            }
        }

        private StreamIDDataTable tableStreamID;

        public StreamIDDataTable StreamID {
            get {
                return this.tableStreamID;
            }
        }

        private StreamsDataTable tableStreams;

        public StreamsDataTable Streams {
            get {
                return this.tableStreams;
            }
        }

        private StreamsCompositionDataTable tableStreamsComposition;

        public StreamsCompositionDataTable StreamsComposition {
            get {
                return this.tableStreamsComposition;
            }
        }

        private RODataDataTable tableROData;

        public RODataDataTable ROData {
            get {
                return this.tableROData;
            }
        }

        private DosingDataTable tableDosing;

        public DosingDataTable Dosing {
            get {
                return this.tableDosing;
            }
        }

        private StrippingDataTable tableStripping;

        public StrippingDataTable Stripping {
            get {
                return this.tableStripping;
            }
        }

        private PumpDataTable tablePump;

        public PumpDataTable Pump {
            get {
                return this.tablePump;
            }
        }

        private FlowSpecificationDataTable tableFlowSpecification;

        public FlowSpecificationDataTable FlowSpecification {
            get {
                return this.tableFlowSpecification;
            }
        }

        private WaterAnalysisDataTable tableWaterAnalysis;

        public WaterAnalysisDataTable WaterAnalysis {
            get {
                return this.tableWaterAnalysis;
            }
        }

        private MultipleFeedDataTable tableMultipleFeed;

        public MultipleFeedDataTable MultipleFeed {
            get {
                return this.tableMultipleFeed;
            }
        }

        private MFCompositionDataTable tableMFComposition;

        public MFCompositionDataTable MFComposition {
            get {
                return this.tableMFComposition;
            }
        }

        private WACompositionDataTable tableWAComposition;

        public WACompositionDataTable WAComposition {
            get {
                return this.tableWAComposition;
            }
        }

        private FlowSheetDataTable tableFlowSheet;

        public FlowSheetDataTable FlowSheet {
            get {
                return this.tableFlowSheet;
            }
        }

        private EDIDataTable tableEDI;

        public EDIDataTable EDI {
            get {
                return this.tableEDI;
            }
        }

        private ProjectInfoDataTable tableProjectInfo;

        public ProjectInfoDataTable ProjectInfo {
            get {
                return this.tableProjectInfo;
            }
        }

        private AttachmentsDataTable tableAttachments;

        public AttachmentsDataTable Attachments {
            get {
                return this.tableAttachments;
            }
        }

        private WorkExchangerDataTable tableWorkExchanger;

        public WorkExchangerDataTable WorkExchanger {
            get {
                return this.tableWorkExchanger;
            }
        }

        private PressureExchangerDataTable tablePressureExchanger;

        public PressureExchangerDataTable PressureExchanger {
            get {
                return this.tablePressureExchanger;
            }
        }

        private PeltonWheelDataTable tablePeltonWheel;

        public PeltonWheelDataTable PeltonWheel {
            get {
                return this.tablePeltonWheel;
            }
        }

        private ArgoDataTable tableArgo;

        public ArgoDataTable Argo {
            get {
                return this.tableArgo;
            }
        }

        private CapexMembDataTable tableCapexMemb;

        public CapexMembDataTable CapexMemb {
            get {
                return this.tableCapexMemb;
            }
        }

        private CapexOthersDataTable tableCapexOthers;

        public CapexOthersDataTable CapexOthers {
            get {
                return this.tableCapexOthers;
            }
        }

        private EDILocatorDataTable tableEDILocator;

        public EDILocatorDataTable EDILocator {
            get {
                return this.tableEDILocator;
            }
        }

        private DoseLocatorDataTable tableDoseLocator;

        public DoseLocatorDataTable DoseLocator {
            get {
                return this.tableDoseLocator;
            }
        }

        private CFDataTable tableCF;

        public CFDataTable CF {
            get {
                return this.tableCF;
            }
        }

        private ERDLocatorDataTable tableERDLocator;

        public ERDLocatorDataTable ERDLocator {
            get {
                return this.tableERDLocator;
            }
        }

        private ProjectUnitsDataTable tableProjectUnits;

        public ProjectUnitsDataTable ProjectUnits {
            get {
                return this.tableProjectUnits;
            }
        }

        private StripperLocatorDataTable tableStripperLocator;

        public StripperLocatorDataTable StripperLocator {
            get {
                return this.tableStripperLocator;
            }
        }

        private MixStreamsDataTable tableMixStreams;

        public MixStreamsDataTable MixStreams {
            get {
                return this.tableMixStreams;
            }
        }

        private UFModuleDataTable tableUFModule;

        public UFModuleDataTable UFModule {
            get {
                return this.tableUFModule;
            }
        }

        private UFSubWinDataDataTable tableUFSubWinData;

        public UFSubWinDataDataTable UFSubWinData {
            get {
                return this.tableUFSubWinData;
            }
        }

        private IndicatorDataTable tableIndicator;

        public IndicatorDataTable Indicator {
            get {
                return this.tableIndicator;
            }
        }

        private SoluteDataTable tableSolute;

        public SoluteDataTable Solute {
            get {
                return this.tableSolute;
            }
        }

        private FBInputsDataTable tableFBInputs;

        public FBInputsDataTable FBInputs {
            get {
                return this.tableFBInputs;
            }
        }

        private MassBalanceDataTable tableMassBalance;

        public MassBalanceDataTable MassBalance {
            get {
                return this.tableMassBalance;
            }
        }

        private FBInfoDataTable tableFBInfo;

        public FBInfoDataTable FBInfo {
            get {
                return this.tableFBInfo;
            }
        }

        private FBSolutePassageDataTable tableFBSolutePassage;

        public FBSolutePassageDataTable FBSolutePassage {
            get {
                return this.tableFBSolutePassage;
            }
        }

        /// <summary>The ROElementData table.</summary>
        public partial class ROElementDataDataTable : global::System.Data.DataTable {
            /// <summary>
            /// TableName is set before InitClass runs. DataSet lookups by name and the element
            /// names that WriteXml writes and ReadXml matches all use this string, so renaming it
            /// would stop rows in files written under the old name from landing in this table.
            /// </summary>
            public ROElementDataDataTable() {
                this.TableName = "ROElementData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only the naming and comparison settings of another table (name, namespace,
            /// case sensitivity, locale, prefix). No columns are added and InitClass is not run, so
            /// PassColumn and StageColumn stay null until columns with those names exist and
            /// InitVars is called.
            /// </summary>
            internal ROElementDataDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            /// <summary>
            /// DataTable's Clone and Copy create their new table through this override. The copy is
            /// therefore a ROElementDataDataTable and the cast in Clone below succeeds.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new ROElementDataDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                ROElementDataDataTable cln = ((ROElementDataDataTable)(base.Clone()));
                // The clone's columns are copied from this table rather than made by the clone's
                // own InitClass. InitVars looks Pass and Stage up again by name so that PassColumn
                // and StageColumn refer to the clone's current columns.
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnPass;

            /// <summary>
            /// Lets callers index rows by column object instead of by name, e.g.
            /// row[table.PassColumn]. It stays null on a table made with the internal constructor
            /// until InitVars has run.
            /// </summary>
            public global::System.Data.DataColumn PassColumn {
                get {
                    return this.columnPass;
                }
            }
            private global::System.Data.DataColumn columnStage;

            public global::System.Data.DataColumn StageColumn {
                get {
                    return this.columnStage;
                }
            }
            /// <summary>
            /// The string indexer of Columns returns null for a name it does not hold. On a table
            /// without a Pass or Stage column the cached fields therefore end up null instead of
            /// throwing here.
            /// </summary>
            internal void InitVars() {
                this.columnPass = base.Columns["Pass"];
                this.columnStage = base.Columns["Stage"];
            }

            /// <summary>
            /// The add order fixes each column's ItemArray position: Pass 0, Stage 1, Vessel 2,
            /// Element 3, ElementID 4, Age 5. The spare names match their positions (Spare6 at 6,
            /// Spare13 and Spare14 at 13 and 14), for 18 columns in all. Code that reads or writes
            /// ItemArray depends on this order, so a new column belongs at the end.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Pass", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Stage", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Vessel", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Element", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ElementID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Age", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Spare6", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Spare7", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("AValueAPC", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("BValueAPC", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("PressureDrop", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("PressureBoost", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("BackPressure", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Spare13", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Spare14", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("BoostEfficiency", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ElemSelectionA", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ElemSelectionB", typeof(string)));
                // InitVars must run after the columns exist and before the constraint below, which
                // is built from columnPass and columnStage. Calling it earlier would hand null
                // columns to the UniqueConstraint.
                this.InitVars();
                // The true argument makes (Pass, Stage) the primary key. Rows.Find therefore takes
                // the pair in that order, e.g. Find(new object[] { 1, 2 }) for pass 1 stage 2, and
                // adding a second row for the same pair throws ConstraintException. Vessel and
                // Element are outside the key, so each pass and stage holds a single row whatever
                // those values are.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("ROElementDataKey1", new global::System.Data.DataColumn[] {
                            this.columnPass,
                            this.columnStage}, true));
                // Both key columns reject null, so a row added without Pass or without Stage is
                // refused when it is added to the table.
                this.columnPass.AllowDBNull = false;
                this.columnStage.AllowDBNull = false;
            }
        }

        /// <summary>The StreamID table.</summary>
        public partial class StreamIDDataTable : global::System.Data.DataTable {
            /// <summary>
            /// Holds one int StreamID column with no key and no null rule. Repeated or empty IDs
            /// are accepted, and Rows.Find throws here because the table has no primary key.
            /// </summary>
            public StreamIDDataTable() {
                this.TableName = "StreamID";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal StreamIDDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new StreamIDDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                StreamIDDataTable cln = ((StreamIDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Empty because this table exposes no column properties; Clone's call to it has
            /// nothing to refresh.
            /// </summary>
            internal void InitVars() {
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("StreamID", typeof(int)));
                this.InitVars();
            }
        }

        /// <summary>The ROData table.</summary>
        public partial class RODataDataTable : global::System.Data.DataTable {
            public RODataDataTable() {
                this.TableName = "ROData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal RODataDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new RODataDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                RODataDataTable cln = ((RODataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnPass;

            public global::System.Data.DataColumn PassColumn {
                get {
                    return this.columnPass;
                }
            }
            internal void InitVars() {
                this.columnPass = base.Columns["Pass"];
            }

            /// <summary>
            /// One row per pass with 13 columns: recovery, the split settings, flux decline, bank
            /// count, permeate flow, ROMachine text and temperature. It also carries three int
            /// stream IDs (FeedStreamID, PermStreamID, ConcStreamID), stored as plain values that
            /// nothing in this table checks against the Streams table.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Pass", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Recovery", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("SplitSpec", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("SplitFlow", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("FluxDecline", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("NumBanks", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("PermeateFlow", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("FeedStreamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("PermStreamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ConcStreamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("SplitProduct", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ROMachine", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Temperature", typeof(double)));
                this.InitVars();
                // Pass alone is the primary key. A second row for pass 1 throws
                // ConstraintException, and Rows.Find(1) returns pass 1's row or null.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("RODataKey1", new global::System.Data.DataColumn[] {
                            this.columnPass}, true));
                this.columnPass.AllowDBNull = false;
            }
        }

        /// <summary>The Dosing table.</summary>
        public partial class DosingDataTable : global::System.Data.DataTable {
            public DosingDataTable() {
                this.TableName = "Dosing";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal DosingDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new DosingDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                DosingDataTable cln = ((DosingDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnDosingID;

            public global::System.Data.DataColumn DosingIDColumn {
                get {
                    return this.columnDosingID;
                }
            }
            internal void InitVars() {
                this.columnDosingID = base.Columns["DosingID"];
            }

            /// <summary>
            /// Each dosing point is one row keyed by DosingID, with ChemicalID and DosingOption as
            /// int codes. The targets (pH, hardness, alkalinity, LSI) and the two amount columns
            /// are doubles with no defaults, so any column a row does not set stays DBNull, and
            /// casting it straight to double throws InvalidCastException.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("DosingID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ChemicalID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("DosingOption", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("TargetPH", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("TotalHardness", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("TargetAlkalinity", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("TargetLSI", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("FlowRateKGPS", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("AddedKGPCM", typeof(double)));
                this.InitVars();
                // DosingID is the primary key and cannot be null. Rows.Find(id) locates a dosing
                // point, and a duplicate ID is refused with ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DosingKey1", new global::System.Data.DataColumn[] {
                            this.columnDosingID}, true));
                this.columnDosingID.AllowDBNull = false;
            }
        }

        /// <summary>The Stripping table.</summary>
        public partial class StrippingDataTable : global::System.Data.DataTable {
            public StrippingDataTable() {
                this.TableName = "Stripping";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal StrippingDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new StrippingDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                StrippingDataTable cln = ((StrippingDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnStripperID;

            public global::System.Data.DataColumn StripperIDColumn {
                get {
                    return this.columnStripperID;
                }
            }
            internal void InitVars() {
                this.columnStripperID = base.Columns["StripperID"];
            }

            /// <summary>
            /// After StripperID, each gas has a bool flag followed by a double concentration, in
            /// the order CO2, H2S, NH3. Flag and value are separate columns, so a concentration can
            /// be stored while its flag is false, and a flag never set reads as DBNull rather than
            /// false.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("StripperID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("isCO2", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("CO2Concentration", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("isH2S", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("H2SConcentration", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("isNH3", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("NH3Concentration", typeof(double)));
                this.InitVars();
                // StripperID is the key, so each stripper appears once and is found with
                // Rows.Find(id).
                this.Constraints.Add(new global::System.Data.UniqueConstraint("StrippingKey1", new global::System.Data.DataColumn[] {
                            this.columnStripperID}, true));
                this.columnStripperID.AllowDBNull = false;
            }
        }

        /// <summary>The Pump table.</summary>
        public partial class PumpDataTable : global::System.Data.DataTable {
            public PumpDataTable() {
                this.TableName = "Pump";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal PumpDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new PumpDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                PumpDataTable cln = ((PumpDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnPumpID;

            public global::System.Data.DataColumn PumpIDColumn {
                get {
                    return this.columnPumpID;
                }
            }
            internal void InitVars() {
                this.columnPumpID = base.Columns["PumpID"];
            }

            /// <summary>
            /// Pump settings keyed by PumpID: isAuto, inlet and discharge pressure, and three
            /// efficiencies (pump, motor, VFD) as doubles. No column has a default, so a row added
            /// with only PumpID holds DBNull in the other six.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("PumpID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("isAuto", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("InletPress", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Efficiency", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("MotorEff", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("VFDEff", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("DischargePress", typeof(double)));
                this.InitVars();
                // PumpID as primary key gives one row per pump; a repeated ID throws
                // ConstraintException when the row is added.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PumpKey1", new global::System.Data.DataColumn[] {
                            this.columnPumpID}, true));
                this.columnPumpID.AllowDBNull = false;
            }
        }

        /// <summary>The FlowSpecification table.</summary>
        public partial class FlowSpecificationDataTable : global::System.Data.DataTable {
            public FlowSpecificationDataTable() {
                this.TableName = "FlowSpecification";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FlowSpecificationDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FlowSpecificationDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                FlowSpecificationDataTable cln = ((FlowSpecificationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// No key and no cached columns, so the table accepts any number of rows and Rows.Find
            /// cannot be used. Rows are read by position or by filtering.
            /// </summary>
            internal void InitVars() {
            }

            /// <summary>
            /// The fourth column is named "Flow Spec" with a space and must be looked up by exactly
            /// that string. WriteXml encodes the space in the element name (as _x0020_) and ReadXml
            /// decodes it back. ByPass and Recycle each come with a bool saying whether the value
            /// is a percentage, so the same double is read two ways depending on that flag.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Product", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Feed", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Concentrate", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Flow Spec", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ByPass", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("isByPassPercent", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("Recycle", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("isRecyclePercent", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("Recovery1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recovery2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recovery3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recycle2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recycle3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recycle4", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recycle5", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The WaterAnalysis table.</summary>
        public partial class WaterAnalysisDataTable : global::System.Data.DataTable {
            public WaterAnalysisDataTable() {
                this.TableName = "WaterAnalysis";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal WaterAnalysisDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new WaterAnalysisDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                WaterAnalysisDataTable cln = ((WaterAnalysisDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Holds one analysis in 18 columns: 16 doubles plus the ints FeedSource and Input. The
            /// names resemble the Streams table's, but here pH is spelled pH (Streams uses PH), and
            /// Iron sits between Pressure and Flux. An ItemArray copied from this table into
            /// Streams would therefore put Iron into Flux and shift every later value by one.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Temperature", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("pH", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Alkalinity", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Turbidity", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("SDI", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("FoulingAllowance", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("TDS", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Flow", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Pressure", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Iron", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Flux", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Recovery", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("SaltPassage", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("FeedSource", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Input", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Molal_HCO3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Molal_CO2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Molal_CO3", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The MultipleFeed table.</summary>
        public partial class MultipleFeedDataTable : global::System.Data.DataTable {
            public MultipleFeedDataTable() {
                this.TableName = "MultipleFeed";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal MultipleFeedDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new MultipleFeedDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                MultipleFeedDataTable cln = ((MultipleFeedDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Up to three feeds side by side, after the three IonLibID ints. Feed, Alkalinity,
            /// Temperature and pH each have columns suffixed 1, 2 and 3 plus a Total column, 19
            /// columns in all. The Total columns are stored values; nothing in this table derives
            /// them from the three feeds.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("IonLibID1", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("IonLibID2", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("IonLibID3", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Feed1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Feed2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Feed3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("FeedTotal", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Alkalinity1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Alkalinity2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Alkalinity3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("AlkalinityTotal", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Temperature1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Temperature2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Temperature3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("TemperatureTotal", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("pH1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("pH2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("pH3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("pHTotal", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The MFComposition table.</summary>
        public partial class MFCompositionDataTable : global::System.Data.DataTable {
            public MFCompositionDataTable() {
                this.TableName = "MFComposition";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal MFCompositionDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new MFCompositionDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                MFCompositionDataTable cln = ((MFCompositionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Per-ion rows for the multiple-feed mix. IonID, Ion, Polarity, Charge and Mass
            /// describe the ion, then mg/l, meq/l, ppm as CaCO3 and molal repeat for the suffixes
            /// _1, _2, _3 and _Total, 21 columns in all. The names contain slashes and spaces, so
            /// they are looked up by exact string, and as with Flow Spec, WriteXml encodes those
            /// characters in element names.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("IonID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Ion", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Polarity", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Charge", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Mass", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("mg/l_1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("meq/l_1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ppm as CaCO3_1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("molal_1", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("mg/l_2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("meq/l_2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ppm as CaCO3_2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("molal_2", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("mg/l_3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("meq/l_3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ppm as CaCO3_3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("molal_3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("mg/l_Total", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("meq/l_Total", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ppm as CaCO3_Total", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("molal_Total", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The WAComposition table.</summary>
        public partial class WACompositionDataTable : global::System.Data.DataTable {
            public WACompositionDataTable() {
                this.TableName = "WAComposition";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal WACompositionDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new WACompositionDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                WACompositionDataTable cln = ((WACompositionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// The single-analysis counterpart of MFComposition: the same five ion columns, then
            /// one mg/l, meq/l, ppm as CaCO3 and molal set, 9 columns in all. Those four names
            /// match StreamsComposition's, but the column order differs (StreamsComposition has no
            /// Polarity, Charge or Mass and ends with IonID and BaseIonID). Copying between the two
            /// therefore works by name but not by ItemArray position.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("IonID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Ion", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Polarity", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Charge", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Mass", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("mg/l", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("meq/l", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ppm as CaCO3", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("molal", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The FlowSheet table.</summary>
        public partial class FlowSheetDataTable : global::System.Data.DataTable {
            public FlowSheetDataTable() {
                this.TableName = "FlowSheet";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FlowSheetDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FlowSheetDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                FlowSheetDataTable cln = ((FlowSheetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnFlowSheetID;

            /// <summary>
            /// The only cached column of the 42; every flag is reached by its column name.
            /// </summary>
            public global::System.Data.DataColumn FlowSheetIDColumn {
                get {
                    return this.columnFlowSheetID;
                }
            }
            internal void InitVars() {
                this.columnFlowSheetID = base.Columns["FlowSheetID"];
            }

            /// <summary>
            /// A flow sheet row has 42 columns, mostly bool switches for which units are present
            /// (passes, stages, dosing, strippers, pumps, bypass, recycle, EDI, energy recovery,
            /// UF). TurboStage, PermRecycleOpt and RackCategory are ints and ROModelName is text.
            /// None has a default, so a switch never set is DBNull, and casting it straight to bool
            /// throws InvalidCastException; test IsNull first or write every switch.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("FlowSheetID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("issinglestage", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isTwoPass", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isTwoStage", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isThreePass", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isThreePassInter", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isFeedPreDose", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isFeedAfterDose", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isInterDose", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isPreProductDose", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isProductDose", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isFeedStripper", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isInterStripper", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isPreProductStripper", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isProductStripper", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isFeedByPass", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isRecycle", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isInterPump", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isPreProductPump", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isEDI", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isFeedOK", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isFlowRateOK", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isArrayOK", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isArgoFeed", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isArgoConc", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isERI", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isTurbo", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("TurboStage", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("isPelton", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isCF", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isPermeateRecycle", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isDAPC", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("IsROPumpSpecified", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("IsRO2PumpSpecified", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("IsRO3PumpSpecified", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("PermRecycleOpt", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("IsUFActive", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("RackCategory", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ROModelName", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("isFB", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isStandAlone", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("isProduct1Dose", typeof(bool)));
                this.InitVars();
                // FlowSheetID is the primary key. The table can hold several flow sheets, one per
                // ID, and Rows.Find(id) returns the one wanted or null.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("FlowSheetKey1", new global::System.Data.DataColumn[] {
                            this.columnFlowSheetID}, true));
                this.columnFlowSheetID.AllowDBNull = false;
            }
        }

        /// <summary>The EDI table.</summary>
        public partial class EDIDataTable : global::System.Data.DataTable {
            public EDIDataTable() {
                this.TableName = "EDI";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal EDIDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new EDIDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                EDIDataTable cln = ((EDIDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Stores EDI parameters one per row rather than one per column. UnitID, ParamType and
            /// ParamID identify a value, Parameter, Range and Unit hold its label texts, and Value
            /// holds the number. No key is declared, so two rows with the same UnitID and ParamID
            /// are both kept, and a lookup must filter the rows itself, e.g. with Select.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("EDIID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("UnitID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamType", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Parameter", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Range", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Unit", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Value", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The ProjectInfo table.</summary>
        public partial class ProjectInfoDataTable : global::System.Data.DataTable {
            public ProjectInfoDataTable() {
                this.TableName = "ProjectInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ProjectInfoDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ProjectInfoDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                ProjectInfoDataTable cln = ((ProjectInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Six text columns describing the project. With no key the table can hold more than
            /// one row, and no column sets a length limit.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("ProjectName", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Location", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Engineer", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("EMail", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Phone", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Notes", typeof(string)));
                this.InitVars();
            }
        }

        /// <summary>The Attachments table.</summary>
        public partial class AttachmentsDataTable : global::System.Data.DataTable {
            public AttachmentsDataTable() {
                this.TableName = "Attachments";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal AttachmentsDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new AttachmentsDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                AttachmentsDataTable cln = ((AttachmentsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// One FileName string per attached file; the schema stores names only, and with no key
            /// the same name can appear twice.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("FileName", typeof(string)));
                this.InitVars();
            }
        }

        /// <summary>The WorkExchanger table.</summary>
        public partial class WorkExchangerDataTable : global::System.Data.DataTable {
            public WorkExchangerDataTable() {
                this.TableName = "WorkExchanger";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal WorkExchangerDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new WorkExchangerDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                WorkExchangerDataTable cln = ((WorkExchangerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Same parameter-per-row layout as EDI minus the Range column: 7 columns led by
            /// WorkExchID. An EDI row's ItemArray has 8 values against 7 columns here, so it cannot
            /// be assigned as it is, and the values after Parameter would land one column off.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("WorkExchID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("UnitID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamType", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Parameter", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Unit", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Value", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The PressureExchanger table.</summary>
        public partial class PressureExchangerDataTable : global::System.Data.DataTable {
            public PressureExchangerDataTable() {
                this.TableName = "PressureExchanger";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal PressureExchangerDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new PressureExchangerDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                PressureExchangerDataTable cln = ((PressureExchangerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Matches WorkExchanger column for column apart from the name PressExchID, so a row's
            /// ItemArray can be copied between the two tables. Value is stored as given, in
            /// whatever unit the Unit text names.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("PressExchID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("UnitID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamType", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Parameter", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Unit", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Value", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The PeltonWheel table.</summary>
        public partial class PeltonWheelDataTable : global::System.Data.DataTable {
            public PeltonWheelDataTable() {
                this.TableName = "PeltonWheel";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal PeltonWheelDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new PeltonWheelDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                PeltonWheelDataTable cln = ((PeltonWheelDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// A third table with the same 7-column parameter layout, led by PeltonID. Without a
            /// key, PeltonID is an ordinary nullable int and Rows.Find throws.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("PeltonID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("UnitID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamType", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ParamID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Parameter", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Unit", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Value", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The Argo table.</summary>
        public partial class ArgoDataTable : global::System.Data.DataTable {
            public ArgoDataTable() {
                this.TableName = "Argo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ArgoDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ArgoDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                ArgoDataTable cln = ((ArgoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnArgoID;

            public global::System.Data.DataColumn ArgoIDColumn {
                get {
                    return this.columnArgoID;
                }
            }
            internal void InitVars() {
                this.columnArgoID = base.Columns["ArgoID"];
            }

            /// <summary>
            /// Antiscalant results keyed by ArgoID: maximum feed concentration, the antiscalant's
            /// name (the only text column), brine and dosed ppm, and aluminium in feed and
            /// concentrate as doubles.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("ArgoID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("MaxFeedConc", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("AScalantName", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("BrinePPM", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("DosedPPM", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("AluminiumFeedPPM", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("AluminiumConcPPM", typeof(double)));
                this.InitVars();
                // ArgoID is the primary key and cannot be null, so each result row is unique by ID
                // and found with Rows.Find.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("ArgoKey1", new global::System.Data.DataColumn[] {
                            this.columnArgoID}, true));
                this.columnArgoID.AllowDBNull = false;
            }
        }

        /// <summary>The CapexMemb table.</summary>
        public partial class CapexMembDataTable : global::System.Data.DataTable {
            public CapexMembDataTable() {
                this.TableName = "CapexMemb";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal CapexMembDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new CapexMembDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                CapexMembDataTable cln = ((CapexMembDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Membrane cost lines: element and housing counts as ints, their costs and lives as
            /// doubles. ElementID is not a key, so the table can hold several rows for one element.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("ElementID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ElemCount", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("HousingCount", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ElementCost", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("HousingCost", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("MembLife", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("HousingLife", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The CapexOthers table.</summary>
        public partial class CapexOthersDataTable : global::System.Data.DataTable {
            public CapexOthersDataTable() {
                this.TableName = "CapexOthers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal CapexOthersDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new CapexOthersDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                CapexOthersDataTable cln = ((CapexOthersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            private global::System.Data.DataColumn columnid;

            /// <summary>
            /// Named idColumn in lower case, after the lower-case column name id; the key
            /// properties of the other tables start with a capital.
            /// </summary>
            public global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }
            internal void InitVars() {
                this.columnid = base.Columns["id"];
            }

            /// <summary>
            /// Other capital items keyed by the int id. item and Name are text, and Cost, Misc and
            /// EquipmentCost are doubles that stay DBNull when not given.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("id", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("item", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Name", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Cost", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("Misc", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("EquipmentCost", typeof(double)));
                this.InitVars();
                // id is the primary key, so a second item with the same id throws
                // ConstraintException and Rows.Find(id) returns one item.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("CapexOthersKey1", new global::System.Data.DataColumn[] {
                            this.columnid}, true));
                this.columnid.AllowDBNull = false;
            }
        }

        /// <summary>The EDILocator table.</summary>
        public partial class EDILocatorDataTable : global::System.Data.DataTable {
            public EDILocatorDataTable() {
                this.TableName = "EDILocator";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal EDILocatorDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new EDILocatorDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                EDILocatorDataTable cln = ((EDILocatorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Location is an int code, Stack a text, and four bool options follow. There is no
            /// key, so several rows can be listed, and unset options read as DBNull.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Location", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Stack", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("SubModel1", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("SubModel2", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("CoCurrentFlow", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("RecycleEDI", typeof(bool)));
                this.InitVars();
            }
        }

        /// <summary>The DoseLocator table.</summary>
        public partial class DoseLocatorDataTable : global::System.Data.DataTable {
            public DoseLocatorDataTable() {
                this.TableName = "DoseLocator";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal DoseLocatorDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new DoseLocatorDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                DoseLocatorDataTable cln = ((DoseLocatorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Only Location is cached. The key column Owner has no field or property and is
            /// reached through base.Columns["Owner"] by name.
            /// </summary>
            private global::System.Data.DataColumn columnLocation;

            public global::System.Data.DataColumn LocationColumn {
                get {
                    return this.columnLocation;
                }
            }
            internal void InitVars() {
                this.columnLocation = base.Columns["Location"];
            }

            /// <summary>
            /// Location comes first and Owner second, so ItemArray is { location, owner }. A row
            /// given one value, e.g. { 3 }, fills Location and keeps Owner at the default set
            /// below.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Location", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Owner", typeof(int)));
                this.InitVars();
                // Keyed by the owner (product dose 1 or 2): Rows.Find(product) gives its location.
                // A row added with its location only (the legacy converter) is the product dose's.
                base.Columns["Owner"].DefaultValue = 2;
                // Owner becomes the primary key. With the default of 2, two rows added with only a
                // location both get Owner 2 and the second throws ConstraintException, so the
                // table holds at most one row per owner; owners 1 and 2 give two rows.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DoseLocatorKey1", new global::System.Data.DataColumn[] {
                            base.Columns["Owner"]}, true));
                // A row that omits Owner still passes this rule because of the default, while
                // explicitly setting Owner to DBNull is refused.
                base.Columns["Owner"].AllowDBNull = false;
            }
        }

        /// <summary>The CF table.</summary>
        public partial class CFDataTable : global::System.Data.DataTable {
            public CFDataTable() {
                this.TableName = "CF";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal CFDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new CFDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                CFDataTable cln = ((CFDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Cartridge-filter details as three text columns beside the int CFID. Any numbers in
            /// FilterDetail, DPDetail or FlowPerT are text and must be parsed by whoever reads
            /// them, and with no key CFID may repeat.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("CFID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("FilterDetail", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("DPDetail", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("FlowPerT", typeof(string)));
                this.InitVars();
            }
        }

        /// <summary>The ERDLocator table.</summary>
        public partial class ERDLocatorDataTable : global::System.Data.DataTable {
            public ERDLocatorDataTable() {
                this.TableName = "ERDLocator";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ERDLocatorDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ERDLocatorDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                ERDLocatorDataTable cln = ((ERDLocatorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// A single int ERDID column with no key: each row records one ID, and duplicates or
            /// nulls are accepted.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("ERDID", typeof(int)));
                this.InitVars();
            }
        }

        /// <summary>The ProjectUnits table.</summary>
        public partial class ProjectUnitsDataTable : global::System.Data.DataTable {
            public ProjectUnitsDataTable() {
                this.TableName = "ProjectUnits";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ProjectUnitsDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ProjectUnitsDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                ProjectUnitsDataTable cln = ((ProjectUnitsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Six int unit codes, one per quantity (temperature, pressure, flow, flux, power,
            /// volume). The table stores only the codes and converts nothing.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("TempUnit", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("PressUnit", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("FlowUnit", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("FluxUnit", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("PowerUnit", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("VolumeUnit", typeof(int)));
                this.InitVars();
            }
        }

        /// <summary>The StripperLocator table.</summary>
        public partial class StripperLocatorDataTable : global::System.Data.DataTable {
            public StripperLocatorDataTable() {
                this.TableName = "StripperLocator";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal StripperLocatorDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new StripperLocatorDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                StripperLocatorDataTable cln = ((StripperLocatorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// One int Location per row with no key. It has no owner column like DoseLocator, so
            /// nothing limits the number of rows.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Location", typeof(int)));
                this.InitVars();
            }
        }

        /// <summary>The MixStreams table.</summary>
        public partial class MixStreamsDataTable : global::System.Data.DataTable {
            public MixStreamsDataTable() {
                this.TableName = "MixStreams";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal MixStreamsDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new MixStreamsDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                MixStreamsDataTable cln = ((MixStreamsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Lists stream IDs as plain ints. Unlike the Streams table, this StreamID column is
            /// neither key nor required, so an ID can repeat or be empty.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("StreamID", typeof(int)));
                this.InitVars();
            }
        }

        /// <summary>The UFModule table.</summary>
        public partial class UFModuleDataTable : global::System.Data.DataTable {
            public UFModuleDataTable() {
                this.TableName = "UFModule";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal UFModuleDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new UFModuleDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                UFModuleDataTable cln = ((UFModuleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// IsROIntegrated is the only bool. The other 38 columns are strings, even those named
            /// for counts, temperatures and fluxes, so stored text is not checked: "12" and
            /// "twelve" are both accepted, and converting and validating falls to the reader.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("IsROIntegrated", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("RecommandedFlux", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MaximumFlux", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MinDesignTemperature", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("SystemIntegrityTest", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NetPermeateVolume", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("HoursPerDay", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoOfTrains", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoOfUFTrain", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoOfModulesPerTrain", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("TimeForHeatingCIPSoln", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MaxDesignTemperature", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("UFModules", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Rack", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("FeedSourceQuality", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("PressureATM", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("BackPressureAir", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoPerWkNaOClMC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoPerWkCitAcidMC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MinutesMC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("HoldUpCIPPipe", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("minLiquidVolInCIPTank", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("TempCIP", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MgPerLNaOClMC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MgPerLCitAcidMC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("SecondsAddBW", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NumberPerYrNaOClRC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NumberPerYrCitAcidRC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MgPerLNaOClRC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MgPerLCitAcidRC", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("WtNaOCl", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("WtCitAcid", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("FeedPretreatment", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("TargetInstantFlux", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("FluxAtMinTemp", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoPerTrainRack1", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("NoPerTrainRack2", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MaxModuleSite", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Rack2", typeof(string)));
                this.InitVars();
            }
        }

        /// <summary>The UFSubWinData table.</summary>
        public partial class UFSubWinDataDataTable : global::System.Data.DataTable {
            public UFSubWinDataDataTable() {
                this.TableName = "UFSubWinData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal UFSubWinDataDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new UFSubWinDataDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                UFSubWinDataDataTable cln = ((UFSubWinDataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// RackId and MaxModulesRack are strings while the four HoldUp columns are doubles. A
            /// rack ID is matched as text, so "1" and "01" count as different racks.
            /// </summary>
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("RackId", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MaxModulesRack", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("HoldUpFeed", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("HoldUpPerm", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("HoldUpWaste", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("HoldUpAir", typeof(double)));
                this.InitVars();
            }
        }

        /// <summary>The Indicator table.</summary>
        public partial class IndicatorDataTable : global::System.Data.DataTable {
            public IndicatorDataTable() {
                this.TableName = "Indicator";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal IndicatorDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new IndicatorDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                IndicatorDataTable cln = ((IndicatorDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// No columns are defined, so a new table of this type starts with an empty schema as
            /// well as no rows, and any column must be added before a value can be stored.
            /// </summary>
            private void InitClass() {
                this.InitVars();
            }
        }

        /// <summary>The Solute table.</summary>
        public partial class SoluteDataTable : global::System.Data.DataTable {
            public SoluteDataTable() {
                this.TableName = "Solute";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal SoluteDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SoluteDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                SoluteDataTable cln = ((SoluteDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Like Indicator, only InitVars is called, so Clone of this table yields another table
            /// with no columns.
            /// </summary>
            private void InitClass() {
                this.InitVars();
            }
        }

        /// <summary>The FBInputs table.</summary>
        public partial class FBInputsDataTable : global::System.Data.DataTable {
            public FBInputsDataTable() {
                this.TableName = "FBInputs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FBInputsDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FBInputsDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                FBInputsDataTable cln = ((FBInputsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Empty schema: a row of this table has an ItemArray of length 0 until columns are
            /// added.
            /// </summary>
            private void InitClass() {
                this.InitVars();
            }
        }

        /// <summary>The MassBalance table.</summary>
        public partial class MassBalanceDataTable : global::System.Data.DataTable {
            public MassBalanceDataTable() {
                this.TableName = "MassBalance";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal MassBalanceDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new MassBalanceDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                MassBalanceDataTable cln = ((MassBalanceDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// With no columns there is nothing to key or constrain here, so rows can be added
            /// freely but carry no values.
            /// </summary>
            private void InitClass() {
                this.InitVars();
            }
        }

        /// <summary>The FBInfo table.</summary>
        public partial class FBInfoDataTable : global::System.Data.DataTable {
            public FBInfoDataTable() {
                this.TableName = "FBInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FBInfoDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FBInfoDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                FBInfoDataTable cln = ((FBInfoDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Another column-less table; its InitVars is empty, so Clone only copies whatever
            /// columns the table holds at that moment.
            /// </summary>
            private void InitClass() {
                this.InitVars();
            }
        }

        /// <summary>The FBSolutePassage table.</summary>
        public partial class FBSolutePassageDataTable : global::System.Data.DataTable {
            public FBSolutePassageDataTable() {
                this.TableName = "FBSolutePassage";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FBSolutePassageDataTable(global::System.Data.DataTable table) : base(table.TableName, table.Namespace) {
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FBSolutePassageDataTable();
            }

            public override global::System.Data.DataTable Clone() {
                FBSolutePassageDataTable cln = ((FBSolutePassageDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            internal void InitVars() {
            }

            /// <summary>
            /// Empty as well: without columns or key, Rows.Find throws and only positional row
            /// access works.
            /// </summary>
            private void InitClass() {
                this.InitVars();
            }
        }

        /// <summary>
        /// Stored streams, keyed by StreamID. Stream 1 is the feed water written by
        /// Utilities.SetFeedStreamData and read back when a project is opened.
        /// </summary>
        public partial class StreamsDataTable : global::System.Data.DataTable {
            /// <summary>
            /// Cached because the key constraint, FindByStreamID's key and StreamIDColumn all use
            /// it.
            /// </summary>
            private global::System.Data.DataColumn columnStreamID;

            public StreamsDataTable() {
                this.TableName = "Streams";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Unlike the other tables' internal constructors, this one calls the parameterless
            /// base and sets TableName and Namespace afterwards. The result is the same copy of
            /// naming and comparison settings, with no columns.
            /// </summary>
            internal StreamsDataTable(global::System.Data.DataTable table) : base() {
                this.TableName = table.TableName;
                this.Namespace = table.Namespace;
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            public global::System.Data.DataColumn StreamIDColumn {
                get {
                    return this.columnStreamID;
                }
            }

            /// <summary>The arguments follow the column order after StreamID.</summary>
            public StreamsRow AddStreamsRow(int StreamID, float Temperature, float PH, float Alkalinity, float Turbidity, float SDI,
                        float FoulingAllowance, float TDS, float Flow, float Pressure, float Flux, float Recovery, float SaltPassage) {
                // NewRow returns a StreamsRow because NewRowFromBuilder is overridden below, so
                // the cast holds.
                StreamsRow row = ((StreamsRow)(this.NewRow()));
                // The 13 values go to the 13 columns in InitClass order, StreamID first. Each
                // float argument is converted into a double column, so 0.1f is stored as
                // 0.100000001490116, not 0.1. A StreamID that already exists makes Rows.Add throw
                // ConstraintException, and the row is not added.
                row.ItemArray = new object[] { StreamID, Temperature, PH, Alkalinity, Turbidity, SDI, FoulingAllowance, TDS, Flow,
                            Pressure, Flux, Recovery, SaltPassage };
                this.Rows.Add(row);
                return row;
            }

            /// <summary>Returns null when no stream has this ID.</summary>
            public StreamsRow FindByStreamID(int StreamID) {
                // Uses the primary key set by the constraint in InitClass. The single ID is
                // wrapped in an array to match the one-column key.
                return ((StreamsRow)(this.Rows.Find(new object[] { StreamID })));
            }

            public override global::System.Data.DataTable Clone() {
                StreamsDataTable cln = ((StreamsDataTable)(base.Clone()));
                // Points columnStreamID at the clone's own StreamID column, so the clone's
                // StreamIDColumn is the clone's column.
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new StreamsDataTable();
            }

            internal void InitVars() {
                this.columnStreamID = base.Columns["StreamID"];
            }

            /// <summary>
            /// StreamID comes first, then the 12 quantities as doubles in the order the loop lists
            /// them. AddStreamsRow's ItemArray depends on that order, so a new column must go at
            /// the end of the list, or both places must change together.
            /// </summary>
            private void InitClass() {
                this.columnStreamID = new global::System.Data.DataColumn("StreamID", typeof(int));
                base.Columns.Add(this.columnStreamID);
                foreach (string name in new string[] { "Temperature", "PH", "Alkalinity", "Turbidity", "SDI", "FoulingAllowance", "TDS",
                            "Flow", "Pressure", "Flux", "Recovery", "SaltPassage" })
                    base.Columns.Add(new global::System.Data.DataColumn(name, typeof(double)));
                // StreamID is the primary key, so each stream appears once, e.g. stream 1 in one
                // row only, and FindByStreamID relies on this key.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("StreamsKey1", new global::System.Data.DataColumn[] {
                                this.columnStreamID}, true));
                // A row added without a StreamID is refused, since the key column does not allow
                // null.
                this.columnStreamID.AllowDBNull = false;
            }

            /// <summary>
            /// Makes every row this table creates, through NewRow or while loading, a StreamsRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StreamsRow(builder);
            }

            /// <summary>
            /// Tells DataTable which row class to use when it builds row arrays, such as the array
            /// Select returns, so those arrays hold StreamsRow elements.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(StreamsRow);
            }
        }

        /// <summary>
        /// The ion composition of each stored stream, keyed by (StreamID, IonID); a child of
        /// Streams through FK_Streams_StreamsComposition.
        /// </summary>
        public partial class StreamsCompositionDataTable : global::System.Data.DataTable {
            private global::System.Data.DataColumn columnStreamID;

            private global::System.Data.DataColumn columnIonID;

            /// <summary>
            /// Of the three cached columns, StreamID and IonID form the key and molal backs the
            /// typed molal property of StreamsCompositionRow.
            /// </summary>
            private global::System.Data.DataColumn columnmolal;

            public StreamsCompositionDataTable() {
                this.TableName = "StreamsComposition";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal StreamsCompositionDataTable(global::System.Data.DataTable table) : base() {
                this.TableName = table.TableName;
                this.Namespace = table.Namespace;
                this.CaseSensitive = table.CaseSensitive;
                this.Locale = table.Locale;
                this.Prefix = table.Prefix;
            }

            public global::System.Data.DataColumn StreamIDColumn {
                get {
                    return this.columnStreamID;
                }
            }

            /// <summary>
            /// Internal, unlike StreamIDColumn, so only code in this assembly reaches it;
            /// StreamsCompositionRow.molal uses it to index the row.
            /// </summary>
            internal global::System.Data.DataColumn molalColumn {
                get {
                    return this.columnmolal;
                }
            }

            /// <summary>
            /// Adds one ion of the stream given by parentStreamsRowByFK_Streams_StreamsComposition.
            /// </summary>
            public StreamsCompositionRow AddStreamsCompositionRow(StreamsRow parentStreamsRowByFK_Streams_StreamsComposition, string Ion,
                        double MgL, double MeqL, double PPMAsCaCO3, double molal, int IonID, int BaseIonID) {
                // The cast holds because NewRowFromBuilder below makes this table's rows
                // StreamsCompositionRow.
                StreamsCompositionRow row = ((StreamsCompositionRow)(this.NewRow()));
                // Slot 0 is StreamID, filled from the parent below. The other values follow the
                // column order Ion, mg/l, meq/l, ppm as CaCO3, molal, IonID, BaseIonID, which is
                // the same as the arguments' order.
                object[] columnValuesArray = new object[] { null, Ion, MgL, MeqL, PPMAsCaCO3, molal, IonID, BaseIonID };
                if ((parentStreamsRowByFK_Streams_StreamsComposition != null)) {
                    // parent[0] is the parent's first column, its StreamID, so the new row is tied
                    // to that stream by value. With a null parent the slot stays null, and because
                    // StreamID may not be null, Rows.Add then refuses the row.
                    columnValuesArray[0] = parentStreamsRowByFK_Streams_StreamsComposition[0];
                }
                row.ItemArray = columnValuesArray;
                // The pair (StreamID, IonID) must be new: adding ion 5 to stream 1 twice throws
                // ConstraintException on the second add.
                this.Rows.Add(row);
                return row;
            }

            /// <summary>Returns null when the stream has no row for this ion.</summary>
            public StreamsCompositionRow FindByStreamIDIonID(int StreamID, int IonID) {
                // Arguments go in key order, StreamID then IonID; swapping them looks up a
                // different pair.
                return ((StreamsCompositionRow)(this.Rows.Find(new object[] { StreamID, IonID })));
            }

            public override global::System.Data.DataTable Clone() {
                StreamsCompositionDataTable cln = ((StreamsCompositionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new StreamsCompositionDataTable();
            }

            internal void InitVars() {
                this.columnStreamID = base.Columns["StreamID"];
                this.columnIonID = base.Columns["IonID"];
                this.columnmolal = base.Columns["molal"];
            }

            private void InitClass() {
                // The key columns are not adjacent: StreamID is at position 0 and IonID at 6,
                // after molal. The constraint below names them as (StreamID, IonID), and that
                // order, not their positions, is the order Find expects.
                this.columnStreamID = new global::System.Data.DataColumn("StreamID", typeof(int));
                base.Columns.Add(this.columnStreamID);
                base.Columns.Add(new global::System.Data.DataColumn("Ion", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("mg/l", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("meq/l", typeof(double)));
                base.Columns.Add(new global::System.Data.DataColumn("ppm as CaCO3", typeof(double)));
                this.columnmolal = new global::System.Data.DataColumn("molal", typeof(double));
                base.Columns.Add(this.columnmolal);
                this.columnIonID = new global::System.Data.DataColumn("IonID", typeof(int));
                base.Columns.Add(this.columnIonID);
                base.Columns.Add(new global::System.Data.DataColumn("BaseIonID", typeof(int)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("StreamsCompositionKey1", new global::System.Data.DataColumn[] {
                                this.columnStreamID,
                                this.columnIonID}, true));
                // Both key columns reject null, so every composition row needs a stream and an ion
                // ID.
                this.columnStreamID.AllowDBNull = false;
                this.columnIonID.AllowDBNull = false;
            }

            /// <summary>
            /// Makes every row this table creates a StreamsCompositionRow, which the typed molal
            /// property needs.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StreamsCompositionRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(StreamsCompositionRow);
            }
        }

        public partial class StreamsRow : global::System.Data.DataRow {
            /// <summary>
            /// Adds no members to DataRow, but its type lets AddStreamsCompositionRow require a
            /// Streams row as its parent argument.
            /// </summary>
            internal StreamsRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public partial class StreamsCompositionRow : global::System.Data.DataRow {
            /// <summary>
            /// The owning table, cast once in the constructor, so molal reaches the internal
            /// molalColumn without a cast on each access.
            /// </summary>
            private StreamsCompositionDataTable tableStreamsComposition;

            internal StreamsCompositionRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                // this.Table is already set when the builder-based base constructor returns, so
                // the cast can be done here.
                this.tableStreamsComposition = ((StreamsCompositionDataTable)(this.Table));
            }

            /// <summary>The molality of the ion; throws StrongTypingException when it is empty.</summary>
            public double molal {
                get {
                    try {
                        // An empty molal cell holds DBNull.Value, and unboxing that to double
                        // throws InvalidCastException, which the catch turns into
                        // StrongTypingException.
                        return ((double)(this[this.tableStreamsComposition.molalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The InvalidCastException is passed as the inner exception, so the first
                        // failure stays visible.
                        throw new global::System.Data.StrongTypingException("The value for column 'molal' in table 'StreamsComposition' is DBNull.", e);
                    }
                }
                set {
                    // value is a double, so this setter cannot empty the cell; storing DBNull
                    // needs an indexer assignment of DBNull.Value.
                    this[this.tableStreamsComposition.molalColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
