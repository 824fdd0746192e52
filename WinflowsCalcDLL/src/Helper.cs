/*
 * Static helpers for a reverse-osmosis design calculation. They fill a design-guideline table in
 * English or Chinese, build a chemical-dose text from the dosing and chemical tables, and convert
 * between element replacement fraction, replacement interval and average age. They also compute
 * pump power, specific energy and an energy-recovery efficiency. All of them read shared static
 * state rather than arguments, including Globals.cmbLanguage, Globals.Temperature, the
 * WinflowsData tables, RODataHelper.roData and the FlowsheetData flags. CalculateHP can write
 * Globals.Temperature, and CalculateEfficiency then reads that value without a fallback of its
 * own.
 */
#region USING

using System;
using System.Data;
using System.Linq;
using System.Management;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

#endregion USING

namespace WinflowsCalcDLL
{
    public static class Helper
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Fills the design guideline table in the selected language
        /// </summary>
        public static DataTable UpdateDesignGuidelines(DataTable dtDesign)
        {
            // Any exception, such as a row with more values than the table has columns, ends up in
            // the empty catch. The table then comes back with only the rows added before the
            // failure.
            try
            {
                // Values fill columns by position: parameter, condition, unit, then one column per
                // treatment heading. Any language other than exactly "English" gets this Chinese
                // heading row, yet the next block adds a parameter header only for "English" or
                // "Chinese".
                if (Globals.cmbLanguage == "English")
                    dtDesign.Rows.Add("Pre-Treatment", "", "", "RO", "", "MF/UF", "Conve-\nntional", "", "MF/UF", "Conve-\nntional", "MF/UF", "Conve-\nntional", "MBR ", "City/\nWell", "Waste\nWater", "2nd Pass");
                else
                    dtDesign.Rows.Add("预处理", "", "", "RO", "", "MF/UF", "传统的", "", "MF/UF", "传统的", "MF/UF", "传统的", "MBR ", "自来水/\n井水", "废\n水", "2级");

                if ((Globals.cmbLanguage == "English"))
                {
                    dtDesign.Rows.Add("Parameters", "Condition", "Unit");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("参数", "条件", "单位");
                }
                //pretreatment guideline
                dtDesign.Rows.Add(("SDI15"), "Max", "", "1", "3", "3", "5", "3", "3", "5", "3", "5", "2");

                //table for membrane
                //Max flux/Max avg
                if ((Globals.cmbLanguage == "English"))
                {
                    // The unit column holds the numeric code of UnitHelper.FluxUnit as it stands
                    // at call time, not a text label.
                    dtDesign.Rows.Add(("Permeate Flux"), ("Max Avg."), (int)UnitHelper.FluxUnit, "24", "18", "18", "14", "12", "12", "10", "12", "10", "14", "30", "25", "35");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("产水通量", "最大平均值.", (int)UnitHelper.FluxUnit, "24", "18", "18", "14", "12", "12", "10", "12", "10", "14", "30", "25", "35");
                }
                //Max flux/Typical Range
                if ((Globals.cmbLanguage == "English"))
                {
                    // Each range is a "low-high" string. These rows have fewer values than the
                    // header, so the last three columns stay empty.
                    dtDesign.Rows.Add(("Permeate Flux"), ("Typical Range"), (int)UnitHelper.FluxUnit, "18-24", "14-18", "14-18", "10-14", "8-12", "8-12", "6-10", "8-12", "6-10", "10-14");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("产水通量", "典型范围", (int)UnitHelper.FluxUnit, "18-24", "14-18", "14-18", "10-14", "8-12", "8-12", "6-10", "8-12", "6-10", "10-14");
                }
                //Max flux/ Max Lead Element Flux
                if ((Globals.cmbLanguage == "English"))
                {
                    dtDesign.Rows.Add(("Lead Element Flux"), ("Max"), (int)UnitHelper.FluxUnit, "30", "26", "24", "20", "25", "25", "18", "18", "16", "20", "32", "28", "40");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("首支膜元件通量", "最大", (int)UnitHelper.FluxUnit, "30", "26", "24", "20", "25", "25", "18", "18", "16", "20", "32", "28", "40");
                }
                //Max Element Recovery (flux >18 gfd)
                if ((Globals.cmbLanguage == "English"))
                {
                    // The two recovery rows differ only by the flux threshold written in the
                    // condition text. The unit is the literal "%".
                    dtDesign.Rows.Add(("Element Recovery"), ("Max(flux >18 gfd)"), "%", "35", "15", "15", "15", "15", "15", "15", "15", "15", "15", "40", "33", "50");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("膜元件回收率", "最大（通量>18 gfd)", "%", "35", "15", "15", "15", "15", "15", "15", "15", "15", "15", "40", "33", "50");
                }
                //Max Element Recovery (flux <12 gfd)
                if ((Globals.cmbLanguage == "English"))
                {
                    dtDesign.Rows.Add(("Element Recovery"), ("Max(flux <12 gfd)"), "%", "35", "22", "20", "20", "20", "20", "20", "20", "20", "20", "40", "33", "50");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("膜元件回收率", "最大（通量<12 gfd)", "%", "35", "22", "20", "20", "20", "20", "20", "20", "20", "20", "40", "33", "50");
                }
                //Flux Annual Decrease
                if ((Globals.cmbLanguage == "English"))
                {
                    // The label's formula is text only and is not evaluated here. For example, 5%
                    // over 3 years gives a factor of 1-3*5/100 = 0.85. The Chinese rows keep
                    // "Default Value" in English.
                    dtDesign.Rows.Add(("Flux, % annual decrease A(yr x)=B(yr 0)*(1-x*%/100)"), ("Default Value"), "%", "2", "3", "3", "5", "4", "5", "7", "10", "15", "5", "3", "5", "2");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("A值年衰减% A(yr x)=B(yr 0)*(1-x*%/100)", "Default Value", "%", "2", "3", "3", "5", "4", "5", "7", "10", "15", "5", "3", "5", "2");
                }
                //Salt Passage Annual Increase
                if ((Globals.cmbLanguage == "English"))
                {
                    dtDesign.Rows.Add(("Salt Passage, % annual increase B(yr x)=B(yr 0)*(1+x*%/100)"), ("Default Value"), "%", "2", "5", "5", "7", "5", "5", "7", "10", "15", "5");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("B值年增加% B(yr x)=B(yr 0)*(1+x*%/100)", "Default Value", "%", "2", "5", "5", "7", "5", "5", "7", "10", "15", "5");
                }
                //Max Feed and Min Concentrate Flow
                if ((Globals.cmbLanguage == "English"))
                {
                    // There is one row per element diameter. The Max Feed Flow rows and the 2.5"
                    // Min Conc. Flow row carry ten values, and the other Min Conc. Flow rows carry
                    // thirteen.
                    dtDesign.Rows.Add(("Max Feed Flow"), ("16\" elem"), (int)UnitHelper.FlowUnit, "300", "300", "260", "240", "300", "260", "240", "220", "200", "260");
                    dtDesign.Rows.Add(("Max Feed Flow"), ("8\" elem"), (int)UnitHelper.FlowUnit, "75", "75", "65", "60", "75", "65", "60", "55", "50", "65");
                    dtDesign.Rows.Add(("Max Feed Flow"), ("4\" elem"), (int)UnitHelper.FlowUnit, "16", "16", "14", "13", "16", "14", "13", "12", "11", "14");
                    dtDesign.Rows.Add(("Max Feed Flow"), ("2.5\" elem"), (int)UnitHelper.FlowUnit, "6", "6", "5", "4", "6", "5", "4", "4", "4", "5");
                    dtDesign.Rows.Add(("Min Conc. Flow"), ("16\" elem"), (int)UnitHelper.FlowUnit, "32", "32", "40", "40", "40", "40", "40", "40", "40", "40", "56", "80", "40");
                    dtDesign.Rows.Add(("Min Conc. Flow"), ("8\" elem"), (int)UnitHelper.FlowUnit, "8", "8", "10", "10", "10", "10", "10", "10", "10", "10", "14", "20", "10");
                    dtDesign.Rows.Add(("Min Conc. Flow"), ("4\" elem"), (int)UnitHelper.FlowUnit, "2", "2", "2", "2", "2", "2", "2", "2", "2", "2", "4", "5", "2");
                    dtDesign.Rows.Add(("Min Conc. Flow"), ("2.5\" elem"), (int)UnitHelper.FlowUnit, "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6");
                }
                else if ((Globals.cmbLanguage == "Chinese"))
                {
                    dtDesign.Rows.Add("最大进水流量", "16\" 膜元件", (int)UnitHelper.FlowUnit, "300", "300", "260", "240", "300", "260", "240", "220", "200", "260");
                    dtDesign.Rows.Add("最大进水流量", "8\" 膜元件", (int)UnitHelper.FlowUnit, "75", "75", "65", "60", "75", "65", "60", "55", "50", "65");
                    dtDesign.Rows.Add("最大进水流量", "4\" 膜元件", (int)UnitHelper.FlowUnit, "16", "16", "14", "13", "16", "14", "13", "12", "11", "14");
                    dtDesign.Rows.Add("最大进水流量", "2.5\" 膜元件", (int)UnitHelper.FlowUnit, "6", "6", "5", "4", "6", "5", "4", "4", "4", "5");
                    dtDesign.Rows.Add("最小浓水流量", "16\" 膜元件", (int)UnitHelper.FlowUnit, "32", "32", "40", "40", "40", "40", "40", "40", "40", "40", "56", "80", "40");
                    dtDesign.Rows.Add("最小浓水流量", "8\" 膜元件", (int)UnitHelper.FlowUnit, "8", "8", "10", "10", "10", "10", "10", "10", "10", "10", "14", "20", "10");
                    dtDesign.Rows.Add("最小浓水流量", "4\" 膜元件", (int)UnitHelper.FlowUnit, "2", "2", "2", "2", "2", "2", "2", "2", "2", "2", "4", "5", "2");
                    dtDesign.Rows.Add("最小浓水流量", "2.5\" 膜元件", (int)UnitHelper.FlowUnit, "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6", "0.6");
                }
            }
            catch
            {
            }

            // The same instance that was passed in is returned, with its rows added in place.
            return dtDesign;
        }

        /// <summary>
        /// Calculates the Chemical Dose
        /// </summary>
        public static void CalcChemicalDose(int RowNumber, ref string strChemicalDose, ref bool bChemicalDose, float MultipleValue)
        {
            DataRow drFind = null;
            // When Dosing has no rows, neither ref argument is changed, so the caller's prior
            // values stand.
            if (WinflowsData.Dosing.Rows.Count > 0)
            {
                // Rows.Find searches by primary key, so Dosing needs a primary key on the column
                // that RowNumber matches.
                drFind = WinflowsData.Dosing.Rows.Find(RowNumber);
                if (drFind != null)
                {
                    // A ChemicalID of 0 is treated as no dose, and strChemicalDose is left
                    // unchanged.
                    if (Convert.ToInt32(drFind["ChemicalID"]) == 0)
                        bChemicalDose = false;
                    else
                    {
                        // AddedKGPCM is multiplied by 1000 and rounded to two places. For example,
                        // 0.00253 becomes 2.53, which is shown as ppm.
                        double chemPPM = Math.Round(Convert.ToSingle(drFind["AddedKGPCM"]) * 1000, 2);
                        // MultipleValue scales the FlowRateKGPS value, and the result is printed
                        // with four decimals and labelled Kg/day.
                        var flowChem = Convert.ToSingle(drFind["FlowRateKGPS"]) * MultipleValue;
                        // The result of Find is indexed directly, so the ChemicalID must exist in
                        // MasterData.Chemicals.
                        string strChemicalName = MasterData.Chemicals.Rows.Find(Convert.ToInt32(drFind["ChemicalID"]))["ChemicalName"].ToString();

                        // The result has the form "Chemical = name, Dosage = 12.3456 Kg/day, 2.53
                        // ppm".
                        strChemicalDose = "Chemical = " + strChemicalName + ", Dosage = " + flowChem.ToString("0.0000") + " Kg/day, " + chemPPM.ToString() + " ppm";
                        bChemicalDose = true;
                    }
                }
                else bChemicalDose = false;
            }
        }
        /// <summary>
        /// This funciton calculate elements replaced fraction by using Age(y)/Exchanged Interval(y)
        /// </summary>
        /// <param name="Age"> Element Average Age in year</param>
        /// <param name="interval">Exchanged Interval in year</param>
        /// <returns> a string fo elements replaced fraction value </returns>
        public static string ElementReplaceFraction(float Age, float interval)
        {
            // This inverts the relation Age = interval*(1/fraction+1)/2 used by ElementAverageAge.
            // For example, Age 3 and interval 2 give 1/(3-1) = "0.50". When Age equals half the
            // interval, the divisor is zero, and float division yields infinity instead of
            // throwing. The output uses the current culture's decimal separator.
            return string.Format("{0:0.00}",(1 / (2 * Age / interval - 1)));
        }
        /// <summary>
        /// This funciton calculate elements replaced interval in year by using average age in year/fraction of element replaced
        /// </summary>
        /// <param name="fraction"> Element Replaced fraction</param>
        /// <param name="Age">Elements average age</param>
        /// <returns>a string of element replace interval</returns>
        public static string ElementReplaceInterval(float fraction, float Age)
        {
            // Same relation, solved for the interval. For example, Age 3 and fraction 0.5 give
            // 6/(1+2) = "2.00". A fraction of 0 makes 1/fraction infinite, so the result is
            // "0.00".
            return string.Format("{0:0.00}",(2 * Age / (1 + 1 / fraction)));
        }
        /// <summary>
        /// This funciton calculate elements of system avearge age in year by using Exchanged Inteval(y)*(1/fraction +1)/2
        /// </summary>
        /// <param name="fraction">Element replaced fraction</param>
        /// <param name="interval"> Exchanged Interval in year</param>
        /// <returns>a string of element or system average age</returns>
        public static string ElementAverageAge(float fraction, float interval)
        {
            // Same relation, solved for the age. For example, fraction 0.5 and interval 2 give
            // 0.5*2*(2+1) = "3.00", which matches the two examples above.
            return string.Format("{0:0.00}",(.5F * interval * (1 / fraction + 1)));
        }
        /// <summary>
        /// Calculates the bank HP value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="pumpEfficiency">The pump efficiency.</param>
        /// <param name="motorEff">The motor eff.</param>
        /// <param name="vfdEff">The VFD eff.</param>
        /// <param name="deltaPressure">The delta pressure.</param>
        /// <param name="energyConsumed">The energy consumption.</param>
        /// <param name="strFDischargePressure">The feed pump discharge pressure.</param>
        public static float CalculateHP(int type, float pumpEfficiency, float motorEff, float vfdEff, float deltaPressure, ref float energyConsumed, string strFDischargePressure )
        {
            var feedFlow = 0F;
            var permeateFlow = 0F;
            // type is a 1-based index into RODataHelper.roData. A value of 0 or less returns
            // before energyConsumed is assigned.
            if (type <= 0) return 0F;

            // This writes the shared Globals.Temperature, taken from stream index 6, so later
            // calls see the value too.
            if (Globals.Temperature == 0)
                Globals.Temperature = WinflowsData.streams[6].Temperature;

            var ppm = 0F;
            var density = 0F;
            var flow = 0F;

            // The variable named ppm holds the weight-percent result, so 0.01*ppm below works as a
            // solute fraction.
            ppm = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(ppm, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);
            // The stage-0 feed flow is divided by density and by (1 - solute fraction). For
            // example, 3.5 gives a divisor of 0.965.
            flow = flow / density / (1 - 0.01F * ppm);

            feedFlow = flow;
            //this is to determine we have energy recovery package. 
            if (type == 1)
            {

                // The energy-recovery override applies only to type 1 and only when the flowsheet
                // has an ERI device.
                if (FlowsheetData.isERI)
                {
                    int iERDPackage = 0;
                    if (WinflowsData.ERDLocator.Rows.Count > 0)
                    {
                        // The first cell of ERDLocator selects the package. Only the value 2 takes
                        // the twin-device branch.
                        iERDPackage = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);

                    }
                    if (iERDPackage == 2) //2->twin ERD 
                    {
                        if (WinflowsData.WorkExchanger.Rows.Count > 0)
                        {
                            // For the twin package, rows 7 and 15 of WorkExchanger are summed
                            // after conversion with flow unit code 13. The table therefore needs
                            // at least 16 rows whenever it has any.
                            flow = Convert.ToSingle(
                                UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13) +
                                   UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[15]["Value"]), 13));
                            // A zero result keeps the density-corrected stage flow as feedFlow.
                            if (flow != 0)
                            {
                                feedFlow = flow;
                            }
                        }
                    }
                    else
                    {
                        if (WinflowsData.WorkExchanger.Rows.Count > 0)
                        {
                            flow = Convert.ToSingle(
                                UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13));
                            if (flow != 0)
                            {
                                feedFlow = flow;
                            }
                        }

                    }

                }
                // The discharge text is parsed in the UI pressure unit and converted to internal
                // units. The caller's deltaPressure is subtracted from it, so for type 1 the head
                // is the discharge pressure minus the passed value.
                var iPresValue = (float)UnitHelper.ToIntPres(Utilities.GetValue(strFDischargePressure), UnitHelper.PresUnit);
                deltaPressure = iPresValue - deltaPressure;
            }

            // The head is converted with pressure unit code 9 before it enters the power formula.
            deltaPressure = (float)UnitHelper.ToExtPres(deltaPressure, 9);
            // For types other than 1, a zero head falls back to the stage-0 feed pressure, which
            // is used as returned without the conversion above.
            if (deltaPressure == 0 && type != 1) deltaPressure = RODataHelper.GetROStageFeedPress(RODataHelper.roData[type - 1], 0);

            // The three efficiencies arrive as percentages. For example, 80, 95 and 97 become 0.8,
            // 0.95 and 0.97, whose product is 0.7372.
            pumpEfficiency /= 100F;
            motorEff /= 100F;
            vfdEff /= 100F;
            // Power is 100 times head times feed flow, divided by the combined efficiency.
            var permPowerin = 100 * deltaPressure * feedFlow / (pumpEfficiency * motorEff * vfdEff);

            if (type == 1)
            {
                //Pelton Wheel. a hydraulic machine which converts the useful energy of a moving stream of
                //water into mechanical work.
                if (FlowsheetData.isPelton)
                {

                    if (WinflowsData.PeltonWheel.Rows.Count > 0)
                    {
                        // When a Pelton wheel is present, row 16 of PeltonWheel replaces the
                        // computed power entirely.
                        permPowerin = Convert.ToSingle(WinflowsData.PeltonWheel.Rows[16]["Value"]);
                    }
                }
            }
            // Negative power is detected through its string form. A small positive value printed
            // in exponent form, such as 1E-05, also contains "-" and is zeroed as well.
            if (Convert.ToString(permPowerin).Contains("-"))
                permPowerin = 0;
            // Permeate flow is summed over every bank, with each bank's permeate ions and flow
            // given the same density correction as the feed.
            for (int i = 0; i < RODataHelper.GetRONumBanks(RODataHelper.roData[type - 1]); i++)
            {
                ppm = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStagePermIons(RODataHelper.roData[type - 1], i)));
                density = (float)Chemistry.DensityFromMolal(ppm, Globals.Temperature);
                flow = RODataHelper.GetROStagePermFlow(RODataHelper.roData[type - 1], i);
                flow = flow / density / (1 - 0.01F * ppm);

                permeateFlow += flow;
            }

            // Energy per unit permeate uses power before external unit conversion, divided by
            // permeate flow times 3600.
            energyConsumed = permPowerin / (permeateFlow * (60 * 60));
            // Only NaN, as from 0/0, is reset. A zero permeate flow with non-zero power leaves an
            // infinite value.
            if (float.IsNaN(energyConsumed))
                energyConsumed = 0;
            // Only the returned power is converted to the selected UnitHelper.PowerUnit.
            return (float)UnitHelper.ToExtPower(permPowerin, UnitHelper.PowerUnit);
        }

        /// <summary>
        /// Calculates the efficiency.
        /// </summary>
        /// <param name="type">The type.</param>
        public static float CalculateEfficiency(int type)
        {
            var feedFlow = 0F;
            var permeateFlow = 0F;
            var temperature = 0F;
            var efficiency = 0F; //Pelden efficiency result

            // type is a 1-based index into RODataHelper.roData. A value of 0 or less yields 0.
            if (type <= 0) return efficiency;

            var ppm = 0F;
            var density = 0F;
            var flow = 0F;

            // This is the same density-corrected stage-0 feed flow as in CalculateHP, but
            // Globals.Temperature is used as it stands, with no fallback when it is zero.
            ppm = (float)Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROStageFeedIons(RODataHelper.roData[type - 1], 0)));
            density = (float)Chemistry.DensityFromMolal(ppm, Globals.Temperature);
            flow = RODataHelper.GetROStageFeedFlow(RODataHelper.roData[type - 1], 0);
            flow = flow / density / (1 - 0.01F * ppm);
            var flowRO = flow;
            //this is to determine we have energy recovery package. 
            if (FlowsheetData.isERI)
            {
                // Unlike CalculateHP, the ERI check applies to every type. It selects the package
                // from the first ERDLocator cell, and 2 means twin.
                int iERDPackage = 0;
                double flowsSum = 0.0;
                if (WinflowsData.ERDLocator.Rows.Count > 0)
                {
                    iERDPackage = Convert.ToInt32(WinflowsData.ERDLocator.Rows[0][0]);
                }
                if (iERDPackage == 2) //2->twin ERD 
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        // Unlike CalculateHP, the work-exchanger flow replaces flowRO even when it
                        // is zero.
                        flowRO = Convert.ToSingle(
                        UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13) +
                        UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[15]["Value"]), 13));
                    }
                }
                else
                {
                    if (WinflowsData.WorkExchanger.Rows.Count > 0)
                    {
                        flowRO = Convert.ToSingle(UnitHelper.ToExtFlow(Convert.ToDouble(WinflowsData.WorkExchanger.Rows[7]["Value"]), 13));
                    }
                }

            }

            feedFlow = flowRO;
            // A NaN or infinite flow from the corrections above is treated as zero before the unit
            // conversion.
            if (float.IsNaN(feedFlow) || float.IsInfinity(feedFlow)) feedFlow = 0;
            // The flow is converted to flow unit code 5, and that same unit is used for the
            // threshold and the log curve below.
            feedFlow = Convert.ToSingle(UnitHelper.ToExtFlow(feedFlow, 5));
            // The threshold is 26 in unit 14, converted to unit 5. A zero flow therefore always
            // takes the 0.9 branch.
            if (feedFlow <= UnitHelper.ConvertFlow(26, 14, 5)) efficiency = 0.9f;
            else
            {
                // The efficiency is a logarithmic fit. For example, a flow of 1000 gives
                // (5.5518*6.908+39.437)/100 ≈ 0.778.
                efficiency = Convert.ToSingle((5.5518 * Math.Log(feedFlow) + 39.437) / 100);
            }
            // The cap also catches the 0.9 branch, so the result never exceeds 0.89. The log curve
            // reaches 0.89 at a flow of about 7530.
            if (efficiency > 0.89)
            {
                efficiency = 0.89f;
            }
            return efficiency;
        }

        #endregion PUBLIC METHODS
    }
}
