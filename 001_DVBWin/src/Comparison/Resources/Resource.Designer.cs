namespace ZALRINIA.Aplikacija.Comparison.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALRINIA.Aplikacija.Comparison.Resources.Resource", typeof(Resource).Assembly);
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
        
        internal static string appearanceSettings {
            get {
                return ResourceManager.GetString("appearanceSettings", resourceCulture);
            }
        }
        
        internal static string AvgDeviation {
            get {
                return ResourceManager.GetString("AvgDeviation", resourceCulture);
            }
        }
        
        internal static string cantLoadMessage {
            get {
                return ResourceManager.GetString("cantLoadMessage", resourceCulture);
            }
        }
        
        internal static string cellEndVoltage {
            get {
                return ResourceManager.GetString("cellEndVoltage", resourceCulture);
            }
        }
        
        internal static string cellResultTitle {
            get {
                return ResourceManager.GetString("cellResultTitle", resourceCulture);
            }
        }
        
        internal static string cellVoltage {
            get {
                return ResourceManager.GetString("cellVoltage", resourceCulture);
            }
        }
        
        internal static string columnNameDate {
            get {
                return ResourceManager.GetString("columnNameDate", resourceCulture);
            }
        }
        
        internal static string columnNameFile {
            get {
                return ResourceManager.GetString("columnNameFile", resourceCulture);
            }
        }
        
        internal static string columnNameName {
            get {
                return ResourceManager.GetString("columnNameName", resourceCulture);
            }
        }
        
        internal static string columnNameTime {
            get {
                return ResourceManager.GetString("columnNameTime", resourceCulture);
            }
        }
        
        internal static string columnNameUnit {
            get {
                return ResourceManager.GetString("columnNameUnit", resourceCulture);
            }
        }
        
        internal static string columnNameValue {
            get {
                return ResourceManager.GetString("columnNameValue", resourceCulture);
            }
        }
        
        internal static string comparisonTitle {
            get {
                return ResourceManager.GetString("comparisonTitle", resourceCulture);
            }
        }
        
        internal static string cursorDataUnit {
            get {
                return ResourceManager.GetString("cursorDataUnit", resourceCulture);
            }
        }
        
        internal static string endVoltage {
            get {
                return ResourceManager.GetString("endVoltage", resourceCulture);
            }
        }
        
        internal static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        internal static string FileTypeForDialog {
            get {
                return ResourceManager.GetString("FileTypeForDialog", resourceCulture);
            }
        }
        
        internal static string legend {
            get {
                return ResourceManager.GetString("legend", resourceCulture);
            }
        }
        
        internal static string maxCellVoltage {
            get {
                return ResourceManager.GetString("maxCellVoltage", resourceCulture);
            }
        }
        
        internal static string MaxDeviation {
            get {
                return ResourceManager.GetString("MaxDeviation", resourceCulture);
            }
        }
        
        internal static string MaxResistance {
            get {
                return ResourceManager.GetString("MaxResistance", resourceCulture);
            }
        }
        
        internal static string minCellVoltage {
            get {
                return ResourceManager.GetString("minCellVoltage", resourceCulture);
            }
        }
        
        internal static string MinResistance {
            get {
                return ResourceManager.GetString("MinResistance", resourceCulture);
            }
        }
        
        internal static string notCompatibleResultsMessage {
            get {
                return ResourceManager.GetString("notCompatibleResultsMessage", resourceCulture);
            }
        }
        
        internal static string ocVoltage {
            get {
                return ResourceManager.GetString("ocVoltage", resourceCulture);
            }
        }
        
        internal static string plateuVoltage {
            get {
                return ResourceManager.GetString("plateuVoltage", resourceCulture);
            }
        }
        
        internal static string power {
            get {
                return ResourceManager.GetString("power", resourceCulture);
            }
        }
        
        internal static string refDeviation {
            get {
                return ResourceManager.GetString("refDeviation", resourceCulture);
            }
        }
        
        internal static string resistance {
            get {
                return ResourceManager.GetString("resistance", resourceCulture);
            }
        }
        
        internal static string StringAvgResistance {
            get {
                return ResourceManager.GetString("StringAvgResistance", resourceCulture);
            }
        }
        
        internal static string stringVoltage {
            get {
                return ResourceManager.GetString("stringVoltage", resourceCulture);
            }
        }
        
        internal static string tabCells {
            get {
                return ResourceManager.GetString("tabCells", resourceCulture);
            }
        }
        
        internal static string tabDischarge {
            get {
                return ResourceManager.GetString("tabDischarge", resourceCulture);
            }
        }
        
        internal static string testCapacity {
            get {
                return ResourceManager.GetString("testCapacity", resourceCulture);
            }
        }
        
        internal static string testCurrent {
            get {
                return ResourceManager.GetString("testCurrent", resourceCulture);
            }
        }
        
        internal static string testDuration {
            get {
                return ResourceManager.GetString("testDuration", resourceCulture);
            }
        }
        
        internal static string totalCurrent {
            get {
                return ResourceManager.GetString("totalCurrent", resourceCulture);
            }
        }
        
        internal static string troughVoltage {
            get {
                return ResourceManager.GetString("troughVoltage", resourceCulture);
            }
        }
        
        internal static string voltage {
            get {
                return ResourceManager.GetString("voltage", resourceCulture);
            }
        }
        
        internal static string warningTestFormatMessage {
            get {
                return ResourceManager.GetString("warningTestFormatMessage", resourceCulture);
            }
        }
    }
}
