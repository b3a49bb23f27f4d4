// Stand-in for a mining machine (a device), used so that the tool runs and is tested on one machine.
// A tiny HTTP/1.1 server: one request per connection, answered with JSON, then closed.

using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MinerStub
{
    public partial class MinerMachine
    {
        private const string Success = "{\"stats\":\"success\",\"code\":\"0\",\"msg\":\"\"}";
        private const string Fail = "{\"stats\":\"fail\",\"code\":\"1\",\"msg\":\"invalid\"}";

        private void HandleHttp(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = 10000;
            string[] lines = ReadHead(stream)?.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] first = lines?[0].Split(' ');
            if (first == null || first.Length < 2)
                return;
            string method = first[0].ToUpperInvariant();
            string path = first[1].Split('?')[0];

            int length = 0;
            bool expectContinue = false;
            foreach (string line in lines)
            {
                string[] header = line.Split(new[] { ':' }, 2);
                string name = header[0].Trim().ToLowerInvariant();
                if (name == "content-length" && header.Length == 2)
                    int.TryParse(header[1].Trim(), out length);
                else if (name == "expect" && header.Length == 2)
                    expectContinue = header[1].Trim().Equals("100-continue", StringComparison.OrdinalIgnoreCase);
            }
            if (length < 0 || length > 4194304)
                return;
            if (expectContinue)
                Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            byte[] body = ReadExact(stream, length);
            if (body == null)
                return;
            string text = Encoding.UTF8.GetString(body);
            Record(method + " " + path, text);

            string reply;
            lock (Sync)
                reply = Answer(path, text);
            byte[] data = Encoding.UTF8.GetBytes(reply ?? "{\"error\":\"not found\"}");
            Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 " + (reply == null ? "404 Not Found" : "200 OK") + "\r\n" +
                "Content-Type: application/json\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n"));
            Send(stream, data);
        }

        private static void Send(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        // Reads the request line and headers up to the blank line; null if the connection ends first.
        private static string ReadHead(Stream stream)
        {
            StringBuilder head = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && head.Length < 65536; b = stream.ReadByte())
            {
                head.Append((char)b);
                if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n")
                    return head.ToString(0, head.Length - 4);
            }
            return null;
        }

        // Returns the JSON reply for a path, or null for an unknown path. Called with Sync held.
        private string Answer(string path, string body)
        {
            switch (path)
            {
                case "/cgi-bin/luci/stats.cgi":
                    object stats = new { rate_avg = RateAvg, elapsed = Elapsed, fan = Fans, chain = Chains };
                    object info = new { type = Model, hw_version = HwVersion, dev_sn = DevSn };
                    return JsonConvert.SerializeObject(new { INFO = info, STATS = new[] { stats } });
                case "/cgi-bin/luci/get_system_info.cgi":
                    return JsonConvert.SerializeObject(new { system_kernel_version = KernelVersion,
                        system_filesystem_version = FilesystemVersion, nettype = NetType, macaddr = Mac });
                case "/cgi-bin/luci/get_miner_conf.cgi":
                    return JsonConvert.SerializeObject(new { pools = Pools });
                case "/cgi-bin/luci/get_power.cgi":
                    return JsonConvert.SerializeObject(new { power_output = PowerOutput, power_temp = PowerTemp });
                case "/cgi-bin/luci/getworkmode.cgi":
                    return JsonConvert.SerializeObject(new { mode = WorkMode });
                case "/cgi-bin/luci/get_network_info.cgi":
                    return JsonConvert.SerializeObject(Network);
                case "/cgi-bin/luci/reboot.cgi":
                    RebootCount++;
                    return Success;
                case "/cgi-bin/webif.cgi":
                    return Webif(body);
                case "/cgi-bin/luci/set_miner_conf2.cgi":
                case "/cgi-bin/luci/setworkmode.cgi":
                case "/cgi-bin/luci/set_network_conf.cgi":
                case "/cgi-bin/set_network_conf.cgi":
                case "/cgi-bin/luci/setEnableApi.cgi":
                    try
                    {
                        return Change(path, JObject.Parse(body)) ? Success : Fail;
                    }
                    catch (Exception)
                    {
                        return Fail;   // not JSON, or a needed value is missing
                    }
                default:
                    return null;
            }
        }

        private bool Change(string path, JObject json)
        {
            if (path.EndsWith("set_miner_conf2.cgi"))
            {
                Pool[] pools = json["pools"].ToObject<Pool[]>();
                if (pools.Length != 3)
                    return false;
                Pools = pools;
            }
            else if (path.EndsWith("setworkmode.cgi"))
            {
                WorkMode = int.Parse(json["workmode"].ToString());
            }
            else if (path.EndsWith("set_network_conf.cgi"))
            {
                NetType = (string)json["ipPro"] == "1" ? "DHCP" : "Static";
                Network["ipaddress"] = (string)json["ipAddress"];
                Network["conf_dnsservers"] = (string)json["ipDns"];
                Network["conf_gateway"] = (string)json["ipGateway"];
                Network["conf_hostname"] = (string)json["ipHost"];
                Network["netmask"] = (string)json["ipSub"];
                Network["conf_nettype"] = NetType;
            }
            else
            {
                ApiEnabled = json["enableApi"].ToString().Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }

        private string Webif(string body)
        {
            JObject json = null;
            try
            {
                json = JObject.Parse(body);
            }
            catch (Exception)
            {
                // Answered as an unknown action below.
            }
            string action = (string)json?["action"];
            if (action == "add" && json["body"] is JObject inner && inner["server"] != null)
                NtpServer = (string)inner["server"];
            else if (action != "get")
                return JsonConvert.SerializeObject(new { code = 1, error = "unknown action", body = new string[0] });
            return JsonConvert.SerializeObject(new { code = 0, error = "", body = new[] { NtpServer } });
        }
    }
}
