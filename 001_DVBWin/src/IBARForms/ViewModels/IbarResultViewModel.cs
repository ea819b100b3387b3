/*
 * A selectable row for a test list that holds the test number, the date and a display label for
 * the test mode.
 */
using System;

namespace ZALRINIA.Aplikacija.IBARForms.ViewModels
{
    public class IbarResultViewModel
    {
        public bool Selected { get; set; }
        public string TestNo { get; set; }
        public DateTime Date { get; set; }
        public string TestMode { get; set; }
        public IbarResultViewModel(string testNumber, string testMode, DateTime date)
        {
            TestNo = testNumber;
            Date = date;
            // Codes map to labels, for example UR becomes "U + R". Any other code returns early
            // and leaves TestMode null.
            switch (testMode)
            {
                case "U": TestMode = "U"; break;
                case "UR": TestMode = "U + R"; break;
                case "UG": TestMode = "U + G"; break;
                default: return;
            }
        }
    }
}
