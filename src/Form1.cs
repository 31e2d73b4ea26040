using System;
using Oracle.DataAccess.Client;
using System.Data;
using System.Windows.Forms;

namespace ITDB
{
    /// <summary>
    /// Spy the Database: lists the statements executing when the form opens, each with its user
    /// and command type, read with the monitor's own query and login.
    /// </summary>
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ListView querieslistView;
        public System.Windows.Forms.ColumnHeader usercolumnHeader;
        public System.Windows.Forms.ColumnHeader commandtypecolumnHeader;
        public System.Windows.Forms.ColumnHeader sqltextcolumnHeader;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            OracleConnection con = new OracleConnection();
            con.ConnectionString = ConnectForm.connection_string(ConnectForm.connstr, ConnectForm.user, ConnectForm.pass);
            con.Open();
            OracleCommand cmd = new OracleCommand("select command_type,sql_text,username from v$session,v$sql where sql_address = address and users_executing>0", con);
            cmd.CommandType = CommandType.Text;
            OracleDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                querieslistView.Items.Add(new ListViewItem(new string[] { dr.GetString(2), dr.GetOracleValue(0).ToString(), dr.GetString(1) }));
            }
            con.Close();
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
            this.querieslistView = new System.Windows.Forms.ListView();
            this.usercolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.commandtypecolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.sqltextcolumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // querieslistView
            // 
            this.querieslistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.usercolumnHeader,
            this.commandtypecolumnHeader,
            this.sqltextcolumnHeader});
            this.querieslistView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.querieslistView.FullRowSelect = true;
            this.querieslistView.Name = "querieslistView";
            this.querieslistView.TabIndex = 0;
            this.querieslistView.View = System.Windows.Forms.View.Details;
            // 
            // usercolumnHeader
            // 
            this.usercolumnHeader.Text = "User";
            this.usercolumnHeader.Width = 90;
            // 
            // commandtypecolumnHeader
            // 
            this.commandtypecolumnHeader.Text = "Command Type";
            this.commandtypecolumnHeader.Width = 90;
            // 
            // sqltextcolumnHeader
            // 
            this.sqltextcolumnHeader.Text = "SQL Text";
            this.sqltextcolumnHeader.Width = 600;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 300);
            this.Controls.Add(this.querieslistView);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Spy the Database";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
    }
}
