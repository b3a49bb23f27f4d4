namespace OBDERENTool
{
    partial class BandIP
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_DestIPStart = new System.Windows.Forms.TextBox();
            this.label_DestIPStart = new System.Windows.Forms.Label();
            this.label_SubnetMask = new System.Windows.Forms.Label();
            this.textBox_SubnetMask = new System.Windows.Forms.TextBox();
            this.label_DefGateway = new System.Windows.Forms.Label();
            this.textBox_DefGateway = new System.Windows.Forms.TextBox();
            this.label_DNS = new System.Windows.Forms.Label();
            this.comboBoxNetCardSelect = new System.Windows.Forms.ComboBox();
            this.labelNetCardSelect = new System.Windows.Forms.Label();
            this.button_Export = new System.Windows.Forms.Button();
            this.button_SettingIP = new System.Windows.Forms.Button();
            this.button_StartMonitor = new System.Windows.Forms.Button();
            this.textBox_LastIPSeg = new System.Windows.Forms.TextBox();
            this.label_LocalIP = new System.Windows.Forms.Label();
            this.textBox_LocalIP = new System.Windows.Forms.TextBox();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_Import = new System.Windows.Forms.Button();
            this.comboBox_DNS = new System.Windows.Forms.ComboBox();
            this.dataGridView_IPReportList = new System.Windows.Forms.DataGridView();
            this.button_Delete = new System.Windows.Forms.Button();
            this.label_TimeOut = new System.Windows.Forms.Label();
            this.comboBox_TimeOut = new System.Windows.Forms.ComboBox();
            this.panel_BandIp = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_IPReportList)).BeginInit();
            this.panel_BandIp.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_DestIPStart
            // 
            this.textBox_DestIPStart.Location = new System.Drawing.Point(16, 144);
            this.textBox_DestIPStart.Margin = new System.Windows.Forms.Padding(36, 18, 36, 18);
            this.textBox_DestIPStart.Name = "textBox_DestIPStart";
            this.textBox_DestIPStart.Size = new System.Drawing.Size(130, 28);
            this.textBox_DestIPStart.TabIndex = 18;
            this.textBox_DestIPStart.Text = "192.168.0.";
            // 
            // label_DestIPStart
            // 
            this.label_DestIPStart.AutoSize = true;
            this.label_DestIPStart.Location = new System.Drawing.Point(14, 94);
            this.label_DestIPStart.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.label_DestIPStart.Name = "label_DestIPStart";
            this.label_DestIPStart.Size = new System.Drawing.Size(98, 18);
            this.label_DestIPStart.TabIndex = 17;
            this.label_DestIPStart.Text = "起始目标IP";
            // 
            // label_SubnetMask
            // 
            this.label_SubnetMask.AutoSize = true;
            this.label_SubnetMask.Location = new System.Drawing.Point(196, 94);
            this.label_SubnetMask.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.label_SubnetMask.Name = "label_SubnetMask";
            this.label_SubnetMask.Size = new System.Drawing.Size(80, 18);
            this.label_SubnetMask.TabIndex = 17;
            this.label_SubnetMask.Text = "子网掩码";
            // 
            // textBox_SubnetMask
            // 
            this.textBox_SubnetMask.Location = new System.Drawing.Point(200, 144);
            this.textBox_SubnetMask.Margin = new System.Windows.Forms.Padding(36, 18, 36, 18);
            this.textBox_SubnetMask.Name = "textBox_SubnetMask";
            this.textBox_SubnetMask.Size = new System.Drawing.Size(142, 28);
            this.textBox_SubnetMask.TabIndex = 18;
            this.textBox_SubnetMask.Text = "192.168.0.0";
            // 
            // label_DefGateway
            // 
            this.label_DefGateway.AutoSize = true;
            this.label_DefGateway.Location = new System.Drawing.Point(351, 94);
            this.label_DefGateway.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.label_DefGateway.Name = "label_DefGateway";
            this.label_DefGateway.Size = new System.Drawing.Size(80, 18);
            this.label_DefGateway.TabIndex = 17;
            this.label_DefGateway.Text = "默认网关";
            // 
            // textBox_DefGateway
            // 
            this.textBox_DefGateway.Location = new System.Drawing.Point(354, 146);
            this.textBox_DefGateway.Margin = new System.Windows.Forms.Padding(36, 18, 36, 18);
            this.textBox_DefGateway.Name = "textBox_DefGateway";
            this.textBox_DefGateway.Size = new System.Drawing.Size(151, 28);
            this.textBox_DefGateway.TabIndex = 18;
            this.textBox_DefGateway.Text = "192.168.0.0";
            // 
            // label_DNS
            // 
            this.label_DNS.AutoSize = true;
            this.label_DNS.Location = new System.Drawing.Point(513, 94);
            this.label_DNS.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.label_DNS.Name = "label_DNS";
            this.label_DNS.Size = new System.Drawing.Size(35, 18);
            this.label_DNS.TabIndex = 17;
            this.label_DNS.Text = "DNS";
            // 
            // comboBoxNetCardSelect
            // 
            this.comboBoxNetCardSelect.FormattingEnabled = true;
            this.comboBoxNetCardSelect.Location = new System.Drawing.Point(284, 32);
            this.comboBoxNetCardSelect.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxNetCardSelect.Name = "comboBoxNetCardSelect";
            this.comboBoxNetCardSelect.Size = new System.Drawing.Size(412, 26);
            this.comboBoxNetCardSelect.TabIndex = 20;
            this.comboBoxNetCardSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxNetCard_SelectInexChanged);
            // 
            // labelNetCardSelect
            // 
            this.labelNetCardSelect.Location = new System.Drawing.Point(14, 34);
            this.labelNetCardSelect.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNetCardSelect.Name = "labelNetCardSelect";
            this.labelNetCardSelect.Size = new System.Drawing.Size(262, 36);
            this.labelNetCardSelect.TabIndex = 19;
            this.labelNetCardSelect.Text = "网卡选择：";
            // 
            // button_Export
            // 
            this.button_Export.Font = new System.Drawing.Font("宋体", 9F);
            this.button_Export.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Export.Location = new System.Drawing.Point(1059, 94);
            this.button_Export.Margin = new System.Windows.Forms.Padding(6);
            this.button_Export.Name = "button_Export";
            this.button_Export.Padding = new System.Windows.Forms.Padding(2);
            this.button_Export.Size = new System.Drawing.Size(158, 58);
            this.button_Export.TabIndex = 109;
            this.button_Export.Text = "导出";
            this.button_Export.UseVisualStyleBackColor = true;
            this.button_Export.Click += new System.EventHandler(this.button_Export_Click);
            // 
            // button_SettingIP
            // 
            this.button_SettingIP.Font = new System.Drawing.Font("宋体", 9F);
            this.button_SettingIP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_SettingIP.Location = new System.Drawing.Point(1059, 24);
            this.button_SettingIP.Margin = new System.Windows.Forms.Padding(6);
            this.button_SettingIP.Name = "button_SettingIP";
            this.button_SettingIP.Padding = new System.Windows.Forms.Padding(2);
            this.button_SettingIP.Size = new System.Drawing.Size(158, 58);
            this.button_SettingIP.TabIndex = 108;
            this.button_SettingIP.Text = "配置IP";
            this.button_SettingIP.UseVisualStyleBackColor = true;
            this.button_SettingIP.Click += new System.EventHandler(this.SettingIP_Click);
            // 
            // button_StartMonitor
            // 
            this.button_StartMonitor.Font = new System.Drawing.Font("宋体", 9F);
            this.button_StartMonitor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_StartMonitor.Location = new System.Drawing.Point(868, 24);
            this.button_StartMonitor.Margin = new System.Windows.Forms.Padding(6);
            this.button_StartMonitor.Name = "button_StartMonitor";
            this.button_StartMonitor.Padding = new System.Windows.Forms.Padding(2);
            this.button_StartMonitor.Size = new System.Drawing.Size(158, 58);
            this.button_StartMonitor.TabIndex = 107;
            this.button_StartMonitor.Text = "开始监听";
            this.button_StartMonitor.UseVisualStyleBackColor = true;
            this.button_StartMonitor.Click += new System.EventHandler(this.StartMonitorClick);
            // 
            // textBox_LastIPSeg
            // 
            this.textBox_LastIPSeg.Location = new System.Drawing.Point(153, 146);
            this.textBox_LastIPSeg.Margin = new System.Windows.Forms.Padding(36, 18, 36, 18);
            this.textBox_LastIPSeg.Name = "textBox_LastIPSeg";
            this.textBox_LastIPSeg.Size = new System.Drawing.Size(37, 28);
            this.textBox_LastIPSeg.TabIndex = 18;
            this.textBox_LastIPSeg.Text = "0";
            this.textBox_LastIPSeg.TextChanged += new System.EventHandler(this.LastIPSeg_TextChanged);
            // 
            // label_LocalIP
            // 
            this.label_LocalIP.AutoSize = true;
            this.label_LocalIP.Location = new System.Drawing.Point(700, 94);
            this.label_LocalIP.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.label_LocalIP.Name = "label_LocalIP";
            this.label_LocalIP.Size = new System.Drawing.Size(62, 18);
            this.label_LocalIP.TabIndex = 17;
            this.label_LocalIP.Text = "本机IP";
            // 
            // textBox_LocalIP
            // 
            this.textBox_LocalIP.Location = new System.Drawing.Point(704, 144);
            this.textBox_LocalIP.Margin = new System.Windows.Forms.Padding(36, 18, 36, 18);
            this.textBox_LocalIP.Name = "textBox_LocalIP";
            this.textBox_LocalIP.ReadOnly = true;
            this.textBox_LocalIP.Size = new System.Drawing.Size(150, 28);
            this.textBox_LocalIP.TabIndex = 18;
            this.textBox_LocalIP.Text = "192.168.0.0";
            // 
            // button_Add
            // 
            this.button_Add.Font = new System.Drawing.Font("宋体", 12F);
            this.button_Add.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Add.Location = new System.Drawing.Point(14, 196);
            this.button_Add.Margin = new System.Windows.Forms.Padding(6);
            this.button_Add.Name = "button_Add";
            this.button_Add.Padding = new System.Windows.Forms.Padding(2);
            this.button_Add.Size = new System.Drawing.Size(62, 58);
            this.button_Add.TabIndex = 108;
            this.button_Add.Text = "+";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Import
            // 
            this.button_Import.Font = new System.Drawing.Font("宋体", 9F);
            this.button_Import.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Import.Location = new System.Drawing.Point(868, 94);
            this.button_Import.Margin = new System.Windows.Forms.Padding(6);
            this.button_Import.Name = "button_Import";
            this.button_Import.Padding = new System.Windows.Forms.Padding(2);
            this.button_Import.Size = new System.Drawing.Size(158, 58);
            this.button_Import.TabIndex = 109;
            this.button_Import.Text = "导入";
            this.button_Import.UseVisualStyleBackColor = true;
            this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
            // 
            // comboBox_DNS
            // 
            this.comboBox_DNS.FormattingEnabled = true;
            this.comboBox_DNS.Location = new System.Drawing.Point(516, 147);
            this.comboBox_DNS.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_DNS.Name = "comboBox_DNS";
            this.comboBox_DNS.Size = new System.Drawing.Size(180, 26);
            this.comboBox_DNS.TabIndex = 110;
            this.comboBox_DNS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_DNS_KeyDown);
            // 
            // dataGridView_IPReportList
            // 
            this.dataGridView_IPReportList.AllowUserToAddRows = false;
            this.dataGridView_IPReportList.AllowUserToDeleteRows = false;
            this.dataGridView_IPReportList.BackgroundColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView_IPReportList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_IPReportList.Location = new System.Drawing.Point(6, 266);
            this.dataGridView_IPReportList.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridView_IPReportList.Name = "dataGridView_IPReportList";
            this.dataGridView_IPReportList.RowHeadersWidth = 62;
            this.dataGridView_IPReportList.RowTemplate.Height = 30;
            this.dataGridView_IPReportList.Size = new System.Drawing.Size(1210, 404);
            this.dataGridView_IPReportList.TabIndex = 111;
            this.dataGridView_IPReportList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_IPReport_CellMouseClick);
            // 
            // button_Delete
            // 
            this.button_Delete.Font = new System.Drawing.Font("宋体", 12F);
            this.button_Delete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Delete.Location = new System.Drawing.Point(87, 196);
            this.button_Delete.Margin = new System.Windows.Forms.Padding(6);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Padding = new System.Windows.Forms.Padding(2);
            this.button_Delete.Size = new System.Drawing.Size(62, 58);
            this.button_Delete.TabIndex = 108;
            this.button_Delete.Text = "-";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // label_TimeOut
            // 
            this.label_TimeOut.AutoSize = true;
            this.label_TimeOut.Font = new System.Drawing.Font("宋体", 12F);
            this.label_TimeOut.Location = new System.Drawing.Point(900, 218);
            this.label_TimeOut.Margin = new System.Windows.Forms.Padding(48, 0, 48, 0);
            this.label_TimeOut.Name = "label_TimeOut";
            this.label_TimeOut.Size = new System.Drawing.Size(118, 24);
            this.label_TimeOut.TabIndex = 112;
            this.label_TimeOut.Text = "超时时间:";
            // 
            // comboBox_TimeOut
            // 
            this.comboBox_TimeOut.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox_TimeOut.FormattingEnabled = true;
            this.comboBox_TimeOut.Location = new System.Drawing.Point(1058, 207);
            this.comboBox_TimeOut.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox_TimeOut.Name = "comboBox_TimeOut";
            this.comboBox_TimeOut.Size = new System.Drawing.Size(157, 34);
            this.comboBox_TimeOut.TabIndex = 113;
            this.comboBox_TimeOut.TextChanged += new System.EventHandler(this.comboBox_TimeOut_TextChange);
            // 
            // panel_BandIp
            // 
            this.panel_BandIp.Controls.Add(this.dataGridView_IPReportList);
            this.panel_BandIp.Controls.Add(this.comboBox_TimeOut);
            this.panel_BandIp.Controls.Add(this.comboBoxNetCardSelect);
            this.panel_BandIp.Controls.Add(this.label_TimeOut);
            this.panel_BandIp.Controls.Add(this.label_DestIPStart);
            this.panel_BandIp.Controls.Add(this.comboBox_DNS);
            this.panel_BandIp.Controls.Add(this.textBox_DestIPStart);
            this.panel_BandIp.Controls.Add(this.button_Import);
            this.panel_BandIp.Controls.Add(this.textBox_LastIPSeg);
            this.panel_BandIp.Controls.Add(this.button_Export);
            this.panel_BandIp.Controls.Add(this.label_SubnetMask);
            this.panel_BandIp.Controls.Add(this.button_Delete);
            this.panel_BandIp.Controls.Add(this.label_DefGateway);
            this.panel_BandIp.Controls.Add(this.button_Add);
            this.panel_BandIp.Controls.Add(this.label_DNS);
            this.panel_BandIp.Controls.Add(this.button_SettingIP);
            this.panel_BandIp.Controls.Add(this.label_LocalIP);
            this.panel_BandIp.Controls.Add(this.button_StartMonitor);
            this.panel_BandIp.Controls.Add(this.textBox_SubnetMask);
            this.panel_BandIp.Controls.Add(this.textBox_DefGateway);
            this.panel_BandIp.Controls.Add(this.labelNetCardSelect);
            this.panel_BandIp.Controls.Add(this.textBox_LocalIP);
            this.panel_BandIp.Location = new System.Drawing.Point(12, 12);
            this.panel_BandIp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_BandIp.Name = "panel_BandIp";
            this.panel_BandIp.Size = new System.Drawing.Size(1322, 717);
            this.panel_BandIp.TabIndex = 114;
            // 
            // BandIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1466, 956);
            this.Controls.Add(this.panel_BandIp);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "BandIP";
            this.Text = "BandIP";
            this.Resize += new System.EventHandler(this.BandIP_Resize);
            this.Load += new System.EventHandler(this.BandIP_load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_IPReportList)).EndInit();
            this.panel_BandIp.ResumeLayout(false);
            this.panel_BandIp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox textBox_DestIPStart;
        private System.Windows.Forms.Label label_DestIPStart;
        private System.Windows.Forms.Label label_SubnetMask;
        private System.Windows.Forms.TextBox textBox_SubnetMask;
        private System.Windows.Forms.Label label_DefGateway;
        private System.Windows.Forms.TextBox textBox_DefGateway;
        private System.Windows.Forms.Label label_DNS;
        private System.Windows.Forms.ComboBox comboBoxNetCardSelect;
        private System.Windows.Forms.Label labelNetCardSelect;
        private System.Windows.Forms.Button button_Export;
        private System.Windows.Forms.Button button_SettingIP;
        private System.Windows.Forms.Button button_StartMonitor;
        private System.Windows.Forms.TextBox textBox_LastIPSeg;
        private System.Windows.Forms.Label label_LocalIP;
        private System.Windows.Forms.TextBox textBox_LocalIP;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.Button button_Import;
        private System.Windows.Forms.ComboBox comboBox_DNS;
        private System.Windows.Forms.DataGridView dataGridView_IPReportList;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.Label label_TimeOut;
        private System.Windows.Forms.ComboBox comboBox_TimeOut;
        private System.Windows.Forms.Panel panel_BandIp;
    }
}
