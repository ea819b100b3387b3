/*
 * Shared helpers for sort direction, numeric list building and in-place list edits, plus the
 * status-bar delegate types. The sort helpers toggle a Sortiranje value and map it to ASC or DESC
 * text. The list builders turn an inclusive integer range into strings.
 */
using System;
using System.Collections.Generic;
namespace ZALRINIA.BLL
{
    #region Delegat
    /// <summary>
    /// Delegat koji sluzi za setovanje statusne linije
    /// </summary>
    public delegate void SetujStatusnuLiniju(string poruka);
    /// <summary>
    /// Delegat koji sluzi za setovanje porukuu status baru
    /// pomocu instance u kojoj se poziva delegat
    /// </summary>
    public delegate void SetStatusBar(string poruka, string capt);
    #endregion

    #region Enumi

    public enum Sortiranje
    {
        Nikakav,
        Rastuci,
        Opadajuci
    }
    #endregion

    public static class PomocneMetode
    {
        /// <summary>
        /// Vraca koji Sortiranje je izabrano
        /// </summary>
        public static Sortiranje PostaviNacinSortiranja(Sortiranje nacin)
        {
            // Toggles the value: Rastuci becomes Opadajuci, and Nikakav or Opadajuci become
            // Rastuci. So the first toggle away from no sorting gives ascending.
            if (nacin == Sortiranje.Nikakav || nacin == Sortiranje.Opadajuci)
                return Sortiranje.Rastuci;
            else
                return Sortiranje.Opadajuci;

        }

        public static string NacinSortiranja(Sortiranje sortSifra)
        {
            string sortiranje = null;
            switch (sortSifra)
            {

                case Sortiranje.Rastuci:
                    sortiranje = "ASC";
                    break;

                case Sortiranje.Opadajuci:
                    sortiranje = "DESC";
                    break;

                // Nikakav leaves the result null, and so does any value outside the three names.
                case Sortiranje.Nikakav:              
                    break;

            }
            return sortiranje;
        }


        public static List<string> PostaviGodine(int odGodine, int doGodine)
        {
            List<String> lista = new List<string>(0);
            // The list always starts with sve. A bound under 1000, or an end that is not after the
            // start, adds nothing more. Example: 1000 to 1002 gives sve, 1000, 1001, 1002, while
            // equal bounds give only sve.
            lista.Add("sve");
            int razlika = -1;
            if (odGodine < 1000 || doGodine < 1000)
            {
                razlika = -1;
            }
            else
            {
                razlika = doGodine - odGodine;
                if (razlika <= 0)
                    razlika = -1;

                int pogled = odGodine;
                for (int i = 0; i <= (razlika); i++)
                {

                    lista.Add(pogled.ToString());
                    pogled++;
                }
            }
            return lista;
        }

        public static List<string> NizBrojeva(int od, int doBroja)
        {
            List<String> lista = new List<string>(0);
            int razlika = -1;
            // An inclusive range with no leading entry; a negative bound, or an end that is not
            // after the start, gives an empty list. Example: 3 to 5 gives 3, 4, 5.
            if (od < 0 || doBroja < 0)
            {
                razlika = -1;
            }
            else
            {
                razlika = doBroja - od;
                if (razlika <= 0)
                    razlika = -1;

                int pogled = od;
                for (int i = 0; i <= (razlika); i++)
                {

                    lista.Add(pogled.ToString());
                    pogled++;
                }
            }
            return lista;
        }

        public static List<T> DodajNeutralniElementUListu<T>(List<T> lista, T elemenat)
        {
            // Inserts at index 0 in place and returns the same list; a null list comes back as
            // null.
            if (lista != null && lista.Count >= 0)
            {
                lista.Insert(0, elemenat);
            }
            return lista;
        }

        internal static void UkloniElementIzListe<T>(List<T> lista, params T[] tipObjekta)
        {
            if (lista != null && lista.Count >= 0)
            {
                // Remove drops only the first equal occurrence of each given item; items that are
                // not present are ignored.
                foreach (T item in tipObjekta)
                {
                    lista.Remove(item);
                }
            }
        }

        public static string StringIzInt(int broj, int brZnakova, char zamjenskiZnak, int faktMnozBroja)
        {
            string retVal =null;

            return retVal;
        }
    }
}
