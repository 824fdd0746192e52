using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// The project's own information, the single ProjectInfo row the reports print: project
    /// name, location, engineer, e-mail, phone and notes. OK writes the row (adding it when the
    /// project has none); Cancel changes nothing. The project number and the new-project and
    /// wizard flags of the constructor are the other dialogs' arguments; the row is the same.
    /// </summary>
    public class ProjectInfo : Form
    {
        private static readonly string[] Columns = { "ProjectName", "Location", "Engineer", "EMail", "Phone", "Notes" };
        private static readonly string[] English = { "Project name", "Location", "Engineer", "E-mail", "Phone", "Notes" };
        private static readonly string[] Chinese = { "项目名称", "地点", "工程师", "电子邮件", "电话", "备注" };

        private TextBox[] txtFields = new TextBox[6];
        private Button btnOK, btnCancel;

        public ProjectInfo(int projectNumber, bool isNew, bool isWizard)
        {
            InitializeComponent();
            if (WinflowsData.ProjectInfo.Rows.Count > 0)
                for (int i = 0; i < Columns.Length; i++)
                    txtFields[i].Text = Convert.ToString(WinflowsData.ProjectInfo.Rows[0][Columns[i]]);
        }

        private void InitializeComponent()
        {
            bool english = Globals.cmbLanguage == "English";
            for (int i = 0; i < Columns.Length; i++)
            {
                Controls.Add(new Label { Text = english ? English[i] : Chinese[i], Location = new Point(12, 16 + 30 * i), AutoSize = true });
                txtFields[i] = new TextBox { Name = "txt" + Columns[i], Location = new Point(110, 13 + 30 * i), Size = new Size(262, 20) };
                Controls.Add(txtFields[i]);
            }
            TextBox notes = txtFields[Columns.Length - 1];
            notes.Multiline = true;
            notes.ScrollBars = ScrollBars.Vertical;
            notes.Size = new Size(262, 80);

            btnOK = new Button { Text = english ? "OK" : "确定", Location = new Point(216, 262) };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button { Text = english ? "Cancel" : "取消", Location = new Point(297, 262) };

            Text = english ? "Project Information" : "项目信息";
            ClientSize = new Size(384, 297);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (WinflowsData.ProjectInfo.Rows.Count == 0)
                WinflowsData.ProjectInfo.Rows.Add("", "", "", "", "", "");
            DataRow row = WinflowsData.ProjectInfo.Rows[0];
            for (int i = 0; i < Columns.Length; i++)
                row[Columns[i]] = txtFields[i].Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
