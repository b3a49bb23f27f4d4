using System;
using System.IO;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace OBDERENTool
{
    static class Program
    {
        /// <summary>
        /// Every logAndOutput goes to OBDERENTool.log beside the program. The language starts as
        /// entry 0 (English); the main window replaces it with the one saved in QualaVia.ini.
        /// </summary>
        [STAThread]
        static void Main()
        {
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %message%newline");
            layout.ActivateOptions();
            FileAppender appender = new FileAppender();
            appender.File = Path.Combine(Application.StartupPath, "OBDERENTool.log");
            appender.AppendToFile = true;
            appender.Layout = layout;
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);

            OBDERENTool.CurLanguage = Language.m_astrSupportLanguage[0];
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new OBDERENTool());
        }
    }
}
