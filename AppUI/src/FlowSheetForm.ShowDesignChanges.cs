namespace AppUI
{
    public partial class FlowSheetForm
    {
        /// <summary>
        /// Shows a design the main window's menu commands changed (wizard, auto design, units) as the
        /// input dialogs do when they close with OK, laid out again for the layout they chose.
        /// </summary>
        internal void ShowDesignChanges()
        {
            SetFlowSheetControls();
            m_isFlowSheetStateChanged = true;
            OnDataChange();
            SetRecycleLabels();
            if (!WinflowsCalcDLL.FlowsheetData.isEDIStandAlone)
                UpdateFlowrateValues();
            MainPanel.Refresh();
        }
    }
}
