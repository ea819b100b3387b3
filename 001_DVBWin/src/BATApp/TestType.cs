/*
 * Test types; single and parallel each also have a _cp variant.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum TestType
    {
        none,
        single,
        single_cp,
        parallel,
        parallel_cp
    }
}
