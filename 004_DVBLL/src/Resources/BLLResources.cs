using System.Text;
using System.ComponentModel;

namespace ZALRINIA.BLL.Resources
{
    #region Core

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BLLResource
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BLLResource()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((ZALRINIA.BLL.Resources.BLLResource.resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALRINIA.BLL.Resources.BLLResource", typeof(ZALRINIA.BLL.Resources.BLLResource).Assembly);
                    ZALRINIA.BLL.Resources.BLLResource.resourceMan = temp;
                }
                return ZALRINIA.BLL.Resources.BLLResource.resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return ZALRINIA.BLL.Resources.BLLResource.resourceCulture;
            }
            set
            {
                ZALRINIA.BLL.Resources.BLLResource.resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to open Bluetooth connection.
        ///please turn on or switch your Bluetooth device..
        /// </summary>
        internal static string BluetoothOpenErrorBVR
        {
            get
            {
                return ResourceManager.GetString("BluetoothOpenErrorBVR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Communication error!
        /// </summary>
        internal static string CommunicationError
        {
            get
            {
                return ResourceManager.GetString("CommunicationError", resourceCulture);
            }
        }
    }

    #endregion
}

namespace ZALRINIA.BLL.Postavke
{
    #region Core

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceFile
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceFile()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((ZALRINIA.BLL.Postavke.ResourceFile.resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALRINIA.BLL.Postavke.ResourceFile", typeof(ZALRINIA.BLL.Postavke.ResourceFile).Assembly);
                    ZALRINIA.BLL.Postavke.ResourceFile.resourceMan = temp;
                }
                return ZALRINIA.BLL.Postavke.ResourceFile.resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return ZALRINIA.BLL.Postavke.ResourceFile.resourceCulture;
            }
            set
            {
                ZALRINIA.BLL.Postavke.ResourceFile.resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Engleski.
        /// </summary>
        internal static string English
        {
            get
            {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fracuski.
        /// </summary>
        internal static string French
        {
            get
            {
                return ResourceManager.GetString("French", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nemacki.
        /// </summary>
        internal static string German
        {
            get
            {
                return ResourceManager.GetString("German", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Spanski.
        /// </summary>
        internal static string Spanish
        {
            get
            {
                return ResourceManager.GetString("Spanish", resourceCulture);
            }
        }
    }
    #endregion
}
