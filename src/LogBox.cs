/*
 * Shows the full text of a log file in a read-only, scrolling text box. The constructor reads the
 * file, evens out its line endings and then sets the window title in the current language.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OBDERENTool
{
	public partial class LogBox : Form
	{
		#region Languages adaption
		private void LanguageInit_enUs()
		{
			this.Text = "Log";
		}
		private void LanguageInit_zhCN()
		{
			this.Text = "日志";
		}
		private void LanguageInit(string strLanguage)
		{
			if (strLanguage.Equals(Language.m_astrSupportLanguage[0]))
			{
				LanguageInit_enUs();
			}
			else
			{
				LanguageInit_zhCN();
			}
		}
		#endregion

		public LogBox(string FilePath)
		{
			InitializeComponent();
			try
			{
				// 读取txt文件
				string content = File.ReadAllText(FilePath);
				// CRLF is first turned into LF, then every LF into Environment.NewLine. For
				// example, "a\r\nb\nc" comes out with the same break after a and after b.
				content = content.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
				// 将文件内容显示在对话框溢出文本
				textBox_FileLog.Text = content;
			}
			catch (Exception ex)
			{
				// 捕获异常并输出异常信息
				if (OBDERENTool.CurLanguage.Equals(Language.m_astrSupportLanguage[0]))
				{
					// On a read error the text box stays empty and the dialog still opens; only
					// this message reports the problem.
					MessageBoxEX.ShowOBDERENTool(this, $"An error occurred while reading the file: {ex.Message}", "Reading file error", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
				}
				else
				{
					MessageBoxEX.ShowOBDERENTool(this, "读取文件时发生错误: " + ex.Message, "读文件错误", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
				}
			}

			// Runs even when reading fails, so the title is always localized.
			LanguageInit(OBDERENTool.CurLanguage);
		}
	}
}
