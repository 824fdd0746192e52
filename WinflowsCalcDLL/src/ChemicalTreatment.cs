/*
 * Works out chemical dosing and gas stripping for water streams held in WinflowsData.streams. Each
 * public method first copies the feed stream into the product stream and then writes the treated
 * ions, pH and alkalinity back into the product. DoseStream finds the amount of one chemical
 * needed to reach a pH, hardness, alkalinity or LSI target, using a bisection on pH for the LSI
 * case. It returns the dose and reports the chemical mass flow through an out parameter.
 * StripStream lowers the CO2, H2S and NH3 molal values toward their targets and passes the totals
 * to SetPHandChargeBalance, which iterates until the charge balance closes.
 * Utilities.CalculateActCoefAndKii must run before MasterData.PrincipalSpecies is read, and
 * warnings are raised or cleared through ErrorHelper.
 */
using System;
using System.Data;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL
{
    /// <summary>
    /// The class holds no state of its own. Every method reads and writes the shared
    /// WinflowsData.streams and MasterData tables, so each call changes what the next one sees.
    /// </summary>
    public static class ChemicalTreatment
    {
        /// <summary>
        /// feed and product index WinflowsData.streams, and chemical picks both the Chemicals row
        /// and the branch below. dosingOption 1 aims at targetpH, 2 at targetHardness, 3 at
        /// targetAlk and 4 at targetLSI. type only chooses which error code is raised. The result
        /// is chargeAdded × Mass × density, and it is 0 when no chemical is chosen or any check
        /// fails.
        /// </summary>
        public static double DoseStream(int feed, int product, int chemical, int dosingOption, float targetpH, float targetHardness, float targetAlk, float targetLSI, out double ChemicalKGPerS, int type)
        {
            // initializing variables
            double dose = 0;
            // Weight percent of solute in the feed, taken from the feed's composition; it is used
            // to scale the density below.
            double solConc = 0;
            double density = 0;
            // Molal H used for speciation. It is set from the target pH under options 1 and 4 and
            // from feed slot 0 under options 2 and 3.
            double deltaH = 0;
            // Holds the constant in PrincipalSpecies[0, 3] divided by deltaH and is passed with it
            // to CalculateIonMolalAfterDose.
            double CO3Conc = 0;
            float IS = 0;
            double temp = 0;
            float pH = 0;
            double pHtemp = 0;
            double alk = 0;
            double alkTemp = 0;
            double HCO3temp = 0;
            double CO3temp = 0;
            double charge = 0;
            // Molal amount of chemical worked out on each pass; after the loop it scales both
            // ChemicalKGPerS and the returned dose.
            double chargeAdded = 0;
            double chargeTemp = 0;
            float flow = 0;
            double FlowInKgPerS = 0;
            double GuessIS = 0;
            double IonTemp = 0;
            double TotalCarbon = 0;
            double ChemicalMass = 0;
            string operatorStr = string.Empty;
            // LSI Calcs
            float MassChemicalEquationRight = 0;
            // arrays
            double[] newIons = new double[34];
            double[] totalSpecies = new double[19];
            // LSI Calcs
            float phMin = 0;
            float phMax = 0;
            float LSIMin = 0;
            float LSIMax = 0;
            float LSITemp = 0;

            double ca = 0;
            double Mg = 0;
            double Na = 0;
            double K = 0;
            double Cl = 0;
            double Ion10 = 0;
            double TotalIons = 0;
            double ionsRemaining = 0;
            double newCa = 0;
            double newMg = 0;
            double TotalSO4;
            double TotalNH3;
            float Temperature;
            int CalcLoops = 0;
            // Keeps the value 4 after dosingOption has been rewritten to 1, so the loop and the
            // LSI update still know that an LSI target is being sought.
            int dosingOption2 = 0;
            ChemicalKGPerS = 0;

            // The product starts as a copy of the feed, so each early return below leaves the
            // product equal to the feed.
            StreamsHelper.CopyStream(feed, product, false);

            // Chemical 0 means no dosing; ChemicalKGPerS has already been set to 0 above.
            if (chemical == 0) return 0; // no chemical dosing - return zero

            // Only types 3, 4 and 5 stop here on low flow; any other type goes on with the
            // calculation.
            if (StreamsHelper.GetStreamFlow(feed) <= 6.308E-06) // 22.707 L/H
            {
                switch (type)
                {
                    case 3:
                        ErrorHelper.SetError(50);
                        return 0;
                    case 4:
                        ErrorHelper.SetError(51);
                        return 0;
                    case 5:
                        ErrorHelper.SetError(52);
                        return 0;
                }
            }

            // Mass from the chemical's master row; it turns the hardness or alkalinity targets
            // into molal amounts and the final molal dose back into mass.
            MassChemicalEquationRight = Utilities.GetValue(MasterData.Chemicals.Rows.Find(chemical)["Mass"]);
            Temperature = WinflowsData.streams[feed].Temperature;
            pH = WinflowsData.streams[feed].PH;
            flow = WinflowsData.streams[feed].Flow;

            // read stream parameters
            var sourceData = StreamsHelper.GetStreamComposition(feed);
            var productData = StreamsHelper.GetStreamComposition(product);


            // calculate the density of the feed water
            solConc = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(sourceData));
            // The density is divided by 1000 and scaled by the water fraction (1 − wt%/100); for
            // example 1005 with solConc 0.5 gives 1.005 × 0.995 ≈ 1.000.
            density = Chemistry.DensityFromMolal(solConc, StreamsHelper.GetStreamTemperature(feed));
            density = (density / 1000.0) * (1 - 0.01f * solConc);


            // calculate product alkalinity and stream total carbon for LSI calcs
            IS = StreamsHelper.CalculateStreamIS(feed);
            HCO3temp = StreamsHelper.GetStreamAlkalinity(feed, out CO3temp);
            // Feed total carbon; the carbon-adding branches (chemicals 3, 9 and 6) raise it before
            // the carbon species are split.
            TotalCarbon = StreamsHelper.GetStreamTotalCarbon(feed);


            // FInd the activity coefficients

            Utilities.CalculateActCoefAndKii(IS, Temperature, true);

            // For a pH target the feed pH must lie on the side the chemical moves it from, or
            // error 126 is raised and 0 returned.
            if (dosingOption == 1)
            {
                // Check that pH start point makes sense
                switch (chemical)
                {
                    // Chemicals 1, 2, 6 and 11 are treated as lowering pH, so the feed pH must be
                    // above the target; every other chemical needs the feed pH below it.
                    case 1:
                    case 2:
                    case 6:
                    case 11:
                        if (pH <= targetpH)
                        {
                            ErrorHelper.SetError(126);
                            return 0;
                        }
                        break;
                    default:
                        if (pH >= targetpH)
                        {
                            ErrorHelper.SetError(126);
                            return 0;
                        }
                        break;
                }
                // 10^-(pH + log10 γ) equals 10^-pH / γ, turning the target H activity into
                // molality; for pH 7 and a coefficient of 0.8 this is 1.25e-7.
                deltaH = Math.Pow(10, -(targetpH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
                CO3Conc = MasterData.PrincipalSpecies[0, 3] / deltaH;
            }
            else if (dosingOption == 2 || dosingOption == 3)
            {
                // Options 2 and 3 keep the feed's H (slot 0) and slot 11, and targetpH takes the
                // feed pH. That pH is written to the product unless ChargeBalance later replaces
                // it.
                deltaH = (sourceData[0]);
                CO3Conc = sourceData[11];
                targetpH = pH;
            }
            else if (dosingOption == 4)
            {
                // The feed LSI is worked out from slots 1 and 31, the total carbon and the feed
                // pH, and is checked against the target in the same direction as the pH check
                // above.
                alkTemp = (sourceData[1]);
                IonTemp = (sourceData[31]);

                LSITemp = Chemistry.CalculateLSI(alkTemp, IonTemp, TotalCarbon, pH, Temperature);

                switch (chemical)
                {
                    case 1:
                    case 2:
                    case 6:
                    case 11:
                        // For the pH-lowering chemicals the feed becomes the upper end of the
                        // bracket and the first trial runs at pH 2; the other chemicals use the
                        // feed as the lower end and start at pH 12.
                        if (LSITemp <= targetLSI)
                        {
                            ErrorHelper.SetError(126);
                            return 0;
                        }
                        phMax = pH;
                        LSIMax = LSITemp;
                        targetpH = 2f;
                        break;
                    default:
                        if (LSITemp >= targetLSI)
                        {
                            ErrorHelper.SetError(126);
                            return 0;
                        }
                        phMin = pH;
                        LSIMin = LSITemp;
                        targetpH = 12f;
                        break;
                }
                deltaH = Math.Pow(10, -(targetpH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
                CO3Conc = MasterData.PrincipalSpecies[0, 3] / deltaH;

                dosingOption2 = dosingOption;
                // From here option 4 runs the pH-target branches as option 1 on every pass, and
                // dosingOption2 keeps the loop running.
                dosingOption = 1;
            }


            // The body runs once unless an LSI target is active. In that case it repeats until
            // phMax and phMin are within 0.0001 of each other.
            do
            {
                if (CalcLoops > 0)
                {
                    if (dosingOption2 == 4)
                    {
                        // Each later LSI pass tries the middle of the bracket, so phMin 6.0 and
                        // phMax 8.0 give 7.0. The product is reset from the feed and TotalCarbon
                        // is read again, so every trial starts from untreated water.
                        targetpH = (phMax + phMin) / 2.0f;
                        deltaH = Math.Pow(10, -(targetpH + Math.Log10(MasterData.PrincipalSpecies[0, 5])));
                        CO3Conc = MasterData.PrincipalSpecies[0, 3] / deltaH;
                        StreamsHelper.CopyStream(feed, product, false);
                        TotalCarbon = StreamsHelper.GetStreamTotalCarbon(feed);
                    }
                }
                // calculate the ion concentrations after dosing accoring to CoDe
                Utilities.CalculateIonMolalAfterDose(density, productData, deltaH, CO3Conc);

                // update feed stream with new valus

                StreamsHelper.SetStreamComposition(product, productData);

                // The product's charge balance at the target H is the imbalance that the chemical
                // must make up; only option 1 uses it, and the branches below turn it into
                // chargeAdded.
                if (dosingOption == 1) charge = StreamsHelper.CalculateStreamChargeBalance(product);

                switch (chemical)
                {
                    case 1:
                    case 7:
                        if (dosingOption == 1)
                        {
                            {
                                if (chemical == 1)
                                {
                                    // chargeAdded = charge × (1 + H/K) / (2 + H/K) with K =
                                    // PrincipalSpecies[12, 3]; when H equals K this is 2/3 of the
                                    // charge.
                                    chargeAdded = charge * (1 + deltaH / MasterData.PrincipalSpecies[12, 3]) / (2 + deltaH / MasterData.PrincipalSpecies[12, 3]);
                                    TotalSO4 = StreamsHelper.GetTotalSO4(sourceData);
                                    alk = TotalSO4 + chargeAdded;
                                    // The total (GetTotalSO4 plus chargeAdded) is split between
                                    // slots 12 and 13 by K/H; when H equals K each slot gets half.
                                    WinflowsData.streams[product].Ions[12] = alk - (alk / (1 + MasterData.PrincipalSpecies[12, 3] / deltaH));
                                    WinflowsData.streams[product].Ions[13] = alk / (1 + MasterData.PrincipalSpecies[12, 3] / deltaH);
                                }
                                else /*chemical == 7*/
                                {
                                    if (!(dosingOption2 == 1))
                                    {
                                        // A pH-raising target below the feed pH is rejected. Types
                                        // 1 to 6 get their own code, and every type returns 0.
                                        if (targetpH < pH)
                                        {
                                            switch (type)
                                            {
                                                case 1:
                                                    ErrorHelper.SetError(79);
                                                    break;
                                                case 2:
                                                    ErrorHelper.SetError(80);
                                                    break;
                                                case 3:
                                                    ErrorHelper.SetError(81);
                                                    break;
                                                case 4:
                                                    ErrorHelper.SetError(82);
                                                    break;
                                                case 5:
                                                    ErrorHelper.SetError(83);
                                                    break;
                                                case 6:
                                                    ErrorHelper.SetError(122);
                                                    break;
                                            }
                                            return 0;
                                        }
                                    }
                                    // chargeAdded = −charge × (1 + K/H) with K =
                                    // PrincipalSpecies[5, 3]; when K/H is 1, a charge of −0.001
                                    // gives 0.002. The total with GetTotalNH3 is then split
                                    // between slots 5 and 6 the same way.
                                    chargeAdded = -charge * (1 + MasterData.PrincipalSpecies[5, 3] / deltaH);
                                    TotalNH3 = StreamsHelper.GetTotalNH3(sourceData);
                                    alk = TotalNH3 + chargeAdded;
                                    WinflowsData.streams[product].Ions[5] = alk - (alk / (1 + MasterData.PrincipalSpecies[5, 3] / deltaH));
                                    WinflowsData.streams[product].Ions[6] = alk / (1 + MasterData.PrincipalSpecies[5, 3] / deltaH);

                                }
                            }

                        }
                        break;
                    case 2://HCl
                    case 4://CaO
                    case 5://NaOH
                    case 8://Ca(OH)2
                    case 11://HNO3
                        if (dosingOption == 1)
                        {
                            if (chemical == 2)//HCl
                            {
                                // Each acid or base adds its counter-ion to the product.
                                // Divalent calcium takes half the charge, as in -charge / 2. The
                                // sign differs between branches because each ion slot carries its
                                // own charge convention in the balance.
                                chargeAdded = charge;
                                WinflowsData.streams[product].Ions[14] += chargeAdded;
                            }
                            else if (chemical == 4)//CaO
                            {
                                // Calcium is divalent, so a charge of −0.004 gives chargeAdded
                                // 0.002 added to slot 1; for NaOH the same charge adds 0.004 to
                                // slot 3.
                                chargeAdded = -charge / 2;
                                WinflowsData.streams[product].Ions[1] += chargeAdded;
                            }
                            else if (chemical == 5)//NaOH
                            {
                                chargeAdded = -charge;
                                WinflowsData.streams[product].Ions[3] += chargeAdded;
                            }

                            else if (chemical == 8)//Ca(OH)2
                            {
                                chargeAdded = -charge / 2;
                                WinflowsData.streams[product].Ions[1] += chargeAdded;
                            }
                            else if (chemical == 11)//HNO3
                            {
                                chargeAdded = charge;
                                WinflowsData.streams[product].Ions[17] += chargeAdded;
                            }

                        }
                        break;
                    case 3://Na2CO3
                    case 9://CaCO3
                        if (dosingOption == 1)
                        {
                            // The divisor is 2·α33 + α31 − 2, where the α values are the fractions
                            // of total carbon in slots 33 and 31. Because the three fractions sum
                            // to 1, it equals −(2·α32 + α31); with α31 = 1 the result is −charge.
                            chargeAdded = charge / (2 / (1 + deltaH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(deltaH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]) + 1 / (1 + MasterData.PrincipalSpecies[33, 3] / deltaH + deltaH / MasterData.PrincipalSpecies[31, 3]) - 2);
                        }
                        else
                        {
                            if (chemical == 9)
                            {
                                // Under options 2 and 3 CaCO3 starts again from a fresh feed copy
                                // and re-reads productData, dropping any speciation done earlier
                                // in this pass.
                                StreamsHelper.CopyStream(feed, product, false);
                                productData = StreamsHelper.GetStreamComposition(product);
                                if (dosingOption == 2) // set hardness dosing
                                {
                                    // Target in mass per unit is turned into molal: 100 / (100 ×
                                    // 1.0 × 1000) = 0.001 for a target of 100, Mass 100 and
                                    // density 1.0.
                                    chargeAdded = (targetHardness / (MassChemicalEquationRight * density * 1000));
                                    ca = WinflowsData.streams[feed].Ions[1];
                                    Mg = WinflowsData.streams[feed].Ions[2];
                                    Na = WinflowsData.streams[feed].Ions[7];
                                    K = WinflowsData.streams[feed].Ions[8];
                                    Cl = WinflowsData.streams[feed].Ions[9];
                                    Ion10 = WinflowsData.streams[feed].Ions[10];
                                    TotalIons = ca + Mg + Na + K + Cl + Ion10;
                                    ionsRemaining = TotalIons - chargeAdded;
                                    // The hardness target has to exceed the feed's slot 1 value,
                                    // because it is set as the new slot 1 total. Types 1 to 6 get
                                    // their own code, and every type returns 0.
                                    if (chargeAdded - ca <= 0)
                                    {
                                        switch (type)
                                        {
                                            case 1:
                                                ErrorHelper.SetError(84);
                                                break;
                                            case 2:
                                                ErrorHelper.SetError(85);
                                                break;
                                            case 3:
                                                ErrorHelper.SetError(86);
                                                break;
                                            case 4:
                                                ErrorHelper.SetError(87);
                                                break;
                                            case 5:
                                                ErrorHelper.SetError(88);
                                                break;
                                            case 6:
                                                ErrorHelper.SetError(123);
                                                break;
                                        }
                                        return 0;
                                    }
                                    totalSpecies = StreamsHelper.GetTotalSpecies(productData);
                                    // The new total replaces totalSpecies[0], and totalSpecies[18]
                                    // grows by the summed feed slots 1, 2 and 7–10 minus the
                                    // target amount.
                                    totalSpecies[0] = chargeAdded;
                                    totalSpecies[18] = totalSpecies[18] + ionsRemaining;
                                }
                                else if (dosingOption == 3) // set alkalinity
                                {
                                    chargeAdded = (targetAlk / (MassChemicalEquationRight * density * 1000));
                                    HCO3temp = StreamsHelper.GetStreamAlkalinity(feed, out CO3temp);
                                    // Half of the carbonate alkalinity already in the feed is
                                    // subtracted, so only the shortfall is dosed; a result of zero
                                    // or less means nothing has to be added.
                                    chargeAdded -= CO3temp / 2;
                                    if (chargeAdded <= 0)
                                    {
                                        switch (type)
                                        {
                                            case 1:
                                                ErrorHelper.SetError(89);
                                                break;
                                            case 2:
                                                ErrorHelper.SetError(90);
                                                break;
                                            case 3:
                                                ErrorHelper.SetError(91);
                                                break;
                                            case 4:
                                                ErrorHelper.SetError(92);
                                                break;
                                            case 5:
                                                ErrorHelper.SetError(93);
                                                break;
                                            case 6:
                                                ErrorHelper.SetError(124);
                                                break;
                                        }
                                        return 0;
                                    }
                                    // Under the alkalinity option the amount is added on top of
                                    // the existing totals in both slot 0 and slot 18, not put in
                                    // place of them.
                                    totalSpecies = StreamsHelper.GetTotalSpecies(productData);
                                    totalSpecies[0] += chargeAdded;
                                    totalSpecies[18] = totalSpecies[18] + chargeAdded;
                                }

                                // ChargeBalance solves the speciated ions at the starting H and IS
                                // and returns the resulting pH through targetpH, which is later
                                // written to the product.
                                newIons = StreamsHelper.ChargeBalance(totalSpecies, deltaH, IS, out targetpH);

                                // Only the first productData.Length slots are copied into the
                                // product stream.
                                for (int i = 0; i < productData.Length; i++)
                                {
                                    WinflowsData.streams[product].Ions[i] = newIons[i];
                                }

                                // The solved H and the CO3Conc ratio are kept so the variables
                                // match the balanced product.
                                deltaH = newIons[0];
                                CO3Conc = MasterData.PrincipalSpecies[0, 3] / deltaH;
                            }
                        }
                        if (chemical == 3)//Na2CO3
                        {
                            // For Na2CO3 the carbon total grows by the dose, and Ions[3] is raised by
                            // twice the dose to balance charge.
                            TotalCarbon += chargeAdded;
                            WinflowsData.streams[product].Ions[3] += 2 * chargeAdded;
                        }
                        else if (chemical == 9)//CaCO3
                        {
                            // Under option 1 CaCO3 adds its amount to the carbon total and to slot
                            // 1; under options 2 and 3 those ions already came from ChargeBalance.
                            if (dosingOption == 1)
                            {
                                TotalCarbon += chargeAdded;
                                WinflowsData.streams[product].Ions[1] = WinflowsData.streams[product].Ions[1] + chargeAdded;
                            }
                        }


                        if (dosingOption == 1)
                        {
                            // Total carbon is split into slots 33, 31 and 32 using the constants
                            // at [33, 3] and [31, 3]. Slot 31 is slot 33 × H/K33, and slot 32 is
                            // slot 31 × H/K31. The three always add back up to TotalCarbon.
                            WinflowsData.streams[product].Ions[31] = ((TotalCarbon / (1 + deltaH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(deltaH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3])) * deltaH) / MasterData.PrincipalSpecies[33, 3];
                            WinflowsData.streams[product].Ions[32] = (WinflowsData.streams[product].Ions[31] * deltaH) / MasterData.PrincipalSpecies[31, 3];
                            WinflowsData.streams[product].Ions[33] = TotalCarbon / (1 + deltaH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(deltaH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]);
                        }
                        break;
                    case 6://CO2
                        if (dosingOption == 1)
                        {
                            // CO2 adds carbon in proportion to the charge over (2·slot 33 + slot
                            // 31); for example TotalCarbon 0.004, charge 0.001 and a divisor of
                            // 0.004 give 0.001. A zero divisor adds nothing.
                            if (!(2 * WinflowsData.streams[product].Ions[33] + WinflowsData.streams[product].Ions[31] == 0)) chargeAdded = ((TotalCarbon * charge) / (2 * WinflowsData.streams[product].Ions[33] + WinflowsData.streams[product].Ions[31]));
                            else chargeAdded = 0;
                            charge = chargeAdded;
                            TotalCarbon = TotalCarbon + chargeAdded;
                            WinflowsData.streams[product].Ions[31] = ((TotalCarbon / (1 + deltaH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(deltaH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3])) * deltaH) / MasterData.PrincipalSpecies[33, 3];
                            WinflowsData.streams[product].Ions[32] = (WinflowsData.streams[product].Ions[31] * deltaH) / MasterData.PrincipalSpecies[31, 3];
                            WinflowsData.streams[product].Ions[33] = TotalCarbon / (1 + deltaH / MasterData.PrincipalSpecies[33, 3] + Math.Pow(deltaH, 2) / MasterData.PrincipalSpecies[31, 3] / MasterData.PrincipalSpecies[33, 3]);
                        }
                        break;
                    // The softener ignores dosingOption and always works from the hardness target. Its
                    // molar mass is read from the master row for chemical 9, not from the row for
                    // chemical 10.
                    case 10://Sodium cycle softener (NaCl)
                        // The softener starts from a fresh copy of the feed and converts the
                        // hardness target with the same formula as the CaCO3 hardness option.
                        StreamsHelper.CopyStream(feed, product, false);
                        chargeAdded = (targetHardness / (Utilities.GetValue(MasterData.Chemicals.Rows.Find(9)["Mass"]) * density * 1000));
                        ca = WinflowsData.streams[feed].Ions[1];
                        Mg = WinflowsData.streams[feed].Ions[2];
                        Na = WinflowsData.streams[feed].Ions[7];
                        K = WinflowsData.streams[feed].Ions[8];
                        Cl = WinflowsData.streams[feed].Ions[9];
                        Ion10 = WinflowsData.streams[feed].Ions[10];
                        TotalIons = ca + Mg + Na + K + Cl + Ion10;
                        // chargeTemp is twice the summed feed slots 1, 2 and 7–10 minus the target
                        // amount. It must be positive, or the type's code is set and 0 is
                        // returned.
                        chargeTemp = (TotalIons - chargeAdded) * 2;
                        if (chargeTemp <= 0)
                        {
                            switch (type)
                            {
                                case 1:
                                    ErrorHelper.SetError(94);
                                    break;
                                case 2:
                                    ErrorHelper.SetError(95);
                                    break;
                                case 3:
                                    ErrorHelper.SetError(96);
                                    break;
                                case 4:
                                    ErrorHelper.SetError(97);
                                    break;
                                case 5:
                                    ErrorHelper.SetError(98);
                                    break;
                                case 6:
                                    ErrorHelper.SetError(125);
                                    break;
                            }
                            return 0;
                        }
                        // The softener takes out the other hardness ions (Ba, Sr, Fe, Mn).
                        WinflowsData.streams[product].Ions[7] = 0;
                        WinflowsData.streams[product].Ions[8] = 0;
                        WinflowsData.streams[product].Ions[9] = 0;
                        WinflowsData.streams[product].Ions[10] = 0;
                        // The remaining hardness keeps the feed's Ca:Mg ratio.
                        newCa = (chargeAdded * ca / (ca + Mg));
                        newMg = (chargeAdded * Mg / (ca + Mg));
                        // From here chargeAdded holds the sodium (NaCl) exchanged for it, and the mass
                        // balance below uses that value.
                        chargeAdded = chargeTemp;
                        // For example ca 0.003, Mg 0.001 and a target of 0.002 give 0.0015 in slot
                        // 1 and 0.0005 in slot 2.
                        WinflowsData.streams[product].Ions[1] = newCa;
                        WinflowsData.streams[product].Ions[2] = newMg;
                        // Slot 3 grows by chargeTemp, the same amount that chargeAdded now carries
                        // into the mass balance.
                        WinflowsData.streams[product].Ions[3] += chargeTemp;
                        break;
                }




                // Calculate the LSI
                if (dosingOption2 == 4)
                {

                    // The trial product's ionic strength refreshes the shared activity
                    // coefficients and constants before its LSI is worked out, and the next pass's
                    // speciation uses them.
                    IS = StreamsHelper.CalculateStreamIS(product);
                    Utilities.CalculateActCoefAndKii(IS, Temperature, true);
                    TotalCarbon = StreamsHelper.GetStreamTotalCarbon(product);
                    alkTemp = WinflowsData.streams[product].Ions[1];
                    IonTemp = WinflowsData.streams[product].Ions[31];
                    // The LSI for each trial uses product slots 1 and 31 with the trial pH, not
                    // the feed pH.
                    LSITemp = Chemistry.CalculateLSI(alkTemp, IonTemp, TotalCarbon, targetpH, Temperature);


                    // A NaN LSI is treated as hitting the target, so only the equality rules below
                    // can move the bracket.
                    if (float.IsNaN(LSITemp)) LSITemp = targetLSI;

                    // A result above the target that is lower than LSIMax pulls the upper end in;
                    // a result below the target that is higher than LSIMin pulls the lower end in.
                    if (LSITemp < LSIMax && LSITemp > targetLSI)
                    {
                        LSIMax = LSITemp;
                        phMax = targetpH;
                    }

                    if (LSITemp > LSIMin && LSITemp < targetLSI)
                    {
                        LSIMin = LSITemp;
                        phMin = targetpH;
                    }

                    if (LSITemp < LSIMax && LSITemp == targetLSI)
                    {
                        LSIMax = LSITemp;
                        phMax = targetpH;
                    }

                    if (LSITemp > LSIMin && LSITemp == targetLSI)
                    {
                        LSIMin = LSITemp;
                        phMin = targetpH;
                    }

                    // Results outside the current LSI range widen it. For example, a starting
                    // LSIMin of 0 is replaced by the first negative LSI found at pH 2.
                    if (LSITemp > LSIMax)
                    {
                        LSIMax = LSITemp;
                        phMax = targetpH;
                    }

                    if (LSITemp < LSIMin)
                    {
                        LSIMin = LSITemp;
                        phMin = targetpH;
                    }
                    // Counts LSI passes only; any count above zero makes the next pass try the
                    // midpoint pH.
                    CalcLoops++;
                }
            }

            while (dosingOption2 == 4 && Math.Abs(phMax - phMin) > 0.0001);

            // The final product alkalinity and pH come from the last pass; for option 4 that is
            // the last midpoint tried.
            alk = StreamsHelper.GetStreamAlkalinity(product, out CO3temp);
            WinflowsData.streams[product].PH = targetpH;
            WinflowsData.streams[product].Alkalinity = alk;
            //For UI Mass Balance
            FlowInKgPerS = UnitHelper.ToExtFlow(flow, 13) * 1000 * density;
            ChemicalKGPerS = chargeAdded * MassChemicalEquationRight / 1000 * FlowInKgPerS;
            // The /1000 and ×1000 cancel, so the dose is chargeAdded × Mass × density; 0.001, 100
            // and 1.0 give 0.1.
            ChemicalMass = chargeAdded * MassChemicalEquationRight / 1000 * density * 1000;
            dose = ChemicalMass;
            // A negative dose raises error 126 and returns 0, but ChemicalKGPerS keeps the value
            // already assigned above.
            if (dose < 0)
            {
                ErrorHelper.SetError(126);
                return 0;
            }
            else return dose;
        }

        /// <summary>
        /// type picks the Stripping row and the warning codes (1 feed, 2 inter, 3 preproduct, 4
        /// product stripper). Targets come in as concentrations and are converted to molal before
        /// they are compared with the feed. The method returns 0 on every path; its results are the
        /// product stream's ions, pH and alkalinity.
        /// </summary>
        public static double StripStream(int feed, int product, int type, double targetCO2, double targetH2S, double targetNH3)
        {
            // Decl
            double toReturn = 0;

            double feedTargetCO2 = 0;
            double feedTargetH2S = 0;
            double feedTargetNH3 = 0;
            double feedPH = 0;
            double feedAlk = 0;
            double feedCO3Alk = 0;
            double feedHCO3Alk = 0;
            double feedTemperature = 0;
            double feedDensity = 0;
            double feedSol = 0;
            double feedIS = 0;


            double HCO3ConcBeforeStripping = 0;
            double H2SConcBeforeStripping = 0;
            double NH3ConcBeforeStripping = 0;
            double pH = 0;
            double alk = 0;
            double CO3Alk = 0;
            double HCO3Alk = 0;
            double IS = 0;
            string unitName = string.Empty;

            // Warning slots used: 31–34 for CO2, 35–38 for NH3 and 39–42 for H2S, one per stripper
            // type.
            short errorCode = 0;

            double[] sourceData;
            var newIons = new double[34];
            double[] totalSpecies = new double[19];

            // The product starts as a copy of the feed, so the early returns below leave it
            // unchanged from the feed.
            StreamsHelper.CopyStream(feed, product, false);

            // With no row for the type, nothing is stripped.
            DataRow strippingData = WinflowsData.Stripping.Rows.Find(type);

            if (strippingData == null) return 0;
            // The row's isCO2 flag must be true for any stripping at all, including H2S and NH3.
            if (!Convert.ToBoolean(strippingData["isCO2"])) return 0;
            // With no positive target there is nothing to strip.
            if (targetCO2 <= 0 && targetH2S <= 0 && targetNH3 <= 0) return toReturn;
            // Low feed flow returns 0 for every type, but only types 2, 3 and 4 set an error code.
            if (StreamsHelper.GetStreamFlow(feed) <= 0.000031500) // 113.4 l/H
            {
                switch (type)
                {
                    case 2:
                        ErrorHelper.SetError(47);
                        break;
                    case 3:
                        ErrorHelper.SetError(48);
                        break;
                    case 4:
                        ErrorHelper.SetError(49);
                        break;
                }
                return 0;
            }

            // read stream parameters
            sourceData = StreamsHelper.GetStreamComposition(feed);
            var productData = StreamsHelper.GetStreamComposition(product);

            // Worked out on the product, which at this point is still the copied feed.
            IS = Convert.ToDouble(StreamsHelper.CalculateStreamIS(product));
            // alk holds productData[0] and is passed on as the starting H molality for
            // SetPHandChargeBalance.
            alk = productData[0];


            feedSol = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(sourceData));
            feedDensity = Chemistry.DensityFromMolal(feedSol, StreamsHelper.GetStreamTemperature(feed));
            // Same density conversion as in DoseStream: divide by 1000, then scale by (1 −
            // wt%/100).
            feedDensity = (feedDensity / 1000.0) * (1 - 0.01f * feedSol);

            // The target is converted to molal with ion 21's molecular weight, so it can be
            // compared with feed slot 32.
            targetCO2 = IonHelper.GetIONtoMolalValue(21, Convert.ToSingle(targetCO2), Convert.ToSingle(feedDensity), (IonHelper.GetIonMolWt(21)));

            CO3Alk = sourceData[32];
            // Getting concentration of CO2,H2S and NH3 in molal.
            if (CO3Alk > 0)
            {
                // A target at or above the inlet value is rejected. The target becomes 0, slot 32
                // keeps its feed value, and the inlet value is converted back for the warning
                // text.
                if (targetCO2 >= CO3Alk)
                {
                    targetCO2 = 0;
                    CO3Alk = IonHelper.GetMolaltoIONValue(21, CO3Alk, feedDensity, (IonHelper.GetIonMolWt(21)));

                    if (type == 1)// For feed Stripper
                    {
                        errorCode = 31;
                        if (Globals.cmbLanguage == "English") unitName = "FEED STRIPPER";
                        else unitName = "饲料脱皮";
                    }
                    else if (type == 2)// For Interstripper
                    {
                        errorCode = 32;
                        if (Globals.cmbLanguage == "English") unitName = "INTER STRIPPER";
                        else unitName = "闭会期间剥离";
                    }
                    else if (type == 3)// For Preproduct Stripper
                    {
                        errorCode = 33;
                        if (Globals.cmbLanguage == "English") unitName = "PREPRODUCT STRIPPER";
                        else unitName = "产水前剥离";
                    }
                    else if (type == 4)// For Product Stripper
                    {
                        errorCode = 34;
                        if (Globals.cmbLanguage == "English") unitName = "PRODUCT STRIPPER";
                        else unitName = "产品线钳";
                    }

                    // The message shows the Stripping row's CO2Concentration, not the converted
                    // argument, and is stored before SetError raises the code.
                    if (Globals.cmbLanguage == "English")  ErrorHelper.strErrorMsg[errorCode] = " WARNING!! " + unitName + "!! CO2 must be lower in Exit Stream than at Inlet. Target CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") is greater than or equal to inlet CO2 (" + Math.Round(CO3Alk, 2) + ").\n" ;
                          else ErrorHelper.strErrorMsg[errorCode] = " 警告!! " + unitName + "!! CO2 必须在出口流低于入口.目标 CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") 大于或等于入口CO2 (" + Math.Round(CO3Alk, 2) + ").\n";
                    
                    ErrorHelper.SetError(errorCode);
                }

                else
                {
                    // An accepted target replaces slot 32 and clears any earlier warning for this
                    // stripper type.
                    productData[32] = targetCO2;
                    // re-set error code
                    if (type == 1) errorCode = 31;
                    else if (type == 2) errorCode = 32;
                    else if (type == 3) errorCode = 33;
                    else if (type == 4) errorCode = 34;
                    ErrorHelper.ClearErrors(errorCode);
                }

            }
            else
            {
                // With no CO2 in the feed, both being zero is accepted silently; any positive
                // target is rejected with the same warning.
                CO3Alk = IonHelper.GetMolaltoIONValue(21, CO3Alk, feedDensity, (IonHelper.GetIonMolWt(21)));
                if (CO3Alk == 0 && targetCO2 == 0)
                {
                    ;// do nothing
                }
                else
                {

                    targetCO2 = 0;
                    errorCode = 0;
                    unitName = string.Empty;

                    if (type == 1)// For feed Stripper
                    {
                        errorCode = 31;
                        if (Globals.cmbLanguage == "English") unitName = "FEED STRIPPER";
                        else unitName = "饲料脱皮";
                    }
                    else if (type == 2)// For Interstripper
                    {
                        errorCode = 32;
                        if (Globals.cmbLanguage == "English") unitName = "INTER STRIPPER";
                        else unitName = " 闭会期间剥离";
                    }
                    else if (type == 3)// For Preproduct Stripper
                    {
                        errorCode = 33;
                        if (Globals.cmbLanguage == "English") unitName = "PREPRODUCT STRIPPER";
                        else unitName = " 产水前剥离";
                    }
                    else if (type == 4)// For Product Stripper
                    {
                        errorCode = 34;
                        if (Globals.cmbLanguage == "English") unitName = "PRODUCT STRIPPER";
                        else unitName = " 产品线钳";
                    }
                    if (Globals.cmbLanguage == "English")  ErrorHelper.strErrorMsg[errorCode] = " WARNING!! " + unitName + "!! CO2 must be lower in Exit Stream than at Inlet. Target CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ") is greater than or equal to inlet CO2 (" + Math.Round(CO3Alk, 2) + ").\n";
                    else ErrorHelper.strErrorMsg[errorCode] = " 警告!! " + unitName + "!! 产品线钳!! CO2 必须在出口流低于入口.目标 CO2 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["CO2Concentration"]), 2) + ")  大于或等于入口 CO2  (" + Math.Round(CO3Alk, 2) + ").\n"; 
                   
                    ErrorHelper.SetError(errorCode);
                }
            }

            // H2S follows the CO2 rules, using ion 19, feed slot 30 and codes 39–42.
            targetH2S = IonHelper.GetIONtoMolalValue(19, Convert.ToSingle(targetH2S), Convert.ToSingle(feedDensity), (IonHelper.GetIonMolWt(19)));
            H2SConcBeforeStripping = sourceData[30];
            if (H2SConcBeforeStripping > 0)
            {
                // A target at or above the inlet H2S is set to 0 and slot 30 is left as in the
                // feed.
                if (targetH2S >= H2SConcBeforeStripping)
                {
                    targetH2S = 0;
                    errorCode = 0;
                    unitName = string.Empty;
                    H2SConcBeforeStripping = IonHelper.GetMolaltoIONValue(19, H2SConcBeforeStripping, feedDensity, (IonHelper.GetIonMolWt(19)));
                    if (type == 1)// For feed Stripper
                    {
                        errorCode = 39;
                        if (Globals.cmbLanguage == "English") unitName = "FEED STRIPPER";
                        else unitName = "饲料脱皮";
                    }
                    else if (type == 2)// For Interstripper
                    {
                        errorCode = 40;
                        if (Globals.cmbLanguage == "English") unitName = "INTER STRIPPER";
                        else unitName = "闭会期间剥离";
                    }
                    else if (type == 3)// For Preproduct Stripper
                    {
                        errorCode = 41;
                        if (Globals.cmbLanguage == "English") unitName = "PREPRODUCT STRIPPER";
                        else unitName = " 产水前剥离";
                    }
                    else if (type == 4)// For Product Stripper
                    {
                        errorCode = 42;
                        if (Globals.cmbLanguage == "English") unitName = "PRODUCT STRIPPER";
                        else unitName = "产品线钳";
                    }

                    if (Globals.cmbLanguage == "English")  ErrorHelper.strErrorMsg[errorCode] = " WARNING!! " + unitName + "!! H2S must be lower in Exit Stream than at Inlet. Target H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") is greater than or equal to inlet H2S (" + Math.Round(H2SConcBeforeStripping, 2) + ").\n";
                         else ErrorHelper.strErrorMsg[errorCode] = " 警告!! " + unitName + "!! 产品线钳!! H2S必须在出口流低于入口.目标H2S  (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") 大于或等于入口 H2S (" + Math.Round(H2SConcBeforeStripping, 2) + ").\n";
                    ErrorHelper.SetError(errorCode);
                }

                else
                {
                    // An accepted target replaces slot 30 and clears this stripper's H2S warning.
                    productData[30] = targetH2S;

                    if (type == 1) errorCode = 39;
                    else if (type == 2) errorCode = 40;
                    else if (type == 3) errorCode = 41;
                    else if (type == 4) errorCode = 42;
                    ErrorHelper.ClearErrors(errorCode);
                }
            }
            else
            {
                // With no H2S in the feed only a zero target passes silently.
                H2SConcBeforeStripping = IonHelper.GetMolaltoIONValue(19, H2SConcBeforeStripping, feedDensity, (IonHelper.GetIonMolWt(19)));
                if (H2SConcBeforeStripping == 0 && targetH2S == 0)
                {
                    ;
                }
                else
                {
                    targetH2S = 0;
                    errorCode = 0;
                    unitName = string.Empty;
                    if (type == 1)// For feed Stripper
                    {
                        errorCode = 39;
                        if (Globals.cmbLanguage == "English") unitName = "FEED STRIPPER";
                        else unitName = " 饲料脱皮";
                    }
                    else if (type == 2)// For Interstripper
                    {
                        errorCode = 40;
                        if (Globals.cmbLanguage == "English") unitName = "INTER STRIPPER";
                        else unitName = " 闭会期间剥离";
                    }
                    else if (type == 3)// For Preproduct Stripper
                    {
                        errorCode = 41;
                        if (Globals.cmbLanguage == "English") unitName = "PREPRODUCT STRIPPER";
                        else unitName = "产水前剥离";
                    }
                    else if (type == 4)// For Product Stripper
                    {
                        errorCode = 42;
                        if (Globals.cmbLanguage == "English") unitName = "PRODUCT STRIPPER";
                        else unitName = "产品线钳";
                    }

                    if (Globals.cmbLanguage == "English")  ErrorHelper.strErrorMsg[errorCode] = " WARNING!! " + unitName + "!! H2S must be lower in Exit Stream than at Inlet. Target H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") is greater than or equal to inlet H2S (" + Math.Round(H2SConcBeforeStripping, 2) + ").\n";
                         else ErrorHelper.strErrorMsg[errorCode] = " 警告!! " + unitName + "!! H2S必须在出口流低于入口.目标H2S (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["H2SConcentration"]), 2) + ") 大于或等于入口 H2S (" + Math.Round(H2SConcBeforeStripping, 2) + ").\n";
                    ErrorHelper.SetError(errorCode);
                }
            }

            // NH3 uses ion 5 and feed slot 5, with a fixed molecular weight of 17.03 for the
            // inbound conversion.
            targetNH3 = IonHelper.GetIONtoMolalValue(5, Convert.ToSingle(targetNH3), Convert.ToSingle(feedDensity), 17.03f);
            NH3ConcBeforeStripping = sourceData[5];
            if (NH3ConcBeforeStripping > 0)
            {
                if (targetNH3 >= NH3ConcBeforeStripping)
                {
                    targetNH3 = 0;
                    errorCode = 0;
                    unitName = string.Empty;
                    // The inlet value is converted back with GetIonMolWt(5) for the warning text.
                    NH3ConcBeforeStripping = IonHelper.GetMolaltoIONValue(5, NH3ConcBeforeStripping, feedDensity, (IonHelper.GetIonMolWt(5)));
                    if (type == 1)// For feed Stripper
                    {
                        errorCode = 35;
                        if (Globals.cmbLanguage == "English") unitName = "FEED STRIPPER";
                        else unitName = "饲料脱皮";
                    }
                    else if (type == 2)// For Interstripper
                    {
                        errorCode = 36;
                        if (Globals.cmbLanguage == "English") unitName = "INTER STRIPPER";
                        else unitName = "闭会期间剥离";
                    }
                    else if (type == 3)// For Preproduct Stripper
                    {
                        errorCode = 37;
                        if (Globals.cmbLanguage == "English") unitName = "PREPRODUCT STRIPPER";
                        else unitName = " 产水前剥离";
                    }
                    else if (type == 4)// For Product Stripper
                    {
                        errorCode = 38;
                        if (Globals.cmbLanguage == "English") unitName = "PRODUCT STRIPPER";
                        else unitName = "产品线钳";
                    }

                    // The warning also points out that only part of the ammonia nitrogen is
                    // present as NH3.
                    if (Globals.cmbLanguage == "English") ErrorHelper.strErrorMsg[errorCode] = " WARNING!! " + unitName + "!! The target Ammonia (NH3) concentration (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is higher than the Ammonia in the incoming stream (" + Math.Round(NH3ConcBeforeStripping, 2) + ").\nPlease note that only a fraction of Ammonia-N is present as NH3.\n";
                    else ErrorHelper.strErrorMsg[errorCode] = " 警告!! " + unitName + "!! 目标氨 (NH3)浓度 (" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") 比进水中的氨浓度更高 (" + Math.Round(NH3ConcBeforeStripping, 2) + ").\n请注意只有一部分氨氮是以NH3形势存在。\n";
                    ErrorHelper.SetError(errorCode);
                }

                else
                {
                    // An accepted target replaces slot 5 and clears this stripper's NH3 warning.
                    productData[5] = targetNH3;
                    if (type == 1) errorCode = 35;
                    else if (type == 2) errorCode = 36;
                    else if (type == 3) errorCode = 37;
                    else if (type == 4) errorCode = 38;
                    ErrorHelper.ClearErrors(errorCode);
                }
            }
            else
            {
                // With no NH3 in the feed only a zero target passes silently; anything else is
                // warned and zeroed.
                NH3ConcBeforeStripping = IonHelper.GetMolaltoIONValue(5, NH3ConcBeforeStripping, feedDensity, (IonHelper.GetIonMolWt(5)));
                if (NH3ConcBeforeStripping == 0 && targetNH3 == 0)
                {
                    ;//do nothing
                }
                else
                {
                    targetNH3 = 0;
                    errorCode = 0;
                    unitName = string.Empty;
                    if (type == 1)// For feed Stripper
                    {
                        errorCode = 35;
                        if (Globals.cmbLanguage == "English") unitName = "FEED STRIPPER";
                        else unitName = " 饲料脱皮";
                    }
                    else if (type == 2)// For Interstripper
                    {
                        errorCode = 36;
                        if (Globals.cmbLanguage == "English") unitName = "INTER STRIPPER";
                        else unitName = "闭会期间剥离";
                    }
                    else if (type == 3)// For Preproduct Stripper
                    {
                        errorCode = 37;
                        if (Globals.cmbLanguage == "English") unitName = "PREPRODUCT STRIPPER";
                        else unitName = "产水前剥离";
                    }
                    else if (type == 4)// For Product Stripper
                    {
                        errorCode = 38;
                        if (Globals.cmbLanguage == "English") unitName = "PRODUCT STRIPPER";
                        else unitName = "产品线钳";
                    }

                    if (Globals.cmbLanguage == "English") ErrorHelper.strErrorMsg[errorCode] = " WARNING!! " + unitName + "!! The target Ammonia (NH3) concentration(" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is higher than the Ammonia in the incoming stream (" + Math.Round(NH3ConcBeforeStripping, 2) + ").\nPlease note that only a fraction of Ammonia-N is present as NH3.\n";
                    else ErrorHelper.strErrorMsg[errorCode] = " 警告!! " + unitName + "!! The target Ammonia (NH3) concentration(" + Math.Round(Convert.ToDouble(WinflowsData.Stripping.Rows.Find(type)["NH3Concentration"]), 2) + ") is higher than the Ammonia in the incoming stream (" + Math.Round(NH3ConcBeforeStripping, 2) + ").\nPlease note that only a fraction of Ammonia-N is present as NH3.\n";
                    ErrorHelper.SetError(errorCode);
                }
            }

            // Totals are built from productData after any accepted targets were written into it.
            totalSpecies = StreamsHelper.GetTotalSpecies(productData);

            // Rejected targets arrive here as 0. The solve returns the speciated ions and the pH
            // through the out parameter.
            newIons = SetPHandChargeBalance(totalSpecies, alk, IS, targetCO2, targetH2S, targetNH3, out pH);

            // Only the first productData.Length slots are copied into the product stream.
            for (int i = 0; i < productData.Length; i++)
            {
                WinflowsData.streams[product].Ions[i] = newIons[i];
            }

            // Alkalinity and pH are stored on the product so later units read the stripped water.
            alk = StreamsHelper.GetStreamAlkalinity(product, out CO3Alk);
            WinflowsData.streams[product].PH = (float)pH;
            WinflowsData.streams[product].Alkalinity = alk;

            return toReturn;
        }
        /// <summary>
        /// Starting from molalH and guessIS, it alternates between a new H from GetDerivatives and
        /// a species, ionic strength and charge-balance check until the balance is within 1e-13. pH
        /// is returned through the out parameter, and the principal species array is the result.
        /// </summary>
        public static double[] SetPHandChargeBalance(double[] totalSpecies, double molalH, double guessIS, double targetCO2, double targetH2S, double targetNH3, out double pH)
        {
            double[] principalSpecies = new double[34];
            double computeMolalH = 0;
            double tempChargeBalance = 0;
            float newIS = 0;

            int iterations = 0;
            do
            {
                // Coefficients are refreshed for the current ionic strength guess at
                // Globals.Temperature, not a stream temperature.
                Utilities.CalculateActCoefAndKii(guessIS, Globals.Temperature, true);

                // The targets go into GetDerivatives along with the last charge balance, which is
                // 0 on the first pass.
                computeMolalH = StreamsHelper.GetDerivatives(totalSpecies, molalH, tempChargeBalance, targetCO2, targetH2S, targetNH3);

                // A negative H estimate is not used. The guess is divided by 10 if the last
                // balance was positive and multiplied by 10 otherwise.
                if (computeMolalH < 0)
                {
                    if (tempChargeBalance > 0)
                    {
                        molalH = molalH / 10;
                    }
                    else
                    {
                        molalH = molalH * 10;
                    }
                }
                else
                {
                    // Species are built at the new H, then their ionic strength and charge balance
                    // decide whether another pass is needed.
                    principalSpecies = StreamsHelper.GetPrincipalSepcies(totalSpecies, computeMolalH, targetCO2, targetH2S, targetNH3);

                    // Calculate Actual IS
                    newIS = (float)Chemistry.IonicStrengthMolal(principalSpecies);
                    tempChargeBalance = StreamsHelper.CalculateStreamChargeBalance(principalSpecies);

                    // Another pass runs when ionic strength moves more than 3% (0.010 to 0.0102 is
                    // 2% and passes) or the charge balance exceeds 1e-13.
                    if ((Math.Abs(newIS - guessIS) / guessIS) > 0.03 || Math.Abs(tempChargeBalance) > 0.0000000000001) 
                    {
                        iterations++;
                        // After 50 counted passes the loop stops with the latest species, even if
                        // the balance has not closed.
                        if (iterations > 50)
                        {
                            break;
                        }


                        // The next pass starts from the H and ionic strength just worked out.
                        molalH = computeMolalH;
                        guessIS = newIS;
                    }
                    else
                    {
                       //everything's in order, break out of loop.
                    }
                }
            } while (Math.Abs(tempChargeBalance) > 0.0000000000001);

            // H molality times its activity coefficient gives the activity; 1.25e-7 × 0.8 = 1e-7
            // gives pH 7.
            pH = -Math.Log10(principalSpecies[0] * MasterData.PrincipalSpecies[0, 5]);
            return principalSpecies;
        }


    }

}
