using System;
using System.Reflection;
using System.Windows.Forms;

namespace ITDB
{
    /// <summary>
    /// Shows the program's name and version, read from the assembly.
    /// </summary>
    public class AboutBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label productlabel;
        public System.Windows.Forms.Label versionlabel;
        public System.Windows.Forms.Button okbutton;

        public AboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            productlabel.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            versionlabel.Text = "Version " + assembly.GetName().Version;
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            Close();
        }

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
            this.productlabel = new System.Windows.Forms.Label();
            this.versionlabel = new System.Windows.Forms.Label();
            this.okbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productlabel
            // 
            this.productlabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.productlabel.Location = new System.Drawing.Point(12, 15);
            this.productlabel.Name = "productlabel";
            this.productlabel.Size = new System.Drawing.Size(236, 22);
            this.productlabel.TabIndex = 0;
            // 
            // versionlabel
            // 
            this.versionlabel.Location = new System.Drawing.Point(12, 45);
            this.versionlabel.Name = "versionlabel";
            this.versionlabel.Size = new System.Drawing.Size(236, 20);
            this.versionlabel.TabIndex = 1;
            // 
            // okbutton
            // 
            this.okbutton.Location = new System.Drawing.Point(173, 75);
            this.okbutton.Name = "okbutton";
            this.okbutton.Size = new System.Drawing.Size(75, 30);
            this.okbutton.TabIndex = 2;
            this.okbutton.Text = "OK";
            this.okbutton.UseVisualStyleBackColor = true;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 117);
            this.Controls.Add(this.productlabel);
            this.Controls.Add(this.versionlabel);
            this.Controls.Add(this.okbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About ITDB";
            this.ResumeLayout(false);
        }
    }
}
