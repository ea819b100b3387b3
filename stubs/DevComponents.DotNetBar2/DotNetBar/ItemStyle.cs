// Stand-in for DevComponents DotNetBar's panel and title styles (DevComponents.DotNetBar2.dll):
// ExpandablePanel.Style and .TitleStyle. Colours, border and alignment are kept; ExpandablePanel paints its title
// with BackColor1 and ForeColor and aligns the title text with Alignment.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>A colour given either directly or as a part of the colour scheme.</summary>
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
    }
}
