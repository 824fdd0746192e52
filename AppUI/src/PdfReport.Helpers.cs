/*
 * Helpers for the PDF report that compute a stream's TDS from ion values, round flows to two
 * decimals, build iTextSharp table cells with a given span, alignment, border and optional fill,
 * and decide which report sections to emit. CheckReportOptions first sets the section flags from
 * the executable's app settings. It then lets FlowsheetData override them, so sections for absent
 * equipment are switched off.
 */
using System;
using System.Configuration;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;
using WinflowsCalcDLL.Utility;
using Utilities = WinflowsCalcDLL.Utility.Utilities;

namespace AppUI
{
    partial class PdfReport
    {
        /// <summary>
        /// Turns the ion array into an output stream composition, computes TDS from it with the
        /// argument 2, and narrows the result to float through Utilities.GetValue.
        /// </summary>
        private float GetBankTDS(double[] ions)
        {
            float TDS = 0;
            TDS = Utilities.GetValue(Utilities.CalculateTDS(StreamsHelper.GetStreamCompositionForOutput(ions), 2)); //溶解性固形物
            return TDS;
        }

        /// <summary>
        /// Every branch parses the same two-decimal string, so the result is the input rounded to
        /// two places. For example, 1234.567 formats as "1234.57"; Substring(3) is "4.57", which is
        /// not above 5, so 1234.57 is returned. Likewise 12.345 becomes "12.35", the check sees
        /// "5", and the result is 12.35. Any parse or index exception is swallowed and 0 is
        /// returned.
        /// </summary>
        private double Get3digitVal(double dblDigit3Flow)
        {
            double dblFlow = 0;
            string strDigitFlow = string.Empty;
            string str3Digits = string.Empty;
            string digits3Flow = string.Empty;

            try
            {
                str3Digits = dblDigit3Flow.ToString("0.00");
                string[] strSplit = str3Digits.Split(new Char[] { '.' });
                if (strSplit[0].Length > 3)
                {
                    if (Convert.ToDouble(str3Digits.Substring(3)) > 5)
                    {
                        dblFlow = Convert.ToDouble(str3Digits);

                    }
                    else
                    {
                        strDigitFlow = str3Digits;
                        dblFlow = Convert.ToDouble(strDigitFlow);
                    }
                }
                else
                {
                    if (Convert.ToDouble(strSplit[1].Substring(1)) > 5)
                    {
                        dblFlow = Convert.ToDouble(str3Digits);

                    }
                    else if (str3Digits == "0")
                    {
                        digits3Flow = dblDigit3Flow.ToString("0.00");
                        dblFlow = Convert.ToDouble(digits3Flow);
                    }
                    else
                        dblFlow = Convert.ToDouble(str3Digits);
                }
            }
            catch (Exception)
            {

            }

            return dblFlow;
        }

        /// <param name="cellBorder">보더결정 NOBORDER=0 ,BORDER=15</param>
        private PdfPCell WriteCellByCell(string CellValue, Font cellfont, int colSpan, int cellalignH, int cellalignV, int cellBorder)
        {
            PdfPCell pcell = new PdfPCell(new Phrase(CellValue, cellfont));
            pcell.Colspan = colSpan;
            pcell.HorizontalAlignment = cellalignH;
            pcell.VerticalAlignment = cellalignV;
            pcell.Border = cellBorder;
            return pcell;
        }

        /// <summary>
        /// Unlike the other overload, cellBorder here is a flag: 0 clears the border, 1 maps to 15,
        /// and any other value keeps the cell's default border. Likewise, cellColor values other
        /// than 1 and 2 keep the default background.
        /// </summary>
        private PdfPCell WriteCellByCell(string CellValue, Font cellfont, int colSpan, int cellalignH, int cellalignV, int cellBorder, int cellColor)
        {
            PdfPCell pcell = new PdfPCell(new Phrase(CellValue, cellfont));
            pcell.Colspan = colSpan;
            pcell.HorizontalAlignment = cellalignH;
            pcell.VerticalAlignment = cellalignV;

            //cellColor = 1 딥블루 =2 그레이
            if (cellColor == 1)
            {
                pcell.BackgroundColor = new BaseColor(System.Drawing.Color.FromArgb(0, 98, 169));
            }
            else if (cellColor == 2)
            {
                pcell.BackgroundColor = BaseColor.LightGray;
            }
            if (cellBorder == 0)
            {
                pcell.Border = cellBorder;
            }
            else if (cellBorder == 1)
            {
                pcell.Border = 15;
            }

            return pcell;
        }


        /// <summary>
        /// Reads each section flag from the executable's appSettings. A missing key makes .Value
        /// throw, and a non-boolean string makes Convert.ToBoolean throw, so all eight keys must
        /// exist. The file settings are applied first so that the FlowsheetData checks below can
        /// override them.
        /// </summary>
        private void CheckReportOptions()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            isInputSummary = Convert.ToBoolean(config.AppSettings.Settings["InputSummary"].Value);
            isResultsSummary = Convert.ToBoolean(config.AppSettings.Settings["ResultSummary"].Value);
            isProcessSummary = Convert.ToBoolean(config.AppSettings.Settings["ProcessSummary"].Value);
            isStreamsInfo = Convert.ToBoolean(config.AppSettings.Settings["StreamsInfo"].Value);
            isElementDetail = Convert.ToBoolean(config.AppSettings.Settings["ElementDetail"].Value);
            isEDI = Convert.ToBoolean(config.AppSettings.Settings["EDI"].Value);
            isERD = Convert.ToBoolean(config.AppSettings.Settings["ERD"].Value);
            isCapex = Convert.ToBoolean(config.AppSettings.Settings["CapexOpex"].Value);
            //현재 CAPEX는 사용하지 않는 기능이라 정지
            isCapex = false;

            //시스템안에 EDI가 없는경우
            if (FlowsheetData.isEDI == false)
                isEDI = false;

            //시스팀안에 ERD가 없는경우
            if (FlowsheetData.isERI == false && FlowsheetData.isTurbo == false && FlowsheetData.isPelton == false)
                isERD = false;

            //EDI 단독사용의 경우 자동으로 EDI를 체크하고, 나머지는 모두 체크를 풀어준다.
            if (FlowsheetData.isEDIStandAlone == true)
            {
                // This block is applied last, so it wins over both the saved settings and the
                // earlier equipment checks.
                isInputSummary = false; ;
                isResultsSummary = false;
                isProcessSummary = false;
                isElementDetail = false;
                isERD = false;
                isStreamsInfo = false;
                isCapex = false;
                isEDI = true;
            }
        }
    }
}
