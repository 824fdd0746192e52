/*
 * Supplies unit data as a DataTable; the shown method builds query text and returns a new, empty
 * table.
 */
using System.Text;
using System.Data;

namespace WinflowsCalcDLL.Data
{
    public class DAL
    {
        public DataTable GetUnitData()
        {

            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT * FROM Units");

            return new DataTable();
        }
    }


}
