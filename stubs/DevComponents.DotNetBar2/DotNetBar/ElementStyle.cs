// Stand-in for DevComponents DotNetBar's background style of a control (DevComponents.DotNetBar2.dll):
// the values the forms set are kept; the controls draw with the standard Windows Forms look.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public string Class { get; set; } = "";
    }
}
