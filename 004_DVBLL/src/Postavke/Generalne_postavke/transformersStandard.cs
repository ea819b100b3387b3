/*
 * Holds one named transformer standard as plain string settings. It has three phases and a neutral
 * for each of the primary, secondary and tertiary sides, plus a lock flag. Each property is a bare
 * getter and setter over its field, so strings start null and no value is validated or parsed.
 */
namespace ZALRINIA.BLL.Postavke.Generalne_postavke
{
    public class transformersStandard
    {

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// The primary neutral is named PrimaryNeutra, unlike SecondaryNeutral and TertiaryNeutral,
        /// so code that maps fields by name must use that spelling.
        /// </summary>
        private string primaryPhase1;

        public string PrimaryPhase1
        {
            get { return primaryPhase1; }
            set { primaryPhase1 = value; }
        }
        private string primaryPhase2;

        public string PrimaryPhase2
        {
            get { return primaryPhase2; }
            set { primaryPhase2 = value; }
        }
        private string primaryPhase3;

        public string PrimaryPhase3
        {
            get { return primaryPhase3; }
            set { primaryPhase3 = value; }
        }
        private string primaryNeutra;

        public string PrimaryNeutra
        {
            get { return primaryNeutra; }
            set { primaryNeutra = value; }
        }
        /// <summary>
        /// Secondary values are set separately from the primary ones; nothing here derives one side
        /// from another.
        /// </summary>
        private string secondaryPhase1;

        public string SecondaryPhase1
        {
            get { return secondaryPhase1; }
            set { secondaryPhase1 = value; }
        }
        private string secondaryPhase2;

        public string SecondaryPhase2
        {
            get { return secondaryPhase2; }
            set { secondaryPhase2 = value; }
        }
        private string secondaryPhase3;

        public string SecondaryPhase3
        {
            get { return secondaryPhase3; }
            set { secondaryPhase3 = value; }
        }
        private string secondaryNeutral;

        public string SecondaryNeutral
        {
            get { return secondaryNeutral; }
            set { secondaryNeutral = value; }
        }
        /// <summary>
        /// Tertiary values are independent of the other sides, and leaving them unset keeps them
        /// null.
        /// </summary>
        private string tertiaryPhase1;

        public string TertiaryPhase1
        {
            get { return tertiaryPhase1; }
            set { tertiaryPhase1 = value; }
        }
        private string tertiaryPhase2;

        public string TertiaryPhase2
        {
            get { return tertiaryPhase2; }
            set { tertiaryPhase2 = value; }
        }
        private string tertiaryPhase3;

        public string TertiaryPhase3
        {
            get { return tertiaryPhase3; }
            set { tertiaryPhase3 = value; }
        }
        private string tertiaryNeutral;

        public string TertiaryNeutral
        {
            get { return tertiaryNeutral; }
            set { tertiaryNeutral = value; }
        }
        /// <summary>
        /// LockEditing is stored only; the setters above still change values while it is true.
        /// </summary>
        private bool lockEditing;

        public bool LockEditing
        {
            get { return lockEditing; }
            set { lockEditing = value; }
        }
    }
}
