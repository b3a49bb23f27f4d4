/*
 * Drives the main form against running MinerMachine servers to check the configure, reboot and
 * worker-name paths. Each test scans a loopback range to fill the form's miner list. It then sets
 * controls and clicks a configure or reboot button. Finally it checks both the summary text and
 * what each machine now stores. The form is closed in finally, and the Machines block stops the
 * servers after that.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OBDERENTool.Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Checks pool 1 and fills its URL, user, suffix mode and the fixed password "secret",
        /// which the tests later expect to find on the machine unchanged.
        /// </summary>
        static void setPool1(OBDERENTool form, string url, string user, string suffix)
        {
            UI.Run(() =>
            {
                UI.Find<CheckBox>(form, "checkBox_miner1").Checked = true;
                UI.Find<ComboBox>(form, "comboBox_minerurl1").Text = url;
                UI.Find<TextBox>(form, "textBox_minerUser1").Text = user;
                UI.Find<TextBox>(form, "textBox_minerPasswd1").Text = "secret";
                UI.Find<ComboBox>(form, "comboBox_MinerSuffix1").SelectedItem = suffix;
            });
        }

        /// <summary>
        /// Clicks the named configure button and returns the reply text, which the tests match
        /// against the "total:N,success:N,fail:N" summary.
        /// </summary>
        static string configure(OBDERENTool form, string button)
        {
            UI.Begin(() => UI.Find<Button>(form, button).PerformClick());
            return UI.Answer();
        }

        [Fact]
        public void ConfigureAllPutsAWorkerNameOnEachMachineAndKeepsTheUncheckedPools()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                // Pool 2 of the first machine is filled before the scan. Only pool 1 is checked by
                // setPool1, so pool 2's user and password must survive the configure untouched.
                machines[0].Pools[1] = new MinerStub.Pool { url = "stratum+tcp://backup:3333", user = "keep.me", pass = "p2" };
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                try
                {
                    setPool1(form, "stratum+tcp://new:3333", "acc", "IPSuffix");
                    Assert.Contains("total:2,success:2,fail:0", configure(form, "button_configAll"));
                    Assert.Equal("stratum+tcp://new:3333", machines[0].Pools[0].url);
                    Assert.Equal("acc.0x2", machines[0].Pools[0].user);
                    Assert.Equal("secret", machines[0].Pools[0].pass);
                    Assert.Equal("acc.0x3", machines[1].Pools[0].user);
                    Assert.Equal("keep.me", machines[0].Pools[1].user);
                    Assert.Equal("p2", machines[0].Pools[1].pass);
                    // Both successes show up in the counter box and in each row's state.
                    Assert.Equal("2", UI.Get(() => UI.Find<TextBox>(form, "textBoxConfigSuccess").Text));
                    Assert.Equal(new[] { "ConfigSuccess", "ConfigSuccess" }, UI.States(form));
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void ConfigureSelectedReachesOnlyTheCheckedMiner()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                try
                {
                    // The Empty suffix mode leaves the user exactly as typed, acc with no dot.
                    setPool1(form, "stratum+tcp://new:3333", "acc", "Empty");
                    // Only the second row is checked, so the summary total is 1 and the first
                    // machine keeps the user it had.
                    form.m_minerStateList[1].BIsChecked = true;
                    Assert.Contains("total:1,success:1,fail:0", configure(form, "button_configSelected"));
                    Assert.Equal("acc", machines[1].Pools[0].user);
                    Assert.NotEqual("acc", machines[0].Pools[0].user);
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void NtpAndWorkModeReachTheMachineAndReadBack()
        {
            using (Machines machines = new Machines("127.0.0.2"))
            {
                // Start and end are the same address, so the scan yields a single row.
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.2");
                try
                {
                    UI.Run(() =>
                    {
                        UI.Find<CheckBox>(form, "checkBox_NTP").Checked = true;
                        UI.Find<TextBox>(form, "textBox_NTP").Text = "ntp.example";
                        UI.Find<CheckBox>(form, "checkBox_workingMode").Checked = true;
                        // The low-power choice is expected to be enabled once the work-mode box is
                        // checked.
                        Assert.True(UI.Find<RadioButton>(form, "radioButton_low").Enabled);
                        UI.Find<RadioButton>(form, "radioButton_low").Checked = true;
                    });
                    Assert.Contains("success:1", configure(form, "button_configAll"));
                    Assert.Equal("ntp.example", machines[0].NtpServer);
                    // The form is closed and a new scan is run, so Low is read back from the
                    // machine rather than from the old form's state.
                    UI.Close(form);

                    form = UI.Scan("127.0.0.2", "127.0.0.2");
                    Assert.Equal("Low", form.m_minerStateList[0].WorkingMode);
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void AMachineThatDoesNotAnswerIsCountedAsFailed()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                try
                {
                    // The second machine is stopped only after the scan, so it is still listed but
                    // cannot answer the configure.
                    machines[1].Stop();
                    setPool1(form, "stratum+tcp://new:3333", "acc", "Empty");
                    Assert.Contains("total:2,success:1,fail:1", configure(form, "button_configAll"));
                    Assert.Equal("1", UI.Get(() => UI.Find<TextBox>(form, "textBoxConfigFail").Text));
                    Assert.Equal(new[] { "ConfigSuccess", "ConfigFail" }, UI.States(form));

                    // Only the work mode: no answer to its post fails too.
                    UI.Run(() =>
                    {
                        UI.Find<CheckBox>(form, "checkBox_miner1").Checked = false;
                        UI.Find<CheckBox>(form, "checkBox_workingMode").Checked = true;
                    });
                    // The totals match the first round, as the running machine still accepts the
                    // work-mode post.
                    Assert.Contains("total:2,success:1,fail:1", configure(form, "button_configAll"));
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void RebootAllAndRebootSelectedReachTheRightMachines()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                try
                {
                    // Row 0 is checked directly on the list, so reboot-selected reaches only the
                    // first machine.
                    form.m_minerStateList[0].BIsChecked = true;
                    UI.Run(() => UI.Find<Button>(form, "button_rebootSelected").PerformClick());
                    UI.WaitFor(() => machines[0].RebootCount == 1);
                    UI.Run(() => UI.Find<Button>(form, "button_rebootAll").PerformClick());
                    // Reboot-all reaches both, giving the first machine its second reboot and the
                    // other its first.
                    UI.WaitFor(() => machines[0].RebootCount == 2 && machines[1].RebootCount == 1);
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void WorkerNamesFollowTheSuffixMode()
        {
            OBDERENTool form = UI.OpenMain();
            try
            {
                string user(string mode, string current) => (string)UI.Get(() => UI.Call(form, "generateMinerUserV2", "127.0.1.23", mode, "acc", current, "rack"));
                // Empty drops any suffix, IPSuffix appends 1x23 from the last two octets, and
                // CustomSuffix appends rack. The Chinese-labelled mode appends rack followed by
                // the IP part, and NoChange returns the current user.
                Assert.Equal("acc", user("Empty", "old.w1"));
                Assert.Equal("acc.1x23", user("IPSuffix", "old.w1"));
                Assert.Equal("acc.rack", user("CustomSuffix", "old.w1"));
                Assert.Equal("acc.rack1x23", user("自定义+IP后缀", "old.w1"));
                Assert.Equal("old.w1", user("NoChange", "old.w1"));
                // KeepExistingSuffix reuses what follows the dot in the current user, w1; with no
                // dot there is nothing to keep, so the result is plain acc.
                Assert.Equal("acc.w1", user("KeepExistingSuffix", "old.w1"));
                Assert.Equal("acc", user("KeepExistingSuffix", "old"));
                // With m_ipPostfix at 3, the octets 0, 1 and 23 are taken, giving acc.0x1x23. A
                // null current user is accepted in this mode.
                form.m_ipPostfix = 3;
                Assert.Equal("acc.0x1x23", user("IPSuffix", null));
            }
            finally
            {
                UI.Close(form);
            }
        }
    }
}
