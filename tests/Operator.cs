using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ITDB;
using Oracle.DataAccess.Client;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ITDB.Tests
{
    /// <summary>
    /// Plays the operator: a timer on the test's thread answers each message box, by caption and
    /// text, while it is modal, and keeps "caption|text" of every one answered.
    /// </summary>
    sealed class Operator : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 10 };

        public Operator(Func<string, string, DialogResult> answer = null)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.GetType().Name.Contains("MessageBox") || answered.Contains(f))
                        continue;
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    DialogResult result = answer == null ? DialogResult.Yes : answer(f.Text, text);
                    // None leaves the box open, to be asked again on a later tick.
                    if (result == DialogResult.None)
                        continue;
                    answered.Add(f);
                    Seen.Add(f.Text + "|" + text);
                    f.DialogResult = result;
                }
            };
            timer.Start();
        }

        public int Count(string caption) => Seen.Count(s => s.StartsWith(caption + "|"));

        public void Dispose() => timer.Dispose();
    }

    /// <summary>
    /// Each test gets a fresh main window and working folder (the per-user files land there) and
    /// can connect through ConnectForm as the operator does.
    /// </summary>
    public abstract class Job : IDisposable
    {
        protected readonly MainScreen main = new MainScreen();

        protected Job()
        {
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "itdb-" + Guid.NewGuid())).FullName;
            MainScreen.selected_mode = null;
            main.Show();
        }

        public void Dispose()
        {
            main.timer2.Enabled = false;
            Call(main, "toolStripMenuItem1_Click_1");
            main.Dispose();
            // As in Program.Main: Mono leaves the tray icon out of the form's components.
            main.notifyIcon.Dispose();
        }

        protected static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(target, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        protected static ConnectForm Connect(string user = "system", string pass = "manager")
        {
            ConnectForm form = new ConnectForm();
            form.Show();
            form.usertextBox.Text = user;
            form.passtextBox.Text = pass;
            form.connectbutton.PerformClick();
            return form;
        }

        /// <summary>Connects as system and sets scott Paranoid and hr Medium.</summary>
        protected void ConnectWithLevels()
        {
            Connect();
            Pick("scott", "Paranoid");
            Pick("hr", "Medium");
            main.button1.PerformClick();
        }

        protected void Pick(string user, string level)
        {
            int i = Array.IndexOf(ConnectForm.user_name, user);
            main.arrcomboBox[i].SelectedItem = level;
        }

        protected static string Log(string user, string suffix = "_log.txt") => File.ReadAllText(user + suffix);

        /// <summary>
        /// Runs a query as another user in the background and returns once the database lists it
        /// as executing.
        /// </summary>
        protected static Task Running(string user, string pass, string query)
        {
            Task task = Task.Run(() => Rows(ConnectForm.connection_string("", user, pass), query));
            for (int i = 0; i < 100 && !Rows(ConnectForm.connection_string("", "system", "manager"),
                "select sql_text from v$sql where users_executing>0").Contains(query); i++)
                Thread.Sleep(50);
            return task;
        }

        protected static List<string> Rows(string connection, string query)
        {
            OracleConnection con = new OracleConnection();
            con.ConnectionString = connection;
            con.Open();
            OracleDataReader dr = new OracleCommand(query, con).ExecuteReader();
            List<string> rows = new List<string>();
            while (dr.Read())
                rows.Add(dr.GetOracleValue(0).ToString());
            con.Close();
            return rows;
        }
    }
}
