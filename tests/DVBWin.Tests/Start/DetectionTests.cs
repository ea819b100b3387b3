/*
 * Runs the main window's start dialog with the USB link chosen and no instrument attached, waits
 * for detection to end, and checks what the start dialog and the manual choice dialog show. The
 * no-device text is read from the internal resource class by reflection rather than written into
 * the test. Answer registers a handler for IzborUredjaja before the click that opens it, so the
 * handler is already in place when that dialog appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CommonLayer.Database.ResultExport;
using NationalInstruments.UI.WindowsForms;
using Xunit;
using ZALRINIA.Aplikacija;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.MiniForms;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.Resume;
using ZALRINIA.BLL.Uredjaji;
using ZALRINIA.BLL.Uredjaji.Demo;
using ZALRINIA.Komunikacija;
using static DVBWin.Tests.Start.StartFixtures;

namespace DVBWin.Tests.Start
{
    /// <summary>The start dialog's detection and manual choice with no instrument attached.</summary>
    [Collection("Start forms")]
    public class DetectionTests
    {
        [Fact]
        public void Detection_with_nothing_attached_finds_no_instrument_and_the_dialog_says_so()
        {
            // Tip is static and selects the link the detection uses; with USB and no chip
            // attached, detection can find nothing.
            ZALRINIA.Komunikacija.Komunikacija.Tip = TipKomunikacije.USB;
            Assert.Empty(Uredjaj.NadjiKonektovaneBluetoothUredjaje());

            using (var main = MainWindow())
            {
                glavniDijalog dialog = null;
                // The start dialog is an MDI child of the main window; the assignment inside the
                // condition keeps the dialog once it is found.
                Assert.True(PumpUntil(() => (dialog = main.MdiChildren.OfType<glavniDijalog>().FirstOrDefault()) != null, 5000));
                var devices = Field<ComboBox>(dialog, "cboUredjaj");
                // Detection counts as finished once the list holds a single item and pbDetect is
                // hidden.
                Assert.True(PumpUntil(() => devices.Items.Count == 1 && !Field<Control>(dialog, "pbDetect").Visible, 20000));

                // DeviceSelectionNoDevice is a static non-public property, so only reflection can
                // read it.
                string noDevice = (string)typeof(glavniDijalog).Assembly.GetType("ZALRINIA.Aplikacija.aplikacijaResource")
                    .GetProperty("DeviceSelectionNoDevice", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null, null);
                Assert.Equal(noDevice, devices.Items[0]);
                Assert.False(Field<PictureBox>(dialog, "pictureBox1").Enabled);

                string manualStatus = null;
                bool canChoose = true;
                Answer<IzborUredjaja>(izbor =>
                {
                    // The manual dialog runs its own detection, the test records its status text
                    // and whether OK is enabled, then cancels so the click that opened the dialog
                    // can return.
                    Click(izbor, "btnDetect_Click");
                    manualStatus = Field<Label>(izbor, "lblStatus").Text;
                    canChoose = Field<Button>(izbor, "btnOk").Enabled;
                    Click(izbor, "btnCancel_Click");
                });
                Click(dialog, "pictureBox3_Click");
                Assert.Equal(noDevice, manualStatus);
                Assert.False(canChoose);
                // After the cancel, no set-up form has been opened.
                Assert.Empty(main.MdiChildren.OfType<BATForm>());
            }
        }
    }
}
