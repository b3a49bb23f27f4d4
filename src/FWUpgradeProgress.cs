/*
 * Shows a progress dialog for a batch firmware upgrade. The constructor sets the bar's maximum to
 * the number of devices. Each updateProgress call advances the bar by one, counts a success or a
 * failure, rewrites the label with a percentage and the counts, and pushes the counts to the
 * parent OBDERENTool form. Texts and fonts follow OBDERENTool.CurLanguage, and after that language
 * setup the constructor records each control's size, position and font size in its Tag. On the
 * first Resize event those records are scaled by the ratio of the new form size to the initial
 * one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBDERENTool
{
    public partial class FWUpgradeProgress : Form
    {
        /// <summary>
        /// Receives the running counts on every updateProgress call, which dereferences it, so it
        /// must be set before the first update.
        /// </summary>
        private OBDERENTool m_parentForm = null;
        /// <summary>
        /// m_total is both the bar maximum and the divisor of the percentage shown in the label.
        /// </summary>
        private int m_total = 0;
        private int m_success = 0;
        private int m_fail = 0;

        /// <summary>
        /// Set in the constructor and cleared by the first Resize event, so the scaling layout runs
        /// at most once per dialog.
        /// </summary>
        private bool bIsFirst = false;
        /// <summary>
        /// x and y keep the size measured after language setup; ReWinformLayout divides the current
        /// size by them.
        /// </summary>
        private readonly float x;    // 定义当前窗体的宽度
        private readonly float y;    // 定义当前窗体的高度

        /// <summary>
        ///  固件升级中界面基于选择语言进行初始化
        /// </summary>
        private void LanguageInit_enUs()
        {
            this.Text = "FW upgrade";

            label_FWUpgrade.Font = new Font("Calibri", 14);
            label_FWUpgrade.Text = "FW upgrade in progress:";

            button_OK.Font = new Font("Calibri", 14);
            button_OK.Text = "YES";
        }

        private void LanguageInit_zhCN()
        {
            this.Text = "固件升级中";

            label_FWUpgrade.Font = new Font("宋体", 14);
            label_FWUpgrade.Text = "固件升级中：";

            button_OK.Font = new Font("Calibri", 14);
            button_OK.Text = "确认";
        }

        private void LanguageInit(string strLanguage)
        {
            // Index 0 of Language.m_astrSupportLanguage selects English; any other value,
            // including one not in the list, falls through to Chinese.
            if (strLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                LanguageInit_enUs();
            }
            else
            {
                LanguageInit_zhCN();
            }

        }

        public FWUpgradeProgress(int total,OBDERENTool parentForm)
        {
            this.m_parentForm = parentForm;
            InitializeComponent();

            // 重新布局初始化
            bIsFirst = true;
            // Without a control box the title bar has no close button; button_OK, hidden in the
            // designer and carrying DialogResult.OK, is revealed by updateProgress once the bar is
            // full.
            ControlBox = false;
            m_total = total;
            m_success = 0;
            m_fail = 0;
            // Set up the progress bar

            progressBar_FWUpgrade.Value = 0;
            progressBar_FWUpgrade.Style = ProgressBarStyle.Blocks;
            // One block per device: with Step 1, each updateProgress call adds one, so the bar is
            // full after m_total calls.
            progressBar_FWUpgrade.Maximum = m_total;
            progressBar_FWUpgrade.Minimum = 0;
            progressBar_FWUpgrade.MarqueeAnimationSpeed = 100;
            progressBar_FWUpgrade.Step = 1;
            progressBar_FWUpgrade.Text = "0%";
            // Refresh the progress bar
            progressBar_FWUpgrade.Refresh();

            // Runs before setTag so the recorded sizes and font sizes reflect the chosen
            // language's texts and fonts; the auto-sized label's width changes with its text.
            LanguageInit(OBDERENTool.CurLanguage);

            // 记录窗体初始大小及各控件的Tag布局信息
            try
            {
                // Baseline size for ReWinformLayout; any exception in this block is discarded so
                // construction still completes.
                x = this.Width;
                y = this.Height;
                setTag(this);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Call once per finished device. PerformStep adds 1 but stops at Maximum, so extra calls
        /// leave the value at m_total while the counters keep growing.
        /// </summary>
        public void updateProgress(bool success)
        {
            // Call the PerformStep method to update the progress bar
            this.progressBar_FWUpgrade.PerformStep();
            if (success)
            {
                m_success++;
            }
            else
            {
                m_fail++;
            }
            int value = this.progressBar_FWUpgrade.Value;
            string str_status = "";
            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                str_status = string.Format("FW upgrade in progress: Total {0}, success {1}, Fail {2}", m_total, m_success, m_fail);
            }
            else
            {
                str_status = string.Format("固件升级中：共{0}台，成功{1}台，失败{2}台", m_total, m_success, m_fail);
            }
            // Integer percentage of devices done: with m_total 3 and value 2, 2*100/3 gives 66, so
            // the label begins "66% " followed by the counts.
            this.label_FWUpgrade.Text = (value * 100 / m_total).ToString() + "% " + str_status;

            this.label_FWUpgrade.Refresh();

            // The parent receives the same counts after every device, not only at the end.
            this.m_parentForm.updateFWUpgradeSuccessFailedRate(m_total, m_success, m_fail);

            // Check if the progress bar has reached its maximum value
            if (value == m_total)
            {
                // Reaching the maximum reveals the button that closes the dialog with
                // DialogResult.OK.
                button_OK.Visible = true;
            }
        }

        #region 控件布局记录与缩放
        // 记录页面上所有控件的初始位置和大小
        private void setTag(Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                // Tag holds five ';'-separated fields in the order width, height, left, top and
                // font size, which setControls reads back by index; child containers are recorded
                // recursively.
                con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
                if (con.Controls.Count > 0)
                {
                    setTag(con);
                }
            }
        }

        // 根据设置的参数，设置完全屏后控件的大小和位置
        private void setControls(float newx, float newy, Control cons)
        {
            foreach (Control con in cons.Controls)
            {
                ////获取控件的Tag属性值，并分割后存储字符串数组
                if (con.Tag != null)
                {
                    // Only tagged controls are scaled, and only their children are visited. Widths
                    // and left positions scale by newx, while heights, tops and font size scale by
                    // newy: with newx 2, a control tagged 144 wide at left 183 becomes 288 wide at
                    // left 366.
                    string[] mytag = con.Tag.ToString().Split(new char[] { ';' });

                    //根据窗体缩放的比例确定控件的值
                    int MaxWidth = ((1 << 23) - 1);
                    // Scaled values above (1 << 23) - 1 are replaced by 8388000. A product beyond
                    // the Int32 range makes Convert.ToInt32 throw instead, and the Resize handler
                    // catches that.
                    if (Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx) > MaxWidth)
                    {
                        con.Width = 8388000;
                    }
                    else
                    {
                        con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);
                    }
                    if (Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy) > MaxWidth)
                    {
                        con.Height = 8388000;
                    }
                    else
                    {
                        con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);
                    }
                    if (Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx) > MaxWidth)
                    {
                        con.Left = 8388000;
                    }
                    else
                    {
                        con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);
                    }
                    if (Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy) > MaxWidth)
                    {
                        con.Top = 8388000;
                    }
                    else
                    {
                        con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);
                    }
                    // Font size follows the vertical ratio only; a zero or negative result leaves
                    // the font unchanged.
                    Single currentSize = Convert.ToSingle(mytag[4]) * newy;
                    if (currentSize > 0)
                    {
                        con.Font = new Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);
                    }

                    // Focus is requested on each tagged control as it is resized.
                    con.Focus();
                    if (con.Controls.Count > 0)
                    {
                        setControls(newx, newy, con);
                    }
                }
            }
        }

        // 在窗口大小改变时调用
        private void ReWinformLayout()
        {
            // Ratios of the current size to the initial size: a form grown from 500 to 1000 pixels
            // wide gives newx 2.0.
            float newx = (this.Width) / x;
            float newy = (this.Height) / y;
            setControls(newx, newy, this);
        }
        #endregion

        private void UpgradeProcess_Resize(object sender, EventArgs e)
        {
            try
            {
                //最大化最小化窗口发生变化时触发  
                if (bIsFirst)
                {
                    // Cleared before the layout runs, so even a pass that throws is not retried,
                    // and later resizes do not rescale.
                    bIsFirst = false;
                    ReWinformLayout();
                }
            }
            catch (Exception)
            {
                // Any exception from the layout pass is reported with this fixed message in the
                // current language.
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, "OK");
                }
                else
                {
                    MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, "OK");
                }

            }
        }
    }
}
