using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ITDB;
using Xunit;

namespace ITDB.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_shows_menus_X_hides_to_tray_and_Exit_ends_the_run()
        {
            MainScreen main = new MainScreen();
            string seen = null;
            bool exitFailed = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (seen != null)
                {
                    // Exit did not end the run: end it here so the test fails instead of hanging.
                    exitFailed = true;
                    main.GetType().GetMethod("toolStripMenuItem1_Click_1", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, null });
                    return;
                }
                seen = main.Text + " " + main.connectToolStripMenuItem.Enabled + main.helpToolStripMenuItem.Enabled
                    + main.viewToolStripMenuItem.Enabled + main.transarctionSimulatorToolStripMenuItem.Enabled;
                main.Close();
                seen += " " + main.Visible + main.IsDisposed;
                main.showToolStripMenuItem.PerformClick();
                seen += " " + main.Visible;
                main.exitToolStripMenuItem.PerformClick();
            };
            timer.Start();
            Application.Run(main);
            timer.Dispose();
            main.notifyIcon.Dispose();
            Assert.Equal("DIDAR Pre Release TrueTrueFalseFalse FalseFalse True", seen);
            Assert.True(main.IsDisposed && !exitFailed);
        }
    }

    public class ConnectTests : Job
    {
        [Fact]
        public void Connect_lists_the_users_and_enables_the_menus()
        {
            ConnectForm form = Connect();
            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "hr", "scott", "system" }, ConnectForm.user_name.Take(ConnectForm.no_of_users).OrderBy(n => n));
            Assert.Equal("scott", main.arrLabels[Array.IndexOf(ConnectForm.user_name, "scott")].Text);
            Assert.True(main.arrcomboBox[0].Visible && main.button1.Visible && main.label1.Visible);
            Assert.True(main.viewToolStripMenuItem.Enabled && main.transarctionSimulatorToolStripMenuItem.Enabled);
        }

        [Fact]
        public void Wrong_password_shows_the_error_and_keeps_the_form()
        {
            using (Operator op = new Operator())
            {
                ConnectForm form = Connect("scott", "wrong");
                Assert.Contains(op.Seen, s => s.StartsWith("Connect|") && s.Contains("password"));
                Assert.False(form.IsDisposed);
                Assert.False(main.viewToolStripMenuItem.Enabled);
                form.Close();
            }
        }

        [Fact]
        public void Set_levels_takes_the_pick_and_defaults_to_high()
        {
            Connect();
            Pick("scott", "Paranoid");
            main.button1.Focus();
            main.button1.PerformClick();
            int scott = Array.IndexOf(ConnectForm.user_name, "scott"), hr = Array.IndexOf(ConnectForm.user_name, "hr");
            Assert.Equal("Paranoid", ConnectForm.sec_level[scott]);
            Assert.Equal("High", ConnectForm.sec_level[hr]);
            Assert.Equal("Paranoid", main.arrLabels2[scott].Text);
            Assert.True(main.arrLabels2[hr].Visible && !main.arrcomboBox[hr].Visible);
        }
    }

    public class OptionsAndSettingsTests : Job
    {
        [Fact]
        public void Options_sets_the_mode_and_shows_it_again()
        {
            OptionsForm form = new OptionsForm();
            form.Show();
            form.detectionradioButton.Checked = true;
            form.okbutton.PerformClick();
            Assert.Equal("Detection", MainScreen.selected_mode);
            form = new OptionsForm();
            Assert.True(form.detectionradioButton.Checked && !form.learningradioButton.Checked);
            form.Dispose();
        }

        [Fact]
        public void Settings_saved_are_what_the_monitor_and_the_risk_scale_read()
        {
            Connect();
            Settings form = new Settings();
            form.Show();
            form.riskmediumtextBox.Text = "3";
            form.intervaltextBox.Text = "2000";
            form.savebutton.PerformClick();
            try
            {
                using (Operator op = new Operator())
                {
                    form = new Settings();
                    form.Show();
                    form.intervaltextBox.Text = "";
                    form.savebutton.PerformClick();
                    Assert.Equal(1, op.Count("Settings"));
                    Assert.Equal(2000, Settings.interval);
                    form.risklowtextBox.Text = "two";
                    form.savebutton.PerformClick();
                    Assert.Equal(2, op.Count("Settings"));
                    Assert.Equal("2", Settings.risk_low);
                    form.Close();

                    Call(main, "turnOffToolStripMenuItem_Click");
                    Assert.Equal(2000, main.timer2.Interval);
                }
                MainScreen.selected_mode = "Detection";
                File.WriteAllText("hr_log.txt", "0\n");
                using (new Operator((caption, text) => caption == "Add Fingerprint?" ? DialogResult.No : DialogResult.OK))
                {
                    main.detect("3,4,1,1", "hr", "Medium", "a,b,c,d", 0, 4);
                }
                Assert.Equal("3,4,1,1 High", Log("hr", "_classifydata.txt").Trim());
            }
            finally
            {
                Settings.risk_low = "2";
                Settings.risk_medium = "4";
                Settings.interval = 5000;
            }
        }
    }
}
