// Stand-in for a mining machine (a device), used so that the tool runs and is tested on one machine.
// One MinerMachine answers on its own loopback address: HTTP CGI on port 80, firmware upgrade
// on TCP 9588, and an IP report sent by UDP to 127.0.0.1:9999.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MinerStub
{
    // Lower-case member names are the JSON names the device uses.
    public class Chain
    {
        public float hashrate;
        public string[] temp_chip;
        public string sn;
        public float failrate;
    }

    public class Pool
    {
        public string url, user, pass;
    }

    public partial class MinerMachine
    {
        public string IP, Model, HwVersion, DevSn, Mac, KernelVersion, FilesystemVersion, NetType;
        public double RateAvg;
        public long Elapsed;
        public string[] Fans;
        public Chain[] Chains;
        public string PowerOutput, PowerTemp;
        public int WorkMode;
        public string NtpServer;
        public Pool[] Pools;
        public Dictionary<string, object> Network;
        public bool ApiEnabled = true;
        public int RebootCount;
        public List<string> Requests = new List<string>();   // lock the list itself to read it

        public readonly object Sync = new object();   // held while the stub reads or changes the state
        public TextWriter Log = Console.Out;           // set to TextWriter.Null to keep quiet

        private TcpListener httpListener, upgradeListener;
        private ManualResetEvent stopEvent;
        private readonly List<Thread> threads = new List<Thread>();
        private readonly HashSet<TcpClient> clients = new HashSet<TcpClient>();

        public MinerMachine(string ip, string model = "DG1+")
        {
            byte[] bytes = IPAddress.Parse(ip).GetAddressBytes();
            if (bytes.Length != 4 || bytes[0] != 127)
                throw new ArgumentException("only loopback addresses 127.x.x.x are allowed", "ip");

            int n = bytes[3];
            IP = ip;
            Model = model;
            HwVersion = "HW-1.0";
            DevSn = "SN" + n.ToString("D6");
            Mac = "02:00:7f:00:00:" + n.ToString("x2");
            KernelVersion = "4.9.0";
            FilesystemVersion = "fw-1.0.0";
            NetType = "DHCP";
            Elapsed = 3600L * n + 5;

            string fan = (3000 + n * 7 % 1000).ToString();
            bool home = model == "DG-Home1" || model == "DG1-Home";
            Fans = home ? new[] { "1500", "1500", "3000", "3000" } : new[] { fan, fan, fan, fan };
            Chains = new Chain[4];
            for (int i = 0; i < Chains.Length; i++)
            {
                Chains[i] = new Chain
                {
                    hashrate = 25000 + n * 10,
                    temp_chip = new[] { (55000 + n % 30 * 100).ToString(), (57000 + n % 30 * 100).ToString() },
                    sn = DevSn + "-" + i,
                    failrate = 0.1f
                };
                RateAvg += Chains[i].hashrate;
            }

            PowerOutput = "3250";
            PowerTemp = "253";
            WorkMode = 1;
            NtpServer = "pool.ntp.org";
            Pools = new[]
            {
                new Pool { url = "stratum+tcp://pool.example:3333", user = "default." + n, pass = "x" },
                new Pool { url = "", user = "", pass = "" },
                new Pool { url = "", user = "", pass = "" }
            };
            Network = new Dictionary<string, object>
            {
                { "ipaddress", ip }, { "netmask", "255.0.0.0" }, { "conf_gateway", "127.0.0.1" },
                { "conf_dnsservers", "127.0.0.1" }, { "conf_hostname", "miner-" + n }, { "conf_nettype", "DHCP" }
            };
        }

        // Binds HTTP port 80 and upgrade port 9588 on IP and starts the UDP reports; throws if a bind fails.
        public void Start()
        {
            stopEvent = new ManualResetEvent(false);
            try
            {
                httpListener = OpenListener(80);
                upgradeListener = OpenListener(9588);
            }
            catch
            {
                Stop();
                throw;
            }
            StartThread(() => AcceptLoop(httpListener, HandleHttp));
            StartThread(() => AcceptLoop(upgradeListener, HandleUpgrade));
            StartThread(() =>
            {
                do
                {
                    SendIpReport();
                }
                while (!stopEvent.WaitOne(3000));
            });
        }

        // Closes the listeners and open connections and waits for the threads to end.
        public void Stop()
        {
            stopEvent?.Set();
            httpListener?.Stop();
            upgradeListener?.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                    client.Close();
            }
            Thread[] running;
            lock (threads)
            {
                running = threads.ToArray();
                threads.Clear();
            }
            foreach (Thread thread in running)
            {
                if (thread != Thread.CurrentThread)
                    thread.Join(5000);
            }
        }

        // Sends "DG_IPREPORT_ONLY" from this machine's address, as the IP Report button does.
        public void SendIpReport()
        {
            try
            {
                using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse(IP), 0)))
                {
                    byte[] data = Encoding.ASCII.GetBytes("DG_IPREPORT_ONLY");
                    udp.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, 9999));
                }
            }
            catch (Exception)
            {
                // A real device does not care whether anyone listens.
            }
        }

        private TcpListener OpenListener(int port)
        {
            // Mono already sets SO_REUSEADDR (so restarts are not blocked by TIME_WAIT); asking for
            // ReuseAddress again would add SO_REUSEPORT and let two machines share one address.
            TcpListener listener = new TcpListener(IPAddress.Parse(IP), port);
            listener.Start();
            return listener;
        }

        private void AcceptLoop(TcpListener listener, Action<TcpClient> handler)
        {
            while (!stopEvent.WaitOne(0))
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;   // the listener was stopped
                }
                lock (clients)
                    clients.Add(client);
                StartThread(() =>
                {
                    try
                    {
                        handler(client);
                    }
                    catch (Exception)
                    {
                        // The client went away or sent garbage: drop the connection.
                    }
                    client.Close();
                    lock (clients)
                        clients.Remove(client);
                });
            }
        }

        private void StartThread(ThreadStart start)
        {
            Thread thread = new Thread(start) { IsBackground = true };
            lock (threads)
            {
                threads.RemoveAll(t => !t.IsAlive);
                threads.Add(thread);
            }
            thread.Start();
        }

        private void Record(string request, string detail)
        {
            lock (Requests)
                Requests.Add(request);
            Log.WriteLine(IP + " " + request + (detail.Length > 0 ? " " + detail : ""));
        }

        // Reads exactly count bytes; returns null if the connection ends first.
        private static byte[] ReadExact(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0, read; done < count; done += read)
            {
                read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                    return null;
            }
            return buffer;
        }
    }
}
