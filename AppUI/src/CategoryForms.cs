/*
 * Two small dialogs built in code for master-data categories. PasswordDialog only collects a
 * hidden entry and exposes it through Password; the dialog compares it with nothing. ElementList
 * binds a filtered, model-sorted view of MasterData.Elements to a read-only grid of four chosen
 * columns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>Asks for the password of a guarded category (elements, RO machines, antiscalants).</summary>
    public class PasswordDialog : Form
    {
        private TextBox txtPassword;

        public PasswordDialog(string title)
        {
            Label prompt = new Label { Text = "Password:", Location = new Point(12, 18), AutoSize = true };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(90, 15), Width = 180, UseSystemPasswordChar = true };
            // The OK button carries DialogResult.OK, so a click closes the modal dialog with that
            // result without an event handler.
            Button btnOK = new Button { Text = "OK", Location = new Point(114, 50), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(195, 50) };
            Text = title;
            ClientSize = new Size(284, 85);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.AddRange(new Control[] { prompt, txtPassword, btnOK, btnCancel });
        }

        /// <summary>
        /// Reads or presets the typed text as it stands, without trimming.
        /// </summary>
        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }
    }

    /// <summary>The elements of the loaded category (MasterData.Elements), read-only.</summary>
    public class ElementList : Form
    {
        /// <summary>
        /// Columns and Titles pair by index: each DataPropertyName comes from Columns and its
        /// header from Titles.
        /// </summary>
        private static readonly string[] Columns = { "strModel", "SelectionA", "SelectionB", "Area" };
        private static readonly string[] Titles = { "Model", "Group", "Type", "Area (m2)" };

        public ElementList()
        {
            DataGridView grid = new DataGridView
            {
                Name = "dgvElements", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                RowHeadersVisible = false, AutoGenerateColumns = false
            };
            // AutoGenerateColumns is off, so only these four bound columns appear; the model
            // column is wider.
            for (int i = 0; i < Columns.Length; i++)
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = Columns[i], HeaderText = Titles[i], Width = i == 0 ? 160 : 110 });
            // Rows with nElementNumber of 0 or less are left out and the rest are sorted by model.
            DataView elements = new DataView(MasterData.Elements, "nElementNumber > 0", "strModel", DataViewRowState.CurrentRows);
            grid.DataSource = elements;
            Text = "Element list";
            ClientSize = new Size(520, 480);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(grid);
        }
    }
}
