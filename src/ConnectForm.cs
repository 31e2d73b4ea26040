using System;
using System.Linq;
using Oracle.DataAccess.Client;
using System.Data;
using System.Windows.Forms;

namespace ITDB
{
    /// <summary>
    /// Connects to the database, reads its users and shows them on the main window, one row per
    /// user by position, with a security level to choose for each.
    /// </summary>
    public class ConnectForm : Form
    {
        /// <summary>
        /// The "Data Source=...;" part of the connection string. Empty means the local XE, which
        /// timer2_Tick and lock_tables fill in.
        /// </summary>
        public static string connstr = "";
        public static string user = "", pass = "";
        public static string[] user_name = new string[MainScreen.max];
        public static int no_of_users = 0;
        public static string[] sec_level = new string[0];

        /// <summary>
        /// The connection string as timer2_Tick builds it: the data source, or the local XE when
        /// it is empty, then the login.
        /// </summary>
        public static string connection_string(string source, string user, string pass)
        {
            if (source.Equals(""))
            {
                source = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=XE)));";
            }
            return source + "User Id=" + user + ";Password=" + pass + ";";
        }

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox datasourcetextBox;
        public System.Windows.Forms.TextBox usertextBox;
        public System.Windows.Forms.TextBox passtextBox;
        public System.Windows.Forms.Button connectbutton;

        public ConnectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens a connection with the entered login and reads the users from all_users. The
        /// login is kept only when the connection succeeds; otherwise the database's error is
        /// shown and the form stays open.
        /// </summary>
        private void connectbutton_Click(object sender, EventArgs e)
        {
            string source = "";
            if (datasourcetextBox.Text.Trim() != "")
            {
                source = "Data Source=" + datasourcetextBox.Text.Trim() + ";";
            }
            string[] names = new string[MainScreen.max];
            int count = 0;
            OracleConnection con = new OracleConnection();
            con.ConnectionString = connection_string(source, usertextBox.Text, passtextBox.Text);
            try
            {
                con.Open();
                OracleCommand cmd = new OracleCommand("select username from all_users", con);
                cmd.CommandType = CommandType.Text;
                OracleDataReader dr = cmd.ExecuteReader();
                while (count < MainScreen.max && dr.Read())
                {
                    names[count++] = dr.GetString(0);
                }
                con.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            connstr = source;
            user = usertextBox.Text;
            pass = passtextBox.Text;
            user_name = names;
            no_of_users = count;
            sec_level = new string[count];

            MainScreen main = Application.OpenForms.OfType<MainScreen>().First();
            main.label1.Visible = true;
            for (int i = 0; i < count; i++)
            {
                main.arrLabels[i].Text = names[i];
                main.arrLabels[i].Visible = true;
                main.arrcomboBox[i].DropDownStyle = ComboBoxStyle.DropDownList;
                main.arrcomboBox[i].Items.Clear();
                main.arrcomboBox[i].Items.AddRange(new object[] { "Paranoid", "Medium", "High" });
                main.arrcomboBox[i].Visible = true;
                main.arrLabels2[i].Visible = false;
            }
            main.button1.Visible = true;
            main.viewToolStripMenuItem.Enabled = true;
            main.transarctionSimulatorToolStripMenuItem.Enabled = true;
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.datasourcetextBox = new System.Windows.Forms.TextBox();
            this.usertextBox = new System.Windows.Forms.TextBox();
            this.passtextBox = new System.Windows.Forms.TextBox();
            this.connectbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Source";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "User Id";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Password";
            // 
            // datasourcetextBox
            // 
            this.datasourcetextBox.Location = new System.Drawing.Point(108, 12);
            this.datasourcetextBox.Name = "datasourcetextBox";
            this.datasourcetextBox.Size = new System.Drawing.Size(220, 20);
            this.datasourcetextBox.TabIndex = 1;
            // 
            // usertextBox
            // 
            this.usertextBox.Location = new System.Drawing.Point(108, 42);
            this.usertextBox.Name = "usertextBox";
            this.usertextBox.Size = new System.Drawing.Size(220, 20);
            this.usertextBox.TabIndex = 3;
            // 
            // passtextBox
            // 
            this.passtextBox.Location = new System.Drawing.Point(108, 72);
            this.passtextBox.Name = "passtextBox";
            this.passtextBox.PasswordChar = '*';
            this.passtextBox.Size = new System.Drawing.Size(220, 20);
            this.passtextBox.TabIndex = 5;
            // 
            // connectbutton
            // 
            this.connectbutton.Location = new System.Drawing.Point(253, 105);
            this.connectbutton.Name = "connectbutton";
            this.connectbutton.Size = new System.Drawing.Size(75, 30);
            this.connectbutton.TabIndex = 6;
            this.connectbutton.Text = "Connect";
            this.connectbutton.UseVisualStyleBackColor = true;
            this.connectbutton.Click += new System.EventHandler(this.connectbutton_Click);
            // 
            // ConnectForm
            // 
            this.AcceptButton = this.connectbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 147);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.datasourcetextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.usertextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.passtextBox);
            this.Controls.Add(this.connectbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connect to Database";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
