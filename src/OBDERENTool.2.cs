using System;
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


    }
}
