using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Policy;
using System.Linq.Expressions;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using System.Text.Json;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using Renci.SshNet;

namespace OBDERENTool
{
    public class ip_address
    {
        public uint s1;
        public uint s2;
        public uint s3;
        public uint s4;

        public ip_address(uint s1, uint s2, uint s3, uint s4)
        {
            this.s1 = s1;
            this.s2 = s2;
            this.s3 = s3;
            this.s4 = s4;
        }

        /// <summary>
        /// Needs at least four dot-separated parts, otherwise indexing throws. Parts after the
        /// fourth are ignored. Non-numeric parts throw FormatException and negative ones throw
        /// OverflowException. Values above 255 are not rejected.
        /// </summary>
        public ip_address(string ip_str)
        {

            string[] list = ip_str.Split('.');

            s1 = Convert.ToUInt32(list[0]);
            s2 = Convert.ToUInt32(list[1]);
            s3 = Convert.ToUInt32(list[2]);
            s4 = Convert.ToUInt32(list[3]);
        }

        public override string ToString()
        {
            return (s1.ToString() + "." + s2.ToString() + "." + s3.ToString() + "." + s4.ToString());
        }
    }

    public class ip_range
    {
        public ip_address ip_start;
        public ip_address ip_end;
        public string strIpEnd;
        public bool ip_range_checked;

        public ip_range(string str_ip_start, string str_ip_end, bool ip_range_checked)
        {
            // Both ends are parsed first, so a malformed start or end throws here before any other
            // field is set.
            ip_start = new ip_address(str_ip_start);
            ip_end = new ip_address(str_ip_end);
            this.ip_range_checked = ip_range_checked;
            if (ip_start.s1 != ip_end.s1)
            {
                // When the first octet differs, the end string is kept exactly as passed in.
                strIpEnd = str_ip_end;
            }
            else
            {
                // The parts are taken from the original text, so the end keeps its written form,
                // such as leading zeros, rather than the parsed numbers.
                string[] list = str_ip_end.Split('.');
                if (ip_start.s2 != ip_end.s2)
                {

                    strIpEnd = list[1] + "." + list[2] + "." + list[3];
                }
                else
                {
                    if (ip_start.s3 != ip_end.s3)
                    {
                        strIpEnd = list[2] + "." + list[3];
                    }
                    else
                    {
                        strIpEnd = list[3];
                    }
                }
            }
        }

        /// <summary>
        /// Always prints both addresses in full, unlike the shortened strIpEnd.
        /// </summary>
        public override string ToString()
        {
            return (ip_start.s1.ToString() + "." + ip_start.s2.ToString() + "." + ip_start.s3.ToString() + "." + ip_start.s4.ToString() +
                "~" + ip_end.s1.ToString() + "." + ip_end.s2.ToString() + "." + ip_end.s3.ToString() + "." + ip_end.s4.ToString());
        }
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

    /// <summary>
    /// ini文件读取写入
    /// </summary>
    public class IniFile
    {
        #region 声明读写INI文件的API函数
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileInt")]
        private static extern int GetPrivateProfileInt(
		string section, //节点名称
		string key, //键
		int def,//默认值
		string filePath //INI文件路径 
		);
        #endregion

        #region 变量声明
        public string inipath;
        #endregion

        #region 构造函数
        /// <summary>
        /// INIFile构造函数
        /// </summary>
        /// <param name="path">文件路径</param>
        public IniFile(string path)
        {
            inipath = path;
        }

        /// <summary>
        /// Leaves inipath null until it is assigned, and every read and write uses inipath.
        /// </summary>
        public IniFile()
        {

        }
        #endregion

        #region INI文件操作
        /// <summary>
        /// 写INI文件
        /// </summary>
        public void IniWriteString(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.inipath);
        }

        /// <summary>
        /// 删除INI文件里某节的所有相关内容
        /// </summary>
        public void DeleteSection(string Section)
        {
            // Passing a null key to WritePrivateProfileString removes the whole section, with
            // every key in it.
            WritePrivateProfileString(Section, null, null, this.inipath);
        }
        /// <summary>
        /// 读取INI文件中的指定段落下的某个键值的字符串值
        /// </summary>
        public string IniReadString(string Section, string Key)
        {
            // Values longer than the 500-character buffer come back truncated. A missing key or
            // file yields "" from the empty default.
            StringBuilder temp = new StringBuilder(500);
            GetPrivateProfileString(Section, Key, "", temp, 500, this.inipath);
            return temp.ToString();
        }

        /// <summary>
        /// 读取INI文件中指定段落的下的某个键值的整型数字
        /// </summary>
        /// <param name="Section">节点名称</param>
        /// <param name="Key">键</param>
        /// <param name="nDefault">默认值</param>
        public int IniReadInt(string Section, string Key, int nDefault = 0)
        {
           // Returns nDefault when the key is missing, so a missing key cannot be told apart from
           // a stored value equal to the default.
           return GetPrivateProfileInt(Section, Key, nDefault, inipath);
        }

        /// <summary>
        /// 读取INI文件指定键值的Bool型数据
        /// </summary>
        /// <param name="Section">节点名称</param>
        /// <param name="Key">键</param>
        /// <returns>返回键值的Bool型数据</returns>
        public bool IniReadBool(string Section, string Key)
        {
            // An empty or missing value reads as false. Any text other than "true" or "false", in
            // any letter case, makes Convert.ToBoolean throw FormatException.
            string result = this.IniReadString(Section, Key);
            return result.Equals("")
                ? false
                : Convert.ToBoolean(result);
        }

        /// <summary>
        /// 验证文件是否存在
        /// </summary>
        /// <returns>布尔值</returns>
        public bool ExistINIFile()
        {
            // Only checks existence. Reads still fall back to their defaults when the file is
            // absent.
            return File.Exists(inipath);
        }
        #endregion
    }
}
