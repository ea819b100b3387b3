/*
 * Stores and queries operators, firms, operator–firm employment links, work orders, tests, TRT and
 * RMOT test results, and TRT tap settings, using the inherited database helpers. Every write
 * builds a fixed array of typed, sized parameters and sends it, with a statement from SQLnaredbe,
 * to ExecuteNonQuery or to ExecuteInsertAutoNumber, whose result is cast to int as the new row's
 * key. Each search first turns blank text, non-positive ids and DateTime.MinValue dates into null.
 * It then passes those values both to vratiParametre, which drops the nulls and compacts the
 * array, and to the SQLnaredbe builder that produces the statement text. Each read opens its own
 * connection and reader, and the ...FromDataReader helpers turn rows into objects by fixed column
 * position, so they depend on the column order of the matching statement.
 */
using System;
using System.Data;

using System.Collections.Generic;

namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Declares no fields of its own; every method takes its connection, command and parameter
    /// factories from DataAccessComponent and its SQL from SQLnaredbe, so calls are independent of
    /// one another.
    /// </summary>
    class TestiranjaDAC : DataAccessComponent
    {
        #region Helpers

        #region Ukupno
        /// <summary>
        /// Reads the reader forward to its end, so the list has one entry per row in the order the
        /// statement returned them; with no rows it returns an empty list, never null.
        /// </summary>
        private List<OperatorDet> ListaOperatoraFromDataReader(IDataReader citac)
        {
            List<OperatorDet> result = new List<OperatorDet>(0);

            while (citac.Read())
            {
                result.Add(OperatorFromDataReader(citac));
            }
            return result;
        }

        /// <summary>
        /// Maps the current row by position: columns 0 to 2 are strings cast directly, column 3 is
        /// the optional firm id and column 4 the optional firm name.
        /// </summary>
        private OperatorDet OperatorFromDataReader(IDataReader citac)
        {
            int firmaID = 0;
            string nazivFirme = null;

            // A null reader gives a null result instead of an exception; the callers in this class
            // always pass a live reader positioned on a row.
            if(citac != null)
            {
                // Columns 3 and 4 are checked for DBNull because an operator may have no firm; the
                // local defaults of 0 and null then stand for "no firm".
                if (citac[3] != DBNull.Value)
                {
                    firmaID = citac.GetInt32(3);
                }
                if(citac[4] != DBNull.Value)
                {
                    nazivFirme = (string)citac[4];
                }
                // Both conditions must hold to use the five-argument constructor; for example
                // firmaID 7 with a name gives the full object, while firmaID 0 with a name, or 7
                // with a DBNull name, falls to the three-argument form.
                if (firmaID > 0 && nazivFirme != null)
                {
                    return new OperatorDet((string)citac[0], (string)citac[1], (string)citac[2], firmaID, nazivFirme);
                }
                else
                {
                    // Columns 0 to 2 are cast to string without a DBNull check, so the statement
                    // has to return non-null values there.
                    return new OperatorDet((string)citac[0], (string)citac[1], (string)citac[2]);
                }
            }

            return null;
        }

        /// <summary>
        /// Column layout is int, string, int, string, string, string for columns 0 to 5, with no
        /// DBNull checks, so every one of these columns has to be filled in each returned row.
        /// </summary>
        private FirmaDet FirmaFromDataReader(IDataReader citac)
        {
            return new FirmaDet(citac.GetInt32(0), (string) citac[1], citac.GetInt32(2), (string) citac[3], (string) citac[4], (string) citac[5]);
        }

        /// <summary>
        /// Same read-to-end loop as for operators; no rows yields an empty list.
        /// </summary>
        private List<FirmaDet> ListaFirmiFromDataReader(IDataReader citac)
        {
            List<FirmaDet> result = new List<FirmaDet>(0);

            while (citac.Read())
            {
                result.Add(FirmaFromDataReader(citac));
            }
            return result;
        }

        /// <summary>
        /// Counts the non-null entries; a null int? or DateTime? boxed into the object array
        /// becomes a real null, so an empty nullable filter is not counted.
        /// </summary>
        private int brojParametara(object[] nizVrijednosti)
        {
            int brojac = 0;
            foreach (object par in nizVrijednosti)
            {
                // Only reference nulls are skipped; DBNull.Value is a non-null object and would be
                // counted.
                if (par != null)
                {
                    brojac += 1;
                }
            }
            return brojac;
        }

        /// <summary>
        /// Builds a compacted parameter array from four parallel arrays, keeping only positions
        /// whose value is non-null; naziv, tipovi and velicine must be at least as long as
        /// vrijednosti, since they are indexed by the same i.
        /// </summary>
        private IDataParameter[] vratiParametre(string[] naziv, object[] vrijednosti, DbType[] tipovi, int[]velicine)
        {
            int brojac = brojParametara(vrijednosti); 
            int count = 0;

            IDataParameter[] parametri = null;

            // When every value is null the method returns null instead of an empty array, and that
            // null is what the search methods hand to CreateDbCommand.
            if (brojac > 0)
            {
                parametri = new IDataParameter[brojac];

                // Example: values { null, "Ana", null, 5 } give brojac 2, so the loop fills
                // parametri[0] with "ime" and parametri[1] with "firmaID", keeping their relative
                // order and skipping the null slots.
                for (int i = 0; i < vrijednosti.Length; i++)
                {
                    if (vrijednosti[i] != null)
                    {
                        // count advances separately from i so the output has no gaps; the names,
                        // types and sizes are taken from index i, so they stay paired with their
                        // value.
                        parametri[count++] = CreateDataParameter(naziv[i], vrijednosti[i], tipovi[i], velicine[i]);
                    }
                }
            }

            return parametri;
        }
        #endregion

        #region Nalog
        /// <summary>
        /// Same read-to-end loop for work orders; an empty result set gives an empty list.
        /// </summary>
        private List<NalogDet> ListaNalogaFromDataReader(IDataReader citac)
        {
            List<NalogDet> result = new List<NalogDet>(0);

            while (citac.Read())
            {
                result.Add(NalogFromDataReader(citac));
            }

            return result;
        }

        /// <summary>
        /// Columns 0 to 4 are read with typed getters (string, int, string, date, date) and no
        /// DBNull check, so they must be non-null; only column 5, the description, may be missing.
        /// </summary>
        private NalogDet NalogFromDataReader(IDataReader citac)
        {
            string opis = null;
            // A DBNull description becomes a null string in the object rather than an exception.
            if (citac[5] != DBNull.Value)
            {
                opis = citac.GetString(5);
            }
            return new NalogDet(citac.GetString(0),
                                citac.GetInt32(1),
                                citac.GetString(2),
                                citac.GetDateTime(3),
                                citac.GetDateTime(4),
                                opis);
        }
        #endregion

        #endregion

        #region Operator

        /// <summary>
        /// Unfiltered read: the command gets null in place of a parameter array.
        /// </summary>
        internal List<OperatorDet> VratiOperatore()
        {
            using (IDbConnection konekcija = CreateDbConnection(ConnectionString))
            {
                using (IDbCommand naredba = CreateDbCommand(konekcija, SQLnaredbe.VratiOperatore(), null))
                {
                    // The connection is opened only after the command is created, right before
                    // execution; the using blocks dispose reader, command and connection in
                    // reverse order even if the mapping throws.
                    konekcija.Open();

                    using (IDataReader citac = naredba.ExecuteReader())
                    {
                        // The list is fully built inside the using block, so returning it after
                        // the reader is disposed is sound.
                        return ListaOperatoraFromDataReader(citac);
                    }
                }
            }
        }

        /// <summary>
        /// Filtered operator search: empty strings and null or non-positive firm ids mean "no
        /// filter" and are turned into null before they reach either the parameters or the
        /// statement text.
        /// </summary>
        internal List<OperatorDet> VratiOperatore(string sifra, string ime, string prezime, int? firmaID, string sortSifra, string sortIme, string sortPrezime)
        {
            string pSifra = null;
            string pIme = null;
            string pPrezime = null;
            int? pFirmaID = null;

            if(!string.IsNullOrEmpty(sifra))
            {
                pSifra = sifra;
            }
            if (!string.IsNullOrEmpty(ime))
            {
                pIme = ime;
            }
            if (!string.IsNullOrEmpty(prezime))
            {
                pPrezime = prezime;
            }
            // firmaID 0 or negative is treated the same as null, so it never restricts the search.
            if (firmaID.HasValue && firmaID.Value > 0)
            {
                pFirmaID = firmaID;
            }

            // The four arrays are positional: code size 8, names size 30, firm id Int32 with
            // int.MaxValue as size; any null filter is left out of the parameter array entirely.
            IDataParameter[] parametri = vratiParametre(
                new string[] { "sifra", "ime", "prezime", "firmaID" },
                new object[] { pSifra, pIme, pPrezime, pFirmaID },
                new DbType[] { DbType.String, DbType.String, DbType.String, DbType.Int32 },
                new int[] { 8, 30, 30, int.MaxValue }
                );

            using (IDbConnection konekcija = CreateDbConnection(ConnectionString))
            {
                // NadjiOperatore receives the same normalised values used for the parameters, plus
                // the three sort strings, so the statement and the parameter list come from one
                // set of inputs; changing a filter rule in one place only would let them disagree.
                using (IDbCommand naredba = CreateDbCommand(konekcija, SQLnaredbe.NadjiOperatore(pSifra, pIme, pPrezime, pFirmaID, sortSifra, sortIme, sortPrezime), parametri))
                {
                    konekcija.Open();

                    using (IDataReader citac = naredba.ExecuteReader())
                    {
                        return ListaOperatoraFromDataReader(citac);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts an operator with three required values; sizes 8, 30 and 30 match the ones used
        /// for searching.
        /// </summary>
        internal void NoviOperator(string sifra, string ime, string prezime)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("sifra", sifra, DbType.String, 8);
            parametri[1] = CreateDataParameter("ime", ime, DbType.String, 30);
            parametri[2] = CreateDataParameter("prezime", prezime, DbType.String, 30);

            ExecuteNonQuery(SQLnaredbe.NoviOperator, parametri);
        }

        /// <summary>
        /// Parameters are added with the new code first and the old code last, in the order
        /// sifraNova, ime, prezime, sifraStara, so the old code identifies the row while the new
        /// one replaces it.
        /// </summary>
        internal void IzmijeniOperatora(string sifraStara, string sifraNova, string ime, string prezime)
        {
            IDataParameter[] parametri = new IDataParameter[4];
            parametri[0] = CreateDataParameter("sifraNova", sifraNova, DbType.String, 8);
            parametri[1] = CreateDataParameter("ime", ime, DbType.String, 30);
            parametri[2] = CreateDataParameter("prezime", prezime, DbType.String, 30);
            parametri[3] = CreateDataParameter("sifraStara", sifraStara, DbType.String, 8);

            ExecuteNonQuery(SQLnaredbe.IzmijeniOperatora, parametri);

        }

        /// <summary>
        /// Deletes by operator code alone.
        /// </summary>
        internal void BrisiOperatora(string sifra)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("sifra", sifra, DbType.String, 8);

            ExecuteNonQuery(SQLnaredbe.BrisiOperatora, parametri);
        }
        /// <summary>
        /// fja koja vraca operatora za koj je unesen username
        /// </summary>
        /// <param name="korisnickoIme"></param>
        /// <returns>OperatorDet</returns>
        internal OperatorDet VratiOperatora(string korisnickoIme)
        {
            // Starts as DBNull.Value so a null or empty username is still sent as a database null
            // instead of omitting the parameter the statement needs.
            object value = DBNull.Value;

            if (!string.IsNullOrEmpty(korisnickoIme))
            {
                value = korisnickoIme;
            }

            IDataParameter[] parametri = new IDataParameter[1];
            // The parameter is named "sifra" with size 8, the same as the operator code, so the
            // username is matched against that code.
            parametri[0] = CreateDataParameter("sifra", value, DbType.String, 8);


            using (IDbConnection konekcija = CreateDbConnection(ConnectionString))
            {
                using (IDbCommand naredba = CreateDbCommand(konekcija, SQLnaredbe.VratiOperatora, parametri))
                {
                    konekcija.Open();

                    using (IDataReader citac = naredba.ExecuteReader())
                    {
                        // Only the first row is mapped; any further rows are ignored, and no row
                        // at all yields null.
                        if(citac.Read())
                        {
                            return OperatorFromDataReader(citac);
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
        }

        #endregion

        #region Firma

        /// <summary>
        /// Filtered firm search; non-positive ids, an empty name and an empty country code are
        /// treated as "no filter".
        /// </summary>
        internal List<FirmaDet> VratiFirme(int? firmaID, string firmaNaziv, int? mjestoID, string sifraDrzave, string sortNazivFirme, string sortNazivMjesta, string sortNazivDrzave)
        {
            string pFirmaNaziv = null;
            string pDrzavaID = null;


            int? pFirmaID = null;
            int? pMjestoID = null;

            if (!string.IsNullOrEmpty(firmaNaziv))
            {
                // Wraps the text in % wildcards for a match anywhere in the name, e.g. "abc"
                // becomes "%abc%"; the two added characters count against the parameter size of
                // 50.
                pFirmaNaziv = "%" + firmaNaziv + "%";
            }
            if (!string.IsNullOrEmpty(sifraDrzave))
            {
                pDrzavaID = sifraDrzave;
            }
            // Both ids need a positive value to filter; 0 and negative values are dropped like
            // null.
            if (firmaID.HasValue && firmaID.Value > 0)
            {
                pFirmaID = firmaID;
            }
            if (mjestoID.HasValue && mjestoID.Value > 0)
            {
                pMjestoID = mjestoID;
            }

            // Parameter order here is firmaID, firmaNaziv, mjestoID, sifraDrzave, with a country
            // code size of 3; null entries are removed by vratiParametre.
            IDataParameter[] parametri = vratiParametre(
                new string[] { "firmaID", "firmaNaziv", "mjestoID", "sifraDrzave" },
                new object[] { pFirmaID, pFirmaNaziv, pMjestoID, pDrzavaID },
                new DbType[] { DbType.Int32, DbType.String, DbType.Int32, DbType.String },
                new int[] { int.MaxValue, 50, int.MaxValue, 3 }
                );

            using (IDbConnection konekcija = CreateDbConnection(ConnectionString))
            {
                // The wildcarded name, not the raw input, is what NadjiFirme receives, alongside
                // the three sort strings.
                using (IDbCommand naredba = CreateDbCommand(konekcija, SQLnaredbe.NadjiFirme(pFirmaID, pFirmaNaziv, pMjestoID, pDrzavaID, sortNazivFirme, sortNazivMjesta, sortNazivDrzave), parametri))
                {
                    konekcija.Open();

                    using (IDataReader citac = naredba.ExecuteReader())
                    {
                        return ListaFirmiFromDataReader(citac);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a firm and returns its generated key as int.
        /// </summary>
        internal int NovaFirma(string firmaNaziv, int mjestoID, string sifraDrzave)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            // Slots are filled from 2 down to 0, so the array handed on is ordered sifraDrzave,
            // mjestoID, naziv.
            parametri[2] = CreateDataParameter("naziv", firmaNaziv, DbType.String, 50);
            parametri[1] = CreateDataParameter("mjestoID", mjestoID, DbType.Int32, int.MaxValue);
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);


            // The object returned by ExecuteInsertAutoNumber is cast straight to int, so a null or
            // non-int result throws here.
            return (int)ExecuteInsertAutoNumber(SQLnaredbe.NovaFirma, parametri);
        }

        /// <summary>
        /// Updates a firm; the array is ordered sifraDrzave, mjestoID, naziv, firmaID, with the key
        /// last.
        /// </summary>
        internal void IzmijeniFirmu(int firmaID, string sifraDrzave, int mjestoID, string firmaNaziv)
        {
            IDataParameter[] parametri = new IDataParameter[4];
            parametri[3] = CreateDataParameter("firmaID", firmaID, DbType.Int32, int.MaxValue);
            parametri[2] = CreateDataParameter("naziv", firmaNaziv, DbType.String, 50);
            parametri[1] = CreateDataParameter("mjestoID", mjestoID, DbType.Int32, int.MaxValue);
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);



            ExecuteNonQuery(SQLnaredbe.IzmijeniFirmu, parametri);
            
        }

        /// <summary>
        /// Deletes a firm by its id.
        /// </summary>
        internal void BrisiFirmu(int firmaID)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("firmaID", firmaID, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiFirmu, parametri);
        }

        #endregion

        #region Zaposlenje

        /// <summary>
        /// Links an operator code to a firm.
        /// </summary>
        internal void NovoZaposlenje(string sifra, int firmaID)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifra", sifra, DbType.String, 8);
            parametri[1] = CreateDataParameter("firmaID", firmaID, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.NovoZaposlenje, parametri);
        }

        /// <summary>
        /// Changes a link between an operator and a firm; new values come first and the old pair
        /// last, in the order sifraNova, firmaIDNova, sifraStara, firmaIDStara.
        /// </summary>
        internal void IzmijeniZaposlenje(string sifraStara, string sifraNova, int firmaIDStara, int firmaIDNova)
        {
            IDataParameter[] parametri = new IDataParameter[4];
            parametri[0] = CreateDataParameter("sifraNova", sifraNova, DbType.String, 8);
            parametri[1] = CreateDataParameter("firmaIDNova", firmaIDNova, DbType.Int32, int.MaxValue);
            parametri[2] = CreateDataParameter("sifraStara", sifraStara, DbType.String, 8);
            parametri[3] = CreateDataParameter("firmaIDStara", firmaIDStara, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.IzmijeniZaposlenje, parametri);
        }

        /// <summary>
        /// Overload that changes only the operator code in the links, using its own statement and
        /// no firm id.
        /// </summary>
        internal void IzmijeniZaposlenje(string sifraStara, string sifraNova)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifraNova", sifraNova, DbType.String, 8);
            parametri[1] = CreateDataParameter("sifraStara", sifraStara, DbType.String, 8);

            ExecuteNonQuery(SQLnaredbe.IzmijeniZaposlenjeOperatora, parametri);
        }

        /// <summary>
        /// Removes one operator–firm link, identified by both the code and the firm id.
        /// </summary>
        internal void BrisiZaposlenje(string sifra, int firmaID)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifra", sifra, DbType.String, 8);
            parametri[1] = CreateDataParameter("firmaID", firmaID, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiZaposlenje, parametri);
        }

        #endregion

        #region Nalog

        /// <summary>
        /// Inserts a work order; its code is size 20 here, unlike operator codes of size 8.
        /// </summary>
        internal void NoviNalog(string sifra, DateTime datumIzdavanja, DateTime datumIzvrsetka, int firmaID, string opis)
        {
            IDataParameter[] parametri = new IDataParameter[5];
            parametri[0] = CreateDataParameter("sifra", sifra, DbType.String, 20);
            parametri[1] = CreateDataParameter("firmaID", firmaID, DbType.Int32, int.MaxValue);
            // Dates are sent as DbType.Date with size 0, and the parameter is named datumIzvrsenja
            // although the argument is datumIzvrsetka.
            parametri[2] = CreateDataParameter("datumIzdavanja", datumIzdavanja, DbType.Date, 0);
            parametri[3] = CreateDataParameter("datumIzvrsenja", datumIzvrsetka, DbType.Date, 0);
            parametri[4] = CreateDataParameter("opis", opis, DbType.String, 200);

            ExecuteNonQuery(SQLnaredbe.NoviNalog, parametri);
        }

        /// <summary>
        /// Same layout as NoviNalog with the old code appended last as the sixth parameter to find
        /// the row.
        /// </summary>
        internal void IzmijeniNalog(string sifraNalogaStara, string sifraNalogaNova, DateTime datumIzdavanja, DateTime datumIzvrsetka, int firmaID, string opis)
        {
            IDataParameter[] parametri = new IDataParameter[6];
            parametri[0] = CreateDataParameter("sifra", sifraNalogaNova, DbType.String, 20);
            parametri[1] = CreateDataParameter("firmaID", firmaID, DbType.Int32, int.MaxValue);
            parametri[2] = CreateDataParameter("datumIzdavanja", datumIzdavanja, DbType.Date, 0);
            parametri[3] = CreateDataParameter("datumIzvrsenja", datumIzvrsetka, DbType.Date, 0);
            parametri[4] = CreateDataParameter("opis", opis, DbType.String, 200);
            parametri[5] = CreateDataParameter("sifraStara", sifraNalogaStara, DbType.String, 20);

            ExecuteNonQuery(SQLnaredbe.IzmijeniNalog, parametri);
        }

        /// <summary>
        /// Deletes a work order by its code.
        /// </summary>
        internal void BrisiNalog(string sifra)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("sifra", sifra, DbType.String, 20);

            ExecuteNonQuery(SQLnaredbe.BrisiNalog, parametri);
        }

        /// <summary>
        /// Filtered work order search, in the same pattern as the operator and firm searches, with
        /// four extra sort strings.
        /// </summary>
        internal List<NalogDet> VratiNaloge(string sifra, DateTime? datumIzdavanja, DateTime? datumIzvrsenja, int? firmaID, string sortSifra, string sortDatumIzdavanja, string sortDatumIzvrsenja, string sortNazivFirme)
        {
            string pSifra = null;
            DateTime? pDatIzdavanja = null;
            DateTime? pDatIzvrsenja = null;
            int? pFirmaID = null;

            if (!string.IsNullOrEmpty(sifra))
            {
                pSifra = sifra;
            }
            // DateTime.MinValue counts as "no date", e.g. default(DateTime) passed in has the same
            // effect as null.
            if(datumIzdavanja.HasValue && datumIzdavanja.Value != DateTime.MinValue)
            {
                pDatIzdavanja = datumIzdavanja;
            }
            if (datumIzvrsenja.HasValue && datumIzvrsenja.Value != DateTime.MinValue)
            {
                pDatIzvrsenja = datumIzvrsenja;
            }
            if(firmaID.HasValue && firmaID.Value > 0)
            {
                pFirmaID = firmaID;
            }

            // Parameter sizes are 20 for the code and 0 for both dates; empty filters are left
            // out.
            IDataParameter[] parametri = vratiParametre(
                new string[] { "sifra", "datumIzdavanja", "datumIzvrsenja", "firmaID" },
                new object[] { pSifra, pDatIzdavanja, pDatIzvrsenja, pFirmaID },
                new DbType[] { DbType.String, DbType.Date, DbType.Date, DbType.Int32 },
                new int[] { 20, 0, 0, int.MaxValue }
                );

            using (IDbConnection konekcija = CreateDbConnection(ConnectionString))
            {
                // NadjiNaloge receives the same normalised filters as the parameter array, plus
                // four sort strings.
                using (IDbCommand naredba = CreateDbCommand(konekcija, SQLnaredbe.NadjiNaloge(pSifra, pDatIzdavanja, pDatIzvrsenja, pFirmaID, sortSifra, sortDatumIzdavanja, sortDatumIzvrsenja, sortNazivFirme), parametri))
                {
                    konekcija.Open();

                    using (IDataReader citac = naredba.ExecuteReader())
                    {
                        return ListaNalogaFromDataReader(citac);
                    }
                }
            }
        }

        #endregion

        #region Opceniti Test

        /// <summary>
        /// Inserts a general test record and returns its generated key; the optional inputs become
        /// DBNull so that all twelve parameters are always sent, unlike the searches, which leave
        /// empty filters out.
        /// </summary>
        internal int NoviTest(string sifraNaloga, int? sifraObjekta, string sifraOperatora, string sifraSupervisora, int sifraTipaObjekta, DateTime datumTestiranja, string tipUredjaja, string serijskiBrUredjaja, float temperatura, float? vlaznost, float? pritisak, string komentar)
        {
            // These defaults hold DBNull.Value until a usable input replaces them; sifraOperatora,
            // tipUredjaja, serijskiBrUredjaja, temperatura and sifraTipaObjekta are passed as
            // given.
            object pSifraNaloga = DBNull.Value;
            object pSifraObjekta = DBNull.Value;
            object pSifraSupervisora = DBNull.Value;
            object pVlaznost = DBNull.Value;
            object pPritisak = DBNull.Value;
            object pKomentar = DBNull.Value;

            if(!string.IsNullOrEmpty(sifraNaloga))
            {
                pSifraNaloga = sifraNaloga;
            }
            // An object code of 0 or less is stored as a database null, not as 0.
            if (sifraObjekta.HasValue && sifraObjekta.Value > 0)
            {
                pSifraObjekta = sifraObjekta.Value;
            }
            if (!string.IsNullOrEmpty(sifraSupervisora))
            {
                pSifraSupervisora = sifraSupervisora;
            }
            if (vlaznost.HasValue)
            {
                pVlaznost = vlaznost.Value;
            }
            if (pritisak.HasValue)
            {
                pPritisak = pritisak.Value;
            }
            if (!string.IsNullOrEmpty(komentar))
            {
                pKomentar = komentar;
            }
            // Parameter order is fixed from sifraNaloga to komentar; the array has exactly 12
            // slots, one per assignment below.
            IDataParameter[] parametri = new IDataParameter[12];
            parametri[0] = CreateDataParameter("sifraNaloga", pSifraNaloga, DbType.String, 20);
            parametri[1] = CreateDataParameter("sifraObjekta", pSifraObjekta, DbType.Int32, int.MaxValue);
            parametri[2] = CreateDataParameter("sifraOperatora", sifraOperatora, DbType.String, 8);
            parametri[3] = CreateDataParameter("sifraSupervisora", pSifraSupervisora, DbType.String, 8);
            parametri[4] = CreateDataParameter("sifraTipaObjekta", sifraTipaObjekta, DbType.Int32, int.MaxValue);
            // Only the date part is kept, e.g. 14:30 on a given day is stored as midnight of that
            // day.
            parametri[5] = CreateDataParameter("datumTestiranja", datumTestiranja.Date, DbType.Date, 0);
            parametri[6] = CreateDataParameter("tipUredjaja", tipUredjaja, DbType.String, 15);
            parametri[7] = CreateDataParameter("serijskiBrUredjaja", serijskiBrUredjaja, DbType.String, 20);
            // The float values are sent with DbType.Double and size 0.
            parametri[8] = CreateDataParameter("temperatura", temperatura, DbType.Double, 0);
            parametri[9] = CreateDataParameter("vlaznost", pVlaznost, DbType.Double, 0);
            parametri[10] = CreateDataParameter("pritisak", pPritisak, DbType.Double, 0);
            parametri[11] = CreateDataParameter("komentar", pKomentar, DbType.String, 250);

            // The returned key is the one later passed as sifraTesta to the TRT and RMOT inserts
            // and to BrisiTest.
            return (int) ExecuteInsertAutoNumber(SQLnaredbe.NoviTest, parametri);
        }

        /// <summary>
        /// Deletes a general test by its key.
        /// </summary>
        internal void BrisiTest(int sifraTesta)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("sifraTesta", sifraTesta, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiTest, parametri);
        }
        #endregion

        #region Transformacioni Odnos

        /// <summary>
        /// Inserts one TRT result row tied to an existing test key and returns the new row's key.
        /// </summary>
        internal int NoviTRTTest(int sifraTesta, int? tapHvID, int? tapLvID, int? tapTvID, string faza, float prenosniOdnos, float? greskaPrenosnogOdnosa, float strujaMagnecenja, float greskaFaznogPomaka, float testniNapon, string tipTesta, float? naponNaPrimaru, float? naponNaSekundaru, float? naponNaTercijalu, float? temperaturaNamotaja, float? temperaturaUlja, DateTime vrijemeTestiranja, string vektorGrupa, int? redniBrHVTapa, int? redniBrLVTapa, int? redniBrTVTapa)
        {
            // The nullable arguments here are passed as they are, without the DBNull conversion
            // used in NoviTest and NoviRMOTTest.
            IDataParameter[] parametri = new IDataParameter[22];
            parametri[0] = CreateDataParameter("sifraTesta", sifraTesta, DbType.Int32, int.MaxValue);
            parametri[1] = CreateDataParameter("tapHVID", tapHvID, DbType.Int32, int.MaxValue);
            parametri[2] = CreateDataParameter("tapLVID", tapLvID, DbType.Int32, int.MaxValue);
            parametri[3] = CreateDataParameter("tapTVID", tapTvID, DbType.Int32, int.MaxValue);
            parametri[4] = CreateDataParameter("faza", faza, DbType.String, 1);
            parametri[5] = CreateDataParameter("prenosniOdnos", prenosniOdnos, DbType.Double, 6);
            parametri[6] = CreateDataParameter("greskaPrenosnogOdnosa", greskaPrenosnogOdnosa, DbType.Double, 6);
            parametri[7] = CreateDataParameter("strujaMagnecenja", strujaMagnecenja, DbType.Double, 6);
            parametri[8] = CreateDataParameter("greskaFaznogPomaka", greskaFaznogPomaka, DbType.Double, 6);
            // Polarity is not an argument; every inserted row gets the char '+' under
            // DbType.String with size 1.
            parametri[9] = CreateDataParameter("polaritet", '+', DbType.String, 1);
            parametri[10] = CreateDataParameter("testniNapon", testniNapon, DbType.Double, 6);
            parametri[11] = CreateDataParameter("tipTesta", tipTesta, DbType.String, 20);
            parametri[12] = CreateDataParameter("naponNaPrimaru", naponNaPrimaru, DbType.Double, 4);
            parametri[13] = CreateDataParameter("naponNaSekundaru", naponNaSekundaru, DbType.Double, 4);
            parametri[14] = CreateDataParameter("naponNaTercijalu", naponNaTercijalu, DbType.Double, 4);
            parametri[15] = CreateDataParameter("temperaturaNamotaja", temperaturaNamotaja, DbType.Double, 4);
            parametri[16] = CreateDataParameter("temperaturaUlja", temperaturaUlja, DbType.Double, 4);
            // Unlike the general test date, the test time is kept in full as DbType.DateTime.
            parametri[17] = CreateDataParameter("vrijemeTestiranja", vrijemeTestiranja, DbType.DateTime, 0);
            parametri[18] = CreateDataParameter("vektorGrupa", vektorGrupa, DbType.String, 8);
            parametri[19] = CreateDataParameter("redBrHvTapa", redniBrHVTapa, DbType.Int32, 2);
            parametri[20] = CreateDataParameter("redBrLvTapa", redniBrLVTapa, DbType.Int32, 2);
            parametri[21] = CreateDataParameter("redBrTvTapa", redniBrTVTapa, DbType.Int32, 2);

            // The cast to int gives the key that BrisiTRTTest later takes as rezTRTID.
            return (int) ExecuteInsertAutoNumber(SQLnaredbe.NoviTRTRezultat, parametri);
        }

        /// <summary>
        /// Needs both the test key and the TRT result key.
        /// </summary>
        internal void BrisiTRTTest(int testID, int rezTRTID)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("testID", testID, DbType.Int32, int.MaxValue);
            parametri[1] = CreateDataParameter("trtTestID", rezTRTID, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiTRTTest, parametri);
        }

        #endregion

        #region TRT Tap Podesenja

        /// <summary>
        /// Stores the total, starting and nominal tap numbers as a new settings row and returns its
        /// generated key.
        /// </summary>
        internal int NovaTRTTapPodesenja(int ukupanBrTapova, int brStartTapa, int brNomTapa)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("ukupanBrTapova", ukupanBrTapova, DbType.Int32, int.MaxValue);
            parametri[1] = CreateDataParameter("brStartTapa", brStartTapa, DbType.Int32, int.MaxValue);
            parametri[2] = CreateDataParameter("brNomTapa", brNomTapa, DbType.Int32, int.MaxValue);

            return (int) ExecuteInsertAutoNumber(SQLnaredbe.NovoTRTTapPodesenje, parametri);
        }

        /// <summary>
        /// Deletes a tap settings row by its key.
        /// </summary>
        internal void BrisiTRTTapPodesenje(int ID)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("ID", ID, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiTRTTapPodesenje, parametri);
        }
        #endregion

        #region RMOT
        /// <summary>
        /// Inserts one RMOT result row for an existing test and returns its generated key.
        /// </summary>
        internal int NoviRMOTTest(int sifraTesta, DateTime datIVrijeme, double izmStruja, double? izmOtpor1, double? izmOtpor2, double? izmNapon1, double? izmNapon2, double maksRipl, int tipRezultata, int aktivniKanali, double? tempOtporKanal1, double? tempOtporKanal2, double? tempNamotaja, double? zadataTemp, string tapPozicija, int? tapPozicijaInt, int? vrijemePrelaza, string faza)
        {
            // Every optional input starts as DBNull.Value and is replaced only when it has a
            // value, so an absent measurement is stored as a database null rather than 0.
            object pIzmOtpor1 = DBNull.Value;
            object pIzmOtpor2 = DBNull.Value;
            object pIzmNapon1 = DBNull.Value;
            object pIzmNapon2 = DBNull.Value;
            object pTempOtporKanal1 = DBNull.Value;
            object pTempOtporKanal2 = DBNull.Value;
            object pTempNamotaja = DBNull.Value;
            object pZadataTemp = DBNull.Value;
            object pTapPozicija = DBNull.Value;
            object pTapPozicijaInt = DBNull.Value;
            object pVrijemePrelaza = DBNull.Value;

            if (izmOtpor1.HasValue)
            {
                pIzmOtpor1 = izmOtpor1.Value;
            }
            if (izmOtpor2.HasValue)
            {
                pIzmOtpor2 = izmOtpor2.Value;
            }
            if (izmNapon1.HasValue)
            {
                pIzmNapon1 = izmNapon1.Value;
            }
            if (izmNapon2.HasValue)
            {
                pIzmNapon2 = izmNapon2.Value;
            }
            if (tempOtporKanal1.HasValue)
            {
                pTempOtporKanal1 = tempOtporKanal1.Value;
            }
            if (tempOtporKanal2.HasValue)
            {
                pTempOtporKanal2 = tempOtporKanal2.Value;
            }
            if (tempNamotaja.HasValue)
            {
                pTempNamotaja = tempNamotaja.Value;
            }
            if (zadataTemp.HasValue)
            {
                pZadataTemp = zadataTemp.Value;
            }
            if (!string.IsNullOrEmpty(tapPozicija))
            {
                pTapPozicija = tapPozicija;
            }
            // Both the text tap position and its numeric form are optional and independent;
            // either, both or neither may be sent.
            if (tapPozicijaInt.HasValue)
            {
                pTapPozicijaInt = tapPozicijaInt.Value;
            }
            if (vrijemePrelaza.HasValue)
            {
                pVrijemePrelaza = vrijemePrelaza.Value;
            }

            // Exactly 18 parameters in fixed order from sifraTesta to faza; faza is passed as
            // given, with size 2.
            IDataParameter[] parametri = new IDataParameter[18];
            parametri[0] = CreateDataParameter("sifraTesta", sifraTesta, DbType.Int32, int.MaxValue);
            parametri[1] = CreateDataParameter("datumIVrijeme", datIVrijeme, DbType.DateTime, 0);
            parametri[2] = CreateDataParameter("izmStruja", izmStruja, DbType.Double, 0);
            parametri[3] = CreateDataParameter("izmOtpor1", pIzmOtpor1, DbType.Double, 0);
            parametri[4] = CreateDataParameter("izmOtpor2", pIzmOtpor2, DbType.Double, 0);
            parametri[5] = CreateDataParameter("izmNapon1", pIzmNapon1, DbType.Double, 0);
            parametri[6] = CreateDataParameter("izmNapon2", pIzmNapon2, DbType.Double, 0);
            parametri[7] = CreateDataParameter("maksRipl", maksRipl, DbType.Double, 0);
            parametri[8] = CreateDataParameter("tipRezultata", tipRezultata, DbType.Int32, int.MaxValue);
            parametri[9] = CreateDataParameter("aktivniKanali", aktivniKanali, DbType.Int32, int.MaxValue);
            parametri[10] = CreateDataParameter("tempOtpor1", pTempOtporKanal1, DbType.Double, 0);
            parametri[11] = CreateDataParameter("tempOtpor2", pTempOtporKanal2, DbType.Double, 0);
            // These two are sent as DbType.Single while the others use DbType.Double, though the
            // values are doubles.
            parametri[12] = CreateDataParameter("tempNamotaja", pTempNamotaja, DbType.Single, 0);
            parametri[13] = CreateDataParameter("zadataTemp", pZadataTemp, DbType.Single, 0);
            parametri[14] = CreateDataParameter("tapPozicija", pTapPozicija, DbType.String, 3);
            parametri[15] = CreateDataParameter("tapPozicijaInt", pTapPozicijaInt, DbType.Int32, int.MaxValue);
            parametri[16] = CreateDataParameter("vremePrelaza", pVrijemePrelaza, DbType.Int32, int.MaxValue);
            parametri[17] = CreateDataParameter("faza", faza, DbType.String, 2);

            // The new RMOT key is returned as int and is the value BrisiRMOTTest takes as
            // rezRMOTID.
            return (int) ExecuteInsertAutoNumber(SQLnaredbe.NoviRMOTRezultat, parametri);
        }

        /// <summary>
        /// Deletes an RMOT result using both the test key and the RMOT result key.
        /// </summary>
        internal void BrisiRMOTTest(int testID, int rezRMOTID)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("testID", testID, DbType.Int32, int.MaxValue);
            parametri[1] = CreateDataParameter("rezRMOTID", rezRMOTID, DbType.Int32, int.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiRMOTTest, parametri);
        }
        #endregion
    }
}
