using System;
using System.Data;
using WinflowsCalcDLL.Utility;

namespace WinflowsCalcDLL.Data
{
    public static class DataHelper
    {
        /// <summary>
        /// This method gets the Elemendata
        /// </summary>
        /// <param name="elementID">the elementID</param>
        /// <param name="column">the column details</param>
        /// <returns></returns>
        public static object GetElementData(int elementID, string column)
        {
            if (elementID == 0)
                return 0;
            else
            {
                var res = MasterData.Elements.Rows.Find(elementID);

                if(res==null)
                    return 0;

                object data = res[column];

                return data;
            }
        }

        /// <summary>
        /// This method gets the ion Library data 
        /// </summary>
        /// <param name="ionID">the ion ID</param>
        /// <param name="column">the column</param>
        /// <returns></returns>
        public static object GetIonLibraryData(int ionID, string column)
        {
            object data=null;
            var res = MasterData.Ions.Rows.Find(ionID);

            if (res != null)
                data = MasterData.Ions.Rows.Find(ionID)[column];

           return data;
        }


        /// <summary>
        /// This method gets the ion Library data 
        /// </summary>
        /// <param name="pass">the first and second pass details</param>
        /// <param name="column">the column</param>
        /// <returns></returns>
        public static object GetArrayData(int pass, string column)
        {
            object data=null;          

            var res = WinflowsData.ROData.Rows.Find(pass);

            if (res != null)
                data = res[column];

            return data;
        }

        /// <summary>
        /// Adds the master-data rows of a device's parameter table to the project's table, column
        /// by column: a column the master data lacks stays empty, and an empty ID in the first
        /// column becomes 1.
        /// </summary>
        public static void AddMasterDataRows(DataTable table, DataView masterData)
        {
            foreach (DataRowView source in masterData)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    if (masterData.Table.Columns.Contains(column.ColumnName))
                        row[column.ColumnName] = source[column.ColumnName];
                }
                if (table.Columns[0].ColumnName.EndsWith("ID") && row[0] == DBNull.Value)
                    row[0] = 1;
                table.Rows.Add(row);
            }
        }
    }
}
