using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZALRINIA.Aplikacija.BATApp;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.Resume;
using ZALRINIA.BLL.Uredjaji;

namespace ZALRINIA.Aplikacija
{
    public partial class GlavniForm
    {
        /// <summary>
        /// Otvara BATForm za jedan uredjaj. Ako je id razlicit od -1 (rucni izbor), prvo se otvara komunikacija sa uredjajem
        /// na vezi sa tim indeksom; -1 znaci da je komunikacija vec otvorena.
        /// </summary>
        public void SelekcijaForme(Uredjaj uredjaj, int id)
        {
            // -1 marks a connection that is already open. Any other value is a connection index,
            // and it is opened before the form is built.
            if (id != -1)
                uredjaj.OtvoriKomunikaciju(id);
            SelekcijaForme(new Uredjaj[] { uredjaj });
        }

        /// <summary>
        /// Otvara BATForm za dva uredjaja (npr. demo BLU i BVS).
        /// </summary>
        public void SelekcijaForme(Uredjaj prvi, Uredjaj drugi)
        {
            SelekcijaForme(new Uredjaj[] { prvi, drugi });
        }

        /// <summary>
        /// Otvara BATForm sa konstruktorom koji odgovara uredjajima: BLU; BLU+BVR; BLU+BVS; BVR; BVS; BVS+BVS; IBAR.
        /// </summary>
        public void SelekcijaForme(Uredjaj[] uredjaji)
        {
            // Only the first BLU, BVR and IBAR count. Every BVS is kept so that two can be paired.
            BLU blu = uredjaji.OfType<BLU>().FirstOrDefault();
            BVR bvr = uredjaji.OfType<BVR>().FirstOrDefault();
            List<BVS> bvs = uredjaji.OfType<BVS>().ToList();
            IBAR ibar = uredjaji.OfType<IBAR>().FirstOrDefault();

            BATForm forma;
            // The order of the checks decides which devices are used. BLU wins, and it takes a BVR
            // before a BVS, so BLU+BVR+BVS opens BLU+BVR. Devices not picked are ignored. IBAR is
            // used only when there is no BLU, BVR or BVS. An empty array throws with an empty
            // message.
            if (blu != null && bvr != null)
                forma = new BATForm(blu, true, bvr);
            else if (blu != null && bvs.Count > 0)
                forma = new BATForm(blu, bvs[0]);
            else if (blu != null)
                forma = new BATForm(blu, false);
            else if (bvr != null)
                forma = new BATForm(bvr);
            else if (bvs.Count > 1)
                forma = new BATForm(bvs[0], bvs[1]);
            else if (bvs.Count == 1)
                forma = new BATForm(bvs[0]);
            else if (ibar != null)
                forma = new BATForm(ibar);
            else
                throw new NotSupportedException(string.Join(", ", uredjaji.Select(u => u.Tip.Naziv)));

            // New stays disabled while this form is open.
            OnemoguciMeniItems();
            forma.MdiParent = this;
            forma.Show();
        }

        /// <summary>
        /// Nudi nastavak prekinutog testa iz privremenog fajla: na Yes otvara BATViewer koji nastavlja test na BLU uredjaju,
        /// na No brise privremeni fajl.
        /// </summary>
        public void PrikaziResume(Uredjaj uredjaj)
        {
            DialogResult odgovor;
            // The answer is kept so the dialog is disposed before the test form opens.
            using (ResumeDialog dijalog = new ResumeDialog(TempFile._getTestInfo()))
            {
                odgovor = dijalog.ShowDialog(this);
            }

            // Any answer other than Yes, including closing the dialog, deletes the temporary file.
            if (odgovor == DialogResult.Yes)
            {
                ModelDischargeTest model = TempFile.getModelDischargeTest();
                // uredjaj must be a BLU; any other type throws InvalidCastException here.
                BATViewer viewer = new BATViewer(model.testInfoParameters, model.testSettingsParameters, (BLU)uredjaj, model.testSettings, model.blu_samples);
                OnemoguciMeniItems();
                viewer.MdiParent = this;
                viewer.Show();
                // Maximized after Show, once the window is already an MDI child.
                viewer.WindowState = FormWindowState.Maximized;
            }
            else
            {
                TempFile.deleteTempFileIfExists();
            }
        }
    }
}
