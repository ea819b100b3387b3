/*
 * Two processing phases, preparing and processing, valued 0 and 1.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public enum ProcessingSteps
    {
        preparing,
        processing
    }
}
