/*
 * Builds labels for pairs of connection points, read from the application settings, for three
 * groups: primary, secondary and tertiary. A label joins two names with " - ", so "L1" and "N"
 * become "L1 - N". The side "N/A" keeps the text "N/A" itself. ListaKonekcija returns the full set
 * of choices: one "N/A" entry, then all six pairings of phases 1, 2 and 3 and neutral for each
 * group, 19 entries in total.
 */
using System;
using System.Collections.Generic;

namespace ZALRINIA.Aplikacija.Podesavanje
{
    public class KonekcijeSettings
    {
        /******************************************************************/
        /************************ Konektovane Komb ************************/
        string _oznaka = "";
        public KonekcijeSettings() { }
        /// <summary>
        /// The side match is exact and case-sensitive. The casts do not change the comparison,
        /// because == on strings compares by value. All three groups use the same label format and
        /// differ only in which settings are passed in.
        /// </summary>
        public KonekcijeSettings(String komb1, string komb2, string side)
        {
            if ((String)side == "N/A") _oznaka = side;
            if ((String)side == "prim") _oznaka = komb1 + " - " + komb2;
            if ((String)side == "sec") _oznaka = komb1 + " - " + komb2;
            if ((String)side == "ter") _oznaka = komb1 + " - " + komb2;
        }
        public string Oznaka
        { 
            get{return _oznaka; }
            set{ _oznaka = value; }
        }

        /// <summary>
        /// Each access builds a new list and reads the current settings values, so settings changed
        /// in the meantime appear on the next access. The instance's own Oznaka plays no part in
        /// the result.
        /// </summary>
        public List<KonekcijeSettings> ListaKonekcija
        {
            get
            {
                return new List<KonekcijeSettings>()
                {
                    new KonekcijeSettings("","", "N/A"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Primary_Phase1,Properties.Settings.Default.GeneralSettings_T_Primary_Phase2, "prim"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Primary_Phase1,Properties.Settings.Default.GeneralSettings_T_Primary_Phase3, "prim"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Primary_Phase1,Properties.Settings.Default.GeneralSettings_T_Primary_Neutral, "prim"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Primary_Phase2,Properties.Settings.Default.GeneralSettings_T_Primary_Phase3, "prim"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Primary_Phase2,Properties.Settings.Default.GeneralSettings_T_Primary_Neutral, "prim"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Primary_Phase3,Properties.Settings.Default.GeneralSettings_T_Primary_Neutral, "prim"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Secondary_Phase1,Properties.Settings.Default.GeneralSettings_T_Secondary_Phase2, "sec"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Secondary_Phase1,Properties.Settings.Default.GeneralSettings_T_Secondary_Phase3, "sec"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Secondary_Phase1,Properties.Settings.Default.GeneralSettings_T_Secondary_Neutral, "sec"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Secondary_Phase2,Properties.Settings.Default.GeneralSettings_T_Secondary_Phase3, "sec"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Secondary_Phase2,Properties.Settings.Default.GeneralSettings_T_Secondary_Neutral, "sec"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Secondary_Phase3,Properties.Settings.Default.GeneralSettings_T_Secondary_Neutral, "sec"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase1,Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase2, "ter"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase1,Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase3, "ter"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase1,Properties.Settings.Default.GeneralSettings_T_Tertiary_Neutral, "ter"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase2,Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase3, "ter"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase2,Properties.Settings.Default.GeneralSettings_T_Tertiary_Neutral, "ter"),
                    new KonekcijeSettings(Properties.Settings.Default.GeneralSettings_T_Tertiary_Phase3,Properties.Settings.Default.GeneralSettings_T_Tertiary_Neutral, "ter")
                };
            }
        }
    }
}
