/*
 * Keeps the numbered process streams in WinflowsData.streams and works out their water chemistry:
 * copying, splitting and mixing streams, and turning a stream's 34-slot molal ion array into
 * report tables and scaling indices. Mixing averages the two inputs by water mass, then
 * ChargeBalance runs a Newton search on molalH, calling GetDerivatives for each step and
 * GetPrincipalSepcies to split the 19 totals from GetTotalSpecies back into ion slots, until the
 * charge balance is within 1e-13 or the retry count passes 30. The report and saturation methods
 * convert molal values to mg/L, meq/L and ppm as CaCO3 through a density that depends on
 * Globals.Temperature, so that shared temperature must hold the right value first; MixStream and
 * GetStreamCompositionForOutput(int) both write it. The STRM_ constants name stream slots, and
 * many of them also serve as ion slots, PrincipalSpecies rows, IonIDs and counts inside the
 * chemistry code.
 */
using System;
using System.Collections;
using System.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
	/// <summary>
	/// Has no instance state; apart from the constants its only field is StreamDensity. Its methods
	/// read and write the shared WinflowsData.streams slots, MasterData.PrincipalSpecies and
	/// Globals.Temperature, so a result depends on what other code has left in those places.
	/// </summary>
	public static class StreamsHelper
	{
		/// <summary>
		/// Streams the reports name: the raw feed and the product, concentrate and split
		/// permeates.
		/// </summary>
		public enum StreamIndex
		{
			/// <summary>
			/// Each member's value is the stream slot it names: Raw 0, Product 33, Concentrate 34,
			/// SplitPerm1 46 and SplitPerm2 47. A member cast to int can therefore be passed
			/// straight to the stream methods below.
			/// </summary>
			Raw = 0,
			Product = STRM_PRODUCT,
			Concentrate = STRM_CONCENTRATE,
			SplitPerm1 = STRM_SPLIT_1,
			SplitPerm2 = STRM_SPLIT_2
		}

		/// <summary>
		/// Written only by GetStreamCompositionForOutput(int), which stores the stream slot number
		/// it was given; no method in this class reads it back.
		/// </summary>
		public static int StreamDensity;

		#region Complete
		/// <summary>
		/// Copies pH, pressure, SDI, temperature, alkalinity, the first 34 ion slots and usually
		/// the flow from one stream slot to another. If either index falls outside 0 to 76, the
		/// call returns without changing anything and raises no error.
		/// </summary>
		public static void CopyStream(int source, int destination, bool copyStreamName = false)
		{
			if ( source < 0 || source >= MAX_INTERNAL_STREAMS
				|| destination < 0 || destination >= MAX_INTERNAL_STREAMS )
				return;

			// The flow is left alone only when a permeate bypass is on, the destination is
			// STRM_PRODUCT (slot 33), and isEDI, isThreePass and isThreePassInter are all false;
			// the other fields are still copied. For example, with IsByPassPerm1 set and those
			// three flags clear, copying into slot 33 keeps the product's existing flow.
			if (!(((FlowsheetData.IsByPassPerm1) || (FlowsheetData.IsByPassPerm2)) && ((destination == STRM_PRODUCT) && (!FlowsheetData.isEDI) && (!FlowsheetData.isThreePass)) && (!FlowsheetData.isThreePassInter)))
				WinflowsData.streams[destination].Flow		= WinflowsData.streams[source].Flow;

			WinflowsData.streams[destination].PH		= WinflowsData.streams[source].PH;
			WinflowsData.streams[destination].Pressure	= WinflowsData.streams[source].Pressure;
			WinflowsData.streams[destination].SDI		= WinflowsData.streams[source].SDI;
			WinflowsData.streams[destination].Temperature = WinflowsData.streams[source].Temperature;
			WinflowsData.streams[destination].Alkalinity = WinflowsData.streams[source].Alkalinity;

			// STRM_CONCENTRATE (34) serves here as the ion count, so slots 0 to 33 are copied into
			// the destination's existing array. Both arrays need at least 34 entries, or
			// Array.Copy throws.
			Array.Copy(WinflowsData.streams[source].Ions, WinflowsData.streams[destination].Ions, STRM_CONCENTRATE);

			// With the default false, the destination keeps its own Name.
			if (copyStreamName)			
				WinflowsData.streams[destination].Name = WinflowsData.streams[source].Name;
		}
		/// <summary>
		/// Mixes stream1 and stream2 into destination. Solute totals and ionic strength are
		/// averaged by water mass flow, temperature by solution mass, and pH by alkalinity times
		/// water mass. ChargeBalance then re-speciates the mixture, and the result is written with
		/// the summed flow. Out-of-range indices return without change.
		/// </summary>
		public static void MixStream(int stream1, int stream2, int destination)
		{
			if ( stream1 < 0 || stream1 >= MAX_INTERNAL_STREAMS
				|| stream2 < 0 || stream2 >= MAX_INTERNAL_STREAMS
				|| destination < 0 || destination >= MAX_INTERNAL_STREAMS )
				return;

			float temperature;
			double density_1, density_2;
			double ionicStrength1, ionicStrength2;

			// x1 is the weight percent of solute, worked out from the stream's ion array.
			// density_1 is taken at that percent and at the stream's own temperature.
			double x1 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(WinflowsData.streams[stream1].Ions));
			density_1 = Chemistry.DensityFromMolal(x1, WinflowsData.streams[stream1].Temperature);
			// waterMassFlow1 is the water mass flow of stream 1. For example, flow 10 at density 1000 with 2
			// % solute gives 10 x 1000 x 0.98 = 9800.
			double waterMassFlow1 = WinflowsData.streams[stream1].Flow * density_1 * (1.0 - 0.01f * x1);

			// A NaN, infinite or non-positive waterMassFlow1 is clamped to 0, so stream 1 then contributes
			// nothing to the weighted averages.
			if (!(!double.IsNaN(waterMassFlow1) && !double.IsInfinity(waterMassFlow1)) || waterMassFlow1 <= 0)
				waterMassFlow1 = 0;

			double x2 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(WinflowsData.streams[stream2].Ions));
			density_2 = Chemistry.DensityFromMolal(x2 , WinflowsData.streams[stream2].Temperature);
			// waterMassFlow2 is not clamped yet, because the zero-or-NaN test just below must see
			// the raw value to choose the copy branch.
			double waterMassFlow2 = WinflowsData.streams[stream2].Flow * density_2 * (1.0 - 0.01f * x2);

			// When stream 2 has no water mass, destination becomes a plain copy of stream 1 and
			// keeps its own name. If waterMassFlow1 is also 0 on the other branch, the divisions by waterMassFlow1 + waterMassFlow2
			// give NaN.
			if (waterMassFlow2 == 0 || double.IsNaN(waterMassFlow2))
			{
				CopyStream(stream1,destination,false);
			}
			else
			{				
				// This branch is reached only when waterMassFlow2 is non-zero and not NaN, so this
				// clamp catches infinite or negative values and sets them to 0.
				if (!(!double.IsNaN(waterMassFlow2) && !double.IsInfinity(waterMassFlow2)) || waterMassFlow2 <= 0)
					waterMassFlow2 = 0;

				// The 19-entry arrays follow the GetTotalSpecies layout. The two allocated first
				// are replaced by the arrays that GetTotalSpecies returns.
				double[] totalSpecies = new double[19];
				double[] totalSpecies2 = new double[19];
				double[] totalSpeciesMix = new double[19];
				totalSpecies = StreamsHelper.GetTotalSpecies(WinflowsData.streams[stream1].Ions);
				totalSpecies2 = StreamsHelper.GetTotalSpecies(WinflowsData.streams[stream2].Ions);
				// Each total is a mean weighted by water mass. For example, 0.01 molal at water
				// mass 100 and 0.02 molal at 300 give (1 + 6) / 400 = 0.0175.
				for (int i = 0; i < 19; i++)
					totalSpeciesMix[i] = (totalSpecies[i]*waterMassFlow1 + totalSpecies2[i]*waterMassFlow2)/(waterMassFlow1 + waterMassFlow2);

				// Temperature is weighted by total solution mass (water mass flow divided by the water
				// fraction). For example, 100 kg at 20 and 300 kg at 30 give (2000 + 9000) / 400 =
				// 27.5.
				temperature = (float)((WinflowsData.streams[stream1].Temperature*waterMassFlow1/(1.0 - 0.01f * x1)+WinflowsData.streams[stream2].Temperature*waterMassFlow2/(1.0 - 0.01f * x2))/(waterMassFlow1/(1.0 - 0.01f * x1) + waterMassFlow2/(1.0 - 0.01f * x2)));

				ionicStrength1 = StreamsHelper.CalculateStreamIS(WinflowsData.streams[stream1].Ions);
				// Ionic strength is clamped to 0 when it is invalid, the same way as the water mass flows.
				if (!(!double.IsNaN(ionicStrength1) && !double.IsInfinity(ionicStrength1)) || ionicStrength1 <= 0)
					ionicStrength1 = 0;

				ionicStrength2 = StreamsHelper.CalculateStreamIS(WinflowsData.streams[stream2].Ions);
				if (!(!double.IsNaN(ionicStrength2) && !double.IsInfinity(ionicStrength2)) || ionicStrength2 <= 0)
					ionicStrength2 = 0;

				// Weighted like the totals, so 0.1 at weight 100 and 0.3 at weight 300 give (10 +
				// 90) / 400 = 0.25. The value is only passed on as the ionic-strength guess for
				// CalculateActCoefAndKii and ChargeBalance.
				double ionicStrengthMix = (ionicStrength1*waterMassFlow1 + ionicStrength2*waterMassFlow2) / (waterMassFlow1 + waterMassFlow2) ;

				double alk_1 = 0, alk_2 = 0, alkCaCO3 = 0;

				double BackupGlobalTemperature = Globals.Temperature;
				// GetStreamAlkalinity reads Globals.Temperature for its density, so the shared
				// temperature is set to each input stream's own temperature just before that
				// stream's call.
				Globals.Temperature = WinflowsData.streams[stream1].Temperature;
				alk_1 = GetStreamAlkalinity(WinflowsData.streams[stream1].Ions, out alkCaCO3);
				// An invalid or non-positive alkalinity is replaced by 1 rather than 0. That
				// stream then still takes part in the pH average, with its plain water-mass
				// weight.
				if (!(!double.IsNaN(alk_1) && !double.IsInfinity(alk_1)) || alk_1 <= 0)
					alk_1 = 1;

				alkCaCO3 = 0;

				Globals.Temperature = WinflowsData.streams[stream2].Temperature;
				alk_2 = GetStreamAlkalinity(WinflowsData.streams[stream2].Ions, out alkCaCO3);
				if (!(!double.IsNaN(alk_2) && !double.IsInfinity(alk_2)) || alk_2 <= 0)
					alk_2 = 1;

				// For example, pH 7 with alkalinity 1 and water mass 100, against pH 8 with
				// alkalinity 3 and water mass 300, gives (700 + 7200) / (900 + 100) = 7.9.
				double pHMix = (alk_1*WinflowsData.streams[stream1].PH*waterMassFlow1 + alk_2*WinflowsData.streams[stream2].PH*waterMassFlow2)/(waterMassFlow2*alk_2+waterMassFlow1*alk_1);

				// Runs CalculateActCoefAndKii for the mixture's ionic strength and temperature
				// before PrincipalSpecies[0,5] is read on the next line.
				Utilities.CalculateActCoefAndKii(ionicStrengthMix, temperature, true);

				// Turns the weighted pH into a starting molalH. This is the inverse of the pH
				// formula at the end of ChargeBalance: for example, pH 7 with
				// PrincipalSpecies[0,5] equal to 1 gives 1e-7.
				double molalHMix = Math.Pow(10,-((float)pHMix + Math.Log10(MasterData.PrincipalSpecies[0,5])));

				double[] ionsMix = new double[STRM_CONCENTRATE];
				float pHMix1 = 0.0f;
				
				// ChargeBalance reads Globals.Temperature on every pass, so the mixed temperature
				// is set before the call. It is still set after MixStream returns, and any later
				// code that reads it sees that value.
				Globals.Temperature = temperature;

				// ionsMix is the balanced 34-slot array, and pHMix1 is the pH recomputed from its
				// final molalH. The weighted pHMix only seeds the search and is not stored.
				ionsMix = ChargeBalance(totalSpeciesMix,molalHMix,(float)ionicStrengthMix, out pHMix1);

				double x3 = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ionsMix));
				double z3 = Chemistry.DensityFromMolal(x3 , temperature);
				
				// Water mass divided by density and by water fraction gives back each input's
				// volumetric flow. So flowMix is Flow1 + Flow2 when neither weight was clamped:
				// flows 10 and 5 give 15. An input whose weight was clamped to 0 adds nothing.
				double flowMix = waterMassFlow1 / density_1 / (1.0 - 0.01 * x1) + waterMassFlow2 / density_2 / (1.0 - 0.01 * x2);

				if (double.IsNaN(flowMix))
					flowMix = 0;

				WinflowsData.streams[destination].Temperature = temperature;
				
				WinflowsData.streams[destination].Flow = (float)flowMix;
				WinflowsData.streams[destination].PH = (float)pHMix1;
				
				// Pressure and SDI change only when the mix has flow. The destination keeps its
				// current pressure unless stream 2's is lower; stream 1's pressure is never
				// compared.
				if (flowMix > 0.0)
				{
					// SDI is weighted by each input's share of the mixed flow. For example, flows
					// 10 and 5 with SDI 3 and 6 give 10/15 x 3 + 5/15 x 6 = 4.
					float ratioStream1 = WinflowsData.streams[stream1].Flow / (float)flowMix;
					float ratioStream2 = 1 - ratioStream1; 

					if (WinflowsData.streams[destination].Pressure > WinflowsData.streams[stream2].Pressure)
						WinflowsData.streams[destination].Pressure = WinflowsData.streams[stream2].Pressure;
					
					WinflowsData.streams[destination].SDI = WinflowsData.streams[stream1].SDI * ratioStream1 + WinflowsData.streams[stream2].SDI * ratioStream2;
				}

				// Writes slot by slot into the destination's existing Ions array rather than
				// replacing the array.
				for (int i = 0; i < STRM_CONCENTRATE; i++)
					WinflowsData.streams[destination].Ions[i] = ionsMix[i];

				double alkMix = 0.0;
				alk_1 = 0;
				// Alkalinity is recomputed from the balanced ions, with Globals.Temperature still
				// holding the mixed temperature.
				alkMix = GetStreamAlkalinity(WinflowsData.streams[destination].Ions, out alk_1);
				WinflowsData.streams[destination].Alkalinity = alkMix;
			}
		}
		/// <summary>
		/// Finds the molalH at which the speciated totals have zero net charge, and returns the
		/// 34-slot ion array with its pH. guessIS is passed to CalculateActCoefAndKii on every
		/// pass; calculatedIS is compared with it but never replaces it. The loop ends when the
		/// absolute charge balance is at most 1e-13, or breaks once counter exceeds 30
		/// (STRM_TOTAL_PERM used as a cap). A break returns the ions from the last pass that
		/// reached GetPrincipalSepcies.
		/// </summary>
		public static double[] ChargeBalance(double[] totalSpecies, double molalH, float guessIS, out float pH)
		{
			double[] ions = new double[STRM_CONCENTRATE];
			double derivative = 0.0;
			double chargeBalance = 0.0;
			float calculatedIS = 0.0f;

			int counter = 0;

			do {
				if (counter > STRM_TOTAL_PERM)
					break;

				Utilities.CalculateActCoefAndKii(guessIS, Globals.Temperature, true);
				// On the first pass chargeBalance is 0, so GetDerivatives returns molalH unchanged
				// and the species are first worked out at the starting guess. Later passes take a
				// Newton step from the latest balance.
				derivative = StreamsHelper.GetDerivatives(totalSpecies, molalH, chargeBalance);

				// A negative step is never used as molalH. Instead, molalH is scaled by 10 as
				// below, and this path does not add to counter; only the two paths below count
				// toward the cap.
				if (derivative < 0) 
				{
					// Make sure that molalH > 0.0
					if (chargeBalance > 0)
					{
						// Reduce molalH by a factor of 10.
						molalH /= 10;
					}
					else 
					{
						// Increase molalH by a factor of 10.
						molalH *= 10;
					}
				}
				else if (derivative >= 1)
				{
					// A step to 1 molal or more restarts the search from 1e-13 and counts as one
					// retry.
					counter++;
					molalH = 1E-13;
				}
				else{
					// A step between 0 and 1 is tried: species, ionic strength and charge balance
					// are all recomputed at that value.
					ions = StreamsHelper.GetPrincipalSepcies(totalSpecies, derivative);

					calculatedIS = (float)Chemistry.IonicStrengthMolal(ions);
					chargeBalance = StreamsHelper.CalculateStreamChargeBalance(ions);

					// For example, calculatedIS 0.105 against guessIS 0.1 is a 5% gap, over the 3%
					// limit. The step then becomes the next molalH and is counted even when the
					// balance is already small, but only the while condition decides whether the
					// loop ends.
					if (Math.Abs(calculatedIS - guessIS)/ guessIS > 0.03 || Math.Abs(chargeBalance) > 1e-13) {
						// Check point IS 
						counter++;
						molalH = derivative ;
					}
				}
			}
			while (Math.Abs(chargeBalance) > 1e-13);

			// pH is taken from the final ions[0] times PrincipalSpecies[0,5]; 1e-8 with a factor
			// of 1 gives pH 8.
			pH = -(float)Math.Log10(ions[0] * MasterData.PrincipalSpecies[0,5]);

			return ions;
		}

		/// <summary>
		/// Sums the molal column over three rows chosen by table size: IonIDs 20 to 22 for a 23-row
		/// table, 32 to 34 otherwise. When FlowsheetData.isEDIStandAlone is set, the rows are still
		/// selected but not summed, and 0 is returned.
		/// </summary>
		public static double GetTotalCarbon(DataTable composition)
		{
			double totalCarbon = 0;
			DataRow[] DRows = null;

			if (composition.Rows.Count == 23)
				DRows = composition.Select("IonID = 20 or IonID = 21 or IonID = 22");
			else
				DRows = composition.Select("IonID = 32 or IonID = 33 or IonID = 34");
			
			if (!FlowsheetData.isEDIStandAlone){
			foreach (DataRow r in DRows)
				totalCarbon += Convert.ToDouble(r["molal"]);
			}
			return totalCarbon;
		}

		/// <summary>
		/// Adds ion slots 31, 32 and 33, which GetPrincipalSepcies fills with HCO3, CO2 and CO3. A
		/// null array gives 0. Because the loop tests the index instead of reading the slots
		/// directly, a shorter array adds only the slots it has and does not throw. The other array
		/// overloads below follow the same pattern.
		/// </summary>
		public static double GetTotalCarbon(double[] ions)
		{
			double totalCarbon = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
					if ( i == 31 || i == 32 || i == 33)
						totalCarbon += ions[i];

			return totalCarbon;
		}

		public static double GetTotalNH3(DataTable composition)
		{
			double totalNH3 = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 6 or ionid = 7");

			foreach (DataRow r in DRows)
				totalNH3 += Convert.ToDouble(r["molal"]);
			
			return totalNH3;
		}

		/// <summary>
		/// Slots 5 and 6 hold NH3 and NH4 in the GetPrincipalSepcies layout.
		/// </summary>
		public static double GetTotalNH3(double[] ions)
		{
			double totalNH3 = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
					if ( i == 5 || i == 6 )
						totalNH3 += ions[i];

			return totalNH3;
		}

		/// <summary>
		/// IonIDs 13 and 14 match ion slots 12 and 13.
		/// </summary>
		public static double GetTotalSO4(DataTable composition)
		{
			double totalSO4 = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 13 or ionid = 14");

			foreach (DataRow r in DRows)
				totalSO4 += Convert.ToDouble(r["molal"]);
			
			return totalSO4;
		}

		/// <summary>
		/// Slots 12 and 13 hold SO4 and HSO4 in the GetPrincipalSepcies layout.
		/// </summary>
		public static double GetTotalSO4(double[] ions)
		{
			double totalSO4 = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
					if ( i == 12 || i == 13 )
						totalSO4 += ions[i];

			return totalSO4;
		}

		/// <summary>
		/// IonIDs 16 and 17 match ion slots 15 and 16.
		/// </summary>
		public static double GetTotalF(DataTable composition)
		{
			double totalF = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 16 or ionid = 17");

			foreach (DataRow r in DRows)
				totalF += Convert.ToDouble(r["molal"]);
			
			return totalF;
		}

		/// <summary>
		/// Slots 15 and 16 hold F and HF.
		/// </summary>
		public static double GetTotalF(double[] ions)
		{
			double totalF = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
					if ( i == 15 || i == 16 )
						totalF += ions[i];

			return totalF;
		}

		/// <summary>
		/// IonIDs 20 to 23 match ion slots 19 to 22.
		/// </summary>
		public static double GetTotalPO4(DataTable composition)
		{
			double totalPO4 = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 20 or ionid = 21 or ionid = 22 or ionid = 23");

			foreach (DataRow r in DRows)
				totalPO4 += Convert.ToDouble(r["molal"]);
			
			return totalPO4;
		}

		/// <summary>
		/// Slots 19 to 22 hold PO4, HPO4, H2PO4 and H3PO4.
		/// </summary>
		public static double GetTotalPO4(double[] ions)
		{
			double totalPO4 = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
				{
					if ( i == 19 || i == 20 || i == 21 || i == 22 )
						totalPO4 += ions[i];
				}
					

			return totalPO4;
		}

		/// <summary>
		/// IonIDs 24 and 25 match ion slots 23 and 24.
		/// </summary>
		public static double GetTotalB(DataTable composition)
		{
			double totalB = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 24 or ionid = 25");

			foreach (DataRow r in DRows)
				totalB += Convert.ToDouble(r["molal"]);
			
			return totalB;
		}

		/// <summary>
		/// Slots 23 and 24 hold H2BO3 and H3BO3.
		/// </summary>
		public static double GetTotalB(double[] ions)
		{
			double totalB = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
					if ( i == 23 || i == 24 )
						totalB += ions[i];

			return totalB;
		}

		/// <summary>
		/// IonIDs 26 to 28 match ion slots 25 to 27.
		/// </summary>
		public static double GetTotalSiO2(DataTable composition)
		{
			double totalSiO2 = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 26 or ionid = 27 or ionid = 28");

			foreach (DataRow r in DRows)
				totalSiO2 += Convert.ToDouble(r["molal"]);
			
			return totalSiO2;
		}

		/// <summary>
		/// Slots 25 to 27 hold H2SiO4, H3SiO4 and H4SiO4.
		/// </summary>
		public static double GetTotalSiO2(double[] ions)
		{
			double totalSiO2 = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
				{
					if ( i == 25 || i == 26 || i == 27 )
						totalSiO2 += ions[i];
				}
					

			return totalSiO2;
		}

		/// <summary>
		/// Returns the molal value in slot 27 (H4SiO4 in the GetPrincipalSepcies layout), converted
		/// by IonHelper.GetMolaltoIONValue with IonID 18 and that ion's molar weight. The density
		/// comes from Globals.Temperature, not from a stream, so the caller must have set it.
		/// GetStreamSiO2Sat passes the result on to Chemistry.CalculateSiO2Saturation.
		/// </summary>
		public static double CalculateSilicaSaturation(double[] Ion)
		{
			double gramsolutePerKgWater = 0.0f;
			double percentSolute = 0.0f;
			double density = 0.0f;
			gramsolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(Ion);
			percentSolute        = Chemistry.WeightPercentSolute(gramsolutePerKgWater);	
			density = Chemistry.DensityFromMolal(percentSolute, Globals.Temperature);
			// The density is divided by 1000 and multiplied by the water fraction. For example,
			// 1020 with 3% solute gives 1.02 x 0.97 = 0.9894. The same scaling appears in the
			// alkalinity, report and Stiff-Davis methods.
			density = density /1000 * (1.0f - 0.01f * percentSolute);
			double SiO2 = 0.0f;
			// If Ion has fewer than 28 entries, the loop never reaches slot 27 and the value stays
			// 0.
			for (int i=0; i<Ion.Length; i++)
			{
				if (i == 27)
				{
					SiO2 = Ion[i];
					break;
				}
			}
			SiO2 = IonHelper.GetMolaltoIONValue(18, SiO2, density, IonHelper.GetIonMolWt(18));
			return SiO2;
		}

		/// <summary>
		/// IonIDs 29 to 31 match ion slots 28 to 30.
		/// </summary>
		public static double GetTotalH2S(DataTable composition)
		{
			double totalF = 0;
		
			DataRow[] DRows = composition.Select("Ionid = 29 or ionid = 30 or ionid = 31");

			foreach (DataRow r in DRows)
				totalF += Convert.ToDouble(r["molal"]);
			
			return totalF;
		}

		/// <summary>
		/// Slots 28 to 30 hold S, HS and H2S. GetPrincipalSepcies always writes 0 to slot 28.
		/// </summary>
		public static double GetTotalH2S(double[] ions)
		{
			double totalF = 0;
			if (ions != null)
				for (int i=0; i<ions.Length ;i++)
				{
					if ( i == 28 || i == 29 || i == 30 )
						totalF += ions[i];
				}
					

			return totalF;
		}

		/// <summary>
		/// Builds the 19 totals from a composition table in the same order as the array overload. A
		/// single-ion entry reads IonID = slot + 1 (totalSpecies[0] from IonID 2), and each family
		/// entry uses the table getters above. Each Select(...)[0] throws IndexOutOfRangeException
		/// when the table has no row with that IonID.
		/// </summary>
		public static double[] GetTotalSpecies(DataTable composition)
		{
			double totalCarbon = 0;
			double totalNH3 = 0;
			double totalSO4 = 0;
			double totalF = 0;
			double totalPO4 = 0;
			double totalB = 0;
			double totalSiO2 = 0;
			double totalH2S = 0;

			double[] totalSpecies = new double[19];

			totalCarbon = StreamsHelper.GetTotalCarbon(composition);
			totalNH3 = StreamsHelper.GetTotalNH3(composition);
			totalSO4 = StreamsHelper.GetTotalSO4(composition);
			totalF = StreamsHelper.GetTotalF(composition);
			totalPO4 = StreamsHelper.GetTotalPO4(composition);
			totalB = StreamsHelper.GetTotalB(composition);
			totalSiO2 = StreamsHelper.GetTotalSiO2(composition);
			totalH2S = StreamsHelper.GetTotalH2S(composition);

			totalSpecies[0] = Convert.ToDouble(composition.Select("Ionid = 2")[0]["Molal"]);
			totalSpecies[1] = Convert.ToDouble(composition.Select("Ionid = 3")[0]["Molal"]);
			totalSpecies[2] = Convert.ToDouble(composition.Select("Ionid = 4")[0]["Molal"]);
			totalSpecies[3] = Convert.ToDouble(composition.Select("Ionid = 5")[0]["Molal"]);
			totalSpecies[4] = totalNH3;
			totalSpecies[5] = Convert.ToDouble(composition.Select("Ionid = 8")[0]["Molal"]);
			totalSpecies[6] = Convert.ToDouble(composition.Select("Ionid = 9")[0]["Molal"]);
			totalSpecies[7] = Convert.ToDouble(composition.Select("Ionid = 10")[0]["Molal"]);
			totalSpecies[8] = Convert.ToDouble(composition.Select("Ionid = 11")[0]["Molal"]);
			totalSpecies[9] = totalSO4;
			totalSpecies[10] = Convert.ToDouble(composition.Select("Ionid = 15")[0]["Molal"]);
			totalSpecies[11] = totalF;
			totalSpecies[12] = Convert.ToDouble(composition.Select("Ionid = 18")[0]["Molal"]);
			totalSpecies[13] = Convert.ToDouble(composition.Select("Ionid = 19")[0]["Molal"]);
			totalSpecies[14] = totalPO4;
			totalSpecies[15] = totalB;
			totalSpecies[16] = totalSiO2;
			totalSpecies[17] = totalH2S;
			totalSpecies[18] = totalCarbon;

			return totalSpecies;
		}

		/// <summary>
		/// Collapses the 34-slot ion array into 19 totals. Single ions are copied (slots 1 to 4, 7
		/// to 10, 14, 17 and 18), and each acid-base family is summed into one entry, with carbon
		/// last at index 18. Slots 0 and 11 are not carried over; GetPrincipalSepcies rebuilds them
		/// from molalH. A null array throws at ions[1], and fewer than 19 entries throws as well.
		/// </summary>
		public static double[] GetTotalSpecies(double[] ions)
		{
			float totalCarbon = 0;
			float totalNH3 = 0;
			float totalSO4 = 0;
			float totalF = 0;
			float totalPO4 = 0;
			float totalB = 0;
			float totalSiO2 = 0;
			float totalH2S = 0;

			double[] totalSpecies = new double[19];

			// The family sums pass through float, so they keep only about seven significant
			// digits, while the copied single ions stay double.
			totalCarbon = (float)StreamsHelper.GetTotalCarbon(ions);
			totalNH3 = (float)StreamsHelper.GetTotalNH3(ions);
			totalSO4 = (float)StreamsHelper.GetTotalSO4(ions);
			totalF = (float)StreamsHelper.GetTotalF(ions);
			totalPO4 = (float)StreamsHelper.GetTotalPO4(ions);
			totalB = (float)StreamsHelper.GetTotalB(ions);
			totalSiO2 = (float)StreamsHelper.GetTotalSiO2(ions);
			totalH2S = (float)StreamsHelper.GetTotalH2S(ions);

			totalSpecies[0] = ions[1];
			totalSpecies[1] = ions[2];
			totalSpecies[2] = ions[3];
			totalSpecies[3] = ions[4];
			totalSpecies[4] = totalNH3;
			totalSpecies[5] = ions[7];
			totalSpecies[6] = ions[8];
			totalSpecies[7] = ions[9];
			totalSpecies[8] = ions[10];
			totalSpecies[9] = totalSO4;
			totalSpecies[10] = ions[14];
			totalSpecies[11] = totalF;
			totalSpecies[12] = ions[17];
			totalSpecies[13] = ions[18];
			totalSpecies[14] = totalPO4;
			totalSpecies[15] = totalB;
			totalSpecies[16] = totalSiO2;
			totalSpecies[17] = totalH2S;
			totalSpecies[18] = totalCarbon;

			return totalSpecies;
		}

		/// <summary>
		/// Uses the same split as the two-argument overload, except that a positive targetCO2,
		/// targetNH3 or targetH2S fixes that neutral species and derives its partners from molalH,
		/// ignoring the stored total. Targets of zero or below give the same result as the
		/// two-argument overload.
		/// </summary>
		public static double[] GetPrincipalSepcies(double[] totalSpecies, double molalH, 
			double targetCO2, double targetH2S, double targetNH3)
		{
			double[] ion = new double[STRM_CONCENTRATE];
			double CO3;
			double HCO3;
			double CO2;
			double NH3;
			double NH4;
			double SO4;
			double HSO4;
			double F;
			double HF;
			double PO4;
			double HPO4;
			double H2PO4;
			double H3PO4;
			double H2BO3;
			double H3BO3;
			double H2SiO4;
			double H3SiO4;
			double H4SiO4;
			double S;
			double HS;
			double H2S;
			double OH;

			// Calculate carbonate species
			if (targetCO2 > 0) {
				// With CO2 fixed, HCO3 = CO2 x row 31 / molalH and CO3 = CO2 x row 31 x row 33 /
				// molalH², all from column 3. The carbon total in totalSpecies[18] is not used.
				CO3 = (targetCO2 * MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] * MasterData.PrincipalSpecies[STRM_PRODUCT,3] / Math.Pow(molalH,2));
				HCO3 = (targetCO2 * MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] / molalH);
				CO2 = (targetCO2);
			}
			else {
				CO3 = totalSpecies[18] / (1 + molalH/MasterData.PrincipalSpecies[STRM_PRODUCT,3] + Math.Pow(molalH,2)/MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] / MasterData.PrincipalSpecies[STRM_PRODUCT,3]);
				HCO3 = CO3 * molalH / MasterData.PrincipalSpecies[STRM_PRODUCT,3];
				CO2 = totalSpecies[18] - CO3 - HCO3;
			}

			// Calculate NH3
			if (targetNH3 > 0)
			{
				// With NH3 fixed, NH4 = targetNH3 x molalH / PrincipalSpecies[5,3].
				NH4 = targetNH3 * molalH / MasterData.PrincipalSpecies[5,3];
				NH3 = targetNH3;
			}
			else
			{
				NH4 = totalSpecies[4] / (1 + MasterData.PrincipalSpecies[5,3] / molalH);
				NH3 = totalSpecies[4] - NH4;
			}
			
			// Calculate SO4
			HSO4 = totalSpecies[9] / (1 + MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3]/molalH);
			SO4 = totalSpecies[9] - HSO4;
			
			// Calculate F
			HF = totalSpecies[STRM_STRIPPED_INTERPASS] / (1 + MasterData.PrincipalSpecies[15,3]/molalH);
			F = totalSpecies[STRM_STRIPPED_INTERPASS] - HF;

			// Calculate PO4
			PO4 = totalSpecies[14] / (1 + molalH/MasterData.PrincipalSpecies[19,3] + Math.Pow(molalH,2)/MasterData.PrincipalSpecies[19,3]/MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + Math.Pow(molalH,3) / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			HPO4 = totalSpecies[14] / (MasterData.PrincipalSpecies[19,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3]  / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			H2PO4 = totalSpecies[14] / (MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] * MasterData.PrincipalSpecies[19,3] / Math.Pow(molalH,2) + MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			H3PO4 = totalSpecies[14] - PO4 - HPO4 - H2PO4;

			// Calculate B
			H3BO3 = totalSpecies[15] / (1 + MasterData.PrincipalSpecies[STRM_DOSED_PREPROD,3] / molalH);
			H2BO3 = totalSpecies[15] - H3BO3;

			// Calculate SiO2
			H2SiO4 = totalSpecies[16] / (1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] + Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3] / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3]);
			H3SiO4 = H2SiO4 * molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3];
			H4SiO4 = totalSpecies[16] - H2SiO4 - H3SiO4;

			// Calculate H2S
			if (targetH2S > 0)
			{
				// With H2S fixed, HS = targetH2S x PrincipalSpecies[29,3] / molalH, and S is 0 as
				// in the other branch.
				S = 0;
				H2S = targetH2S;
				HS = targetH2S * MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3] / molalH;
			}
			else
			{
				S = 0;
				H2S = totalSpecies[17] / (1 + MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3]/molalH);
				HS = totalSpecies[17] - H2S;
			}

			// Calculate OH
			OH = MasterData.PrincipalSpecies[0,3] / molalH;

			ion[0] = molalH;
			ion[1] = totalSpecies[0];
			ion[2] = totalSpecies[1];
			ion[3] = totalSpecies[2];
			ion[4] = totalSpecies[3];
			ion[5] = NH3;
			ion[6] = NH4;
			ion[7] = totalSpecies[5];
			ion[8] = totalSpecies[6];
			ion[9] = totalSpecies[7];
			ion[10] = totalSpecies[8];
			ion[11] = OH;
			ion[12] = SO4;
			ion[13] = HSO4;
			ion[14] = totalSpecies[10];
			ion[15] = F;
			ion[16] = HF;
			ion[17] = totalSpecies[12];
			ion[18] = totalSpecies[13];
			ion[19] = PO4;
			ion[20] = HPO4;
			ion[21] = H2PO4;
			ion[22] = H3PO4;
			ion[23] = H2BO3;
			ion[24] = H3BO3;
			ion[25] = H2SiO4;
			ion[26] = H3SiO4;
			ion[27] = H4SiO4;
			ion[28] = S;
			ion[29] = HS;
			ion[30] = H2S;
			ion[31] = HCO3;
			ion[32] = CO2;
			ion[33] = CO3;

			return ion;
		}

		/// <summary>
		/// Newton step like the three-argument overload. A positive target swaps that family's term
		/// for the slope of its fixed-species form; with all targets at zero or below, every term
		/// matches the three-argument overload.
		/// </summary>
		public static double GetDerivatives(double[] totSpecies, double molalH, 
			double chargeBalance, double targetCO2, double targetH2S, double targetNH3)
		{
			double derivative = 0.0f;
			double[] x = new double[15];
			x[0] = 1;
			x[1] = MasterData.PrincipalSpecies[0,3] / Math.Pow(molalH,2);

			if (targetCO2 > 0) {
				x[2] = 2 * targetCO2 * MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3]*MasterData.PrincipalSpecies[STRM_PRODUCT,3] / Math.Pow(molalH,3);
				x[3] = targetCO2 * MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] / Math.Pow(molalH,2);
			}
			else {
				x[2] = 2 * totSpecies[18] * (2 * molalH / MasterData.PrincipalSpecies[STRM_PRODUCT,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] + 1 / MasterData.PrincipalSpecies[STRM_PRODUCT,3]) / Math.Pow((Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_PRODUCT,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] + 1 + molalH / MasterData.PrincipalSpecies[STRM_PRODUCT,3]), 2);
				x[3] = totSpecies[18] * (-MasterData.PrincipalSpecies[STRM_PRODUCT,3] / Math.Pow(molalH,2) + 1 / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3]) / Math.Pow(( MasterData.PrincipalSpecies[STRM_PRODUCT,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3]),2);
			}
			if (targetNH3 > 0)
				x[4] = targetNH3 / MasterData.PrincipalSpecies[5,3];
			else 
				x[4] = -totSpecies[4] / Math.Pow(( 1 + MasterData.PrincipalSpecies[5,3] / molalH),2) * (- MasterData.PrincipalSpecies[5,3] / Math.Pow(molalH,2));

			if (targetH2S > 0)
				x[5] = targetH2S * MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3] / Math.Pow(molalH,2);
			else
				x[5] = totSpecies[17] / Math.Pow((1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3]),2) * (1 / MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3]);

			x[6] = 2 * totSpecies[16] * (2 * molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3] + 1 / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3]) / Math.Pow((Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3] + 1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3]), 2);
			x[7] = totSpecies[16] * (-MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / Math.Pow(molalH, 2) + 1 / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3]) / Math.Pow(( MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3]),2);
			x[8] = totSpecies[15] / Math.Pow((1 + molalH / MasterData.PrincipalSpecies[STRM_DOSED_PREPROD,3]),2) * (1 / MasterData.PrincipalSpecies[STRM_DOSED_PREPROD,3]);
			x[9] = 3 * totSpecies[14] / Math.Pow(1 + molalH / MasterData.PrincipalSpecies[19,3] + molalH * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + molalH * molalH * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3], 2) * (1 / MasterData.PrincipalSpecies[19,3] + 2 * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + 3 * molalH * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			x[10] = 2 * totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[19,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + molalH * molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3], 2) * (-MasterData.PrincipalSpecies[19,3] / (molalH * molalH) + 1 / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + 2 * molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			x[11] = totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[19,3] * MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / (molalH * molalH) + MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3], 2) * (-2 * MasterData.PrincipalSpecies[19,3] * MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / (molalH * molalH * molalH) - MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / (molalH * molalH) + 1 / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			x[12] = totSpecies[STRM_STRIPPED_INTERPASS] / Math.Pow(1 + molalH / MasterData.PrincipalSpecies[15,3], 2) * (1 / MasterData.PrincipalSpecies[15,3]);
			x[13] = 2 * totSpecies[9] / Math.Pow(1 + molalH / MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3], 2) * (1 / MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3]);
			x[14] = -totSpecies[9] / Math.Pow(1 + MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3] / molalH, 2) * (MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3] / (molalH * molalH));
			
			double denominator = 0.0;
			for (int i=0; i<15; i++) 
			{
					denominator += x[i];
			}
			derivative = molalH - chargeBalance/denominator;

			return derivative;
		}

		/// <summary>
		/// Returns the next molalH for ChargeBalance, not a slope. x holds one term per species
		/// group for how its charge changes with molalH: x[0] = 1 for H itself, and x[1] =
		/// PrincipalSpecies[0,3] / molalH² for OH. Their sum is used as the slope, and the result
		/// is molalH minus chargeBalance over it. For example, molalH 1e-7, balance 2e-7 and slope
		/// 4 give 1e-7 - 5e-8 = 5e-8.
		/// </summary>
		public static double GetDerivatives(double[] totSpecies, double molalH, 
			double chargeBalance)
		{
			double derivative = 0.0f;
			double[] x = new double[15];
			x[0] = 1;
			x[1] = MasterData.PrincipalSpecies[0,3] / Math.Pow(molalH,2);

			x[2] = 2 * totSpecies[18] * (2 * molalH / MasterData.PrincipalSpecies[STRM_PRODUCT,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] + 1 / MasterData.PrincipalSpecies[STRM_PRODUCT,3]) / Math.Pow((Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_PRODUCT,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] + 1 + molalH / MasterData.PrincipalSpecies[STRM_PRODUCT,3]), 2);
			x[3] = totSpecies[18] * (-MasterData.PrincipalSpecies[STRM_PRODUCT,3] / Math.Pow(molalH,2) + 1 / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3]) / Math.Pow(( MasterData.PrincipalSpecies[STRM_PRODUCT,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3]),2);
			x[4] = -totSpecies[4] / Math.Pow(( 1 + MasterData.PrincipalSpecies[5,3] / molalH),2) * (- MasterData.PrincipalSpecies[5,3] / Math.Pow(molalH,2));
			x[5] = totSpecies[17] / Math.Pow((1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3]),2) * (1 / MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3]);

			x[6] = 2 * totSpecies[16] * (2 * molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3] + 1 / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3]) / Math.Pow((Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3] + 1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3]), 2);
			x[7] = totSpecies[16] * (-MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / Math.Pow(molalH, 2) + 1 / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3]) / Math.Pow(( MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3]),2);
			x[8] = totSpecies[15] / Math.Pow((1 + molalH / MasterData.PrincipalSpecies[STRM_DOSED_PREPROD,3]),2) * (1 / MasterData.PrincipalSpecies[STRM_DOSED_PREPROD,3]);
			x[9] = 3 * totSpecies[14] / Math.Pow(1 + molalH / MasterData.PrincipalSpecies[19,3] + molalH * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + molalH * molalH * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3], 2) * (1 / MasterData.PrincipalSpecies[19,3] + 2 * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + 3 * molalH * molalH / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			x[10] = 2 * totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[19,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + molalH * molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3], 2) * (-MasterData.PrincipalSpecies[19,3] / (molalH * molalH) + 1 / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + 2 * molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			x[11] = totSpecies[14] / Math.Pow(MasterData.PrincipalSpecies[19,3] * MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / (molalH * molalH) + MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3], 2) * (-2 * MasterData.PrincipalSpecies[19,3] * MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / (molalH * molalH * molalH) - MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / (molalH * molalH) + 1 / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			x[12] = totSpecies[STRM_STRIPPED_INTERPASS] / Math.Pow(1 + molalH / MasterData.PrincipalSpecies[15,3], 2) * (1 / MasterData.PrincipalSpecies[15,3]);
			x[13] = 2 * totSpecies[9] / Math.Pow(1 + molalH / MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3], 2) * (1 / MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3]);
			x[14] = -totSpecies[9] / Math.Pow(1 + MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3] / molalH, 2) * (MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3] / (molalH * molalH));
			
			double denominator = 0.0;
			for (int i=0; i<15; i++) 
			{
					denominator += x[i];
			}
			derivative = molalH - chargeBalance/denominator;

			return derivative;
		}

		/// <summary>
		/// Splits the 19 totals into the 34 ion slots at a given molalH, using column 3 of
		/// MasterData.PrincipalSpecies. The STRM_ constants here are only row numbers (STRM_PRODUCT
		/// is row 33, STRM_STRIPPED_INTERPASS row or index 11). Each family's parts add back to its
		/// total, so GetTotalSpecies on the result returns the input totals. molalH must be
		/// positive; 0 makes terms such as K / molalH infinite.
		/// </summary>
		public static double[] GetPrincipalSepcies(double[] totalSpecies, double molalH)
		{
			double[] ion = new double[STRM_CONCENTRATE];
			double CO3;
			double HCO3;
			double CO2;
			double NH3;
			double NH4;
			double SO4;
			double HSO4;
			double F;
			double HF;
			double PO4;
			double HPO4;
			double H2PO4;
			double H3PO4;
			double H2BO3;
			double H3BO3;
			double H2SiO4;
			double H3SiO4;
			double H4SiO4;
			double S;
			double HS;
			double H2S;
			double OH;

			// Calculate carbonate species
			CO3 = totalSpecies[18] / (1 + molalH/MasterData.PrincipalSpecies[STRM_PRODUCT,3] + Math.Pow(molalH,2)/MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,3] / MasterData.PrincipalSpecies[STRM_PRODUCT,3]);
			HCO3 = CO3 * molalH / MasterData.PrincipalSpecies[STRM_PRODUCT,3];
			CO2 = totalSpecies[18] - CO3 - HCO3;

			// Calculate NH3
			NH4 = totalSpecies[4] / (1 + MasterData.PrincipalSpecies[5,3] / molalH);
			NH3 = totalSpecies[4] - NH4;

			// Calculate SO4
			HSO4 = totalSpecies[9] / (1 + MasterData.PrincipalSpecies[STRM_EDI_INTERPASS,3]/molalH);
			SO4 = totalSpecies[9] - HSO4;

			// Calculate F
			HF = totalSpecies[STRM_STRIPPED_INTERPASS] / (1 + MasterData.PrincipalSpecies[15,3]/molalH);
			F = totalSpecies[STRM_STRIPPED_INTERPASS] - HF;

			// Calculate PO4
			PO4 = totalSpecies[14] / (1 + molalH/MasterData.PrincipalSpecies[19,3] + Math.Pow(molalH,2)/MasterData.PrincipalSpecies[19,3]/MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + Math.Pow(molalH,3) / MasterData.PrincipalSpecies[19,3] / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			HPO4 = totalSpecies[14] / (MasterData.PrincipalSpecies[19,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] + Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3]  / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			H2PO4 = totalSpecies[14] / (MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] * MasterData.PrincipalSpecies[19,3] / Math.Pow(molalH,2) + MasterData.PrincipalSpecies[STRM_2ND_PASS_PERM,3] / molalH + 1 + molalH / MasterData.PrincipalSpecies[STRM_STRIPPED_PREPROD,3]);
			H3PO4 = totalSpecies[14] - PO4 - HPO4 - H2PO4;

			// Calculate B
			H3BO3 = totalSpecies[15] / (1 + MasterData.PrincipalSpecies[STRM_DOSED_PREPROD,3] / molalH);
			H2BO3 = totalSpecies[15] - H3BO3;

			// Calculate SiO2
			H2SiO4 = totalSpecies[16] / (1 + molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3] + Math.Pow(molalH,2) / MasterData.PrincipalSpecies[STRM_3RD_PASS_RECYCLE_1,3] / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3]);
			H3SiO4 = H2SiO4 * molalH / MasterData.PrincipalSpecies[STRM_3RD_PASS_CONC,3];
			H4SiO4 = totalSpecies[16] - H2SiO4 - H3SiO4;

			// Calculate H2S
			S = 0;
			// Only HS and H2S share the total; S is always 0.
			H2S = totalSpecies[17] / (1 + MasterData.PrincipalSpecies[STRM_3RD_PASS_NET_CONC,3]/molalH);
			HS = totalSpecies[17] - H2S;

			// Calculate OH
			OH = MasterData.PrincipalSpecies[0,3] / molalH;

			// This slot layout is the one every other method indexes: 0 for H, 11 for OH, 31 to 33
			// for carbon, with single ions copied unchanged from the totals.
			ion[0] = molalH;
			ion[1] = totalSpecies[0];
			ion[2] = totalSpecies[1];
			ion[3] = totalSpecies[2];
			ion[4] = totalSpecies[3];
			ion[5] = NH3;
			ion[6] = NH4;
			ion[7] = totalSpecies[5];
			ion[8] = totalSpecies[6];
			ion[9] = totalSpecies[7];
			ion[10] = totalSpecies[8];
			ion[11] = OH;
			ion[12] = SO4;
			ion[13] = HSO4;
			ion[14] = totalSpecies[10];
			ion[15] = F;
			ion[16] = HF;
			ion[17] = totalSpecies[12];
			ion[18] = totalSpecies[13];
			ion[19] = PO4;
			ion[20] = HPO4;
			ion[21] = H2PO4;
			ion[22] = H3PO4;
			ion[23] = H2BO3;
			ion[24] = H3BO3;
			ion[25] = H2SiO4;
			ion[26] = H3SiO4;
			ion[27] = H4SiO4;
			ion[28] = S;
			ion[29] = HS;
			ion[30] = H2S;
			ion[31] = HCO3;
			ion[32] = CO2;
			ion[33] = CO3;

			return ion;
		}

		/// <summary>
		/// Works on a copy of the stream's first 34 slots. The slot number is not range-checked
		/// here.
		/// </summary>
		public static float CalculateStreamIS(int streamID)
		{
			float tds = 0;

			double [] ions = new double[STRM_CONCENTRATE];
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);

			tds = CalculateStreamIS(ions);

			return tds;
		}

		/// <summary>
		/// Ionic strength is half the sum of each molality times the square of its column-1 value
		/// in PrincipalSpecies. For example, 0.1 in a slot with +1 and 0.1 in a slot with -1 give
		/// 0.5 x (0.1 + 0.1) = 0.1. A null array gives 0. The sum runs in float, and
		/// PrincipalSpecies needs a row for every slot.
		/// </summary>
		public static float CalculateStreamIS(double[] ions)
		{
			float sTds = 0;
			
			if (ions == null)
				ions = new double[0];

			for (int i = 0; i < ions.Length ; i++ )
			{
				sTds = sTds + (0.5f)*(float)ions[i] * (float)Math.Pow(MasterData.PrincipalSpecies[i,1],2);
			}
			return sTds;
		}

		public static double CalculateStreamChargeBalance(int streamID)
		{
			double cBalance = 0;

			double [] ions = new double[STRM_CONCENTRATE];
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);

			cBalance = CalculateStreamChargeBalance(ions);
			
			return cBalance;
		}

		/// <summary>
		/// Sum of each molality times its column-1 value, so a neutral solution gives 0. For
		/// example, 1e-7 in a +1 slot and 1e-7 in a -1 slot cancel. ChargeBalance drives this value
		/// towards 0. A null array returns 0.
		/// </summary>
		public static double CalculateStreamChargeBalance(double[] ions)
		{
			double cBalance = 0;
			
			if (ions == null)
				return cBalance;
			else{
				for (int i = 0 ; i < ions.Length ; i++ )
				{
					cBalance = cBalance + ions[i] * MasterData.PrincipalSpecies[i,1];
				}
				return cBalance;
			}
		}

		/// <summary>
		/// Both destinations first receive a full copy of source with their own names kept, and
		/// then only the flows are changed. Because the flows are set afterwards, the bypass rule
		/// in CopyStream has no lasting effect here.
		/// </summary>
		public static void SplitStream(int source, int destination1, int destination2, bool isPercent, float specValue)
		{
			StreamsHelper.CopyStream(source, destination1, false);
			StreamsHelper.CopyStream(source, destination2, false);

			if (!isPercent)
			{
				// Absolute split: destination1 gets specValue, capped at the source flow, and
				// destination2 gets the rest. Flow 10 with spec 4 gives 4 and 6; spec 12 gives 10
				// and 0.
				if (WinflowsData.streams[source].Flow >= specValue)
				{
					WinflowsData.streams[destination1].Flow = specValue;
					WinflowsData.streams[destination2].Flow = WinflowsData.streams[source].Flow - specValue;
				}
				else
				{
					WinflowsData.streams[destination1].Flow = WinflowsData.streams[source].Flow;
					WinflowsData.streams[destination2].Flow = 0;
				}
			}				
			else
			{
				// Percent split: 25 on flow 10 gives 2.5 and 7.5. Values outside 0 to 100 are used
				// as given, so 120 gives 12 and -2.
				WinflowsData.streams[destination1].Flow = WinflowsData.streams[source].Flow * specValue / 100;
				WinflowsData.streams[destination2].Flow = WinflowsData.streams[source].Flow * (1 - specValue / 100);
			}
			
		}
		
		/// <summary>
		/// Replaces the slot with a new StreamType built with 34, rather than clearing fields in
		/// place.
		/// </summary>
		public static void ZeroStream(int streamID)
		{
			WinflowsData.streams[streamID] = new StreamType(STRM_CONCENTRATE);
		}

		/// <summary>
		/// Returns the sum of ion slots 31 to 33 from a copy of the stream's ions. The local named
		/// totalNH3 holds that sum.
		/// </summary>
		public static double GetStreamTotalCarbon(int streamID)
		{
			double[] ions = new double[STRM_CONCENTRATE];
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			double totalNH3 = 0;
			totalNH3 = StreamsHelper.GetTotalCarbon(ions);
			return totalNH3;
		}

		/// <summary>
		/// Works on a copy from GetStreamComposition, so the stream itself is not touched.
		/// </summary>
		public static double GetStreamAlkalinity(int streamID, out double alkCaCO3)
		{
			double[] ions = GetStreamComposition(streamID);
			double alkalinity = 0;			
			alkCaCO3 = 0;
			alkalinity = GetStreamAlkalinity(ions, out alkCaCO3);
			return alkalinity;
		}

		/// <summary>
		/// Alkalinity from the ion array, with density taken at Globals.Temperature, so that value
		/// must already belong to this stream. Arrays shorter than 33 entries give 0.
		/// </summary>
		public static double GetStreamAlkalinity(double[] ions, out double alkCaCO3)
		{
			double alkalinity = 0.0;
			double gramsolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(ions);
			double percentSolute        = Chemistry.WeightPercentSolute(gramsolutePerKgWater);	
			double density = Chemistry.DensityFromMolal(percentSolute, Globals.Temperature);
			density = density /1000 * (1.0f - 0.01f * percentSolute);

			if (ions != null && ions.Length >= 33)
			{
				// In the GetPrincipalSepcies layout, the sum is -H + OH + HCO3 + 2 CO3 + NH3 + HS
				// + H3SiO4 + 2 H2SiO4 + H2BO3 - H3PO4 + HPO4 + 2 PO4 - HSO4. The STRM_ constants
				// act as slot numbers here, for example STRM_STRIPPED_PERM 31 and STRM_PRODUCT 33.
				alkCaCO3 =
					-ions[0]
					+ ions[11]
					+ ions[STRM_STRIPPED_PERM]
					+ 2 * ions[STRM_PRODUCT]
					+ ions[5]
					+ ions[STRM_3RD_PASS_NET_CONC]
					+ ions[STRM_3RD_PASS_RECYCLE_1]
					+ 2 * ions[STRM_3RD_PASS_CONC]
					+ ions[STRM_DOSED_PREPROD]
					- ions[STRM_EDI_PREPROD]
					+ ions[STRM_2ND_PASS_PERM]
					+ 2 * ions[19]
					- ions[STRM_DOSED_INTERPASS];				
			}
			else
			{
				alkCaCO3 = 0;
			}
			// For example, alkCaCO3 0.002 with density 1 gives 0.002 x 1 x 1000 x 100.087 / 2 =
			// 100.087.
			alkalinity = alkCaCO3 * density * 1000 * 100.087 / 2;
			return alkalinity;
		}

		//Public functions for Reports

		public static DataTable GetStreamCompositionForOutput(int streamID)
		{
			// Report table for one stream slot; returns null for a negative slot or one above
			// MAX_INTERNAL_STREAMS.
			if ( streamID < 0 || streamID > MAX_INTERNAL_STREAMS )
				return null;

			double[] ions = StreamsHelper.GetStreamComposition(streamID);

			StreamsHelper.StreamDensity = streamID;

			// Globals.Temperature comes from a fixed slot, not from streamID: slot 6 for the feed,
			// otherwise slot 14, 16 or 24 depending on the flowsheet flags. If no flag matches, it
			// keeps its previous value. Every conversion in the table uses it, and it stays set
			// for later callers.
			if (streamID == 0)  // Feedwater
			{
				Globals.Temperature = WinflowsData.streams[6].Temperature;
			}
			else
			{
				if (FlowsheetData.isTwoPass)
				{	
					Globals.Temperature = WinflowsData.streams[14].Temperature;
				}
				else
				{
					if (FlowsheetData.isTwoStage)
					{	
						Globals.Temperature = WinflowsData.streams[16].Temperature;
					}
					else
					{
						if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
						{	
							Globals.Temperature = WinflowsData.streams[24].Temperature;
						}
					}
				}
			}

			DataTable saltTable = StreamsHelper.GetStreamCompositionForOutput(ions);
			
			return saltTable;
		}

		/// <summary>
		/// Returns a copy of WinflowsData.WAComposition with mg/L, meq/L, ppm as CaCO3 and molal
		/// filled in from the ion array, and with the Polarity, Charge and Mass columns removed.
		/// </summary>
		public static DataTable GetStreamCompositionForOutput(double[] ions)
		{
			double meqH = 0;
			double caCO3H = 0;
			double molalH = 0;
			double meqOH =0;
			double caCO3OH =0;
			double molalOH = 0;
			double mgLTotal = 0;
			double meqTotal =0;
			double caCO3Total =0;
			double molalTotal = 0;                      
			double mgTotalDose = 0;
			double meqTotalDose = 0;
			double caCO3TotalDose = 0;
			double molalTotalDose = 0;
			double meqHolder = 0;
			double caCO3Holder = 0;
			double[] totalSpecies = new double[19];
			double gramsolutePerKgWater = 0;
			double percentSolute = 0;
			double density = 0;

			// Works on a copy, so WAComposition itself is never changed. The four value columns
			// are zeroed first, so any row skipped below reads 0.
			DataTable ionDataTable = WinflowsData.WAComposition.Copy();
			foreach (DataRow myrow in ionDataTable.Rows)
			{
				myrow["mg/l"] = myrow["meq/l"] = myrow["ppm as CaCO3"] = myrow["molal"] = 0;
			}

			totalSpecies = GetTotalSpecies(ions);

			gramsolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(ions);
			percentSolute        = Chemistry.WeightPercentSolute(gramsolutePerKgWater);	
			density = Chemistry.DensityFromMolal(percentSolute, Globals.Temperature);
			density = density /1000 * (1.0f - 0.01f * percentSolute);
			// Conversions run only when there is solute; otherwise the zeroed table is returned,
			// still with the three columns removed.
			if (gramsolutePerKgWater > 0)
			{
				// H and OH get no rows of their own; their values are added into the IonID 10 and
				// IonID 23 total rows.
				meqH    = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoMEQValue(1, Utilities.GetValue(ions[0]), Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[0, 1])));
				caCO3H  = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoCaCO3Value(1, Utilities.GetValue(ions[0]), Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[0, 1])));
				molalH  = Math.Abs(Convert.ToDouble(ions[0]));

				meqOH   = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoMEQValue(1, Utilities.GetValue(ions[11]), Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[11, 1])));
				caCO3OH = Math.Abs(Convert.ToDouble(IonHelper.GetMolaltoCaCO3Value(1, Utilities.GetValue(ions[11]), Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[11, 1])));
				molalOH = Math.Abs(Convert.ToDouble(ions[0]));
										
				if (ionDataTable.Rows.Count > 0)
				{
					int count = 0;
					// count advances only on rows that are not the IonID 10 or IonID 23 total
					// rows, so it walks totalSpecies in table order. A total row receives whatever
					// has been summed by the time it is reached, so WAComposition must list a
					// group's rows before that group's total row.
					foreach (DataRow myrow in ionDataTable.Rows)
					{
						meqHolder   =0;
						caCO3Holder =0;

						if (Convert.ToInt32(myrow["IonID"]) == 10)
						{
							myrow["mg/L"]       = mgLTotal;
							myrow["meq/L"]       = meqTotal + meqH;
							myrow["ppm as CaCO3"]       = caCO3Total + caCO3H;
							myrow["molal"] = molalTotal + molalH;
						}
						else
						if (Convert.ToInt32(myrow["IonID"]) == 23)
						{
							myrow["mg/L"]       = mgTotalDose;
							myrow["meq/L"]       = meqTotalDose + meqOH;
							myrow["ppm as CaCO3"]       = caCO3TotalDose + caCO3OH;
							myrow["molal"] = molalTotalDose + molalOH;
						}
						else
						{
							// The first nine counted rows take mg/L and molal from the total.
							// Their meq/L and ppm as CaCO3 come from the total and the row's
							// Charge, except IonID 5, which uses ion slot count + 2 and that
							// slot's PrincipalSpecies charge. These values sum into the IonID 10
							// row.
							if (count < 9)
							{
								myrow["mg/L"]       = IonHelper.GetMolaltoIONValue(Convert.ToInt32(myrow["IonID"]), totalSpecies[count],density, Convert.ToDouble(myrow["Mass"]));
								if (Convert.ToInt32(myrow["IonID"]) == 5)
								{
									myrow["meq/L"]       = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Utilities.GetValue(ions[count + 2]) ,Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[count + 2, 1]);
									myrow["ppm as CaCO3"]       = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Utilities.GetValue(ions[count + 2]), Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[count + 2, 1]);
								}
								else 
								{
									myrow["meq/L"]       = IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(totalSpecies[count]), Convert.ToSingle(density),Convert.ToSingle(myrow["Charge"]));
									myrow["ppm as CaCO3"]       = IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(totalSpecies[count]), Convert.ToSingle(density),Convert.ToSingle(myrow["Charge"]));
								}
								myrow["molal"] = totalSpecies[count];

								mgLTotal = mgLTotal + Convert.ToDouble(myrow["mg/L"]);
								meqTotal = meqTotal + Convert.ToDouble(myrow["meq/L"]);
								caCO3Total = caCO3Total + Convert.ToDouble(myrow["ppm as CaCO3"]);
								molalTotal = molalTotal + Convert.ToDouble(myrow["molal"]);						    
							}
							else 
							if (count > 8 && count < 18)
							{
								// Counted rows 9 to 17 get negative meq/L and ppm as CaCO3. For
								// IonIDs 11, 13, 16, 17, 18 and 19, those values come from
								// individual ion slots at fixed offsets of count + 3 to count + 12
								// instead of the total, so the offsets depend on the table's row
								// order.
								myrow["mg/L"]       = IonHelper.GetMolaltoIONValue(Convert.ToInt32(myrow["IonID"]), totalSpecies[count], density, Convert.ToDouble(myrow["Mass"]));
								if (Convert.ToInt32(myrow["IonID"]) == 11)
								{
									meqHolder   = -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 3]) , Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[count + 3, 1]);
									caCO3Holder = -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]),  Convert.ToSingle(ions[count + 3]), Convert.ToSingle(density), (float)MasterData.PrincipalSpecies[count + 3, 1]);

									myrow["meq/L"]       = meqHolder + -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 4]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 4, 1]));
									myrow["ppm as CaCO3"]       = caCO3Holder + -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 4]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 4, 1]));
								}
								else
								if (Convert.ToInt32(myrow["IonID"]) == STRM_DOSED_INTERPASS)
								{
									// STRM_DOSED_INTERPASS is compared here as IonID 13, and this
									// row reads the single slot count + 4.
									myrow["meq/L"] =  -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 4]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 4, 1]));
									myrow["ppm as CaCO3"] =  -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 4]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 4, 1]));
								}
								else
								if (Convert.ToInt32(myrow["IonID"]) == 16)
								{
									meqHolder   = -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 5]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 5, 1]));
									caCO3Holder = -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 5]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 5, 1]));
									meqHolder = meqHolder + -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 6]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 6, 1]));
									caCO3Holder = caCO3Holder + -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 6]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 6, 1]));

									myrow["meq/L"]       = meqHolder + -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 7]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 7, 1]));
									myrow["ppm as CaCO3"]       = caCO3Holder + -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 7]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 7, 1]));
								}
								else
								if (Convert.ToInt32(myrow["IonID"]) == 17)
								{
									myrow["meq/L"]       = -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 8]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 8, 1]));
									myrow["ppm as CaCO3"]       = -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 8]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 8, 1]));
								}
								else
								if (Convert.ToInt32(myrow["IonID"]) == 18)
								{
									meqHolder   = -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 9]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 9, 1]));
									caCO3Holder = -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 9]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 9, 1]));
									
									myrow["meq/L"]       = meqHolder + -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 10]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 10, 1]));
									myrow["ppm as CaCO3"]       = caCO3Holder + -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 10]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 10, 1]));
								}
								else
								if (Convert.ToInt32(myrow["IonID"]) == 19)
								{
									myrow["meq/L"]       = -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 12]) , Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 12, 1]));
									myrow["ppm as CaCO3"]       = -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(ions[count + 12]), Convert.ToSingle(density), Convert.ToSingle(MasterData.PrincipalSpecies[count + 12, 1]));
								}
								else
								{
									myrow["meq/L"]       = -1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(totalSpecies[count]), Convert.ToSingle(density), Convert.ToSingle(myrow["Charge"]));
									myrow["ppm as CaCO3"]       = -1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Convert.ToSingle(totalSpecies[count]), Convert.ToSingle(density), Convert.ToSingle(myrow["Charge"]));
								}
								myrow["molal"] = totalSpecies[count];

								// These sums feed the IonID 23 total row.
								mgTotalDose = mgTotalDose + Convert.ToDouble(myrow["mg/L"]);
								meqTotalDose = meqTotalDose + Convert.ToDouble(myrow["meq/L"]);
								caCO3TotalDose = caCO3TotalDose + Convert.ToDouble(myrow["ppm as CaCO3"]);
								molalTotalDose = molalTotalDose + Convert.ToDouble(myrow["molal"]);				    
							}
							else
							{
								// Counted rows from 18 onward read ion slot count + 13 directly,
								// so their molal value is a single species, not a family total.
								myrow["mg/L"]    = IonHelper.GetMolaltoIONValue(Convert.ToInt32(myrow["IonID"]), ions[count + 13], density, Convert.ToDouble(myrow["Mass"]));
								myrow["meq/L"]       = - 1 * IonHelper.GetMolaltoMEQValue(Convert.ToInt32(myrow["IonID"]), Utilities.GetValue(ions[count + 13]) , Convert.ToSingle(density), Convert.ToSingle(myrow["Charge"]));
								myrow["ppm as CaCO3"]       = - 1 * IonHelper.GetMolaltoCaCO3Value(Convert.ToInt32(myrow["IonID"]), Utilities.GetValue(ions[count + 13]), Convert.ToSingle(density), Convert.ToSingle(myrow["Charge"]));
								myrow["molal"] = ions[count + 13];
								// Every molal value joins the dose total, but the row whose IonID
								// equals STRM_STRIPPED_PREPROD (21) is left out of the mg/L, meq/L
								// and CaCO3 totals.
								if (Convert.ToInt32(myrow["IonID"])  != STRM_STRIPPED_PREPROD)
								{						
									mgTotalDose = mgTotalDose + Convert.ToDouble(myrow["mg/L"]);
									meqTotalDose = meqTotalDose + Convert.ToDouble(myrow["meq/L"]);
									caCO3TotalDose = caCO3TotalDose + Convert.ToDouble(myrow["ppm as CaCO3"]);
								}
								molalTotalDose = molalTotalDose + Convert.ToDouble(myrow["molal"]);
							}
							count++;
						}
					}
				}
			}
			// DataColumnCollection.Remove throws ArgumentException if WAComposition lacks any of
			// these columns.
			ionDataTable.Columns.Remove("Polarity");
			ionDataTable.Columns.Remove("Charge");
            ionDataTable.Columns.Remove("Mass");
			return ionDataTable;
		}

		/// <summary>
		/// Array form of the report's mg/L column: 23 slots, where slot n is IonID n + 1. Slot 9 is
		/// the total of slots 0 to 8, and slot 22 the total of slots 10 to 21 without slot 20.
		/// Density uses Globals.Temperature, and every slot is 0 when there is no solute.
		/// </summary>
		public static double[] GetStreamCompForOutput(double[] ions)
		{
			double mgLTotal = 0;
			double mgTotalDose = 0;
			double[] totalSpecies = new double[19];
			double gramsolutePerKgWater = 0;
			double percentSolute = 0;
			double density = 0;

			double[] mg = new double[23];

			totalSpecies = GetTotalSpecies(ions);

			gramsolutePerKgWater = Chemistry.CalculateGramSolutePerKgWater(ions);
			percentSolute        = Chemistry.WeightPercentSolute(gramsolutePerKgWater);	
			density = Chemistry.DensityFromMolal(percentSolute, Globals.Temperature);
			density = density /1000 * (1.0f - 0.01f * percentSolute);
			if (gramsolutePerKgWater > 0)
			{
				if (mg.Length != 0)
				{
					int count = 0;
					// count skips slot 9, so slots 10 to 17 read totalSpecies[9] to [16], and
					// slots 18 to 21 read ion slots 30 to 33 through count + 13. For example, slot
					// 18 has count 17 and reads ions[30].
					for (int myrow = 0; myrow < 23; myrow++)
					{
						if (myrow == 9)
						{
							mg[myrow]       = mgLTotal;
						}
						else
						if (myrow == 22)
						{
							mg[myrow]       = mgTotalDose;
						}
						else
						{
							if (myrow < 9)
							{
								mg[myrow]       = IonHelper.GetMolaltoIONValue(myrow + 1, totalSpecies[myrow],density, IonHelper.GetIonMolWt(myrow + 1));
								
								mgLTotal = mgLTotal + mg[myrow];
							}
							else 
							if (myrow > 8 && myrow < 18)
							{
								mg[myrow]       = IonHelper.GetMolaltoIONValue(myrow + 1, totalSpecies[count], density, IonHelper.GetIonMolWt(myrow + 1));
								
								mgTotalDose = mgTotalDose + mg[myrow];							
							}
							else
							{
								mg[myrow]    = IonHelper.GetMolaltoIONValue(myrow + 1, ions[count + 13], density, IonHelper.GetIonMolWt(myrow + 1));
								// Slot 20 reads ions[32] (CO2 in the GetPrincipalSepcies layout)
								// and is left out of the slot-22 total.
								if (myrow != 20)
								{						
									mgTotalDose = mgTotalDose + mg[myrow];
								}
							}
							count++;
						}
					}
				}
			}
			return mg;
		}

		/// <summary>
		/// Returns 13 entries in a fixed order that callers read by position: BaSO4, CaF2, SiO2,
		/// SrSO4, CaSO4, CaPO4, LSI, Stiff-Davis, struvite, boundary index, osmotic pressure,
		/// conductivity as a string, and TDS.
		/// </summary>
		public static ArrayList CalculateStreamSaturation(int streamID)
		{
			float baSO4Sat, caF2Sat, siO2Sat, srSO4Sat, caSO4Sat, caPO4Sat;
			float lsi, sDI, struviteSat, boundaryIndex, osmoticPressure, conductivity;
			ArrayList al = new ArrayList();
			// GetStreamTDS runs first and, through GetStreamCompositionForOutput(int), sets
			// Globals.Temperature, which the later mg/L conversions use. CalculateActCoefAndKii
			// then runs for this stream's ionic strength and temperature before any index is
			// computed.
			float tds = StreamsHelper.GetStreamTDS(streamID);
			float temperature = StreamsHelper.GetStreamTemperature(streamID);
			Utilities.CalculateActCoefAndKii(StreamsHelper.CalculateStreamIS(streamID), temperature, true);
	
			// A TDS of 0 or less reports every entry as 0, with conductivity as "0.0".
			if (tds > 0)
			{							
				baSO4Sat = StreamsHelper.GetStreamBaSO4Sat(streamID);
				caF2Sat = StreamsHelper.GetStreamCaF2Sat(streamID);
				siO2Sat = StreamsHelper.GetStreamSiO2Sat(streamID);
				srSO4Sat = StreamsHelper.GetStreamSrSO4Sat(streamID);
				caSO4Sat = StreamsHelper.GetStreamCaSO4Sat(streamID);
				caPO4Sat = StreamsHelper.GetStreamCaPO4Sat(streamID);
				lsi = StreamsHelper.GetStreamLSI(streamID);
				sDI = StreamsHelper.GetStreamStiffDavisIndex(streamID);
				struviteSat = StreamsHelper.GetStreamStruviteSat(streamID);
				boundaryIndex = 0;
				osmoticPressure = StreamsHelper.GetStreamOsmoticPressure(streamID);

				conductivity = StreamsHelper.GetStreamConductivity(streamID);
			}
			else
			{
				baSO4Sat = 0;
				caF2Sat = 0;
				siO2Sat = 0;
				srSO4Sat = 0;
				caSO4Sat = 0;
				caPO4Sat = 0;
				lsi = 0;
				sDI = 0;
				struviteSat = 0;
				boundaryIndex = 0;
				osmoticPressure = 0;

				conductivity = 0;
			}

			al.Add(baSO4Sat);
			al.Add(caF2Sat);
			al.Add(siO2Sat);
			al.Add(srSO4Sat);
			al.Add(caSO4Sat);
			al.Add(caPO4Sat);
			al.Add(lsi);
			al.Add(sDI);
			al.Add(struviteSat);
			al.Add(boundaryIndex);
			al.Add(osmoticPressure);
			// Conductivity is the only string entry: one decimal below 10 and none from 10 up, so
			// 7.26 becomes "7.3" and 123.4 becomes "123", formatted in the current culture.
			if (conductivity < 10.0f)
				al.Add(conductivity.ToString("0.0"));
			else
				al.Add(conductivity.ToString("0"));
			al.Add(tds);

			return al;
		}

		/// <summary>
		/// Uses mg/L slots 5 and 10 (IonIDs 6 and 11) with their molar weights. The stream's ionic
		/// strength from CalculateStreamIS is passed as tds. A NaN result becomes 0.
		/// </summary>
		public static float GetStreamBaSO4Sat(int streamID)
		{
			float baSO4Sat = 0;
			float temperature = 0;
			float tds = 0;
			float barium = 0;
			float ionToMW = 0;
			float sulfate = 0;
			float ionToMW1 = 0;
			double[] compforOutput;

			compforOutput = StreamsHelper.GetStreamComposition(streamID);
			compforOutput = StreamsHelper.GetStreamCompForOutput(compforOutput);

			temperature = WinflowsData.streams[streamID].Temperature;
			tds = StreamsHelper.CalculateStreamIS(streamID);
			barium = (float)compforOutput[5];
			ionToMW = IonHelper.GetIonMolWt(6);
			sulfate = (float)compforOutput[10];
			ionToMW1 = IonHelper.GetIonMolWt(11);

			baSO4Sat = Chemistry.CalculateBaSO4Saturation(tds, barium, sulfate, ionToMW, ionToMW1);
			// NaN is detected by comparing string forms. Both sides are formatted in the same
			// culture, so a NaN result always matches.
			baSO4Sat = (baSO4Sat.ToString() == float.NaN.ToString()) ? 0.0f : baSO4Sat;

			return baSO4Sat;
		}

		/// <summary>
		/// Uses mg/L slots 0 and 10 (IonIDs 1 and 11) with the stream's ionic strength; NaN becomes
		/// 0.
		/// </summary>
		public static float GetStreamCaSO4Sat(int streamID)
		{
			float caSO4Sat = 0;
			float temperature = 0;
			float tds = 0;
			float calcium = 0;
			float ionToMW = 0;
			float sulfate = 0;
			float ionToMW1 = 0;
			double[] compforOutput;

			compforOutput = StreamsHelper.GetStreamComposition(streamID);
			compforOutput = StreamsHelper.GetStreamCompForOutput(compforOutput);

			temperature = WinflowsData.streams[streamID].Temperature;
			tds = StreamsHelper.CalculateStreamIS(streamID);
			calcium = (float)compforOutput[0];
			ionToMW = IonHelper.GetIonMolWt(1);
			sulfate = (float)compforOutput[10];
			ionToMW1 = IonHelper.GetIonMolWt(11);

			caSO4Sat = (float)Chemistry.CalculateCaSO4Saturation(tds, calcium, sulfate, ionToMW, ionToMW1);
			caSO4Sat = (caSO4Sat.ToString() == float.NaN.ToString()) ? 0.0f : caSO4Sat;

			return caSO4Sat;
		}

		/// <summary>
		/// Uses mg/L slots 0 and 15 (IonIDs 1 and 16), the stream's pH and temperature, and the
		/// whole mg/L array. The result passes through Utilities.GetValue before the NaN test.
		/// </summary>
		public static float GetStreamCaPO4Sat(int streamID)
		{
			float caPO4Sat = 0;
			float temperature = 0;
			float tds = 0;
			float calcium = 0;
			float phosphate = 0;
			float ionToMW = 0;
			float ionToMW1 = 0;
			float pH = 0;
			double[] compforOutput;

			compforOutput = StreamsHelper.GetStreamComposition(streamID);
			compforOutput = StreamsHelper.GetStreamCompForOutput(compforOutput);

			temperature = WinflowsData.streams[streamID].Temperature;
			pH = WinflowsData.streams[streamID].PH;
			tds = StreamsHelper.CalculateStreamIS(streamID);
			calcium = (float)compforOutput[0];
			ionToMW = IonHelper.GetIonMolWt(1);
			phosphate = (float)compforOutput[15];
			ionToMW1 = IonHelper.GetIonMolWt(16);

			caPO4Sat = (float)Utilities.GetValue(Chemistry.CalculateCaPO4Saturation(tds, calcium, phosphate, ionToMW, ionToMW1, pH, temperature, compforOutput));
			caPO4Sat = (caPO4Sat.ToString() == float.NaN.ToString()) ? 0.0f : caPO4Sat;

			return caPO4Sat;
		}

		/// <summary>
		/// Uses mg/L slots 6 and 10 (IonIDs 7 and 11) with the stream's ionic strength; NaN becomes
		/// 0.
		/// </summary>
		public static float GetStreamSrSO4Sat(int streamID)
		{
			float srSO4Sat = 0;
			float temperature = 0;
			float tds = 0;
			float tsrontium = 0;
			float ionToMW = 0;
			float sulfate = 0;
			float ionToMW1 = 0;
			double[] compforOutput;

			compforOutput = StreamsHelper.GetStreamComposition(streamID);
			compforOutput = StreamsHelper.GetStreamCompForOutput(compforOutput);

			temperature = WinflowsData.streams[streamID].Temperature;
			tds = StreamsHelper.CalculateStreamIS(streamID);
			tsrontium = (float)compforOutput[6];
			ionToMW = IonHelper.GetIonMolWt(7);
			sulfate = (float)compforOutput[10];
			ionToMW1 = IonHelper.GetIonMolWt(11);

			srSO4Sat = (float)Chemistry.CalculateSrSO4Saturation(tds, tsrontium, sulfate, ionToMW, ionToMW1);
			srSO4Sat = (srSO4Sat.ToString() == float.NaN.ToString()) ? 0.0f : srSO4Sat;

			return srSO4Sat;
		}

		/// <summary>
		/// Uses mg/L slots 0 and 12 (IonIDs 1 and 13) with the stream's ionic strength; NaN becomes
		/// 0.
		/// </summary>
		public static float GetStreamCaF2Sat(int streamID)
		{
			float caF2Sat = 0;
			float temperature = 0;
			float tds = 0;
			float calcium = 0;
			float ionToMW = 0;
			float fluoride = 0;
			float ionToMW1 = 0;
			double[] compforOutput;

			compforOutput = StreamsHelper.GetStreamComposition(streamID);
			compforOutput = StreamsHelper.GetStreamCompForOutput(compforOutput);

			temperature = WinflowsData.streams[streamID].Temperature;
			tds = StreamsHelper.CalculateStreamIS(streamID);
			calcium = (float)compforOutput[0];
			ionToMW = IonHelper.GetIonMolWt(1);
			fluoride = (float)compforOutput[12];
			ionToMW1 = IonHelper.GetIonMolWt(13);

			caF2Sat = (float)Chemistry.CalculateCaF2Saturation(tds, calcium, fluoride, ionToMW, ionToMW1);
			caF2Sat = (caF2Sat.ToString() == float.NaN.ToString()) ? 0.0f : caF2Sat;

			return caF2Sat;
		}

		/// <summary>
		/// The silica value comes from molal slot 27 through CalculateSilicaSaturation, and calcium
		/// and magnesium from mg/L slots 0 and 1. Both conversions use Globals.Temperature, while
		/// the stream's own pH and temperature go into the saturation formula.
		/// </summary>
		public static float GetStreamSiO2Sat(int streamID)
		{
			float SiO2Sat = 0.0f;
			float temperature = 0.0f, pH = 0.0f;
			double[] compforOutput = StreamsHelper.GetStreamCompForOutput(StreamsHelper.GetStreamComposition(streamID));
			temperature = WinflowsData.streams[streamID].Temperature;
			pH = WinflowsData.streams[streamID].PH;
			double silicaSaturation = 0;

			double[] ions = GetStreamComposition(streamID);
			silicaSaturation = CalculateSilicaSaturation(ions);
			
			SiO2Sat = Convert.ToSingle(silicaSaturation);

			SiO2Sat = (float)Chemistry.CalculateSiO2Saturation(SiO2Sat, compforOutput[0], compforOutput[1], IonHelper.GetIonMolWt(1), IonHelper.GetIonMolWt(2), pH, temperature);
			SiO2Sat = (SiO2Sat.ToString() == float.NaN.ToString()) ? 0.0f : SiO2Sat;

			return SiO2Sat;
		}

		/// <summary>
		/// Uses molal values straight from the stream: calcium from slot 1, bicarbonate from slot
		/// 31, total carbon from slots 31 to 33, plus the stream's pH and temperature. A NaN result
		/// becomes 0.
		/// </summary>
		public static float GetStreamLSI(int streamID)
		{
			float lsi = 0;
			float temperature = 0;
			float pH = 0;
			double tcaco3 = 0;
			double calcium = 0;
			double bicarbonate = 0;
			double[] ions = new double[STRM_CONCENTRATE];

			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			temperature = WinflowsData.streams[streamID].Temperature;
			pH = WinflowsData.streams[streamID].PH;
			tcaco3 = StreamsHelper.GetTotalCarbon(ions);
			calcium = ions[1];
			bicarbonate = ions[STRM_STRIPPED_PERM];

			lsi = Chemistry.CalculateLSI(calcium, bicarbonate, tcaco3, pH, temperature);
			lsi = (lsi.ToString() == float.NaN.ToString()) ? 0.0f : lsi;

			return lsi;
		}
		
		/// <summary>
		/// Unlike the mg/L-based indices, this one works on molal slots and a density taken at the
		/// stream's own temperature, not at Globals.Temperature. Calcium is slot 1 and bicarbonate
		/// slot 31, and their column-2 values in PrincipalSpecies rows 1 and 31 are passed
		/// alongside.
		/// </summary>
		public static float GetStreamStiffDavisIndex(int streamID)
		{
			float sDI = 0;
			double temperature = 0;
			double pH = 0;
			double TDS = 0;
			double calcium = 0;
			double bicarbonate = 0;
			double density = 0;
			double kofCa = 1;
			double kofHCO3 = 1;
			double[] ions = new double[STRM_CONCENTRATE];
			
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			temperature = WinflowsData.streams[streamID].Temperature;
			pH = WinflowsData.streams[streamID].PH;

			double tempGramSolutePerKgWater2 = Chemistry.CalculateGramSolutePerKgWater(ions);
			double tempPercentSolute2 = Chemistry.WeightPercentSolute(tempGramSolutePerKgWater2);
			double density2 = Chemistry.DensityFromMolal(tempPercentSolute2, temperature);
			density = density2 / 1000.0f * (1.0f - 0.01f * tempPercentSolute2);

			TDS = Chemistry.IonicStrengthMolal(ions);
			calcium = ions[1];
			bicarbonate = ions[STRM_STRIPPED_PERM];
			kofCa = MasterData.PrincipalSpecies[1,2];
			kofHCO3 = MasterData.PrincipalSpecies[STRM_STRIPPED_PERM,2];
			
			sDI = (float)Chemistry.CalculateSnDI(TDS, calcium, bicarbonate, kofCa, kofHCO3, pH, temperature, Utilities.GetValue(density));
			sDI = (sDI.ToString() == float.NaN.ToString()) ? 0.0f : sDI;

			return sDI;
		}

		/// <summary>
		/// Magnesium, ammonium and phosphate come from mg/L slots 1, 4 and 15 (IonIDs 2, 5 and 16).
		/// The raw molal ions, the stream's pH and temperature, and its ionic strength are passed
		/// as well.
		/// </summary>
		public static float GetStreamStruviteSat(int streamID)
		{
			float struviteSat = 0;
			float pH = 0;
			float temperature = 0;
			float TDS = 0;
			float magnesium = 0;
			float phosphate = 0;
			float ammonium = 0;
			float ionToMW11 = 0;
			float ionToMW12 = 0;
			float ionToMW13 = 0;
			double[] ions = new double[STRM_CONCENTRATE];
			double[] ions2;
			ions2 = GetStreamCompForOutput(GetStreamComposition(streamID));
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			temperature = WinflowsData.streams[streamID].Temperature;
			pH = WinflowsData.streams[streamID].PH;
			TDS = StreamsHelper.CalculateStreamIS(streamID);
			magnesium = (float)ions2[1];
			ionToMW11 = IonHelper.GetIonMolWt(2);

			ammonium = (float)ions2[4];
			ionToMW12 = IonHelper.GetIonMolWt(5);
			phosphate = (float)ions2[15];
			ionToMW13 = IonHelper.GetIonMolWt(16);
			
			struviteSat = 
			(float)Chemistry.CalculateStruviteSaturation_New(TDS,
				magnesium,ammonium,phosphate,ionToMW11,ionToMW12,
				ionToMW13,pH,temperature, ions);

			struviteSat = (struviteSat.ToString() == float.NaN.ToString()) ? 0.0f : struviteSat;

			return struviteSat;
		}

		public static float GetStreamCCPPSat(int streamID)
		{
			float sDI = 0;
			float temperature = 0;
			float pH = 0;
			int RR = 0;
			double[] compforOutput;
			float FR = 0;
			float TDS = 0;

			compforOutput = StreamsHelper.GetStreamComposition(streamID);
			compforOutput = StreamsHelper.GetStreamCompForOutput(compforOutput);
			temperature = WinflowsData.streams[streamID].Temperature;
			pH = WinflowsData.streams[streamID].PH;
			if(FlowsheetData.isSingleStage)
				RR = Convert.ToUInt16(WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
			else
			    if (FlowsheetData.isTwoPass || FlowsheetData.isTwoStage)
			{
				if (streamID < 16 || streamID == 47)
					RR = Convert.ToUInt16( WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
				else 
					RR = Convert.ToUInt16( WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
			}
			else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
			{
				if (streamID < 16 || streamID == 47)
					RR = Convert.ToUInt16( WinflowsData.FlowSpecification.Rows[0]["Recovery1"]);
				else if ((streamID > 15 && streamID < 25) || streamID == 48)
					RR = Convert.ToUInt16( WinflowsData.FlowSpecification.Rows[0]["Recovery2"]);
				else
					RR = Convert.ToUInt16( WinflowsData.FlowSpecification.Rows[0]["Recovery3"]);									
			}
			FR = WinflowsData.streams[streamID].Flow;
			TDS = StreamsHelper.CalculateStreamIS(streamID);

			sDI = (sDI.ToString() == float.NaN.ToString()) ? 0.0f : sDI;

			return sDI;
		}

		/// <summary>
		/// Passes a zeroed pair array with the stream's ions, temperature and pH. The result is
		/// converted to the unit in UnitHelper.PresUnit, and NaN becomes 0.
		/// </summary>
		public static float GetStreamOsmoticPressure(int streamID)
		{
			float pressure = 0;
			double[] ions = new double[STRM_CONCENTRATE];
			
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			pressure = (float)Chemistry.OsmoticPressureFromPairs(ions, new double[MasterData.maxIonPair], (double)GetStreamTemperature(streamID), (double)GetStreampH(streamID), false);		
			pressure = Utilities.GetValue(UnitHelper.ToExtPres(pressure, UnitHelper.PresUnit));
			pressure = (pressure.ToString() == float.NaN.ToString()) ? 0.0f : pressure;
			return pressure;
		}

		public static float GetStreamConductivity(int streamID)
		{
			float conductivity = 0;
			double[] pairs = new double[MasterData.maxIonPair];
			double[] ions =  new double[STRM_CONCENTRATE];
			
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			// FromMolalToPairs is given the ions before MakePairs fills the pair array, which
			// starts all zero; the conductivity is then computed from both.
			Chemistry.FromMolalToPairs( ions);
			Chemistry.MakePairs(ref pairs);
			conductivity = (float)Chemistry.CalculateConductivityFromPairs(ions, pairs, GetStreamTemperature(streamID), (double)GetStreampH(streamID), true);
            conductivity = (conductivity.ToString() == float.NaN.ToString()) ? 0.0f : conductivity;

			return conductivity;
		}

		/// <summary>
		/// Returns 0 for a slot outside 0 to 76, unlike the plain getters below, which index the
		/// slot directly.
		/// </summary>
		public static float GetStreamFlow(int streamID)
		{
			float flow = 0;
			if ( streamID < 0 || streamID >= MAX_INTERNAL_STREAMS )
				return flow;
			flow =  WinflowsData.streams[streamID].Flow;
			return flow;
		}
		
		public static float GetStreampH(int streamID)
		{
			float pH = 0;
			pH = WinflowsData.streams[streamID].PH;
			return pH;
		}

		public static float GetStreamPressure(int streamID)
		{
			float pressure = 0;
			pressure = WinflowsData.streams[streamID].Pressure;
			return pressure;
		}

		public static float GetStreamSDI(int streamID)
		{
			float SDI = 0;
			SDI = WinflowsData.streams[streamID].SDI;
			return SDI;
		}

		/// <summary>
		/// Builds the report table, which also sets Globals.Temperature, sums it with
		/// Utilities.CalculateTDS, and rounds to two decimals, so 123.456 becomes 123.46. Any
		/// exception, including the null table from an out-of-range slot, returns 0.
		/// </summary>
		public static float GetStreamTDS(int streamID)
		{
			float tds = 0;
			try{
			DataTable composition = GetStreamCompositionForOutput(streamID);
			if (composition.Rows.Count > 0) tds = Utilities.GetValue(Math.Round(Utilities.CalculateTDS(composition, 2), 2));
			return tds;
			} catch{ return tds; } finally{ }
		}

		public static float GetStreamTemperature(int streamID)
		{
			float temperature = 0;
			temperature = WinflowsData.streams[streamID].Temperature;
			return temperature;
		}

		/// <summary>
		/// Float form of GetStreamAlkalinity(int, out double); it also depends on
		/// Globals.Temperature.
		/// </summary>
		public static float GetStreamAlkalinity(int streamID)
		{
			float alkalinity = 0;
			double alkCaCO3 = 0;
			alkalinity = Utilities.GetValue(GetStreamAlkalinity(streamID, out alkCaCO3));
			return alkalinity;
		}

		/// <summary>
		/// Returns a fresh copy of the first 34 slots, so a caller can change it without touching
		/// the stream.
		/// </summary>
		public static double[] GetStreamComposition(int streamID)
		{
			if ( streamID < 0 || streamID > MAX_INTERNAL_STREAMS )
				return null;
			
			double[] ions = new double[STRM_CONCENTRATE];
			Array.Copy(WinflowsData.streams[streamID].Ions, ions, STRM_CONCENTRATE);
			return ions;
		}

		/// <summary>
		/// Writes directly to the slot with no range check.
		/// </summary>
		public static void SetStreamFlow(int streamID, float value)
		{
			WinflowsData.streams[streamID].Flow = value;
		}

		public static void SetStreamPressure(int streamID, float value)
		{
			WinflowsData.streams[streamID].Pressure = value;
		}

		/// <summary>
		/// Copies the first 34 values into the stream's existing array. dtComposition needs at
		/// least 34 entries or the loop throws, and any extra entries are ignored.
		/// </summary>
		public static void SetStreamComposition(int streamID, double[] dtComposition)
		{
			for (int i = 0; i < STRM_CONCENTRATE; i++)
			{
				WinflowsData.streams[streamID].Ions[i] = dtComposition[i];
			}
		}
		#endregion Complete

		#region Constant
		/// <summary>
		/// Stream slot numbers. Many are also used in this class as ion slots, PrincipalSpecies
		/// rows, IonIDs or counts, so changing a value changes that chemistry as well.
		/// </summary>
		public const int STRM_TOTAL_FEED = 0;
		// First Pass
		public const int STRM_FEED_BYPASS = 1;
		public const int STRM_NET_FEED = 2;
		public const int STRM_PREDOSED_FEED = 3;
		public const int STRM_STRIPPED_FEED = 4;
		public const int STRM_TREATED_FEED = 5;
		public const int STRM_1ST_PASS_FEED = 6;
		public const int STRM_1ST_PASS_RECYCLE = 7;
		public const int STRM_SINGLE_CONC = 8;
		public const int STRM_1ST_PASS_PERM = 9;
		public const int STRM_1ST_PASS_CONC = 10;
		public const int STRM_STRIPPED_INTERPASS = 11;
		public const int STRM_EDI_INTERPASS = 12;
		public const int STRM_DOSED_INTERPASS = 13;
		// Second Pass
		public const int STRM_2ND_PASS_FEED = 14;
		public const int STRM_2ND_PASS_CONC = 15;
		public const int STRM_2ND_PASS_RECYCLE_1 = 16;
		public const int STRM_2ND_PASS_REST_CONC = 17;
		public const int STRM_2ND_PASS_RECYCLE_2 = 18;
		public const int STRM_2ND_PASS_NET_CONC = 19;
		// First Stage
		public const int STRM_1ST_STG_PERM = 14;
		public const int STRM_1ST_STG_CONC = 15;
		// Second Stage
		public const int STRM_2ND_STG_RAW_FD = 16;
		public const int STRM_2ND_STG_STRIPPED_FD = 17;
		public const int STRM_2ND_STG_DOSED_FD = 18;
		public const int STRM_2ND_STG_PERM  = 19;
		// Second pass
		public const int STRM_2ND_PASS_PERM = 20;
		public const int STRM_STRIPPED_PREPROD = 21;
		public const int STRM_EDI_PREPROD = 22;
		public const int STRM_DOSED_PREPROD = 23;
		public const int STRM_3RD_PASS_FEED = 24;
		public const int STRM_3RD_PASS_CONC = 25;
		public const int STRM_3RD_PASS_RECYCLE_1 = 26;
		public const int STRM_3RD_PASS_REST_CONC = 27;
		public const int STRM_3RD_PASS_RECYCLE_2 = 28;
		public const int STRM_3RD_PASS_NET_CONC = 29;
		
		/// <summary>
		/// 30 also serves as the retry cap in ChargeBalance.
		/// </summary>
		public const int STRM_TOTAL_PERM = 30;
		public const int STRM_STRIPPED_PERM = 31;
		public const int STRM_TREATED_PERM = 32;
		/// <summary>
		/// 44 lies among the internal slot numbers, between STRM_TEMP_5 and STRM_TEMP_6.
		/// </summary>
		public const int STRM_EDI_PERM = 44;
		public const int STRM_PRODUCT = 33;
		/// <summary>
		/// 34 also serves as the length of every ion array and the number of slots copied between
		/// streams.
		/// </summary>
		public const int STRM_CONCENTRATE = 34;

		public const int STRM_FEED_AFTER_PUMP = 35;
		public const int STRM_UNITOP_FEED_IN = 36;
		public const int STRM_UNITOP_FEED_OUT = 37;
		public const int STRM_UNITOP_CONC_OUT = 38;
		/// <summary>
		/// 47 is the same number as STRM_SPLIT_2.
		/// </summary>
		public const int MAX_STREAMS = 47;

		//Internal Streams
		public const int STRM_TEMP_1 = 39;
		public const int STRM_TEMP_2 = 40;
		public const int STRM_TEMP_3 = 41;
		public const int STRM_TEMP_4 = 42;
		public const int STRM_TEMP_5 = 43;
		public const int STRM_TEMP_6 = 45;
		public const int STRM_TEMP_7 = 62;
		public const int STRM_SPLIT_1 = 46;
		public const int STRM_SPLIT_2 = 47;
		public const int STRM_SPLIT_STRIPPED = 48;
		public const int STRM_SPLIT_DOSED =49;
		public const int STRM_SPLIT_EDI = 50;
		public const int STRM_SPLIT2_STRIPPED = 51;
		public const int STRM_SPLIT2_DOSED = 52;
		public const int STRM_SPLIT2_EDI = 53;
		public const int STRM_PERM_RECYCLE = 54;
		public const int MIX_PRODUCT_STREAM = 55;
		public const int MIX_PRODUCT_STREAM_DOSED_1 = 56;
		public const int MIX_PRODUCT_STREAM_DOSED_2 = 57;
		public const int MIX_PRODUCT_BYPASS_DOSED = 58;
		public const int MIX_PRODUCT_BYPASS_DOSED_2 = 59;
		public const int STRM_FEED_OUT_CIRCULATION_PUMP = 60;
		public const int STRM_MIXED_FEED = 61;
		public const int STRM_TEMP_8 = 63;
		public const int STRM_TEMP_9 = 64;
		public const int STRM_TEMP_10 = 65;
		public const int STRM_TEMP_11 = 66;
		public const int STRM_BYPASSPERM_1 = 67;
		public const int STRM_BYPASSPERM_2 = 68;
		public const int STRM_BYPASSPERM1_DOSED = 69;
		public const int STRM_BYPASSPERM2_DOSED = 70;
		public const int STRM_BYPASSPERM1_STRIPPED = 71;
		public const int STRM_BYPASSPERM2_STRIPPED = 72;
		public const int STRM_EDI_CONC = 73;
		public const int STRM_EDI_ELECTRODE_BLEED = 74;
		public const int STRM_TEMP_PERM_RECYCLE = 75;
		/// <summary>
		/// Upper bound for the range checks; valid slots run from 0 to 76, and EDI_STANDALONE is
		/// the highest.
		/// </summary>
		public const int MAX_INTERNAL_STREAMS = 77;
		public const int EDI_STANDALONE = 76;
		
		#endregion constant
	}
}
