/*
 * Three private-to-the-report helpers: one turns a flow reading into a two-decimal number, one
 * cuts an error message down to its first line, and one shuts down and releases the Excel
 * application object held in the shared app field. ReleaseComObject clears that field, so it
 * should be the last call that uses app.
 */
using System;



using System.Runtime.InteropServices;

namespace AppUI
{
    public partial class ExcelReport
    {

        /// <summary>
        /// Every branch parses the same "0.00" string back, so the result is the input rounded to
        /// two decimals (3.14159 gives "3.14", then 3.14). Any exception is swallowed and 0.0 is
        /// returned, for example when Split finds no '.' and arrval[1] does not exist.
        /// </summary>
        private double Get3digitVal(double dblDigit3Flow)
        {
            double dblVal = 0.0;
            string strfilterVal = string.Empty;
            string strDigitVal = string.Empty;
            string strval = string.Empty;
            try
            {
                strval = dblDigit3Flow.ToString("0.00");
                string[] arrval = strval.Split('.');
                if (arrval[0].Length > 3)
                {
                    if (Convert.ToDouble(strval.Substring(3)) > 5)
                    {
                        dblVal = Convert.ToDouble(strval);
                    }
                    else
                    {
                        strfilterVal = strval;
                        dblVal = Convert.ToDouble(strfilterVal);
                    }
                }
                else
                {
                    if (Convert.ToDouble(arrval[1].Substring(1)) > 5)
                    {
                        dblVal = Convert.ToDouble(strval);
                    }
                    else if (strval == "0")
                    {
                        strDigitVal = dblDigit3Flow.ToString("0.00");
                        dblVal = Convert.ToDouble(strDigitVal);
                    }
                    else
                        dblVal = Convert.ToDouble(strval);
                }
            }
            catch (Exception)
            {
            }
            return dblVal;
        }
        /// <summary>
        /// Returns the text before the first "\n" ("Disk full\nat X" gives "Disk full"), the whole
        /// message when there is no newline, and an empty string for null.
        /// </summary>
        private string GetErrorHeading(string errMessage)
        {
            if (errMessage == null) return string.Empty;
            int newLineIndex = errMessage.IndexOf("\n");
            if (newLineIndex < 0) return errMessage;
            return errMessage.Substring(0, newLineIndex);
        }
        /// <summary>
        /// Quits Excel before releasing the COM reference, then nulls app, so a second call returns
        /// at the null check.
        /// </summary>
        public void ReleaseComObject()
        {
            if (null == app)
                {
                    return;
                }

            app.Quit();
            if (Marshal.IsComObject(app)) Marshal.ReleaseComObject(app);
            app = null;
        }
    }

}
