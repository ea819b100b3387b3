namespace ZALRINIA.Aplikacija.Podesavanje
{
    partial class generalSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(generalSettings));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageLanguage = new System.Windows.Forms.TabPage();
            this.label21 = new System.Windows.Forms.Label();
            this.lstJezici = new System.Windows.Forms.ListBox();
            this.jeziciIKultureBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabPageStandard = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxStandard = new System.Windows.Forms.ComboBox();
            this.tabControlTestObjects = new System.Windows.Forms.TabControl();
            this.tabPageUnit = new System.Windows.Forms.TabPage();
            this.comboBoxLength = new System.Windows.Forms.ComboBox();
            this.comboBoxTemperature = new System.Windows.Forms.ComboBox();
            this.comboBoxFrequency = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jeziciIKultureBindingSource)).BeginInit();
            this.tabPageStandard.SuspendLayout();
            this.tabControlTestObjects.SuspendLayout();
            this.tabPageUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageLanguage);
            this.tabControl.Controls.Add(this.tabPageStandard);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageLanguage
            // 
            resources.ApplyResources(this.tabPageLanguage, "tabPageLanguage");
            this.tabPageLanguage.Controls.Add(this.label21);
            this.tabPageLanguage.Controls.Add(this.lstJezici);
            this.tabPageLanguage.Name = "tabPageLanguage";
            this.tabPageLanguage.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // lstJezici
            // 
            resources.ApplyResources(this.lstJezici, "lstJezici");
            this.lstJezici.DataSource = this.jeziciIKultureBindingSource;
            this.lstJezici.FormattingEnabled = true;
            this.lstJezici.Name = "lstJezici";
            // 
            // jeziciIKultureBindingSource
            // 
            this.jeziciIKultureBindingSource.AllowNew = false;
            // 
            // tabPageStandard
            // 
            resources.ApplyResources(this.tabPageStandard, "tabPageStandard");
            this.tabPageStandard.Controls.Add(this.label1);
            this.tabPageStandard.Controls.Add(this.comboBoxStandard);
            this.tabPageStandard.Controls.Add(this.tabControlTestObjects);
            this.tabPageStandard.Name = "tabPageStandard";
            this.tabPageStandard.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxStandard
            // 
            resources.ApplyResources(this.comboBoxStandard, "comboBoxStandard");
            this.comboBoxStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStandard.FormattingEnabled = true;
            this.comboBoxStandard.Items.AddRange(new object[] {
            resources.GetString("comboBoxStandard.Items"),
            resources.GetString("comboBoxStandard.Items1")});
            this.comboBoxStandard.Name = "comboBoxStandard";
            this.comboBoxStandard.SelectionChangeCommitted += new System.EventHandler(this.comboBoxStandard_SelectionChangeCommitted);
            // 
            // tabControlTestObjects
            // 
            resources.ApplyResources(this.tabControlTestObjects, "tabControlTestObjects");
            this.tabControlTestObjects.Controls.Add(this.tabPageUnit);
            this.tabControlTestObjects.Name = "tabControlTestObjects";
            this.tabControlTestObjects.SelectedIndex = 0;
            // 
            // tabPageUnit
            // 
            resources.ApplyResources(this.tabPageUnit, "tabPageUnit");
            this.tabPageUnit.Controls.Add(this.comboBoxLength);
            this.tabPageUnit.Controls.Add(this.comboBoxTemperature);
            this.tabPageUnit.Controls.Add(this.comboBoxFrequency);
            this.tabPageUnit.Controls.Add(this.label20);
            this.tabPageUnit.Controls.Add(this.label19);
            this.tabPageUnit.Controls.Add(this.label18);
            this.tabPageUnit.Name = "tabPageUnit";
            this.tabPageUnit.UseVisualStyleBackColor = true;
            // 
            // comboBoxLength
            // 
            resources.ApplyResources(this.comboBoxLength, "comboBoxLength");
            this.comboBoxLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLength.FormattingEnabled = true;
            this.comboBoxLength.Name = "comboBoxLength";
            // 
            // comboBoxTemperature
            // 
            resources.ApplyResources(this.comboBoxTemperature, "comboBoxTemperature");
            this.comboBoxTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTemperature.FormattingEnabled = true;
            this.comboBoxTemperature.Name = "comboBoxTemperature";
            // 
            // comboBoxFrequency
            // 
            resources.ApplyResources(this.comboBoxFrequency, "comboBoxFrequency");
            this.comboBoxFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrequency.FormattingEnabled = true;
            this.comboBoxFrequency.Name = "comboBoxFrequency";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // generalSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl);
            this.Name = "generalSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.generalSettings_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageLanguage.ResumeLayout(false);
            this.tabPageLanguage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jeziciIKultureBindingSource)).EndInit();
            this.tabPageStandard.ResumeLayout(false);
            this.tabPageStandard.PerformLayout();
            this.tabControlTestObjects.ResumeLayout(false);
            this.tabPageUnit.ResumeLayout(false);
            this.tabPageUnit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageLanguage;
        private System.Windows.Forms.TabPage tabPageStandard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxStandard;
        private System.Windows.Forms.TabControl tabControlTestObjects;
        private System.Windows.Forms.ListBox lstJezici;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.BindingSource jeziciIKultureBindingSource;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TabPage tabPageUnit;
        private System.Windows.Forms.ComboBox comboBoxLength;
        private System.Windows.Forms.ComboBox comboBoxTemperature;
        private System.Windows.Forms.ComboBox comboBoxFrequency;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
    }
}
