/*
 * Exercises the Bind IP window against stub machines held by Machines. Each test opens the main
 * form, opens BandIP from its ButtonBindIP, selects card0, and closes both windows even when an
 * assertion fails. Rows are read straight from the window's private m_IPReportList, and some event
 * handlers are called by name through reflection, so renaming those members breaks the tests. The
 * start-monitor and set-IP buttons toggle: one click starts, the next stops or cancels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OBDERENTool.Tests
{
    /// <summary>
    /// Runs in the network namespace of tests/run.sh: card0 is 127.0.5.1/24 with gateway
    /// 127.0.5.254, and only 127.0.0.1-20 answer a ping.
    /// </summary>
    public class BandIPTests
    {
        /// <summary>
        /// If m_IPReportList is renamed, GetField returns null and the call throws, so every test
        /// that reads rows fails.
        /// </summary>
        static BindingList<IPReport> rows(BandIP window) =>
            (BindingList<IPReport>)typeof(BandIP).GetField("m_IPReportList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);

        static DataGridView grid(BandIP window) => UI.Find<DataGridView>(window, "dataGridView_IPReportList");

        /// <summary>
        /// BandIP is closed before the main form in the finally block, so both closes happen even
        /// when the test body throws.
        /// </summary>
        static void withWindow(Action<OBDERENTool, BandIP> test)
        {
            OBDERENTool form = UI.OpenMain();
            UI.Begin(() => UI.Find<Button>(form, "ButtonBindIP").PerformClick());
            BandIP window = UI.Open<BandIP>();
            UI.Run(() => UI.Find<ComboBox>(window, "comboBoxNetCardSelect").SelectedItem = "card0");
            try
            {
                test(form, window);
            }
            finally
            {
                UI.Run(() => window.Close());
                UI.Close(form);
            }
        }

        /// <summary>
        /// Listens until the machines' reports have given one row each, then stops.
        /// </summary>
        static void hear(BandIP window, string destStart, string lastSeg, Machines machines)
        {
            UI.Run(() =>
            {
                UI.Find<TextBox>(window, "textBox_DestIPStart").Text = destStart;
                UI.Find<TextBox>(window, "textBox_LastIPSeg").Text = lastSeg;
                UI.Find<Button>(window, "button_StartMonitor").PerformClick();
            });
            foreach (MinerStub.MinerMachine machine in machines.All)
            {
                UI.WaitFor(() =>
                {
                    // The report is sent inside the condition, so each check sends another one. A
                    // report that went out before listening started therefore cannot stall the
                    // wait.
                    machine.SendIpReport();
                    return rows(window).Any(r => r.CurrentIP == machine.IP);
                });
            }
            // The second click stops listening, so later reports neither add nor change rows while
            // the test asserts.
            UI.Run(() => UI.Find<Button>(window, "button_StartMonitor").PerformClick());
        }

        /// <summary>
        /// Calls the grid's click handler directly on column 0, the check column. Row -1 is the
        /// column header row, which checks every row, as the Delete test shows.
        /// </summary>
        static void clickCheckColumn(BandIP window, int row)
        {
            UI.Call(window, "dataGridView_IPReport_CellMouseClick", grid(window), new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        [Fact]
        public void TheWindowListsTheNetworkCardAndFillsItsSettings()
        {
            withWindow((form, window) => UI.Run(() =>
            {
                // Maximized to the screen's working area (Xvfb has no window manager to report it).
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Size, window.Size);
                Assert.Contains("card0", UI.Find<ComboBox>(window, "comboBoxNetCardSelect").Items.Cast<string>());
                Assert.Equal("127.0.5.1", UI.Find<TextBox>(window, "textBox_LocalIP").Text);
                Assert.Equal("255.255.255.0", UI.Find<TextBox>(window, "textBox_SubnetMask").Text);
                Assert.Equal("127.0.5.254", UI.Find<TextBox>(window, "textBox_DefGateway").Text);
                Assert.Equal("127.0.5.", UI.Find<TextBox>(window, "textBox_DestIPStart").Text);
                Assert.Contains("114.114.114.114", UI.Find<ComboBox>(window, "comboBox_DNS").Items.Cast<string>());
            }));
        }

        [Fact]
        public void AReportAddsTheMachineWithItsMacAndASecondReportCountsUp()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                withWindow((form, window) =>
                {
                    hear(window, "127.0.5.", "10", machines);
                    IPReport[] list = UI.Get(() => rows(window).ToArray());
                    Assert.Equal(2, list.Length);
                    foreach (IPReport report in list)
                    {
                        Assert.Equal(machines.All.Single(m => m.IP == report.CurrentIP).Mac, report.MAC);
                    }
                    Assert.Equal(new[] { "127.0.5.10", "127.0.5.11" }, list.Select(r => r.DestIP));
                    Assert.Equal(new[] { "1", "2" }, list.Select(r => r.Num));

                    // FoundDeviceNumber is compared as text. Listening restarts, and the first
                    // machine keeps reporting until the value changes. The row count must then
                    // still be 2, so a repeated report updates its row instead of adding one.
                    string before = list[0].FoundDeviceNumber;
                    UI.Run(() => UI.Find<Button>(window, "button_StartMonitor").PerformClick());
                    UI.WaitFor(() =>
                    {
                        machines.All.Single(m => m.IP == list[0].CurrentIP).SendIpReport();
                        return list[0].FoundDeviceNumber != before;
                    });
                    UI.Run(() => UI.Find<Button>(window, "button_StartMonitor").PerformClick());
                    Assert.Equal(2, UI.Get(() => rows(window).Count));
                    Assert.True(UI.Get(() => UI.Find<Button>(window, "button_SettingIP").Enabled));
                });
            }
        }

        [Fact]
        public void AddPutsAManualRowAndDeleteRemovesTheCheckedRows()
        {
            withWindow((form, window) =>
            {
                UI.Run(() =>
                {
                    UI.Find<TextBox>(window, "textBox_LastIPSeg").Text = "30";
                    UI.Find<Button>(window, "button_Add").PerformClick();
                    UI.Find<Button>(window, "button_Add").PerformClick();
                    UI.Find<Button>(window, "button_Add").PerformClick();
                });
                // Each Add takes the next segment up from 30. A manual row's CurrentIP ends in
                // _ADD and its State is SkipIPSetting.
                Assert.Equal(new[] { "127.0.5.30_ADD", "127.0.5.31_ADD", "127.0.5.32_ADD" }, UI.Get(() => rows(window).Select(r => r.CurrentIP).ToArray()));
                Assert.Equal("SkipIPSetting", UI.Get(() => rows(window)[0].State));

                UI.Run(() =>
                {
                    clickCheckColumn(window, -1);
                    Assert.All(rows(window), r => Assert.True(r.BIsChecked));
                    clickCheckColumn(window, 1);
                    Assert.False(rows(window)[1].BIsChecked);
                });
                UI.Begin(() => UI.Find<Button>(window, "button_Delete").PerformClick());
                UI.Answer(DialogResult.Yes);
                Assert.Equal(new[] { "127.0.5.31_ADD" }, UI.Get(() => rows(window).Select(r => r.CurrentIP).ToArray()));
                // After the deletion the remaining row is renumbered from 1.
                Assert.Equal("1", UI.Get(() => rows(window)[0].Num));
            });
        }

        [Fact]
        public void SetIPMarksATargetThatAnswersAPingAndConfiguresOneThatDoesNot()
        {
            using (Machines conflicting = new Machines("127.0.0.2"))
            using (Machines free = new Machines("127.0.0.3"))
            {
                withWindow((form, window) =>
                {
                    hear(window, "127.0.0.", "10", conflicting);
                    hear(window, "127.0.5.", "20", free);
                    UI.Run(() =>
                    {
                        clickCheckColumn(window, -1);
                        UI.Find<Button>(window, "button_SettingIP").PerformClick();
                    });
                    // The run is over once the button reads SettingIP again.
                    UI.WaitFor(() => UI.Find<Button>(window, "button_SettingIP").Text == "SettingIP", 60);
                    UI.Run(() =>
                    {
                        Assert.Equal(new[] { "AlreadyUsed", "Success" }, rows(window).Select(r => r.State));
                        Assert.Equal(Color.Red, grid(window).Rows[0].DefaultCellStyle.BackColor);
                        Assert.NotEqual(Color.Red, grid(window).Rows[1].DefaultCellStyle.BackColor);
                    });
                    // The machine with the taken target keeps its address and is never rebooted.
                    Assert.Equal("127.0.0.2", conflicting[0].Network["ipaddress"]);
                    Assert.Equal(0, conflicting[0].RebootCount);
                    // The free machine gets a static setup with the card's gateway. Its reboot may
                    // come after its row already shows Success, so the test waits for it.
                    Assert.Equal("127.0.5.20", free[0].Network["ipaddress"]);
                    Assert.Equal("127.0.5.254", free[0].Network["conf_gateway"]);
                    Assert.Equal("Static", free[0].Network["conf_nettype"]);
                    UI.WaitFor(() => free[0].RebootCount == 1);
                });
            }
        }

        static int requests(MinerStub.MinerMachine machine, string path)
        {
            // Counts recorded requests ending with the path, holding the list's lock while it
            // counts.
            lock (machine.Requests)
            {
                return machine.Requests.Count(r => r.EndsWith(path));
            }
        }

        [Fact]
        public void SetIPCancelledAndStartedAgainWhileAMachineIsBusyConfiguresTheNextOnlyOnce()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                withWindow((form, window) =>
                {
                    hear(window, "127.0.5.", "20", machines);
                    Button setIP = UI.Find<Button>(window, "button_SettingIP");
                    UI.Run(() => UI.Find<ComboBox>(window, "comboBox_TimeOut").SelectedItem = "10");
                    // The stub builds every HTTP answer under Sync, so holding it here keeps
                    // machines[0] from answering. The first run then stays waiting on its
                    // get_network_info.cgi request.
                    lock (machines[0].Sync)
                    {
                        UI.Run(() =>
                        {
                            clickCheckColumn(window, -1);
                            setIP.PerformClick();
                        });
                        UI.WaitFor(() => requests(machines[0], "get_network_info.cgi") == 1);
                        // Cancelled and started again while the first run still waits on it.
                        UI.Run(() => setIP.PerformClick());
                        UI.Run(() => setIP.PerformClick());
                        UI.WaitFor(() => requests(machines[0], "get_network_info.cgi") == 2);
                    }
                    UI.WaitFor(() => setIP.Text == "SettingIP" && machines[1].RebootCount > 0);
                    // The half-second pause lets any late duplicate arrive. Then machines[1] must
                    // show exactly one set_network_conf.cgi, meaning the cancelled run did not
                    // configure it as well.
                    System.Threading.Thread.Sleep(500);
                    Assert.Equal(1, requests(machines[1], "set_network_conf.cgi"));
                    Assert.Equal(new[] { "Success", "Success" }, UI.Get(() => rows(window).Select(r => r.State).ToArray()));
                });
            }
        }

        [Fact]
        public void ExportThenImportGivesTheSameRowsAndAMalformedFileIsRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "list.csv");
            string bad = Path.Combine(dir, "bad.csv");
            // This header line does not match the export format, so importing it must be refused.
            File.WriteAllText(bad, "Address,Mac\n127.0.0.2,02:00\n");
            withWindow((form, window) =>
            {
                UI.Run(() =>
                {
                    UI.Find<TextBox>(window, "textBox_LastIPSeg").Text = "40";
                    UI.Find<Button>(window, "button_Add").PerformClick();
                    UI.Find<Button>(window, "button_Add").PerformClick();
                });
                // One string per row joins Num, CurrentIP, MAC, DestIP and State, so the round
                // trip is compared field by field and in order.
                string[] before = UI.Get(() => rows(window).Select(r => r.Num + r.CurrentIP + r.MAC + r.DestIP + r.State).ToArray());

                UI.Begin(() => UI.Find<Button>(window, "button_Export").PerformClick());
                UI.ChooseFile(file);
                Assert.Contains(file, UI.Answer());
                // Exported again over the same file, after the save dialog asks, it is replaced.
                UI.Begin(() => UI.Find<Button>(window, "button_Export").PerformClick());
                UI.ChooseFile(file);
                // The second export to the same path raises a MessageBoxForm prompt, and its OK
                // button confirms the overwrite.
                Form prompt = UI.Open<Form>(f => f.GetType().Name == "MessageBoxForm");
                UI.Run(() => prompt.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
                Assert.Contains(file, UI.Answer());

                UI.Run(() => rows(window).Clear());
                UI.Begin(() => UI.Find<Button>(window, "button_Import").PerformClick());
                UI.ChooseFile(file);
                UI.WaitFor(() => rows(window).Count == 2);
                Assert.Equal(before, UI.Get(() => rows(window).Select(r => r.Num + r.CurrentIP + r.MAC + r.DestIP + r.State).ToArray()));
                // Imported manual rows come back in the SettingSkip state, as they were before
                // export.
                Assert.Equal(IPReportStateEnum.SettingSkip, UI.Get(() => rows(window)[0].eIPReportStateEnum));

                UI.Begin(() => UI.Find<Button>(window, "button_Import").PerformClick());
                UI.ChooseFile(bad);
                Assert.Contains("format is incorrect", UI.Answer());
                Assert.Equal(2, UI.Get(() => rows(window).Count));

                // This file passes the header check but is refused with a message containing "in
                // use". Like the bad-format file, it leaves the two existing rows untouched.
                File.WriteAllText(bad, "CurrentIP,CurrentIP,TargetIP,State\n127.0.0.2,127.0.0.2,127.0.5.2,Success\n");
                UI.Begin(() => UI.Find<Button>(window, "button_Import").PerformClick());
                UI.ChooseFile(bad);
                Assert.Contains("in use", UI.Answer());
                Assert.Equal(2, UI.Get(() => rows(window).Count));
            });
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheTimeoutComboAndTheDnsBoxTakeTheirInput()
        {
            withWindow((form, window) => UI.Run(() =>
            {
                ComboBox timeout = UI.Find<ComboBox>(window, "comboBox_TimeOut");
                timeout.SelectedItem = "7";
                // m_uiTimeOut is a uint, so its boxed value equals 7u but would not equal an int
                // 7.
                Assert.Equal(7u, typeof(BandIP).GetField("m_uiTimeOut", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window));
                ComboBox dns = UI.Find<ComboBox>(window, "comboBox_DNS");
                dns.Text = "127.0.0.53";
                // Pressing Enter in the DNS box makes the typed address the selected item.
                UI.Call(window, "comboBox_DNS_KeyDown", dns, new KeyEventArgs(Keys.Enter));
                Assert.Equal("127.0.0.53", dns.SelectedItem);
            }));
        }
    }
}
