// Stand-in for DevComponents DotNetBar's SwitchButton (DevComponents.DotNetBar2.dll): a CheckBox whose Value is its
// checked state; ValueChanged is raised on every change, by the user or by the code. Colours and style are kept,
// not rendered.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class SwitchButton : CheckBox
    {
        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public Color BorderColor { get; set; }
        public Color OnBackColor { get; set; }
        public Color OnTextColor { get; set; }
        public Color OffBackColor { get; set; }
        public Color OffTextColor { get; set; }
        public Color SwitchBackColor { get; set; }
        public Color SwitchBorderColor { get; set; }
        public int SwitchWidth { get; set; }

        public bool Value
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>Sets Value, naming what caused the change.</summary>
        public void SetValue(bool newValue, eEventSource source)
        {
            Value = newValue;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, e);
        }
    }
}
