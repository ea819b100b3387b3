/*
 * Public user control whose constructor builds the density grid, entry fields and min/max boxes.
 */
namespace ZALRINIA.Aplikacija.BATApp.Controls
{
    public partial class TabCellSingleScan : System.Windows.Forms.UserControl
    {
        public TabCellSingleScan()
        {
            InitializeComponent();
        }
    }
}
