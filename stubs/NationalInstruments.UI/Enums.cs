// Stand-ins for the enumerations of NationalInstruments.UI (Measurement Studio) that the program sets.
using System;

namespace NationalInstruments.UI
{
    // What the user may do on a NumericEdit: type a value (Text), step it with the buttons (Buttons) or with
    // the arrow keys (ArrowKeys). Indicator allows nothing: the control only shows its value.
    [Flags]
    public enum NumericEditInteractionModes
    {
        Indicator = 0,
        Text = 1,
        EditText = Text,
        TextBox = Text,
        Buttons = 2,
        IncrementDecrementButtons = Buttons,
        ArrowKeys = 4,
        LeftRight = ArrowKeys,
        MouseOrKeyboard = Text | Buttons | ArrowKeys
    }

    // What a NumericEdit does with a value outside its Range: CoerceToRange takes the nearer end of the range;
    // CoerceToNearest takes the nearest value inside the range that lies on the coercion interval.
    public enum NumericOutOfRangeMode
    {
        CoerceToRange,
        CoerceToNearest
    }

    // None keeps a value as given; ToInterval rounds it to the nearest multiple of the CoercionInterval.
    public enum NumericCoercionMode
    {
        None,
        ToInterval
    }

    public enum NumericEditValidationMode
    {
        ValidateOnValueChanged,
        MaximumRange
    }

    // Fixed keeps the range as set; AutoScaleExact fits the range to the data of the axis' plots.
    public enum AxisMode
    {
        AutoScaleExact,
        Fixed
    }

    public enum LineStyle
    {
        Solid,
        Dash,
        Dot
    }

    public enum PointStyle
    {
        None,
        SolidSquare,
        SolidDiamond
    }

    public enum ColorPrecedence
    {
        UserDefinedColor
    }

    public enum Border
    {
        Solid,
        None
    }

    public enum ImageAlignment
    {
        Center
    }

    public enum YAxisPosition
    {
        Left,
        Right
    }

    public enum CursorCrosshairMode
    {
        None
    }

    public enum GraphDefaultInteractionMode
    {
        None,
        ZoomXY,
        PanXY,
        PanX
    }

    // Whether a custom division of an axis shows its value as its label.
    public enum CustomDivisionDisplayStyle
    {
        None,
        Value
    }

    public enum PropertyEditorRenderMode
    {
        Inline
    }
}
