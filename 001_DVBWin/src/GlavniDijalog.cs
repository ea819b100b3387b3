/*
 * Runs the start dialog shown inside the main MDI form. On load it detects attached devices on a
 * background task, fills the device combo box and, when suitable units are found, builds a
 * combined parallel entry that is selected by default. The selection handler turns the combo index
 * into either a single device in u or null. The start-test click reads that state and opens
 * communication for one device, or for every entry of parallelDevices, before handing off to the
 * main form. Other picture boxes open saved results, comparisons, the database browser, demo
 * devices, settings and the about box, and most successful actions close this dialog.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.Podesavanje;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;
using log4net;

namespace ZALRINIA.Aplikacija
{
    /// <summary>
    /// Glavna forma iz koje je moguce pokrenuti: nova merenja, pregled sacuvanih fajlova,
    /// Podesavanja aplikacije, pokretanja Help dijaloga.
    /// </summary>
    public partial class glavniDijalog : Form
    {    
        /// <summary>
        /// Fixed list of TRT demo model names, bound as the data source of cBoxTRTDevices.
        /// </summary>
        List<string> spisak;
        /// <summary>
        /// Device used by the start-test click when it is not null. Null means the combined
        /// parallel entry, or no device, is selected.
        /// </summary>
        Uredjaj u;
        /// <summary>
        /// Polling timer whose Elapsed handler starts backgroundWorker when the worker is idle.
        /// </summary>
        private System.Timers.Timer checker;
        /// <summary>
        /// Fixed list of RMO demo model names, bound as the data source of cBoxRMOTDevices.
        /// </summary>
        List<string> spisakRMOT;
        
        private delegate void updateUIDelegate();
        DataTable headerTabela;
        /// <summary>
        /// Main MDI form that receives the opened viewers and device forms. Only the GlavniForm
        /// constructor sets it.
        /// </summary>
        GlavniForm glavni;
        public static string uredjaj = "";
        bool pokazatelj1 = true;
        Uredjaj ur;
        Uredjaj parallelDevice1;
        Uredjaj parallelDevice2;
        int indexOfPD1;
        int indexOfPD2;
        /// <summary>
        /// Devices started together when u is null. indexOfPD holds, at the same position, each
        /// device's index in device_list, and that index is passed to OtvoriKomunikaciju.
        /// </summary>
        Uredjaj[] parallelDevices;
        int[] indexOfPD;
        /// <summary>
        /// Final detection result in combo order. Its indices match the cboUredjaj items, and one
        /// extra combo item past its end stands for the parallel group.
        /// </summary>
        List<Uredjaj> device_list = null;
        /// <summary>
        /// Result of wired detection. Its entries come first in device_list.
        /// </summary>
        List<Uredjaj> device_list_temp = null;
        /// <summary>
        /// Result of Bluetooth detection, later filtered to units not already found by wired
        /// detection.
        /// </summary>
        List<Uredjaj> device_list_bluetooth = null;

        /// <summary>
        /// Kept for the lifetime of the form, so OtvoriFajl sets the title and filter again on
        /// every call.
        /// </summary>
        OpenFileDialog fajlOpen = new OpenFileDialog();
        public glavniDijalog()
        {
            // The controls must exist before the two list methods bind their data sources.
            InitializeComponent();
            spisakTRTUredjaja();
            spisakRMOTUredjaja();
        }
        /// <summary>
        /// Konstruktor koji prima GlavniForm - konstruktor koji se koristi.
        /// </summary>
        /// <param name="gf">GlavniForm</param>
        public glavniDijalog( GlavniForm gf )
        {
            // Unlike the parameterless constructor, this one does not bind the TRT and RMO demo
            // lists, so those combo boxes start without a data source.
            glavni = gf;
            InitializeComponent();
        }
        /// <summary>
        /// Event handler za PictureBox - nakon odabira uredjaja, prelazi se na startovanje
        /// odgovarajuce forme za dati uredjaj.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox1_Click( object sender, EventArgs e )
        {
            try
            {
                // u is set when a single detected device is selected. The combo index also serves
                // as the communication index, because combo items follow device_list order.
                if ( u != null )
                {
                    u.OtvoriKomunikaciju( cboUredjaj.SelectedIndex );
                    glavni.SelekcijaForme( u, -1 );
                }
                else
                {
                    // Parallel path: each device is opened with its own stored index, then all of
                    // them are passed as one array. If parallelDevices is null here, the resulting
                    // exception is shown by the message box below.
                    for ( int i = 0; i < this.parallelDevices.Length; i++ )
                    {
                        parallelDevices[i].OtvoriKomunikaciju( indexOfPD[i] );
                    }
                    glavni.SelekcijaForme( parallelDevices );
                }
                // The dialog closes only after the hand-off has succeeded. On any exception it
                // stays open and the message is shown.
                this.Close();
            }
            catch ( Exception exp )
            {
                MessageBox.Show( exp.Message, "DV-B Win", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }
        }
        /// <summary>
        /// Event handler za PictureBox - nakon odabira fajla koji je prethodno sacuvan, prelazi se na 
        /// odgovarajuce pregled sacuvanog fajla.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox2_Click( object sender, EventArgs e )
        {
            OtvoriFajl();
        }
        /// <summary>
        /// Metoda OtvoriFajl - obavlja ucitavanje fajlova koji su prethodno sacuvani. Omogucuje
        /// pregled ucitanih merenja.
        /// Moguce je otvoriti/ucitati fajlove formata .dvvb.
        /// </summary>
        void OtvoriFajl()
        {
            fajlOpen.Title = aplikacijaResource.MainOpenFile;
            fajlOpen.AddExtension = true;
            // The filter only narrows what the dialog lists. The extension is checked again below.
            fajlOpen.Filter = "Battery testing devices format (*.dvvb)|*.dvvb";

            if ( DialogResult.OK == fajlOpen.ShowDialog() )
            {
                // Only the exact spellings .dvvb and .DVVB pass. Other casings and any other
                // extension are ignored with no message.
                if ( ( Path.GetExtension( fajlOpen.FileName ) == ".dvvb" ) || ( Path.GetExtension( fajlOpen.FileName ) == ".DVVB" ) )
                {
                    // Menu items are disabled before the attempt, whatever OtvoriRezultat returns.
                    glavni.OnemoguciMeniItems();
                    // The dialog closes only when a viewer was actually opened.
                    if ( OtvoriRezultat( fajlOpen.FileName, glavni ) )
                        this.Close();
                }
            }
        }
        /// <summary>
        /// Metoda OtvoriRezultat - otvara sacuvani rezultat u pregledu (BATViewer): binarni .dvvb, inace stari
        /// XML DataSet rezultat verzije 7, inace BLU fajl. Koriste je pocetni dijalog i toolbar pregleda.
        /// </summary>
        /// <param name="putanja">Putanja fajla.</param>
        /// <param name="glavni">Glavna forma, u kojoj se pregled otvara.</param>
        /// <returns>Da li je pregled otvoren.</returns>
        public static bool OtvoriRezultat( string putanja, GlavniForm glavni )
        {
            // Three formats are tried in order, each inside the catch of the one before: binary
            // stream, then XML DataSet, then the BATViewer(path, true) constructor.
            try
            {
                // The stream is disposed when this block is left, so the viewer can use it only
                // while it is constructed and shown here.
                using ( Stream fStream = File.OpenRead( putanja ) )
                {                            
                    // Rewinds to the start so the viewer always reads from the first byte.
                    fStream.Position = 0;
                                           
                    BATViewer prozor = new BATViewer( fStream, putanja );
                    
                    prozor.MdiParent = glavni;
                    prozor.Show();
                    // Maximizing happens after Show, once the window is part of the MDI parent.
                    prozor.WindowState = FormWindowState.Maximized;
                    return true;
                }                        
            }
            catch
            {
                try
                {
                    // Any failure of the binary attempt leads here, including failure to open the
                    // file.
                    System.Data.DataSet ds = new System.Data.DataSet();
                    ds.ReadXml( putanja );
                    // Version check: the second column of the first row of the first table must be
                    // "7". For any other value the method falls through to return false, with no
                    // message and without trying the third format.
                    if ( ds.Tables[0].Rows[0].ItemArray[1].ToString() == "7" )                        
                    {
                        BATViewer _wndw1 = new BATViewer( putanja );
                        _wndw1.MdiParent = glavni;
                        _wndw1.Show();
                        _wndw1.WindowState = FormWindowState.Maximized;
                        return true;
                    }
                }
                catch
                {
                    try
                    {
                        // Reached only when reading the file as XML throws.
                        BATViewer _wndw2 = new BATViewer( putanja, true );
                        _wndw2.MdiParent = glavni;
                        _wndw2.Show();
                        _wndw2.WindowState = FormWindowState.Maximized;
                        return true;
                    }
                    catch
                    {
                        // The error message appears only when all three attempts have thrown.
                        MessageBox.Show( BATApp.Resources.StringResources.FailedToOpen, BATApp.Resources.StringResources.Failed, MessageBoxButtons.OK, MessageBoxIcon.Error );
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Metoda ProvjeriKompresiju - obavlja proveru formata .TCP fajla.
        /// </summary>
        /// <param name="putanjaFajla">Putanja fajla.</param>
        /// <returns>Da li se radi o komprimovanom/kompresovanom fajlu.</returns>
        public static bool ProvjeriKompresiju( string putanjaFajla )
        {
            // Clears the read-only attribute on disk first, because FileStream with FileMode.Open
            // requests read-write access by default.
            FileInfo f = new FileInfo( putanjaFajla );
            f.IsReadOnly = false;
            using ( BinaryReader reader = new BinaryReader( new FileStream( putanjaFajla, FileMode.Open ) ) )
            {
                // Reads at most eight bytes, and only the first five are compared with the COMP1
                // and COMP2 markers. A file shorter than five bytes makes Substring throw.
                byte[] _buff = reader.ReadBytes( 8 );
                string aa = System.Text.Encoding.ASCII.GetString( _buff );
                aa = aa.Substring( 0, 5 );
                // ukoliko je kompresovani format fajla vraca se true..
                if ( aa == "COMP1" || aa == "COMP2" )
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Metoda IsFormAlreadyOpen - provera da li dati tip forme vec postoji
        /// zarad sprecavanja otvaranja iste vise puta.
        /// </summary>
        /// <param name="FormType">Tip forme.</param>
        /// <returns>Referenca na eventualno pronadjenu formu istog tipa.</returns>
        public static Form IsFormAlreadyOpen( Type FormType )
        {
            // Matches the exact runtime type only, so a form of a derived type does not count. The
            // first match is returned.
            foreach ( Form OpenForm in Application.OpenForms )
            {
                if ( OpenForm.GetType() == FormType )
                    return OpenForm;
            }
            return null;
        }
        /// <summary>
        /// Event handler za PictureBox - pruzanje informacija o softveru.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxHelp_Click( object sender, EventArgs e )
        {
            Aplikacija.CYTARIOAboutBox aboutDialog = new CYTARIOAboutBox();
            Application.DoEvents();

            aboutDialog.ShowDialog();

        }
        /// <summary>
        /// Event handler za PictureBox - Navigacija ka dijalogu za podesavanja, 
        /// prilikom cega dolazi do restarta aplikacije.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxSettings_Click( object sender, EventArgs e )
        {
            // Settings take effect through a full application restart. The restart flag on the
            // main form is set first and the culture cache is cleared before restarting.
            Podesavanje.generalSettings dijalogPodesavanja = new generalSettings();
            if ( dijalogPodesavanja.ShowDialog() == DialogResult.OK )
            {
                glavni._restart = true;
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
                Application.Restart();
            }
        }
        /// <summary>
        /// Event handler za PictureBox - navigacija ka panelu sa 
        /// demo uredjajima.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxDemo_Click( object sender, EventArgs e )
        {
            // The two panels share the dialog area, so only one is visible at a time.
            this.panelMain.Visible = false;
            this.panelDemoDevices.Visible = true;
        }
        /// <summary>
        /// Event handler za PictureBox - klik na CATDemo uredjaj.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxCATDemo_Click( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Vraca korisnika nazad na pocetni ekran aplikacije.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxReturn_Click( object sender, EventArgs e )
        {
            // Reverses pBoxDemo_Click and shows the main panel again.
            this.panelMain.Visible = true;
            this.panelDemoDevices.Visible = false;
        }
        /// <summary>
        /// PictureBox event handler - klik na RMO demo uredjaj.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxRMOTDemo_Click( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Pocetno popunjavanje dropdown menija za selekciju Spider RMO Demo uredjaja.
        /// </summary>
        public void spisakRMOTUredjaja()
        {
            // Binding the list as DataSource replaces any earlier items in the combo box.
            spisakRMOT = new List<string>() { "RMO10TW", "RMO20TW", "RMO30TW", "RMO50TW", "RMO25TD", "RMO40TD", "RMO60TD",
                "RMO40TT", "RMO60TT", "RMO100TT" };
            cBoxRMOTDevices.DataSource = spisakRMOT;
        }

        /// <summary>
        /// Postavlja spisak CAT uredjaja.
        /// </summary>
        /// <returns>Formirani spisak CAT uredjaja.</returns>
        private List<string> _CATDeviceList()
        {
            // Builds a new list on every call.
            return new List<string>() { "CAT65", "CAT66", "CAT66D", "CAT125", "CAT126" };
        }
        /// <summary>
        /// PictureBox event handler - Cursor hover.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox1_MouseEnter( object sender, EventArgs e )
        {
            // A single border marks the hover state, and MouseLeave removes it.
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
        }
        /// <summary>
        /// PictureBox event handler - Cursor leave.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox1_MouseLeave( object sender, EventArgs e )
        {
            // The border is cleared only when the pointer really lies outside the box. The cursor
            // position is converted to the parent's coordinates because Bounds is expressed in
            // those.
            if ( !pictureBox1.Bounds.Contains( pictureBox1.Parent.PointToClient( MousePosition ) ) )
                pictureBox1.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// PictureBox event handler - Cursor hover.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox2_MouseEnter( object sender, EventArgs e )
        {
            // Same hover marking as pictureBox1.
            pictureBox2.BorderStyle = BorderStyle.FixedSingle;
        }
        /// <summary>
        /// PictureBox event handler - Cursor leave.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox2_MouseLeave( object sender, EventArgs e )
        {
            // Same bounds test as pictureBox1_MouseLeave.
            if ( !pictureBox2.Bounds.Contains( pictureBox2.Parent.PointToClient( MousePosition ) ) )
                pictureBox2.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// PictureBox event handler - Klik na dugme za Uporedna snimanja.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBoxComparison_Click( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Cursor hover.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBoxComparison_MouseEnter( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Cursor leave.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBoxComparison_MouseLeave( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Klik na Testplan.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pbTestplan_Click( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Cursor hover.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pbTestplan_MouseEnter( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Cursor leave.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pbTestplan_MouseLeave( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Klik na dugme za Testplan za TRT.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pbTRTTestPlan_Click( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Cursor hover.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pbTRTTestPlan_MouseEnter( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Cursor leave.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pbTRTTestPlan_MouseLeave( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// PictureBox event handler - Klik na Uporedna snimanja.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxCompareResults_Click( object sender, EventArgs e )
        {
            // Opens the comparison loader modally with the main form, and this dialog stays open
            // afterwards.
            Comparison.CompareFileLoader compare = new Comparison.CompareFileLoader( glavni );
            compare.ShowDialog();
        }
        /// <summary>
        /// PictureBox event handler - Klik na dugme za TWA.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void btnTWA_Click( object sender, EventArgs e )
        {
        }
        /// <summary>
        /// Metoda ProvjeriTCPFajl - obavlja prepoznavanje TCP fajla pri pokusaju snimanja.
        /// </summary>
        /// <param name="path">Putanja fajla</param>
        /// <returns></returns>
        public static bool ProvjeriTCPFajl( string path )
        {
            // A compressed file counts as a TCP file at once.
            if ( ProvjeriKompresiju( path ) )
                return true;
            else
            {
                // Otherwise the first text line decides: exactly "R: 4.0" gives false, and any
                // other line, including null for an empty file, gives true.
                FileStream fajl = new FileStream( path, FileMode.Open );
                StreamReader reader = new StreamReader( fajl );
                string format;
                format = reader.ReadLine();
                fajl.Close();
                reader.Close();
                if ( format == "R: 4.0" )
                    return false;
                else
                    return true;
            }
        }
        private void updateUI()
        {
            // When called from another thread, the method re-enters itself on the combo's UI
            // thread through Invoke. A disposed combo or a failed Invoke is ignored.
            if ( cboUredjaj.InvokeRequired )
            {
                if ( cboUredjaj.IsDisposed )
                { }
                else
                {
                    try
                    {
                        updateUIDelegate timer = updateUI;
                        this.cboUredjaj.Invoke( timer );
                    }
                    catch ( Exception ex )
                    { }
                }
            }
            else
            {
                // On the UI thread the combo shows only u's name, or a single placeholder item
                // when u is null, and the start controls follow that state.
                if ( u != null )
                {
                    cboUredjaj.Items.Clear();
                    pictureBox1.Enabled = true;
                    cboUredjaj.Enabled = true;
                    lblStartNewTest.Enabled = true;
                    lblDetectedDevice.Enabled = true;
                    pictureBox1.Image = ZALRINIA.Aplikacija.aplikacijaResource._7_128x128;
                    cboUredjaj.Items.Add( u.Tip.Naziv );
                    cboUredjaj.SelectedIndex = 0;
                }
                else
                {
                    pictureBox1.Image = ZALRINIA.Aplikacija.aplikacijaResource._7_128x128_cb;
                    cboUredjaj.Enabled = false;
                    lblStartNewTest.Enabled = false;
                    lblDetectedDevice.Enabled = false;
                    cboUredjaj.Items.Clear();
                    cboUredjaj.Items.Add( aplikacijaResource.DeviceSelectionNoDevice );
                    cboUredjaj.SelectedIndex = 0;
                    pictureBox1.Enabled = false;
                }
            }
        }

        private void checker_Elapsed( object sender, System.Timers.ElapsedEventArgs e )
        {
            // The tick is skipped while the previous run is still busy, because RunWorkerAsync
            // throws on a busy worker.
            if ( !backgroundWorker.IsBusy )
                backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            // Completion runs on the UI thread here, and updateUI also handles a call from another
            // thread.
            updateUI();
        }
        /// <summary>
        /// PictureBox event handler - klik na TRT demo uredjaj.
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pBoxTRT_Click( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Prvobitno popunjavanje dropdown menija za selekciju TRT Demo uredjaja.
        /// </summary>
        public void spisakTRTUredjaja()
        {
            spisak = new List<string>() { "TRT30A", "TRT30B", "TRT30C", "TRT33A", "TRT33B", "TRT33C", "TRT40A",
                                                    "TRT43A", "TRT63A", "TRT63B", "TRT63C" };
            // Setting DataSource selects the first name, which raises
            // cBoxTRTDevices_SelectedIndexChanged.
            cBoxTRTDevices.DataSource = spisak;
        }

        private void pBoxTRT_MouseEnter( object sender, EventArgs e )
        {
            pBoxTRT.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pBoxTRT_MouseLeave( object sender, EventArgs e )
        {
            // Unlike pictureBox1, the border is cleared without a bounds test.
            pBoxTRT.BorderStyle = BorderStyle.None;
        }

        private void cBoxTRTDevices_SelectedIndexChanged( object sender, EventArgs e )
        {
            // A non-empty selected name enables the TRT box with a single border. An empty one
            // disables it and restores the 3D border set in the designer.
            if ( cBoxTRTDevices.SelectedValue.ToString() != "" )
            {
                pBoxTRT.Enabled = true;
                pBoxTRT.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                pBoxTRT.Enabled = false;
                pBoxTRT.BorderStyle = BorderStyle.Fixed3D;
            }
        }

        private void pBoxCATDemo_MouseEnter( object sender, EventArgs e )
        {
            pBoxCATDemo.BorderStyle = BorderStyle.FixedSingle;
        }

        private void pBoxCATDemo_MouseLeave( object sender, EventArgs e )
        {
            pBoxCATDemo.BorderStyle = BorderStyle.None;
        }

        private void cboUredjaj_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // With more than one item, the combo index maps into device_list. An index at or
                // past its count is the combined parallel entry, so u is cleared and the start
                // click takes the parallel path. Example: devices BLU and BVR give items 0 and 1
                // plus the entry at 2, so index 2 sets u to null. With a single item, u is left
                // unchanged.
                if ( cboUredjaj.Items.Count > 1 && cboUredjaj.SelectedIndex != -1 && cboUredjaj.SelectedIndex < device_list.Count )
                {
                    this.u = device_list[cboUredjaj.SelectedIndex];
                }
                else if ( cboUredjaj.Items.Count > 1 && cboUredjaj.SelectedIndex != -1 && cboUredjaj.SelectedIndex >= device_list.Count )
                {
                    this.u = null;
                }
            }
            catch { }
        }

        public void enableNewTasks( bool _enable )
        {
            // Toggles the local start button and forwards the same state to the main form.
            pictureBox1.Enabled = _enable;
            this.glavni.enableNewTasks( _enable );
        }
        /// <summary>
        /// Metoda se poziva prilikom ucitavanja forme. <see cref="Load"/>
        /// </summary>
        private void glavniDijalog_Load( object sender, EventArgs e )
        {
            // Restores the switch from the saved device settings before detection starts.
            switchIndia.Value = DeviceSettings.Default.IndiaVersion;
            #region Async Find Devices

            // Captures the UI scheduler so that the first and last steps of the chain run on the
            // UI thread, while detection runs on the thread pool.
            var task = TaskScheduler.FromCurrentSynchronizationContext();

            // The lists are created empty before detection, so a failing detection call leaves an
            // empty list rather than null.
            device_list = new List<Uredjaj>();
            device_list_bluetooth = new List<Uredjaj>();
            device_list_temp = new List<Uredjaj>();

            // Both flags are captured by the continuations, and each one records one failed
            // detection path.
            bool comm_error = false;
            bool comm_error_bluetooth = false;

            // First step, on the UI thread: blocks new tasks and shows the marquee progress bar
            // while searching.
            Task.Factory.StartNew( () =>
            {
                this.enableNewTasks( false );
                this.pbDetect.Visible = true;
                this.cboUredjaj.Enabled = false;
            }, CancellationToken.None, TaskCreationOptions.AttachedToParent, task ).ContinueWith( ( _prvozadatak ) =>
            {
                try
                {
                    // Wired detection runs first. An exception only sets comm_error, so Bluetooth
                    // detection is still tried.
                    device_list_temp = ZALRINIA.BLL.Uredjaji.Uredjaj.NadjiKonektovaneUredjaje( null, false );
                    
                }
                catch
                {
                    comm_error = true;
                }
                try
                {
                    device_list_bluetooth = ZALRINIA.BLL.Uredjaji.Uredjaj.NadjiKonektovaneBluetoothUredjaje();
                    
                }
                catch ( Exception ex )
                {
                    comm_error_bluetooth = true;
                }
                // A Bluetooth device whose serial number already appears among wired devices is
                // dropped, so each unit is listed once. The union keeps wired devices first.
                // Example: wired [A] and Bluetooth [A, B], by serial number, give [A, B].
                List<string> serialNumbers = ( from x in device_list_temp select x.Tip.SerialNumber ).ToList();
                device_list_bluetooth = ( from x in device_list_bluetooth where !serialNumbers.Contains( x.Tip.SerialNumber ) select x ).ToList();
                device_list = device_list_temp.Union( device_list_bluetooth ).ToList();

            }, CancellationToken.None, TaskContinuationOptions.AttachedToParent, TaskScheduler.Default ).ContinueWith( ( _prvozadatakNXT ) =>
            {
                // Because of NotOnFaulted and NotOnCanceled, this step is skipped when the
                // detection task faults, which leaves the progress bar visible and new tasks
                // disabled.
                this.pbDetect.Visible = false;
                this.enableNewTasks( true );

                // Entered when at least one detection path succeeded. When both failed, only the
                // no-device branch at the end runs.
                if ( !comm_error || !comm_error_bluetooth ) //da bismo osigurali kad je jedan true a drugi false
                {
                    if ( device_list.Count > 0 )
                    {
                        pictureBox1.Enabled = true;
                        cboUredjaj.Enabled = true;
                        lblStartNewTest.Enabled = true;
                        lblDetectedDevice.Enabled = true;

                        // A lone Bluetooth device with a recent temp file gets communication
                        // opened at its list index, and the resume view is offered at once.
                        if ( device_list.Count == 1 )
                        {
                            if ( device_list.Select( p => p.Tip.TipUredjEnum.ToString() ).ToList().Contains( "BLU" ) /*is bluetooth */)
                            {
                                Uredjaj blueToothUredjaj = device_list.Where( o => ( o.Tip.TipUredjEnum.ToString().Contains( "BLU" ) ) ).First<Uredjaj>();

                                if ( ZALRINIA.Aplikacija.Resume.TempFile.checkRecentTempFile() )
                                {
                                    int index = device_list.IndexOf( blueToothUredjaj );
                                    blueToothUredjaj.OtvoriKomunikaciju( index );

                                    glavni.PrikaziResume( blueToothUredjaj );
                                }
                            }
                        }
                        // Shows the active start image. The greyed-out image returns only in the
                        // no-device branch below.
                        pictureBox1.Image = ZALRINIA.Aplikacija.aplikacijaResource._7_128x128;
                        try
                        {
                            // Each index stays -1 when no matching device exists, because First
                            // and Last throw on an empty sequence and every lookup has its own
                            // empty catch.
                            int firstBlu = -1;
                            int firstBvr = -1;
                            int firstbvs = -1;
                            int lastbvs = -1;

                            #region
                            // BLU and BVR positions are found by the device type enum text, not by
                            // the display name.
                            try { firstBlu = (device_list.Select( ( item, index ) => new
                            {
                                DeviceName = item.Tip.TipUredjEnum,
                                Position = index
                            } ).Where( cl => cl.DeviceName.ToString().Contains( "BLU" ) ) ).First().Position; }
                            catch { }
                            try { firstBvr = (device_list.Select( ( item, index ) => new
                            {
                                DeviceName = item.Tip.TipUredjEnum,
                                Position = index
                            } ).Where( cl => cl.DeviceName.ToString().Contains( "BVR" ) ).ToList()).First().Position; }
                            catch { }
                            
                            // With more than one BVS by name, the first BVS whose serial number is
                            // empty is removed before the BVS positions are computed. If none has
                            // an empty serial number, First throws and firstbvs stays -1.
                            try {
                                //10.04.2018 - provera false bvs-6 uredjaja..
                                if ( device_list.Count( x => x.Tip.Naziv.Contains( "BVS" ) ) > 1 )
                                {
                                    Uredjaj bvs1 = device_list.Where( item => ( item.Tip.Naziv.Contains( "BVS" ) && item.Tip.SerialNumber == "" ) ).First();
                                    device_list.Remove(bvs1);
                                }
                                firstbvs = (device_list.Select( ( item, index ) => new
                            {
                                DeviceName = item.Tip.TipUredjEnum,
                                Position = index
                            } ).Where( o => o.DeviceName.ToString().Contains( "BVS" ) ) ).First().Position;
                            }
                            catch { }
                            try {
                                // The last BVS position is taken, then reset to -1 when it equals
                                // the first one. So lastbvs other than -1 means at least two BVS
                                // units remain.
                                lastbvs = (device_list.Select( ( item, index ) => new
                            {
                                DeviceName = item.Tip.TipUredjEnum,
                                Position = index
                            } ).Where( dr => dr.DeviceName.ToString().Contains( "BVS" ) ) ).Last().Position;
                                if (lastbvs == firstbvs)
                                {
                                    lastbvs = -1;
                                }
                            }
                            catch { }
                            #endregion

                            // Combo items are added in device_list order, so combo and list
                            // indices match. u ends as the last device, and the selection handler
                            // keeps that value when there is only one item.
                            for ( int i = 0 ; i < device_list.Count ; i++ )
                            {
                                u = device_list[i];
                                
                                cboUredjaj.Items.Add( u.Tip.Naziv );
                            }
                            // Groups are checked in this order. First BLU with BVR. Otherwise,
                            // when BLU, firstbvs or lastbvs is missing, BLU with the first BVS.
                            // Otherwise, when fewer than two BVS units exist, a single BLU, else
                            // BVR, else BVS.
                            if ( firstBlu != -1 && firstBvr != -1 )
                            {
                                parallelDevices = new Uredjaj[2];
                                parallelDevices[0] = device_list[firstBlu];
                                parallelDevices[1] = device_list[firstBvr];

                                indexOfPD = new int[2];
                                indexOfPD[0] = firstBlu;
                                indexOfPD[1] = firstBvr;
                            }
                            else if ( firstBlu == -1 || firstbvs == -1 || lastbvs == -1 ) //if BVS is false
                            {
                                if ( firstBlu != -1 && firstbvs != -1 )
                                {
                                    parallelDevices = new Uredjaj[2];
                                    parallelDevices[0] = device_list[firstBlu];
                                    parallelDevices[1] = device_list[firstbvs];

                                    indexOfPD = new int[2];
                                    indexOfPD[0] = firstBlu;
                                    indexOfPD[1] = firstbvs;
                                }
                                else if ( firstbvs == -1 || lastbvs == -1 )
                                {
                                    if ( firstBlu != -1 )
                                    {
                                        parallelDevices = new Uredjaj[1];
                                        parallelDevices[0] = device_list[firstBlu];

                                        indexOfPD = new int[1];
                                        indexOfPD[0] = firstBlu;
                                    }
                                    else if ( firstBvr != -1 )
                                    {
                                        parallelDevices = new Uredjaj[1];
                                        parallelDevices[0] = device_list[firstBvr];

                                        indexOfPD = new int[1];
                                        indexOfPD[0] = firstBvr;
                                    }
                                    else if ( firstbvs != -1 )
                                    {
                                        parallelDevices = new Uredjaj[1];
                                        parallelDevices[0] = device_list[firstbvs];

                                        indexOfPD = new int[1];
                                        indexOfPD[0] = firstbvs;
                                    }
                                }
                            }
                            //Select Parallel devices always as last item (for default)
                            if (parallelDevices != null)
                            {
                                // Builds the combined label from type names. A repeated type is
                                // replaced by a count prefix. Example: types [BLU, BVR] give "BLU
                                // & BVR", while [BLU, BLU] give "BLU" at i=0 and then "2x BLU" at
                                // i=1.
                                string parallelName = "";

                                for (int i = 0; i < this.parallelDevices.Length; i++)
                                {
                                    if (parallelName.Contains(parallelDevices[i].Tip.TipUredjEnum.ToString()))
                                    {
                                        int count = parallelDevices.Count(p => (p.Tip.TipUredjEnum.ToString()) == (parallelDevices[i].Tip.TipUredjEnum.ToString()));
                                        parallelName = parallelName.Replace(parallelDevices[i].Tip.TipUredjEnum.ToString(), count + "x " + parallelDevices[i].Tip.TipUredjEnum.ToString());
                                    }
                                    else
                                    {
                                        if (i != 0)
                                            parallelName += " & ";
                                        parallelName += parallelDevices[i].Tip.TipUredjEnum.ToString();
                                    }
                                }
                                // A combined item is added only for two or more devices. The last
                                // item is then selected, which is the combined entry, or the last
                                // detected device when the group has one member.
                                if (parallelDevices.Length > 1)
                                {
                                    cboUredjaj.Items.Add(parallelName);
                                }
                                cboUredjaj.SelectedIndex = cboUredjaj.Items.Count - 1;
                            }
                            else
                            {
                                // No group was formed, so the first detected device is selected.
                                cboUredjaj.SelectedIndex = 0;
                            }
                            
                        }
                        catch { cboUredjaj.SelectedIndex = 0; }
                    }
                    else
                    {
                        // An empty result is handled like two failed detections, so the no-device
                        // branch below runs.
                        comm_error = true;
                        comm_error_bluetooth = true;
                    }
                }
                if ( comm_error && comm_error_bluetooth )
                {
                    // Resets to the no-device state: the placeholder item is selected and the
                    // start button is greyed out.
                    u = null;
                    pictureBox1.Image = ZALRINIA.Aplikacija.aplikacijaResource._7_128x128_cb;
                    cboUredjaj.Enabled = false;
                    lblStartNewTest.Enabled = false;
                    lblDetectedDevice.Enabled = false;
                    cboUredjaj.Items.Clear();
                    cboUredjaj.Items.Add( aplikacijaResource.DeviceSelectionNoDevice );
                    cboUredjaj.SelectedIndex = 0;
                    pictureBox1.Enabled = false;
                }


            }, CancellationToken.None, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled, task );

            #endregion

        }

        /// <summary>
        /// Metoda checkTempFiles - provera postojanja privremenog fajla merenja u temp folderu.
        /// </summary>
        void checkTempFiles()
        {
            string filePath = Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData )
                + @"\" + Settings1.Default.tempPath;
            File.Exists( filePath );
        }

        private void button1_Click( object sender, EventArgs e )
        {

        }
        /// <summary>
        /// Event handler za PictureBox - reakcija prilikom klika na detekoani uredjaj.
        /// Vrsi se podesavanje komunikacije..
        /// </summary>
        /// <param name="sender">N/A</param>
        /// <param name="e">N/A</param>
        private void pictureBox3_Click( object sender, EventArgs e )
        {
            // IzborUredjaja is opened with true. On OK, its detected device and selected index are
            // passed to the main form.
            IzborUredjaja izbor = new IzborUredjaja(true);
            if (DialogResult.OK == izbor.ShowDialog())
            {
                ZALRINIA.BLL.Uredjaji.Uredjaj detected_device = new ZALRINIA.BLL.Uredjaji.Uredjaj();
                detected_device = izbor.DetektovaniUredjaj;
                izbor.Close();
                try
                {
                    glavni.SelekcijaForme(detected_device, izbor.SelectedDevice);

                }
                catch (Exception ex)
                {
                    // Any exception from the hand-off is shown under a version-incompatibility
                    // title, and this dialog stays open.
                    MessageBox.Show(ex.Message, "Version incompatibility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            else
            {
                izbor.Close();
            }
            izbor = null;
            
        }

        private void switchIndia_ValueChanged( object sender, EventArgs e )
        {
            // Forwards the switch state to Uredjaj on every change.
            Uredjaj.setIndiaVersion( switchIndia.Value );
        }

        private void pictureBox4_Click( object sender, EventArgs e )
        {
            // This local list hides the device_list field. Each demo device has demo communication
            // opened before the hand-off.
            List<Uredjaj> device_list = Uredjaj.getDemoVersion();

            for ( int i = 0 ; i < device_list.Count ; i++ )
            {
                device_list[i].OtvoriDemoKomunikaciju();
            }

            //Select Parallel devices..
            if ( device_list.Count > 1 )
            {
                // With two or more demo devices, the first two are passed as a pair. With one, it
                // is passed alone with -1. With none, nothing is handed off, but the dialog still
                // closes.
                Uredjaj firstBlu = device_list[0];
                Uredjaj firstBvr = device_list[1];

                this.glavni.SelekcijaForme(firstBlu, firstBvr);
            }
            else if (device_list.Count > 0)
            {
                Uredjaj firstBlu = device_list[0];
                this.glavni.SelekcijaForme( firstBlu, -1 );
            }
            this.Close();
        }

        private void picDataBase_Click( object sender, EventArgs e )
        {
            // The database browser opens as an MDI child of the main form, and then this dialog
            // closes.
            ZALRINIA.Aplikacija.DataBase.DataBaseExplorer dataBaseBrowser = new Aplikacija.DataBase.DataBaseExplorer(this.glavni);
            dataBaseBrowser.MdiParent = this.glavni;
            dataBaseBrowser.Show();

            this.Close();
        }
    }
}
