/*
 * Keeps one shared set of error and warning flags for a water-treatment design calculation, with
 * the text for each, and checks whether a computed design is valid. The constants are slot numbers
 * into two static arrays: boolError records whether a code is raised, and strErrorMsg holds its
 * English or Chinese text, filled by InitializeErrors. SetError, ClearErrors, TestError and
 * ClearAllErrors read and write those slots. VerifyProcess walks the RO passes or stages, reads
 * flowsheet, stream, element, feed-source and Argo data, raises or clears codes through those
 * methods, calls ValidateFeedReq for EDI feeds, and returns whether the design stands. Flags
 * persist between calls, so ClearAllErrors should come before each new check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Holds the process-wide error state as static arrays indexed by the error codes below,
    /// together with the warning texts for those codes. It also checks a computed design against
    /// element and feed-water limits. All state is static, so every caller shares one set of flags
    /// and messages.
    /// </summary>
    public class ErrorHelper
    {
        #region Declarations

        /// <summary>
        /// Each code is an index into boolError and strErrorMsg, so a value must stay below
        /// MAX_ERRORS and must not change. VerifyProcess also reads several of these slots by raw
        /// number (0, 1, 23, 24, 26, 27, 30, 152).
        /// </summary>
        public const short ERROR_MASTER = 0;
        /// <summary>
        /// VerifyProcess turns this flag on whenever low TMP, pH, transmembrane pressure, vessel DP
        /// or element DP is flagged. SetError also turns it on after ERROR_MAX_WEGSTEIN_ITERS.
        /// </summary>
        public const short ERROR_FATAL = 1;
        /// <summary>
        /// Raising this code through SetError also raises ERROR_FATAL. A recycle calculation that
        /// does not converge therefore always appears both under its own text and as a fatal design
        /// error, with no extra call needed from the caller.
        /// </summary>
        public const short ERROR_MAX_WEGSTEIN_ITERS = 2;
        /// <summary>
        /// Codes 3 to 15 and 17 to 21 describe concentrate saturation for the three RO passes. The
        /// plain names (3 to 10) are the RO1 set, the _2 names are RO2 and the _3 names are RO3.
        /// VerifyProcess chooses among them by the pass index 0, 1 or 2.
        /// </summary>
        public const short ERROR_HI_LSI = 3;
        /// <summary>
        /// VerifyProcess tests this code on the same streams as ERROR_HI_LSI, but it uses the Stiff
        /// and Davis index from GetStreamStiffDavisIndex instead of LSI. A positive index raises
        /// it.
        /// </summary>
        public const short ERROR_HI_SDSI = 4;
        /// <summary>
        /// The sulfate, silica and fluoride codes follow the concentrate saturation ratio of their
        /// salt. A ratio above 1, from the stream model or from the Argo results, raises the code
        /// for the current pass. A ratio of 1 or less clears it. An exact ratio of 1 therefore
        /// counts as not saturated.
        /// </summary>
        public const short ERROR_HI_CASO4 = 5;
        public const short ERROR_HI_BASO4 = 6;
        public const short ERROR_HI_SRSO4 = 7;
        public const short ERROR_HI_SIO2 = 8;
        public const short ERROR_HI_CAF2 = 9;
        /// <summary>
        /// CaHPO4 has no _2 or _3 partner. VerifyProcess raises or clears it only from Argo
        /// results, and only on the pass where Argo was evaluated, so with no Argo option this slot
        /// is never touched by VerifyProcess.
        /// </summary>
        public const short ERROR_HI_CAPO4 = 10;
        /// <summary>
        /// The English and Chinese _2 and _3 texts for CaSO4, BaSO4, SrSO4 and CaF2 are copies of
        /// the RO1 texts with "RO1" replaced, so editing an RO1 text changes its stage copies the
        /// next time InitializeErrors runs. Silica is the exception: both branches write its stage
        /// texts out in full.
        /// </summary>
        public const short ERROR_HI_CASO4_2 = 11;
        public const short ERROR_HI_BASO4_2 = 12;
        public const short ERROR_HI_SRSO4_2 = 13;
        public const short ERROR_HI_SIO2_2 = 14;
        public const short ERROR_HI_CAF2_2 = 15;
        /// <summary>
        /// No constant uses 16, so the _3 group starts at 17. Slot 16 is raised only if some caller
        /// passes 16 directly. Likewise, no constant is named for 22, between ERROR_HI_CAF2_3 and
        /// ERROR_HI_PRESS.
        /// </summary>
        public const short ERROR_HI_CASO4_3 = 17;
        public const short ERROR_HI_BASO4_3 = 18;
        public const short ERROR_HI_SRSO4_3 = 19;
        public const short ERROR_HI_SIO2_3 = 20;
        public const short ERROR_HI_CAF2_3 = 21;

        /// <summary>
        /// Codes 23, 24, 26 and 27 are read by raw number at the end of VerifyProcess. If any of
        /// them is set there, ERROR_FATAL is raised as well. Renumbering one of them would quietly
        /// detach it from that rule, because the check does not use these names.
        /// </summary>
        public const short ERROR_HI_PRESS = 23;
        public const short ERROR_HI_DP = 24;
        /// <summary>
        /// Temperature is not one of the codes that force ERROR_FATAL. VerifyProcess raises it when
        /// the temperature read for the pass is above the element's MaxTemperature, or above 70
        /// whatever the rating.
        /// </summary>
        public const short ERROR_HI_TEMP = 25;
        public const short ERROR_HI_PH = 26;
        /// <summary>
        /// VerifyProcess compares only the first element of each bank (module 0) against the
        /// element's MaxDP, or the built-in default when the record holds 0 or less.
        /// </summary>
        public const short ERROR_HI_ELEMDP = 27;
        public const short ERROR_HI_RECOV = 28;
        public const short ERROR_HI_SDI_FLUX = 29;
        /// <summary>
        /// VerifyProcess treats this code differently from the rest. When it is the only error set,
        /// the design still counts as valid inside the pass loop.
        /// </summary>
        public const short ERROR_RESET = 30;

        /// <summary>
        /// The stripper gas codes come in groups of four for the Feed, Inter, PreProduct and
        /// Product strippers: CO2 takes 31 to 34, NH3 takes 35 to 38 and H2S takes 39 to 42. Their
        /// texts report a target above the inlet value.
        /// </summary>
        public const short ERROR_HI_CO2_Feed = 31;
        public const short ERROR_HI_CO2_Inter = 32;
        public const short ERROR_HI_CO2_PreProduct = 33;
        public const short ERROR_HI_CO2_Product = 34;
        public const short ERROR_HI_NH3_Feed = 35;
        public const short ERROR_HI_NH3_Inter = 36;
        public const short ERROR_HI_NH3_PreProduct = 37;
        public const short ERROR_HI_NH3_Product = 38;
        public const short ERROR_HI_H2S_Feed = 39;
        public const short ERROR_HI_H2S_Inter = 40;
        public const short ERROR_HI_H2S_PreProduct = 41;
        public const short ERROR_HI_H2S_Product = 42;
        /// <summary>
        /// Codes 43 to 46 have texts stating that the EDI calculation was not performed. Code 46 is
        /// worded as an error rather than a warning.
        /// </summary>
        public const short ERROR_HI_HARDNESS_EDI = 43;
        public const short ERROR_HI_SIO2_EDI = 44;
        public const short ERROR_HI_CL_EDI = 45;
        public const short ERROR_HI_INLET_FLOW_EDI = 46;
        /// <summary>
        /// These are the zero-inlet-flow codes for strippers, dosers and the EDI unit. This class
        /// defines their texts, and VerifyProcess does not raise them.
        /// </summary>
        public const short ERROR_ZERO_FLOW_STRIPPER_IP = 47;
        public const short ERROR_ZERO_FLOW_STRIPPER_PREPROD = 48;
        public const short ERROR_ZERO_FLOW_STRIPPER_PROD = 49;
        public const short ERROR_ZERO_FLOW_DOSE_IP = 50;
        public const short ERROR_ZERO_FLOW_DOSE_PREPROD = 51;
        public const short ERROR_ZERO_FLOW_DOSE_PROD = 52;
        public const short ERROR_ZERO_FLOW_EDI_PROD = 53;

        /// <summary>
        /// The WeX warnings 54 to 59 and the suggestions 60 to 65 are listed in the same order, so
        /// warning code plus 6 is the suggestion for the same condition. For example, 54 (RO inlet
        /// pressure high) pairs with 60 (lower the RO inlet pressure), and 59 (membrane DP high)
        /// pairs with 65 (verify the membrane DP).
        /// </summary>
        public const short ERROR_HI_PRESS_WX = 54;
        public const short ERROR_LOW_PRESS_WX = 55;
        public const short ERROR_LOW_DP_PRESS_WX = 56;
        public const short ERROR_LOW_SYS_FLOW_WX = 57;
        public const short ERROR_HI_FLOW_WX = 58;
        public const short ERROR_HI_MEMB_DP_WX = 59;
        public const short ERROR_LOWER_PRESS_WX = 60;
        public const short ERROR_INC_PRESS_WX = 61;
        public const short ERROR_INC_DP_PRESS_WX = 62;
        public const short ERROR_INC_SYS_FLOW_WX = 63;
        public const short ERROR_LOWER_FLOW_WX = 64;
        public const short ERROR_LOWER_MEMB_DP_WX = 65;

        /// <summary>
        /// Codes 66 to 78 are the design-guideline checks for a pass fed from a raw-water source.
        /// When the pass's FeedSource is 1, VerifyProcess raises the matching _ROPERM code (99 to
        /// 110) instead. ERROR_HI_SDI itself is tested only on the first pass.
        /// </summary>
        public const short ERROR_HI_SDI = 66;
        /// <summary>
        /// Raised when the pass's permeate flow, plus stream 46 or 47, divided by the pass's total
        /// membrane area, is above fMaxFlux read from the feed-source row.
        /// </summary>
        public const short ERROR_HI_PERM_FLUX = 67;
        /// <summary>
        /// Compared against fLeadElementFluxMax for the first element of each bank only. Later
        /// elements in the bank are read but not tested.
        /// </summary>
        public const short ERROR_HI_LEAD_ELEM_FLUX = 68;
        /// <summary>
        /// Flux breakpoints are 18 and 12. At or above 18 the limit is the RecovertAt18 column, at
        /// or below 12 it is RecoveryAt12, and strictly between them code 128 applies with a limit
        /// interpolated between the two.
        /// </summary>
        public const short ERROR_HI_RECOVERY_AT_18_GFD = 69;
        public const short ERROR_HI_RECOVERY_AT_12_GFD = 70;
        /// <summary>
        /// The four feed-flow codes are tested against fMaxFeedFlowBank1 to Bank4. Those hold the
        /// limits for 16, 8, 4 and 2.5 inch elements, in that order, read from the MaxFeedFlow16,
        /// 8, 4 and 2.5 columns. The "Bank" numbers in those names do not refer to RO bank
        /// positions.
        /// </summary>
        public const short ERROR_HI_FEED_FLOW_16_DIA = 71;
        public const short ERROR_HI_FEED_FLOW_8_DIA = 72;
        public const short ERROR_HI_FEED_FLOW_4_DIA = 73;
        public const short ERROR_HI_FEED_FLOW_25_DIA = 74;
        /// <summary>
        /// The CONC_FLOW codes are raised when an element's concentrate flow falls below
        /// fMinConcFlowBank1 to Bank4, taken in the same diameter order (16, 8, 4, 2.5) as the
        /// feed-flow limits.
        /// </summary>
        public const short ERROR_HI_CONC_FLOW_16_DIA = 75;
        public const short ERROR_HI_CONC_FLOW_8_DIA = 76;
        public const short ERROR_HI_CONC_FLOW_4_DIA = 77;
        public const short ERROR_HI_CONC_FLOW_25_DIA = 78;

        /// <summary>
        /// The dosing codes come in groups of five locations: Feed, After, Inter, PreProduct and
        /// Product. Each group's text says that pH, hardness or alkalinity must be higher in the
        /// exit stream than at the inlet. The HI_HARD group says hardness must be lower.
        /// </summary>
        public const short ERROR_LOW_PH_Feed = 79;
        public const short ERROR_LOW_PH_After = 80;
        public const short ERROR_LOW_PH_Inter = 81;
        public const short ERROR_LOW_PH_PreProduct = 82;
        public const short ERROR_LOW_PH_Product = 83;
        /// <summary>
        /// The *_Product1 codes come after the others in number but belong to the same dosing
        /// group, so search by name rather than by range.
        /// </summary>
        public const short ERROR_LOW_PH_Product1 = 122;
        public const short ERROR_LOW_HARD_Feed = 84;
        public const short ERROR_LOW_HARD_After = 85;
        public const short ERROR_LOW_HARD_Inter = 86;
        public const short ERROR_LOW_HARD_PreProduct = 87;
        public const short ERROR_LOW_HARD_Product = 88;
        public const short ERROR_LOW_HARD_Product1 = 123;
        public const short ERROR_LOW_ALK_Feed = 89;
        public const short ERROR_LOW_ALK_After = 90;
        public const short ERROR_LOW_ALK_Inter = 91;
        public const short ERROR_LOW_ALK_PreProduct = 92;
        public const short ERROR_LOW_ALK_Product = 93;
        public const short ERROR_LOW_ALK_Product1 = 124;
        public const short ERROR_HI_HARD_Feed = 94;
        public const short ERROR_HI_HARD_After = 95;
        public const short ERROR_HI_HARD_Inter = 96;
        public const short ERROR_HI_HARD_PreProduct = 97;
        public const short ERROR_HI_HARD_Product = 98;
        public const short ERROR_HI_HARD_Product1 = 125;

        /// <summary>
        /// These are the same checks as codes 67 to 78, reported when the pass is fed from source
        /// 1. Each _ROPERM code sits 32 above its raw-water partner, for example 67 to 99 and 78 to
        /// 110. A new pair added in either range needs the same offset, or the two ranges stop
        /// matching.
        /// </summary>
        public const short ERROR_HI_PERM_FLUX_ROPERM = 99;
        public const short ERROR_HI_LEAD_ELEM_FLUX_ROPERM = 100;
        public const short ERROR_HI_RECOVERY_AT_18_GFD_ROPERM = 101;
        public const short ERROR_HI_RECOVERY_AT_12_GFD_ROPERM = 102;
        public const short ERROR_HI_FEED_FLOW_16_DIA_ROPERM = 103;
        public const short ERROR_HI_FEED_FLOW_8_DIA_ROPERM = 104;
        public const short ERROR_HI_FEED_FLOW_4_DIA_ROPERM = 105;
        public const short ERROR_HI_FEED_FLOW_25_DIA_ROPERM = 106;
        public const short ERROR_HI_CONC_FLOW_16_DIA_ROPERM = 107;
        public const short ERROR_HI_CONC_FLOW_8_DIA_ROPERM = 108;
        public const short ERROR_HI_CONC_FLOW_4_DIA_ROPERM = 109;
        public const short ERROR_HI_CONC_FLOW_25_DIA_ROPERM = 110;

        /// <summary>
        /// EDI feed codes 111 to 115. Each text states that the EDI calculation was not performed.
        /// Code 114 is worded as an error about charge imbalance in the EDI feed.
        /// </summary>
        public const short ERROR_HI_TEA_EDI = 111;
        public const short ERROR_HI_TEC_EDI = 112;
        public const short ERROR_HI_ALKALINITY_EDI = 113;
        public const short ERROR_HI_CHARGE_BALANCE_EDI = 114;
        public const short ERROR_HI_CONDUCTIVITY_EDI = 115;
        public const short ERROR_HI_PERM_FLUX_MODIFIED = 116;
        /// <summary>
        /// Average-flux codes per pass. VerifyProcess compares Globals.Pass1_Flux, Pass2_Flux and
        /// Pass3_Flux against fMaxFlux on passes 0, 1 and 2 and raises the RO1, RO2 or RO3 code to
        /// match.
        /// </summary>
        public const short ERROR_HI_AVEG_PERM_FLUX_RO1 = 117;
        public const short ERROR_HI_AVEG_PERM_FLUX_RO2 = 118;
        public const short ERROR_HI_AVEG_PERM_FLUX_RO3 = 119;
        /// <summary>
        /// The EDI temperature texts differ: low temperature is reported as possibly reducing
        /// silica removal, and high temperature as preventing the EDI calculation.
        /// </summary>
        public const short ERROR_LOW_TEMP_EDI = 120;
        public const short ERROR_HIGH_TEMP_EDI = 121;

        public const short ERROR_DOSING_TARGET_pH = 126;
        /// <summary>
        /// Raised when an element's permeate flow, after dividing by permeate density and
        /// converting to the external flow unit, is exactly 0.
        /// </summary>
        public const short ERROR_ELEMENT_PERM_FLOW = 127;

        /// <summary>
        /// Raised when element flux lies strictly between 12 and 18 and element recovery, as a
        /// percentage, exceeds the limit interpolated between RecoveryAt12 and RecovertAt18.
        /// </summary>
        public const short ERROR_HI_RECOVERY_BET_12_18_GFD = 128;
        public const short ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM = 129;

        /// <summary>
        /// ERROR_HI_Fe (130) and ERROR_HI_FE (154) differ only in letter case and are separate
        /// slots. Codes 130 and 131 come from Argo concentrate saturation. Codes 154 and 155 come
        /// from the fixed EDI feed limits in ValidateFeedReq. A search that ignores case finds
        /// both, so pick the one for the check you mean.
        /// </summary>
        public const short ERROR_HI_Fe = 130;
        public const short ERROR_HI_Mn = 131;
        /// <summary>
        /// Raised when item 8 of the concentrate saturation list is above 1. All passes share this
        /// one code.
        /// </summary>
        public const short ERROR_HI_STRUVITE = 132;
        public const short ERROR_GUARANTEE_SILICA = 133;
        public const short ERROR_MICRON_FILATERATION_EDI = 134;
        public const short ERROR_MICRON_FILATERATION_SOFTNER_EDI = 135;
        /// <summary>
        /// Raised when the product or product-1 doser shares the EDI locator value and its dosing
        /// row does not carry chemical id "10". Id "10" raises
        /// ERROR_MICRON_FILATERATION_SOFTNER_EDI instead.
        /// </summary>
        public const short ERROR_CHEMICAL_ADDITION_TO_EDI = 136;
        public const short ERROR_HI_Al = 137;
        public const short ERROR_HI_PRODUCTFLOW = 138;
        public const short ERROR_HI_RESISTIVITY = 139;
        public const short ERROR_FLOWPERSTACK = 140;
        public const short ERROR_HI_AVEG_PERM_FLUX_RO1_SEA_WATER_NF = 141;


        /// <summary>
        /// Codes 142 to 149 cover second-pass permeate and concentrate, total permeate, and
        /// third-pass concentrate. The _PERM and _TOTAL_PERM codes are raised only for element
        /// class "162" in column 4 of the element table. The _CONC codes are raised for any class.
        /// </summary>
        public const short ERROR_HI_LSI_2PASS_PERM = 142;
        public const short ERROR_HI_LSI_2PASS_CONC = 143;
        public const short ERROR_HI_LSI_TOTAL_PERM = 144;
        public const short ERROR_HI_LSI_3PASS_CONC = 145;
        /// <summary>
        /// Although these are named SDI, they are raised from the Stiff and Davis index, and their
        /// texts speak of SDSI.
        /// </summary>
        public const short ERROR_HI_SDI_2PASS_PERM = 146;
        public const short ERROR_HI_SDI_2PASS_CONC = 147;
        public const short ERROR_HI_SDI_TOTAL_PERM = 148;
        public const short ERROR_HI_SDI_3PASS_CONC = 149;


        /// <summary>
        /// Raised when the TargetPH of dosing row 5 or 6 is below 4 or above 11 while the matching
        /// doser shares the EDI's locator value.
        /// </summary>
        public const short ERROR_PH_OUT_OF_RANGE = 150;
        /// <summary>
        /// Raised by ValidateFeedReq when the boron row of the EDI feed table is above 0.3 mg/l.
        /// The same call clears it otherwise.
        /// </summary>
        public const short ERROR_HI_BORON = 151;
        /// <summary>
        /// Read as slot 152 at the end of VerifyProcess, together with 23, 24, 26 and 27, to raise
        /// ERROR_FATAL. It is set when an element's feed pressure minus the stage back pressure is
        /// below the element's pressureMin.
        /// </summary>
        public const short ERROR_LO_PRES = 152;
        public const short ERROR_NEG_BLEED_PRES = 153;
        public const short ERROR_HI_FE = 154;
        public const short ERROR_HI_MN = 155;
        public const short ERROR_HI_H2S = 156;
        public const short ERROR_HI_EDI_FEEDPRES = 157;
        public const short ERROR_HI_FLOWPERSTACK = 158;
        public const short ERROR_NEG_BOOST_PRES = 159;

        public const short ERROR_EDI_NOT_CONVERGE = 160;
        public const short ERROR_NO_SILICA = 161;
        public const short ERROR_LO_EDI_ROPERM_FEEDPRES = 162;
        public const short ERROR_HI_EDI_FEEDPRES_LOSS = 163;

        public const short ERROR_HI_SIO2_EDI_PREDIC = 164;
        public const short ERROR_HI_ALKALINITY_EDI_PREDIC = 165;
        public const short ERROR_HI_TEA_EDI_PREDIC = 166;
        public const short ERROR_HI_TEC_EDI_PREDIC = 167;
        /// <summary>
        /// No constant uses 168. The two negative-pressure codes take 169 and 170.
        /// </summary>
        public const short ERROR_NEG_PRESS = 169;
        public const short ERROR_NEG_PRED_PRESS = 170;

        /// <summary>
        /// This is the highest named code, so slots 172 to 199 have neither a constant nor a text.
        /// Every loop over the flags still visits them, up to MAX_ERRORS.
        /// </summary>
        public const short ERROR_HI_VOLTAGE = 171;
        /// <summary>
        /// Every loop over the flags runs up to this bound, and both arrays are sized to match it.
        /// </summary>
        public const short MAX_ERRORS = 200;
        /// <summary>
        /// One slot per error code. Slot 0 (ERROR_MASTER) means "at least one other flag is set".
        /// </summary>
        public static bool[] boolError = new bool[200];
        /// <summary>
        /// Filled by InitializeErrors. Codes that InitializeErrors never assigns stay null.
        /// </summary>
        public static string[] strErrorMsg = new string[200];
        /// <summary>
        /// RO, Stage and the HighRec* fields record the 1-based pass, bank and element of the most
        /// recent hit, so the display can name where a limit was exceeded. Later hits overwrite
        /// earlier ones.
        /// </summary>
        public static int RO = 0;
        /// <summary>
        /// Stage is the 1-based bank index. It is written together with RO by the low-TMP and
        /// high-pressure checks in VerifyProcess.
        /// </summary>
        public static int Stage = 0;
        /// <summary>
        /// Only the element recovery checks write the three HighRec fields, and only the pressure
        /// checks write RO and Stage. The two sets can therefore point at different places in the
        /// same run.
        /// </summary>
        public static int HighRecRO = 0;
        public static int HighRecStage = 0;
        public static int HighRecElem = 0;
        /// <summary>
        /// ValidateFeedReq reads this table by fixed row position. The EDI checks run only when it
        /// is non-null.
        /// </summary>
        public static DataTable dtEDIStreamComposition;
        /// <summary>
        /// ClearAllErrors sets this back to false, and no other method in this class writes it.
        /// </summary>
        public static bool boolBadCalc = false;
        /// <summary>
        /// As a const, its true value is copied into any caller at compile time. Changing it here
        /// takes effect only after those callers are rebuilt.
        /// </summary>
        public const bool boolCHECKTP = true;
        public static bool bIsP_NetNeg;
        /// <summary>
        /// This is an instance field, so the static methods of this class cannot use it.
        /// VerifyProcess creates its own DAL, named data, for the antiscalant lookups.
        /// </summary>
        DAL objWaterAn = new DAL();
        /// <summary>
        /// ClearAllErrors replaces this with an empty table at the start of each calculation.
        /// </summary>
        public static DataTable dtDisplayWarnings;
        #endregion

        #region Methods
        /// <summary>
        /// Resets every flag, the bad-calculation marker and the warnings table. Call it before a
        /// new calculation so flags left from the previous design do not carry over.
        /// </summary>
        public static void ClearAllErrors()
        {
            // A short index is wide enough, because MAX_ERRORS is 200.
            short i;
            for (i = 0; i < MAX_ERRORS; i++)
            {
                // Slot 0 is cleared too, so ERROR_MASTER stays false until the next SetError call
                // or the rebuild at the end of VerifyProcess.
                boolError[i] = false;
            }
            boolBadCalc = false;
            // The fresh table has no columns and no rows, so anything that fills the warnings must
            // add its columns first. Rows from the previous calculation go away with the old
            // table, but any reference a caller still holds keeps pointing at the old one.
            dtDisplayWarnings = new DataTable();
        }

        /// <summary>
        /// Unlike SetError, this does not recompute ERROR_MASTER. The master flag is brought up to
        /// date only at the end of VerifyProcess.
        /// </summary>
        public static void ClearErrors(short nError)
        {
            // There is no range check. A code outside 0 to 199 throws IndexOutOfRangeException.
            // Clearing slot 0 drops the master flag even while other flags remain set, until
            // VerifyProcess rebuilds it.
            boolError[nError] = false;
        }

        /// <summary>
        /// Returns an empty string for out-of-range codes. Callers should pass only codes that
        /// InitializeErrors has filled for the current language.
        /// </summary>
        public static string GetErrorMessage(short nError)
        {
            // Both comparisons use the non-short-circuit |, so both always run. Neither has side
            // effects, so the result is the same as with ||. TrimEnd removes trailing white space,
            // so a text such as "... RO2 Perm\n\n" is returned without its two newlines. A slot
            // that InitializeErrors has not filled is null, and TrimEnd on it throws
            // NullReferenceException.
            if ((nError < 0) | (nError > MAX_ERRORS))
                return string.Empty;
            else
                return strErrorMsg[nError].TrimEnd();
        }

        /// <summary>
        /// Builds all warning texts for the current UI language. Only the exact value "English"
        /// selects English; any other value gives the Chinese texts. Run it again after the
        /// language changes.
        /// </summary>
        public static void InitializeErrors()
        {
            // The comparison is ordinal and case-sensitive, so "english" or "English " with a
            // trailing space selects the Chinese texts. Each branch overwrites only the slots it
            // assigns, and leaves any other slot as it was.
            if (Globals.cmbLanguage == "English")
            {
                // Slot 0 stands for "some flag is raised" rather than for one condition, so its
                // text only points the user to the Errors window.
                strErrorMsg[ERROR_MASTER] = "An error has occurred. Please view the Errors window.";
                // Several messages are built in two statements. The *_2 and *_3 copies are derived
                // further down by Replace, so they must be made after both parts of the base text
                // exist.
                strErrorMsg[ERROR_MAX_WEGSTEIN_ITERS] = "FATAL ERROR: Maximum Recycle Iterations Exceeded" + "\n\n" + "The problem solution has failed to converge within the maximum specified " +
                    " number of iterations. It is possible that a recycle stream is becoming " +
                    " more and more concentrated, or that the iterations are oscillating.";
                //  LSI error messages
                strErrorMsg[ERROR_HI_LSI_2PASS_PERM] = "WARNING!! High LSI. LSI > 0.0. Concentrate CaCO3 exceeds saturation in RO2 Perm" + "\n\n";

                // The RO2, RO3 and total-permeate LSI texts are one-line headings ending in two
                // newlines, with no advice paragraph, unlike the RO1 LSI text further down.
                strErrorMsg[ERROR_HI_LSI_2PASS_CONC] = "WARNING!! High LSI. LSI > 0.0. Concentrate CaCO3 exceeds saturation in RO2 Conc" + "\n\n";

                strErrorMsg[ERROR_HI_LSI_TOTAL_PERM] = "WARNING!! High LSI. LSI > 0.0. Concentrate CaCO3 exceeds saturation in Total Perm" + "\n\n";

                strErrorMsg[ERROR_HI_LSI_3PASS_CONC] = "WARNING!! High LSI. LSI > 0.0. Concentrate CaCO3 exceeds saturation in RO3 Conc" + "\n\n";


                // These are the texts for the codes named ERROR_HI_SDI_*. They speak of SDSI,
                // which matches how VerifyProcess raises those codes from the Stiff and Davis
                // index.
                strErrorMsg[ERROR_HI_SDI_2PASS_PERM] = "WARNING!! High SDSI. SDSI > 0.0. Concentrate CaCO3 exceeds saturation in RO2 Perm" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_2PASS_CONC] = "WARNING!! High SDSI. SDSI > 0.0. Concentrate CaCO3 exceeds saturation in RO2 Conc" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_TOTAL_PERM] = "WARNING!! High SDSI. SDSI > 0.0. Concentrate CaCO3 exceeds saturation in Total Perm" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_3PASS_CONC] = "WARNING!! High SDSI. SDSI > 0.0. Concentrate CaCO3 exceeds saturation in RO3 Conc" + "\n\n";


                strErrorMsg[ERROR_HI_LSI] = "WARNING!! High LSI. LSI > 0.0. Concentrate CaCO3 exceeds saturation in RO1 Conc." + "\n\n" +
                    " The LSI (Langelier Saturation Index) for the system concentrate is a positive" +
                    " number. This means CaCO3 precipitation, and  subsequent loss of" +
                    " membrane productivity in the system as  designed is likely." + "\n";
                // This second part is appended to the text set just above. Building the LSI
                // message in one place would need both parts combined.
                strErrorMsg[ERROR_HI_LSI] = strErrorMsg[ERROR_HI_LSI] + " A number of system design options exist to avoid CaCO3 " +
                    " saturation, including: 1) lower the system recovery, " +
                    " 2) acidify the feed by dosing with sulfuric, hydrochloric, " +
                    " or other acid, 3) decrease the calcium concentration in the " +
                    " feed by IX softening, 4) decrease the calcium and alkalinity " +
                    " in the feed by lime or lime-soda ash softening, " +
                    " 5) reduce the likelihood of CaCO3 precipitation by injecting " +
                    " a scale inhibitor in the feed (contact Prironex for advice " +
                    " regarding scale inhibitor)." + "\n";


                //  Stiff and Davis SDI error messages
                strErrorMsg[ERROR_HI_SDSI] = "WARNING!! High SDSI. SDSI > 0.0. Concentrate CaCO3 exceeds saturation in RO1 Conc." + "\n\n" +
                    " The SDSI (Stiff & Davis Stability Index) for the system concentrate is a positive" +
                    " number. This means CaCO3 precipitation, and subsequent loss " +
                    " of membrane productivity in the system, as designed is likely.  A number of" +
                    " system design options exist to avoid CaCO3 saturation; " +
                    " including 1) lower the system recovery, 2) acidify the" +
                    " feed by dosing with sulfuric, hydrochloric, or other acid," +
                    " decrease the calcium ";
                // This appends the rest of the SDSI advice to the first part assigned just above.
                // The two statements must stay in this order, and nothing may read this slot
                // between them.
                strErrorMsg[ERROR_HI_SDSI] = strErrorMsg[ERROR_HI_SDSI] + " concentration in the feed by IX softening, 4) decrease the calcium and alkalinity" +
                    " in the feed by lime or lime-soda ash softening, " +
                    " 5) reduce the likelyhood of CaCO3 precipitation" +
                    " by injecting a scale inhibitor in the feed (contact Prironex" +
                    " for advice   regarding scale inhibitor)." + "\n";

                //  CaSO4 error messages
                strErrorMsg[ERROR_HI_CASO4] = "WARNING!! Concentrate CaSO4 exceeds saturation in RO1 Conc." + "\n\n" +
                    " The ion product (IP) for Ca++ and SO4-- in the concentrate" +
                    " is higher than the solubility product (KSP) for calcium sulfate. This" +
                    " means CaSO4 precipitation, and subsequent " +
                    " loss of membrane productivity in the system as designed is likely. ";
                // This completes the CaSO4 text. It has to run before the Replace calls that
                // create ERROR_HI_CASO4_2 and _3, or those copies would hold only the first half.
                strErrorMsg[ERROR_HI_CASO4] = strErrorMsg[ERROR_HI_CASO4] + " A number of system design options exist to avoid CaSO4" +
                    " saturation, including: 1) lower the system recovery, 2) decrease" +
                    " the calcium concentration in the " +
                    " feed by lime or lime-soda ash softening, 3) allow CaSO4 upto 2.5" +
                    " times saturation by injecting a scale inhibitor in the feed" +
                    " (contact Prironex  for advice regarding scale inhibitor)." + "\n";

                // Struvite has one code and a short heading only, because VerifyProcess uses the
                // same code on every pass.
                strErrorMsg[ERROR_HI_STRUVITE] = "WARNING!! Concentrate Struvite exceeds saturation " + "\n\n";

                //  BaSO4 error messages
                strErrorMsg[ERROR_HI_BASO4] = "WARNING!! Concentrate BaSO4 exceeds saturation in RO1 Conc." + "\n\n" + " The ion product (IP) for Ba++ and SO4-- in the concentrate " +
                    " is higher than the solubility product (KSP) for barium sulfate. This" +
                    " means BaSO4 precipitation, and subsequent loss of ";
                // This completes the BaSO4 text before the Replace calls further down copy it into
                // the RO2 and RO3 versions.
                strErrorMsg[ERROR_HI_BASO4] = strErrorMsg[ERROR_HI_BASO4] + " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid BaSO4 " +
                    " saturation; including 1) lower the system recovery, " +
                    "2) decrease the Ba++ concentration in the feed by IX , 3)" +
                    " allow BaSO4  concentrations up to 40x saturation by injecting a scale " +
                    " inhibitor in the feed (contact Prironex for advice " +
                    " regarding scale inhibitor)." + "\n";

                //  SRSO4 error messages
                strErrorMsg[ERROR_HI_SRSO4] = "WARNING!! Concentrate SrSO4 exceeds saturation in RO1 Conc." + "\n\n" +
                    " The ion product (IP) for Sr++ and SO4-- in the concentrate " +
                    " is higher than the solubility product (KSP) for strontium sulfate. This" +
                    " means SrSO4 precipitation, and subsequent loss of " +
                    " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid SrSO4" +
                    " saturation; including 1) lower the system recovery, " +
                    " 2) decrease the Sr++ concentration in the feed by IX , " +
                    " 3) allow SrSO4 concentrations up to 25x saturation by" +
                    " injecting a scale inhibitor in the feed (contact Prironex for advice " +
                    " regarding scale inhibitor)." + "\n";

                //  SiO2 error messages
                strErrorMsg[ERROR_HI_SIO2] = "WARNING!! Concentrate SiO2 exceeds saturation in RO1 Conc " + "\n\n" +
                    " The solubility limit for silica, as defined in ASTM method " +
                    " D 4993-89, was exceeded in the concentrate stream for system. " +
                    " This means SiO2 precipitation, and subsequent loss of " +
                    " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid SiO2 " +
                    " saturation; including 1) lower the system recovery, 2) decrease the SiO2 concentration in the feed with lime plus soda-ash";
                // The RO2 and RO3 silica texts are written out in full, unlike the other salts.
                // The RO1 text is completed later by the append below, so these two do not get
                // that suffix twice.
                strErrorMsg[ERROR_HI_SIO2_2] = "WARNING!! Concentrate SiO2 exceeds saturation in RO2 Conc " + "\n\n" +
                    " The solubility limit for silica, as defined in ASTM method " +
                    " D 4993-89, was exceeded in the concentrate stream for system. " +
                    " This means SiO2 precipitation, and subsequent loss of " +
                    " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid SiO2 " +
                    " saturation; including 1) lower the system recovery, 2) decrease the SiO2 concentration in the feed with lime plus soda-ash";

                strErrorMsg[ERROR_HI_SIO2_3] = "WARNING!! Concentrate SiO2 exceeds saturation in RO3 Conc " + "\n\n" +
                    " The solubility limit for silica, as defined in ASTM method " +
                    " D 4993-89, was exceeded in the concentrate stream for system. " +
                    " This means SiO2 precipitation, and subsequent loss of " +
                    " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid SiO2 " +
                    " saturation; including 1) lower the system recovery, 2) decrease the SiO2 concentration in the feed with lime plus soda-ash";


                // This suffix finishes only the RO1 silica text. The RO2 and RO3 versions above
                // were assigned earlier from the shorter first part, so this append does not
                // affect them.
                strErrorMsg[ERROR_HI_SIO2] = strErrorMsg[ERROR_HI_SIO2] + " softening with either magnesium oxide or sodium aluminate added 2) allow SiO2 concentrations" +
                    " up to 1.25x saturation by injecting a scale " +
                    " inhibitor in the feed (contact Prironex for advice system " +
                    " regarding scale inhibitor)" +
                    " 3) increase the solubility of SiO2 by increasing temperature (solubility is" +
                    " increased or" +
                    " decreased by approximately 2 mg/L per degree centigrade)," +
                    " 4) increasing the solubility of SiO2 by adjusting feed pH (solubility increases" +
                    " BELOW pH = 7 and also increases ABOVE pH = 7.8)." + "\n";

                //  CaF2 error messages
                strErrorMsg[ERROR_HI_CAF2] = "WARNING!! Concentrate CaF2 exceeds saturation in RO1 Conc." + "\n\n" + " The ion product (IP) for Ca++ and F- in the concentrate " +
                    " is higher than the solubility product (KSP) for CaF2. This" +
                    " means CaF2 precipitation, and subsequent loss of ";
                // This completes the CaF2 text. It must run before the Replace calls at the end of
                // this group that build ERROR_HI_CAF2_2 and _3.
                strErrorMsg[ERROR_HI_CAF2] = strErrorMsg[ERROR_HI_CAF2] + " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid CaF2" +
                    " saturation; including 1) lower the system recovery, " +
                    " 2) decrease the Ca++ concentration in the feed by lime or lime-soda ash softening ";

                //  CaHPO4 error messages
                strErrorMsg[ERROR_HI_CAPO4] = "WARNING!! Concentrate CaHPO4 exceeds saturation (Based on Argo Analyzer results)" + "\n\n" + " The ion product (IP) for Ca++ and PO4--- in the concentrate " +
                    " is higher than the solubility product (KSP) for CaHPO4. This" +
                    " means CaHPO4 precipitation, and subsequent loss of ";
                // The CaHPO4 text contains no "RO1", and no stage copies are made from it. That
                // matches the single CAPO4 code, which VerifyProcess raises only from Argo
                // results.
                strErrorMsg[ERROR_HI_CAPO4] = strErrorMsg[ERROR_HI_CAPO4] + " membrane productivity in the system, as designed is likely. " +
                    " A number of system design options exist to avoid CaHPO4" +
                    " saturation; including 1) lower the system recovery, " +
                    " 2) decrease the Ca++ concentration in the feed by lime or lime-soda ash softening ";

                //  Repeat the above four groups of error messages for stages 2 and 3.
                strErrorMsg[ERROR_HI_CASO4_2] = strErrorMsg[ERROR_HI_CASO4].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_CASO4_3] = strErrorMsg[ERROR_HI_CASO4].Replace("RO1", "RO3");
                strErrorMsg[ERROR_HI_BASO4_2] = strErrorMsg[ERROR_HI_BASO4].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_BASO4_3] = strErrorMsg[ERROR_HI_BASO4].Replace("RO1", "RO3");
                strErrorMsg[ERROR_HI_SRSO4_2] = strErrorMsg[ERROR_HI_SRSO4].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_SRSO4_3] = strErrorMsg[ERROR_HI_SRSO4].Replace("RO1", "RO3");
                // The Fe, Mn and Al texts do not depend on the copies around them, so their
                // position among the Replace calls does not matter.
                strErrorMsg[ERROR_HI_Fe] = "WARNING!! Concentrate Fe exceeds saturation (Based on Argo Analyzer results)" + "\n\n";

                strErrorMsg[ERROR_HI_Mn] = "WARNING!! Concentrate Mn exceeds saturation (Based on Argo Analyzer results)" + "\n\n";

                strErrorMsg[ERROR_HI_Al] = "WARNING!! Concentrate Al exceeds saturation (Based on Argo Analyzer results)" + "\n\n";
                // The CaF2 copies are made after the append above has finished the base text, so
                // both stage versions carry the full advice.
                strErrorMsg[ERROR_HI_CAF2_2] = strErrorMsg[ERROR_HI_CAF2].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_CAF2_3] = strErrorMsg[ERROR_HI_CAF2].Replace("RO1", "RO3");

                // This is the first half of the transmembrane pressure text. The next statement
                // appends the remedies.
                strErrorMsg[ERROR_HI_PRESS] = "FATAL ERROR!! Transmembrane Pressure Limit Exceeded!" + "\n\n" +
                    " Please change design! The applied feed pressure exceeds the limit recommended " +
                    " for at least one of the elements selected. Operation above the maximum pressure can result in element " +
                    " damage, specifically, collapsed permeate channels, which " +
                    " will result in loss of element permeate productivity. ";

                strErrorMsg[ERROR_HI_PRESS] = strErrorMsg[ERROR_HI_PRESS] + " Excessive pressure can also cause central tube collapse and " +
                    " subsequent element failure.  To reduce the operating pressure for the system; " +
                    " 1) increase the number of elements in the system, 2) reduce " +
                    " the system recovery, or 3) increase the system feed temperature. " + "\n";

                // Vessel DP text. VerifyProcess raises this code when a bank's stage DP exceeds
                // the element's MaxVesselDP or the built-in default used when that value is 0 or
                // less.
                strErrorMsg[ERROR_HI_DP] = "FATAL ERROR!! VESSEL Differential Pressure Limit Exceeded!" + "\n\n" + " The pressure drop across the elements in a vessel exceeds " +
                    " the limit for the element. This means that the feed flow to " +
                    " the vessel is excessive and element damage, specifically " +
                    " 'telescoping', or central tube collapse, or outershell collapse may occur and subsequent membrane failure is likely. " +
                    " There are a number of ways to reduce the feed flow, and " +
                    " therefore pressure drop across the element including; " +
                    " 1) increase the system recovery, 2) increase the number of " +
                    " pressure vessels in the system, 3) change to a larger diameter element." + "\n";

                // VerifyProcess raises this code from the element's MaxTemperature or from the
                // fixed 70 check, whichever trips first.
                strErrorMsg[ERROR_HI_TEMP] = "FATAL ERROR!! Temperature Limit Exceeded!" + "\n\n" + " The temperature of the feed stream for this system exceeds the limit for the " +
                    " element model selected. Exposure to excessive temperature can cause irreversible " +
                    " loss of membrane productivity and/or element damage. For temperatures above 35 C, " +
                    " cellulose acetate models are not recommended. For operation above 50 C, contact " +
                    " Prironex for information on Duratherm(tm) Series elements.";

                // The 5.0 and 6.5 figures in this text are the same window that VerifyProcess
                // applies to element types 3 and 8.
                strErrorMsg[ERROR_HI_PH] = "FATAL ERROR!! Feed pH is outside of normal operating Limits!" + "\n\n" + " The pH for this feed stream is outside the range recommended for the model " +
                    " element. Exposure to pH extremes can cause irreversible damage to the elements. " +
                    " For cellulose acetate membrane elements, hydrolysis damages the element with " +
                    " decreasing pH below 5.0 & increasing pH above 6.5. If the pH of the feed is " +
                    " outside the acceptable range, the feed pH must be adjusted by the addition of acid " +
                    " (H2SO4, HCL, or other) or alkalinity (lime, soda-ash, NaOH, or other base)." + "\n";

                strErrorMsg[ERROR_HI_RECOV] = "WARNING!! Element Recovery is too high for normal operation." + "\n\n" + " The recovery for at least one of the element in the system is above the" +
                    " maximum recommended for " +
                    " that model. Above the maximum recovery, the element will not have sufficient " +
                    " turbulence at the membrane surface to operate optimally. This can cause low " +
                    " membrane productivity, increased fouling from sparingly soluble salts, and reduced " +
                    " salt rejection. Reduce the element recovery in the system design by any number of " +
                    " methods including; 1) decrease the system recovery, 2) increase the number of " +
                    " elements in each vessel and reduce the number of vessels in the system, 3) " +
                    " increase the number of elements in the system, or 4) reduce the system permeate " +
                    " flow for the same number of elements. " + "\n\n" + "Select <YES> button to see more information on limits.";

                strErrorMsg[ERROR_HI_SDI_FLUX] = "WARNING!! Element flux higher than we recommend with this SDI" + "\n" + "\nExcessive fouling may occur causing higher operating costs due to more" +
                    " frequent shutdowns and element cleanings. Reduce the element flux by 1) increasing the" +
                    " number of elements in the system while holding the permeate capacity the same, 2)" +
                    " decrease the permeate flow from the system for the same number of elements, or 3) reduce" +
                    " the system recovery." + "\n" + "\nSelect <YES> button to see more information on limits.";

                // The fatal text is general because several causes raise the flag: the recycle
                // iteration limit through SetError, and the low TMP, pressure, pH, vessel DP and
                // element DP codes at the end of VerifyProcess.
                strErrorMsg[ERROR_FATAL] = "FATAL ERROR!! Winflows has detected a error that makes this design INVALID." + "\n\n" +
                    " Most likely the project parameters are outside of normal system operating conditions. " +
                    " Try changing the design recovery or flow rates or array." +
                    " Alternately use Auto Design. High pH, high temperature, or applied pressure greater than the element maximum can " +
                    " cause this error. Adjust the pH, cool the feedwater," +
                    " and/or add more elements.";

                // This is the only code that VerifyProcess accepts on its own. When it is the sole
                // flag set apart from the master flag, the pass still counts as valid.
                strErrorMsg[ERROR_RESET] = "WARNING!! The feed water analysis was balanced with " +
                     "added Na or Cl.";

                // The text says "first element" because VerifyProcess tests only module 0 of each
                // bank against MaxDP.
                strErrorMsg[ERROR_HI_ELEMDP] = "FATAL ERROR!! ELEMENT Differential Pressure Limit Exceeded!" + "\n\n" +
                    " The pressure drop across the first element exceeds the limit for the element." +
                    " This means that the feed flow to the vessel is excessive and element damage, specifically" +
                    " 'telescoping', or central tube collapse, or outershell collapse may occur and subsequent membrane failure is likely." +
                    " There are a number of ways to reduce the feed flow, and therefore pressure drop across the element " +
                    " including; 1) increase the system recovery, 2) increase the number of pressure vessels in the system," +
                    " 3) change to a larger diameter element.";


                //Error Messages for Advanded Chemical Stipper Addition
                strErrorMsg[ERROR_HI_CO2_Feed] = "WARNING!! High CO2 in Feed Stripper. Target CO2 is greater than " +
                    "inlet CO2.\n";
                strErrorMsg[ERROR_HI_CO2_Inter] = "WARNING!! High CO2 in Inter Stripper. Target CO2 is greater than " +
                    "inlet CO2.\n";
                strErrorMsg[ERROR_HI_CO2_PreProduct] = "WARNING!! High CO2 in PreProduct Stripper. Target CO2 is " +
                    "greater than inlet CO2.\n";
                strErrorMsg[ERROR_HI_CO2_Product] = "WARNING!! High CO2 in Product Stripper. Target CO2 is " +
                    "greater than inlet CO2.\n";

                strErrorMsg[ERROR_HI_NH3_Feed] = "WARNING!! High Ammonia in Feed Stripper. Target Ammonia " +
                    "is greater than inlet Ammonia.\n";
                strErrorMsg[ERROR_HI_NH3_Inter] = "WARNING!! High Ammonia in Inter Stripper. Target Ammonia " +
                    "is greater than inlet Ammonia.\n";
                strErrorMsg[ERROR_HI_NH3_PreProduct] = "WARNING!! High Ammonia in PreProduct Stripper. Target " +
                    "Ammonia is greater than inlet Ammonia.\n";
                strErrorMsg[ERROR_HI_NH3_Product] = "WARNING!! High Ammonia in Product Stripper. Target Ammonia " +
                    "is greater than inlet Ammonia.\n";

                strErrorMsg[ERROR_HI_H2S_Feed] = "WARNING!! High H2S in Feed Stripper. Target H2S is " +
                    "greater than inlet H2S.\n";
                strErrorMsg[ERROR_HI_H2S_Inter] = "WARNING!! High H2S in Inter Stripper. Target H2S is " +
                    "greater than inlet H2S.\n";
                strErrorMsg[ERROR_HI_H2S_PreProduct] = "WARNING!! High H2S in PreProduct Stripper. Target " +
                    "H2S is greater than inlet H2S.\n";
                strErrorMsg[ERROR_HI_H2S_Product] = "WARNING!! High H2S in Product Stripper. Target H2S is " +
                    "greater than inlet H2S.\n";

                // Each of these EDI feed texts states that the EDI calculation was not performed.
                // The inlet-flow text is worded as an error rather than a warning.
                strErrorMsg[ERROR_HI_HARDNESS_EDI] = "WARNING!! High Hardness in EDI Feed. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_SIO2_EDI] = "WARNING!! High Silica in EDI Feed. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_CL_EDI] = "WARNING!! High Chloride in EDI Feed. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_INLET_FLOW_EDI] = "ERROR!! High Inlet Flow in EDI Feed. " +
                    "EDI Calculation has not been performed.\n";

                strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_IP] = "WARNING!! The inlet flow to Interpass Stripper is 0.\n";
                strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_PREPROD] = "WARNING!! The inlet flow to Pre Product Stripper is 0.\n";
                strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_PROD] = "WARNING!! The inlet flow to Product Stripper is 0.\n";
                strErrorMsg[ERROR_ZERO_FLOW_DOSE_IP] = "WARNING!! The inlet flow to Interpass Doser is 0.\n";
                strErrorMsg[ERROR_ZERO_FLOW_DOSE_PREPROD] = "WARNING!! The inlet flow to Pre Product Doser is 0.\n";
                strErrorMsg[ERROR_ZERO_FLOW_DOSE_PROD] = "WARNING!! The inlet flow to Product Doser is 0.\n";
                strErrorMsg[ERROR_ZERO_FLOW_EDI_PROD] = "WARNING!! The inlet flow to EDI is 0.\n";


                //WeX Warnings
                strErrorMsg[ERROR_HI_PRESS_WX] = "WARNING!! WeX： The Inlet Pressure of RO is High. WeX Calculation has not been performed.\n";
                strErrorMsg[ERROR_LOW_PRESS_WX] = "WARNING!! The Permeate Outlet Pressure of WeX is Low. WeX Calculation has not been performed.\n";
                strErrorMsg[ERROR_LOW_DP_PRESS_WX] = "WARNING!! The LP Discharge Pressure of WeX is Low. WeX Calculation has not been performed.\n";
                strErrorMsg[ERROR_LOW_SYS_FLOW_WX] = "WARNING!! The System Flow to WeX is Low. WeX Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_FLOW_WX] = "WARNING!! The WeX is near High Flow Limit. WeX Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_MEMB_DP_WX] = "WARNING!! WeX： The Membrane Differential Pressure is High. WeX Calculation has not been performed.\n";

                //Work Exchanger Suggestions
                strErrorMsg[ERROR_LOWER_PRESS_WX] = "Suggestion!! WeX： Lower the Inlet Pressure of RO.\n";
                strErrorMsg[ERROR_INC_PRESS_WX] = "Suggestion!! Increase the Permeate Outlet Pressure of WeX.\n";
                strErrorMsg[ERROR_INC_DP_PRESS_WX] = "Suggestion!! Increase the LP Discharge Pressure of WeX.\n";
                strErrorMsg[ERROR_INC_SYS_FLOW_WX] = "Suggestion!! Increase the System Flow or Lower Recovery to WeX.\n";
                strErrorMsg[ERROR_LOWER_FLOW_WX] = "Suggestion!! Lower the Capacity Margin in WORKEXCHMODELS Table in Database.\n";
                strErrorMsg[ERROR_LOWER_MEMB_DP_WX] = "Suggestion!! Verify the Membrane Differential Pressure.\n";


                // The guideline texts send the user to the design guidelines instead of quoting a
                // number. The limits come from the FeedSource table and change with the selected
                // source.
                strErrorMsg[ERROR_HI_SDI] = "WARNING!! High SDI in Feed Water." + "\n" + "Refer to Design Guidelines to see the typical range and high limit of SDI value for different Feed Sources.";
                strErrorMsg[ERROR_HI_PERM_FLUX] = "WARNING!! High Permeate Flux for at least one Element." + "\n" + "Refer to design guidelines to see typical range and high limit value for different Feed Sources.";

                strErrorMsg[ERROR_HI_LEAD_ELEM_FLUX] = "WARNING!! The lead element Flux is higher than specified in Design Guidelines." + "\n" + "Refer to Design Guidelines to see the typical range and high limit of lead element flux for different Feed Sources.";
                strErrorMsg[ERROR_HI_RECOVERY_AT_18_GFD] = "WARNING!! Recovery for at least one element exceeds the limit specified." + "\n" + "Refer to Design Guidelines for the maximum recovery at flux greater than 18 GFD.";
                strErrorMsg[ERROR_HI_RECOVERY_AT_12_GFD] = "WARNING!! Recovery for at least one element exceeds the limit specified." + "\n" + "Refer to Design Guidelines for the maximum recovery at flux less than 12 GFD.";
                // The \" escape puts an inch mark after the diameter in the displayed text.
                strErrorMsg[ERROR_HI_FEED_FLOW_16_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 16\" diameter element";
                strErrorMsg[ERROR_HI_FEED_FLOW_25_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 2.5\" diameter element";
                strErrorMsg[ERROR_HI_FEED_FLOW_4_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 4\" diameter element";
                strErrorMsg[ERROR_HI_FEED_FLOW_8_DIA] = "WARNING!! The feed flow rate to at least one element is higher than recommended." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 8\" diameter element";
                // These texts call the concentrate flow low, which matches the below-minimum test
                // in VerifyProcess, even though the code names say HI.
                strErrorMsg[ERROR_HI_CONC_FLOW_16_DIA] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 16\" diameter element";
                strErrorMsg[ERROR_HI_CONC_FLOW_25_DIA] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 2.5\" diameter element";
                strErrorMsg[ERROR_HI_CONC_FLOW_4_DIA] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 4\" diameter element";
                strErrorMsg[ERROR_HI_CONC_FLOW_8_DIA] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 8\" diameter element";

                strErrorMsg[ERROR_HI_PERM_FLUX_MODIFIED] = "WARNING!! The Permeate Flux of at least one Element is higher than recommended." + "\n" + "Refer to design guidelines to see typical range and high limit value for different Feed Sources.";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO1] = "WARNING!! The Average Permeate Flux for RO1 is higher than recommended." + "\n" + "Refer to design guidelines to see typical range and high limit value for different Feed Sources.";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO2] = "WARNING!! The Average Permeate Flux for RO2 is higher than recommended." + "\n" + "Refer to design guidelines to see typical range and high limit value for different Feed Sources.";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO3] = "WARNING!! The Average Permeate Flux for RO3 is higher than recommended." + "\n" + "Refer to design guidelines to see typical range and high limit value for different Feed Sources.";
                // The 15 in this text is the same number VerifyProcess passes to ToIntFlux for the
                // seawater NF average-flux check. If one changes, the other must change with it.
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO1_SEA_WATER_NF] = "WARNING!! The Average Permeate Flux for RO1 is higher than recommended." + "\n" + "The recommended average permeate flux when operating NF elements on seawater is 15 gfd (25.5 lmh)";


                // The dosing texts are listed five per quantity in the order Feed, After, Inter,
                // PreProduct, Product, which matches the order of the constants.
                strErrorMsg[ERROR_LOW_PH_Feed] = "WARNING!! FEED DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_PH_After] = "WARNING!! AFTER DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_PH_Inter] = "WARNING!! INTER DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_PH_PreProduct] = "WARNING!! PREPRODUCT DOSING!! pH must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_PH_Product] = "WARNING!! PRODUCT DOSING!! pH must be higher in Exit Stream than at Inlet.\n";

                strErrorMsg[ERROR_LOW_HARD_Feed] = "WARNING!! FEED DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_HARD_After] = "WARNING!! AFTER DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_HARD_Inter] = "WARNING!! INTER DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_HARD_PreProduct] = "WARNING!! PREPRODUCT DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_HARD_Product] = "WARNING!! PRODUCT DOSING!! Hardness must be higher in Exit Stream than at Inlet.\n";

                strErrorMsg[ERROR_LOW_ALK_Feed] = "WARNING!! FEED DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_ALK_After] = "WARNING!! AFTER DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_ALK_Inter] = "WARNING!! INTER DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_ALK_PreProduct] = "WARNING!! PREPRODUCT DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_LOW_ALK_Product] = "WARNING!! PRODUCT DOSING!! Alkalinity must be higher in Exit Stream than at Inlet.\n";

                strErrorMsg[ERROR_HI_HARD_Feed] = "WARNING!! FEED DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_HI_HARD_After] = "WARNING!! AFTER DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_HI_HARD_Inter] = "WARNING!! INTER DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_HI_HARD_PreProduct] = "WARNING!! PREPRODUCT DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";
                strErrorMsg[ERROR_HI_HARD_Product] = "WARNING!! PRODUCT DOSING!! Hardness must be lower in Exit Stream than at Inlet.\n";


                // The _ROPERM texts mirror the raw-water ones but refer to limits for RO permeate,
                // because VerifyProcess uses them when the pass feed source is 1.
                strErrorMsg[ERROR_HI_PERM_FLUX_ROPERM] = "WARNING!! The Permeate Flux of at least one Element is higher than recommended." + "\n" + "Refer to design guidelines to see typical range and high limit value for RO Permeate.";

                strErrorMsg[ERROR_HI_LEAD_ELEM_FLUX_ROPERM] = "WARNING!! The lead element flux of at least one element is higher than recommended." + "\n" + "Refer to Design Guidelines to see the typical range and high limit of lead element flux for RO Permeate.";
                strErrorMsg[ERROR_HI_RECOVERY_AT_18_GFD_ROPERM] = "WARNING!! Recovery for at least element exceeds the limit recommended." + "\n" + "Refer to Design Guidelines for the maximum recovery at flux greater than 18 GFD for RO Permeate.";
                strErrorMsg[ERROR_HI_RECOVERY_AT_12_GFD_ROPERM] = "WARNING!! Recovery for at least one element exceeds the limit recommended." + "\n" + "Refer to Design Guidelines for the maximum recovery at flux less than 12 GFD for RO Permeate.";
                strErrorMsg[ERROR_HI_FEED_FLOW_16_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 16\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_FEED_FLOW_25_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 2.5\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_FEED_FLOW_4_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 4\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_FEED_FLOW_8_DIA_ROPERM] = "WARNING!! Feed Flow rate to at least one element is higher." + "\n" + "Refer to Design Guidelines for maximum feed flow to a 8\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_CONC_FLOW_16_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 16\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_CONC_FLOW_25_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 2.5\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_CONC_FLOW_4_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 4\" diameter element for RO Permeate.";
                strErrorMsg[ERROR_HI_CONC_FLOW_8_DIA_ROPERM] = "WARNING!! Conc Flow rate of at least one element is low." + "\n" + "Refer to Design Guidelines for minimum conc flow for a 8\" diameter element for RO Permeate";

                strErrorMsg[ERROR_HI_TEA_EDI] = "WARNING!! High TEA in EDI Feed. EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_TEC_EDI] = "WARNING!! High TEC in EDI Feed. EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_ALKALINITY_EDI] = "WARNING!! High Alkalinity in EDI Feed. EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_CHARGE_BALANCE_EDI] = "ERROR!! Charge Imbalance in EDI Feed. EDI Calculation has not been performed." + "\n" + "Please ensure that the stream composition is balanced.";
                strErrorMsg[ERROR_HI_CONDUCTIVITY_EDI] = "WARNING!! High Conductivity(µS/cm @ 25°C) in EDI Feed. EDI Calculation has not been performed.\n";

                // The 1.70 and 4.54 m3/hr bounds appear only in this text. No code in this class
                // tests them.
                strErrorMsg[ERROR_FLOWPERSTACK] = "WARNING!! The Product Flow Per Stack value must be between " +
                    "1.70 m3/hr to 4.54 m3/hr.\n";
                strErrorMsg[ERROR_HI_PRODUCTFLOW] = "WARNING!! The Product Flow value must be > 1.70 m3/hr " +
                    "and Flow Per Stack Value.\n";
                strErrorMsg[ERROR_HI_RESISTIVITY] = "WARNING!! The Target Resistivity value must be between " +
                    "1-16 Mohm.cm.\n";
                strErrorMsg[ERROR_MICRON_FILATERATION_EDI] = "WARNING!! 1-micron cartridge filtration is required " +
                    "between the air stripper and the EDI unit.\n";
                strErrorMsg[ERROR_MICRON_FILATERATION_SOFTNER_EDI] = "WARNING!! Contact Prironex with respect to the" +
                    " softener requirements 1-micron cartridge filtration is required between the " +
                    "softener and the EDI unit.\n";
                strErrorMsg[ERROR_CHEMICAL_ADDITION_TO_EDI] = "WARNING!! Addition of chemicals to the EDI feed " +
                    "water is not permitted within the normal operating parameters, " +
                    "doing so will void the EDI warranty.\n";

                strErrorMsg[ERROR_LOW_TEMP_EDI] = "WARNING!! Low Temperature in EDI and Silica removal might not be good because of low temperature.\n";
                strErrorMsg[ERROR_HIGH_TEMP_EDI] = "WARNING!! High Temperature in EDI . EDI Calculation has not been performed.\n";

                strErrorMsg[ERROR_DOSING_TARGET_pH] = "WARNING!! Stream cannot be dosed. Please check the target pH/LSI in the Dosing Specification.\n";
                strErrorMsg[ERROR_ELEMENT_PERM_FLOW] = "WARNING!! The Permeate Flow Rate for at least one element is zero.\n";
                strErrorMsg[ERROR_HI_RECOVERY_BET_12_18_GFD] = "WARNING!! Recovery for at least one element exceeds the limit recommended." + "\n" + "Refer to Design Guidelines for the maximum recovery between flux 12 and 18 GFD.";
                strErrorMsg[ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM] = "WARNING!! Recovery for at least one element exceeds the limit recommended." + "\n" + "Refer to Design Guidelines for the maximum recovery between flux 12 and 18 GFD for RO Permeate.";

                strErrorMsg[ERROR_GUARANTEE_SILICA] = "WARNING!! EDI: Feed water conditions not met for selected " +
                    "Silica guarantee. Consult EDI design guide.\n";
                // The 4 to 11 range in this text is the same inclusive range that VerifyProcess
                // applies to the TargetPH of the dosing rows.
                strErrorMsg[ERROR_PH_OUT_OF_RANGE] = "WARNING!! EDI: pH outside of allowable range(4-11).\n";
                strErrorMsg[ERROR_HI_BORON] = "WARNING!! EDI: Boron concentration is above the maximum allowed, " +
                    "contact Prironex for support. \n";
                // This text is worded as fatal because VerifyProcess raises ERROR_FATAL whenever
                // slot 152 is set.
                strErrorMsg[ERROR_LO_PRES] = "FATAL ERROR!! The Transmembrane Pressure(TMP) for at least one element is too low \n";
                strErrorMsg[ERROR_NEG_BLEED_PRES] = "WARNING!! EDI: Feed pressure needs to be raised " +
                    "\n";
                strErrorMsg[ERROR_HI_H2S] = "WARNING!! EDI: H2S concentration is above the maximum allowed, " +
                    "contact Prironex for support. \n";
                strErrorMsg[ERROR_HI_FE] = "WARNING!! EDI: Fe concentration is above the maximum allowed, " +
                    "contact Prironex for support. \n";
                strErrorMsg[ERROR_HI_MN] = "WARNING!! EDI: Mn concentration is above the maximum allowed, " +
                    "contact Prironex for support. \n";
                strErrorMsg[ERROR_HI_EDI_FEEDPRES] = "WARNING!! EDI: Too High or Too Low EDI Feed Pressure. \n";
                strErrorMsg[ERROR_HI_FLOWPERSTACK] = "WARNING!! EDI: The Product Flow value must be greater than or" +
                    " equal to Product Flow Per Stack Value. \n";


                // VerifyProcess does not raise this code, so only the text is defined here.
                strErrorMsg[ERROR_NEG_BOOST_PRES] = "WARNING!! The ERD delivers a feed stream to the RO unit " +
                    "at a higher pressure than the RO feed pressure." +
                    "This results in Winflows’s energy calculations to be inaccurate, " +
                    "and uncertainties in how the equipment will operate. \n";

                strErrorMsg[ERROR_EDI_NOT_CONVERGE] = "WARNING!! EDI: EDI has not converged." +
                    "Please review the Product Flow Per Stack. \n";

                strErrorMsg[ERROR_NO_SILICA] = "NOTE! EDI: No silica guarantee was requested.\n";
                strErrorMsg[ERROR_LO_EDI_ROPERM_FEEDPRES] = "WARNING!! EDI: RO permeate feed pressure loss cannot be less than 5psi. \n";
                strErrorMsg[ERROR_HI_EDI_FEEDPRES_LOSS] = "WARNING!! EDI: EDI has not converged." +
                    "Selected RO permeate pressure is too low. " +
                    "Adjust RO permeate pressure to at least 0.34 bar | 5 psi higher than E-Cell " +
                    "feed pressure to account for pressure loss in piping between RO permeate and E-Cell feed. \n";

                strErrorMsg[ERROR_HI_SIO2_EDI_PREDIC] = "WARNING!! High Silica in EDI Feed at predicted Flow Per Stack. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_ALKALINITY_EDI_PREDIC] = "WARNING!! High Alkalinity in EDI Feed at predicted Flow Per Stack. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_TEA_EDI_PREDIC] = "WARNING!! High TEA in EDI Feed at predicted Flow Per Stack. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_HI_TEC_EDI_PREDIC] = "WARNING!! High TEC in EDI Feed at predicted Flow Per Stack. " +
                    "EDI Calculation has not been performed.\n";
                strErrorMsg[ERROR_NEG_PRESS] = "WARNING!! Negative Concentrate Bleed Pressure. Recommended to increase Feed Pressure.\n";
                strErrorMsg[ERROR_NEG_PRED_PRESS] = "WARNING!! Negative Predicted Product Outlet Pressure. Recommended to increase Feed Pressure.\n";

                // This is the highest code given a text in the English branch, which matches
                // ERROR_HI_VOLTAGE being the last named constant.
                strErrorMsg[ERROR_HI_VOLTAGE] = "WARNING!! The calculated voltage is higher than the rating of the selected DC power supply (rectifier). Note: All stacks are rated to 400 V DC. Please review the design.\n";
            }
            else
            {
                // The Chinese branch must assign the same set of codes as the English branch.
                // Otherwise a code would keep a null or stale text after the language changes.
                strErrorMsg[ERROR_MASTER] = "计算过程中出现了至少一处错误。请查看错误窗口";
                // From here the Chinese texts go to the same codes. The two-part pattern is kept
                // where the English branch uses it, so the Replace copies further down still start
                // from complete base texts.
                strErrorMsg[ERROR_MAX_WEGSTEIN_ITERS] = "致命错误：超出最大循环迭代次数" + "\n\n" + "迭代运算未能在指定时限内达到收敛。" +
                    "循环流股里的固含量变化出现失控情况，" +
                    "导致迭代运算时震荡幅度过大而出错。";
                //  LSI error messages
                strErrorMsg[ERROR_HI_LSI_2PASS_PERM] = "警告！！LSI值过高。LSI值 > 0.0。RO2产水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_LSI_2PASS_CONC] = "警告！！LSI值过高。LSI值 > 0.0。RO2浓水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_LSI_TOTAL_PERM] = "警告！！LSI值过高。LSI值 > 0.0。RO总产水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_LSI_3PASS_CONC] = "警告！！LSI值过高。LSI值 > 0.0。RO3产水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_2PASS_PERM] = "警告！！SDSI值过高。SDSI值 > 0.0。RO2产水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_2PASS_CONC] = "警告！！SDSI值过高。SDSI值 > 0.0。RO2浓水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_TOTAL_PERM] = "警告！！SDSI值过高。SDSI值 > 0.0。RO总产水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                strErrorMsg[ERROR_HI_SDI_3PASS_CONC] = "警告！！SDSI值过高。SDSI值 > 0.0。RO3产水里的碳酸钙含量超出了饱和浓度" + "\n\n";

                // The RO1 LSI text is built in two statements, as in the English branch. The next
                // assignment appends the remedies.
                strErrorMsg[ERROR_HI_LSI] = "警告！！LSI值过高。LSI值 > 0.0。RO1浓水里的碳酸钙含量超出了饱和浓度。" + "\n\n" +
                    " 系统浓水的LSI（Langlier饱和指数）是一个正数。这意味着碳酸钙会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。" + "\n";
                strErrorMsg[ERROR_HI_LSI] = strErrorMsg[ERROR_HI_LSI] + " 有一些系统设计选项可避免碳酸钙 " +
                    " 饱和，这些选项包括：1) 降低系统回收率；2) 在给水中添加硫酸、盐酸或其他酸将其酸化；" +
                    "3) 通过离子交换(IX)软化降低给水中的钙浓度；4) 通过石灰或石灰-苏打软化法降低给水中的钙浓度和碱度；" +
                    "5) 在给水中加阻垢剂，减少CaCO3结垢的可能性。" +
                    "（有关阻垢剂加药的相关问题请联系Veolia）。" + "\n";


                //  Stiff and Davis SDI error messages
                strErrorMsg[ERROR_HI_SDSI] = "警告！！SDSI值过高。SDSI值 > 0.0。RO1浓水里的碳酸钙含量超出了饱和浓度。" + "\n\n" +
                    "系统浓水的 SDSI （史蒂夫和戴维斯稳定指数）是一个正数。这意味着碳酸钙会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。" +
                    "有一些系统设计选项可避免碳酸钙" +
                    "饱和，这些选项包括：1) 降低系统回收率；" +
                    "2) 在给水中添加硫酸、盐酸或其他酸将其酸化；" +
                    "3) 通过离子交换(IX)软化降低给水中的钙浓度；" +
                    "4) 通过石灰或石灰-苏打软化法降低给水中的钙浓度和碱度；" +
                    "5) 在给水中加阻垢剂，减少CaCO3结垢的可能性。" +
                    "（有关阻垢剂加药的相关问题请联系Veolia）。" + "\n";

                //  CaSO4 error messages
                strErrorMsg[ERROR_HI_CASO4] = "警告！！RO1浓水里的硫酸钙含量超出了饱和浓度。" + "\n\n" +
                    "浓水中Ca++和SO4--的离子积(IP)高于硫酸钙的溶度积常数 (KSP)。" +
                    "这意味着硫酸钙会沉淀，结果正如设计预期的，" +
                    "可能导致膜系统产水量损失。" +
                    "有一些系统设计选项可避免硫酸钙饱和，这些选项包括：1) 降低系统回收率；" +
                    "2) 通过石灰或石灰-苏打软化降低进水中的钙浓度；3) 在给水中加阻垢剂，允许硫酸钙浓度上升到饱和浓度的2.5倍。" +
                    "（有关阻垢剂加药的相关问题请联系Veolia）。" + "\n";

                strErrorMsg[ERROR_HI_STRUVITE] = "警告！！浓水里的镁、铵及磷酸盐的含量过高，超出了鸟粪石的饱和浓度。" + "\n\n";

                //  BaSO4 error messages
                strErrorMsg[ERROR_HI_BASO4] = "警告！！RO1浓水里的硫酸钡含量超出了饱和浓度。" + "\n\n" + "浓水中Ba++和SO4--的离子积（IP）高于硫酸钡的溶度积常数(Ksp)。这意味着硫酸钡会沉淀，"
                     + "结果正如设计预期的，可能导致膜系统产水量损失。";
                // This appends the BaSO4 remedies. It must run before the Replace copies below.
                strErrorMsg[ERROR_HI_BASO4] = strErrorMsg[ERROR_HI_BASO4] + "为避免硫酸钡饱和，有一些设计方案可供采用，包括：1）降低系统回收率；2）采用离子交换(IX)降低给水Ba++离子浓度；" +
                    "3）在给水中加入阻垢剂使硫酸钡达到饱和浓度的40倍。" +
                    "（有关阻垢剂加药的相关问题请联系Veolia）。" + "\n";

                //  SRSO4 error messages
                strErrorMsg[ERROR_HI_SRSO4] = "警告！！RO1浓水里的硫酸锶含量超出了饱和浓度。" + "\n\n" +
                    "浓水中Sr++和SO4--的离子积（IP）高于硫酸锶的溶度积常数(Ksp)。" +
                    "这意味着硫酸锶会沉淀，结果正如设计预期的，" +
                    "可能导致膜系统产水量损失。为避免硫酸锶饱和，有一些设计方案可供采用，包括：1）降低系统回收率；" +
                    "2）采用离子交换(IX)降低给水Sr++离子浓度；" +
                    "3）在给水中加入阻垢剂使硫酸锶达到饱和浓度的25倍。" +
                    "（有关阻垢剂加药的相关问题请联系Veolia）。" + "\n";

                //  SiO2 error messages
                strErrorMsg[ERROR_HI_SIO2] = "警告！！RO1浓水里的二氧化硅含量超出了饱和浓度。" + "\n\n" +
                    "正如ASTM标准D4993-89定义的，系统浓水中的二氧化硅溶解度已经超过限制。这意味着SiO2会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。" +
                    "为避免二氧化硅饱和，有一些设计方案可供采用，包括：1）降低系统回收率；" +
                    "2）采用石灰-苏打（有时还会加入氧化镁或者铝酸钠）软化降低给水中SiO2的浓度；";
                // The Chinese RO2 and RO3 silica texts already include items 3 to 5, so they carry
                // the full advice. The English RO2 and RO3 texts stop after the softening item.
                strErrorMsg[ERROR_HI_SIO2_2] = "警告！！RO2浓水里的二氧化硅含量超出了饱和浓度。" + "\n\n" +
                    "正如ASTM标准D4993-89定义的，系统浓水中的二氧化硅溶解度已经超过限制。这意味着SiO2会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。" +
                    "为避免二氧化硅饱和，有一些设计方案可供采用，包括：1）降低系统回收率；" +
                    "2）采用石灰-苏打（有时还会加入氧化镁或者铝酸钠）软化降低给水中SiO2的浓度；" +
                    "3）在给水中加入阻垢剂，使二氧化硅达到饱和浓度的1.25倍（有关阻垢剂加药的相关问题请联系Veolia）；" +
                    "4）提高温度以增加二氧化硅的溶解度（温度每变化1摄氏度，溶解度将会上升或者下降2mg/L）；" +
                    "5）调节进水的pH以增加二氧化硅的溶解度（pH值在7以下或者高于7.8时，溶解度均会增加）。" + "\n";

                strErrorMsg[ERROR_HI_SIO2_3] = "警告！！RO3浓水里的二氧化硅含量超出了饱和浓度。" + "\n\n" +
                    "正如ASTM标准D4993-89定义的，系统浓水中的二氧化硅溶解度已经超过限制。这意味着SiO2会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。" +
                    "为避免二氧化硅饱和，有一些设计方案可供采用，包括：1）降低系统回收率；" +
                    "2）采用石灰-苏打（有时还会加入氧化镁或者铝酸钠）软化降低给水中SiO2的浓度；" +
                    "3）在给水中加入阻垢剂，使二氧化硅达到饱和浓度的1.25倍（有关阻垢剂加药的相关问题请联系Veolia）；" +
                    "4）提高温度以增加二氧化硅的溶解度（温度每变化1摄氏度，溶解度将会上升或者下降2mg/L）；" +
                    "5）调节进水的pH以增加二氧化硅的溶解度（pH值在7以下或者高于7.8时，溶解度均会增加）。" + "\n";


                // Completes the RO1 silica text after the RO2 and RO3 versions have been written
                // separately, matching the order of the English branch.
                strErrorMsg[ERROR_HI_SIO2] = strErrorMsg[ERROR_HI_SIO2] + "3）在给水中加入阻垢剂，使二氧化硅达到饱和浓度的1.25倍（有关阻垢剂加药的相关问题请联系Veolia）；" +
                    "4）提高温度以增加二氧化硅的溶解度（温度每变化1摄氏度，溶解度将会上升或者下降2mg/L）；" +
                    "5）调节进水的pH以增加二氧化硅的溶解度（pH值在7以下或者高于7.8时，溶解度均会增加）。" + "\n";

                //  CaF2 error messages
                strErrorMsg[ERROR_HI_CAF2] = "警告！！RO1浓水里的氟化钙含量超出了饱和浓度。" + "\n\n" + "浓水中Ca++和F-的离子积（IP）高于CaF2的溶度积常数(Ksp)。这意味着CaF2会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。为避免CaF2饱和，有一些设计方案可供采用，包括：1）降低系统回收率；" +
                    "2）采用石灰或者石灰-苏打软化法降低给水中Ca++的浓度。";

                //  CaHPO4 error messages
                strErrorMsg[ERROR_HI_CAPO4] = "警告！！浓水里的磷酸氢钙含量超出了饱和浓度（基于Argo Analyzer分析）。" + "\n\n" + "浓水中Ca++和PO4---的离子积（IP）高于Ca3(PO4)2的溶度积常数(Ksp)。这意味着Ca3(PO4)2会沉淀，" +
                    "结果正如设计预期的，可能导致膜系统产水量损失。为避免Ca3(PO4)2饱和，有一些设计方案可供采用，包括：1）降低系统回收率；" +
                    "2）采用石灰或者石灰-苏打软化法降低给水中Ca++的浓度。";

                //  Repeat the above four groups of error messages for stages 2 and 3.
                strErrorMsg[ERROR_HI_CASO4_2] = strErrorMsg[ERROR_HI_CASO4].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_CASO4_3] = strErrorMsg[ERROR_HI_CASO4].Replace("RO1", "RO3");
                strErrorMsg[ERROR_HI_BASO4_2] = strErrorMsg[ERROR_HI_BASO4].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_BASO4_3] = strErrorMsg[ERROR_HI_BASO4].Replace("RO1", "RO3");
                strErrorMsg[ERROR_HI_SRSO4_2] = strErrorMsg[ERROR_HI_SRSO4].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_SRSO4_3] = strErrorMsg[ERROR_HI_SRSO4].Replace("RO1", "RO3");

                strErrorMsg[ERROR_HI_Fe] = "警告！！浓水里的铁含量超出了饱和浓度。（基于Argo Analyzer分析）" + "\n\n";

                strErrorMsg[ERROR_HI_Mn] = "警告！！浓水里的锰含量超出了饱和浓度。（基于Argo Analyzer分析）" + "\n\n";

                strErrorMsg[ERROR_HI_Al] = "警告！！浓水里的铝含量超出了饱和浓度。（基于Argo Analyzer分析）" + "\n\n";
                strErrorMsg[ERROR_HI_CAF2_2] = strErrorMsg[ERROR_HI_CAF2].Replace("RO1", "RO2");
                strErrorMsg[ERROR_HI_CAF2_3] = strErrorMsg[ERROR_HI_CAF2].Replace("RO1", "RO3");

                // The Chinese pressure text is built in one statement. The English one is built in
                // two.
                strErrorMsg[ERROR_HI_PRESS] = "关键警报！！跨膜压力超出了指定温度的操作压力上限。” " + "\n\n" +
                    "请重审并更改设计。至少一支膜元件的进膜压力超出了最大容许上限。" +
                    "超压运行可能导致膜元件的不可逆损伤，尤其是产水流道压实能大幅度减低膜元件产水效率。压力过大时还能造成中心管破裂，直接导致膜元件报废。为降低系统的运行压力，可以采取以下手段：" +
                    "1）增加膜元件数量，2）降低系统回收率，或者3）通过加热器提高进水温度。" + "\n";

                strErrorMsg[ERROR_HI_DP] = "致命错误！！膜壳压差超出了膜壳最大压差上限!" + "\n\n" +
                    "膜壳内膜元件的压降超过了膜元件的限制。" +
                    "这意味着膜壳的进水流量过大，可能出现膜元件损坏，特别是‘望远镜现象’，或中心管破裂，或外壳破裂等，进而导致膜故障。" +
                    "有一些方法可以降低进水流量，从而降低膜元件的压降，包括：" +
                    "1) 增加系统回收率；2) 增加系统中膜壳的数量；3) 更换为更大直径的膜元件。" + "\n";

                strErrorMsg[ERROR_HI_TEMP] = "致命错误！！进水水温超出了最大温度上限！" + "\n\n" + "本系统进水温度超过了所选膜元件的限制。" +
                    "超温可能导致膜产水量不可逆的损失和/或膜元件损坏。" +
                    "超过35℃的温度，一般不推荐醋酸纤维素膜。在50℃以上温度下运行，" +
                    "请联系Veolia以获取Duratherm（TM）系列膜元件的相关信息。";

                strErrorMsg[ERROR_HI_PH] = "致命错误！！进水pH值超出了正常pH工作范围！" + "\n\n" +
                    "给水的pH值超过了该款膜元件推荐的范围。极限pH值可能导致膜元件不可逆转的损坏。" +
                    "对于醋酸纤维素膜元件而言，在pH低于5.0或者高于6.5时，水解将损坏膜元件。" +
                    "如果给水pH值超出可接受的范围，则必须加酸(硫酸、盐酸或其他)或加碱(石灰、苏打、氢氧化钠或其他碱)调节给水pH。" + "\n";

                strErrorMsg[ERROR_HI_RECOV] = "警告！！至少一支膜元件回收率超出了正常工作范围。" +
                    "\n\n" + "系统中至少有一支膜元件的回收率高于该型膜的最大推荐值。" +
                    "超过最大回收率时，膜面的湍流不足，无法实现最优运行。" +
                    "这可能导致膜的产水量下降，增加难溶盐类污堵，脱盐率下降等。" +
                    "系统设计时，为了降低膜元件的回收率，可以采用以下方法，包括：" +
                    "1)降低系统回收率；2)增加每个膜壳内膜元件的数量，并减少膜壳的数量；" +
                    "3)增加系统中膜元件的数量；或者4)降低系统产水量，而维持相同数量的膜元件。" +
                    "\n\n" + "选择 <是> 按钮，查看有关限制的更多信息。";

                strErrorMsg[ERROR_HI_SDI_FLUX] = "警告！！膜元件通量超出了对应此设计SDI值的最大推荐通量。" + "\n" +
                    "\n过度的污堵可能导致频繁的停机和膜元件清洗，从而提高运行成本。" +
                    "通过以下方法可降低膜元件的通量：" +
                    "1)增加系统内膜元件的数量，同时维持产水量不变；2)降低产水量，而维持膜元件的数量不变；" +
                    "或者3)降低系统回收率。" + "选择 <是> 按钮，查看有关极限的更多信息。" + "\n" + "\n选择 <是> 按钮，查看有关限制的更多信息。";


                strErrorMsg[ERROR_FATAL] = "致命错误！！Winflows检测到至少一处错误，使本设计失效。" + "\n\n" +
                    "项目参数很可能超过了系统正常运行的条件。" +
                    "可尝试改变系统设计的回收率、流量或膜堆排列。" +
                    "或使用自动设计。高pH值、高温或者超过膜元件最大限制的压力都可能导致这一错误。调节pH值，冷却给水，和/或增加更多膜元件。";

                // This is the Chinese text for ERROR_RESET, the one code that VerifyProcess
                // tolerates when it is the only flag raised.
                strErrorMsg[ERROR_RESET] = "警告！！给水分析里已自动添加钠或氯达到电荷平衡。";

                strErrorMsg[ERROR_HI_ELEMDP] = "致命错误！！膜元件压差超出了膜元件最大压差上限。" + "\n\n" +
                    "第一支膜元件的压降超过了该膜元件的限制。" +
                    "这意味着膜壳的进水流量过大，可能出现膜元件损坏，特别是‘望远镜现象’，或中心管道破裂，或外壳破裂等，进而导致膜故障。" +
                    "有一些方法可以降低进水流量，从而降低膜元件的压降，包括；" +
                    "1) 增加系统回收率；2) 增加系统中膜壳的数量；3) 更换为更大直径的膜元件。";


                //Error Messages for Advanded Chemical Stipper Addition
                strErrorMsg[ERROR_HI_CO2_Feed] = "警告！！进水脱气塔中二氧化碳含量过高。目标二氧化碳高于入口二氧化碳含量。\n";
                strErrorMsg[ERROR_HI_CO2_Inter] = "警告！！级间脱气塔中二氧化碳含量过高。目标二氧化碳高于入口二氧化碳含量。\n";
                strErrorMsg[ERROR_HI_CO2_PreProduct] = "警告！！产水前脱气塔中二氧化碳含量过高。目标二氧化碳高于入口二氧化碳含量。\n";
                strErrorMsg[ERROR_HI_CO2_Product] = "警告！！产水脱气塔中二氧化碳含量过高。目标二氧化碳高于入口二氧化碳含量。\n";

                strErrorMsg[ERROR_HI_NH3_Feed] = "警告！！进水脱气塔中氨气含量过高。目标氨气高于入口氨气含量。\n";
                strErrorMsg[ERROR_HI_NH3_Inter] = "警告！！级间脱气塔中氨气含量过高。目标氨气高于入口氨气含量。\n";
                strErrorMsg[ERROR_HI_NH3_PreProduct] = "警告！！产水前脱气塔中氨气含量过高。目标氨气高于入口氨气含量。\n";
                strErrorMsg[ERROR_HI_NH3_Product] = "警告！！产水脱气塔中氨气含量过高。目标氨气高于入口氨气含量。\n";

                strErrorMsg[ERROR_HI_H2S_Feed] = "警告！！进水脱气塔中硫化氢含量过高。目标硫化氢高于入口硫化氢含量。\n";
                strErrorMsg[ERROR_HI_H2S_Inter] = "警告！！级间脱气塔中硫化氢含量过高。目标硫化氢高于入口硫化氢含量。\n";
                strErrorMsg[ERROR_HI_H2S_PreProduct] = "警告！！产水前脱气塔中硫化氢含量过高。目标硫化氢高于入口硫化氢含量。\n";
                strErrorMsg[ERROR_HI_H2S_Product] = "警告！！产水脱气塔中硫化氢含量过高。目标硫化氢高于入口硫化氢含量。\n";

                strErrorMsg[ERROR_HI_HARDNESS_EDI] = "警告！！由于EDI进水中硬度过高，EDI计算未能执行。\n";
                strErrorMsg[ERROR_HI_SIO2_EDI] = "警告！！由于EDI进水中硅含量过高，EDI计算未能执行。\n";
                strErrorMsg[ERROR_HI_CL_EDI] = "警告！！由于EDI进水中氯化物含量过高，EDI计算未能执行。\n";
                strErrorMsg[ERROR_HI_INLET_FLOW_EDI] = "错误！！由于EDI进水流量过高，EDI计算未能执行。\n";

                strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_IP] = "警告！！级间脱气塔的入口流量不可为0。\n";
                strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_PREPROD] = "警告！！产水前脱气塔的入口流量不可为0。\n";
                strErrorMsg[ERROR_ZERO_FLOW_STRIPPER_PROD] = "警告！！产水脱气塔的入口流量不可为0。\n";
                strErrorMsg[ERROR_ZERO_FLOW_DOSE_IP] = "警告！！级间加药泵的入口流量不可为0。\n";
                strErrorMsg[ERROR_ZERO_FLOW_DOSE_PREPROD] = "警告！！产水前加药泵的入口流量不可为0。\n";
                strErrorMsg[ERROR_ZERO_FLOW_DOSE_PROD] = "警告！！产水加药泵的入口流量不可为0。\n";
                strErrorMsg[ERROR_ZERO_FLOW_EDI_PROD] = "警告！！EDI的入口流量不可为0。\n";


                //WeX Warnings
                strErrorMsg[ERROR_HI_PRESS_WX] = "警告！！Wex: RO的入口压力过高。WeX计算未执行。\n";
                strErrorMsg[ERROR_LOW_PRESS_WX] = "警告！！WeX的产水出口压力过低。WeX计算未执行。\n";
                strErrorMsg[ERROR_LOW_DP_PRESS_WX] = "警告！！WeX的LP（低压）排放压力过低。WeX计算未执行。\n";
                strErrorMsg[ERROR_LOW_SYS_FLOW_WX] = "警告！！进入WeX的系统流量过低。WeX计算未执行。\n";
                strErrorMsg[ERROR_HI_FLOW_WX] = "警告！！WeX设计已临近最大流量上限。WeX计算未执行。\n";
                strErrorMsg[ERROR_HI_MEMB_DP_WX] = "警告！！Wex: 膜压差过高。WeX计算未执行。\n";

                //Work Exchanger Suggestions
                strErrorMsg[ERROR_LOWER_PRESS_WX] = "建议！！Wex: 须降低RO入口压力。\n";
                strErrorMsg[ERROR_INC_PRESS_WX] = "建议！！须增加WeX的产水出口压力。\n";
                strErrorMsg[ERROR_INC_DP_PRESS_WX] = "建议！！须增加WeX的低压(LP)排放压力。\n";
                strErrorMsg[ERROR_INC_SYS_FLOW_WX] = "建议！！须增加进WeX的系统流量或降低WeX的回收率。\n";
                strErrorMsg[ERROR_LOWER_FLOW_WX] = "建议！！须降低数据库中WORKEXCHMODELS表格中的水量裕度。\n";
                strErrorMsg[ERROR_LOWER_MEMB_DP_WX] = "建议！！须检查膜系统压差。\n";


                strErrorMsg[ERROR_HI_SDI] = "警告！！给水的SDI值过高。" + "\n" + "请参考设计指南中不同水源有关SDI值的典型与正常工作范围。";
                strErrorMsg[ERROR_HI_PERM_FLUX] = "警告！！至少一支膜元件的产水通量过高。" + "\n" + "请参考设计指南中针对不同水源的正常工作范围和最大上限。";

                strErrorMsg[ERROR_HI_LEAD_ELEM_FLUX] = "警告！！首支膜元件的通量超出了设计指南中的最大上限。" + "\n" + "请参考设计指南中针对不同水源的正常工作范围和最大上限。";
                strErrorMsg[ERROR_HI_RECOVERY_AT_18_GFD] = "警告！！至少有一支膜元件的回收率超出了最大推荐值。" + "\n" + "请参考设计指南中关于通量大于18 GFD时的回收率最大上限";
                strErrorMsg[ERROR_HI_RECOVERY_AT_12_GFD] = "警告！！至少一支膜元件的回收率超过了指定限制。" + "\n" + "请参考设计指南中关于通量低于12GFD时的回收率最大上限。";
                strErrorMsg[ERROR_HI_FEED_FLOW_16_DIA] = "警告！！至少有一支膜元件的进水流量超出了最大流量上限。" + "\n" + "请参考设计指南中有关16寸膜元件允许的最大进水流量。";
                strErrorMsg[ERROR_HI_FEED_FLOW_25_DIA] = "警告！！至少有一支膜元件的进水流量超出了最大流量上限。" + "\n" + "请参考设计指南中有关2.5寸膜元件允许的最大进水流量。";
                strErrorMsg[ERROR_HI_FEED_FLOW_4_DIA] = "警告！！至少有一支膜元件的进水流量超出了最大流量上限。" + "\n" + "请参考设计指南中有关4寸膜元件允许的最大进水流量。";
                strErrorMsg[ERROR_HI_FEED_FLOW_8_DIA] = "警告！！至少有一支膜元件的进水流量超出了最大流量上限。" + "\n" + "请参考设计指南中有关8寸膜元件允许的最大进水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_16_DIA] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于16\"膜元件的最小浓水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_25_DIA] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于2.5\"膜元件的最小浓水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_4_DIA] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于4\"膜元件的最小浓水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_8_DIA] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于8\"膜元件的最小浓水流量。";

                strErrorMsg[ERROR_HI_PERM_FLUX_MODIFIED] = "警告！！至少一支膜元件的通量超出了最大通量上限。" + "\n" + "请参考设计指南里针对不同水源的典型设计通量和最大上限。";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO1] = "警告！！一级RO的平均产水通量超出了最大通量上限。" + "\n" + "请参考设计指南中针对不同水源的正常工作范围和最大上限。";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO2] = "警告！！二级RO的平均产水通量超出了最大通量上限。" + "\n" + "请参考设计指南中针对不同水源的正常工作范围和最大上限。";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO3] = "警告！！三级RO的平均产水通量超出了最大通量上限。" + "\n" + "请参考设计指南中针对不同水源的正常工作范围和最大上限。";
                strErrorMsg[ERROR_HI_AVEG_PERM_FLUX_RO1_SEA_WATER_NF] = "警告！！一级RO的平均产水通量超出了最大通量上限。" + "\n" + "NF膜元件处理海水时推荐的平均产水通量为15 gfd (25.5 lmh)。";

                strErrorMsg[ERROR_LOW_PH_Feed] = "警告！！给水加药: 出口pH值必须高于入口。\n";
                strErrorMsg[ERROR_LOW_PH_After] = "警告！！给水后加药: 出口pH值必须高于入口。\n";
                strErrorMsg[ERROR_LOW_PH_Inter] = "警告！！级间加药: 出口pH值必须高于入口。\n";
                strErrorMsg[ERROR_LOW_PH_PreProduct] = "警告！！产水前加药: 出口pH值必须高于入口。\n";
                strErrorMsg[ERROR_LOW_PH_Product] = "警告！！产水加药: 出口pH值必须高于入口。\n";

                strErrorMsg[ERROR_LOW_HARD_Feed] = "警告！！给水加药: 出口硬度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_HARD_After] = "警告！！给水后加药: 出口硬度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_HARD_Inter] = "警告！！级间加药: 出口硬度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_HARD_PreProduct] = "警告！！产水前加药: 出口硬度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_HARD_Product] = "警告！！产水加药: 出口硬度必须高于入口。\n";

                strErrorMsg[ERROR_LOW_ALK_Feed] = "警告！！给水加药: 出口碱度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_ALK_After] = "警告！！给水后加药: 出口碱度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_ALK_Inter] = "警告！！级间加药: 出口碱度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_ALK_PreProduct] = "警告！！产水前加药: 出口碱硬度必须高于入口。\n";
                strErrorMsg[ERROR_LOW_ALK_Product] = "警告！！产水加药: 出口碱度必须高于入口。\n";

                strErrorMsg[ERROR_HI_HARD_Feed] = "警告！！给水加药: 出口硬度必须低于入口。\n";
                strErrorMsg[ERROR_HI_HARD_After] = "警告！！给水后加药: 出口硬度必须低于入口。\n";
                strErrorMsg[ERROR_HI_HARD_Inter] = "警告！！级间加药: 出口硬度必须低于入口。\n";
                strErrorMsg[ERROR_HI_HARD_PreProduct] = "警告！！产水前加药: 出口硬度必须低于入口。\n";
                strErrorMsg[ERROR_HI_HARD_Product] = "警告！！产水加药: 出口硬度必须低于入口。\n";

                strErrorMsg[ERROR_HI_PERM_FLUX_ROPERM] = "警告！！至少一支膜元件的通量超出了最大通量上限。" + "\n" + "请参考设计指南里列出针对不同水源的典型设计通量和最大上限。";

                strErrorMsg[ERROR_HI_LEAD_ELEM_FLUX_ROPERM] = "警告！！至少一支膜元件的通量高于推荐值。" + "\n" + "请参考设计指南中关于处理RO产水时的首支膜元件通量的正常工作范围和最大上限。";
                strErrorMsg[ERROR_HI_RECOVERY_AT_18_GFD_ROPERM] = "警告！！至少一支膜元件的回收率超出了最大上限。" + "\n" + "请参考设计指南中关于处理RO产水时在通量低于18GFD时的最大回收率。";
                strErrorMsg[ERROR_HI_RECOVERY_AT_12_GFD_ROPERM] = "警告！！至少一支膜元件的回收率超出了最大上限。" + "\n" + "请参考设计指南中关于处理RO产水时在通量低于12GFD时的最大回收率。";
                strErrorMsg[ERROR_HI_FEED_FLOW_16_DIA_ROPERM] = "警告！！至少一支膜元件的进水流量过高。" + "\n" + "请参考设计指南中关于处理RO产水时进16\"膜元件的最大进水流量。";
                strErrorMsg[ERROR_HI_FEED_FLOW_25_DIA_ROPERM] = "警告！！至少一支膜元件的进水流量过高。" + "\n" + "请参考设计指南中关于处理RO产水时进2.5\"膜元件的最大进水流量。";
                strErrorMsg[ERROR_HI_FEED_FLOW_4_DIA_ROPERM] = "警告！！至少一支膜元件的进水流量过高。" + "\n" + "请参考设计指南中关于处理RO产水时进4\"膜元件的最大进水流量。";
                strErrorMsg[ERROR_HI_FEED_FLOW_8_DIA_ROPERM] = "警告！！至少一支膜元件的进水流量过高。" + "\n" + "请参考设计指南中关于处理RO产水时进8\"膜元件的最大进水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_16_DIA_ROPERM] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于处理RO产水时进16\"膜元件的最小浓水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_25_DIA_ROPERM] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于处理RO产水时进2.5\"膜元件的最小浓水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_4_DIA_ROPERM] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于处理RO产水时进4\"膜元件的最小浓水流量。";
                strErrorMsg[ERROR_HI_CONC_FLOW_8_DIA_ROPERM] = "警告！！至少一支膜元件的浓水流量过低。" + "\n" + "请参考设计指南中关于处理RO产水时进8\"膜元件的最小浓水流量。";

                strErrorMsg[ERROR_HI_TEA_EDI] = "警告！！EDI进水里中TEA过高。EDI计算未执行。\n";
                strErrorMsg[ERROR_HI_TEC_EDI] = "警告！！EDI进水里TEC过高。EDI计算未执行。\n";
                strErrorMsg[ERROR_HI_ALKALINITY_EDI] = "警告！！EDI进水里碱度过高。EDI计算未执行。\n";
                strErrorMsg[ERROR_HI_CHARGE_BALANCE_EDI] = "错误！！EDI进水分析里电荷未达平衡。EDI计算未执行。" + "\n" + "请检查进水分析确保组分合理且电荷平衡。";
                strErrorMsg[ERROR_HI_CONDUCTIVITY_EDI] = "警告！！EDI进水电导率（µS/cm，25°C）过高。EDI计算未执行。\n";
                // The Chinese flow-per-stack texts repeat the 1.70 and 4.54 m3/hr figures from the
                // English branch.
                strErrorMsg[ERROR_FLOWPERSTACK] = "警告！！单个模块流量的流量值必须在1.70-4.54m3/hr之间。\n";
                strErrorMsg[ERROR_HI_PRODUCTFLOW] = "警告！！产水流量必须大于1.70m3/hr(单个模块的最低流量要求)。\n";
                strErrorMsg[ERROR_HI_RESISTIVITY] = "警告！！目标电阻率值必须在1-16Mohm.cm之间。\n";
                strErrorMsg[ERROR_MICRON_FILATERATION_EDI] = "警告！！脱气器和EDI之间要求装1微米的保安过滤器。\n";
                strErrorMsg[ERROR_MICRON_FILATERATION_SOFTNER_EDI] = "警告！！有关EDI前置树脂软化的问题可联系Veolia。" +
                    "树脂软化床和EDI之间必须要有1微米孔径的保安过滤器。\n";
                strErrorMsg[ERROR_CHEMICAL_ADDITION_TO_EDI] = "警告！！在正常运行期间，不可向EDI进水加入化学药品，" +
                    "否则会导致EDI质保失效。\n";

                strErrorMsg[ERROR_LOW_TEMP_EDI] = "警告！！EDI进水水温过低。水温过低可能会降低EDI对二氧化硅的脱除。\n";
                strErrorMsg[ERROR_HIGH_TEMP_EDI] = "警告！！EDI进水水温过高。EDI计算未执行。\n";
                strErrorMsg[ERROR_DOSING_TARGET_pH] = "警告！！加药计算无法执行。请检查加药设计里的药剂选项和关于pH/LSI目标值的相关设定。\n";
                strErrorMsg[ERROR_ELEMENT_PERM_FLOW] = "警告！！至少有一支膜元件的产水量为零。\n";
                strErrorMsg[ERROR_HI_RECOVERY_BET_12_18_GFD] = "警告！！至少一支膜元件的回收率超出了指定上限。" + "\n" + "请参考设计指南中关于12-18GFD通量下的回收率的正常工作范围。";
                strErrorMsg[ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM] = "警告！！至少一支膜元件的回收率超出了指定上限。" + "\n" + "请参考设计指南中关于处理RO产水时12-18GFD通量下回收率的正常工作范围。";

                strErrorMsg[ERROR_GUARANTEE_SILICA] = "警告！！EDI： 目前EDI进水条件没能满足指定产水二氧化硅的目标上限值要求。\n";
                strErrorMsg[ERROR_PH_OUT_OF_RANGE] = "警告！！EDI： 进水pH值超出了正常pH工作范围（4-11)。\n";
                strErrorMsg[ERROR_HI_BORON] = "警告！！EDI： 进水硼含量超出了最大容许上限，若有问题请联系Veolia代表。\n";
                strErrorMsg[ERROR_LO_PRES] = "关键警报！！至少一支膜元件的跨膜压力（TMP)过低。\n";
                strErrorMsg[ERROR_NEG_BLEED_PRES] = "警告！！EDI： 须增加EDI进水压力。\n";
                strErrorMsg[ERROR_HI_H2S] = "警告！！EDI： 进水H2S含量超出了最大容许上限，" +
                    "若有问题请联系Veolia代表。\n";
                strErrorMsg[ERROR_HI_FE] = "警告！！EDI： 进水铁含量超出了最大容许上限，" +
                    "若有问题请联系Veolia代表。\n";
                strErrorMsg[ERROR_HI_MN] = "警告！！EDI： 进水锰含量超出了最大容许上限，" +
                    "若有问题请联系Veolia代表。\n";
                strErrorMsg[ERROR_HI_EDI_FEEDPRES] = "警告！！EDI： EDI进水压力超出或低于模块的进水压力要求范围。\n";
                strErrorMsg[ERROR_HI_FLOWPERSTACK] = "EDI： EDI总产水流量必须大于或相等于单个模块的最低流量要求。\n";

                strErrorMsg[ERROR_NEG_BOOST_PRES] = "警告！！ 经ERD增压后的回流流股压力要高于RO入口压力要求。" +
                    "这可能导致Winflows的能耗计算出错，" +
                    "且不确定按此设计设备是否能正常操作。\n";

                strErrorMsg[ERROR_EDI_NOT_CONVERGE] = "警告！！EDI： EDI计算未能收敛。" +
                    "须检查并修正单个模块流量。”\n";

                strErrorMsg[ERROR_NO_SILICA] = "请注意！EDI设计里尚未输入产水二氧化硅的目标上限值。\n";
                strErrorMsg[ERROR_LO_EDI_ROPERM_FEEDPRES] = "警告！！ EDI： RO产水至EDI进水口之间的压力损失不能小于5psi。\n";
                strErrorMsg[ERROR_HI_EDI_FEEDPRES_LOSS] = "警报！！EDI： 由于上游RO产水压力值过低，EDI计算未执行。" +
                    "须将RO产水压力设定在比EDI进水压力高出至少0.34 bar或5 psi，以克服RO产水口和E-Cell进水口之间的管道内的压力损失。\n";

                strErrorMsg[ERROR_HI_SIO2_EDI_PREDIC] = "警告！！在目前单个模块流量下，EDI进水硅含量过高。" +
                    "EDI计算未执行。\n";
                strErrorMsg[ERROR_HI_ALKALINITY_EDI_PREDIC] = "在目前单个模块流量下，EDI进水碱度过高。" +
                    "EDI计算未执行。\n";
                strErrorMsg[ERROR_HI_TEA_EDI_PREDIC] = "在目前单个模块流量下，EDI进水TEA过高。" +
                    "EDI计算未执行。\n";
                strErrorMsg[ERROR_HI_TEC_EDI_PREDIC] = "在目前单个模块流量下，EDI进水TEC过高。" +
                    "EDI计算未执行。\n";
                strErrorMsg[ERROR_NEG_PRESS] = "警告！！ 负浓缩液排出压力。 建议增加进料压力。\n";
                strErrorMsg[ERROR_NEG_PRED_PRESS] = "警告！！预测产品出口压力为负。 建议增加进料压力。\n";
                // This is the last Chinese text, for the highest named code, which closes the
                // branch with the same set of codes as English.
                strErrorMsg[ERROR_HI_VOLTAGE] = "警告！！计算出的电压高于所选直流电源（整流器）的额定值。注意：所有堆栈的额定电压均为 400 V DC。请审查设计。\n";
            }
        }

        /// <summary>
        /// Codes below 1 are ignored, so ERROR_MASTER cannot be set directly; it is set here as a
        /// side effect of any accepted code.
        /// </summary>
        public static void SetError(short nError)
        {
            if ((nError < 1) | (nError > MAX_ERRORS))
            {
                return;
            }
            // Setting a code that is already set changes nothing, so the repeated checks in
            // VerifyProcess can raise the same code several times in one run.
            boolError[nError] = true;
            // ERROR_MASTER is raised together with every accepted code. Only ClearAllErrors,
            // ClearErrors(0) and the rebuild at the end of VerifyProcess lower it again.
            boolError[ERROR_MASTER] = true;

            // Failing to converge within the iteration limit always makes the design fatal as
            // well. The recursive call also sets the master flag again, which does no harm.
            if (nError == ERROR_MAX_WEGSTEIN_ITERS)
            {
                // The recursion is only one level deep. The nested call passes ERROR_FATAL (1),
                // which is not ERROR_MAX_WEGSTEIN_ITERS, so it does not recurse again.
                SetError(ERROR_FATAL);
            }
        }

        /// <summary>
        /// Returns false, rather than throwing, for codes outside the range.
        /// </summary>
        public static bool TestError(short nError)
        {
            // The default false is the answer for out-of-range codes. For codes in range, the
            // stored flag is returned unchanged.
            bool functionReturnValue = false;

            if ((nError < 0) | (nError > MAX_ERRORS))
                return functionReturnValue;
            else
                return boolError[nError];
        }

        /// <summary>
        /// Runs every design check for each RO pass or stage and sets the matching flags. Returns
        /// false when any flag other than ERROR_MASTER is set at the end. Returns false straight
        /// away, without touching flags, when the first RO has no feed stream.
        /// </summary>
        public static bool VerifyProcess()
        {
            // This starts false and is set to true a few lines down. It is then rewritten at the
            // end of every pass and again by the scan after the loop, so only that final
            // assignment decides the result.
            bool functionReturnValue = false;
            // This stays 0 unless one of the layout flags below is set. In that case the pass loop
            // does not run, and the result comes from whatever flags were already set.
            int nNumPasses = 0;
            int nCounter;
            int nNumBanks;
            int nNumElements;
            int nElementNumber;
            int nType;
            int nOS;
            int nErrorCount;
            double dPress;
            double dBackPress;
            double dMinPress;
            double dPVTPress;
            double dPVTCoef0;
            double dPVTCoef1;
            double dPVTCoef2;
            double dPVTCoef3;
            double dStageDP;
            double dMaxVesselDP;
            double dMaxDP;
            double dElementDP;
            double dFlux;
            double dRecovery;
            double FeedPH;
            int FeedSource;
            int nFeedStream;
            int nConcStream = 0;
            bool isArgoCaCO3Saturated = false;
            bool isSeaWaterNFSource = false;
            float fMaxSDI = 0;
            float fMaxFlux = 0;
            float fLeadElementFluxMax = 0;
            float fMaxRecStage1at18GFD = 0;
            float fMaxRecStage1at12GFD = 0;
            float fMaxFeedFlowBank1 = 0;
            float fMaxFeedFlowBank2 = 0;
            float fMaxFeedFlowBank3 = 0;
            float fMaxFeedFlowBank4 = 0;
            float fMinConcFlowBank1 = 0;
            float fMinConcFlowBank2 = 0;
            float fMinConcFlowBank3 = 0;
            float fMinConcFlowBank4 = 0;
            functionReturnValue = true;
            // One DAL instance serves every pass. It is used only for the GetAntiscalants calls in
            // the Argo block.
            DAL data = new DAL();
            // A stream number of 0 means the first RO has no feed stream, so there is nothing to
            // check.
            nFeedStream = RODataHelper.GetROFeedStream(RODataHelper.roData[0]);
            if (nFeedStream == 0)
            {          /* feedwater not present */
                return false;
            }
            // FeedSource is read again at the top of each pass, so this first read matters only
            // when no pass runs.
            FeedSource = FlowsheetData.FeedSource;
            // These assignments run in order and each later one overrides the earlier ones.
            // Two-stage always ends with 2, and a three-pass layout that is also flagged two-pass
            // ends with 2. With no layout flag set, the count stays 0 and the loop below does not
            // run.
            if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                nNumPasses = 3;
            if (FlowsheetData.isTwoPass)
                nNumPasses = 2;
            else if (FlowsheetData.isSingleStage) nNumPasses = 1;
            if (FlowsheetData.isTwoStage)
                nNumPasses = 2;
            // nCounter is the 0-based pass index. roData[nCounter], the pass-specific codes (RO1,
            // _2, _3) and the RO field written on a hit all follow it.
            nCounter = 0;
            while (nCounter < nNumPasses)
            {
                // Passes after the first are fed with permeate, so source 1 is used for their
                // limits. Source 1 also selects the *_ROPERM versions of the messages further
                // down. Two-stage keeps the real source for both stages, because stage 2 is fed
                // with concentrate.
                if (nCounter == 0)
                    FeedSource = FlowsheetData.FeedSource;
                else
                    FeedSource = 1;
                if (FlowsheetData.isTwoStage)
                    FeedSource = FlowsheetData.FeedSource;

                // This is recomputed on each pass from element row 0 and the pass's FeedSource.
                // Later passes use source 1, so only pass 0, or a two-stage design that keeps its
                // real source, can meet the 5, 6 or 7 test.
                bool isSeaWaterNF;
                // Columns 16 and 17 of the first element row identify a seawater NF element. Only
                // sources 5, 6 and 7 then count as seawater.
                if (WinflowsData.ROElementData.Rows[0][16].ToString() == "NF PA" && WinflowsData.ROElementData.Rows[0][17].ToString() == "Seawater NF")
                {
                    if (FeedSource == 5 || FeedSource == 6 || FeedSource == 7)
                        isSeaWaterNF = true;
                    else
                        isSeaWaterNF = false;
                }
                else
                    isSeaWaterNF = false;
                // Seawater NF takes its flux and flow limits from source row 2. The pass-1 SDI
                // check below still uses the real source row, which is why the flag is kept.
                if (isSeaWaterNF)
                {
                    FeedSource = 2;
                    // This flag is declared outside the loop and is not reset in it. Once pass 0
                    // switches to row 2, it stays true for the rest of the call.
                    isSeaWaterNFSource = true;
                }
                // If no row matches, the limits keep their values from the previous pass. On the
                // first pass they stay at 0.
                DataRow dr = MasterData.FeedSource.Rows.Find(FeedSource);
                if (dr != null)
                {
                    // The limits are read for each pass from that pass's source row, so a
                    // permeate-fed pass is compared against row 1 and a seawater NF pass against
                    // row 2.
                    fMaxSDI = Utilities.GetValue(dr["MaxSDI"]);

                    // The flux limits are converted to internal units here so they can be compared
                    // with internally computed flux. fMaxSDI and the recovery limits stay as read.
                    double dMaxFlux = UnitHelper.ToIntFlux(Utilities.GetValue(dr["MaxPermFlux"]), 1);
                    fMaxFlux = (float)dMaxFlux;
                    dMaxFlux = 0;
                    dMaxFlux = UnitHelper.ToIntFlux(Utilities.GetValue(dr["LeadFluxMax"]), 1);
                    fLeadElementFluxMax = (float)dMaxFlux;

                    // The column name "RecovertAt18" must match the source table exactly.
                    fMaxRecStage1at18GFD = Utilities.GetValue(dr["RecovertAt18"]);
                    fMaxRecStage1at12GFD = Utilities.GetValue(dr["RecoveryAt12"]);
                    // The flow limits are converted with ToIntFlow and unit code 5, while the flux
                    // limits above use ToIntFlux with code 1. Bank1 to Bank4 hold the 16, 8, 4 and
                    // 2.5 inch columns, in that order.
                    fMaxFeedFlowBank1 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MaxFeedFlow16"]), 5);
                    fMaxFeedFlowBank2 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MaxFeedFlow8"]), 5);
                    fMaxFeedFlowBank3 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MaxFeedFlow4"]), 5);
                    fMaxFeedFlowBank4 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MaxFeedFlow2.5"]), 5);
                    fMinConcFlowBank1 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MinConcFlow16"]), 5);
                    fMinConcFlowBank2 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MinConcFlow8"]), 5);
                    fMinConcFlowBank3 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MinConcFlow4"]), 5);
                    fMinConcFlowBank4 = (float)UnitHelper.ToIntFlow(Utilities.GetValue(dr["MinConcFlow2.5"]), 5);
                }

                // These are the pass's own feed and concentrate stream numbers. The concentrate
                // number decides which group of LSI codes the saturation block below touches.
                nFeedStream = RODataHelper.GetROFeedStream(RODataHelper.roData[nCounter]);
                nConcStream = RODataHelper.GetROConcStream(RODataHelper.roData[nCounter]);

                // Two-stage runs as one flowsheet: stage 2 is checked with the feed of the first
                // RO and the concentrate of the second.
                if (FlowsheetData.isTwoStage && nCounter == 1)
                {
                    nFeedStream = RODataHelper.GetROFeedStream(RODataHelper.roData[0]);
                    nConcStream = RODataHelper.GetROConcStream(RODataHelper.roData[1]);
                }

                // Both locators start at 0, so a design without EDI never matches the 46, 47 or 32
                // tests.
                int nSUTypeEDI = 0;
                int nSUTypeStripper = 0;
                if (FlowsheetData.isEDI)
                {
                    // EDI and stripper locators are compared by value (46, 47, 32). A match means
                    // the stripper feeds the EDI directly, which calls for the cartridge filter
                    // warning.
                    nSUTypeEDI = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                    if (FlowsheetData.isProductStripper)
                    {
                        nSUTypeStripper = Convert.ToInt32(WinflowsData.StripperLocator.Rows[0][0]);
                        // The three tests differ only in the value. Any one match raises the same
                        // code, and raising it more than once has no further effect.
                        if (nSUTypeStripper == 46 && nSUTypeEDI == 46)
                        {
                            SetError(ERROR_MICRON_FILATERATION_EDI);
                        }
                        if (nSUTypeStripper == 47 && nSUTypeEDI == 47)
                        {
                            SetError(ERROR_MICRON_FILATERATION_EDI);
                        }
                        if (nSUTypeStripper == 32 && nSUTypeEDI == 32)
                        {
                            SetError(ERROR_MICRON_FILATERATION_EDI);
                        }
                    }
                    if (FlowsheetData.isProductDose)
                    {
                        // Dose locator row 2 is the product doser. When it sits at the same point
                        // as the EDI, any chemical added there reaches the EDI feed.
                        DataRow drDoseLocator = WinflowsData.DoseLocator.Rows.Find(2);
                        // The doser checks run only when the dosing table has rows. With none,
                        // neither the softener note, the chemical warning nor the pH range check
                        // is raised for this doser.
                        if (WinflowsData.Dosing.Rows.Count > 0)
                        {
                            // && binds tighter than ||, so this reads as three "EDI is X and doser
                            // is X" pairs, and any one pair is enough.
                            if (nSUTypeEDI == 46 && Convert.ToInt32(drDoseLocator[0]) == 46 || nSUTypeEDI == 47 && Convert.ToInt32(drDoseLocator[0]) == 47 || nSUTypeEDI == 32 && Convert.ToInt32(drDoseLocator[0]) == 32)
                            {
                                // If dosing row 5 is missing, drFBD is null, the else branch below
                                // raises ERROR_CHEMICAL_ADDITION_TO_EDI, and the TargetPH test is
                                // skipped.
                                DataRow drFBD = WinflowsData.Dosing.Rows.Find(5);
                                // A chemical id of "10" in dosing row 5 gets the softener and
                                // filter note. Any other chemical gets the "no chemicals into EDI"
                                // warning.
                                if (drFBD != null && drFBD[1].ToString() == "10")
                                    SetError(ERROR_MICRON_FILATERATION_SOFTNER_EDI);
                                else
                                    SetError(ERROR_CHEMICAL_ADDITION_TO_EDI);
                                if (drFBD != null)
                                {
                                    // The EDI accepts a target pH from 4 to 11 inclusive. Anything
                                    // outside that range is flagged.
                                    if (Convert.ToDouble(drFBD["TargetPH"]) < 4 || Convert.ToDouble(drFBD["TargetPH"]) > 11)
                                    {
                                        SetError(ERROR_PH_OUT_OF_RANGE);
                                    }
                                }
                            }
                        }
                    }
                    if (FlowsheetData.isProduct1Dose)
                    {
                        // This is the same check as above, for dose locator row 1 and dosing row
                        // 6.
                        DataRow drProd1Dose = WinflowsData.DoseLocator.Rows.Find(1);
                        if (WinflowsData.Dosing.Rows.Count > 0)
                        {
                            if (nSUTypeEDI == 46 && Convert.ToInt32(drProd1Dose[0]) == 46 || nSUTypeEDI == 47 && Convert.ToInt32(drProd1Dose[0]) == 47 || nSUTypeEDI == 32 && Convert.ToInt32(drProd1Dose[0]) == 32)
                            {
                                // Dosing row 6 is handled like row 5. A missing row raises the
                                // chemical-addition code and skips the pH test.
                                DataRow drIDRD = WinflowsData.Dosing.Rows.Find(6);
                                if (drIDRD != null && drIDRD[1].ToString() == "10")
                                    SetError(ERROR_MICRON_FILATERATION_SOFTNER_EDI);
                                else
                                    SetError(ERROR_CHEMICAL_ADDITION_TO_EDI);
                                if (drIDRD != null)
                                {
                                    if (Convert.ToDouble(drIDRD["TargetPH"]) < 4 || Convert.ToDouble(drIDRD["TargetPH"]) > 11)
                                    {
                                        SetError(ERROR_PH_OUT_OF_RANGE);
                                    }
                                }
                            }
                        }
                    }
                }

                // The EDI feed limits are checked on every pass, but the table is the same each
                // time, so the result does not change from pass to pass.
                if ((FlowsheetData.isEDI || FlowsheetData.isEDIStandAlone) && dtEDIStreamComposition != null)
                {
                    // ValidateFeedReq both sets and clears its four codes, so after this call they
                    // reflect the current composition table alone.
                    ValidateFeedReq(dtEDIStreamComposition);
                }

                if (nCounter == 0)
                {
                    // Only column 17 decides this check. The seawater NF source test earlier also
                    // needed column 16 to read "NF PA".
                    if (WinflowsData.ROElementData.Rows[0][17].ToString() == "Seawater NF")
                    {
                        // The seawater NF average-flux limit is fixed at 15 in the units that
                        // ToIntFlux takes from unit code 1, and is not read from the table. Both
                        // sides are then converted with the same user flux unit, so the comparison
                        // is made in one unit.
                        double dMaxFluxRO1 = UnitHelper.ToIntFlux(Utilities.GetValue(15), 1);
                        double dMaxExternalFluxRO1 = UnitHelper.ToExtFlux(dMaxFluxRO1, UnitHelper.FluxUnit);

                        if (UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass1_Flux), UnitHelper.FluxUnit) > UnitHelper.ToIntFlux(dMaxExternalFluxRO1, UnitHelper.FluxUnit))
                        {
                            SetError(ERROR_HI_AVEG_PERM_FLUX_RO1_SEA_WATER_NF);
                        }
                    }
                    // Each pass compares its average flux against fMaxFlux from the current pass's
                    // source row. That row is source 1 for later passes.
                    if (UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass1_Flux), UnitHelper.FluxUnit) > fMaxFlux)
                        SetError(ERROR_HI_AVEG_PERM_FLUX_RO1);
                }

                // For two-stage designs, stage 2 keeps the real source's row, so RO2 average flux
                // is judged against the same limit as stage 1. Otherwise source row 1 supplies
                // fMaxFlux.
                if (nCounter == 1)
                {
                    if (UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass2_Flux), UnitHelper.FluxUnit) > fMaxFlux)
                        SetError(ERROR_HI_AVEG_PERM_FLUX_RO2);
                }

                if (nCounter == 2)
                {
                    if (UnitHelper.ToIntFlux(Utilities.GetValue(Globals.Pass3_Flux), UnitHelper.FluxUnit) > fMaxFlux)
                        SetError(ERROR_HI_AVEG_PERM_FLUX_RO3);
                }

                // SDI is checked on pass 0 only, using the SDI of that pass's feed stream.
                if (nCounter == 0)
                {
                    // For seawater NF, SDI is checked against the limit of the user's real source,
                    // because fMaxSDI was taken from row 2.
                    if (isSeaWaterNFSource)
                    {
                        DataRow drSeaWaterNF = MasterData.FeedSource.Rows.Find(FlowsheetData.FeedSource);
                        if (StreamsHelper.GetStreamSDI(nFeedStream) > Utilities.GetValue(drSeaWaterNF["MaxSDI"]))
                            SetError(ERROR_HI_SDI);
                    }
                    else
                    {
                        // The test is strict. For example, a feed SDI of 4.2 against a MaxSDI of 3
                        // raises ERROR_HI_SDI, while an SDI of exactly 3 does not.
                        if (StreamsHelper.GetStreamSDI(nFeedStream) > fMaxSDI)
                            SetError(ERROR_HI_SDI);
                    }
                }

                // Any failure in the saturation call or the array lookups is swallowed. When that
                // happens, the LSI, SDSI and struvite flags for this pass keep their previous
                // state.
                try
                {
                    // nNumPasses is at most 3, so inside the loop nCounter is always 0, 1 or 2 and
                    // this test always holds.
                    if (nCounter == 0 || nCounter == 1 || nCounter == 2)
                    {
                        ArrayList calcArrayConc = StreamsHelper.CalculateStreamSaturation(nConcStream);
                        if (Globals.IonExchangSoftnerExist)
                        {
                            // Concentrate stream 8 uses the RO1 codes, streams 15 and 34 use the
                            // RO2 codes, and any other stream uses the RO3 codes. Both branches of
                            // the softener test apply the same rules.
                            if (nConcStream == 8)
                            {
                                // Item 6 must be positive and item 12 below 10001. The Argo CaCO3
                                // result must also be positive. That result is false until an Argo
                                // evaluation in an earlier pass sets it, so on the first pass this
                                // check always clears.
                                if (((Convert.ToDouble(calcArrayConc[6]) > 0) && (Convert.ToDouble(calcArrayConc[12]) < 10001)) && isArgoCaCO3Saturated) { SetError(ERROR_HI_LSI); }
                                else { ClearErrors(ERROR_HI_LSI); }
                                if (StreamsHelper.GetStreamStiffDavisIndex(nConcStream) > 0) { SetError(ERROR_HI_SDSI); }
                                else { ClearErrors(ERROR_HI_SDSI); }
                            }
                            else if (nConcStream == 15 || nConcStream == 34)
                            {
                                if (((Convert.ToDouble(calcArrayConc[6]) > 0) && (Convert.ToDouble(calcArrayConc[12]) < 10001)) && isArgoCaCO3Saturated) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                                else { ClearErrors(ERROR_HI_LSI_2PASS_CONC); }
                                if (StreamsHelper.GetStreamStiffDavisIndex(nConcStream) > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                                else { ClearErrors(ERROR_HI_SDI_2PASS_CONC); }
                            }
                            else
                            {
                                if (((Convert.ToDouble(calcArrayConc[6]) > 0) && (Convert.ToDouble(calcArrayConc[12]) < 10001)) && isArgoCaCO3Saturated) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                                else { ClearErrors(ERROR_HI_LSI_3PASS_CONC); }
                                if (StreamsHelper.GetStreamStiffDavisIndex(nConcStream) > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                                else { ClearErrors(ERROR_HI_SDI_3PASS_CONC); }
                            }
                        }
                        else
                        {
                            if (nConcStream == 8)
                            {
                                if (((Convert.ToDouble(calcArrayConc[6]) > 0) && (Convert.ToDouble(calcArrayConc[12]) < 10001)) && isArgoCaCO3Saturated) { SetError(ERROR_HI_LSI); }
                                else { ClearErrors(ERROR_HI_LSI); }
                                if (StreamsHelper.GetStreamStiffDavisIndex(nConcStream) > 0) { SetError(ERROR_HI_SDSI); }
                                else { ClearErrors(ERROR_HI_SDSI); }
                            }
                            else if (nConcStream == 15 || nConcStream == 34)
                            {
                                if (((Convert.ToDouble(calcArrayConc[6]) > 0) && (Convert.ToDouble(calcArrayConc[12]) < 10001)) && isArgoCaCO3Saturated) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                                else { ClearErrors(ERROR_HI_LSI_2PASS_CONC); }
                                if (StreamsHelper.GetStreamStiffDavisIndex(nConcStream) > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                                else { ClearErrors(ERROR_HI_SDI_2PASS_CONC); }
                            }
                            else
                            {
                                if (((Convert.ToDouble(calcArrayConc[6]) > 0) && (Convert.ToDouble(calcArrayConc[12]) < 10001)) && isArgoCaCO3Saturated) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                                else { ClearErrors(ERROR_HI_LSI_3PASS_CONC); }
                                if (StreamsHelper.GetStreamStiffDavisIndex(nConcStream) > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                                else { ClearErrors(ERROR_HI_SDI_3PASS_CONC); }
                            }

                        }
                        // A struvite saturation ratio above 1 (item 8) is flagged. It uses one
                        // code for all passes, so the last pass decides its state.
                        if (Convert.ToDouble(calcArrayConc[8]) > 1) { SetError(ERROR_HI_STRUVITE); }
                        else { ClearErrors(ERROR_HI_STRUVITE); }
                    }
                }
                catch
                {
                }

                /* saturation state of the concentrate */
                bool isCaSO4Saturated = false;
                bool isSiO2Saturated = false;
                bool isBaSO4Saturated = false;
                bool isSrSO4Saturated = false;
                bool isCaF2Saturated = false;
                bool isCaPO4Saturated = false;
                int nCaSO4Count = 0;
                int nSiO2Count = 0;
                int nBaSO4Count = 0;
                int nSrSO4Count = 0;
                int nCaF2Count = 0;
                int nCaPO4Count = 0;
                int nFeCount = 0;
                int nMnCount = 0;
                int nAlCount = 0;
                int nLSICount = 0;
                bool isLSIPositive = false;
                bool isArgoEvaluated = false;
                bool isFeSaturated = false;
                bool isMnSaturated = false;
                bool isAlSaturated = false;
                // These values from the stream model are the defaults. If the Argo block below
                // runs, it overwrites them.
                isLSIPositive = StreamsHelper.GetStreamLSI(nConcStream) > 0;
                isBaSO4Saturated = StreamsHelper.GetStreamBaSO4Sat(nConcStream) > 1;
                isCaF2Saturated = StreamsHelper.GetStreamCaF2Sat(nConcStream) > 1;
                isSiO2Saturated = StreamsHelper.GetStreamSiO2Sat(nConcStream) > 1;
                isSrSO4Saturated = StreamsHelper.GetStreamSrSO4Sat(nConcStream) > 1;
                isCaSO4Saturated = StreamsHelper.GetStreamCaSO4Sat(nConcStream) > 1;

                // Argo is evaluated once per design: on the first pass normally, or on stage 2 for
                // a two-stage design using an Argo option.
                if ((nCounter == 0) && !FlowsheetData.isTwoStage || ((nCounter == 1) && FlowsheetData.isTwoStage && (FlowsheetData.isArgoConc || FlowsheetData.isArgoAnalyzer)))
                {
                    // isFlowpath is handed to CalculateASDoseFeed. It is false for the analyzer
                    // option and true for the concentrate option.
                    bool isFlowpath = false;
                    int selectedStream = 0;
                    int boundStatus = 0;

                    // The Argo analyzer works on the feed after dosing (5), before dosing (3) or
                    // the raw feed (0). The Argo concentrate option uses the concentrate stream
                    // for the current layout and pass instead.
                    if (FlowsheetData.isArgoAnalyzer)
                    {
                        // boundStatus is 1 for the analyzer option and 2 for the concentrate
                        // option. It selects the Argo row read as drArgbound and is passed to both
                        // Argo calls.
                        boundStatus = 1;
                        if (FlowsheetData.isFeedAfterDose)
                        { selectedStream = 5; }
                        else if (FlowsheetData.isFeedPreDose)
                        { selectedStream = 3; }
                        else { selectedStream = 0; }
                        isFlowpath = false;
                    }
                    else
                    {
                        // If no layout flag matches, selectedStream stays 0, the raw feed.
                        if (FlowsheetData.isSingleStage)
                        { selectedStream = 8; }
                        else if (FlowsheetData.isTwoStage)
                        {
                            if (nCounter == 0)
                            { selectedStream = 15; }
                            else { selectedStream = 34; }
                        }
                        else if (FlowsheetData.isTwoPass)
                        {
                            selectedStream = 10;
                        }
                        else if (FlowsheetData.isThreePass || FlowsheetData.isThreePassInter)
                        {
                            if (nCounter == 0)
                            { selectedStream = 10; }
                            else if (nCounter == 1)
                            { selectedStream = 15; }
                            else if (nCounter == 2)
                            { selectedStream = 25; }
                        }
                        boundStatus = 2;

                        isFlowpath = true;
                    }

                    // baseLSI stays 0 and is passed as such to every Argo call below.
                    float baseLSI = 0;
                    int antiScalantMaxFeedConc = 0;
                    string selectedAntiScalant = string.Empty;
                    int Boundvalue = 0;
                    int recovery = 0;

                    // Boundvalue picks the Argo settings row: 1 for the analyzer and 2 for the
                    // concentrate option. The analyzer wins when both flags are set.
                    if (FlowsheetData.isArgoAnalyzer)
                        Boundvalue = 1;
                    else if (FlowsheetData.isArgoConc)
                        Boundvalue = 2;
                    DataRow drArgo = WinflowsData.Argo.Rows.Find(Boundvalue);
                    if (drArgo != null)
                    {
                        // In this branch drArgo was found with key 1, so the Rows.Find(1) lookups
                        // below return that same row and cannot be null.
                        if (FlowsheetData.isArgoAnalyzer)
                        {
                            // Argo rows 1 and 2 hold the analyzer and the concentrate settings.
                            // Column 1 is the antiscalant selection and column 2 is its name.
                            antiScalantMaxFeedConc = Convert.ToInt32(WinflowsData.Argo.Rows.Find(1)[1]);
                            selectedAntiScalant = Convert.ToString(WinflowsData.Argo.Rows.Find(1)[2]);

                            // An ArgoChangedRecovery of 0 means there is no override. Any other
                            // value is used directly as the recovery row.
                            if (Globals.ArgoChangedRecovery == 0)
                            {
                                string temp = string.Empty;

                                if (FlowsheetData.isTwoStage)
                                {
                                    // The recovery text is reduced to its whole-number part, for
                                    // example "75.6%" → "75". Convert.ToUInt16 throws if what
                                    // remains is empty, negative or not a number.
                                    temp = Globals.SystemRecovery.ToString();
                                    if (temp.Contains("%"))
                                        temp = temp.Remove(temp.IndexOf('%'));
                                    if (temp.Contains("."))
                                        temp = temp.Remove(temp.IndexOf('.'));
                                    else if (temp.Contains(","))
                                        temp = temp.Remove(temp.IndexOf(','));
                                    // For example, "82%" becomes "82" and then 82. The two-stage
                                    // path uses the system recovery, so the value covers both
                                    // stages.
                                    recovery = Convert.ToUInt16(temp);
                                }
                                else
                                {
                                    // Rounds to the nearest whole percent, because recovery is
                                    // used below as a row index into the Argo result tables.
                                    temp = Math.Round(Globals.ArrayRecovery1, 0).ToString();
                                    recovery = Convert.ToUInt16(temp);
                                }
                            }
                            else
                                recovery = Globals.ArgoChangedRecovery;
                        }
                        else
                        {
                            // In this branch drArgo was found with key 2, so Rows.Find(2) returns
                            // that row.
                            antiScalantMaxFeedConc = Convert.ToInt32(WinflowsData.Argo.Rows.Find(2)[1]);
                            selectedAntiScalant = Convert.ToString(WinflowsData.Argo.Rows.Find(2)[2]);

                            int feedStreamTemp = 0;
                            // The feed stream choice mirrors the analyzer's: stream 5 after
                            // dosing, stream 3 before dosing, otherwise stream 0.
                            if (FlowsheetData.isFeedAfterDose)
                            { feedStreamTemp = 5; }
                            else if (FlowsheetData.isFeedPreDose)
                            { feedStreamTemp = 3; }
                            else
                            { feedStreamTemp = 0; }

                            // The flow is converted to the user's external unit, so both flows
                            // passed to GetRecovery share one unit.
                            double feedStreamFlow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(feedStreamTemp), UnitHelper.FlowUnit);

                            // Convert.ToInt32 on a double also rounds halves to even, so 74.5
                            // becomes 74. For designs that are not two-stage, this is the final
                            // recovery.
                            recovery = Convert.ToInt32(Globals.ArrayRecovery1);

                            if (FlowsheetData.isTwoStage)
                            {
                                /* two stage concentrate */
                                double BW_Conc_Flow = UnitHelper.ToExtFlow(StreamsHelper.GetStreamFlow(34), UnitHelper.FlowUnit);
                                // For two-stage, recovery is worked out from the feed flow and the
                                // final concentrate flow (stream 34), so it covers both stages.
                                recovery = Utilities.GetRecovery(feedStreamFlow, BW_Conc_Flow);
                            }
                        }

                        DataRow drArgbound = WinflowsData.Argo.Rows.Find(boundStatus); //1 for Argo Inp, 2 for Argo Conc
                        // These single arrays start at zero and are filled by CalculateArgo
                        // through ref. The later calls read what it left in them.
                        double[] FeedWaterConcentration = new double[100];
                        double[] UserAdjustments = new double[100];
                        double[] TargetSaturation = new double[100];
                        double[] IonCharge = new double[100];
                        double[] fTargetFouling = new double[100];
                        double[] fFoulingRate = new double[100];
                        double[] fdpFeedWater = new double[100];
                        double[] fAntiScalantFlux = new double[100];
                        double[] fAntiScalantRecSolubilityFactor = new double[100];
                        double[] fAntiScalantTargetFouling = new double[100];
                        double[] AdvSolFactors = new double[100];
                        // These arrays have 100 rows. The recovery percentage is used as the row
                        // index, so it must be between 0 and 99.
                        double[,] recoveryResults = new double[100, 101];
                        double[,] saturationAtRecovery = new double[100, 19];
                        double[,] rejectionAtRecovery = new double[100, 19];
                        // antiScalantLimits has 101 rows, so antiscalant ids up to 100 can index
                        // it. The column is the salt number used in the checks below.
                        double[,] antiScalantLimits = new double[101, 19];
                        // Indexed below as [antiscalant, nPass, salt, 8]. The last index 8 is the
                        // column used as the fallback saturation limit.
                        double[,,,] fUserAntiScalantSpec = new double[Argo.MAX_ANTISCALANT, Argo.MAX_MEMBRANE_TYPE_ID, Argo.MAX_SALT_ID, 9];
                        double[] fFinalPrecipitation;
                        // nPass is 1 on every call here, and it is also the second index into
                        // fUserAntiScalantSpec.
                        int nPass = 1;
                        // The selected stream's composition, its pH (given twice), the recovery,
                        // the temperature and the antiscalant selection go in, and the results
                        // come back in the ref arrays. The salt columns read below are 1 CaCO3, 2
                        // CaSO4, 3 BaSO4, 4 SrSO4, 5 CaF2, 6 Fe, 7 Mn, 8 Al, 9 SiO2 and 11 CaHPO4.
                        Argo.CalculateArgo(StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(selectedStream)), data.GetAntiscalants(), StreamsHelper.GetStreampH(selectedStream), recovery, Globals.Temperature, antiScalantMaxFeedConc, nPass, false, false, false, false, false, false, StreamsHelper.GetStreampH(selectedStream), baseLSI, boundStatus, drArgbound["AluminiumFeedPPM"].ToString(), ref FeedWaterConcentration, ref UserAdjustments, ref TargetSaturation, ref IonCharge, ref fTargetFouling, ref fFoulingRate, ref fdpFeedWater, ref fAntiScalantFlux, ref fAntiScalantRecSolubilityFactor, ref fAntiScalantTargetFouling, ref AdvSolFactors, ref recoveryResults, ref saturationAtRecovery, ref rejectionAtRecovery, ref antiScalantLimits, ref fUserAntiScalantSpec, out fFinalPrecipitation);

                        // Antiscalant selections 14 to 17 run an extra calculation for the Argo
                        // concentrate option. It is given the raw feed (stream 0) and bound 1.
                        if (antiScalantMaxFeedConc >= 14 && antiScalantMaxFeedConc <= 17)
                        {
                            if (FlowsheetData.isArgoConc)
                            {
                                // Arrays are reference types, so this call can change their
                                // contents even without ref. fFinalPrecipitation is replaced
                                // through out.
                                Argo.CalculateWinflows_CCPP(StreamsHelper.GetStreamCompositionForOutput(StreamsHelper.GetStreamComposition(0)), data.GetAntiscalants(), StreamsHelper.GetStreampH(0), recovery, Globals.Temperature, antiScalantMaxFeedConc, nPass, false, false, false, false, false, false, StreamsHelper.GetStreampH(selectedStream), baseLSI, 1, drArgbound["AluminiumFeedPPM"].ToString(), FeedWaterConcentration, UserAdjustments, TargetSaturation, IonCharge, fTargetFouling, fFoulingRate, fdpFeedWater, fAntiScalantFlux, fAntiScalantRecSolubilityFactor, fAntiScalantTargetFouling, AdvSolFactors, recoveryResults, saturationAtRecovery, rejectionAtRecovery, antiScalantLimits, fUserAntiScalantSpec, out fFinalPrecipitation);
                            }
                        }
                        // This is cleared after both Argo calculations and before
                        // CalculateASDoseFeed runs.
                        Globals.IsCallFromCalc = false;
                        //Call with the saved user inputs.
                        string BoundString = string.Empty; string tempAntiScalant = string.Empty; string SelectedService1 = string.Empty;
                        // ASDose and the other ref locals receive the dose results.
                        double ASDose = 0;

                        // Its results are written into the ref locals but not read again here. The
                        // call is kept for its effect on the dose state it updates.
                        Argo.CalculateASDoseFeed(recovery, antiScalantMaxFeedConc, isFlowpath, selectedAntiScalant, true, recoveryResults, data.GetAntiscalants(), ref BoundString, ref tempAntiScalant, ref ASDose, ref SelectedService1, ref selectedStream, boundStatus);

                        // Despite its name, this holds a ratio, saturation divided by limit, and a
                        // value above 1 means saturated.
                        double dMinSaturationPercent = 0;
                        // 12 evaluates every antiscalant that passes the filter. Any other value
                        // evaluates only the selected antiscalant.
                        if (antiScalantMaxFeedConc != 12)
                        {
                            // A limit table entry of 0 or less means "no limit given", so column 8
                            // of the user antiscalant spec is used as the limit instead. Example:
                            // saturation 1.5 against a limit of 1.2 gives a ratio of 1.25, which
                            // is flagged.
                            if (Utilities.GetValue(antiScalantLimits[antiScalantMaxFeedConc, 6]) <= 0)
                                dMinSaturationPercent = saturationAtRecovery[recovery, 6] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 6, 8];
                            else
                                dMinSaturationPercent = saturationAtRecovery[recovery, 6] / antiScalantLimits[antiScalantMaxFeedConc, 6];
                            if (dMinSaturationPercent > 1) { isFeSaturated = true; } else { isFeSaturated = false; }

                            if (Utilities.GetValue(antiScalantLimits[antiScalantMaxFeedConc, 7]) <= 0)
                                dMinSaturationPercent = saturationAtRecovery[recovery, 7] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 7, 8];
                            else
                                dMinSaturationPercent = saturationAtRecovery[recovery, 7] / antiScalantLimits[antiScalantMaxFeedConc, 7];
                            if (dMinSaturationPercent > 1) { isMnSaturated = true; } else { isMnSaturated = false; }

                            // CaHPO4 always uses column 8 of the user spec as its limit and has no
                            // antiScalantLimits path. The same holds for SiO2, CaSO4, CaCO3,
                            // BaSO4, SrSO4 and CaF2 below. Only Fe, Mn and Al check
                            // antiScalantLimits first.
                            if (saturationAtRecovery[recovery, 11] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 11, 8] > 1) { isCaPO4Saturated = true; }
                            else { isCaPO4Saturated = false; }

                            if (Utilities.GetValue(antiScalantLimits[antiScalantMaxFeedConc, 8]) <= 0)
                                dMinSaturationPercent = saturationAtRecovery[recovery, 8] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 8, 8];
                            else
                                dMinSaturationPercent = saturationAtRecovery[recovery, 8] / antiScalantLimits[antiScalantMaxFeedConc, 8];
                            if (dMinSaturationPercent > 1) { isAlSaturated = true; } else { isAlSaturated = false; }

                            if (saturationAtRecovery[recovery, 9] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 9, 8] > 1) { isSiO2Saturated = true; } else isSiO2Saturated = false;

                            if (saturationAtRecovery[recovery, 2] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 2, 8] > 1) { isCaSO4Saturated = true; } else isCaSO4Saturated = false;

                            // Setting this lets the SDSI clears later in the pass take effect when
                            // CaCO3 is found below its limit.
                            isArgoEvaluated = true;
                            // A CaCO3 hit here stays set for all later passes, because the flag is
                            // declared outside the pass loop.
                            if (saturationAtRecovery[recovery, 1] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 1, 8] > 1) { isLSIPositive = true; isArgoCaCO3Saturated = true; } else isLSIPositive = false;
                            if (saturationAtRecovery[recovery, 3] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 3, 8] > 1) { isBaSO4Saturated = true; } else isBaSO4Saturated = false;
                            if (saturationAtRecovery[recovery, 4] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 4, 8] > 1) { isSrSO4Saturated = true; } else isSrSO4Saturated = false;
                            if (saturationAtRecovery[recovery, 5] / fUserAntiScalantSpec[antiScalantMaxFeedConc, nPass, 5, 8] > 1) { isCaF2Saturated = true; } else isCaF2Saturated = false;
                        }
                        else
                        {
                            // GetAntiscalants is called again here. Setting RowFilter changes the
                            // default view of the table it returns before that view is copied.
                            DataTable antiscalant = data.GetAntiscalants();
                            DataView dv = antiscalant.DefaultView;
                            // Only rows with isEnabled = 0 are evaluated. A salt counts as
                            // saturated only if it exceeds the limit for every row. If no rows
                            // pass the filter, every count equals 0 and every flag below becomes
                            // true.
                            dv.RowFilter = "isEnabled = 0";
                            DataTable AScalant = dv.ToTable();
                            // rowCount is the number of rows the filter kept. Each salt count
                            // below is compared against it.
                            int rowCount = AScalant.Rows.Count;

                            foreach (DataRow drow in AScalant.Rows)
                            {
                                // AntiscalantID becomes the first index into antiScalantLimits and
                                // fUserAntiScalantSpec, so it must lie within their bounds.
                                int scaltant = Convert.ToInt32(drow["AntiscalantID"]);
                                if (Utilities.GetValue(antiScalantLimits[scaltant, 6]) <= 0)
                                    dMinSaturationPercent = saturationAtRecovery[recovery, 6] / fUserAntiScalantSpec[scaltant, nPass, 6, 8];
                                else
                                    dMinSaturationPercent = saturationAtRecovery[recovery, 6] / antiScalantLimits[scaltant, 6];
                                if (dMinSaturationPercent > 1) { nFeCount++; }

                                if (Utilities.GetValue(antiScalantLimits[scaltant, 7]) <= 0)
                                    dMinSaturationPercent = saturationAtRecovery[recovery, 7] / fUserAntiScalantSpec[scaltant, nPass, 7, 8];
                                else
                                    dMinSaturationPercent = saturationAtRecovery[recovery, 7] / antiScalantLimits[scaltant, 7];
                                if (dMinSaturationPercent > 1) { nMnCount++; }

                                if (saturationAtRecovery[recovery, 11] / fUserAntiScalantSpec[scaltant, nPass, 11, 8] > 1) { nCaPO4Count++; }

                                if (Utilities.GetValue(antiScalantLimits[scaltant, 8]) <= 0)
                                    dMinSaturationPercent = saturationAtRecovery[recovery, 8] / fUserAntiScalantSpec[scaltant, nPass, 8, 8];
                                else
                                    dMinSaturationPercent = saturationAtRecovery[recovery, 8] / antiScalantLimits[scaltant, 8];
                                if (dMinSaturationPercent > 1) { nAlCount++; }

                                if (saturationAtRecovery[recovery, 9] / fUserAntiScalantSpec[scaltant, nPass, 9, 8] > 1) { nSiO2Count++; }

                                if (saturationAtRecovery[recovery, 2] / fUserAntiScalantSpec[scaltant, nPass, 2, 8] > 1) { nCaSO4Count++; }

                                // This is set once per row. With no rows it stays false, even
                                // though every flag below becomes true.
                                isArgoEvaluated = true;
                                // In this branch isArgoCaCO3Saturated is left alone, so only
                                // isLSIPositive reflects the CaCO3 result.
                                if (saturationAtRecovery[recovery, 1] / fUserAntiScalantSpec[scaltant, nPass, 1, 8] > 1) { nLSICount++; }
                                if (saturationAtRecovery[recovery, 3] / fUserAntiScalantSpec[scaltant, nPass, 3, 8] > 1) { nBaSO4Count++; }
                                if (saturationAtRecovery[recovery, 4] / fUserAntiScalantSpec[scaltant, nPass, 4, 8] > 1) { nSrSO4Count++; }
                                if (saturationAtRecovery[recovery, 5] / fUserAntiScalantSpec[scaltant, nPass, 5, 8] > 1) { nCaF2Count++; }
                            }

                            // For example, with three enabled rows, Fe over the limit for all
                            // three gives nFeCount 3 and sets the flag, while over for two of
                            // three leaves it false.
                            if (nFeCount == rowCount)
                            {
                                isFeSaturated = true;
                            }
                            else
                            {
                                isFeSaturated = false;
                            }
                            if (nMnCount == rowCount)
                            {
                                isMnSaturated = true;
                            }
                            else
                            {
                                isMnSaturated = false;
                            }
                            if (nCaPO4Count == rowCount)
                            {
                                isCaPO4Saturated = true;
                            }
                            else
                            {
                                isCaPO4Saturated = false;
                            }
                            if (nAlCount == rowCount)
                            {
                                isAlSaturated = true;
                            }
                            else
                            {
                                isAlSaturated = false;
                            }
                            if (nSiO2Count == rowCount)
                            {
                                isSiO2Saturated = true;
                            }
                            else
                            {
                                isSiO2Saturated = false;
                            }
                            if (nCaSO4Count == rowCount)
                            {
                                isCaSO4Saturated = true;
                            }
                            else
                            {
                                isCaSO4Saturated = false;
                            }
                            if (nLSICount == rowCount)
                            {
                                isLSIPositive = true;
                            }
                            else
                            {
                                isLSIPositive = false;
                            }
                            if (nBaSO4Count == rowCount)
                            {
                                isBaSO4Saturated = true;
                            }
                            else
                            {
                                isBaSO4Saturated = false;
                            }
                            if (nSrSO4Count == rowCount)
                            {
                                isSrSO4Saturated = true;
                            }
                            else
                            {
                                isSrSO4Saturated = false;
                            }
                            if (nCaF2Count == rowCount)
                            {
                                isCaF2Saturated = true;
                            }
                            else
                            {
                                isCaF2Saturated = false;
                            }
                        }
                    }
                }

                // The CaCO3 checks below repeat for several layouts and can set the same code more
                // than once. Setting a code twice has no extra effect. A later ClearErrors call
                // does take effect, so the order matters.
                if (nCounter == 0 || nCounter == 1 || nCounter == 2)
                {
                    // perm_LSI and perm_SDI are reused by every block below. Each block reads the
                    // streams it needs before testing.
                    double perm_LSI = 0;
                    double perm_SDI = 0;
                    // isLSIPositive comes from the stream model, or from Argo when Argo ran on
                    // this pass.
                    if (isLSIPositive)
                    {
                        if (nCounter == 0)
                        {
                            // On pass 1 the LSI and SDSI of stream 34 are used, whichever stream
                            // the pass concentrate was found to be.
                            perm_LSI = StreamsHelper.GetStreamLSI(34);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(34);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDSI); }
                        }
                        // This is a separate if rather than else-if after the pass-0 block.
                        // nCounter has one value, so at most one of the three runs.
                        if (nCounter == 1)
                        {
                            perm_LSI = StreamsHelper.GetStreamLSI(15);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                        }
                        else if (nCounter == 2)
                        {
                            perm_LSI = StreamsHelper.GetStreamLSI(25);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(25);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                        }
                    }
                    else
                    {
                        // With CaCO3 below saturation, LSI is always cleared. SDSI is cleared only
                        // when Argo actually decided, so a stream-model SDSI hit is kept
                        // otherwise.
                        if (nCounter == 0)
                        {
                            ClearErrors(ERROR_HI_LSI);
                            if (isArgoEvaluated)
                                ClearErrors(ERROR_HI_SDSI);
                        }
                        if (nCounter == 1)
                        {
                            ClearErrors(ERROR_HI_LSI_2PASS_CONC);
                            if (isArgoEvaluated)
                                ClearErrors(ERROR_HI_SDI_2PASS_CONC);
                        }
                        else if (nCounter == 2)
                        {
                            ClearErrors(ERROR_HI_LSI_3PASS_CONC);
                            if (isArgoEvaluated)
                                ClearErrors(ERROR_HI_SDI_3PASS_CONC);
                        }
                    }

                    // isArgoCaCO3Saturated spans passes. Once a CaCO3 hit is found, later passes
                    // run this block even when their own isLSIPositive is false, and a positive
                    // stream LSI or SDSI raises again the codes the else branch above has just
                    // cleared.
                    if (isArgoCaCO3Saturated)
                    {
                        if (nCounter == 0)
                        {
                            perm_LSI = StreamsHelper.GetStreamLSI(34);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(34);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDSI); }
                        }
                        if (nCounter == 1)
                        {
                            perm_LSI = StreamsHelper.GetStreamLSI(15);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                        }
                        else if (nCounter == 2)
                        {
                            perm_LSI = StreamsHelper.GetStreamLSI(25);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(25);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                        }
                    }

                    // Without an Argo option, RO1 LSI and SDSI are taken from stream 34 on every
                    // pass.
                    if (!FlowsheetData.isTwoStage)
                    {
                        // With the concentrate option, passes 1 and 2 read streams 15 and 25, and
                        // pass 0 matches neither inner branch. With the analyzer option only, pass
                        // 0 falls into neither outer branch.
                        if (FlowsheetData.isArgoConc || (FlowsheetData.isArgoAnalyzer && (nCounter == 1 || nCounter == 2)))
                        {
                            if (nCounter == 1)
                            {
                                perm_LSI = StreamsHelper.GetStreamLSI(15);
                                perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                                if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                                if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                            }
                            else if (nCounter == 2)
                            {
                                perm_LSI = StreamsHelper.GetStreamLSI(25);
                                perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(25);
                                if (perm_LSI > 0) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                                if (perm_SDI > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                            }
                        }
                        else if ((!FlowsheetData.isArgoConc) && (!FlowsheetData.isArgoAnalyzer))
                        {
                            perm_LSI = StreamsHelper.GetStreamLSI(34);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(34);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDSI); }
                        }
                    }

                    if (FlowsheetData.isTwoStage)
                    {
                        // For two-stage designs with Argo, the stage-2 LSI and SDSI codes follow
                        // isLSIPositive on both passes, read from stream 15.
                        if (FlowsheetData.isArgoConc || FlowsheetData.isArgoAnalyzer)
                        {
                            if (isLSIPositive)
                            {
                                perm_LSI = StreamsHelper.GetStreamLSI(15);
                                perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                                if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                                if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                            }
                            else
                            {
                                ClearErrors(ERROR_HI_LSI_2PASS_CONC);
                                ClearErrors(ERROR_HI_SDI_2PASS_CONC);
                            }
                        }
                    }

                    // Element class "162" in column 4 of the first element row uses stream 20 as
                    // pass-2 permeate and reports the *_PERM codes. Every other class uses stream
                    // 15 only.
                    if ((nCounter == 1) && isLSIPositive && (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc) && (!FlowsheetData.isTwoStage) && (WinflowsData.ROElementData.Rows[0][4].ToString() != "162"))
                    {
                        perm_LSI = StreamsHelper.GetStreamLSI(15);
                        perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                        if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                        if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                    }
                    else if (nCounter == 2)
                    {
                        // On pass 2 for classes other than "162", streams 15 and 25 are both
                        // tested, so the RO2 and RO3 concentrate codes can be raised together.
                        if (isLSIPositive && (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc) && (!FlowsheetData.isTwoStage) && (WinflowsData.ROElementData.Rows[0][4].ToString() != "162"))
                        {
                            double stage3LSI = 0;
                            double status3SDI = 0;

                            perm_LSI = StreamsHelper.GetStreamLSI(15);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                            stage3LSI = StreamsHelper.GetStreamLSI(25);
                            status3SDI = StreamsHelper.GetStreamStiffDavisIndex(25);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                            if (stage3LSI > 0) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                            if (status3SDI > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                        }
                    }

                    // For class "162" on pass 1, stream 20 drives the _PERM codes and stream 15
                    // the _CONC codes.
                    if ((nCounter == 1) && isLSIPositive && (FlowsheetData.isArgoAnalyzer || FlowsheetData.isArgoConc) && (!FlowsheetData.isTwoStage) && (WinflowsData.ROElementData.Rows[0][4].ToString() == "162"))
                    {
                        double conc2LSI = 0;
                        double conc2SDI = 0;

                        perm_LSI = StreamsHelper.GetStreamLSI(20);
                        conc2LSI = StreamsHelper.GetStreamLSI(15);
                        perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(20);
                        conc2SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                        if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_PERM); }
                        if (conc2LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                        if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_PERM); }
                        if (conc2SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                    }
                    else if (nCounter == 2)
                    {
                        // Unlike the branch above, this one requires the Argo concentrate option.
                        // With the analyzer option alone, the three-pass total-permeate checks are
                        // skipped.
                        if (isLSIPositive && FlowsheetData.isArgoConc && (!FlowsheetData.isTwoStage) && (WinflowsData.ROElementData.Rows[0][4].ToString() == "162"))
                        {
                            double conc2LSI = 0;
                            double conc2SDI = 0;
                            double conc3LSI = 0;
                            double conc3SDI = 0;
                            double totalPermLSI = 0;
                            double totalPermSDI = 0;

                            // Stream 30 feeds the TOTAL_PERM codes, and streams 20, 15 and 25 feed
                            // the second-pass permeate and the RO2 and RO3 concentrate codes.
                            perm_LSI = StreamsHelper.GetStreamLSI(20);
                            perm_SDI = StreamsHelper.GetStreamStiffDavisIndex(20);
                            conc2LSI = StreamsHelper.GetStreamLSI(15);
                            conc2SDI = StreamsHelper.GetStreamStiffDavisIndex(15);
                            conc3LSI = StreamsHelper.GetStreamLSI(25);
                            conc3SDI = StreamsHelper.GetStreamStiffDavisIndex(25);
                            totalPermLSI = StreamsHelper.GetStreamLSI(30);
                            totalPermSDI = StreamsHelper.GetStreamStiffDavisIndex(30);
                            if (perm_LSI > 0) { SetError(ERROR_HI_LSI_2PASS_PERM); }
                            if (conc2LSI > 0) { SetError(ERROR_HI_LSI_2PASS_CONC); }
                            if (conc3LSI > 0) { SetError(ERROR_HI_LSI_3PASS_CONC); }
                            if (totalPermLSI > 0) { SetError(ERROR_HI_LSI_TOTAL_PERM); }
                            if (perm_SDI > 0) { SetError(ERROR_HI_SDI_2PASS_PERM); }
                            if (conc2SDI > 0) { SetError(ERROR_HI_SDI_2PASS_CONC); }
                            if (conc3SDI > 0) { SetError(ERROR_HI_SDI_3PASS_CONC); }
                            if (totalPermSDI > 0) { SetError(ERROR_HI_SDI_TOTAL_PERM); }
                        }
                    }
                }

                // Each saturation flag sets or clears the code for the current pass only. Codes
                // belonging to other passes keep their state.
                if (isCaSO4Saturated)
                {
                    // An nCounter outside 0 to 2 would change nothing here, but the loop bound
                    // already rules that out.
                    if (nCounter == 0)
                        SetError(ERROR_HI_CASO4);
                    else if (nCounter == 1)
                        SetError(ERROR_HI_CASO4_2);
                    else if (nCounter == 2)
                        SetError(ERROR_HI_CASO4_3);
                }
                else
                {
                    if (nCounter == 0)
                        ClearErrors(ERROR_HI_CASO4);
                    else if (nCounter == 1)
                        ClearErrors(ERROR_HI_CASO4_2);
                    else if (nCounter == 2)
                        ClearErrors(ERROR_HI_CASO4_3);
                }

                if (isSiO2Saturated)
                {
                    if (nCounter == 0)
                        SetError(ERROR_HI_SIO2);
                    else if (nCounter == 1)
                        SetError(ERROR_HI_SIO2_2);
                    else if (nCounter == 2)
                        SetError(ERROR_HI_SIO2_3);
                }
                else
                {
                    if (nCounter == 0)
                        ClearErrors(ERROR_HI_SIO2);
                    else if (nCounter == 1)
                        ClearErrors(ERROR_HI_SIO2_2);
                    else if (nCounter == 2)
                        ClearErrors(ERROR_HI_SIO2_3);
                }

                if (isBaSO4Saturated)
                {
                    if (nCounter == 0)
                        SetError(ERROR_HI_BASO4);
                    else if (nCounter == 1)
                        SetError(ERROR_HI_BASO4_2);
                    else if (nCounter == 2)
                        SetError(ERROR_HI_BASO4_3);
                }
                else
                {
                    if (nCounter == 0)
                        ClearErrors(ERROR_HI_BASO4);
                    else if (nCounter == 1)
                        ClearErrors(ERROR_HI_BASO4_2);
                    else if (nCounter == 2)
                        ClearErrors(ERROR_HI_BASO4_3);
                }

                if (isSrSO4Saturated)
                {
                    if (nCounter == 0)
                        SetError(ERROR_HI_SRSO4);
                    else if (nCounter == 1)
                        SetError(ERROR_HI_SRSO4_2);
                    else if (nCounter == 2)
                        SetError(ERROR_HI_SRSO4_3);
                }
                else
                {
                    if (nCounter == 0)
                        ClearErrors(ERROR_HI_SRSO4);
                    else if (nCounter == 1)
                        ClearErrors(ERROR_HI_SRSO4_2);
                    else if (nCounter == 2)
                        ClearErrors(ERROR_HI_SRSO4_3);
                }

                if (isCaF2Saturated)
                {
                    if (nCounter == 0)
                        SetError(ERROR_HI_CAF2);
                    else if (nCounter == 1)
                        SetError(ERROR_HI_CAF2_2);
                    else if (nCounter == 2)
                        SetError(ERROR_HI_CAF2_3);
                }
                else
                {
                    if (nCounter == 0)
                        ClearErrors(ERROR_HI_CAF2);
                    else if (nCounter == 1)
                        ClearErrors(ERROR_HI_CAF2_2);
                    else if (nCounter == 2)
                        ClearErrors(ERROR_HI_CAF2_3);
                }

                // Fe, Mn, Al and CaHPO4 come only from Argo. They are updated only on the pass
                // where Argo was evaluated.
                if (FlowsheetData.isArgoConc || FlowsheetData.isArgoAnalyzer)
                {
                    // This mirrors the pass condition that runs Argo, so the flags set here come
                    // from that pass's results and not from the false defaults.
                    if ((nCounter == 0) && (!FlowsheetData.isTwoStage))
                    {
                        if (isFeSaturated)
                            SetError(ERROR_HI_Fe);
                        else
                            ClearErrors(ERROR_HI_Fe);

                        if (isMnSaturated)
                            SetError(ERROR_HI_Mn);
                        else
                            ClearErrors(ERROR_HI_Mn);

                        if (isAlSaturated)
                            SetError(ERROR_HI_Al);
                        else
                            ClearErrors(ERROR_HI_Al);

                        if (isCaPO4Saturated)
                            SetError(ERROR_HI_CAPO4);
                        else
                            ClearErrors(ERROR_HI_CAPO4);
                    }
                    else if ((FlowsheetData.isTwoStage) && (nCounter == 1))
                    {
                        if (isFeSaturated)
                            SetError(ERROR_HI_Fe);
                        else
                            ClearErrors(ERROR_HI_Fe);

                        if (isMnSaturated)
                            SetError(ERROR_HI_Mn);
                        else
                            ClearErrors(ERROR_HI_Mn);

                        if (isAlSaturated)
                            SetError(ERROR_HI_Al);
                        else
                            ClearErrors(ERROR_HI_Al);

                        if (isCaPO4Saturated)
                            SetError(ERROR_HI_CAPO4);
                        else
                            ClearErrors(ERROR_HI_CAPO4);
                    }
                }

                // For a two-stage design with Argo, saturation is reported only through the
                // stage-2 codes, so the RO1 versions are cleared on every pass.
                if (FlowsheetData.isTwoStage && (FlowsheetData.isArgoConc || FlowsheetData.isArgoAnalyzer))
                {
                    ClearErrors(ERROR_HI_LSI);
                    ClearErrors(ERROR_HI_SDSI);
                    ClearErrors(ERROR_HI_CAF2);
                    ClearErrors(ERROR_HI_CASO4);
                    ClearErrors(ERROR_HI_SRSO4);
                    ClearErrors(ERROR_HI_SIO2);
                    ClearErrors(ERROR_HI_BASO4);
                }

                // These are the banks of the current RO. For two-stage pass 1 this is the second
                // RO, even though nFeedStream points at the first RO's feed.
                nNumBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[nCounter]);
                // FeedPH is the pH of nFeedStream, so in two-stage stage 2 the element pH checks
                // use the first RO's feed pH.
                FeedPH = StreamsHelper.GetStreampH(nFeedStream);

                /* average permeate flux of the pass */
                float fTotalArea = 0;
                for (int nBank = 0; nBank < nNumBanks; nBank++)
                {
                    // Total membrane area is the sum over banks of element area × elements per
                    // vessel × vessels. Example: 37 × 6 × 10 = 2220 for one bank.
                    fTotalArea += Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[nCounter], nBank), "Area")) * RODataHelper.GetROStageElements(RODataHelper.roData[nCounter], nBank) * RODataHelper.GetROStageVessels(RODataHelper.roData[nCounter], nBank);
                }
                // Stream 46 (first pass) or 47 (later passes) is added to the permeate flow before
                // dividing by the area. A total area of 0 makes the float division give infinity
                // or NaN rather than throw.
                float fAverageFlux = (StreamsHelper.GetStreamFlow(RODataHelper.GetROPermStream(RODataHelper.roData[nCounter])) + (nCounter == 0 ? StreamsHelper.GetStreamFlow(46) : StreamsHelper.GetStreamFlow(47))) / fTotalArea;
                // The flux is converted with unit code 1, the same code used for fMaxFlux, and
                // GetValue turns it back into a float.
                fAverageFlux = Utilities.GetValue(UnitHelper.ToIntFlux(fAverageFlux, 1));
                // The test is strict, so an average flux exactly at the limit passes.
                if (fAverageFlux > fMaxFlux)
                {
                    // Source 1 selects the RO-permeate code, and any other source the raw-water
                    // code.
                    if (FeedSource != 1)
                        SetError(ERROR_HI_PERM_FLUX);
                    else
                        SetError(ERROR_HI_PERM_FLUX_ROPERM);
                }

                for (int nBank = 0; nBank < nNumBanks; nBank++)
                {
                    // nNumElements is the number of elements per vessel in this bank, so each
                    // inner loop walks one vessel's elements with module 0 first.
                    nNumElements = RODataHelper.GetROStageElements(RODataHelper.roData[nCounter], nBank);
                    nElementNumber = RODataHelper.GetROStageElementID(RODataHelper.roData[nCounter], nBank);

                    /* check minimum transmembrane pressure */
                    dMinPress = UnitHelper.ToExtPres(Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "pressureMin")), UnitHelper.PresUnit);
                    // Checks net pressure (feed minus stage back pressure) for each element
                    // against the element minimum. Only the first element below the minimum in
                    // each bank is recorded.
                    for (int nCount = 0; nCount < nNumElements; nCount++)
                    {
                        dPress = UnitHelper.ToExtPres(RODataHelper.GetROModuleFeedPress(RODataHelper.roData[nCounter], nBank, nCount), UnitHelper.PresUnit);
                        dBackPress = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[nCounter], nBank), UnitHelper.PresUnit);
                        // For example, a feed of 10, a back pressure of 2 and a minimum of 9 give
                        // a net 8, which is below 9 and raises ERROR_LO_PRES. A net equal to the
                        // minimum passes.
                        if (dMinPress > dPress - dBackPress)
                        {
                            SetError(ERROR_LO_PRES);
                            // RO and Stage record this bank. A later hit in any check that writes
                            // them overwrites the values.
                            RO = nCounter + 1;
                            Stage = nBank + 1;
                            break;
                        }
                    }

                    // dTemperature depends only on the pass and layout, but it is read again for
                    // every bank.
                    double dTemperature = 0;
                    // Each pass reads the temperature of its own feed stream. Any other layout and
                    // pass combination leaves 0, which passes both checks.
                    if (nCounter == 0)
                        dTemperature = WinflowsData.streams[6].Temperature;
                    else if (nCounter == 1 && FlowsheetData.isTwoPass)
                        dTemperature = WinflowsData.streams[14].Temperature;
                    else if (nCounter == 1 && FlowsheetData.isTwoStage)
                        dTemperature = WinflowsData.streams[16].Temperature;
                    else if (nCounter == 2)
                        dTemperature = WinflowsData.streams[24].Temperature;

                    // The test is strict, so a temperature exactly equal to MaxTemperature passes.
                    if (Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "MaxTemperature")) < dTemperature)
                        SetError(ERROR_HI_TEMP);

                    // A temperature above 70 is flagged whatever the element's own rating.
                    if (dTemperature > 70)
                        SetError(ERROR_HI_TEMP);

                    /* calculate p/v/t pressure limit */
                    dPVTPress = UnitHelper.ToExtPres(Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "MaxPress")), UnitHelper.PresUnit);
                    dPVTCoef0 = Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "coinPvsT"));
                    dPVTCoef1 = Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "c1inPvsT"));
                    dPVTCoef2 = Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "c2inPvsT"));
                    dPVTCoef3 = Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "c3inPvsT"));
                    // For elements flagged for high-temperature derating, the pressure limit
                    // becomes a cubic in feed temperature. This applies only when the temperature
                    // is strictly between maxTforMaxP and MaxTemperature; otherwise MaxPress
                    // applies. Example: c0=1000, c1=-10, c2=c3=0 at 40 gives 600.
                    if (Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "HighPvsTElem")) == 1)
                    {
                        // This window uses Globals.Temperature, not the dTemperature read for the
                        // pass above.
                        if (Globals.Temperature > Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "maxTforMaxP")) && Globals.Temperature < Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "MaxTemperature")))
                        {
                            dPVTPress = UnitHelper.ToExtPres(dPVTCoef0 + dPVTCoef1 * Globals.Temperature + dPVTCoef2 * Math.Pow(Globals.Temperature, 2) + dPVTCoef3 * Math.Pow(Globals.Temperature, 3), UnitHelper.PresUnit);
                        }
                    }

                    // Two-stage checks the pressure of every bank of both ROs here. Because this
                    // sits inside the bank loop, the full scan repeats once per bank of the
                    // current pass.
                    if (FlowsheetData.isTwoStage)
                    {
                        // This is fixed at 2 because a two-stage design has exactly two ROs in
                        // roData.
                        int tempRONumber = 2;
                        int tempRONumberCounter = 0;
                        while (tempRONumberCounter < tempRONumber)
                        {
                            int tempnNumBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[tempRONumberCounter]);
                            int tempCounter = 0;
                            while (tempCounter < tempnNumBanks)
                            {
                                int tempnNumElements = RODataHelper.GetROStageElements(RODataHelper.roData[tempRONumberCounter], tempCounter);
                                int tempnElementNumber = RODataHelper.GetROStageElementID(RODataHelper.roData[tempRONumberCounter], tempCounter);
                                /* calculate p/v/t pressure limit */
                                dPVTPress = UnitHelper.ToExtPres(Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "MaxPress")), UnitHelper.PresUnit);
                                dPVTCoef0 = Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "coinPvsT"));
                                dPVTCoef1 = Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "c1inPvsT"));
                                dPVTCoef2 = Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "c2inPvsT"));
                                dPVTCoef3 = Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "c3inPvsT"));
                                if (Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "HighPvsTElem")) == 1)
                                {
                                    // The temperature ceiling here is read from nElementNumber
                                    // (the outer bank's element), while the coefficients come from
                                    // tempnElementNumber.
                                    if (Globals.Temperature > Utilities.GetValue(DataHelper.GetElementData(tempnElementNumber, "maxTforMaxP")) && Globals.Temperature < Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "MaxTemperature")))
                                    {
                                        dPVTPress = UnitHelper.ToExtPres(dPVTCoef0 + dPVTCoef1 * Globals.Temperature + dPVTCoef2 * Math.Pow(Globals.Temperature, 2) + dPVTCoef3 * Math.Pow(Globals.Temperature, 3), UnitHelper.PresUnit);
                                    }
                                }
                                for (int tempCount = 0; tempCount < tempnNumElements; tempCount++)
                                {
                                    dPress = UnitHelper.ToExtPres(RODataHelper.GetROModuleFeedPress(RODataHelper.roData[tempRONumberCounter], tempCounter, tempCount), UnitHelper.PresUnit);
                                    dBackPress = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[tempRONumberCounter], tempCounter), UnitHelper.PresUnit);
                                    // The net pressure is defined as in the TMP check, feed minus
                                    // stage back pressure, and here it is compared against the
                                    // element's pressure limit.
                                    if (dPVTPress < dPress - dBackPress)
                                    {
                                        SetError(ERROR_HI_PRESS);
                                        RO = tempRONumberCounter + 1;
                                        Stage = tempCounter + 1;
                                        // break leaves only this bank's element loop, so the next
                                        // bank of the same RO is still checked.
                                        break;
                                    }
                                }
                                tempCounter = tempCounter + 1;
                            }
                            tempRONumberCounter = tempRONumberCounter + 1;
                        }
                    }
                    else
                    {
                        /* check element pressures */
                        for (int nCount = 0; nCount < RODataHelper.GetROStageElements(RODataHelper.roData[nCounter], nBank); nCount++)
                        {
                            dPress = UnitHelper.ToExtPres(RODataHelper.GetROModuleFeedPress(RODataHelper.roData[nCounter], nBank, nCount), UnitHelper.PresUnit);
                            dBackPress = UnitHelper.ToExtPres(RODataHelper.GetROStageBackPress(RODataHelper.roData[nCounter], nBank), UnitHelper.PresUnit);
                            // For example, a limit of 41, a feed of 43 and a back pressure of 1
                            // give a net 42, which is above 41 and raises ERROR_HI_PRESS. A net
                            // equal to the limit passes.
                            if (dPVTPress < dPress - dBackPress)
                            {
                                SetError(ERROR_HI_PRESS);
                                RO = nCounter + 1;
                                Stage = nBank + 1;
                                break;
                            }
                        }
                    }

                    // Limits of 0 or less mean the element record has no value, and these built-in
                    // defaults are used instead.
                    dStageDP = RODataHelper.GetROStageDP(RODataHelper.roData[nCounter], nBank);
                    dMaxVesselDP = Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "MaxVesselDP"));
                    /* use default if not valid */
                    if (dMaxVesselDP <= 0)
                        dMaxVesselDP = 4.084411164057182;
                    // The test is strict, so a stage DP equal to the limit passes.
                    if (dStageDP > dMaxVesselDP)
                        SetError(ERROR_HI_DP);

                    dMaxDP = Utilities.GetValue(DataHelper.GetElementData(nElementNumber, "MaxDP"));
                    /* use default if not valid */
                    if (dMaxDP <= 0)
                        dMaxDP = 1.0211027910142956;
                    // Only the first element of the bank (module 0) is checked against the element
                    // DP limit.
                    dElementDP = RODataHelper.GetROModuleDP(RODataHelper.roData[nCounter], nBank, 0);
                    if (dElementDP > dMaxDP)
                        SetError(ERROR_HI_ELEMDP);

                    /* check feed pH against the element type */
                    nType = Convert.ToInt16(DataHelper.GetElementData(nElementNumber, "nType"));
                    // pH windows by element type: these types allow 3–9, types 3 and 8 allow
                    // 5–6.5, and every other type allows 2–11. The endpoints are accepted.
                    if ((nType == 2) | (nType == 9) | (nType == 10) | (nType == 23) | (nType == 24) | ((nType >= 37) && (nType <= 40)))
                    {
                        // For example, a type-38 element at pH 9.5 is flagged, while pH 9.0
                        // passes.
                        if ((FeedPH < 3) | (FeedPH > 9))
                            SetError(ERROR_HI_PH);
                    }
                    else if ((nType == 3) | (nType == 8))
                    {
                        // For example, pH 6.5 passes for types 3 and 8, and pH 6.6 raises
                        // ERROR_HI_PH.
                        if ((FeedPH < 5) | (FeedPH > 6.5))
                            SetError(ERROR_HI_PH);
                    }
                    else
                    {
                        if ((FeedPH < 2) | (FeedPH > 11))
                            SetError(ERROR_HI_PH);
                    }

                    /* check element recovery against flux */
                    for (nOS = 0; nOS < nNumElements; nOS++)
                    {
                        // Element recovery is permeate over feed for that element. A feed flow of
                        // 0 gives infinity or NaN, which fails every comparison below.
                        dRecovery = RODataHelper.GetROModulePermFlow(RODataHelper.roData[nCounter], nBank, nOS) / RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS);
                        // Module flux is stored scaled by 1000. It is unscaled and converted to
                        // the external unit before the 12 and 18 comparisons.
                        dFlux = RODataHelper.GetROModuleFlux(RODataHelper.roData[nCounter], nBank, nOS) / 1000d;
                        dFlux = UnitHelper.ToExtFlux(dFlux, 1);
                        // Exactly 18 falls in this branch and exactly 12 in the next, so every
                        // flux falls into exactly one of the three ranges.
                        if (dFlux >= 18)
                        {
                            // Recovery is a fraction here, so it is multiplied by 100 to compare
                            // with the percentage limits. Example: 0.15 → 15 against a limit of
                            // 13.
                            if (dRecovery * 100 > fMaxRecStage1at18GFD)
                            {
                                if (FeedSource != 1)
                                {
                                    SetError(ERROR_HI_RECOVERY_AT_18_GFD);
                                    HighRecRO = nCounter + 1;
                                    HighRecStage = nBank + 1;
                                    HighRecElem = nOS + 1;
                                }
                                else
                                {
                                    SetError(ERROR_HI_RECOVERY_AT_18_GFD_ROPERM);
                                    HighRecRO = nCounter + 1;
                                    HighRecStage = nBank + 1;
                                    HighRecElem = nOS + 1;
                                }
                                // Each break ends the element scan for this bank, so only the
                                // first element over the limit is reported and recorded in
                                // HighRec*.
                                break;
                            }
                        }
                        // If the 18 test above did not break, a flux of 18 or more fails this
                        // test, and the loop moves on to the next element.
                        if (dFlux <= 12)
                        {
                            if (dRecovery * 100 > fMaxRecStage1at12GFD)
                            {
                                if (FeedSource != 1)
                                {
                                    SetError(ERROR_HI_RECOVERY_AT_12_GFD);
                                    HighRecRO = nCounter + 1;
                                    HighRecStage = nBank + 1;
                                    HighRecElem = nOS + 1;
                                }
                                else
                                {
                                    SetError(ERROR_HI_RECOVERY_AT_12_GFD_ROPERM);
                                    HighRecRO = nCounter + 1;
                                    HighRecStage = nBank + 1;
                                    HighRecElem = nOS + 1;
                                }
                                break;
                            }
                        }
                        // The strict bounds leave 12 and 18 to the branches above.
                        if (dFlux > 12 && dFlux < 18)
                        {
                            // Between 12 and 18 the recovery limit is interpolated linearly.
                            // Example: limits 10 at 12 and 16 at 18, flux 15 → 10 + 3×6/6 = 13.
                            double tempRecovery = fMaxRecStage1at12GFD + ((dFlux - 12) * (fMaxRecStage1at18GFD - fMaxRecStage1at12GFD) / 6);
                            if (dRecovery * 100 > tempRecovery)
                            {
                                if (FeedSource != 1)
                                {
                                    SetError(ERROR_HI_RECOVERY_BET_12_18_GFD);
                                    HighRecRO = nCounter + 1;
                                    HighRecStage = nBank + 1;
                                    HighRecElem = nOS + 1;
                                }
                                else
                                {
                                    SetError(ERROR_HI_RECOVERY_BET_12_18_GFD_ROPERM);
                                    HighRecRO = nCounter + 1;
                                    HighRecStage = nBank + 1;
                                    HighRecElem = nOS + 1;
                                }
                                break;
                            }
                        }
                    }

                    /* check feedflow rate */
                    float eleDiameter = Utilities.GetValue(DataHelper.GetElementData(RODataHelper.GetROStageElementID(RODataHelper.roData[nCounter], nBank), "ElementDiameter"));
                    if (eleDiameter == 16)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            // The solute weight percent of the element's feed ions is used for
                            // both the density and the water-fraction divisor.
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            // Density uses the global feed temperature for every element, not a
                            // per-pass value.
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            // The catalogue stores 2.5-inch elements as 2. The value is mapped
                            // back here so it matches the 2.5 branch.
                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            // Feed flow is divided by density and by the water fraction. Example:
                            // 3.5 wt% solute gives a divisor of 0.965, so the flow compared is
                            // about 3.6% higher before density.
                            Double flow2 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) / density2 / (1 - 0.01f * userSalt2);

                            // diameter2 is read for the same element as eleDiameter, so this test
                            // matches the outer one.
                            if (diameter2 == 16)
                            {
                                if (flow2 > fMaxFeedFlowBank1)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_FEED_FLOW_16_DIA);
                                    else
                                        SetError(ERROR_HI_FEED_FLOW_16_DIA_ROPERM);
                                    // break stops at the first element over the limit in this
                                    // bank, so one bank raises the code at most once.
                                    break;
                                }
                            }
                        }
                    }
                    /*******8 inch***************/
                    if (eleDiameter == 8)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            Double flow2 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) / density2 / (1 - 0.01f * userSalt2);

                            if (diameter2 == 8)
                            {
                                if (flow2 > fMaxFeedFlowBank2)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_FEED_FLOW_8_DIA);
                                    else
                                        SetError(ERROR_HI_FEED_FLOW_8_DIA_ROPERM);
                                    // Only the first 8-inch element over the limit in the bank is
                                    // reported.
                                    break;
                                }
                            }
                        }
                    }
                    /*******4 inch***************/
                    if (eleDiameter == 4)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            Double flow2 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) / density2 / (1 - 0.01f * userSalt2);

                            if (diameter2 == 4)
                            {
                                if (flow2 > fMaxFeedFlowBank3)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_FEED_FLOW_4_DIA);
                                    else
                                        SetError(ERROR_HI_FEED_FLOW_4_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    /*******2.5 inch*************/
                    if (eleDiameter == 2)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleFeedIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;
                            Double flow2 = RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) / density2 / (1 - 0.01f * userSalt2);

                            // After the remap, diameter2 holds 2.5, which a float represents
                            // exactly, so the comparison with the double 2.5 holds.
                            if (diameter2 == 2.5)
                            {
                                if (flow2 > fMaxFeedFlowBank4)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_FEED_FLOW_25_DIA);
                                    else
                                        SetError(ERROR_HI_FEED_FLOW_25_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }


                    /*******16 inch***************/
                    if (eleDiameter == 16)
                    {
                        // These loops check the minimum concentrate flow. The names say "HI", but
                        // the test is flow below the minimum.
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            // Uses the element's concentrate ions, not its feed ions, because
                            // density and solute fraction must describe the concentrate.
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            // Concentrate flow is the element's feed flow minus its permeate flow,
                            // adjusted the same way as the feed flow above.
                            Double flow2 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[nCounter], nBank, nOS)) / density2 / (1 - 0.01f * userSalt2);

                            if (diameter2 == 16)
                            {
                                // The test is strict, so a concentrate flow equal to the minimum
                                // passes.
                                if (flow2 < fMinConcFlowBank1)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_CONC_FLOW_16_DIA);
                                    else
                                        SetError(ERROR_HI_CONC_FLOW_16_DIA_ROPERM);
                                    // The first element below the minimum ends the scan for this
                                    // bank.
                                    break;
                                }
                            }
                        }
                    }
                    /*******8 inch***************/
                    if (eleDiameter == 8)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            Double flow2 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[nCounter], nBank, nOS)) / density2 / (1 - 0.01f * userSalt2);

                            if (diameter2 == 8)
                            {
                                if (flow2 < fMinConcFlowBank2)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_CONC_FLOW_8_DIA);
                                    else
                                        SetError(ERROR_HI_CONC_FLOW_8_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    /*******4 inch***************/
                    if (eleDiameter == 4)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            Double flow2 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[nCounter], nBank, nOS)) / density2 / (1 - 0.01f * userSalt2);

                            if (diameter2 == 4)
                            {
                                if (flow2 < fMinConcFlowBank3)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_CONC_FLOW_4_DIA);
                                    else
                                        SetError(ERROR_HI_CONC_FLOW_4_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }
                    /*******2.5 inch*************/
                    if (eleDiameter == 2)
                    {
                        for (nOS = 0; nOS < nNumElements; nOS++)
                        {
                            float userSalt2 = 0f;
                            float density2 = 0f;
                            float diameter2 = 0f;
                            userSalt2 = Convert.ToSingle(Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModuleConcIons(RODataHelper.roData[nCounter], nBank, nOS))));
                            density2 = (float)Chemistry.DensityFromMolal(userSalt2, Globals.Temperature);
                            diameter2 = Convert.ToSingle(DataHelper.GetElementData(RODataHelper.roData[nCounter].stage[nBank].elementID, "ElementDiameter"));

                            if (diameter2 == 2)
                                diameter2 = 2.5f;

                            Double flow2 = (RODataHelper.GetROModuleFeedFlow(RODataHelper.roData[nCounter], nBank, nOS) - RODataHelper.GetROModulePermFlow(RODataHelper.roData[nCounter], nBank, nOS)) / density2 / (1 - 0.01f * userSalt2);

                            if (diameter2 == 2.5)
                            {
                                if (flow2 < fMinConcFlowBank4)
                                {
                                    if (FeedSource != 1)
                                        SetError(ERROR_HI_CONC_FLOW_25_DIA);
                                    else
                                        SetError(ERROR_HI_CONC_FLOW_25_DIA_ROPERM);
                                    break;
                                }
                            }
                        }
                    }

                    /* check lead element flux */
                    nOS = 0;
                    // Only the first element of each bank is compared against the lead element
                    // flux limit.
                    while (nOS < nNumElements)
                    {
                        // Only the /1000 unscaling is applied here, not the ToExtFlux step used in
                        // the recovery check. The limit it meets was converted with ToIntFlux at
                        // unit code 1.
                        dFlux = RODataHelper.GetROModuleFlux(RODataHelper.roData[nCounter], nBank, nOS) / 1000d;
                        // Later elements are read here but not compared.
                        if (nOS == 0)
                        {
                            if (dFlux > fLeadElementFluxMax)
                            {
                                if (FeedSource != 1)
                                    SetError(ERROR_HI_LEAD_ELEM_FLUX);
                                else
                                    SetError(ERROR_HI_LEAD_ELEM_FLUX_ROPERM);
                            }
                        }

                        nOS = nOS + 1;
                    }

                    /* check element permeate flow is not 0 */
                    for (int nCount3 = 0; nCount3 < nNumElements; nCount3++)
                    {
                        double dPermFlow = RODataHelper.GetROModulePermFlow(RODataHelper.roData[nCounter], nBank, nCount3);
                        double wt;
                        // wt is the permeate's solute weight percent. The density follows from it
                        // at the global temperature.
                        wt = Chemistry.WeightPercentSolute(Chemistry.CalculateGramSolutePerKgWater(RODataHelper.GetROModulePermIons(RODataHelper.roData[nCounter], nBank, nCount3)));

                        Double densiOfpro = 0; densiOfpro = Chemistry.DensityFromMolal(wt, Globals.Temperature);
                        // The permeate flow is adjusted for density and unit before the exact zero
                        // test, so only a flow of exactly 0 is flagged.
                        dPermFlow = dPermFlow / densiOfpro;
                        dPermFlow = UnitHelper.ToExtFlow(dPermFlow, UnitHelper.FlowUnit);
                        // The comparison is exact, so a very small but non-zero flow is not
                        // flagged.
                        if (dPermFlow == 0)
                        {
                            // One code covers all elements, so it means at least one element has
                            // zero permeate, without saying which.
                            SetError(ERROR_ELEMENT_PERM_FLOW);
                        }
                    }
                }

                // Slot 30 is ERROR_RESET and slot 0 is ERROR_MASTER. A design whose only other
                // flag is the balancing note still counts as valid. Example: reset plus one more
                // code gives a count of 2, which is invalid.
                if (boolError[30] && boolError[0])
                {
                    nErrorCount = 0;
                    // This counts every raised slot from 1 upward, including slot 30 itself, so a
                    // count of 1 means the reset note is the only flag.
                    for (nOS = 1; nOS < MAX_ERRORS; nOS++)
                    {
                        if (boolError[nOS])
                            nErrorCount = nErrorCount + 1;
                    }

                    if (nErrorCount > 1)
                        functionReturnValue = false;
                    else
                        functionReturnValue = true;

                }
                else if (!boolError[30] && boolError[0])
                {
                    functionReturnValue = false;
                }
                else
                    functionReturnValue = true;

                // Each pass overwrites the result from the previous one. The final answer comes
                // from the scan after the loop.
                nCounter = nCounter + 1;
            }

            // The master flag is rebuilt from all other flags. That is needed because ClearErrors
            // does not reset it when it clears the last active code.
            boolError[0] = false;
            // This scans slots 1 to 199 in order and stops at the first raised one.
            for (nCounter = 1; nCounter < MAX_ERRORS; nCounter++)
            {
                if (boolError[nCounter])
                {
                    boolError[0] = true;
                    functionReturnValue = false;
                    break;
                }
                // This runs on every iteration until a set flag is found. The result is therefore
                // true only if no slot from 1 upward is set.
                functionReturnValue = true;
            }

            // Low TMP (152), pH (26), pressure (23), vessel DP (24) and element DP (27) always
            // mark the design as fatal. This runs after the master scan, but each of these codes
            // has already made the result false.
            if ((boolError[152] || boolError[26] || boolError[23] || boolError[24]) || boolError[27])
            {
                // Because this comes after the scan, ERROR_FATAL is raised without another look at
                // the master flag, which these codes have already set.
                boolError[1] = true;
            }

            return functionReturnValue;

        }

        /// <summary>
        /// Checks the EDI feed against fixed mg/l limits: boron 0.3, and H2S, Fe and Mn 0.01 each.
        /// The limits are exclusive, so a value exactly at the limit passes. The rows are read by
        /// fixed position in the composition table.
        /// </summary>
        private static void ValidateFeedReq(DataTable strmEDI)
        {
            if (Convert.ToDouble(strmEDI.Rows[16]["mg/l"]) > 0.3)
            {
                SetError(ERROR_HI_BORON);
            }
            else
            {
                // Every branch either sets or clears, so each call fully decides these four flags
                // whatever their earlier state.
                ClearErrors(ERROR_HI_BORON);
            }
            // For example, 0.01 mg/l passes and 0.011 raises ERROR_HI_H2S.
            if (Convert.ToDouble(strmEDI.Rows[18]["mg/l"]) > 0.01)
            {
                SetError(ERROR_HI_H2S);
            }
            else
            {
                ClearErrors(ERROR_HI_H2S);
            }
            if (Convert.ToDouble(strmEDI.Rows[7]["mg/l"]) > 0.01)
            {
                SetError(ERROR_HI_FE);
            }
            else
            {
                ClearErrors(ERROR_HI_FE);
            }
            if (Convert.ToDouble(strmEDI.Rows[8]["mg/l"]) > 0.01)
            {
                SetError(ERROR_HI_MN);
            }
            else
            {
                ClearErrors(ERROR_HI_MN);
            }
        }

        /// <summary>
        /// Builds saturation results for the last concentrate of the given pass. The last bank and
        /// its last element supply the pH and ions.
        /// </summary>
        private static ArrayList CalculateSaturation(int pass, int recovery)
        {
            // pass indexes roData directly. A pass with no banks makes the nNumBanks - 1 indexes
            // below out of range.
            int nNumBanks = RODataHelper.GetRONumBanks(RODataHelper.roData[pass]);
            // nStagesOut is the element count of the last bank, so nStagesOut - 1 is its last
            // element.
            int nStagesOut = RODataHelper.GetROStageElements(RODataHelper.roData[pass], nNumBanks - 1);
            // This is the concentrate pH of the last element of the last bank, and it is used as
            // the pH for the saturation call.
            float fConcentratepH = RODataHelper.GetROModuleConcPH(RODataHelper.roData[pass], nNumBanks - 1, nStagesOut - 1);
            double[] IonArray = new double[34];
            // Copies exactly 34 ion values. The source array must hold at least that many, or
            // Array.Copy throws.
            Array.Copy(RODataHelper.GetROStageConcIons(RODataHelper.roData[pass], nNumBanks - 1), IonArray, 34);
            // The 34 ion values become a composition table so TDS can be computed from it.
            DataTable dtStreamUpdate = StreamsHelper.GetStreamCompositionForOutput(IonArray);
            // The TDS comes back through GetValue as a float and is widened to double for the
            // saturation call.
            float tdsConc = Utilities.GetValue(Utilities.CalculateTDS(dtStreamUpdate, 2));
            // The global feed temperature is used, and recovery is passed through unchanged.
            ArrayList arrSaturation = Utilities.CalculateSaturation(IonArray,
                Globals.Temperature, fConcentratepH, Convert.ToDouble(tdsConc), recovery);
            // The loop stops at Count - 1, so the last entry keeps any "%" it has. For example,
            // with five entries, indices 0 to 3 are stripped.
            for (int i = 0; i < arrSaturation.Count - 1; i++)
            {
                // Strips "%" so callers can parse the entries as numbers.
                arrSaturation[i] = arrSaturation[i].ToString().Replace("%", "").Trim();
            }
            return arrSaturation;
        }

        #endregion

    }
}
