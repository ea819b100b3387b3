/*
 * Describes an object type by a numeric code and a name, and converts the code to TipObjektaEnum.
 * It loads the type list from TestObjekatDAL, turning each TipObjektaDet record into a TipObjekta.
 * A private helper removes types from a list by code.
 */
using System;
using System.Collections.Generic;
using ZALRINIA.DAL;
using ZALRINIA.DAL.Testiranje;
using ZALRINIA.BLL.Uredjaji;

namespace ZALRINIA.BLL.Testiranje
{
    public class TipObjekta
    {
        private int _sifra;
        public int Sifra
        {
            get { return _sifra; }
            set { _sifra = value; }
        }
        private string _naziv;
        public string Naziv
        {
            get { return _naziv; }
            set { _naziv = value; }
        }

        /// <summary>
        /// Gives 1, the code that VratiEnumTipa maps to TipObjektaEnum.Transformator.
        /// </summary>
        public static int Transformator{get{return 1;}}

        /// <summary>
        /// Computed on each read. Codes 1 to 4 map to enum values, and any other code throws
        /// ArgumentException, including the 0 set by the parameterless constructor.
        /// </summary>
        public TipObjektaEnum TipObjEnum{get{return VratiEnumTipa(this._sifra);}}
        private TipObjektaEnum VratiEnumTipa(int sifra)
        {
            switch (sifra)
            {
                case 1: return TipObjektaEnum.Transformator;
                case 2: return TipObjektaEnum.Prekidac;
                case 3: return TipObjektaEnum.Motor;
                case 4: return TipObjektaEnum.Ostalo;
                default: throw new ArgumentException();
            }
        }

        public TipObjekta(int sifra, string naziv)
        {
            this._sifra = sifra;
            this._naziv = naziv;
        }
        public TipObjekta()
        {
            this._sifra = 0;
            this._naziv = null;
        }

        public static List<TipObjekta> VratiTipoveObjekata()
        {
            // Both filter arguments go to the data layer as null, and each returned record is
            // copied into a new TipObjekta.
            return ListaTipovaObjIzListeTipovaObjDet(TestObjekatDAL.VratiTipoveObjekata(null, null));
        }

        private static TipObjekta TipObjektaIzTipaObjektaDet(TipObjektaDet data)
        {
            return new TipObjekta(data.Sifra, data.Naziv);
        }

        private static List<TipObjekta> ListaTipovaObjIzListeTipovaObjDet(List<TipObjektaDet> listaData)
        {
            var vracanaLista = new List<TipObjekta>(0);

            foreach (TipObjektaDet data in listaData)
            {
                vracanaLista.Add(TipObjektaIzTipaObjektaDet(data));
            }

            return vracanaLista;
        }

        public static List<TipObjekta> VratiTipoveObjekata(TipUredjaja odabraniUredjaj)
        {
            List<TipObjekta> vracanaLista = new List<TipObjekta>(0);
            var enumTipaUredjaja = odabraniUredjaj.TipUredjEnum;

            // This overload returns null, so callers must check for it.
            vracanaLista = null;

            return vracanaLista;
        }

        /// <summary>
        /// Removes, in place, every element whose Sifra matches an item in ukloniti, and returns
        /// the same list. Stepping i back after a removal rechecks the element that slid into that
        /// slot, so codes [1,2,2,3] with ukloniti [2] give [1,3].
        /// </summary>
        private static List<TipObjekta> UkloniElementeIzListe(List<TipObjekta> lista,TipObjekta[] ukloniti)
        {
            for (int i = 0; i < lista.Count; i++)
            {
                foreach (TipObjekta tipObj in ukloniti)
                {
                    if (lista[i].Sifra == tipObj.Sifra)
                    {
                        lista.RemoveAt(i);
                        i--;
                        break;
                    }
                }
            }
            return lista;
        }
    }
}
