/*
 * Holds optional report header content: an enabled flag, company, address, contact, comment and
 * alert text, a flag for showing the logo, and the logo image as raw bytes.
 */
using System;
using System.Runtime.Serialization;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.TableClasses
{
    [Serializable]
    public class ReportHeaders
    {
        public bool enabled { get; set; }
        public string company_name { get; set; }
        public string address { get; set; }
        public string contact { get; set; }
        public string comments { get; set; }
        public string alerts { get; set; }
        public bool logo_shown { get; set; }
        public byte[] logo { get; set; }

        public ReportHeaders()
        {
            this.enabled = false;
            this.company_name = "";
            this.address = "";
            this.contact = "";
            this.comments = "";
            this.logo_shown = false;
            this.alerts = "";

        }
        /// <summary>
        /// Formatter deserialization skips the constructor, so this hook restores the same
        /// empty-string and false defaults before stored values are applied. The logo is left null
        /// both here and in the constructor.
        /// </summary>
        [System.Runtime.Serialization.OnDeserializing]
        private void SetDefault(StreamingContext sc)
        {
            this.enabled = false;
            this.company_name = "";
            this.address = "";
            this.contact = "";
            this.alerts = "";
            this.comments = "";
            this.logo_shown = false;
        }
    }
}
