/*
 * Declares the callback delegate shapes used to report progress, a static class of fixed sizes,
 * limits and string literals, and enums that name connection results, IP-setting states, miner
 * work and fan modes, miner states and suffix choices. Every enum member carries an explicit
 * value, so integers cast to these types keep their meaning if members are reordered.
 */
using System.Runtime.InteropServices;

namespace OBDERENTool
{
    /// <summary>
    /// ComVisible(true) here applies only to updateProgress; the four delegates below keep the
    /// assembly's default COM visibility.
    /// </summary>
    [ComVisible(true)]
    public delegate void updateProgress();
    public delegate void updateMonitorProgress(string ip);
    public delegate void updateConfigureProgress(string ip, bool success);
    public delegate void updateFWProgress(string ip, bool success);
    public delegate void updateRebootProgress(bool success);
    
    public static class Constants
    {
        public const int SERVER_LISTEN_PORT = 9588;
        public const int MAX_CONNECTIONS = 10;
        public const int BUFFER_LEN = 256;
        public const int MD5_LEN = 64;
        public const int NAME_LEN = 64;
        public const int DATA_MAX_LEN = 1048576; //1M
        /// <summary>
        /// Written as a literal rather than DATA_MAX_LEN + 4, so changing DATA_MAX_LEN (1048576)
        /// means changing this value by hand to keep it at that size plus 4 (1048576 + 4 =
        /// 1048580).
        /// </summary>
        public const int RECIEVE_BUFFER_LEN = 1048580; //1M+4
        public const int UPGRADE_TIME_OUT = 300;

        public const int CONNECT_EXCEPT_MAX = 5;
        public const int CONNECT_TIME_OUT = 10;

        public const string NODE_METHOD = "Method";
        public const string NODE_UPGRADE_START = "UpgradeStart";
        public const string NODE_UPGRADE_SEND = "UpgradeSend";
        public const string NODE_UPGRADING = "Upgrading";
        public const string NODE_UPGRADE_OFFSET = "UpgradeOffset";
        public const string NODE_MD5 = "MD5";
        public const string NODE_SENDLEN = "SendLen";
        public const string NODE_FILE_NAME = "FileName";
        public const string NODE_FILE_SIZE = "FileSize";
        public const string NODE_STATUS = "Status";
        public const string NODE_STATUS_OK = "OK";
        public const string NODE_STATUS_ERROR = "ERROR";
        public const string NODE_MESSAGE = "Message";
        public const string NODE_OPEN_FILE_FAILED = "Open file failed";
        public const string NODE_INVALID_REQUEST = "invalid request";
    }

    public enum ConnectState
    {
        Timeout = 0,
        Disconnected = 1,
        ReadSuccess = 2,
        ReadNothing = 3,
        Unknown = 255
    }

    public enum IPReportStateEnum
    {
        SettingNot = 0,
        SettingSatrt = 1,
        SettingError = 2,
        SettingSuccess = 3,
        SettingConflict = 4,
        SettingSkip = 5
    }

    public enum MinerWorkModeEnum
    {
        Unknown = 0,
        Normal = 1,
        Low = 2,
        Sleep = 3,
        OverClock = 4,
        HighPerf = 5,
        // Device codes of the two low-power modes; the tool posts Low1 for "low".
        Low1 = Low,
        Low2 = 6
    }

    public enum MinerFanRPM
    {
        Unknown = 0,
        Normal = 1,
        Slow = 2,
        Fast = 3
    }

    public enum MinerStateEnum
    {
        Scaning = 0,
        ScanCancelled = 1,

        /// <summary>
        /// Each refused/failed pair takes an even value and then the next odd one, from
        /// StatsRefused (2) through WorkModeFailed (11).
        /// </summary>
        StatsRefused = 2,
        StatsFailed = 3,

        SysInfoRefused = 4,
        SysInfoFailed = 5,

        PoolRefused = 6,
        PoolFailed = 7,

        PowerRefused = 8,
        PowerFailed = 9,

        WorkModeRefused = 10,
        WorkModeFailed = 11,

        Normal = 12,
        ConfigSuccess = 13,
        ConfigFail = 14,

        Upgrading = 15,
        UpgradeSuccess = 16,
        UpgradeFail = 17
    }

    public enum MinerSuffixEnum
    {
        NoSuffix = 0,
        IPSuffix = 1,
        CustomSuffix = 2,
        CustomIPSuffix = 3,
        NoChange = 4,
        KeepExistingSuffix = 5
    }
}
