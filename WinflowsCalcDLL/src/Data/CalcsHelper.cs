using System;
using System.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// The membrane transport model the array calculation combines (corrections of the water
    /// permeability A and of the salt permeability B, the mass-transfer chain) and the unit
    /// operations the pass drivers run after the array: EDI, work/pressure exchanger, turbocharger
    /// and Pelton wheel. Internal units: atm, °C, m³/s, m³/m²/s, kW, Pa·s.
    /// </summary>
    public static class CalcsHelper
    {
        /// <summary>Reference temperature of the element data, in K (25 °C).</summary>
        private const double RefTemperatureK = 298.15;
        private const double KelvinOffset = 273.15;

        #region Water permeability (A)

        /// <summary>
        /// Temperature correction of A (Arrhenius form): exp(coef·(1/298.15 − 1/T)), T in K.
        /// Neutral at 25 °C; with a positive coefficient (K) A rises with temperature.
        /// </summary>
        /// <param name="tempCoef">TempCoefBelow25 or TempCoefAbove25 of the element, in K</param>
        /// <param name="temperature">°C</param>
        public static double AValueTemperature(float tempCoef, float temperature)
        {
            return Math.Exp(tempCoef * (1.0 / RefTemperatureK - 1.0 / (temperature + KelvinOffset)));
        }

        /// <summary>
        /// Loss of A by compaction and fouling with time: the flux-decline slope m of log(A)
        /// against log(time) gives A/A0 = (1 + days)^(−m). The slope is scaled by SDI/3, the
        /// design reference SDI, so an SDI of 3 (or unknown, 0) leaves it as stored.
        /// </summary>
        /// <param name="elementId">the element (number or type) the slope belongs to; not used by the model</param>
        /// <param name="compactionSlope">the element's Compaction slope</param>
        /// <param name="age">element age in years</param>
        /// <param name="sdi">feed SDI</param>
        public static double AValueCompaction(int elementId, float compactionSlope, float age, float sdi)
        {
            if (age <= 0 || compactionSlope <= 0)
                return 1.0;
            double slope = compactionSlope * (sdi > 0 ? sdi / 3.0 : 1.0);
            return Math.Pow(1.0 + age * 365.0, -slope);
        }

        /// <summary>
        /// Pressure dependence of A at the net driving pressure <paramref name="pressure"/> (atm).
        /// Elements with the exponential coefficients (co/c1InPexpA…) use A/A0 = exp(co + c1·P), the
        /// pair chosen by P against aPCoefBreak (low/high pressure) and by the temperature against
        /// 25 °C (low/high temperature). The others lose A linearly above the break pressure:
        /// A/A0 = 1 − A_PCoef·(P − aPCoefBreak). P is never taken below minPInAoVsP.
        /// </summary>
        public static double AValueP(float aPCoef, float aPCoefBreak, float nano0, float pressure, float temperature,
            float minPInAoVsP, float coLowPLowT, float c1LowPLowT, float coHighPLowT, float c1HighPLowT,
            float coLowPHighT, float c1LowPHighT, float coHighPHighT, float c1HighPHighT)
        {
            double p = Math.Max(pressure, minPInAoVsP);
            bool lowP = p <= aPCoefBreak;
            bool lowT = temperature <= 25f;
            double co = lowT ? (lowP ? coLowPLowT : coHighPLowT) : (lowP ? coLowPHighT : coHighPHighT);
            double c1 = lowT ? (lowP ? c1LowPLowT : c1HighPLowT) : (lowP ? c1LowPHighT : c1HighPHighT);
            double factor;
            if (co != 0 || c1 != 0)
                factor = Math.Exp(co + c1 * p);
            else if (aPCoef != 0 && p > aPCoefBreak)
                factor = 1.0 - aPCoef * (p - aPCoefBreak);
            else
                factor = 1.0;
            // A cannot vanish or turn negative far outside the fitted range.
            return Math.Max(factor, 0.05);
        }

        /// <summary>
        /// Permeate-side conductance of a high-pressure element, added in series with the membrane
        /// A by the callers (1/A = 1/Am + 1/Ap): Ap = constInAcVsIS·IS^expInAcVsIS with the permeate
        /// ionic strength capped at maxISInAc, scaled by the water viscosity ratio μ(25)/μ(T).
        /// Without a constant it returns +∞, so the series term vanishes.
        /// </summary>
        public static float AValueISPermeate(float temperature, float maxISInAc, float constInAcVsIS, float expInAcVsIS, float permIS)
        {
            if (constInAcVsIS <= 0)
                return float.PositiveInfinity;
            double ionicStrength = maxISInAc > 0 ? Math.Min(permIS, maxISInAc) : permIS;
            if (ionicStrength <= 0)
                return float.PositiveInfinity;
            double ap = constInAcVsIS * Math.Pow(ionicStrength, expInAcVsIS);
            return (float)(ap * Viscosity(0f, 25f) / Viscosity(0f, temperature));
        }

        #endregion

        #region Salt permeability (B)

        /// <summary>
        /// Temperature factor of one ion pair's B: exp(U·(1/298.15 − 1/T)) with U the "TCFB U" row
        /// of IP_BValue for the membrane type. Neutral at 25 °C.
        /// </summary>
        public static double BValueTemperature(float temperature, int type, int pair)
        {
            double u = MasterData.BValue_TCFB_U[type, pair];
            return Math.Exp(u * (1.0 / RefTemperatureK - 1.0 / (temperature + KelvinOffset)));
        }

        /// <summary>
        /// Salt passage increase with age: B grows by <paramref name="bValue"/> percent per year,
        /// the counterpart of the A derating (1 − age·rate/100). Age 3 at 7 %/yr gives 1.21.
        /// </summary>
        public static double BValueAgeCorrection(double age, double bValue)
        {
            return 1.0 + age * bValue / 100.0;
        }

        /// <summary>
        /// B of one ion pair at the ionic strength <paramref name="ionicStrength"/>: the element B
        /// times the pair's "B Ratio", times (IS/IS_test)^"B IS expo" above the pair's "IS break";
        /// below the break the "Low IS C" constant (or, if 0, the value at the break) applies.
        /// </summary>
        /// <param name="bValue">element B (flux units)</param>
        /// <param name="ionicStrength">bulk or feed ionic strength</param>
        /// <param name="standardIS">ionic strength of the element's test solution</param>
        /// <param name="elementId">element number (not used by the model)</param>
        /// <param name="type">membrane type, row of IP_BValue</param>
        /// <param name="pair">ion pair index</param>
        public static double BValueISCorrection(double bValue, double ionicStrength, float standardIS, int elementId, int type, int pair)
        {
            double ratio = MasterData.BValue_BRatio[type, pair];
            double expo = MasterData.BValue_B_IS_Expo[type, pair];
            double lowConst = MasterData.BValue_Low_IS_Const[type, pair];
            double isBreak = MasterData.BValue_IS_Break[type, pair];
            double factor = 1.0;
            if (standardIS > 0)
            {
                if (ionicStrength >= isBreak && ionicStrength > 0)
                    factor = Math.Pow(ionicStrength / standardIS, expo);
                else if (lowConst > 0)
                    factor = lowConst;
                else if (isBreak > 0)
                    factor = Math.Pow(isBreak / standardIS, expo);
            }
            return bValue * ratio * factor;
        }

        /// <summary>
        /// Pressure factor of B for high-pressure elements: constantBVsP·P^expBVsP at the net
        /// driving pressure P (atm), P not below minPinBEq. Without a constant the factor is 1.
        /// </summary>
        /// <param name="nano0">the element's Nano(0), its fact-sheet test pressure (atm); not used by the fit</param>
        public static double BValueTMP(float netPressure, float nano0, float constantBVsP, float expBVsP, float minPinBEq)
        {
            if (constantBVsP <= 0)
                return 1.0;
            double p = Math.Max(netPressure, minPinBEq);
            if (p <= 0)
                return 1.0;
            return constantBVsP * Math.Pow(p, expBVsP);
        }

        #endregion

        #region Mass transfer

        /// <summary>
        /// Channel Reynolds number Re = d·G/μ with the mass flux G = flow/crossArea: the RO
        /// flows are volume (m³/s) times density (kg/m³), i.e. kg/s.
        /// </summary>
        /// <param name="diameter">hydraulic diameter of the feed channel, m</param>
        /// <param name="flow">average channel flow, kg/s</param>
        /// <param name="crossArea">feed-channel cross-section, m²</param>
        /// <param name="viscosity">Pa·s</param>
        public static double CalcReynold(double diameter, double flow, double crossArea, double viscosity)
        {
            if (crossArea <= 0 || viscosity <= 0)
                return 0;
            return diameter * flow / (crossArea * viscosity);
        }

        /// <summary>
        /// NaCl diffusion coefficient (m²/s) at the temperature, by Stokes–Einstein from 1.61e-9 at
        /// 25 °C: D(T) = D25·(T/298.15)·μ(25 °C)/μ. The caller multiplies it by each pair's
        /// diffusivity relative to NaCl (Chemistry.drDiffusion).
        /// </summary>
        public static double DiffusivityNumber(float viscosity, float temperature)
        {
            if (viscosity <= 0)
                return 0;
            return 1.61e-9 * (temperature + KelvinOffset) / RefTemperatureK * Viscosity(0f, 25f) / viscosity;
        }

        /// <summary>Sherwood number of the spacer-filled channel: Sh = A·Re^B·Sc^(1/3).</summary>
        public static double SherwoodNumber(float sherwoodA, float sherwoodB, float reynolds, float schmidt)
        {
            return sherwoodA * Math.Pow(reynolds, sherwoodB) * Math.Pow(schmidt, 1.0 / 3.0);
        }

        /// <summary>
        /// Dynamic viscosity of water or brine, in Pa·s: pure water by the Vogel equation
        /// 2.414e-5·10^(247.8/(T−140)) (T in K; 0.00089 at 25 °C), raised by the salinity S (kg/kg)
        /// as for seawater: μ = μw·(1 + a·S + b·S²), a = 1.541 + 0.01998T − 9.52e-5T²,
        /// b = 7.974 − 0.07561T + 4.724e-4T² (T in °C).
        /// </summary>
        /// <param name="weightPercentSolute">solute weight percent</param>
        /// <param name="temperature">°C</param>
        public static float Viscosity(float weightPercentSolute, float temperature)
        {
            double tK = temperature + KelvinOffset;
            double water = 2.414e-5 * Math.Pow(10.0, 247.8 / (tK - 140.0));
            double s = Math.Max(weightPercentSolute, 0f) / 100.0;
            double t = temperature;
            double a = 1.541 + 1.998e-2 * t - 9.52e-5 * t * t;
            double b = 7.974 - 7.561e-2 * t + 4.724e-4 * t * t;
            return (float)(water * (1.0 + a * s + b * s * s));
        }

        #endregion

        /// <summary>
        /// First estimate of the last stage's permeate (ion pairs) and flow, before any element
        /// runs. The last stage holds the last lastStageArea/totalArea share of the array, so it
        /// works between the recoveries R·(1 − share) and R; its bulk is the feed times the mean
        /// concentration factor ln((1 − R·(1 − share))/(1 − R))/(R·share) over that range. Each pair
        /// passes as bulk/(1 + J/B) with the array's average flux J and the pair's B corrected for
        /// ionic strength, temperature and age like ArrayCalculation does.
        /// </summary>
        /// <param name="feedIS">feed ionic strength</param>
        /// <param name="feedIons">feed composition, molal</param>
        /// <param name="feedPH">feed pH (the guess carries no pH shift)</param>
        /// <param name="recovery">pass recovery, %</param>
        /// <param name="permFlow">pass permeate flow, m³/s</param>
        /// <param name="lastStageArea">membrane area of the last stage, m²</param>
        /// <param name="totalArea">membrane area of the pass, m²</param>
        /// <param name="bValue">B of the last stage's element</param>
        /// <param name="type">membrane type of that element</param>
        /// <param name="elementIndex">its index in ArrayCalculation.elementInfo</param>
        /// <param name="age">its age, years</param>
        /// <param name="stageBValue">the stage's B setting (%/yr for DAPC, else a multiplier)</param>
        /// <param name="permFlowCalc">receives the last stage's permeate flow, m³/s</param>
        /// <returns>permeate ion pairs</returns>
        public static double[] GuessPermeateLastStage(float feedIS, double[] feedIons, float feedPH, float recovery,
            float permFlow, float lastStageArea, float totalArea, float bValue, int type, int elementIndex,
            float age, float stageBValue, ref float permFlowCalc)
        {
            int pairs = ArrayCalculation.MAX_PAIRS;
            double[] feedPairs = new double[pairs];
            double[] ions = new double[feedIons.Length];
            Array.Copy(feedIons, ions, feedIons.Length);
            Chemistry.FromMolalToPairs(ions);
            Chemistry.MakePairs(ref feedPairs);

            double share = totalArea > 0 ? lastStageArea / totalArea : 1.0;
            double r = Math.Min(Math.Max(recovery / 100.0, 0.0), 0.99);
            double concFactor = 1.0;
            if (r > 0 && share > 0)
                concFactor = Math.Log((1.0 - r * (1.0 - share)) / (1.0 - r)) / (r * share);

            permFlowCalc = (float)(permFlow * share);
            // flux in kg/(m²·s), the unit of the element B, as ArrayCalculation runs it
            double flux = totalArea > 0 ? permFlow * 1000 / totalArea : 0;

            double b = bValue;
            if (Globals.isDAPC)
                b *= BValueAgeCorrection(age, stageBValue);
            else if (stageBValue != 0)
                b *= stageBValue;
            float standardIS = elementIndex >= 0 ? ArrayCalculation.elementInfo[elementIndex].StandardIS : 0f;

            double[] permPairs = new double[pairs];
            for (int pair = 0; pair < pairs; pair++)
            {
                double bPair = BValueISCorrection(b, feedIS, standardIS, elementIndex, type, pair)
                    * BValueTemperature(Globals.Temperature, type, pair);
                double bulk = feedPairs[pair] * concFactor;
                permPairs[pair] = bPair > 0 ? bulk / (1.0 + flux / bPair) : 0;
            }
            return permPairs;
        }
            #region Unit operations

        /// <summary>kW per (atm · m³/s).</summary>
        private const double KwPerAtmM3s = 101.325;
        /// <summary>m³/s per US gpm.</summary>
        private const double M3sPerGpm = 6.30902e-5;
        private const double AtmPerPsi = 1.0 / 14.6959;
        private const double Faraday = 96485.0;

        /// <summary>
        /// Value of the parameter row with this ParamID (ParamIDs are unique within a table; some
        /// model settings sit among the results); <paramref name="fallback"/> when the row is
        /// missing or 0.
        /// </summary>
        private static double GetParam(DataTable table, int paramId, double fallback)
        {
            DataRow row = FindParamRow(table, paramId, 0);
            double value = row == null ? 0 : Utilities.GetValue(row["Value"]);
            return value != 0 ? value : fallback;
        }

        /// <summary>
        /// Writes a result into the row with this ParamID, whatever its ParamType (the work
        /// exchanger shows some results among its inputs, ParamType 1).
        /// </summary>
        private static void SetParam(DataTable table, int paramId, double value)
        {
            DataRow row = FindParamRow(table, paramId, 0);
            if (row != null)
                row["Value"] = double.IsNaN(value) || double.IsInfinity(value) ? 0 : value;
        }

        private static DataRow FindParamRow(DataTable table, int paramId, int paramType)
        {
            if (table == null || !table.Columns.Contains("ParamID") || !table.Columns.Contains("Value"))
                return null;
            bool typed = table.Columns.Contains("ParamType");
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || Convert.ToInt32(row["ParamID"]) != paramId)
                    continue;
                if (paramType == 0 || !typed || row["ParamType"] == DBNull.Value || Convert.ToInt32(row["ParamType"]) == paramType)
                    return row;
            }
            return null;
        }

        /// <summary>Writes a result into a row by position (the EDI grids index rows so).</summary>
        private static void SetRow(DataTable table, int index, double value)
        {
            if (table != null && index < table.Rows.Count && table.Columns.Contains("Value"))
                table.Rows[index]["Value"] = double.IsNaN(value) || double.IsInfinity(value) ? 0 : value;
        }

        private static double GetRow(DataTable table, int index, double fallback)
        {
            if (table == null || index >= table.Rows.Count || !table.Columns.Contains("Value"))
                return fallback;
            double value = Utilities.GetValue(table.Rows[index]["Value"]);
            return value != 0 ? value : fallback;
        }

        /// <summary>A percentage efficiency as a fraction; missing (0) counts as 100 %.</summary>
        private static double Fraction(double percent)
        {
            return percent > 0 ? percent / 100.0 : 1.0;
        }

        /// <summary>
        /// Work exchanger / pressure exchanger (isobaric ERD). The high-pressure brine (stream 43,
        /// a copy of the concentrate) pressurises an equal volume of low-pressure feed. The
        /// leakage share of it is lost to the low-pressure side, so the ERD returns
        /// (1 − leakage)·brine flow at the brine pressure, and its energy efficiency is
        /// 1 − leakage. The booster pump lifts that flow to the membrane feed pressure; the
        /// high-pressure pump (pump 1: inlet pressure, efficiency, motor efficiency) delivers the
        /// rest of the feed. Row layout: MasterData/README.md.
        /// Inputs (ParamID): 2 LP discharge pressure, 3 leakage %, 4 cost of power per kWh,
        /// 5/6/7 booster pump, motor and VFD efficiency %, 13 model (WorkExchModels key), 14
        /// number of units, 19 volumetric mixing %.
        /// Results: 8 high-pressure pump flow, 9 ERD HP brine inlet flow, 10 ERD HP outlet
        /// pressure, 11 ERD LP brine outlet flow, 12 booster pressure rise, 15 ERD LP feed inlet
        /// flow, 16 ERD HP outlet flow, 17 leakage flow, 18 ERD efficiency %, 20 membrane feed
        /// salinity increase %, 21 brine pressure, 22 membrane feed pressure, 23/24 HP pump and
        /// motor efficiency %, 25 HP pump power, 26-28 booster efficiencies %, 29 booster power,
        /// 30 booster flow, 31 HP pump power without ERD, 32 total pump power with ERD, 33 power
        /// saved (kW), 34 energy cost saved per year.
        /// </summary>
        public static void CalculateWorkExchanger(DataTable workExchanger)
        {
            // A project is calculated before ERI has written its rows: it starts from the master
            // data's rows, which ERI's OK then edits.
            if (workExchanger.Rows.Count == 0)
                DataHelper.AddMasterDataRows(workExchanger, new DAL().GetWorkExchangerData());
            double brineFlow = WinflowsData.streams[43].Flow;

            // Each unit of the chosen model (ParamID 13, units 14) takes its share of the brine.
            // Outside the model's flow range the warning and its suggestion are raised and the
            // exchanger is not calculated.
            for (short error = ErrorHelper.ERROR_HI_PRESS_WX; error <= ErrorHelper.ERROR_LOWER_MEMB_DP_WX; error++)
                ErrorHelper.ClearErrors(error);
            DataRow model = MasterData.WorkExchModels.Rows.Find((int)GetParam(workExchanger, 13, 1));
            if (model != null)
            {
                double unitGpm = UnitHelper.ToExtFlow(brineFlow, UnitHelper.UNIT_GPM) / Math.Max(GetParam(workExchanger, 14, 1), 1);
                if (unitGpm > Utilities.GetValue(model["MaxFlow(gpm)"]))
                {
                    ErrorHelper.SetError(ErrorHelper.ERROR_HI_FLOW_WX);
                    ErrorHelper.SetError(ErrorHelper.ERROR_LOWER_FLOW_WX);
                    return;
                }
                if (unitGpm < Utilities.GetValue(model["MinFlow(gpm)"]))
                {
                    ErrorHelper.SetError(ErrorHelper.ERROR_LOW_SYS_FLOW_WX);
                    ErrorHelper.SetError(ErrorHelper.ERROR_INC_SYS_FLOW_WX);
                    return;
                }
            }
            double brinePress = WinflowsData.streams[43].Pressure;
            double feedFlow = WinflowsData.streams[6].Flow;
            double feedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
            if (feedPress <= 0)
                feedPress = WinflowsData.streams[6].Pressure;

            double lpPress = GetParam(workExchanger, 2, 0);
            double leakage = Math.Min(Math.Max(GetParam(workExchanger, 3, 0), 0), 100) / 100.0;
            double boosterEff = Fraction(GetParam(workExchanger, 5, 0)) * Fraction(GetParam(workExchanger, 6, 0))
                * Fraction(GetParam(workExchanger, 7, 0));

            double erdFlow = Math.Min(brineFlow * (1.0 - leakage), feedFlow);
            double erdPress = brinePress;
            double boost = Math.Max(feedPress - erdPress, 0);
            double boosterPower = erdFlow * boost * KwPerAtmM3s / boosterEff;
            double efficiency = brinePress > lpPress && brineFlow > 0
                ? erdFlow * (erdPress - lpPress) / (brineFlow * (brinePress - lpPress)) : 0;

            // high-pressure pump (pump 1) from its inlet to the membrane feed pressure
            double hpEff = 1, hpMotorEff = 1, hpInlet = lpPress;
            DataRow pump = WinflowsData.Pump != null && WinflowsData.Pump.PrimaryKey.Length > 0 ? WinflowsData.Pump.Rows.Find(1) : null;
            if (pump != null)
            {
                hpEff = Fraction(Utilities.GetValue(pump["Efficiency"]));
                hpMotorEff = Fraction(Utilities.GetValue(pump["MotorEff"]));
                if (Utilities.GetValue(pump["InletPress"]) > 0)
                    hpInlet = Utilities.GetValue(pump["InletPress"]);
            }
            double hpFlow = feedFlow - erdFlow;
            double hpLift = Math.Max(feedPress - hpInlet, 0) * KwPerAtmM3s / (hpEff * hpMotorEff);
            double hpPower = hpFlow * hpLift;
            double withoutErd = feedFlow * hpLift;
            double saved = withoutErd - hpPower - boosterPower;

            // the brine that mixes into the ERD outlet raises the membrane feed salinity
            double feedConductivity = StreamsHelper.GetStreamConductivity(6);
            double brineConductivity = StreamsHelper.GetStreamConductivity(43);
            double salinityIncrease = feedConductivity > 0 && feedFlow > 0
                ? GetParam(workExchanger, 19, 0) * Math.Max(brineConductivity / feedConductivity - 1, 0) * erdFlow / feedFlow : 0;

            SetParam(workExchanger, 8, hpFlow);
            SetParam(workExchanger, 9, brineFlow);
            SetParam(workExchanger, 10, erdPress);
            SetParam(workExchanger, 11, brineFlow);
            SetParam(workExchanger, 12, boost);
            SetParam(workExchanger, 15, brineFlow);
            SetParam(workExchanger, 16, erdFlow);
            SetParam(workExchanger, 17, brineFlow - erdFlow);
            SetParam(workExchanger, 18, efficiency * 100.0);
            SetParam(workExchanger, 20, salinityIncrease);
            SetParam(workExchanger, 21, brinePress);
            SetParam(workExchanger, 22, feedPress);
            SetParam(workExchanger, 23, hpEff * 100.0);
            SetParam(workExchanger, 24, hpMotorEff * 100.0);
            SetParam(workExchanger, 25, hpPower);
            SetParam(workExchanger, 26, Fraction(GetParam(workExchanger, 5, 0)) * 100.0);
            SetParam(workExchanger, 27, Fraction(GetParam(workExchanger, 6, 0)) * 100.0);
            SetParam(workExchanger, 28, Fraction(GetParam(workExchanger, 7, 0)) * 100.0);
            SetParam(workExchanger, 29, boosterPower);
            SetParam(workExchanger, 30, erdFlow);
            SetParam(workExchanger, 31, withoutErd);
            SetParam(workExchanger, 32, hpPower + boosterPower);
            SetParam(workExchanger, 33, saved);
            SetParam(workExchanger, 34, saved * 8760.0 * GetParam(workExchanger, 4, 0));
            Globals.IsPexWexCalculated = true;
        }

        /// <summary>
        /// Turbocharger: the brine (the first pass's concentrate, stream 8) expands in the turbine from its pressure to the
        /// exhaust pressure, and the shaft drives a pump impeller on the feed of the stage named by
        /// Globals.TurboOnStage, so boost = ηturbine·ηpump·Qbrine·(Pbrine − Pexhaust)/Qfeed. The
        /// boost goes to Globals.TurboBoostPressure (the array adds it to that stage); on stage 1
        /// the high-pressure pump needs only the feed pressure less the boost
        /// (Globals.TurboInletPressure).
        /// Inputs (ParamID): 1 turbine efficiency %, 2 pump efficiency %, 3 exhaust pressure.
        /// Results: 4 boost, 5 recovered shaft power (kW), 6 high-pressure pump discharge, 7 brine
        /// flow, 8 brine pressure, 9 pump feed flow, 10 stage, 11 hydraulic power added to the
        /// feed (kW), 19 energy transfer efficiency % (feed energy gained over brine energy given).
        /// </summary>
        public static void CalculateTurbo(DataTable pressureExchanger)
        {
            if (pressureExchanger.Rows.Count == 0)
                DataHelper.AddMasterDataRows(pressureExchanger, new DAL().GetPressureExchangerData());
            double brineFlow = WinflowsData.streams[8].Flow;
            double brinePress = WinflowsData.streams[8].Pressure;
            double exhaust = GetParam(pressureExchanger, 3, 0);
            double turbineEff = Fraction(GetParam(pressureExchanger, 1, 0));
            double pumpEff = Fraction(GetParam(pressureExchanger, 2, 0));

            int stage = Math.Max(Globals.TurboOnStage, 1) - 1;
            double feedFlow = stage == 0 ? WinflowsData.streams[6].Flow : StageVolumeFlow(stage);
            double feedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
            if (feedPress <= 0)
                feedPress = WinflowsData.streams[6].Pressure;

            double shaftPower = turbineEff * brineFlow * Math.Max(brinePress - exhaust, 0) * KwPerAtmM3s;
            double boost = feedFlow > 0 ? pumpEff * shaftPower / KwPerAtmM3s / feedFlow : 0;

            Globals.TurboBoostPressure = boost;
            if (stage == 0)
                Globals.TurboInletPressure = Math.Max(feedPress - boost, 0);
            SetParam(pressureExchanger, 4, boost);
            SetParam(pressureExchanger, 5, shaftPower);
            SetParam(pressureExchanger, 6, Math.Max(feedPress - boost, 0));
            SetParam(pressureExchanger, 7, brineFlow);
            SetParam(pressureExchanger, 8, brinePress);
            SetParam(pressureExchanger, 9, feedFlow);
            SetParam(pressureExchanger, 10, stage + 1);
            SetParam(pressureExchanger, 11, boost * feedFlow * KwPerAtmM3s);
            SetParam(pressureExchanger, 19, brineFlow > 0 && brinePress > exhaust
                ? boost * feedFlow / (brineFlow * (brinePress - exhaust)) * 100.0 : 0);
            Globals.IsTurboCalculated = true;
        }

        /// <summary>Feed flow of a first-pass stage as volume flow (the array holds solution mass).</summary>
        private static double StageVolumeFlow(int stage)
        {
            double[] ions = RODataHelper.GetROStageFeedIons(RODataHelper.roData[0], stage);
            double percent = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
            double density = Chemistry.DensityFromMolal(percent, Globals.Temperature);
            return RODataHelper.GetROStageFeedFlow(RODataHelper.roData[0], stage) / density / (1 - 0.01 * percent);
        }

        /// <summary>
        /// Pelton wheel on the high-pressure pump shaft: the brine (concentrate, stream 8) drives
        /// the wheel with ηPelton·Qbrine·Pbrine; the motor supplies the pump shaft power less that,
        /// through its motor and VFD efficiencies.
        /// Inputs (ParamID): 1 Pelton efficiency %; pump 1 of the Pump table gives the pump, motor
        /// and VFD efficiencies and inlet pressure. Results: 2 pump flow, 3 pump inlet and 4
        /// discharge pressure, 5/6/7 pump, motor and VFD efficiency %, 8 brine pressure, 9 pump and
        /// 10 brine hydraulic power, 11 motor power without the wheel, 12 power saved, 13 specific
        /// energy (kWh/m³ of feed), 14 brine flow, 15 recovered shaft power, 16 pump shaft power,
        /// 17 net motor power (kW; row 16, which the reports take as the pump's power).
        /// </summary>
        public static void CalculatePelton(DataTable peltonWheel)
        {
            if (peltonWheel.Rows.Count == 0)
                DataHelper.AddMasterDataRows(peltonWheel, new DAL().GetPeltonWheelData());
            double brineFlow = WinflowsData.streams[8].Flow;
            double brinePress = WinflowsData.streams[8].Pressure;
            double feedFlow = WinflowsData.streams[6].Flow;
            double feedPress = RODataHelper.GetROStageFeedPress(RODataHelper.roData[0], 0);
            if (feedPress <= 0)
                feedPress = WinflowsData.streams[6].Pressure;

            double pumpEff = 1, motorEff = 1, vfdEff = 1, inletPress = 0;
            DataRow pump = WinflowsData.Pump != null && WinflowsData.Pump.PrimaryKey.Length > 0 ? WinflowsData.Pump.Rows.Find(1) : null;
            if (pump != null)
            {
                pumpEff = Fraction(Utilities.GetValue(pump["Efficiency"]));
                motorEff = Fraction(Utilities.GetValue(pump["MotorEff"]));
                vfdEff = Fraction(Utilities.GetValue(pump["VFDEff"]));
                inletPress = Utilities.GetValue(pump["InletPress"]);
            }
            double peltonEff = Fraction(GetParam(peltonWheel, 1, 0));

            double recovered = peltonEff * brineFlow * Math.Max(brinePress, 0) * KwPerAtmM3s;
            double pumpShaft = feedFlow * Math.Max(feedPress - inletPress, 0) * KwPerAtmM3s / pumpEff;
            double net = Math.Max(pumpShaft - recovered, 0) / (motorEff * vfdEff);

            double withoutWheel = pumpShaft / (motorEff * vfdEff);
            SetParam(peltonWheel, 2, feedFlow);
            SetParam(peltonWheel, 3, inletPress);
            SetParam(peltonWheel, 4, feedPress);
            SetParam(peltonWheel, 5, pumpEff * 100.0);
            SetParam(peltonWheel, 6, motorEff * 100.0);
            SetParam(peltonWheel, 7, vfdEff * 100.0);
            SetParam(peltonWheel, 8, brinePress);
            SetParam(peltonWheel, 9, pumpShaft * pumpEff);
            SetParam(peltonWheel, 10, brineFlow * Math.Max(brinePress, 0) * KwPerAtmM3s);
            SetParam(peltonWheel, 11, withoutWheel);
            SetParam(peltonWheel, 12, withoutWheel - net);
            SetParam(peltonWheel, 13, feedFlow > 0 ? net / (feedFlow * 3600.0) : 0);
            SetParam(peltonWheel, 14, brineFlow);
            SetParam(peltonWheel, 15, recovered);
            SetParam(peltonWheel, 16, pumpShaft);
            SetParam(peltonWheel, 17, net);
            Globals.IsPeltonCalculated = true;
        }

        /// <summary>EDI product stream for a feed stream: 32→44, 49→50, 52→53, stand-alone 43→44.</summary>
        private static int EDIProductStream(int feedStream)
        {
            switch (feedStream)
            {
                case 49: return 50;
                case 52: return 53;
                default: return 44;
            }
        }

        /// <summary>
        /// EDI (electrodeionization) on the feed stream <paramref name="feedStream"/>. The stacks
        /// are ceil(feed/flow per stack). Each stack bleeds the model's concentrate (Q/De, gpm) and
        /// electrode flow (gpm, Globals.GetConcentrateBleedParams / GetElectrodeBleedParam); the
        /// rest is product. The product takes the feed ions scaled down to the target resistivity
        /// (κ = 1/ρ µS/cm, less the 0.055 of pure water, against the feed conductivity); the removed
        /// salt goes to the concentrate (73) and electrode bleed (74). The current removes the salt
        /// equivalents by Faraday's law, at the model's stack voltage per stack; the rectifier
        /// efficiency gives the AC power. The product pressure is the feed pressure less the stack
        /// drop (model drop at maximum flow per stack, scaled by the actual flow per stack).
        /// Weakly ionised silica and boron pass at least at the stacks' floor (2 % and 5 %).
        /// Rows (ParamID = row + 1, MasterData/README.md). Inputs: 0 target resistivity (MΩ·cm),
        /// 2 flow per stack, 3 silica target (ppb, 0 none), 4 rectifier efficiency %, 6 feed
        /// pressure. Results: 17 product flow, 18 feed flow, 19 silica target, 20 silica
        /// guarantee (ppb; the target when the predicted product silica meets it, else 0), 21 silica
        /// removal %, 22 product boron (ppb as B), 23 boron removal %, 24 product sodium (ppb),
        /// 25 recovery %, 26 stacks, 27 current per stack (A), 28 stack voltage, 29 specific energy
        /// (kWh/kgal), 30 DC power, 31 AC power (kW), 32 product pressure, 33 electrode bleed,
        /// 34 concentrate flow, 35 product conductivity (µS/cm).
        /// </summary>
        /// <returns>0, or 1 when there is no feed to treat</returns>
        public static int CalculateEDI(DataTable edi, int feedStream)
        {
            double feedFlow = WinflowsData.streams[feedStream].Flow;
            int productStream = EDIProductStream(feedStream);
            SetEDIFeedRows(edi, feedStream);
            if (feedFlow <= 0)
            {
                StreamsHelper.CopyStream(feedStream, productStream);
                SetRow(edi, 17, 0);
                return 1;
            }

            double flowPerStack = GetRow(edi, 2, Globals.GetFlowPerStackMax());
            int stacks = flowPerStack > 0 ? (int)Math.Ceiling(feedFlow / flowPerStack - 1e-9) : 1;
            double[] bleed = Globals.GetConcentrateBleedParams();
            double concFlow = stacks * bleed[2] * M3sPerGpm;
            double electrodeFlow = stacks * Globals.GetElectrodeBleedParam() * M3sPerGpm;
            double productFlow = Math.Max(feedFlow - concFlow - electrodeFlow, 0);

            double resistivity = GetRow(edi, 0, Globals.GetTargetResistivityMax());
            double feedConductivity = StreamsHelper.GetStreamConductivity(feedStream);
            double productConductivity = 1.0 / resistivity;
            double passage = feedConductivity > 0.055
                ? Math.Min(Math.Max(productConductivity - 0.055, 0) / (feedConductivity - 0.055), 1.0) : 1.0;

            StreamsHelper.CopyStream(feedStream, productStream);
            StreamsHelper.CopyStream(feedStream, 73);
            WinflowsData.streams[productStream].Flow = (float)productFlow;
            double[] feedIons = WinflowsData.streams[feedStream].Ions;
            double bleedFlow = concFlow + electrodeFlow;
            double removedEq = 0;
            for (int ion = 1; ion < 34; ion++)
            {
                double floor = IsSilica(ion) ? SilicaPassageFloor : IsBoron(ion) ? BoronPassageFloor : 0;
                double product = feedIons[ion] * Math.Max(passage, floor);
                WinflowsData.streams[productStream].Ions[ion] = product;
                WinflowsData.streams[73].Ions[ion] = bleedFlow > 0
                    ? (feedIons[ion] * feedFlow - product * productFlow) / bleedFlow : feedIons[ion];
                removedEq += (feedIons[ion] - product) * productFlow
                    * Math.Abs(MasterData.PrincipalSpecies[ion, 1]) / 2.0;
            }
            WinflowsData.streams[73].Flow = (float)concFlow;
            StreamsHelper.CopyStream(73, 74);
            WinflowsData.streams[74].Flow = (float)electrodeFlow;

            // mol/kg · m³/s ≈ kmol/s of charge once halved over cations and anions; amperes by Faraday
            double current = removedEq * 1000.0 * Faraday / stacks;
            double voltage = Globals.GetVoltageParam();
            double dcPower = current * voltage * stacks / 1000.0;
            double acPower = dcPower / Fraction(GetRow(edi, 4, 0));
            double feedPress = GetRow(edi, 6, WinflowsData.streams[feedStream].Pressure);
            double maxPerStack = Globals.GetFlowPerStackMax();
            double drop = Globals.GetPreProoutpressureParam() * AtmPerPsi
                * (maxPerStack > 0 ? feedFlow / stacks / maxPerStack : 1.0);
            double productPress = feedPress - drop;
            WinflowsData.streams[productStream].Pressure = (float)productPress;

            double[] productIons = WinflowsData.streams[productStream].Ions;
            double feedSilica = SpeciesPpb(feedIons, IsSilica, SilicaMolarMass);
            double productSilica = SpeciesPpb(productIons, IsSilica, SilicaMolarMass);
            double feedBoron = SpeciesPpb(feedIons, IsBoron, BoronMolarMass);
            double productBoron = SpeciesPpb(productIons, IsBoron, BoronMolarMass);
            double silicaTarget = GetRow(edi, 3, 0);

            SetRow(edi, 17, productFlow);
            SetRow(edi, 18, feedFlow);
            SetRow(edi, 19, silicaTarget);
            SetRow(edi, 20, silicaTarget > 0 && productSilica <= silicaTarget ? silicaTarget : 0);
            SetRow(edi, 21, feedSilica > 0 ? (1 - productSilica / feedSilica) * 100.0 : 0);
            SetRow(edi, 22, productBoron);
            SetRow(edi, 23, feedBoron > 0 ? (1 - productBoron / feedBoron) * 100.0 : 0);
            SetRow(edi, 24, productIons[3] * 22.99e6);
            SetRow(edi, 25, productFlow / feedFlow * 100.0);
            SetRow(edi, 26, stacks);
            SetRow(edi, 27, current);
            SetRow(edi, 28, voltage);
            SetRow(edi, 29, productFlow > 0 ? acPower / (productFlow / M3sPerGpm * 60.0 / 1000.0) : 0);
            SetRow(edi, 30, dcPower);
            SetRow(edi, 31, acPower);
            SetRow(edi, 32, productPress);
            SetRow(edi, 33, electrodeFlow);
            SetRow(edi, 34, concFlow);
            SetRow(edi, 35, productConductivity);
            Globals.IsEDICalculated = true;
            return 0;
        }

        /// <summary>
        /// The EDI's read-only feed rows from its feed stream: 9 TEA (anions, CO2 and silica) and
        /// 10 TEC (cations), ppm CaCO3; 11 total RO permeate flow; 12 total alkalinity, ppm CaCO3;
        /// 14 silica, ppb; 15 CO2, mg/l; 16 charge balance (net charge, eq/kg, as the feed checks
        /// take it). Hardness (13) comes from the form's analysis.
        /// </summary>
        private static void SetEDIFeedRows(DataTable edi, int feedStream)
        {
            double[] ions = WinflowsData.streams[feedStream].Ions;
            double percent = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(ions));
            // mg CaCO3 per L for one eq per kg of water
            double caCO3 = Chemistry.DensityFromMolal(percent, Globals.Temperature) / 1000 * (1 - 0.01 * percent) * 1000 * 100.087 / 2;
            double cations = 0, anions = ions[32] + ions[27];
            for (int ion = 1; ion < 34; ion++)
            {
                double eq = ions[ion] * MasterData.PrincipalSpecies[ion, 1];
                if (eq > 0)
                    cations += eq;
                else
                    anions -= eq;
            }
            double alkCaCO3;
            SetRow(edi, 9, anions * caCO3);
            SetRow(edi, 10, cations * caCO3);
            SetRow(edi, 11, WinflowsData.streams[feedStream].Flow);
            SetRow(edi, 12, StreamsHelper.GetStreamAlkalinity(ions, out alkCaCO3));
            SetRow(edi, 14, SpeciesPpb(ions, IsSilica, SilicaMolarMass));
            SetRow(edi, 15, ions[32] * 44.01 * caCO3 / 50.0435);
            SetRow(edi, 16, StreamsHelper.CalculateStreamChargeBalance(feedStream));
        }

        private const double SilicaPassageFloor = 0.02;
        private const double BoronPassageFloor = 0.05;
        private const double SilicaMolarMass = 60.08;
        private const double BoronMolarMass = 10.81;

        /// <summary>Molal species of silica: H2SiO4 2-, H3SiO4-, H4SiO4 (IonID 26-28).</summary>
        private static bool IsSilica(int ion)
        {
            return ion >= 25 && ion <= 27;
        }

        /// <summary>Molal species of boron: H2BO3-, H3BO3 (IonID 24-25).</summary>
        private static bool IsBoron(int ion)
        {
            return ion == 23 || ion == 24;
        }

        /// <summary>µg/kg (ppb) of the element or oxide summed over its molal species.</summary>
        private static double SpeciesPpb(double[] ions, Func<int, bool> species, double molarMass)
        {
            double molal = 0;
            for (int ion = 0; ion < ions.Length; ion++)
                if (species(ion))
                    molal += ions[ion];
            return molal * molarMass * 1e6;
        }

        /// <summary>
        /// Stand-alone EDI specified by product flow (FlowSpecification "Product"): the feed of
        /// stream <paramref name="feedStream"/> is found so that feed less the bleeds of its stacks
        /// gives that product, then CalculateEDI runs on it.
        /// </summary>
        public static int CalculateEDIInStandAlone(DataTable edi, int feedStream)
        {
            double product = Utilities.GetValue(WinflowsData.FlowSpecification.Rows[0]["Product"]);
            double flowPerStack = GetRow(edi, 2, Globals.GetFlowPerStackMax());
            double[] bleed = Globals.GetConcentrateBleedParams();
            double perStackBleed = (bleed[2] + Globals.GetElectrodeBleedParam()) * M3sPerGpm;
            double feed = product;
            for (int i = 0; i < 50; i++)
            {
                int stacks = flowPerStack > 0 ? (int)Math.Ceiling(feed / flowPerStack - 1e-9) : 1;
                double next = product + stacks * perStackBleed;
                if (Math.Abs(next - feed) < 1e-12)
                    break;
                feed = next;
            }
            WinflowsData.streams[feedStream].Flow = (float)feed;
            return CalculateEDI(edi, feedStream);
        }

        /// <summary>
        /// Sets Globals.flowFactor, the factor that scales the EDI feed limits (alkalinity,
        /// hardness) of the selected model: the stacks tolerate more at higher temperature (water
        /// viscosity ratio μ(25)/μ(T)) and less at higher recovery (the concentrate carries
        /// 1/(1 − recovery) of the feed salts; 90 % is the reference), and at a product flow below
        /// the model's minimum the stack runs at reduced load, which the limits do not credit.
        /// It also sets the selected stack model's feed limits (Globals.minTEA/maxTEA,
        /// minTEC/maxTEC in ppm CaCO3, minAlk, maxSilica in ppb): the large industrial stacks
        /// (MK-3, E-Cell-3X, MK-7) take up to 25 ppm CaCO3 of exchangeable anions and cations and
        /// 1 ppm silica, the pharmaceutical MK-3 PharmHT 20 ppm and 0.5 ppm, the MiniHT stacks 15
        /// ppm and 0.5 ppm.
        /// </summary>
        /// <param name="permFlow">RO permeate flow to the EDI, gpm</param>
        /// <param name="temperature">°C</param>
        /// <param name="recovery">EDI recovery, %</param>
        public static void UpdateSelectedModelRange(double permFlow, double temperature, double recovery)
        {
            double exchangeable = 25, silica = 1000;
            if (Globals.EDI_MK_Mini || Globals.EDI_MK3_Mini_Pharm)
            {
                exchangeable = 15;
                silica = 500;
            }
            else if (Globals.EDI_MK_Pharm)
            {
                exchangeable = 20;
                silica = 500;
            }
            Globals.minTEA = 0;
            Globals.maxTEA = exchangeable;
            Globals.minTEC = 0;
            Globals.maxTEC = exchangeable;
            Globals.minAlk = 0;
            Globals.maxSilica = silica;

            double r = Math.Min(Math.Max(recovery / 100.0, 0), 0.99);
            double factor = Viscosity(0f, 25f) / Viscosity(0f, (float)temperature) * (1 - 0.9) / (1 - r);
            double minFlow = Globals.GetProductFlowMin();
            if (minFlow > 0 && permFlow < minFlow)
                factor *= permFlow / minFlow;
            Globals.flowFactor = factor;
        }

        #endregion
    }
}
