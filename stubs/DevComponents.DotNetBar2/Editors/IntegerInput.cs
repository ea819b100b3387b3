// Stand-in for DevComponents' IntegerInput (DevComponents.DotNetBar2.dll): a NumericUpDown holding a whole number
// Value kept between MinValue and MaxValue (the whole int range unless set); ValueChanged is raised on every change.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class IntegerInput : NumericUpDown
    {
        private eHorizontalAlignment _inputHorizontalAlignment;

        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        public eHorizontalAlignment InputHorizontalAlignment
        {
            get { return _inputHorizontalAlignment; }
            set { _inputHorizontalAlignment = value; TextAlign = HorizontalAlignment.Left; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value < MinValue ? MinValue : value > MaxValue ? MaxValue : value; }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }
    }
}
