namespace OBDERENTool
{
    /// <summary>
    /// The JSON replies of the miner's CGI interface, field names as the miner writes them.
    /// </summary>
    public class StatsRootobject
    {
        public StatsInfo INFO { get; set; }
        public Stats[] STATS { get; set; }
    }

    public class StatsInfo
    {
        public string type { get; set; }
        public string hw_version { get; set; }
        public string dev_sn { get; set; }
    }

    public class Stats
    {
        public float rate_avg { get; set; }
        /// <summary>
        /// Seconds since the miner started.
        /// </summary>
        public long elapsed { get; set; }
        public string[] fan { get; set; }
        public Chain[] chain { get; set; }
    }

    public class Chain
    {
        public float hashrate { get; set; }
        /// <summary>
        /// Two chip temperatures in milli-degrees, "" when a sensor gives nothing.
        /// </summary>
        public string[] temp_chip { get; set; }
        public string sn { get; set; }
        public float failrate { get; set; }
    }

    public class SystemInfoRootobject
    {
        public string system_kernel_version { get; set; }
        public string system_filesystem_version { get; set; }
        public string nettype { get; set; }
        public string macaddr { get; set; }
    }

    public class power
    {
        public string power_output { get; set; }
        public string power_temp { get; set; }
    }

    public class workmode
    {
        public int mode { get; set; }
    }

    /// <summary>
    /// Read from get_miner_conf.cgi and posted to set_miner_conf2.cgi, always three pools.
    /// </summary>
    public class minerConfRootobject
    {
        public Pool[] pools { get; set; }
    }

    public class Pool
    {
        public string url { get; set; }
        public string user { get; set; }
        public string pass { get; set; }
    }

    /// <summary>
    /// The reply of get_network_info.cgi.
    /// </summary>
    public class NetworkConfig
    {
        public string ipaddress { get; set; }
        public string netmask { get; set; }
        public string conf_gateway { get; set; }
        public string conf_dnsservers { get; set; }
        public string conf_hostname { get; set; }
    }

    /// <summary>
    /// One network card of this computer, as the Bind IP window lists it.
    /// </summary>
    public class NetworkInfo
    {
        public string strInterFaceName;
        public string strIPAddress;
        public string strSubnetMask;
        public string strDefGateWay;
        public System.Collections.Generic.List<string> ListDNS;
    }

    public class minerConfig
    {
        public string user;
        public string passwd;
    }

    public class minerStatus
    {
        public string stats { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
    }

    public class ntpResult
    {
        public int code { get; set; }
        public string error { get; set; }
        public string[] body { get; set; }
    }
}
