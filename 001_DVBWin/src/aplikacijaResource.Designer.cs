namespace ZALRINIA.Aplikacija {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written from its callers (GlavniDijalog, generalSettings, ScanViewSettings, CellTrending, BLUPanel, CRViewer,
    // NewBattery, ImportBVSLogSelect); the texts are in aplikacijaResource.resx beside it.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class aplikacijaResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal aplikacijaResource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALRINIA.Aplikacija.aplikacijaResource", typeof(aplikacijaResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _15_128x128 {
            get {
                object obj = ResourceManager.GetObject("_15_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _7_128x128 {
            get {
                object obj = ResourceManager.GetObject("_7_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _7_128x128_cb {
            get {
                object obj = ResourceManager.GetObject("_7_128x128_cb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap auditoria_150x150 {
            get {
                object obj = ResourceManager.GetObject("auditoria_150x150", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bullet_blue {
            get {
                object obj = ResourceManager.GetObject("bullet_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bullet_grey {
            get {
                object obj = ResourceManager.GetObject("bullet_grey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CD_48 {
            get {
                object obj = ResourceManager.GetObject("CD_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No device found.
        /// </summary>
        internal static string DeviceSelectionNoDevice {
            get {
                return ResourceManager.GetString("DeviceSelectionNoDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FullScreenIconmala {
            get {
                object obj = ResourceManager.GetObject("FullScreenIconmala", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 0.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_0 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_8 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_A {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_A1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_A1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_A2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_A2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_A3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_A3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_A4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_A4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ABC.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_ABC {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_ABC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_B {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_B1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_B1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_B2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_B2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_B3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_B3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_B4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_B4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_C {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_C1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_C1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_C2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_C2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_C3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_C3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_C4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_C4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_L1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_L1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_L2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_L2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_L3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_L3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_R {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_R", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_S {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_T {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_U {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_U", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_U1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_U1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_U2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_U2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_U3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_U3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_U4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_U4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UVW.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_UVW {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_UVW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_V {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_V1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_V1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_V2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_V2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_V3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_V3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_V4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_V4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_W {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_W", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_W1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_W1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_W2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_W2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_W3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_W3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreaker_W4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreaker_W4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 01.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_01 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 02.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_02 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 03.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_03 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 04.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_04 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 048.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_048 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_048", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 41.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_41 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_41", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 42.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_42 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_42", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 43.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_43 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_43", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 44.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_44 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_44", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 81.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_81 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_81", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 82.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_82 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_82", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 83.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_83 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_83", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 84.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_84 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_84", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L11.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L11 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L12.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L12 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L13.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L13 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L14.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L14 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L1L2L3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L1L2L3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L1L2L3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L21.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L21 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L22.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L22 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L23.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L23 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L24.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L24 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L24", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L31.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L31 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L31", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L32.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L32 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L32", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L33.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L33 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L33", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L34.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_L34 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_L34", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_R1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_R1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_R2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_R2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_R3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_R3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_R4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_R4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RST.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_RST {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_RST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_S1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_S1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_S2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_S2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_S3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_S3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_S4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_S4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T1.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_T1 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_T1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T2.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_T2 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_T2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T3.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_T3 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_T3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T4.
        /// </summary>
        internal static string GeneralSettings_CircuitBreakers_T4 {
            get {
                return ResourceManager.GetString("GeneralSettings_CircuitBreakers_T4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        internal static string GeneralSettings_Custom {
            get {
                return ResourceManager.GetString("GeneralSettings_Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IEC.
        /// </summary>
        internal static string GeneralSettings_IEC {
            get {
                return ResourceManager.GetString("GeneralSettings_IEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IEEE.
        /// </summary>
        internal static string GeneralSettings_IEEE {
            get {
                return ResourceManager.GetString("GeneralSettings_IEEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A.
        /// </summary>
        internal static string GeneralSettings_Transformers_A {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to a1.
        /// </summary>
        internal static string GeneralSettings_Transformers_a1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_a1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to a2.
        /// </summary>
        internal static string GeneralSettings_Transformers_a2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_a2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ABC.
        /// </summary>
        internal static string GeneralSettings_Transformers_ABC {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_ABC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B.
        /// </summary>
        internal static string GeneralSettings_Transformers_B {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to b1.
        /// </summary>
        internal static string GeneralSettings_Transformers_b1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_b1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to b11.
        /// </summary>
        internal static string GeneralSettings_Transformers_b11 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_b11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to b2.
        /// </summary>
        internal static string GeneralSettings_Transformers_b2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_b2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to b22.
        /// </summary>
        internal static string GeneralSettings_Transformers_b22 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_b22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to C.
        /// </summary>
        internal static string GeneralSettings_Transformers_C {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to c1.
        /// </summary>
        internal static string GeneralSettings_Transformers_c1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_c1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to c2.
        /// </summary>
        internal static string GeneralSettings_Transformers_c2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_c2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        internal static string GeneralSettings_Transformers_Custom {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H0.
        /// </summary>
        internal static string GeneralSettings_Transformers_H0 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_H0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H1.
        /// </summary>
        internal static string GeneralSettings_Transformers_H1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_H1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H2.
        /// </summary>
        internal static string GeneralSettings_Transformers_H2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_H2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H3.
        /// </summary>
        internal static string GeneralSettings_Transformers_H3 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_H3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HXY.
        /// </summary>
        internal static string GeneralSettings_Transformers_HXY {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_HXY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to N.
        /// </summary>
        internal static string GeneralSettings_Transformers_N {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_N", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to n1.
        /// </summary>
        internal static string GeneralSettings_Transformers_n1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_n1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to n2.
        /// </summary>
        internal static string GeneralSettings_Transformers_n2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_n2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to R.
        /// </summary>
        internal static string GeneralSettings_Transformers_R {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_R", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to r1.
        /// </summary>
        internal static string GeneralSettings_Transformers_r1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_r1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to r2.
        /// </summary>
        internal static string GeneralSettings_Transformers_r2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_r2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RST.
        /// </summary>
        internal static string GeneralSettings_Transformers_RST {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_RST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RYB.
        /// </summary>
        internal static string GeneralSettings_Transformers_RYB {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_RYB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        internal static string GeneralSettings_Transformers_S {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s1.
        /// </summary>
        internal static string GeneralSettings_Transformers_s1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_s1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s2.
        /// </summary>
        internal static string GeneralSettings_Transformers_s2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_s2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T.
        /// </summary>
        internal static string GeneralSettings_Transformers_T {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_T", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to t1.
        /// </summary>
        internal static string GeneralSettings_Transformers_t1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_t1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to t2.
        /// </summary>
        internal static string GeneralSettings_Transformers_t2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_t2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U.
        /// </summary>
        internal static string GeneralSettings_Transformers_U {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_U", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to u1.
        /// </summary>
        internal static string GeneralSettings_Transformers_u1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_u1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to u2.
        /// </summary>
        internal static string GeneralSettings_Transformers_u2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_u2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UVW.
        /// </summary>
        internal static string GeneralSettings_Transformers_UVW {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_UVW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        internal static string GeneralSettings_Transformers_V {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to v1.
        /// </summary>
        internal static string GeneralSettings_Transformers_v1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_v1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to v2.
        /// </summary>
        internal static string GeneralSettings_Transformers_v2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_v2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to W.
        /// </summary>
        internal static string GeneralSettings_Transformers_W {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_W", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to w1.
        /// </summary>
        internal static string GeneralSettings_Transformers_w1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_w1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to w2.
        /// </summary>
        internal static string GeneralSettings_Transformers_w2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_w2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X0.
        /// </summary>
        internal static string GeneralSettings_Transformers_X0 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_X0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X1.
        /// </summary>
        internal static string GeneralSettings_Transformers_X1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_X1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X2.
        /// </summary>
        internal static string GeneralSettings_Transformers_X2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_X2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X3.
        /// </summary>
        internal static string GeneralSettings_Transformers_X3 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_X3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y.
        /// </summary>
        internal static string GeneralSettings_Transformers_Y {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y0.
        /// </summary>
        internal static string GeneralSettings_Transformers_Y0 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_Y0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y1.
        /// </summary>
        internal static string GeneralSettings_Transformers_Y1 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_Y1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to y11.
        /// </summary>
        internal static string GeneralSettings_Transformers_y11 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_y11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y2.
        /// </summary>
        internal static string GeneralSettings_Transformers_Y2 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_Y2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to y22.
        /// </summary>
        internal static string GeneralSettings_Transformers_y22 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_y22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y3.
        /// </summary>
        internal static string GeneralSettings_Transformers_Y3 {
            get {
                return ResourceManager.GetString("GeneralSettings_Transformers_Y3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Hz.
        /// </summary>
        internal static string GeneralSettings_Units_50Hz {
            get {
                return ResourceManager.GetString("GeneralSettings_Units_50Hz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 60 Hz.
        /// </summary>
        internal static string GeneralSettings_Units_60Hz {
            get {
                return ResourceManager.GetString("GeneralSettings_Units_60Hz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to °C.
        /// </summary>
        internal static string GeneralSettings_Units_C {
            get {
                return ResourceManager.GetString("GeneralSettings_Units_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to °F.
        /// </summary>
        internal static string GeneralSettings_Units_F {
            get {
                return ResourceManager.GetString("GeneralSettings_Units_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to inch.
        /// </summary>
        internal static string GeneralSettings_Units_inch {
            get {
                return ResourceManager.GetString("GeneralSettings_Units_inch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mm.
        /// </summary>
        internal static string GeneralSettings_Units_mm {
            get {
                return ResourceManager.GetString("GeneralSettings_Units_mm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap graphPoints {
            get {
                object obj = ResourceManager.GetObject("graphPoints", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Help_48 {
            get {
                object obj = ResourceManager.GetObject("Help_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open result file.
        /// </summary>
        internal static string MainOpenFile {
            get {
                return ResourceManager.GetString("MainOpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Pan_icon1 {
            get {
                object obj = ResourceManager.GetObject("Pan_icon1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Save1 {
            get {
                object obj = ResourceManager.GetObject("Save1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap save_merge {
            get {
                object obj = ResourceManager.GetObject("save_merge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Tools_64 {
            get {
                object obj = ResourceManager.GetObject("Tools_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Zoom_in_32 {
            get {
                object obj = ResourceManager.GetObject("Zoom_in_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Zoom_out_32 {
            get {
                object obj = ResourceManager.GetObject("Zoom_out_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
