/*
 * String graph choice: discharge, charge, or both together.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum StringGraph
    {
        discharge,
        charge,
        both
    }
}
