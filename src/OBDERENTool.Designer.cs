using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using CsvHelper;
using ValleTix;
using Renci.SshNet;
using System.Text.Json;
using log4net;
using System.Net.Http;
using OBDERENTool.Classes;

namespace OBDERENTool
{
    public partial class OBDERENTool : Form
    {
        private static ILog logger = LogManager.GetLogger(typeof(OBDERENTool));

        public static string CurLanguage = "";

        private static readonly object m_lockObject = new object();

        private static System.Timers.Timer m_monitorTimer = new System.Timers.Timer();



        #region 窗体初始化
        public List<string> m_IPGoodMiners = new List<string>();
        public List<string> m_IPToBeScanned = new List<string>();
        public List<string> m_IPToBeChanged = new List<string>();
        public Dictionary<string, List<ip_range>> m_IPRangeDict = new Dictionary<string, List<ip_range>>();
        /// <summary>
        /// Filled by the IPRanges dialog on OK, with m_str_comments.
        /// </summary>
        public List<ip_range> m_IPTempRange = new List<ip_range>();
        public string m_str_comments = "";
        public SortableBindingList<minerState> m_minerStateList = new SortableBindingList<minerState>();
        /// <summary>
        /// The pool template of the three pool rows; asyncConfig copies it for each miner.
        /// </summary>
        public minerConfRootobject m_minerConfRootobject = new minerConfRootobject
        {
            pools = new Pool[] { new Pool { url = "", user = "", pass = "" }, new Pool { url = "", user = "", pass = "" }, new Pool { url = "", user = "", pass = "" } }
        };

        public uint m_totalScan;
        public int m_alive;
        public int m_normal;
        public int m_statusexp;
        public bool m_bCancelScan;
        public bool m_bMonitoring;
        public int m_totalConfig;
        public int m_successConfig;
        public int m_failConfig;

        public bool m_bNTP;
        public string m_strNTPServer = "";
        public bool m_bWorkingMode;
        public int m_iWorkingMode;
        public bool m_bMiner;
        public bool m_bPool1Checked, m_bPool2Checked, m_bPool3Checked;
        public string m_strMinerSuffix1 = "", m_strMinerSuffix2 = "", m_strMinerSuffix3 = "";
        public string m_customSuffix1 = "", m_customSuffix2 = "", m_customSuffix3 = "";

        // Settings, read from and saved to QualaVia.ini, changed in OBDERENSettings.
        public uint m_monitorInterval;
        public uint m_scanTimeout;
        public uint m_scanThreadNum;
        public uint m_configTimeout;
        public uint m_configThreadNum;
        public uint m_upgradeTimeout;
        public uint m_upgradeThreadNum;
        public uint m_ipPostfix;
        public uint m_tempHigh;
        public uint m_tempLow;
        public uint m_scanAutoRetryTimes;
        public bool m_bMinerPowerRed;
        public bool m_bMinerTempRed;
        public BindingList<minerConfigSetting> m_minerConfigList;
        public BindingList<minerPowerSetting> m_minerPowerList;
        /// <summary>
        /// Nonzero shows the hash boards' fail rates and skips the work-mode probe.
        /// </summary>
        public static int m_showHBFailrate = 0;

        private readonly string m_strConfigFile = Application.StartupPath + @"\" + "QualaVia.ini";
        private const string INI_SECTION = "Settings";

        public OBDERENTool()
        {
            InitializeComponent();
            loadSettings();

            dataGridView_minerStates.RowHeadersVisible = false;
            dataGridView_minerStates.ReadOnly = true;
            dataGridView_minerStates.DataSource = m_minerStateList;
            dataGridView_minerStates.DataBindingComplete += dataGridView_minerStates_DataBindingComplete;
            checkedListBox_IPRange.CheckOnClick = true;

            LanguageInit(CurLanguage);
            updatePoolRows();
            WorkMode_checkChange(this, EventArgs.Empty);
            checkBox_NTP_checkChange(this, EventArgs.Empty);
        }

        public void setDefaultValues()
        {
            m_monitorInterval = 30;
            m_scanTimeout = 5;
            m_scanThreadNum = 50;
            m_configTimeout = 10;
            m_configThreadNum = 20;
            m_upgradeTimeout = Constants.UPGRADE_TIME_OUT;
            m_upgradeThreadNum = Constants.MAX_CONNECTIONS;
            m_ipPostfix = 2;
            m_tempHigh = 90;
            m_tempLow = 10;
            m_scanAutoRetryTimes = 3;
            m_bMinerPowerRed = true;
            m_bMinerTempRed = true;
            m_minerConfigList = new BindingList<minerConfigSetting>();
            m_minerPowerList = new BindingList<minerPowerSetting>();
            foreach (string model in new string[] { "DG-Home1", "DG1-Home", "DG-Hydro1" })
            {
                m_minerConfigList.Add(new minerConfigSetting { Model = model, User = "root", Password = "" });
                m_minerPowerList.Add(new minerPowerSetting { Model = model, Hashrate = 1000 });
            }
        }

        /// <summary>
        /// Reads QualaVia.ini beside the program, or takes the defaults when there is none.
        /// Passwords are never stored.
        /// </summary>
        private void loadSettings()
        {
            setDefaultValues();
            IniFile ini = new IniFile(m_strConfigFile);
            if (!ini.ExistINIFile())
            {
                return;
            }
            m_monitorInterval = (uint)ini.IniReadInt(INI_SECTION, "MonitorInterval", (int)m_monitorInterval);
            m_scanTimeout = (uint)ini.IniReadInt(INI_SECTION, "ScanTimeout", (int)m_scanTimeout);
            m_scanThreadNum = (uint)ini.IniReadInt(INI_SECTION, "ScanNum", (int)m_scanThreadNum);
            m_configTimeout = (uint)ini.IniReadInt(INI_SECTION, "ConfigTimeout", (int)m_configTimeout);
            m_configThreadNum = (uint)ini.IniReadInt(INI_SECTION, "ConfigNum", (int)m_configThreadNum);
            m_upgradeTimeout = (uint)ini.IniReadInt(INI_SECTION, "UpgradeTimeout", (int)m_upgradeTimeout);
            m_upgradeThreadNum = (uint)ini.IniReadInt(INI_SECTION, "UpgradeNum", (int)m_upgradeThreadNum);
            m_ipPostfix = (uint)ini.IniReadInt(INI_SECTION, "IPPostfix", (int)m_ipPostfix);
            m_tempHigh = (uint)ini.IniReadInt(INI_SECTION, "TempHigh", (int)m_tempHigh);
            m_tempLow = (uint)ini.IniReadInt(INI_SECTION, "TempLow", (int)m_tempLow);
            m_scanAutoRetryTimes = (uint)ini.IniReadInt(INI_SECTION, "RetryNum", (int)m_scanAutoRetryTimes);
            m_bMinerPowerRed = ini.IniReadBool(INI_SECTION, "MinerPowerRed");
            m_bMinerTempRed = ini.IniReadBool(INI_SECTION, "MinerTempRed");
            string language = ini.IniReadString(INI_SECTION, "Language");
            if (Array.IndexOf(Language.m_astrSupportLanguage, language) >= 0)
            {
                CurLanguage = language;
            }

            int count = ini.IniReadInt("Login", "Count", -1);
            if (count >= 0)
            {
                m_minerConfigList.Clear();
                for (int i = 0; i < count; i++)
                {
                    m_minerConfigList.Add(new minerConfigSetting { Model = ini.IniReadString("Login", "Model" + i), User = ini.IniReadString("Login", "User" + i), Password = "" });
                }
            }
            count = ini.IniReadInt("Hashrate", "Count", -1);
            if (count >= 0)
            {
                m_minerPowerList.Clear();
                for (int i = 0; i < count; i++)
                {
                    m_minerPowerList.Add(new minerPowerSetting { Model = ini.IniReadString("Hashrate", "Model" + i), Hashrate = (uint)ini.IniReadInt("Hashrate", "Hashrate" + i) });
                }
            }
        }

        private void saveSettings()
        {
            IniFile ini = new IniFile(m_strConfigFile);
            ini.IniWriteString(INI_SECTION, "MonitorInterval", m_monitorInterval.ToString());
            ini.IniWriteString(INI_SECTION, "ScanTimeout", m_scanTimeout.ToString());
            ini.IniWriteString(INI_SECTION, "ScanNum", m_scanThreadNum.ToString());
            ini.IniWriteString(INI_SECTION, "ConfigTimeout", m_configTimeout.ToString());
            ini.IniWriteString(INI_SECTION, "ConfigNum", m_configThreadNum.ToString());
            ini.IniWriteString(INI_SECTION, "UpgradeTimeout", m_upgradeTimeout.ToString());
            ini.IniWriteString(INI_SECTION, "UpgradeNum", m_upgradeThreadNum.ToString());
            ini.IniWriteString(INI_SECTION, "IPPostfix", m_ipPostfix.ToString());
            ini.IniWriteString(INI_SECTION, "TempHigh", m_tempHigh.ToString());
            ini.IniWriteString(INI_SECTION, "TempLow", m_tempLow.ToString());
            ini.IniWriteString(INI_SECTION, "RetryNum", m_scanAutoRetryTimes.ToString());
            ini.IniWriteString(INI_SECTION, "MinerPowerRed", m_bMinerPowerRed.ToString());
            ini.IniWriteString(INI_SECTION, "MinerTempRed", m_bMinerTempRed.ToString());
            ini.IniWriteString(INI_SECTION, "Language", CurLanguage);
            ini.DeleteSection("Login");
            ini.IniWriteString("Login", "Count", m_minerConfigList.Count.ToString());
            for (int i = 0; i < m_minerConfigList.Count; i++)
            {
                ini.IniWriteString("Login", "Model" + i, m_minerConfigList[i].Model ?? "");
                ini.IniWriteString("Login", "User" + i, m_minerConfigList[i].User ?? "");
            }
            ini.DeleteSection("Hashrate");
            ini.IniWriteString("Hashrate", "Count", m_minerPowerList.Count.ToString());
            for (int i = 0; i < m_minerPowerList.Count; i++)
            {
                ini.IniWriteString("Hashrate", "Model" + i, m_minerPowerList[i].Model ?? "");
                ini.IniWriteString("Hashrate", "Hashrate" + i, m_minerPowerList[i].Hashrate.ToString());
            }
        }

        private void button_settings_Click(object sender, EventArgs e)
        {
            OBDERENSettings settings = new OBDERENSettings(m_monitorInterval, m_scanTimeout, m_scanThreadNum, m_configTimeout, m_configThreadNum,
                m_upgradeTimeout, m_upgradeThreadNum, m_scanAutoRetryTimes, m_ipPostfix, m_tempHigh, m_tempLow,
                m_minerConfigList, m_minerPowerList, m_bMinerPowerRed, m_bMinerTempRed);
            settings.ShowDialog(this);
            saveSettings();
            dataGridView_minerStates.Refresh();
        }

        /// <summary>
        /// The grid makes its columns anew whenever it binds, so their headers are set then too.
        /// </summary>
        private void setMinerColumns()
        {
            string[] headers = CurLanguage.Equals(Language.m_astrSupportLanguage[0]) ? minerState.m_strColumnsEN : minerState.m_strColumnsZH;
            for (int i = 0; i < dataGridView_minerStates.Columns.Count; i++)
            {
                dataGridView_minerStates.Columns[i].HeaderText = headers[i];
            }
            if (dataGridView_minerStates.Columns.Count > 0)
            {
                dataGridView_minerStates.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }

        private void LanguageInit(string strLanguage)
        {
            bool en = strLanguage.Equals(Language.m_astrSupportLanguage[0]);
            this.Text = en ? "OBDERENTool" : "OBDERENTool 批量工具";
            label1.Text = en ? "IP ranges:" : "IP段:";
            checkBox_IPAll.Text = en ? "Select all" : "全选";
            button_IPAdd.Text = en ? "Add" : "添加";
            button_IPDelete.Text = en ? "Delete" : "删除";
            button_IPAutoImport.Text = en ? "Auto import" : "自动导入";
            button_Scan.Text = en ? "Scan" : "扫描";
            button_cancelScan.Text = en ? "Cancel scan" : "取消扫描";
            button_monitor.Text = m_bMonitoring ? (en ? "Cancel monitor" : "取消监控") : (en ? "Monitor" : "监控");
            checkBox_successOnly.Text = en ? "Success only" : "仅显示成功";
            button_configAll.Text = en ? "Configure all" : "配置全部";
            button_configSelected.Text = en ? "Configure selected" : "配置选中";
            button_rebootAll.Text = en ? "Reboot all" : "重启全部";
            button_rebootSelected.Text = en ? "Reboot selected" : "重启选中";
            button_FWUpgrade.Text = en ? "Firmware upgrade" : "固件升级";
            button_export.Text = en ? "Export" : "导出";
            button_remoteCtrl.Text = en ? "Remote control" : "远程控制";
            button_settings.Text = en ? "Settings" : "设置";
            button_lanugeSelect.Text = en ? "Language" : "语言";
            ButtonBindIP.Text = en ? "Bind IP" : "绑定IP";
            label8.Text = en ? "Pool configuration" : "矿池配置";
            label2.Text = en ? "Pool URL" : "矿池地址";
            label3.Text = en ? "Worker" : "矿工名";
            label4.Text = en ? "Password" : "密码";
            label5.Text = en ? "Suffix" : "后缀";
            label6.Text = en ? "Custom suffix" : "自定义后缀";
            checkBox_miner1.Text = en ? "Pool 1" : "矿池1";
            checkBox_miner2.Text = en ? "Pool 2" : "矿池2";
            checkBox_miner3.Text = en ? "Pool 3" : "矿池3";
            checkBox_NTP.Text = en ? "NTP server" : "NTP服务器";
            groupBox1.Text = en ? "Work mode" : "工作模式";
            checkBox_workingMode.Text = en ? "Set work mode" : "设置工作模式";
            radioButton_normal.Text = Language.LanguageGetMinerWorkMode(MinerWorkModeEnum.Normal);
            radioButton_low.Text = Language.LanguageGetMinerWorkMode(MinerWorkModeEnum.Low);
            radioButton_sleep.Text = Language.LanguageGetMinerWorkMode(MinerWorkModeEnum.Sleep);
            radioButton_hight.Text = Language.LanguageGetMinerWorkMode(MinerWorkModeEnum.HighPerf);
            label9.Text = en ? "Statistics" : "统计";
            labelNormalCount.Text = en ? "Normal" : "正常";
            labelAbNormalCount.Text = en ? "Abnormal" : "异常";
            labelTempExcept.Text = en ? "Temp exception" : "温度异常";
            labelHashExcept.Text = en ? "Hash rate exception" : "算力异常";
            labelFanExcept.Text = en ? "Fan exception" : "风扇异常";
            labelTotalRate.Text = en ? "Total hash rate" : "总算力";
            labelAveRate.Text = en ? "Average hash rate" : "平均算力";
            labelConfigSuccess.Text = en ? "Config success" : "配置成功";
            labelConfigFail.Text = en ? "Config fail" : "配置失败";
            labelSuccessRate.Text = en ? "Upgrade success" : "升级成功";
            labelFailRate.Text = en ? "Upgrade fail" : "升级失败";
            label7.Text = en ? "Scan progress:" : "扫描进度:";
            label10.Text = en ? "Miners:" : "矿机列表:";

            setMinerColumns();

            // The suffix lists are refilled in the new language, keeping each row's mode.
            ComboBox[] suffixes = { comboBox_MinerSuffix1, comboBox_MinerSuffix2, comboBox_MinerSuffix3 };
            foreach (ComboBox suffix in suffixes)
            {
                MinerSuffixEnum mode = suffix.Items.Count == 0 ? MinerSuffixEnum.IPSuffix : Language.LanguageGetMinerSuffixEnum(suffix.Text);
                suffix.DropDownStyle = ComboBoxStyle.DropDownList;
                suffix.Items.Clear();
                foreach (MinerSuffixEnum item in Language.m_MinerSuffixEnglish.Keys)
                {
                    suffix.Items.Add(Language.LanguageGetMinerSuffix(item));
                }
                suffix.SelectedItem = Language.LanguageGetMinerSuffix(mode);
            }
        }
        private void buttonLanguageSelectClick(object sender, EventArgs e)
        {
            // The local copy shadows the static field and holds the language from before the
            // dialog. LanguageInit runs only if the dialog was not cancelled and
            // OBDERENTool.CurLanguage differs afterwards.
            string CurLanguage = OBDERENTool.CurLanguage;
            Language language = new Language();
            if (language.ShowDialog(this) != DialogResult.Cancel && CurLanguage != OBDERENTool.CurLanguage)
            {
                LanguageInit(OBDERENTool.CurLanguage);
                saveSettings();
            }
        }


        #endregion


        #region NTP时间同步相关操作
        private void checkBox_NTP_checkChange(object sender, EventArgs e)
        {
            // The NTP server box is editable only while NTP sync is checked.
            if (checkBox_NTP.Checked)
            {
                textBox_NTP.Enabled = true;
            }
            else
            {
                textBox_NTP.Enabled = false;
            }
        }
        #endregion

        private void button_BandIP_Click(object sender, EventArgs e)
        {
            BandIP fb = new BandIP();
            fb.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OBDERENTool));
            this.button_cancelScan = new System.Windows.Forms.Button();
            this.textBoxConfigFail = new System.Windows.Forms.TextBox();
            this.labelConfigFail = new System.Windows.Forms.Label();
            this.textBoxConfigSuccess = new System.Windows.Forms.TextBox();
            this.labelConfigSuccess = new System.Windows.Forms.Label();
            this.textBoxFanExcept = new System.Windows.Forms.TextBox();
            this.labelFanExcept = new System.Windows.Forms.Label();
            this.labelHashExcept = new System.Windows.Forms.Label();
            this.radioButton_hight = new System.Windows.Forms.RadioButton();
            this.checkBox_workingMode = new System.Windows.Forms.CheckBox();
            this.textBoxHashExcept = new System.Windows.Forms.TextBox();
            this.textBoxTempExcept = new System.Windows.Forms.TextBox();
            this.labelTempExcept = new System.Windows.Forms.Label();
            this.textBoxNormalCount = new System.Windows.Forms.TextBox();
            this.labelNormalCount = new System.Windows.Forms.Label();
            this.radioButton_sleep = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_low = new System.Windows.Forms.RadioButton();
            this.radioButton_normal = new System.Windows.Forms.RadioButton();
            this.labelSuccessRate = new System.Windows.Forms.Label();
            this.labelFailRate = new System.Windows.Forms.Label();
            this.textBox_UpgradeFailed = new System.Windows.Forms.TextBox();
            this.textBox_UpgradeSuccess = new System.Windows.Forms.TextBox();
            this.textBoxAbnormalCount = new System.Windows.Forms.TextBox();
            this.labelAbNormalCount = new System.Windows.Forms.Label();
            this.labelAveRate = new System.Windows.Forms.Label();
            this.labelTotalRate = new System.Windows.Forms.Label();
            this.textBox_AverageHashRate = new System.Windows.Forms.TextBox();
            this.textBox_TotalHashRate = new System.Windows.Forms.TextBox();
            this.comboBox_minerurl3 = new System.Windows.Forms.ComboBox();
            this.comboBox_minerurl2 = new System.Windows.Forms.ComboBox();
            this.comboBox_minerurl1 = new System.Windows.Forms.ComboBox();
            this.textBox_NTP = new System.Windows.Forms.TextBox();
            this.checkBox_NTP = new System.Windows.Forms.CheckBox();
            this.button_lanugeSelect = new System.Windows.Forms.Button();
            this.button_remoteCtrl = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_successOnly = new System.Windows.Forms.CheckBox();
            this.textBox_minerPasswd3 = new System.Windows.Forms.TextBox();
            this.textBox_minerUser3 = new System.Windows.Forms.TextBox();
            this.checkBox_miner3 = new System.Windows.Forms.CheckBox();
            this.textBox_minerPasswd2 = new System.Windows.Forms.TextBox();
            this.textBox_minerUser2 = new System.Windows.Forms.TextBox();
            this.checkBox_miner2 = new System.Windows.Forms.CheckBox();
            this.textBox_minerPasswd1 = new System.Windows.Forms.TextBox();
            this.textBox_minerUser1 = new System.Windows.Forms.TextBox();
            this.checkBox_miner1 = new System.Windows.Forms.CheckBox();
            this.label_scanProgress = new System.Windows.Forms.Label();
            this.progressBar_scan = new System.Windows.Forms.ProgressBar();
            this.dataGridView_minerStates = new System.Windows.Forms.DataGridView();
            this.button_settings = new System.Windows.Forms.Button();
            this.button_export = new System.Windows.Forms.Button();
            this.button_FWUpgrade = new System.Windows.Forms.Button();
            this.button_rebootSelected = new System.Windows.Forms.Button();
            this.button_rebootAll = new System.Windows.Forms.Button();
            this.button_configSelected = new System.Windows.Forms.Button();
            this.button_configAll = new System.Windows.Forms.Button();
            this.button_monitor = new System.Windows.Forms.Button();
            this.button_Scan = new System.Windows.Forms.Button();
            this.button_IPAutoImport = new System.Windows.Forms.Button();
            this.button_IPDelete = new System.Windows.Forms.Button();
            this.button_IPAdd = new System.Windows.Forms.Button();
            this.checkBox_IPAll = new System.Windows.Forms.CheckBox();
            this.ButtonBindIP = new System.Windows.Forms.Button();
            this.comboBox_MinerSuffix1 = new System.Windows.Forms.ComboBox();
            this.comboBox_MinerSuffix2 = new System.Windows.Forms.ComboBox();
            this.comboBox_MinerSuffix3 = new System.Windows.Forms.ComboBox();
            this.textBox_CustomSuffix1 = new System.Windows.Forms.TextBox();
            this.textBox_CustomSuffix2 = new System.Windows.Forms.TextBox();
            this.textBox_CustomSuffix3 = new System.Windows.Forms.TextBox();
            this.checkedListBox_IPRange = new ValleTix.BigCheckedListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_minerStates)).BeginInit();
            this.SuspendLayout();
            // 
            // button_cancelScan
            // 
            resources.ApplyResources(this.button_cancelScan, "button_cancelScan");
            this.button_cancelScan.Name = "button_cancelScan";
            this.button_cancelScan.UseVisualStyleBackColor = true;
            this.button_cancelScan.Click += new System.EventHandler(this.button_cancelScan_Click);
            // 
            // textBoxConfigFail
            // 
            resources.ApplyResources(this.textBoxConfigFail, "textBoxConfigFail");
            this.textBoxConfigFail.Name = "textBoxConfigFail";
            // 
            // labelConfigFail
            // 
            resources.ApplyResources(this.labelConfigFail, "labelConfigFail");
            this.labelConfigFail.Name = "labelConfigFail";
            // 
            // textBoxConfigSuccess
            // 
            resources.ApplyResources(this.textBoxConfigSuccess, "textBoxConfigSuccess");
            this.textBoxConfigSuccess.Name = "textBoxConfigSuccess";
            // 
            // labelConfigSuccess
            // 
            resources.ApplyResources(this.labelConfigSuccess, "labelConfigSuccess");
            this.labelConfigSuccess.Name = "labelConfigSuccess";
            // 
            // textBoxFanExcept
            // 
            resources.ApplyResources(this.textBoxFanExcept, "textBoxFanExcept");
            this.textBoxFanExcept.Name = "textBoxFanExcept";
            // 
            // labelFanExcept
            // 
            resources.ApplyResources(this.labelFanExcept, "labelFanExcept");
            this.labelFanExcept.Name = "labelFanExcept";
            // 
            // labelHashExcept
            // 
            resources.ApplyResources(this.labelHashExcept, "labelHashExcept");
            this.labelHashExcept.Name = "labelHashExcept";
            // 
            // radioButton_hight
            // 
            resources.ApplyResources(this.radioButton_hight, "radioButton_hight");
            this.radioButton_hight.Name = "radioButton_hight";
            this.radioButton_hight.TabStop = true;
            this.radioButton_hight.UseVisualStyleBackColor = true;
            // 
            // checkBox_workingMode
            // 
            resources.ApplyResources(this.checkBox_workingMode, "checkBox_workingMode");
            this.checkBox_workingMode.Name = "checkBox_workingMode";
            this.checkBox_workingMode.UseVisualStyleBackColor = true;
            this.checkBox_workingMode.CheckedChanged += new System.EventHandler(this.WorkMode_checkChange);
            // 
            // textBoxHashExcept
            // 
            resources.ApplyResources(this.textBoxHashExcept, "textBoxHashExcept");
            this.textBoxHashExcept.Name = "textBoxHashExcept";
            // 
            // textBoxTempExcept
            // 
            resources.ApplyResources(this.textBoxTempExcept, "textBoxTempExcept");
            this.textBoxTempExcept.Name = "textBoxTempExcept";
            // 
            // labelTempExcept
            // 
            resources.ApplyResources(this.labelTempExcept, "labelTempExcept");
            this.labelTempExcept.Name = "labelTempExcept";
            // 
            // textBoxNormalCount
            // 
            resources.ApplyResources(this.textBoxNormalCount, "textBoxNormalCount");
            this.textBoxNormalCount.Name = "textBoxNormalCount";
            // 
            // labelNormalCount
            // 
            resources.ApplyResources(this.labelNormalCount, "labelNormalCount");
            this.labelNormalCount.Name = "labelNormalCount";
            // 
            // radioButton_sleep
            // 
            resources.ApplyResources(this.radioButton_sleep, "radioButton_sleep");
            this.radioButton_sleep.Name = "radioButton_sleep";
            this.radioButton_sleep.TabStop = true;
            this.radioButton_sleep.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_hight);
            this.groupBox1.Controls.Add(this.checkBox_workingMode);
            this.groupBox1.Controls.Add(this.radioButton_low);
            this.groupBox1.Controls.Add(this.radioButton_normal);
            this.groupBox1.Controls.Add(this.radioButton_sleep);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButton_low
            // 
            resources.ApplyResources(this.radioButton_low, "radioButton_low");
            this.radioButton_low.Name = "radioButton_low";
            this.radioButton_low.TabStop = true;
            this.radioButton_low.UseVisualStyleBackColor = true;
            // 
            // radioButton_normal
            // 
            resources.ApplyResources(this.radioButton_normal, "radioButton_normal");
            this.radioButton_normal.Name = "radioButton_normal";
            this.radioButton_normal.TabStop = true;
            this.radioButton_normal.UseVisualStyleBackColor = true;
            // 
            // labelSuccessRate
            // 
            resources.ApplyResources(this.labelSuccessRate, "labelSuccessRate");
            this.labelSuccessRate.Name = "labelSuccessRate";
            // 
            // labelFailRate
            // 
            resources.ApplyResources(this.labelFailRate, "labelFailRate");
            this.labelFailRate.Name = "labelFailRate";
            // 
            // textBox_UpgradeFailed
            // 
            resources.ApplyResources(this.textBox_UpgradeFailed, "textBox_UpgradeFailed");
            this.textBox_UpgradeFailed.Name = "textBox_UpgradeFailed";
            // 
            // textBox_UpgradeSuccess
            // 
            resources.ApplyResources(this.textBox_UpgradeSuccess, "textBox_UpgradeSuccess");
            this.textBox_UpgradeSuccess.Name = "textBox_UpgradeSuccess";
            // 
            // textBoxAbnormalCount
            // 
            resources.ApplyResources(this.textBoxAbnormalCount, "textBoxAbnormalCount");
            this.textBoxAbnormalCount.Name = "textBoxAbnormalCount";
            // 
            // labelAbNormalCount
            // 
            resources.ApplyResources(this.labelAbNormalCount, "labelAbNormalCount");
            this.labelAbNormalCount.Name = "labelAbNormalCount";
            // 
            // labelAveRate
            // 
            resources.ApplyResources(this.labelAveRate, "labelAveRate");
            this.labelAveRate.Name = "labelAveRate";
            // 
            // labelTotalRate
            // 
            resources.ApplyResources(this.labelTotalRate, "labelTotalRate");
            this.labelTotalRate.Name = "labelTotalRate";
            // 
            // textBox_AverageHashRate
            // 
            resources.ApplyResources(this.textBox_AverageHashRate, "textBox_AverageHashRate");
            this.textBox_AverageHashRate.Name = "textBox_AverageHashRate";
            // 
            // textBox_TotalHashRate
            // 
            resources.ApplyResources(this.textBox_TotalHashRate, "textBox_TotalHashRate");
            this.textBox_TotalHashRate.Name = "textBox_TotalHashRate";
            // 
            // comboBox_minerurl3
            // 
            resources.ApplyResources(this.comboBox_minerurl3, "comboBox_minerurl3");
            this.comboBox_minerurl3.FormattingEnabled = true;
            this.comboBox_minerurl3.Name = "comboBox_minerurl3";
            this.comboBox_minerurl3.TextChanged += new System.EventHandler(this.comboBox_minerurl3_TextChanged);
            this.comboBox_minerurl3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_minerurl3_KeyDown);
            // 
            // comboBox_minerurl2
            // 
            resources.ApplyResources(this.comboBox_minerurl2, "comboBox_minerurl2");
            this.comboBox_minerurl2.FormattingEnabled = true;
            this.comboBox_minerurl2.Name = "comboBox_minerurl2";
            this.comboBox_minerurl2.TextChanged += new System.EventHandler(this.comboBox_minerurl2_TextChanged);
            this.comboBox_minerurl2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_minerurl2_KeyDown);
            // 
            // comboBox_minerurl1
            // 
            resources.ApplyResources(this.comboBox_minerurl1, "comboBox_minerurl1");
            this.comboBox_minerurl1.FormattingEnabled = true;
            this.comboBox_minerurl1.Name = "comboBox_minerurl1";
            this.comboBox_minerurl1.TextChanged += new System.EventHandler(this.comboBox_minerurl1_TextChanged);
            this.comboBox_minerurl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_minerurl1_KeyDown);
            // 
            // textBox_NTP
            // 
            resources.ApplyResources(this.textBox_NTP, "textBox_NTP");
            this.textBox_NTP.Name = "textBox_NTP";
            // 
            // checkBox_NTP
            // 
            resources.ApplyResources(this.checkBox_NTP, "checkBox_NTP");
            this.checkBox_NTP.Name = "checkBox_NTP";
            this.checkBox_NTP.UseVisualStyleBackColor = true;
            this.checkBox_NTP.CheckedChanged += new System.EventHandler(this.checkBox_NTP_checkChange);
            // 
            // button_lanugeSelect
            // 
            resources.ApplyResources(this.button_lanugeSelect, "button_lanugeSelect");
            this.button_lanugeSelect.Name = "button_lanugeSelect";
            this.button_lanugeSelect.UseVisualStyleBackColor = true;
            this.button_lanugeSelect.Click += new System.EventHandler(this.buttonLanguageSelectClick);
            // 
            // button_remoteCtrl
            // 
            resources.ApplyResources(this.button_remoteCtrl, "button_remoteCtrl");
            this.button_remoteCtrl.Name = "button_remoteCtrl";
            this.button_remoteCtrl.UseVisualStyleBackColor = true;
            this.button_remoteCtrl.Click += new System.EventHandler(this.button_remoteCtrl_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkBox_successOnly
            // 
            resources.ApplyResources(this.checkBox_successOnly, "checkBox_successOnly");
            this.checkBox_successOnly.Checked = true;
            this.checkBox_successOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_successOnly.Name = "checkBox_successOnly";
            this.checkBox_successOnly.UseVisualStyleBackColor = true;
            this.checkBox_successOnly.CheckedChanged += new System.EventHandler(this.checkBox_successOnly_CheckedChanged);
            // 
            // textBox_minerPasswd3
            // 
            resources.ApplyResources(this.textBox_minerPasswd3, "textBox_minerPasswd3");
            this.textBox_minerPasswd3.Name = "textBox_minerPasswd3";
            this.textBox_minerPasswd3.TextChanged += new System.EventHandler(this.textBox_minerPasswd3_TextChanged);
            // 
            // textBox_minerUser3
            // 
            resources.ApplyResources(this.textBox_minerUser3, "textBox_minerUser3");
            this.textBox_minerUser3.Name = "textBox_minerUser3";
            this.textBox_minerUser3.TextChanged += new System.EventHandler(this.textBox_minerUser3_TextChanged);
            // 
            // checkBox_miner3
            // 
            resources.ApplyResources(this.checkBox_miner3, "checkBox_miner3");
            this.checkBox_miner3.Name = "checkBox_miner3";
            this.checkBox_miner3.UseVisualStyleBackColor = true;
            this.checkBox_miner3.CheckedChanged += new System.EventHandler(this.checkBox_miner3_CheckedChanged);
            // 
            // textBox_minerPasswd2
            // 
            resources.ApplyResources(this.textBox_minerPasswd2, "textBox_minerPasswd2");
            this.textBox_minerPasswd2.Name = "textBox_minerPasswd2";
            this.textBox_minerPasswd2.TextChanged += new System.EventHandler(this.textBox_minerPasswd2_TextChanged);
            // 
            // textBox_minerUser2
            // 
            resources.ApplyResources(this.textBox_minerUser2, "textBox_minerUser2");
            this.textBox_minerUser2.Name = "textBox_minerUser2";
            this.textBox_minerUser2.TextChanged += new System.EventHandler(this.textBox_minerUser2_TextChanged);
            // 
            // checkBox_miner2
            // 
            resources.ApplyResources(this.checkBox_miner2, "checkBox_miner2");
            this.checkBox_miner2.Name = "checkBox_miner2";
            this.checkBox_miner2.UseVisualStyleBackColor = true;
            this.checkBox_miner2.CheckedChanged += new System.EventHandler(this.checkBox_miner2_CheckedChanged);
            // 
            // textBox_minerPasswd1
            // 
            resources.ApplyResources(this.textBox_minerPasswd1, "textBox_minerPasswd1");
            this.textBox_minerPasswd1.Name = "textBox_minerPasswd1";
            this.textBox_minerPasswd1.TextChanged += new System.EventHandler(this.textBox_minerPasswd1_TextChanged);
            // 
            // textBox_minerUser1
            // 
            resources.ApplyResources(this.textBox_minerUser1, "textBox_minerUser1");
            this.textBox_minerUser1.Name = "textBox_minerUser1";
            this.textBox_minerUser1.TextChanged += new System.EventHandler(this.textBox_minerUser1_TextChanged);
            // 
            // checkBox_miner1
            // 
            resources.ApplyResources(this.checkBox_miner1, "checkBox_miner1");
            this.checkBox_miner1.Name = "checkBox_miner1";
            this.checkBox_miner1.UseVisualStyleBackColor = true;
            this.checkBox_miner1.CheckedChanged += new System.EventHandler(this.checkBox_miner1_CheckedChanged);
            // 
            // label_scanProgress
            // 
            resources.ApplyResources(this.label_scanProgress, "label_scanProgress");
            this.label_scanProgress.Name = "label_scanProgress";
            // 
            // progressBar_scan
            // 
            resources.ApplyResources(this.progressBar_scan, "progressBar_scan");
            this.progressBar_scan.Name = "progressBar_scan";
            // 
            // dataGridView_minerStates
            // 
            this.dataGridView_minerStates.AllowUserToAddRows = false;
            this.dataGridView_minerStates.AllowUserToDeleteRows = false;
            this.dataGridView_minerStates.BackgroundColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView_minerStates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView_minerStates, "dataGridView_minerStates");
            this.dataGridView_minerStates.Name = "dataGridView_minerStates";
            this.dataGridView_minerStates.RowTemplate.Height = 30;
            this.dataGridView_minerStates.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_minerStates_CellMouseClick);
            this.dataGridView_minerStates.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_minerStates_CellMouseDoubleClick);
            this.dataGridView_minerStates.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_minerStates_ColumnHeaderMouseClick);
            // 
            // button_settings
            // 
            resources.ApplyResources(this.button_settings, "button_settings");
            this.button_settings.Name = "button_settings";
            this.button_settings.UseVisualStyleBackColor = true;
            this.button_settings.Click += new System.EventHandler(this.button_settings_Click);
            // 
            // button_export
            // 
            resources.ApplyResources(this.button_export, "button_export");
            this.button_export.Name = "button_export";
            this.button_export.UseVisualStyleBackColor = true;
            this.button_export.Click += new System.EventHandler(this.button_export_Click);
            // 
            // button_FWUpgrade
            // 
            resources.ApplyResources(this.button_FWUpgrade, "button_FWUpgrade");
            this.button_FWUpgrade.Name = "button_FWUpgrade";
            this.button_FWUpgrade.UseVisualStyleBackColor = true;
            this.button_FWUpgrade.Click += new System.EventHandler(this.button_FWUpgrade_Click);
            // 
            // button_rebootSelected
            // 
            resources.ApplyResources(this.button_rebootSelected, "button_rebootSelected");
            this.button_rebootSelected.Name = "button_rebootSelected";
            this.button_rebootSelected.UseVisualStyleBackColor = true;
            this.button_rebootSelected.Click += new System.EventHandler(this.button_rebootSelected_Click);
            // 
            // button_rebootAll
            // 
            resources.ApplyResources(this.button_rebootAll, "button_rebootAll");
            this.button_rebootAll.Name = "button_rebootAll";
            this.button_rebootAll.UseVisualStyleBackColor = true;
            this.button_rebootAll.Click += new System.EventHandler(this.button_rebootAll_Click);
            // 
            // button_configSelected
            // 
            resources.ApplyResources(this.button_configSelected, "button_configSelected");
            this.button_configSelected.Name = "button_configSelected";
            this.button_configSelected.UseVisualStyleBackColor = true;
            this.button_configSelected.Click += new System.EventHandler(this.button_configSelected_Click);
            // 
            // button_configAll
            // 
            resources.ApplyResources(this.button_configAll, "button_configAll");
            this.button_configAll.Name = "button_configAll";
            this.button_configAll.UseVisualStyleBackColor = true;
            this.button_configAll.Click += new System.EventHandler(this.button_configAll_Click);
            // 
            // button_monitor
            // 
            resources.ApplyResources(this.button_monitor, "button_monitor");
            this.button_monitor.Name = "button_monitor";
            this.button_monitor.UseVisualStyleBackColor = true;
            this.button_monitor.Click += new System.EventHandler(this.button_monitor_Click);
            // 
            // button_Scan
            // 
            resources.ApplyResources(this.button_Scan, "button_Scan");
            this.button_Scan.Name = "button_Scan";
            this.button_Scan.UseVisualStyleBackColor = true;
            this.button_Scan.Click += new System.EventHandler(this.button_Scan_Click);
            // 
            // button_IPAutoImport
            // 
            resources.ApplyResources(this.button_IPAutoImport, "button_IPAutoImport");
            this.button_IPAutoImport.Name = "button_IPAutoImport";
            this.button_IPAutoImport.UseVisualStyleBackColor = true;
            this.button_IPAutoImport.Click += new System.EventHandler(this.button_IPAutoImport_Click);
            // 
            // button_IPDelete
            // 
            resources.ApplyResources(this.button_IPDelete, "button_IPDelete");
            this.button_IPDelete.Name = "button_IPDelete";
            this.button_IPDelete.UseVisualStyleBackColor = true;
            this.button_IPDelete.Click += new System.EventHandler(this.button_IPDelete_Click);
            // 
            // button_IPAdd
            // 
            resources.ApplyResources(this.button_IPAdd, "button_IPAdd");
            this.button_IPAdd.Name = "button_IPAdd";
            this.button_IPAdd.UseVisualStyleBackColor = true;
            this.button_IPAdd.Click += new System.EventHandler(this.button_IPAdd_Click);
            // 
            // checkBox_IPAll
            // 
            resources.ApplyResources(this.checkBox_IPAll, "checkBox_IPAll");
            this.checkBox_IPAll.Name = "checkBox_IPAll";
            this.checkBox_IPAll.UseVisualStyleBackColor = true;
            this.checkBox_IPAll.CheckedChanged += new System.EventHandler(this.checkBox_IPAll_CheckedChanged);
            // 
            // ButtonBindIP
            // 
            resources.ApplyResources(this.ButtonBindIP, "ButtonBindIP");
            this.ButtonBindIP.Name = "ButtonBindIP";
            this.ButtonBindIP.UseVisualStyleBackColor = true;
            this.ButtonBindIP.Click += new System.EventHandler(this.button_BandIP_Click);
            // 
            // comboBox_MinerSuffix1
            // 
            this.comboBox_MinerSuffix1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_MinerSuffix1, "comboBox_MinerSuffix1");
            this.comboBox_MinerSuffix1.Name = "comboBox_MinerSuffix1";
            this.comboBox_MinerSuffix1.TextChanged += new System.EventHandler(this.comboBox_MinerSuffix1_TextChanged);
            // 
            // comboBox_MinerSuffix2
            // 
            this.comboBox_MinerSuffix2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_MinerSuffix2, "comboBox_MinerSuffix2");
            this.comboBox_MinerSuffix2.Name = "comboBox_MinerSuffix2";
            this.comboBox_MinerSuffix2.TextChanged += new System.EventHandler(this.comboBox_MinerSuffix2_TextChanged);
            // 
            // comboBox_MinerSuffix3
            // 
            this.comboBox_MinerSuffix3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_MinerSuffix3, "comboBox_MinerSuffix3");
            this.comboBox_MinerSuffix3.Name = "comboBox_MinerSuffix3";
            this.comboBox_MinerSuffix3.TextChanged += new System.EventHandler(this.comboBox_MinerSuffix3_TextChanged);
            // 
            // textBox_CustomSuffix1
            // 
            resources.ApplyResources(this.textBox_CustomSuffix1, "textBox_CustomSuffix1");
            this.textBox_CustomSuffix1.Name = "textBox_CustomSuffix1";
            // 
            // textBox_CustomSuffix2
            // 
            resources.ApplyResources(this.textBox_CustomSuffix2, "textBox_CustomSuffix2");
            this.textBox_CustomSuffix2.Name = "textBox_CustomSuffix2";
            // 
            // textBox_CustomSuffix3
            // 
            resources.ApplyResources(this.textBox_CustomSuffix3, "textBox_CustomSuffix3");
            this.textBox_CustomSuffix3.Name = "textBox_CustomSuffix3";
            // 
            // checkedListBox_IPRange
            // 
            resources.ApplyResources(this.checkedListBox_IPRange, "checkedListBox_IPRange");
            this.checkedListBox_IPRange.FormattingEnabled = true;
            this.checkedListBox_IPRange.Name = "checkedListBox_IPRange";
            this.checkedListBox_IPRange.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BigCheckedListBox_MouseClick);
            this.checkedListBox_IPRange.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BigCheckedListBox_MouseDoubleClick);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // OBDERENTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBox_CustomSuffix3);
            this.Controls.Add(this.textBox_CustomSuffix2);
            this.Controls.Add(this.textBox_CustomSuffix1);
            this.Controls.Add(this.comboBox_MinerSuffix3);
            this.Controls.Add(this.comboBox_MinerSuffix2);
            this.Controls.Add(this.comboBox_MinerSuffix1);
            this.Controls.Add(this.checkedListBox_IPRange);
            this.Controls.Add(this.button_cancelScan);
            this.Controls.Add(this.textBoxConfigFail);
            this.Controls.Add(this.labelConfigFail);
            this.Controls.Add(this.textBoxConfigSuccess);
            this.Controls.Add(this.labelConfigSuccess);
            this.Controls.Add(this.textBoxFanExcept);
            this.Controls.Add(this.labelFanExcept);
            this.Controls.Add(this.labelHashExcept);
            this.Controls.Add(this.textBoxHashExcept);
            this.Controls.Add(this.textBoxTempExcept);
            this.Controls.Add(this.labelTempExcept);
            this.Controls.Add(this.textBoxNormalCount);
            this.Controls.Add(this.labelNormalCount);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelSuccessRate);
            this.Controls.Add(this.labelFailRate);
            this.Controls.Add(this.textBox_UpgradeFailed);
            this.Controls.Add(this.textBox_UpgradeSuccess);
            this.Controls.Add(this.textBoxAbnormalCount);
            this.Controls.Add(this.labelAbNormalCount);
            this.Controls.Add(this.labelAveRate);
            this.Controls.Add(this.labelTotalRate);
            this.Controls.Add(this.textBox_AverageHashRate);
            this.Controls.Add(this.textBox_TotalHashRate);
            this.Controls.Add(this.comboBox_minerurl3);
            this.Controls.Add(this.comboBox_minerurl2);
            this.Controls.Add(this.comboBox_minerurl1);
            this.Controls.Add(this.textBox_NTP);
            this.Controls.Add(this.checkBox_NTP);
            this.Controls.Add(this.button_lanugeSelect);
            this.Controls.Add(this.ButtonBindIP);
            this.Controls.Add(this.button_remoteCtrl);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox_successOnly);
            this.Controls.Add(this.textBox_minerPasswd3);
            this.Controls.Add(this.textBox_minerUser3);
            this.Controls.Add(this.checkBox_miner3);
            this.Controls.Add(this.textBox_minerPasswd2);
            this.Controls.Add(this.textBox_minerUser2);
            this.Controls.Add(this.checkBox_miner2);
            this.Controls.Add(this.textBox_minerPasswd1);
            this.Controls.Add(this.textBox_minerUser1);
            this.Controls.Add(this.checkBox_miner1);
            this.Controls.Add(this.label_scanProgress);
            this.Controls.Add(this.progressBar_scan);
            this.Controls.Add(this.dataGridView_minerStates);
            this.Controls.Add(this.button_settings);
            this.Controls.Add(this.button_export);
            this.Controls.Add(this.button_FWUpgrade);
            this.Controls.Add(this.button_rebootSelected);
            this.Controls.Add(this.button_rebootAll);
            this.Controls.Add(this.button_configSelected);
            this.Controls.Add(this.button_configAll);
            this.Controls.Add(this.button_monitor);
            this.Controls.Add(this.button_Scan);
            this.Controls.Add(this.button_IPAutoImport);
            this.Controls.Add(this.button_IPDelete);
            this.Controls.Add(this.button_IPAdd);
            this.Controls.Add(this.checkBox_IPAll);
            this.Name = "OBDERENTool";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OBDERENTool_FormClosed);
            this.Load += new System.EventHandler(this.OBDERENTool_Load);
            this.MouseHover += new System.EventHandler(this.OBDERENTool_MouseHover);
            this.Resize += new System.EventHandler(this.OBDERENTool_Resize);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_minerStates)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
                #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_cancelScan;
        private System.Windows.Forms.TextBox textBoxConfigFail;
        private System.Windows.Forms.Label labelConfigFail;
        private System.Windows.Forms.TextBox textBoxConfigSuccess;
        private System.Windows.Forms.Label labelConfigSuccess;
        private System.Windows.Forms.TextBox textBoxFanExcept;
        private System.Windows.Forms.Label labelFanExcept;
        private System.Windows.Forms.Label labelHashExcept;
        private System.Windows.Forms.RadioButton radioButton_hight;
        private System.Windows.Forms.CheckBox checkBox_workingMode;
        private System.Windows.Forms.TextBox textBoxHashExcept;
        private System.Windows.Forms.TextBox textBoxTempExcept;
        private System.Windows.Forms.Label labelTempExcept;
        private System.Windows.Forms.TextBox textBoxNormalCount;
        private System.Windows.Forms.Label labelNormalCount;
        private System.Windows.Forms.RadioButton radioButton_sleep;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_low;
        private System.Windows.Forms.RadioButton radioButton_normal;
        private System.Windows.Forms.Label labelSuccessRate;
        private System.Windows.Forms.Label labelFailRate;
        private System.Windows.Forms.TextBox textBox_UpgradeFailed;
        private System.Windows.Forms.TextBox textBox_UpgradeSuccess;
        private System.Windows.Forms.TextBox textBoxAbnormalCount;
        private System.Windows.Forms.Label labelAbNormalCount;
        private System.Windows.Forms.Label labelAveRate;
        private System.Windows.Forms.Label labelTotalRate;
        private System.Windows.Forms.TextBox textBox_AverageHashRate;
        private System.Windows.Forms.TextBox textBox_TotalHashRate;
        private System.Windows.Forms.ComboBox comboBox_minerurl3;
        private System.Windows.Forms.ComboBox comboBox_minerurl2;
        private System.Windows.Forms.ComboBox comboBox_minerurl1;
        private System.Windows.Forms.TextBox textBox_NTP;
        private System.Windows.Forms.CheckBox checkBox_NTP;
        private System.Windows.Forms.Button button_lanugeSelect;
        private System.Windows.Forms.Button button_remoteCtrl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox_successOnly;
        private System.Windows.Forms.TextBox textBox_minerPasswd3;
        private System.Windows.Forms.TextBox textBox_minerUser3;
        private System.Windows.Forms.CheckBox checkBox_miner3;
        private System.Windows.Forms.TextBox textBox_minerPasswd2;
        private System.Windows.Forms.TextBox textBox_minerUser2;
        private System.Windows.Forms.CheckBox checkBox_miner2;
        private System.Windows.Forms.TextBox textBox_minerPasswd1;
        private System.Windows.Forms.TextBox textBox_minerUser1;
        private System.Windows.Forms.CheckBox checkBox_miner1;
        private System.Windows.Forms.Label label_scanProgress;
        private System.Windows.Forms.ProgressBar progressBar_scan;
        private System.Windows.Forms.DataGridView dataGridView_minerStates;
        private System.Windows.Forms.Button button_settings;
        private System.Windows.Forms.Button button_export;
        private System.Windows.Forms.Button button_FWUpgrade;
        private System.Windows.Forms.Button button_rebootSelected;
        private System.Windows.Forms.Button button_rebootAll;
        private System.Windows.Forms.Button button_configSelected;
        private System.Windows.Forms.Button button_configAll;
        private System.Windows.Forms.Button button_monitor;
        private System.Windows.Forms.Button button_Scan;
        private System.Windows.Forms.Button button_IPAutoImport;
        private System.Windows.Forms.Button button_IPDelete;
        private System.Windows.Forms.Button button_IPAdd;
        private System.Windows.Forms.CheckBox checkBox_IPAll;
        private System.Windows.Forms.Button ButtonBindIP;
        private System.Windows.Forms.ComboBox comboBox_MinerSuffix1;
        private System.Windows.Forms.ComboBox comboBox_MinerSuffix2;
        private System.Windows.Forms.ComboBox comboBox_MinerSuffix3;
        private System.Windows.Forms.TextBox textBox_CustomSuffix1;
        private System.Windows.Forms.TextBox textBox_CustomSuffix2;
        private System.Windows.Forms.TextBox textBox_CustomSuffix3;
        private ValleTix.BigCheckedListBox checkedListBox_IPRange;
        private System.Windows.Forms.Label label10;
    }
}
