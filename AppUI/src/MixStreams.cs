using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WinflowsCalcDLL;
using WinflowsCalcDLL.Data;

namespace AppUI
{
    /// <summary>
    /// Chooses the product streams blended into the mixed product (stream 55): the product and
    /// the upstream permeates of RO1 and RO2 where the flowsheet splits them off. The choice is
    /// kept in the MixStreams table (one StreamID a row) and in Globals.streams, which
    /// Calculation.MixFinalStream reads; fewer than two streams mean no mixing. When the chosen
    /// streams already hold results, the blend is worked out at once.
    /// </summary>
    public class MixStreams : Form
    {
        public const int Product = 33;
        public const int UpstreamPermRO1 = 50;
        public const int UpstreamPermRO2 = 53;

        private Label lblStreams;
        private CheckedListBox clbStreams;
        private Button btnOK;
        private Button btnCancel;

        public MixStreams()
        {
            InitializeComponent();
            LoadStreams();
        }

        private void InitializeComponent()
        {
            lblStreams = new Label();
            clbStreams = new CheckedListBox();
            btnOK = new Button();
            btnCancel = new Button();
            bool english = Globals.cmbLanguage == "English";

            lblStreams.Text = english ? "Streams to mix into the final product:" : "混合为最终产水的水流:";
            lblStreams.Location = new Point(12, 12);
            lblStreams.AutoSize = true;

            clbStreams.Location = new Point(12, 34);
            clbStreams.Size = new Size(260, 80);
            clbStreams.CheckOnClick = true;
            clbStreams.DisplayMember = "Name";

            btnOK.Text = english ? "OK" : "确定";
            btnOK.Location = new Point(116, 126);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = english ? "Cancel" : "取消";
            btnCancel.Location = new Point(197, 126);

            Text = english ? "Mix Streams" : "混合水流";
            ClientSize = new Size(284, 161);
            FixedDialog.Apply(this, btnOK, btnCancel);
            Controls.Add(lblStreams);
            Controls.Add(clbStreams);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        /// <summary>A stream offered for mixing.</summary>
        private class StreamItem
        {
            public StreamItem(int id, string name) { ID = id; Name = name; }
            public int ID { get; private set; }
            public string Name { get; private set; }
            public override string ToString() { return Name; }
        }

        /// <summary>
        /// Offers the product and each upstream permeate the layout splits off (SplitFlow of the
        /// RO row above zero; RO2 only in layouts with a second RO), checked as the table holds them.
        /// </summary>
        private void LoadStreams()
        {
            bool english = Globals.cmbLanguage == "English";
            clbStreams.Items.Add(new StreamItem(Product, english ? "Product" : "产水"));
            if (HasSplit(1))
                clbStreams.Items.Add(new StreamItem(UpstreamPermRO1, english ? "Upstream Perm RO1" : "第一级上游产水"));
            if (!FlowsheetData.isSingleStage && HasSplit(2))
                clbStreams.Items.Add(new StreamItem(UpstreamPermRO2, english ? "Upstream Perm RO2" : "第二级上游产水"));

            for (int i = 0; i < clbStreams.Items.Count; i++)
            {
                int id = ((StreamItem)clbStreams.Items[i]).ID;
                foreach (DataRow row in WinflowsData.MixStreams.Rows)
                {
                    if (Convert.ToInt32(row["StreamID"]) == id)
                        clbStreams.SetItemChecked(i, true);
                }
            }
        }

        private static bool HasSplit(int ro)
        {
            DataRow row = WinflowsData.ROData.Rows.Find(ro);
            return row != null && WinflowsCalcDLL.Utility.Utilities.GetValue(row["SplitFlow"]) > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (clbStreams.CheckedItems.Count == 1)
            {
                MessageBox.Show(Globals.cmbLanguage == "English" ? "Select at least two streams to mix, or none." : "请至少选择两个水流进行混合，或者不选。",
                    "Winflows", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            WinflowsData.MixStreams.Clear();
            Globals.streams.Clear();
            bool calculated = clbStreams.CheckedItems.Count > 1;
            foreach (StreamItem item in clbStreams.CheckedItems)
            {
                WinflowsData.MixStreams.Rows.Add(new object[] { item.ID });
                Globals.streams.Add(item.ID);
                if (StreamsHelper.GetStreamFlow(item.ID) <= 0)
                    calculated = false;
            }

            // With results in place the blend follows at once; otherwise the next calculation
            // makes it.
            if (calculated)
                Calculation.MixFinalStream();
            Globals.isRecalcNeeded = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
