/*
 * Converts a binary project file into the shared WinflowsData tables and saves them as a .win XML
 * file. ConvertProject first calls ReadFile, which reads every section of the file in a fixed
 * order into this object's fields and arrays. WriteData then passes those fields to the Write
 * methods, each of which clears and refills its own WinflowsData tables. RenameFileName finally
 * chooses the target path, then writes, clears and disposes WinflowsData.WinflowsDataBase. The
 * fields are the only link between the read half and the write half, so an instance must read
 * before it writes. User messages go through MessageBox, in English or Chinese according to
 * Globals.cmbLanguage.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using WinflowsCalcDLL.Data;


namespace WinflowsCalcDLL.Utility
{
	/// <summary>
	/// Holds everything read from one project file. ReadFile reallocates the ArrayX and Streams
	/// entries on every call, and each read overwrites the error, prop, print-flag, dosing and CO2
	/// arrays in place. The write methods then read these fields back when filling the tables.
	/// </summary>
	public class ProjectConverter
	{
		//True means array may not solve
		public bool strCopy = false;

		//Error checking
		private bool[] boolError = new bool[17];

		//Calc mode
		private bool[] boolProp = new bool[12];

		//Output options
		private bool[] boolPrintFlag = new bool[15];

		//********************** Hf 2.4.7 side chemical changes *****************************
		//Dosing chemical
		private int[] nDosingChemical = new int[4];

		//Target pH or CIT
		private float[] floatTargetPH = new float[4];

		//Target hardness
		private float[] floatTargetHardness = new float[4];

		//Requirement
		private float[] floatChemRequirement = new float[4];

		//CO2 level desired
		private float[] floatCO2Level = new float[3];

		//***************************************************************************
		//Variables for one pass array
        private WinflowsCalcDLL.Data.ROData[] ArrayX = new WinflowsCalcDLL.Data.ROData[2];
		public int projId;

		//Feedwater stream data
        private StreamType[] Streams = new StreamType[27];
		/// <summary>
		/// Leading double of the file. ReadVersion rejects any value below 3.10, so a file starting
		/// with 3.05 makes ReadFile return false before any other section is read.
		/// </summary>
		private double floatversion;
		/// <summary>
		/// Read twice, first in ReadProjectData and again after the array data; the second 30-char
		/// read replaces the value from the first.
		/// </summary>
		private string strFeedWaterType;
		/// <summary>
		/// These strings come from fixed-width ReadChars calls, so each keeps the file's full
		/// width, including any trailing padding. Of them, only strProject, strLocation and
		/// strComments reach ProjectInfo.
		/// </summary>
		private string strProject;
		private string strClient;
		private string strLocation;
		private string strEngineer;
		private string strComments;
		private string strFeedPump;
		private string strInterpassPump;
		private string strAnalysisFile;
		/// <summary>
		/// Unit codes are read right after the header strings; none of the write methods shown
		/// passes them on.
		/// </summary>
		private int nPresUnits;
		private int nTempUnits;
		private int nFlowUnits;
		private int nFluxUnits;
		/// <summary>
		/// Read with Convert.ToBoolean, so any nonzero Int16 counts as true, unlike the -1 test
		/// used for the other flags.
		/// </summary>
		private bool boolTwoPass;
		private bool boolTwoStage;

		//Results
		private bool boolFeedOK;
		/// <summary>
		/// Status flags stored as Int16, where only -1 means true. boolFeedOK, boolFlowSpecOK and
		/// boolArrayOK fill the last three FlowSheet columns.
		/// </summary>
		private bool boolArrayOK;
		private bool boolFlowSpecOK;
		private bool boolNeedRecalc;

		/// <summary>
		/// Converted from the file's double after the array section; this value is separate from
		/// each pass's fluxDecline and is not written to any table.
		/// </summary>
		private float floatDecline;

		/// <summary>
		/// Value of the flow specification; nFlowSpec decides whether it lands in the permeate,
		/// feed or concentrate column of FlowSpecification.
		/// </summary>
		private float floatFlowSpec;
		private float floatRecycleSpec;
		private float floatBypassSpec;

		/// <summary>
		/// Selectors for the spec values. For nFlowSpec, 0 means permeate, 1 means feed and
		/// anything else means concentrate; any nonzero nRecycleSpec or nBypassSpec turns the
		/// matching flag on.
		/// </summary>
		private int nFlowSpec;
		private int nRecycleSpec;
		private int nBypassSpec;

		//Pumps choices
		private int nFeedPump;
		/// <summary>
		/// Pump choices and names are the last fields of the file; no write method here uses them.
		/// </summary>
		private int nInterpassPump;

		/// <summary>
		/// Runs read, write and save in order, each only if the previous one succeeded, and returns
		/// the saved .win path or an empty string. A version below 3.10 returns empty with no
		/// message. A read error reaches the caller as an ApplicationException from ReadFile, since
		/// nothing here catches it.
		/// </summary>
		public string ConvertProject(string fileName)
		{
			string sfileName = string.Empty;

			if (ReadFile(fileName))
			{
				if (WriteData())
				{
					// RenameFileName both chooses the name and writes the XML, so a non-empty
					// return means the file was saved.
					sfileName = RenameFileName(fileName);
					if (sfileName != string.Empty)
					{
                        // With a language other than English or Chinese the path is still
                        // returned, but no message appears.
                        if(Globals.cmbLanguage == "English")
                        MessageBox.Show("Project Converted Successfully.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else if(Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("项目转换成功", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			return sfileName;
		}

		/// <summary>
		/// Calls the seven writers in a fixed order and stops at the first one that returns false,
		/// showing the message for that section. Tables of later sections are left as they were.
		/// With an unrecognised language the method still returns false, only silently.
		/// </summary>
		private bool WriteData()
		{
			if (!WriteProjectData())
			{
                if (Globals.cmbLanguage == "English")
                MessageBox.Show("Error while writing Project Info", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入项目信息时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else if (!WriteStreamData())
			{
                if (Globals.cmbLanguage == "English")
				MessageBox.Show("Error while writing Stream Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入流股数据时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else if (!WriteArrayData())
			{
                if (Globals.cmbLanguage == "English")
				MessageBox.Show("Error while writing Array Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入阵列数据时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else if (!WritePropData())
			{
                if (Globals.cmbLanguage == "English")
				MessageBox.Show("Error while writing Prop Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入比例数据时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else if (!WriteDosing())
			{
                if (Globals.cmbLanguage == "English")
				MessageBox.Show("Error while writing Dosing Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入加药数据时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else if (!WriteStripping())
			{
                if (Globals.cmbLanguage == "English")
				MessageBox.Show("Error while writing Stripping Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入脱气数据时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else if (!WriteFlowSpec())
			{
                if (Globals.cmbLanguage == "English")
				MessageBox.Show("Error while writing Flow Specification Data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (Globals.cmbLanguage == "Chinese")
                MessageBox.Show("写入流量规范数据时错误", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Replaces ProjectInfo with one row and empties Attachments; any exception from Clear or
		/// Rows.Add turns into false.
		/// </summary>
		private bool WriteProjectData()
		{
			try 
            {
                WinflowsData.ProjectInfo.Clear();
                WinflowsData.Attachments.Clear();
                // Column order is project, location, three empty fields, then comments; strClient
                // and strEngineer are not written.
                WinflowsData.ProjectInfo.Rows.Add(new object[] { strProject, strLocation, string.Empty, string.Empty, string.Empty, strComments });
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		//Feedwater stream
		private bool WriteStreamData()
		{
			// Builds the feed water analysis from Streams[0] only. It adds one WaterAnalysis row,
			// loads the ion composition from the library with the file's concentrations, derives
			// the other units, checks carbonate values through Balance, then fills stream 0 and
			// hands the feed source to Utilities.SetFeedStreamData. The result of that call
			// becomes the return value. Any exception, including one rethrown from Balance,
			// returns false.
			try
			{

				if (WinflowsData.WaterAnalysis.Rows.Count > 0)
				{
                    WinflowsData.WaterAnalysis.Clear();
				}

				float density = 0.0f;
				float tds = 0.0f;

				// Alk is still 0 when the WaterAnalysis row is added; the real value is computed
				// further down and written into that row's Alkalinity column.
				double Alk = 0.0;

                //Calculate the Alk and balance and calculate Molal values
				WinflowsData.WaterAnalysis.Rows.Add(new object[]{Streams[0].floatTemperature,Streams[0].floatPH,Math.Round(Alk,2),0,Streams[0].floatSDI,Streams[0].floatFouling,0,Streams[0].floatFlow,Streams[0].floatPressure,
				0,0,0,0});

				if (WinflowsData.WAComposition.Rows.Count > 0)
				{
                    WinflowsData.WAComposition.Clear();
				}

				// The ion library table from DAL serves as the template for WAComposition's
				// columns and rows.
				DAL objdata = new DAL();
				DataTable dt = objdata.GetIonLibrary();

                // Loading the whole library gives one row per library ion; the loop below assumes
                // the first 23 rows follow the same order as the floatIons slots.
                WinflowsData.WAComposition.Load(dt.CreateDataReader());

                // Slot x of floatIons goes to row x, so ReadStreamData's index order decides which
                // library ion each file value becomes. Slots 9, 16, 18 and 22 are never read from
                // the file and keep whatever StreamType(23) left in them.
                for (int x = 0; x < 23; x++)  
                {
                    WinflowsData.WAComposition.Rows[x]["mg/l"] = Streams[0].floatIons[x];
                }

				// TDS is taken from the mg/l column just written, so the loop above must run
				// first.
				tds = (float) Utilities.CalculateTDS(WinflowsData.WAComposition, 5);
                // The density helper's result minus tds/1000, divided by 1000; for example, 1000.5
                // with a TDS of 500 gives (1000.5 - 0.5) / 1000 = 1.0.
                density = Convert.ToSingle((Chemistry.CalculateDensity(tds, Streams[0].floatTemperature) - tds / 1000f) / 1000d);

                // Alkalinity is worked out from floatIons slots 21 and 19 together with the pH and
                // the density just derived.
                Alk = Chemistry.TotalAlkalinity(Streams[0].floatIons[21], Streams[0].floatIons[19], Streams[0].floatPH, density);

                WinflowsData.WaterAnalysis.Rows[0]["Alkalinity"] = Math.Round(Alk,2);

				// Each row's meq/l, ppm as CaCO3 and molal are derived from its own mg/l and
				// IonID; rows past the 23 filled above use whatever mg/l the library supplied.
				foreach (DataRow dr in WinflowsData.WAComposition.Rows)
				{
					dr["meq/l"] = IonHelper.GetIONtoMeqValue(Convert.ToInt32(dr["IonID"]), Utilities.GetValue(dr["mg/l"]));
					dr["ppm as CaCO3"] = IonHelper.GetIONtoCaCO3Value(Convert.ToInt32(dr["IonID"]), Utilities.GetValue(dr["mg/l"]));
					dr["molal"] = IonHelper.GetIONtoMolalValue(Convert.ToInt32(dr["IonID"]), Utilities.GetValue(dr["mg/l"]), density, IonHelper.GetIonMolWt(Convert.ToInt32(dr["IonID"])));
				}

                //Call the Balance routine, to recalculate the values of
				//HCO3 and CO3
				//The routine works on the basis that if HCO3 or CO3 comes negative
                //it means that the water is CO2 rich and makes it equal to zero
                //Because of this, no balancing will change for below conditions:
                //1) pH is above 8.5 + (1.412 - density)
                //2) pH is below 4.5 + (1.412 - density)
				//since HCO3 & CO3 will be negative in both the cases
                Balance(WinflowsData.WAComposition, Streams[0].floatTemperature, Streams[0].floatPH, (float) Alk);
                // The molalities of this analysis in the ion library, as the water analysis works them out.
                double guessDensity, solute, strength, dissolved;
                // Runs after Balance, so any carbonate rows Balance set to zero are already zero
                // here; none of the four out values is read afterwards.
                Utilities.CalculateMolalForIons(WinflowsData.WAComposition, Streams[0].floatTemperature, Streams[0].floatPH, Alk, false, 5,
                    out guessDensity, out solute, out strength, out dissolved);

				// WinflowsData.streams is rebuilt on every conversion as 77 entries, each
				// constructed with 34; only entry 0 gets values here.
				WinflowsData.streams = new WinflowsCalcDLL.Data.StreamType[77];
                for (int x = 0; x < 77; x++) 
                    WinflowsData.streams[x] = new WinflowsCalcDLL.Data.StreamType(34);

                WinflowsData.streams[0].Flow = Streams[0].floatFlow;
                WinflowsData.streams[0].PH = Streams[0].floatPH;
                WinflowsData.streams[0].Pressure = Streams[0].floatPressure;
                WinflowsData.streams[0].SDI = Streams[0].floatSDI;
                WinflowsData.streams[0].Temperature = Streams[0].floatTemperature;

				// Stream 1, which opening the project reads, stored as the water analysis' OK does,
				// which also copies the library's 34 ion molalities into stream 0 (alkalinity, TDS, pH, temperature, turbidity, SDI, fouling, 0, 0, 0, flow, pressure,
				// 0; library ions 32-34 are HCO3, CO2 and CO3).
				System.Collections.ArrayList water = new System.Collections.ArrayList { Math.Round(Alk, 2), tds, Streams[0].floatPH, Streams[0].floatTemperature,
					0, Streams[0].floatSDI, Streams[0].floatFouling, 0, 0, 0, Streams[0].floatFlow, Streams[0].floatPressure, 0 };
				// Rows.Find looks up library rows by primary key 32, 33 and 34. A missing key
				// returns null, the indexer then throws, and the catch turns that into false.
				double[] carbonate = { Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(32)["BaseMolal"]),
					Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(33)["BaseMolal"]), Convert.ToDouble(MasterData.IonLibraryMolal.Rows.Find(34)["BaseMolal"]) };
				// Passes a separate copy of WAComposition, not the live table, together with the
				// carbonate molalities.
				return Utilities.SetFeedStreamData(water, FlowsheetData.FeedSource, WinflowsData.WAComposition.Copy(), 0, carbonate);
            }
            catch (Exception)
            {
				return false;
			}

		}

        /// <summary>
        /// Runs Utilities.CalculateMolalForIons on the given table and returns only its first out
        /// value, cast to float; exceptions pass on to the caller.
        /// </summary>
        private float CalcMolalForIons(DataTable dtWA, float temperature, float pH, float alk)
        {
            double CO2 = 0;
            double HCO3 = 0;
            double CO3 = 0;
            double totalAlk = 0;

            try
            {
                Utilities.CalculateMolalForIons(dtWA, temperature, pH, alk, false, 5, out CO2, out HCO3, out CO3, out totalAlk);
                // The other three out values are discarded.
                return (float)CO2;
            }
            catch (ApplicationException exAppEx)
            {
                throw exAppEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs CalcMolalForIons, then checks the rows with IonID 20, 21 and 22. Any of them with
        /// negative mg/l gets its mg/l, meq/l, ppm and molal set to zero. Bal ends as the last of
        /// 1, 2 and 3 that was hit, but every nonzero case shows the same warning, so the user sees
        /// at most one message per call. Select()[0] throws if no row has that IonID, and
        /// WriteStreamData then returns false.
        /// </summary>
        private void Balance(DataTable dtWA, float temperature, float pH, float alk)
        {
            int Bal = 0;

            try
            {
                float co2 = CalcMolalForIons(dtWA, temperature, pH, alk);

                // Select queries the table again for every access; all four assignments below
                // address the same row.
                if (Convert.ToDouble(dtWA.Select("IonID = 20")[0]["mg/l"]) < 0)
                {
                    dtWA.Select("IonID = 20")[0]["mg/l"] = 0;
                    dtWA.Select("IonID = 20")[0]["meq/l"] = 0;
                    dtWA.Select("IonID = 20")[0]["ppm as CACO3"] = 0;
                    dtWA.Select("IonID = 20")[0]["molal"] = 0;

                    Bal = 1;
                }

                if (Convert.ToDouble(dtWA.Select("IonID = 21")[0]["mg/l"]) < 0)
                {
                    dtWA.Select("IonID = 21")[0]["mg/l"] = 0;
                    dtWA.Select("IonID = 21")[0]["meq/l"] = 0;
                    dtWA.Select("IonID = 21")[0]["ppm as CACO3"] = 0;
                    dtWA.Select("IonID = 21")[0]["molal"] = 0;

                    Bal = 2;
                }

                if (Convert.ToDouble(dtWA.Select("IonID = 22")[0]["mg/l"]) < 0)
                {
                    dtWA.Select("IonID = 22")[0]["mg/l"] = 0;
                    dtWA.Select("IonID = 22")[0]["meq/l"] = 0;
                    dtWA.Select("IonID = 22")[0]["ppm as CACO3"] = 0;
                    dtWA.Select("IonID = 22")[0]["molal"] = 0;

                    Bal = 3;
                }

                switch (Bal)
                {
                    case 1:
                    case 2:
                    case 3:

                        if(Globals.cmbLanguage == "English")
                        MessageBox.Show("Change Composition/Alkalinity/pH since HCO3, CO3 and CO2 " +
                        "values are negetive.", "Winflows");  //see above notes
                        else if(Globals.cmbLanguage == "Chinese")
                        MessageBox.Show("因为 HCO3,CO3 和 CO2 值为负数,请更改成分/碱度/pH 值。", "Winflows");
                        
                        break;
                    default:
                        break;
                }
            }
            catch (ApplicationException exAppEx)
            {
                throw exAppEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		//End Feed stream
        #region Dosing

		private bool WriteDosing()
		{
			// Writes five Dosing rows with IDs 1 to 5. Rows 1 to 3 take slots 0 to 2 of the dosing
			// arrays, row 4 is all zeros, and row 5 takes slot 3. A chemical code of 10 writes
			// mode 2 with the target hardness in the fifth column; any other code writes mode 1
			// with the target pH in the fourth.
			try
			{
                if (WinflowsData.Dosing.Rows.Count > 0)
                    WinflowsData.Dosing.Clear();

				// Example: slot 3 read from the file as 6 becomes 10 in ReadDosingChemical, so row
				// 5 is {5, 10, 2, 0, floatTargetHardness[3], 0, 0, 0, 0}. Had the code been 2, row
				// 5 would be {5, 2, 1, floatTargetPH[3], 0, 0, 0, 0, 0}.
				for (int count = 0; count <= 4; count++)
				{
					//Hf 2.4.7 side - add CaCO3 dosingon 2nd stage
					if (count == 3)
                        WinflowsData.Dosing.Rows.Add(new object[] {(count+1),0,0,0,0,0,0,0,0});
					else if (count == 4)
					{
                        // DoseLocator is cleared and refilled only in the count 4 branch, so it
                        // always ends with exactly one row holding 32.
                        WinflowsData.DoseLocator.Rows.Clear();
                        WinflowsData.DoseLocator.Rows.Add(new object[] {32});

						if (nDosingChemical[count - 1] == 10)
							//CaCO3
                            WinflowsData.Dosing.Rows.Add(new object[] {(count + 1), nDosingChemical[count - 1], 2, 0, floatTargetHardness[count - 1], 0, 0, 0, 0 });
						else
							//Acid case
                            WinflowsData.Dosing.Rows.Add(new object[] { (count + 1), nDosingChemical[count - 1], 1, floatTargetPH[count - 1], 0, 0, 0, 0, 0 });
					}
					else
					{
						//Hf 2.4.7 side - add CaCO3 dosing
						if (nDosingChemical[count] == 10)
							//CaCO3
                            WinflowsData.Dosing.Rows.Add(new object[] { (count + 1), nDosingChemical[count], 2, 0, floatTargetHardness[count], 0, 0, 0, 0 });
						else
						    //Acid case
                            WinflowsData.Dosing.Rows.Add(new object[] { (count + 1), nDosingChemical[count], 1, floatTargetPH[count], 0, 0, 0, 0, 0 });
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion

        #region Stripping

		/// <summary>
		/// Writes four Stripping rows: rows 1 and 2 come from floatCO2Level[0] and [1], row 3 is
		/// blank, and row 4 comes from floatCO2Level[2]. The second column is true only when the
		/// level is above zero.
		/// </summary>
		private bool WriteStripping()
        {
			try
			{
                if (WinflowsData.Stripping.Rows.Count > 0)
                    WinflowsData.Stripping.Clear();
				
				for (int count = 0; count <= 2; count++)
				{
					// Example: levels {0, 5, 8} give row 1 (false, 0) and row 2 (true, 5), then at
					// count 2 both row 3 (false, 0) and row 4 (true, 8).
					if (count != 2)
                        WinflowsData.Stripping.Rows.Add(new object[] {(count+1), floatCO2Level[count] > 0, floatCO2Level[count], false, 0,false, 0 });
					else
					{
						//Hf 2.4.7 side
                        WinflowsData.Stripping.Rows.Add(new object[] { (count + 1), false, 0, false, 0, false, 0 });
                        // ID 4 is written as a literal because the loop ends at count 2. The blank
                        // row 3 is added just before it, so the rows come out in ID order 1 to 4.
                        WinflowsData.Stripping.Rows.Add(new object[] { 4, floatCO2Level[count] > 0, floatCO2Level[count], false, 0, false, 0 });
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion
        #region Array Data

        /// <summary>
        /// Clears ROElementData and ROData, then writes one ROData row per pass and one
        /// ROElementData row for each stage up to that pass's numBanks. Both passes are written
        /// even for a single-pass project, using whatever ReadArrayData stored for pass 2.
        /// </summary>
        private bool WriteArrayData()
        {
            try
            {
                if (WinflowsData.ROElementData.Rows.Count > 0)
                    WinflowsData.ROElementData.Clear();

                if (WinflowsData.ROData.Rows.Count > 0)
                    WinflowsData.ROData.Clear();
                
                for (int iPass = 0; iPass < 2; iPass++)
                {
                    // Recovery is multiplied by 100, so 0.75 becomes 75. The three stream IDs get
                    // +1, so a stored 0 is written as 1.
                    WinflowsData.ROData.Rows.Add(new object[] { iPass + 1, 
                            ArrayX[iPass].recovery * 100,false, 0, 0,
                            ArrayX[iPass].numBanks, ArrayX[iPass].permFlow,
                            ArrayX[iPass].feedStreamID + 1, ArrayX[iPass].permStreamID + 1, 
                            ArrayX[iPass].concStreamID + 1});

                    // numBanks comes straight from the file and bounds this loop; ReadArrayData
                    // fills stage data for indices 0 to 5.
                    for (int iStage = 0; iStage < ArrayX[iPass].numBanks; iStage++)
                    {
                        // ReadArrayData does not set interStageDP or boost, so they are written as
                        // the ROData object was constructed; the other zeros are constants.
                        WinflowsData.ROElementData.Rows.Add(new object[] {   iPass + 1, iStage + 1,
                            ArrayX[iPass].stage[iStage].numVessels, 
                            ArrayX[iPass].stage[iStage].numElements, 
                            ArrayX[iPass].stage[iStage].elementID, 
                            ArrayX[iPass].stage[iStage].age, 0, 0, 0, 0,
                            ArrayX[iPass].stage[iStage].interStageDP, ArrayX[iPass].stage[iStage].boost, ArrayX[iPass].stage[iStage].backPress, 0, 0});
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
        #region Prop Data

		/// <summary>
		/// Writes the single FlowSheet row with ID 1. The row holds layout flags, the selected
		/// boolProp entries with false placeholders between groups, and the feed, flow spec and
		/// array status flags at the end. The boolProp indices copied are 0 to 3, 5 to 7 and 9 to
		/// 11.
		/// </summary>
		private bool WritePropData()
		{
			try
			{
                if (WinflowsData.FlowSheet.Rows.Count > 0)
                {
                    WinflowsData.FlowSheet.Clear();
                }
				bool singleStage = false;

				// singleStage is true only when both boolTwoPass and boolTwoStage are false.
				if (boolTwoPass || boolTwoStage)
				{
					singleStage = false;
				}
				else
				{
					singleStage = true;
				}

				//Hf 2.4.7 side
                WinflowsData.FlowSheet.Rows.Add(new object [] {   1, singleStage, boolTwoPass, boolTwoStage, false, false,
                        boolProp[0],boolProp[1], boolProp[2], false,
				        boolProp[3], boolProp[5], boolProp[6], false, 
                        boolProp[7],boolProp[9], boolProp[10],boolProp[11], false,
                        false, boolFeedOK, boolFlowSpecOK, boolArrayOK });
                
				return true;
			}
			catch (Exception)
			{
                  return false;
			}
		}

		#endregion
        #region Flow Spec

		/// <summary>
		/// Writes one FlowSpecification row. Only one of permFlow, feedFlow and concFlow carries
		/// floatFlowSpec, chosen by nFlowSpec; the other two stay 0, and nFlowSpec itself is
		/// written as well.
		/// </summary>
		private bool WriteFlowSpec()
		{
			try
			{
                if (WinflowsData.FlowSpecification.Rows.Count > 0)
                    WinflowsData.FlowSpecification.Clear();

				float permFlow = 0.0f;
				float feedFlow = 0.0f;
				float concFlow = 0.0f;

				// Example: nFlowSpec 1 with floatFlowSpec 100 gives permFlow 0, feedFlow 100 and
				// concFlow 0. Any value other than 0 or 1, including negatives, puts the 100 into
				// concFlow.
				if (nFlowSpec == 0)
					permFlow = floatFlowSpec;
				else if (nFlowSpec == 1)
					feedFlow = floatFlowSpec;
				else
					concFlow = floatFlowSpec;
                
				bool boolBypass;
				// Any nonzero selector, including a negative one, enables bypass; recycle below
				// follows the same rule.
				if (nBypassSpec == 0)
					boolBypass = false;
				else
					boolBypass = true;

				bool boolRecycle;
				if (nRecycleSpec == 0)
					boolRecycle = false;
				else
					boolRecycle = true;

				float oldProductFlow;
				float oldProductFlow2;

				// The two recovery percentages. With two passes or two stages, both come from
				// ArrayX; otherwise pass 2 is fixed at 75. Example: recovery 0.5 in a single-pass
				// project gives 50 and 75.
				if (boolTwoPass || boolTwoStage)
				{
					oldProductFlow = ArrayX[0].recovery * 100;
					oldProductFlow2 = ArrayX[1].recovery * 100;
				}
				else
				{
					oldProductFlow = ArrayX[0].recovery * 100;
					oldProductFlow2 = 75;
				}

                // The trailing constants 75, 0, 100, 0 and 100 are the same for every project.
                WinflowsData.FlowSpecification.Rows.Add(new object[] {permFlow, feedFlow, concFlow, nFlowSpec, floatBypassSpec, boolBypass, floatRecycleSpec, boolRecycle, oldProductFlow, oldProductFlow2, 75, 0, 100, 0, 100 });  

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region Refresh

		/// <summary>
		/// Reads the file in sequence with one BinaryReader, so the order of calls here is the file
		/// layout: each method must consume exactly its own section, or every later field shifts.
		/// It returns false only for a version below 3.10. Any read error, including running past
		/// the end of a short file, is rethrown as an ApplicationException carrying only the
		/// original message. The finally closes the reader and the stream either way.
		/// </summary>
		private bool ReadFile(string Filename)
		{
			// ReadArrayData reads six stages per pass and ReadStreamData writes floatIons indices
			// up to 21, so the objects built here must hold that many.
			ArrayX[0] = new WinflowsCalcDLL.Data.ROData(6);
			ArrayX[1] = new WinflowsCalcDLL.Data.ROData(6);
			for (int x = 0; x <= 26; x++)
			{
				Streams[x] = new StreamType(23);
			}

			// File.OpenRead runs before the try, so a missing or locked file throws its own
			// exception, unwrapped.
			FileStream inStream = File.OpenRead(Filename);

			BinaryReader br = new BinaryReader(inStream);
			try
			{
				//Version
				if (!ReadVersion(br)) {
					
					return false;
					}
				
				ReadProjectData(br);
				ReadError(br);
				ReadProp(br);
				ReadPrintFlag(br);
				// These two use Convert.ToBoolean, so any nonzero Int16 is true; the other flags
				// in the file are true only when equal to -1.
				boolTwoPass = (Convert.ToBoolean(br.ReadInt16()));
				boolTwoStage =( Convert.ToBoolean(br.ReadInt16()));
				ReadStreamData(br);

				boolFeedOK = (br.ReadInt16() == -1);
				boolArrayOK = (br.ReadInt16() == -1);
				boolFlowSpecOK = (br.ReadInt16() == -1);
				// boolNeedRecalc must be read to keep the stream position, but it is not written
				// to any table.
				boolNeedRecalc = (br.ReadInt16() == -1);

				//Hf 2.4.7 side
				ReadDosingChemical(br);
				ReadTargetPH(br);
				ReadTargetHardness(br);
				ReadChemRequirement(br);
				ReadCO2Level(br);

				// The array section sits between the CO2 levels and the decline value;
				// ReadArrayData reads both passes, six stages each, whatever numBanks says.
				ReadArrayData(br);

				floatDecline = Convert.ToSingle(br.ReadDouble());
				strFeedWaterType = new string(br.ReadChars(30));

				// Each spec is an Int16 selector followed by its value as a double.
				nFlowSpec = br.ReadInt16();
				floatFlowSpec = Convert.ToSingle(br.ReadDouble());
				nRecycleSpec = br.ReadInt16();
				floatRecycleSpec = Convert.ToSingle(br.ReadDouble());
				nBypassSpec = br.ReadInt16();
				floatBypassSpec = Convert.ToSingle(br.ReadDouble());

				//Pumps choices
				nFeedPump = br.ReadInt16();
				nInterpassPump = br.ReadInt16();
				// The pump names are fixed 64-char fields and are the last thing read; any bytes
				// after them are left unread.
				strFeedPump = new string(br.ReadChars(64));
				strInterpassPump = new string(br.ReadChars(64));

				return true;
			}
			catch (Exception ex)
			{
				// Only the message is kept; the original exception's type and stack trace are not
				// carried over.
				throw new ApplicationException(ex.Message);
			}
			finally
			{
				br.Close();
				inStream.Close();
			}
		}

		//Hf 2.4.7 side
		private void ReadCO2Level(BinaryReader br)
		{
			for (int count = 0; count < 3; count++)
			{
                // Three levels, which WriteStripping maps to rows 1, 2 and 4.
                floatCO2Level[count] = Convert.ToSingle(br.ReadDouble());
			}
		}

		//Hf 2.4.7 side
		private void ReadChemRequirement(BinaryReader br)
		{
			// Four values; no write method here uses floatChemRequirement, but they must still be
			// read to keep later fields aligned.
			for (int count = 0; count <= 3; count++)
			{
                floatChemRequirement[count] = Convert.ToSingle(br.ReadDouble());
            }
		}

		//Hf 2.4.7 side
		private void ReadTargetHardness(BinaryReader br)
		{
            for (int count = 0; count <= 3; count++)
				floatTargetHardness[count] = Convert.ToSingle(br.ReadDouble());
		}

		//Hf 2.4.7 side
		private void ReadTargetPH(BinaryReader br)
		{
            for (int count = 0; count <= 3; count++)
				floatTargetPH[count] = Convert.ToSingle(br.ReadDouble());
		}

		//Hf 2.4.7 side
		private void ReadDosingChemical(BinaryReader br)
		{
			for (int count = 0; count <= 3; count++)
			{
				// The file's chemical code 6 becomes 10, the code WriteDosing treats as its
				// hardness case; every other code passes through unchanged, so 3 stays 3.
				nDosingChemical[count] = br.ReadInt16();
				if (nDosingChemical[count] == 6)
					nDosingChemical[count] = 10; // to map to ID correctly
			}
		}

		private void ReadPrintFlag(BinaryReader br)
		{
			// Each flag is one Int16 and is true only for -1, so a stored 1 reads as false.
			for (int count = 0; count <= 14; count++)
				boolPrintFlag[count] = (br.ReadInt16() == -1);
		}

		private void ReadProp(BinaryReader br)
		{
			for (int count = 0; count <= 11; count++)
				boolProp[count] = (br.ReadInt16() == -1);
		}

		private void ReadError(BinaryReader br)
		{
			for (int count = 0; count <= 16; count++)
				boolError[count] = (br.ReadInt16() == -1);
		}

		private bool ReadVersion(BinaryReader br)
		{
			//Read Version Number
            floatversion = br.ReadDouble();

			// Anything below 3.10 is rejected, while 3.10 itself passes; on rejection only the
			// eight bytes of the version have been consumed.
			if (floatversion < 3.10) 
				return false;
			else
				return true; // Ok till here
		}

		private void ReadProjectData(BinaryReader br)
		{
			// Widths are counted in chars as the reader decodes them (64, 66, three of 24, then
			// 255 and 30), followed by four Int16 unit codes. With the reader's default UTF-8
			// decoding, each single-byte character consumes one byte.
			strAnalysisFile = new string(br.ReadChars(64));

			strProject = new string(br.ReadChars(66));
			strClient = new string(br.ReadChars(24));
			strLocation = new string(br.ReadChars(24));
			strEngineer = new string(br.ReadChars(24));
			strComments = new string(br.ReadChars(255));
			strFeedWaterType = new string(br.ReadChars(30));
			nPresUnits = br.ReadInt16();
			nTempUnits = br.ReadInt16();
			nFlowUnits = br.ReadInt16();
			nFluxUnits = br.ReadInt16();
		}

		private void ReadStreamData(BinaryReader br)
		{
			// All 27 stream records are read, though only Streams[0] is written out; each record
			// is six doubles, 19 ion doubles and a 30-char name.
			for (int count = 0; count <= 26; count++)
			{
				Streams[count].floatFlow = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatTemperature = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatPressure = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatPH = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatFouling = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatSDI = Convert.ToSingle(br.ReadDouble());

				//Ions
				Streams[count].floatIons[5] = Convert.ToSingle(br.ReadDouble());
				// The file's ion order is not slot order: the first value goes to slot 5, the
				// second to slot 0, and so on. The slot is what later picks the ion library row in
				// WriteStreamData.
				Streams[count].floatIons[0] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[7] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[3] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[1] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[8] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[2] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[4] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[6] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[14] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[11] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[12] =Convert.ToSingle( br.ReadDouble());
				Streams[count].floatIons[19] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[13] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[10] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[15] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[17] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[21] = Convert.ToSingle(br.ReadDouble());
				Streams[count].floatIons[20] = Convert.ToSingle(br.ReadDouble());
				
				Streams[count].strName = new string(br.ReadChars(30));
			}
		}

		/// <summary>
		/// For each of the two passes, reads a header of four Int16 and six doubles, of which two
		/// doubles are discarded, then six stage records. Each stage holds two Int16, nine kept
		/// doubles, three dropped doubles, 57 ion doubles, an element ID, a SkipRead block and
		/// eight module records of 68 doubles each.
		/// </summary>
		private void ReadArrayData(BinaryReader br)
		{
			//Array
			for (int iPass = 0; iPass < 2; iPass++)
			{
				//Number of stages in single array
				ArrayX[iPass].numBanks = br.ReadInt16();

				//Feed, Perm, Concentrate stream location
				ArrayX[iPass].feedStreamID = br.ReadInt16();
				ArrayX[iPass].permStreamID = br.ReadInt16();
				ArrayX[iPass].concStreamID = br.ReadInt16();

				//Flux decline
				ArrayX[iPass].fluxDecline = Convert.ToSingle(br.ReadDouble());

				//Average system Flux
				br.ReadDouble(); // Average system flux

				//Membrane area
				br.ReadDouble();

				//Average system rejection
				ArrayX[iPass].recovery = Convert.ToSingle(br.ReadDouble());

				//Permeate Flowrate
				ArrayX[iPass].permFlow = Convert.ToSingle(br.ReadDouble());

				//Feedwater Pressure
				ArrayX[iPass].feedPress = Convert.ToSingle(br.ReadDouble());

				//Stage data---array elements
				for (int iStage = 0; iStage < 6; iStage++)
				{
					ArrayX[iPass].stage[iStage].numVessels = br.ReadInt16();
					ArrayX[iPass].stage[iStage].numElements = br.ReadInt16();
					ArrayX[iPass].stage[iStage].age = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].aValue = Convert.ToSingle(br.ReadDouble());

					ArrayX[iPass].stage[iStage].feedFlow = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concFlow = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permFlow = Convert.ToSingle(br.ReadDouble());

					ArrayX[iPass].stage[iStage].feedPress = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concPress = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].dp = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].backPress = Convert.ToSingle(br.ReadDouble());

					//Stage element by-pass stream numbers
					br.ReadDouble();
					br.ReadDouble();
					br.ReadDouble();

					// feedIons, concIons and permIons each use the same slot permutation as
					// ReadStreamData, 19 values apiece.
					ArrayX[iPass].stage[iStage].feedIons[5] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[0] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[7] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[3] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[1] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[8] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[2] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[4] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[6] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[14] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[11] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[12] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[19] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[13] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[10] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[15] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[17] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[21] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].feedIons[20] = Convert.ToSingle(br.ReadDouble());

					ArrayX[iPass].stage[iStage].concIons[5] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[0] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[7] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[3] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[1] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[8] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[2] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[4] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[6] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[14] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[11] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[12] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[19] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[13] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[10] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[15] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[17] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[21] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].concIons[20] = Convert.ToSingle(br.ReadDouble());

					ArrayX[iPass].stage[iStage].permIons[5] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[0] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[7] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[3] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[1] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[8] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[2] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[4] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[6] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[14] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[11] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[12] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[19] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[13] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[10] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[15] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[17] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[21] = Convert.ToSingle(br.ReadDouble());
					ArrayX[iPass].stage[iStage].permIons[20] = Convert.ToSingle(br.ReadDouble());

					// SkipRead must run between the element ID and the module loop, because the
					// block it discards sits there in the file.
					ArrayX[iPass].stage[iStage].elementID = br.ReadInt16();

					SkipRead(br);

					//array modules - don't use
					for (int i = 0; i < 8; i++)
					{
						// Module values are stored in the stage objects, though no write method
						// uses them; each module is 11 doubles followed by 19 each of feed,
						// concentrate and permeate ions.
						ArrayX[iPass].stage[iStage].module[i].beta = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].dp = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedPress = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].netPress = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].flux = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedFlow = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permFlow = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permTDS = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedPH = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permPH = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concPH = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[5] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[0] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[7] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[3] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[1] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[8] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[2] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[4] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[6] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[14] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[11] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[12] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[19] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[13] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[10] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[15] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[17] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[21] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].feedIons[20] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[5] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[0] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[7] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[3] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[1] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[8] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[2] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[4] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[6] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[14] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[11] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[12] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[19] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[13] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[10] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[15] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[17] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[21] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].concIons[20] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[5] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[0] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[7] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[3] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[1] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[8] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[2] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[4] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[6] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[14] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[11] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[12] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[19] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[13] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[10] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[15] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[17] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[21] = Convert.ToSingle(br.ReadDouble());
						ArrayX[iPass].stage[iStage].module[i].permIons[20] = Convert.ToSingle(br.ReadDouble());
                    }
				}
			}
		}

		/// <summary>
		/// Consumes a per-stage block that the converter discards: four Int16, 64 chars in three
		/// fixed fields, and 77 doubles in all (2 + 14 + 24 + 4 + 4 + 24 + 5). Changing any count
		/// shifts every later field of this stage and of all following stages.
		/// </summary>
		private void SkipRead(BinaryReader br)
		{
			br.ReadInt16();
			br.ReadInt16();
			br.ReadInt16();
			br.ReadChars(18);
			br.ReadChars(36);
			br.ReadChars(10);
			br.ReadDouble();
			br.ReadDouble();

			br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble();
			br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble();
			br.ReadDouble(); br.ReadDouble();

			for (int count = 0; count < 24; count++)
			{
				br.ReadDouble();
			}

			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			br.ReadDouble();
			// A single Int16 sits among the doubles here; reading it as a double would consume six
			// extra bytes.
			br.ReadInt16();

			br.ReadDouble(); br.ReadDouble(); br.ReadDouble(); br.ReadDouble();

			for (int count = 0; count < 24; count++)
			{
				br.ReadDouble();
			}

			//Skip bypass
			for (int count = 0; count < 5; count++)
			{
				br.ReadDouble();
			}
		}

        /// <summary>
        /// Follows the same read, write and save sequence as the string overload, but reports
        /// success as a bool and the path through newFileName, with no success message. Section
        /// write errors still show their MessageBox. A version below 3.10 yields false with an
        /// empty name, while read errors escape as ApplicationException.
        /// </summary>
        public bool ConvertProject(string fileName, out string newFileName)
        {
            bool result = false;
            newFileName = string.Empty;

            if (ReadFile(fileName))
            {
                if (WriteData())
                {
                    newFileName = RenameFileName(fileName);
                    if (newFileName != string.Empty)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

		/// <summary>
		/// Chooses a .win path beside the source, with the same folder and base name, then writes
		/// WinflowsDataBase there as XML and clears and disposes it. It returns the path written,
		/// or empty if the user cancels the save dialog or any step throws; in that case the
		/// exception message is shown.
		/// </summary>
		private string RenameFileName(string SourceFileName)
		{
			string sFileName = string.Empty;
			string sFolderName = string.Empty;
			string sNewFileName = string.Empty;
			try
			{
				string dirName = Path.GetDirectoryName(SourceFileName);
				sFileName = Path.GetFileNameWithoutExtension(SourceFileName);
				sFileName = Path.Combine(dirName, sFileName);
				// Example: folder\plant.prj becomes folder\plant.win.
				string sTargetFileName = Path.ChangeExtension(sFileName, ".win");
                sNewFileName = sTargetFileName;
				if (File.Exists(sNewFileName))
				{
					// Yes deletes the existing file before writing; No opens a save dialog for
					// another name. This prompt is in English whatever the language setting.
					DialogResult dResult = MessageBox.Show("File " + sNewFileName + " already exists. Do you want to replace it?", Application.ProductName, MessageBoxButtons.YesNo);
					if (dResult == DialogResult.Yes) // Delete existing file
						File.Delete(sNewFileName);
					else
					{
						//Ask for a target file name
						SaveFileDialog oDialog = new SaveFileDialog();
						oDialog.AddExtension = true;
						oDialog.Filter = "Winflows File (*.win)| *.win";
						// Cancelling returns empty before WriteXml runs, so WinflowsDataBase is
						// left filled and not disposed.
						if (oDialog.ShowDialog() == DialogResult.OK)
							sNewFileName = oDialog.FileName;
						else
                        {
							sNewFileName = string.Empty;
                            return string.Empty;
                        }
					}
				}
                // WriteXml runs before Clear and Dispose, so the saved file holds every table the
                // Write methods filled; afterwards the shared dataset is empty.
                WinflowsData.WinflowsDataBase.WriteXml(sNewFileName);
                WinflowsData.WinflowsDataBase.Clear();
                WinflowsData.WinflowsDataBase.Dispose();
				return sNewFileName;
			}
			catch (Exception ex)
			{
				sNewFileName = string.Empty;
				MessageBox.Show(ex.Message.ToString());
				return sNewFileName;
			}
		}
		#endregion
	}

}
