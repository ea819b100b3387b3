/*
 * Three response kinds numbered 0 to 2, with none as 2.
 */
namespace ZALRINIA.BLL.Uredjaji.Demo
{
    public enum BVSResponseType
    {
        slave_status = 0, test_start, none
    }
}
