/*
 * Lets the user pick a connection type (USB or RS232), search for devices on it and choose one.
 * Detect writes the chosen type into the shared Komunikacija.Komunikacija.Tip before searching, so
 * the search runs on that link and the type stays set after OK. Cancel puts back the type that was
 * in effect when the form was built. OK stores the selected list index and the matching device,
 * and is enabled only after a search finds at least one device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Komunikacija;

namespace ZALRINIA.Aplikacija
{
    /// <summary>
    /// Rucni izbor uredjaja: korisnik bira vrstu veze (USB, RS232), pokrece pretragu i bira jedan od nadjenih uredjaja.
    /// DetektovaniUredjaj je izabrani uredjaj, SelectedDevice njegov indeks u listi veza (za OtvoriKomunikaciju).
    /// </summary>
    public class IzborUredjaja : Form
    {
        /// <summary>
        /// Passed unchanged to NadjiKonektovaneUredjaje on every search.
        /// </summary>
        private bool prespajanje;
        private List<Uredjaj> device_list = new List<Uredjaj>();
        /// <summary>
        /// Field initializers run before the constructor, so this captures the shared type before
        /// any Detect can change it.
        /// </summary>
        private TipKomunikacije pocetniTip = Komunikacija.Komunikacija.Tip;

        private Label lblConnection;
        private ComboBox cboConnection;
        private Button btnDetect;
        private ListBox lbDevices;
        private Label lblStatus;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Izabrani (detektovani) uredjaj.
        /// </summary>
        public Uredjaj DetektovaniUredjaj { get; private set; }

        /// <summary>
        /// Indeks izabranog uredjaja u listi veza; -1 ako nista nije izabrano.
        /// </summary>
        public int SelectedDevice { get; private set; }

        public IzborUredjaja(bool prespajanje)
        {
            this.prespajanje = prespajanje;
            SelectedDevice = -1;
            InitializeComponent();
            cboConnection.Items.Add(TipKomunikacije.USB);
            cboConnection.Items.Add(TipKomunikacije.RS232);
            // Only two items exist, so any current type other than RS232 preselects USB.
            cboConnection.SelectedItem = Komunikacija.Komunikacija.Tip == TipKomunikacije.RS232 ? TipKomunikacije.RS232 : TipKomunikacije.USB;
        }

        /// <summary>
        /// Trazi uredjaje na izabranoj vrsti veze i puni listu; bez uredjaja to i kaze.
        /// </summary>
        public void Detect()
        {
            Komunikacija.Komunikacija.Tip = (TipKomunikacije)cboConnection.SelectedItem;
            lbDevices.Items.Clear();
            try
            {
                // The second argument is the prespajanje flag given to the constructor.
                device_list = Uredjaj.NadjiKonektovaneUredjaje(null, prespajanje);
            }
            catch (Exception)
            {
                // A failed search is handled like an empty one: the list stays empty, the
                // no-device message shows and OK is disabled.
                device_list = new List<Uredjaj>();
            }
            foreach (Uredjaj u in device_list)
            {
                lbDevices.Items.Add(u.Tip.Naziv + " " + u.Tip.SerialNumber);
            }
            if (device_list.Count > 0)
            {
                // Preselecting the first device lets OK or Enter work right after a search.
                lbDevices.SelectedIndex = 0;
                lblStatus.Text = "";
            }
            else
            {
                lblStatus.Text = aplikacijaResource.DeviceSelectionNoDevice;
            }
            btnOk.Enabled = device_list.Count > 0;
        }

        private void btnDetect_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            Detect();
            Cursor = Cursors.Default;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A press with no row selected does nothing, and the dialog stays open.
            if (lbDevices.SelectedIndex < 0)
                return;
            SelectedDevice = lbDevices.SelectedIndex;
            // List rows and device_list are filled in the same order in Detect, so the third row
            // gives SelectedDevice 2 and device_list[2].
            DetektovaniUredjaj = device_list[SelectedDevice];
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undoes any type change made by Detect, so a cancelled dialog leaves the shared
            // connection type as it was.
            Komunikacija.Komunikacija.Tip = pocetniTip;
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblConnection = new Label();
            this.cboConnection = new ComboBox();
            this.btnDetect = new Button();
            this.lbDevices = new ListBox();
            this.lblStatus = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblConnection.Text = "Connection:";
            this.lblConnection.Location = new Point(12, 15);
            this.lblConnection.Size = new Size(80, 20);
            this.cboConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboConnection.Location = new Point(95, 12);
            this.cboConnection.Size = new Size(120, 21);
            this.cboConnection.Name = "cboConnection";
            this.btnDetect.Text = "Detect";
            this.btnDetect.Location = new Point(225, 10);
            this.btnDetect.Size = new Size(85, 25);
            this.btnDetect.Name = "btnDetect";
            this.btnDetect.Click += new EventHandler(this.btnDetect_Click);
            this.lbDevices.Location = new Point(12, 45);
            this.lbDevices.Size = new Size(298, 95);
            this.lbDevices.Name = "lbDevices";
            this.lblStatus.Location = new Point(12, 145);
            this.lblStatus.Size = new Size(298, 20);
            this.lblStatus.Name = "lblStatus";
            this.btnOk.Text = "OK";
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(130, 170);
            this.btnOk.Size = new Size(85, 26);
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(225, 170);
            this.btnCancel.Size = new Size(85, 26);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.Controls.Add(this.lblConnection);
            this.Controls.Add(this.cboConnection);
            this.Controls.Add(this.btnDetect);
            this.Controls.Add(this.lbDevices);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(322, 206);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IzborUredjaja";
            this.Text = "Device selection";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
