/*
 * Generic pair of a display text and an underlying value of type T.
 */
namespace ZALRINIA.Aplikacija.BATApp
{
    public class ComboBoxItem<T>
    {
        public string View { get; set; }

        public T Value { get; set; }
    }
}
