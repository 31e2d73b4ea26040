/*
 * Watches an Oracle database from a Windows Forms window. On each timer tick it reads the
 * statements now running from v$session and v$sql, reduces each new one to a fingerprint "command
 * type,relations,attributes,conditions", and hands it to learn or detect according to
 * selected_mode. learn keeps an access graph per user and rewrites it to "<user>_log.txt". detect
 * searches that file; an unknown fingerprint the operator rejects is recorded with a risk level in
 * "<user>_classifydata.txt", and for Paranoid users it is also listed as blocked and its tables
 * are locked. A transaction simulator draws random fingerprints through the same files. Levels
 * must be set, and a learning run must have written a user's log file, before detection handles
 * that user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.DataAccess.Client;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace ITDB
{
    /// <summary>
    /// The main window. Closing it from the control box only hides it, and the timer and tray icon
    /// keep running until an Exit item closes it.
    /// </summary>
    public class MainScreen : Form
    {
        /// <summary>
        /// When false, OnClosing cancels the close and only hides the form. Both Exit menu items
        /// set it to true, so the Close they call goes through.
        /// </summary>
        protected bool closeOnCtrlBox;
        /// <summary>
        /// Set by the simulator's menu items to the text of the one chosen last; it starts as "Turn
        /// Off".
        /// </summary>
        public static string trans_simu = "Turn Off";
        /// <summary>
        /// ora is the full connection string, rebuilt from ConnectForm.connstr plus the user id and
        /// password before each connection. selected_mode is compared with "Learning" and
        /// "Detection"; with any other value learn, detect and both simulators skip their work.
        /// </summary>
        public static string ora, selected_mode;
        /// <summary>
        /// The last values drawn by the simulators. Random.Next excludes its upper bound, so
        /// command types run 0 to 2, relations 1 to 5, attributes 1 to 8 and conditions 1 to 4.
        /// </summary>
        public static int cmd_type, no_of_rel, no_of_attr, no_of_cond;
        /// <summary>
        /// Fingerprints drawn by detect_trans_simu, in slots 1 to 19.
        /// </summary>
        public static string[] fingerprint_dts;
        /// <summary>
        /// Fingerprints drawn by learn_trans_simu, in slots 1 to 19; a slot is drawn again until
        /// the operator approves it.
        /// </summary>
        public static string[] fingerprint_lts;
        /// <summary>
        /// Every slot is set to "0" by the constructor.
        /// </summary>
        public static string[] fingerprint_d;
        /// <summary>
        /// Fingerprints passed to learn by the timer, each stored at the slot number learn is
        /// given.
        /// </summary>
        public static string[] fingerprint_l;
        /// <summary>
        /// The access graph being worked on, max by max cells. Row 0 and column 0 hold the
        /// fingerprint learned for each slot, a "1" on the diagonal marks an approved slot, and a
        /// "1" at [i-1][i] links a slot to the one before it.
        /// </summary>
        public string[][] fingergraph;
        /// <summary>
        /// Each user's own access graph by user name. learn and learn_trans_simu point fingergraph
        /// at it before they change it, so the graph built in the constructor stays empty.
        /// </summary>
        private Dictionary<string, string[][]> fingergraphs = new Dictionary<string, string[][]>();
        /// <summary>
        /// The same array object the constructor built, kept so that use_graph can copy it for each
        /// user seen for the first time.
        /// </summary>
        private string[][] blank_graph;
        /// <summary>
        /// Shared by both simulator methods for every draw.
        /// </summary>
        private Random random = new Random();
        /// <summary>
        /// The last statement sent to the database. timer2_Tick sets it to the poll query before
        /// reading rows, and lock_tables replaces it with the lock statement.
        /// </summary>
        public static string sql;
        /// <summary>
        /// The text of the query row being read; it starts equal to the poll query.
        /// </summary>
        public static string querytext = "select command_type,sql_text,username from v$session,v$sql where sql_address = address and users_executing>0";
        /// <summary>
        /// The last query text fingerprinted. It starts as the poll query, so that text is skipped
        /// from the first tick on.
        /// </summary>
        public static string prev_query = "select command_type,sql_text,username from v$session,v$sql where sql_address = address and users_executing>0";
        /// <summary>
        /// The query texts read in the last poll, so that queries that keep running side by side
        /// are each fingerprinted only once.
        /// </summary>
        public static List<string> last_poll = new List<string>();
        /// <summary>
        /// Size of the user controls, the graphs and the fingerprint arrays, and the number of
        /// words of a log line that detect compares.
        /// </summary>
        public static int max = 20;
        /// <summary>
        /// The user of the row being handled by the tick, and below it that user's index in
        /// ConnectForm.user_name; the index keeps its last value when a row's user is not in the
        /// list.
        /// </summary>
        public static string user_current = "";
        public static int user_index = 0;
        /// <summary>
        /// Comma-separated table names from the FROM clause of the last query fingerprinted, with
        /// their count below; detect rates risk on the count and locks the names.
        /// </summary>
        public static string table_names = "";
        public static int table_count = 0;
        /// <summary>
        /// Attribute, condition and relation counts for the query being fingerprinted, reset for
        /// each row to 1, 0 and 1.
        /// </summary>
        public static int noa = 1;
        public static int noc = 0;
        public static int nor = 1;
        /// <summary>
        /// Raised by one each time detect blocks a Paranoid user's fingerprint.
        /// </summary>
        public static int block_file = 0;
        /// <summary>
        /// Copied from Settings.interval when live polling is started.
        /// </summary>
        public static int timer_interval = 0;
        /// <summary>
        /// The graph slot of the last query learned live. Incremented before learn is called, so
        /// the first query learned goes to slot 2; it carries across polls and stays at the last
        /// slot once the graph is full.
        /// </summary>
        public static int indx = 1;
        /// <summary>
        /// Set while timer2_Tick runs, so that a tick during one of its message boxes does not
        /// start a second poll.
        /// </summary>
        private bool polling;

        /// <summary>
        /// One flag per user, allocated and zeroed by button1_Click and set to 1 when detect blocks
        /// a Paranoid user. detect needs it allocated before that branch runs.
        /// </summary>
        public static int[] is_blocked;

        /// <summary>
        /// Writer for a user's blocked list, opened and closed within one pass of detect.
        /// </summary>
        private StreamWriter blocked_writer;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.MenuStrip topmenuStrip;
        public System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        public System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripProgressBar progressbar;
        public System.Windows.Forms.ToolStripStatusLabel Status;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        public System.Windows.Forms.ContextMenuStrip notifycontextMenuStrip;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        /// <summary>
        /// User name labels, one per possible user, in the left column.
        /// </summary>
        public System.Windows.Forms.Label[] arrLabels;
        /// <summary>
        /// Level labels shown in place of the combo boxes once button1_Click has read the levels.
        /// </summary>
        public System.Windows.Forms.Label[] arrLabels2;
        public System.Windows.Forms.Button[] arrButtons;
        public System.Windows.Forms.ToolStripMenuItem transarctionSimulatorToolStripMenuItem;
        public System.Windows.Forms.Label label1;
        /// <summary>
        /// Level pickers, one per user, read by button1_Click.
        /// </summary>
        public System.Windows.Forms.ComboBox[] arrcomboBox;
        public System.Windows.Forms.ToolStripMenuItem spyTheDatabaseToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem turnOnToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem turnOffToolStripMenuItem;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;

        /// <summary>
        /// Builds max rows of user controls and the empty access graph, then fills the fingerprint
        /// arrays with "0".
        /// </summary>
        public MainScreen()
        {
            InitializeComponent();

            //Labels and comboboxes for the users and their security levels
            arrLabels = new Label[max];
            // Each row sits 30 pixels below the last, from y = 75: row 3 is at y = 165. A row's
            // level label and combo box share one spot at x = 300, since button1_Click hides the
            // box and shows the label in its place.
            for (int i = 0; i < max; i++)
            {
                arrLabels[i] = new Label();
                this.Controls.Add(arrLabels[i]);
                arrLabels[i].Visible = false;
                arrLabels[i].Location = new System.Drawing.Point(10, 75 + 30 * i);
                arrLabels[i].Size = new System.Drawing.Size(151,20);
                arrLabels[i].Text = "ABCD";
            }

            arrLabels2 = new Label[max];
            for (int i = 0; i < max; i++)
            {
                arrLabels2[i] = new Label();
                this.Controls.Add(arrLabels2[i]);
                arrLabels2[i].Visible = false;
                arrLabels2[i].Location = new System.Drawing.Point(300, 75 + 30 * i);
                arrLabels2[i].Size = new System.Drawing.Size(91, 20);
            }

            arrcomboBox = new ComboBox[max];
            for (int i = 0; i < max; i++)
            {
                arrcomboBox[i] = new ComboBox();
                this.Controls.Add(arrcomboBox[i]);
                arrcomboBox[i].Visible = false;
                arrcomboBox[i].Location = new System.Drawing.Point(300, 75 + 30 * i);
                arrcomboBox[i].Size = new System.Drawing.Size(91, 20);
            }

            fingergraph = new string[max][];
            fingerprint_l = new string[max];
            fingerprint_d = new string[max];
            fingerprint_lts = new string[max];
            fingerprint_dts = new string[max];
            // Column 0 is skipped, so the first cell of rows 1 to 19 stays null until its slot is
            // learned. Writing null + " " gives a single space, so in the log file the line of an
            // unlearned slot starts with a space.
            for (int i = 0; i < max; i++)
            {
                fingergraph[i] = new string[max];
                for (int j = 1; j < max; j++)
                {
                    fingergraph[i][j] = " ";
                }
            }
            // Row 0 is written first, so the first log line reads "0" followed by the fingerprints
            // of slots 1 to 19.
            fingergraph[0][0] = "0";
            // Not a copy: blank_graph and fingergraph name the same arrays. They stay empty
            // because use_graph points fingergraph at a clone before anything is written.
            blank_graph = fingergraph;

            for (int i = 0; i < max; i++)
            {
                fingerprint_l[i] = "0";
                fingerprint_d[i] = "0";
                fingerprint_lts[i] = "0";
                fingerprint_dts[i] = "0";
            }
        }

        private void MainScreen_Load(object sender, EventArgs e)
        {

        }
        private void databaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectForm c1 = new ConnectForm();
            c1.Show();
        } //'Connect to Database'
        /// <summary>
        /// Both Exit items go through toolStripMenuItem1_Click_1, which sets closeOnCtrlBox first
        /// so that the close is not cancelled.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripMenuItem1_Click_1(sender, e);
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            toolStripMenuItem1_Click_1(sender, e);
        }
        /// <summary>
        /// Show opens the form without blocking this window; the same holds for the options, spy
        /// and settings forms.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox a = new AboutBox();
            a.Show();
        }
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsForm o = new OptionsForm();
            o.Show();
        }

        private void DBUsers_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both branches hide the window. Only when closeOnCtrlBox is set does the close go ahead;
        /// otherwise it is cancelled and the form stays alive behind the tray icon, whose Show item
        /// brings it back.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (closeOnCtrlBox)
            {
                e.Cancel = false;
                Hide();
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = true;
                Hide();
                base.OnClosing(e);
            }
        }

        /// <summary>
        /// The flag must be set before Close, because Close raises OnClosing at once.
        /// </summary>
        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            closeOnCtrlBox = true;
            Close();
        }

        private void spyTheDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form1 frm = new Form1();
            frm.Show();
        }

        /// <summary>
        /// Runs the simulator once, straight away, for the current mode. With neither mode set only
        /// the message is shown. Each simulator waits on a dialog for every fingerprint it draws.
        /// </summary>
        private void turnOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            trans_simu = "Turn On";
            MessageBox.Show("The Transaction Simulator has been turned On", "Simulator On", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (selected_mode == "Learning")
            {
                learn_trans_simu();
            }
            else if (selected_mode == "Detection")
            {
                detect_trans_simu();
            }
        }

        /// <summary>
        /// For each user, draws 19 random fingerprints and checks each against the first line of
        /// the user's log file, which lists the learned fingerprints. For each one not found, the
        /// operator may accept it or have it recorded with a risk level in
        /// "&lt;user&gt;_classifydata.txt".
        /// </summary>
        public void detect_trans_simu()
        {
            // Keeps each slot's relation count, because the risk of a rejected fingerprint is
            // rated on it after no_of_rel has been overwritten by later draws.
            int[] rels_save = new int[max];
            if (selected_mode == "Detection")
            {
                for (int u = 0; u < ConnectForm.no_of_users; u++)
                {
                    for (int i = 1; i < max; i++)
                    {
                        cmd_type = random.Next(0, 3);
                        no_of_rel = random.Next(1, 6);
                        rels_save[i] = no_of_rel;
                        no_of_attr = random.Next(1, 9);
                        no_of_cond = random.Next(1, 5);

                        fingerprint_dts[i] = cmd_type + "," + no_of_rel + "," + no_of_attr + "," + no_of_cond;
                    }
                    // File.OpenText below throws if the user has no log file, so learning must
                    // have run for every user first.
                    string source = ConnectForm.user_name[u] + "_log.txt";
                    StreamWriter sw = File.CreateText(ConnectForm.user_name[u]+ "_blocked.txt");
                    StreamReader sr = File.OpenText(source);

                    string current_access;
                    // An empty log file skips this loop, so nothing is checked for that user.
                    while ((current_access = sr.ReadLine()) != null)
                    {
                        int i = 0, flag = 1;
                        char[] splitchars = { ' ' };
                        // Slots 1 to 19 are checked. Slot 0 is never filled by the loop above.
                        // Each one is compared from the line's first token on.
                        for (int current = 1; current < max; current++)
                        {
                            i = 0;
                            MessageBox.Show("The Fingerprint of the current query is " + fingerprint_dts[current]);
                            foreach (String word in current_access.Split(splitchars))
                            {
                                // At most 20 words are compared, which covers the 20 cells of row
                                // 0.
                                if (i >= max)
                                    break;
                                // Fingerprints are compared as exact strings, so "1,2,3,4" matches
                                // only that word.
                                if (fingerprint_dts[current] == word)
                                {
                                    MessageBox.Show("Fingerprint found in user access graph " + fingerprint_dts[current], "Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    flag = 1;
                                    break;
                                }
                                ++i;
                                flag = 0;
                            }
                            // flag is 0 only when every word looked at failed to match; a match
                            // leaves the word loop with flag 1.
                            if (flag == 0)
                            {
                                MessageBox.Show("Fingerprint not found " + fingerprint_dts[current], "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                if (MessageBox.Show("Would you like to classify fingerprint as legal?", "Add Fingerprint?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    MessageBox.Show("Fingerprint added in the user access graph", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("Fingerprint has been classified as intrusion" + fingerprint_dts[current], "Intrusion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    string attack_location = ConnectForm.user_name[u] + "_classifydata.txt";
                                    string status_atk;
                                    // The relation count is compared with the risk scale as a
                                    // number.
                                    if (rels_save[current] > int.Parse(Settings.risk_low))
                                    {
                                        // Example with risk_low "2" and risk_medium "4": 2
                                        // relations gives Low, 3 or 4 give Medium, 5 gives High.
                                        // Both settings must hold integer text, or int.Parse
                                        // throws.
                                        if (rels_save[current] > int.Parse(Settings.risk_medium))
                                            status_atk = "High";
                                        else
                                            status_atk = "Medium";
                                    }
                                    else
                                        status_atk = "Low";
                                    // Each line of the classification file is "fingerprint risk".
                                    // Every word of every line is checked, so a fingerprint
                                    // already present is not added a second time.
                                    if (File.Exists(attack_location))
                                    {
                                        StreamReader classify_reader = File.OpenText(attack_location);
                                        int is_new = 1;
                                        string line;
                                        while ((line = classify_reader.ReadLine()) != null)
                                        {
                                            char[] spliter = { ' ' };
                                            foreach (string s in line.Split(spliter))
                                            {
                                                if (String.Equals(s, fingerprint_dts[current]))
                                                {
                                                    is_new = 0;
                                                    break;
                                                }
                                            }
                                        }
                                        classify_reader.Close();
                                        if (is_new == 1)
                                        {
                                            StreamWriter sw1 = File.AppendText(attack_location);
                                            sw1.WriteLine(fingerprint_dts[current] + " " + status_atk);
                                            sw1.Close();
                                        }
                                    }
                                    else
                                    {
                                        StreamWriter sw1 = File.CreateText(attack_location);
                                        sw1.WriteLine(fingerprint_dts[current] + " " + status_atk);
                                        sw1.Close();
                                    }

                                }
                            }
                        }
                        // The first log line lists the learned fingerprints, so each drawn one is
                        // judged once, against that line alone.
                        break;
                    }

                    // Both files are closed before the next user is handled.
                    sr.Close();
                    sw.Close();
                }

            }
        }

        /// <summary>
        /// For each user, asks the operator to approve random fingerprints until slots 1 to 19 of
        /// that user's graph are filled, then writes the whole graph to "&lt;user&gt;_log.txt".
        /// </summary>
        public void learn_trans_simu()
        {
            if (selected_mode == "Learning")
            {
                for (int k = 0; k < ConnectForm.no_of_users; k++)
                {
                    // Switches fingergraph to this user's graph, so approvals never land in
                    // another user's graph or in blank_graph.
                    use_graph(ConnectForm.user_name[k]);
                    for (int i = 1; i < max; i++)
                    {

                        cmd_type = random.Next(0, 3);
                        no_of_rel = random.Next(1, 6);
                        no_of_attr = random.Next(1, 9);
                        no_of_cond = random.Next(1, 5);

                        fingerprint_lts[i] = cmd_type + "," + no_of_rel + "," + no_of_attr + "," + no_of_cond;

                        // Declining makes the loop draw again for the same slot, so the loop runs
                        // until the operator has approved 19 fingerprints.
                        if (MessageBox.Show("Is this fingerprint allowed?" + fingerprint_lts[i], "Learning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Example: approving "1,2,4,3" for slot 3 sets [3][0] and [0][3] to
                            // it, [3][3] to "1" and [2][3] to "1".
                            fingergraph[i][0] = fingergraph[0][i] = fingerprint_lts[i];
                            fingergraph[i][i] = "1";
                            if (i > 1)
                            {
                                fingergraph[i - 1][i] = "1";
                            }
                        }
                        else
                        {
                            i--;
                        }
                    }
                    // CreateText replaces any earlier log. The graph is written as 20 lines of 20
                    // cells joined by single spaces; a null cell writes only its separator.
                    StreamWriter sw = File.CreateText(ConnectForm.user_name[k] + "_log.txt");
                    for (int i = 0; i < max; i++)
                    {
                        for (int j = 0; j < max; j++)
                        {
                            if (j < (max - 1))
                                sw.Write(fingergraph[i][j] + " ");
                            else
                                sw.Write(fingergraph[i][j]);
                        }
                        sw.WriteLine();
                    }
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Starts live polling every Settings.interval milliseconds and runs one poll at once
        /// instead of waiting a whole interval. Timer.Interval throws if the value is below 1.
        /// </summary>
        private void turnOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            trans_simu = "Turn Off";
            MessageBox.Show("The Transaction Simulator has been turned Off","Simulator Off",MessageBoxButtons.OK,MessageBoxIcon.Information);
            timer_interval = Settings.interval;
            timer2.Interval = timer_interval;
            timer2.Enabled = true;
            timer2_Tick(timer2, null);
        }

        ///<summary>
        /// This functions checks for the Security level corresponding to the users and assigns it to 
        /// global variable sec_level. This is done when "Set Levels" button is clicked. 
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Every flag starts at 0. detect sets a user's flag when it blocks that user, so this
            // must run before detection reaches a Paranoid user.
            is_blocked = new int[ConnectForm.no_of_users];
            for (int i = 0; i < ConnectForm.no_of_users; i++)
            {
                is_blocked[i] = 0;
            }
            // Levels are set once: the button hides itself.
            button1.Visible = false;
            for (int i = 0; i < ConnectForm.no_of_users; i++)
            {
                // A user left without a choice gets "High". ConnectForm.no_of_users must not
                // exceed max, the number of combo boxes.
                if(arrcomboBox[i].SelectedItem != null)
                    ConnectForm.sec_level[i] = arrcomboBox[i].SelectedItem.ToString();
                else
                    ConnectForm.sec_level[i] = "High";
                arrLabels2[i].Text = ConnectForm.sec_level[i];
                arrcomboBox[i].Visible = false;
                arrLabels2[i].Visible = true;
            }
        }

        /// <summary>
        /// This method is a timer event. It checks for a new query being executed by the user, builds
        /// its fingerprint from the number of relations, attributes and conditions and then triggers the
        /// learn or detect function for the selected mode. The database query is obtained by retrieving
        /// all the sql's that are running currently.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Polls the executing statements once. For each new query text it builds the
            // fingerprint "command_type,relations,attributes,conditions" and passes it to the
            // handler for the current mode. A tick that comes while this poll waits on one of its
            // message boxes is skipped.
            if (polling)
                return;
            string command_type;
            // With no connection string set, a local default is used.
            if (ConnectForm.connstr.Equals(""))
            {
                ConnectForm.connstr = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=XE)));";  
            }
            // The password goes into the connection string as plain text.
            ora = ConnectForm.connstr + "User Id=" + ConnectForm.user + ";Password=" + ConnectForm.pass + ";";

            //Database Connection
            OracleConnection con = new OracleConnection();
            // Set before try, so that the finally block always clears it, even when Open throws.
            polling = true;
            try
            {
                con.ConnectionString = ora;
                con.Open();

                sql = "select command_type,sql_text,username from v$session,v$sql where sql_address = address and users_executing>0";
                OracleCommand cmd = new OracleCommand(sql, con);
                cmd.CommandType = CommandType.Text;
                // The statements running right now, one row per session and statement, with the
                // command type, the text and the user name.
                OracleDataReader dr = cmd.ExecuteReader();
                // Gets every text read, fingerprinted or not. It replaces last_poll only after all
                // rows are read, so checks during this poll use the previous poll's list.
                List<string> this_poll = new List<string>();
                while (dr.Read())
                {
                    // Each row's words are split into a buffer of their own.
                    String[] words = new String[100];
                    // j counts the words stored for this row.
                    int j = 0;
                    noa = 1;
                    noc = 0;
                    nor = 1;
                    table_names = "";
                    table_count = 0;
                    // Stays empty when the row's user is not in ConnectForm.user_name.
                    // String.Compare here is case-sensitive, so the name must match exactly.
                    string sec_level = "";
                    querytext = dr.GetString(1);
                    this_poll.Add(querytext);
                    user_current = dr.GetString(2);
                    for(int u=0;u<ConnectForm.no_of_users;u++)
                    {
                        if(String.Compare(user_current,ConnectForm.user_name[u]) == 0)
                        {
                            sec_level = ConnectForm.sec_level[u];
                            user_index = u;
                        }
                    }

                    // The text is compared without regard to case. A query that keeps running across
                    // polls, alone or beside others, is fingerprinted only once, and only while it
                    // differs from the last one seen. The monitor's own polling statement is never
                    // fingerprinted.
                    if(String.Compare(querytext,prev_query,true) != 0 && String.Compare(querytext,sql,true) != 0
                        && !last_poll.Contains(querytext, StringComparer.OrdinalIgnoreCase))
                    {
                        // The poll waits on this dialog for each new query while the reader stays
                        // open.
                        MessageBox.Show(" The executing query is " + querytext, "Are you Happy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The command type is taken as the text of the first column's value.
                        command_type = dr.GetOracleValue(0).ToString();
                        // Remembered across polls, so the same text coming straight back is
                        // skipped.
                        prev_query = querytext;
                        char[] splitchars = { ' ' };//Each Individual word is separated and stored in an array
                        foreach (String word in querytext.Split(splitchars))
                        {
                            if (j >= words.Length)
                            {
                                break;
                            }
                            // Split on single spaces never yields " ", so every piece is kept,
                            // including the empty strings between runs of spaces. Only the first
                            // 100 pieces are stored, and the rest of the buffer stays null.
                            if (word.Equals(" ") == false)
                            {
                                words[j] = word;
                                ++j;
                            }
                        }
                        // All 100 slots are scanned; a null slot never matches a keyword.
                        for (int t = 0; t < words.Length; t++)
                        {
                            // Example: "select a , b , c from emp , dept where x = 1 and y = 2 or
                            // z = 3" gives 3 attributes, 2 relations, table names "emp,dept" and 3
                            // conditions. Only commas written as separate words count, so "select
                            // a, b" gives 1 attribute.
                            if (String.Compare(words[t], "Select", true) == 0)
                            {

                                for (int k = t + 1; k < words.Length; k++)
                                {
                                
                                    if (String.Compare(words[k], "From", true) == 0)
                                    {
                                        break;
                                    }
                                    else if (String.Compare(words[k], ",", true) == 0)
                                    {
                                        noa++;
                                    }
                                }
                            }
                            // nor goes up once per standalone comma, so "from emp , dept" gives 2
                            // relations. The scan stops at WHERE or at the first empty slot of the
                            // buffer.
                            if (String.Compare(words[t], "From", true) == 0)
                            {
                                for (int k = t + 1; k < words.Length; k++)
                                {
                                    if (String.Compare(words[k], "Where", true) == 0 || words[k] == null)
                                    {
                                        break;
                                    }
                                    else if (String.Compare(words[k], ",", true) == 0)
                                    {
                                        nor++;
                                    }
                                    else if (String.Compare(words[k], " ", true) != 0)
                                    {
                                        // Each token between FROM and WHERE (or the end of the query)
                                        // that is not a standalone comma counts as a table name.
                                        table_names += words[k];
                                        table_names += ",";
                                        table_count++;
                                    }
                                }
                                // Drops the trailing comma: "emp,dept," becomes "emp,dept".
                                table_names = table_names.TrimEnd(',');
                            }
                            // WHERE itself counts as one condition, and each "and" or "or" after
                            // it, in any case, adds one. The scan stops at a word that is exactly
                            // "0" or at the end of the buffer.
                            if (String.Compare(words[t], "Where", true) == 0)
                            {
                                noc++;
                                for (int k = t; k < words.Length; k++)
                                {
                                    if (String.Compare(words[k], "0", true) == 0)
                                    {
                                        break;
                                    }
                                    else if (String.Compare(words[k], "and", true) == 0 || String.Compare(words[k], "or", true) == 0)
                                    {
                                        noc++;
                                    }
                                }
                                // Only the first WHERE is handled; the words after it are not
                                // checked again for SELECT or FROM.
                                break;
                            }
                        }

                        // The order is command type, relations, attributes, conditions: "C,2,3,3"
                        // for the example above, C being the command type.
                        string fingerprint = command_type + "," + nor + "," + noa + "," + noc;
                        // indx is shared by all users, so slots taken by one user's queries are
                        // left empty in the other users' graphs.
                        if (indx < max - 1)
                            indx++;

                        if (selected_mode == "Learning")
                        {
                            learn(fingerprint, user_current, sec_level, indx);
                        }

                        if (selected_mode == "Detection")
                        {
                            detect(fingerprint, user_current, sec_level, table_names, user_index, table_count);
                        }
                    }
                }
                // Not reached when a row throws, so last_poll then keeps the previous poll's
                // texts.
                last_poll = this_poll;
            }
            finally
            {
                // The session ends and polling goes on even when handling a query fails.
                con.Close();
                polling = false;
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings s = new Settings();
            s.Show();
        }

        /// <summary>
        /// Learn function asks whether the fingerprint of the current query is allowed, records it in the
        /// access graph if so, and writes the access graph to the log file of the current user.
        /// </summary>
        public void learn(string fingerprint,string user,string sec,int ind)
        {
            // Only in Learning mode; learn does nothing in any other mode.
            if(selected_mode == "Learning")
            {
                // Each user has a graph of their own, and only it is written to their log file.
                use_graph(user);
                // fingerprint_l is shared by all users, so the slot keeps the latest fingerprint
                // whichever user it came from.
                fingerprint_l[ind] = fingerprint;

                if (MessageBox.Show("Is this fingerprint allowed?" + fingerprint_l[ind], "Learning", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Row and column hold the same fingerprint, as in learn_trans_simu.
                    fingergraph[ind][0] = fingergraph[0][ind] = fingerprint_l[ind];
                    fingergraph[ind][ind] = "1";
                    if (ind > 1)
                    {
                        // Links the slot to the one before it, which may be empty in this user's
                        // graph when another user's query took that slot.
                        fingergraph[ind - 1][ind] = "1";
                    }
                }
                else
                {
                    ind--;
                }
                // The user's whole graph is rewritten to their log file on every call, whether or
                // not the fingerprint was approved.
                StreamWriter sw = File.CreateText(user + "_log.txt");
                // Same layout as learn_trans_simu, so detect reads both alike.
                for (int i = 0; i < max; i++)
                {
                    for (int j = 0; j < max; j++)
                    {
                        if (j < (max - 1))
                            sw.Write(fingergraph[i][j] + " ");
                        else
                            sw.Write(fingergraph[i][j]);
                    }
                    sw.WriteLine();
                }
                sw.Close();
            }
        }

        /// <summary>
        /// Points fingergraph at the user's own graph, made on first use as a copy of the empty one.
        /// </summary>
        private void use_graph(string user)
        {
            // Each row is cloned, so a new user's graph shares no row with blank_graph or with
            // another user. Copying only the outer array would let one user's writes show up in
            // every graph.
            if (!fingergraphs.ContainsKey(user))
                fingergraphs[user] = blank_graph.Select(row => (string[])row.Clone()).ToArray();
            fingergraph = fingergraphs[user];
        }

        /// <summary>
        /// This function checks the fingerprint of the user's query against the graph created during the learning phase. 
        /// If the fingerprint matches, the query has the access to run.
        /// If the fingerprint is already classified for the user, its execution is blocked.
        /// Otherwise the user will be asked if he wants to add this fingerprint to the graph and hence allow the query to execute.
        /// If the answer is no, the fingerprint is written to the user's classification file together with its risk, and for users with the 'Paranoid' level also to the user's blocked list.  
        /// The risk depends upon the associated Risk Scale, i.e., the lower band is 'Settings.risk_low' and the higher band is 'Settings.risk_medium'.
        /// </summary>
        public void detect(string fingerprint,string user_current,string sec,string tablenames,int user_index,int table_count)
        {
            // Only in Detection mode; detect does nothing in any other mode.
            if (selected_mode == "Detection")
            {
                MessageBox.Show("The Fingerprint of the currently executing database query is :" + fingerprint, "Fingerprint", MessageBoxButtons.OK, MessageBoxIcon.Information);
                string source = user_current + "_log.txt";
                // Throws if the user has no log file, so a learning run must have written it
                // before detection handles that user.
                StreamReader sr = File.OpenText(source);

                string line;
                // Rows written by learn begin with their fingerprint, row 0 lists them all, and
                // lines from add_graph hold a single fingerprint, so a known fingerprint is found
                // on one of these lines.
                while ((line = sr.ReadLine()) != null)
                {
                    int i = 0, flag=1;
                    char[] splitchars = { ' ' };
                    foreach (String word in line.Split(splitchars))
                    {
                        // Only the first 20 words of a line are compared, as exact strings.
                        if (i < max)
                        {

                            if (fingerprint == word)
                            {
                                flag = 1;
                                MessageBox.Show("Fingerprint found in user access graph " + fingerprint, "Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                sr.Close();
                                return;
                            }
                            ++i;
                            flag = 0;
                        }
                    }
                    // A match on any line has returned above, so the classification path starts
                    // only after the last line, when no line held the fingerprint.
                    if (flag == 0 && sr.EndOfStream)
                    {
                        // Counts how often the fingerprint appears in the classification file;
                        // with no file the count is 0.
                        int times_classified = 0;
                        if (File.Exists(user_current+"_classifydata.txt"))
                        {
                            StreamReader sr1 = File.OpenText(user_current + "_classifydata.txt");
                            string line1;
                            while ((line1 = sr1.ReadLine()) != null)
                            {
                                char[] splitchars1 = { ' ' };
                                foreach (String word in line1.Split(splitchars1))
                                {
                                    if (word.Equals(fingerprint))
                                    {
                                        times_classified++;
                                    }
                                }
                            }
                            sr1.Close();
                        }
                        // A fingerprint already classified is refused without asking again, and no
                        // tables are locked for it.
                        if (times_classified > 0)
                        {
                            sr.Close();
                            MessageBox.Show("Fingerprint execution Blocked");
                            return;
                        }
                        else
                        {
                            if(times_classified == 0)
                            {
                                if (MessageBox.Show("Would you like to classify fingerprint as legal?", "Add Fingerprint?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // The reader must be closed first: File.OpenText lets others
                                    // only read the file, so appending to it through add_graph
                                    // while it is open would throw an IOException.
                                    sr.Close();
                                    add_graph(user_current, fingerprint);
                                    MessageBox.Show("This is " + fingerprint);
                                    MessageBox.Show("Fingerprint added in the user access graph", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                                else
                                {
                                    string attack_locations = user_current + "_classifydata.txt";
                                    string status;
                                    // Risk is rated on the number of table names collected by the
                                    // tick, compared with the risk scale as a number.
                                    if (table_count > int.Parse(Settings.risk_low))
                                    {
                                        // Here risk follows table_count. Example with risk_low "1"
                                        // and risk_medium "3": 1 table gives Low, 2 or 3 give
                                        // Medium, 4 gives High. Both settings must hold integer
                                        // text, or int.Parse throws.
                                        if (table_count > int.Parse(Settings.risk_medium))
                                            status = "High";
                                        else
                                            status = "Medium";
                                    }
                                    else
                                        status = "Low";
                                    // Writes "fingerprint risk" on a line of its own, creating the
                                    // file on first use and adding the line only if no word of the
                                    // file equals the fingerprint.
                                    if (File.Exists(attack_locations))
                                    {
                                        StreamReader classify_reader = File.OpenText(attack_locations);
                                        int is_new = 1;
                                        string line1;
                                        while ((line1 = classify_reader.ReadLine()) != null)
                                        {
                                            char[] spliter = { ' ' };
                                            foreach (string s in line1.Split(spliter))
                                            {
                                                if (String.Equals(s, fingerprint))
                                                {
                                                    is_new = 0;
                                                    break;
                                                }
                                            }
                                        }
                                        classify_reader.Close();
                                        if (is_new == 1)
                                        {
                                            StreamWriter sw1 = File.AppendText(attack_locations);
                                            sw1.Write(fingerprint + " " + status);
                                            sw1.WriteLine();
                                            sw1.Close();
                                        }
                                    }
                                    else
                                    {
                                        StreamWriter sw1 = File.CreateText(attack_locations);
                                        sw1.WriteLine(fingerprint + " " + status);
                                        sw1.Close();
                                    }

                                    // Paranoid is matched in any case. For Medium, High or any
                                    // other level, including the empty level of an unknown user,
                                    // the fingerprint is only recorded.
                                    if (String.Compare(sec, "Paranoid", true) == 0)
                                    {
                                        is_blocked[user_index] = 1;
                                        // The blocked list holds one fingerprint per line.
                                        string blocker_file = user_current + "ITDB_blocked.txt";

                                        if (!File.Exists(blocker_file))
                                        {
                                            blocked_writer = File.CreateText(blocker_file);
                                            blocked_writer.Write(fingerprint);
                                            blocked_writer.WriteLine();
                                            blocked_writer.Close();
                                            MessageBox.Show("Fingerprint has been classified as intrusion", "Intrusion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                        {
                                            // A fingerprint already on the list, matched without
                                            // regard to case, is not added again, but its tables
                                            // are still locked below.
                                            StreamReader fr = File.OpenText(user_current + "ITDB_blocked.txt");
                                            string line2 = "";
                                            int listed = 0;
                                            while((line2 = fr.ReadLine())!= null)
                                            {
                                                if(String.Compare(fingerprint,line2,true) == 0)
                                                {
                                                    listed = 1;
                                                    MessageBox.Show("Fingerprint " + fingerprint + " found in the Blocked list for the user " + user_current);
                                                    break;
                                                }
                                            }
                                            fr.Close();
                                            if(listed == 0)
                                            {
                                                blocked_writer = File.AppendText(user_current+"ITDB_blocked.txt");
                                                blocked_writer.Write(fingerprint);
                                                blocked_writer.WriteLine();
                                                blocked_writer.Close();
                                                MessageBox.Show("Fingerprint has been classified as intrusion", "Intrusion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            }
                                        }
                                        // Locks the tables named in the query.
                                        lock_tables(tablenames);
                                        block_file++;
                                        // Leaves the line loop; the log reader is closed after it.
                                        break;
                                    }
                                    else if (String.Compare(sec, "Medium", true) == 0)
                                    {
                                        break;
                                    }
                                    else if (String.Compare(sec, "High", true) == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Closes the log reader on every path that did not return earlier.
                sr.Close();
            }
        }

        /// <summary>
        /// Takes an exclusive lock, through the monitor's own connection, on the comma-separated
        /// tables.
        /// </summary>
        public void lock_tables(string tables)
        {
            // Same default connection string as the tick.
            if (ConnectForm.connstr.Equals(""))
            {
                ConnectForm.connstr = "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=127.0.0.1)(PORT=1521)))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=XE)));";
            }

            ora = ConnectForm.connstr + "User Id=" + ConnectForm.user + ";Password=" + ConnectForm.pass + ";";

            // Only letters, digits, "_", "$", "#", "." and commas are let through, and at least
            // one character is needed: "scott.emp,dept" passes, while "emp dept", an empty string
            // or null return without connecting.
            if (tables == null || !Regex.IsMatch(tables, @"^[A-Za-z0-9_$#.,]+$"))
            {
                return;
            }

            //Database Connection
            OracleConnection con = new OracleConnection();
            con.ConnectionString = ora;
            con.Open();
            // Example: "emp,dept" gives "lock table emp,dept in exclusive mode".
            sql = "lock table "+tables+" in exclusive mode";
            OracleCommand cmd = new OracleCommand(sql, con);
            cmd.CommandType = CommandType.Text;
            // A failed open or lock throws out of lock_tables and so out of detect.
            OracleDataReader dr = cmd.ExecuteReader();
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
        }

        /// <summary>
        /// Called by detect once it has closed its own reader on the same log file.
        /// </summary>
        public void add_graph(string user_current, string fingerprint)
        {
            // Nothing is written if the user has no log file. The fingerprint is appended on a
            // line of its own, where detect finds it.
            string loc = user_current + "_log.txt";
            if (File.Exists(loc))
            {
                StreamWriter sw = File.AppendText(loc);
                sw.WriteLine(fingerprint);
                sw.Close();
            }
        }

        /// <summary>
        /// Frees the timer, tray icon and context menu, which were created inside components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, status strip, tray icon and hidden controls. The View and simulator
        /// menus start disabled, timer2 is created with a 5000 ms interval but is not enabled here,
        /// and the tray icon's menu offers Show and Exit so that a hidden window can be brought
        /// back or closed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScreen));
            this.topmenuStrip = new System.Windows.Forms.MenuStrip();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spyTheDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transarctionSimulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.turnOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turnOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressbar = new System.Windows.Forms.ToolStripProgressBar();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifycontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.topmenuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.notifycontextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // topmenuStrip
            // 
            this.topmenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.transarctionSimulatorToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.topmenuStrip.Location = new System.Drawing.Point(0, 0);
            this.topmenuStrip.Name = "topmenuStrip";
            this.topmenuStrip.Size = new System.Drawing.Size(790, 24);
            this.topmenuStrip.TabIndex = 0;
            this.topmenuStrip.Text = "TopMenuStrip";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.connectToolStripMenuItem.Text = "&Connect";
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("databaseToolStripMenuItem.Image")));
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.databaseToolStripMenuItem.Text = "To &Database";
            this.databaseToolStripMenuItem.Click += new System.EventHandler(this.databaseToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.spyTheDatabaseToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.viewToolStripMenuItem.Enabled = false;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // spyTheDatabaseToolStripMenuItem
            // 
            this.spyTheDatabaseToolStripMenuItem.Name = "spyTheDatabaseToolStripMenuItem";
            this.spyTheDatabaseToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.spyTheDatabaseToolStripMenuItem.Text = "Spy the Database";
            this.spyTheDatabaseToolStripMenuItem.Click += new System.EventHandler(this.spyTheDatabaseToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // transarctionSimulatorToolStripMenuItem
            // 
            this.transarctionSimulatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem1});
            this.transarctionSimulatorToolStripMenuItem.Enabled = false;
            this.transarctionSimulatorToolStripMenuItem.Name = "transarctionSimulatorToolStripMenuItem";
            this.transarctionSimulatorToolStripMenuItem.Size = new System.Drawing.Size(126, 20);
            this.transarctionSimulatorToolStripMenuItem.Text = "Transarction Simulator";
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.turnOnToolStripMenuItem,
            this.turnOffToolStripMenuItem});
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.optionsToolStripMenuItem1.Text = "Options";
            // 
            // turnOnToolStripMenuItem
            // 
            this.turnOnToolStripMenuItem.Name = "turnOnToolStripMenuItem";
            this.turnOnToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.turnOnToolStripMenuItem.Text = "Turn On";
            this.turnOnToolStripMenuItem.Click += new System.EventHandler(this.turnOnToolStripMenuItem_Click);
            // 
            // turnOffToolStripMenuItem
            // 
            this.turnOffToolStripMenuItem.Name = "turnOffToolStripMenuItem";
            this.turnOffToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.turnOffToolStripMenuItem.Text = "Turn Off";
            this.turnOffToolStripMenuItem.Click += new System.EventHandler(this.turnOffToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status,
            this.progressbar});
            this.statusStrip.Location = new System.Drawing.Point(0, 542);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(790, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip";
            // 
            // Status
            // 
            this.Status.Name = "Status";
            this.Status.Size = new System.Drawing.Size(38, 17);
            this.Status.Text = "Ready";
            // 
            // progressbar
            // 
            this.progressbar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.progressbar.AutoSize = false;
            this.progressbar.Name = "progressbar";
            this.progressbar.Size = new System.Drawing.Size(100, 16);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifycontextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "ITDB";
            this.notifyIcon.Visible = true;
            // 
            // notifycontextMenuStrip
            // 
            this.notifycontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.toolStripMenuItem1});
            this.notifycontextMenuStrip.Name = "notifycontextMenuStrip";
            this.notifycontextMenuStrip.ShowImageMargin = false;
            this.notifycontextMenuStrip.Size = new System.Drawing.Size(128, 70);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.showToolStripMenuItem.Text = "Show";
            this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(86, 22);
            this.toolStripMenuItem1.Text = "Exit";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(2, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(788, 22);
            this.label1.TabIndex = 5;
            this.label1.Text = "  USERS                                                         SECURITY LEVEL";
            this.label1.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Interval = 5000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(488, 196);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 30);
            this.button1.TabIndex = 7;
            this.button1.Text = "Set Levels";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MainScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(790, 564);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.topmenuStrip);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainScreen";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DIDAR Pre Release";
            this.Load += new System.EventHandler(this.MainScreen_Load);
            this.topmenuStrip.ResumeLayout(false);
            this.topmenuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.notifycontextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
