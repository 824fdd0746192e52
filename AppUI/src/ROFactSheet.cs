/*
 * A dialog for choosing between two fact-sheet names that the caller passes in. The radio buttons
 * hold the names as their text, so the choice shown and the name stored are the same string. The
 * dialog opens with the project's current FlowsheetData.factSheet selected, or with the first
 * sheet when that value matches neither name. Each View link opens the matching PDF with the
 * system's default program. OK writes the selected name back before the dialog closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Lets the user pick one of the two fact sheets of an RO machine. Each sheet can be opened
    /// from SpecFiles\&lt;name&gt;.pdf beside the program; OK stores the chosen name in
    /// FlowsheetData.factSheet.
    /// </summary>
    public class ROFactSheet : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblSelect;
        private RadioButton rdSheet1;
        private RadioButton rdSheet2;
        private LinkLabel lnkView1;
        private LinkLabel lnkView2;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="factSheet1">Name (no folder, no extension) of the first fact sheet.</param>
        /// <param name="factSheet2">Name of the second fact sheet.</param>
        public ROFactSheet(string factSheet1, string factSheet2)
        {
            InitializeComponent();
            // SelectedSheet and OpenSheet read these texts back as sheet names, so the Chinese
            // texts set in the Load handler never replace them.
            rdSheet1.Text = factSheet1;
            rdSheet2.Text = factSheet2;
            // The sheet already chosen for the project stays selected.
            if (FlowsheetData.factSheet == factSheet2)
                rdSheet2.Checked = true;
            else
                rdSheet1.Checked = true;
        }

        /// <summary>The name of the selected fact sheet.</summary>
        public string SelectedSheet
        {
            // The constructor always checks one button, so the first sheet is only the fallback
            // when the second is not checked.
            get { return rdSheet2.Checked ? rdSheet2.Text : rdSheet1.Text; }
        }

        /// <summary>The path of a fact sheet: SpecFiles\&lt;name&gt;.pdf in the parent of the program folder.</summary>
        public static string FactSheetPath(string name)
        {
            // The sheets sit beside the program's own folder, not inside it: with a start-up path
            // of ...\App\bin the result is ...\App\SpecFiles\<name>.pdf.
            string folder = Directory.GetParent(Application.StartupPath).FullName;
            return Path.Combine(Path.Combine(folder, "SpecFiles"), name + ".pdf");
        }

        private void ROFactSheet_Load(object sender, EventArgs e)
        {
            // Only Chinese swaps the texts; in any other language the English texts from
            // InitializeComponent stay.
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.ROFactSheet");
                this.Text = Utility.ControlValue("frmROFactSheet");
                lblSelect.Text = Utility.ControlValue("lblSelect");
                lnkView1.Text = lnkView2.Text = Utility.ControlValue("lnkView");
                btnOK.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");
            }
        }

        private void lnkView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Both links share this handler, and the sender picks which radio button's name is
            // opened.
            OpenSheet(sender == lnkView2 ? rdSheet2.Text : rdSheet1.Text);
        }

        private void OpenSheet(string name)
        {
            string path = FactSheetPath(name);
            // Checking first means a missing sheet shows a message with the full path it looked
            // for.
            if (!File.Exists(path))
            {
                if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show(Utility.ControlValue("msgNoFile") + "\n" + path, "Winflows");
                else
                    MessageBox.Show("The fact sheet was not found:\n" + path, "Winflows");
                return;
            }
            try
            {
                // Given a file path, Process.Start opens the PDF with the program registered for
                // it. If that fails, for example when no program is registered, the error text is
                // shown instead.
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Winflows");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has DialogResult.OK, so this handler runs before the dialog closes. This is
            // the only place the form changes FlowsheetData.factSheet.
            FlowsheetData.factSheet = SelectedSheet;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSelect = new Label();
            this.rdSheet1 = new RadioButton();
            this.rdSheet2 = new RadioButton();
            this.lnkView1 = new LinkLabel();
            this.lnkView2 = new LinkLabel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblSelect.Text = "This RO machine has two fact sheets. Select the one for the report:";
            this.lblSelect.Location = new Point(12, 10);
            this.lblSelect.Size = new Size(330, 30);

            this.rdSheet1.Name = "rdSheet1";
            this.rdSheet1.Location = new Point(12, 46);
            this.rdSheet1.Size = new Size(260, 20);
            this.rdSheet2.Name = "rdSheet2";
            this.rdSheet2.Location = new Point(12, 74);
            this.rdSheet2.Size = new Size(260, 20);
            this.lnkView1.Name = "lnkView1";
            this.lnkView1.Text = "View";
            this.lnkView1.Location = new Point(282, 48);
            this.lnkView1.Size = new Size(60, 17);
            this.lnkView1.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkView_LinkClicked);
            this.lnkView2.Name = "lnkView2";
            this.lnkView2.Text = "View";
            this.lnkView2.Location = new Point(282, 76);
            this.lnkView2.Size = new Size(60, 17);
            this.lnkView2.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkView_LinkClicked);

            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(166, 108);
            this.btnOK.Size = new Size(85, 26);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(257, 108);
            this.btnCancel.Size = new Size(85, 26);

            this.ClientSize = new Size(354, 146);
            this.Controls.AddRange(new Control[] { lblSelect, rdSheet1, lnkView1, rdSheet2, lnkView2, btnOK, btnCancel });
            FixedDialog.Apply(this, btnOK, btnCancel);
            this.Name = "ROFactSheet";
            this.ShowInTaskbar = false;
            this.Text = "RO Machine Fact Sheet";
            this.Load += new EventHandler(ROFactSheet_Load);
            this.ResumeLayout(false);
        }
    }
}
