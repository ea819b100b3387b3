/*
 * Exposes static wrappers over Dacs.Transformator for countries, places, manufacturers,
 * transformer types, owners and transformers. Most methods forward their arguments in declared
 * order and return the result, but three reorder them: IzmijeniTipTransformatora,
 * NoviTipTransformatora and NoviTransformator. Places are addressed by place ID together with
 * country code, and transformer types by type code together with manufacturer ID. A single
 * transformer is found by serial number, manufacturer and type, but deleted or updated by an int
 * object code.
 */
using System.Collections.Generic;
using ZALRINIA.DAL.Testiranje;

namespace ZALRINIA.DAL
{
    public class TransformatorDAL
    {
        public static void BrisiDrzavu(string sifraDrzave)
        { Dacs.Transformator.BrisiDrzavu(sifraDrzave); }

        /// <summary>
        /// The two code parameters are forwarded in stara, nova order ahead of nazviDrzave;
        /// swapping them still compiles, since both are strings.
        /// </summary>
        public static void IzmijeniDrzavu(string sifraDrzaveStara, string sifraDrzaveNova, string nazviDrzave)
        { Dacs.Transformator.IzmijeniDrzavu(sifraDrzaveStara, sifraDrzaveNova, nazviDrzave); }

        public static void NovaDrzava(string sifraDrzave, string nazivDrzave)
        { Dacs.Transformator.NovaDrzava(sifraDrzave, nazivDrzave); }

        /// <summary>
        /// Returns a filtered and sorted list; VratiSveDrzave takes only the sort values, and
        /// VratiDrzavu returns a single DrzavaDet by code.
        /// </summary>
        public static List<DrzavaDet> VratiDrzave(string sifra, string naziv, string sortSifra, string sortNaziv)
        { return Dacs.Transformator.VratiDrzave(sifra, naziv, sortSifra, sortNaziv); }

        public static DrzavaDet VratiDrzavu(string sifraDrzave)
        { return Dacs.Transformator.VratiDrzavu(sifraDrzave); }

        public static List<DrzavaDet>
            VratiSveDrzave(string sortSifra, string sortNaziv)
        { return Dacs.Transformator.VratiSveDrzave(sortSifra, sortNaziv); }


        /// <summary>
        /// A place is identified here by country code and place ID, in that order; VratiMjesto
        /// takes the same pair reversed, with the ID first.
        /// </summary>
        public static void BrisiMjesto(string sifraDrzave, int idMjesta)
        { Dacs.Transformator.BrisiMjesto(sifraDrzave, idMjesta); }

        /// <summary>
        /// Carries both an old and a new country code alongside idMjesta, forwarded in the same
        /// order.
        /// </summary>
        public static void IzmijeniMjesto(int idMjesta, string sifraDrzaveStara,
            string sifraDrzaveNova, string nazivMjesta, string postanskiBroj)
        { Dacs.Transformator.IzmijeniMjesto(idMjesta, sifraDrzaveStara, sifraDrzaveNova, nazivMjesta, postanskiBroj); }

        /// <summary>
        /// Returns the int from Dacs.Transformator.NovoMjesto.
        /// </summary>
        public static int NovoMjesto(string sifraDrzave, string nazivMjesta, string postanskiBroj)
        { return Dacs.Transformator.NovoMjesto(sifraDrzave, nazivMjesta, postanskiBroj); }

        /// <summary>
        /// There are three VratiMjesta overloads, taking none, one or six arguments, each forwarded
        /// to the overload of the same arity.
        /// </summary>
        public static List<MjestoDet>
            VratiMjesta()
        { return Dacs.Transformator.VratiMjesta(); }

        public static List<MjestoDet>
            VratiMjesta(string sifraDrzave)
        { return Dacs.Transformator.VratiMjesta(sifraDrzave); }

        public static MjestoDet VratiMjesto(int idMjesta, string sifraDrzave)
        { return Dacs.Transformator.VratiMjesto(idMjesta, sifraDrzave); }

        public static List<MjestoDet>
            VratiMjesta(string sifraDrzave, string nazivMjesta, string postanskiBr, string sortNazivMjesta, string sortNazivDrzave, string sortPostanskiBr)
        { return Dacs.Transformator.VratiMjesta(sifraDrzave, nazivMjesta, postanskiBr, sortNazivMjesta, sortNazivDrzave, sortPostanskiBr); }


        public static void BrisiProizvodjaca(int id)
        { Dacs.Transformator.BrisiProizvodjaca(id); }

        /// <summary>
        /// Manufacturers are keyed by the int id alone, unlike types and places.
        /// </summary>
        public static void IzmijeniProizvodjaca(int id, string naziv, string web, string sifraDrzave)
        { Dacs.Transformator.IzmijeniProizvodjaca(id, naziv, web, sifraDrzave); }

        /// <summary>
        /// Returns the int produced by Dacs.Transformator.NoviProizvodjac.
        /// </summary>
        public static int NoviProizvodjac(string naziv, string web, string sifraDrzave)
        { return Dacs.Transformator.NoviProizvodjac(naziv, web, sifraDrzave); }

        public static ProizvodjacDet VratiProizvodjaca(int id)
        { return Dacs.Transformator.VratiProizvodjaca(id); }

        /// <summary>
        /// Takes six strings, filters first and then sort values; the overload below takes only
        /// three sort strings. Since all parameters are strings, the two overloads differ only by
        /// argument count.
        /// </summary>
        public static List<ProizvodjacDet> VratiProizvodjace(string naziv, string sifraDrzave,
            string web, string sorNaziv, string sortWeb, string sortNazivDrzave)
        { return Dacs.Transformator.VratiProizvodjace(naziv, sifraDrzave, web, sorNaziv, sortWeb, sortNazivDrzave); }

        public static List<ProizvodjacDet> VratiProizvodjace(string sortNaziv, string sortSifraDrzave, string sortNazivDrzave)
        { return Dacs.Transformator.VratiProizvodjace(sortNaziv, sortSifraDrzave, sortNazivDrzave); }


        /// <summary>
        /// A type is identified by its code together with the manufacturer ID.
        /// </summary>
        public static void BrisiTipTransformatora(string sifraTipa, int proizvodjacID)
        { Dacs.Transformator.BrisiTipTransformatora(sifraTipa, proizvodjacID); }

        /// <summary>
        /// The forwarded argument order differs from this method's own parameters. It passes the
        /// old type code, the old manufacturer ID, the new code and the new ID. Then come the
        /// primary rating, naponKratkogSpoja, sprega, snaga and opis, and only then the secondary
        /// and tertiary values. A change here must keep that mapping, because most values are float
        /// and a misplaced one would still compile.
        /// </summary>
        public static void IzmijeniTipTransformatora(string sifraTipaStara, string sifraTipaNova,
                                         int proizvodjacIDStari, int proizvodjacIDNovi, float nazivniNaponPrim, float nazivnaStrujaPrim,
            float nazivniNaponSek, float nazivnaStrujaSek, float nazivniNaponTer, float nazivnaStrujaTer, float naponKratkogSpoja, string sprega, float snaga, string opis)
        {
            Dacs.Transformator.IzmijeniTipTransformatora(sifraTipaStara, proizvodjacIDStari, sifraTipaNova,
                proizvodjacIDNovi,
                nazivniNaponPrim, nazivnaStrujaPrim, naponKratkogSpoja, sprega, snaga, opis,
                nazivniNaponSek, nazivnaStrujaSek, nazivniNaponTer, nazivnaStrujaTer
                );
        }

        /// <summary>
        /// Reorders like IzmijeniTipTransformatora: after sifraTipa, proizvodjacID and the primary
        /// pair, it passes naponKratkogSpoja, sprega, snaga and opis before the secondary and
        /// tertiary voltage and current.
        /// </summary>
        public static void NoviTipTransformatora(string sifraTipa, int proizvodjacID, float nazivniNaponPrim, float nazivnaStrujaPrim,
            float nazivniNaponSek, float nazivnaStrujaSek, float nazivniNaponTer, float nazivnaStrujaTer,
            float naponKratkogSpoja, string sprega, float snaga, string opis)
        {
            Dacs.Transformator.NoviTipTransformatora(sifraTipa, proizvodjacID, nazivniNaponPrim, nazivnaStrujaPrim,
                naponKratkogSpoja, sprega, snaga, opis,
                nazivniNaponSek, nazivnaStrujaSek, nazivniNaponTer, nazivnaStrujaTer);
        }

        public static List<TipTransformatoraDet> VratiTipoveTransformatora()
        {
            return Dacs.Transformator.VratiTipoveTransformatora();
        }

        /// <summary>
        /// All numeric filters are nullable, so null can be passed for any criterion; the sort
        /// strings follow in the forwarded call in the same order.
        /// </summary>
        public static List<TipTransformatoraDet> VratiTipoveTransformatora(string sifraTipa,
            int? proizvodjacID, float? nazivniNapon, float? nazivnaStruja, float? naponaKratkogSpoja,
            string sprega, float? snaga, float? nazivniNaponSek, float? nazivnaStrujaSek, float? nazivniNaponTer,
            float? nazivnaStrujaTer,
            string sortProizvodjac, string sortSifra, string sortNazNapon, string sortNazStruja, string sortNapKratSpoja,
            string sortSprega, string sortSnaga) 
        {
            return Dacs.Transformator.VratiTipoveTransformatora(sifraTipa, proizvodjacID, nazivniNapon, nazivnaStruja, naponaKratkogSpoja,
            sprega, snaga, nazivniNaponSek, nazivnaStrujaSek, nazivniNaponTer, nazivnaStrujaTer, 
            sortProizvodjac,  sortSifra,
             sortNazNapon, sortNazStruja, sortNapKratSpoja,
             sortSprega, sortSnaga);
        }

        public static TipTransformatoraDet VratiTipTransformatora(string sifraTipa, int proizvodjacID)         
        {
            return Dacs.Transformator.VratiTipTransformatora(sifraTipa, proizvodjacID);
        }


        public static void BrisiVlasnika(int id) { Dacs.Transformator.BrisiVlasnika(id); }

        /// <summary>
        /// idMjesta precedes sifraDrzave here, while NoviVlasnik takes sifraDrzave first; each
        /// method forwards in its own declared order.
        /// </summary>
        public static void IzmijeniVlasnika(int id, string adresa, string telefon,
                                        string mail, string web, string naziv, int idMjesta, string sifraDrzave)
        { Dacs.Transformator.IzmijeniVlasnika(id, adresa, telefon, mail, web, naziv, idMjesta, sifraDrzave); }

        public static int NoviVlasnik(string adresa, string telefon, string mail, string web,
                                  string nazivVlasnika, string sifraDrzave, int idMjesta)
        { return Dacs.Transformator.NoviVlasnik(adresa, telefon, mail, web, nazivVlasnika, sifraDrzave, idMjesta); }

        public static VlasnikDet VratiVlasnika(int id)
        {
            return Dacs.Transformator.VratiVlasnika(id);
        }

        /// <summary>
        /// Parameterless overload; the eleven-argument overload below takes filters and sort
        /// values.
        /// </summary>
        public static List<VlasnikDet> VratiVlasnike()
        {
            return Dacs.Transformator.VratiVlasnike();
        }

        public static List<VlasnikDet>VratiVlasnike(string naziv, string adresa, string sifraDrzave,
            int? mjestoID, string sortAdresa, string sortEmail, string sortNaziv, string sortNazivDrzave,
            string sortNazivMjesta, string sortTelefon, string sortWeb)
        {
            return Dacs.Transformator.VratiVlasnike( naziv,  adresa,  sifraDrzave,
             mjestoID,  sortAdresa,  sortEmail,  sortNaziv,  sortNazivDrzave,
             sortNazivMjesta,  sortTelefon,  sortWeb);
        }

        /// <summary>
        /// Looks up one transformer by serial number, manufacturer ID and type code, whereas
        /// BrisiTransformator and IzmijeniTransformator use the int object code.
        /// </summary>
        public static TransformatorDet VratiTransformator(string serBroj, int proizvodjacID, string sifraTipa)
        {
            return Dacs.Transformator.VratiTransformator(serBroj, proizvodjacID, sifraTipa);
        }

        public static List<TransformatorDet> VratiTransformatore()
        {
            return Dacs.Transformator.VratiTransformatore();
        }

        public static void BrisiTransformator(int sifraObjekta)
        {
            Dacs.Transformator.BrisiTransformator(sifraObjekta);
        }

       
        public static void IzmijeniTransformator(int sifraObjekta, string serBroj, string sifraTipa, int idProizvodjaca,
                                         string inventarniBroj, int godinaProizvodnje, string komentar)
        {
            Dacs.Transformator.IzmijeniTransformator(sifraObjekta, serBroj, sifraTipa, idProizvodjaca,
            inventarniBroj, godinaProizvodnje, komentar);
        }

        /// <summary>
        /// Takes the object code as input instead of returning a new one. In the forwarded call
        /// idProizvodjaca is moved ahead of serijskiBroj, so the two orders must stay matched.
        /// </summary>
        public static void NoviTransformator(int sifraObjekta, string serijskiBroj, string sifraTipa, int idProizvodjaca, 
                             string inventarniBroj, int godinaProizvodnje, string komentar)
        {
            Dacs.Transformator.NoviTransformator(
            sifraObjekta, idProizvodjaca, serijskiBroj, sifraTipa,
            inventarniBroj, godinaProizvodnje, komentar
            );
        }

        /// <summary>
        /// The eleven filters and seven sort strings are forwarded in declared order; nullable
        /// filters pass null through.
        /// </summary>
        public static List<TransformatorDet>						VratiTransformatore(int? sifraObjekta, string serijskiBr, string inventarniBroj,
			string barKod, int? godinaProizvodnje, int? vlasnikID, int? proizvodjacID, string sifraDrzave, int? mjestoID,
			string nazivMjesta, string sifraTipa,			
			string sortSerijskiBr, string sortBarKod, string sortInventarniBr,
			string sortSifraTipa, string sortGodinaProizvodnje, string sortProizvodjacNaziv,
			string sortVlasnikNaziv )
        {
            return Dacs.Transformator.VratiTransformatore
(
sifraObjekta, serijskiBr, inventarniBroj, barKod,
 godinaProizvodnje, vlasnikID, proizvodjacID, sifraDrzave, mjestoID, nazivMjesta, sifraTipa,
 sortSerijskiBr, sortBarKod, sortInventarniBr,
			 sortSifraTipa, sortGodinaProizvodnje, sortProizvodjacNaziv,
			 sortVlasnikNaziv
);
        }

        public static void IzmijeniDrzavu(string sifraDrzave, DrzavaDet izmijenjenaDrzava)    {   }

        public static void IzmijeniProizvodjaca(int id, ProizvodjacDet izmijenjeniProizvodjac)    {    }

        public static void IzmijeniTipTransformatora(int sifraTipa, TipTransformatoraDet izmijenjeniTip) { }


        public static void IzmijeniTransformator(string serBroj, TransformatorDet izmijenjeniTransformator) { }

        public static void IzmijeniVlasnika(int id, VlasnikDet izmijenjeniVlasnik)    { }

        public static void NovaDrzava(DrzavaDet novaDrzava) {}

        public static void NoviProizvodjac(ProizvodjacDet noviProizvodjac)    {}

        public static void NoviTransformator(TransformatorDet noviTransformator)    {    }

    }
}
