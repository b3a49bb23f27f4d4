/*
 * Reads and writes keys in one INI file by calling the Windows kernel32 private-profile functions,
 * always passing the path held in inipath. Strings, integers and booleans are read through
 * separate methods, and the boolean reader builds on the string reader.
 */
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
    /// <summary>
    /// ini文件读取写入
    /// </summary>
    public class IniFile
    {
        #region 声明读写INI文件的API函数
        /// <summary>
        /// Each of these native calls takes the INI file path as its last argument, which every
        /// instance method supplies from inipath.
        /// </summary>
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
        /// <summary>
        /// Set by the one-argument constructor; the parameterless constructor leaves it null, so a
        /// caller must assign it before any read or write.
        /// </summary>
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
            // Passing a null key to WritePrivateProfileString removes the whole section with all
            // its keys.
            WritePrivateProfileString(Section, null, null, this.inipath);
        }
        /// <summary>
        /// 读取INI文件中的指定段落下的某个键值的字符串值
        /// </summary>
        public string IniReadString(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(500);
            // A missing key yields the empty-string default, and the 500-character buffer
            // truncates any longer value.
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
           // Returns nDefault when the key is absent, so IniReadInt("S", "K", 5) gives 5 for a
           // missing key.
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
            string result = this.IniReadString(Section, Key);
            // A missing or empty value reads as false; otherwise Convert.ToBoolean accepts only
            // "true" or "false", ignoring case, and a value such as "1" throws FormatException.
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
            // Only reports whether the file exists; the read methods do not check this first.
            return File.Exists(inipath);
        }
        #endregion
    }
}
