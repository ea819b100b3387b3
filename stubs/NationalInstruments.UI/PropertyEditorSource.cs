// Stand-in for NationalInstruments.UI.PropertyEditorSource (Measurement Studio): names the object and the
// property of it that a property editor shows and sets.
using System;
using System.ComponentModel;

namespace NationalInstruments.UI
{
    public class PropertyEditorSource
    {
        public PropertyEditorSource(object source, string propertyName)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            Source = source;
            PropertyName = propertyName;
        }

        public object Source { get; private set; }

        public string PropertyName { get; private set; }

        // The property's descriptor, or null when the source holds no property of that name.
        public PropertyDescriptor Property
        {
            get { return TypeDescriptor.GetProperties(Source)[PropertyName]; }
        }

        public object Value
        {
            get
            {
                PropertyDescriptor property = Property;
                return property == null ? null : property.GetValue(Source);
            }
            set
            {
                PropertyDescriptor property = Property;
                if (property == null)
                    throw new InvalidOperationException(Source.GetType().Name + " has no property " + PropertyName + ".");
                property.SetValue(Source, value);
            }
        }
    }
}
