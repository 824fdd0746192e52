/*
 * Holds the calculation's shared state. There is a fixed array of 77 stream records, each with 34
 * ion values, and a DataSet2 whose tables are reached through static properties. StreamType
 * carries one stream's flow, temperature, pressure, pH, SDI, alkalinity, ions and name. Other
 * code, such as Wegstein, reads and writes these records in place by index. Each table property
 * looks its table up by name on every access rather than caching it. The enums give names to unit
 * numbers, grid row ids and column positions used elsewhere.
 */
using System.Data;
using WinflowsCalcDLL.DataSources;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// This is a value type, so changes must go through the array element, as in streams[i].Flow =
    /// ..., and not through a local copy. The Ions array is a reference that is shared between
    /// copies.
    /// </summary>
    public struct StreamType
    {
        public float Flow;
        public float Temperature;
        public float Pressure;
        public float PH;
        public float SDI;
        public double Alkalinity;
        public double[] Ions;
        public string Name;


        /// <summary>
        /// A parameterless default instance would leave Ions and Name null, so every stream is
        /// built through this constructor.
        /// </summary>
        public StreamType(int numions)
        {
            Flow = 0;
            Temperature = 0;
            Pressure = 0;
            PH = 0;
            SDI = 0;
            Alkalinity = 0;
            Ions = new double[numions];
            Name = string.Empty;
            

        }
    }



    public static class WinflowsData
    {
        /// <summary>
        /// Temperature units of the water analysis (UnitHelper's numbers).
        /// </summary>
        public enum Temp_Unit
        {
            /// <summary>
            /// These reuse UnitHelper's temperature numbers, so (short)Temp_Unit.C can be passed
            /// straight to its converters as UNIT_DEGC, which is 2.
            /// </summary>
            F = UnitHelper.UNIT_DEGF,
            C = UnitHelper.UNIT_DEGC
        }

        /// <summary>
        /// A single feed: its composition comes from the chosen ion library.
        /// </summary>
        public const int MST_SINGLE = 1;

        /// <summary>
        /// Row ids of a composition grid (1-9 cations, 10 cation total, 11-19 anions, 20-22
        /// carbonate species, 23 anion total) that the CSV export leaves out: the cation total,
        /// and from the carbonate species on, which follow from alkalinity and pH. The import
        /// reads back exactly the 18 ion lines this leaves.
        /// </summary>
        public enum Ions
        {
            NaCl = 10
        }

        public enum Results
        {
            Alkalinity = 20
        }

        /// <summary>
        /// Which ion libraries a list shows: all of them for the water analysis.
        /// </summary>
        public enum IonLibraryType
        {
            WaterAnalysis = 1
        }

        /// <summary>
        /// Column positions of a composition grid (IonId, Ion, Polarity, Charge, Mass, mg/l, ...).
        /// </summary>
        public enum WaterAnalysisIngredientFields
        {
            /// <summary>
            /// Counting from 0 in the listed column order, position 5 is the mg/l column.
            /// </summary>
            TDS_PPM = 5
        }

        public static DataSet2 WinflowsDataBase;
        public static StreamType[] streams;

        static WinflowsData()
        {
            // 77 streams with 34 ions each match the 34-element loops in Wegstein, which index
            // Ions directly.
            streams = new StreamType[77];
            WinflowsDataBase = new DataSet2();

            for (int i = 0; i < 77; i++)
                streams[i] = new StreamType(34);
               
        }

        /// <summary>
        /// DataTableCollection's name indexer returns null when the data set has no table of that
        /// name, so callers see null rather than an exception.
        /// </summary>
        public static DataTable StreamID
        {
            get
            {
                return WinflowsDataBase.Tables["StreamID"];
            }
        }
        public static DataTable Dosing
        {
            get
            {
                return WinflowsDataBase.Tables["Dosing"];
            }
        }

        public static DataTable Stripping
        {
            get
            {
                return WinflowsDataBase.Tables["Stripping"];
            }
        }

        public static DataTable Pump
        {
            get
            {
                return WinflowsDataBase.Tables["Pump"];
            }
        }
        public static DataTable ROData
        {
            get
            {
                return WinflowsDataBase.Tables["ROData"];
            }
        }
        public static DataTable ROElementData
        {
            get
            {
                return WinflowsDataBase.Tables["ROElementData"];
            }
        }
        public static DataTable FlowSpecification
        {
            get
            {
                return WinflowsDataBase.Tables["FlowSpecification"];
            }
        }
        public static DataTable FlowSheet
        {
            get
            {
                return WinflowsDataBase.Tables["FlowSheet"];
            }
        }
        public static DataTable MultipleFeed
        {
            get
            {
                return WinflowsDataBase.Tables["MultipleFeed"];
            }
        }
        public static DataTable MFComposition
        {
            get
            {
                return WinflowsDataBase.Tables["MFComposition"];
            }
        }
        public static DataTable WaterAnalysis
        {
            get
            {
                return WinflowsDataBase.Tables["WaterAnalysis"];
            }
        }
        public static DataTable WAComposition
        {
            get
            {
                return WinflowsDataBase.Tables["WAComposition"];
            }
        }
        public static DataTable ProjectInfo
        {
            get
            {
                return WinflowsDataBase.Tables["ProjectInfo"];
            }
        }
        public static DataTable Attachments
        {
            get
            {
                return WinflowsDataBase.Tables["Attachments"];
            }
        }
        public static DataTable EDI
        {
            get
            {
                return WinflowsDataBase.Tables["EDI"];
            }
        }
        public static DataTable WorkExchanger
        {
            get
            {
                return WinflowsDataBase.Tables["WorkExchanger"];
            }
        }
        public static DataTable PressureExchanger
        {
            get
            {
                return WinflowsDataBase.Tables["PressureExchanger"];
            }
        }
        public static DataTable PeltonWheel
        {
            get
            {
                return WinflowsDataBase.Tables["PeltonWheel"];

            }
        }
        public static DataTable Argo
        {
            get
            {
                return WinflowsDataBase.Tables["Argo"];

            }
        }
        public static DataTable CapexMemb
        {
            get
            {
                return WinflowsDataBase.Tables["CapexMemb"];

            }
        }
        public static DataTable CapexOthers
        {
            get
            {
                return WinflowsDataBase.Tables["CapexOthers"];

            }
        }
        public static DataTable EDILocator
        {
            get
            {
                return WinflowsDataBase.Tables["EDILocator"];

            }
        }
        public static DataTable DoseLocator
        {
            get
            {
                return WinflowsDataBase.Tables["DoseLocator"];

            }
        }
        public static DataTable StripperLocator
        {
            get
            {
                return WinflowsDataBase.Tables["StripperLocator"];

            }
        }
        public static DataTable IonLibraryMolal
        {
            get
            {
                return WinflowsDataBase.Tables["IonLibraryMolal"];

            }
        }
        public static DataTable CF
        {
            get
            {
                return WinflowsDataBase.Tables["CF"];
            }
        }
        public static DataTable ERDLocator
        {
            get
            {
                return WinflowsDataBase.Tables["ERDLocator"];
            }
        }
        /// <summary>
        /// UnitHelper's static constructor reads row 0 of this table for the display units, or
        /// clears it and adds one row of the current units when it is empty.
        /// </summary>
        public static DataTable ProjectUnits
        {
            get
            {
                return WinflowsDataBase.Tables["ProjectUnits"];

                
            }
        }
        /// <summary>
        /// This returns the same "StreamID" table as StreamID, so a change made through either
        /// property is seen by both.
        /// </summary>
        public static DataTable MixStreams
        {
            get
            {
                return WinflowsDataBase.Tables["StreamID"];

            }
        }
        public static DataTable UFModule
        {
            get
            {
                return WinflowsDataBase.Tables["UFModule"];
                
            }
        }
        public static DataTable UFSubWinData
        {
            get
            {
                return WinflowsDataBase.Tables["UFSubWinData"];

            }
        }
        public static DataTable Solute
        {
            get
            {
                return WinflowsDataBase.Tables["Solute"];
            }
        }
        public static DataTable Indicator
        {
            get
            {
                return WinflowsDataBase.Tables["Indicator"];
            }
        }
        public static DataTable FBInputs
        {
            get
            {
                return WinflowsDataBase.Tables["FBInputs"];
            }
        }
        public static DataTable MassBalance
        {
            get
            {
                return WinflowsDataBase.Tables["MassBalance"];
            }
        }
        public static DataTable FBInfo
        {
            get
            {
                return WinflowsDataBase.Tables["FBInfo"];
            }
        }
        public static DataTable FBSolutePassage
        {
            get
            {
                return WinflowsDataBase.Tables["FBSolutePassage"];
            }
        }
    }
}
