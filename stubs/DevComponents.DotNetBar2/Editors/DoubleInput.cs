// Stand-in for DevComponents' DoubleInput (DevComponents.DotNetBar2.dll): a NumericUpDown holding a double Value,
// stepped by Increment and shown in DisplayFormat; ValueChanged is raised on every change.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class DoubleInput : NumericUpDown
    {
        private eHorizontalAlignment _inputHorizontalAlignment;
        private string _displayFormat = "";

        public DoubleInput()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public Color DisabledBackColor { get; set; }

        public eHorizontalAlignment InputHorizontalAlignment
        {
            get { return _inputHorizontalAlignment; }
            // The value is stored, but the text stays left-aligned whatever it is, while DotNetBar
            // aligns the input as set.
            set { _inputHorizontalAlignment = value; TextAlign = HorizontalAlignment.Left; }
        }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = (decimal)value; }
        }

        public new double Increment
        {
            get { return (double)base.Increment; }
            set { base.Increment = (decimal)value; }
        }

        /// <summary>.NET number format of the shown value.</summary>
        public string DisplayFormat
        {
            get { return _displayFormat; }
            set { _displayFormat = value ?? ""; UpdateEditText(); }
        }

        protected override void UpdateEditText()
        {
            if (UserEdit)
                ParseEditText();
            ChangingText = true;
            Text = ((double)base.Value).ToString(_displayFormat, CultureInfo.CurrentCulture);
        }
    }
}
