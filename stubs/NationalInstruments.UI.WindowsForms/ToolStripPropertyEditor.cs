// Stand-in for NationalInstruments.UI.WindowsForms.ToolStripPropertyEditor (Measurement Studio): a tool strip
// item hosting a PropertyEditor; it keeps the object and property (its Source) it is given.
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class ToolStripPropertyEditor : ToolStripControlHost
    {
        public ToolStripPropertyEditor() : base(new PropertyEditor())
        {
        }

        public ToolStripPropertyEditor(object source, string propertyName) : this()
        {
            Source = new PropertyEditorSource(source, propertyName);
        }

        public PropertyEditor PropertyEditor
        {
            get { return (PropertyEditor)Control; }
        }

        public PropertyEditorSource Source
        {
            get { return PropertyEditor.Source; }
            set { PropertyEditor.Source = value; }
        }

        public PropertyEditorRenderMode RenderMode
        {
            get { return PropertyEditor.RenderMode; }
            set { PropertyEditor.RenderMode = value; }
        }
    }
}
