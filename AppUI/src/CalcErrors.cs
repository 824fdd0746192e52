/*
 * Lists the calculation warnings from WinflowsCalcDLL.CalcErrors.DisplayList in a read-only grid
 * where one row is selected at a time, and shows the selected row's full text in a box below. Load
 * binds the list for the isEDI flag given to the constructor and hides the ID and ErrorDesc
 * columns; each selection change copies ErrorDesc into the box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;

namespace AppUI
{
    /// <summary>
    /// The list of warnings and errors of the last calculation: a heading per flag on the left,
    /// the full text of the selected one below. The list is the library's
    /// WinflowsCalcDLL.CalcErrors.DisplayList (the EDI form asks for the EDI flags only).
    /// </summary>
    public class CalcErrors : Form
    {
        private readonly bool m_IsEDI;
        private DataGridView dgvErrors;
        private TextBox txtDescription;
        private Button btnClose;

        public CalcErrors() : this(false)
        {
        }

        public CalcErrors(bool isEDI)
        {
            m_IsEDI = isEDI;
            InitializeComponent();
        }

        /// <summary>
        /// The program's code names this form's type where it means the library's list, so the
        /// list is reachable here as well.
        /// </summary>
        public static DataTable DisplayList(bool isEDI)
        {
            return WinflowsCalcDLL.CalcErrors.DisplayList(isEDI);
        }

        private void InitializeComponent()
        {
            dgvErrors = new DataGridView();
            txtDescription = new TextBox();
            btnClose = new Button();

            dgvErrors.Location = new Point(12, 12);
            dgvErrors.Size = new Size(560, 220);
            dgvErrors.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            dgvErrors.ReadOnly = true;
            dgvErrors.AllowUserToAddRows = false;
            dgvErrors.RowHeadersVisible = false;
            dgvErrors.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvErrors.MultiSelect = false;
            dgvErrors.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvErrors.SelectionChanged += new EventHandler(dgvErrors_SelectionChanged);

            txtDescription.Location = new Point(12, 240);
            txtDescription.Size = new Size(560, 110);
            txtDescription.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            txtDescription.Multiline = true;
            txtDescription.ReadOnly = true;
            txtDescription.ScrollBars = ScrollBars.Vertical;

            btnClose.Text = Globals.cmbLanguage == "English" ? "Close" : "关闭";
            btnClose.Location = new Point(497, 360);
            btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            btnClose.DialogResult = DialogResult.OK;

            Text = Globals.cmbLanguage == "English" ? "Calculation Warnings" : "计算警告";
            ClientSize = new Size(584, 395);
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnClose;
            CancelButton = btnClose;
            Controls.Add(dgvErrors);
            Controls.Add(txtDescription);
            Controls.Add(btnClose);
            Load += new EventHandler(CalcErrors_Load);
        }

        private void CalcErrors_Load(object sender, EventArgs e)
        {
            dgvErrors.DataSource = DisplayList(m_IsEDI);
            // The bound table must have ID, ErrorDesc and Error columns, because a missing name
            // makes the Columns lookup return null and this assignment throw.
            dgvErrors.Columns["ID"].Visible = false;
            dgvErrors.Columns["ErrorDesc"].Visible = false;
            dgvErrors.Columns["Error"].HeaderText = Globals.cmbLanguage == "English" ? "Warning" : "警告";
        }

        private void dgvErrors_SelectionChanged(object sender, EventArgs e)
        {
            // When the list is empty, CurrentRow is null and the box stays blank.
            txtDescription.Text = dgvErrors.CurrentRow == null ? string.Empty : Convert.ToString(dgvErrors.CurrentRow.Cells["ErrorDesc"].Value);
        }
    }
}
