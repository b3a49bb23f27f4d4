/*
 * Maps one IPReport row onto a CSV record, with CsvHelper's Name attributes fixing the header text
 * of each of the four columns.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;

namespace OBDERENTool
{
	public class csvIPSettingResult
	{
		[Name("CurrentIP")]
		public string CurrentIP { get; set; }
		[Name("MAC")]
		public string MAC { get; set; }
		[Name("TargetIP")]
		public string TargetIP { get; set; }
		[Name("State")]
		public string State { get; set; }
		public csvIPSettingResult(IPReport ipReport)
		{
			CurrentIP = ipReport.CurrentIP;
			MAC = ipReport.MAC;
			// The CSV column is headed TargetIP but is filled from IPReport.DestIP.
			TargetIP = ipReport.DestIP;
			State = ipReport.State;
		}
	}
}
