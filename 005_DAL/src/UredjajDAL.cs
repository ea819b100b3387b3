/*
 * Declares UredjajDAL, which has only an empty public constructor.
 */
namespace ZALRINIA.DAL
{
    public class UredjajDAL
    {
        public UredjajDAL() { }
    }
}
