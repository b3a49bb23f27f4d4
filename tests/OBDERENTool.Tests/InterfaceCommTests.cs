/*
 * Checks the InterfaceComm helpers without the main form. They read a miner over its CGI interface
 * from a running MinerMachine and parse a stats reply into fan and temperature fields. They also
 * send a reboot, build ssh ubus commands and format a timestamp. Finally they make log folders and
 * show a file in LogBox. Tests that need a machine open a Machines block, so its server is stopped
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OBDERENTool.Tests
{
    public class InterfaceCommTests
    {
        [Fact]
        public void AStandInMachineIsReadThroughItsCgiInterface()
        {
            using (Machines machines = new Machines("127.0.0.2"))
            {
                // 81500 is expected to come back as a maximum of 81, so the value is reported
                // divided by 1000 with the fraction dropped.
                machines[0].Chains[1].temp_chip[1] = "81500";
                // Low1 is set on the machine, yet the parsed eWorkMode is plain Low.
                machines[0].WorkMode = (int)MinerWorkModeEnum.Low1;
                minerState miner = new minerState("127.0.0.2");
                Assert.True(InterfaceComm.updateMinerInfoByCgi(3, miner).Result);
                Assert.Equal(machines[0].Model, miner.Model);
                // The 5-second rate must equal the sum of all chain hash rates, compared in
                // float's default string form.
                float sum = 0;
                foreach (MinerStub.Chain chain in machines[0].Chains)
                {
                    sum += chain.hashrate;
                }
                Assert.Equal(sum.ToString(), miner.Rate_5s);
                Assert.Equal("81", miner.Temp_max);
                Assert.Equal(MinerFanRPM.Normal, miner.eFanRPM);
                Assert.Equal(machines[0].Pools[0].url, miner.Pool_url1);
                Assert.Equal(machines[0].Mac, miner.MAC);
                Assert.Equal("3250", miner.Power_output);
                Assert.Equal("25", miner.Temp_env);
                Assert.Equal(MinerWorkModeEnum.Low, miner.eWorkMode);
            }
        }

        [Fact]
        public void AnAddressWhereNoMachineAnswersGivesFalse()
        {
            Assert.False(InterfaceComm.updateMinerInfoByCgi(2, new minerState("127.0.0.9")).Result);
        }

        [Fact]
        public void FanSpeedsAreJudgedByTheRulesOfTheModel()
        {
            minerState miner = new minerState("127.0.0.2");
            // Builds a stats reply with four fans, of which the caller sets the first and last. It
            // also has four chains whose chip temperatures are 50000 and an empty string.
            string stats(string type, string fan0, string fan3) =>
                "{\"INFO\":{\"type\":\"" + type + "\"},\"STATS\":[{\"fan\":[\"" + fan0 + "\",\"1500\",\"3000\",\"" + fan3 + "\"],\"chain\":[" +
                string.Join(",", new string[4].Select(c => "{\"temp_chip\":[\"50000\",\"\"]}")) + "]}]}";
            // The same speeds are judged by model. For DG-Home1, 900 and 3000 are normal and 700
            // with 4600 is fast. For DG1+, 900 and 3000 are slow, and DG-Hydro1 with zero fans
            // stays normal.
            Assert.True(InterfaceComm.updateMinerStats(stats("DG-Home1", "900", "3000"), miner));
            Assert.Equal(MinerFanRPM.Normal, miner.eFanRPM);
            Assert.True(InterfaceComm.updateMinerStats(stats("DG-Home1", "700", "4600"), miner));
            Assert.Equal(MinerFanRPM.Fast, miner.eFanRPM);
            Assert.True(InterfaceComm.updateMinerStats(stats("DG1+", "900", "3000"), miner));
            Assert.Equal(MinerFanRPM.Slow, miner.eFanRPM);
            Assert.True(InterfaceComm.updateMinerStats(stats("DG-Hydro1", "0", "0"), miner));
            Assert.Equal(MinerFanRPM.Normal, miner.eFanRPM);
            // The empty second chip leaves nothing after the slash in the board temperature.
            Assert.Equal("50/", miner.Temp_pcb1);
            // A fan value that is not a number makes the parse return false.
            Assert.False(InterfaceComm.updateMinerStats(stats("DG1+", "fast", "3000"), miner));
        }

        [Fact]
        public void RebootReachesTheMachine()
        {
            using (Machines machines = new Machines("127.0.0.2"))
            {
                InterfaceComm.asyncReboot("127.0.0.2");
                // The check is on the machine's own reboot count, so the request must actually
                // arrive there.
                UI.WaitFor(() => machines[0].RebootCount == 1, 10);
            }
        }

        [Fact]
        public void SshCommandsCarryTheirSettingAsEscapedJson()
        {
            // The setting is JSON held as the string value of data, so its quotes are escaped once
            // more. The whole object is wrapped in single quotes for the remote shell.
            Assert.Equal("ubus call Setting transfer '{\"data\":\"{\\\"name\\\":\\\"hb.test\\\",\\\"method\\\":\\\"set\\\",\\\"args\\\":{\\\"index\\\":1,\\\"vmin\\\":300}}\"}'",
                InterfaceComm.GenerateSshHbTestSetCommand(1, 300));
            Assert.Equal("ubus call Setting transfer '{\"data\":\"{\\\"name\\\":\\\"hb.base\\\",\\\"method\\\":\\\"set\\\",\\\"args\\\":{\\\"index\\\":2,\\\"boardType\\\":3,\\\"ateFreq\\\":400,\\\"ateVol\\\":1300}}\"}'",
                InterfaceComm.GenerateSshHbBaseSetCommand(2, 3, 400, 1300));
            Assert.Equal("ubus call hwmond transfer '{\"data\":\"{\\\"name\\\":\\\"power.all\\\",\\\"method\\\":\\\"get\\\",\\\"args\\\":{}}\"}'",
                InterfaceComm.GenerateSshPowerAllGetCommand());
        }

        [Fact]
        public void DateTimeStringIsTheUtcTimeOfTheTimestamp()
        {
            // The number is read as seconds since the Unix epoch and formatted in UTC as
            // year-month-day and 24-hour time.
            Assert.Equal("2009-02-13 23:31:30", InterfaceComm.GetDateTimeString(1234567890));
        }

        [Fact]
        public void MkdirMakesTheLogFolderAndOneFolderAnAddress()
        {
            // A fresh GUID in the name keeps runs from sharing a folder.
            string name = "mkdir_test_" + Guid.NewGuid().ToString("N");
            string dir = InterfaceComm.Mkdir(name);
            Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), name), dir);
            string ipDir = InterfaceComm.MkdirIpByIp(dir, "127.0.0.2");
            Assert.True(Directory.Exists(Path.Combine(dir, "127.0.0.2")));
            // A second call for the same address returns the same folder rather than failing.
            Assert.Equal(ipDir, InterfaceComm.MkdirIpByIp(dir, "127.0.0.2"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LogBoxShowsTheLinesOfAFile()
        {
            string file = Path.GetTempFileName();
            // Lines end with a bare newline in the file but are expected with Environment.NewLine
            // in the text box, the trailing one included.
            File.WriteAllText(file, "line one\nline two\n");
            string text = UI.Get(() =>
            {
                using (LogBox box = new LogBox(file))
                {
                    return box.Controls["textBox_FileLog"].Text;
                }
            });
            Assert.Equal("line one" + Environment.NewLine + "line two" + Environment.NewLine, text);
            File.Delete(file);
        }
    }
}
