// Stand-in for NationalInstruments.UI.WindowsForms.PropertyEditor (Measurement Studio): a plain control that keeps
// the object and property (its Source) it is given and shows that property's current value as text. A click
// sets a new value where one can be picked plainly: a color from the color dialog, the next value of an enum,
// the other value of a bool; SourceValueChanged follows.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class PropertyEditor : Control
    {
        private PropertyEditorSource source;

        public PropertyEditor()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler SourceValueChanged;

        public PropertyEditorSource Source
        {
            get { return source; }
            set
            {
                source = value;
                Invalidate();
            }
        }

        public PropertyEditorRenderMode RenderMode { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            PropertyDescriptor property = source == null ? null : source.Property;
            if (property == null || property.IsReadOnly)
                return;
            object value = property.GetValue(source.Source);
            object next = null;
            if (property.PropertyType == typeof(Color))
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = (Color)value;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        next = dialog.Color;
                }
            }
            else if (property.PropertyType == typeof(bool))
                next = !(bool)value;
            else if (property.PropertyType.IsEnum)
            {
                Array values = Enum.GetValues(property.PropertyType);
                next = values.GetValue((Array.IndexOf(values, value) + 1) % values.Length);
            }
            if (next == null)
                return;
            source.Value = next;
            Invalidate();
            EventHandler handler = SourceValueChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            object value = source == null ? null : source.Value;
            TextRenderer.DrawText(e.Graphics, value == null ? string.Empty : value.ToString(), Font, ClientRectangle, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            base.OnPaint(e);
        }
    }
}
