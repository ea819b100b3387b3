/*
 * Gives the rest of the DAL one place to obtain its data-access objects. Each property getter
 * constructs a new instance on every access, so callers share no state between calls.
 */
using ZALRINIA.DAL.Testiranje;

namespace ZALRINIA.DAL
{
    class Dacs
    {
        public static TransformatorDAC Transformator
        {
            get
            {
                return new TransformatorDAC();
            }
        }

        public static UredjajDAC Uredjaj
        {
            get
            {
                return new UredjajDAC();
            }
        }

        public static TestiranjaDAC Testiranje
        {
            get
            {
                return new TestiranjaDAC();
            }
        }

        public static TestObjekatDAC TestObjekat
        {
            get
            {
                return new TestObjekatDAC();
            }
        }
    }
}
