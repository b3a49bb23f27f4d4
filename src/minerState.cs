/*
 * Row types for the tool's data grids. Each public property becomes a grid column, and properties
 * marked Browsable(false) stay on the row without a column. The minerState header arrays name the
 * visible columns in property order, and the two settings classes are plain rows keyed by model.
 */
using System.ComponentModel;

namespace OBDERENTool
{
    /// <summary>
    /// One row of the main window's miner grid, as IPReport is of the Bind IP window's. The
    /// columns follow the order of the browsable properties, and m_strColumnsEN/ZH hold their
    /// header texts in that order.
    /// </summary>
    public class minerState
    {
        /// <summary>
        /// A new row knows only its address. Its state is Scaning, its fan and work mode are
        /// Unknown, and every display string stays null until it is filled in.
        /// </summary>
        public minerState(string ip)
        {
            IP = ip;
            eState = MinerStateEnum.Scaning;
            eFanRPM = MinerFanRPM.Unknown;
            eWorkMode = MinerWorkModeEnum.Unknown;
        }

        /// <summary>
        /// Declared first, so the check box is column 0, headed "All" or "全选" in the header arrays.
        /// </summary>
        public bool BIsChecked { get; set; }
        public string IP { get; set; }
        public string State { get; set; }
        public string Model { get; set; }
        public string Rate_5s { get; set; }
        public string Rate_avg { get; set; }
        public string Elapsed { get; set; }
        public string Temp_pcb1 { get; set; }
        public string Temp_pcb2 { get; set; }
        public string Temp_pcb3 { get; set; }
        public string Temp_pcb4 { get; set; }
        public string Temp_max { get; set; }
        public string Temp_env { get; set; }
        public string FanRPM_inlet1 { get; set; }
        public string FanRPM_inlet2 { get; set; }
        public string FanRPM_outlet1 { get; set; }
        public string FanRPM_outlet2 { get; set; }
        public string FanRPM { get; set; }
        public string HB_failrate { get; set; }
        public string WorkingMode { get; set; }
        public string Power_output { get; set; }
        public string Pool_url1 { get; set; }
        public string Pool_user1 { get; set; }
        public string Pool_url2 { get; set; }
        public string Pool_user2 { get; set; }
        public string Pool_url3 { get; set; }
        public string Pool_user3 { get; set; }
        public string FW_version { get; set; }
        public string SW_version { get; set; }
        public string HW_version { get; set; }
        public string Network_type { get; set; }
        public string MAC { get; set; }
        public string Dev_sn { get; set; }
        public string HB1_sn { get; set; }
        public string HB2_sn { get; set; }
        public string HB3_sn { get; set; }
        public string HB4_sn { get; set; }

        /// <summary>
        /// The pool passwords stay on the row but get no column, so the grid does not show them,
        /// and they have no entry in the header arrays.
        /// </summary>
        [Browsable(false)]
        public string pool_pass1 { get; set; }
        [Browsable(false)]
        public string pool_pass2 { get; set; }
        [Browsable(false)]
        public string pool_pass3 { get; set; }
        /// <summary>
        /// The enum states are hidden, so the grid shows only the string properties such as State,
        /// FanRPM and WorkingMode.
        /// </summary>
        [Browsable(false)]
        public MinerStateEnum eState { get; set; }
        [Browsable(false)]
        public MinerFanRPM eFanRPM { get; set; }
        [Browsable(false)]
        public MinerWorkModeEnum eWorkMode { get; set; }

        /// <summary>
        /// Both arrays have 37 entries, one for each browsable property in declaration order:
        /// BIsChecked is "All", Rate_5s is "HashRate(5s)", Dev_sn is "SN". Adding, removing or
        /// moving a property needs the same change at the same index in both arrays, or headers
        /// land over the wrong columns. The arrays are public and not readonly, so any code can
        /// replace or edit them.
        /// </summary>
        public static string[] m_strColumnsEN = { "All", "IP", "State", "Model", "HashRate(5s)", "HashRate(avg)", "Elapsed",
            "Temp1", "Temp2", "Temp3", "Temp4", "TempMax", "TempEnv", "FanIn1", "FanIn2", "FanOut1", "FanOut2", "Fan",
            "HBFailRate", "WorkMode", "Power", "Pool1", "Worker1", "Pool2", "Worker2", "Pool3", "Worker3",
            "FWVersion", "SWVersion", "HWVersion", "NetType", "MAC", "SN", "HB1SN", "HB2SN", "HB3SN", "HB4SN" };
        public static string[] m_strColumnsZH = { "全选", "IP", "状态", "型号", "实时算力", "平均算力", "运行时间",
            "温度1", "温度2", "温度3", "温度4", "最高温度", "环境温度", "进风1", "进风2", "出风1", "出风2", "风扇",
            "算力板失败率", "工作模式", "功耗", "矿池1", "矿工1", "矿池2", "矿工2", "矿池3", "矿工3",
            "固件版本", "软件版本", "硬件版本", "网络类型", "MAC", "序列号", "算力板1序列号", "算力板2序列号", "算力板3序列号", "算力板4序列号" };
    }

    /// <summary>
    /// A row of the settings window's login grid.
    /// </summary>
    public class minerConfigSetting
    {
        public string Model { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// A row of the settings window's hash-rate grid: below Hashrate (MH/s) a miner of the model
    /// is marked red.
    /// </summary>
    public class minerPowerSetting
    {
        public string Model { get; set; }
        /// <summary>
        /// A uint, so the threshold cannot be negative.
        /// </summary>
        public uint Hashrate { get; set; }
    }
}
