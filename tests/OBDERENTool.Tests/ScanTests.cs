/*
 * Runs scans from the main form over loopback ranges where MinerMachine servers run on some
 * addresses. It checks the rows, their states and colours, the counters, cancelling, the
 * success-only filter and monitoring. It also covers CSV export and opening a miner's web page. An
 * address with no server ends up as StatsRefused, which lets a test mix answering and silent
 * addresses.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OBDERENTool.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Every grid check goes through the control named dataGridView_minerStates.
        /// </summary>
        static DataGridView grid(OBDERENTool form) => UI.Find<DataGridView>(form, "dataGridView_minerStates");

        [Fact]
        public void AScanListsTwoMachinesAndARefusedAddressAndFillsTheCounters()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.4");
                try
                {
                    Assert.Equal(new[] { "Normal", "Normal", "StatsRefused" }, UI.States(form));
                    UI.Run(() =>
                    {
                        Assert.Equal("100%", UI.Find<Label>(form, "label_scanProgress").Text);
                        Assert.Equal("2", UI.Find<TextBox>(form, "textBoxNormalCount").Text);
                        Assert.Equal("0", UI.Find<TextBox>(form, "textBoxAbnormalCount").Text);
                        Assert.Equal("0", UI.Find<TextBox>(form, "textBoxTempExcept").Text);
                        // The total is the sum of every chain's hash rate on both machines, shown
                        // with two decimals. The average divides it by the 2 normal machines, not
                        // by the 3 rows.
                        float total = machines.All.Sum(m => m.Chains.Sum(c => c.hashrate));
                        Assert.Equal(total.ToString("F2"), UI.Find<TextBox>(form, "textBox_TotalHashRate").Text);
                        Assert.Equal((total / 2).ToString("F2"), UI.Find<TextBox>(form, "textBox_AverageHashRate").Text);
                        // Row 1 is the second machine, so its MAC cell must hold that machine's
                        // MAC.
                        Assert.Equal(machines[1].Mac, grid(form).Rows[1].Cells["MAC"].Value);
                        Assert.True(UI.Find<Button>(form, "button_configAll").Enabled);
                    });
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void ATemperatureOrHashRateOutsideTheLimitsMarksTheRowRed()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                // 95000 on one chip of the second machine is over the high-temperature limit. That
                // makes its row red and the temperature counter 1, while the hash counter stays 0.
                machines[1].Chains[0].temp_chip[0] = "95000";
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                try
                {
                    UI.Run(() =>
                    {
                        Assert.Equal(Color.Empty, grid(form).Rows[0].DefaultCellStyle.BackColor);
                        Assert.Equal(Color.Red, grid(form).Rows[1].DefaultCellStyle.BackColor);
                        Assert.Equal("1", UI.Find<TextBox>(form, "textBoxTempExcept").Text);
                        Assert.Equal("0", UI.Find<TextBox>(form, "textBoxHashExcept").Text);

                        // A hash rate below the model's value in the settings is red too, unless
                        // the setting is off.
                        form.m_minerPowerList.Add(new minerPowerSetting { Model = machines[0].Model, Hashrate = 10000000 });
                        // The first machine's model now has a hash-rate setting of 10000000 that
                        // its rate falls below. The success-only box is toggled so the rows are
                        // coloured again under the new setting.
                        UI.Find<CheckBox>(form, "checkBox_successOnly").Checked = true;
                        Assert.Equal(Color.Red, grid(form).Rows[0].DefaultCellStyle.BackColor);
                        // With both colour flags off, the hot second row loses its red on the next
                        // toggle.
                        form.m_bMinerPowerRed = false;
                        form.m_bMinerTempRed = false;
                        UI.Find<CheckBox>(form, "checkBox_successOnly").Checked = false;
                        Assert.Equal(Color.Empty, grid(form).Rows[1].DefaultCellStyle.BackColor);
                    });
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void ARangeAcrossTheThirdOctetListsOnlyTheAddressesInIt()
        {
            // No machines run here; only the list of addresses the scan covers is checked.
            OBDERENTool form = UI.Scan("127.0.0.254", "127.0.1.1");
            try
            {
                Assert.Equal(new[] { "127.0.0.254", "127.0.0.255", "127.0.1.0", "127.0.1.1" }, UI.Get(() => form.m_minerStateList.Select(m => m.IP).ToArray()));
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void CancelStopsTheAddressesNotYetStarted()
        {
            OBDERENTool form = UI.OpenMain();
            try
            {
                UI.AddGroup(form, "127.0.8.0", "127.0.11.255", "Big");
                UI.Run(() =>
                {
                    UI.Find<Button>(form, "button_Scan").PerformClick();
                    // Cancel follows Scan at once, before most addresses have begun.
                    UI.Find<Button>(form, "button_cancelScan").PerformClick();
                });
                // Scan being enabled again marks the end of the cancelled scan.
                UI.WaitFor(() => UI.Find<Button>(form, "button_Scan").Enabled, 60);
                string[] states = UI.States(form);
                Assert.Equal(1024, states.Length);
                Assert.Contains("ScanCancelled", states);
                // All 1024 addresses are still listed. Those begun before the cancel find no
                // machine and are refused, and the rest are cancelled.
                Assert.All(states, state => Assert.Contains(state, new[] { "ScanCancelled", "StatsRefused" }));
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void SuccessOnlyShowsTheGoodMinersOrAllRows()
        {
            using (Machines machines = new Machines("127.0.0.2"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                try
                {
                    UI.Run(() =>
                    {
                        CheckBox successOnly = UI.Find<CheckBox>(form, "checkBox_successOnly");
                        successOnly.Checked = true;
                        Assert.Equal(new[] { true, false }, grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
                        successOnly.Checked = false;
                        Assert.Equal(new[] { true, true }, grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Visible));
                    });
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void AMonitorRoundPicksUpAChangeOnAMachineAndAScanIsRefusedMeanwhile()
        {
            using (Machines machines = new Machines("127.0.0.2"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.2");
                try
                {
                    // m_monitorInterval is lowered to 1 so a new round follows soon after the
                    // change below.
                    form.m_monitorInterval = 1;
                    UI.Run(() => UI.Find<Button>(form, "button_monitor").PerformClick());
                    // The power value is changed under the machine's Sync lock, so the write does
                    // not interleave with other code taking the same lock.
                    lock (machines[0].Sync)
                    {
                        machines[0].PowerOutput = "4321";
                    }
                    // The new value in the form's list shows that a monitor round read the machine
                    // again after the scan.
                    UI.WaitFor(() => form.m_minerStateList[0].Power_output == "4321");
                    // While monitoring, a scan is refused with a message about it, and a second
                    // click on the monitor button stops monitoring.
                    UI.Begin(() => UI.Find<Button>(form, "button_Scan").PerformClick());
                    Assert.Contains("monitor", UI.Answer());
                    UI.Run(() => UI.Find<Button>(form, "button_monitor").PerformClick());
                    Assert.False(form.m_bMonitoring);
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void ExportWritesTheRowsOfTheGrid()
        {
            using (Machines machines = new Machines("127.0.0.2"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                // A GUID in the file name keeps the export apart from other runs.
                string file = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N") + ".csv");
                try
                {
                    UI.Begin(() => UI.Find<Button>(form, "button_export").PerformClick());
                    // The export is aimed at that file, and the reply must name it.
                    UI.ChooseFile(file);
                    Assert.Contains(file, UI.Answer());
                    string[] lines = File.ReadAllLines(file);
                    // There is one header line plus one line per row, with each field quoted. The
                    // first column is the selection box, written as False for unchecked rows.
                    Assert.Equal(3, lines.Length);
                    Assert.StartsWith("\"All\",\"IP\",\"State\",\"Model\"", lines[0]);
                    Assert.StartsWith("\"False\",\"127.0.0.2\",\"Normal\",\"" + machines[0].Model + "\"", lines[1]);
                    Assert.StartsWith("\"False\",\"127.0.0.3\",\"StatsRefused\"", lines[2]);
                }
                finally
                {
                    File.Delete(file);
                    UI.Close(form);
                }
            }
        }

        [Fact]
        public void RemoteControlAndADoubleClickOpenTheMinersPage()
        {
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.3");
                // opened is a file path whose text is checked for the addresses of the pages
                // opened.
                string opened = UI.FakeBrowser();
                try
                {
                    UI.Begin(() => UI.Find<Button>(form, "button_remoteCtrl").PerformClick());
                    // With no row checked, remote control only asks for a selection.
                    Assert.Contains("select", UI.Answer());

                    UI.Run(() =>
                    {
                        // A click on the header of column 0 checks every row, and a click on cell
                        // 0 of row 0 unchecks that row again. Remote control then opens only the
                        // second machine's page.
                        UI.Call(form, "dataGridView_minerStates_ColumnHeaderMouseClick", grid(form), new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                        Assert.All(form.m_minerStateList, miner => Assert.True(miner.BIsChecked));
                        UI.Call(form, "dataGridView_minerStates_CellMouseClick", grid(form), new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                        UI.Find<Button>(form, "button_remoteCtrl").PerformClick();
                    });
                    UI.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Contains("http://127.0.0.3/"));
                    Assert.DoesNotContain("127.0.0.2", File.ReadAllText(opened));

                    // A double click on column 3 of row 0 opens the first machine's page even
                    // though that row is unchecked.
                    UI.Run(() => UI.Call(form, "dataGridView_minerStates_CellMouseDoubleClick", grid(form), new DataGridViewCellMouseEventArgs(3, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0))));
                    UI.WaitFor(() => File.ReadAllText(opened).Contains("http://127.0.0.2/"));
                }
                finally
                {
                    UI.Close(form);
                }
            }
        }
    }
}
