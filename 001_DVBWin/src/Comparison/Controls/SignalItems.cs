using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using ZALRINIA.Aplikacija.BATApp;

namespace ZALRINIA.Aplikacija.Comparison.Controls
{
    /// <summary>
    /// One signal of a trend graph: a check box that shows or hides its plot, and its legend entry.
    /// </summary>
    public class signalItem : UserControl
    {
        private CellTrending owner;

        public CheckBox checkBoxItem;
        public Legend legendItem;

        /// <summary>
        /// Position of the signal in the graph.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Number of plots the signal stands for.
        /// </summary>
        public int NumberOfItems { get; set; }

        public ScatterPlot Scatterplot { get; set; }

        public signalItem(CellTrending trending)
        {
            owner = trending;

            checkBoxItem = new CheckBox();
            legendItem = new Legend();
            SuspendLayout();

            checkBoxItem.Location = new Point(3, 3);
            checkBoxItem.Size = new Size(18, 20);
            checkBoxItem.Name = "checkBoxItem";
            checkBoxItem.CheckedChanged += new EventHandler(checkBoxItem_CheckedChanged);

            legendItem.Location = new Point(22, 0);
            legendItem.Size = new Size(130, 26);
            legendItem.Name = "legendItem";
            legendItem.Items.Add(new LegendItem());

            Controls.Add(checkBoxItem);
            Controls.Add(legendItem);
            Name = "signalItem";
            Size = new Size(155, 26);
            ResumeLayout(false);
        }

        private void checkBoxItem_CheckedChanged(object sender, EventArgs e)
        {
            // The plot may not be assigned yet when the box is first checked.
            if (Scatterplot != null)
                Scatterplot.Visible = checkBoxItem.Checked;
            // init is false while the group box sets every item, so checkAllActive is not run once
            // per item.
            if (owner.init)
                owner.checkAllActive();
        }
    }

    /// <summary>
    /// The "all signals" check box of a trend graph: checking it shows every signal, unchecking it hides them.
    /// </summary>
    public class groupSignalItem : UserControl
    {
        private CellTrending owner;
        private System.Collections.Generic.List<signalItem> items;

        public CheckBox checkBoxItem;

        public groupSignalItem(System.Collections.Generic.List<signalItem> signalItems, CellTrending trending)
        {
            owner = trending;
            items = signalItems;

            checkBoxItem = new CheckBox();
            checkBoxItem.Text = "All";
            checkBoxItem.Location = new Point(3, 3);
            checkBoxItem.Size = new Size(120, 20);
            checkBoxItem.Name = "checkBoxItem";
            checkBoxItem.CheckedChanged += new EventHandler(checkBoxItem_CheckedChanged);

            Controls.Add(checkBoxItem);
            Name = "groupSignalItem";
            Size = new Size(155, 26);
        }

        private void checkBoxItem_CheckedChanged(object sender, EventArgs e)
        {
            // CellTrending.checkAllActive sets this box to follow the signals; then the signals stay as they are
            if (checkBoxItem.Checked == owner.AllActive)
                return;

            // Turning init off stops each item's change from calling back into the owner while the
            // loop runs.
            owner.init = false;
            foreach (signalItem item in items)
                item.checkBoxItem.Checked = checkBoxItem.Checked;
            owner.init = true;
            // AllActive is recorded only after every item is set, so the check at the top of this
            // handler sees the new state on later events.
            owner.AllActive = checkBoxItem.Checked;
        }
    }
    /// <summary>
    /// A fixed legend entry of a trend graph (a limit line): the plot's line and its name.
    /// </summary>
    public class SignalItem : UserControl
    {
        public Legend legendItem;

        public SignalItem(string text, ScatterPlot plot)
        {
            legendItem = new Legend();
            legendItem.Dock = DockStyle.Fill;
            legendItem.Name = "legendItem";
            // Source ties the legend entry to the plot's line colour and style.
            legendItem.Items.Add(new LegendItem() { Text = text, Source = plot });

            Controls.Add(legendItem);
            Name = "SignalItem";
            Size = new Size(155, 26);
        }
    }
}
