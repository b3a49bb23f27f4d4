/*
 * Windows Forms page that finds devices on the local network and gives each one a static IPv4
 * address over HTTP. A UDP listener on port 9999 runs on a thread-pool thread; for each matching
 * datagram it fetches the sender's MAC, then passes the address to the UI thread with Invoke,
 * where the address becomes an IPReport row. That row gets a target address built from the start
 * prefix and a last octet that counts up. Configure walks the checked rows on another pool thread:
 * it pings the target to detect a conflict, reads the device's hostname, posts the new settings,
 * requests a reboot, and writes a localized state into each row. Both background jobs poll the
 * shared m_bStart flag, and rows can also be added by hand, deleted, or moved to and from GB2312
 * CSV files.
 */
using CsvHelper;
using CsvHelper.Configuration;
using log4net;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OBDERENTool
{
    public partial class BandIP : Form
    {
        /// <summary>
        /// Choices for the timeout box, in seconds; each is later parsed with Convert.ToUInt32, so
        /// every entry must stay a plain unsigned number. Item index 2, "3", is the startup choice.
        /// </summary>
        public static string[] m_astrSupportTimeOuts = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
        /// <summary>
        /// True until the first Resize event; BandIP_Resize uses it so the proportional rescale of
        /// controls happens only once.
        /// </summary>
        bool bIsFirst = true;
        /// <summary>
        /// Up, non-loopback interfaces found by GetNetworkInterfacesInfo, in the same order as the
        /// names in comboBoxNetCardSelect; the selection handler matches them by name.
        /// </summary>
        List<NetworkInfo> m_NetworkInfoList;
        /// <summary>
        /// Interface whose mask, gateway, address and DNS list fill the entry fields; stays null
        /// when no usable interface was found.
        /// </summary>
        NetworkInfo m_CurrentNetworkInfo;
        /// <summary>
        /// Rows bound to the grid. Listener results and manual adds append here, and both setting
        /// loops read and update the rows in list order.
        /// </summary>
        BindingList<IPReport> m_IPReportList;
        /// <summary>
        /// Shared run flag for both background jobs: the UDP listener and the configure loop stop
        /// when it is false. Only one job can be started at a time because DisableControls greys
        /// out the other job's button.
        /// </summary>
        private bool m_bStart;
        /// <summary>
        /// Numbers the configure runs, so a worker that a later run replaced stops.
        /// </summary>
        private int m_iSettingRun;
        /// <summary>
        /// Per-request HTTP timeout in seconds for device queries; set from the timeout box and
        /// read by worker threads.
        /// </summary>
        private uint m_uiTimeOut;
        /// <summary>
        /// Last octet to hand out next. It goes up by one for every listener row or manual row,
        /// reaching 256 after .255 is used; both adders refuse to add while it is above 255.
        /// </summary>
        private uint m_uiLastIPSeg;
      
        /// <summary>
        /// Whether the last header click on the check column checked all rows; the next header
        /// click does the opposite.
        /// </summary>
        bool m_headerChecked;

        /// <summary>
        /// Signature used to pass a discovered sender address and MAC from the listener thread to
        /// AddIPReportObjectProgressHandler on the UI thread.
        /// </summary>
        public delegate void AddIPReportObjectProgress(String ip, String str_MAC);
        /// <summary>
        /// Signature used to call EndSettingStaticIPSProgressHandler on the UI thread when a
        /// configure run ends without being cancelled.
        /// </summary>
        public delegate void EndSettingStaticIPSProgress();
        /// <summary>
        /// Mask, gateway and DNS copied from the fields by SettingIPParamsCheck before a run;
        /// setNetworkInfo sends these copies, not the live field text.
        /// </summary>
        string m_subNetMask;
        string m_DefGateWay;
        string m_DNS;
        /// <summary>
        /// Form width and height at construction; ReWinformLayout divides the current size by these
        /// to get scale factors.
        /// </summary>
        private readonly float x;//定义当前窗体的宽度
        private readonly float y;//定义当前窗体的高度
     
        /// <summary>
        /// The logger is looked up with the OBDERENTool type, so entries from this form go under
        /// that logger's name.
        /// </summary>
        static ILog logger = LogManager.GetLogger(typeof(OBDERENTool));

        /// <summary>
        /// Every diagnostic in this form goes through here at Debug level; nothing from it is shown
        /// to the user.
        /// </summary>
        private void logAndOutput(string message)
        {       
            logger.Debug(message);
        }
        /// <summary>
        /// Order matters: the designer builds the controls, their base sizes are recorded into Tag
        /// before any rescale, BandIP_Init binds the data and loads the interface fields, and only
        /// then is the window maximized.
        /// </summary>
        public BandIP()
        {
            InitializeComponent();
            bIsFirst = true;
            try
            {
                // 获取窗体的宽度和高度
                x = this.Width;
                y = this.Height;
                // 窗体对象、位置及大小(单位：像素)
                setTag(this);
            }
            catch (System.Exception exc)
            {
                // Any exception while the sizes are recorded lands here and shows this width
                // message, whatever the cause; construction then carries on.
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示");
                }
            }
            BandIP_Init();
            ReFormWindowState();
        }

        /// <summary>
        /// Puts the form in its idle state: nothing running, numbering from octet 0, an empty
        /// sortable list bound to the grid, a 3 second timeout, captions in the current language,
        /// and the first network interface loaded.
        /// </summary>
        private void BandIP_Init()
        {
            m_headerChecked = false;
            m_bStart = false;
            textBox_LastIPSeg.Text = "0";
            // Reads back the text just set, so m_uiLastIPSeg and the box agree at 0.
            m_uiLastIPSeg = Convert.ToUInt32(textBox_LastIPSeg.Text);
            m_NetworkInfoList = new List<NetworkInfo>();
            // The field is typed as BindingList, so any sorting behaviour comes from this
            // subclass.
            m_IPReportList = new SortableBindingList<IPReport>();
            dataGridView_IPReportList.GridColor = Color.Black;
            dataGridView_IPReportList.RowHeadersVisible = false;
            dataGridView_IPReportList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;     
            dataGridView_IPReportList.MultiSelect = true;
            // Cells never enter edit mode from user input; values change only from code such as
            // the click handler.
            dataGridView_IPReportList.EditMode = DataGridViewEditMode.EditProgrammatically;
            // Only the click handler checks a row; Mono's check box cell would toggle itself too.
            dataGridView_IPReportList.ReadOnly = true;
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono raises no CellMouseClick for a header, only ColumnHeaderMouseClick.
                dataGridView_IPReportList.ColumnHeaderMouseClick += dataGridView_IPReport_CellMouseClick;
            }
            // DoubleBuffered is protected on Control, so it is set through reflection with
            // NonPublic binding flags.
            dataGridView_IPReportList.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dataGridView_IPReportList, true, null); // 开启双缓冲，防止DataGridView闪烁
            // Columns are generated from IPReport whenever the grid binds (under Mono also when it is
            // shown), so they are set up each time the binding completes.
            dataGridView_IPReportList.DataBindingComplete += dataGridView_IPReportList_DataBindingComplete;
            // Binding here raises DataBindingComplete, which names the generated columns and
            // applies localized headers.
            dataGridView_IPReportList.DataSource = m_IPReportList;
            foreach (string str in m_astrSupportTimeOuts)
            {
                comboBox_TimeOut.Items.Add(str);
            }
            // Selecting the third item, "3", matches the m_uiTimeOut set next; the explicit
            // assignment keeps the field at 3 whatever the TextChanged handler saw.
            comboBox_TimeOut.SelectedItem = m_astrSupportTimeOuts[2];
            m_uiTimeOut = 3;
            LanguageInit(OBDERENTool.CurLanguage);
            // Fills the interface list and, through the selection, the address fields.
            GetNetworkInterfacesInfo();
        }


        /// <summary>
        /// Only Reset notifications, such as the initial bind or a list Clear, go on to reconfigure
        /// the columns; single adds and edits return here.
        /// </summary>
        private void dataGridView_IPReportList_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (e.ListChangedType != ListChangedType.Reset)
            {
                return;
            }
            foreach (DataGridViewColumn data in dataGridView_IPReportList.Columns)
            {
                // With Programmatic sort mode a header click does not sort by itself; the click
                // reaches the cell click handler instead.
                data.SortMode = DataGridViewColumnSortMode.Programmatic;
                // Cells are found by property name; Mono names a column after its DisplayName.
                data.Name = data.DataPropertyName;
            }
            // Headers and widths are applied again because the columns may be new objects after a
            // rebind.
            LanguageInit(OBDERENTool.CurLanguage);
        }

        /// <summary>
        /// English captions with Calibri fonts in place of the designer's; the column layout is the
        /// same as in the Chinese version.
        /// </summary>
        private void LanguageInit_enUs()
        {
            this.Text = "BindIP";
            labelNetCardSelect.Font = new Font("Calibri", 9F);
            labelNetCardSelect.Text = "NetworkCardSelection:";
            label_DestIPStart.Font = new Font("Calibri", 9F);
            label_DestIPStart.Text = "StartTargetIP";
            label_SubnetMask.Font = new Font("Calibri", 9F);
            label_SubnetMask.Text = "SubnetMask";
            label_DefGateway.Font = new Font("Calibri", 9F);
            label_DefGateway.Text = "DefaultGateway";
            label_DNS.Font = new Font("Calibri", 9F);
            label_DNS.Text = "DNS";
            label_LocalIP.Font = new Font("Calibri", 9F);
            label_LocalIP.Text = "LocalIPAddress";
            button_StartMonitor.Font = new Font("Calibri", 9F);
            button_StartMonitor.Text = "StartMonitor";
            button_Import.Font = new Font("Calibri", 9F);
            button_Import.Text = "Import";
            button_Export.Font = new Font("Calibri", 9F);
            button_Export.Text = "Export";
            button_SettingIP.Font = new Font("Calibri", 9F);
            button_SettingIP.Text = "SetIP";
            label_TimeOut.Font = new Font("Calibri", 12F);
            label_TimeOut.Text = "TimeOut:";
            // The first two columns get a fixed 80 pixels and each later column a fifth of what
            // remains, using integer division. For the designer grid width of 1210: (1210 - 160) /
            // 5 = 210 pixels per column. Header i takes entry i of the English column table, so
            // that table needs at least as many entries as there are columns.
            var width = dataGridView_IPReportList.Width - (80 + 80);
            for (var i = 0; i < dataGridView_IPReportList.Columns.Count; i++)
            {
                if (i == 0 || i == 1)
                {
                    dataGridView_IPReportList.Columns[i].Width = 80;
                }
                else
                {
                    dataGridView_IPReportList.Columns[i].Width = width / 5;
                }
                dataGridView_IPReportList.Columns[i].HeaderCell.Value = IPReport.m_strIPReportColumnsEN[i];
            }
        }
        /// <summary>
        /// Chinese counterpart of LanguageInit_enUs: the same controls and column widths, with
        /// Chinese captions, fonts and column names.
        /// </summary>
        private void LanguageInit_zhCN()
        {
            this.Text = "绑定IP";
            labelNetCardSelect.Font = new Font("宋体", 9F);
            labelNetCardSelect.Text = "网卡选择:";
            label_DestIPStart.Font = new Font("宋体", 9F);
            label_DestIPStart.Text = "起始目标IP";
            label_SubnetMask.Font = new Font("宋体", 9F);
            label_SubnetMask.Text = "子网掩码";
            label_DefGateway.Font = new Font("宋体", 9F);
            label_DefGateway.Text = "默认网关";
            label_DNS.Font = new Font("宋体", 9F);
            label_DNS.Text = "DNS";
            label_LocalIP.Font = new Font("宋体", 9F);
            label_LocalIP.Text = "本机IP";
            button_StartMonitor.Font = new Font("宋体", 9F);
            button_StartMonitor.Text = "开始监听";
            button_Import.Font = new Font("宋体", 9F);
            button_Import.Text = "导入";
            button_Export.Font = new Font("宋体", 9F);
            button_Export.Text = "导出";
            button_SettingIP.Font = new Font("宋体", 9F);
            button_SettingIP.Text = "配置IP";
            label_TimeOut.Font = new Font("宋体", 12F);
            label_TimeOut.Text = "超时时间:";
            // Same width rule as the English version: 80, 80, then a fifth of the rest for each
            // column.
            var width = dataGridView_IPReportList.Width - (80 + 80);
            for (var i = 0; i < dataGridView_IPReportList.Columns.Count; i++)
            {
                if (i == 0 || i == 1)
                {
                    dataGridView_IPReportList.Columns[i].Width = 80;
                }
                else
                {
                    dataGridView_IPReportList.Columns[i].Width = width / 5;
                }
                dataGridView_IPReportList.Columns[i].HeaderCell.Value = IPReport.m_strIPReportColumnsZH[i];
            }
        }

        /// <summary>
        /// Entry 0 of the language table selects English; any other value, including an unknown
        /// one, falls back to Chinese.
        /// </summary>
        private void LanguageInit(string strLanguage)
        {
            if (strLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                LanguageInit_enUs();
            }
            else
            {
                LanguageInit_zhCN();
            }
        }

        //获取程序的基本信息（宽、高、字体、控件位置）
        private void setTag(Control cons)
        {
            // Walks every descendant control and stores its design-time width, height, left, top
            // and font size as a semicolon list; setControls reads the values back by position 0
            // to 4.
            foreach (Control con in cons.Controls)
            {
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                    setTag(con);
            }
        }
        //根据窗体大小调整其控件大小
        private void setControls(float newx, float newy, Control cons)
        {
            //遍历窗体中的控件，重新设置控件的值
            foreach (Control con in cons.Controls)
            {
                //获取控件的Tag属性值，并分割后存储字符串数组
                if (con.Tag != null)
                {
                    // Each value is the recorded design-time value times the scale, not the
                    // current size, so repeated calls do not compound. Example: a text box
                    // recorded as 130 wide at x 16, with newx = 1.5, becomes 195 wide at x 24.
                    string[] mytag = con.Tag.ToString().Split(';');
                    //根据窗体缩放比例确定控件的值，宽度、高度、左边距离、顶边缘距离、字体大小
                    con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);//宽度
                    con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);//高度
                    con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);//左边距离
                    con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);//顶边缘距离
                    // Font size scales with the vertical factor only; a result of zero or less
                    // keeps the old font.
                    float currentFontSize = Convert.ToSingle(mytag[4]) * newy;//字体大小
                    if (currentFontSize > 0)
                    {
                        // A new Font is built because Font objects cannot be changed; name, style
                        // and unit are kept.
                        con.Font = new System.Drawing.Font(con.Font.Name, currentFontSize, con.Font.Style, con.Font.Unit);
                    }                    con.Focus();
                    // Recursion happens only for controls that carry a Tag, which setTag gives to
                    // every descendant.
                    if (con.Controls.Count > 0)
                    {
                        setControls(newx, newy, con);
                    }
                }
            }
        }
        /// <summary>
        /// Scale factors are current size over the size seen in the constructor; a form recorded
        /// 1000 wide that is now 1500 wide gives newx = 1.5.
        /// </summary>
        private void ReWinformLayout()
        {
            float newx = (this.Width) / x;
            float newy = this.Height / y;
            setControls(newx, newy, this);
        }

        /// <summary>
        /// Greys out every input while a background job runs; callers then re-enable the one button
        /// that cancels that job. The grid itself stays enabled.
        /// </summary>
        private void DisableControls()
        {
            labelNetCardSelect.Enabled = false;
            comboBoxNetCardSelect.Enabled = false;
            button_StartMonitor.Enabled = false;
            button_Import.Enabled = false;
            button_Export.Enabled = false;
            button_Add.Enabled = false;
            button_Delete.Enabled = false;
            button_SettingIP.Enabled = false;
            textBox_DestIPStart.Enabled = false;
            textBox_LastIPSeg.Enabled = false;
            textBox_SubnetMask.Enabled = false;
            textBox_DefGateway.Enabled = false;
            comboBox_DNS.Enabled = false;
            comboBox_TimeOut.Enabled = false;
        }
        /// <summary>
        /// Reverses DisableControls for the same set of controls.
        /// </summary>
        private void EnableControls()
        {
            labelNetCardSelect.Enabled = true;
            comboBoxNetCardSelect.Enabled = true;
            button_StartMonitor.Enabled = true;
            button_Import.Enabled = true;
            button_Export.Enabled = true;
            button_Add.Enabled = true;
            button_Delete.Enabled = true;
            button_SettingIP.Enabled = true;
            textBox_DestIPStart.Enabled = true;
            textBox_LastIPSeg.Enabled = true;
            textBox_SubnetMask.Enabled = true;
            textBox_DefGateway.Enabled = true;
            comboBox_DNS.Enabled = true;
            comboBox_TimeOut.Enabled = true;
        }
        public bool IsIPAddressValid(string ipAddress)
        {
            // Accepts exactly four dot-separated decimal octets from 0 to 255 with up to three
            // digits each, so "010" passes while "256" and "1.2.3" fail; the anchors reject any
            // surrounding text.
            string pattern = @"^((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";
            return Regex.IsMatch(ipAddress, pattern);
        }

        /// <summary>
        /// Renumbers Num from 1 in list order; called after every add, delete or import so the
        /// numbers stay without gaps.
        /// </summary>
        public void updateLineNumber()
        {
            UInt32 index = 1;
            foreach (IPReport ipReport in m_IPReportList)
            {
                ipReport.Num = index.ToString();
                index++;
            }
        }

        /// <summary>
        /// Colours each row by its State text: red for the localized error or conflict strings,
        /// default otherwise. It compares display text, not eIPReportStateEnum, so the strings must
        /// match the current language's table.
        /// </summary>
        public async void ShowSettingStaticIPResult()
        {
            var rowsCount = dataGridView_IPReportList.Rows.Count;
            for (var i = 0; i < rowsCount; i++)
            {                
                var bIsSpecialState = false;
                // Rows with no State value keep whatever colour they already have.
                if (dataGridView_IPReportList.Rows[i].Cells["State"].Value != null)
                {
                    var str = dataGridView_IPReportList.Rows[i].Cells["State"].Value.ToString();
                    if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                    {
                        if (str == Language.m_IPReportStateEnglish[IPReportStateEnum.SettingError] ||str == Language.m_IPReportStateEnglish[IPReportStateEnum.SettingConflict])
                        {
                            bIsSpecialState = true;
                        }
                    }
                    else if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[1]))
                    {
                        if (str == Language.m_IPReportStateZhCN[IPReportStateEnum.SettingError]||  str == Language.m_IPReportStateZhCN[IPReportStateEnum.SettingConflict])
                        {
                            bIsSpecialState = true;
                        }
                    }
                    if (bIsSpecialState)
                    {
                        dataGridView_IPReportList.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                    }
                    else
                    {
                        // Color.Empty lets the row fall back to the grid's default style.
                        dataGridView_IPReportList.Rows[i].DefaultCellStyle.BackColor = Color.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after a run finishes. m_bStart is cleared first, so both
        /// conditional captions below always pick the idle text.
        /// </summary>
        public async void EndSettingStaticIPSProgressHandler()
        {
            m_bStart = false;
            string str;
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                str = m_bStart ? "CancelSettingIP" : "SettingIP";
            }
            else
            {
                str = m_bStart ? "取消配置IP" : "配置IP";
            }
          
            button_SettingIP.Text = str;
            // Results are coloured before the controls are re-enabled.
            ShowSettingStaticIPResult();
            EnableControls();
        }
        /// <summary>
        /// Called on the UI thread through Invoke with a sender address from the listener. A sender
        /// already in the list only raises its found count; a new one gets the next target address
        /// built from the prefix and m_uiLastIPSeg.
        /// </summary>
        public async void AddIPReportObjectProgressHandler(String strCurrentIP, String str_MAC)
        {
            bool t_bExist = false;
            // An empty address is dropped without being counted.
            if (string.IsNullOrEmpty(strCurrentIP))
            {
                return;
            }
            foreach (var ipReport in m_IPReportList)
            {
                // Compared as exact strings, so a manual row, whose CurrentIP ends in _ADD, never
                // matches a real sender.
                if (ipReport.CurrentIP == strCurrentIP)
                {
                    t_bExist = true;
                    // The count is kept as a number and copied into the string property the grid
                    // shows.
                    ipReport.m_uiFoundDeviceNumber++;
                    ipReport.FoundDeviceNumber = ipReport.m_uiFoundDeviceNumber.ToString();
                    break;
                }
            }
            if (t_bExist)
            {
                logAndOutput("已经存在IP" + strCurrentIP);
                return;
            }

            // An octet above 255 means the range is used up: the sender is not listed and the
            // counter does not move.
            if (m_uiLastIPSeg > 255)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The target starting IP exceeds the range", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "目标起始IP超过范围", "IP配置");
                }
                return;
            }
            var destIP = textBox_DestIPStart.Text + m_uiLastIPSeg.ToString();
            IPReport ipReport1 = new IPReport(strCurrentIP, destIP, str_MAC);
            m_IPReportList.Add(ipReport1);
            updateLineNumber();
            m_uiLastIPSeg++;
        }

        private void GetNetworkInterfacesInfo()
        {
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            m_NetworkInfoList.Clear();
            comboBoxNetCardSelect.Items.Clear();
            foreach (NetworkInterface networkInterface in networkInterfaces)
            {
                if (networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    NetworkInfo networkInfo = new NetworkInfo();
                    networkInfo.strInterFaceName = networkInterface.Name;
                    networkInfo.strIPAddress = GetIPv4Address(networkInterface);
                    networkInfo.strSubnetMask = GetSubnetMask(networkInterface);
                    networkInfo.strDefGateWay = GetDefaultGateway(networkInterface);
                    if (networkInfo.strIPAddress == "127.0.0.1")
                    {
                        continue;
                    }
                    // DNS servers of every address family are copied as text.
                    networkInfo.ListDNS = new List<string>();
                    foreach (var dns in networkInterface.GetIPProperties().DnsAddresses)
                    {
                        networkInfo.ListDNS.Add(dns.ToString());
                    }
                    m_NetworkInfoList.Add(networkInfo);
                    comboBoxNetCardSelect.Items.Add(networkInfo.strInterFaceName);
                }
            }
            // With no usable interface nothing is selected, and the fields keep their designer
            // text.
            if (m_NetworkInfoList.Count() > 0)
            {
                m_CurrentNetworkInfo = m_NetworkInfoList[0];
                // Setting the index goes through comboBoxNetCard_SelectInexChanged, which refills
                // the fields and the DNS list for this interface.
                comboBoxNetCardSelect.SelectedIndex = 0;
                // The extra DNS choice is appended only if it is not already present, and index 0,
                // the interface's first DNS server when it has one, ends up selected.
                var custom_dns = "114.114.114.114";
                if (!comboBox_DNS.Items.Contains(custom_dns))
                {
                    comboBox_DNS.Items.Add(custom_dns);
                    comboBox_DNS.SelectedIndex = comboBox_DNS.Items.Count - 1;
                }
                comboBox_DNS.SelectedIndex = 0;
            }
        }
        public string GetFirstThreeSegments(string ipAddress)
       {
            var segments = ipAddress.Split('.');
            if (segments.Length < 3)
            {
                return "";
            }
            return string.Join(".", segments.Take(3));
        }
        /// <summary>
        /// Copies the current interface into the entry fields and rebuilds the DNS list; the target
        /// prefix takes the first three octets of the local address.
        /// </summary>
        private void UpdateNetWorkInfo()
        {
            comboBox_DNS.Items.Clear();
            textBox_SubnetMask.Text = m_CurrentNetworkInfo.strSubnetMask;
            textBox_DefGateway.Text = m_CurrentNetworkInfo.strDefGateWay;
            textBox_LocalIP.Text = m_CurrentNetworkInfo.strIPAddress;
            textBox_DestIPStart.Text = GetFirstThreeSegments(m_CurrentNetworkInfo.strIPAddress) + ".";
            foreach (string strDNS in m_CurrentNetworkInfo.ListDNS)
            {
                comboBox_DNS.Items.Add(strDNS);
            }
            var custom_dns = "114.114.114.114";
            if (!comboBox_DNS.Items.Contains(custom_dns))
            {
                comboBox_DNS.Items.Add(custom_dns);
                comboBox_DNS.SelectedIndex = comboBox_DNS.Items.Count - 1;
            }
            // The fixed extra entry goes after the interface's own servers, and index 0 is
            // selected, so the interface's first server is the default when it has one.
            comboBox_DNS.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the first IPv4 unicast address in the order the system lists them, or "N/A" when
        /// there is none.
        /// </summary>
        private string GetIPv4Address(NetworkInterface networkInterface)
        {
            foreach (UnicastIPAddressInformation ip in networkInterface.GetIPProperties().UnicastAddresses)
            {
                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.Address.ToString();
                }
            }

            return "N/A";
        }

        /// <summary>
        /// Walks the same list as GetIPv4Address with the same test, so the mask belongs to the
        /// address returned there.
        /// </summary>
        private string GetSubnetMask(NetworkInterface networkInterface)
        {
            foreach (UnicastIPAddressInformation ip in networkInterface.GetIPProperties().UnicastAddresses)
            {
                if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.IPv4Mask.ToString();
                }
            }
            return "N/A";
        }

        /// <summary>
        /// Takes the first gateway entry whatever its address family; "N/A" when there is none.
        /// </summary>
        private string GetDefaultGateway(NetworkInterface networkInterface)
        {
            var gateway = networkInterface.GetIPProperties().GatewayAddresses.FirstOrDefault();
            return gateway?.Address.ToString() ?? "N/A";
        }


        /// <summary>
        /// Matches the chosen name against m_NetworkInfoList; if interface names repeat, the first
        /// match wins.
        /// </summary>
        private void comboBoxNetCard_SelectInexChanged(object sender, EventArgs e)
        {
            if (comboBoxNetCardSelect.SelectedItem != null)
            {
                var strInterfaceName = comboBoxNetCardSelect.SelectedItem.ToString();
                foreach (NetworkInfo info in m_NetworkInfoList)
                {
                    if (strInterfaceName == info.strInterFaceName)
                    {
                        m_CurrentNetworkInfo = info;
                        UpdateNetWorkInfo();
                        break;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Enter adds whatever text is typed as a DNS choice, if it is not already listed, and
        /// selects it; SettingIPParamsCheck reads the combo text either way.
        /// </summary>
        private void comboBox_DNS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                 string dns = comboBox_DNS.Text;
                     if (!comboBox_DNS.Items.Contains(dns))
                     {
                          comboBox_DNS.Items.Add(dns);
                          comboBox_DNS.SelectedIndex = comboBox_DNS.Items.Count - 1;
                     }
            }
        }
        /// <summary>
        /// One GET with its own HttpClient and a whole-request timeout in seconds. Returns the body
        /// only for status 200; any other status, a timeout or any other exception is logged and
        /// gives null, so callers treat null as failure.
        /// </summary>
        private async Task<string> httpGetAsync(string ip, string url,uint timeout = 5)
        {
            string resMsgStr = null;
            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromSeconds(timeout);
                logAndOutput("httpGetAsync:" + url);
                try
                {
                    var response = await httpClient.GetAsync(url);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        resMsgStr = await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        logAndOutput("httpGetAsync:" + url + response.StatusCode.ToString());
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("httpGetAsync:" + ip + url + "超时：" + ex.Message);
                }
            }
            return resMsgStr;
        }

       /// <summary>
       /// Repeats httpGetAsync until it returns non-null or retryNum attempts are made. With
       /// retryNum 3 and a device that answers on the second try, two requests are sent; retryNum 0
       /// sends none and returns null. The longest wait is about retryNum times timeout seconds.
       /// </summary>
       private async Task<string> asyncCheckAndGet(String ip, String url,uint timeout,uint retryNum)
       {
            string resMsgStr = null;
            uint attempt = 0;
            while (attempt < retryNum)
            {
                if (resMsgStr != null)
                {
                    break;
                }
                logAndOutput("asyncGetAndUpdate get:" + url + attempt.ToString());
                resMsgStr = await httpGetAsync(ip, url,timeout);
                attempt++;
            }
            return resMsgStr;
        }

        /// <summary>
        /// POST of a JSON string with the same rules as httpGetAsync: body on 200, null on any
        /// other status or exception. Each exchange is logged with the posted data and the reply.
        /// </summary>
        private async Task<string> httpPostAsync(string ip, string url, string data,uint timeout)
        {
            string resMsgStr = null;
            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromSeconds(timeout);
                try
                {
                    HttpContent httpContent = new StringContent(data, Encoding.UTF8, "application/json");
                    httpContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                    var response = await httpClient.PostAsync(url, httpContent);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        resMsgStr = await response.Content.ReadAsStringAsync();
                    }
                    else
                    {
                        logAndOutput("httpPostAsync:" + url + response.StatusCode.ToString());
                    }
                    logAndOutput("httpPostAsync:" + url + " " + data + resMsgStr);
                }
                catch (Exception ex)
                {
                    logAndOutput("httpPostAsync:" + url + "超时：" + ex.Message);
                }
            }
            return resMsgStr;
        }

        /// <summary>
        /// Fire-and-forget GET: being async void, its caller cannot await it or see the outcome,
        /// which is only logged.
        /// </summary>
        private async void httpGetAsyncVoid(string ip, string url, uint timeout = 5)
        {
            using (var httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromSeconds(timeout);
                try
                {             
                    var response = await httpClient.GetAsync(url);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        logAndOutput("httpGetAyncVoid: 成功" + url + response.StatusCode.ToString());
                    }
                    else
                    {
                        logAndOutput("httpGetAyncVoid: 失败" + url + response.StatusCode.ToString());
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("httpGetAyncVoid:" + url + ex.Message);
                }
            }
        }
        /// <summary>
        /// Reads the device's system info JSON and returns its macaddr field; a failed request, a
        /// null object or a JSON error yields "". Up to three attempts are made at the current
        /// timeout.
        /// </summary>
        private async Task<string> getMacAdress(string ip)
        {
            uint retryNum = 3;
            string url = "http://" + ip + "/cgi-bin/luci/get_system_info.cgi";
            string resMsgStr = await asyncCheckAndGet(ip, url, m_uiTimeOut, retryNum);
            if (resMsgStr == null)
            {
                logAndOutput("getMacAdress get system info 被拒:" + ip);
                return "";
            }
            try
            {                
                SystemInfoRootobject systemInfoRootobject = JsonConvert.DeserializeObject<SystemInfoRootobject>(resMsgStr);
                if (systemInfoRootobject != null)
                {
                    return systemInfoRootobject.macaddr;                    
                }             
            }
            catch (Exception ex)
            {
                logAndOutput("updateMinerSystemInfo: JSON解析出错！"  + ex.ToString());
            }
            return "";
        }

        /// <summary>
        /// Fetches the device's network info and keeps conf_hostname on the row so setNetworkInfo
        /// can send it back as ipHost. Returns true only when the reply deserialized to an object.
        /// </summary>
        private async Task<bool> getNetworkInfo(IPReport ipReport)
        {
            bool bRet = false;
            uint retryNum = 3;
            string url = "http://" + ipReport.CurrentIP + "/cgi-bin/luci/get_network_info.cgi";
            string resMsgStr = await asyncCheckAndGet(ipReport.CurrentIP, url, m_uiTimeOut, retryNum);
            if (resMsgStr == null)
            {
                logAndOutput("getNetworkInfo get network info 被拒:" + ipReport.CurrentIP);
                return bRet;
            }
            try
            {
                NetworkConfig configNetworkInfo = JsonConvert.DeserializeObject<NetworkConfig>(resMsgStr);
                if (configNetworkInfo != null)
                {
                    bRet = true;
                    ipReport.m_conf_hostname = configNetworkInfo.conf_hostname;
                }
            }
            catch (Exception ex)
            {
                logAndOutput("getNetworkInfo: JSON解析出错！" + ex.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// Posts the new settings to the device's current address: ipAddress is the row's DestIP,
        /// ipHost the hostname saved by getNetworkInfo, and mask, gateway and DNS come from the
        /// copies taken in SettingIPParamsCheck. Any 200 reply counts as success; its content is
        /// not examined.
        /// </summary>
        private async Task<bool> setNetworkInfo(IPReport ipReport)
        {
            bool bRet = false;
            string url = "http://" + ipReport.CurrentIP + "/cgi-bin/set_network_conf.cgi";
            // Built by string concatenation, with ipPro fixed at the number 2 and the other values
            // inserted as quoted strings.
            string data = "{\"ipAddress\": \"" + ipReport.DestIP + "\", \"ipDns\": \"" + m_DNS + "\", \"ipGateway\": \"" + m_DefGateWay + "\", \"ipHost\": \"" + ipReport.m_conf_hostname + "\", \"ipPro\": 2, \"ipSub\": \"" + m_subNetMask + "\"}";
            string resMsgStr = await httpPostAsync(ipReport.CurrentIP, url, data, m_uiTimeOut);
            if (resMsgStr != null)
            {
                logAndOutput("setNetworkInfo set network info 成功:" + ipReport.CurrentIP);
                bRet = true;
            }
            else
            {
                logAndOutput("setNetworkInfo set network info 被拒:" + ipReport.CurrentIP);
            }
            return bRet;
        }

        /// <summary>
        /// Thread-pool loop started by AsyncStartMonitor. It binds UDP port 9999 on every local
        /// IPv4 address and waits for datagrams until m_bStart turns false. A datagram whose whole
        /// ASCII text equals DG_IPREPORT_ONLY makes its sender a candidate; the MAC is fetched
        /// here, off the UI thread, and both values are then passed to the UI thread with Invoke.
        /// </summary>
        private async void DoAsyncStartMonitor(Object ob)
        {
            int attempt = 0;
            int count = 0;
            Socket udpServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, 9999);
            EndPoint senderRemote = new IPEndPoint(IPAddress.Any, 0);
            // The 500 ms receive timeout makes ReceiveFrom return regularly, so the loop sees
            // m_bStart cleared even when no datagrams arrive.
            udpServerSocket.ReceiveTimeout = 500;
            // ReuseAddress is set before Bind so the port can be bound again when a new listen
            // starts soon after the previous socket closed.
            udpServerSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udpServerSocket.Bind(localEndPoint);
            // At most 256 bytes of a datagram are examined.
            byte[] msg = new byte[256];
            logAndOutput("开始监听");
            while (true)
            {
                if (!m_bStart)
                {
                    break;
                }
                try
                {
                    // count gets the number of bytes received, and senderRemote is replaced with
                    // the sender's endpoint.
                    count = udpServerSocket.ReceiveFrom(msg, msg.Length, SocketFlags.None, ref senderRemote);
                }
                catch (SocketException sx)
                {
                    // 10060 is the receive-timeout socket error raised by the 500 ms limit; it is
                    // counted and logged, then the loop rechecks the flag. Other socket errors and
                    // exceptions are logged and the loop continues as well.
                    if(sx.ErrorCode == 10060)
                    {
                        attempt++;
                        logAndOutput("UDP收到数据超时，重试：" + attempt.ToString());
                        continue;
                    }
                    logAndOutput("UDP收到数据失败");
                    continue;
                }
                catch (Exception ex)
                {
                    logAndOutput("UDP收到数据失败");
                    continue;
                }
                // Only the bytes actually received are decoded, so leftover bytes in the buffer
                // from an earlier, longer datagram are ignored.
                var udp_res = Encoding.ASCII.GetString(msg, 0, count);
                logAndOutput("UDP收到数据:" + udp_res);
                if (udp_res.Equals("DG_IPREPORT_ONLY"))
                {
                    var str_ip = ((IPEndPoint)senderRemote).Address.ToString();
                    logAndOutput("Got新IP：" + str_ip);
                    // A device that does not answer gives an empty MAC; the row is still added.
                    var str_MAC = await getMacAdress(str_ip);
                    try
                    {
                        AddIPReportObjectProgress updateProgress = new AddIPReportObjectProgress(AddIPReportObjectProgressHandler);
                        // Invoke blocks this thread until the handler has run on the UI thread; if
                        // it throws, for example because the form is gone, the exception is logged
                        // and the loop goes on.
                        this.Invoke(updateProgress, str_ip, str_MAC);
                    }
                    catch (Exception ex)
                    {
                        logAndOutput("DoAsyncStartMonitor happen exception ");
                    }
                }
            }
            logAndOutput("监听结束");
            // The socket is closed only after the loop has exited through the flag.
            udpServerSocket.Close();
        }

        private void AsyncStartMonitor()
        {
            // Runs DoAsyncStartMonitor with no state argument; the loop is controlled only through
            // m_bStart.
            ThreadPool.QueueUserWorkItem(DoAsyncStartMonitor);
        }

        /// <summary>
        /// Toggles listening. The start address is validated on start and stop clicks alike,
        /// because the check comes before the toggle. Starting disables everything but this button;
        /// stopping clears the flag, then blocks the UI thread for 800 ms, longer than the 500 ms
        /// receive timeout, so the listener can notice before the controls come back.
        /// </summary>
        private void StartMonitorClick(object sender, EventArgs e)
        {
            var ip = textBox_DestIPStart.Text + textBox_LastIPSeg.Text;
            if (string.IsNullOrEmpty(ip) || IsIPAddressValid(ip) != true)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The starting target IP format is incorrect", "IP verification");
                    return;
                }
                MessageBoxEX.ShowOBDERENTool(this, "起始目标IP格式不正确", "IP校验");
                return;
            }
            m_bStart = !m_bStart;
            string str = "";
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                str = m_bStart ? "CancelMonitor" : "StartMonitor";
            }
            else
            {
                str = m_bStart ? "取消监听" : "开始监听";
            }       
            button_StartMonitor.Text = str;
            if (m_bStart)
            {
                DisableControls();
                button_StartMonitor.Enabled = true;
                AsyncStartMonitor();
            }
            else
            {
                Thread.Sleep(800);
                EnableControls();
            }
            return;
        }

        /// <summary>
        /// Requests a device reboot with a 3 second timeout and neither waits for nor checks the
        /// reply.
        /// </summary>
        private void asyncReboot(IPReport ipReport)
        {
            uint timeout = 3;
            string url = "http://" + ipReport.CurrentIP + "/cgi-bin/luci/reboot.cgi";
            logAndOutput("asyncReboot:" + url + " " + ipReport.CurrentIP);
            httpGetAsyncVoid(ipReport.CurrentIP, url, timeout);
        }


        /// <summary>
        /// Synchronous ping with the default timeout; any reply other than Success, or any
        /// exception, counts as not reachable. Used to tell whether a target address already
        /// answers.
        /// </summary>
        public bool IsPingable(string ipAddress)
        {
            Ping pingSender = new Ping();
            try
            {
                PingReply reply = pingSender.Send(ipAddress);
                if (reply.Status == IPStatus.Success)
                {                                   
                    return true;
                }
                else
                {                   
                    return false;
                }
            }
            catch (Exception)
            {                
                return false;
            }
            finally
            {
                pingSender.Dispose();
            }
        }

        /// <summary>
        /// Configures one device in a fixed order: skip if it already succeeded; mark a conflict if
        /// the target address answers a ping; read the hostname, else mark an error; post the new
        /// settings, trying twice, else mark an error; then request a reboot and mark success. Each
        /// outcome writes both the enum and the localized State text. Returns true only on success.
        /// </summary>
        private async Task<bool> handleSettingIP(IPReport ipReport)
        {
            logAndOutput("开始配置:" + ipReport.CurrentIP);
            if (ipReport.eIPReportStateEnum == IPReportStateEnum.SettingSuccess)
            {
                logAndOutput("已经配置:" + ipReport.CurrentIP);
                return false;
            }            
            // The ping comes first, so nothing is sent to the device while its target address
            // answers.
            if (IsPingable(ipReport.DestIP) == true)
            {
                ipReport.eIPReportStateEnum = IPReportStateEnum.SettingConflict;
                ipReport.State = Language.LanguageGetIPReportState(IPReportStateEnum.SettingConflict);
                return false;
            }
            var bGotRes = await getNetworkInfo(ipReport);
            if (bGotRes == false)
            {              
                ipReport.eIPReportStateEnum = IPReportStateEnum.SettingError;
                ipReport.State = Language.LanguageGetIPReportState(IPReportStateEnum.SettingError);
                return false;
            }
            bGotRes = await setNetworkInfo(ipReport);
            // A failed post is retried once, so at most two posts are made.
            if (bGotRes == false)
            {
                bGotRes = await setNetworkInfo(ipReport);
                if (bGotRes == false)
                {
                    ipReport.eIPReportStateEnum = IPReportStateEnum.SettingError;
                    ipReport.State = Language.LanguageGetIPReportState(IPReportStateEnum.SettingError);
                    return false;
                }
            }
            // The reboot request is not awaited, so success is recorded without any answer to it.
            asyncReboot(ipReport);
            ipReport.eIPReportStateEnum = IPReportStateEnum.SettingSuccess;
            ipReport.State = Language.LanguageGetIPReportState(IPReportStateEnum.SettingSuccess);
            logAndOutput("成功配置:" + ipReport.CurrentIP);
            return true;
        }
        /// <summary>
        /// Runs on a thread-pool thread and handles devices one at a time in list order. m_bStart
        /// is checked before each device, so a cancel takes effect only after the current device
        /// finishes. A worker whose run (ob) is no longer the latest stops there as well.
        /// </summary>
        private async void DoAsyncStartSettingIP(Object ob)
        {
            // Iterates the same list the grid is bound to, in its current order.
            foreach (IPReport ipReport in m_IPReportList)
            {
                if(m_bStart == false || (int)ob != m_iSettingRun)
                {
                    logAndOutput("取消配置");
                    break;
                }
                // Unchecked rows, manual rows (SettingSkip) and already configured rows are passed
                // over; this matches the filter in AsyncStartSettingIP.
                if (ipReport.BIsChecked == false || ipReport.eIPReportStateEnum == IPReportStateEnum.SettingSkip || ipReport.eIPReportStateEnum == IPReportStateEnum.SettingSuccess)
                {
                    continue;
                }
                // Awaited, so devices are configured one after another, never in parallel.
                var bGotRes = await handleSettingIP(ipReport);
                logAndOutput("配置 " + ipReport.CurrentIP + " " + bGotRes.ToString());
            }
            // The end handler runs only when the loop was not cancelled or replaced. On cancel,
            // SettingIP_Click has already shown the results and re-enabled the controls.
            if (m_bStart && (int)ob == m_iSettingRun)
            {
                try
                {
                    EndSettingStaticIPSProgress updateProgress = new EndSettingStaticIPSProgress(EndSettingStaticIPSProgressHandler);
                    // Invoke runs the end handler on the UI thread and waits for it; a failure is
                    // only logged.
                    this.Invoke(updateProgress);
                }
                catch (Exception ex)
                {
                    logAndOutput("DoAsyncStartSettingIP happen exception ");
                }
            }            
            logAndOutput("配置结束");
        }
        /// <summary>
        /// Marks every row the worker will process as started, on the UI thread, then queues the
        /// worker with a new run number. Pre-increment makes the queued value equal m_iSettingRun:
        /// the first run gets 1, and if a run is cancelled and restarted before the old worker
        /// checks, the new worker gets 2 and the old one, holding 1, stops.
        /// </summary>
        private void AsyncStartSettingIP()
        {
            foreach (IPReport ipReport in m_IPReportList)
            {
                if (ipReport.BIsChecked == false || ipReport.eIPReportStateEnum == IPReportStateEnum.SettingSkip || ipReport.eIPReportStateEnum == IPReportStateEnum.SettingSuccess)
                {
                    continue;
                }
                ipReport.eIPReportStateEnum = IPReportStateEnum.SettingSatrt;
                ipReport.State = Language.LanguageGetIPReportState(IPReportStateEnum.SettingSatrt);
            }
            ThreadPool.QueueUserWorkItem(DoAsyncStartSettingIP, ++m_iSettingRun);
        }
        /// <summary>
        /// Validates the run inputs in order: at least one checked row, a non-empty mask, gateway
        /// and DNS, then gateway and mask as dotted quads; the first failure shows a message and
        /// returns false. Each value is copied into its field as it is read, so earlier fields stay
        /// updated even when a later check fails. The DNS text is only checked for being non-empty.
        /// </summary>
        private bool SettingIPParamsCheck()
        {            
            bool bCheckIt = false;
            foreach (IPReport ipReport in m_IPReportList)
            {
                if (ipReport.BIsChecked == true)
                {
                    bCheckIt = true;
                    break;
                }
            }
            if (bCheckIt == false)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "Please select the IP address that needs to be configured", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "请选中需要配置的IP", "IP配置");
                }
                return false;
            }
            m_subNetMask = textBox_SubnetMask.Text;
            if (string.IsNullOrEmpty(m_subNetMask))
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The subnet mask cannot be empty", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "子网掩码不能为空", "IP配置");
                }
                return false;
            }
            m_DefGateWay = textBox_DefGateway.Text;
            if (string.IsNullOrEmpty(m_DefGateWay))
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The gateway cannot be empty", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "网关不能为空", "IP配置");
                }
                return false;
            }
            m_DNS = comboBox_DNS.Text;
            if (string.IsNullOrEmpty(m_DNS))
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The DNS cannot be empty", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "DNS不能为空", "IP配置");
                }
                return false;
            }
            // The mask goes through the same address pattern, so any dotted quad with octets up to
            // 255 passes as a mask.
            if (IsIPAddressValid(m_DefGateWay) == false)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "Please check that the gateway IP address does not meet the standard", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "网关IP不符合标准请检查", "IP配置");
                }
                return false;
            }
            if (IsIPAddressValid(m_subNetMask) == false)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "Please check that the subnet mask does not meet the standard", "IP configuration");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "子网掩码不符合标准请检查", "IP配置");
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Toggles a configure run. The parameter check runs first on start and cancel clicks
        /// alike. A cancel clears m_bStart, blocks the UI thread for 800 ms, colours the results
        /// and re-enables the controls; the worker finishes its current device, then stops without
        /// calling the end handler.
        /// </summary>
        private void SettingIP_Click(object sender, EventArgs e)
        {            
            if (SettingIPParamsCheck() != true)            {
                return;
            }            
            m_bStart = !m_bStart;
             string str = "";
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                str = m_bStart ? "CancelSettingIP" : "SettingIP";
            }
            else
            {
                str = m_bStart ? "取消配置IP" : "配置IP";
            }
            button_SettingIP.Text = str;
            if (m_bStart)
            {
                DisableControls();
                button_SettingIP.Enabled = true;
                AsyncStartSettingIP();
            }
            else
            {
                Thread.Sleep(800);
                ShowSettingStaticIPResult();
                EnableControls();
            }
            return;
        }


        /// <summary>
        /// Sets BIsChecked on the model rows: every row when all is true, otherwise each row whose
        /// CurrentIP equals ip, so rows with the same address change together.
        /// </summary>
        void updateIPReportChecked(string ip, bool bChecked, bool all = false)
        {
            try
            {
                foreach (var ipReport in m_IPReportList)
                {
                    if (all == false)
                    {
                        if (ipReport.CurrentIP.Equals(ip))
                        {
                            ipReport.BIsChecked = bChecked;
                        }
                    }
                    else
                    {
                        ipReport.BIsChecked = bChecked;
                    }
                }
            }
            catch (Exception ex)
            {
                logAndOutput("updateIPReportChecked happen exception ");
            }
        }

        /// <summary>
        /// Handles clicks on the check column only. A header click (RowIndex -1) checks all rows or
        /// clears them all in turn, following m_headerChecked; a row click flips that row. Both the
        /// grid cell and the model row are updated, the model by CurrentIP through
        /// updateIPReportChecked.
        /// </summary>
        private void dataGridView_IPReport_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 && m_headerChecked == false && e.ColumnIndex == 0)
            {

                try
                {
                    for (var i = 0; i < dataGridView_IPReportList.Rows.Count; i++)
                    {
                        // Cells are found by the name BIsChecked, which DataBindingComplete sets
                        // from the property name.
                        dataGridView_IPReportList.Rows[i].Cells["BIsChecked"].Value = true;
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("dataGridView_minerStates_CellMouseClick, m_lockObject happen exception ");
                }
                m_headerChecked = true;
                updateIPReportChecked(null, true, true);
            }
            else if (e.RowIndex == -1 && m_headerChecked == true && e.ColumnIndex == 0)
            {
                try
                {
                    for (var i = 0; i < dataGridView_IPReportList.Rows.Count; i++)
                    {
                        dataGridView_IPReportList.Rows[i].Cells["BIsChecked"].Value = false;
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("dataGridView_minerStates_CellMouseClick, m_lockObject happen exception ");
                }
                m_headerChecked = false;
                updateIPReportChecked(null, false, true);
            }
            else if (e.ColumnIndex == 0)
            {
                bool bChange = false;
                string ip = "";
                try
                {
                    // EditedFormattedValue is the value shown, so the row flips from what the user
                    // sees.
                    if ((bool)dataGridView_IPReportList.Rows[e.RowIndex].Cells["BIsChecked"].EditedFormattedValue)
                    {
                        dataGridView_IPReportList.Rows[e.RowIndex].Cells["BIsChecked"].Value = false;
                        ip = dataGridView_IPReportList.Rows[e.RowIndex].Cells["CurrentIP"].Value.ToString();
                        bChange = false;
                    }
                    else
                    {
                        dataGridView_IPReportList.Rows[e.RowIndex].Cells["BIsChecked"].Value = true;
                        ip = dataGridView_IPReportList.Rows[e.RowIndex].Cells["CurrentIP"].Value.ToString();
                        bChange = true;
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("dataGridView_minerStates_CellMouseClick, m_lockObject happen exception ");
                }
                // If the cell lookup threw, ip is still "" and bChange false, so only rows whose
                // CurrentIP is empty would be cleared.
                updateIPReportChecked(ip, bChange);
            }
            // RefreshEdit redraws the current cell with the values written above.
            dataGridView_IPReportList.RefreshEdit();
        }
        /// <summary>
        /// Validates the octet box on every text change. Empty, non-numeric or above-255 input
        /// shows a message and leaves m_uiLastIPSeg at its previous value; typing 300 gives 3, then
        /// 30, then a message, leaving 30.
        /// </summary>
        private void LastIPSeg_TextChanged(object sender, EventArgs e)
        {
            var lastIPSeg = textBox_LastIPSeg.Text;
            if (string.IsNullOrEmpty(lastIPSeg))
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The input IP range cannot be empty", "IP configuration");
                    return;
                }
                MessageBoxEX.ShowOBDERENTool(this, "输入的IP段不能为空", "IP配置");
                return;
            }
            uint uiLastIPSeg;
            // uint.TryParse rejects letters and negative numbers such as "-1".
            if (uint.TryParse(lastIPSeg, out uiLastIPSeg) == false)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The IP range entered is not a number", "IP configuration");
                    return;
                }
                MessageBoxEX.ShowOBDERENTool(this, "输入的IP段不是数字", "IP配置");
                return;
            }
            if (uiLastIPSeg > 255)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The number of IP ranges entered cannot exceed 255", "IP configuration");
                    return;
                }
                MessageBoxEX.ShowOBDERENTool(this, "输入的IP段数字不能超过255", "IP配置");
                return;
            }
            m_uiLastIPSeg = uiLastIPSeg;
        }
        private void button_Add_Click(object sender, EventArgs e)
        {
            if (m_uiLastIPSeg > 255)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The target starting IP exceeds the range", "IP configuration");
                    return;
                }
                MessageBoxEX.ShowOBDERENTool(this, "目标起始IP超过范围", "IP配置");
                return;
            }
            var zero_mac = "00:00:00:00:00:00";
            var destIP = textBox_DestIPStart.Text + m_uiLastIPSeg.ToString();
            IPReport ipReport = new IPReport(destIP + "_ADD", destIP, zero_mac);            
            ipReport.eIPReportStateEnum = IPReportStateEnum.SettingSkip;
            ipReport.State = Language.LanguageGetIPReportState(IPReportStateEnum.SettingSkip);
            m_IPReportList.Add(ipReport);
            m_uiLastIPSeg++;
            updateLineNumber();
        }

        /// <summary>
        /// After a Yes, removes every checked row. The checked rows are first copied with ToList,
        /// because removing items from the list while enumerating it directly would throw.
        /// m_uiLastIPSeg is not moved back, so later adds do not reuse the removed targets.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            string strMessage;
            string strTitle;
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                strMessage = "Specifies whether to delete the selected IP address";
                strTitle = "IP configuration";
            }
            else
            {
                strMessage = "是否删除选中的IP";
                strTitle = "IP配置";
            }
            if (MessageBoxEX.ShowOBDERENTool(this, strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, new string[] { "YES", "NO" }) == DialogResult.Yes)
            {
                 foreach (var ipReport in m_IPReportList.Where(item => item.BIsChecked).ToList())
                 {
                    m_IPReportList.Remove(ipReport);
                 }
                 updateLineNumber();
            }
        }
        /// <summary>
        /// Replaces the list with rows read from a chosen CSV in GB2312. Every record needs
        /// CurrentIP, TargetIP, MAC and State columns, read as dynamic members, and the state enum
        /// is recovered from the State text. Rows are collected in a temporary list first, so a bad
        /// record stops the import with a message and leaves the current list untouched.
        /// </summary>
        private void importIpSettingCSV_EN()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            openFileDialog1.Filter = "(*.csv)|*.csv";
            openFileDialog1.Title = "Please select a file";
            string strFileName;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFileName = openFileDialog1.FileName;
                try
                {
                    using (StreamReader streamReader = new StreamReader(strFileName, Encoding.GetEncoding("GB2312")))
                    {                    
                        using (var reader = new CsvReader(streamReader, CultureInfo.InvariantCulture, false))
                        {
                            // GetRecords is lazy: rows are parsed as the loop advances, so read
                            // errors arise during iteration and reach the outer catch.
                            var records = reader.GetRecords<dynamic>();
                            var temp_IPReportList = new BindingList<IPReport>();
                            foreach (var res in records)
                            {
                                try
                                {
                                    // A missing column raises a binder error here, which the
                                    // per-record catch handles.
                                    var ipReport = new IPReport(res.CurrentIP, res.TargetIP, res.MAC)
                                    {
                                        State = res.State
                                    };
                                    ipReport.eIPReportStateEnum = Language.LanguageGeteIPReportStateEnum(ipReport.State);
                                    temp_IPReportList.Add(ipReport);
                                }
                                catch (Exception ex)
                                {
                                    MessageBoxEX.ShowOBDERENTool(this, "The imported file format is incorrect, please check the file format", "Static IP config Import");
                                    return;
                                }
                            }
                            UInt32 uiNumber = 1;
                            // Clear runs only after every record has parsed; numbering restarts at
                            // 1 in file order.
                            m_IPReportList.Clear();
                            if (temp_IPReportList.Count > 0)
                            {                            
                                foreach (var ipReport in temp_IPReportList)
                                {
                                    ipReport.Num = uiNumber.ToString();
                                    m_IPReportList.Add(ipReport);
                                    uiNumber++;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception, such as an unreadable file or a parse error, lands here
                    // with the same "in use" message.
                    MessageBoxEX.ShowOBDERENTool(this, "The imported file is in use", "Static IP config Import");
                }
            }
        }      
        /// <summary>
        /// Chinese-language copy of importIpSettingCSV_EN with the same columns, encoding and
        /// all-or-nothing replacement; only the dialog and message texts differ.
        /// </summary>
        private void importIpSettingCSV_CN()
        {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Multiselect = false;
                openFileDialog1.Filter = "(*.csv)|*.csv";
                openFileDialog1.Title = "请选择文件";
                string strFileName;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strFileName = openFileDialog1.FileName;
                    try
                    {
                        using (StreamReader streamReader = new StreamReader(strFileName, Encoding.GetEncoding("GB2312")))
                        {
                            using (var reader = new CsvReader(streamReader, CultureInfo.InvariantCulture, false))
                            {
                                var records = reader.GetRecords<dynamic>();
                                var temp_IPReportList = new BindingList<IPReport>();
                                foreach (var res in records)
                                {
                                    try
                                    {
                                        var ipReport = new IPReport(res.CurrentIP, res.TargetIP, res.MAC)
                                        {
                                            State = res.State
                                        };
                                        ipReport.eIPReportStateEnum = Language.LanguageGeteIPReportStateEnum(ipReport.State);
                                        temp_IPReportList.Add(ipReport);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBoxEX.ShowOBDERENTool(this, "导入的文件格式不对，请检查文件格式", "静态IP配置导入");
                                        return;
                                    }
                                }
                                UInt32 uiNumber = 1;
                                m_IPReportList.Clear();
                                if (temp_IPReportList.Count > 0)
                                {
                                    foreach (var ipReport in temp_IPReportList)
                                    {
                                        ipReport.Num = uiNumber.ToString();
                                        m_IPReportList.Add(ipReport);
                                        uiNumber++;
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBoxEX.ShowOBDERENTool(this, "导入的文件被占用", "静态IP配置导入");
                    }
                }
            
        }
        /// <summary>
        /// Picks the importer by UI language; both expect the same file layout.
        /// </summary>
        private void button_Import_Click(object sender, EventArgs e)
        {
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                importIpSettingCSV_EN();
            }
            else
            {
                importIpSettingCSV_CN();
            }
            return;
        }
        /// <summary>
        /// Writes every row, in list order, as a csvIPSettingResult record to a GB2312 CSV. The
        /// dialog proposes a time-stamped file name in the current directory.
        /// </summary>
        private void exportIpSettingCSV_EN()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            saveFileDialog1.Title = "export to CSV sheet";
            saveFileDialog1.Filter = "CSV sheet(*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = System.Environment.CurrentDirectory + "\\QualaVia_" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_IPSetting.csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var fileName = System.IO.Path.GetFullPath(saveFileDialog1.FileName);
                // ShouldQuote returning true puts every field in quotes.
                var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Delimiter = ",",
                    ShouldQuote = (args) =>
                    {
                        return true;
                    }
                };
                var data_one_lines = new List<csvIPSettingResult>();

                string strMessage;
                try
                {
                    // If building a record throws, the loop stops there, and only the rows
                    // converted so far are written.
                    foreach (var ipReport in m_IPReportList)
                    {
                        csvIPSettingResult csvIPSettingResult = new csvIPSettingResult(ipReport);
                        data_one_lines.Add(csvIPSettingResult);
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("exportCSVEN, m_lockObject happen exception ");
                }
                // The writer opens with append set to false, so a file chosen again is replaced.
                using (var writer = new StreamWriter(fileName, false, Encoding.GetEncoding("GB2312")))
                using (var csvToWrite = new CsvWriter(writer, csvConfiguration, false))
                {
                    csvToWrite.WriteRecords(data_one_lines);
                }
                strMessage = string.Format("File is saved to: {0}", fileName);
                MessageBoxEX.ShowOBDERENTool(this, strMessage, "Export to CSV success!");
            }
        }
        /// <summary>
        /// Chinese-language copy of exportIpSettingCSV_EN; the file format and encoding are the
        /// same.
        /// </summary>
        private void exportIpSettingCSV_CN()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            saveFileDialog1.Title = "导出为CSV表格";
            saveFileDialog1.Filter = "CSV表格文件(*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = System.Environment.CurrentDirectory + "\\QualaVia_" + System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_IPSetting.csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var fileName = System.IO.Path.GetFullPath(saveFileDialog1.FileName);
                var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Delimiter = ",",
                    ShouldQuote = (args) =>
                    {
                        return true;
                    }
                };
                var data_one_lines = new List<csvIPSettingResult>();

                string strMessage;
                try
                {
                    foreach (var ipReport in m_IPReportList)
                    {
                        csvIPSettingResult csvIPSettingResult = new csvIPSettingResult(ipReport);
                        data_one_lines.Add(csvIPSettingResult);
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("exportCSVCN, m_lockObject happen exception ");
                }
                using (var writer = new StreamWriter(fileName, false, Encoding.GetEncoding("GB2312")))
                using (var csvToWrite = new CsvWriter(writer, csvConfiguration, false))
                {
                    csvToWrite.WriteRecords(data_one_lines);
                }
                strMessage = string.Format("文件已保存为{0}", fileName);
                MessageBoxEX.ShowOBDERENTool(this, strMessage, "导出为CSV成功");
            }
        }
        /// <summary>
        /// Chooses the exporter by UI language.
        /// </summary>
        private void button_Export_Click(object sender, EventArgs e)
        {
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                exportIpSettingCSV_EN();
            }
            else
            {
                exportIpSettingCSV_CN();
            }
            return;
        }

        /// <summary>
        /// Takes the timeout from the selected item, not the typed text: choosing "7" gives 7
        /// seconds, while text that clears the selection resets it to 3. Requests already under way
        /// keep the timeout they were started with.
        /// </summary>
        private void comboBox_TimeOut_TextChange(object sender, EventArgs e)
        {
            if (comboBox_TimeOut.SelectedItem != null)
            {
                m_uiTimeOut = Convert.ToUInt32(comboBox_TimeOut.SelectedItem.ToString());
            }
            else
            {
                m_uiTimeOut = 3;
            }
        }

        /// <summary>
        /// The proportional rescale from the constructor's sizes runs only on the first Resize, and
        /// any exception from it shows the width message. After that only the grid column widths
        /// follow the grid, using the same 80, 80, then one-fifth rule as the language setup.
        /// </summary>
        private void BandIP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (bIsFirst)
                {
                    bIsFirst = false;
                    ReWinformLayout();
                }

            }
            catch (System.Exception exc)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示");
                }
            }
            var width = dataGridView_IPReportList.Width - (80 + 80);
            for (var i = 0; i < dataGridView_IPReportList.Columns.Count; i++)
            {
                if (i == 0 || i == 1)
                {
                    dataGridView_IPReportList.Columns[i].Width = 80;
                }
                else
                {
                    dataGridView_IPReportList.Columns[i].Width = width / 5;
                }
            }
        }

        /// <summary>
        /// Maximizes again on Load, after the constructor has already set WindowState.
        /// </summary>
        private void BandIP_load(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }
        /// <summary>
        /// Maximizes, keeps a sizable border, and sets the bounds to the primary screen's working
        /// area, which leaves out the taskbar.
        /// </summary>
        private void ReFormWindowState()
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            System.Drawing.Rectangle rc = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            this.Bounds = rc;
        }
    }
}
