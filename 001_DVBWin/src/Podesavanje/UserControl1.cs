/*
 * A user control that holds a single text box; the layout and text of both come from resources,
 * and the control has no behaviour beyond setup and disposal.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZALRINIA.Aplikacija.Podesavanje
{
    public class UserControl1 : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;

        public UserControl1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This disposes the designer component container, if one was created, before the base
        /// control releases its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // UserControl1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Name = "UserControl1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
