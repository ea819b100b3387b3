/*
 * Holds one named circuit breaker standard as plain settings. It has a name, a phase name and four
 * main contact strings for each of three phases, and a flag for locking edits. Every property just
 * reads or writes its backing field, with no checks or change notification, so all strings stay
 * null until they are set.
 */
namespace ZALRINIA.BLL.Postavke.Generalne_postavke
{
    public class circuitBreakerStandards
    {

        /// <summary>
        /// Name is not checked here for emptiness or uniqueness among standards.
        /// </summary>
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Phase1Name labels the group of Phase1_mainContact fields that follows. Phase2 and Phase3
        /// repeat the same layout with their own fields.
        /// </summary>
        private string phase1Name;

        public string Phase1Name
        {
            get { return phase1Name; }
            set { phase1Name = value; }
        }
        /// <summary>
        /// Contact values are kept as strings and nothing here parses them, so any numeric meaning
        /// belongs to the code that reads them.
        /// </summary>
        private string phase1_mainContact1;

        public string Phase1_mainContact1
        {
            get { return phase1_mainContact1; }
            set { phase1_mainContact1 = value; }
        }
        private string phase1_mainContact2;

        public string Phase1_mainContact2
        {
            get { return phase1_mainContact2; }
            set { phase1_mainContact2 = value; }
        }
        private string phase1_mainContact3;

        public string Phase1_mainContact3
        {
            get { return phase1_mainContact3; }
            set { phase1_mainContact3 = value; }
        }
        private string phase1_mainContact4;

        public string Phase1_mainContact4
        {
            get { return phase1_mainContact4; }
            set { phase1_mainContact4 = value; }
        }
        /// <summary>
        /// The second phase group is independent of the first; setting one phase never copies
        /// values into another.
        /// </summary>
        private string phase2Name;

        public string Phase2Name
        {
            get { return phase2Name; }
            set { phase2Name = value; }
        }
        private string phase2_mainContact1;

        public string Phase2_mainContact1
        {
            get { return phase2_mainContact1; }
            set { phase2_mainContact1 = value; }
        }
        private string phase2_mainContact2;

        public string Phase2_mainContact2
        {
            get { return phase2_mainContact2; }
            set { phase2_mainContact2 = value; }
        }
        private string phase2_mainContact3;

        public string Phase2_mainContact3
        {
            get { return phase2_mainContact3; }
            set { phase2_mainContact3 = value; }
        }
        private string phase2_mainContact4;

        public string Phase2_mainContact4
        {
            get { return phase2_mainContact4; }
            set { phase2_mainContact4 = value; }
        }
        /// <summary>
        /// The third phase group closes the set; each of the twelve contact properties has its own
        /// backing field.
        /// </summary>
        private string phase3Name;

        public string Phase3Name
        {
            get { return phase3Name; }
            set { phase3Name = value; }
        }
        private string phase3_mainContact1;

        public string Phase3_mainContact1
        {
            get { return phase3_mainContact1; }
            set { phase3_mainContact1 = value; }
        }
        private string phase3_mainContact2;

        public string Phase3_mainContact2
        {
            get { return phase3_mainContact2; }
            set { phase3_mainContact2 = value; }
        }
        private string phase3_mainContact3;

        public string Phase3_mainContact3
        {
            get { return phase3_mainContact3; }
            set { phase3_mainContact3 = value; }
        }
        private string phase3_mainContact4;

        public string Phase3_mainContact4
        {
            get { return phase3_mainContact4; }
            set { phase3_mainContact4 = value; }
        }
        /// <summary>
        /// LockEditing is only stored. The setters in this class still change values while it is
        /// true, so any locking must be enforced by callers.
        /// </summary>
        private bool lockEditing;

        public bool LockEditing
        {
            get { return lockEditing; }
            set { lockEditing = value; }
        }
    }
}
