/*
 * Edits the chemical dosing settings for up to six dose points: pre-feed, after-feed, interstage
 * or interpass, pre-product, product 1 and product 2. These are held in the shared
 * WinflowsData.Dosing table, keyed 1 to 6 as in the Design enum. On load the form trims its tabs
 * to the flowsheet layout, binds each chemical list to the dosing-chemicals table, restores every
 * saved row into its page and shows the computed dose for the selected tab. Each page's chemical
 * decides which target options can be picked, and each checked option enables its value box. OK
 * rewrites all six rows from the controls and may warn about dosing ahead of an EDI unit. Cancel
 * and closing both clear the flowsheet dose flag for the visible page when no option is stored for
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;
using WinflowsCalcDLL.Data;


namespace AppUI
{
    public partial class Dosing : Form
    {
        #region - Variable -
        /// <summary>
        /// Stored by the second constructor together with m_isNew; of the three, only the wizard
        /// flag changes how the form loads.
        /// </summary>
        int m_ProjectNumber = 0;
        bool m_isNew = false;
        /// <summary>
        /// When true, Load relabels the buttons as Back/Next, shows the exit button, and picks both
        /// the start tab and the tab layout from FlowsheetData instead of from constructor
        /// arguments.
        /// </summary>
        bool m_isWizard = false;
        /// <summary>
        /// Set to 24 * 3600 = 86400 in Load, which is the number of seconds in a day. It is handed
        /// to Helper.CalcChemicalDose for every tab.
        /// </summary>
        float MultipleValue = 0;
        /// <summary>
        /// Set to 1000 in Load. Multiplying a stored AddedKGPCM value by it gives the figure
        /// printed with "ppm" in the dose label.
        /// </summary>
        float constMultiplier = 0;
        /// <summary>
        /// One slot per dosing row, filled in Load in the table's row order and written back
        /// unchanged as the last value of each row in btnOK_Click. Slots not reached by Load stay
        /// 0.
        /// </summary>
        double[] arrChemDoseValue = new double[6];
        /// <summary>
        /// Tab to select on load: 0 PreFeed, 1 AfterFeed, 2 Interstage, 3 PreProduct, 4 Product 1,
        /// 5 Product 2. It is also checked in btnOK_Click to decide which EDI warning applies.
        /// </summary>
        int m_PageIndex = 0;
        /// <summary>
        /// Option codes chosen for each page when OK is pressed: 1 pH, 2 hardness, 3 alkalinity, 4
        /// LSI, 0 none. ExitWithNoDosing reads these only when the dosing table is empty.
        /// </summary>
        int dosingOption1 = 0;
        int dosingOption2 = 0;
        int dosingOption3 = 0;
        int dosingOption4 = 0;
        int dosingOption5 = 0;
        int dosingOption6 = 0;
        #endregion
        #region - Enumaration -
        /// <summary>
        /// Row keys of WinflowsData.Dosing. They are the numbers passed to Rows.Find, to
        /// Helper.CalcChemicalDose and to ClearUnusedData, so changing them changes which saved row
        /// each page reads.
        /// </summary>
        private enum Design
        {
            PreFeed = 1,
            AfterFeed = 2,
            InterPass = 3,
            PreProduct = 4,
            Product = 5,
            /// <summary>
            /// Key 6 belongs to the "Product 1" tab and key 5 to the "Product 2" tab, so the key
            /// order does not follow the tab order.
            /// </summary>
            Product1 = 6
        }
        #endregion
        #region - Constructor -
        /// <summary>
        /// Leaves every tab in place and all state at its defaults; the project number, wizard flag
        /// and page index stay 0 or false.
        /// </summary>
        public Dosing()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Keeps the full set of tabs. With isWizard true, Load chooses the start tab and the tab
        /// layout itself.
        /// </summary>
        public Dosing(int projectNum, bool isNew, bool isWizard)
        {
            InitializeComponent();
            m_ProjectNumber = projectNum;
            m_isNew = isNew;
            m_isWizard = isWizard;
        }

        /// <summary>
        /// Opens on the tab given by pageIndex and drops the tabs that the named flowsheet layout
        /// has no use for. This work is done here because the non-wizard path of Load does not
        /// touch the tab set.
        /// </summary>
        public Dosing(int projectNum, string typeOfDg,int pageIndex)
        {
            InitializeComponent();
            m_PageIndex = pageIndex;
            // "SinglePass" drops both the pre-product and interstage tabs, "TwoPass" and
            // "TwoStage" drop the pre-product tab, and "TwoPass", "ThreePass" or an empty string
            // relabel the interstage tab as "InterPass". Any other value keeps all six tabs
            // unchanged.
            switch (typeOfDg)
            {
                case "SinglePass":
                    tabControl1.TabPages.Remove(PreProductDosing);
                    tabControl1.TabPages.Remove(InterstageDosing);
                    break;
                case "TwoPass":
                    tabControl1.TabPages.Remove(PreProductDosing);
                    tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                    break;
                case "TwoStage":
                    tabControl1.TabPages.Remove(PreProductDosing);
                    break;
                case "ThreePass":
                // The TabPages string indexer finds a page by its Name, so the interstage page can
                // be relabelled here without holding a reference to it.
                case "":
                    tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                    break;
            }
        }
        #endregion
        #region - Language -
        /// <summary>
        /// Does nothing unless the language is Chinese. In that case every tab, group box, label,
        /// radio and button caption is replaced from the Dosing resource set, so English needs no
        /// work because the designer texts are already English.
        /// </summary>
        public void CheckLanguage()
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                // Loads the resource set first, because each following ControlValue call looks its
                // key up in it.
                Utility.SettingCulture("AppUI.ChineseResx.Dosing");

                this.Text = Utility.ControlValue("strcheDosing");
                this.PreFeedDosing.Text = Utility.ControlValue("DosingTab1");
                // The PreFeed pH radio takes its text from its own key. All other pH radios share
                // the "rbPrePH" key, and likewise for hardness, alkalinity and LSI.
                this.rbPrePH.Text = Utility.ControlValue("DosingTargetPH");
                this.AfterFeedDosing.Text = Utility.ControlValue("DosingTab2");
                this.InterstageDosing.Text = Utility.ControlValue("DosingTab3");
                this.PreProductDosing.Text = Utility.ControlValue("DosingTab4");
                this.ProductDosing.Text = Utility.ControlValue("DosingTab6");
                this.Product1Dosing.Text = Utility.ControlValue("DosingTab5");
                this.label3.Text = Utility.ControlValue("lblDosing1");
                this.groupBox1.Text = Utility.ControlValue("strOption");
                this.groupBox2.Text = Utility.ControlValue("strOption");
                this.groupBox3.Text = Utility.ControlValue("strOption");
                this.groupBox4.Text = Utility.ControlValue("strOption");
                this.groupBox5.Text = Utility.ControlValue("strOption");
                this.groupBox6.Text = Utility.ControlValue("strOption");
                this.label6.Text = Utility.ControlValue("lblDosing1");
                this.label9.Text = Utility.ControlValue("lblDosing1");
                this.label12.Text = Utility.ControlValue("lblDosing1");
                this.label15.Text = Utility.ControlValue("lblDosing1");
                this.label2.Text = Utility.ControlValue("lblDosing1");
                this.rbInterPH.Text = Utility.ControlValue("rbPrePH");
                this.rbInterHard.Text = Utility.ControlValue("rbPreHard");
                this.rbInterAlk.Text = Utility.ControlValue("rbPreAlk");
                this.rbInterLSI.Text = Utility.ControlValue("rbPreLSI");
                this.rbAfterPH.Text = Utility.ControlValue("rbPrePH");
                this.rbAfterHard.Text = Utility.ControlValue("rbPreHard");
                this.rbAfterAlk.Text = Utility.ControlValue("rbPreAlk");
                this.rbAfterLSI.Text = Utility.ControlValue("rbPreLSI");
                this.rbPreProdPH.Text = Utility.ControlValue("rbPrePH");
                this.rbPreProdHard.Text = Utility.ControlValue("rbPreHard");
                this.rbPreProdAlk.Text = Utility.ControlValue("rbPreAlk");
                this.rbPreProdLSI.Text = Utility.ControlValue("rbPreLSI");
                this.rbProdPH.Text = Utility.ControlValue("rbPrePH");
                this.rbProdHard.Text = Utility.ControlValue("rbPreHard");
                this.rbProdAlk.Text = Utility.ControlValue("rbPreAlk");
                this.rbProdLSI.Text = Utility.ControlValue("rbPreLSI");
                this.rbProd1PH.Text = Utility.ControlValue("rbPrePH");
                this.rbProd1Hard.Text = Utility.ControlValue("rbPreHard");
                this.rbProd1Alk.Text = Utility.ControlValue("rbPreAlk");
                this.rbProd1LSI.Text = Utility.ControlValue("rbPreLSI");
                this.rbPreHard.Text = Utility.ControlValue("rbPreHard");
                this.rbPreAlk.Text = Utility.ControlValue("rbPreAlk");
                this.rbPreLSI.Text = Utility.ControlValue("rbPreLSI");
                this.btnExit.Text = Utility.ControlValue("btnExit");
                this.btnOK.Text = Utility.ControlValue("btnOK");
                this.btnCancel.Text = Utility.ControlValue("btnCancel");

            }
        }
        #endregion

        #region - Event -

        /// <summary>
        /// Runs when the form first loads. It applies language texts, arranges the tabs in wizard
        /// mode, selects the start tab, binds the chemical lists, copies each saved dosing row into
        /// its page and finally shows the dose for the selected tab. The order matters: the lists
        /// must be bound before values are set on them, and the chemical table must have its key
        /// before the rows are looked up.
        /// </summary>
        private void ScalingStripping_Load(object sender, EventArgs e)
        {
            // Worked value: 24 * 3600 = 86400. It is passed on as the time multiplier for the dose
            // calculation.
            MultipleValue = 24 * 3600;
            constMultiplier = 1000;
            // Applies the translated captions before the wizard branch, so the Next/Back captions
            // set just below replace the translated OK/Cancel texts.
            CheckLanguage();
            // Only in wizard mode do the buttons read Next/Back and does the exit button show. The
            // tab to open and the layout are also taken from the flowsheet here, replacing
            // whatever the constructors chose.
            if (m_isWizard)
            {
                if (Globals.cmbLanguage == "English")
                {
                    btnOK.Text = "Next >>";
                    btnCancel.Text = "<< Back";
                }
                else if (Globals.cmbLanguage == "Chinese")
                {
                    btnOK.Text = "下一步>>";
                    btnCancel.Text = "<<上一步";
                }
                // The exit button is hidden by default and sets DialogResult.Abort; it becomes
                // visible only in wizard mode.
                btnExit.Visible = true;

                // Picks the first dose point that the flowsheet has turned on, in tab order. If
                // none of the six flags is set, m_PageIndex keeps the value it already had, which
                // is 0 for the wizard constructor.
                if (FlowsheetData.isFeedPreDose)
                    m_PageIndex = 0;
                else if (FlowsheetData.isFeedAfterDose)
                    m_PageIndex = 1;
                else if (FlowsheetData.isInterDose)
                    m_PageIndex = 2;
                else if (FlowsheetData.isPreProductDose)
                    m_PageIndex = 3;
                else if (FlowsheetData.isProduct1Dose)
                    m_PageIndex = 4;
                else if (FlowsheetData.isProductDose)
                    m_PageIndex = 5;

                // Stays empty when no layout flag below is set, and an empty value falls into the
                // same case as "ThreePass".
                string strPass = "";
                // single pass
                if (FlowsheetData.isSingleStage)
                {
                    strPass = "SinglePass";
                }
                //2 pass
                else if (FlowsheetData.isTwoPass)
                {
                    strPass = "TwoPass";
                }
                //2 stage
                else if (FlowsheetData.isTwoStage)
                {
                    strPass = "TwoStage";
                }
                //3 pass
                else if (FlowsheetData.isTwoPass)
                {
                    strPass = "ThreePass";
                }

                // Applies the same tab removal and relabelling as the third constructor, but
                // driven by the flowsheet flags rather than a string argument.
                switch (strPass)
                {
                    case "SinglePass":
                        tabControl1.TabPages.Remove(PreProductDosing);
                        tabControl1.TabPages.Remove(InterstageDosing);
                        break;
                    case "TwoPass":
                        tabControl1.TabPages.Remove(PreProductDosing);
                        tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                        break;
                    case "TwoStage":
                        tabControl1.TabPages.Remove(PreProductDosing);
                        break;
                    case "ThreePass":
                    case "":
                        tabControl1.TabPages["InterstageDosing"].Text = "InterPass";
                        break;
                }
            }

            // Looks tabs up by Name, so this works even after some tabs were removed. Values
            // outside 0 to 5 leave the tab control's current selection alone.
            switch (m_PageIndex)
            {
                case 0:
                    tabControl1.SelectedTab = tabControl1.TabPages["PreFeedDosing"];
                    break;
                case 1:
                    tabControl1.SelectedTab = tabControl1.TabPages["AfterFeedDosing"];
                    break;
                case 2:
                    tabControl1.SelectedTab = tabControl1.TabPages["InterstageDosing"];
                    break;
                case 3:
                    tabControl1.SelectedTab = tabControl1.TabPages["PreProductDosing"];
                    break;
                case 4:
                    tabControl1.SelectedTab = tabControl1.TabPages["Product1Dosing"];
                    break;
                case 5:
                    tabControl1.SelectedTab = tabControl1.TabPages["ProductDosing"];
                    break;
            }


            // Copies AddedKGPCM from each existing row into arrChemDoseValue in row order. If a
            // value cannot be converted, or there are more than six rows, the exception ends the
            // loop quietly and the slots not yet filled keep 0.
            if (WinflowsData.Dosing.Rows.Count > 0)
            {
                int i = 0;
                try
                {
                    foreach (DataRow row in WinflowsData.Dosing.Rows)
                    {
                        // Because btnOK_Click always adds rows in key order 1, 2, 3, 4, 5, 6, slot
                        // 4 holds key 5 and slot 5 holds key 6 after a save. That matches the
                        // slots btnOK_Click reads back for those keys.
                        arrChemDoseValue[i] = Convert.ToDouble(row["AddedKGPCM"]);
                        i++;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Must run before the rows are restored: it binds the lists that SelectedValue is set
            // on, and it gives MasterData.Chemicals the ChemicalID primary key that the
            // chemical-name lookups below depend on.
            FillCombo();

            // Rows.Find works by the dosing table's key, so this gets the PreFeed row; null means
            // no saved PreFeed settings, and the page keeps its defaults.
            DataRow dRow = WinflowsData.Dosing.Rows.Find(1);
            if (dRow != null)
            {
                // Changing the selected chemical raises the list's SelectedIndexChanged handler,
                // which unchecks the options and resets the boxes (pH to 7, the rest blank). The
                // chemical is therefore restored first, and the saved option and values are
                // written afterwards so they survive.
                cmbPreFeedChem.SelectedValue = dRow["ChemicalID"];

                // Maps the stored code back to a radio: 1 pH, 2 hardness, 3 alkalinity, 4 LSI. Any
                // other value, including 0, leaves every option unchecked. Checking a radio runs
                // its CheckedChanged handler, which enables the matching box.
                if (Convert.ToInt32(dRow["DosingOption"]) == 1)
                    rbPrePH.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 2)
                    rbPreHard.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 3)
                    rbPreAlk.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 4)
                    rbPreLSI.Checked = true;

                // Written after the radio is checked. Checking the hardness radio enables its box,
                // and the enable handler writes 5 into it; these lines then overwrite that with
                // the stored values.
                txtPrePh.Text = dRow["TargetPH"].ToString();
                txtPreHard.Text = dRow["TotalHardness"].ToString();
                txtPreAlk.Text = dRow["TargetAlkalinity"].ToString();
                txtPreLSI.Text = dRow["TargetLSI"].ToString();

                // Shows the saved dose only for the tab that is selected now. DosingCalculation at
                // the end of Load then sets the label text and visibility again for that same tab.
                if (tabControl1.SelectedTab.Name == "PreFeedDosing")
                {
                    // Example: AddedKGPCM 0.0125 × constMultiplier 1000 = 12.5, which the next
                    // lines print as "Dosage = 12.50 ppm" after the chemical name looked up by
                    // ChemicalID.
                    float chemDose = Convert.ToSingle(dRow["AddedKGPCM"]) * constMultiplier;
                    string chemical = WinflowsCalcDLL.Data.MasterData.Chemicals.Rows.Find(Convert.ToInt32(dRow["ChemicalID"]))["ChemicalName"].ToString();
                    lblChemicalDose.Text = "Chemical = " + chemical + ", Dosage = " + chemDose.ToString("0.00") + " ppm";
                }
            }

            // Same restore sequence for the AfterFeed row, key 2: chemical first, then option,
            // then the four values.
            dRow = WinflowsData.Dosing.Rows.Find(2);
            if (dRow != null)
            {
                cmbAfterFeedChem.SelectedValue = dRow["ChemicalID"];
                if (Convert.ToInt32(dRow["DosingOption"]) == 1)
                    rbAfterPH.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 2)
                    rbAfterHard.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 3)
                    rbAfterAlk.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 4)
                    rbAfterLSI.Checked = true;

                txtAfterPh.Text = dRow["TargetPH"].ToString();
                txtAfterHard.Text = dRow["TotalHardness"].ToString();
                txtAfterAlk.Text = dRow["TargetAlkalinity"].ToString();
                txtAfterLSI.Text = dRow["TargetLSI"].ToString();

                if (tabControl1.SelectedTab.Name == "AfterFeedDosing")
                {
                    float chemDose = Convert.ToSingle(dRow["AddedKGPCM"]) * constMultiplier;
                    string chemical = WinflowsCalcDLL.Data.MasterData.Chemicals.Rows.Find(Convert.ToInt32(dRow["ChemicalID"]))["ChemicalName"].ToString();
                    lblChemicalDose.Text = "Chemical = " + chemical + ", Dosage = " + chemDose.ToString("0.00") + " ppm";
                }
            }

            // Interstage row, key 3. It is restored into its controls even when the current layout
            // has removed its tab.
            dRow = WinflowsData.Dosing.Rows.Find(3);
            if (dRow != null)
            {
                cmbInterChem.SelectedValue = dRow["ChemicalID"];
                if (Convert.ToInt32(dRow["DosingOption"]) == 1)
                    rbInterPH.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 2)
                    rbInterHard.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 3)
                    rbInterAlk.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 4)
                    rbInterLSI.Checked = true;

                txtInterPh.Text = dRow["TargetPH"].ToString();
                txtInterHard.Text = dRow["TotalHardness"].ToString();
                txtInterAlk.Text = dRow["TargetAlkalinity"].ToString();
                txtInterLSI.Text = dRow["TargetLSI"].ToString();

                if (tabControl1.SelectedTab.Name == "InterstageDosing")
                {
                    float chemDose = Convert.ToSingle(dRow["AddedKGPCM"]) * constMultiplier;
                    string chemical = WinflowsCalcDLL.Data.MasterData.Chemicals.Rows.Find(Convert.ToInt32(dRow["ChemicalID"]))["ChemicalName"].ToString();
                    lblChemicalDose.Text = "Chemical = " + chemical + ", Dosage = " + chemDose.ToString("0.00") + " ppm";
                }
            }

            // PreProduct row, key 4, restored in the same order as the others.
            dRow = WinflowsData.Dosing.Rows.Find(4);
            if (dRow != null)
            {
                cmbPreProdChem.SelectedValue = dRow["ChemicalID"];
                if (Convert.ToInt32(dRow["DosingOption"]) == 1)
                    rbPreProdPH.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 2)
                    rbPreProdHard.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 3)
                    rbPreProdAlk.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 4)
                    rbPreProdLSI.Checked = true;

                txtPreProdPh.Text = dRow["TargetPH"].ToString();
                txtPreProdHard.Text = dRow["TotalHardness"].ToString();
                txtPreProdAlk.Text = dRow["TargetAlkalinity"].ToString();
                txtPreProdLSI.Text = dRow["TargetLSI"].ToString();

                if (tabControl1.SelectedTab.Name == "PreProductDosing")
                {
                    float chemDose = Convert.ToSingle(dRow["AddedKGPCM"]) * constMultiplier;
                    string chemical = WinflowsCalcDLL.Data.MasterData.Chemicals.Rows.Find(Convert.ToInt32(dRow["ChemicalID"]))["ChemicalName"].ToString();
                    lblChemicalDose.Text = "Chemical = " + chemical + ", Dosage = " + chemDose.ToString("0.00") + " ppm";
                }
            }

            // Key 6 is Design.Product1, whose controls sit on the "Product 1" tab.
            dRow = WinflowsData.Dosing.Rows.Find(6);
            if (dRow != null)
            {
                cmbProd1Chem.SelectedValue = dRow["ChemicalID"];
                if (Convert.ToInt32(dRow["DosingOption"]) == 1)
                    rbProd1PH.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 2)
                    rbProd1Hard.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 3)
                    rbProd1Alk.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 4)
                    rbProd1LSI.Checked = true;

                txtProd1PH.Text = dRow["TargetPH"].ToString();
                txtProd1Hard.Text = dRow["TotalHardness"].ToString();
                txtProd1Alk.Text = dRow["TargetAlkalinity"].ToString();
                txtProd1LSI.Text = dRow["TargetLSI"].ToString();

                if (tabControl1.SelectedTab.Name == "Product1Dosing")
                {
                    float chemDose = Convert.ToSingle(dRow["AddedKGPCM"]) * constMultiplier;
                    string chemical = WinflowsCalcDLL.Data.MasterData.Chemicals.Rows.Find(Convert.ToInt32(dRow["ChemicalID"]))["ChemicalName"].ToString();
                    lblChemicalDose.Text = "Chemical = " + chemical + ", Dosage = " + chemDose.ToString("0.00") + " ppm";
                }
            }

            // Key 5 is Design.Product, shown on the tab captioned "Product 2".
            dRow = WinflowsData.Dosing.Rows.Find(5);
            if (dRow != null)
            {
                cmbProdChem.SelectedValue = dRow["ChemicalID"];
                if (Convert.ToInt32(dRow["DosingOption"]) == 1)
                    rbProdPH.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 2)
                    rbProdHard.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 3)
                    rbProdAlk.Checked = true;
                else if (Convert.ToInt32(dRow["DosingOption"]) == 4)
                    rbProdLSI.Checked = true;

                txtProdPh.Text = dRow["TargetPH"].ToString();
                txtProdHard.Text = dRow["TotalHardness"].ToString();
                txtProdAlk.Text = dRow["TargetAlkalinity"].ToString();
                txtProdLSI.Text = dRow["TargetLSI"].ToString();

                if (tabControl1.SelectedTab.Name == "ProductDosing")
                {
                    float chemDose = Convert.ToSingle(dRow["AddedKGPCM"]) * constMultiplier;
                    string chemical = WinflowsCalcDLL.Data.MasterData.Chemicals.Rows.Find(Convert.ToInt32(dRow["ChemicalID"]))["ChemicalName"].ToString();
                    lblChemicalDose.Text = "Chemical = " + chemical + ", Dosage = " + chemDose.ToString("0.00") + " ppm";
                }
            }

            // Recomputes the dose text for the selected tab through Helper.CalcChemicalDose,
            // replacing the label set by the row blocks above.
            DosingCalculation();

            // Leaves the shared softener flag false when loading finishes. Afterwards it is set
            // true only when the user picks position 10 in the PreFeed chemical list.
            Globals.IonExchangSoftnerExist = false;
            
        }

        /// <summary>
        /// Marks for deletion the saved row of each dose point that the flowsheet has turned off,
        /// by key 1 to 6 as in Design. Points that are still on, or have no row, are left alone.
        /// </summary>
        private void ClearUnusedData()
        {
            if (!FlowsheetData.isFeedPreDose)
            {
                DataRow dRow = WinflowsData.Dosing.Rows.Find(1);
                if (dRow != null)
                {
                    // DataRow.Delete only marks the row as deleted; the row leaves the table once
                    // changes are accepted.
                    dRow.Delete();
                }
            }
            if (!FlowsheetData.isFeedAfterDose)
            {
                DataRow dRow = WinflowsData.Dosing.Rows.Find(2);
                if (dRow != null)
                {
                    dRow.Delete();
                }
            }
            if (!FlowsheetData.isInterDose)
            {
                DataRow dRow = WinflowsData.Dosing.Rows.Find(3);
                if (dRow != null)
                {
                    dRow.Delete();
                }
            }
            if (!FlowsheetData.isPreProductDose)
            {
                DataRow dRow = WinflowsData.Dosing.Rows.Find(4);
                if (dRow != null)
                {
                    dRow.Delete();
                }
            }
            if (!FlowsheetData.isProductDose)
            {
                DataRow dRow = WinflowsData.Dosing.Rows.Find(5);
                if (dRow != null)
                {
                    dRow.Delete();
                }
            }
            if (!FlowsheetData.isProduct1Dose)
            {
                DataRow dRow = WinflowsData.Dosing.Rows.Find(6);
                if (dRow != null)
                {
                    dRow.Delete();
                }
            }
        }

        /// <summary>
        /// Loads the dosing chemicals into MasterData.Chemicals and binds all six chemical lists to
        /// them. Each list shows the "type" column and uses ChemicalID as its value, so
        /// SelectedValue can be set to and read back as a stored ChemicalID.
        /// </summary>
        private void FillCombo()
        {
            DAL myDAL = new DAL();
            MasterData.Chemicals = myDAL.GetDosingChemcicals();
            // Rows.Find on this table needs a primary key; Load relies on it when it looks up
            // chemical names for the dose label.
            MasterData.Chemicals.PrimaryKey = new DataColumn[] { MasterData.Chemicals.Columns["ChemicalID"] };
            if (Globals.cmbLanguage == "English")
            {
                // In English all six lists share one copy of the chemical table, so edits to that
                // copy do not reach MasterData.Chemicals.
                DataTable tmpDataTable = MasterData.Chemicals.Copy();
                // Giving each list its own BindingContext gives each its own position in the
                // shared table, so choosing a chemical on one tab does not move the other five
                // lists.
                this.cmbPreFeedChem.BindingContext = new BindingContext();
                this.cmbPreFeedChem.DisplayMember = "type";
                this.cmbPreFeedChem.ValueMember = "ChemicalID";
                this.cmbPreFeedChem.DataSource = tmpDataTable;

                this.cmbAfterFeedChem.BindingContext = new BindingContext();
                this.cmbAfterFeedChem.DisplayMember = "type";
                this.cmbAfterFeedChem.ValueMember = "ChemicalID";
                this.cmbAfterFeedChem.DataSource = tmpDataTable;

                this.cmbInterChem.BindingContext = new BindingContext();
                this.cmbInterChem.DisplayMember = "type";
                this.cmbInterChem.ValueMember = "ChemicalID";
                this.cmbInterChem.DataSource = tmpDataTable;

                this.cmbPreProdChem.BindingContext = new BindingContext();
                this.cmbPreProdChem.DisplayMember = "type";
                this.cmbPreProdChem.ValueMember = "ChemicalID";
                this.cmbPreProdChem.DataSource = tmpDataTable;

                this.cmbProdChem.BindingContext = new BindingContext();
                this.cmbProdChem.DisplayMember = "type";
                this.cmbProdChem.ValueMember = "ChemicalID";
                this.cmbProdChem.DataSource = tmpDataTable;

                this.cmbProd1Chem.BindingContext = new BindingContext();
                this.cmbProd1Chem.DisplayMember = "type";
                this.cmbProd1Chem.ValueMember = "ChemicalID";
                this.cmbProd1Chem.DataSource = tmpDataTable;
            }
            else
            {
                // For other languages the lists are bound to a second fetch of the dosing
                // chemicals instead of a copy, again shared by all six lists with separate
                // BindingContexts.
                DataTable tmpDataTable = myDAL.GetDosingChemcicals();
                this.cmbPreFeedChem.BindingContext = new BindingContext();
                this.cmbPreFeedChem.DisplayMember = "type";
                this.cmbPreFeedChem.ValueMember = "ChemicalID";
                this.cmbPreFeedChem.DataSource = tmpDataTable;

                this.cmbAfterFeedChem.BindingContext = new BindingContext();
                this.cmbAfterFeedChem.DisplayMember = "type";
                this.cmbAfterFeedChem.ValueMember = "ChemicalID";
                this.cmbAfterFeedChem.DataSource = tmpDataTable;

                this.cmbInterChem.BindingContext = new BindingContext();
                this.cmbInterChem.DisplayMember = "type";
                this.cmbInterChem.ValueMember = "ChemicalID";
                this.cmbInterChem.DataSource = tmpDataTable;

                this.cmbPreProdChem.BindingContext = new BindingContext();
                this.cmbPreProdChem.DisplayMember = "type";
                this.cmbPreProdChem.ValueMember = "ChemicalID";
                this.cmbPreProdChem.DataSource = tmpDataTable;

                this.cmbProdChem.BindingContext = new BindingContext();
                this.cmbProdChem.DisplayMember = "type";
                this.cmbProdChem.ValueMember = "ChemicalID";
                this.cmbProdChem.DataSource = tmpDataTable;

                this.cmbProd1Chem.BindingContext = new BindingContext();
                this.cmbProd1Chem.DisplayMember = "type";
                this.cmbProd1Chem.ValueMember = "ChemicalID";
                this.cmbProd1Chem.DataSource = tmpDataTable;
            }
        }

        #region - Form_Paint -
        /// <summary>
        /// Paints the whole form with a vertical gradient from AliceBlue to LightSteelBlue, sized
        /// to the form's current width and height on every paint.
        /// </summary>
        private void Form_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Drawing2D.LinearGradientBrush linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
               new Rectangle(0, 0, this.Width, this.Height),
               Color.AliceBlue,
               Color.LightSteelBlue,
               System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(linGrBrush, 0, 0,
               this.Width, this.Height);
        }
        #endregion

        /// <summary>
        /// Runs when the PreFeed chemical changes, including when Load or binding sets it. It
        /// clears any chosen option and its values, then enables only the options the selected
        /// chemical allows. Nothing happens while no item is selected.
        /// </summary>
        private void cmbPreFeedChem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPreFeedChem.SelectedItem != null)
            {
                // Every box is disabled and reset first, with pH set to 7 and the others cleared,
                // so a newly chosen chemical starts with no target. Disabling the hardness box
                // makes its enable handler write 0 when it was enabled, and the blank written here
                // then replaces that 0.
                txtPrePh.Enabled = false;
                txtPrePh.Text = "7";
                txtPreHard.Enabled = false;
                txtPreHard.Text = "";
                txtPreAlk.Enabled = false;
                txtPreAlk.Text = "";
                txtPreLSI.Enabled = false;
                txtPreLSI.Text = "";
                rbPrePH.Checked = false;
                rbPreHard.Checked = false;
                rbPreAlk.Checked = false;
                rbPreLSI.Checked = false;
                // Cleared on every change, so the flag is true only while the softener entry,
                // position 10, is the current PreFeed choice.
                Globals.IonExchangSoftnerExist = false;

                //None - select no option
                if (cmbPreFeedChem.Text == "None")
                {
                    // The "None" entry allows no target at all, so every option radio is disabled.
                    rbPrePH.Enabled = false;
                    rbPreHard.Enabled = false;
                    rbPreAlk.Enabled = false;
                    rbPreLSI.Enabled = false;
                }
                // Sodium Cycle Softener
                else if (cmbPreFeedChem.SelectedIndex == 10)
                {
                    // Position 10 in the bound list, which the inline comment names as the
                    // softener, allows only the hardness target. Only this PreFeed handler also
                    // sets the shared softener flag.
                    rbPrePH.Enabled = false;
                    rbPreHard.Enabled = true;
                    rbPreAlk.Enabled = false;
                    rbPreLSI.Enabled = false;
                    Globals.IonExchangSoftnerExist = true;
                }
                else if (cmbPreFeedChem.SelectedIndex == 9)
                {
                    // Position 9 allows pH, alkalinity and LSI targets but not hardness.
                    rbPrePH.Enabled = true;
                    rbPreHard.Enabled = false;
                    rbPreAlk.Enabled = true;
                    rbPreLSI.Enabled = true;
                }
                else
                {
                    // Every other chemical allows only pH or LSI targets.
                    rbPrePH.Enabled = true;
                    rbPreHard.Enabled = false;
                    rbPreAlk.Enabled = false;
                    rbPreLSI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same reset and option rules as the PreFeed handler for the AfterFeed page, except that
        /// position 10 does not touch the shared softener flag.
        /// </summary>
        private void cmbAfterFeedChem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbAfterFeedChem.SelectedItem != null)
            {
                txtAfterPh.Enabled = false;
                txtAfterPh.Text = "7";
                txtAfterHard.Enabled = false;
                txtAfterHard.Text = "";
                txtAfterAlk.Enabled = false;
                txtAfterAlk.Text = "";
                txtAfterLSI.Enabled = false;
                txtAfterLSI.Text = "";
                rbAfterPH.Checked = false;
                rbAfterHard.Checked = false;
                rbAfterAlk.Checked = false;
                rbAfterLSI.Checked = false;

                //None - select no option
                if (cmbAfterFeedChem.Text == "None")
                {
                    rbAfterPH.Enabled = false;
                    rbAfterHard.Enabled = false;
                    rbAfterAlk.Enabled = false;
                    rbAfterLSI.Enabled = false;
                }
                // Sodium Cycle Softener
                else if (cmbAfterFeedChem.SelectedIndex == 10)
                {
                    rbAfterPH.Enabled = false;
                    rbAfterHard.Enabled = true;
                    rbAfterAlk.Enabled = false;
                    rbAfterLSI.Enabled = false;
                }
                else if (cmbAfterFeedChem.SelectedIndex == 9)
                {
                    rbAfterPH.Enabled = true;
                    rbAfterHard.Enabled = false;
                    rbAfterAlk.Enabled = true;
                    rbAfterLSI.Enabled = true;
                }
                else
                {
                    rbAfterPH.Enabled = true;
                    rbAfterHard.Enabled = false;
                    rbAfterAlk.Enabled = false;
                    rbAfterLSI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Interstage version of the chemical change handler, with the same positions 9 and 10 and
        /// "None" rules.
        /// </summary>
        private void cmbInterChem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInterChem.SelectedItem != null)
            {
                txtInterPh.Enabled = false;
                txtInterPh.Text = "7";
                txtInterHard.Enabled = false;
                txtInterHard.Text = "";
                txtInterAlk.Enabled = false;
                txtInterAlk.Text = "";
                txtInterLSI.Enabled = false;
                txtInterLSI.Text = "";
                rbInterPH.Checked = false;
                rbInterHard.Checked = false;
                rbInterAlk.Checked = false;
                rbInterLSI.Checked = false;

                //None - select no option
                if (cmbInterChem.Text == "None")
                {
                    rbInterPH.Enabled = false;
                    rbInterHard.Enabled = false;
                    rbInterAlk.Enabled = false;
                    rbInterLSI.Enabled = false;
                }
                // Sodium Cycle Softener
                else if (cmbInterChem.SelectedIndex == 10)
                {
                    rbInterPH.Enabled = false;
                    rbInterHard.Enabled = true;
                    rbInterAlk.Enabled = false;
                    rbInterLSI.Enabled = false;
                }
                else if (cmbInterChem.SelectedIndex == 9)
                {
                    rbInterPH.Enabled = true;
                    rbInterHard.Enabled = false;
                    rbInterAlk.Enabled = true;
                    rbInterLSI.Enabled = true;
                }
                else
                {
                    rbInterPH.Enabled = true;
                    rbInterHard.Enabled = false;
                    rbInterAlk.Enabled = false;
                    rbInterLSI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// PreProduct version of the chemical change handler, with the same reset and option rules.
        /// </summary>
        private void cmbPreProdChem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPreProdChem.SelectedItem != null)
            {
                txtPreProdPh.Enabled = false;
                txtPreProdPh.Text = "7";
                txtPreProdHard.Enabled = false;
                txtPreProdHard.Text = "";
                txtPreProdAlk.Enabled = false;
                txtPreProdAlk.Text = "";
                txtPreProdLSI.Enabled = false;
                txtPreProdLSI.Text = "";
                rbPreProdPH.Checked = false;
                rbPreProdHard.Checked = false;
                rbPreProdAlk.Checked = false;
                rbPreProdLSI.Checked = false;

                //None - select no option
                if (cmbPreProdChem.Text == "None")
                {
                    rbPreProdPH.Enabled = false;
                    rbPreProdHard.Enabled = false;
                    rbPreProdAlk.Enabled = false;
                    rbPreProdLSI.Enabled = false;
                }
                // Sodium Cycle Softener
                else if (cmbPreProdChem.SelectedIndex == 10)
                {
                    rbPreProdPH.Enabled = false;
                    rbPreProdHard.Enabled = true;
                    rbPreProdAlk.Enabled = false;
                    rbPreProdLSI.Enabled = false;
                }
                else if (cmbPreProdChem.SelectedIndex == 9)
                {
                    rbPreProdPH.Enabled = true;
                    rbPreProdHard.Enabled = false;
                    rbPreProdAlk.Enabled = true;
                    rbPreProdLSI.Enabled = true;
                }
                else
                {
                    rbPreProdPH.Enabled = true;
                    rbPreProdHard.Enabled = false;
                    rbPreProdAlk.Enabled = false;
                    rbPreProdLSI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Product 1 version of the chemical change handler, with the same reset and option rules.
        /// </summary>
        private void cmbProd1Chem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbProd1Chem.SelectedItem != null)
            {
                txtProd1PH.Enabled = false;
                txtProd1PH.Text = "7";
                txtProd1Hard.Enabled = false;
                txtProd1Hard.Text = "";
                txtProd1Alk.Enabled = false;
                txtProd1Alk.Text = "";
                txtProd1LSI.Enabled = false;
                txtProd1LSI.Text = "";
                rbProd1PH.Checked = false;
                rbProd1Hard.Checked = false;
                rbProd1Alk.Checked = false;
                rbProd1LSI.Checked = false;

                //None - select no option
                if (cmbProd1Chem.Text == "None")
                {
                    rbProd1PH.Enabled = false;
                    rbProd1Hard.Enabled = false;
                    rbProd1Alk.Enabled = false;
                    rbProd1LSI.Enabled = false;
                }
                // Sodium Cycle Softener
                else if (cmbProd1Chem.SelectedIndex == 10)
                {
                    rbProd1PH.Enabled = false;
                    rbProd1Hard.Enabled = true;
                    rbProd1Alk.Enabled = false;
                    rbProd1LSI.Enabled = false;
                }
                else if (cmbProd1Chem.SelectedIndex == 9)
                {
                    rbProd1PH.Enabled = true;
                    rbProd1Hard.Enabled = false;
                    rbProd1Alk.Enabled = true;
                    rbProd1LSI.Enabled = true;
                }
                else
                {
                    rbProd1PH.Enabled = true;
                    rbProd1Hard.Enabled = false;
                    rbProd1Alk.Enabled = false;
                    rbProd1LSI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Product 2 version of the chemical change handler, with the same reset and option rules.
        /// </summary>
        private void cmbProdChem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbProdChem.SelectedItem != null)
            {
                txtProdPh.Enabled = false;
                txtProdPh.Text = "7";
                txtProdHard.Enabled = false;
                txtProdHard.Text = "";
                txtProdAlk.Enabled = false;
                txtProdAlk.Text = "";
                txtProdLSI.Enabled = false;
                txtProdLSI.Text = "";
                rbProdPH.Checked = false;
                rbProdHard.Checked = false;
                rbProdAlk.Checked = false;
                rbProdLSI.Checked = false;

                //None - select no option
                if (cmbProdChem.Text == "None")
                {
                    rbProdPH.Enabled = false;
                    rbProdHard.Enabled = false;
                    rbProdAlk.Enabled = false;
                    rbProdLSI.Enabled = false;
                }
                // Sodium Cycle Softener
                else if (cmbProdChem.SelectedIndex == 10)
                {
                    rbProdPH.Enabled = false;
                    rbProdHard.Enabled = true;
                    rbProdAlk.Enabled = false;
                    rbProdLSI.Enabled = false;
                }
                else if (cmbProdChem.SelectedIndex == 9)
                {
                    rbProdPH.Enabled = true;
                    rbProdHard.Enabled = false;
                    rbProdAlk.Enabled = true;
                    rbProdLSI.Enabled = true;
                }
                else
                {
                    rbProdPH.Enabled = true;
                    rbProdHard.Enabled = false;
                    rbProdAlk.Enabled = false;
                    rbProdLSI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Turns the six pages into six fresh dosing rows and shows the EDI notices when they
        /// apply. It then refreshes the chemical display and closes the dialog with OK. The order
        /// is fixed: the rows must exist before the form closes, because the closing handler reads
        /// them.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Resets all six codes so that a page with nothing checked is stored as option 0.
            dosingOption1 = 0;
            dosingOption2 = 0;
            dosingOption3 = 0;
            dosingOption4 = 0;
            dosingOption5 = 0;
            dosingOption6 = 0;

            // Only one radio per group box can be checked, so the first match gives the page's
            // code: pH 1, hardness 2, alkalinity 3, LSI 4, otherwise 0.
            if (rbPrePH.Checked)
                dosingOption1 = 1;
            else if (rbPreHard.Checked)
                dosingOption1 = 2;
            else if (rbPreAlk.Checked)
                dosingOption1 = 3;
            else if (rbPreLSI.Checked)
                dosingOption1 = 4;
            else
                dosingOption1 = 0;

            if (rbAfterPH.Checked)
                dosingOption2 = 1;
            else if (rbAfterHard.Checked)
                dosingOption2 = 2;
            else if (rbAfterAlk.Checked)
                dosingOption2 = 3;
            else if (rbAfterLSI.Checked)
                dosingOption2 = 4;
            else
                dosingOption2 = 0;

            if (rbInterPH.Checked)
                dosingOption3 = 1;
            else if (rbInterHard.Checked)
                dosingOption3 = 2;
            else if (rbInterAlk.Checked)
                dosingOption3 = 3;
            else if (rbInterLSI.Checked)
                dosingOption3 = 4;
            else
                dosingOption3 = 0;

            if (rbPreProdPH.Checked)
                dosingOption4 = 1;
            else if (rbPreProdHard.Checked)
                dosingOption4 = 2;
            else if (rbPreProdAlk.Checked)
                dosingOption4 = 3;
            else if (rbPreProdLSI.Checked)
                dosingOption4 = 4;
            else
                dosingOption4 = 0;

            if (rbProdPH.Checked)
                dosingOption5 = 1;
            else if (rbProdHard.Checked)
                dosingOption5 = 2;
            else if (rbProdAlk.Checked)
                dosingOption5 = 3;
            else if (rbProdLSI.Checked)
                dosingOption5 = 4;
            else
                dosingOption5 = 0;

            if (rbProd1PH.Checked)
                dosingOption6 = 1;
            else if (rbProd1Hard.Checked)
                dosingOption6 = 2;
            else if (rbProd1Alk.Checked)
                dosingOption6 = 3;
            else if (rbProd1LSI.Checked)
                dosingOption6 = 4;
            else
                dosingOption6 = 0;

            // Empties the table and adds all six rows again. The table therefore holds exactly six
            // rows after OK, including rows for tabs the current layout removed, which keep
            // whatever their controls hold.
            WinflowsData.Dosing.Rows.Clear();
            // Values are passed by position: key, ChemicalID from the list, option code, then pH,
            // hardness, alkalinity and LSI parsed from the boxes, then a mass flow rate from
            // Calculation and the dose kept from Load.
            WinflowsData.Dosing.Rows.Add((int)Design.PreFeed,
                                                    Convert.ToInt32(cmbPreFeedChem.SelectedValue),
                                                    dosingOption1,
                                                    Utilities.GetValue(txtPrePh.Text),
                                                    Utilities.GetValue(txtPreHard.Text),
                                                    Utilities.GetValue(txtPreAlk.Text),
                                                    Utilities.GetValue(txtPreLSI.Text),
                                                    Calculation.DosingMassFlowRate[0],
                                                    arrChemDoseValue[0]);

            WinflowsData.Dosing.Rows.Add((int)Design.AfterFeed,
                                                    Convert.ToInt32(cmbAfterFeedChem.SelectedValue),
                                                    dosingOption2,
                                                    Utilities.GetValue(txtAfterPh.Text),
                                                    Utilities.GetValue(txtAfterHard.Text),
                                                    Utilities.GetValue(txtAfterAlk.Text),
                                                    Utilities.GetValue(txtAfterLSI.Text),
                                                    Calculation.DosingMassFlowRate[1],
                                                    arrChemDoseValue[1]);

            WinflowsData.Dosing.Rows.Add((int)Design.InterPass,
                                                    Convert.ToInt32(cmbInterChem.SelectedValue),
                                                    dosingOption3,
                                                    Utilities.GetValue(txtInterPh.Text),
                                                    Utilities.GetValue(txtInterHard.Text),
                                                    Utilities.GetValue(txtInterAlk.Text),
                                                    Utilities.GetValue(txtInterLSI.Text),
                                                    Calculation.DosingMassFlowRate[2],
                                                    arrChemDoseValue[2]);

            WinflowsData.Dosing.Rows.Add((int)Design.PreProduct,
                                                    Convert.ToInt32(cmbPreProdChem.SelectedValue),
                                                    dosingOption4,
                                                    Utilities.GetValue(txtPreProdPh.Text),
                                                    Utilities.GetValue(txtPreProdHard.Text),
                                                    Utilities.GetValue(txtPreProdAlk.Text),
                                                    Utilities.GetValue(txtPreProdLSI.Text),
                                                    Calculation.DosingMassFlowRate[3],
                                                    arrChemDoseValue[3]);

            // The Product row, key 5, takes mass-flow slot 5 and dose slot 4.
            WinflowsData.Dosing.Rows.Add((int)Design.Product,
                                                    Convert.ToInt32(cmbProdChem.SelectedValue),
                                                    dosingOption5,
                                                    Utilities.GetValue(txtProdPh.Text),
                                                    Utilities.GetValue(txtProdHard.Text),
                                                    Utilities.GetValue(txtProdAlk.Text),
                                                    Utilities.GetValue(txtProdLSI.Text),
                                                    Calculation.DosingMassFlowRate[5],
                                                    arrChemDoseValue[4]);


            // The Product1 row, key 6, takes mass-flow slot 4 and dose slot 5.
            WinflowsData.Dosing.Rows.Add((int)Design.Product1,
                                                    Convert.ToInt32(cmbProd1Chem.SelectedValue),
                                                    dosingOption6,
                                                    Utilities.GetValue(txtProd1PH.Text),
                                                    Utilities.GetValue(txtProd1Hard.Text),
                                                    Utilities.GetValue(txtProd1Alk.Text),
                                                    Utilities.GetValue(txtProd1LSI.Text),
                                                    Calculation.DosingMassFlowRate[4],
                                                    arrChemDoseValue[5]);

            // When an EDI unit is in the flowsheet, a notice is shown if the Product 1 or Product
            // 2 page is open and that page's dose point sits at the same unit position as the EDI.
            int intEDILoc = 0;

            if (FlowsheetData.isEDI)
            {
                // The EDI position is read from the first cell of the first EDILocator row, so the
                // table must hold at least one row whenever isEDI is true.
                intEDILoc = Convert.ToInt32(WinflowsData.EDILocator.Rows[0][0]);
                // Applies only when Product 1 dosing is on and the dialog was opened on page index
                // 4, which is the Product 1 tab.
                if (FlowsheetData.isProduct1Dose && m_PageIndex == 4)
                {
                    DataRow step1Pressure = WinflowsData.DoseLocator.Rows.Find(1);
                    // Since && binds tighter than ||, this is three pairs. It is true when the EDI
                    // position and the first DoseLocator row's first value both equal Product1, or
                    // both equal Feed, or both equal AfterFeed.
                    if (intEDILoc == (int)eUnitOp.Product1
                        && Convert.ToInt32(step1Pressure[0]) == (int)eUnitOp.Product1
                        || intEDILoc == (int)eUnitOp.Feed
                        && Convert.ToInt32(step1Pressure[0]) == (int)eUnitOp.Feed
                        || intEDILoc == (int)eUnitOp.AfterFeed
                        && Convert.ToInt32(step1Pressure[0]) == (int)eUnitOp.AfterFeed)
                    {
                        if (cmbProd1Chem.SelectedItem != null)
                        {
                            // Position 10 in the list gets the softener notice, and any other
                            // selection, including "None", gets the notice that chemical addition
                            // is not permitted.
                            if (cmbProd1Chem.SelectedIndex == 10)
                            {
                                MessageBox.Show("Contact Northbridge Aqua Systems with respect to the softener requirements." +
                                        "\n1-micron cartridge filtration is required between the softener and the EDI unit.",
                                        Globals.strWinflows, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("Addition of chemicals to the EDI feed water is not permitted " +
                                        "\nwithin the normal operating parameters, doing so will void the EDI warranty.",
                                        Globals.strWinflows, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
                // Product 2 check, used when that dose is on and the dialog opened on page index
                // 5. It uses DoseLocator key 2 and picks the notice by the displayed text instead
                // of the list position.
                if (FlowsheetData.isProductDose && m_PageIndex == 5)
                {
                    DataRow step1Pressure = WinflowsData.DoseLocator.Rows.Find(2);
                    if (intEDILoc == (int)eUnitOp.Product1
                        && Convert.ToInt32(step1Pressure[0]) == (int)eUnitOp.Product1
                        || intEDILoc == (int)eUnitOp.Feed
                        && Convert.ToInt32(step1Pressure[0]) == (int)eUnitOp.Feed
                        || intEDILoc == (int)eUnitOp.AfterFeed
                        && Convert.ToInt32(step1Pressure[0]) == (int)eUnitOp.AfterFeed)
                    {
                        if (cmbProdChem.SelectedItem != null)
                        {
                            if (cmbProdChem.Text == "Sodium Cycle Softener")
                            {
                                MessageBox.Show("Contact Northbridge Aqua Systems with respect to the softener requirements." +
                                        "\n1-micron cartridge filtration is required between the softener and the EDI unit.",
                                        Globals.strWinflows, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (cmbProdChem.Text != "Sodium Cycle Softener")
                            {
                                MessageBox.Show("Addition of chemicals to the EDI feed water is not permitted " +
                                        "\nwithin the normal operating parameters, doing so will void the EDI warranty.",
                                        Globals.strWinflows, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
            }

            // Runs after the rows are rewritten, so the chemical names it displays come from the
            // values just saved.
            WinflowsCalcDLL.Dosing.DisplayChemicalName();
            // Set last: Mono closes a modal form as soon as DialogResult is set, and the closing
            // check must then find the rows written above.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shared by all six hardness boxes. EnabledChanged fires only when the enabled state
        /// changes: turning a box on puts 5 in it and moves focus there, and turning it off writes
        /// 0.
        /// </summary>
        private void TxtPreHard_EnabledChanged(object sender, EventArgs e)
        {
            if ((sender as TextBox).Enabled)
            {
                (sender as TextBox).Text = "5";
                (sender as Control).Select();
            }
            else
                (sender as TextBox).Text = "0";
        }

        /// <summary>
        /// Shared by all six pH radios. It enables or disables the pH box of whichever tab is
        /// selected when the event fires, using the sender only for its checked state.
        /// </summary>
        private void rbPrePH_CheckedChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabControl1.TabPages["PreFeedDosing"])
                txtPrePh.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["AfterFeedDosing"])
                txtAfterPh.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["InterstageDosing"])
                txtInterPh.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["PreProductDosing"])
                txtPreProdPh.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["ProductDosing"])
                txtProdPh.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["Product1Dosing"])
                txtProd1PH.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Shared by all hardness radio buttons; it acts on the hardness box of the sender's own
        /// page.
        /// </summary>
        private void rbPreHard_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the box by the sender itself, so the right hardness box is updated even when
            // the event fires for a page that is not the selected tab.
            if (sender == rbPreHard)
                txtPreHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbAfterHard)
                txtAfterHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbInterHard)
                txtInterHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbPreProdHard)
                txtPreProdHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProdHard)
                txtProdHard.Enabled = (sender as RadioButton).Checked;
            else if (sender == rbProd1Hard)
                txtProd1Hard.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Shared by all six LSI radios. Like the pH handler, it chooses the LSI box by the
        /// selected tab and copies the sender's checked state to that box's Enabled.
        /// </summary>
        private void rbPreLSI_CheckedChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabControl1.TabPages["PreFeedDosing"])
                txtPreLSI.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["AfterFeedDosing"])
                txtAfterLSI.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["InterstageDosing"])
                txtInterLSI.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["PreProductDosing"])
                txtPreProdLSI.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["ProductDosing"])
                txtProdLSI.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["Product1Dosing"])
                txtProd1LSI.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Shared by all six alkalinity radios. It enables the alkalinity box on the selected tab
        /// while the sender is checked.
        /// </summary>
        private void rbPreAlk_CheckedChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabControl1.TabPages["PreFeedDosing"])
                txtPreAlk.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["AfterFeedDosing"])
                txtAfterAlk.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["InterstageDosing"])
                txtInterAlk.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["PreProductDosing"])
                txtPreProdAlk.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["ProductDosing"])
                txtProdAlk.Enabled = (sender as RadioButton).Checked;
            else if (tabControl1.SelectedTab == tabControl1.TabPages["Product1Dosing"])
                txtProd1Alk.Enabled = (sender as RadioButton).Checked;
        }

        /// <summary>
        /// Also wired to the pH boxes of every page. Leaving a box whose parsed value is below 0 or
        /// above 14 shows a message, blanks the box and puts focus back, so the user must correct
        /// it before moving on.
        /// </summary>
        private void txtPrePh_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 14)
            {
                MessageBox.Show("pH value must be in the range of 0 - 14", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// Accepts -10 to 10 inclusive. An out-of-range value, for example 12, is reported, blanked
        /// and refocused.
        /// </summary>
        private void txtPreLSI_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < -10 || Utilities.GetValue((sender as TextBox).Text) > 10)
            {
                MessageBox.Show("LSI value must be in the range of (-10) - 10", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// Used by the pH and hardness boxes. It accepts digits, backspace (char 8) and the first
        /// character of the culture's decimal separator, and drops any other key by setting
        /// Handled.
        /// </summary>
        private void txtPrePh_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;

            // Allows only one decimal separator: with "7.5" already in the box, another "." is
            // rejected.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
        }

        /// <summary>
        /// Same filter as for pH but also allows a minus sign, so negative LSI values can be typed.
        /// </summary>
        private void txtPreLSI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Globals.DecimalChar.ToCharArray()[0]
                 && e.KeyChar != '-')
                e.Handled = true;

            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;

            // Only one minus sign is allowed anywhere in the text; its position is not checked
            // here.
            if ((sender as TextBox).Text.Contains("-") && e.KeyChar == '-')
                e.Handled = true;
        }

        /// <summary>
        /// Hardness is checked against 0 to 10000 inclusive. A larger value such as 12000 is
        /// reported, blanked and refocused.
        /// </summary>
        private void txtPreHard_Leave(object sender, EventArgs e)
        {
            if (Utilities.GetValue((sender as TextBox).Text) < 0 || Utilities.GetValue((sender as TextBox).Text) > 10000)
            {
                MessageBox.Show("Hardness value must be in the range of 0 - 10000", "Range Validation");
                (sender as TextBox).Text = "";
                (sender as TextBox).Focus();
            }
        }

        /// <summary>
        /// The character check only applies once the box has text, so the first character typed
        /// into an empty box is accepted whatever it is. Later characters must be digits,
        /// backspace, the decimal separator or a minus sign.
        /// </summary>
        private void txtPreAlk_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != Globals.DecimalChar.ToCharArray()[0]
                 && e.KeyChar != '-' && (sender as TextBox).Text.Length > 0)
                e.Handled = true;

            // As in the other filters, a second decimal separator is rejected.
            if ((sender as TextBox).Text.Contains(Globals.DecimalChar) && e.KeyChar == Globals.DecimalChar.ToCharArray()[0])
                e.Handled = true;
        }

        private void txtPreAlk_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancel has DialogResult.Cancel, so the form closes after this runs and the closing
        /// handler calls ExitWithNoDosing again.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ExitWithNoDosing();
        }

        /// <summary>
        /// Looks only at the selected tab. It turns that dose point's flowsheet flag off when its
        /// saved row is missing or has option 0, and the other five flags are left alone.
        /// </summary>
        private void ExitWithNoDosing()
        {
            if (tabControl1.SelectedTab == tabControl1.TabPages["PreFeedDosing"])
            {
                // With rows present, a missing key counts the same as option 0. With no rows at
                // all, the code falls back to the option code from the last OK press, which is
                // still 0 when OK was never pressed.
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    DataRow dRow = WinflowsData.Dosing.Rows.Find(1);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["DosingOption"]) == 0)
                            FlowsheetData.isFeedPreDose = false;
                    }
                    else
                        FlowsheetData.isFeedPreDose = false;
                }
                else
                {
                    // Example: a fresh project opened on PreFeed and cancelled has an empty table
                    // and dosingOption1 = 0, so isFeedPreDose is turned off.
                    if (dosingOption1 == 0)
                        FlowsheetData.isFeedPreDose = false;
                }
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["AfterFeedDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    DataRow dRow = null;
                    dRow = WinflowsData.Dosing.Rows.Find(2);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["DosingOption"]) == 0)
                            FlowsheetData.isFeedAfterDose = false;
                    }
                    else
                        FlowsheetData.isFeedAfterDose = false;
                }
                else
                {
                    if (dosingOption2 == 0)
                        FlowsheetData.isFeedAfterDose = false;
                }
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["InterstageDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    DataRow dRow = null;
                    dRow = WinflowsData.Dosing.Rows.Find(3);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["DosingOption"]) == 0)
                            FlowsheetData.isInterDose = false;
                    }
                    else
                        FlowsheetData.isInterDose = false;
                }
                else
                {
                    if (dosingOption3 == 0)
                        FlowsheetData.isInterDose = false;
                }
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["PreProductDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    DataRow dRow = null;
                    dRow = WinflowsData.Dosing.Rows.Find(4);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["DosingOption"]) == 0)
                            FlowsheetData.isPreProductDose = false;
                    }
                    else
                        FlowsheetData.isPreProductDose = false;
                }
                else
                {
                    if (dosingOption4 == 0)
                        FlowsheetData.isPreProductDose = false;
                }
            }
            else if (tabControl1.SelectedTab == tabControl1.TabPages["ProductDosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    DataRow dRow = null;
                    dRow = WinflowsData.Dosing.Rows.Find(5);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["DosingOption"]) == 0)
                            FlowsheetData.isProductDose = false;
                    }
                    else
                        FlowsheetData.isProductDose = false;
                }
                else
                {
                    if (dosingOption5 == 0)
                        FlowsheetData.isProductDose = false;
                }
            }

            else if (tabControl1.SelectedTab == tabControl1.TabPages["Product1Dosing"])
            {
                if (WinflowsData.Dosing.Rows.Count > 0)
                {
                    DataRow dRow = null;
                    dRow = WinflowsData.Dosing.Rows.Find(6);
                    if (dRow != null)
                    {
                        if (Convert.ToInt32(dRow["DosingOption"]) == 0)
                            FlowsheetData.isProduct1Dose = false;
                    }
                    else
                        FlowsheetData.isProduct1Dose = false;
                }
                else
                {
                    if (dosingOption6 == 0)
                        FlowsheetData.isProduct1Dose = false;
                }
            }

        }

        /// <summary>
        /// Also runs after OK, once the rows are written, so a page saved with an option keeps its
        /// flag and a page saved with none loses it.
        /// </summary>
        private void Dosing_FormClosing(object sender, FormClosingEventArgs e)
        {
            ExitWithNoDosing();
        }

        /// <summary>
        /// Switching tabs recalculates, so the dose label always describes the page being shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DosingCalculation();
        }

        /// <summary>
        /// Shows the label, then lets Helper.CalcChemicalDose fill the text and decide visibility
        /// for the selected tab's row key, passing MultipleValue (86400).
        /// </summary>
        private void DosingCalculation()
        {
            lblChemicalDose.Visible = true;
            string strValue = string.Empty;
            bool isShowLabel = false;

            if (tabControl1.SelectedTab.Name == "PreFeedDosing")
            {
                // Keys follow the Design enum and not the tab order: PreProduct is 4, Product 2 is
                // 5 and Product 1 is 6.
                Helper.CalcChemicalDose(1, ref strValue, ref isShowLabel, MultipleValue);
                lblChemicalDose.Visible = isShowLabel;
                lblChemicalDose.Text = strValue;
            }
            else if (tabControl1.SelectedTab.Name == "AfterFeedDosing")
            {
                Helper.CalcChemicalDose(2, ref strValue, ref isShowLabel, MultipleValue);
                lblChemicalDose.Visible = isShowLabel;
                lblChemicalDose.Text = strValue;
            }
            else if (tabControl1.SelectedTab.Name == "InterstageDosing")
            {
                Helper.CalcChemicalDose(3, ref strValue, ref isShowLabel, MultipleValue);
                lblChemicalDose.Visible = isShowLabel;
                lblChemicalDose.Text = strValue;
            }
            else if (tabControl1.SelectedTab.Name == "PreProductDosing")
            {
                Helper.CalcChemicalDose(4, ref strValue, ref isShowLabel, MultipleValue);
                lblChemicalDose.Visible = isShowLabel;
                lblChemicalDose.Text = strValue;
            }
            else if (tabControl1.SelectedTab.Name == "ProductDosing")
            {
                Helper.CalcChemicalDose(5, ref strValue, ref isShowLabel, MultipleValue);
                lblChemicalDose.Visible = isShowLabel;
                lblChemicalDose.Text = strValue;
            }
            else if (tabControl1.SelectedTab.Name == "Product1Dosing")
            {
                Helper.CalcChemicalDose(6, ref strValue, ref isShowLabel, MultipleValue);
                lblChemicalDose.Visible = isShowLabel;
                lblChemicalDose.Text = strValue;
            }
        }
        #endregion

    }
}
