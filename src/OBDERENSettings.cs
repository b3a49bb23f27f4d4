/*
 * Shows a settings dialog that fills its text boxes, two bound grids and two highlight checkboxes
 * from constructor arguments, gives every caption English or Chinese text, and writes edited
 * values back to the owning main form. The OK handler parses each text box as an unsigned integer
 * into the owner's fields. The checkbox handlers change the owner's highlight flags as soon as
 * they are toggled. Layout scaling works in two passes: setTag stores each control's starting
 * geometry and font size in its Tag, and on the first resize setControls multiplies those stored
 * values by the ratio of the current form size to the starting size.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace OBDERENTool
{
    public partial class OBDERENSettings : Form
    {
        /// <summary>
        /// Set true in the constructor and cleared by the first Resize, so the proportional rescale
        /// in ReWinformLayout runs once; later resizes leave the controls as they are.
        /// </summary>
        private bool bIsFirst;
        /// <summary>
        /// Form width and height captured in the constructor before ReFormWindowState maximizes the
        /// window; they are the denominators of the scale ratios in ReWinformLayout.
        /// </summary>
        float x;
        float y;

        /// <summary>
        /// Replaces each caption with English text and switches fonts to Calibri; text boxes get
        /// only the font, since their text holds values. OK and Cancel use 9-point while everything
        /// else is 12-point, as in the Chinese branch.
        /// </summary>
        private void LanguageInit_enUs()
        {
            this.Text = "Settings";
            label_monitor.Font = new System.Drawing.Font("Calibri", 12F);
            label_monitor.Text = "MonitorInterval:";
            textBox_monitorInterval.Font = new System.Drawing.Font("Calibri", 12F);
            label_second.Font = new System.Drawing.Font("Calibri", 12F);
            label_second.Text = "seconds";
            label_scan.Font = new System.Drawing.Font("Calibri", 12F);
            label_scan.Text = "ScanTimeout:";
            textBox_scanTimeout.Font = new System.Drawing.Font("Calibri", 12F);

            label_second2.Font = new System.Drawing.Font("Calibri", 12F);
            label_second2.Text = "seconds";
            label2.Font = new System.Drawing.Font("Calibri", 12F);
            label2.Text = "ScanNum:";
            textBox_scanNum.Font = new System.Drawing.Font("Calibri", 12F);
            label1.Font = new System.Drawing.Font("Calibri", 12F);
            label1.Text = "units";
            label_ConfigTimeout.Font = new System.Drawing.Font("Calibri", 12F);
            label_ConfigTimeout.Text = "ConfigTimeout:";
            textBox_configTimeout.Font = new System.Drawing.Font("Calibri", 12F);
            label5.Font = new System.Drawing.Font("Calibri", 12F);
            label5.Text = "seconds";
            label_ConfigNum.Font = new System.Drawing.Font("Calibri", 12F);
            label_ConfigNum.Text = "ConfigNum:";

            textBox_configNum.Font = new System.Drawing.Font("Calibri", 12F);
            label3.Font = new System.Drawing.Font("Calibri", 12F);
            label3.Text = "units";
            label_upgradeTimeout.Font = new System.Drawing.Font("Calibri", 12F);
            label_upgradeTimeout.Text = "UpgradeTimeout:";

            textBox_upgradeTimeout.Font = new System.Drawing.Font("Calibri", 12F);
            label9.Font = new System.Drawing.Font("Calibri", 12F);
            label9.Text = "seconds";
            label_upgradeNum.Font = new System.Drawing.Font("Calibri", 12F);
            label_upgradeNum.Text = "UpgradeNum:";

            textBox_upgradeNum.Font = new System.Drawing.Font("Calibri", 12F);
            label7.Font = new System.Drawing.Font("Calibri", 12F);
            label7.Text = "units";
            label_retryNum.Font = new System.Drawing.Font("Calibri", 12F);
            label_retryNum.Text = "RetryNum:";

            textBox_retry.Font = new System.Drawing.Font("Calibri", 12F);
            label4.Font = new System.Drawing.Font("Calibri", 12F);
            label4.Text = "times";

            label12.Font = new System.Drawing.Font("Calibri", 12F);
            label12.Text = "Use IP address last";

            textBox_IP.Font = new System.Drawing.Font("Calibri", 12F);
            label11.Font = new System.Drawing.Font("Calibri", 12F);
            label11.Text = "segments as miner account postfix";

            checkBox_temp.Font = new System.Drawing.Font("Calibri", 12F);
            checkBox_temp.Text = "Mark Red Temp:";
            checkBox_temp.Font = new System.Drawing.Font("Calibri", 12F);


            label6.Font = new System.Drawing.Font("Calibri", 12F);
            label6.Text = "degree";

            labelHigher.Font = new System.Drawing.Font("Calibri", 12F);
            labelHigher.Text = "higher than";

            label10.Font = new System.Drawing.Font("Calibri", 12F);
            label10.Text = "lower than";

            textBox_highTemp.Font = new System.Drawing.Font("Calibri", 12F);
            textBox_lowTemp.Font = new System.Drawing.Font("Calibri", 12F);

            label8.Font = new System.Drawing.Font("Calibri", 12F);
            label8.Text = "degree";

            checkBox_name.Font = new System.Drawing.Font("Calibri", 12F);
            checkBox_name.Text = "Mark red when miner and IP don't match";

            checkBox1.Font = new System.Drawing.Font("Calibri", 12F);
            checkBox1.Text = "When openminer control panel";
            button_default.Font = new System.Drawing.Font("Calibri", 12F);
            button_default.Text = "Default";
            
            label13.Font = new System.Drawing.Font("Calibri", 12F);
            label13.Text = "Miner Login Password：";
            label14.Font = new System.Drawing.Font("Calibri", 12F);
            label14.Text = "Note: this tool won't save password due to security.";
            checkBox_minerPower.Font = new System.Drawing.Font("Calibri", 12F);
            checkBox_minerPower.Text = "Mark red when real time hash rate is too low";

            button_OK.Font = new System.Drawing.Font("Calibri", 9F);
            button_OK.Text = "Yes";
            button_Cancel.Font = new System.Drawing.Font("Calibri", 9F);
            button_Cancel.Text = "No";
        }

        /// <summary>
        /// Sets the same Chinese captions and 宋体 fonts the designer uses, so calling it after
        /// LanguageInit_enUs on the same instance restores the Chinese layout.
        /// </summary>
        private void LanguageInit_zhCN()
        {
            this.Text = "设置";
            label_monitor.Font = new System.Drawing.Font("宋体", 12F);
            label_monitor.Text = "监控刷新间隔:";
            textBox_monitorInterval.Font = new System.Drawing.Font("宋体", 12F);
            label_second.Font = new System.Drawing.Font("宋体", 12F);
            label_second.Text = "秒";
            label_scan.Font = new System.Drawing.Font("宋体", 12F);
            label_scan.Text = "扫描超时时间:";
            textBox_scanTimeout.Font = new System.Drawing.Font("宋体", 12F);

            label_second2.Font = new System.Drawing.Font("宋体", 12F);
            label_second2.Text = "秒";
            label2.Font = new System.Drawing.Font("宋体", 12F);
            label2.Text = "扫描并发数:";
            textBox_scanNum.Font = new System.Drawing.Font("宋体", 12F);
            label1.Font = new System.Drawing.Font("宋体", 12F);
            label1.Text = "台";
            label_ConfigTimeout.Font = new System.Drawing.Font("宋体", 12F);
            label_ConfigTimeout.Text = "配置超时时间:";
            textBox_configTimeout.Font = new System.Drawing.Font("宋体", 12F);
            label5.Font = new System.Drawing.Font("宋体", 12F);
            label5.Text = "秒";
            label_ConfigNum.Font = new System.Drawing.Font("宋体", 12F);
            label_ConfigNum.Text = "配置并发数:";

            textBox_configNum.Font = new System.Drawing.Font("宋体", 12F);
            label3.Font = new System.Drawing.Font("宋体", 12F);
            label3.Text = "台";
            label_upgradeTimeout.Font = new System.Drawing.Font("宋体", 12F);
            label_upgradeTimeout.Text = "升级超时时间:";

            textBox_upgradeTimeout.Font = new System.Drawing.Font("宋体", 12F);
            label9.Font = new System.Drawing.Font("宋体", 12F);
            label9.Text = "秒";
            label_upgradeNum.Font = new System.Drawing.Font("宋体", 12F);
            label_upgradeNum.Text = "升级并发数:";

            textBox_upgradeNum.Font = new System.Drawing.Font("宋体", 12F);
            label7.Font = new System.Drawing.Font("宋体", 12F);
            label7.Text = "台";
            label_retryNum.Font = new System.Drawing.Font("宋体", 12F);
            label_retryNum.Text = "失败时自动重试:";

            textBox_retry.Font = new System.Drawing.Font("宋体", 12F);
            label4.Font = new System.Drawing.Font("宋体", 12F);
            label4.Text = "次";

            label12.Font = new System.Drawing.Font("宋体", 12F);
            label12.Text = "使用IP地址的后";

            textBox_IP.Font = new System.Drawing.Font("宋体", 12F);
            label11.Font = new System.Drawing.Font("宋体", 12F);
            label11.Text = "段作为矿机名后缀。";

            checkBox_temp.Font = new System.Drawing.Font("宋体", 12F);
            checkBox_temp.Text = "温度异常标红:";
            checkBox_temp.Font = new System.Drawing.Font("宋体", 12F);


            label6.Font = new System.Drawing.Font("宋体", 12F);
            label6.Text = "度";

            labelHigher.Font = new System.Drawing.Font("宋体", 12F);
            labelHigher.Text = "高于";

            label10.Font = new System.Drawing.Font("宋体", 12F);
            label10.Text = "或低于";

            textBox_highTemp.Font = new System.Drawing.Font("宋体", 12F);
            textBox_lowTemp.Font = new System.Drawing.Font("宋体", 12F);

            label8.Font = new System.Drawing.Font("宋体", 12F);
            label8.Text = "度";

            checkBox_name.Font = new System.Drawing.Font("宋体", 12F);
            checkBox_name.Text = "矿机名与矿机IP不匹配标红";

            checkBox1.Font = new System.Drawing.Font("宋体", 12F);
            checkBox1.Text = "打开矿机控制面板时附带密码（如果从该工具打开矿机控制面板时得到空白页，请取消勾选此项）";
            button_default.Font = new System.Drawing.Font("宋体", 12F);
            button_default.Text = "恢复默认";

            label13.Font = new System.Drawing.Font("宋体", 12F);
            label13.Text = "矿机登录密码：";
            label14.Font = new System.Drawing.Font("宋体", 12F);
            label14.Text = "提醒：为了保证安全，批量工具在退出后不会保存矿机密码。";
            checkBox_minerPower.Font = new System.Drawing.Font("宋体", 12F);
            checkBox_minerPower.Text = "算力过低标红: ";

            button_OK.Font = new System.Drawing.Font("宋体", 9F);
            button_OK.Text = "确定";
            button_Cancel.Font = new System.Drawing.Font("宋体", 9F);
            button_Cancel.Text = "取消";
        }
     
        /// <summary>
        /// Entry 0 of the supported-language list selects English; any other value falls through to
        /// the Chinese captions.
        /// </summary>
        private void LanguageInit(string strLanguage)
        {
            if (strLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                LanguageInit_enUs();
                return;
            }
            LanguageInit_zhCN();
        }
          
        /// <summary>
        /// English header texts assigned by column position to the password grid; the third entry
        /// lines up with column index 2, the column dataGridView_CellFormatting masks.
        /// </summary>
        string[] m_strPassEN = new string[3] { "Model", "User", "Password" };
        /// <summary>
        /// English header texts assigned by column position to the hash-rate grid.
        /// </summary>
        string[] m_strPowerEN = new string[2] { "Model", "Hashrate(MH/s)" };

        public OBDERENSettings(uint monitorInterval, uint scanTimeout, uint scanNum, uint configTimeout, uint configNum,
                           uint upgradeTimeout, uint upgradeNum, uint retryNum, uint ipPostfix, uint tempHigh, uint tempLow,
                           BindingList<minerConfigSetting> minerConfigList, BindingList<minerPowerSetting> minerPowerList
                           , bool bMinerPowerRed, bool bMinerTempRed)
        {
            // Controls must exist before LanguageInit sets their fonts and captions, and the
            // numeric texts below then replace the designer's sample values, so this order
            // matters.
            InitializeComponent();
            LanguageInit(OBDERENTool.CurLanguage);

            bIsFirst = true;
            // Each unsigned value is shown as plain decimal text; button_OK_Click parses the same
            // boxes back with Convert.ToUInt32, so an unedited round trip keeps every value.
            this.textBox_monitorInterval.Text = System.Convert.ToString(monitorInterval);
            this.textBox_scanTimeout.Text = System.Convert.ToString(scanTimeout);
            this.textBox_scanNum.Text = System.Convert.ToString(scanNum);
            this.textBox_configTimeout.Text = System.Convert.ToString(configTimeout);
            this.textBox_configNum.Text = System.Convert.ToString(configNum);
            this.textBox_upgradeTimeout.Text = System.Convert.ToString(upgradeTimeout);
            this.textBox_upgradeNum.Text = System.Convert.ToString(upgradeNum);
            this.textBox_retry.Text = System.Convert.ToString(retryNum);
            this.textBox_IP.Text = System.Convert.ToString(ipPostfix);
            this.textBox_highTemp.Text = System.Convert.ToString(tempHigh);
            this.textBox_lowTemp.Text = System.Convert.ToString(tempLow);
            
            this.dataGridView_minerPasswd.GridColor = System.Drawing.Color.Black;
            this.dataGridView_minerPasswd.RowHeadersVisible = false;
            this.dataGridView_minerPasswd.DataSource = minerConfigList;
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                // Headers are renamed by position, so this loop expects no more generated columns
                // than m_strPassEN has entries.
                for (int i = 0; i < this.dataGridView_minerPasswd.Columns.Count; i++)
                {
                    this.dataGridView_minerPasswd.Columns[i].HeaderCell.Value = m_strPassEN[i];
                }
            }

            // Owner is still null while the constructor runs, so the CheckedChanged handlers
            // raised when these become true return at their null check and leave the main form's
            // flags unchanged.
            this.checkBox_minerPower.Checked = bMinerPowerRed;
            this.checkBox_temp.Checked = bMinerTempRed;
            



            this.dataGridView_minerPower.GridColor = System.Drawing.Color.Black;
            this.dataGridView_minerPower.RowHeadersVisible = false;
            this.dataGridView_minerPower.DataSource = minerPowerList;
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                for (int i = 0; i < this.dataGridView_minerPower.Columns.Count; i++)
                {
                    this.dataGridView_minerPower.Columns[i].HeaderCell.Value = m_strPowerEN[i];
                }
            }
            
            // Size and every control's geometry are recorded before ReFormWindowState changes the
            // form's size, because the Resize that change can raise reads x, y and the tags.
            try
            {
                x = this.Width;
                y = this.Height;
                setTag(this);
            }
            catch (System.Exception exp)
            {
                // Any exception from this block is reported with the same width-limit message that
                // Setting_Resize uses.
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
                }
            }
            this.ReFormWindowState();
        }

        /// <summary>
        /// Maximizes the dialog and then sets its bounds to the primary screen's working area,
        /// which leaves out the taskbar; Setting_Resize compares this new size with x and y.
        /// </summary>
        private void ReFormWindowState()
        {
            this.WindowState = FormWindowState.Maximized;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            
            System.Drawing.Rectangle ScreenArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            Bounds = ScreenArea;
        }

        /// <summary>
        /// Parses all eleven boxes in a fixed order straight into the owner's fields; the dialog
        /// closes only if every parse succeeds.
        /// </summary>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // Assumes the dialog was shown with an OBDERENTool owner.
            OBDERENTool obderen = (OBDERENTool)this.Owner;
            try
            {
                // Convert.ToUInt32 throws for text that is not a whole number, for negatives and
                // for values above 4294967295; fields assigned before the failing box already hold
                // their new values on the owner, and the rest keep their old ones.
                obderen.m_monitorInterval = System.Convert.ToUInt32(this.textBox_monitorInterval.Text);
                obderen.m_scanTimeout = System.Convert.ToUInt32(this.textBox_scanTimeout.Text);
                obderen.m_scanThreadNum = System.Convert.ToUInt32(this.textBox_scanNum.Text);
                obderen.m_configTimeout = System.Convert.ToUInt32(this.textBox_configTimeout.Text);
                obderen.m_configThreadNum = System.Convert.ToUInt32(this.textBox_configNum.Text);
                obderen.m_upgradeTimeout = System.Convert.ToUInt32(this.textBox_upgradeTimeout.Text);
                obderen.m_upgradeThreadNum = System.Convert.ToUInt32(this.textBox_upgradeNum.Text);
                obderen.m_ipPostfix = System.Convert.ToUInt32(this.textBox_IP.Text);
                obderen.m_tempHigh = System.Convert.ToUInt32(this.textBox_highTemp.Text);
                obderen.m_tempLow = System.Convert.ToUInt32(this.textBox_lowTemp.Text);
                obderen.m_scanAutoRetryTimes = System.Convert.ToUInt32(this.textBox_retry.Text);
            }
            catch (System.Exception exp)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "Illegal input exists ", "Please check the inputs", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "存在非法输入", "请检查输入", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
                }
                // Returning without Close keeps the dialog open so the entries can be corrected.
                return;
            }
            Close();
        }

        /// <summary>
        /// Removes the saved ini file beside the executable, calls setDefaultValues on the owner,
        /// then copies eight of the owner's fields back into the boxes.
        /// </summary>
        private void button_default_Click(object sender, System.EventArgs e)
        {
            // The file name is joined to the startup folder with a backslash; Delete runs only
            // when the file exists.
            string strConfigFile = System.Windows.Forms.Application.StartupPath + @"\" + "QualaVia.ini";
            if (File.Exists(strConfigFile))
            {
                File.Delete(strConfigFile);
            }
            OBDERENTool obderen = (OBDERENTool)this.Owner;
            obderen.setDefaultValues();
            // Only the timing, concurrency and retry boxes are refilled here; the IP postfix and
            // temperature boxes keep the text they already show.
            this.textBox_monitorInterval.Text = System.Convert.ToString(obderen.m_monitorInterval);
            this.textBox_scanTimeout.Text = System.Convert.ToString(obderen.m_scanTimeout);
            this.textBox_scanNum.Text = System.Convert.ToString(obderen.m_scanThreadNum);
            this.textBox_configTimeout.Text = System.Convert.ToString(obderen.m_configTimeout);
            this.textBox_configNum.Text = System.Convert.ToString(obderen.m_configThreadNum);
            this.textBox_upgradeTimeout.Text = System.Convert.ToString(obderen.m_upgradeTimeout);
            this.textBox_upgradeNum.Text = System.Convert.ToString(obderen.m_upgradeThreadNum);
            this.textBox_retry.Text = System.Convert.ToString(obderen.m_scanAutoRetryTimes);
        }

        /// <summary>
        /// Masks the password grid for display only: the formatted text is replaced and the cell's
        /// bound value is left as is. For example, a value "abc" in column index 2 is drawn as
        /// "***"; null and zero-length values are not touched.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 2 && e.Value != null)
            {
                if (e.Value.ToString().Length > 0)
                {
                    e.Value = new string('*', e.Value.ToString().Length);
                }
            }
        }

        /// <summary>
        /// Writes the flag to the owner at once, so Cancel does not undo it; with no owner, as
        /// during construction, it does nothing.
        /// </summary>
        private void checkBox_minerPower_CheckedChanged(object sender, System.EventArgs e)
        {
            OBDERENTool mainForm = (OBDERENTool)this.Owner;
            if (mainForm == null)
            {
                return;
            }
            if (checkBox_minerPower.Checked)
            {
                mainForm.m_bMinerPowerRed = true;
            }
            else
            {
                mainForm.m_bMinerPowerRed = false;
            }
        }

        /// <summary>
        /// Same immediate write to the owner as the hash-rate checkbox, here for the temperature
        /// highlight flag.
        /// </summary>
        private void checkBox_temp_CheckedChanged(object sender, System.EventArgs e)
        {
            OBDERENTool mainForm = (OBDERENTool)this.Owner;
            if (mainForm == null)
            {
                return;
            }
            if (checkBox_temp.Checked)
            {
                mainForm.m_bMinerTempRed = true;
            }
            else
            {
                mainForm.m_bMinerTempRed = false;
            }
        }
           
        /// <summary>
        /// Walks the control tree depth-first and stores width, height, left, top and font size in
        /// each Tag as one semicolon-separated string. For example, a box 87 wide and 35 high at
        /// (315, 79) with a 12-point font gets the tag "87;35;315;79;12".
        /// </summary>
        private void setTag(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // This replaces any Tag already set on the control; setControls reads the five
                // fields by position, so this order must match its indexes 0 to 4.
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                    setTag(con);
            }
        }

        /// <summary>
        /// 根据窗体大小调整控件大小 
        /// </summary>
        private void setControls(float newx, float newy, Control cons)
        {
            // Each tagged control is recomputed from its stored starting values, not its current
            // size, so repeated calls with the same ratios give the same result instead of
            // compounding.
            foreach (Control con in cons.Controls)
            {
                // Controls without a Tag, such as any added after setTag ran, are skipped together
                // with all their children.
                if (con.Tag != null)
                {
                    string[] mytag = con.Tag.ToString().Split(new char[] { ';' });
                    int maxWidth = 8388607;
                    // Each product is rounded by Convert.ToInt32 and compared with 8388607; above
                    // that threshold the property is set to 8388000. Convert.ToInt32 throws when
                    // the product is outside the Int32 range, and Setting_Resize catches that.
                    // Example: a stored width of 87 with newx 1.2 gives 104.4, which rounds to
                    // 104.
                    if (System.Convert.ToInt32((System.Convert.ToSingle(mytag[0]) * newx)) > maxWidth)
                    {
                        con.Width = 8388000;
                    }
                    else
                    {
                        con.Width = System.Convert.ToInt32((System.Convert.ToSingle(mytag[0]) * newx));
                    }
                    
                    if (System.Convert.ToInt32((System.Convert.ToSingle(mytag[1]) * newy)) > maxWidth)
                    {
                        con.Height = 8388000;
                    }
                    else
                    {
                        con.Height = System.Convert.ToInt32((System.Convert.ToSingle(mytag[1]) * newy));
                    }
                    if (System.Convert.ToInt32((System.Convert.ToSingle(mytag[2]) * newx)) > maxWidth)
                    {
                        con.Left = 8388000;
                    }
                    else
                    {
                        // Position uses the same ratios as size, so a control at left 315 moves to
                        // 378 when newx is 1.2.
                        con.Left = System.Convert.ToInt32((System.Convert.ToSingle(mytag[2]) * newx));
                    }
                    if (System.Convert.ToInt32((System.Convert.ToSingle(mytag[3]) * newy)) > maxWidth)
                    {
                        con.Top = 8388000;
                    }
                    else
                    {
                        con.Top = System.Convert.ToInt32((System.Convert.ToSingle(mytag[3]) * newy));
                    }
                    // Font size scales with the vertical ratio only; with newy 1.5 a 12-point font
                    // becomes 18-point.
                    float theSize = System.Convert.ToSingle(mytag[4]) * newy;
                    // The Font constructor rejects sizes that are not positive, so a zero or
                    // negative ratio leaves the current font in place.
                    if (theSize > 0)
                    {
                        con.Font = new System.Drawing.Font(con.Font.Name, theSize, con.Font.Style, con.Font.Unit);
                    }
                    con.Focus();
                    // Children get the same ratios as their parent, so nested controls scale
                    // relative to the whole form rather than to their container.
                    if (con.Controls.Count > 0)
                    {
                        setControls(newx, newy, con);
                    }
                }
            }
        }

        private void ReWinformLayout()
        {
            // The ratios are the current size divided by the size captured in the constructor; for
            // example, x of 1600 and a new width of 1920 give newx 1.2.
            float newx = this.Width / this.x;
            float newy = this.Height / this.y;
            setControls(newx, newy, this);
        }

        private void Setting_Resize(object sender, System.EventArgs e)
        {
            // Reports any exception from scaling with the width-limit message instead of letting
            // it leave the event handler.
            try
            {
                if (bIsFirst)
                {
                    // The flag is cleared before the rescale, so even if scaling throws, later
                    // resizes do not try it again.
                    bIsFirst = false;
                    ReWinformLayout();
                }
            }
            catch (System.Exception exp)
            {
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
                }
            }
        }
    }



}
