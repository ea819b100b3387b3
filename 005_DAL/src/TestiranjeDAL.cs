/*
 * Exposes the testing data operations as static methods over Dacs.Testiranje: operators, firms,
 * orders, operator employments, tests, TRT and RMOT test records, and TRT tap settings. Nearly
 * every method passes its arguments unchanged and in order to the method of the same name and
 * returns its result. Two methods differ: one overload of IzmijeniOperatora combines two calls,
 * and NovoTRTTapPodesenje forwards to a method spelled NovaTRTTapPodesenja. Nullable parameters
 * stay nullable, so null reaches the underlying call untouched, and sort strings are forwarded
 * without being inspected here.
 */
using System;
using System.Collections.Generic;
using ZALRINIA.DAL.Testiranje;

namespace ZALRINIA.DAL
{
    public class TestiranjeDAL
    {
        /// <summary>
        /// Parameterless overload; the seven-argument overload below takes filter and sort values.
        /// </summary>
        public static List<OperatorDet> VratiOperatore()
        {
            return Dacs.Testiranje.VratiOperatore();
        }

        /// <summary>
        /// firmaID is int?, so null can be passed for it; the string filters and sort values are
        /// forwarded without checks.
        /// </summary>
        public static List<OperatorDet> VratiOperatore(string sifra, string ime,
                                                       string prezime, int? firmaID, string sortSifra,
                                                       string sortIme, string sortPrezime)
        {
            return Dacs.Testiranje.VratiOperatore(sifra, ime, prezime, firmaID, sortSifra, sortIme, sortPrezime);
        }

        public static void NoviOperator(string sifra, string ime, string prezime)
        {
            Dacs.Testiranje.NoviOperator(sifra, ime, prezime);
        }

        /// <summary>
        /// Passes sifraStara and sifraNova separately; the next overload reuses this call with the
        /// same code in both positions.
        /// </summary>
        public static void IzmijeniOperatora(string sifraStara, string sifraNova,
                                             string ime, string prezime)
        {
            Dacs.Testiranje.IzmijeniOperatora(sifraStara, sifraNova, ime, prezime);
        }

        /// <summary>
        /// Updates the firm link first through IzmijeniZaposlenje and then the name through
        /// IzmijeniOperatora. Each call receives sifra as both the old and the new code, so the
        /// operator's code does not change. The two calls are separate: if the first throws, the
        /// second is never reached and the name stays as it was.
        /// </summary>
        public static void IzmijeniOperatora(string sifra, string ime, string prezime,
                                             int firmaIDStara, int firmaIDNova)
        {
            Dacs.Testiranje.IzmijeniZaposlenje(sifra, sifra, firmaIDStara, firmaIDNova);
            Dacs.Testiranje.IzmijeniOperatora(sifra, sifra, ime, prezime);
        }

        public static void BrisiOperatora(string sifra)
        {
            Dacs.Testiranje.BrisiOperatora(sifra);
        }

        /// <summary>
        /// The single korisnickoIme argument is forwarded as is, and the OperatorDet returned by
        /// Dacs.Testiranje is passed back.
        /// </summary>
        public static OperatorDet VratiOperatora(string korisnickoIme)
        {
            return Dacs.Testiranje.VratiOperatora(korisnickoIme);
        }

        public static List<FirmaDet> VratiFirme(int? firmaID, string firmaNaziv, int? mjestoID,
                                                string sifraDrzave, string sortNazivFirme, string sortNazivMjesta,
                                                string sortNazivDrzave)
        {
            return Dacs.Testiranje.VratiFirme(firmaID, firmaNaziv, mjestoID, sifraDrzave,
                                              sortNazivFirme, sortNazivMjesta, sortNazivDrzave);
        }

        /// <summary>
        /// Returns the int from Dacs.Testiranje.NovaFirma; the other firm write methods return
        /// nothing.
        /// </summary>
        public static int NovaFirma(string firmaNaziv, int mjestoID, string sifraDrzave)
        {
            return Dacs.Testiranje.NovaFirma(firmaNaziv, mjestoID, sifraDrzave);
        }

        public static void IzmijeniFirmu(int firmaID, string sifraDrzave, int mjestoID, string firmaNaziv)
        {
            Dacs.Testiranje.IzmijeniFirmu(firmaID, sifraDrzave, mjestoID, firmaNaziv);
        }

        public static void BrisiFirmu(int firmaID)
        {
            Dacs.Testiranje.BrisiFirmu(firmaID);
        }

        /// <summary>
        /// The second date parameter is named datumIzvrsetka here but is forwarded in the same
        /// position.
        /// </summary>
        public static void NoviNalog(string sifra, DateTime datumIzdavanja, DateTime datumIzvrsetka,
                                     int firmaID, string opis)
        {
            Dacs.Testiranje.NoviNalog(sifra, datumIzdavanja, datumIzvrsetka, firmaID, opis);
        }

        public static void IzmijeniNalog(string sifraNalogaStara, string sifraNalogaNova,
                                         DateTime datumIzdavanja, DateTime datumIzvrsetka, int firmaID, string opis)
        {
            Dacs.Testiranje.IzmijeniNalog(sifraNalogaStara, sifraNalogaNova,
                                          datumIzdavanja, datumIzvrsetka, firmaID, opis);
        }

        public static void BrisiNalog(string sifra)
        {
            Dacs.Testiranje.BrisiNalog(sifra);
        }

        /// <summary>
        /// The date and firm filters are nullable, so null can be passed for any of them.
        /// </summary>
        public static List<NalogDet> VratiNaloge(string sifra, DateTime? datumIzdavanja, DateTime? datumIzvrsenja, int? firmaID,
                                                       string sortSifra, string sortDatumIzdavanja, string sortDatumIzvrsenja, string sortNazivFirme)
        {
            return Dacs.Testiranje.VratiNaloge(sifra, datumIzdavanja, datumIzvrsenja, firmaID, sortSifra, sortDatumIzdavanja, sortDatumIzvrsenja, sortNazivFirme);
        }

        public static void NovoZaposlenje(string sifra, int firmaID)
        {
            Dacs.Testiranje.NovoZaposlenje(sifra, firmaID);
        }

        public static void BrisiZaposlenje(string sifra, int firmaID)
        {
            Dacs.Testiranje.BrisiZaposlenje(sifra, firmaID);
        }

        public static void BrisiTest(int testID)
        {
            Dacs.Testiranje.BrisiTest(testID);
        }

        /// <summary>
        /// sifraObjekta, vlaznost and pritisak are nullable, while temperatura and sifraTipaObjekta
        /// are not; the int returned by Dacs.Testiranje.NoviTest is passed back.
        /// </summary>
        public static int NoviTest(string sifraNaloga, int? sifraObjekta, string sifraOperatora,
            string sifraSupervisora, int sifraTipaObjekta, DateTime datumTestiranja, string tipUredjaja,
            string serijskiBrUredjaja, float temperatura, float? vlaznost, float? pritisak, string komentar)
        {
            return Dacs.Testiranje.NoviTest(sifraNaloga, sifraObjekta, sifraOperatora,
                sifraSupervisora, sifraTipaObjekta, datumTestiranja, tipUredjaja, serijskiBrUredjaja,
                temperatura, vlaznost, pritisak, komentar);
        }

        /// <summary>
        /// Takes both the test ID and the TRT result ID.
        /// </summary>
        public static void BrisiTRTTest(int testID, int rezTRTID)
        {
            Dacs.Testiranje.BrisiTRTTest(testID, rezTRTID);
        }

        /// <summary>
        /// The 21 arguments are forwarded in declared order, so adding or moving a parameter here
        /// must be matched in the forwarded call. Many neighbouring arguments share float? or int?
        /// types, so a swap would still compile.
        /// </summary>
        public static int NoviTRTTest(int sifraTesta, int? tapHvID, int? tapLvID, int? tapTvID,
            string faza, float prenosniOdnos, float? greskaPrenosnogOdnosa, float strujaMagnecenja,
            float greskaFaznogPomaka, float testniNapon, string tipTesta, float? naponNaPrimaru,
            float? naponNaSekundaru, float? naponNaTercijalu, float? temperaturaNamotaja,
            float? temperaturaUlja, DateTime vrijemeTestiranja, string vektorGrupa, int? redniBrHVTapa,
            int? redniBrLVTapa, int? redniBrTVTapa)
        {
            return Dacs.Testiranje.NoviTRTTest(sifraTesta, tapHvID, tapLvID, tapTvID, faza, prenosniOdnos,
                greskaPrenosnogOdnosa, strujaMagnecenja, greskaFaznogPomaka, testniNapon, tipTesta, naponNaPrimaru,
                naponNaSekundaru, naponNaTercijalu, temperaturaNamotaja, temperaturaUlja, vrijemeTestiranja,
                vektorGrupa, redniBrHVTapa, redniBrLVTapa, redniBrTVTapa);
        }

        /// <summary>
        /// Forwards to NovaTRTTapPodesenja, whose name differs from this method's, and returns its
        /// int.
        /// </summary>
        public static int NovoTRTTapPodesenje(int ukupanBrTapova, int brStartTapa, int brNomTapa)
        {
            return Dacs.Testiranje.NovaTRTTapPodesenja(ukupanBrTapova, brStartTapa, brNomTapa);
        }

        public static void BrisiTRTTapPodesenje(int ID)
        {
            Dacs.Testiranje.BrisiTRTTapPodesenje(ID);
        }

        /// <summary>
        /// Uses double rather than float for the measured values, unlike the TRT methods;
        /// tipRezulata and aktivniKanali are plain int and are forwarded as given.
        /// </summary>
        public static int NoviRMOTTest(int sifraTesta, DateTime vrijemeTestiranja, double izmStruja, double? izmOtpor1, double? izmOtpor2, double? izmNapon1, double? izmNapon2, double maksRipl, int tipRezulata, int aktivniKanali, double? tempOtporKanal1, double? tempOtporKanal2, double? tempNamotaja, double? zadataTemp, string tapPozicija, int? tapPozicijaInt, int? vrijemePrelaza, string faza)
        {
            return Dacs.Testiranje.NoviRMOTTest(sifraTesta, vrijemeTestiranja, izmStruja, izmOtpor1, izmOtpor2, izmNapon1, izmNapon2, maksRipl, tipRezulata, aktivniKanali, tempOtporKanal1, tempOtporKanal2, tempNamotaja, zadataTemp, tapPozicija, tapPozicijaInt, vrijemePrelaza, faza);
        }

        /// <summary>
        /// Mirrors BrisiTRTTest: takes the test ID and the RMOT result ID.
        /// </summary>
        public static void BrisiRMOTTest(int testID, int rezRMOTID)
        {
            Dacs.Testiranje.BrisiRMOTTest(testID, rezRMOTID);
        }
    }

}
