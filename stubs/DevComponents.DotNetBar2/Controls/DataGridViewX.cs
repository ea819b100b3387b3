// Stand-in for DevComponents DotNetBar's DataGridViewX (DevComponents.DotNetBar2.dll): a plain DataGridView; the
// styling properties the forms set are kept, not rendered.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
        public eScrollBarAppearance ScrollBarAppearance { get; set; }
        public bool PaintEnhancedSelection { get; set; } = true;
        public bool SelectAllSignVisible { get; set; } = true;
    }
}
