using System.Reflection;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija
{
    /// <summary>
    /// Informacije o programu: naziv i verzija.
    /// </summary>
    partial class CYTARIOAboutBox : Form
    {
        public CYTARIOAboutBox()
        {
            // Must run first, since it creates the labels the following lines write to.
            InitializeComponent();
            this.Text = "About " + AssemblyTitle;
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = "Version " + AssemblyVersion;
            this.labelCopyright.Text = AssemblyCopyright;
        }

        public string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                    return ((AssemblyTitleAttribute)attributes[0]).Title;
                // With no AssemblyTitleAttribute, the title falls back to the assembly file's name
                // without its extension, taken from CodeBase.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            // Reads the version from the assembly name, not from a file-version attribute.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                return attributes.Length == 0 ? "" : ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                return attributes.Length == 0 ? "" : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
    }
}
