namespace ZALRINIA.Aplikacija
{
    partial class GlavniForm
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fajlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.izlazToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prozoriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kaskadnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vertikalnoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ikoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fajlToolStripMenuItem,
            this.prozoriToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.prozoriToolStripMenuItem;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip.TabIndex = 1;
            // 
            // fajlToolStripMenuItem
            // 
            this.fajlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noviToolStripMenuItem,
            this.toolStripSeparator1,
            this.izlazToolStripMenuItem});
            this.fajlToolStripMenuItem.Name = "fajlToolStripMenuItem";
            this.fajlToolStripMenuItem.Text = "&File";
            // 
            // noviToolStripMenuItem
            // 
            this.noviToolStripMenuItem.Name = "noviToolStripMenuItem";
            this.noviToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.noviToolStripMenuItem.Text = "&New / Start...";
            this.noviToolStripMenuItem.Click += new System.EventHandler(this.noviToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // izlazToolStripMenuItem
            // 
            this.izlazToolStripMenuItem.Name = "izlazToolStripMenuItem";
            this.izlazToolStripMenuItem.Text = "E&xit";
            this.izlazToolStripMenuItem.Click += new System.EventHandler(this.izlazToolStripMenuItem_Click);
            // 
            // prozoriToolStripMenuItem
            // 
            this.prozoriToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kaskadnoToolStripMenuItem,
            this.horizontalnoToolStripMenuItem,
            this.vertikalnoToolStripMenuItem,
            this.ikoneToolStripMenuItem});
            this.prozoriToolStripMenuItem.Name = "prozoriToolStripMenuItem";
            this.prozoriToolStripMenuItem.Text = "&Window";
            // 
            // kaskadnoToolStripMenuItem
            // 
            this.kaskadnoToolStripMenuItem.Name = "kaskadnoToolStripMenuItem";
            this.kaskadnoToolStripMenuItem.Text = "&Cascade";
            this.kaskadnoToolStripMenuItem.Click += new System.EventHandler(this.kaskadnoToolStripMenuItem_Click);
            // 
            // horizontalnoToolStripMenuItem
            // 
            this.horizontalnoToolStripMenuItem.Name = "horizontalnoToolStripMenuItem";
            this.horizontalnoToolStripMenuItem.Text = "Tile &horizontal";
            this.horizontalnoToolStripMenuItem.Click += new System.EventHandler(this.horizontalnoToolStripMenuItem_Click);
            // 
            // vertikalnoToolStripMenuItem
            // 
            this.vertikalnoToolStripMenuItem.Name = "vertikalnoToolStripMenuItem";
            this.vertikalnoToolStripMenuItem.Text = "Tile &vertical";
            this.vertikalnoToolStripMenuItem.Click += new System.EventHandler(this.vertikalnoToolStripMenuItem_Click);
            // 
            // ikoneToolStripMenuItem
            // 
            this.ikoneToolStripMenuItem.Name = "ikoneToolStripMenuItem";
            this.ikoneToolStripMenuItem.Text = "&Arrange icons";
            this.ikoneToolStripMenuItem.Click += new System.EventHandler(this.ikoneToolStripMenuItem_Click);
            // 
            // GlavniForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "GlavniForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DV-B Win";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.GlavniForm_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fajlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noviToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem izlazToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prozoriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kaskadnoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalnoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vertikalnoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ikoneToolStripMenuItem;
    }
}
