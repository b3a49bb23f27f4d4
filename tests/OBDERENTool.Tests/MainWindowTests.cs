/*
 * Opens the main window and its dialogs to check layout, saved settings, IP range groups and the
 * language switch. Dialog fields are set inside UI.Dialog callbacks after a button click opens the
 * dialog. Values that must outlive a restart are checked by closing the form and opening a new one
 * with keepSettings set.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OBDERENTool.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void WindowOpensWithEveryControlPlacedAndLabelled()
        {
            OBDERENTool form = UI.OpenMain();
            try
            {
                UI.Run(() =>
                {
                    Rectangle client = new Rectangle(Point.Empty, form.ClientSize);
                    // Only the form's direct children are checked. Each must lie wholly inside the
                    // client area and must not overlap a sibling, and buttons, labels and group
                    // boxes must carry text.
                    foreach (Control control in form.Controls)
                    {
                        Assert.True(client.Contains(control.Bounds), control.Name + " lies off the window");
                        Assert.False(form.Controls.Cast<Control>().Any(other => other != control && other.Bounds.IntersectsWith(control.Bounds)), control.Name + " overlaps");
                        if (control is ButtonBase || control is Label || control is GroupBox)
                        {
                            Assert.False(string.IsNullOrEmpty(control.Text), control.Name + " has no text");
                        }
                    }
                    DataGridView grid = UI.Find<DataGridView>(form, "dataGridView_minerStates");
                    // Grid headers must match the English column list in order, and the suffix
                    // combo must list the English suffix names.
                    Assert.Equal(minerState.m_strColumnsEN, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                    ComboBox suffix = UI.Find<ComboBox>(form, "comboBox_MinerSuffix1");
                    Assert.Equal(Language.m_MinerSuffixEnglish.Values, suffix.Items.Cast<string>());
                });
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void SettingsChangedInTheDialogComeBackAfterARestart()
        {
            OBDERENTool form = UI.OpenMain();
            UI.Begin(() => UI.Find<Button>(form, "button_settings").PerformClick());
            UI.Dialog<OBDERENSettings>(settings =>
            {
                // Scan timeout 7 and high temperature 77 are entered and confirmed with OK.
                UI.Find<TextBox>(settings, "textBox_scanTimeout").Text = "7";
                UI.Find<TextBox>(settings, "textBox_highTemp").Text = "77";
                UI.Find<Button>(settings, "button_OK").PerformClick();
            });
            UI.Close(form);

            // keepSettings lets the new form read what the last one saved, so both values come
            // back.
            form = UI.OpenMain(keepSettings: true);
            Assert.Equal(7u, form.m_scanTimeout);
            Assert.Equal(77u, form.m_tempHigh);

            // Default deletes the saved file and takes the defaults again.
            UI.Begin(() => UI.Find<Button>(form, "button_settings").PerformClick());
            UI.Dialog<OBDERENSettings>(settings =>
            {
                // Default removes QualaVia.ini from the start-up folder at once and puts the scan
                // timeout back to 5 before OK is pressed.
                UI.Find<Button>(settings, "button_default").PerformClick();
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "QualaVia.ini")));
                Assert.Equal("5", UI.Find<TextBox>(settings, "textBox_scanTimeout").Text);
                UI.Find<Button>(settings, "button_OK").PerformClick();
            });
            UI.Close(form);
            form = UI.OpenMain(keepSettings: true);
            // The default 5 is still in force after the restart.
            Assert.Equal(5u, form.m_scanTimeout);
            UI.Close(form);
        }

        [Fact]
        public void IPRangeGroupIsAddedADuplicateRefusedAndItIsDeleted()
        {
            OBDERENTool form = UI.OpenMain();
            try
            {
                CheckedListBox list = UI.Find<CheckedListBox>(form, "checkedListBox_IPRange");
                UI.AddGroup(form, "127.0.0.2", "127.0.0.3", "Farm");
                // A group is shown as its comment, the start address and only the last octet of
                // the end. A newly added group starts checked.
                Assert.Equal(new object[] { "Farm: 127.0.0.2~3" }, UI.Get(() => list.Items.Cast<object>().ToArray()));
                Assert.True(UI.Get(() => list.GetItemChecked(0)));

                // The same start, end and comment are entered again. The reply must say the group
                // already exists, and the list must keep one item.
                UI.Begin(() => UI.Find<Button>(form, "button_IPAdd").PerformClick());
                UI.Dialog<IPRanges>(dialog =>
                {
                    UI.Find<TextBox>(dialog, "textBox_start").Text = "127.0.0.2";
                    UI.Find<TextBox>(dialog, "textBox_end").Text = "127.0.0.3";
                    UI.Find<TextBox>(dialog, "textBox_comments").Text = "Farm";
                    UI.Begin(() => UI.Find<Button>(dialog, "button_OK").PerformClick());
                });
                Assert.Contains("already exists", UI.Answer());
                Assert.Equal(1, UI.Get(() => list.Items.Count));

                UI.Run(() =>
                {
                    // Deleting the selected item clears both the list and m_IPRangeDict, so the
                    // two stay in step.
                    list.SelectedIndex = 0;
                    UI.Find<Button>(form, "button_IPDelete").PerformClick();
                });
                Assert.Equal(0, UI.Get(() => list.Items.Count));
                Assert.Empty(form.m_IPRangeDict);
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void AnInvalidRangeIsRefusedByTheDialog()
        {
            OBDERENTool form = UI.OpenMain();
            try
            {
                UI.Begin(() => UI.Find<Button>(form, "button_IPAdd").PerformClick());
                IPRanges dialog = UI.Open<IPRanges>();
                UI.Run(() =>
                {
                    // A start address past the end is refused with an "Invalid IP range" message
                    // and the dialog stays visible. Cancelling it then adds nothing.
                    UI.Find<TextBox>(dialog, "textBox_start").Text = "127.0.0.9";
                    UI.Find<TextBox>(dialog, "textBox_end").Text = "127.0.0.3";
                });
                UI.Begin(() => UI.Find<Button>(dialog, "button_OK").PerformClick());
                Assert.Contains("Invalid IP range", UI.Answer());
                Assert.True(UI.Get(() => dialog.Visible));
                UI.Run(() => dialog.DialogResult = DialogResult.Cancel);
                Assert.Equal(0, UI.Get(() => UI.Find<CheckedListBox>(form, "checkedListBox_IPRange").Items.Count));
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void ADoubleClickEditsTheGroupInPlace()
        {
            OBDERENTool form = UI.OpenMain();
            try
            {
                CheckedListBox list = UI.Find<CheckedListBox>(form, "checkedListBox_IPRange");
                UI.AddGroup(form, "127.0.0.2", "127.0.0.3", "A");
                UI.AddGroup(form, "127.0.0.4", "127.0.0.5", "B");
                // The point is inside the first item's rectangle, 30 pixels right and 2 down, so
                // the double click lands on group A.
                Point first = UI.Get(() => list.GetItemRectangle(0).Location + new Size(30, 2));
                // Group A is unchecked first to show that an edit keeps the item's checked state.
                UI.Run(() => list.SetItemChecked(0, false));

                // The handler is called by name with a double-click event built at that point.
                UI.Begin(() => UI.Call(form, "BigCheckedListBox_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, first.X, first.Y, 0)));
                UI.Dialog<IPRanges>(dialog =>
                {
                    UI.Find<TextBox>(dialog, "textBox_comments").Text = "A2";
                    UI.Find<Button>(dialog, "button_OK").PerformClick();
                });
                // Only A's comment changes; it stays first and B is untouched.
                Assert.Equal(new object[] { "A2: 127.0.0.2~3", "B: 127.0.0.4~5" }, UI.Get(() => list.Items.Cast<object>().ToArray()));
                Assert.False(UI.Get(() => list.GetItemChecked(0)));
            }
            finally
            {
                UI.Close(form);
            }
        }

        [Fact]
        public void TheLanguageSwitchRelabelsTheWindowAndIsKept()
        {
            OBDERENTool form = UI.OpenMain();
            UI.Begin(() => UI.Find<Button>(form, "button_lanugeSelect").PerformClick());
            UI.Dialog<Language>(dialog =>
            {
                // The second supported language is chosen, and the scan button and the third grid
                // column must then show its labels.
                UI.Find<ComboBox>(dialog, "comboBoxLanguageSelect").SelectedItem = Language.m_astrSupportLanguage[1];
                UI.Find<Button>(dialog, "buttonOK").PerformClick();
            });
            Assert.Equal("扫描", UI.Get(() => UI.Find<Button>(form, "button_Scan").Text));
            Assert.Equal("状态", UI.Get(() => UI.Find<DataGridView>(form, "dataGridView_minerStates").Columns[2].HeaderText));
            UI.Close(form);

            // The static CurLanguage is reset before reopening, so finding the second language
            // again proves it was read from the saved settings.
            OBDERENTool.CurLanguage = Language.m_astrSupportLanguage[0];
            form = UI.OpenMain(keepSettings: true);
            Assert.Equal(Language.m_astrSupportLanguage[1], OBDERENTool.CurLanguage);
            UI.Close(form);
        }
    }
}
