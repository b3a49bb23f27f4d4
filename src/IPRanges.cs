/*
 * Lets the user build a list of start~end IP ranges, each with its own check, plus a comment, and
 * passes them to the owner form. Every range typed into the two boxes is validated by parseRange
 * before it reaches the list, whether it comes from Add or from OK on an empty list. On OK the
 * owner's range list is rebuilt from the list box in display order, carrying each item's check
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OBDERENTool
{
    /// <summary>
    /// Edits one IP range group: one or more start~end ranges, each with its own check, and a
    /// comment. On OK the ranges and the comment are handed back through the owner's
    /// m_IPTempRange and m_str_comments.
    /// </summary>
    public partial class IPRanges : Form
    {
        /// <summary>
        /// Language texts are set only after InitializeComponent, when the controls exist. The
        /// boxes are only prefilled; nothing goes into the list here.
        /// </summary>
        public IPRanges(string start, string end, string comments)
        {
            InitializeComponent();
            LanguageInit(OBDERENTool.CurLanguage);
            textBox_start.Text = start;
            textBox_end.Text = end;
            textBox_comments.Text = comments;
        }

        /// <summary>
        /// ranges must hold at least one entry, because its first range prefills the boxes. The
        /// list box keeps the same ip_range objects, so OK later writes check states into them.
        /// </summary>
        public IPRanges(List<ip_range> ranges, string comments)
            : this(ranges[0].ip_start.ToString(), ranges[0].ip_end.ToString(), comments)
        {
            foreach (ip_range range in ranges)
            {
                checkedListBox_ranges.Items.Add(range, range.ip_range_checked);
            }
        }

        private void LanguageInit(string strLanguage)
        {
            // The first supported language gets English texts, and every other language gets
            // Chinese.
            if (strLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                this.Text = "IP range";
                label_start.Text = "Start IP:";
                label_end.Text = "End IP:";
                label_comments.Text = "Comment:";
                button_add.Text = "Add";
                button_delete.Text = "Delete";
                button_OK.Text = "Yes";
                button_Cancel.Text = "No";
            }
            else
            {
                this.Text = "IP段";
                label_start.Text = "起始IP:";
                label_end.Text = "结束IP:";
                label_comments.Text = "备注:";
                button_add.Text = "添加";
                button_delete.Text = "删除";
                button_OK.Text = "确定";
                button_Cancel.Text = "取消";
            }
        }

        /// <summary>
        /// Each part must be 0..255 and the start must not lie after the end; otherwise the user
        /// is told and null is returned.
        /// </summary>
        private ip_range parseRange()
        {
            // An exception from ip_range's parsing is swallowed and ends in the same message as a
            // failed check.
            try
            {
                ip_range range = new ip_range(textBox_start.Text.Trim(), textBox_end.Text.Trim(), true);
                ip_address s = range.ip_start, e = range.ip_end;
                if (Math.Max(Math.Max(s.s1, s.s2), Math.Max(s.s3, s.s4)) <= 255 && Math.Max(Math.Max(e.s1, e.s2), Math.Max(e.s3, e.s4)) <= 255
                    && ((ulong)s.s1 << 24 | s.s2 << 16 | s.s3 << 8 | s.s4) <= ((ulong)e.s1 << 24 | e.s2 << 16 | e.s3 << 8 | e.s4))
                {
                    return range;
                }
            }
            catch (Exception)
            {
            }

            if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
            {
                MessageBoxEX.ShowOBDERENTool(this, "Invalid IP range: " + textBox_start.Text + "~" + textBox_end.Text, "IP address range check", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
            }
            else
            {
                MessageBoxEX.ShowOBDERENTool(this, "IP段无效：" + textBox_start.Text + "~" + textBox_end.Text, "IP地址范围检查", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, new string[] { "OK" });
            }
            return null;
        }

        private void button_add_Click(object sender, EventArgs e)
        {
            // Invalid input has already been reported by parseRange. A valid range is appended
            // checked, with no test for duplicates.
            ip_range range = parseRange();
            if (range != null)
            {
                checkedListBox_ranges.Items.Add(range, true);
            }
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            // Only the highlighted item is removed, whatever the checks show, and with nothing
            // highlighted nothing happens.
            if (checkedListBox_ranges.SelectedIndex >= 0)
            {
                checkedListBox_ranges.Items.RemoveAt(checkedListBox_ranges.SelectedIndex);
            }
        }

        /// <summary>
        /// With no range in the list, the range in the two boxes is taken.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // An empty list falls back to the boxes; if they do not parse, the dialog stays open
            // after the message.
            if (checkedListBox_ranges.Items.Count == 0)
            {
                button_add_Click(sender, e);
                if (checkedListBox_ranges.Items.Count == 0)
                {
                    return;
                }
            }

            // The dialog must be shown with an OBDERENTool as owner for the next lines to work.
            OBDERENTool owner = (OBDERENTool)this.Owner;
            owner.m_IPTempRange.Clear();
            for (int i = 0; i < checkedListBox_ranges.Items.Count; i++)
            {
                ip_range range = (ip_range)checkedListBox_ranges.Items[i];
                // The check state lives only in the list box, so it is copied into each range
                // before the handover.
                range.ip_range_checked = checkedListBox_ranges.GetItemChecked(i);
                owner.m_IPTempRange.Add(range);
            }
            owner.m_str_comments = textBox_comments.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }
    }
}
