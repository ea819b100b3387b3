/*
 * Holds the SQL text the data layer runs. Fixed insert, update, delete and lookup statements sit
 * in private static strings and are handed out through read-only static properties. Static builder
 * methods assemble search queries at call time by appending a WHERE part from SqlWhereUpit and an
 * ORDER BY part from SqlSortUpit to a fixed SELECT with its joins. Caller values never enter the
 * text itself, only @name placeholders, so the caller must bind parameters with the same names on
 * its command. Sort directions enter the text only after being reduced to ASC or DESC.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRINIA.DAL
{
    /// <summary>
    /// Every member is static, so the class is used without instances, and being internal it is
    /// reachable only inside this assembly.
    /// </summary>
    internal class SQLnaredbe
    {
        #region STRING VARIJABLE za SQL KOMANDE----------
        //=======================================DRZAVA===============================================================
        private static string _novaDrzava = @"insert into Drzava(DR_SIFRA,DR_NAZIV) VALUES(@sifraDrzave,@nazivDrzave);";
        private static string _izmijeniDrzavu = @"update Drzava set DR_SIFRA=@sifraDrzaveNova,DR_NAZIV=@nazivDrzave WHERE DR_SIFRA=@sifraDrzaveStara;";
        private static string _brisiDrzavu = @"delete from Drzava where DR_SIFRA=@sifraDrzave;";


        //=====================================PROIZVODJAC===========================================================
        private static string _noviProizvodjac = @"insert into Proizvodjac(DR_SIFRA,PRO_NAZIV,PRO_WEB) VALUES(@sifraDrzave,@naziv,@web);";
        private static string _izmijeniProizvdjaca = @"update Proizvodjac set DR_SIFRA=@sifraDrzave,PRO_NAZIV=@naziv,PRO_WEB=@web WHERE PRO_ID=@id;";
        private static string _brisiProizvodjaca = @"delete from Proizvodjac where PRO_ID=@id;";
        /// <summary>
        /// Columns are renamed with aliases, so whoever reads this result must use proizvodjacID,
        /// sifraDrzave, nazivProizvodjaca and webProizvodjaca rather than the table column names.
        /// </summary>
        private static string _vratiSveProizvodjace = @"select PRO_ID as proizvodjacID,DR_SIFRA as sifraDrzave,PRO_NAZIV as nazivProizvodjaca,PRO_WEB as webProizvodjaca FROM Proizvodjac;";

        //=====================================VLASNIK===============================================================
        private static string _noviVlasnik = @"insert into Vlasnik(DR_SIFRA,MJE_ID,VLAS_ADRESA,VLAS_TELE,VLAS_MAIL,VLAS_WEB,VLAS_NAZIV) VALUES(@sifraDrzave,@idMjesta,@adresa,@telefon,@mail,@web,@naziv);";
        private static string _brisiVlasnika = @"delete from Vlasnik where VLAS_ID=@id;";
        /// <summary>
        /// Every column except VLAS_ID is overwritten, so callers must pass all values, not only
        /// the ones that changed.
        /// </summary>
        private static string _izmijeniVlasnika = @"update Vlasnik set DR_SIFRA=@sifraDrzave,MJE_ID=@idMjesta,VLAS_ADRESA=@adresa,VLAS_TELE=@telefon,VLAS_MAIL=@mail,VLAS_WEB=@web,VLAS_NAZIV=@naziv WHERE VLAS_ID=@id;";
        private static string _vratiSveVlasnike = @"select VLAS_ID,DR_SIFRA,MJE_ID,VLAS_ADRESA,VLAS_TELE,VLAS_MAIL,VLAS_WEB,VLAS_NAZIV FROM Vlasnik;";
        /// <summary>
        /// The inner joins return the owner only if its place exists under the same country code,
        /// matched on both MJE_ID and DR_SIFRA, and that country exists; otherwise the result is
        /// empty. Unlike the plain Vlasnik select, it also adds DR_NAZIV and MJE_NAZIV.
        /// </summary>
        private static string _vratiVlasnika = @"SELECT Vlasnik.VLAS_ID, Vlasnik.DR_SIFRA, Drzava.DR_NAZIV,Vlasnik.MJE_ID, Mjesto.MJE_NAZIV, Vlasnik.VLAS_ADRESA, Vlasnik.VLAS_TELE,Vlasnik.VLAS_MAIL, Vlasnik.VLAS_WEB, Vlasnik.VLAS_NAZIV FROM (Drzava INNER JOIN Mjesto ON Drzava.DR_SIFRA = Mjesto.DR_SIFRA) INNER JOIN Vlasnik ON (Mjesto.MJE_ID = Vlasnik.MJE_ID) AND (Mjesto.DR_SIFRA = Vlasnik.DR_SIFRA) where Vlasnik.VLAS_ID = @id;";
        

        //=====================================MJESTO===============================================================
        private static string _brisiMjesto = @"delete from Mjesto where DR_SIFRA=@sifraDrzave AND MJE_ID=@idMjesta;";
        /// <summary>
        /// MJE_ID is not written here; a place is identified by DR_SIFRA together with MJE_ID, as
        /// the delete and update statements show.
        /// </summary>
        private static string _novoMjesto = @"insert into Mjesto(DR_SIFRA,MJE_NAZIV,MJE_POS_BR) VALUES(@sifraDrzave,@naziv,@postanskiBr);";
        private static string _izmijeniMjesto = @"update Mjesto set DR_SIFRA=@sifraDrzaveNova,MJE_NAZIV=@naziv,MJE_POS_BR=@postanskiBr WHERE DR_SIFRA=@sifraDrzaveStara AND MJE_ID=@idMjesta;";
        private static string _vratiMjesto = @"select DR_SIFRA,MJE_ID,MJE_NAZIV,MJE_POS_BR FROM Mjesto where DR_SIFRA=@sifraDrzave AND MJE_ID=@id;";
        private static string _vratiSvaMjesta = @"select DR_SIFRA,MJE_ID,MJE_NAZIV,MJE_POS_BR FROM Mjesto";

        //=====================================TIP_TRANSFORMATORA===============================================================
        private static string _noviTipTransformatora = "insert into Tip_transformatora(PRO_ID,TIPTR_SIFRA,TIPTR_NAZ_NAPON_PRIM,TIPTR_NAZ_STRUJA_PRIM,TIPTR_NAPON_KRAT_SPOJA,TIPTR_SPREGA," +
"TIPTR_SNAGA,TIPTR_OPIS,TIPTR_NAZ_NAPON_SEK,TIPTR_NAZ_STRUJA_SEK,TIPTR_NAZ_NAPON_TER,TIPTR_NAZ_STRUJA_TER) " +
"values(@proizvodjacID,@sifraTipa,@nazivniNaponPrim,@nazivnaStrujaPrim,@naponKratSpoja,@sprega,@snaga,@opis," +
"@nazivniNaponSek,@nazivnaStrujaSek,@nazivniNaponTer,@nazivnaStrujaTer);";
        /// <summary>
        /// A transformer type is identified by its code together with its manufacturer, so the same
        /// TIPTR_SIFRA can exist under several PRO_ID values, and a delete needs both.
        /// </summary>
        private static string _brisiTipTransformatora = @"delete from Tip_transformatora where TIPTR_SIFRA=@sifraTipa AND PRO_ID=@proizvodjacID;";
        private static string _izmijeniTipTransformatora = "update Tip_transformatora set TIPTR_SIFRA=@sifraTipa,PRO_ID=@proizvodjacID,TIPTR_NAZ_NAPON_PRIM=@nazivniNaponPrim," +
"TIPTR_NAZ_STRUJA_PRIM=@nazivnaStrujaPrim,TIPTR_NAPON_KRAT_SPOJA=@naponKratSpoja,TIPTR_SPREGA=@sprega,TIPTR_SNAGA=@snaga,TIPTR_OPIS=@opis," +
"TIPTR_NAZ_NAPON_SEK=@nazivniNaponSek,TIPTR_NAZ_STRUJA_SEK=@nazivnaStrujaSek,TIPTR_NAZ_NAPON_TER=@nazivniNaponTer,TIPTR_NAZ_STRUJA_TER=@nazivnaStrujaTer where TIPTR_SIFRA=@sifraTipaStara AND PRO_ID=@proizvodjacIDStari;";
        private static string _vratiTipTransformatora = @"select kolone from Tip_transformatora where  TIPTR_SIFRA=@id;";
        private static string _vratiSveTipoveTransformatora = @"select kolone from Tip_transformatora";

        //=====================================TRANSFORMATOR===============================================================
        private static string _noviTransformator = @"insert into Transformator(TOB_SIFRA,PRO_ID,TIPTR_SIFRA,TR_SER_BR,TR_INV_BR,TR_GOD_PRO,TR_KOMENTAR) VALUES(@sifraObjekta,@idProizvodjaca,@sifraTipa,@serBr,@inventarniBr,@godProizvodnje,@komentar);";
        /// <summary>
        /// Transformer rows are keyed by TOB_SIFRA, the code of their Test objekat row, and are
        /// deleted by that code alone.
        /// </summary>
        private static string _brisiTransformator = @"delete from Transformator where TOB_SIFRA=@sifra ;";
        /// <summary>
        /// TOB_SIFRA appears only in the WHERE and not in the SET list, so this update cannot move
        /// a transformer to another test object. The type is set through the pair TIPTR_SIFRA and
        /// PRO_ID.
        /// </summary>
        private static string _izmijeniTransformator = "update Transformator set TR_SER_BR=@serBr,TIPTR_SIFRA=@sifraTipa,PRO_ID=@proizvodjacID,TR_INV_BR=@inventarniBr,TR_GOD_PRO=@godProizvodnje," +
"TR_KOMENTAR=@komentar where TOB_SIFRA=@sifra ;";
        private static string _vratiTransformator = " select Transformator.TR_SER_BR,Transformator.TIPTR_SIFRA ,Transformator.DR_SIFRA,Drzava.DR_NAZIV,Transformator.MJE_ID,Mjesto.MJE_NAZIV,Transformator.VLAS_ID,Vlasnik.VLAS_NAZIV," +
"Transformator.PRO_ID,Proizvodjac.PRO_NAZIV,Transformator.TR_INV_BR,Transformator.TR_BAR_KOD,Transformator.TR_GOD_PRO,Transformator.TR_KOMENTAR," +
" Tip_transformatora.TIPTR_NAZ_NAPON,Tip_transformatora.TIPTR_NAZ_STRUJA,Tip_transformatora.TIPTR_NAPON_KRAT_SPOJA," +
" Tip_transformatora.TIPTR_SPREGA,Tip_transformatora.TIPTR_SNAGA " +
" from Transformator INNER JOIN Tip_transformatora ON  Transformator.TIPTR_SIFRA = Tip_transformatora.TIPTR_SIFRA AND Transformator.PRO_ID = Tip_transformatora.PRO_ID " +
" INNER JOIN Mjesto ON Transformator.MJE_ID = Mjesto.MJE_ID AND Transformator.DR_SIFRA = Mjesto.DR_SIFRA " +
" INNER JOIN Vlasnik ON Transformator.VLAS_ID = Vlasnik.VLAS_ID where Transformator.TR_SER_BR=@serBroj AND  Transformator.PRO_ID AND Transformator.TIPTR_SIFRA;";
        private static string _vratiSveTransformatore = @"select kolone from Transformator;";

        //=====================================OVISNI_PODACI===============================================================
        private static string _vratiDrzavu = @"select * from Drzava where DR_SIFRA=@sifraDrzave;";
        /// <summary>
        /// Uses the same column list and join as NadjiProizvodjace, fixed to one PRO_ID; it returns
        /// nothing if the manufacturer's country code has no Drzava row.
        /// </summary>
        private static string _vratiProizvodjaca = "select Proizvodjac.PRO_ID,PROIZVODJAC.PRO_NAZIV,DRZAVA.DR_SIFRA,DRZAVA.DR_NAZIV,PROIZVODJAC.PRO_WEB " +
"FROM PROIZVODJAC INNER JOIN DRZAVA ON PROIZVODJAC.DR_SIFRA=DRZAVA.DR_SIFRA where Proizvodjac.PRO_ID =@id;";
        /// <summary>
        /// last_insert_rowid() is an SQLite function that returns the rowid of the latest
        /// successful insert on the same connection. It must therefore run on the connection that
        /// did the insert, after it and before any other insert.
        /// </summary>
        private static string _vratiAutoNumber = @"select last_insert_rowid();";

        //======================================FIRMA==============================================================
        private static string _novaFirma = @"insert into Firma(DR_SIFRA,MJE_ID,FIRMA_NAZIV) VALUES(@sifraDrzave,@mjestoID,@naziv);";
        /// <summary>
        /// Firms are keyed by FIRMA_ID, so this update changes country, place and name but never
        /// the id.
        /// </summary>
        private static string _izmijeniFirmu = @"update Firma set DR_SIFRA=@sifraDrzave,MJE_ID=@mjestoID,FIRMA_NAZIV=@naziv WHERE FIRMA_ID=@firmaID;";
        private static string _brisiFirmu = @"delete from Firma where FIRMA_ID=@firmaID;";



        //=====================================OPERATOR===============================================================
        private static string _noviOperator = @"insert into Operatori(OPER_SIFRA,OPER_IME,OPER_PREZIME) VALUES(@sifra,@ime,@prezime);";
        /// <summary>
        /// The left join keeps the operator even without a Zaposlenje row, with FIRMA_ID and
        /// FIRMA_NAZIV then null. An operator with several employment rows yields one result row
        /// per employment.
        /// </summary>
        private static string _vratiOperatora = "SELECT Operatori.OPER_SIFRA, Operatori.OPER_IME, Operatori.OPER_PREZIME,Firma.FIRMA_ID, Firma.FIRMA_NAZIV FROM Operatori LEFT JOIN (Firma RIGHT JOIN Zaposlenje ON  Firma.FIRMA_ID = Zaposlenje.FIRMA_ID) ON Operatori.OPER_SIFRA = Zaposlenje.OPER_SIFRA where Operatori.OPER_SIFRA=@sifra";
        /// <summary>
        /// This statement changes only Operatori; IzmijeniZaposlenjeOperatora is the statement that
        /// rewrites OPER_SIFRA in Zaposlenje from the old code to the new one.
        /// </summary>
        private static string _izmijeniOperatora = "update Operatori set OPER_SIFRA=@sifraNova,OPER_IME=@ime,OPER_PREZIME=@prezime WHERE OPER_SIFRA=@sifraStara;";
        private static string _brisiOperatora = "delete from Operatori where OPER_SIFRA=@sifra;";
      
        //====================================TEST OBJEKAT==================================================
        private static string _noviTestObjekat = "insert into [Test objekat](DR_SIFRA,MJE_ID,VLAS_ID,PRO_ID,TIPTOB_SIFRA,TOB_BAR_KOD,TOB_BR_MJERENJA) VALUES(@sifraDrzave," +
"@mjestoID,@vlasnikID,@proizvodjacID,@sifraTipaObjekta,@barKod,@brMjerenja);";
        private static string _izmijeniTestObjekat = "update [Test objekat] set DR_SIFRA=@sifraDrzave,MJE_ID=@mjestoID,VLAS_ID=@vlasnikID,PRO_ID=@proizvodjacID," +
"TIPTOB_SIFRA=@sifraTipa,TOB_BAR_KOD=@barKod where TOB_SIFRA=@sifra";
        private static string _brisiTestObjekat =@"delete from [Test objekat] where TOB_SIFRA=@sifra";
        
        //=====================================ZAPOSLENJE===========================================================
        private static string _novoZaposlenje=@"insert into Zaposlenje(OPER_SIFRA,FIRMA_ID) VALUES(@sifra,@firmaID);";
        /// <summary>
        /// An employment row is identified by the operator and firm pair, so the old pair selects
        /// it and the new pair replaces both values.
        /// </summary>
        private static string _izmijeniZaposlenje=@"update Zaposlenje set OPER_SIFRA=@sifraNova,FIRMA_ID=@firmaIDNova where OPER_SIFRA=@sifraStara AND FIRMA_ID=@firmaIDStara";
        /// <summary>
        /// Has no firm condition, so it rewrites every employment row of the old operator code at
        /// once.
        /// </summary>
        private static string _izmijeniZaposlenjeOperatora = @"update Zaposlenje set OPER_SIFRA=@sifraNova where OPER_SIFRA=@sifraStara";
        private static string _brisiZaposlenje=@"delete from Zaposlenje where OPER_SIFRA=@sifra AND FIRMA_ID=@firmaID";
        
        //========================================NALOG==========================================================
        private static string _noviNalog=@"insert into Nalog(NALOG_SIFRA,FIRMA_ID,NALOG_DAT_IZDAVANJA,NALOG_DAT_IZVRSENJA,NALOG_SKRA_OPIS) VALUES(@sifra,@firmaID,@datumIzdavanja,@datumIzvrsenja,@opis);";
        private static string _izmijeniNalog=@"update Nalog set NALOG_SIFRA=@sifra,FIRMA_ID=@firmaID,NALOG_DAT_IZDAVANJA=@datumIzdavanja,NALOG_DAT_IZVRSENJA=@datumIzvrsenja,NALOG_SKRA_OPIS=@opis where NALOG_SIFRA=@sifraStara;";
        private static string _brisiNalog=@"delete from Nalog where NALOG_SIFRA=@sifra;";

        //=============================================TEST=========================================
        private static string _noviTest="insert into Test(NALOG_SIFRA,TOB_SIFRA,OPER_SIFRA,OPER_SUPER_SIFRA,TIPTOB_SIFRA,TEST_DATUM,TEST_TIP_UREDJAJA,TEST_SER_BR_UREDJAJA,TEST_TEMP,TEST_VLAZNOST,TEST_PRITISAK," +
"TEST_KOMENT) VALUES(@sifraNaloga,@sifraObjekta,@sifraOperatora,@sifraSupervisora,@sifraTipaObjekta,@datumTestiranja,@tipUredjaja,@serijskiBrUredjaja,@temperatura,@vlaznost,@pritisak,@komentar);";
        /// <summary>
        /// Tests are deleted by TEST_SIFRA, which the insert above does not set; the TRT and RMOT
        /// result rows carry that code in their TEST_SIFRA column.
        /// </summary>
        private static string _brisiTest=@"delete from Test where TEST_SIFRA=@sifraTesta;";

        //=============================================TRT REZULTATI=================================
        private static string _noviTRTRezultat="insert into RezultatiTRT(TEST_SIFRA,TAP_POD_ID_HV,TAP_POD_ID_LV,TAP_POD_ID_TV,REZTRT_FAZA,REZTRT_PR_ODNOS,REZTRT_GR_PR_ODNOSA,REZTRT_STR_MAG,REZTRT_GR_FAZ_POMAKA," +
"REZTRT_POLARITET,REZTRT_TEST_NAPON,REZTRT_TIP_TESTA,REZTRT_NAP_NA_PRIMARU,REZTRT_NAP_NA_SEKUNDARU,REZTRT_NAP_NA_TERCIJALU,REZTRT_TEMP_NAMOTAJA,REZTRT_TEMP_ULJA," +
"REZTRT_VRIJEME_TESTIRANJA,REZTRT_VEKTOR_GROUP,REZTRT_RED_BR_HV_TAPA,REZTRT_RED_BR_LV_TAPA,REZTRT_RED_BR_TV_TAPA) VALUES(@sifraTesta,@tapHVID,@tapLVID,@tapTVID,@faza,@prenosniOdnos," +
"@greskaPrenosnogOdnosa,@strujaMagnecenja,@greskaFaznogPomaka,@polaritet,@testniNapon,@tipTesta,@naponNaPrimaru,@naponNaSekundaru,@naponNaTercijalu,@temperaturaNamotaja,@temperaturaULja," +
"@vrijemeTestiranja,@vektorGrupa,@redBrHvTapa,@redBrLvTapa,@redBrTvTapa);";
        /// <summary>
        /// One test can have many TRT result rows, so both the test code and REZTRT_ID are needed
        /// to remove a single one.
        /// </summary>
        private static string _brisiTRTTest=@"delete from RezultatiTRT where TEST_SIFRA=@testID and REZTRT_ID=@trtTestID;";
        //---------
        private static string _novoTRTTapPodesenje = @"insert into Tap_podesenja(TAP_POD_UKUPAN_BR,TAP_POD_STARTNI,TAP_POD_NOMINALNI)VALUES(@ukupanBrTapova,@brStartTapa,@brNomTapa);";
        private static string _brisiTRTTapPodesenje = @"delete from Tap_podesenja where TAP_POD_ID=@ID;";

        //=============================================RMOT REZULTATI=================================
        private static string _noviRMOTRezultat="insert into RezRMOT(TEST_SIFRA,REZRMOT_VREM_TESTA,REZRMOT_IZM_STRUJA,REZRMOT_IZM_OTPOR1,REZRMOT_IZM_OTPOR2," +
"REZRMOT_IZM_NAPON1,REZRMOT_IZM_NAPON2,REZRMOT_MAKS_RIPL,REZRMOT_TP_REZ,REZRMOT_KANALI,REZRMOT_TEMP_R1,REZRMOT_TEMP_R2,REZRMOT_TEMP_NAMOTAJA,REZRMOT_ZADATA_TEMP," +
"REZRMOT_TAP_POZ,REZRMOT_TAP_POZ_INT,REZRMOT_VREM_PRELAZA,REZRMOT_FAZA) VALUES (@sifraTesta,@datumIVrijeme,@izmStruja,@izmOtpor1,@izmOtpor2,@izmNapon1,@izmNapon2,@maksRipl," +
"@tipRezultata,@aktivniKanali,@tempOtpor1,@tempOtpor2,@tempNamotaja,@zadataTemp,@tapPozicija,@tapPozicijaInt,@vremePrelaza,@faza);";
        /// <summary>
        /// As with TRT results, a single RMOT result row is chosen by the test code plus
        /// REZRMOT_ID.
        /// </summary>
        private static string _brisiRMOTTest=@"delete from RezRMOT where TEST_SIFRA=@testID AND REZRMOT_ID=@rezRMOTID;";

        
        #endregion
        #region GET metode za SQL komande

        //====================================svojstva za brisanje,vracanje i azuriranje svih entiteta==============
        public static string BrisiTest
        {
            // Each property in this region only returns its matching private string. The strings
            // are assigned once, at field initialization, and never changed inside this class, so
            // every call returns the same text.
            get{return _brisiTest;}
        }

        public static string NoviTest
        {
            get { return _noviTest; }
        }

        public static string NoviRMOTRezultat
        {
            get { return _noviRMOTRezultat; }
        }

        public static string BrisiRMOTTest
        {
            get { return _brisiRMOTTest; }
        }

        
        public static string IzmijeniDrzavu
        {
            get { return _izmijeniDrzavu; }
        }

        public static string BrisiDrzavu
        {
            get { return _brisiDrzavu; }
        }

        public static string NovoTRTTapPodesenje
        {
            get { return _novoTRTTapPodesenje; }
        }

        public static string BrisiTRTTapPodesenje
        {
            get { return _brisiTRTTapPodesenje; }
        }

        public static string NoviProizvodjac
        {
            get { return _noviProizvodjac; }
        }
        public static string IzmijeniProizvdjaca
        {
            get { return _izmijeniProizvdjaca; }
        }
        public static string BrisiProizvodjaca
        {
            get { return _brisiProizvodjaca; }
        }
        public static string VratiSveProizvodjace
        {
            get { return _vratiSveProizvodjace; }
        }

        public static string NoviVlasnik
        {
            get { return _noviVlasnik; }
        }
        public static string BrisiVlasnika
        {
            get { return _brisiVlasnika; }
        }
        public static string IzmijeniVlasnika
        {
            get { return _izmijeniVlasnika; }
        }
        public static string VratiSveVlasnike
        {
            get { return _vratiSveVlasnike; }
        }
        public static string VratiVlasnika
        {
            get { return _vratiVlasnika; }
        }

        public static string NovaDrzava
        {
            get { return _novaDrzava; }
        }
        public static string BrisiMjesto
        {
            get { return _brisiMjesto; }
        }
        public static string NovoMjesto
        {
            get { return _novoMjesto; }
        }
        public static string IzmijeniMjesto
        {
            get { return _izmijeniMjesto; }
        }
        public static string VratiMjesto
        {
            get { return _vratiMjesto; }
        }
        public static string VratiSvaMjesta
        {
            get { return _vratiSvaMjesta; }
        }

        public static string NoviTipTransformatora
        {
            get { return _noviTipTransformatora; }
        }
        public static string BrisiTipTransformatora
        {
            get { return _brisiTipTransformatora; }
        }
        public static string IzmijeniTipTransformatora
        {
            get { return _izmijeniTipTransformatora; }
        }
        public static string VratiTipTransformatora
        {
            get { return _vratiTipTransformatora; }
        }
        public static string VratiSveTipoveTransformatora
        {
            get { return _vratiSveTipoveTransformatora; }
        }
        
        public static string NoviTransformator
        {
            get { return _noviTransformator; }
        }
        public static string BrisiTransformator
        {
            get { return _brisiTransformator; }
        }
        public static string IzmijeniTransformator
        {
            get { return _izmijeniTransformator; }
        }
        public static string VratiTransformator
        {
            get { return _vratiTransformator; }
        }
        public static string VratiSveTransformatore
        {
            get { return _vratiSveTransformatore; }
        }

        public static string VratiDrzavu
        {
            get { return _vratiDrzavu; }  
        }

        public static string VratiProizvodjaca
        {
            get { return _vratiProizvodjaca; }
        }

        public static string VratiAutoNumber
        {
            get 
            { return _vratiAutoNumber; }
        }

        public static string NovaFirma
        {
            get
            {
                return _novaFirma;
            }
        }
        public static string IzmijeniFirmu
        {
            get
            {
                return _izmijeniFirmu;
            }
        }
        public static string BrisiFirmu
        {
            get
            {
                return _brisiFirmu;
            }
        }

        public static string NoviOperator
        {

            get
            {
                return _noviOperator;
            }
        }
        public static string IzmijeniOperatora
        {
            get
            {
                return _izmijeniOperatora;
            }
        }
        public static string BrisiOperatora
        {
            get
            {
                return _brisiOperatora;
            }
        }
        public static string VratiOperatora
        {
            get
            {
                return _vratiOperatora;
            }
        }
      

        public static string NoviTestObjekat
        {
            get
            {
                return _noviTestObjekat;
            }
        }
        public static string IzmijeniTestObjekat
        {
            get
            {
                return _izmijeniTestObjekat;
            }
        }
        public static string BrisiTestObjekat
        {
            get
            {
                return _brisiTestObjekat;
            }
        }
         

        public static string NovoZaposlenje
        {
            get
            {
                return _novoZaposlenje;
            }
        }
        public static string IzmijeniZaposlenje
        {
            get
            {
                return _izmijeniZaposlenje;
            }
        }
        public static string IzmijeniZaposlenjeOperatora
        {
            get
            {
                return _izmijeniZaposlenjeOperatora;
            }
        }
        public static string BrisiZaposlenje
        {
            get
            {
                return _brisiZaposlenje;
            }
        }
       

        public static string NoviNalog
        {
            get
            {
                return _noviNalog;
            }
        }
        public static string IzmijeniNalog
        {
            get
            {
                return _izmijeniNalog;
            }
        }
        public static string BrisiNalog
        {
            get
            {
                return _brisiNalog;
            }
        }


        public static string NoviTRTRezultat
        {
            get
            {
                return _noviTRTRezultat;
            }
        }

        public static string BrisiTRTTest
        {
            get
            {
                return _brisiTRTTest;
            }
        }

        #endregion

        #region Metode za vracanje SQL upita

        /// <summary>
        /// Builds the ORDER BY tail from parallel arrays in which naciniSortiranja[i] holds the
        /// direction for koloneSortiranja[i]. Only ASC or DESC count; null, empty or any other text
        /// skips that column. Array position decides sort priority. naciniSortiranja must be at
        /// least as long as the column array, or indexing throws. Returns an empty string when no
        /// column sorts.
        /// </summary>
        private static string SqlSortUpit(string[] koloneSortiranja, string[] naciniSortiranja)
        {
            // sort stays null until the first valid direction; concatenating null with text yields
            // just the text, so the first += leaves exactly the order by keyword.
            string sort = null;
            string tempNalog = "";
            int brojac = 0;
            for (int i = 0; i < koloneSortiranja.Length; i++)
            {
                // A null direction becomes null instead of throwing on Trim. For example, " desc "
                // becomes "DESC" and counts, while "descending" does not.
                string nacin = naciniSortiranja[i] != null ? naciniSortiranja[i].Trim().ToUpperInvariant() : null;
                if (nacin == "ASC" || nacin == "DESC")
                {
                    brojac++;
                    // brojac counts accepted columns so the order by keyword is written once,
                    // before the first accepted column only.
                    if (brojac == 1)
                    {
                        sort += " order by ";
                    }
                    // Each accepted column ends with a comma. For columns {DR_SIFRA, DR_NAZIV}
                    // with directions {null, " desc"}, sort becomes " order by DR_NAZIV DESC,".
                    sort = sort + koloneSortiranja[i] + " "+nacin+",";
                }
            }
            //dodavanje znaka ; na kraju SQL upita
            if (sort != null)
            {
                // Continuing that example, temp is " order by DR_NAZIV DESC" and tempNalog " order
                // by DR_NAZIV DESC;". The semicolon is added only when sorting exists, so an
                // unsorted query gets no terminator from here.
                string temp = sort.Remove(sort.Length - 1, 1);//petlja dodaje zarez na kraju upita pa se on uklanja i na njegovo mjesto dodaje ;
                tempNalog = temp.Insert(temp.Length, ";");
                sort = null;
            }
            else
            {
                sort = null; tempNalog = "";
            }

            return tempNalog;
        }

        /// <summary>
        /// Builds the WHERE part from five parallel arrays indexed alike: column, joining keyword,
        /// comparison operator, parameter name and value. A condition is added only where
        /// vrijednosti[i] is not null. The value itself is never written into the text, only @ plus
        /// the name, so the caller must bind a parameter of that name for each non-null value. All
        /// arrays must be at least as long as kolonePretrazivanja.
        /// </summary>
        private static string SqlWhereUpit(string[] kolonePretrazivanja, string[] boolOperatori, string[] operatori, string[] naziviParametara, object[] vrijednosti)
        {
            // The always-true 1=1 lets every added condition begin with its AND. With all values
            // null, the result is just this prefix and matches every row.
            string Nalog = "where 1=1 ";
            for (int i = 0; i < kolonePretrazivanja.Length; i++)
            {
                // The boxed object is compared with null. A nullable int, float or DateTime with
                // no value boxes to null and is skipped, while an empty string still adds its
                // condition.
                if (vrijednosti[i] != null)
                {                 
                    // For column DR_SIFRA, keyword AND, operator "= " and name sifra, the piece
                    // appended is " AND DR_SIFRA = @sifra ".
                    Nalog = Nalog +" "+boolOperatori[i] +" "+ kolonePretrazivanja[i] +" "+ operatori[i] + "@" + naziviParametara[i]+" ";
                }
            }
            return Nalog;
        }

        
        public static string NadjiDrzave(string sifra, string naziv, string sortSifra, string sortNaziv)
        {
            return @"select DR_SIFRA,DR_NAZIV FROM Drzava "+SqlWhereUpit(new[] { "DR_SIFRA", "DR_NAZIV" }, 
                new[] { "AND", "AND" }, new[] { "= ", "LIKE " }, new[] { "sifra", "naziv" }, 
                new object[] {sifra,naziv }) + SqlSortUpit(new string[] { "DR_SIFRA", "DR_NAZIV" },new string[]{sortSifra,sortNaziv});

        }

        internal static string NadjiMjesta(string sifraDrzave, int? idMjesta,string nazivMjesta,string nazivDrzave,string postanskiBr,string sortNazivMjesta, 
            string sortNazivDrzave, string sortPostanskiBr)
        {
            return "select MJESTO.MJE_ID as MJESTOID,DRZAVA.DR_NAZIV AS DRZAVANAZIV,MJESTO.MJE_NAZIV AS MJESTONAZIV,MJESTO.MJE_POS_BR AS POSTANSKIBR,DRZAVA.DR_SIFRA AS DRZAVASIFRA FROM MJESTO INNER JOIN DRZAVA ON MJESTO.DR_SIFRA=DRZAVA.DR_SIFRA " +
                SqlWhereUpit(new[] { "MJESTO.MJE_ID", "DRZAVA.DR_NAZIV", "MJESTO.MJE_NAZIV", "MJESTO.MJE_POS_BR","DRZAVA.DR_SIFRA" },new []{"AND","AND","AND","AND","AND"},
                new[] { "= ", "LIKE ", "LIKE ","LIKE ","= " }, new[] { "", "", "nazivMjesta", "postanskiBroj","sifraDrzave" },
                new object[] { idMjesta, nazivDrzave, nazivMjesta, postanskiBr, sifraDrzave }) + 
                 SqlSortUpit(new[] { "MJESTO.MJE_NAZIV", "DRZAVA.DR_NAZIV", "MJESTO.MJE_POS_BR" },
                 new[] { sortNazivMjesta,sortNazivDrzave,sortPostanskiBr });
        }

        public static string NadjiProizvodjace(string naziv, string sifraDrzave, string web, string sortNaziv, string sortNazivDrzave,
           string sortWeb)
        {
            return @"select Proizvodjac.PRO_ID,PROIZVODJAC.PRO_NAZIV,DRZAVA.DR_SIFRA,DRZAVA.DR_NAZIV,PROIZVODJAC.PRO_WEB FROM PROIZVODJAC INNER JOIN DRZAVA ON PROIZVODJAC.DR_SIFRA=DRZAVA.DR_SIFRA "+SqlWhereUpit(new[] { "PROIZVODJAC.PRO_NAZIV", "DRZAVA.DR_SIFRA", "PROIZVODJAC.PRO_WEB" }, new[] { "AND", "AND", "AND" },
                new[] { "LIKE", "=", "LIKE" }, new[] { "naziv", "sifraDrzave", "web" },
                new object[] { naziv, sifraDrzave, web }) + SqlSortUpit(new[] { "PROIZVODJAC.PRO_NAZIV", "DRZAVA.DR_NAZIV", "PROIZVODJAC.PRO_WEB" },
                 new[] { sortNaziv, sortNazivDrzave, sortWeb });
        }

        /// <summary>
        /// Owner search: name and address use LIKE, while country code and place id use equality.
        /// The seven sort arguments apply in the array order address, mail, name, country name,
        /// place name, phone, web, so the address direction outranks the name direction when both
        /// are set.
        /// </summary>
        public static string NadjiVlasnike(string naziv, string adresa,  string sifraDrzave, int? idMjesta, string sortAdresa,
            string sortEmail, string sortNaziv, string sortNazivDrzave, string sortNazivMjesta, string sortTelefon, string sortWeb)
        {
			return "SELECT Vlasnik.VLAS_ID, Vlasnik.DR_SIFRA, Drzava.DR_NAZIV,Vlasnik.MJE_ID, Mjesto.MJE_NAZIV, Vlasnik.VLAS_ADRESA, Vlasnik.VLAS_TELE,Vlasnik.VLAS_MAIL, Vlasnik.VLAS_WEB, Vlasnik.VLAS_NAZIV " +
            " FROM (Drzava INNER JOIN Mjesto ON Drzava.DR_SIFRA = Mjesto.DR_SIFRA) " +
            " INNER JOIN Vlasnik ON (Mjesto.MJE_ID = Vlasnik.MJE_ID) AND (Mjesto.DR_SIFRA = Vlasnik.DR_SIFRA) " + SqlWhereUpit(
                new[] { "Vlasnik.VLAS_NAZIV", "Vlasnik.VLAS_ADRESA", "Vlasnik.DR_SIFRA", "Vlasnik.MJE_ID" }, new[] { "AND", "AND", "AND", "AND" },
                new[] { "LIKE", "LIKE", "=", "="}, new[] { "naziv", "adresa","sifraDrzave", "idMjesta" },
                new object[] { naziv, adresa, sifraDrzave, idMjesta }) +
                SqlSortUpit(new[] { "Vlasnik.VLAS_ADRESA", "Vlasnik.VLAS_MAIL", "Vlasnik.VLAS_NAZIV", "Drzava.DR_NAZIV", "Mjesto.MJE_NAZIV", "Vlasnik.VLAS_TELE", "Vlasnik.VLAS_WEB" },
                new[] { sortAdresa, sortEmail, sortNaziv, sortNazivDrzave, sortNazivMjesta, sortTelefon, sortWeb });
		}

        /// <summary>
        /// Lists every country with an optional ORDER BY. With no sort, the text ends in a trailing
        /// space and has no semicolon.
        /// </summary>
        public static string VratiDrzave(string sortSifra, string sortNaziv)
        {
            return "select * from Drzava " + SqlSortUpit(new[] { "DR_SIFRA", "DR_NAZIV" },new[] {sortSifra,sortNaziv });
        }
        /// <summary>
        /// Sort priority is country code first, then manufacturer name.
        /// </summary>
        public static string VratiProizvodjace(string sorSifraDrzave, string sortNaziv)
        {
            return @"select PRO_ID,DR_SIFRA,PRO_NAZIV,PRO_WEB FROM Proizvodjac" + SqlSortUpit(new[] { "DR_SIFRA", "PRO_NAZIV" }, 
                new[] { sorSifraDrzave, sortNaziv });
        }

        public static string NadjiTipoveTransformatora(string sifraTipa, int? proizvodjacID,float? nazivniNaponPrim,float? nazivnaStrujaPrim,float?naponKratkogSpoja,
            string sprega,float? snaga,float?nazivniNaponSek,float ?nazivnaStrujaSek,float?nazivniNaponTer,float?nazivnaStrujaTer, string sortProizvodjac, string sortSifraTipa, string sortNazivniNaponPrim,
             string sortNazivnaStrujaPrim, string sortNaponKratkogSpoja, string sortSprega, string sortSnaga)
        {
            return "select Tip_transformatora.TIPTR_SIFRA,Tip_transformatora.PRO_ID,Proizvodjac.PRO_NAZIV,Tip_transformatora.TIPTR_NAZ_NAPON_PRIM,Tip_transformatora.TIPTR_NAZ_STRUJA_PRIM,Tip_transformatora.TIPTR_NAPON_KRAT_SPOJA,Tip_transformatora.TIPTR_SPREGA,Tip_transformatora.TIPTR_SNAGA,Tip_transformatora.TIPTR_OPIS, Tip_transformatora.TIPTR_NAZ_NAPON_SEK,Tip_transformatora.TIPTR_NAZ_STRUJA_SEK,Tip_transformatora.TIPTR_NAZ_NAPON_TER,Tip_transformatora.TIPTR_NAZ_STRUJA_TER " +
 " FROM Tip_transformatora INNER JOIN Proizvodjac ON Tip_transformatora.PRO_ID = Proizvodjac.PRO_ID " +
 SqlWhereUpit(new[] { "Tip_transformatora.TIPTR_SIFRA", "Tip_transformatora.PRO_ID", "Tip_transformatora.TIPTR_NAZ_NAPON_PRIM", "Tip_transformatora.TIPTR_NAZ_STRUJA_PRIM", "Tip_transformatora.TIPTR_NAPON_KRAT_SPOJA",
                "Tip_transformatora.TIPTR_SPREGA","Tip_transformatora.TIPTR_SNAGA", "Tip_transformatora.TIPTR_NAZ_NAPON_SEK","Tip_transformatora.TIPTR_NAZ_STRUJA_SEK","Tip_transformatora.TIPTR_NAZ_NAPON_TER","Tip_transformatora.TIPTR_NAZ_STRUJA_TER" }, new[] { "AND", "AND", "AND", "AND","AND","AND","AND","AND","AND","AND","AND" }, new[] { "=", "=", "=", "=", "=","=","=","=","=","=","=" }, new[] { "sifraTipa", "proizvodjacID", "nazivniNaponPrim", "nazivnaStrujaPrim", "naponKratSpoja",
                "sprega","snaga","nazivniNaponSek","nazivnaStrujaSek","nazivniNaponTer","nazivnaStrujaTer" }, new object[] { sifraTipa, proizvodjacID, nazivniNaponPrim, nazivnaStrujaPrim, naponKratkogSpoja,
                sprega,snaga,nazivniNaponSek,nazivnaStrujaSek,nazivniNaponTer,nazivnaStrujaTer }) +
                 SqlSortUpit(new[] { "Proizvodjac.PRO_NAZIV", "Tip_transformatora.TIPTR_SIFRA", "Tip_transformatora.TIPTR_NAZ_NAPON_PRIM", "Tip_transformatora.TIPTR_NAZ_STRUJA_PRIM", "Tip_transformatora.TIPTR_NAPON_KRAT_SPOJA",
                 "Tip_transformatora.TIPTR_SPREGA","Tip_transformatora.TIPTR_SNAGA" },
                 new[] { sortProizvodjac, sortSifraTipa, sortNazivniNaponPrim, sortNazivnaStrujaPrim, sortNaponKratkogSpoja, sortSprega,sortSnaga });

        }

        public static string NadjiTransformatore(int? sifraObjekta, string serijskiBroj, string inventarniBroj, string barKod,
            int?godinaProizvodnje,int?vlasnikID,int?proizvodjacID,string sifraDrzave,int? mjestoID, string nazivMjesta,string sifraTipa,
            string sortSerijskiBroj,string sortBarKod,string sortInventarniBroj, string sortSifraTipa,string sortGodinaProizvodnje,
            string sortProizvojdacNaziv, string sortvlasnikNaziv)
        {
            // The nested inner joins link Transformator to [Test objekat] by TOB_SIFRA and on to
            // [Tip objekta], to Tip_transformatora by type code plus manufacturer, to Mjesto by
            // place id plus country code, to Drzava, to Vlasnik, and to Proizvodjac through the
            // test object's PRO_ID. A transformer lacking any of these links is left out.
            return "SELECT Transformator.TOB_SIFRA, [Tip objekta].TIPTOB_SIFRA, [Tip objekta].TIPTOB_NAZIV," +
"[Test objekat].TOB_BR_MJERENJA, Transformator.TR_SER_BR, Transformator.TIPTR_SIFRA," +
"[Test objekat].DR_SIFRA, Drzava.DR_NAZIV, [Test objekat].MJE_ID, Mjesto.MJE_NAZIV," +
"[Test objekat].VLAS_ID, Vlasnik.VLAS_NAZIV, Proizvodjac.PRO_ID, Proizvodjac.PRO_NAZIV," +
"Transformator.TR_INV_BR, [Test objekat].TOB_BAR_KOD, Transformator.TR_GOD_PRO," +
"Transformator.TR_KOMENTAR FROM Proizvodjac INNER JOIN (Vlasnik INNER JOIN ((Drzava INNER JOIN Mjesto ON Drzava.DR_SIFRA = Mjesto.DR_SIFRA) INNER JOIN (Tip_transformatora " +
"INNER JOIN (([Tip objekta] INNER JOIN [Test objekat] ON [Tip objekta].TIPTOB_SIFRA = [Test objekat].TIPTOB_SIFRA) " +
"INNER JOIN Transformator ON [Test objekat].TOB_SIFRA = Transformator.TOB_SIFRA) ON (Tip_transformatora.TIPTR_SIFRA = Transformator.TIPTR_SIFRA) " +
"AND (Tip_transformatora.PRO_ID = Transformator.PRO_ID)) ON (Mjesto.MJE_ID = [Test objekat].MJE_ID) AND (Mjesto.DR_SIFRA = [Test objekat].DR_SIFRA)) " +
"ON Vlasnik.VLAS_ID = [Test objekat].VLAS_ID) ON Proizvodjac.PRO_ID = [Test objekat].PRO_ID "+
 SqlWhereUpit(new[] { "Transformator.TOB_SIFRA", "Transformator.TR_SER_BR", "Transformator.TR_INV_BR","[Test objekat].TOB_BAR_KOD", "Transformator.TR_GOD_PRO",
                 "[Test objekat].VLAS_ID","Proizvodjac.PRO_ID","[Test objekat].DR_SIFRA","[Test objekat].MJE_ID","Mjesto.MJE_NAZIV","Transformator.TIPTR_SIFRA" }, new[] { "AND", "AND", "AND" ,"AND", "AND", 
                 "AND","AND","AND","AND","AND","AND"}, new[] { "=", "=", "=","=", "=", "=" ,"=" ,"=" ,"=" ,"LIKE","="}, new[] { "sifra", "serijskiBroj", "inventarniBr","barKod", 
                 "godProizvodnje", "vlasnikID",
                 "proizvodjacID","sifraDrzave","mjestoID","mjestoNaziv","sifraTipa" }, new object[] { sifraObjekta, serijskiBroj, inventarniBroj, barKod, 
                 godinaProizvodnje, vlasnikID,proizvodjacID,sifraDrzave,mjestoID, nazivMjesta, sifraTipa }) +
                 SqlSortUpit(new[] { "Transformator.TR_SER_BR","[Test objekat].TOB_BAR_KOD","Transformator.TR_INV_BR", "Transformator.TIPTR_SIFRA", "Transformator.TR_GOD_PRO", "Proizvodjac.PRO_NAZIV","Vlasnik.VLAS_NAZIV" },
                 new[] {sortSerijskiBroj,sortBarKod,sortInventarniBroj,sortSifraTipa,sortGodinaProizvodnje,sortProizvojdacNaziv,sortvlasnikNaziv});
        }


        internal static string VratiOperatore()
        {
            return "select * from Operatori;";
        }
        internal static string NadjiFirme(int? firmaIDPar, string firmaNazivPar, int? idMjesta, string sifraDrzavePar,
            string sortNazivFirme, string sortNazivMjesta,string sortNazivDrzave)
        {
            return "SELECT Firma.FIRMA_ID, Drzava.DR_SIFRA, Mjesto.MJE_ID, Firma.FIRMA_NAZIV, Drzava.DR_NAZIV, Mjesto.MJE_NAZIV FROM Drzava " +

                " INNER JOIN (Mjesto INNER JOIN Firma ON (Mjesto.MJE_ID = Firma.MJE_ID) " +
                " AND (Mjesto.DR_SIFRA = Firma.DR_SIFRA)) ON Drzava.DR_SIFRA = Mjesto.DR_SIFRA "+SqlWhereUpit(
                new[] { "Firma.FIRMA_ID", "Firma.FIRMA_NAZIV", "Mjesto.MJE_ID", "Drzava.DR_SIFRA" }, new[] { "AND", "AND", "AND", "AND" },
                new[] { "=", "LIKE","=", "=" }, new[] { "firmaID", "firmaNaziv", "mjestoID", "sifraDrzave" },
                new object[] { firmaIDPar, firmaNazivPar, idMjesta, sifraDrzavePar })+
                SqlSortUpit(new[] { "Firma.FIRMA_NAZIV", "Mjesto.MJE_NAZIV","Drzava.DR_NAZIV" },
                new[] { sortNazivFirme, sortNazivMjesta,sortNazivDrzave});
        }
        /// <summary>
        /// Code and firm are matched exactly, and first and last name with LIKE. Because
        /// Firma.FIRMA_ID is null for operators without employment, passing firmaIDPar leaves those
        /// operators out.
        /// </summary>
        internal static string NadjiOperatore(string sifraPar, string imePar, string prezimePar, int? firmaIDPar,
            string sortSifra, string sortIme, string sortPrezime)
        {
            // Firma RIGHT JOIN Zaposlenje keeps every employment row even when its firm row is
            // missing, and the outer LEFT JOIN keeps operators that have no employment at all.
            return "SELECT Operatori.OPER_SIFRA, Operatori.OPER_IME, Operatori.OPER_PREZIME,Firma.FIRMA_ID, Firma.FIRMA_NAZIV FROM Operatori " +
                "LEFT JOIN (Firma RIGHT JOIN Zaposlenje ON  " +
                "Firma.FIRMA_ID = Zaposlenje.FIRMA_ID) ON Operatori.OPER_SIFRA = Zaposlenje.OPER_SIFRA "+SqlWhereUpit(
                new[] { "Operatori.OPER_SIFRA", " Operatori.OPER_IME", "Operatori.OPER_PREZIME","Firma.FIRMA_ID" }, new[] { "AND", "AND", "AND","AND" },
                new[] { "=", "LIKE", "LIKE","=" }, new[] {"sifra", "ime", "prezime","firmaID" }, 
                new object[] { sifraPar, imePar, prezimePar,firmaIDPar})+
                SqlSortUpit(new[] { "Operatori.OPER_SIFRA", "Operatori.OPER_IME", "Operatori.OPER_PREZIME" },
                new[] { sortSifra, sortIme, sortPrezime});
        }

        /// <summary>
        /// Issue and completion dates are compared with =, so an order matches only when the stored
        /// value equals the bound DateTime. Sort priority is code, issue date, completion date,
        /// firm name, and the inner join drops orders whose firm row is missing.
        /// </summary>
        internal static string NadjiNaloge(string sifraPar, DateTime? datumIzdavanjaPar, DateTime? datumIzvrsenjaPar,int? firmaIDPar,string sortSifra,
            string sortDatumIzdavanja,string sortDatumIzvrsenja,string sortNazivFirme)
        {
            return "SELECT Nalog.NALOG_SIFRA, Nalog.FIRMA_ID, Firma.FIRMA_NAZIV, Nalog.NALOG_DAT_IZDAVANJA, Nalog.NALOG_DAT_IZVRSENJA, Nalog.NALOG_SKRA_OPIS " +
                " FROM Firma INNER JOIN Nalog ON Firma.FIRMA_ID = Nalog.FIRMA_ID "+SqlWhereUpit(
                new[] { "Nalog.NALOG_SIFRA", "Nalog.NALOG_DAT_IZDAVANJA","Nalog.NALOG_DAT_IZVRSENJA","Nalog.FIRMA_ID" }, new[] { "AND", "AND","AND","AND" },
                new[] { "=","=","=","="}, new[] { "sifra", "datumIzdavanja","datumIzvrsenja","firmaID" },
                new object[] { sifraPar, datumIzdavanjaPar,datumIzvrsenjaPar,firmaIDPar })+
                SqlSortUpit(new[] {  "Nalog.NALOG_SIFRA", "Nalog.NALOG_DAT_IZDAVANJA","Nalog.NALOG_DAT_IZVRSENJA","Firma.FIRMA_NAZIV"},
                new[] {sortSifra,sortDatumIzdavanja,sortDatumIzvrsenja,sortNazivFirme }) ;

        }

        internal static string NadjiTipoveObjekata(int? idPar, string nazivPar)
        {
            return "select TIPTOB_SIFRA,TIPTOB_NAZIV from [Tip objekta] " + SqlWhereUpit(
                new[] { "TIPTOB_SIFRA", "TIPTOB_NAZIV" }, new[] { "AND", "AND" }, new[] { "=", "=" },new[] {"id","naziv" }, 
                new object[] { idPar, nazivPar });
        }
        #endregion
    }

}
