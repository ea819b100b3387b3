// Stand-in for DevComponents DotNetBar's ProgressBarX (DevComponents.DotNetBar2.dll): a ProgressBar whose
// ProgressType chooses between blocks and marquee; Style and BackgroundStyle are kept, and Text is drawn on the bar
// when TextVisible.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        private const int WM_PAINT = 0x000F;
        private bool _textVisible;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>
        /// Style is only stored here, and the bar keeps the system look whatever its value, while
        /// DotNetBar renders the bar in the chosen style.
        /// </summary>
        public new eDotNetBarStyle Style { get; set; }

        public eProgressItemType ProgressType
        {
            get { return base.Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { base.Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }

        public bool TextVisible
        {
            get { return _textVisible; }
            set { _textVisible = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && _textVisible && !string.IsNullOrEmpty(Text))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
