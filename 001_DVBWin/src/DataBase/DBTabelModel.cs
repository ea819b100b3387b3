/*
 * Delegate type for a database search that takes one string value and returns nothing.
 */
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.DataBase
{
    public delegate void SearchDatabase(string value);
}
