/*
 * Drives the monitor's main window end to end. Each test connects through the shared Job base and
 * sets MainScreen.selected_mode to Learning or Detection. It then starts polling by a menu click
 * or by calling timer2_Tick through reflection, while an Operator answers the message boxes and
 * counts them by caption. Results are checked against the per-user files written to the test's own
 * working folder and against the static state of MainScreen and ConnectForm. Queries slowed by
 * pg_sleep are started with Running so that they are still executing when a poll runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using ITDB;
using Xunit;

namespace ITDB.Tests
{
    public class SimulatorTests : Job
    {
        /// <summary>
        /// Replaces the window's private random field with a seeded generator. A new Random with
        /// the same seed then replays its draws, provided both make the same Next calls in the same
        /// order.
        /// </summary>
        private void Seed(int seed) =>
            typeof(MainScreen).GetField("random", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, new Random(seed));

        [Fact]
        public void Simulator_learns_then_finds_learned_and_rates_unknown_fingerprints()
        {
            ConnectWithLevels();
            MainScreen.selected_mode = "Learning";
            Seed(7);
            int asked = 0;
            // Because && short-circuits, asked counts only Learning boxes; the 4th, 8th and every
            // later fourth one is answered No, the rest Yes.
            using (new Operator((caption, text) => caption == "Learning" && ++asked % 4 == 0 ? DialogResult.No : DialogResult.Yes))
            {
                main.turnOnToolStripMenuItem.PerformClick();
            }
            var learned = new Dictionary<string, string[]>();
            foreach (string user in ConnectForm.user_name.Take(ConnectForm.no_of_users))
            {
                string[] rows = File.ReadAllLines(user + "_log.txt");
                Assert.Equal(20, rows.Length);
                learned[user] = rows[0].Split(' ').Skip(1).ToArray();
                Assert.Equal(19, learned[user].Count(fp => fp.Length == 7));
            }

            // The same seed draws the learning sequence again, rejected draws included.
            MainScreen.selected_mode = "Detection";
            Seed(7);
            Random draws = new Random(7);
            int found = 0, unknown = 0;
            var rated = new List<string>();
            foreach (string user in ConnectForm.user_name.Take(ConnectForm.no_of_users))
            {
                var expected = new List<string>();
                for (int i = 1; i < 20; i++)
                {
                    // The calls must keep the window's order and ranges to stay in step. r runs
                    // from 1 to 5 and picks the rating: 1-2 Low, 3-4 Medium, 5 High, so an unknown
                    // "0,3,2,1" is expected as "0,3,2,1 Medium".
                    int c = draws.Next(0, 3), r = draws.Next(1, 6), a = draws.Next(1, 9), n = draws.Next(1, 5);
                    string fp = c + "," + r + "," + a + "," + n;
                    if (learned[user].Contains(fp))
                        found++;
                    else
                    {
                        unknown++;
                        // Only the first sighting of an unknown fingerprint is expected in the
                        // classify file; a repeat adds no line.
                        if (!expected.Any(line => line.StartsWith(fp + " ")))
                            expected.Add(fp + " " + (r <= 2 ? "Low" : r <= 4 ? "Medium" : "High"));
                    }
                }
                rated.Add(user + ":" + string.Join(";", expected));
            }
            // Both paths, found and asked to add, must occur for the comparisons below to test
            // anything.
            Assert.True(found > 0 && unknown > 0);
            using (Operator op = new Operator((caption, text) => caption == "Add Fingerprint?" ? DialogResult.No : DialogResult.OK))
            {
                main.turnOnToolStripMenuItem.PerformClick();
                Assert.Equal(found, op.Count("Found"));
                Assert.Equal(unknown, op.Count("Add Fingerprint?"));
            }
            // A user with no classify file compares as an empty string, which matches a user whose
            // draws were all found.
            Assert.Equal(rated, ConnectForm.user_name.Take(ConnectForm.no_of_users).Select(user => user + ":" +
                (File.Exists(user + "_classifydata.txt") ? string.Join(";", File.ReadAllLines(user + "_classifydata.txt")) : "")));
        }
    }

    public class LiveTests : Job
    {
        /// <summary>
        /// The pg_sleep condition keeps the query executing long enough for a poll to see it; the
        /// default sleeps one second.
        /// </summary>
        private static string Slow(string columns, string tables, string where = "where pg_sleep(1) is null") =>
            "select " + columns + " from " + tables + " " + where;

        [Fact]
        public void Live_learning_puts_each_users_queries_in_their_log_and_skips_the_monitor()
        {
            ConnectWithLevels();
            MainScreen.selected_mode = "Learning";
            using (Operator op = new Operator())
            {
                // Two new queries in one poll, shown once although the next poll finds both
                // still running, then one in a later poll.
                string first = Slow("ename , sal", "emp , dept", "where emp.deptno = dept.deptno and pg_sleep(2) is null"), second = Slow("dname", "dept", "where pg_sleep(2) is null");
                Task a = Running("scott", "tiger", first), b = Running("hr", "hr", second);
                // The click starts polling, and the timer is then stopped. The second poll is the
                // direct timer2_Tick call, made while both two-second queries still run.
                Call(main, "turnOffToolStripMenuItem_Click");
                main.timer2.Enabled = false;
                Call(main, "timer2_Tick");
                Task.WaitAll(a, b);
                // Both polls see both queries, yet there are only two boxes: a query still running
                // at the next poll is not asked about again.
                Assert.Equal(2, op.Count("Are you Happy"));
                // The monitoring session's own statement is never offered to the operator.
                Assert.DoesNotContain(op.Seen, s => s.Contains("v$session"));
            }
            // The timer polls on while the operator takes longer than a poll to answer the first
            // poll: the query is still shown once.
            Stopwatch shown = null;
            // The stopwatch starts when the Are you Happy box is first seen. Until 300 ms later
            // the answer is None, so the box stays open across several 50 ms polls.
            using (Operator op = new Operator((caption, text) =>
                caption != "Are you Happy" || (shown = shown ?? Stopwatch.StartNew()).ElapsedMilliseconds > 300 ? DialogResult.Yes : DialogResult.None))
            {
                Task c = Running("scott", "tiger", Slow("ename , job , sal", "emp"));
                // The short interval applies only around the click and is restored right after it.
                Settings.interval = 50;
                Call(main, "turnOffToolStripMenuItem_Click");
                Settings.interval = 5000;
                // DoEvents pumps this thread's messages, so both the polling timer and the
                // Operator's timer tick while the query runs.
                while (!c.IsCompleted)
                    Application.DoEvents();
                main.timer2.Enabled = false;
                Assert.Equal(1, op.Count("Are you Happy"));
            }
            string scott = Log("scott"), hr = Log("hr");
            // The surrounding spaces make each fingerprint match as a whole token. In these
            // expectations the second number equals the query's table count, the third its column
            // count and the fourth its where-condition count.
            Assert.Contains(" 3,2,2,2 ", scott);
            Assert.Contains(" 3,1,3,1 ", scott);
            Assert.Contains(" 3,1,1,1 ", hr);
            // Each user's log holds only that user's queries.
            Assert.DoesNotContain(" 3,1,1,1 ", scott);
            Assert.DoesNotContain(" 3,2,2,2 ", hr);
            // Nothing is logged for the connected system user.
            Assert.False(File.Exists("system_log.txt"));
        }

        [Fact]
        public void Live_detection_finds_learned_queries_and_rates_a_rejected_ones_own_tables()
        {
            ConnectWithLevels();
            MainScreen.selected_mode = "Learning";
            using (new Operator())
            {
                Task q = Running("hr", "hr", Slow("ename , sal", "emp , dept", "where emp.sal > 1 and pg_sleep(1) is null"));
                Call(main, "turnOffToolStripMenuItem_Click");
                main.timer2.Enabled = false;
                q.Wait();
            }
            MainScreen.selected_mode = "Detection";
            using (Operator op = new Operator((caption, text) => caption == "Add Fingerprint?" ? DialogResult.No : DialogResult.OK))
            {
                // The literal differs from the learned query (2 against 1), yet the fingerprint is
                // found, so literals do not enter it.
                Task q = Running("hr", "hr", Slow("ename , sal", "emp , dept", "where emp.sal > 2 and pg_sleep(1) is null"));
                Call(main, "timer2_Tick");
                q.Wait();
                Assert.Equal(1, op.Count("Found"));
                Assert.Equal(0, op.Count("Add Fingerprint?"));

                q = Running("hr", "hr", "select ename , pg_sleep(1) from emp");
                Call(main, "timer2_Tick");
                q.Wait();
                Assert.Equal(1, op.Count("Add Fingerprint?"));
            }
            Assert.Equal("3,1,2,0 Low", Log("hr", "_classifydata.txt").Trim());
        }
    }

    public class DetectTests : Job
    {
        [Fact]
        public void Detect_finds_adds_blocks_rates_and_locks_a_paranoid_users_tables()
        {
            ConnectWithLevels();
            int hr = Array.IndexOf(ConnectForm.user_name, "hr"), scott = Array.IndexOf(ConnectForm.user_name, "scott");
            DialogResult legal = DialogResult.Yes;
            using (Operator op = new Operator((caption, text) => caption == "Add Fingerprint?" ? legal : DialogResult.Yes))
            {
                MainScreen.selected_mode = "Learning";
                foreach (string user in new[] { "hr", "scott" })
                {
                    MainScreen.user_current = user;
                    // Learns 3,2,2,2 with two tables for both users, so hr's first detect is
                    // Found.
                    main.learn("3,2,2,2", user, "", 2);
                }
                MainScreen.selected_mode = "Detection";
                main.detect("3,2,2,2", "hr", "Medium", "emp,dept", hr, 2);
                Assert.Equal(1, op.Count("Found"));

                // Two added fingerprints are each found again.
                main.detect("3,1,1,1", "hr", "Medium", "emp", hr, 1);
                main.detect("3,1,1,2", "hr", "Medium", "emp", hr, 1);
                main.detect("3,1,1,1", "hr", "Medium", "emp", hr, 1);
                main.detect("3,1,1,2", "hr", "Medium", "emp", hr, 1);
                Assert.Equal(3, op.Count("Found"));
                Assert.Equal(2, op.Count("Add Fingerprint?"));

                // Rejected ones are rated by their table count; a classified one is blocked unasked.
                legal = DialogResult.No;
                // The last argument is the table count; 2 rates Low, 3 Medium, 5 and 10 High.
                main.detect("2,2,1,1", "hr", "Medium", "emp,dept", hr, 2);
                main.detect("2,3,1,1", "hr", "Medium", "emp,dept,a", hr, 3);
                main.detect("2,5,1,1", "hr", "Medium", "emp,dept,a,b,c", hr, 5);
                main.detect("2,10,1,1", "hr", "Medium", "a,b,c,d,e,f,g,h,i,j", hr, 10);
                main.detect("2,2,1,1", "hr", "Medium", "emp,dept", hr, 2);
                // The six asks are the two added fingerprints plus four distinct rejected ones.
                // The repeated 2,2,1,1 is blocked without a box, which leaves the blocked message
                // last.
                Assert.Equal(6, op.Count("Add Fingerprint?"));
                Assert.Equal("|Fingerprint execution Blocked", op.Seen.Last());
                // A Medium user is not blocked and gets no blocked file.
                Assert.Equal(0, MainScreen.is_blocked[hr]);

                // For the Paranoid user the unknown fingerprint raises an Intrusion box. The
                // checks below expect it to be rated, written to scott's blocked file, to set
                // is_blocked, and to leave an exclusive lock on emp.
                main.detect("6,1,1,1", "scott", "Paranoid", "emp", scott, 1);
                Assert.Equal(1, op.Count("Intrusion"));
            }
            Assert.Equal(new[] { "2,2,1,1 Low", "2,3,1,1 Medium", "2,5,1,1 High", "2,10,1,1 High" }, File.ReadAllLines("hr_classifydata.txt"));
            Assert.False(File.Exists("hrITDB_blocked.txt"));
            Assert.Equal("6,1,1,1 Low", Log("scott", "_classifydata.txt").Trim());
            Assert.Equal("6,1,1,1", Log("scott", "ITDB_blocked.txt").Trim());
            Assert.Equal(1, MainScreen.is_blocked[scott]);
            // Queries the lock table through the system connection for an ExclusiveLock held on
            // emp.
            Assert.NotEqual("0", Rows(ConnectForm.connection_string("", "system", "manager"),
                "select count(*) from pg_locks l, pg_class c where c.oid = l.relation and c.relname = 'emp' and l.mode = 'ExclusiveLock'")[0]);
        }
    }

    public class SpyTests : Job
    {
        [Fact]
        public void Spy_lists_a_statement_another_session_is_running()
        {
            Connect();
            string query = "select ename from emp where pg_sleep(1) is null";
            Task q = Running("scott", "tiger", query);
            Form1 spy = new Form1();
            spy.Show();
            // The list is filled by the time Show returns, so the row with scott's statement text
            // is expected at once.
            Assert.Contains(spy.querieslistView.Items.Cast<ListViewItem>(),
                item => item.SubItems[0].Text == "scott" && item.SubItems[1].Text == "3" && item.SubItems[2].Text == query);
            spy.Close();
            q.Wait();
        }
    }
}
