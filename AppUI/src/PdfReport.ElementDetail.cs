/*
 * Renders the element-by-element section of the PDF report: each bank of each stage gets its own
 * page with a nine-column table, where the first column lists row labels and each later column
 * holds one element's computed values. Labels are built once per call, in English or Chinese, into
 * arrlist. For every element, arrlist2 is filled with values in exactly the same order, so each
 * label lines up with its value. Element data comes from the tempROData field, which
 * Utilities.CheckMultipleElement fills per stage, while the compaction, back-pressure and
 * HPElement A-value steps read RODataHelper.roData for the same stage index.
 * WinGlobals.Temperature is set per stage before any chemistry call that reads it, and it keeps
 * the last stage's value after the method returns.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Utilities = WinflowsCalcDLL.Utility.Utilities;
using WinflowsData = WinflowsCalcDLL.Data.WinflowsData;
using WinGlobals = WinflowsCalcDLL.Globals;
using FlowsheetData = WinflowsCalcDLL.FlowsheetData;
using RODataHelper = WinflowsCalcDLL.Data.RODataHelper;
using CalcsHelper = WinflowsCalcDLL.Data.CalcsHelper;
using MasterData = WinflowsCalcDLL.Data.MasterData;
using ArrayCalculation = WinflowsCalcDLL.Data.ArrayCalculation;
using StreamsHelper = WinflowsCalcDLL.Data.StreamsHelper;
using Chemistry = WinflowsCalcDLL.Data.Chemistry;
using UnitHelper = WinflowsCalcDLL.Data.UnitHelper;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
	partial class PdfReport
	{
		//  ELEMENT DETAIL DATA
		void ElementDetailData()
		{

			// gpm is scratch space: it holds the raw feed flow, then the raw permeate flow, and
			// each is converted in place before formatting.
			double gpm;
			string stage;
			pdfDoc.NewPage();
			if (WinGlobals.cmbLanguage == "English")
				PrintElementHeader(arialBold_gray, "Element detail Data");
			else
				PrintElementHeader(arialBold_gray, "膜元件详细数据");

			PdfPTable tblDetail = new PdfPTable(9);

			// Single-column inner table that becomes one bordered column of tblDetail; it is
			// replaced after every element column is built.
			PdfPTable tblElementData = new PdfPTable(1);
			PdfPCell HealthCell = new PdfPCell();
			PdfPCell cell = new PdfPCell();
			// arrlist holds the row labels and arrlist2 holds one element's values; both must keep
			// the same count and order, or values print beside the wrong labels.
			ArrayList arrlist = new ArrayList();
			ArrayList arrlist2 = new ArrayList();

			// Caption prefix: "RO" for the two-stage layout and "Pass" for every other layout.
			if (FlowsheetData.isTwoStage)
				stage = "RO";
			else
				stage = "Pass";

			if (WinGlobals.cmbLanguage == "English")
			{
				// Entry 0 is a placeholder that each bank overwrites with its stage and bank
				// caption. Labels whose value slot in arrlist2 is " " act as section headings.
				arrlist.Add(" ");
				arrlist.Add("Flow " + flowUnit);
				arrlist.Add("Feed");
				arrlist.Add("Perm");

				arrlist.Add("Pressure, " + pressUnit);
				arrlist.Add("Feed");
				arrlist.Add("Net Driving");
				arrlist.Add("Delta P");
				arrlist.Add("Feed Osm. Press");
				arrlist.Add("Other");

				arrlist.Add("Recovery, %");
				arrlist.Add("Beta (Conc. Pol.)");
				arrlist.Add("Flux, " + fluxUnit);
				arrlist.Add("A-Value, µm/(s-MPa)");

				arrlist.Add("Permeate Species, mg/L");
				// The row count comes from GetIonName, not from the 21 slots allocated here. These
				// rows must match the non-"Total" rows that GetStreamCompositionForOutput produces
				// for each element.
				string[] ionStrings = new string[21];
				ionStrings = GetIonName();
				for (int i = 0; i < ionStrings.Length; i++)
				{
					arrlist.Add(ionStrings[i]);
				}

				arrlist.Add("TDS, mg/L");
				arrlist.Add("pH");
				arrlist.Add("Conductivity at 25°C, µS/cm");
				arrlist.Add("Hardness, ppm as CaCO3");
				arrlist.Add("Density, kg/m3 ");
				arrlist.Add("Ionic Strength");
				arrlist.Add("Saturation Data");
				arrlist.Add("BaSO4, %");
				arrlist.Add("CaF2, %");
				arrlist.Add("CaSO4, %");
				arrlist.Add("SiO2, %");
				arrlist.Add("SrSO4, %");
				arrlist.Add("Struvite, %");
				arrlist.Add("LSI");
				arrlist.Add("S&DI");
			}
			else
			{
				arrlist.Add(" ");
				arrlist.Add("流量, " + flowUnit);
				arrlist.Add("进水");
				arrlist.Add("产水");

				arrlist.Add("压力, " + pressUnit);
				arrlist.Add("进水");
				arrlist.Add("净驱动压");
				arrlist.Add("压降");
				arrlist.Add("进水渗透压");
				arrlist.Add("其他");

				arrlist.Add("回收率, %");
				arrlist.Add("β值(浓差极化)");
				arrlist.Add("通量, " + fluxUnit);
				arrlist.Add("A-值");

				arrlist.Add("产水离子浓度，mg/L");
				string[] ionStrings = new string[21];
				ionStrings = GetIonName();
				for (int i = 0; i < ionStrings.Length; i++)
				{
					arrlist.Add(ionStrings[i]);
				}
				arrlist.Add("TDS, mg/L");
				arrlist.Add("pH");
				arrlist.Add("电导率 @ 25°C, µS/cm");
				arrlist.Add("硬度, ppm as CaCO3");
				arrlist.Add("密度, kg/m3 ");
				arrlist.Add("离子强度");
				arrlist.Add("难溶盐饱和度数据");
				arrlist.Add("BaSO4, %");
				arrlist.Add("CaF2, %");
				arrlist.Add("CaSO4, %");
				arrlist.Add("SiO2, %");
				arrlist.Add("SrSO4, %");
				arrlist.Add("Struvite, %");
				arrlist.Add("LSI");
				arrlist.Add("S&DI");
			}
			// One stage when single-stage, two for the two-stage or two-pass layouts, and three
			// otherwise.
			int stagenum;
			if (FlowsheetData.isSingleStage)
				stagenum = 1;
			else if (FlowsheetData.isTwoStage == true || FlowsheetData.isTwoPass == true)
				stagenum = 2;
			else
				stagenum = 3;
			for (int i = 0; i < stagenum; i++)
			{
				// The temperature must be in place before CheckMultipleElement and before the
				// density, osmotic-pressure and A-value calls, all of which read the global.
				if (i == 0)
				{
					WinGlobals.Temperature = WinflowsData.streams[6].Temperature;
				}
				else if (i == 1)
				{
					if (FlowsheetData.isTwoStage)
						WinGlobals.Temperature = WinflowsData.streams[16].Temperature;
					else
						WinGlobals.Temperature = WinflowsData.streams[14].Temperature;
				}
				else
					WinGlobals.Temperature = WinflowsData.streams[24].Temperature;
				// Fills tempROData for stage i and returns a 6×6 tier grid.
				int[,] elemsTiers = Utilities.CheckMultipleElement(i, out tempROData);

				int nBanks = RODataHelper.GetRONumBanks(tempROData);


				// Counts the grid rows that contain at least one non-zero entry; the break makes
				// each row count once. Example: rows 0 and 1 are non-zero and the rest are all
				// zero, giving count3 = 2.
				int count3 = 0;
				for (int k = 0; k < 6; k++)
				{
					for (int j = 0; j < 6; j++)
					{
						if (elemsTiers[k, j] != 0)
						{
							count3++;
							break;
						}
					}
				}
				// Unless stages are combined, the bank count from the RO data decides how many
				// pages this stage gets.
				if (WinGlobals.isCombineStages == false)
					count3 = nBanks;

				for (int k = 0; k < count3; k++)
				{
					tblDetail = new PdfPTable(9);
					if (WinGlobals.cmbLanguage == "English")
						HealthCell = WriteCellByCell("Element By Element Data", arialBold, 9, 0, 1, 1, 1);
					else
						HealthCell = WriteCellByCell("逐个膜元件数据", ChinesefontBold, 9, 0, 1, 1, 1);
					tblDetail.AddCell(HealthCell);



					// Example: two-stage flowsheet, i = 0, k = 1 gives "RO 1 Stage 2".
					if (WinGlobals.cmbLanguage == "English")
						arrlist[0] = stage + " " + (i + 1) + " Stage " + (k + 1);
					else
						arrlist[0] = stage + " " + (i + 1) + " 段 " + (k + 1);

					// One value column is built per element in bank k.
					int nElems = RODataHelper.GetROStageElements(tempROData, k);
					for (int j = 0; j < nElems; j++)
					{

						arrlist2.Clear();

						if (WinGlobals.cmbLanguage == "English")
							arrlist2.Add("Elem " + (j + 1));
						else
							arrlist2.Add("膜元件 " + (j + 1));

						gpm = tempROData.stage[k].module[j].feedFlow;
						// Weight percent of solute in the element feed, derived from its ions,
						// feeds the density lookup at the stage temperature.
						double concent_per = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(tempROData, k, j)));
						double density_conc2 = Chemistry.DensityFromMolal(concent_per, WinGlobals.Temperature);
						// Feed flow is divided by density and by the water fraction. Example: 3.5
						// % solute and density 1.02 give a divisor of 1.02 × 0.965 ≈ 0.984, so 100
						// becomes about 101.6 before unit conversion. Permeate flow below is
						// divided by density only.
						gpm = gpm / density_conc2 / (1 - 0.01f * concent_per);
						arrlist2.Add(" ");
						// Only flow unit 13 prints feed flow in scientific notation; permeate flow
						// always uses two decimals.
						if (UnitHelper.FlowUnit == 13)
							arrlist2.Add(UnitHelper.ToExtFlow(gpm, UnitHelper.FlowUnit).ToString("0.00e+00"));
						else
							arrlist2.Add(UnitHelper.ToExtFlow(gpm, UnitHelper.FlowUnit).ToString("0.00"));
						gpm = tempROData.stage[k].module[j].permFlow;
						concent_per = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(tempROData, k, j)));
						density_conc2 = Chemistry.DensityFromMolal(concent_per, WinGlobals.Temperature);
						gpm /= density_conc2;
						arrlist2.Add(UnitHelper.ToExtFlow(gpm, UnitHelper.FlowUnit).ToString("0.00"));
						arrlist2.Add(" ");

						arrlist2.Add(UnitHelper.ToExtPres(tempROData.stage[k].module[j].feedPress, UnitHelper.PresUnit).ToString("0.00"));
						arrlist2.Add(UnitHelper.ToExtPres(tempROData.stage[k].module[j].netPress, UnitHelper.PresUnit).ToString("0.00"));
						arrlist2.Add(UnitHelper.ToExtPres(tempROData.stage[k].module[j].dp, UnitHelper.PresUnit).ToString("0.00"));
						// Copies the first 34 feed ion values so the osmotic-pressure routine
						// works on a separate array; the same buffer is refilled with permeate
						// ions later.
						double[] feedArray = new double[34];
						double[] pairs;
						pairs = new double[(int)ArrayCalculation.MAX_PAIRS];
						Array.Copy(tempROData.stage[k].module[j].feedIons, feedArray, 34);
						float pH;
						pH = tempROData.stage[k].module[j].feedPH;
						double pres = Chemistry.OsmoticPressureFromPairs(feedArray, pairs, WinGlobals.Temperature, pH);
						// A NaN result is detected by comparing its string form and is printed as
						// 0.
						pres = pres.ToString() == float.NaN.ToString() ? 0 : pres;
						arrlist2.Add(UnitHelper.ToExtPres(pres, UnitHelper.PresUnit).ToString("0.00"));
						arrlist2.Add(" ");
						double tempRecovery;
						// Recovery is permeate flow over feed flow in percent. Example: 10 / 80
						// gives 12.50.
						tempRecovery = (tempROData.stage[k].module[j].permFlow / tempROData.stage[k].module[j].feedFlow) * 100;
						arrlist2.Add(tempRecovery.ToString("0.00"));
						arrlist2.Add((tempROData.stage[k].module[j].beta).ToString("0.00"));
						concent_per = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(tempROData.stage[k].module[j].permIons));
						density_conc2 = Chemistry.DensityFromMolal(concent_per, WinGlobals.Temperature);
						// Flux gets the same density and water-fraction correction as feed flow,
						// but it uses permeate ions.
						arrlist2.Add(UnitHelper.ToExtFlux(tempROData.stage[k].module[j].flux / density_conc2 / (1 - 0.01f * concent_per), UnitHelper.FluxUnit).ToString("0.00"));
						double aValue;
						// The A-value starts from the element catalogue entry. In DAPC mode it is
						// reduced by stage age times the stage A factor, as a percentage;
						// otherwise it is scaled by that factor directly.
						aValue = ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].AValue;
						if (WinGlobals.isDAPC)
							aValue *= (1 - (float)(tempROData.stage[k].age * RODataHelper.GetROStageAValue(tempROData, k) / 100));
						else
							aValue *= RODataHelper.GetROStageAValue(tempROData, k);
						// Temperatures at or below 25 use the below-25 coefficient, and all others
						// use the above-25 coefficient.
						if (WinGlobals.Temperature <= 25)
						{
							aValue *= CalcsHelper.AValueTemperature(ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].TempeCoefBelow25, WinGlobals.Temperature);
						}
						else if (WinGlobals.Temperature > 25)
						{
							aValue *= CalcsHelper.AValueTemperature(ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].TempeCoefAbove25, WinGlobals.Temperature);
						}

						// Compaction uses the stage element ID and age from RODataHelper.roData
						// for this stage, not from tempROData.
						int AvAELEMENT = RODataHelper.GetROStageElementID(RODataHelper.roData[i], k);
						aValue *= CalcsHelper.AValueCompaction(AvAELEMENT, Utilities.GetValue(DataHelper.GetElementData(AvAELEMENT, "Compaction")), RODataHelper.GetROStageElementAge(RODataHelper.roData[i], k), 3);
						double VesselPressBack = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[i], k), UnitHelper.PresUnit);
						// The pressure for the A-value correction is feed pressure minus vessel
						// back pressure minus half the element ΔP, all in display units. Example:
						// 15 − 0.5 − 0.4/2 = 14.3, which is then converted back to internal units.
						double feedPressRead = UnitHelper.ToExtPres(tempROData.stage[k].module[j].feedPress, UnitHelper.PresUnit) - VesselPressBack - (UnitHelper.ToExtPres(tempROData.stage[k].module[j].dp, UnitHelper.PresUnit) / 2);
						feedPressRead = UnitHelper.ToIntPres(feedPressRead, UnitHelper.PresUnit);
						aValue *= CalcsHelper.AValueP(ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].A_PCoef, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].aPCoefBreak, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].NANO_0, (float)feedPressRead, WinGlobals.Temperature, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].minPInAoVsP, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].coInPexpALowPLowT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].c1InPexpALowPLowT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].coInPexpAHighPLowT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].c1InPexpAHighPLowT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].coInPexpALowPHighT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].c1InPexpALowPHighT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].coInPexpAHighPHighT, ArrayCalculation.elementInfo[MasterData.FindElement(tempROData.stage[k].module[j].moduleNum)].c1InPexpAHighPHighT);
						if (Utilities.GetValue(DataHelper.GetElementData(AvAELEMENT, "HPElement")) > 0)
						{
							// For HPElement types, the A-value and an ionic-strength-based
							// permeate term combine as reciprocals, like two resistances in
							// series.
							aValue = 1 / (1 / aValue + (1 / (CalcsHelper.AValueISPermeate(WinGlobals.Temperature, Utilities.GetValue(DataHelper.GetElementData(AvAELEMENT, "maxISInAc")), Utilities.GetValue(DataHelper.GetElementData(AvAELEMENT, "constInAcVsIS")), Utilities.GetValue(DataHelper.GetElementData(AvAELEMENT, "expInAcVsIS")), StreamsHelper.CalculateStreamIS(RODataHelper.roData[i].stage[k].module[j].permIons)))));
						}
						// The final scale factor is 10000 / 1.013. Example: 0.0010 becomes about
						// 9.87.
						aValue = aValue * 100 * 100 / 1.013;
						arrlist2.Add(aValue.ToString("0.00"));
						arrlist2.Add(" ");
						// From here on, feedArray holds the element's permeate ions. Every value
						// below, including saturation, describes permeate.
						Array.Copy(tempROData.stage[k].module[j].permIons, feedArray, 34);
						DataTable dtPerm = StreamsHelper.GetStreamCompositionForOutput(feedArray);
						foreach (DataRow dr in dtPerm.Rows)
						{
							// "Total" rows have no matching label and are skipped so the ion rows
							// stay aligned.
							if (dr["Ion"].ToString().Contains("Total"))
								continue;
							double permeateConc;
							permeateConc = System.Convert.ToDouble(dr["mg/L"]);
							arrlist2.Add(permeateConc.ToString("0.00"));
						}
						float tds = GetBankTDS(feedArray);
						arrlist2.Add(tds.ToString("0.00"));
						pH = tempROData.stage[k].module[j].permPH;
						arrlist2.Add(pH.ToString("0.00"));
						// Recovery is recomputed as a float and truncated to an int for the
						// saturation call. Example: 12.9 becomes 12.
						float recovery = (tempROData.stage[k].module[j].permFlow / tempROData.stage[k].module[j].feedFlow) * 100;
						ArrayList tempList = new ArrayList(20);
						try
						{
							tempList = Utilities.CalculateSaturation(feedArray, WinGlobals.Temperature, pH, tds, (int)recovery);
						}
						catch
						{
							// Saturation could not be calculated for this element: fill every read
							// position so the cells show 0 and the report carries on.
							tempList = new ArrayList(20);
							for (int s = 0; s < 12; s++) tempList.Add((s == 4 || s == 10 || s == 11) ? (object)float.NaN : "0 %");
						}
						// Saturation indices 4, 10 and 11 hold numbers that may be NaN. Indices 0,
						// 1, 2, 3, 5 and 7 hold percentage strings, which is why the fallback list
						// uses NaN and "0 %" in those positions.
						if (tempList[10].ToString() == float.NaN.ToString())
							arrlist2.Add("0.00");
						else
							arrlist2.Add(Utilities.GetValue(tempList[10]).ToString("0.00"));
						// Hardness is the sum of the "ppm as CACO3" column in the first two
						// permeate composition rows.
						arrlist2.Add((System.Convert.ToSingle(dtPerm.Rows[0]["ppm as CACO3"]) + System.Convert.ToSingle(dtPerm.Rows[1]["ppm as CACO3"])).ToString("0.00"));
						concent_per = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(feedArray));
						arrlist2.Add(Chemistry.DensityFromMolal(concent_per, WinGlobals.Temperature).ToString("0.00"));
						arrlist2.Add(Chemistry.IonicStrengthMolal(feedArray).ToString("0.00"));

						arrlist2.Add(" ");
						// Each percentage string is cut at the character before its last "%".
						// Example: "0 %" gives "0". The read order 0, 1, 5, 2, 3, 7 matches the
						// BaSO4, CaF2, CaSO4, SiO2, SrSO4, Struvite labels.
						feedPressRead = Utilities.GetValue(tempList[0].ToString().Substring(0, tempList[0].ToString().LastIndexOf("%") - 1));
						arrlist2.Add(feedPressRead.ToString("0.00"));
						feedPressRead = Utilities.GetValue(tempList[1].ToString().Substring(0, tempList[1].ToString().LastIndexOf("%") - 1));
						arrlist2.Add(feedPressRead.ToString("0.00"));
						feedPressRead = Utilities.GetValue(tempList[5].ToString().Substring(0, tempList[5].ToString().LastIndexOf("%") - 1));
						arrlist2.Add(feedPressRead.ToString("0.00"));
						feedPressRead = Utilities.GetValue(tempList[2].ToString().Substring(0, tempList[2].ToString().LastIndexOf("%") - 1));
						arrlist2.Add(feedPressRead.ToString("0.00"));
						feedPressRead = Utilities.GetValue(tempList[3].ToString().Substring(0, tempList[3].ToString().LastIndexOf("%") - 1));
						arrlist2.Add(feedPressRead.ToString("0.00"));
						feedPressRead = Utilities.GetValue(tempList[7].ToString().Substring(0, tempList[7].ToString().LastIndexOf("%") - 1));
						arrlist2.Add(feedPressRead.ToString("0.00"));
						if (tempList[4].ToString() == float.NaN.ToString())
							arrlist2.Add("0.00");
						else
							arrlist2.Add(Utilities.GetValue(tempList[4]).ToString("0.00"));
						if (tempList[11].ToString() == float.NaN.ToString())
							arrlist2.Add("0.00");
						else
							arrlist2.Add(Utilities.GetValue(tempList[11]).ToString("0.00"));
						// The label column is added only before the first element, so it sits
						// leftmost on the page.
						if (j == 0)
						{
							if (WinGlobals.cmbLanguage == "English")
							{
								for (int m = 0; m < arrlist.Count; m++)
								{
									if (m == 0)
										HealthCell = WriteCellByCell(arrlist[m].ToString(), arialBold_gray, 1, 0, 1, 1, 2);
									else if ((m == 1) ||
											(m == 4) ||
											(m == 9) ||
											(m == 14) ||
											(m == 42))
										HealthCell = WriteCellByCell(arrlist[m].ToString(), arialBold, 1, 0, 1, 0);
									else
										HealthCell = WriteCellByCell(arrlist[m].ToString(), arial, 1, 0, 1, 0);
									tblElementData.AddCell(HealthCell);
								}
								cell = new PdfPCell(tblElementData);
								// In iTextSharp's border bitmask, 15 sets all four sides; the
								// padding cells below use 0, which draws no border.
								cell.Border = 15;
								tblDetail.AddCell(cell);
							}
							else
							{
								for (int m = 0; m < arrlist.Count; m++)
								{
									if (m == 0)
										HealthCell = WriteCellByCell(arrlist[m].ToString(), ChinesefontBold, 1, 0, 1, 1, 2);
									else if ((m == 1) ||
											(m == 4) ||
											(m == 9) ||
											(m == 14) ||
											(m == 41))
										HealthCell = WriteCellByCell(arrlist[m].ToString(), ChinesefontBold, 1, 0, 1, 0);
									else
										HealthCell = WriteCellByCell(arrlist[m].ToString(), ChinesefontBold, 1, 0, 1, 0);
									tblElementData.AddCell(HealthCell);
								}
								cell = new PdfPCell(tblElementData);
								cell.Border = 15;
								tblDetail.AddCell(cell);
							}
						}

						// Each element column starts from a fresh inner table. Row 0, the element
						// caption, uses the same cell variant as the bank caption.
						tblElementData = new PdfPTable(1);
						if (WinGlobals.cmbLanguage == "English")
						{
							for (int m = 0; m < arrlist2.Count; m++)
							{
								HealthCell = WriteCellByCell(arrlist2[m].ToString(), arial, 1, 0, 1, 0);
								if (m == 0)
								{
									HealthCell = WriteCellByCell(arrlist2[m].ToString(), arial, 1, 0, 1, 1, 2);
								}
								tblElementData.AddCell(HealthCell);
							}
						}
						else
						{
							for (int m = 0; m < arrlist2.Count; m++)
							{
								HealthCell = WriteCellByCell(arrlist2[m].ToString(), ChinesefontNormal, 1, 0, 1, 0);
								if (m == 0)
								{
									HealthCell = WriteCellByCell(arrlist2[m].ToString(), ChinesefontNormal, 1, 0, 1, 1, 2);
								}
								tblElementData.AddCell(HealthCell);
							}
						}
						cell = new PdfPCell(tblElementData);
						cell.Border = 15;
						tblDetail.AddCell(cell);
					}
					// Adds 9 − nElems borderless empty cells after the element columns. Example: 6
					// elements give 3 padding cells.
					for (int m = 0; m < (8 - (nElems - 1)); m++)
					{
						tblElementData = new PdfPTable(1);
						cell = new PdfPCell(tblElementData);
						cell.Border = 0;
						tblDetail.AddCell(cell);
					}
					// The label column gets 6 parts of width and each of the other eight columns
					// gets 2, so the labels take 6/22 of the table.
					tblDetail.WidthPercentage = 118;
					float[] widths = new float[] { 6f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
					tblDetail.SetWidths(widths);


					pdfDoc.Add(tblDetail);
					// Every bank table ends its page, so the next bank or stage starts on a new
					// one.
					pdfDoc.NewPage();
				}
			}
		}
	}
}
