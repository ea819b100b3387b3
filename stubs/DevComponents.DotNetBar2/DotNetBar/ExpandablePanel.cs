// Stand-in for DevComponents DotNetBar's ExpandablePanel (DevComponents.DotNetBar2.dll): a Panel with a title bar
// showing TitleText. Clicking the title (when ExpandOnTitleClick) or setting Expanded collapses the panel to its title
// in CollapseDirection or restores ExpandedBounds' size, and raises ExpandedChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ExpandedChangeEventArgs : EventArgs
    {
        public ExpandedChangeEventArgs(bool newExpandedValue)
        {
            NewExpandedValue = newExpandedValue;
        }

        public bool NewExpandedValue { get; }
    }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);

    public class ExpandablePanel : Panel
    {
        private bool _expanded = true;
        private int _titleHeight = 26;
        private string _titleText = "";

        public ExpandablePanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(0, _titleHeight, 0, 0);
        }

        public event ExpandChangeEventHandler ExpandedChanged;

        /// <summary>
        /// Style, ColorSchemeStyle, ExpandButtonAlignment and CanvasColor are only stored in this
        /// stub, which paints a plain title from TitleStyle and an arrow in place of an expand
        /// button, while DotNetBar renders these settings.
        /// </summary>
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle TitleStyle { get; } = new ItemStyle();
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public eCollapseDirection CollapseDirection { get; set; }
        public eTitleButtonAlignment ExpandButtonAlignment { get; set; }
        public Color CanvasColor { get; set; }
        public bool ExpandOnTitleClick { get; set; }

        /// <summary>Bounds of the panel when expanded.</summary>
        public Rectangle ExpandedBounds { get; set; }

        public string TitleText
        {
            get { return _titleText; }
            set { _titleText = value ?? ""; Invalidate(); }
        }

        public int TitleHeight
        {
            get { return _titleHeight; }
            set
            {
                _titleHeight = value;
                Padding = new Padding(0, value, 0, 0);
                if (!_expanded)
                    Collapse();
                Invalidate();
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                    return;
                if (!value)
                    ExpandedBounds = Bounds;
                _expanded = value;
                if (value)
                {
                    if (!ExpandedBounds.IsEmpty)
                        Size = ExpandedBounds.Size;
                }
                else
                    Collapse();
                Invalidate();
                ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs(value));
            }
        }

        private void Collapse()
        {
            if (CollapseDirection == eCollapseDirection.TopToBottom)
                Height = _titleHeight;
            else
                Width = _titleHeight;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ExpandOnTitleClick && e.Y < _titleHeight)
                Expanded = !Expanded;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle title = new Rectangle(0, 0, Width, _titleHeight);
            Color back = TitleStyle.BackColor1.Color.IsEmpty ? SystemColors.ControlDark : TitleStyle.BackColor1.Color;
            Color fore = TitleStyle.ForeColor.Color.IsEmpty ? SystemColors.ControlText : TitleStyle.ForeColor.Color;
            using (Brush b = new SolidBrush(back))
                e.Graphics.FillRectangle(b, title);
            using (StringFormat format = new StringFormat { Alignment = TitleStyle.Alignment, LineAlignment = StringAlignment.Center })
            using (Brush b = new SolidBrush(fore))
                e.Graphics.DrawString((_expanded ? "\u25B2 " : "\u25BC ") + _titleText, Font, b, title, format);
        }
    }
}
