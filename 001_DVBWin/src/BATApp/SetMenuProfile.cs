/*
 * Builds a piecewise-linear profile of current, power or resistance against time, one straight
 * segment at a time, and keeps a graph and a table in step with it. Add checks that the end time
 * t2 is after the start time t1. It then samples the segment once per minute and appends it to the
 * per-segment lists, the table and the plot. Clear undoes only the newest segment, redraws what is
 * left, and moves the inputs back. The running total `suma` links the steps: each new segment
 * starts on the x axis where the previous one ended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;
using NationalInstruments.UI;
using System.Globalization;
using NationalInstruments;
namespace ZALRINIA.Aplikacija.BATApp
{
    public partial class SetMenuProfile : Form
    {
        /// <summary>
        /// Duration in minutes of each added segment, in order, so Clear can subtract the newest
        /// one from `suma`.
        /// </summary>
        List<double> Z = new List<double>();
        char ohm = 'Ω';
        List<double> Vrijeme;
        List<double> Napon;
        /// <summary>
        /// Parallel per-segment lists: entry k of each holds the sampled values and times of
        /// segment k.
        /// </summary>
        List<List<double>> tackeNapona = new List<List<double>>();
        List<List<double>> tackeVremena = new List<List<double>>();
        /// <summary>
        /// `suma` is the total minutes of all segments so far. It is the x position where the next
        /// segment starts.
        /// </summary>
        double suma, z;
        /// <summary>
        /// Prefix for the table's value column names; it must be set before CreateTabelaZACretanje
        /// runs.
        /// </summary>
        String ime = "";

        DataTable dtTabelaCrtanja;
        public SetMenuProfile()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Mode "1", "2" or "3" picks the quantity shown in the labels and axis caption. Any other
        /// mode leaves `ime` unchanged, but the table is still rebuilt.
        /// </summary>
        private void PodesiNaziveProfila(String mode)
        {
            switch (mode)
            {
                case "1":
                    lblTestX1.Text = "Current (t1):";
                    lblTestX2.Text = "Current:";
                    lblJedinica1.Text = "A";
                    lblJedinica2.Text = "A";
                    ime = "I";
                    scatterProfile.YAxis.Caption = "Current [A]";

                    break;
                case "2":
                    lblTestX1.Text = "Power (t1):";
                    lblTestX2.Text = "Power:";
                    lblJedinica1.Text = "kW";
                    lblJedinica2.Text = "kW";
                    ime = "P";
                    scatterProfile.YAxis.Caption = "Power [kW]";

                    break;
                case "3":
                    lblTestX1.Text = "Resistance (t1):";
                    lblTestX2.Text = "Resistance:";
                    lblJedinica1.Text = "" + ohm;
                    lblJedinica2.Text = "" + ohm;
                    ime = "R";
                    scatterProfile.YAxis.Caption = "Resistance [" + ohm + "]";


                    break;
            }
            CreateTabelaZACretanje();
        }
        private void CreateTabelaZACretanje()
        {
            dtTabelaCrtanja = new DataTable();
            dtTabelaCrtanja.Columns.Add("t1");
            dtTabelaCrtanja.Columns.Add("t2");
            dtTabelaCrtanja.Columns.Add(ime + "(t1)");
            dtTabelaCrtanja.Columns.Add(ime + "(t2)");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clear does nothing when no segment exists.
            if (tackeNapona.Count > 0 && tackeVremena.Count > 0)
            {
                tackeNapona.Remove(tackeNapona[tackeNapona.Count - 1]);
                tackeVremena.Remove(tackeVremena[tackeVremena.Count - 1]);
                suma -= Z[Z.Count - 1];
                Z.Remove(Z[Z.Count - 1]);
                dataGridTabela.Rows.Remove(dataGridTabela.Rows[dataGridTabela.Rows.Count - 1]);

                // After the loop only the last row stays selected: each pass clears row i and then
                // reselects the last row.
                for (int i = 0; i < dataGridTabela.Rows.Count; i++)
                {
                    dataGridTabela.Rows[i].Selected = false;
                    dataGridTabela.Rows[dataGridTabela.Rows.Count - 1].Selected = true;
                }

                if (dataGridTabela.Rows.Count != 0)
                {

                    // "Time t" is six characters, so Substring(6) of "Time t3:" is "3:", which
                    // parses to 3.
                    int x1 = Convert.ToInt32(lblt1.Text.Substring(6).Replace(":", ""));
                    int x2 = Convert.ToInt32(lblt2.Text.Substring(6).Replace(":", ""));
                    lblt1.Text = "Time t" + (x1 - 1) + ":";
                    lblt2.Text = "Time t" + (x2 - 1) + ":";
                    // Column 1 holds the end time, in cumulative minutes, of the segment that is
                    // now last. For example, 90 becomes a TimeSpan of 1 hour 30 minutes, which is
                    // split into the t1 hour and minute fields.
                    Double c1 = Convert.ToDouble(dtTabelaCrtanja.Rows[dtTabelaCrtanja.Rows.Count - 1][1].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                    TimeSpan t = new TimeSpan(0, (int)c1, 0);
                    numx1.Value = t.Hours;
                    numx3.Value = t.Minutes;
                    numy1.Value = Convert.ToDouble(dtTabelaCrtanja.Rows[dtTabelaCrtanja.Rows.Count - 1][2].ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
                    // Rebuilds the plot from the remaining segments, because points already
                    // appended cannot be removed one segment at a time.
                    nacrtaj3();
                }
                else
                {
                    scatterProfile.ClearData();
                    lblt1.Text = "Time t1:";
                    lblt2.Text = "Time t2:";
                    numx1.Value = 0;
                    numx2.Value = 0;
                    numx3.Value = 0;
                    numx4.Value = 0;
                    numy1.Value = 0;
                    numy2.Value = 0;

                }
            }

        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

            // Both times are compared as total minutes. For example, t1 = 1:30 gives 90 and t2 =
            // 1:20 gives 80. Since 80 ≤ 90, t2 is set to 1:31 and no segment is added.
            if ((numx2.Value * 60 + numx4.Value) <= (numx1.Value * 60 + numx3.Value))
            {
                numx2.Value = numx1.Value;
                numx4.Value = numx3.Value + 1;
                errorProvider1.SetError(numx2, "Time t2 must be higher than t1!");
                return;
            }
            else
            {
                errorProvider1.Clear();
                nacrtaj2();
            }
            int a = Convert.ToInt32(lblt1.Text.Substring(6).Replace(":", ""));
            int b = Convert.ToInt32(lblt2.Text.Substring(6).Replace(":", ""));
            lblt1.Text = "Time t" + (a + 1) + ":";
            lblt2.Text = "Time t" + (b + 1) + ":";
        }
        private void nacrtaj2()
        {
            double t1 = numx1.Value;
            double t11 = numx3.Value;
            double n1 = numy1.Value;
            double t2 = numx2.Value;
            double t22 = numx4.Value;
            double n2 = numy2.Value;
            // Duration of the segment in minutes, taken from the two clock times.
            z = (t2 * 60 + t22) - (t1 * 60 + t11);
            Vrijeme = new List<double>();
            Napon = new List<double>();
            Z.Add(z);
            // Samples run from suma to suma+z at one-minute steps, so a segment has z+1 points and
            // its start shares an x value with the previous segment's end.
            for (int i = 0; i <= z; i++)
            {
                Vrijeme.Add(i + suma);
            }
            for (int i = 0; i <= z; i++)
            {
                // Linear interpolation from n1 to n2. With n1=10, n2=20, z=4 and suma=0 the values
                // are 10, 12.5, 15, 17.5 and 20.
                Napon.Add((((double)(n2 - n1) * (double)(Vrijeme[i] - suma) / z) + n1));
            }
                tackeNapona.Add(Napon);
                tackeVremena.Add(Vrijeme);
           
            DataRow r = dtTabelaCrtanja.NewRow();
            r[0] = Vrijeme[0];
            r[1] = Vrijeme[Vrijeme.Count - 1];
            r[2] = Napon[0];
            r[3] = Napon[Napon.Count - 1];
            dtTabelaCrtanja.Rows.Add(r);
            // Advances the running total only after the table row is written, so the row's time
            // columns hold this segment's own start and end.
            suma += z;
            dataGridTabela.DataSource = dtTabelaCrtanja;
            for (int i = 0; i < dataGridTabela.Rows.Count; i++)
            {
                dataGridTabela.Rows[i].Selected = false;
                dataGridTabela.Rows[dataGridTabela.Rows.Count - 1].Selected = true;
            }
            scatterProfile.PlotXYAppend(Vrijeme.ToArray(), Napon.ToArray());
            // The next segment starts where this one ended, so t2 becomes the new t1.
            numx1.Value = numx2.Value;
            numx3.Value = numx4.Value;
            // The end time shown is the total duration. For example, suma=135 gives 2 hours and 15
            // minutes.
            numHourEnd.Value = Convert.ToDouble((((int)suma / 60).ToString()).Replace(',', '.'), CultureInfo.InvariantCulture);
            numMinuteEnd.Value = suma % 60;

            


        }
        private void nacrtaj3()
        {
            Vrijeme = new List<double>();
            Napon = new List<double>();
            // Flattens all segments in order. Boundary points shared by adjacent segments appear
            // twice.
            foreach (List<double> item in tackeVremena)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    Vrijeme.Add(item[i]);
                }
            }
            foreach (List<double> item in tackeNapona)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    Napon.Add(item[i]);
                }
            }
            scatterProfile.ClearData();
            scatterProfile.PlotXYAppend(Vrijeme.ToArray(), Napon.ToArray());
        }
    }
}
