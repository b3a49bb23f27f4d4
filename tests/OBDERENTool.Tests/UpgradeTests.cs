/*
 * Checks a firmware upgrade run from the tool's window against two simulated machines and one
 * address with no service behind it. The test writes a random firmware file, scans three
 * addresses, ticks every found miner and starts the upgrade through the button. It then reads the
 * progress window, the result counters and each miner's state. Last, it rescans the two live
 * machines to confirm the new version took hold.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OBDERENTool.Tests
{
    public class UpgradeTests
    {
        [Fact]
        public void FirmwareReachesTwoMachinesAndAnAddressWithoutTheServiceFails()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "fw-2.0.1.bin");
            // The file is longer than twice DATA_MAX_LEN, and the fixed seed below makes its bytes
            // the same on every run.
            byte[] data = new byte[Constants.DATA_MAX_LEN * 2 + 12345];
            new Random(7).NextBytes(data);
            File.WriteAllBytes(file, data);
            using (Machines machines = new Machines("127.0.0.2", "127.0.0.3"))
            {
                OBDERENTool form = UI.Scan("127.0.0.2", "127.0.0.4");
                try
                {
                    UI.Begin(() => UI.Find<Button>(form, "button_FWUpgrade").PerformClick());
                    // Clicking with no miner ticked must only prompt for a selection, without
                    // asking for a file.
                    Assert.Contains("select", UI.Answer());

                    foreach (minerState miner in form.m_minerStateList)
                    {
                        miner.BIsChecked = true;
                    }
                    UI.Begin(() => UI.Find<Button>(form, "button_FWUpgrade").PerformClick());
                    UI.ChooseFile(file);
                    FWUpgradeProgress progress = UI.Open<FWUpgradeProgress>();
                    // The OK button shows only once the run has finished, so its visibility is the
                    // signal to stop waiting.
                    UI.WaitFor(() => UI.Find<Button>(progress, "button_OK").Visible, 60);
                    UI.Run(() =>
                    {
                        Assert.StartsWith("100% FW upgrade in progress: Total 3, success 2, Fail 1", UI.Find<Label>(progress, "label_FWUpgrade").Text);
                        UI.Find<Button>(progress, "button_OK").PerformClick();
                        Assert.Equal("2", UI.Find<TextBox>(form, "textBox_UpgradeSuccess").Text);
                        Assert.Equal("1", UI.Find<TextBox>(form, "textBox_UpgradeFailed").Text);
                    });
                    Assert.Equal(new[] { "UpgradeSuccess", "UpgradeSuccess", "UpgradeFail" }, UI.States(form));
                    // A machine's version comes from the file name without its extension.
                    Assert.All(machines.All, machine => Assert.Equal("fw-2.0.1", machine.FilesystemVersion));
                    UI.Close(form);

                    // The form variable is reassigned so that the finally block closes this second
                    // window.
                    form = UI.Scan("127.0.0.2", "127.0.0.3");
                    Assert.All(form.m_minerStateList, miner => Assert.Equal("fw-2.0.1", miner.SW_version));
                }
                finally
                {
                    UI.Close(form);
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
