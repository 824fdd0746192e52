using System;
using System.Drawing;
using System.Windows.Forms;
using WinflowsCalcDLL;
using WinflowsCalcDLL.Utility;

namespace AppUI
{
    /// <summary>
    /// Works out the average element age of an RO system that replaces a fraction of its
    /// elements at a fixed interval: age = interval * (1/fraction + 1) / 2. The user picks which
    /// of the three values to compute and enters the other two (Helper.ElementAverageAge,
    /// ElementReplaceFraction and ElementReplaceInterval). OK accepts the average age, which
    /// the RO array dialog writes into the age column of its stages.
    /// </summary>
    public class ElementAge : System.Windows.Forms.Form
    {
        /// <summary>The largest age the array grid accepts (dgvPass1_CellEndEdit).</summary>
        private const float MaxAge = 10f;

        /// <summary>
        /// The average age accepted with OK, kept until the RO array dialog takes it; null when
        /// the last dialog was cancelled.
        /// </summary>
        public static float? AcceptedAge;

        private System.ComponentModel.IContainer components = null;
        private RadioButton rdAge;
        private RadioButton rdFraction;
        private RadioButton rdInterval;
        private TextBox txtAge;
        private TextBox txtFraction;
        private TextBox txtInterval;
        private Label lblNote;
        private Button btnCompute;
        private Button btnOK;
        private Button btnCancel;

        public ElementAge()
        {
            InitializeComponent();
            AcceptedAge = null;
        }

        /// <summary>The average element age in years after a successful calculation.</summary>
        public float AverageAge { get; private set; }

        private void ElementAge_Load(object sender, EventArgs e)
        {
            if (Globals.cmbLanguage == "Chinese")
            {
                Utility.SettingCulture("AppUI.ChineseResx.ElementAge");
                this.Text = Utility.ControlValue("frmElementAge");
                rdAge.Text = Utility.ControlValue("rdAge");
                rdFraction.Text = Utility.ControlValue("rdFraction");
                rdInterval.Text = Utility.ControlValue("rdInterval");
                lblNote.Text = Utility.ControlValue("lblNote");
                btnCompute.Text = Utility.ControlValue("btnCompute");
                btnOK.Text = Utility.ControlValue("btnOK");
                btnCancel.Text = Utility.ControlValue("btnCancel");
            }
            rdAge.Checked = true;
        }

        /// <summary>The value chosen for calculation is shown read-only.</summary>
        private void rdUnknown_CheckedChanged(object sender, EventArgs e)
        {
            txtAge.ReadOnly = rdAge.Checked;
            txtFraction.ReadOnly = rdFraction.Checked;
            txtInterval.ReadOnly = rdInterval.Checked;
        }

        private void btnCompute_Click(object sender, EventArgs e)
        {
            Compute();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Compute())
                return;
            AcceptedAge = AverageAge;
            // Set last: Mono closes a modal form as soon as its result is set.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Fills the chosen box from the other two. Needs an interval above 0, a fraction in
        /// (0, 1] and, as a fraction of at most 1 gives an age of at least one interval, an age
        /// not below the interval; refuses an age outside 0 - 10 years.
        /// </summary>
        private bool Compute()
        {
            float age = Utilities.GetValue(txtAge.Text);
            float fraction = Utilities.GetValue(txtFraction.Text);
            float interval = Utilities.GetValue(txtInterval.Text);
            string error = null;

            if (rdAge.Checked)
            {
                if (interval <= 0 || fraction <= 0 || fraction > 1)
                    error = "Enter a replacement interval above 0 and a replaced fraction between 0 and 1.";
                else
                {
                    age = Utilities.GetValue(Helper.ElementAverageAge(fraction, interval));
                    txtAge.Text = age.ToString("0.00");
                }
            }
            else if (rdFraction.Checked)
            {
                if (interval <= 0 || age < interval)
                    error = "Enter a replacement interval above 0 and an average age of at least one interval.";
                else
                    txtFraction.Text = Helper.ElementReplaceFraction(age, interval);
            }
            else
            {
                if (age <= 0 || fraction <= 0 || fraction > 1)
                    error = "Enter an average age above 0 and a replaced fraction between 0 and 1.";
                else
                    txtInterval.Text = Helper.ElementReplaceInterval(fraction, age);
            }

            if (error == null && (age < 0 || age > MaxAge))
                error = "Element Age should range between 0 - 10";

            if (error != null)
            {
                if (Globals.cmbLanguage == "Chinese")
                    MessageBox.Show(Utility.ControlValue("msgAgeInput"), "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(error, "Element Age", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            AverageAge = age;
            return true;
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
            this.rdAge = new RadioButton();
            this.rdFraction = new RadioButton();
            this.rdInterval = new RadioButton();
            this.txtAge = new TextBox();
            this.txtFraction = new TextBox();
            this.txtInterval = new TextBox();
            this.lblNote = new Label();
            this.btnCompute = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            RadioButton[] radios = { rdAge, rdFraction, rdInterval };
            TextBox[] boxes = { txtAge, txtFraction, txtInterval };
            string[] names = { "Age", "Fraction", "Interval" };
            string[] texts = { "Average element age (yr)", "Fraction replaced each time", "Replacement interval (yr)" };
            for (int i = 0; i < 3; i++)
            {
                radios[i].Name = "rd" + names[i];
                radios[i].Text = texts[i];
                radios[i].Location = new Point(12, 14 + 30 * i);
                radios[i].Size = new Size(190, 20);
                radios[i].CheckedChanged += new EventHandler(rdUnknown_CheckedChanged);
                boxes[i].Name = "txt" + names[i];
                boxes[i].Location = new Point(210, 14 + 30 * i);
                boxes[i].Size = new Size(80, 20);
                boxes[i].TextAlign = HorizontalAlignment.Right;
                boxes[i].Text = "0.00";
            }

            this.lblNote.Text = "Choose the value to calculate and enter the other two.";
            this.lblNote.Location = new Point(12, 106);
            this.lblNote.Size = new Size(290, 30);

            this.btnCompute.Name = "btnCompute";
            this.btnCompute.Text = "Calculate";
            this.btnCompute.Location = new Point(12, 142);
            this.btnCompute.Size = new Size(85, 26);
            this.btnCompute.Click += new EventHandler(btnCompute_Click);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(114, 142);
            this.btnOK.Size = new Size(85, 26);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(205, 142);
            this.btnCancel.Size = new Size(85, 26);

            this.ClientSize = new Size(304, 180);
            this.Controls.AddRange(new Control[] { rdAge, txtAge, rdFraction, txtFraction, rdInterval, txtInterval,
                lblNote, btnCompute, btnOK, btnCancel });
            FixedDialog.Apply(this, btnOK, btnCancel);
            this.Name = "ElementAge";
            this.ShowInTaskbar = false;
            this.Text = "Element Age";
            this.Load += new EventHandler(ElementAge_Load);
            this.ResumeLayout(false);
        }
    }
}
