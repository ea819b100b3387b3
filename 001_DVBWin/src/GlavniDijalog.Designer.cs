namespace ZALRINIA.Aplikacija
{
    partial class glavniDijalog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( glavniDijalog ) );
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblStartNewTest = new System.Windows.Forms.Label();
            this.lblOpenOffline = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lblDetectedDevice = new System.Windows.Forms.Label();
            this.cboUredjaj = new System.Windows.Forms.ComboBox();
            this.pBoxSettings = new System.Windows.Forms.PictureBox();
            this.pBoxHelp = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.pbDatabase = new System.Windows.Forms.PictureBox();
            this.lblCompareTitle = new System.Windows.Forms.Label();
            this.pBoxCompareResults = new System.Windows.Forms.PictureBox();
            this.pbDetect = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.label7 = new System.Windows.Forms.Label();
            this.pcDemo = new System.Windows.Forms.PictureBox();
            this.switchIndia = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelDemoDevices = new System.Windows.Forms.Panel();
            this.cBoxRMOTDevices = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pBoxRMOT = new System.Windows.Forms.PictureBox();
            this.cBoxDemoDevice = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cBoxTRTDevices = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pBoxReturn = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pBoxCATDemo = new System.Windows.Forms.PictureBox();
            this.pBoxTRT = new System.Windows.Forms.PictureBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxSettings ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxHelp ) ).BeginInit();
            this.panelMain.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbDatabase ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxCompareResults ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pcDemo ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox3 ) ).BeginInit();
            this.panelDemoDevices.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxRMOT ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxReturn ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxCATDemo ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxTRT ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::ZALRINIA.Aplikacija.aplikacijaResource._7_128x128_cb;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler( this.pictureBox1_Click );
            this.pictureBox1.MouseEnter += new System.EventHandler( this.pictureBox1_MouseEnter );
            this.pictureBox1.MouseLeave += new System.EventHandler( this.pictureBox1_MouseLeave );
            // 
            // pictureBox2
            // 
            resources.ApplyResources( this.pictureBox2, "pictureBox2" );
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::ZALRINIA.Aplikacija.aplikacijaResource._15_128x128;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler( this.pictureBox2_Click );
            this.pictureBox2.MouseEnter += new System.EventHandler( this.pictureBox2_MouseEnter );
            this.pictureBox2.MouseLeave += new System.EventHandler( this.pictureBox2_MouseLeave );
            // 
            // lblStartNewTest
            // 
            resources.ApplyResources( this.lblStartNewTest, "lblStartNewTest" );
            this.lblStartNewTest.Name = "lblStartNewTest";
            // 
            // lblOpenOffline
            // 
            resources.ApplyResources( this.lblOpenOffline, "lblOpenOffline" );
            this.lblOpenOffline.Name = "lblOpenOffline";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources( this.openFileDialog1, "openFileDialog1" );
            // 
            // lblDetectedDevice
            // 
            resources.ApplyResources( this.lblDetectedDevice, "lblDetectedDevice" );
            this.lblDetectedDevice.Name = "lblDetectedDevice";
            // 
            // cboUredjaj
            // 
            resources.ApplyResources( this.cboUredjaj, "cboUredjaj" );
            this.cboUredjaj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUredjaj.FormattingEnabled = true;
            this.cboUredjaj.Name = "cboUredjaj";
            this.cboUredjaj.SelectedIndexChanged += new System.EventHandler( this.cboUredjaj_SelectedIndexChanged );
            // 
            // pBoxSettings
            // 
            resources.ApplyResources( this.pBoxSettings, "pBoxSettings" );
            this.pBoxSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxSettings.Image = global::ZALRINIA.Aplikacija.aplikacijaResource.Tools_64;
            this.pBoxSettings.Name = "pBoxSettings";
            this.pBoxSettings.TabStop = false;
            this.pBoxSettings.Click += new System.EventHandler( this.pBoxSettings_Click );
            // 
            // pBoxHelp
            // 
            resources.ApplyResources( this.pBoxHelp, "pBoxHelp" );
            this.pBoxHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxHelp.Image = global::ZALRINIA.Aplikacija.aplikacijaResource.Help_48;
            this.pBoxHelp.Name = "pBoxHelp";
            this.pBoxHelp.TabStop = false;
            this.pBoxHelp.Click += new System.EventHandler( this.pBoxHelp_Click );
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // panelMain
            // 
            resources.ApplyResources( this.panelMain, "panelMain" );
            this.panelMain.Controls.Add( this.lblDatabase );
            this.panelMain.Controls.Add( this.pbDatabase );
            this.panelMain.Controls.Add( this.lblCompareTitle );
            this.panelMain.Controls.Add( this.pBoxCompareResults );
            this.panelMain.Controls.Add( this.pbDetect );
            this.panelMain.Controls.Add( this.label7 );
            this.panelMain.Controls.Add( this.pcDemo );
            this.panelMain.Controls.Add( this.switchIndia );
            this.panelMain.Controls.Add( this.label3 );
            this.panelMain.Controls.Add( this.pictureBox3 );
            this.panelMain.Controls.Add( this.label2 );
            this.panelMain.Controls.Add( this.label1 );
            this.panelMain.Controls.Add( this.pBoxHelp );
            this.panelMain.Controls.Add( this.pBoxSettings );
            this.panelMain.Controls.Add( this.cboUredjaj );
            this.panelMain.Controls.Add( this.lblDetectedDevice );
            this.panelMain.Controls.Add( this.lblOpenOffline );
            this.panelMain.Controls.Add( this.lblStartNewTest );
            this.panelMain.Controls.Add( this.pictureBox2 );
            this.panelMain.Controls.Add( this.pictureBox1 );
            this.panelMain.Name = "panelMain";
            // 
            // lblDatabase
            // 
            resources.ApplyResources( this.lblDatabase, "lblDatabase" );
            this.lblDatabase.Name = "lblDatabase";
            // 
            // pbDatabase
            // 
            resources.ApplyResources( this.pbDatabase, "pbDatabase" );
            this.pbDatabase.BackColor = System.Drawing.Color.Transparent;
            this.pbDatabase.BackgroundImage = global::ZALRINIA.Aplikacija.aplikacijaResource.auditoria_150x150;
            this.pbDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbDatabase.Name = "pbDatabase";
            this.pbDatabase.TabStop = false;
            this.pbDatabase.Click += new System.EventHandler( this.picDataBase_Click );
            // 
            // lblCompareTitle
            // 
            resources.ApplyResources( this.lblCompareTitle, "lblCompareTitle" );
            this.lblCompareTitle.Name = "lblCompareTitle";
            // 
            // pBoxCompareResults
            // 
            resources.ApplyResources( this.pBoxCompareResults, "pBoxCompareResults" );
            this.pBoxCompareResults.BackColor = System.Drawing.Color.Transparent;
            this.pBoxCompareResults.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxCompareResults.Name = "pBoxCompareResults";
            this.pBoxCompareResults.TabStop = false;
            this.pBoxCompareResults.Click += new System.EventHandler( this.pBoxCompareResults_Click );
            // 
            // pbDetect
            // 
            resources.ApplyResources( this.pbDetect, "pbDetect" );
            this.pbDetect.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pbDetect.Name = "pbDetect";
            this.pbDetect.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.pbDetect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pbDetect.TextVisible = true;
            // 
            // label7
            // 
            resources.ApplyResources( this.label7, "label7" );
            this.label7.Name = "label7";
            // 
            // pcDemo
            // 
            resources.ApplyResources( this.pcDemo, "pcDemo" );
            this.pcDemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcDemo.Image = global::ZALRINIA.Aplikacija.aplikacijaResource.CD_48;
            this.pcDemo.Name = "pcDemo";
            this.pcDemo.TabStop = false;
            this.pcDemo.Click += new System.EventHandler( this.pictureBox4_Click );
            // 
            // switchIndia
            // 
            resources.ApplyResources( this.switchIndia, "switchIndia" );
            this.switchIndia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.switchIndia.Name = "switchIndia";
            this.switchIndia.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.switchIndia.ValueChanged += new System.EventHandler( this.switchIndia_ValueChanged );
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // pictureBox3
            // 
            resources.ApplyResources( this.pictureBox3, "pictureBox3" );
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler( this.pictureBox3_Click );
            // 
            // panelDemoDevices
            // 
            resources.ApplyResources( this.panelDemoDevices, "panelDemoDevices" );
            this.panelDemoDevices.Controls.Add( this.cBoxRMOTDevices );
            this.panelDemoDevices.Controls.Add( this.label9 );
            this.panelDemoDevices.Controls.Add( this.pBoxRMOT );
            this.panelDemoDevices.Controls.Add( this.cBoxDemoDevice );
            this.panelDemoDevices.Controls.Add( this.label8 );
            this.panelDemoDevices.Controls.Add( this.cBoxTRTDevices );
            this.panelDemoDevices.Controls.Add( this.label5 );
            this.panelDemoDevices.Controls.Add( this.pBoxReturn );
            this.panelDemoDevices.Controls.Add( this.label6 );
            this.panelDemoDevices.Controls.Add( this.label4 );
            this.panelDemoDevices.Controls.Add( this.pBoxCATDemo );
            this.panelDemoDevices.Controls.Add( this.pBoxTRT );
            this.panelDemoDevices.Name = "panelDemoDevices";
            // 
            // cBoxRMOTDevices
            // 
            resources.ApplyResources( this.cBoxRMOTDevices, "cBoxRMOTDevices" );
            this.cBoxRMOTDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxRMOTDevices.FormattingEnabled = true;
            this.cBoxRMOTDevices.Name = "cBoxRMOTDevices";
            // 
            // label9
            // 
            resources.ApplyResources( this.label9, "label9" );
            this.label9.Name = "label9";
            // 
            // pBoxRMOT
            // 
            resources.ApplyResources( this.pBoxRMOT, "pBoxRMOT" );
            this.pBoxRMOT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxRMOT.Name = "pBoxRMOT";
            this.pBoxRMOT.TabStop = false;
            this.pBoxRMOT.Click += new System.EventHandler( this.pBoxRMOTDemo_Click );
            // 
            // cBoxDemoDevice
            // 
            resources.ApplyResources( this.cBoxDemoDevice, "cBoxDemoDevice" );
            this.cBoxDemoDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxDemoDevice.FormattingEnabled = true;
            this.cBoxDemoDevice.Name = "cBoxDemoDevice";
            // 
            // label8
            // 
            resources.ApplyResources( this.label8, "label8" );
            this.label8.Name = "label8";
            // 
            // cBoxTRTDevices
            // 
            resources.ApplyResources( this.cBoxTRTDevices, "cBoxTRTDevices" );
            this.cBoxTRTDevices.BackColor = System.Drawing.SystemColors.Control;
            this.cBoxTRTDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxTRTDevices.FormattingEnabled = true;
            this.cBoxTRTDevices.Name = "cBoxTRTDevices";
            this.cBoxTRTDevices.SelectedIndexChanged += new System.EventHandler( this.cBoxTRTDevices_SelectedIndexChanged );
            // 
            // label5
            // 
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Name = "label5";
            // 
            // pBoxReturn
            // 
            resources.ApplyResources( this.pBoxReturn, "pBoxReturn" );
            this.pBoxReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxReturn.Name = "pBoxReturn";
            this.pBoxReturn.TabStop = false;
            this.pBoxReturn.Click += new System.EventHandler( this.pBoxReturn_Click );
            // 
            // label6
            // 
            resources.ApplyResources( this.label6, "label6" );
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // pBoxCATDemo
            // 
            resources.ApplyResources( this.pBoxCATDemo, "pBoxCATDemo" );
            this.pBoxCATDemo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxCATDemo.Name = "pBoxCATDemo";
            this.pBoxCATDemo.TabStop = false;
            this.pBoxCATDemo.Click += new System.EventHandler( this.pBoxCATDemo_Click );
            this.pBoxCATDemo.MouseEnter += new System.EventHandler( this.pBoxCATDemo_MouseEnter );
            this.pBoxCATDemo.MouseLeave += new System.EventHandler( this.pBoxCATDemo_MouseLeave );
            // 
            // pBoxTRT
            // 
            resources.ApplyResources( this.pBoxTRT, "pBoxTRT" );
            this.pBoxTRT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pBoxTRT.Name = "pBoxTRT";
            this.pBoxTRT.TabStop = false;
            this.pBoxTRT.Click += new System.EventHandler( this.pBoxTRT_Click );
            this.pBoxTRT.MouseEnter += new System.EventHandler( this.pBoxTRT_MouseEnter );
            this.pBoxTRT.MouseLeave += new System.EventHandler( this.pBoxTRT_MouseLeave );
            // 
            // glavniDijalog
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add( this.panelMain );
            this.Controls.Add( this.panelDemoDevices );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "glavniDijalog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler( this.glavniDijalog_Load );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox2 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxSettings ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxHelp ) ).EndInit();
            this.panelMain.ResumeLayout( false );
            this.panelMain.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pbDatabase ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxCompareResults ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pcDemo ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox3 ) ).EndInit();
            this.panelDemoDevices.ResumeLayout( false );
            this.panelDemoDevices.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxRMOT ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxReturn ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxCATDemo ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pBoxTRT ) ).EndInit();
            this.ResumeLayout( false );

        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblStartNewTest;
        private System.Windows.Forms.Label lblOpenOffline;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lblDetectedDevice;
        private System.Windows.Forms.ComboBox cboUredjaj;
        private System.Windows.Forms.PictureBox pBoxSettings;
        private System.Windows.Forms.PictureBox pBoxHelp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelDemoDevices;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pBoxCATDemo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pBoxReturn;
        private System.Windows.Forms.Label label5;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.PictureBox pBoxTRT;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cBoxTRTDevices;
        private System.Windows.Forms.ComboBox cBoxDemoDevice;
        private System.Windows.Forms.ComboBox cBoxRMOTDevices;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pBoxRMOT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevComponents.DotNetBar.Controls.SwitchButton switchIndia;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pcDemo;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbDetect;
        private System.Windows.Forms.Label lblCompareTitle;
        private System.Windows.Forms.PictureBox pBoxCompareResults;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.PictureBox pbDatabase;
    }
}
