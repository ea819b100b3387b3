/*
 * Forwards test-object operations as static calls to Dacs.TestObjekat, passing every argument
 * through unchanged and in the same order, and returning its result where there is one.
 */
using System.Collections.Generic;
using ZALRINIA.DAL.Testiranje;

namespace ZALRINIA.DAL
{
    public class TestObjekatDAL
    {
        /// <summary>
        /// Both filters are passed as given, so a null id or naziv reaches Dacs.TestObjekat as
        /// null.
        /// </summary>
        public static List<TipObjektaDet> VratiTipoveObjekata(int? id, string naziv)
        {
            return Dacs.TestObjekat.VratiTipoveObjekata(id, naziv);
        }

        /// <summary>
        /// Returns the int produced by Dacs.TestObjekat.NoviTestObjekat; the other write methods
        /// here return nothing.
        /// </summary>
        public static int NoviTestObjekat(int sifraTipaObjekta, string barKod, int proizvodjacID,
                                         int vlasnikID, int mjestoID, string sifraDrzave)
        {
            return Dacs.TestObjekat.NoviTestObjekat(sifraTipaObjekta, barKod, proizvodjacID,
                vlasnikID, mjestoID, sifraDrzave);
        }

        public static void IzmijeniTestObjekat(int sifraObjekta, int sifraTipaObjekta, string barKod, int proizvodjacID,
                                         int vlasnikID, int mjestoID, string sifraDrzave)
        {
            Dacs.TestObjekat.IzmijeniTestObjekat(sifraObjekta, sifraTipaObjekta, barKod, proizvodjacID, vlasnikID, mjestoID, sifraDrzave);
        }

        public static void BrisiTestObjekat(int sifraObjekta)
        {
            Dacs.TestObjekat.BrisiTestObjekat(sifraObjekta);
        }
   }
}
