// Stand-ins for the value-change events of NationalInstruments.UI (Measurement Studio): raised by NumericEdit
// before (cancellable) and after its value changes.
using System;
using System.ComponentModel;

namespace NationalInstruments.UI
{
    public class BeforeChangeNumericValueEventArgs : CancelEventArgs
    {
        public BeforeChangeNumericValueEventArgs(double oldValue, double newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double OldValue { get; private set; }

        public double NewValue { get; private set; }
    }

    public class AfterChangeNumericValueEventArgs : EventArgs
    {
        public AfterChangeNumericValueEventArgs(double oldValue, double newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public double OldValue { get; private set; }

        public double NewValue { get; private set; }
    }

    public delegate void BeforeChangeNumericValueEventHandler(object sender, BeforeChangeNumericValueEventArgs e);

    public delegate void AfterChangeNumericValueEventHandler(object sender, AfterChangeNumericValueEventArgs e);
}
