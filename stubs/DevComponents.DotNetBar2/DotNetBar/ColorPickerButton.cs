// Stand-in for DevComponents DotNetBar's ColorPickerButton (DevComponents.DotNetBar2.dll): a Button that lets the
// user pick a colour in a ColorDialog when clicked, keeps it in SelectedColor and shows it as a swatch in
// SelectedColorImageRectangle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ColorPickerButton : Button
    {
        private Color _selectedColor = Color.Empty;
        private string _tooltip = "";
        private ToolTip _toolTip;

        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Rectangle SelectedColorImageRectangle { get; set; } = new Rectangle(2, 2, 12, 12);

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set { _selectedColor = value; Invalidate(); }
        }

        /// <summary>Text shown when the mouse rests on the button.</summary>
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value ?? "";
                if (_toolTip == null)
                    _toolTip = new ToolTip();
                _toolTip.SetToolTip(this, _tooltip);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog { Color = _selectedColor })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    SelectedColor = dialog.Color;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (_selectedColor.IsEmpty)
                return;
            using (Brush b = new SolidBrush(_selectedColor))
                pevent.Graphics.FillRectangle(b, SelectedColorImageRectangle);
            pevent.Graphics.DrawRectangle(SystemPens.ControlDark, SelectedColorImageRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _toolTip != null)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
