/*
 * Sets up a settings dialog where the user picks a language, a standard and three units, and saves
 * the choices in Settings.Default as combo-box positions plus a language code. The constructor
 * builds the list of standards and binds it and the unit lists to their combo boxes, then open
 * restores the saved positions. The Load event then binds the language list and selects the saved
 * language. When the user commits the first or second standard, the unit combos jump to fixed
 * positions. On OK the user is asked to confirm, and save writes the current selections back; the
 * Cancel button closes without writing, and the transformer and circuit-breaker loaders add to
 * whichever standard singleStandard holds at the time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZALRINIA.BLL.Postavke;
using System.Resources;
using ZALRINIA.Aplikacija.Properties;
using ZALRINIA.BLL.Postavke.Generalne_postavke;

namespace ZALRINIA.Aplikacija.Podesavanje
{
    public partial class generalSettings : Form
    {
        /// <summary>
        /// Holds the standard most recently created by loadIEEEStandards, loadIECStandard or
        /// loadCustomStandard. After the constructor it refers to the Custom entry. Every
        /// loadTransformer* and loadCircuitBreaker* method adds to this object's collections, so
        /// their output goes to whichever standard was built last.
        /// </summary>
        private standards singleStandard;

        /// <summary>
        /// Backs comboBoxStandard. The constructor adds IEEE, then IEC, then Custom, which fixes
        /// the positions 0, 1 and 2. Those positions are what GeneralSettings_SelectedStandard
        /// stores and what comboBoxStandard_SelectionChangeCommitted tests, so reordering the
        /// loader calls changes what a saved value means.
        /// </summary>
        List<standards> standards = new List<standards>();
        /// <summary>
        /// Backs comboBoxFrequency. Only the selected position is persisted, never the text, so the
        /// order of the Add calls is part of the stored format.
        /// </summary>
        List<string> frequency = new List<string>();
        /// <summary>
        /// Backs comboBoxTemperature; as with frequency, position 0 is the first entry added and
        /// only that position is stored.
        /// </summary>
        List<string> temperature = new List<string>();
        /// <summary>
        /// Backs comboBoxLength; position 0 is the mm resource and position 1 the inch resource.
        /// </summary>
        List<string> length = new List<string>();
        
        /// <summary>
        /// The order of the calls matters. The standards must exist before loadStandards binds
        /// them, and each combo must be bound before open assigns its SelectedIndex, because
        /// ComboBox throws ArgumentOutOfRangeException for an index at or past its item count.
        /// </summary>
        public generalSettings()
        {
            InitializeComponent();

            // Each of these three calls overwrites singleStandard, so afterwards it refers to the
            // Custom standard.
            loadIEEEStandards();
            loadIECStandard();
            loadCustomStandard();

            loadStandards();

            loadStandardToTextBoxes();

            // Each loader adds two resource strings to its list and binds that list; none of them
            // sets a selection, which is left to open.
            loadFrequency();
            loadTemperature();
            loadLength();
            
            // This runs before the Load event, so the standard and unit selections are restored
            // while the language list is still unbound; generalSettings_Load fills and selects
            // that list later.
            open();
        }

        /// <summary>
        /// Creates the standard named by GeneralSettings_IEEE with LockEditing false, keeps it in
        /// singleStandard and adds it to the list. Because it is called first, it takes position 0
        /// in comboBoxStandard.
        /// </summary>
        private void loadIEEEStandards()
        {
            singleStandard = new standards();
            singleStandard.LockEditing = false;
            singleStandard.Name = aplikacijaResource.GeneralSettings_IEEE;

            standards.Add(singleStandard);
        }

        /// <summary>
        /// Same steps for the IEC standard, which lands at position 1 because the constructor calls
        /// it second.
        /// </summary>
        private void loadIECStandard()
        {
            singleStandard = new standards();
            singleStandard.LockEditing = false;
            singleStandard.Name = aplikacijaResource.GeneralSettings_IEC;
            standards.Add(singleStandard);
        }

        /// <summary>
        /// This is the only one of the three standards created with LockEditing true. Called last,
        /// it takes position 2, which has no branch in comboBoxStandard_SelectionChangeCommitted,
        /// so choosing it leaves the units as they are.
        /// </summary>
        private void loadCustomStandard()
        {
            singleStandard = new standards();
            singleStandard.LockEditing = true;
            singleStandard.Name = aplikacijaResource.GeneralSettings_Custom;
            standards.Add(singleStandard);
        }

        /// <summary>
        /// Binds the shared standards list and shows each item's Name. open and
        /// comboBoxStandard_SelectionChangeCommitted call this again, each time with the same list
        /// instance.
        /// </summary>
        private void loadStandards()
        {
            comboBoxStandard.DataSource = standards;
            // DisplayMember is a property name looked up on the bound items at run time, so
            // renaming the Name property of standards is not caught by the compiler.
            comboBoxStandard.DisplayMember = "Name";
        }

        /// <summary>
        /// Builds one naming set for transformer terminals from resource strings: primary,
        /// secondary and tertiary windings, each with three phase labels and a neutral label. The
        /// set is added to singleStandard.Transformers, so its owner is whatever standard
        /// singleStandard holds when this is called.
        /// </summary>
        private void loadTransformerHXY()
        {
            transformersStandard transformerHXYStandard = new transformersStandard();

            transformerHXYStandard.Name = aplikacijaResource.GeneralSettings_Transformers_HXY;
            transformerHXYStandard.PrimaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_H1;
            transformerHXYStandard.PrimaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_H2;
            transformerHXYStandard.PrimaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_H3;
            transformerHXYStandard.PrimaryNeutra = aplikacijaResource.GeneralSettings_Transformers_H0;
            transformerHXYStandard.SecondaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_X1;
            transformerHXYStandard.SecondaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_X2;
            transformerHXYStandard.SecondaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_X3;
            transformerHXYStandard.SecondaryNeutral = aplikacijaResource.GeneralSettings_Transformers_X0;
            transformerHXYStandard.TertiaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_Y1;
            transformerHXYStandard.TertiaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_Y2;
            transformerHXYStandard.TertiaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_Y3;
            transformerHXYStandard.TertiaryNeutral = aplikacijaResource.GeneralSettings_Transformers_Y0;
            transformerHXYStandard.LockEditing = false;

            // Adds to the collection of the current singleStandard; calling this before any
            // load*Standard method would find singleStandard still null.
            singleStandard.Transformers.Add(transformerHXYStandard);
        }

        /// <summary>
        /// Builds the ABC set with the same layout as loadTransformerHXY. The primary neutral comes
        /// from GeneralSettings_Transformers_N. The secondary and tertiary neutrals come from the
        /// n1 and n2 resources, which the UVW, RYB and RST loaders also use.
        /// </summary>
        private void loadTransformerABC()
        {
            transformersStandard transformerHXYStandard = new transformersStandard();

            transformerHXYStandard.Name = aplikacijaResource.GeneralSettings_Transformers_ABC;
            transformerHXYStandard.PrimaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_A;
            transformerHXYStandard.PrimaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_B;
            transformerHXYStandard.PrimaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_C;
            transformerHXYStandard.PrimaryNeutra = aplikacijaResource.GeneralSettings_Transformers_N;
            transformerHXYStandard.SecondaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_a1;
            transformerHXYStandard.SecondaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_b1;
            transformerHXYStandard.SecondaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_c1;
            transformerHXYStandard.SecondaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n1;
            transformerHXYStandard.TertiaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_a2;
            transformerHXYStandard.TertiaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_b2;
            transformerHXYStandard.TertiaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_c2;
            transformerHXYStandard.TertiaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n2;
            transformerHXYStandard.LockEditing = false;

            singleStandard.Transformers.Add(transformerHXYStandard);
        }

        /// <summary>
        /// Builds the UVW set. Only the phase letters differ from the ABC set; the three neutral
        /// labels use the same resources.
        /// </summary>
        private void loadTransformerUVW()
        {
            transformersStandard transformerHXYStandard = new transformersStandard();
            
            transformerHXYStandard.Name = aplikacijaResource.GeneralSettings_Transformers_UVW;
            transformerHXYStandard.PrimaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_U;
            transformerHXYStandard.PrimaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_V;
            transformerHXYStandard.PrimaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_W;
            transformerHXYStandard.PrimaryNeutra = aplikacijaResource.GeneralSettings_Transformers_N;
            transformerHXYStandard.SecondaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_u1;
            transformerHXYStandard.SecondaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_v1;
            transformerHXYStandard.SecondaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_w1;
            transformerHXYStandard.SecondaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n1;
            transformerHXYStandard.TertiaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_u2;
            transformerHXYStandard.TertiaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_v2;
            transformerHXYStandard.TertiaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_w2;
            transformerHXYStandard.TertiaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n2;
            transformerHXYStandard.LockEditing = false;

            singleStandard.Transformers.Add(transformerHXYStandard);
        }

        /// <summary>
        /// Builds the RYB set. PrimaryPhase3 uses GeneralSettings_Transformers_B, the resource that
        /// loadTransformerABC assigns to PrimaryPhase2. The second and third secondary phases use
        /// the y11 and b11 keys, and the tertiary ones use y22 and b22.
        /// </summary>
        private void loadTransformerRYB()
        {
            transformersStandard transformerHXYStandard = new transformersStandard();

            transformerHXYStandard.Name = aplikacijaResource.GeneralSettings_Transformers_RYB;
            transformerHXYStandard.PrimaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_R;
            transformerHXYStandard.PrimaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_Y;
            transformerHXYStandard.PrimaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_B;
            transformerHXYStandard.PrimaryNeutra = aplikacijaResource.GeneralSettings_Transformers_N;
            transformerHXYStandard.SecondaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_r1;
            transformerHXYStandard.SecondaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_y11;
            transformerHXYStandard.SecondaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_b11;
            transformerHXYStandard.SecondaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n1;
            transformerHXYStandard.TertiaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_r2;
            transformerHXYStandard.TertiaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_y22;
            transformerHXYStandard.TertiaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_b22;
            transformerHXYStandard.TertiaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n2;
            transformerHXYStandard.LockEditing = false;

            singleStandard.Transformers.Add(transformerHXYStandard);
        }

        /// <summary>
        /// Builds the RST set. It shares the R, r1 and r2 resources with loadTransformerRYB, so
        /// editing those strings changes both sets.
        /// </summary>
        private void loadTransformerRST()
        {
            transformersStandard transformerHXYStandard = new transformersStandard();

            transformerHXYStandard.Name = aplikacijaResource.GeneralSettings_Transformers_RST;
            transformerHXYStandard.PrimaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_R;
            transformerHXYStandard.PrimaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_S;
            transformerHXYStandard.PrimaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_T;
            transformerHXYStandard.PrimaryNeutra = aplikacijaResource.GeneralSettings_Transformers_N;
            transformerHXYStandard.SecondaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_r1;
            transformerHXYStandard.SecondaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_s1;
            transformerHXYStandard.SecondaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_t1;
            transformerHXYStandard.SecondaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n1;
            transformerHXYStandard.TertiaryPhase1 = aplikacijaResource.GeneralSettings_Transformers_r2;
            transformerHXYStandard.TertiaryPhase2 = aplikacijaResource.GeneralSettings_Transformers_s2;
            transformerHXYStandard.TertiaryPhase3 = aplikacijaResource.GeneralSettings_Transformers_t2;
            transformerHXYStandard.TertiaryNeutral = aplikacijaResource.GeneralSettings_Transformers_n2;
            transformerHXYStandard.LockEditing = false;

            singleStandard.Transformers.Add(transformerHXYStandard);
        }

        /// <summary>
        /// Builds the transformer counterpart of the Custom standard: every terminal label is an
        /// empty string and LockEditing is true, as in loadCustomStandard.
        /// </summary>
        private void loadTransformerCustom()
        {
            transformersStandard transformerHXYStandard = new transformersStandard();

            transformerHXYStandard.Name = aplikacijaResource.GeneralSettings_Transformers_Custom;
            transformerHXYStandard.PrimaryPhase1 = "";
            transformerHXYStandard.PrimaryPhase2 = "";
            transformerHXYStandard.PrimaryPhase3 = "";
            transformerHXYStandard.PrimaryNeutra = "";
            transformerHXYStandard.SecondaryPhase1 = "";
            transformerHXYStandard.SecondaryPhase2 = "";
            transformerHXYStandard.SecondaryPhase3 = "";
            transformerHXYStandard.SecondaryNeutral = "";
            transformerHXYStandard.TertiaryPhase1 = "";
            transformerHXYStandard.TertiaryPhase2 = "";
            transformerHXYStandard.TertiaryPhase3 = "";
            transformerHXYStandard.TertiaryNeutral = "";
            transformerHXYStandard.LockEditing = true;

            singleStandard.Transformers.Add(transformerHXYStandard);
        }

        /// <summary>
        /// Builds one circuit-breaker naming set: three phases, each with a phase name and four
        /// main-contact labels, giving fifteen strings plus Name. It is added to
        /// singleStandard.CircuitBreakers, so it belongs to the current standard.
        /// </summary>
        private void loadCircuitBreakerABC()
        {
            circuitBreakerStandards circuitBreakerStandard = new circuitBreakerStandards();

            circuitBreakerStandard.Name = aplikacijaResource.GeneralSettings_CircuitBreaker_ABC;
            circuitBreakerStandard.Phase1Name = aplikacijaResource.GeneralSettings_CircuitBreaker_A;
            circuitBreakerStandard.Phase1_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreaker_A1;
            circuitBreakerStandard.Phase1_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreaker_A2;
            circuitBreakerStandard.Phase1_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreaker_A3;
            circuitBreakerStandard.Phase1_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreaker_A4;
            circuitBreakerStandard.Phase2Name = aplikacijaResource.GeneralSettings_CircuitBreaker_B;
            circuitBreakerStandard.Phase2_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreaker_B1;
            circuitBreakerStandard.Phase2_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreaker_B2;
            circuitBreakerStandard.Phase2_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreaker_B3;
            circuitBreakerStandard.Phase2_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreaker_B4;
            circuitBreakerStandard.Phase3Name = aplikacijaResource.GeneralSettings_CircuitBreaker_C;
            circuitBreakerStandard.Phase3_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreaker_C1;
            circuitBreakerStandard.Phase3_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreaker_C2;
            circuitBreakerStandard.Phase3_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreaker_C3;
            circuitBreakerStandard.Phase3_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreaker_C4;
            circuitBreakerStandard.LockEditing = false;

            singleStandard.CircuitBreakers.Add(circuitBreakerStandard);
        }

        /// <summary>
        /// Builds the UVW breaker set with the same fifteen-field layout as the ABC breaker set.
        /// </summary>
        private void loadCircuitBreakerUVW()
        {
            circuitBreakerStandards circuitBreakerStandard = new circuitBreakerStandards();

            circuitBreakerStandard.Name = aplikacijaResource.GeneralSettings_CircuitBreaker_UVW;
            circuitBreakerStandard.Phase1Name = aplikacijaResource.GeneralSettings_CircuitBreaker_U;
            circuitBreakerStandard.Phase1_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreaker_U1;
            circuitBreakerStandard.Phase1_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreaker_U2;
            circuitBreakerStandard.Phase1_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreaker_U3;
            circuitBreakerStandard.Phase1_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreaker_U4;
            circuitBreakerStandard.Phase2Name = aplikacijaResource.GeneralSettings_CircuitBreaker_V;
            circuitBreakerStandard.Phase2_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreaker_V1;
            circuitBreakerStandard.Phase2_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreaker_V2;
            circuitBreakerStandard.Phase2_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreaker_V3;
            circuitBreakerStandard.Phase2_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreaker_V4;
            circuitBreakerStandard.Phase3Name = aplikacijaResource.GeneralSettings_CircuitBreaker_W;
            circuitBreakerStandard.Phase3_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreaker_W1;
            circuitBreakerStandard.Phase3_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreaker_W2;
            circuitBreakerStandard.Phase3_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreaker_W3;
            circuitBreakerStandard.Phase3_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreaker_W4;
            circuitBreakerStandard.LockEditing = false;

            singleStandard.CircuitBreakers.Add(circuitBreakerStandard);
        }

        /// <summary>
        /// Builds the RST breaker set. The phase names use GeneralSettings_CircuitBreaker_ keys
        /// while the set name and contact labels use GeneralSettings_CircuitBreakers_ keys, and all
        /// of them must exist in aplikacijaResource for this to compile.
        /// </summary>
        private void loadCircuitBreakerRST()
        {
            circuitBreakerStandards circuitBreakerStandard = new circuitBreakerStandards();

            circuitBreakerStandard.Name = aplikacijaResource.GeneralSettings_CircuitBreakers_RST;
            circuitBreakerStandard.Phase1Name = aplikacijaResource.GeneralSettings_CircuitBreaker_R;
            circuitBreakerStandard.Phase1_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_R1;
            circuitBreakerStandard.Phase1_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_R2;
            circuitBreakerStandard.Phase1_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_R3;
            circuitBreakerStandard.Phase1_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_R4;
            circuitBreakerStandard.Phase2Name = aplikacijaResource.GeneralSettings_CircuitBreaker_S;
            circuitBreakerStandard.Phase2_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_S1;
            circuitBreakerStandard.Phase2_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_S2;
            circuitBreakerStandard.Phase2_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_S3;
            circuitBreakerStandard.Phase2_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_S4;
            circuitBreakerStandard.Phase3Name = aplikacijaResource.GeneralSettings_CircuitBreaker_T;
            circuitBreakerStandard.Phase3_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_T1;
            circuitBreakerStandard.Phase3_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_T2;
            circuitBreakerStandard.Phase3_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_T3;
            circuitBreakerStandard.Phase3_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_T4;
            circuitBreakerStandard.LockEditing = false;

            singleStandard.CircuitBreakers.Add(circuitBreakerStandard);
        }
        
        /// <summary>
        /// Builds the L1L2L3 breaker set, mixing the singular and plural resource prefixes in the
        /// same way as loadCircuitBreakerRST.
        /// </summary>
        private void loadCircuitBreakerL1L2L3()
        {
            circuitBreakerStandards circuitBreakerStandard = new circuitBreakerStandards();

            circuitBreakerStandard.Name = aplikacijaResource.GeneralSettings_CircuitBreakers_L1L2L3;
            circuitBreakerStandard.Phase1Name = aplikacijaResource.GeneralSettings_CircuitBreaker_L1;
            circuitBreakerStandard.Phase1_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_L11;
            circuitBreakerStandard.Phase1_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_L12;
            circuitBreakerStandard.Phase1_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_L13;
            circuitBreakerStandard.Phase1_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_L14;
            circuitBreakerStandard.Phase2Name = aplikacijaResource.GeneralSettings_CircuitBreaker_L2;
            circuitBreakerStandard.Phase2_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_L21;
            circuitBreakerStandard.Phase2_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_L22;
            circuitBreakerStandard.Phase2_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_L23;
            circuitBreakerStandard.Phase2_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_L24;
            circuitBreakerStandard.Phase3Name = aplikacijaResource.GeneralSettings_CircuitBreaker_L3;
            circuitBreakerStandard.Phase3_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_L31;
            circuitBreakerStandard.Phase3_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_L32;
            circuitBreakerStandard.Phase3_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_L33;
            circuitBreakerStandard.Phase3_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_L34;
            circuitBreakerStandard.LockEditing = false;

            singleStandard.CircuitBreakers.Add(circuitBreakerStandard);
        }

        /// <summary>
        /// Builds the 048 breaker set: the phase names come from the _0, _4 and _8 keys, and the
        /// contacts from 01 to 04, 41 to 44 and 81 to 84.
        /// </summary>
        private void loadCircuitBreaker048()
        {
            circuitBreakerStandards circuitBreakerStandard = new circuitBreakerStandards();

            circuitBreakerStandard.Name = aplikacijaResource.GeneralSettings_CircuitBreakers_048;
            circuitBreakerStandard.Phase1Name = aplikacijaResource.GeneralSettings_CircuitBreaker_0;
            circuitBreakerStandard.Phase1_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_01;
            circuitBreakerStandard.Phase1_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_02;
            circuitBreakerStandard.Phase1_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_03;
            circuitBreakerStandard.Phase1_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_04;
            circuitBreakerStandard.Phase2Name = aplikacijaResource.GeneralSettings_CircuitBreaker_4;
            circuitBreakerStandard.Phase2_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_41;
            circuitBreakerStandard.Phase2_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_42;
            circuitBreakerStandard.Phase2_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_43;
            circuitBreakerStandard.Phase2_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_44;
            circuitBreakerStandard.Phase3Name = aplikacijaResource.GeneralSettings_CircuitBreaker_8;
            circuitBreakerStandard.Phase3_mainContact1 = aplikacijaResource.GeneralSettings_CircuitBreakers_81;
            circuitBreakerStandard.Phase3_mainContact2 = aplikacijaResource.GeneralSettings_CircuitBreakers_82;
            circuitBreakerStandard.Phase3_mainContact3 = aplikacijaResource.GeneralSettings_CircuitBreakers_83;
            circuitBreakerStandard.Phase3_mainContact4 = aplikacijaResource.GeneralSettings_CircuitBreakers_84;
            circuitBreakerStandard.LockEditing = false;

            singleStandard.CircuitBreakers.Add(circuitBreakerStandard);
        }

        /// <summary>
        /// Builds the Custom breaker set with every label empty and LockEditing true. Its Name
        /// comes from GeneralSettings_Transformers_Custom, the same resource loadTransformerCustom
        /// uses, so both show the same text.
        /// </summary>
        private void loadCircuitBreakerCustom()
        {
            circuitBreakerStandards circuitBreakerStandard = new circuitBreakerStandards();

            circuitBreakerStandard.Name = aplikacijaResource.GeneralSettings_Transformers_Custom;
            circuitBreakerStandard.Phase1Name = "";
            circuitBreakerStandard.Phase1_mainContact1 = "";
            circuitBreakerStandard.Phase1_mainContact2 = "";
            circuitBreakerStandard.Phase1_mainContact3 = "";
            circuitBreakerStandard.Phase1_mainContact4 = "";
            circuitBreakerStandard.Phase2Name = "";
            circuitBreakerStandard.Phase2_mainContact1 = "";
            circuitBreakerStandard.Phase2_mainContact2 = "";
            circuitBreakerStandard.Phase2_mainContact3 = "";
            circuitBreakerStandard.Phase2_mainContact4 = "";
            circuitBreakerStandard.Phase3Name = "";
            circuitBreakerStandard.Phase3_mainContact1 = "";
            circuitBreakerStandard.Phase3_mainContact2 = "";
            circuitBreakerStandard.Phase3_mainContact3 = "";
            circuitBreakerStandard.Phase3_mainContact4 = "";
            circuitBreakerStandard.LockEditing = true;

            singleStandard.CircuitBreakers.Add(circuitBreakerStandard);
        }
        
        /// <summary>
        /// The body is empty, so the calls from the constructor and the selection handlers change
        /// nothing.
        /// </summary>
        private void loadStandardToTextBoxes()
        {
        }

        // frequency
        private void loadFrequency()
        {
            // Position 0 is the 50Hz resource and position 1 the 60Hz one; Settings stores only
            // the position.
            frequency.Add(aplikacijaResource.GeneralSettings_Units_50Hz);
            frequency.Add(aplikacijaResource.GeneralSettings_Units_60Hz);
            comboBoxFrequency.DataSource = frequency;
        }

        /// <summary>
        /// Overload used by comboBoxStandard_SelectionChangeCommitted. It adds the entries to the
        /// same field list, rebinds, then selects index. Callers pass 0 or 1, which pick the 50Hz
        /// or 60Hz entry because those are the first two positions.
        /// </summary>
        private void loadFrequency(int index)
        {
            frequency.Add(aplikacijaResource.GeneralSettings_Units_50Hz);
            frequency.Add(aplikacijaResource.GeneralSettings_Units_60Hz);
            comboBoxFrequency.DataSource = frequency;
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so this
            // cannot start another round of the standard handler.
            comboBoxFrequency.SelectedIndex = index;
        }

        // temperature
        private void loadTemperature()
        {
            // Position 0 is the C resource and position 1 the F one; only the position is
            // persisted.
            temperature.Add(aplikacijaResource.GeneralSettings_Units_C);
            temperature.Add(aplikacijaResource.GeneralSettings_Units_F);
            comboBoxTemperature.DataSource = temperature;
        }

        /// <summary>
        /// Same pattern as loadFrequency(int): add, rebind, then select index, where 0 picks C and
        /// 1 picks F.
        /// </summary>
        private void loadTemperature(int index)
        {
            temperature.Add(aplikacijaResource.GeneralSettings_Units_C);
            temperature.Add(aplikacijaResource.GeneralSettings_Units_F);
            comboBoxTemperature.DataSource = temperature;
            comboBoxTemperature.SelectedIndex = index;
        }

        //length
        private void loadLength()
        {
            // Position 0 is the mm resource and position 1 the inch one, matching what
            // GeneralSettings_Units_Length stores.
            length.Add(aplikacijaResource.GeneralSettings_Units_mm);
            length.Add(aplikacijaResource.GeneralSettings_Units_inch);
            comboBoxLength.DataSource = length;
        }

        /// <summary>
        /// Same pattern as the other overloads: index 0 selects mm and index 1 selects inch.
        /// </summary>
        private void loadLength(int index)
        {
            length.Add(aplikacijaResource.GeneralSettings_Units_mm);
            length.Add(aplikacijaResource.GeneralSettings_Units_inch);
            comboBoxLength.DataSource = length;
            comboBoxLength.SelectedIndex = index;
        }
        
        /// <summary>
        /// Copies four combo positions and the language list's SelectedValue into Settings.Default,
        /// then persists them. SelectedValue is the KodJezika member of the chosen item. A combo
        /// with no selection gives -1, and that value would be stored and later given to open.
        /// </summary>
        private void save()
        {
            // Any exception here is swallowed without a message, and btnOK_Click still lets the
            // dialog close with OK.
            try
            {
                Settings.Default.GeneralSettings_SelectedStandard = comboBoxStandard.SelectedIndex;
                Settings.Default.GeneralSettings_Units_Frequency = comboBoxFrequency.SelectedIndex;
                Settings.Default.GeneralSettings_Units_Length = comboBoxLength.SelectedIndex;
                Settings.Default.GeneralSettings_Units_Temperature = comboBoxTemperature.SelectedIndex;
                // With no language selected, SelectedValue is null and ToString throws. The catch
                // then skips Save, but the four values above stay assigned on Settings.Default in
                // memory.
                Settings.Default.Language = lstJezici.SelectedValue.ToString();
                Settings.Default.Save();
            }
            catch { }
        }

        /// <summary>
        /// Restores the saved positions into combos that are already bound. A stored value below -1
        /// or at or past the item count throws ArgumentOutOfRangeException out of the constructor;
        /// for example, 3 for the standard when only three standards exist.
        /// </summary>
        private void open()
        {
            // A SelectedIndex set in code does not raise SelectionChangeCommitted. Restoring
            // standard 0 or 1 here therefore does not reset the units, and the saved unit
            // positions below apply as stored.
            comboBoxStandard.SelectedIndex = Settings.Default.GeneralSettings_SelectedStandard;
            // Rebinds comboBoxStandard after its index is set, using the same list instance bound
            // in the constructor.
            loadStandards();
            comboBoxFrequency.SelectedIndex = Settings.Default.GeneralSettings_Units_Frequency;
            comboBoxLength.SelectedIndex = Settings.Default.GeneralSettings_Units_Length;
            comboBoxTemperature.SelectedIndex = Settings.Default.GeneralSettings_Units_Temperature;
        }
        
        #region Gumb Kontrole
            
        /// <summary>
        /// Button.OnClick copies btnOK's DialogResult.OK onto the form before this handler runs.
        /// Confirming keeps OK and calls save. Declining replaces it with Cancel, so a ShowDialog
        /// caller sees Cancel and nothing is written.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The prompt only decides between saving and cancelling; no restart is triggered from
            // this method.
            if (MessageBox.Show("DV-Win must be restarted to apply settings change. Are you sure you want to continue?",
                "DV-Win",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                save();
            }
            else
                DialogResult = DialogResult.Cancel;
        }
        
        #endregion

        #region Eventi
        /// <summary>
        /// Runs at Load, after the constructor has finished. It binds the language list through the
        /// designer's binding source, which has AllowNew false, to the items from
        /// KultureIJezici.sviImplementiraniJezici. NazivJezika supplies the shown text and
        /// KodJezika the value.
        /// </summary>
        private void generalSettings_Load(object sender, EventArgs e)
        {
            this.jeziciIKultureBindingSource.DataSource = KultureIJezici.sviImplementiraniJezici();
            this.lstJezici.DisplayMember = "NazivJezika";
            this.lstJezici.ValueMember = "KodJezika";
            // Selects the item whose KodJezika equals the stored Language. save writes the same
            // member back, so the stored string round-trips. This must come after ValueMember is
            // set, because ListControl rejects setting SelectedValue while ValueMember is empty.
            this.lstJezici.SelectedValue = Settings.Default.Language;
        }

        #endregion

        /// <summary>
        /// Passes control to loadStandardToTextBoxes.
        /// </summary>
        private void comboBoxTransformersStandards_SelectionChangeCommitted(object sender, EventArgs e)
        {
            loadStandardToTextBoxes();
        }

        /// <summary>
        /// Passes control to loadStandardToTextBoxes.
        /// </summary>
        private void comboBoxCBStandards_SelectionChangeCommitted(object sender, EventArgs e)
        {
            loadStandardToTextBoxes();
        }

        /// <summary>
        /// Runs only when the user commits a choice, not on the assignment in open. After
        /// rebinding, it sets the units from the standard's position: position 0, the first entry
        /// (IEEE), selects position 1 in each unit combo, which is the 60Hz, F and inch resources.
        /// Position 1 (IEC) selects position 0, the 50Hz, C and mm resources.
        /// </summary>
        private void comboBoxStandard_SelectionChangeCommitted(object sender, EventArgs e)
        {
            loadStandards();
            loadStandardToTextBoxes();

            // The two checks are separate ifs, but SelectedIndex can equal only one value, so at
            // most one branch runs. The Custom position 2 matches neither, and the units keep
            // their current selection.
            if (comboBoxStandard.SelectedIndex == 0)
            {
                loadFrequency(1);
                loadTemperature(1);
                loadLength(1);
            }

            if (comboBoxStandard.SelectedIndex == 1)
            {
                loadFrequency(0);
                loadTemperature(0);
                loadLength(0);
            }
        }
    }

}
