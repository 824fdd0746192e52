using System;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;

namespace AppUI
{
    /// <summary>
    /// Receives the name the user entered when the rename dialog closes with OK.
    /// </summary>
    public delegate void RenameCloseHandler(string newName);

    /// <summary>
    /// Asks for a name (a new water profile's, or a new name for an existing one). OK with a
    /// non-empty name raises Rename_OnClose with the trimmed name and closes with OK.
    /// </summary>
    public class RenameForm : Form
    {
        public event RenameCloseHandler Rename_OnClose;

        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public RenameForm() : this(string.Empty)
        {
        }

        public RenameForm(string currentName)
        {
            InitializeComponent();
            txtName.Text = currentName;
        }

        private void InitializeComponent()
        {
            bool english = Globals.cmbLanguage == "English";
            lblName = new Label();
            txtName = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();

            lblName.Text = english ? "Name:" : "名称：";
            lblName.Location = new Point(12, 18);
            lblName.AutoSize = true;
            txtName.Location = new Point(70, 15);
            txtName.Size = new Size(222, 20);
            btnOK.Text = english ? "OK" : "确定";
            btnOK.Location = new Point(136, 50);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = english ? "Cancel" : "取消";
            btnCancel.Location = new Point(217, 50);

            ClientSize = new Size(304, 85);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show(Globals.cmbLanguage == "English" ? "Please enter a name." : "请输入名称。", Globals.strWinflows);
                return;
            }
            if (Rename_OnClose != null)
                Rename_OnClose(name);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
