/*
 * Talks to miners over their HTTP CGI interface and over SSH, and turns the JSON replies into
 * fields of a minerState. updateMinerInfoByCgi polls five endpoints in a fixed order (stats,
 * system info, pool configuration, power, work mode) and stops at the first step that returns
 * false. Each step fetches through asyncCheckAndGet, which repeats httpGetAsync while the reply is
 * null, then hands the text to a public update* parser that can also take text obtained elsewhere.
 * Other helpers fire reboot and POST requests without waiting, build ubus command strings for
 * SendsshCommand, and create log folders under the working directory.
 */
using log4net;
using Newtonsoft.Json;
using Renci.SshNet;
using System;
using System.IO;
using System.Net.Http;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace OBDERENTool
{
    /// <summary>
    /// Every member is static, so callers use it without an instance; the only shared state is the
    /// logger and the two public static fields.
    /// </summary>
    public class InterfaceComm
    {
        /// <summary>
        /// Registered under the OBDERENTool type, so entries share that logger name.
        /// </summary>
        static ILog logger = LogManager.GetLogger(typeof(OBDERENTool));

        public delegate void LogEntryDelegate(string message);
        /// <summary>
        /// Writes only to the logger at Debug level; nothing reaches the UI, and entries appear
        /// only when that level is enabled for the logger's name.
        /// </summary>
        public static void logAndOutput(string message)
        {
            logger.Debug(message);
        }


        /// <summary>
        ///  根据Miner返回的Stats信息，计算各Chain算力之和
        /// </summary>
        /// <param name="stats"></param>
        /// <returns></returns>
        static float getChainHashrate(StatsRootobject stats)
        {
            float fHashrate = 0;
            // Sums the hashrate of chain entries 0 to 3 in the first STATS record;
            // updateMinerStats stores the total as text in Rate_5s.
            for (int i = 0; i < 4; i++)
            {
                fHashrate += stats.STATS[0].chain[i].hashrate;
            }

            return fHashrate;
        }

        /// <summary>
        /// 根据Miner返回的Stats信息，Chain上两路Chip温度
        /// </summary>
        /// <param name="stats"></param>
        /// <returns></returns>
        static string getChainTemp(StatsRootobject stats, int i)
        {
            string strChainTemp1 = "";
            string strChainTemp2 = "";
            {
                // Chip readings arrive as strings in thousandths of a degree and are cut to whole
                // degrees by integer division; an empty reading leaves its half blank, so
                // ["45600", ""] yields "45/".
                if (!stats.STATS[0].chain[i].temp_chip[0].Equals(""))
                {
                    strChainTemp1 = (Convert.ToInt32(stats.STATS[0].chain[i].temp_chip[0]) / 1000).ToString();
                }
                if (!stats.STATS[0].chain[i].temp_chip[1].Equals(""))
                {
                    strChainTemp2 = (Convert.ToInt32(stats.STATS[0].chain[i].temp_chip[1]) / 1000).ToString();
                }
            }

            return strChainTemp1 + "/" + strChainTemp2;
        }

        /// <summary>
        /// 根据Miner返回的Stats信息，ChainFan异常提示
        /// </summary>
        /// <param name="stats"></param>
        static void updateFanStatus(StatsRootobject stats, minerState miner)
        {
            // Starts at Normal; every fan outside its band overwrites the status, so the last
            // out-of-range fan in index order decides, and a Fast fan can be masked by a later
            // Slow one.
            miner.eFanRPM = MinerFanRPM.Normal;
            miner.FanRPM = Language.LanguageGetMinerFanRPM(miner.eFanRPM);

            // Model was set from stats.INFO.type earlier in the same updateMinerStats call, before
            // this method runs.
            if (miner.Model == "DG-Home1" || miner.Model == "DG1-Home")
            {
                // Example with the Home bands: readings 2500, 1500, 3000, 900 set Fast at fan 0
                // and then Slow at fan 3, so the result is Slow.
                for (int i = 0; i < 4; i++)
                {
                    int iFanValue = 0;
                    int iFastThre = 0;
                    int iSlowThre = 0;

                    // Home1，入风前两个设置为2200,800
                    // Home1，出风（异常判定4500,1000）
                    if (i < 2)
                    {
                        iFastThre = 2200;
                        iSlowThre = 800;
                    }
                    else
                    {
                        iFastThre = 4500;
                        iSlowThre = 1000;
                    }

                    // Fan转速slow/normal/fast三档位
                    if (!stats.STATS[0].fan[i].Equals(""))
                    {
                        iFanValue = Convert.ToInt32(stats.STATS[0].fan[i]);
                        // A value equal to a threshold counts as Normal because both tests are
                        // strict; an empty string skips that fan.
                        if (iFanValue < iSlowThre)
                        {
                            miner.eFanRPM = MinerFanRPM.Slow;
                            miner.FanRPM = Language.LanguageGetMinerFanRPM(miner.eFanRPM);
                        }
                        else if (iFanValue > iFastThre)
                        {
                            miner.eFanRPM = MinerFanRPM.Fast;
                            miner.FanRPM = Language.LanguageGetMinerFanRPM(miner.eFanRPM);
                        }
                    }
                }
            }
            else if (miner.Model == "DG-Hydro1")
            {
                // Hydro1无风扇
                miner.eFanRPM = MinerFanRPM.Normal;
                // This model is always reported as Normal, whatever the fan array holds.
                miner.FanRPM = Language.LanguageGetMinerFanRPM(miner.eFanRPM);
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    // Fan转速slow/normal/fast70-100%三档位
                    int iFanValue = 0;
                    if (!stats.STATS[0].fan[i].Equals(""))
                    {
                        iFanValue = Convert.ToInt32(stats.STATS[0].fan[i]);
                        // All four fans share one band here: below 1200 is Slow, above 8000 is
                        // Fast.
                        if (iFanValue < 1200)
                        {
                            miner.eFanRPM = MinerFanRPM.Slow;
                            miner.FanRPM = Language.LanguageGetMinerFanRPM(miner.eFanRPM);
                        }
                        else if (iFanValue > 8000)
                        {
                            miner.eFanRPM = MinerFanRPM.Fast;
                            miner.FanRPM = Language.LanguageGetMinerFanRPM(miner.eFanRPM);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 异步http GET 请求接口void返回类型，不用阻塞，用于reboot操作
        /// </summary>
        /// <param name="url">GET请求URL.</param>
        /// <param name="timeout">The number of seconds before timeout.</param>
        public static async void httpGetAsyncVoid(string ip, string url, uint timeout = 5)
        {
            // async void: the caller continues at the first await and cannot observe completion,
            // so every exception is caught and logged here. The response body is never read; only
            // the status code is logged.
            HttpClient httpClient = new HttpClient();
            httpClient.Timeout = TimeSpan.FromSeconds(timeout);
            try
            { 
                HttpResponseMessage responseMessage = await httpClient.GetAsync(url);
                if (responseMessage.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    logAndOutput("InterfaceComm httpGetAyncVoid: 成功" + url + responseMessage.StatusCode.ToString());
                }
                else
                {
                    logAndOutput("InterfaceComm httpGetAyncVoid: 失败" + url + responseMessage.StatusCode.ToString());
                }
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm httpGetAyncVoid:" + url + ex.Message);
            }
            finally
            {
                httpClient.Dispose();
            }
        }


        /// <summary>
        /// 异步http GET 请求接口
        /// </summary>
        /// <param name="url">GET请求URL.</param>
        /// <param name="timeout">The number of seconds before timeout.</param>
        /// <returns>服务器GET请求返回的信息.</returns>
        public static async Task<string> httpGetAsync(string ip, string url, uint timeout = 5)
        {
            // Returns the body only for status 200; any other status, a timeout or a connection
            // error yields null, which asyncCheckAndGet treats as a reason to retry. ip appears
            // only in the error log line.
            string     resMsgStr = null;
            HttpClient httpClient = new HttpClient();
            // The timeout is in seconds and covers the whole request; when it elapses GetAsync
            // throws, landing in the catch below.
            httpClient.Timeout = TimeSpan.FromSeconds(timeout);
            logAndOutput("InterfaceComm httpGetAsync:" + url);
            try
            {
                HttpResponseMessage responseMessage = await httpClient.GetAsync(url);
                if (responseMessage.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    resMsgStr = await responseMessage.Content.ReadAsStringAsync();
                }
                else
                {
                    logAndOutput("InterfaceComm httpGetAsync:" +  url + responseMessage.StatusCode.ToString());
                }
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm httpGetAsync:" + ip + url +"超时：" + ex.Message);
            }
            finally
            {
                httpClient.Dispose();
            }
            return resMsgStr;
        }

        /// <summary>
        /// Blocks until httpGetAsync is done; for the monitor's timer thread.
        /// </summary>
        public static string httpGetSync(string ip, string url, uint timeout = 5)
        {
            // Task.Run starts the request on a pool thread, so its awaits do not try to resume on
            // the caller's context while Result blocks that caller. Because httpGetAsync catches
            // its own exceptions, Result yields a string or null.
            return Task.Run(() => httpGetAsync(ip, url, timeout)).Result;
        }

        /// <summary>
        /// 异步http POST 请求接口，JSON数据
        /// </summary>
        /// <returns>服务器返回的信息，非200、超时或异常时为null.</returns>
        public static async Task<string> httpPostAsync(string ip, string url, string data, uint timeout)
        {
            string resMsgStr = null;
            using (HttpClient httpClient = new HttpClient())
            {
                httpClient.Timeout = TimeSpan.FromSeconds(timeout);
                try
                {
                    // Sends data unchanged as a UTF-8 body with content type application/json; the
                    // string is not checked to be JSON.
                    HttpContent httpContent = new StringContent(data, System.Text.Encoding.UTF8, "application/json");
                    HttpResponseMessage responseMessage = await httpClient.PostAsync(url, httpContent);
                    if (responseMessage.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        resMsgStr = await responseMessage.Content.ReadAsStringAsync();
                    }
                    // Logged for every reply, including the posted data; for a non-200 status the
                    // body slot is empty because resMsgStr is still null.
                    logAndOutput("InterfaceComm httpPostAsync:" + url + " " + data + " " + responseMessage.StatusCode.ToString() + " " + resMsgStr);
                }
                catch (Exception ex)
                {
                    logAndOutput("InterfaceComm httpPostAsync:" + ip + url + "超时：" + ex.Message);
                }
            }
            return resMsgStr;
        }

        public static async void httpPostAsyncVoid(string ip, string url, string data, uint timeout)
        {
            // Fire-and-forget form of httpPostAsync; the reply is discarded, and failures only
            // reach the log because httpPostAsync catches them.
            await httpPostAsync(ip, url, data, timeout);
        }

        // 请求无返回时的重试次数，以及设备登录密码列表
        public static uint m_iRetryNum = 3;
        public static readonly string[] m_strPassArray = new string[] { "<PASSWORD_1>", "<PASSWORD_2>", "<PASSWORD_3>" };

        /// <summary>
        /// Requests up to retryNum times, stopping at the first non-null reply. With retryNum 3 and
        /// timeout 5, an unreachable miner costs up to three timeouts, about 15 seconds, before
        /// null comes back; retryNum 0 returns null without any request.
        /// </summary>
        public static async Task<string> asyncCheckAndGet(string ip,string url, uint timeout, uint retryNum)
        {
            string strRet= null;

            for (int i = 0; i< retryNum; i++)
            {
                // Each attempt is logged with its index before the request; the loop ends early on
                // a non-null reply, or after retryNum attempts with whatever the last one gave.
                if (strRet!= null)
                {
                    break;
                }
                else
                    logAndOutput("InterfaceComm asyncGetAndUpdate get:" + url + i.ToString());

                strRet = await httpGetAsync(ip, url, timeout);
            }

            return strRet;
        }

        public static void asyncReboot(string ip)
        {
            // Fire-and-forget reboot request with a 3-second timeout; the method returns before
            // the miner answers, and the outcome only reaches the log.
            uint timeout = 3;
              string url = "http://" + ip + "/cgi-bin/luci/reboot.cgi";
            logAndOutput("InterfaceComm asyncReboot:" + url + " " + ip);

            httpGetAsyncVoid(ip, url, timeout);
        }

        static async Task<bool> getMinerStats(uint timeout, minerState miner)
        {
            bool    bRet = false;
            string  url_Stats = "http://" + miner.IP + @"/cgi-bin/luci/stats.cgi";
            logAndOutput("InterfaceComm getMinerStats get stats:" + miner.IP + url_Stats);

            // miner stats 参数
            string strStats = await asyncCheckAndGet(miner.IP, url_Stats, timeout, m_iRetryNum);
            // null here means every attempt failed or got a non-200 status; nothing is parsed and
            // the miner is left unchanged.
            if (strStats == null)
            {
                logAndOutput("InterfaceComm getMinerStats get stats 被拒:" + miner.IP);
                return bRet;
            }

            return updateMinerStats(strStats, miner);
        }

        /// <summary>
        /// Parses the reply into the miner; false when it does not parse.
        /// </summary>
        public static bool updateMinerStats(string strStats, minerState miner)
        {
            bool bRet = false;

            try
            {
                // Any exception from parsing, or from a missing field or index below, is caught at
                // the end and turns into false, but assignments already made to miner stay in
                // place, so a failed parse can leave it partly updated.
                StatsRootobject stats = JsonConvert.DeserializeObject<StatsRootobject>(strStats);
                if(stats == null)
                {
                    logAndOutput("InterfaceComm updateMinerStats: stats返回空！");
                    return bRet;
                }

                miner.Model = stats.INFO.type;
                miner.HW_version = stats.INFO.hw_version;
                // Rate_avg is taken as reported, while Rate_5s is recomputed from the chain
                // hashrates.
                miner.Rate_avg = stats.STATS[0].rate_avg.ToString();
                miner.Rate_5s  = getChainHashrate(stats).ToString();
                // elapsed is in seconds; 90061 is 1 day, 1 hour, 1 minute, 1 second, shown as
                // "01:01:01:01" in English and with Chinese unit words otherwise.
                TimeSpan t = TimeSpan.FromSeconds(stats.STATS[0].elapsed);
                if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
                {
                    miner.Elapsed = t.ToString(@"dd\:hh\:mm\:ss");
                }
                else
                { 
                    miner.Elapsed = string.Format("{0:D2}天{1:D2}小时{2:D2}分{3:D2}秒", t.Days, t.Hours, t.Minutes, t.Seconds);
                }

                // Serial numbers overwrite the stored ones only when present, so a reply without
                // them keeps the earlier values.
                if(stats.INFO.dev_sn != null)
                {
                    miner.Dev_sn = stats.INFO.dev_sn;
                }

               if (stats.STATS[0].chain[0].sn != null)
                {
                    miner.HB1_sn = stats.STATS[0].chain[0].sn;
                }
                if (stats.STATS[0].chain[1].sn != null)
                {
                    miner.HB2_sn = stats.STATS[0].chain[1].sn;
                }
                if (stats.STATS[0].chain[2].sn != null)
                {
                    miner.HB3_sn = stats.STATS[0].chain[2].sn;
                }
                if (stats.STATS[0].chain[3].sn != null)
                {
                    miner.HB4_sn = stats.STATS[0].chain[3].sn;
                }

                // hashcount drives the temperature scan below, which visits every chain entry in
                // the array.
                int hashcount = stats.STATS[0].chain.Length;
                // Temp
                miner.Temp_pcb1 = getChainTemp(stats, 0);
                miner.Temp_pcb2 = getChainTemp(stats, 1);
                miner.Temp_pcb3 = getChainTemp(stats, 2);
                if (hashcount >= 4)
                {
                    miner.Temp_pcb4 = getChainTemp(stats, 3);
                }

                // 算力板温度异常检测
                int temp_max = 0;
                // Temp_max is the highest of the first two chip readings over all chains, in whole
                // degrees after dividing by 1000; with no readings at all it stays 0.
                for (int i = 0; i < hashcount; i++)
                {
                    //算力板上芯片最大温度
                    int cur_temp = 0;
                    for (int j = 0; j < 2; j++)
                    {
                        if (!stats.STATS[0].chain[i].temp_chip[j].Equals(""))
                        {
                            cur_temp = Convert.ToInt32(stats.STATS[0].chain[i].temp_chip[j]) / 1000;
                            if (temp_max < cur_temp)
                            {
                                temp_max = cur_temp;
                            }
                        }
                    }
                }
                miner.Temp_max = Convert.ToString(temp_max);

                // When OBDERENTool.m_showHBFailrate is 0, a fixed all-zero text is shown;
                // otherwise the four chain failrates are joined in the form a%/b%/c%/d%.
                if (OBDERENTool.m_showHBFailrate == 0)
                {
                    miner.HB_failrate = "0%/0%/0%/0%";
                }
                else
                {
                    miner.HB_failrate = stats.STATS[0].chain[0].failrate + "%/" + stats.STATS[0].chain[1].failrate + "%/" + stats.STATS[0].chain[2].failrate + "%/" + stats.STATS[0].chain[3].failrate + "%";
                }


                // Fan转速slow/normal/fast70-100%三档位
                miner.FanRPM_inlet1 = stats.STATS[0].fan[0];
                miner.FanRPM_inlet2 = stats.STATS[0].fan[1];
                miner.FanRPM_outlet1 = stats.STATS[0].fan[2];
                miner.FanRPM_outlet2 = stats.STATS[0].fan[3];
                // Raw fan readings are stored first; updateFanStatus then derives the overall
                // status from the same values.
                updateFanStatus(stats, miner);



                // true only when every field above was read without an exception.
                bRet = true;
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm updateMinerStats: JSON解析出错！" + ex.ToString());
            }

            return bRet;
        }

        static async Task<bool> getMinerSystemInfo(uint timeout, minerState miner)
        {
            bool bRet = false;
            string url_SystemInfo = "http://" + miner.IP + @"/cgi-bin/luci/get_system_info.cgi";
            logAndOutput("InterfaceComm getMinerSystemInfo get systemInfo:" + url_SystemInfo);


            // miner systeminfo参数
            string strSystemInfo = await asyncCheckAndGet(miner.IP, url_SystemInfo, timeout, m_iRetryNum);
            // Same contract as getMinerStats: null after all attempts returns false and leaves the
            // miner unchanged.
            if (strSystemInfo == null)
            {
                logAndOutput("InterfaceComm getMinerSystemInfo get system info 被拒:" + miner.IP);
                return bRet;
            }

            return updateMinerSystemInfo(strSystemInfo, miner);
        }

        /// <summary>
        /// Parses the reply into the miner; false when it does not parse.
        /// </summary>
        public static bool updateMinerSystemInfo(string strSystemInfo, minerState miner)
        {
            bool bRet = false;

            try
            {
                // Maps the kernel version to FW_version and the filesystem version to SW_version;
                // a null or unparsable reply returns false.
                SystemInfoRootobject systemInfo = JsonConvert.DeserializeObject<SystemInfoRootobject>(strSystemInfo);
                if (systemInfo == null)
                {
                    logAndOutput("InterfaceComm getMinerSystemInfo get systemInfo 被拒:" + miner.IP);
                    return bRet;
                }
                miner.FW_version = systemInfo.system_kernel_version;
                miner.SW_version = systemInfo.system_filesystem_version;

                miner.Network_type = systemInfo.nettype;
                miner.MAC = systemInfo.macaddr;
                bRet = true;
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm updateMinerSystemInfo: JSON解析出错！" + ex.ToString());
            }

            return bRet;
        }

        static async Task<bool> getMinerPools(uint timeout,   minerState miner)
        {
            string url_Pool = "http://" + miner.IP + @"/cgi-bin/luci/get_miner_conf.cgi";

            // miner 规则参数
            string strPool = await asyncCheckAndGet(miner.IP, url_Pool, timeout, m_iRetryNum);
            if (strPool == null)
            {
                logAndOutput("InterfaceComm getMinerPools get pools info 被拒:" + miner.IP);
                return false;
            }

            return updateMinerPools(strPool, miner);
        }

        /// <summary>
        /// Parses the reply into the miner; false when it does not parse.
        /// </summary>
        public static bool updateMinerPools(string strPool, minerState miner)
        {
            bool bRet = false;

            try
            {
                minerConfRootobject poolConf = JsonConvert.DeserializeObject<minerConfRootobject>(strPool);
                if(poolConf == null)
                {
                    logAndOutput("InterfaceComm getMinerPools get pools info 被拒:" + miner.IP);
                    return bRet;
                }
                // Exactly the first three pool entries are copied; a reply with fewer throws
                // inside the try and returns false after the earlier pools were already copied.
                miner.Pool_url1 = poolConf.pools[0].url;
                miner.Pool_user1 = poolConf.pools[0].user;
                miner.pool_pass1 = poolConf.pools[0].pass;
                miner.Pool_url2 = poolConf.pools[1].url;
                miner.Pool_user2 = poolConf.pools[1].user;
                miner.pool_pass2 = poolConf.pools[1].pass;
                miner.Pool_url3 = poolConf.pools[2].url;
                miner.Pool_user3 = poolConf.pools[2].user;
                miner.pool_pass3 = poolConf.pools[2].pass;

                bRet = true;
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm updateMinerPools: JSON解析出错！" + ex.ToString());
            }

            return bRet;
        }

        static async Task<bool> getMinerPower(uint timeout, minerState miner)
        {

           bool bRet = false;
            string url_power = "http://" + miner.IP + @"/cgi-bin/luci/get_power.cgi";
            logAndOutput("InterfaceComm getMinerPools get power:" + url_power);

            // miner power 参数
            string strpower = await asyncCheckAndGet(miner.IP, url_power, timeout, m_iRetryNum);
            if (strpower == null)
            {
                logAndOutput("InterfaceComm getMinerPools get power 被拒:" + miner.IP);
                return bRet;
            }

            return updateMinerPower(strpower, miner);
        }

        /// <summary>
        /// Parses the reply into the miner; false when it does not parse.
        /// </summary>
        public static bool updateMinerPower(string strpower, minerState miner)
        {
            bool bRet = false;

            try
            {
                power p = JsonConvert.DeserializeObject<power>(strpower);
                if(p == null)
                {
                    logAndOutput("InterfaceComm getMinerPools get power info 被拒:" + miner.IP);
                    return bRet;
                }
                // Temp_env first receives the raw text, so it keeps that text when the text is
                // empty or the numeric conversion below fails.
                miner.Power_output = p.power_output;

                miner.Temp_env = p.power_temp;
                string env_temp = p.power_temp;
                if (env_temp != null)
                {
                    if (!env_temp.Equals(""))
                    {
                        // 负温度
                        if (env_temp[0] == '-')
                        {
                            try
                            {
                                int env = Convert.ToInt16(env_temp) / 10;
                                miner.Temp_env = env.ToString();
                            }
                            catch (Exception ex)
                            {
                                logAndOutput("InterfaceComm updateMinerPower: " + ex.ToString());
                            }
                        }
                        else
                        {
                            try
                            {
                                // Non-negative text is read as UInt16 and reinterpreted as Int16
                                // before the same division, so "253" gives 25 while "65526"
                                // becomes -10 and then -1. A failed conversion is logged, and the
                                // method still returns true.
                                int env = (Int16)Convert.ToUInt16(env_temp) / 10;
                                miner.Temp_env = env.ToString();
                            }
                            catch (Exception ex)
                            {
                                logAndOutput("InterfaceComm updateMinerPower: " + ex.ToString());
                            }
                        }

                    }
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm updateMinerPower: JSON解析出错！" + ex.ToString());
            }

            return bRet;
        }

        static async Task<bool> getMinerWorkingMode(uint timeout, minerState miner)
        {
            bool bRet = false;

            string url_worktingMode = "http://" + miner.IP + @"/cgi-bin/luci/getworkmode.cgi";

            // miner workmode 参数
            string strworkMode = await asyncCheckAndGet(miner.IP, url_worktingMode, timeout, m_iRetryNum);
            if (strworkMode == null)
            {
                logAndOutput("InterfaceComm getMinerWorkingMode  get working mode 被拒:" + miner.IP);
                return bRet;
            }

            return updateMinerWorkingMode(strworkMode, miner);
        }

        /// <summary>
        /// Parses the reply into the miner; false when it does not parse.
        /// </summary>
        public static bool updateMinerWorkingMode(string strworkMode, minerState miner)
        {
            bool bRet = false;
            MinerWorkModeEnum eWorkMode = MinerWorkModeEnum.Unknown;
            int iWorkingMode = -1;

            try
            {
                // A null deserialization result makes the next line throw, which returns false
                // just like a parse error.
                workmode workmode = JsonConvert.DeserializeObject<workmode>(strworkMode);
                iWorkingMode = workmode.mode;
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm getMinerWorkingMode: JSON解析出错！" + ex.ToString());
                return bRet;
            }

            // Any mode number is accepted: Low1 and Low2 both become Low, numbers matching no case
            // become Unknown, and the method still returns true.
            switch (iWorkingMode)
            {
                case (int)MinerWorkModeEnum.Sleep:
                    eWorkMode = MinerWorkModeEnum.Sleep;
                    break;
                case (int)MinerWorkModeEnum.Low1:
                case (int)MinerWorkModeEnum.Low2:
                    eWorkMode = MinerWorkModeEnum.Low;
                    break;
                case (int)MinerWorkModeEnum.Normal:
                    eWorkMode = MinerWorkModeEnum.Normal;
                    break;
                case (int)MinerWorkModeEnum.OverClock:
                    eWorkMode = MinerWorkModeEnum.OverClock;
                    break;
                case (int)MinerWorkModeEnum.HighPerf:
                    eWorkMode = MinerWorkModeEnum.HighPerf;
                    break;
                default:
                    eWorkMode = MinerWorkModeEnum.Unknown;
                    break;
            }

            // Stores both the enum and its localized text from Language.LanguageGetMinerWorkMode.
            miner.eWorkMode = eWorkMode;
            miner.WorkingMode = Language.LanguageGetMinerWorkMode(eWorkMode);
            bRet = true;

            return bRet;
        }

        // 通过CGI方式得到miner状态
        public static async Task<bool> updateMinerInfoByCgi(uint timeout, minerState miner)
        {
            // Steps run one after another, so a single call can take up to five times m_iRetryNum
            // request timeouts. The first failing step ends the sequence, and fields filled by
            // earlier steps are kept.
            bool bRet = true;

            // miner stats 参数
            bRet = await getMinerStats(timeout, miner);
            if(!bRet)
            {
                return bRet;
            }

            // miner systeminfo参数
            bRet = await getMinerSystemInfo(timeout, miner);
            if (!bRet)
            {
                return bRet;
            }

            // miner 规则参数
            bRet = await getMinerPools(timeout, miner);
            if (!bRet)
            {
                return bRet;
            }

            // miner power 参数
            bRet = await getMinerPower(timeout, miner);
            if (!bRet)
            {
                return bRet;
            }

            // miner working mode 参数
            bRet = await getMinerWorkingMode(timeout, miner);

            return bRet;
        }


        /// <summary>
        /// startTime is in Unix seconds; the result stays in UTC with no local conversion, so 0
        /// gives "1970-01-01 00:00:00". Values outside DateTimeOffset's range throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetDateTimeString(long startTime)
        {
            // 将时间戳转换为UTC时间
            DateTimeOffset dateTimeOffset = DateTimeOffset.FromUnixTimeSeconds(startTime);

            // 将UTC时间转换为日期时间格式
            string strTimeString = dateTimeOffset.ToString("yyyy-MM-dd HH:mm:ss");

            return strTimeString;
        }

          public static string GenerateSshHbTestSetCommand(int index, int vmin)
        {
            var arg = new { index = index, vmin = vmin };

            var hbDataPoint = new { name = "hb.test", method = "set", args = arg };
            // The command object is serialized twice: first on its own, then as the string value
            // of "data", so its quotes are escaped. index 1, vmin 2 gives ubus call Setting
            // transfer
            // '{"data":"{\"name\":\"hb.test\",\"method\":\"set\",\"args\":{\"index\":1,\"vmin\":2}}"}'.
            var hbDataValue = JsonConvert.SerializeObject(hbDataPoint);
            var data = new { data = hbDataValue };
            var jsonString = JsonConvert.SerializeObject(data);
            var hbString = "ubus call Setting transfer " + "'"+ jsonString +"'";
            return hbString;
        }

        public static string GenerateSshHbBaseSetCommand(int index, int boardType, int ateFreq, int ateVol)
        {
            // Same double-serialized layout as GenerateSshHbTestSetCommand, with name hb.base and
            // the four values as args in the order index, boardType, ateFreq, ateVol.
            var arg = new { index = index, boardType = boardType, ateFreq = ateFreq, ateVol = ateVol };

            var hbDataPoint = new { name = "hb.base", method = "set", args = arg };
            var hbDataValue = JsonConvert.SerializeObject(hbDataPoint);
            var data = new { data = hbDataValue };
            var jsonString = JsonConvert.SerializeObject(data);
            var hbString = "ubus call Setting transfer " + "'" + jsonString + "'";
            return hbString;
        }

        public static string GenerateSshPowerAllGetCommand()
        {
            // Empty args serialize as {}; unlike the two set commands, this one targets the hwmond
            // object rather than Setting.
            var arg = new { };

            var hbDataPoint = new { name = "power.all", method = "get", args = arg };
            var hbDataValue = JsonConvert.SerializeObject(hbDataPoint);
            var data = new { data = hbDataValue };
            var jsonString = JsonConvert.SerializeObject(data);
            var hbString = "ubus call hwmond transfer " + "'" + jsonString + "'";
            return hbString;
        }

        // SSH 连接到Linux
        public static string SendsshCommand(string IP, string username, string strPassWord, string strCmd)
        {
            // Connects on the standard SSH port with password login and returns the command's
            // standard output as SSH.NET collects it; a failed connection or any exception yields
            // an empty string after logging.
            int port = 22;
            string SshRet = "";
            try
            {
                using (var sshClient = new SshClient(IP, port, username, strPassWord))
                {
                    sshClient.Connect();
                    if (sshClient.IsConnected)
                    {

                        var cmd = sshClient.CreateCommand(strCmd);
                        // Execute blocks until the remote command finishes.
                        cmd.Execute();
                        SshRet = cmd.Result;
                        sshClient.Disconnect();
                        return SshRet;
                    }
                    else
                    {
                        logAndOutput("InterfaceComm 无法连接到 SSH 服务器" + IP);
                        return SshRet;
                    }
                }
            }
            catch (Exception ex)
            {
                logAndOutput("InterfaceComm 无法连接到 SSH 服务器" + IP + " " + ex.Message);
            }

            return SshRet;
        }


        // 日志文件目录名
        public static string Mkdir(string fileName)
        {
            // The folder is placed under the process's current working directory, which can differ
            // from the executable's folder; an existing folder is reused, and failure returns an
            // empty string.
            string currentDirectory = Directory.GetCurrentDirectory();
            try
            {
                // 创建测试日志目录
                string LogFilesDir = Path.Combine(currentDirectory, fileName);
                // 检查目录是否存在
                if (!Directory.Exists(LogFilesDir))
                {
                    // 如果目录不存在，创建目录
                    Directory.CreateDirectory(LogFilesDir);

                }
                return LogFilesDir;

            }
            catch (Exception ex)
            {
                logAndOutput($"创建目录时发生错误: {ex.Message}");
                return "";
            }
        }


        // IP目录名
        public static string MkdirIpByIp(string LogFilesDir, string IP)
        {
            try
            {
                // 创建测试日志IP目录
                string LogIpDir = Path.Combine(LogFilesDir, IP);
                // An empty LogFilesDir, as Mkdir returns on failure, makes Path.Combine return
                // just IP, so the folder lands relative to the current working directory.
                if (!Directory.Exists(LogIpDir))
                {
                    Directory.CreateDirectory(LogIpDir);
                }
                return LogIpDir;
            }
            catch (Exception ex)
            {
                logAndOutput($"创建目录时发生错误: {ex.Message}");
                return "";
            }
        }
    }
    
}
