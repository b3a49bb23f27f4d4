using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBDERENTool.Tests
{
    /// <summary>
    /// Runs every window of the tests on one UI thread with its own message loop, as the program
    /// does, and closes the modal dialogs that a test opens.
    /// </summary>
    static class UI
    {
        static readonly Control m_marshal;

        static UI()
        {
            OBDERENTool.CurLanguage = Language.m_astrSupportLanguage[0];
            ManualResetEvent ready = new ManualResetEvent(false);
            Control marshal = null;
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr handle = marshal.Handle;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            m_marshal = marshal;
        }

        public static string StartupPath => Path.GetDirectoryName(typeof(OBDERENTool).Assembly.Location);

        /// <summary>
        /// Runs the action on the UI thread and waits for it; a modal dialog left open by it is
        /// closed after 30 s, and the test fails.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            IAsyncResult done = m_marshal.BeginInvoke(new Action(() =>
            {
                try { action(); } catch (Exception ex) { error = ex; }
            }));
            if (!done.AsyncWaitHandle.WaitOne(30000))
            {
                CloseDialogs();
                throw new TimeoutException("the UI thread did not finish in 30 s");
            }
            if (error != null)
            {
                throw new Exception("on the UI thread: " + error.Message, error);
            }
        }

        public static T Get<T>(Func<T> func)
        {
            T result = default(T);
            Run(() => result = func());
            return result;
        }

        /// <summary>
        /// Starts an action that may open a modal dialog, without waiting for it.
        /// </summary>
        public static IAsyncResult Begin(Action action)
        {
            return m_marshal.BeginInvoke(action);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!Get(condition))
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                {
                    CloseDialogs();
                    throw new TimeoutException("condition not met in " + seconds + " s");
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits for an open dialog of type T, runs handle on it on the UI thread, then waits for
        /// it to close.
        /// </summary>
        public static void Dialog<T>(Action<T> handle) where T : Form
        {
            T form = Open<T>();
            Run(() => handle(form));
            WaitFor(() => !form.Visible);
        }

        public static T Open<T>(Func<T, bool> which = null) where T : Form
        {
            T form = null;
            WaitFor(() => (form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (which == null || which(f)))) != null);
            return form;
        }

        /// <summary>
        /// Answers the next message box with the button of the given result; returns its text.
        /// </summary>
        public static string Answer(DialogResult result = DialogResult.OK)
        {
            string text = null;
            Dialog<MessageBoxEX>(box =>
            {
                text = Find<Label>(box, "label_text").Text;
                Find<Button>(box, "button_" + result).PerformClick();
            });
            return text;
        }

        public static void CloseDialogs()
        {
            m_marshal.BeginInvoke(new Action(() =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            }));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Calls a handler that no public control member raises, such as a mouse click.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Opens the main window as the program does, after removing saved settings unless asked to
        /// keep them.
        /// </summary>
        public static OBDERENTool OpenMain(bool keepSettings = false)
        {
            if (!keepSettings)
            {
                File.Delete(Path.Combine(Application.StartupPath, "QualaVia.ini"));
                OBDERENTool.CurLanguage = Language.m_astrSupportLanguage[0];
            }
            return Get(() =>
            {
                OBDERENTool form = new OBDERENTool();
                form.Show();
                return form;
            });
        }

        public static void AddGroup(OBDERENTool form, string start, string end, string comment)
        {
            Begin(() => Find<Button>(form, "button_IPAdd").PerformClick());
            Dialog<IPRanges>(dialog =>
            {
                Find<TextBox>(dialog, "textBox_start").Text = start;
                Find<TextBox>(dialog, "textBox_end").Text = end;
                Find<TextBox>(dialog, "textBox_comments").Text = comment;
                Find<Button>(dialog, "button_OK").PerformClick();
            });
        }

        /// <summary>
        /// Opens the main window, adds the range and scans it to the end.
        /// </summary>
        public static OBDERENTool Scan(string start, string end)
        {
            OBDERENTool form = OpenMain();
            AddGroup(form, start, end, "Farm");
            Run(() => Find<Button>(form, "button_Scan").PerformClick());
            WaitFor(() => Find<Button>(form, "button_Scan").Enabled, 60);
            return form;
        }

        public static string[] States(OBDERENTool form)
        {
            return Get(() => form.m_minerStateList.Select(m => m.State).ToArray());
        }

        /// <summary>
        /// Types the path into the open or save file dialog that is showing and confirms it, without
        /// waiting for what that opens.
        /// </summary>
        public static void ChooseFile(string path)
        {
            Form dialog = Open<Form>(f => f.GetType().Name == "DialogForm");
            Begin(new Action(() =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }));
        }

        /// <summary>
        /// Puts an xdg-open first on the PATH that writes each address it is asked to open into
        /// the returned file, as the system's browser would open it.
        /// </summary>
        public static string FakeBrowser()
        {
            string dir = Path.Combine(Path.GetTempPath(), "browser_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string opened = Path.Combine(dir, "opened.txt");
            string script = Path.Combine(dir, "xdg-open");
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" >> " + opened + "\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            return opened;
        }

        public static void Close(Form form)
        {
            Run(() => form.Close());
        }
    }
}
