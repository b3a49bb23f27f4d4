/*
 * Shows a small dialog for picking the UI language and also holds the static lookup tables and
 * helpers that turn miner, IP-report and suffix enums into display text and back. The constructor
 * localizes its own captions, fills the combo box from the supported-language list and records
 * each control's size, position and font in its Tag. The first Resize event then scales every
 * control by how much the form has grown since then. Pressing OK writes the chosen language to
 * OBDERENTool.CurLanguage, and every static helper here reads that value on each call, so later
 * lookups follow the new choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using log4net;

namespace OBDERENTool
{
	public partial class Language : Form
	{
		/// <summary>
		/// Set true in the constructor and cleared by the first Resize, so the proportional
		/// re-layout runs only once.
		/// </summary>
		private bool bIsFirst;
		/// <summary>
		/// The form's width just after construction. It is the baseline that later sizes are
		/// divided by; y does the same for height.
		/// </summary>
		private readonly float x;
		private readonly float y;

		//let Language Window controls can self-adpat to the window
		#region Language Window self-adaption
		private void setTag(Control cons)
		{
			// Walks the control tree depth first and records every control, nested ones included,
			// before anything is resized.
			foreach (Control con in cons.Controls)
			{
				// Tag format is "width;height;left;top;fontsize". setControls splits it on ';' and
				// reads the five fields by index 0 to 4.
				con.Tag = con.Width + ";" + con.Height + ";" + con.Left + ";" + con.Top + ";" + con.Font.Size;
				if (con.Controls.Count > 0)
				{
					setTag(con);
				}
			}
		}
		/// <summary>
		/// Rebuilds each tagged control from its stored values: width and left are multiplied by
		/// newx, height and top by newy. For example, a 159x54 button at (194, 219) with newx 2 and
		/// newy 1.5 becomes 318x81 at (388, 328).
		/// </summary>
		private void setControls(float newx, float newy, Control cons)
		{
			foreach (Control con in cons.Controls)
			{
				// A control with no Tag is skipped along with its children, because the recursion
				// is inside this check.
				if (con.Tag != null)
				{
					string[] mytag = con.Tag.ToString().Split(new char[] { ';' });

					// Any scaled value above this limit is set to 8388000. If a product exceeds
					// the Int32 range, Convert.ToInt32 throws OverflowException, which the
					// callers' catch blocks handle.
					int MaxWidth = 8388607;

					if (Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx) > MaxWidth)
					{
						con.Width = 8388000;
					}
					else
					{
						con.Width = Convert.ToInt32(Convert.ToSingle(mytag[0]) * newx);
					}

					if (Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy) > MaxWidth)
					{
						con.Height = 8388000;
					}
					else
					{
						con.Height = Convert.ToInt32(Convert.ToSingle(mytag[1]) * newy);
					}

					if (Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx) > MaxWidth)
					{
						con.Left = 8388000;
					}
					else
					{
						con.Left = Convert.ToInt32(Convert.ToSingle(mytag[2]) * newx);
					}

					if (Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy) > MaxWidth)
					{
						con.Top = 8388000;
					}
					else
					{
						con.Top = Convert.ToInt32(Convert.ToSingle(mytag[3]) * newy);
					}

					// The font follows the height ratio only. A result of zero or less leaves the
					// font unchanged.
					Single currentSize = Convert.ToSingle(mytag[4]) * newy;
					if (currentSize > 0)
					{
						con.Font = new Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);
					}

					con.Focus();

					if (con.Controls.Count > 0)
					{
						// Children's Left and Top are relative to their parent, so scaling them by
						// the same ratios keeps their placement in proportion.
						setControls(newx, newy, con);
					}
				}
			}
		}
		/// <summary>
		/// The ratios compare the current outer size with the baseline taken in the constructor.
		/// For example, a width that goes from 700 to 1050 gives newx 1.5.
		/// </summary>
		private void ReWinformLayout()
		{
			float newx = (this.Width) / x;
			float newy = this.Height / y;
			setControls(newx, newy, this);
		}
		private void Language_Resize(object sender, EventArgs e)
		{
			try
			{
				// Later Resize events do nothing, so the layout keeps the scaling from the first
				// event.
				if (bIsFirst == true)
				{
					bIsFirst = false;
					ReWinformLayout();
				}
			}
			catch (Exception)
			{
				// Index 0 of the supported-language list is English, and any other current
				// language gets the Chinese message.
				if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
				{
					MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
				}
				else
				{
					MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
				}
			}
		}
		#endregion

		/// <summary>
		/// Order matters: captions and fonts are localized first, then the combo box is filled and
		/// the current language selected, and only then are the sizes and tags recorded. That way
		/// the recorded values match what is on screen.
		/// </summary>
		public Language()
		{
			InitializeComponent();

			bIsFirst = true;

			// Running this before setTag means the stored font sizes are the 14pt ones set by
			// LanguageInit.
			LanguageInit(OBDERENTool.CurLanguage);
			foreach (string language in m_astrSupportLanguage)
			{
				comboBoxLanguageSelect.Items.Add(language);
			}
			// Selects the entry whose text equals the current language. Items are added in
			// m_astrSupportLanguage order.
			comboBoxLanguageSelect.SelectedItem = OBDERENTool.CurLanguage;

			try
			{
				// 获取窗体的宽度和高度
				x = this.Width;
				y = this.Height;
				// Tags must exist before the first Resize, since setControls ignores controls
				// without one.
				setTag(this);
			}
			catch (Exception)
			{
				if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
				{
					MessageBoxEX.ShowOBDERENTool(this, "The calculated width of the control exceeds the maximum allowed value, and the width has been set to the maximum value of 8388607", "Width out of bounds prompt", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
				}
				else
				{
					MessageBoxEX.ShowOBDERENTool(this, "计算得到的控件宽度超出了最大允许值，已将宽度设置为最大值 8388607！", "宽度越界提示", MessageBoxButtons.OK, MessageBoxIcon.Information, new string[] { "OK" });
				}
			}
		}

		/// <summary>
		/// Every language check compares against element 0, "English", so any other value counts as
		/// Chinese. Adding a language means updating those checks as well.
		/// </summary>
		public static string[] m_astrSupportLanguage = { "English", "简体中文" };


		private static readonly ILog logger =
		LogManager.GetLogger(typeof(OBDERENTool));
		/// <summary>
		/// Only writes a Debug-level entry through log4net. Nothing is shown to the user.
		/// </summary>
		private void logAndOutput(string message)
		{
			logger.Debug(message);
		}
		#region Live Language Dictionary
		//When you add or modify state with a new Language, sync with the static list m_astrSupportLanguage
		public static Dictionary<MinerStateEnum, string> m_StateEnglish = new Dictionary<MinerStateEnum, string>
		{
			{ MinerStateEnum.Scaning, "Scaning" },
			{ MinerStateEnum.ScanCancelled, "ScanCancelled" },
			{ MinerStateEnum.StatsRefused, "StatsRefused" },
			{ MinerStateEnum.StatsFailed, "StatsFailed" },
			{ MinerStateEnum.SysInfoRefused, "SysInfoRefused" },
			{ MinerStateEnum.SysInfoFailed, "SysInfoFailed" },
			{ MinerStateEnum.PoolRefused, "PoolRefused" },
			{ MinerStateEnum.PoolFailed, "PoolFailed" },
			{ MinerStateEnum.PowerRefused, "PowerRefused" },
			{ MinerStateEnum.PowerFailed, "PowerFailed" },
			{ MinerStateEnum.WorkModeRefused, "WorkModeRefused" },
			{ MinerStateEnum.WorkModeFailed, "WorkModeFailed" },
			{ MinerStateEnum.Normal, "Normal" },
			{ MinerStateEnum.ConfigSuccess, "ConfigSuccess" },
			{ MinerStateEnum.ConfigFail, "ConfigFail" },
			{ MinerStateEnum.Upgrading, "Upgrading" },
			{ MinerStateEnum.UpgradeSuccess, "UpgradeSuccess" },
			{ MinerStateEnum.UpgradeFail, "UpgradeFail" },
		};
		/// <summary>
		/// Has the same keys as m_StateEnglish. The lookup helpers use the dictionary indexer, so a
		/// key missing from either table throws KeyNotFoundException only while that language is
		/// active.
		/// </summary>
		public static Dictionary<MinerStateEnum, string> m_StateZhCN = new Dictionary<MinerStateEnum, string>
		{
			{ MinerStateEnum.Scaning, "类型检测" },
			{ MinerStateEnum.ScanCancelled, "扫描取消" },
			{ MinerStateEnum.StatsRefused, "获取状态被拒" },
			{ MinerStateEnum.StatsFailed, "获取状态失败" },
			{ MinerStateEnum.SysInfoRefused, "获取系统信息被拒" },
			{ MinerStateEnum.SysInfoFailed, "获取系统信息失败" },
			{ MinerStateEnum.PoolRefused, "获取矿池被拒" },
			{ MinerStateEnum.PoolFailed, "获取矿池失败" },
			{ MinerStateEnum.PowerRefused, "获取功耗被拒" },
			{ MinerStateEnum.PowerFailed, "获取功耗失败" },
			{ MinerStateEnum.WorkModeRefused, "获取工作模式被拒" },
			{ MinerStateEnum.WorkModeFailed, "获取工作模式失败" },
			{ MinerStateEnum.Normal, "正常" },
			{ MinerStateEnum.ConfigSuccess, "配置成功" },
			{ MinerStateEnum.ConfigFail, "配置失败" },
			{ MinerStateEnum.Upgrading, "升级中" },
			{ MinerStateEnum.UpgradeSuccess, "升级成功" },
			{ MinerStateEnum.UpgradeFail, "升级失败" },
		};
		public static Dictionary<MinerWorkModeEnum, string> m_workModeEnglish = new Dictionary<MinerWorkModeEnum, string>
		{
			{ MinerWorkModeEnum.Unknown, "Unknown" },
			{ MinerWorkModeEnum.Normal, "Normal" },
			{ MinerWorkModeEnum.Low, "Low" },
			{ MinerWorkModeEnum.Sleep, "Sleep" },
			{ MinerWorkModeEnum.OverClock, "OverClock" },
			{ MinerWorkModeEnum.HighPerf, "HighPerf" },
		};
		public static Dictionary<MinerWorkModeEnum, string> m_workModeZhCN = new Dictionary<MinerWorkModeEnum, string>
		{
			{ MinerWorkModeEnum.Unknown, "未知" },
			{ MinerWorkModeEnum.Normal, "正常" },
			{ MinerWorkModeEnum.Low, "节能" },
			{ MinerWorkModeEnum.Sleep, "睡眠" },
			{ MinerWorkModeEnum.OverClock, "超频" },
			{ MinerWorkModeEnum.HighPerf, "高算力" },
		};
		/// <summary>
		/// Unknown maps to an empty string in both fan tables, so an unknown fan speed shows as a
		/// blank cell.
		/// </summary>
		public static Dictionary<MinerFanRPM, string> m_FanRPMEnglish = new Dictionary<MinerFanRPM, string>
		{
			{ MinerFanRPM.Unknown, "" },
			{ MinerFanRPM.Normal, "Normal" },
			{ MinerFanRPM.Slow, "Slow" },
			{ MinerFanRPM.Fast, "Fast" },
		};
		public static Dictionary<MinerFanRPM, string> m_FanRPMZhCN = new Dictionary<MinerFanRPM, string>
		{
			{ MinerFanRPM.Unknown, "" },
			{ MinerFanRPM.Normal, "正常" },
			{ MinerFanRPM.Slow, "偏慢" },
			{ MinerFanRPM.Fast, "偏快" },
		};

		/// <summary>
		/// These exact strings are matched again by LanguageGeteIPReportStateEnum. Changing a label
		/// here without changing it there makes the label parse back as SettingNot.
		/// </summary>
		public static Dictionary<IPReportStateEnum, string> m_IPReportStateZhCN = new Dictionary<IPReportStateEnum, string>
		{
			{ IPReportStateEnum.SettingNot, "未配置" },
			{ IPReportStateEnum.SettingSatrt, "开始配置" },
			{ IPReportStateEnum.SettingError, "失败" },
			{ IPReportStateEnum.SettingSuccess, "成功" },
			{ IPReportStateEnum.SettingConflict, "被占用" },
			{ IPReportStateEnum.SettingSkip, "跳过IP设置" },
		};
		public static Dictionary<IPReportStateEnum, string> m_IPReportStateEnglish = new Dictionary<IPReportStateEnum, string>
		{
			{ IPReportStateEnum.SettingNot, "NotSetting" },
			{ IPReportStateEnum.SettingSatrt, "StartConfig" },
			{ IPReportStateEnum.SettingError, "Fail" },
			{ IPReportStateEnum.SettingSuccess, "Success" },
			{ IPReportStateEnum.SettingConflict, "AlreadyUsed" },
			{ IPReportStateEnum.SettingSkip, "SkipIPSetting" },
		};
		/// <summary>
		/// These labels are matched literally by LanguageGetMinerSuffixEnum and
		/// LanguageIsCustomSuffix, so the three must stay in step.
		/// </summary>
		public static Dictionary<MinerSuffixEnum, string> m_MinerSuffixEnglish = new Dictionary<MinerSuffixEnum, string>
		{
			{ MinerSuffixEnum.NoSuffix, "Empty" },
			{ MinerSuffixEnum.IPSuffix, "IPSuffix" },
			{ MinerSuffixEnum.NoChange, "NoChange" },
			{ MinerSuffixEnum.CustomSuffix, "CustomSuffix" },
			{ MinerSuffixEnum.CustomIPSuffix, "CustomIPSuffix" },
			{ MinerSuffixEnum.KeepExistingSuffix, "KeepExistingSuffix" },
		};
		public static Dictionary<MinerSuffixEnum, string> m_MinerSuffixZhCN = new Dictionary<MinerSuffixEnum, string>
		{
			{ MinerSuffixEnum.NoSuffix, "清空" },
			{ MinerSuffixEnum.IPSuffix, "IP后缀" },
			{ MinerSuffixEnum.NoChange, "不改变" },
			{ MinerSuffixEnum.CustomSuffix, "自定义后缀" },
			{ MinerSuffixEnum.CustomIPSuffix, "自定义+IP后缀" },
			{ MinerSuffixEnum.KeepExistingSuffix, "保留已存在后缀" },
		};
		#endregion

		#region String to Enum value
		/// <summary>
		/// Accepts the label in either language, whichever one is active. For example, "IP后缀" and
		/// "IPSuffix" both give IPSuffix.
		/// </summary>
		public static MinerSuffixEnum LanguageGetMinerSuffixEnum(string strMinerSuffix)
		{
			if (strMinerSuffix == "Empty" || strMinerSuffix == "清空")
			{
				return MinerSuffixEnum.NoSuffix;
			}
			else if (strMinerSuffix == "IPSuffix" || strMinerSuffix == "IP后缀")
			{
				return MinerSuffixEnum.IPSuffix;
			}
			else if (strMinerSuffix == "NoChange" || strMinerSuffix == "不改变")
			{
				return MinerSuffixEnum.NoChange;
			}
			else if (strMinerSuffix == "CustomSuffix" || strMinerSuffix == "自定义后缀")
			{
				return MinerSuffixEnum.CustomSuffix;
			}
			else if (strMinerSuffix == "CustomIPSuffix" || strMinerSuffix == "自定义+IP后缀")
			{
				return MinerSuffixEnum.CustomIPSuffix;
			}
			else if (strMinerSuffix == "KeepExistingSuffix" || strMinerSuffix == "保留已存在后缀")
			{
				return MinerSuffixEnum.KeepExistingSuffix;
			}

			// Any unmatched text, null included, falls back to NoChange rather than throwing.
			return MinerSuffixEnum.NoChange;
		}
		/// <summary>
		/// True only for the CustomSuffix and CustomIPSuffix labels, in either language. For
		/// example, "IPSuffix" gives false.
		/// </summary>
		public static bool LanguageIsCustomSuffix(string strMinerSuffix)
		{
			//We could input custom suffix EN_US/ZH_CN friendly
			if (strMinerSuffix == "CustomSuffix" || strMinerSuffix == "自定义后缀")
			{
				return true;
			}
			else if (strMinerSuffix == "CustomIPSuffix" || strMinerSuffix == "自定义+IP后缀")
			{
				return true;
			}

			return false;
		}

		//Convert from Enum can use MinerSuffix directly

		public static IPReportStateEnum LanguageGeteIPReportStateEnum(string strState)
		{
			// Checked in the same order as the tables. Unmatched or null input ends as SettingNot.
			if (strState == "NotSetting" || strState == "未配置")
			{
				return IPReportStateEnum.SettingNot;
			}
			else if (strState == "StartConfig" || strState == "开始配置")
			{
				return IPReportStateEnum.SettingSatrt;
			}
			else if (strState == "Fail" || strState == "失败")
			{
				return IPReportStateEnum.SettingError;
			}
			else if (strState == "Success" || strState == "成功")
			{
				return IPReportStateEnum.SettingSuccess;
			}
			else if (strState == "AlreadyUsed" || strState == "被占用")
			{
				return IPReportStateEnum.SettingConflict;
			}
			else if (strState == "SkipIPSetting" || strState == "跳过IP设置")
			{
				return IPReportStateEnum.SettingSkip;
			}

			return IPReportStateEnum.SettingNot;
		}
		#endregion

		#region Enum to String value
		/// <summary>
		/// Chooses the table from the current language on each call, so the same enum can give
		/// different text before and after OK is pressed.
		/// </summary>
		public static string LanguageGetMinerSuffix(MinerSuffixEnum eMinerSuffix)
		{
			string strMinerSuffix = "";
			if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
			{
				//CN->EN
				strMinerSuffix = m_MinerSuffixEnglish[eMinerSuffix];
			}
			else
			{
				strMinerSuffix = m_MinerSuffixZhCN[eMinerSuffix];
			}

			return strMinerSuffix;
		}
		/// <summary>
		/// Used by the IPReport constructor to build its initial State text.
		/// </summary>
		public static string LanguageGetIPReportState(IPReportStateEnum eIPReportStateEnum)
		{
			string strState = "";
			if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
			{
				//CN->EN
				strState = m_IPReportStateEnglish[eIPReportStateEnum];
			}
			else
			{
				strState = m_IPReportStateZhCN[eIPReportStateEnum];
			}

			return strState;
		}
		/// <summary>
		/// LanguageGetMinerWorkMode, LanguageGetMinerState and LanguageGetMinerFanRPM below follow
		/// the same pattern: English when index 0 is current, Chinese otherwise, via the dictionary
		/// indexer.
		/// </summary>
		public static string LanguageGetMinerWorkMode(MinerWorkModeEnum eWorkMode)
		{
			string strWorkMode = "";
			if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
			{
				//CN->EN
				strWorkMode = m_workModeEnglish[eWorkMode];
			}
			else
			{
				strWorkMode = m_workModeZhCN[eWorkMode];
			}

			return strWorkMode;
		}
		public static string LanguageGetMinerState(MinerStateEnum eState)
		{
			string strState = "";
			if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
			{
				//CN->EN
				strState = m_StateEnglish[eState];
			}
			else
			{
				strState = m_StateZhCN[eState];
			}

			return strState;
		}
		public static string LanguageGetMinerFanRPM(MinerFanRPM eFanRPM)
		{
			string strFanRPM = "";
			if (OBDERENTool.CurLanguage.Equals(m_astrSupportLanguage[0]))
			{
				//CN->EN
				strFanRPM = m_FanRPMEnglish[eFanRPM];
			}
			else
			{
				strFanRPM = m_FanRPMZhCN[eFanRPM];
			}

			return strFanRPM;
		}
		#endregion

		#region Languages adaption
		/// <summary>
		/// Sets the English captions and a 14pt Calibri font on every control.
		/// </summary>
		private void LanguageInit_enUs()
		{
			this.Text = "LanguageSetting";
			labelCurrentLanguage.Font = new Font("Calibri", 14F);
			labelCurrentLanguage.Text = "Language:";
			comboBoxLanguageSelect.Font = new Font("Calibri", 14F);
			buttonOK.Font = new Font("Calibri", 14F);
			buttonOK.Text = "Yes";
			buttonCancel.Font = new Font("Calibri", 14F);
			buttonCancel.Text = "No";
		}
		private void LanguageInit_zhCN()
		{
			this.Text = "语言配置";
			labelCurrentLanguage.Font = new Font("宋体", 14F);
			labelCurrentLanguage.Text = "语言:";
			comboBoxLanguageSelect.Font = new Font("宋体", 14F);
			buttonOK.Font = new Font("宋体", 14F);
			buttonOK.Text = "确定";
			buttonCancel.Font = new Font("宋体", 14F);
			buttonCancel.Text = "取消";
		}
		/// <summary>
		/// A value other than "English" takes the Chinese branch, even one that is not in the
		/// supported list.
		/// </summary>
		private void LanguageInit(string strLanguage)
		{
			if (strLanguage.Equals(m_astrSupportLanguage[0]))
			{
				LanguageInit_enUs();
			}
			else
			{
				LanguageInit_zhCN();
			}
		}
		#endregion

		/// <summary>
		/// The designer also gives this button DialogResult.OK, so the dialog's caller can tell OK
		/// apart from Cancel.
		/// </summary>
		private void buttonOK_click(object sender, EventArgs e)
		{
			if (comboBoxLanguageSelect.SelectedItem != null)
			{
				// Only updates the shared language value. Nothing in this method re-localizes
				// forms that are already open.
				OBDERENTool.CurLanguage = comboBoxLanguageSelect.SelectedItem.ToString();
			}
			else
			{
				// The global language is left unchanged in this case.
				logAndOutput("buttonOK_click: SelectedItem is null");
			}
		}
	}
}
