/*
 * Serves lookup tables from one serialized DataSet file, whose path comes from
 * Connection.GetPRDPath, and hands callers single tables that are often filtered, sorted or
 * reshaped. Reads go through GetDataFromPRD, which loads the whole DataSet with
 * Connection.DecryptAndDeserialize on every call and picks one table by name, so callers always
 * get fresh copies they may change freely. The three writers (SaveCustomLibrary,
 * UpdateCustomLibName, DeleteCustomLibrary) load the DataSet with GetPRDDataSet instead, change
 * CustomIonLibrary and CustomLibraryComposition in memory, then overwrite the whole file with
 * BinaryFormatter. Many filters depend on Globals values (language, categories, password screen)
 * that must be set before the call. Most getters turn a failure into an ApplicationException that
 * carries only the original message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using WinflowsCalcDLL;
using System.IO;
using WinflowsCalcDLL.Utility;
using System.Runtime;
using System.Runtime.Serialization.Formatters.Binary;




namespace WinflowsCalcDLL.Data
{
    /// <summary>
    /// Holds no cached data, so each call rereads the file. The oleconn field is the only state
    /// that a call can leave behind for later calls.
    /// </summary>
    public class DAL
    {
        
        private OleDbCommand _command;
        private OleDbTransaction oleTransaction = null;
        public string strCommandText;

        /// <summary>
        /// Overwritten with the file path on each load or save, so it only ever holds the path last
        /// used.
        /// </summary>
        private string strConn = string.Empty;

        /// <summary>
        /// OLE DB connection that FillIonComposition uses when isNew is false. It is not assigned
        /// here, and several getters close it in their finally blocks if it is set and open.
        /// </summary>
        private OleDbConnection oleconn; 
        
        
        /// <summary>
        /// Loads the DataSet and returns the table called tblName, or null if the set has no table
        /// of that name. Load errors are shown in a message box instead of being thrown, so callers
        /// get the empty table created below.
        /// </summary>
        public DataTable GetDataFromPRD(string tblName)
        {
            DataTable tbl = new DataTable();
            try
            {
                strConn = Connection.GetPRDPath();

                DataSet myDS = new DataSet();

                myDS = Connection.DecryptAndDeserialize( strConn);

                // The DataTableCollection string indexer returns null for an unknown name. Callers
                // that then use the result directly fail with a NullReferenceException rather than
                // a load error.
                tbl = myDS.Tables[tblName];

            }
            catch (Exception ex)
            {
                // Execution continues after the box is closed, and the empty table made at the
                // start is returned.
                MessageBox.Show("Data From PRD table " + tblName);
            }           

            return tbl;
        }


        /// <summary>
        /// This method fetches the dataSet from PRD file 
        /// </summary>
        /// <returns></returns>
        public DataSet GetPRDDataSet()
        {
            // Deserializes the file directly with no catch, so a missing or unreadable file throws
            // to the caller. The writers need the whole DataSet, not one table, because they
            // serialize every table back.
            strConn = Connection.GetPRDPath();
            DataSet myDS = new DataSet();
            FileStream readerFileStream = new FileStream(strConn, FileMode.Open, FileAccess.Read);
            BinaryFormatter myBinaryReader = new BinaryFormatter();
            myDS = (DataSet)myBinaryReader.Deserialize(readerFileStream);
            readerFileStream.Close();

            return myDS;
        }

        /// <summary>
        /// This method saves the modified ionlibrary to PRD
        /// </summary>
        /// <param name="IonData"></param>
        /// <param name="LibraryName"></param>
        /// <param name="isNew"></param>
        /// <param name="colIndex"></param>
        /// <returns></returns>
        public bool SaveCustomLibrary(DataTable IonData, string LibraryName, bool isNew, int colIndex)
        {
            // Rebuilds a library's composition from the grid rows in IonData. When isNew is true a
            // new library row is added; otherwise the named library's rows are replaced. Returns
            // true only after the file has been rewritten.
            string ionName = string.Empty;
            string symbol = string.Empty;
            double defaultValue = 0.0;
            bool iOperationSuccess = false;
            int deviation = 0;
            int maxID = 0;
            DataSet myDS;
            DataTable dtIonLib = new DataTable("CustomIonLibrary");
            DataTable dlLibraryComposition = this.GetDataFromPRD("CustomLibraryComposition");
            // This DataSet is the one that gets edited and written back, so all other tables in
            // the file are kept as loaded.
            myDS = GetPRDDataSet();

            int ionLibraryID = 0;
            int ionCounter = 0;

            FileStream sqlStream = null;
            try
            {
                if (isNew)     /*To save new ion Library*/
                {
                    // The new ID is the current highest ID plus one; with existing IDs 1, 2 and 5
                    // the new library gets 6. If CustomIonLibrary has no rows, Select returns an
                    // empty array, indexing it throws, and the method returns false.
                    ionLibraryID = Convert.ToInt32(myDS.Tables["CustomIonLibrary"].Select("IonLibraryID = MAX(IonLibraryID)")[0]["IonLibraryId"]);
                    ionLibraryID = ionLibraryID + 1;
                    // The values must follow the column order of CustomIonLibrary: the ID, the
                    // library name, then 0 and an empty string.
                    myDS.Tables["CustomIonLibrary"].Rows.Add(new object[] { ionLibraryID, LibraryName, 0, "" });

                    // Ion numbers restart at 1 for each library and follow the grid's row order.
                    ionCounter = 1;
                    foreach (DataRow ionData in IonData.Rows)  /**For all the ions in IonLib grid**/
                    {
                        // Splits a cell such as "Sodium (Na)": "(" is at index 7, so the name is
                        // Substring(0, 6) = "Sodium", and the symbol starts at 8 with length 10 -
                        // 8 = 2, giving "Na". The "- 1" assumes one character, usually a space,
                        // comes before the parenthesis.
                        if (ionData[1].ToString().Contains("("))
                        {
                            ionName = ionData[1].ToString().Substring(0, ionData[1].ToString().IndexOf("(") - 1);
                            symbol = ionData[1].ToString().Substring(ionData[1].ToString().IndexOf("(") + 1, (ionData[1].ToString().IndexOf(")") - (ionData[1].ToString().IndexOf("(") + 1)));
                            // Charge and mass come from grid columns 3 and 4. A value that cannot
                            // be converted throws inside the loop, before any write, so the file
                            // stays as it was and the method returns false.
                            deviation = Convert.ToInt16(ionData[3].ToString());
                            defaultValue = Convert.ToDouble(ionData[4].ToString());
                        }
                        else
                        {
                            // With no parenthesis the symbol is null, and the concatenation below
                            // stores "Chloride ()" for a cell "Chloride", because a null string
                            // joins as empty.
                            ionName = ionData[1].ToString();
                            symbol = null;
                            deviation = 0;
                            defaultValue = 0;
                        }
                        // Row layout is library ID, ion number, name rebuilt as "name (symbol)",
                        // Polarity read by column name, charge, mass, three values from grid
                        // columns colIndex to colIndex + 2 passed through Utilities.GetValue, and
                        // a final 0. colIndex 5, for example, takes columns 5, 6 and 7.
                        myDS.Tables["CustomLibraryComposition"].Rows.Add(new object[] {ionLibraryID, ionCounter, ionName + " (" + symbol + ")", ionData["Polarity"], deviation, defaultValue, 
                                Utilities.GetValue(ionData[colIndex]), 
                                Utilities.GetValue(ionData[colIndex + 1]),
                                Utilities.GetValue(ionData[colIndex + 2]), 0 });

                        ionCounter += 1;
                    }

                    BinaryFormatter sqlReader = new BinaryFormatter();
                    // FileMode.Create truncates the file, so the whole DataSet, not just the
                    // changed tables, is written in place of the old contents.
                    sqlStream = new FileStream(Connection.GetPRDPath(), FileMode.Create, FileAccess.Write);
                    sqlReader.Serialize(sqlStream, myDS);
                    sqlStream.Close();
                    // Set only after Serialize returns, so a write failure leaves the result
                    // false.
                    iOperationSuccess = true;

                }
                else  /*To save new ionLib values for existing ion library*/
                {
                    // Finds the library by exact name, with quotes doubled so a name holding an
                    // apostrophe stays inside the literal. With duplicate names the first match is
                    // used. An unknown name throws on index 0 and the method returns false without
                    // writing.
                    ionLibraryID = Convert.ToInt32(myDS.Tables["CustomIonLibrary"].Select("Name = '" + EscapeFilterValue(LibraryName) + "'")[0]["IonLibraryId"]);

                    // Collects every existing composition row of this library. All of them are
                    // removed before the grid rows are added, so a save replaces the composition
                    // instead of merging with it.
                    DataRow[] arrLibraryComposition = myDS.Tables["CustomLibraryComposition"].Select("IonLibraryId=' " + ionLibraryID.ToString() + " ' ");
                    for (int intI = 0; intI < arrLibraryComposition.Length; intI++)
                        myDS.Tables["CustomLibraryComposition"].Rows.Remove(arrLibraryComposition[intI]);
                    
                    // Commits the table's pending changes before the rebuilt rows are added.
                    myDS.Tables["CustomLibraryComposition"].AcceptChanges();

                    ionCounter = 1;
                    // Parses each grid row exactly as the new-library branch does, so both paths
                    // store names, charges and masses in the same form.
                    foreach (DataRow ionData in IonData.Rows)
                    {
                        if (ionData[1].ToString().Contains("("))
                        {
                            ionName = ionData[1].ToString().Substring(0, ionData[1].ToString().IndexOf("(") - 1);
                            symbol = ionData[1].ToString().Substring(ionData[1].ToString().IndexOf("(") + 1, (ionData[1].ToString().IndexOf(")") - (ionData[1].ToString().IndexOf("(") + 1)));
                            deviation = Convert.ToInt16(ionData[3].ToString());
                            defaultValue = Convert.ToDouble(ionData[4].ToString());
                        }
                        else
                        {
                            ionName = ionData[1].ToString();
                            symbol = null;
                            deviation = 0;
                            defaultValue = 0;
                        }
                        myDS.Tables["CustomLibraryComposition"].Rows.Add(new object[] {ionLibraryID, ionCounter, ionName + " (" + symbol + ")", ionData["Polarity"], deviation, defaultValue, 
                                Utilities.GetValue(ionData[colIndex]), 
                                Utilities.GetValue(ionData[colIndex +1]),
                                Utilities.GetValue(ionData[colIndex +2]),0});

                        ionCounter += 1;
                    }

                    BinaryFormatter sqlReader = new BinaryFormatter();
                    // Overwrites the whole file with the edited DataSet, as in the new-library
                    // branch.
                    sqlStream = new FileStream(Connection.GetPRDPath(), FileMode.Create, FileAccess.Write);
                    sqlReader.Serialize(sqlStream, myDS);
                    sqlStream.Close();
                    iOperationSuccess = true;
                  
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here: the stream is closed if it was opened, nothing is
                // rethrown, and the caller only sees false.
                sqlStream?.Close();
            }
            finally
            {
                sqlStream?.Close();
            }
            return iOperationSuccess;
        }

        /// <summary>
        /// This method fills the Ions Library Grid
        /// </summary>
        /// <param name="Type">The ion library type</param>
        /// <returns>DataTable</returns>
        public DataTable FillIonLibraryCombo(int Type)
        {
            // Type 2 hides the five built-in water libraries listed in the filter. Any other Type
            // returns every CustomIonLibrary row.
            string lstrSql = string.Empty;
            try
            {
                DataTable tblIonLibrary = new DataTable("CustomIonLibrary");
               
                try
                {
                    tblIonLibrary = GetDataFromPRD("CustomIonLibrary");
                    if (Type == 2)
                    {
                        DataView dvIonLibrary = tblIonLibrary.DefaultView;
                        // Names are matched exactly, so a library whose name differs only in
                        // spacing or case from one listed here stays visible.
                        dvIonLibrary.RowFilter = "Name <> 'Sea Water' AND Name <> 'Surface Water' AND Name <> 'Sweet Water' AND Name <> 'Sour Water' AND Name <> 'Brackish Water'";
                        // ToTable copies only the rows that pass the filter, so the returned table
                        // no longer carries the filter.
                        tblIonLibrary = dvIonLibrary.ToTable();
                    }

                    return tblIonLibrary;
                }
                catch (Exception ex)
                {
                    // Only the message is kept, and the outer catch rethrows the
                    // ApplicationException unchanged.
                    throw new ApplicationException(ex.Message);
                }
                finally
                {
                }               
            }
            catch
            {
                throw;
            }
            finally
            {
              
            }
        }


        /// <summary>
        /// This method fills the Ion Composition Data's based on isNew true/false and ionlibraryID
        /// </summary>
        /// <param name="isNew">if isNew true,then the data's is fetched from the passed ioLibraryID and if false the WaterAnalysisID is fetched based on projectnumber and ioLibraryID</param>
        /// <param name="projectNum">the project Number</param>
        /// <param name="ionLibraryId">the ion Library Id</param>
        /// <returns></returns>
        public DataTable FillIonComposition(bool isNew, int projectNum, int ionLibraryId)
        {
            // With isNew the composition of ionLibraryId comes from the PRD file. Otherwise it
            // comes from the database over oleconn: the project's saved analysis if one exists for
            // this library, else the library marked as default.
            string lstrSql = string.Empty;
            OleDbCommand commandTester = new OleDbCommand();
            // Mono's OleDbCommand throws from its finalizer, which ends the program.
            GC.SuppressFinalize(commandTester);
            DataTable detailTable = new DataTable();

            try
            {
                if (isNew)
                {
                    DataTable dt = new DataTable();
                    dt = (DataTable)GetDataFromPRD("CustomLibraryComposition");


                    DataView dv = dt.DefaultView;
                    // The ID is a number, so the filter needs no quotes, e.g. "IonLibraryId= 4".
                    dv.RowFilter = "IonLibraryId= " + ionLibraryId.ToString();
                    dt = dv.ToTable();

                    // Every remaining row has the same ID, so that column is dropped before the
                    // table goes to the grid.
                    dt.Columns.Remove("IonLibraryId");

                    detailTable = dt;
					 
                }
                else
                {
                    // Returns 1 when the project has an analysis for this library. With no row,
                    // ExecuteScalar returns null, Convert.ToInt32(null) gives 0, and the
                    // default-library query runs instead.
                    lstrSql = "Select 1 from waterAnalysis where projectnum = " + projectNum.ToString() + " and IonLibraryId=" + ionLibraryId.ToString();
                    commandTester.CommandText = lstrSql;
                    commandTester.Connection = oleconn;
                    // The connection is opened only when closed, so an already open connection is
                    // reused as it is.
                    if (oleconn.State == System.Data.ConnectionState.Closed)
                        oleconn.Open();

                    if (Convert.ToInt32(commandTester.ExecuteScalar()) == 1)
                    {
                        // Joins the ion rows to the project's analysis through WAIonCompId and
                        // orders them by ion ID. The symbol is appended in parentheses only when
                        // it is neither null nor empty, and the aliases Charge and Mass match the
                        // PRD column names.
                        lstrSql = "SELECT IonId,IonName + iif(isnull(symbol) or symbol = '','',' (' + Symbol + ')') as [Ion],Polarity,deviation as [Charge], DefaultValue as [Mass], [mg/l], [meq/l], [ppm as CaCO3]  from WAIonComposition WC,wateranalysis WA where WC.WAIonCompId=WA.WAIonCompId and projectnum=" + projectNum.ToString() + " order by ionid";
                        commandTester.CommandText = lstrSql;
                        commandTester.Connection = oleconn;
                        OleDbDataReader drDataReader = commandTester.ExecuteReader();
                        detailTable.Load(drDataReader);
                        oleconn.Close();
                    }
                    else
                    {
                        // Reads the library whose Default flag is 1, with the same column aliases,
                        // so both branches return the same column shape.
                        lstrSql = "select IonId,IonName + iif(isnull(symbol), '', ' (' + Symbol + ')') as [Ion],Polarity,deviation as [Charge], DefaultValue as [Mass], [mg/l], [meq/l], [ppm as CaCO3]  from  (CustomIonLibrary INNER JOIN CustomLibraryComposition ON CustomIonLibrary.IonLibraryID = CustomLibraryComposition.IonLibraryID) WHERE (CustomIonLibrary.[Default] = 1) ORDER BY CustomLibraryComposition.IonID";
                        commandTester.CommandText = lstrSql;
                        detailTable.Load(commandTester.ExecuteReader());
                        oleconn.Close();
                    }
                }
                return detailTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                try
                {
                }
                catch { }
            }
        }


        /// <summary>
        /// This method fetches the ion library table
        /// </summary>
        /// <returns></returns>
        public DataTable GetMultipleFeedComposition()
        {
            DataTable AnalysisInfoTable = new DataTable();
            bool success = false;
            try
            {
                // This asks for "Ionlibrary" while GetIonLibrary asks for "IonLibrary".
                // DataTableCollection falls back to a case-insensitive match when only one table
                // name fits.
                AnalysisInfoTable = GetDataFromPRD("Ionlibrary");

                return AnalysisInfoTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }

        /// <summary>
        /// This method fetches the RO Machine details
        /// </summary>
        /// <returns></returns>
        public DataTable GetROMachineData()
        {
            DataTable dtROMachine=new DataTable();
            try
            {
                dtROMachine = GetDataFromPRD("ROMachine");
                DataView dvROMachine = dtROMachine.DefaultView;

                // A category of zero or less sees only rows whose PassCode is 0. Any positive
                // category sees every machine.
                if (Globals.ROMachineCategory <= 0)
                {
                  // Builds the filter " ([PassCode] = 0)".
                  dvROMachine.RowFilter = " ([PassCode] = " + 0 + ")" ;
                    
                    dtROMachine = dvROMachine.ToTable();
                }
                return dtROMachine;
            }
            catch (Exception e1)
            {
                throw new ApplicationException(e1.Message);
            }
            finally
            {

            }
        }


        /// <summary>
        /// This method fetches the Chemical Data's
        /// </summary>
        /// <returns></returns>
        public DataTable GetDosingChemcicals()
        {
            DataTable tblChemical= new DataTable();
            try
            {
                tblChemical = GetDataFromPRD("Chemicals");

                // Any value other than "English" is treated as the Chinese layout.
                if (Globals.cmbLanguage == "English")
                    tblChemical.Columns.Remove("ChineseType");
                else
                {
                    // Drops the English column and renames the Chinese one to Type, so callers can
                    // bind by one column name in both languages.
                    tblChemical.Columns.Remove("Type");
                    tblChemical.Columns["ChineseType"].ColumnName = "Type";
                    tblChemical.AcceptChanges();
                    // Moves Type to position 2 so that grids bound by column position see the same
                    // order in both languages.
                    tblChemical.Columns["Type"].SetOrdinal(2);
                }
                return tblChemical;
            }
            catch (Exception e1)
            {
                throw new ApplicationException(e1.Message);
            }
            finally
            {
                // Closes the shared connection if an earlier call left it open.
                if (oleconn != null)
                    if (oleconn.State == System.Data.ConnectionState.Open)
                        oleconn.Close();
            }
        }



        /// <summary>
        /// This method gets the element data from PRD based on SelectionA and SelcetionB
        /// </summary>
        /// <param name="SelectionA">the SelectionA</param>
        /// <param name="SelectionB">the SelectionB</param>
        /// <param name="Category">the Category</param>
        /// <returns></returns>
        public DataTable GetSelectionBElements(string SelectionA, string SelectionB, int Category)
        {
            // Returns the Elements rows visible to Category whose SelectionA and SelectionB both
            // match, sorted by EID.
            DataTable AnalysisInfoTable = new DataTable();
            DataTable tables = new DataTable();
            try
            {
                AnalysisInfoTable = GetDataFromPRD("Elements");
				// Clone copies the schema only, so rows are added one by one below.
				tables = AnalysisInfoTable.Clone();

                DataView dv = AnalysisInfoTable.DefaultView;

                string[] Categories = new string[6];
                foreach (DataRow dr in AnalysisInfoTable.Rows)
                {
                    // passWordCode is a comma-separated list of categories, e.g. "3,7" shows the
                    // row to categories 3 and 7, and "0" shows it to all. An empty or non-numeric
                    // entry makes Convert.ToInt32 throw, which ends as an ApplicationException.
                    Categories = dr["passWordCode"].ToString().Split(',');
                    foreach (string cat in Categories)
                    {
                        if (Category == Convert.ToInt32(cat) || Convert.ToInt32(cat) == 0)
                        {
                            // ItemArray copies the values into the clone. The break keeps a row
                            // from being added twice when its list matches more than once, as
                            // "0,3" does for category 3.
                            tables.Rows.Add(dr.ItemArray);
                            break;
                        }
                    }
                }

                dv = tables.DefaultView;
                dv.Sort = "EID ASC";
                // Both values are escaped before being put inside quotes in the filter.
                dv.RowFilter = "SelectionA = '" + EscapeFilterValue(SelectionA) + "' AND SelectionB = '" + EscapeFilterValue(SelectionB) + "'";
                // ToTable copies the rows in the view's order, so the EID sort is kept in the
                // returned table.
                tables = dv.ToTable();

                return tables;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                    if (oleconn.State == System.Data.ConnectionState.Open)
                        oleconn.Close();
            }
        }

        /// <summary>
        /// This method gets the data from elements
        /// </summary>
        /// <returns></returns>
        public DataTable GetElements(int catgegory)
        {
            // Uses the same passWordCode category test as GetSelectionBElements but no selection
            // filter, and returns the rows sorted by EID.
            DataTable AnalysisInfoTable = new DataTable();
            DataTable tables = new DataTable();
            try
            {
                AnalysisInfoTable = GetDataFromPRD("Elements");
                tables = AnalysisInfoTable.Clone();
                int displayobsolete = 0;
                if (Globals.ShowObsoleteElements)
                    displayobsolete = -1;

                string[] Categories = new string[6];
                foreach (DataRow dr in AnalysisInfoTable.Rows)
                {
                    Categories = dr["passWordCode"].ToString().Split(',');
                    foreach (string cat in Categories)
                    {
                        // A row is kept when its list has this category or 0; a blank entry throws
                        // a FormatException here.
                        if (catgegory == Convert.ToInt32(cat) || Convert.ToInt32(cat) == 0)
                        {
                            tables.Rows.Add(dr.ItemArray);
                            break;
                        }
                    }
                }

                DataView dv = tables.DefaultView;
                dv.Sort = "EID ASC";

                // Returns a copy in EID order, not the unsorted clone.
                return tables = dv.ToTable();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }



        /// <summary>
        /// This method gets the IP Diffusion
        /// </summary>
        /// <returns></returns>
        public DataTable GetIPDiffusion()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                // A missing table comes back as null, not as an exception, because GetDataFromPRD
                // deals with load errors itself.
                AnalysisInfoTable = GetDataFromPRD("IP_Diffusion");
                return AnalysisInfoTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                    if (oleconn.State == System.Data.ConnectionState.Open)
                        oleconn.Close();
            }
        }


        /// <summary>
        /// Gets the BValue for the actinide
        /// </summary>
        /// <returns></returns>
        public DataTable GetIPBValue()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the table as loaded, with no filter or sort.
                tbl = GetDataFromPRD("IP_BValue");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }
       
        /// <summary>
        /// This method fetches the default ion Library 
        /// </summary>
        /// <returns></returns>
        public DataTable GetIonLibrary()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                // Looks up "IonLibrary" with this exact casing.
                AnalysisInfoTable = GetDataFromPRD("IonLibrary");

                return AnalysisInfoTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                    if (oleconn.State == System.Data.ConnectionState.Open)
                        oleconn.Close();
            }
        }
        
        
        /// <summary>
        /// This method gets the data from unit table
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnitData()
        {
            // Unlike most getters, this one shows a message box instead of throwing, and returns
            // whatever GetDataFromPRD gave it.
            DataTable tbl = new DataTable("Units");
            try
            {
                tbl = GetDataFromPRD("UnitDetail");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
            }

            return tbl;
        }

        /// <summary>
        /// Gets data from EDI table
        /// </summary>
        /// <returns></returns>
        public DataTable GetEDIData()
        {
            DataTable tbl= new DataTable();
            try
            {
                tbl = GetDataFromPRD("EDI");

                // Range is moved before a language column is removed, so it slides down one place
                // if the removed column came before it.
                tbl.Columns["Range"].SetOrdinal(5);

                // As in GetDosingChemcicals, any value other than "English" selects the Chinese
                // column, renamed to Parameter.
                if (Globals.cmbLanguage == "English")
                {
                    tbl.Columns.Remove("ChineseParameter");
                }
                else
                {
                    tbl.Columns.Remove("Parameter");
                    tbl.Columns["ChineseParameter"].ColumnName = "Parameter";
                    tbl.AcceptChanges();
                    // Parameter is put at position 4 so both languages give the same column order.
                    tbl.Columns["Parameter"].SetOrdinal(4);
                }

                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }






        /// <summary>
        /// This method gets the data from  table
        /// </summary>
        /// <returns></returns>
        public DataTable GetAntiscalants()
        {
            DataTable tbl = new DataTable();
            try
            {
                tbl = GetDataFromPRD("Antiscalants");
                DataView dv = tbl.DefaultView;
                // Sorts by AntiscalantID; the ToTable copy keeps that order.
                dv.Sort = "AntiscalantID ASC";
                tbl = dv.ToTable();
                
                // The new table's default view has no sort or filter, so this returns one more
                // copy with the same rows in the same order.
                return tbl.DefaultView.ToTable();
            }
            catch(Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }


        /// <summary>
        /// This method gets the data from anion table
        /// </summary>
        /// <returns></returns>
        public DataTable GetAnIon()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the AnIon table as loaded, or null if the file lacks it.
                tbl = GetDataFromPRD("AnIon");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (oleconn != null)
                    if (oleconn.State == System.Data.ConnectionState.Open)
                        oleconn.Close();
            }

        }

        /// <summary>
        /// This method gets the data from catioin table
        /// </summary>
        /// <returns></returns>
        public DataTable GetCatIon()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the CatIon table as loaded, or null if the file lacks it.
                tbl = GetDataFromPRD("CatIon");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
            }

        }



        /// <summary>
        /// This method gets the data from NeutralH table
        /// </summary>
        /// <returns></returns>
        public DataTable GetNeutralIonH()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the NeutralIonH table as loaded, or null if the file lacks it.
                tbl = GetDataFromPRD("NeutralIonH");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }

        }




        /// <summary>
        /// This method gets the data from NeutralOH table
        /// </summary>
        /// <returns></returns>
        public DataTable GetNeutralIonOH()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the NeutralIonOH table as loaded, or null if the file lacks it.
                tbl = GetDataFromPRD("NeutralIonOH");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }

        }



        /// <summary>
        /// This method gets the data from WorkEchnModel
        /// </summary>
        /// <returns></returns>
        public DataTable GetWorkExchModels()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the WorkExchModels table as loaded, or null if the file lacks it.
                tbl = GetDataFromPRD("WorkExchModels");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }

        }


        /// <summary>
        /// This method returns the category when project is changed manually on Membrane
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public int CheckMembranePwd(string pwd)
        {
            // Returns the DISPLAY_TYPE of the Display_Type row whose desc equals pwd. With no
            // match, indexing the empty Select result throws, so the method raises an
            // ApplicationException instead of returning -1.
            int iCategory = 0;
            DataTable tbl = new DataTable();
            try
            {
                iCategory = -1;

                tbl = GetDataFromPRD("Display_Type");

                // With duplicate desc values the first matching row decides the category.
                iCategory = Convert.ToInt32(tbl.Select("desc = '" + EscapeFilterValue(pwd) + "'")[0]["DISPLAY_TYPE"]);

                return iCategory;

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }

        }

        /// <summary>
        /// This method gets the category for specfic projects calling from New and Open
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public int CheckValidPwd(string pwd)
        {
            // Maps pwd to a category for the screen set in Globals.passwordScreen. Screen 0
            // compares pwd with Desc and returns -1 when nothing matches. Screens 1 to 5 compare
            // it with Antiscalant, UF_Rack, RO_Machine, FeedBleed or EDI_Stack and throw when
            // nothing matches. Any other screen value returns -1.
            int iCategory = 0;
            DataTable tbl = new DataTable();
            try
            {
                iCategory = -1;

                tbl = GetDataFromPRD("Display_Type");

                // Escaped once and reused by every lookup below.
                string safePwd = EscapeFilterValue(pwd);

                DataRow[] drow = tbl.Select("Desc = '" + safePwd + "'");

                if(drow.Length>0)
                {
                    // A Desc match counts only on screen 0; on other screens it is ignored and the
                    // screen's own column decides.
                    if (Globals.passwordScreen == 0)
                        iCategory = Convert.ToInt32(tbl.Select("Desc = '" + safePwd + "'")[0]["DISPLAY_TYPE"]);
                }

                // E.g. on screen 3, a pwd equal to a row's RO_Machine value whose DISPLAY_TYPE is
                // 2 returns 2.
                if (Globals.passwordScreen == 1)
                    iCategory = Convert.ToInt32(tbl.Select("Antiscalant = '" + safePwd + "'")[0]["DISPLAY_TYPE"]);
                else if (Globals.passwordScreen == 2)
                    iCategory = Convert.ToInt32(tbl.Select("UF_Rack = '" + safePwd + "'")[0]["DISPLAY_TYPE"]);
                else if (Globals.passwordScreen == 3)
                    iCategory = Convert.ToInt32(tbl.Select("RO_Machine = '" + safePwd + "'")[0]["DISPLAY_TYPE"]);
                else if (Globals.passwordScreen == 4)
                    iCategory = Convert.ToInt32(tbl.Select("FeedBleed = '" + safePwd + "'")[0]["DISPLAY_TYPE"]);
                else if (Globals.passwordScreen == 5)
                    iCategory = Convert.ToInt32(tbl.Select("EDI_Stack = '" + safePwd + "'")[0]["DISPLAY_TYPE"]);


                return iCategory;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }


        /// <summary>
        /// This method fetches the membrane types
        /// </summary>
        /// <returns></returns>
        public DataTable GetMembraneTypes()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the membtypes table as loaded, or null if the file lacks it.
                tbl = GetDataFromPRD("membtypes");
                return tbl;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }


        /// <summary>
        /// This method fetches all the ions
        /// </summary>
        /// <returns></returns>
        public DataTable GetIonLibraryMolal()
        {
            DataTable tbl = new DataTable();
            try
            {
                // Returns the IonLibraryMolal rows with the column at position 20 typed as Int32.
                tbl = GetDataFromPRD("IonLibraryMolal");
                DataTable invoice = new DataTable();
                invoice = tbl.Clone();

                // A column's DataType can only change while its table has no rows, which is why
                // the type is set on the empty clone before rows are imported. The column is
                // chosen by position, so the table's column order must not change.
                invoice.Columns[20].DataType = typeof(Int32);

                foreach (DataRow dr in tbl.Rows)
                {
                    // ImportRow converts each value to the new Int32 column. A value that cannot
                    // be converted throws and ends as an ApplicationException.
                    invoice.ImportRow(dr);
                }

                return invoice;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }


        /// <summary>
        /// This method fills the EDi ionlibrary details
        /// </summary>
        /// <param name="ionLibraryId"></param>
        /// <returns></returns>
        public DataTable  FillIonCompositionEDI(int ionLibraryId)
        {
            // Returns the PRD composition of one library without the columns that the EDI grid
            // leaves out.
            string lstrSql = string.Empty;
            OleDbCommand commandTester = new OleDbCommand();
            // Mono's OleDbCommand throws from its finalizer, which ends the program.
            GC.SuppressFinalize(commandTester);
            DataTable detailTable = new DataTable();

            try
            {
                DataTable dt = new DataTable();
                dt = (DataTable)GetDataFromPRD("CustomLibraryComposition");


                DataView dv = dt.DefaultView;
                // The same numeric filter as the isNew branch of FillIonComposition.
                dv.RowFilter = "IonLibraryId= " + ionLibraryId.ToString();
                dt = dv.ToTable();

                // The library ID is the same on every row; Polarity, Charge and Mass are also
                // dropped, leaving the ion number, the name and the concentration columns.
                dt.Columns.Remove("IonLibraryId");
                dt.Columns.Remove("Polarity");
                dt.Columns.Remove("Charge");
                dt.Columns.Remove("Mass");
                detailTable = dt;
                return detailTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                
            }
        }



        /// <summary>
        /// This method gets the workexchanger data from PRD file
        /// </summary>
        /// <returns></returns>
        public DataView GetWorkExchangerData()
        {
            // Returns the WorkExchanger table's default view after the language swap, not a copy,
            // so sorting or filtering the view changes what every holder of the table sees.
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                DataView FilteredTable = new DataView(AnalysisInfoTable);

                AnalysisInfoTable = GetDataFromPRD("WorkExchanger");

                if (Globals.cmbLanguage == "English")
                {
                    // Any value other than "English" selects the Chinese column, renamed to
                    // Parameter and placed at position 4.
                    AnalysisInfoTable.Columns.Remove("ChineseParameter");
                }
                else
                {
                    AnalysisInfoTable.Columns.Remove("Parameter");
                    AnalysisInfoTable.Columns["ChineseParameter"].ColumnName = "Parameter";
                    AnalysisInfoTable.AcceptChanges();
                    AnalysisInfoTable.Columns["Parameter"].SetOrdinal(4);
                }
                FilteredTable = AnalysisInfoTable.DefaultView;

                return FilteredTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }

        /// <summary>
        /// This method gets the pressureExcahnger data from PRD file
        /// </summary>
        /// <returns></returns>
        public DataView GetPressureExchangerData()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                DataView FilteredTable = new DataView(AnalysisInfoTable);

                // Uses the same language swap and column placement as GetWorkExchangerData,
                // applied to PressureExchanger.
                AnalysisInfoTable = GetDataFromPRD("PressureExchanger");

                if (Globals.cmbLanguage == "English")
                {
                    AnalysisInfoTable.Columns.Remove("ChineseParameter");
                }
                else
                {


                    AnalysisInfoTable.Columns.Remove("Parameter");
                    AnalysisInfoTable.Columns["ChineseParameter"].ColumnName = "Parameter";
                    AnalysisInfoTable.AcceptChanges();
                    AnalysisInfoTable.Columns["Parameter"].SetOrdinal(4);
                }
                FilteredTable = AnalysisInfoTable.DefaultView;
                return FilteredTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }

        /// <summary>
        /// This method gets the Pelton wheel data from PRD file
        /// </summary>
        /// <returns></returns>
        public DataView GetPeltonWheelData()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                DataView FilteredTable = new DataView(AnalysisInfoTable);

                // Uses the same language swap and column placement as GetWorkExchangerData,
                // applied to PeltonWheel.
                AnalysisInfoTable = GetDataFromPRD("PeltonWheel");

                if (Globals.cmbLanguage == "English")
                {
                    AnalysisInfoTable.Columns.Remove("ChineseParameter");
                }
                else
                {
                    AnalysisInfoTable.Columns.Remove("Parameter");
                    AnalysisInfoTable.Columns["ChineseParameter"].ColumnName = "Parameter";
                    AnalysisInfoTable.AcceptChanges();
                    AnalysisInfoTable.Columns["Parameter"].SetOrdinal(4);
                }

                FilteredTable = AnalysisInfoTable.DefaultView;
                return FilteredTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }

       /// <summary>
        /// This methdod to Update the Name of the ion library
       /// </summary>
       /// <param name="newFileName">the new library name</param>
       /// <param name="oldFileName">the old library name</param>
        public void UpdateCustomLibName(string newFileName, string oldFileName)
        {
            // Renames the first library called oldFileName and rewrites the file. With no match it
            // returns without writing. There is no catch, so load and write errors reach the
            // caller. The new name is not checked against existing names.
            DataSet myDS = GetPRDDataSet();
            DataRow[] rows = myDS.Tables["CustomIonLibrary"].Select("Name = '" + EscapeFilterValue(oldFileName) + "'");
            if (rows.Length == 0)
                return;
            rows[0]["Name"] = newFileName;
            // FileMode.Create replaces the file, and the using block closes the stream even if
            // Serialize throws.
            using (FileStream stream = new FileStream(Connection.GetPRDPath(), FileMode.Create, FileAccess.Write))
                new BinaryFormatter().Serialize(stream, myDS);
        }

        /// <summary>
        /// This method deletes the Ion library
        /// </summary>
        /// <param name="LibraryName">the ion Library Name to be deleted</param>
        /// <returns></returns>
        public bool DeleteCustomLibrary(string LibraryName)
        {
            // Removes the library's composition rows first, then its CustomIonLibrary row, and
            // rewrites the file only when both steps succeed. An unknown name throws on index 0
            // and returns false, leaving the file unchanged.
            bool iOperationSuccess = false;
            DataSet myDS = GetPRDDataSet();
            int ionLibraryID = 0;

            FileStream sqlStream = null;
            try
            {
                ionLibraryID = Convert.ToInt32(myDS.Tables["CustomIonLibrary"].Select("Name = '" + EscapeFilterValue(LibraryName) + "'")[0]["IonLibraryId"]);

                // Selects every composition row of the library so that none are left behind
                // without their library.
                DataRow[] arrLibraryComposition = myDS.Tables["CustomLibraryComposition"].Select("IonLibraryId=' " + ionLibraryID.ToString() + " ' ");
                for (int intI = 0; intI < arrLibraryComposition.Length; intI++)
                    myDS.Tables["CustomLibraryComposition"].Rows.Remove(arrLibraryComposition[intI]);

                myDS.Tables["CustomLibraryComposition"].AcceptChanges();

                // delete the library itself
                DataRow[] arrIonLibraryRow = myDS.Tables["CustomIonLibrary"].Select("IonLibraryId=' " + ionLibraryID.ToString() + " ' ");
                // Only the first matching library row is removed.
                myDS.Tables["CustomIonLibrary"].Rows.Remove(arrIonLibraryRow[0]);
                myDS.Tables["CustomIonLibrary"].AcceptChanges();

                //serialize and dump it into PRD
                BinaryFormatter sqlReader = new BinaryFormatter();
                sqlStream = new FileStream(Connection.GetPRDPath(), FileMode.Create, FileAccess.Write);
                sqlReader.Serialize(sqlStream, myDS);
                sqlStream.Close();

                iOperationSuccess = true;
                // The finally block still runs after this return; closing a FileStream a second
                // time does nothing.
                return iOperationSuccess;
            
            }
            catch (Exception ex)
            {
                sqlStream?.Close();
            }
            finally
            {
                sqlStream?.Close();
            }
            return iOperationSuccess;
        }

        /// <summary>
        /// This method gets all the CF details
        /// </summary>
        /// <returns></returns>
        public DataTable GetCartridgeFilters()
        {
            DataTable tbl = new DataTable();
            try
            {
                tbl = GetDataFromPRD("CF");
                DataView fltr = tbl.DefaultView;
                // A category of zero or less keeps only filters whose PassCode is 1, not 0 as in
                // GetROMachineData.
                if (Globals.ROMachineCategory <= 0)
                {
                    fltr.RowFilter = " ([PassCode] = " + 1 + ")";
                    tbl = fltr.ToTable();
                }
                return tbl;
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object without wrapping it.
                throw ex;
            }
            finally
            {

            }
        }


        /// <summary>
        /// This method gets the version details
        /// </summary>
        /// <returns></returns>
        public string GetDBVersion()
        {
            DataTable versionTable = new DataTable();
            try
            {
                versionTable = GetDataFromPRD("Version");
                // Picks the row holding the highest Version and returns the version, a hyphen, and
                // DateOfChange in the current culture's short date format. An empty table makes
                // indexing throw.
                DataRow[] vrow = versionTable.Select("Version = MAX(Version)");
                string str = string.Empty;
                str = vrow[0]["Version"].ToString() + "-" + Convert.ToDateTime(vrow[0]["DateOfChange"]).ToShortDateString();

                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }

        /// <summary>
        /// This method fetches the UF RACK
        /// </summary>
        /// <returns></returns>
        public DataTable GetRacks()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                AnalysisInfoTable = GetDataFromPRD("UF_Rack");
                DataView filterTable = AnalysisInfoTable.DefaultView;

                // A rack category of exactly 100 sees all racks, obsolete ones included; every
                // other value sees only rows whose Obsolete is 0.
                if (Globals.RackCategory != 100)
                {
                    filterTable.RowFilter = "Obsolete = 0";
                    AnalysisInfoTable = filterTable.ToTable();
                }

                return AnalysisInfoTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }



        /// <summary>
        /// This method gets the elements from PRD file
        /// </summary>
        /// <returns></returns>
        public DataTable GetPKE_ModuleDB()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                AnalysisInfoTable = GetDataFromPRD("UF_Module_DB");
                DataView dv = AnalysisInfoTable.DefaultView;

                // Obsolete modules are always hidden, whatever the category.
                dv.RowFilter = "isobsolete = 0";

                AnalysisInfoTable = dv.ToTable();

                return AnalysisInfoTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }



        /// <summary>
        /// This method distinct watersource from FluxTable
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistinctWaterSourceFluxTable()
        {
            DataTable AnalysisInfoTable = new DataTable();
            try
            {
                AnalysisInfoTable = GetDataFromPRD("UF_FluxTable");
                DataView dv = AnalysisInfoTable.DefaultView;
                // ToTable(true, …) returns one column of distinct values. The column is named
                // WaterSource in English and ChineseWaterSource otherwise, so callers must read
                // the name that matches the language.
                if (Globals.cmbLanguage == "English")
                    AnalysisInfoTable = dv.ToTable(true, new string[] { "WaterSource" });
                else
                    AnalysisInfoTable = dv.ToTable(true, new string[] { "ChineseWaterSource" });

                return AnalysisInfoTable;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }





        /// <summary>
        /// This method returns FLux table data
        /// </summary>
        /// <returns></returns>
        public DataTable GetFluxTable()
        {
            DataTable tbl= new DataTable();
            try
            {
                tbl = GetDataFromPRD("UF_FluxTable");
                // Returns a copy through the default view with no sort or filter, so it holds the
                // same rows as the loaded table.
                return tbl.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {

            }
        }

        /// <summary>
        /// This method Fetches the FeedBleed tables
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable GetFeedBleedTables(string tableName)
        {
            DataTable tbl = new DataTable();
            try
            {
                // Any table name is passed through unchanged; a name not in the file yields null.
                tbl = GetDataFromPRD(tableName);
                return tbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted DataTable filter literal;
        /// "Lib'A" becomes "Lib''A". Null stays null, and concatenation then produces an empty
        /// literal ''.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
