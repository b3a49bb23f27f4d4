namespace OBDERENTool
{
    partial class OBDERENSettings
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHigher = new System.Windows.Forms.Label();
            this.dataGridView_minerPower = new System.Windows.Forms.DataGridView();
            this.checkBox_minerPower = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.dataGridView_minerPasswd = new System.Windows.Forms.DataGridView();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox_name = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBox_lowTemp = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox_temp = new System.Windows.Forms.CheckBox();
            this.button_default = new System.Windows.Forms.Button();
            this.textBox_IP = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_retry = new System.Windows.Forms.TextBox();
            this.label_retryNum = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_upgradeNum = new System.Windows.Forms.TextBox();
            this.label_upgradeNum = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox_upgradeTimeout = new System.Windows.Forms.TextBox();
            this.label_upgradeTimeout = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_configNum = new System.Windows.Forms.TextBox();
            this.label_ConfigNum = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_configTimeout = new System.Windows.Forms.TextBox();
            this.label_ConfigTimeout = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_scanNum = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label_second2 = new System.Windows.Forms.Label();
            this.textBox_scanTimeout = new System.Windows.Forms.TextBox();
            this.label_scan = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_second = new System.Windows.Forms.Label();
            this.textBox_monitorInterval = new System.Windows.Forms.TextBox();
            this.label_monitor = new System.Windows.Forms.Label();
            this.textBox_highTemp = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_minerPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_minerPasswd)).BeginInit();
            this.SuspendLayout();
            // 
            // labelHigher
            // 
            this.labelHigher.Font = new System.Drawing.Font("宋体", 12F);
            this.labelHigher.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelHigher.Location = new System.Drawing.Point(361, 546);
            this.labelHigher.Name = "labelHigher";
            this.labelHigher.Size = new System.Drawing.Size(159, 37);
            this.labelHigher.TabIndex = 88;
            this.labelHigher.Text = "高于";
            this.labelHigher.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridView_minerPower
            // 
            this.dataGridView_minerPower.BackgroundColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView_minerPower.ColumnHeadersHeight = 25;
            this.dataGridView_minerPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dataGridView_minerPower.Location = new System.Drawing.Point(895, 577);
            this.dataGridView_minerPower.Name = "dataGridView_minerPower";
            this.dataGridView_minerPower.RowHeadersWidth = 80;
            this.dataGridView_minerPower.RowTemplate.Height = 30;
            this.dataGridView_minerPower.Size = new System.Drawing.Size(641, 216);
            this.dataGridView_minerPower.TabIndex = 87;
            // 
            // checkBox_minerPower
            // 
            this.checkBox_minerPower.AutoSize = true;
            this.checkBox_minerPower.Font = new System.Drawing.Font("宋体", 12F);
            this.checkBox_minerPower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_minerPower.Location = new System.Drawing.Point(895, 519);
            this.checkBox_minerPower.Name = "checkBox_minerPower";
            this.checkBox_minerPower.Size = new System.Drawing.Size(192, 28);
            this.checkBox_minerPower.TabIndex = 86;
            this.checkBox_minerPower.Text = "算力过低标红:";
            this.checkBox_minerPower.UseVisualStyleBackColor = true;
            this.checkBox_minerPower.CheckedChanged += new System.EventHandler(this.checkBox_minerPower_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 12F);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(891, 464);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(658, 24);
            this.label14.TabIndex = 85;
            this.label14.Text = "提醒：为了保证安全，批量工具在退出后不会保存矿机密码。";
            // 
            // dataGridView_minerPasswd
            // 
            this.dataGridView_minerPasswd.BackgroundColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView_minerPasswd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_minerPasswd.Location = new System.Drawing.Point(887, 87);
            this.dataGridView_minerPasswd.Name = "dataGridView_minerPasswd";
            this.dataGridView_minerPasswd.RowHeadersWidth = 62;
            this.dataGridView_minerPasswd.RowTemplate.Height = 30;
            this.dataGridView_minerPasswd.Size = new System.Drawing.Size(649, 337);
            this.dataGridView_minerPasswd.TabIndex = 84;
            this.dataGridView_minerPasswd.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 12F);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(891, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(178, 24);
            this.label13.TabIndex = 83;
            this.label13.Text = "矿机登录密码：";
            // 
            // checkBox1
            // 
            this.checkBox1.Font = new System.Drawing.Font("宋体", 12F);
            this.checkBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox1.Location = new System.Drawing.Point(60, 709);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(744, 84);
            this.checkBox1.TabIndex = 82;
            this.checkBox1.Text = "打开矿机控制面板时附带密码（如果从该工具打开矿机控制面板时得到空白页，请取消勾选此项）";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // checkBox_name
            // 
            this.checkBox_name.AutoSize = true;
            this.checkBox_name.Font = new System.Drawing.Font("宋体", 12F);
            this.checkBox_name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_name.Location = new System.Drawing.Point(60, 649);
            this.checkBox_name.Name = "checkBox_name";
            this.checkBox_name.Size = new System.Drawing.Size(324, 28);
            this.checkBox_name.TabIndex = 81;
            this.checkBox_name.Text = "矿机名与矿机IP不匹配标红";
            this.checkBox_name.UseVisualStyleBackColor = true;
            this.checkBox_name.Visible = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("宋体", 12F);
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(271, 594);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(250, 37);
            this.label10.TabIndex = 80;
            this.label10.Text = "或低于";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_lowTemp
            // 
            this.textBox_lowTemp.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_lowTemp.Location = new System.Drawing.Point(553, 595);
            this.textBox_lowTemp.Name = "textBox_lowTemp";
            this.textBox_lowTemp.Size = new System.Drawing.Size(127, 35);
            this.textBox_lowTemp.TabIndex = 79;
            this.textBox_lowTemp.Text = "90";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 12F);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(703, 600);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 24);
            this.label8.TabIndex = 78;
            this.label8.Text = "度";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 12F);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(703, 552);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 24);
            this.label6.TabIndex = 77;
            this.label6.Text = "度";
            // 
            // checkBox_temp
            // 
            this.checkBox_temp.Font = new System.Drawing.Font("宋体", 12F);
            this.checkBox_temp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBox_temp.Location = new System.Drawing.Point(63, 541);
            this.checkBox_temp.Name = "checkBox_temp";
            this.checkBox_temp.Size = new System.Drawing.Size(293, 49);
            this.checkBox_temp.TabIndex = 75;
            this.checkBox_temp.Text = "温度异常标红:";
            this.checkBox_temp.UseVisualStyleBackColor = true;
            this.checkBox_temp.CheckedChanged += new System.EventHandler(this.checkBox_temp_CheckedChanged);
            // 
            // button_default
            // 
            this.button_default.Font = new System.Drawing.Font("宋体", 12F);
            this.button_default.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_default.Location = new System.Drawing.Point(63, 828);
            this.button_default.Name = "button_default";
            this.button_default.Size = new System.Drawing.Size(186, 66);
            this.button_default.TabIndex = 74;
            this.button_default.Text = "恢复默认";
            this.button_default.UseVisualStyleBackColor = true;
            this.button_default.Click += new System.EventHandler(this.button_default_Click);
            // 
            // textBox_IP
            // 
            this.textBox_IP.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_IP.Location = new System.Drawing.Point(315, 479);
            this.textBox_IP.Name = "textBox_IP";
            this.textBox_IP.Size = new System.Drawing.Size(81, 35);
            this.textBox_IP.TabIndex = 73;
            this.textBox_IP.Text = "2";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 12F);
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(421, 483);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(226, 24);
            this.label11.TabIndex = 72;
            this.label11.Text = "段作为矿机名后缀。";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 12F);
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(59, 483);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(178, 24);
            this.label12.TabIndex = 71;
            this.label12.Text = "使用IP地址的后";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(407, 402);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 24);
            this.label4.TabIndex = 70;
            this.label4.Text = "次";
            // 
            // textBox_retry
            // 
            this.textBox_retry.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_retry.Location = new System.Drawing.Point(315, 390);
            this.textBox_retry.Name = "textBox_retry";
            this.textBox_retry.Size = new System.Drawing.Size(87, 35);
            this.textBox_retry.TabIndex = 69;
            this.textBox_retry.Text = "2";
            // 
            // label_retryNum
            // 
            this.label_retryNum.AutoSize = true;
            this.label_retryNum.Font = new System.Drawing.Font("宋体", 12F);
            this.label_retryNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_retryNum.Location = new System.Drawing.Point(59, 393);
            this.label_retryNum.Name = "label_retryNum";
            this.label_retryNum.Size = new System.Drawing.Size(190, 24);
            this.label_retryNum.TabIndex = 68;
            this.label_retryNum.Text = "失败时自动重试:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 12F);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(407, 342);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 24);
            this.label7.TabIndex = 67;
            this.label7.Text = "台";
            // 
            // textBox_upgradeNum
            // 
            this.textBox_upgradeNum.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_upgradeNum.Location = new System.Drawing.Point(315, 339);
            this.textBox_upgradeNum.Name = "textBox_upgradeNum";
            this.textBox_upgradeNum.Size = new System.Drawing.Size(87, 35);
            this.textBox_upgradeNum.TabIndex = 66;
            this.textBox_upgradeNum.Text = "5";
            // 
            // label_upgradeNum
            // 
            this.label_upgradeNum.AutoSize = true;
            this.label_upgradeNum.Font = new System.Drawing.Font("宋体", 12F);
            this.label_upgradeNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_upgradeNum.Location = new System.Drawing.Point(55, 342);
            this.label_upgradeNum.Name = "label_upgradeNum";
            this.label_upgradeNum.Size = new System.Drawing.Size(142, 24);
            this.label_upgradeNum.TabIndex = 65;
            this.label_upgradeNum.Text = "升级并发数:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(407, 289);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 24);
            this.label9.TabIndex = 64;
            this.label9.Text = "秒";
            // 
            // textBox_upgradeTimeout
            // 
            this.textBox_upgradeTimeout.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_upgradeTimeout.Location = new System.Drawing.Point(315, 287);
            this.textBox_upgradeTimeout.Name = "textBox_upgradeTimeout";
            this.textBox_upgradeTimeout.Size = new System.Drawing.Size(87, 35);
            this.textBox_upgradeTimeout.TabIndex = 63;
            this.textBox_upgradeTimeout.Text = "180";
            // 
            // label_upgradeTimeout
            // 
            this.label_upgradeTimeout.AutoSize = true;
            this.label_upgradeTimeout.Font = new System.Drawing.Font("宋体", 12F);
            this.label_upgradeTimeout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_upgradeTimeout.Location = new System.Drawing.Point(59, 295);
            this.label_upgradeTimeout.Name = "label_upgradeTimeout";
            this.label_upgradeTimeout.Size = new System.Drawing.Size(166, 24);
            this.label_upgradeTimeout.TabIndex = 62;
            this.label_upgradeTimeout.Text = "升级超时时间:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(407, 240);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 24);
            this.label3.TabIndex = 61;
            this.label3.Text = "台";
            // 
            // textBox_configNum
            // 
            this.textBox_configNum.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_configNum.Location = new System.Drawing.Point(315, 235);
            this.textBox_configNum.Name = "textBox_configNum";
            this.textBox_configNum.Size = new System.Drawing.Size(87, 35);
            this.textBox_configNum.TabIndex = 60;
            this.textBox_configNum.Text = "100";
            // 
            // label_ConfigNum
            // 
            this.label_ConfigNum.AutoSize = true;
            this.label_ConfigNum.Font = new System.Drawing.Font("宋体", 12F);
            this.label_ConfigNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_ConfigNum.Location = new System.Drawing.Point(59, 240);
            this.label_ConfigNum.Name = "label_ConfigNum";
            this.label_ConfigNum.Size = new System.Drawing.Size(142, 24);
            this.label_ConfigNum.TabIndex = 59;
            this.label_ConfigNum.Text = "配置并发数:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(407, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 24);
            this.label5.TabIndex = 58;
            this.label5.Text = "秒";
            // 
            // textBox_configTimeout
            // 
            this.textBox_configTimeout.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_configTimeout.Location = new System.Drawing.Point(315, 185);
            this.textBox_configTimeout.Name = "textBox_configTimeout";
            this.textBox_configTimeout.Size = new System.Drawing.Size(87, 35);
            this.textBox_configTimeout.TabIndex = 57;
            this.textBox_configTimeout.Text = "10";
            // 
            // label_ConfigTimeout
            // 
            this.label_ConfigTimeout.AutoSize = true;
            this.label_ConfigTimeout.Font = new System.Drawing.Font("宋体", 12F);
            this.label_ConfigTimeout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_ConfigTimeout.Location = new System.Drawing.Point(59, 189);
            this.label_ConfigTimeout.Name = "label_ConfigTimeout";
            this.label_ConfigTimeout.Size = new System.Drawing.Size(166, 24);
            this.label_ConfigTimeout.TabIndex = 56;
            this.label_ConfigTimeout.Text = "配置超时时间:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(407, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 24);
            this.label1.TabIndex = 55;
            this.label1.Text = "台";
            // 
            // textBox_scanNum
            // 
            this.textBox_scanNum.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_scanNum.Location = new System.Drawing.Point(315, 132);
            this.textBox_scanNum.Name = "textBox_scanNum";
            this.textBox_scanNum.Size = new System.Drawing.Size(87, 35);
            this.textBox_scanNum.TabIndex = 54;
            this.textBox_scanNum.Text = "100";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(55, 138);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 24);
            this.label2.TabIndex = 53;
            this.label2.Text = "扫描并发数:";
            // 
            // label_second2
            // 
            this.label_second2.AutoSize = true;
            this.label_second2.Font = new System.Drawing.Font("宋体", 12F);
            this.label_second2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_second2.Location = new System.Drawing.Point(407, 84);
            this.label_second2.Name = "label_second2";
            this.label_second2.Size = new System.Drawing.Size(34, 24);
            this.label_second2.TabIndex = 52;
            this.label_second2.Text = "秒";
            // 
            // textBox_scanTimeout
            // 
            this.textBox_scanTimeout.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_scanTimeout.Location = new System.Drawing.Point(315, 79);
            this.textBox_scanTimeout.Name = "textBox_scanTimeout";
            this.textBox_scanTimeout.Size = new System.Drawing.Size(87, 35);
            this.textBox_scanTimeout.TabIndex = 51;
            this.textBox_scanTimeout.Text = "3";
            // 
            // label_scan
            // 
            this.label_scan.AutoSize = true;
            this.label_scan.Font = new System.Drawing.Font("宋体", 12F);
            this.label_scan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_scan.Location = new System.Drawing.Point(59, 84);
            this.label_scan.Name = "label_scan";
            this.label_scan.Size = new System.Drawing.Size(166, 24);
            this.label_scan.TabIndex = 50;
            this.label_scan.Text = "扫描超时时间:";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Cancel.Location = new System.Drawing.Point(1387, 825);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(149, 69);
            this.button_Cancel.TabIndex = 49;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_OK.Location = new System.Drawing.Point(895, 825);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(149, 69);
            this.button_OK.TabIndex = 48;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_second
            // 
            this.label_second.AutoSize = true;
            this.label_second.Font = new System.Drawing.Font("宋体", 12F);
            this.label_second.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_second.Location = new System.Drawing.Point(407, 37);
            this.label_second.Name = "label_second";
            this.label_second.Size = new System.Drawing.Size(34, 24);
            this.label_second.TabIndex = 47;
            this.label_second.Text = "秒";
            // 
            // textBox_monitorInterval
            // 
            this.textBox_monitorInterval.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_monitorInterval.Location = new System.Drawing.Point(315, 27);
            this.textBox_monitorInterval.Name = "textBox_monitorInterval";
            this.textBox_monitorInterval.Size = new System.Drawing.Size(87, 35);
            this.textBox_monitorInterval.TabIndex = 46;
            this.textBox_monitorInterval.Text = "15";
            // 
            // label_monitor
            // 
            this.label_monitor.AutoSize = true;
            this.label_monitor.Font = new System.Drawing.Font("宋体", 12F);
            this.label_monitor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_monitor.Location = new System.Drawing.Point(59, 31);
            this.label_monitor.Name = "label_monitor";
            this.label_monitor.Size = new System.Drawing.Size(166, 24);
            this.label_monitor.TabIndex = 45;
            this.label_monitor.Text = "监控刷新间隔:";
            // 
            // textBox_highTemp
            // 
            this.textBox_highTemp.Font = new System.Drawing.Font("宋体", 12F);
            this.textBox_highTemp.Location = new System.Drawing.Point(553, 549);
            this.textBox_highTemp.Name = "textBox_highTemp";
            this.textBox_highTemp.Size = new System.Drawing.Size(127, 35);
            this.textBox_highTemp.TabIndex = 76;
            this.textBox_highTemp.Text = "90";
            // 
            // OBDERENSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1562, 907);
            this.Controls.Add(this.labelHigher);
            this.Controls.Add(this.dataGridView_minerPower);
            this.Controls.Add(this.checkBox_minerPower);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.dataGridView_minerPasswd);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.checkBox_name);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBox_lowTemp);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox_highTemp);
            this.Controls.Add(this.checkBox_temp);
            this.Controls.Add(this.button_default);
            this.Controls.Add(this.textBox_IP);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox_retry);
            this.Controls.Add(this.label_retryNum);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_upgradeNum);
            this.Controls.Add(this.label_upgradeNum);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textBox_upgradeTimeout);
            this.Controls.Add(this.label_upgradeTimeout);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_configNum);
            this.Controls.Add(this.label_ConfigNum);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox_configTimeout);
            this.Controls.Add(this.label_ConfigTimeout);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_scanNum);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_second2);
            this.Controls.Add(this.textBox_scanTimeout);
            this.Controls.Add(this.label_scan);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_second);
            this.Controls.Add(this.textBox_monitorInterval);
            this.Controls.Add(this.label_monitor);
            this.Margin = new System.Windows.Forms.Padding(48, 31, 48, 31);
            this.Name = "OBDERENSettings";
            this.Text = "设置";
            this.Resize += new System.EventHandler(this.Setting_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_minerPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_minerPasswd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHigher;
        private System.Windows.Forms.DataGridView dataGridView_minerPower;
        private System.Windows.Forms.CheckBox checkBox_minerPower;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DataGridView dataGridView_minerPasswd;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox_name;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBox_lowTemp;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox_temp;
        private System.Windows.Forms.Button button_default;
        private System.Windows.Forms.TextBox textBox_IP;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_retry;
        private System.Windows.Forms.Label label_retryNum;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_upgradeNum;
        private System.Windows.Forms.Label label_upgradeNum;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBox_upgradeTimeout;
        private System.Windows.Forms.Label label_upgradeTimeout;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_configNum;
        private System.Windows.Forms.Label label_ConfigNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_configTimeout;
        private System.Windows.Forms.Label label_ConfigTimeout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_scanNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_second2;
        private System.Windows.Forms.TextBox textBox_scanTimeout;
        private System.Windows.Forms.Label label_scan;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_second;
        private System.Windows.Forms.TextBox textBox_monitorInterval;
        private System.Windows.Forms.Label label_monitor;
        private System.Windows.Forms.TextBox textBox_highTemp;
    }
}
