/*
 * Scans, watches, configures, reboots and upgrades miners over HTTP from one form, keeping one
 * minerState row per address in m_minerStateList and the addresses that passed every scan step in
 * m_IPGoodMiners. A scan expands the checked IP groups into addresses and queues ipAsyncScan for
 * each on the thread pool. That method walks five cgi requests in a fixed order and reports each
 * outcome through updateMinerStatus, which moves to the UI thread, steps the progress bar, and
 * gives the controls back once the bar is full. Monitoring, "configure all" and "reboot all" then
 * work on the good list. Configuring copies the window's settings into fields first; pool workers
 * in asyncConfig read them and report each result back through Invoke to
 * updateConfigureProgressHandler.
 */
using CsvHelper;
using CsvHelper.Configuration;
using log4net;
using Newtonsoft.Json;
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OBDERENTool.Classes;
using static OBDERENTool.InterfaceComm;

namespace OBDERENTool
{
    public partial class OBDERENTool : Form
    {
        /// <summary>
        /// Runs on a pool thread; obj is the address string. The steps run in order: stats, system
        /// info, pools, power, then work mode. The first null reply or failed parse sets that
        /// step's Refused or Failed state and ends the scan, so a miner joins m_IPGoodMiners only
        /// after every step has passed. Failures after the stats step also add one to m_statusexp.
        /// If the cancel flag is set while a later request is running, a null reply returns without
        /// any state change or count.
        /// </summary>
        private async void ipAsyncScan(object obj)
        {
            string ip = (string)obj;
            string systemInfoURL = "http://" + ip + "/cgi-bin/luci/get_system_info.cgi";
            string statsURL = "http://" + ip + "/cgi-bin/luci/stats.cgi";
            string poolsURL = "http://" + ip + "/cgi-bin/luci/get_miner_conf.cgi";
            string powerURL = "http://" + ip + "/cgi-bin/luci/get_power.cgi";
            string workmodeURL = "http://" + ip + "/cgi-bin/luci/getworkmode.cgi";
            logAndOutput("ipAsyncScan start scan:" + ip + m_bCancelScan.ToString());

            // The flag is checked only here before any request. Work items that have not started
            // yet when Cancel is pressed therefore report ScanCancelled at once; scans already
            // past this point keep going.
            if (m_bCancelScan)
            {
                updateMinerStatus(ip, MinerStateEnum.ScanCancelled);
                logAndOutput("ipAsyncScan cancel scan:" + ip);
                return;
            }

            logAndOutput("ipAsyncScan get stats:" + ip + statsURL);
            // Only this first request uses httpGetAsync with no retry count. The later steps go
            // through asyncCheckAndGet with m_scanAutoRetryTimes, so a miner that does not answer
            // stats is dropped after a single try.
            string resultStats = await httpGetAsync(ip, statsURL, m_scanTimeout);
            if (resultStats == null)
            {
                updateMinerStatus(ip, MinerStateEnum.StatsRefused);
                logAndOutput("ipAsyncScan get stats 被拒:" + ip);
                return;
            }

            // This returns false both when no row has this address and when InterfaceComm cannot
            // parse the reply into the row.
            if (false == updateMinerStats(ip, resultStats))
            {
                updateMinerStatus(ip, MinerStateEnum.StatsFailed);
                logAndOutput("ipAsyncScan get stats 失败或异常:" + ip);
                return;
            }

            logAndOutput("ipAsyncScan get systemInfo:" + systemInfoURL);
            string resultSystemInfo = await asyncCheckAndGet(ip, systemInfoURL, m_scanTimeout, m_scanAutoRetryTimes);
            if (resultSystemInfo == null)
            {
                if (!m_bCancelScan)
                {
                    // Several pool threads can fail at the same time, so the shared counter is
                    // raised atomically rather than with ++.
                    Interlocked.Increment(ref m_statusexp);
                    updateMinerStatus(ip, MinerStateEnum.SysInfoRefused);
                    logAndOutput("ipAsyncScan get system info 被拒:" + ip);
                }
                return;
            }

            if (false == updateMinerSystemInfo(ip, resultSystemInfo))
            {
                Interlocked.Increment(ref m_statusexp);
                updateMinerStatus(ip, MinerStateEnum.SysInfoFailed);
                logAndOutput("ipAsyncScan get system info 失败或异常:" + ip);
                return;
            }

            logAndOutput("ipAsyncScan get pools:" + poolsURL);
            string resultPools = await asyncCheckAndGet(ip, poolsURL, m_scanTimeout, m_scanAutoRetryTimes);
            if (resultPools == null)
            {
                if (!m_bCancelScan)
                {
                    Interlocked.Increment(ref m_statusexp);
                    updateMinerStatus(ip, MinerStateEnum.PoolRefused);
                    logAndOutput("ipAsyncScan get pools 被拒:" + ip);
                }
                return;
            }

            if (false == updateMinerPools(ip, resultPools))
            {
                Interlocked.Increment(ref m_statusexp);
                updateMinerStatus(ip, MinerStateEnum.PoolFailed);
                logAndOutput("ipAsyncScan get pools 失败:" + ip);
                return;
            }

            logAndOutput("ipAsyncScan get power:" + powerURL);
            string resultPower = await asyncCheckAndGet(ip, powerURL, m_scanTimeout, m_scanAutoRetryTimes);
            if (resultPower == null)
            {
                if (!m_bCancelScan)
                {
                    Interlocked.Increment(ref m_statusexp);
                    updateMinerStatus(ip, MinerStateEnum.PowerRefused);
                    logAndOutput("ipAsyncScan get power 被拒:" + ip);
                }
                return;
            }

            if (false == updateMinerPower(ip, resultPower))
            {
                Interlocked.Increment(ref m_statusexp);
                updateMinerStatus(ip, MinerStateEnum.PowerFailed);
                logAndOutput("ipAsyncScan get power 失败:" + ip);
                return;
            }

            logAndOutput("ipAsyncScan get workingmode:" + workmodeURL);
            // The work-mode request is made only when m_showHBFailrate is 0. Otherwise the miner
            // is counted in m_normal instead and goes straight on to the good list.
            if (m_showHBFailrate == 0)
            {
                string resultWorkingMode = await asyncCheckAndGet(ip, workmodeURL, m_scanTimeout, m_scanAutoRetryTimes);
                if (resultWorkingMode == null)
                {
                    if (!m_bCancelScan)
                    {
                        Interlocked.Increment(ref m_statusexp);
                        updateMinerStatus(ip, MinerStateEnum.WorkModeRefused);
                        logAndOutput("ipAsyncScan get working mode 被拒:" + ip);
                    }
                    return;
                }
            
                if (false == updateMinerWorkingMode(ip, resultWorkingMode))
                {
                    Interlocked.Increment(ref m_statusexp);
                    updateMinerStatus(ip, MinerStateEnum.WorkModeFailed);
                    logAndOutput("ipAsyncScan get working mode 失败:" + ip);
                    return;
                }
            }
            else
            {
                Interlocked.Increment(ref m_normal);
            }

            logAndOutput("ipAsyncScan add to good miners." + ip);

            // Many pool threads finish at the same moment, so the count and the list change
            // under the lock.
            lock (m_lockObject)
            {
                m_alive++;
                this.m_IPGoodMiners.Add(ip);
            }
            // The address is added to m_IPGoodMiners before Normal is posted. When this is the
            // last result, updateStats, which runs from the posted call, already sees the miner in
            // the list.
            updateMinerStatus(ip, MinerStateEnum.Normal);
        }

        private void doAsyncIPScan(string ip)
        {
            // Uses the process-wide thread pool, whose thread limits doAsyncConfig changes; those
            // limits hold for scans started afterwards too.
            ThreadPool.QueueUserWorkItem(ipAsyncScan, ip);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from ipSyncMonitor. Passing false clears the
        /// "success only" box, so every monitored miner shows all rows again and refreshes their
        /// colours.
        /// </summary>
        private void updateMonitorProgressHandler(string ip)
        {
            logAndOutput("monitor showSuccessOnlyMiners " + ip);
            showSuccessOnlyMiners(false);
        }

        /// <summary>
        /// Called on the monitor timer's thread, once per good miner in a round. Unlike the scan,
        /// every request uses the blocking httpGetSync, and a failed step does not stop the next
        /// one. Replies update the row's fields but never its state or the scan counters.
        /// </summary>
        private void ipSyncMonitor(string ip)
        {
            // 获取系统信息
            string systemInfoURL = "http://" + ip + "/cgi-bin/luci/get_system_info.cgi";

            string statsURL = "http://" + ip + "/cgi-bin/luci/stats.cgi";

            // 获取池子信息
            string poolsURL = "http://" + ip + "/cgi-bin/luci/get_miner_conf.cgi";

            // 获取功率信息
            string powerURL = "http://" + ip + "/cgi-bin/luci/get_power.cgi";

            // 获取工作模式信息
            string workmodeURL = "http://" + ip + "/cgi-bin/luci/getworkmode.cgi";

            logAndOutput("ipSyncMonitor get stats:" + statsURL);
            // A null stats reply is skipped without a log line; the system info and pools steps
            // below log their empty replies.
            string resultStats = httpGetSync(ip, statsURL, m_scanTimeout);
            if (resultStats != null)
            {
                updateMinerStats(ip, resultStats);
            }
            
            logAndOutput("ipSyncMonitor get systemInfo:" + systemInfoURL);
            string resultSystemInfo = httpGetSync(ip, systemInfoURL, m_scanTimeout);
            if (resultSystemInfo == null)
            {
                logAndOutput("ipSyncMonitor get systemInfo 返回空串。");
            }
            else
            {
                updateMinerSystemInfo(ip, resultSystemInfo);
            }

            logAndOutput("ipSyncMonitor get pools:" + poolsURL);
            string resultPools = httpGetSync(ip, poolsURL, m_scanTimeout);
            if (resultPools == null)
            {
                logAndOutput("ipSyncMonitor get pools 返回空串。");
            }
            else
            {
                updateMinerPools(ip, resultPools);
            }

            logAndOutput("ipSyncMonitor get power:" + powerURL);
            string resultPower = httpGetSync(ip, powerURL, m_scanTimeout);
            if (resultPower != null)
            {
                updateMinerPower(ip, resultPower);
            }

            logAndOutput("ipSyncMonitor get workingmode:" + workmodeURL);
            // Uses the same switch as the scan, so the work-mode column is refreshed only when the
            // scan also read it.
            if (m_showHBFailrate == 0)
            {
                string resultWorkingMode = httpGetSync(ip, workmodeURL, m_scanTimeout);
                if (resultWorkingMode != null)
                {
                    updateMinerWorkingMode(ip, resultWorkingMode);
                }
            }

            // Invoke waits until the UI handler returns, so this miner's row is redrawn before the
            // round moves to the next address.
            updateMonitorProgress updateMonitorProgressDelegate = new updateMonitorProgress(this.updateMonitorProgressHandler);
            //DATAGRIDVIEW支持异步更新，采用Invoke方式。
            this.Invoke(updateMonitorProgressDelegate, new object[] { ip });

            logAndOutput("ipSyncMonitor exit.");
        }

        /// <summary>
        /// Locks the buttons that start other work while a scan runs. The cancel button is not in
        /// this list and stays usable. updateMinerStatus calls enableControls once the progress bar
        /// reaches its maximum.
        /// </summary>
        private void disableControls()
        {
            button_IPAdd.Enabled = false;
            button_IPDelete.Enabled = false;
            button_Scan.Enabled = false;
            button_configAll.Enabled = false;
            button_configSelected.Enabled = false;
            button_monitor.Enabled = false;
            button_rebootAll.Enabled = false;
            button_rebootSelected.Enabled = false;
            button_FWUpgrade.Enabled = false;
            button_lanugeSelect.Enabled = false;
            checkBox_successOnly.Enabled = false;
            button_remoteCtrl.Enabled = false;
            button_export.Enabled = false;
            button_settings.Enabled = false;
            button_IPAutoImport.Enabled = false;
            ButtonBindIP.Enabled = false;
        }

        private void enableControls()
        {
            button_IPAdd.Enabled = true;
            button_IPDelete.Enabled = true;
            button_Scan.Enabled = true;
            button_configAll.Enabled = true;
            button_configSelected.Enabled = true;
            button_monitor.Enabled = true;
            button_rebootAll.Enabled = true;
            button_rebootSelected.Enabled = true;
            button_FWUpgrade.Enabled = true;
            button_lanugeSelect.Enabled = true;
            checkBox_successOnly.Enabled = true;
            button_remoteCtrl.Enabled = true;
            button_export.Enabled = true;
            button_settings.Enabled = true;
            button_IPAutoImport.Enabled = true;
            ButtonBindIP.Enabled = true;
        }   

        private void button_cancelScan_Click(object sender, EventArgs e)
        {
            // Only sets the flag that ipAsyncScan reads; the flag is cleared again at the start of
            // the next scan.
            this.m_bCancelScan = true;
            logAndOutput("button_cancelScan_Click:" + this.m_bCancelScan.ToString());
        }

        /// <summary>
        /// Adds every address from ip_start to ip_end inclusive, octet by octet, to
        /// m_IPToBeScanned, each with a new row in m_minerStateList. m_totalScan counts only
        /// addresses that were not already queued, so a range that overlaps an earlier group adds
        /// nothing twice.
        /// </summary>
        private void get_Scan_IPs(ip_range range)
        {
            uint s1_start = range.ip_start.s1, s1_end = range.ip_end.s1;
            uint s2_start = range.ip_start.s2, s2_end = range.ip_end.s2;
            uint s3_start = range.ip_start.s3, s3_end = range.ip_end.s3;
            uint s4_start = range.ip_start.s4, s4_end = range.ip_end.s4;
            ip_address ip;

            for(uint i = s1_start; i <= s1_end; ++i)
            {
                for(uint j = s2_start; j <= (i == s1_end ? s2_end : 255); ++j)
                {
                    for(uint k = s3_start; k <= (i == s1_end && j == s2_end ? s3_end : 255); ++k)
                    {
                        for(uint l = s4_start; l <= (i == s1_end && j == s2_end && k == s3_end ? s4_end : 255); ++l)
                        {
                            ip = new ip_address(i, j, k, l);
                            // Contains on the list is a linear search, so filling a large range
                            // costs time in proportion to the square of its size.
                            if (!m_IPToBeScanned.Contains(ip.ToString()))
                            {
                                this.m_IPToBeScanned.Add(ip.ToString());          
                                // The row starts in the state that minerState's constructor gives
                                // it, and its text is taken from Language so the grid shows it
                                // before the scan reaches it.
                                minerState miner = new minerState(ip.ToString());
                                miner.State = Language.LanguageGetMinerState(miner.eState);
                                this.m_minerStateList.Add(miner);
                                this.m_totalScan ++;

                            }
                        }
                        // After the start address each lower octet starts at 0, and it runs to 255
                        // except on the way to the end address, where it stops at the end's octet.
                        s4_start = 0;
                    }
                    s3_start = 0;
                }
                s2_start = 0;
            }
        }

        /// <summary>
        /// Builds the address list from the checked groups and starts one pool work item per
        /// address. Each work item later steps the progress bar once, and the bar's maximum equals
        /// the number of addresses queued.
        /// </summary>
        private void button_Scan_Click(object sender, EventArgs e)
        {
            // A scan is refused while monitoring runs, because both use m_IPGoodMiners, and a scan
            // clears that list.
            if (m_bMonitoring)
            {
                if (CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "Miner monitor is ongoing，please cancel monitoring", "Miner Scan", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "矿机监控正在运行，请先取消监控！", "矿机扫描", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                }
                return;
            }

            this.checkBox_successOnly.Checked = false;
            // Clearing the three lists first means the duplicate check in get_Scan_IPs also
            // removes addresses shared between groups in this scan.
            this.m_minerStateList.Clear();
            this.m_IPToBeScanned.Clear();
            this.m_IPGoodMiners.Clear();
            m_bCancelScan = false;

            this.m_totalScan = 0;
            this.resetStats();

                foreach (DataGridViewColumn col in dataGridView_minerStates.Columns)
                {
                    // NotSet makes each column fall back to the grid's own AutoSizeColumnsMode.
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                }

                try
                {
                    for (int i = 0; i < checkedListBox_IPRange.Items.Count; i++)
                    {
                        if (checkedListBox_IPRange.GetItemChecked(i))
                        {
                            String ip = checkedListBox_IPRange.Items[i].ToString();
                            // A checked group whose text has no key in m_IPRangeDict throws here;
                            // the catch below logs it and the scan goes on with the addresses
                            // gathered so far.
                            foreach (ip_range ipr in this.m_IPRangeDict[ip])
                            {
                                // Within a group, only the ranges marked as checked are expanded.
                                if (ipr.ip_range_checked == false) continue;
                                get_Scan_IPs(ipr);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    logAndOutput("button_scan_Click add m_minerStateList, m_lockObject happen exception ");
                }

            // With nothing to scan, the method returns before the bar is set up and the controls
            // are disabled, so the window stays usable.
            if (this.m_IPToBeScanned.Count == 0)
            {
                if (CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "Select a valid IP range", "valid IP range!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "请选择有效的IP段", "有效的IP段！", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                }
                return;
            }

            this.progressBar_scan.Value = 0;
            progressBar_scan.Style = ProgressBarStyle.Blocks;
            // Each scan result steps the bar by one, so the bar is full exactly when every queued
            // address has reported a counted state.
            progressBar_scan.Maximum = (Int32)this.m_totalScan;
            progressBar_scan.Minimum = 0;
            progressBar_scan.MarqueeAnimationSpeed = 100;
            progressBar_scan.Step = 1;
            this.label_scanProgress.Text = "0%";
            this.label_scanProgress.Refresh();
            disableControls();

                // Scan threads never change m_IPToBeScanned, so enumerating it here while they
                // start is not disturbed.
                foreach (string IP in this.m_IPToBeScanned)
                {
                    logAndOutput("scan ip:" + IP);
                    doAsyncIPScan(IP);
                }
        }

        /// <summary>
        /// Joins the ranges as start~end texts separated by ", ". For ranges A and B the first pass
        /// gives "A1~A2"; the second sets the description to ", B1~B2" and appends it, giving
        /// "A1~A2, B1~B2". An empty list gives an empty string.
        /// </summary>
        private string ip_ranges_key(List<ip_range> ip_ranges)
        {
            string ipkey = string.Empty;
            string ipdescription = "";
            foreach (ip_range ipr in ip_ranges)
            {
                if (string.IsNullOrEmpty(ipdescription))
                {
                    ipdescription = ipr.ip_start.ToString() + "~" + ipr.strIpEnd;
                }
                else
                {
                    ipdescription = ", " + ipr.ip_start.ToString() + "~" + ipr.strIpEnd;
                }

                ipkey += ipdescription;
            }

            return ipkey;
        }

        /// <summary>
        /// The text "comments: ranges" is both the dictionary key and the list item text, so two
        /// groups with the same comment and ranges cannot both exist. An empty list adds nothing
        /// and returns false without a message. A duplicate shows a message and returns false. An
        /// index of 0 or more inserts at that place, which keeps an edited group where it was.
        /// </summary>
        private bool ip_group_add(List<ip_range> ip_ranges, string comments = "LAN", bool bChecked = true, int index = -1)
        {
            bool bRet = false;
            if (ip_ranges.Count > 0)
            {
                string ipkey = comments + ": " + ip_ranges_key(ip_ranges);

                if (!this.m_IPRangeDict.ContainsKey(ipkey))
                {
                    this.m_IPRangeDict.Add(ipkey, ip_ranges);
                    if (index >= 0)
                    {
                        this.checkedListBox_IPRange.Items.Insert(index, ipkey);
                        this.checkedListBox_IPRange.SetItemChecked(index, bChecked);
                    }
                    else
                    {
                        this.checkedListBox_IPRange.Items.Add(ipkey);
                        this.checkedListBox_IPRange.SetItemChecked(this.checkedListBox_IPRange.Items.Count - 1, bChecked);
                    }
                    bRet = true;
                }
                else
                {
                    if (CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                    {
                        string msg = "IP address range already exists(" + ipkey + ")";
                        MessageBoxEX.ShowOBDERENTool(this, msg, "IP address range check", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                    }
                    else
                    {
                        string msg = "IP地址范围已存在！(" + ipkey + ")";
                        MessageBoxEX.ShowOBDERENTool(this, msg, "IP地址范围检查", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                    }
                }
            }

            return bRet;
        }


        private void button_IPAdd_Click(object sender, EventArgs e)
        {
            IPRanges ipRanges = new IPRanges("192.168.0.0", "192.168.0.255", "LAN");
            if (ipRanges.ShowDialog(this) == DialogResult.OK)
            {
                if (this.m_IPTempRange.Count > 0)
                {
                    // The list is copied, so the stored group does not share the list object held
                    // in m_IPTempRange.
                    List<ip_range> ip_ranges = new List<ip_range>(this.m_IPTempRange);
                    ip_group_add(ip_ranges, this.m_str_comments);
                }
            }
        }

        private void button_IPDelete_Click(object sender, EventArgs e)
        {
            // Removes the selected item, not the checked ones, and its dictionary entry under the
            // same text.
            if (this.checkedListBox_IPRange.SelectedIndex >= 0)
            {
                string ipkey = this.checkedListBox_IPRange.SelectedItem.ToString();
                this.m_IPRangeDict.Remove(ipkey);
                this.checkedListBox_IPRange.Items.RemoveAt(this.checkedListBox_IPRange.SelectedIndex);
                if (this.m_IPRangeDict.Count == 0)
                {
                    // When no groups remain, "select all" is cleared; its handler then loops over
                    // an empty list.
                    this.checkBox_IPAll.Checked = false;
                }
            }
        }

        private void button_IPAutoImport_Click(object sender, EventArgs e)
        {
            List<ip_range> ip_ranges = new List<ip_range>();

            foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        foreach (var addrInfo in networkInterface.GetIPProperties().UnicastAddresses)
                        {
                            if (addrInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                if (!IPAddress.IsLoopback(addrInfo.Address))
                                {
                                    ip_address ip = new ip_address(addrInfo.Address.ToString());
                                    ip_address ip_start = new ip_address(ip.s1, ip.s2, ip.s3, 0);
                                    ip_address ip_end = new ip_address(ip.s1, ip.s2, ip.s3, 255);
                                    ip_ranges.Add(new ip_range(ip_start.ToString(), ip_end.ToString(), true));
                                }
                            }
                        }
                    }
                }
            }

            ip_group_add(ip_ranges);
        }

        private void checkBox_IPAll_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches set every item to the box's new state, so "select all" overrides any
            // single choices made earlier.
            if (this.checkBox_IPAll.Checked)
            {
                for (int i = 0; i < this.checkedListBox_IPRange.Items.Count; i++)
                {
                    this.checkedListBox_IPRange.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < this.checkedListBox_IPRange.Items.Count; i++)
                {
                    this.checkedListBox_IPRange.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, through Invoke from each asyncConfig, so the counters are changed
        /// by one thread only. A good miner's row is set twice, once here and once through
        /// updateGoodMinerStatus, both with the same state. The summary appears once success plus
        /// fail reaches m_totalConfig, the count doAsyncConfig set before queuing.
        /// </summary>
        public void updateConfigureProgressHandler(string ip, bool success)
        {
            if (success)
            {
                this.m_successConfig++;
            }
            else
            {
                this.m_failConfig++;
            }

            MinerStateEnum state = success ? MinerStateEnum.ConfigSuccess : MinerStateEnum.ConfigFail;
            updateMinerStatus(ip, state);
            updateGoodMinerStatus(ip, state);

            if (m_totalConfig == m_successConfig + m_failConfig)
            {
                if (CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    string strMsg = string.Format("Configure pool,user,pass,NTP or work mode done，total:{0},success:{1},fail:{2}.", this.m_totalConfig, this.m_successConfig,this.m_failConfig);
                    MessageBoxEX.ShowOBDERENTool(this, strMsg, "Configure done", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                }
                else
                {
                    string strMsg = string.Format("配置矿机矿池、矿机名、密码、NTP或工作模式完成，共{0}台，成功{1}台，失败{2}台，", this.m_totalConfig, this.m_successConfig, this.m_failConfig);
                    MessageBoxEX.ShowOBDERENTool(this, strMsg, "完成", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
                }
                this.textBoxConfigSuccess.Text = this.m_successConfig.ToString();
                this.textBoxConfigFail.Text = this.m_failConfig.ToString();
                showSuccessOnlyMiners(false);
            }
        }

        /// <summary>
        /// Posts a JSON command to webif.cgi. With add true it sends the "add" action with
        /// m_strNTPServer as the server; with false it sends the "get" action only. The result is
        /// true only when a reply arrives and parses with code 0. A null reply, another code, or a
        /// parse exception gives false.
        /// </summary>
        private async Task<bool> asyncNTP(string ip, bool add)
        {
            bool bRet = false;
            string ntpURL = "http://" + ip + "/cgi-bin/webif.cgi";

            //不管是添加还是获取都需要的数据
            string ntpData = "{\"server\": \"ntp\"," +
                              "\"key\": \"server\"," +
                              "\"action\": \"add\"," +
                             "\"body\":{\"server\":\"" + m_strNTPServer + "\"}" +
                            "}";
            //如果是获取NTP服务器情况，需要重新赋值JSON数据
            if (!add)
            {
                ntpData = "{\"server\": \"ntp\"," +
                         "\"key\": \"server\"," +
                         "\"action\": \"get\"}";
            }

            logAndOutput("asyncNTP:" + ntpURL);
            string result = await httpPostAsync(ip, ntpURL, ntpData, m_configTimeout);

            if (result != null)
            {
                try
                {
                    ntpResult ntpResultObject = JsonConvert.DeserializeObject<ntpResult>(result);
                    if (ntpResultObject.code == 0)
                    {
                        bRet = true;
                        logAndOutput("asyncConfig ntp: success");
                    }
                    else
                    {
                        bRet = false;
                        logAndOutput("asyncConfig ntp: fail " + ntpResultObject.error);
                    }
                }
                catch (Exception e)
                 {
                    bRet = false;
                    logAndOutput("asyncConfig ntp exception" + e.ToString());
                }

            }

            return bRet;
        }

        /// <summary>
        /// Overload that takes the row itself; it is async void, so no caller can wait for it. The
        /// URL is built from miner.IP, while ip is passed on to asyncCheckAndGet. A reply with
        /// fewer than three pools throws on the index. The catch logs it, and the fields already
        /// copied stay set.
        /// </summary>
        private async void updateMinerPools(string ip, minerState miner)
        {
            // 获取池子信息
            string poolsURL = "http://" + miner.IP + "/cgi-bin/luci/get_miner_conf.cgi";
            logAndOutput("ipSyncMonitor get pools:" + poolsURL);
            
            string resultPools = await asyncCheckAndGet(ip, poolsURL, m_scanTimeout, m_scanAutoRetryTimes);
            if (null != resultPools)
            {
                try
                {
                    minerConfRootobject minerConf = JsonConvert.DeserializeObject<minerConfRootobject>(resultPools);
                    if (null != minerConf)
                    {
                        miner.Pool_url1 = minerConf.pools[0].url;
                        miner.Pool_user1 = minerConf.pools[0].user;
                        miner.pool_pass1 = minerConf.pools[0].pass;
                        miner.Pool_url2 = minerConf.pools[1].url;
                        miner.Pool_user2 = minerConf.pools[1].user;
                        miner.pool_pass2 = minerConf.pools[1].pass;
                        miner.Pool_url3 = minerConf.pools[2].url;
                        miner.Pool_user3 = minerConf.pools[2].user;
                        miner.pool_pass3 = minerConf.pools[2].pass;
                        if (string.IsNullOrEmpty(miner.Pool_user1))
                        {
                            miner.Pool_user1 = minerConf.pools[0].user;
                        }
                    }
                }
                catch (Exception e)
                {
                    logAndOutput("updateMinerPools: JSON解析出错！" + e.ToString());
                }
            }
        }

        /// <summary>
        /// Fills the per-miner copy of the pool template before it is posted. For a pool row that
        /// is not checked, the miner's current url, user and password are sent back, with null
        /// turned into "", so that pool keeps its settings. For a checked row, the window's url and
        /// password stay. A non-empty user is rewritten per miner by generateMinerUserV2. Returns
        /// false when no row has this address; asyncConfig ignores that and posts the template
        /// unchanged.
        /// </summary>
        private bool updateminerConfRootobject(string ip, minerConfRootobject TmpMinerConfRootobject)
        {
            foreach (minerState miner in this.m_minerStateList)
            {
                if (miner.IP == ip)
                {
                    //矿池1
                    if (m_bPool1Checked == false)
                    {
                        if (string.IsNullOrEmpty(miner.Pool_url1))
                        {
                            TmpMinerConfRootobject.pools[0].url = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[0].url = miner.Pool_url1;
                        }

                        if (string.IsNullOrEmpty(miner.Pool_user1))
                        {
                            TmpMinerConfRootobject.pools[0].user = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[0].user = miner.Pool_user1;
                        }

                        if (string.IsNullOrEmpty(miner.pool_pass1))
                        {
                            TmpMinerConfRootobject.pools[0].pass = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[0].pass = miner.pool_pass1;
                        }
                    }
                    else
                    {
                        string ipUserName = TmpMinerConfRootobject.pools[0].user;
                        string ipUrl = TmpMinerConfRootobject.pools[0].url;
                        if (!ipUserName.Equals(""))
                        {
                            // The current user of the row is passed so that the "keep existing
                            // suffix" mode can reuse the part after its dot.
                            TmpMinerConfRootobject.pools[0].user = generateMinerUserV2(ip, m_strMinerSuffix1, ipUserName, miner.Pool_user1, m_customSuffix1);
                        }
                    }

                    //矿池2
                    if (m_bPool2Checked == false)
                    {
                        if (string.IsNullOrEmpty(miner.Pool_url2))
                        {
                            TmpMinerConfRootobject.pools[1].url = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[1].url = miner.Pool_url2;
                        }

                        if (string.IsNullOrEmpty(miner.Pool_user2))
                        {
                            TmpMinerConfRootobject.pools[1].user = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[1].user = miner.Pool_user2;
                        }

                        if (string.IsNullOrEmpty(miner.pool_pass2))
                        {
                            TmpMinerConfRootobject.pools[1].pass = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[1].pass = miner.pool_pass2;
                        }
                    }
                    else
                    {
                        string ipUserName = TmpMinerConfRootobject.pools[1].user;
                        string ipUrl = TmpMinerConfRootobject.pools[1].url;
                        if (!ipUserName.Equals(""))
                        {
                            TmpMinerConfRootobject.pools[1].user = generateMinerUserV2(ip, m_strMinerSuffix2, ipUserName, miner.Pool_user2, m_customSuffix2);
                        }
                    }

                    //矿池3
                    if (m_bPool3Checked == false)
                    {
                        if (string.IsNullOrEmpty(miner.Pool_url3))
                        {
                            TmpMinerConfRootobject.pools[2].url = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[2].url = miner.Pool_url3;
                        }

                        if (string.IsNullOrEmpty(miner.Pool_user3))
                        {
                            TmpMinerConfRootobject.pools[2].user = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[2].user = miner.Pool_user3;
                        }

                        if (string.IsNullOrEmpty(miner.pool_pass3))
                        {
                            TmpMinerConfRootobject.pools[2].pass = "";
                        }
                        else
                        {
                            TmpMinerConfRootobject.pools[2].pass = miner.pool_pass3;
                        }
                    }
                    else
                    {
                        string ipUserName = TmpMinerConfRootobject.pools[2].user;
                        string ipUrl = TmpMinerConfRootobject.pools[2].url;
                        if (!ipUserName.Equals(""))
                        {
                            TmpMinerConfRootobject.pools[2].user = generateMinerUserV2(ip, m_strMinerSuffix3, ipUserName, miner.Pool_user3, m_customSuffix3);
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs on a pool thread per address. Each enabled step, NTP then work mode then pools,
        /// raises iFailCount when it fails. The miner counts as a success only if no step failed
        /// and, when pools are set, the pool reply says "success". Each branch ends with one Invoke
        /// of updateConfigureProgressHandler, which is what lets the summary appear once all miners
        /// have reported.
        /// </summary>
        private async void asyncConfig(object obj)
        {
            int iFailCount = 0;
            string ip = (string)obj;

            minerConfRootobject TmpMinerConfRootobject;

            string configURL = "http://" + ip + "/cgi-bin/luci/set_miner_conf2.cgi";

            string workModeURL = "http://" + ip + "/cgi-bin/luci/setworkmode.cgi";

            bool bIsSuccess = false;

            if (m_bNTP)
            {
                // This result is only counted through iFailCount; bIsSuccess is set again by the
                // later steps.
                bIsSuccess = await asyncNTP(ip, true);
                if (!bIsSuccess)
                {
                    iFailCount++;
                }
            }

            if (m_bWorkingMode)
            {
                // The mode number is sent as a JSON string; for example, an m_iWorkingMode of 2
                // gives {"workmode": "2"}.
                string workModeData = "{\"workmode\": \"" + m_iWorkingMode.ToString() + "\"}";

                logAndOutput("asyncConfig working mode:" + workModeURL);
                // The working-mode post uses a fixed timeout of 32, not m_configTimeout. A null
                // reply counts as a failure.
                string result = await httpPostAsync(ip, workModeURL, workModeData, 32);

                if (result != null)
                {
                    try
                    {
                        minerStatus minerStatusObject = JsonConvert.DeserializeObject<minerStatus>(result);
                        // A reply whose stats field is missing throws here and lands in the catch
                        // as a failure.
                        if (minerStatusObject.stats.Equals("success"))
                        {
                            bIsSuccess = true;
                            logAndOutput("asyncConfig working mode: success");
                        }
                        else
                        {
                            bIsSuccess = false;
                            iFailCount++;
                            logAndOutput("asyncConfig working mode: fail");
                        }
                    }
                    catch (Exception e)
                    {
                        bIsSuccess = false;
                        iFailCount++;
                        logAndOutput("asyncConfig working mode exception" + e.ToString());
                    }

                }
                else
                {
                    iFailCount++;
                }
            }


            if (m_bMiner)
            {
				// Each thread builds its own copy of the shared template m_minerConfRootobject, so
				// rewriting users for one miner does not change what other threads send. The
				// template must hold three pools, which updatePoolRows fills.
				TmpMinerConfRootobject = new minerConfRootobject();
				TmpMinerConfRootobject.pools = new Pool[3];
				for (int i = 0; i < 3; i++)
				{
					TmpMinerConfRootobject.pools[i] = new Pool();
					TmpMinerConfRootobject.pools[i].url = m_minerConfRootobject.pools[i].url;
					TmpMinerConfRootobject.pools[i].user = m_minerConfRootobject.pools[i].user;
					TmpMinerConfRootobject.pools[i].pass = m_minerConfRootobject.pools[i].pass;
				}

				updateminerConfRootobject(ip, TmpMinerConfRootobject);

                logAndOutput("asyncConfig:" + configURL);
                //JSON格式的数据需要序列化
                string configData = JsonConvert.SerializeObject(TmpMinerConfRootobject);

                logAndOutput("asyncConfig configData: " + configData);

                string result = await httpPostAsync(ip, configURL, configData, m_configTimeout);

                // A null reply reports failure at once, whatever the NTP and work-mode steps did.
                if (result == null)
                {
                    updateConfigureProgress updateConfigureProgressDelegate = new updateConfigureProgress(this.updateConfigureProgressHandler);
                    this.Invoke(updateConfigureProgressDelegate, new object[] { ip, false });
                    logAndOutput("asyncConfig: result null.");
                    return;
                }

                try
                {
                    minerStatus minerStatusObject = JsonConvert.DeserializeObject<minerStatus>(result);
                    if (minerStatusObject.stats.Equals("success"))
                    {
                        bIsSuccess = true;
                    }
                    else
                    {
                        iFailCount++;
                        bIsSuccess = false;
                    }

                    // Any earlier NTP or work-mode failure overrides a successful pool reply.
                    if(iFailCount > 0)
                    {
                        bIsSuccess = false;
                    }
                    else
                    {
                        bIsSuccess = true;
                    }

                    string sRet = bIsSuccess ? "配置成功" : "配置失败";
                    logAndOutput("asyncConfig: " + sRet);
                    updateConfigureProgress updateConfigureProgressDelegate = new updateConfigureProgress(this.updateConfigureProgressHandler);
                    this.Invoke(updateConfigureProgressDelegate, new object[] { ip, bIsSuccess });
                }
                catch (Exception e)
                {
                    logAndOutput("asyncConfig: JSON解析出错！" + e.ToString());
                    updateConfigureProgress updateConfigureProgressDelegate = new updateConfigureProgress(this.updateConfigureProgressHandler);
                    this.Invoke(updateConfigureProgressDelegate, new object[] { ip, false });
                }
            }
            else
            {
                // When no pool row is checked, the result depends only on NTP and work mode; with
                // neither enabled, iFailCount is 0 and the miner counts as a success.
                if (iFailCount > 0)
                {
                    bIsSuccess = false;
                }
                else
                {
                    bIsSuccess = true;
                }

                updateConfigureProgress updateConfigureProgressDelegate = new updateConfigureProgress(this.updateConfigureProgressHandler);
                this.Invoke(updateConfigureProgressDelegate, new object[] { ip, bIsSuccess });
            }

        }

        private void doAsyncConfig()
        {
            // These limits apply to the whole process's pool, scans included. Both calls return a
            // bool that is not checked here.
            ThreadPool.SetMinThreads(1,1);
            ThreadPool.SetMaxThreads((int)m_configThreadNum, (int)m_configThreadNum);

            // The total and counters are set on the UI thread before any work item is queued, so
            // the handler cannot reach the total before it exists.
            this.m_totalConfig = this.m_IPToBeChanged.Count;
            this.m_successConfig = 0;
            this.m_failConfig = 0;

            foreach (string ip in this.m_IPToBeChanged)
            {
                ThreadPool.QueueUserWorkItem(asyncConfig, ip);
            }
        }

        // 设置矿机的IP为自动获取
        private async Task<string> asyncEnableDHCP(string ip)
        {
            //读取网络的基本信息
            string getNetworkInfoURL = "http://" + ip + "/cgi-bin/luci/get_network_info.cgi";

            // Reads the miner's current network settings and posts them back unchanged except for
            // ipPro, which is sent as 1. Returns null when the read fails or parses to null.
            // Otherwise it returns "success" once the post has been awaited, whatever the post
            // replied. Reply text that is not valid JSON throws out of this task.
            string resultGetSystemInfo = await asyncCheckAndGet(ip, getNetworkInfoURL, m_scanTimeout, m_scanAutoRetryTimes);
            if (resultGetSystemInfo == null)
            {
                logAndOutput("asyncEnableDHCP get 被拒:" + ip);
                return null;
            }

            NetworkConfig networkConfig = JsonConvert.DeserializeObject<NetworkConfig>(resultGetSystemInfo);
            if (networkConfig == null)
            {
                logAndOutput("asyncEnableDHCP: networkConfig 返回空！");
                return null;
            }

            string enableDHCPURL = "http://" + ip + "/cgi-bin/luci/set_network_conf.cgi";

            string enableDHCPData = "{\"ipAddress\": \"" + networkConfig.ipaddress + "\", \"ipDns\": \"" + networkConfig.conf_dnsservers + "\", \"ipGateway\": \"" + networkConfig.conf_gateway +
                "\", \"ipHost\": \"" + networkConfig.conf_hostname + "\", \"ipPro\": " + 1 + ", \"ipSub\": \"" + networkConfig.netmask + "\"}";

            await httpPostAsync(ip, enableDHCPURL, enableDHCPData, 30); 

            string result = "success";
            logAndOutput("asyncEnableDHCP set 成功:" + ip);
            return result;
        }

        //disable API 
        private async void asyncDisableApiCtrl(string ip)
        {
            string setEnableApiUri = "http://" + ip + "/cgi-bin/luci/setEnableApi.cgi";
            string postData = "{ \"enableApi\": false }";
            // The post is not awaited, so the method returns before the miner replies.
            httpPostAsyncVoid(ip, setEnableApiUri, postData, 5);
        }

        /// <summary>
        /// The list toggles the clicked group itself (CheckOnClick); its owner-drawn boxes are
        /// painted anew here, since Mono does not repaint the toggled one.
        /// </summary>
        private void BigCheckedListBox_MouseClick(object sender, MouseEventArgs e)
        {
            checkedListBox_IPRange.Invalidate();
        }

        /// <summary>
        /// Edits the group in IPRanges and puts it back at the same place; a refused edit puts the
        /// old group back.
        /// </summary>
        private void BigCheckedListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click outside any item gives a negative index and does nothing.
            int index = checkedListBox_IPRange.IndexFromPoint(e.Location);
            if (index < 0)
            {
                return;
            }
            string ipkey = checkedListBox_IPRange.Items[index].ToString();
            bool bChecked = checkedListBox_IPRange.GetItemChecked(index);
            List<ip_range> old_ranges = this.m_IPRangeDict[ipkey];
            // The comment is the text before the first ": ", the separator that ip_group_add puts
            // after it.
            string comments = ipkey.Substring(0, ipkey.IndexOf(": "));
            IPRanges ipRanges = new IPRanges(old_ranges, comments);
            if (ipRanges.ShowDialog(this) == DialogResult.OK)
            {
                // The old entry is removed before the edited one is added, so an edit that leaves
                // the ranges unchanged does not trip the duplicate check. If adding fails, the old
                // group is put back at the same index with its check state.
                this.m_IPRangeDict.Remove(ipkey);
                this.checkedListBox_IPRange.Items.RemoveAt(index);
                if (!ip_group_add(new List<ip_range>(this.m_IPTempRange), this.m_str_comments, bChecked, index))
                {
                    ip_group_add(old_ranges, comments, bChecked, index);
                }
            }
        }

        /// <summary>
        /// Linear search by exact address text; returns the first match, or null when no row has
        /// it.
        /// </summary>
        private minerState findMiner(string ip)
        {
            foreach (minerState miner in this.m_minerStateList)
            {
                if (miner.IP == ip)
                {
                    return miner;
                }
            }
            return null;
        }

        // The replies are parsed into the miner's row by InterfaceComm.
        private bool updateMinerStats(string ip, string result)
        {
            // No row for the address means false, with no parse attempted.
            minerState miner = findMiner(ip);
            return miner != null && InterfaceComm.updateMinerStats(result, miner);
        }

        private bool updateMinerSystemInfo(string ip, string result)
        {
            minerState miner = findMiner(ip);
            return miner != null && InterfaceComm.updateMinerSystemInfo(result, miner);
        }

        private bool updateMinerPools(string ip, string result)
        {
            minerState miner = findMiner(ip);
            return miner != null && InterfaceComm.updateMinerPools(result, miner);
        }

        private bool updateMinerPower(string ip, string result)
        {
            minerState miner = findMiner(ip);
            return miner != null && InterfaceComm.updateMinerPower(result, miner);
        }

        private bool updateMinerWorkingMode(string ip, string result)
        {
            minerState miner = findMiner(ip);
            return miner != null && InterfaceComm.updateMinerWorkingMode(result, miner);
        }

        /// <summary>
        /// From any thread, run on the UI thread. A scan result steps the progress bar; the last
        /// one gives the controls back and fills the counters.
        /// </summary>
        private void updateMinerStatus(string ip, MinerStateEnum state)
        {
            // Pool threads post the call with BeginInvoke and go on without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, MinerStateEnum>(updateMinerStatus), ip, state);
                return;
            }
            minerState miner = findMiner(ip);
            if (miner != null)
            {
                miner.eState = state;
                miner.State = Language.LanguageGetMinerState(state);
            }
            // Only states ordered at or before Normal in MinerStateEnum step the bar, and the
            // Value < Maximum guard keeps extra results from stepping past the end. Integer
            // percent: 3 of 12 gives 300 / 12 = 25%, and 1 of 12 gives 8%.
            if (state <= MinerStateEnum.Normal && progressBar_scan.Value < progressBar_scan.Maximum)
            {
                progressBar_scan.PerformStep();
                label_scanProgress.Text = (progressBar_scan.Value * 100 / progressBar_scan.Maximum).ToString() + "%";
                // Runs once per scan, on the result that fills the bar; until then the counters
                // stay empty and the buttons stay locked.
                if (progressBar_scan.Value == progressBar_scan.Maximum)
                {
                    updateStats();
                    enableControls();
                    showSuccessOnlyMiners(checkBox_successOnly.Checked);
                }
            }
            dataGridView_minerStates.Invalidate();
        }

        private void updateGoodMinerStatus(string ip, MinerStateEnum state)
        {
            if (this.m_IPGoodMiners.Contains(ip))
            {
                updateMinerStatus(ip, state);
            }
        }

        /// <summary>
        /// Run on the UI thread before any scan item is queued, so the counters start at zero
        /// before pool threads raise them.
        /// </summary>
        private void resetStats()
        {
            m_alive = 0;
            m_normal = 0;
            m_statusexp = 0;
            foreach (TextBox box in new TextBox[] { textBoxNormalCount, textBoxAbnormalCount, textBoxTempExcept, textBoxHashExcept,
                textBoxFanExcept, textBox_TotalHashRate, textBox_AverageHashRate })
            {
                box.Text = "";
            }
        }

        /// <summary>
        /// Temp_max must parse as a whole number; text like "72.5" or "" fails the parse and counts
        /// as normal. Both bounds are exclusive: with a low of 10 and a high of 85, "90" and "5"
        /// are exceptions, while "85" and "10" are not.
        /// </summary>
        private bool isTempExcept(minerState miner)
        {
            int temp;
            return int.TryParse(miner.Temp_max, out temp) && (temp > m_tempHigh || temp < m_tempLow);
        }

        /// <summary>
        /// True when the 5 s hash rate is below the value of the miner's model in the settings.
        /// </summary>
        private bool isHashExcept(minerState miner)
        {
            // Parsed with the current culture's number format; text that does not parse counts as
            // normal.
            float rate;
            if (!float.TryParse(miner.Rate_5s, out rate))
            {
                return false;
            }
            // The first setting whose Model equals the miner's wins; a model with no setting is
            // never an exception. For example, a rate of "95.3" against a setting of 100 is an
            // exception.
            foreach (minerPowerSetting setting in m_minerPowerList)
            {
                if (setting.Model == miner.Model)
                {
                    return rate < setting.Hashrate;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts exceptions and sums 5 s rates over good miners only. The average divides by
        /// m_alive, the number of miners added to the good list: a total of 300 over 3 shows
        /// 100.00, and m_alive 0 shows 0.00.
        /// </summary>
        private void updateStats()
        {
            int tempExcept = 0, hashExcept = 0, fanExcept = 0;
            float total = 0, rate;
            foreach (minerState miner in this.m_minerStateList)
            {
                if (!this.m_IPGoodMiners.Contains(miner.IP))
                {
                    continue;
                }
                tempExcept += isTempExcept(miner) ? 1 : 0;
                hashExcept += isHashExcept(miner) ? 1 : 0;
                // Any fan state other than Normal counts as a fan exception.
                fanExcept += miner.eFanRPM != MinerFanRPM.Normal ? 1 : 0;
                total += float.TryParse(miner.Rate_5s, out rate) ? rate : 0;
            }
            textBoxNormalCount.Text = m_alive.ToString();
            textBoxAbnormalCount.Text = m_statusexp.ToString();
            textBoxTempExcept.Text = tempExcept.ToString();
            textBoxHashExcept.Text = hashExcept.ToString();
            textBoxFanExcept.Text = fanExcept.ToString();
            textBox_TotalHashRate.Text = total.ToString("F2");
            textBox_AverageHashRate.Text = (m_alive > 0 ? total / m_alive : 0).ToString("F2");
        }

        /// <summary>
        /// Shows only the good miners, or all rows, and keeps the check box in step; rows are red
        /// for a temperature or hash rate exception when the settings ask for it.
        /// </summary>
        private void showSuccessOnlyMiners(bool bSuccessOnly)
        {
            // When the box disagrees, setting it fires CheckedChanged, which calls back with the
            // same value and does the work. The return stops the same work from running twice.
            if (checkBox_successOnly.Checked != bSuccessOnly)
            {
                checkBox_successOnly.Checked = bSuccessOnly;
                return;
            }
            // WinForms refuses to hide the row that holds the current cell, so the current cell is
            // cleared before rows are hidden.
            dataGridView_minerStates.CurrentCell = null;
            foreach (DataGridViewRow row in dataGridView_minerStates.Rows)
            {
                // The grid rows are bound to minerState objects, so the row's bound item is its
                // miner.
                minerState miner = (minerState)row.DataBoundItem;
                row.Visible = !bSuccessOnly || this.m_IPGoodMiners.Contains(miner.IP);
                // Colours are set again on every call, so a row turns back to the default colour
                // once its values are in range again.
                bool red = (m_bMinerTempRed && isTempExcept(miner)) || (m_bMinerPowerRed && isHashExcept(miner));
                row.DefaultCellStyle.BackColor = red ? Color.Red : Color.Empty;
            }
            dataGridView_minerStates.Invalidate();
        }

        private void checkBox_successOnly_CheckedChanged(object sender, EventArgs e)
        {
            showSuccessOnlyMiners(checkBox_successOnly.Checked);
        }

        private void dataGridView_minerStates_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // A Reset rebinds all rows, which drops the visibility and colours set earlier, so
            // both are set again along with the columns.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                setMinerColumns();
                showSuccessOnlyMiners(checkBox_successOnly.Checked);
            }
        }

        private List<string> checkedMiners()
        {
            // Keeps the order of m_minerStateList and includes hidden rows that are checked.
            return this.m_minerStateList.Where(miner => miner.BIsChecked).Select(miner => miner.IP).ToList();
        }

        /// <summary>
        /// One flag for the whole header. It is not updated when single rows are toggled, so a
        /// header click always sets every row to the opposite of the last header click.
        /// </summary>
        private bool m_headerChecked;

        private void dataGridView_minerStates_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                m_headerChecked = !m_headerChecked;
                foreach (minerState miner in this.m_minerStateList)
                {
                    miner.BIsChecked = m_headerChecked;
                }
                dataGridView_minerStates.Invalidate();
            }
        }

        private void dataGridView_minerStates_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only clicks in column 0 on a data row toggle that miner's check; header clicks have
            // row index -1 and are handled above.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                minerState miner = (minerState)dataGridView_minerStates.Rows[e.RowIndex].DataBoundItem;
                miner.BIsChecked = !miner.BIsChecked;
                dataGridView_minerStates.InvalidateRow(e.RowIndex);
            }
        }

        private void dataGridView_minerStates_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Opens the miner's page for a double click on any cell of a data row.
                openMinerPage(((minerState)dataGridView_minerStates.Rows[e.RowIndex].DataBoundItem).IP);
            }
        }

        private void openMinerPage(string ip)
        {
            string url = "http://" + ip + "/";
            try
            {
                // On Windows, the address is handed to the shell, which opens the default browser.
                // A Win32Exception means no handler took it.
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                // Mono on Linux opens no address by itself; xdg-open hands it to the browser.
                try
                {
                    Process.Start("xdg-open", url);
                }
                catch (Exception ex)
                {
                    logAndOutput("openMinerPage " + url + " " + ex.Message);
                }
            }
        }

        private void showMessage(string english, string chinese)
        {
            // English is the first entry of m_astrSupportLanguage; any other language shows the
            // Chinese text.
            bool en = CurLanguage.Equals(Language.m_astrSupportLanguage[0]);
            MessageBoxEX.ShowOBDERENTool(this, en ? english : chinese, en ? "Prompt" : "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
        }

        private void button_remoteCtrl_Click(object sender, EventArgs e)
        {
            List<string> ips = checkedMiners();
            if (ips.Count == 0)
            {
                showMessage("Please select a miner", "请选择矿机");
                return;
            }
            // Opens one browser page per checked miner, with no limit on how many.
            foreach (string ip in ips)
            {
                openMinerPage(ip);
            }
        }

        private void button_monitor_Click(object sender, EventArgs e)
        {
            // The handler is detached before it may be attached again, so repeated clicks never
            // leave it attached twice.
            m_bMonitoring = !m_bMonitoring;
            m_monitorTimer.Stop();
            m_monitorTimer.Elapsed -= monitorTimer_Elapsed;
            if (m_bMonitoring)
            {
                // Seconds to milliseconds, at least one second: an m_monitorInterval of 0 gives
                // 1000 ms, and 5 gives 5000 ms. With AutoReset off, the timer fires once, and the
                // handler starts it again after its round, so rounds never overlap.
                m_monitorTimer.Interval = Math.Max(1u, m_monitorInterval) * 1000.0;
                m_monitorTimer.AutoReset = false;
                m_monitorTimer.Elapsed += monitorTimer_Elapsed;
                m_monitorTimer.Start();
            }
            LanguageInit(CurLanguage);
        }

        /// <summary>
        /// One monitor round over the good miners; the next starts m_monitorInterval seconds after
        /// this one ends.
        /// </summary>
        private void monitorTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The array is a snapshot, so a change to the good list during a round does not break
            // the loop. The flag is checked before each miner, so stopping takes effect after the
            // miner being read.
            foreach (string ip in this.m_IPGoodMiners.ToArray())
            {
                if (!m_bMonitoring)
                {
                    return;
                }
                ipSyncMonitor(ip);
            }
            // The timer is started again only if monitoring is still on when the round ends; a
            // stop during the round leaves it stopped.
            if (m_bMonitoring)
            {
                m_monitorTimer.Start();
            }
        }

        private void OBDERENTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the flag also stops a round in progress before its next miner.
            m_bMonitoring = false;
            m_monitorTimer.Stop();
            m_monitorTimer.Elapsed -= monitorTimer_Elapsed;
        }

        private void button_export_Click(object sender, EventArgs e)
        {
            bool en = CurLanguage.Equals(Language.m_astrSupportLanguage[0]);
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.Title = en ? "export to CSV sheet" : "导出为CSV表格";
            saveFileDialog1.Filter = en ? "CSV sheet(*.csv)|*.csv" : "CSV表格文件(*.csv)|*.csv";
            saveFileDialog1.FileName = "QualaVia_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_Miners.csv";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = Path.GetFullPath(saveFileDialog1.FileName);
            // Every field is quoted, and the file is written in GB2312 so that Chinese headers and
            // states keep their characters.
            CsvConfiguration csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture) { ShouldQuote = (args) => true };
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.GetEncoding("GB2312")))
            using (CsvWriter csvToWrite = new CsvWriter(writer, csvConfiguration, false))
            {
                // Header texts are taken as shown, so the file's columns follow the grid's current
                // language and column order.
                foreach (DataGridViewColumn column in dataGridView_minerStates.Columns)
                {
                    csvToWrite.WriteField(column.HeaderText);
                }
                csvToWrite.NextRecord();
                foreach (DataGridViewRow row in dataGridView_minerStates.Rows)
                {
                    // Only visible rows are written, so with "success only" on, the file holds
                    // just the good miners.
                    if (row.Visible)
                    {
                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            csvToWrite.WriteField(Convert.ToString(cell.Value));
                        }
                        csvToWrite.NextRecord();
                    }
                }
            }
            showMessage("File is saved to: " + fileName, "文件已保存为" + fileName);
        }

        /// <summary>
        /// Reads the three pool rows into m_minerConfRootobject and the pool fields, and enables
        /// each row's boxes by its check box; the custom suffix only for the custom modes.
        /// </summary>
        private void updatePoolRows()
        {
            // Called on every change to a pool control and again by startConfig, so the template
            // and the per-pool fields always match the window. The url and user are trimmed; the
            // password is kept as typed.
            CheckBox[] checks = { checkBox_miner1, checkBox_miner2, checkBox_miner3 };
            ComboBox[] urls = { comboBox_minerurl1, comboBox_minerurl2, comboBox_minerurl3 };
            TextBox[] users = { textBox_minerUser1, textBox_minerUser2, textBox_minerUser3 };
            TextBox[] passwds = { textBox_minerPasswd1, textBox_minerPasswd2, textBox_minerPasswd3 };
            ComboBox[] suffixes = { comboBox_MinerSuffix1, comboBox_MinerSuffix2, comboBox_MinerSuffix3 };
            TextBox[] customs = { textBox_CustomSuffix1, textBox_CustomSuffix2, textBox_CustomSuffix3 };
            for (int i = 0; i < 3; i++)
            {
                bool on = checks[i].Checked;
                urls[i].Enabled = users[i].Enabled = passwds[i].Enabled = suffixes[i].Enabled = on;
                // The custom suffix box is usable only when its row is on and Language says the
                // chosen suffix mode uses a custom text.
                customs[i].Enabled = on && Language.LanguageIsCustomSuffix(suffixes[i].Text);
                m_minerConfRootobject.pools[i].url = urls[i].Text.Trim();
                m_minerConfRootobject.pools[i].user = users[i].Text.Trim();
                m_minerConfRootobject.pools[i].pass = passwds[i].Text;
            }
            m_bPool1Checked = checkBox_miner1.Checked;
            m_bPool2Checked = checkBox_miner2.Checked;
            m_bPool3Checked = checkBox_miner3.Checked;
            m_strMinerSuffix1 = comboBox_MinerSuffix1.Text;
            m_strMinerSuffix2 = comboBox_MinerSuffix2.Text;
            m_strMinerSuffix3 = comboBox_MinerSuffix3.Text;
            m_customSuffix1 = textBox_CustomSuffix1.Text.Trim();
            m_customSuffix2 = textBox_CustomSuffix2.Text.Trim();
            m_customSuffix3 = textBox_CustomSuffix3.Text.Trim();
        }

        private void checkBox_miner1_CheckedChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void checkBox_miner2_CheckedChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void checkBox_miner3_CheckedChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_minerurl1_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_minerurl2_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_minerurl3_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void textBox_minerUser1_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void textBox_minerUser2_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void textBox_minerUser3_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void textBox_minerPasswd1_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void textBox_minerPasswd2_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void textBox_minerPasswd3_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_MinerSuffix1_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_MinerSuffix2_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_MinerSuffix3_TextChanged(object sender, EventArgs e) { updatePoolRows(); }
        private void comboBox_minerurl1_KeyDown(object sender, KeyEventArgs e) { addTypedUrl(comboBox_minerurl1, e); }
        private void comboBox_minerurl2_KeyDown(object sender, KeyEventArgs e) { addTypedUrl(comboBox_minerurl2, e); }
        private void comboBox_minerurl3_KeyDown(object sender, KeyEventArgs e) { addTypedUrl(comboBox_minerurl3, e); }

        /// <summary>
        /// Enter adds the typed URL to the list once.
        /// </summary>
        private void addTypedUrl(ComboBox comboBox, KeyEventArgs e)
        {
            string url = comboBox.Text.Trim();
            // The check is an exact, case-sensitive match on the trimmed text, so "Pool" and
            // "pool" are both kept.
            if (e.KeyCode == Keys.Enter && url.Length > 0 && !comboBox.Items.Contains(url))
            {
                comboBox.Items.Add(url);
            }
        }

        private void WorkMode_checkChange(object sender, EventArgs e)
        {
            // The four mode buttons are enabled together with the work-mode box.
            foreach (RadioButton radio in new RadioButton[] { radioButton_normal, radioButton_low, radioButton_sleep, radioButton_hight })
            {
                radio.Enabled = checkBox_workingMode.Checked;
            }
            // If none of the other three is chosen, Normal is chosen, so a mode is always set when
            // configuring.
            if (!radioButton_low.Checked && !radioButton_sleep.Checked && !radioButton_hight.Checked)
            {
                radioButton_normal.Checked = true;
            }
        }

        /// <summary>
        /// The worker name for one miner: the template user with the suffix that the mode names,
        /// the IP part being the last m_ipPostfix segments of the address joined by "x".
        /// </summary>
        private string generateMinerUserV2(string ip, string strMinerSuffix, string strUser, string strCurrentUser, string strCustomSuffix)
        {
            string[] segments = ip.Split('.');
            int count = (int)Math.Min(m_ipPostfix, (uint)segments.Length);
            string ipSuffix = string.Join("x", segments, segments.Length - count, count);
            string currentUser = strCurrentUser ?? "";
            switch (Language.LanguageGetMinerSuffixEnum(strMinerSuffix))
            {
                case MinerSuffixEnum.NoSuffix:
                    return strUser;
                case MinerSuffixEnum.IPSuffix:
                    return strUser + "." + ipSuffix;
                case MinerSuffixEnum.CustomSuffix:
                    return strUser + "." + strCustomSuffix;
                case MinerSuffixEnum.CustomIPSuffix:
                    return strUser + "." + strCustomSuffix + ipSuffix;
                case MinerSuffixEnum.KeepExistingSuffix:
                    int dot = currentUser.IndexOf('.');
                    return dot >= 0 ? strUser + currentUser.Substring(dot) : strUser;
                default:
                    // An unknown suffix mode keeps the miner's current user, with null turned into
                    // "".
                    return currentUser;
            }
        }

        private void button_configAll_Click(object sender, EventArgs e)
        {
            // Passes the live good list; startConfig copies it before any work starts.
            startConfig(this.m_IPGoodMiners);
        }

        private void button_configSelected_Click(object sender, EventArgs e)
        {
            startConfig(checkedMiners());
        }

        /// <summary>
        /// Takes NTP, work mode and the pool rows from the window and configures the miners.
        /// </summary>
        private void startConfig(List<string> ips)
        {
            // Reads every setting on the UI thread into fields that the pool threads read later.
            // Pools are posted only if at least one pool row is checked. A miner with nothing
            // enabled still counts as a success.
            if (ips.Count == 0)
            {
                showMessage("No miner to configure, please scan or select miners", "没有可配置的矿机，请先扫描或选择矿机");
                return;
            }
            updatePoolRows();
            m_bMiner = m_bPool1Checked || m_bPool2Checked || m_bPool3Checked;
            m_bNTP = checkBox_NTP.Checked;
            m_strNTPServer = textBox_NTP.Text.Trim();
            m_bWorkingMode = checkBox_workingMode.Checked;
            // Low, sleep and high are checked in that order; with none chosen the mode is Normal.
            MinerWorkModeEnum mode = radioButton_low.Checked ? MinerWorkModeEnum.Low1 : radioButton_sleep.Checked ? MinerWorkModeEnum.Sleep
                : radioButton_hight.Checked ? MinerWorkModeEnum.HighPerf : MinerWorkModeEnum.Normal;
            m_iWorkingMode = (int)mode;
            this.m_IPToBeChanged = new List<string>(ips);
            textBoxConfigSuccess.Text = "";
            textBoxConfigFail.Text = "";
            doAsyncConfig();
        }

        private void button_rebootAll_Click(object sender, EventArgs e)
        {
            rebootMiners(this.m_IPGoodMiners);
        }

        private void button_rebootSelected_Click(object sender, EventArgs e)
        {
            rebootMiners(checkedMiners());
        }

        private void rebootMiners(List<string> ips)
        {
            // The message shows when there are no good miners for "reboot all", or no checked
            // miners for "reboot selected".
            if (ips.Count == 0)
            {
                showMessage("No miner to reboot, please scan or select miners", "没有可重启的矿机，请先扫描或选择矿机");
                return;
            }
            foreach (string ip in ips)
            {
                asyncReboot(ip);
            }
        }

        private void OBDERENTool_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
        }

        private void OBDERENTool_Resize(object sender, EventArgs e)
        {
            // The grid follows the window through its anchors.
        }

        private void OBDERENTool_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set before the upgrade tasks start and read by updateFWProgressHandler; each upgrade
        /// replaces it with a new dialog.
        /// </summary>
        private FWUpgradeProgress m_FWUpgradeProgress;

        /// <summary>
        /// Upgrades the miners checked in the grid with the chosen file, at most
        /// m_upgradeThreadNum (never more than MAX_CONNECTIONS) at once.
        /// </summary>
        private void button_FWUpgrade_Click(object sender, EventArgs e)
        {
            List<string> ips = checkedMiners();
            if (ips.Count == 0)
            {
                showMessage("Please select the miners to upgrade", "请选择需要升级的矿机");
                return;
            }
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = CurLanguage.Equals(Language.m_astrSupportLanguage[0]) ? "Please select the firmware file" : "请选择固件文件";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = openFileDialog1.FileName;
            // The timeout is copied before the tasks start, so all tasks in this run use the same
            // value.
            uint timeout = m_upgradeTimeout;
            // The slot count is at least 1: an m_upgradeThreadNum of 0 gives 1, and with 10 miners
            // and 4 slots, four upgrades run while the rest wait in Wait().
            SemaphoreSlim slots = new SemaphoreSlim((int)Math.Max(1, Math.Min(m_upgradeThreadNum, Constants.MAX_CONNECTIONS)));
            m_FWUpgradeProgress = new FWUpgradeProgress(ips.Count, this);
            updateFWUpgradeSuccessFailedRate(ips.Count, 0, 0);
            foreach (string ip in ips)
            {
                updateMinerStatus(ip, MinerStateEnum.Upgrading);
                Task.Run(() =>
                {
                    bool success = false;
                    // Waiting blocks the pool thread of a task that has not got a slot yet.
                    slots.Wait();
                    try
                    {
                        success = FWUpgradeClient.Upgrade(ip, fileName, timeout);
                    }
                    catch (Exception ex)
                    {
                        logAndOutput("FWUpgrade " + ip + " " + ex.Message);
                    }
                    finally
                    {
                        // The slot is released in finally, so a thrown upgrade still lets the next
                        // miner start.
                        slots.Release();
                    }
                    // Results are posted to the UI thread; they are handled while the modal dialog
                    // below runs its message loop, and m_FWUpgradeProgress is already set by then.
                    this.BeginInvoke(new updateFWProgress(updateFWProgressHandler), ip, success);
                });
            }
            m_FWUpgradeProgress.ShowDialog(this);
        }

        private void updateFWProgressHandler(string ip, bool success)
        {
            // Sets the row's upgrade state and moves the progress dialog on by one result.
            updateMinerStatus(ip, success ? MinerStateEnum.UpgradeSuccess : MinerStateEnum.UpgradeFail);
            m_FWUpgradeProgress.updateProgress(success);
        }

        public void updateFWUpgradeSuccessFailedRate(int total, int success, int fail)
        {
            textBox_UpgradeSuccess.Text = success.ToString();
            textBox_UpgradeFailed.Text = fail.ToString();
        }
    }
}
