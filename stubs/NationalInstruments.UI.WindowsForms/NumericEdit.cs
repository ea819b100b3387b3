// Stand-in for NationalInstruments.UI.WindowsForms.NumericEdit (Measurement Studio): a numeric up-down box
// holding a double Value kept inside its Range. CoercionMode ToInterval rounds a value to the grid
// CoercionIntervalBase + n * CoercionInterval; a value outside the range is brought in as OutOfRangeMode says.
// FormatMode makes the text; InteractionMode decides whether the user may type, use the buttons or the arrow keys.
// Every change, from code or from the user, raises BeforeChangeValue (which may cancel it) and AfterChangeValue.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class NumericEdit : UpDownBase, ISupportInitialize
    {
        private double value;
        private Range range = new Range(double.NegativeInfinity, double.PositiveInfinity);
        private double coercionInterval = 1;
        private double coercionIntervalBase;
        private NumericCoercionMode coercionMode = NumericCoercionMode.None;
        private NumericOutOfRangeMode outOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
        private NumericFormatMode formatMode = NumericFormatMode.CreateSimpleDoubleMode(2);
        private NumericEditInteractionModes interactionMode = NumericEditInteractionModes.MouseOrKeyboard;
        private bool initializing;
        private bool settingText;
        private bool typed;

        public NumericEdit()
        {
            InterceptArrowKeys = false;
            UpdateEditText();
        }

        public event BeforeChangeNumericValueEventHandler BeforeChangeValue;

        public event AfterChangeNumericValueEventHandler AfterChangeValue;

        // Raised with AfterChangeValue, after every change of the value.
        public event EventHandler ValueChanged;

        // Reading the value first takes in text typed and not yet confirmed.
        public double Value
        {
            get
            {
                if (typed)
                    ValidateEditText();
                return value;
            }
            set { ChangeValue(value); }
        }

        public Range Range
        {
            get { return range; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                range = value;
                ChangeValue(this.value);
            }
        }

        public double CoercionInterval
        {
            get { return coercionInterval; }
            set
            {
                if (value <= 0 || double.IsNaN(value) || double.IsInfinity(value))
                    throw new ArgumentOutOfRangeException("value", "The coercion interval must be a positive number.");
                coercionInterval = value;
                ChangeValue(this.value);
            }
        }

        public double CoercionIntervalBase
        {
            get { return coercionIntervalBase; }
            set
            {
                coercionIntervalBase = value;
                ChangeValue(this.value);
            }
        }

        public NumericCoercionMode CoercionMode
        {
            get { return coercionMode; }
            set
            {
                coercionMode = value;
                ChangeValue(this.value);
            }
        }

        public NumericOutOfRangeMode OutOfRangeMode
        {
            get { return outOfRangeMode; }
            set
            {
                outOfRangeMode = value;
                ChangeValue(this.value);
            }
        }

        public NumericFormatMode FormatMode
        {
            get { return formatMode; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                formatMode = value;
                UpdateEditText();
            }
        }

        public NumericEditInteractionModes InteractionMode
        {
            get { return interactionMode; }
            set
            {
                interactionMode = value;
                ReadOnly = (value & NumericEditInteractionModes.Text) == 0;
            }
        }

        public NumericEditValidationMode ValidationMode { get; set; }

        // The value as the FormatMode writes it.
        public string FormattedValue
        {
            get { return formatMode.FormatDouble(value); }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            value = Coerce(value);
            UpdateEditText();
        }

        public override void UpButton()
        {
            if ((interactionMode & NumericEditInteractionModes.Buttons) != 0)
                Step(1);
        }

        public override void DownButton()
        {
            if ((interactionMode & NumericEditInteractionModes.Buttons) != 0)
                Step(-1);
        }

        protected override void UpdateEditText()
        {
            settingText = true;
            try
            {
                Text = FormattedValue;
            }
            finally
            {
                settingText = false;
            }
            typed = false;
        }

        protected override void ValidateEditText()
        {
            if (!typed)
                return;
            typed = false;
            double parsed;
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed)
                || double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                ChangeValue(parsed);
            else
                UpdateEditText();
        }

        protected override void OnTextBoxTextChanged(object source, EventArgs e)
        {
            if (!settingText)
                typed = true;
            base.OnTextBoxTextChanged(source, e);
        }

        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ValidateEditText();
                e.Handled = true;
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                && (interactionMode & NumericEditInteractionModes.ArrowKeys) != 0)
            {
                Step(e.KeyCode == Keys.Up ? 1 : -1);
                e.Handled = true;
            }
            base.OnTextBoxKeyDown(source, e);
        }

        protected override void OnTextBoxLostFocus(object source, EventArgs e)
        {
            ValidateEditText();
            base.OnTextBoxLostFocus(source, e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            ValidateEditText();
            base.OnLostFocus(e);
        }

        protected virtual void OnBeforeChangeValue(BeforeChangeNumericValueEventArgs e)
        {
            BeforeChangeNumericValueEventHandler handler = BeforeChangeValue;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnAfterChangeValue(AfterChangeNumericValueEventArgs e)
        {
            AfterChangeNumericValueEventHandler handler = AfterChangeValue;
            if (handler != null)
                handler(this, e);
            EventHandler changed = ValueChanged;
            if (changed != null)
                changed(this, EventArgs.Empty);
        }

        // Steps by one CoercionInterval from the value, taking in typed text first.
        private void Step(int direction)
        {
            ChangeValue(Value + direction * coercionInterval);
        }

        private void ChangeValue(double requested)
        {
            if (double.IsNaN(requested))
                throw new ArgumentException("The value must be a number.");
            if (initializing)
            {
                value = requested;
                UpdateEditText();
                return;
            }
            double newValue = Coerce(requested);
            if (newValue.Equals(value))
            {
                UpdateEditText();
                return;
            }
            BeforeChangeNumericValueEventArgs before = new BeforeChangeNumericValueEventArgs(value, newValue);
            OnBeforeChangeValue(before);
            if (before.Cancel)
            {
                UpdateEditText();
                return;
            }
            double oldValue = value;
            value = newValue;
            UpdateEditText();
            OnAfterChangeValue(new AfterChangeNumericValueEventArgs(oldValue, newValue));
        }

        private double Coerce(double v)
        {
            if (coercionMode == NumericCoercionMode.ToInterval)
                v = OnGrid(v, d => Math.Round(d, MidpointRounding.AwayFromZero));
            if (range.Contains(v))
                return v;
            if (outOfRangeMode == NumericOutOfRangeMode.CoerceToNearest)
            {
                double onGrid = v < range.Minimum ? OnGrid(range.Minimum, Math.Ceiling) : OnGrid(range.Maximum, Math.Floor);
                if (range.Contains(onGrid))
                    return onGrid;
            }
            return range.Coerce(v);
        }

        // The point of the grid CoercionIntervalBase + n * CoercionInterval that the rounding picks for v
        // (worked out in decimal, so that 0.3 lies on the grid of 0.1).
        private double OnGrid(double v, Func<decimal, decimal> round)
        {
            if (double.IsInfinity(v))
                return v;
            try
            {
                decimal origin = (decimal)coercionIntervalBase;
                decimal interval = (decimal)coercionInterval;
                return (double)(origin + round(((decimal)v - origin) / interval) * interval);
            }
            catch (OverflowException)
            {
                return coercionIntervalBase + Math.Round((v - coercionIntervalBase) / coercionInterval) * coercionInterval;
            }
        }
    }
}
