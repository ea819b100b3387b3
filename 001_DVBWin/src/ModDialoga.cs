
/*
 * Dialog modes, six members valued 0 to 5 in the order they are declared.
 */
namespace ZALRINIA.Aplikacija
{
    public enum ModDialoga
    {
        Novi, Izmijena, Pretraga, Pregledanje, Preuzimanje, Detalji
    };
}
