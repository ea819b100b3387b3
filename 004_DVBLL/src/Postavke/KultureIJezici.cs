/*
 * Lists the languages the application offers, and passes language entries on to DodajJezik one by
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRINIA.BLL.Postavke
{
    public partial class KultureIJezici
    {
        public static List<ImplementiraniJezici> sviImplementiraniJezici()
        {
            List<ImplementiraniJezici> listaImpJezika = new List<ImplementiraniJezici>();
            listaImpJezika.Add(new ImplementiraniJezici());//Za engleski jezik. en je default.
            listaImpJezika.Add(new ImplementiraniJezici("de-DE", ResourceFile.German));//Nemacki
            listaImpJezika.Add(new ImplementiraniJezici("fr", ResourceFile.French));//Francuski
            listaImpJezika.Add(new ImplementiraniJezici("es", ResourceFile.Spanish));//Spanski

            // The sort uses display names from localized resources, so the order can change with
            // the UI culture.
            var qResult = listaImpJezika.OrderBy(x => x.NazivJezika);

            return qResult.ToList();
        }

        public void DodajJezike(ImplementiraniJezici[] jezciZaDodati)
        {
            try
            {
                // Entries are passed in array order. An exception from DodajJezik propagates and
                // stops the later entries, and a null array throws before any entry is passed.
                foreach (ImplementiraniJezici jezik in jezciZaDodati)
                {
                    DodajJezik(jezik);
                }
            }
            catch (Exception) { throw; }
        }
    }
}
