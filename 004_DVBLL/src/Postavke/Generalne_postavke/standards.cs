/*
 * Groups one named set of standards. It holds lists of transformer and circuit breaker standards,
 * option lists of frequency, temperature and length strings, an int selection for each option
 * list, and a lock flag. All properties pass straight through to their fields, so the lists start
 * null and must be assigned before use.
 */
using System.Collections.Generic;

namespace ZALRINIA.BLL.Postavke.Generalne_postavke
{
    public class standards
    {

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private List<transformersStandard> transformers;

        public List<transformersStandard> Transformers
        {
            get { return transformers; }
            set { transformers = value; }
        }
        private List<circuitBreakerStandards> circuitBreakers;

        public List<circuitBreakerStandards> CircuitBreakers
        {
            get { return circuitBreakers; }
            set { circuitBreakers = value; }
        }
        private List<string> frequency;

        public List<string> Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }
        
        /// <summary>
        /// The three Selected values start at 0 and are not checked against their lists here, so
        /// any int is stored as given.
        /// </summary>
        private int selectedFreq;

        public int SelectedFreq
        {
            get { return selectedFreq; }
            set { selectedFreq = value; }
        }
        private int selectedTemp;

        public int SelectedTemp
        {
            get { return selectedTemp; }
            set { selectedTemp = value; }
        }
        private int selectedLength;

        public int SelectedLength
        {
            get { return selectedLength; }
            set { selectedLength = value; }
        }
        private List<string> temperature;

        public List<string> Temperature
        {
            get { return temperature; }
            set { temperature = value; }
        }
        private List<string> length;

        public List<string> Length
        {
            get { return length; }
            set { length = value; }
        }
        /// <summary>
        /// LockEditing is only stored; nothing in this class blocks edits while it is set.
        /// </summary>
        private bool lockEditing;

        public bool LockEditing
        {
            get { return lockEditing; }
            set { lockEditing = value; }
        }
        
    }
    
}
