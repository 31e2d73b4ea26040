using System;
using System.Windows.Forms;

namespace ITDB
{
    /// <summary>
    /// Picks the monitor's mode, MainScreen.selected_mode: Learning builds the users' access
    /// graphs, Detection checks queries against them.
    /// </summary>
    public class OptionsForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.GroupBox modegroupBox;
        public System.Windows.Forms.RadioButton learningradioButton;
        public System.Windows.Forms.RadioButton detectionradioButton;
        public System.Windows.Forms.Button okbutton;

        public OptionsForm()
        {
            InitializeComponent();
            learningradioButton.Checked = MainScreen.selected_mode == "Learning";
            detectionradioButton.Checked = MainScreen.selected_mode == "Detection";
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            if (learningradioButton.Checked)
                MainScreen.selected_mode = "Learning";
            else if (detectionradioButton.Checked)
                MainScreen.selected_mode = "Detection";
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
            this.modegroupBox = new System.Windows.Forms.GroupBox();
            this.learningradioButton = new System.Windows.Forms.RadioButton();
            this.detectionradioButton = new System.Windows.Forms.RadioButton();
            this.okbutton = new System.Windows.Forms.Button();
            this.modegroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // modegroupBox
            // 
            this.modegroupBox.Controls.Add(this.learningradioButton);
            this.modegroupBox.Controls.Add(this.detectionradioButton);
            this.modegroupBox.Location = new System.Drawing.Point(12, 12);
            this.modegroupBox.Name = "modegroupBox";
            this.modegroupBox.Size = new System.Drawing.Size(200, 80);
            this.modegroupBox.TabIndex = 0;
            this.modegroupBox.TabStop = false;
            this.modegroupBox.Text = "Mode";
            // 
            // learningradioButton
            // 
            this.learningradioButton.Location = new System.Drawing.Point(15, 20);
            this.learningradioButton.Name = "learningradioButton";
            this.learningradioButton.Size = new System.Drawing.Size(170, 24);
            this.learningradioButton.TabIndex = 0;
            this.learningradioButton.Text = "Learning";
            // 
            // detectionradioButton
            // 
            this.detectionradioButton.Location = new System.Drawing.Point(15, 48);
            this.detectionradioButton.Name = "detectionradioButton";
            this.detectionradioButton.Size = new System.Drawing.Size(170, 24);
            this.detectionradioButton.TabIndex = 1;
            this.detectionradioButton.Text = "Detection";
            // 
            // okbutton
            // 
            this.okbutton.Location = new System.Drawing.Point(137, 100);
            this.okbutton.Name = "okbutton";
            this.okbutton.Size = new System.Drawing.Size(75, 30);
            this.okbutton.TabIndex = 1;
            this.okbutton.Text = "OK";
            this.okbutton.UseVisualStyleBackColor = true;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.okbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 142);
            this.Controls.Add(this.modegroupBox);
            this.Controls.Add(this.okbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.modegroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
