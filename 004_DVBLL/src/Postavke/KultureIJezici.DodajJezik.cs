/*
 * Keeps a list of languages for each instance; DodajJezik appends each given one in order and
 * keeps duplicates.
 */
using System.Collections.Generic;

namespace ZALRINIA.BLL.Postavke
{
    public partial class KultureIJezici
    {
        private List<ImplementiraniJezici> _jezici = new List<ImplementiraniJezici>();

        public void DodajJezik(ImplementiraniJezici jezik)
        {
            _jezici.Add(jezik);
        }
    }
}
