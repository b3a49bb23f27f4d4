/*
 * Holds one row of an IP-setting report as a bindable object. Each public property wraps a private
 * field and raises PropertyChanged only when the new value differs from the stored one, so a bound
 * grid redraws just the cells that changed. The constructor starts each row as not yet configured,
 * with its state text localized through Language and a found-device count of 1. The two static
 * column-caption arrays list the seven columns in the same order, one in English and one in
 * Chinese.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OBDERENTool
{
	public class IPReport : INotifyPropertyChanged
	{
		/// <summary>
		/// Backs BIsChecked. It defaults to false, so a new row starts unchecked.
		/// </summary>
		private bool bchecked;
		public string m_conf_hostname;
		private string m_num;
		private string m_currentIP;
		private string m_mac;
		private string m_DestIP;
		private string m_state;
		private string m_FoundDeviceNumber;
		/// <summary>
		/// The numeric count behind FoundDeviceNumber. Changing it alone leaves the displayed
		/// string as it was, because only the constructor copies it across.
		/// </summary>
		public uint m_uiFoundDeviceNumber;
		/// <summary>
		/// The enum form of the state. It is kept apart from the State string, so setting one does
		/// not update the other.
		/// </summary>
		public IPReportStateEnum eIPReportStateEnum;

		public IPReport(string currentIP, string DestIP, string mac)
		{
			m_uiFoundDeviceNumber = 1;
			m_num = "";
			m_mac = mac;
			m_currentIP = currentIP;
			m_DestIP = DestIP;
			m_conf_hostname = "";
			eIPReportStateEnum = IPReportStateEnum.SettingNot;
			// The label is looked up once, in whatever language is current at construction, and
			// stays in that language until State is assigned again.
			m_state = Language.LanguageGetIPReportState(eIPReportStateEnum);
			m_FoundDeviceNumber = m_uiFoundDeviceNumber.ToString();
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// CallerMemberName fills in the caller's name when none is given. The setters below pass
		/// their property names explicitly anyway.
		/// </summary>
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[DisplayName("全选")]
		public bool BIsChecked
		{
			get { return bchecked; }
			set
			{
				// Skipping equal values means assigning the same value again raises no
				// PropertyChanged event.
				if (value != bchecked)
				{
					bchecked = value;
					NotifyPropertyChanged("BIsChecked");
				}
			}
		}

		[DisplayName("行号")]
		public string Num
		{
			get { return m_num; }
			set
			{
				if (value != m_num)
				{
					m_num = value;
					NotifyPropertyChanged("Num");
				}
			}
		}

		[DisplayName("当前IP")]
		public string CurrentIP
		{
			get { return m_currentIP; }
			set
			{
				if (value != m_currentIP)
				{
					m_currentIP = value;
					NotifyPropertyChanged("CurrentIP");
				}
			}
		}

		[DisplayName("MAC")]
		public string MAC
		{
			get { return m_mac; }
			set
			{
				if (value != m_mac)
				{
					m_mac = value;
					NotifyPropertyChanged("MAC");
				}
			}
		}

		[DisplayName("目标IP")]
		public string DestIP
		{
			get { return m_DestIP; }
			set
			{
				if (value != m_DestIP)
				{
					m_DestIP = value;
					NotifyPropertyChanged("DestIP");
				}
			}
		}

		[DisplayName("IP设置状态")]
		public string State
		{
			get { return m_state; }
			set
			{
				if (value != m_state)
				{
					m_state = value;
					NotifyPropertyChanged("State");
				}
			}
		}

		[DisplayName("识别到设备次数")]
		public string FoundDeviceNumber
		{
			get { return m_FoundDeviceNumber; }
			set
			{
				if (value != m_FoundDeviceNumber)
				{
					m_FoundDeviceNumber = value;
					NotifyPropertyChanged("FoundDeviceNumber");
				}
			}
		}

		//Should be sync to dependency, will be used for GUI
		public static string[] m_strIPReportColumnsEN = { "All", "Number", "CurrentIP", "MAC", "TargetIP", "IPSettingStatus", "FoundDeviceTimes" };
		/// <summary>
		/// Index for index, this array matches the English captions, such as "TargetIP" and "目标IP"
		/// both at index 4.
		/// </summary>
		public static string[] m_strIPReportColumnsZH = { "全选", "序号", "当前IP", "MAC", "目标IP", "IP设置状态", "识别到设备次数" };
	}
}
