using System.Data;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// Podesavanja profila praznjenja koja LoadProfileView vraca formi BATForm:
    /// nacin profila (struja, snaga, otpornost), vreme kraja i alarma iz poslednjeg uzorka i tabela profila.
    /// </summary>
    public class ProfileSettings
    {
        /// <summary>
        /// The three mode flags are independent, and nothing here stops more than one from being
        /// set.
        /// </summary>
        public bool CurrentMode { get; set; }
        public bool PowerMode { get; set; }
        public bool ResistanceMode { get; set; }

        /// <summary>
        /// Time parts are stored separately with no range check, so 90 minutes stays 90.
        /// </summary>
        public int End_time_Hours { get; set; }
        public int End_time_Minutes { get; set; }
        public int End_time_Seconds { get; set; }

        public int New_alarm_time_Hours { get; set; }
        public int New_alarm_time_Minutes { get; set; }
        public int New_alarm_time_Seconds { get; set; }

        public DataTable DataTable { get; set; }
    }
}
