#pragma warning disable 1591

namespace WinflowsCalcDLL.DataSources {
    
    
    public partial class DataSet2 : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DataSet2 cln = ((DataSet2)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["ROElementData"] != null)) {
                    base.Tables.Add(new ROElementDataDataTable(ds.Tables["ROElementData"]));
                }
                if ((ds.Tables["StreamID"] != null)) {
                    base.Tables.Add(new StreamIDDataTable(ds.Tables["StreamID"]));
                }
                if ((ds.Tables["Streams"] != null)) {
                    base.Tables.Add(new StreamsDataTable(ds.Tables["Streams"]));
                }
                if ((ds.Tables["StreamsComposition"] != null)) {
                    base.Tables.Add(new StreamsCompositionDataTable(ds.Tables["StreamsComposition"]));
                }
                if ((ds.Tables["ROData"] != null)) {
                    base.Tables.Add(new RODataDataTable(ds.Tables["ROData"]));
                }
                if ((ds.Tables["Dosing"] != null)) {
                    base.Tables.Add(new DosingDataTable(ds.Tables["Dosing"]));
                }
                if ((ds.Tables["Stripping"] != null)) {
                    base.Tables.Add(new StrippingDataTable(ds.Tables["Stripping"]));
                }
                if ((ds.Tables["Pump"] != null)) {
                    base.Tables.Add(new PumpDataTable(ds.Tables["Pump"]));
                }
                if ((ds.Tables["FlowSpecification"] != null)) {
                    base.Tables.Add(new FlowSpecificationDataTable(ds.Tables["FlowSpecification"]));
                }
                if ((ds.Tables["WaterAnalysis"] != null)) {
                    base.Tables.Add(new WaterAnalysisDataTable(ds.Tables["WaterAnalysis"]));
                }
                if ((ds.Tables["MultipleFeed"] != null)) {
                    base.Tables.Add(new MultipleFeedDataTable(ds.Tables["MultipleFeed"]));
                }
                if ((ds.Tables["MFComposition"] != null)) {
                    base.Tables.Add(new MFCompositionDataTable(ds.Tables["MFComposition"]));
                }
                if ((ds.Tables["WAComposition"] != null)) {
                    base.Tables.Add(new WACompositionDataTable(ds.Tables["WAComposition"]));
                }
                if ((ds.Tables["FlowSheet"] != null)) {
                    base.Tables.Add(new FlowSheetDataTable(ds.Tables["FlowSheet"]));
                }
                if ((ds.Tables["EDI"] != null)) {
                    base.Tables.Add(new EDIDataTable(ds.Tables["EDI"]));
                }
                if ((ds.Tables["ProjectInfo"] != null)) {
                    base.Tables.Add(new ProjectInfoDataTable(ds.Tables["ProjectInfo"]));
                }
                if ((ds.Tables["Attachments"] != null)) {
                    base.Tables.Add(new AttachmentsDataTable(ds.Tables["Attachments"]));
                }
                if ((ds.Tables["WorkExchanger"] != null)) {
                    base.Tables.Add(new WorkExchangerDataTable(ds.Tables["WorkExchanger"]));
                }
                if ((ds.Tables["PressureExchanger"] != null)) {
                    base.Tables.Add(new PressureExchangerDataTable(ds.Tables["PressureExchanger"]));
                }
                if ((ds.Tables["PeltonWheel"] != null)) {
                    base.Tables.Add(new PeltonWheelDataTable(ds.Tables["PeltonWheel"]));
                }
                if ((ds.Tables["Argo"] != null)) {
                    base.Tables.Add(new ArgoDataTable(ds.Tables["Argo"]));
                }
                if ((ds.Tables["CapexMemb"] != null)) {
                    base.Tables.Add(new CapexMembDataTable(ds.Tables["CapexMemb"]));
                }
                if ((ds.Tables["CapexOthers"] != null)) {
                    base.Tables.Add(new CapexOthersDataTable(ds.Tables["CapexOthers"]));
                }
                if ((ds.Tables["EDILocator"] != null)) {
                    base.Tables.Add(new EDILocatorDataTable(ds.Tables["EDILocator"]));
                }
                if ((ds.Tables["DoseLocator"] != null)) {
                    base.Tables.Add(new DoseLocatorDataTable(ds.Tables["DoseLocator"]));
                }
                if ((ds.Tables["CF"] != null)) {
                    base.Tables.Add(new CFDataTable(ds.Tables["CF"]));
                }
                if ((ds.Tables["ERDLocator"] != null)) {
                    base.Tables.Add(new ERDLocatorDataTable(ds.Tables["ERDLocator"]));
                }
                if ((ds.Tables["ProjectUnits"] != null)) {
                    base.Tables.Add(new ProjectUnitsDataTable(ds.Tables["ProjectUnits"]));
                }
                if ((ds.Tables["StripperLocator"] != null)) {
                    base.Tables.Add(new StripperLocatorDataTable(ds.Tables["StripperLocator"]));
                }
                if ((ds.Tables["MixStreams"] != null)) {
                    base.Tables.Add(new MixStreamsDataTable(ds.Tables["MixStreams"]));
                }
                if ((ds.Tables["UFModule"] != null)) {
                    base.Tables.Add(new UFModuleDataTable(ds.Tables["UFModule"]));
                }
                if ((ds.Tables["UFSubWinData"] != null)) {
                    base.Tables.Add(new UFSubWinDataDataTable(ds.Tables["UFSubWinData"]));
                }
                if ((ds.Tables["Indicator"] != null)) {
                    base.Tables.Add(new IndicatorDataTable(ds.Tables["Indicator"]));
                }
                if ((ds.Tables["Solute"] != null)) {
                    base.Tables.Add(new SoluteDataTable(ds.Tables["Solute"]));
                }
                if ((ds.Tables["FBInputs"] != null)) {
                    base.Tables.Add(new FBInputsDataTable(ds.Tables["FBInputs"]));
                }
                if ((ds.Tables["MassBalance"] != null)) {
                    base.Tables.Add(new MassBalanceDataTable(ds.Tables["MassBalance"]));
                }
                if ((ds.Tables["FBInfo"] != null)) {
                    base.Tables.Add(new FBInfoDataTable(ds.Tables["FBInfo"]));
                }
                if ((ds.Tables["FBSolutePassage"] != null)) {
                    base.Tables.Add(new FBSolutePassageDataTable(ds.Tables["FBSolutePassage"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableROElementData = ((ROElementDataDataTable)(base.Tables["ROElementData"]));
            if ((initTable == true)) {
                if ((this.tableROElementData != null)) {
                    this.tableROElementData.InitVars();
                }
            }
            this.tableStreamID = ((StreamIDDataTable)(base.Tables["StreamID"]));
            if ((initTable == true)) {
                if ((this.tableStreamID != null)) {
                    this.tableStreamID.InitVars();
                }
            }
            this.tableStreams = ((StreamsDataTable)(base.Tables["Streams"]));
            if ((initTable == true)) {
                if ((this.tableStreams != null)) {
                    this.tableStreams.InitVars();
                }
            }
            this.tableStreamsComposition = ((StreamsCompositionDataTable)(base.Tables["StreamsComposition"]));
            if ((initTable == true)) {
                if ((this.tableStreamsComposition != null)) {
                    this.tableStreamsComposition.InitVars();
                }
            }
            this.tableROData = ((RODataDataTable)(base.Tables["ROData"]));
            if ((initTable == true)) {
                if ((this.tableROData != null)) {
                    this.tableROData.InitVars();
                }
            }
            this.tableDosing = ((DosingDataTable)(base.Tables["Dosing"]));
            if ((initTable == true)) {
                if ((this.tableDosing != null)) {
                    this.tableDosing.InitVars();
                }
            }
            this.tableStripping = ((StrippingDataTable)(base.Tables["Stripping"]));
            if ((initTable == true)) {
                if ((this.tableStripping != null)) {
                    this.tableStripping.InitVars();
                }
            }
            this.tablePump = ((PumpDataTable)(base.Tables["Pump"]));
            if ((initTable == true)) {
                if ((this.tablePump != null)) {
                    this.tablePump.InitVars();
                }
            }
            this.tableFlowSpecification = ((FlowSpecificationDataTable)(base.Tables["FlowSpecification"]));
            if ((initTable == true)) {
                if ((this.tableFlowSpecification != null)) {
                    this.tableFlowSpecification.InitVars();
                }
            }
            this.tableWaterAnalysis = ((WaterAnalysisDataTable)(base.Tables["WaterAnalysis"]));
            if ((initTable == true)) {
                if ((this.tableWaterAnalysis != null)) {
                    this.tableWaterAnalysis.InitVars();
                }
            }
            this.tableMultipleFeed = ((MultipleFeedDataTable)(base.Tables["MultipleFeed"]));
            if ((initTable == true)) {
                if ((this.tableMultipleFeed != null)) {
                    this.tableMultipleFeed.InitVars();
                }
            }
            this.tableMFComposition = ((MFCompositionDataTable)(base.Tables["MFComposition"]));
            if ((initTable == true)) {
                if ((this.tableMFComposition != null)) {
                    this.tableMFComposition.InitVars();
                }
            }
            this.tableWAComposition = ((WACompositionDataTable)(base.Tables["WAComposition"]));
            if ((initTable == true)) {
                if ((this.tableWAComposition != null)) {
                    this.tableWAComposition.InitVars();
                }
            }
            this.tableFlowSheet = ((FlowSheetDataTable)(base.Tables["FlowSheet"]));
            if ((initTable == true)) {
                if ((this.tableFlowSheet != null)) {
                    this.tableFlowSheet.InitVars();
                }
            }
            this.tableEDI = ((EDIDataTable)(base.Tables["EDI"]));
            if ((initTable == true)) {
                if ((this.tableEDI != null)) {
                    this.tableEDI.InitVars();
                }
            }
            this.tableProjectInfo = ((ProjectInfoDataTable)(base.Tables["ProjectInfo"]));
            if ((initTable == true)) {
                if ((this.tableProjectInfo != null)) {
                    this.tableProjectInfo.InitVars();
                }
            }
            this.tableAttachments = ((AttachmentsDataTable)(base.Tables["Attachments"]));
            if ((initTable == true)) {
                if ((this.tableAttachments != null)) {
                    this.tableAttachments.InitVars();
                }
            }
            this.tableWorkExchanger = ((WorkExchangerDataTable)(base.Tables["WorkExchanger"]));
            if ((initTable == true)) {
                if ((this.tableWorkExchanger != null)) {
                    this.tableWorkExchanger.InitVars();
                }
            }
            this.tablePressureExchanger = ((PressureExchangerDataTable)(base.Tables["PressureExchanger"]));
            if ((initTable == true)) {
                if ((this.tablePressureExchanger != null)) {
                    this.tablePressureExchanger.InitVars();
                }
            }
            this.tablePeltonWheel = ((PeltonWheelDataTable)(base.Tables["PeltonWheel"]));
            if ((initTable == true)) {
                if ((this.tablePeltonWheel != null)) {
                    this.tablePeltonWheel.InitVars();
                }
            }
            this.tableArgo = ((ArgoDataTable)(base.Tables["Argo"]));
            if ((initTable == true)) {
                if ((this.tableArgo != null)) {
                    this.tableArgo.InitVars();
                }
            }
            this.tableCapexMemb = ((CapexMembDataTable)(base.Tables["CapexMemb"]));
            if ((initTable == true)) {
                if ((this.tableCapexMemb != null)) {
                    this.tableCapexMemb.InitVars();
                }
            }
            this.tableCapexOthers = ((CapexOthersDataTable)(base.Tables["CapexOthers"]));
            if ((initTable == true)) {
                if ((this.tableCapexOthers != null)) {
                    this.tableCapexOthers.InitVars();
                }
            }
            this.tableEDILocator = ((EDILocatorDataTable)(base.Tables["EDILocator"]));
            if ((initTable == true)) {
                if ((this.tableEDILocator != null)) {
                    this.tableEDILocator.InitVars();
                }
            }
            this.tableDoseLocator = ((DoseLocatorDataTable)(base.Tables["DoseLocator"]));
            if ((initTable == true)) {
                if ((this.tableDoseLocator != null)) {
                    this.tableDoseLocator.InitVars();
                }
            }
            this.tableCF = ((CFDataTable)(base.Tables["CF"]));
            if ((initTable == true)) {
                if ((this.tableCF != null)) {
                    this.tableCF.InitVars();
                }
            }
            this.tableERDLocator = ((ERDLocatorDataTable)(base.Tables["ERDLocator"]));
            if ((initTable == true)) {
                if ((this.tableERDLocator != null)) {
                    this.tableERDLocator.InitVars();
                }
            }
            this.tableProjectUnits = ((ProjectUnitsDataTable)(base.Tables["ProjectUnits"]));
            if ((initTable == true)) {
                if ((this.tableProjectUnits != null)) {
                    this.tableProjectUnits.InitVars();
                }
            }
            this.tableStripperLocator = ((StripperLocatorDataTable)(base.Tables["StripperLocator"]));
            if ((initTable == true)) {
                if ((this.tableStripperLocator != null)) {
                    this.tableStripperLocator.InitVars();
                }
            }
            this.tableMixStreams = ((MixStreamsDataTable)(base.Tables["MixStreams"]));
            if ((initTable == true)) {
                if ((this.tableMixStreams != null)) {
                    this.tableMixStreams.InitVars();
                }
            }
            this.tableUFModule = ((UFModuleDataTable)(base.Tables["UFModule"]));
            if ((initTable == true)) {
                if ((this.tableUFModule != null)) {
                    this.tableUFModule.InitVars();
                }
            }
            this.tableUFSubWinData = ((UFSubWinDataDataTable)(base.Tables["UFSubWinData"]));
            if ((initTable == true)) {
                if ((this.tableUFSubWinData != null)) {
                    this.tableUFSubWinData.InitVars();
                }
            }
            this.tableIndicator = ((IndicatorDataTable)(base.Tables["Indicator"]));
            if ((initTable == true)) {
                if ((this.tableIndicator != null)) {
                    this.tableIndicator.InitVars();
                }
            }
            this.tableSolute = ((SoluteDataTable)(base.Tables["Solute"]));
            if ((initTable == true)) {
                if ((this.tableSolute != null)) {
                    this.tableSolute.InitVars();
                }
            }
            this.tableFBInputs = ((FBInputsDataTable)(base.Tables["FBInputs"]));
            if ((initTable == true)) {
                if ((this.tableFBInputs != null)) {
                    this.tableFBInputs.InitVars();
                }
            }
            this.tableMassBalance = ((MassBalanceDataTable)(base.Tables["MassBalance"]));
            if ((initTable == true)) {
                if ((this.tableMassBalance != null)) {
                    this.tableMassBalance.InitVars();
                }
            }
            this.tableFBInfo = ((FBInfoDataTable)(base.Tables["FBInfo"]));
            if ((initTable == true)) {
                if ((this.tableFBInfo != null)) {
                    this.tableFBInfo.InitVars();
                }
            }
            this.tableFBSolutePassage = ((FBSolutePassageDataTable)(base.Tables["FBSolutePassage"]));
            if ((initTable == true)) {
                if ((this.tableFBSolutePassage != null)) {
                    this.tableFBSolutePassage.InitVars();
                }
            }
            this.relationFK_Streams_StreamsComposition = this.Relations["FK_Streams_StreamsComposition"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DataSet2";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DataSet2.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableROElementData = new ROElementDataDataTable();
            base.Tables.Add(this.tableROElementData);
            this.tableStreamID = new StreamIDDataTable();
            base.Tables.Add(this.tableStreamID);
            this.tableStreams = new StreamsDataTable();
            base.Tables.Add(this.tableStreams);
            this.tableStreamsComposition = new StreamsCompositionDataTable();
            base.Tables.Add(this.tableStreamsComposition);
            this.tableROData = new RODataDataTable();
            base.Tables.Add(this.tableROData);
            this.tableDosing = new DosingDataTable();
            base.Tables.Add(this.tableDosing);
            this.tableStripping = new StrippingDataTable();
            base.Tables.Add(this.tableStripping);
            this.tablePump = new PumpDataTable();
            base.Tables.Add(this.tablePump);
            this.tableFlowSpecification = new FlowSpecificationDataTable();
            base.Tables.Add(this.tableFlowSpecification);
            this.tableWaterAnalysis = new WaterAnalysisDataTable();
            base.Tables.Add(this.tableWaterAnalysis);
            this.tableMultipleFeed = new MultipleFeedDataTable();
            base.Tables.Add(this.tableMultipleFeed);
            this.tableMFComposition = new MFCompositionDataTable();
            base.Tables.Add(this.tableMFComposition);
            this.tableWAComposition = new WACompositionDataTable();
            base.Tables.Add(this.tableWAComposition);
            this.tableFlowSheet = new FlowSheetDataTable();
            base.Tables.Add(this.tableFlowSheet);
            this.tableEDI = new EDIDataTable();
            base.Tables.Add(this.tableEDI);
            this.tableProjectInfo = new ProjectInfoDataTable();
            base.Tables.Add(this.tableProjectInfo);
            this.tableAttachments = new AttachmentsDataTable();
            base.Tables.Add(this.tableAttachments);
            this.tableWorkExchanger = new WorkExchangerDataTable();
            base.Tables.Add(this.tableWorkExchanger);
            this.tablePressureExchanger = new PressureExchangerDataTable();
            base.Tables.Add(this.tablePressureExchanger);
            this.tablePeltonWheel = new PeltonWheelDataTable();
            base.Tables.Add(this.tablePeltonWheel);
            this.tableArgo = new ArgoDataTable();
            base.Tables.Add(this.tableArgo);
            this.tableCapexMemb = new CapexMembDataTable();
            base.Tables.Add(this.tableCapexMemb);
            this.tableCapexOthers = new CapexOthersDataTable();
            base.Tables.Add(this.tableCapexOthers);
            this.tableEDILocator = new EDILocatorDataTable();
            base.Tables.Add(this.tableEDILocator);
            this.tableDoseLocator = new DoseLocatorDataTable();
            base.Tables.Add(this.tableDoseLocator);
            this.tableCF = new CFDataTable();
            base.Tables.Add(this.tableCF);
            this.tableERDLocator = new ERDLocatorDataTable();
            base.Tables.Add(this.tableERDLocator);
            this.tableProjectUnits = new ProjectUnitsDataTable();
            base.Tables.Add(this.tableProjectUnits);
            this.tableStripperLocator = new StripperLocatorDataTable();
            base.Tables.Add(this.tableStripperLocator);
            this.tableMixStreams = new MixStreamsDataTable();
            base.Tables.Add(this.tableMixStreams);
            this.tableUFModule = new UFModuleDataTable();
            base.Tables.Add(this.tableUFModule);
            this.tableUFSubWinData = new UFSubWinDataDataTable();
            base.Tables.Add(this.tableUFSubWinData);
            this.tableIndicator = new IndicatorDataTable();
            base.Tables.Add(this.tableIndicator);
            this.tableSolute = new SoluteDataTable();
            base.Tables.Add(this.tableSolute);
            this.tableFBInputs = new FBInputsDataTable();
            base.Tables.Add(this.tableFBInputs);
            this.tableMassBalance = new MassBalanceDataTable();
            base.Tables.Add(this.tableMassBalance);
            this.tableFBInfo = new FBInfoDataTable();
            base.Tables.Add(this.tableFBInfo);
            this.tableFBSolutePassage = new FBSolutePassageDataTable();
            base.Tables.Add(this.tableFBSolutePassage);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("ROData_ROElementData", new global::System.Data.DataColumn[] {
                        this.tableROData.PassColumn}, new global::System.Data.DataColumn[] {
                        this.tableROElementData.PassColumn});
            this.tableROElementData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.None;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Streams_StreamsComposition", new global::System.Data.DataColumn[] {
                        this.tableStreams.StreamIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableStreamsComposition.StreamIDColumn});
            this.tableStreamsComposition.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.None;
            this.relationFK_Streams_StreamsComposition = new global::System.Data.DataRelation("FK_Streams_StreamsComposition", new global::System.Data.DataColumn[] {
                        this.tableStreams.StreamIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableStreamsComposition.StreamIDColumn}, false);
            this.relationFK_Streams_StreamsComposition.Nested = true;
            this.Relations.Add(this.relationFK_Streams_StreamsComposition);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeROElementData() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeStreamID() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeStreams() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeStreamsComposition() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeROData() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeDosing() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeStripping() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePump() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeFlowSpecification() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeWaterAnalysis() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeMultipleFeed() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeMFComposition() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeWAComposition() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeFlowSheet() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeEDI() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeProjectInfo() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeAttachments() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializeWorkExchanger() {
            return false;
        }
        /// <summary> 
        ///Gets a value indicating whether the Table property should be persisted.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializePressureExchanger() {
            return false;
        }
    }
}

#pragma warning restore 1591
