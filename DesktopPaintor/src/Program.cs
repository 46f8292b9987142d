/*
 * Starts the application as a single instance: if another process with the same program name is
 * running, Main returns without showing anything. Otherwise it hooks both unhandled-exception
 * events and runs MainForm. Any unhandled exception is appended to Paint.log in the working
 * directory and reported in a message box, and then the process is killed.
 */
using System;
using System.Windows.Forms;

namespace DesktopPaintor
{
    static class Program
    {


        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcesses();//获取进程集合
            System.Diagnostics.Process currentprocess = System.Diagnostics.Process.GetCurrentProcess();//获取当前进程

            foreach (System.Diagnostics.Process process1 in process)
            {
                // ProgramName returns null for processes that can't be read, and null never
                // matches, so such processes are skipped.
                if (currentprocess.ProcessName == ProgramName(process1) && currentprocess.Id != process1.Id)
                {//如果该进程名与当前进程名相同并且进程id不相同 则跳过并退出当前程序
                    return;
                }
            }
            // The handlers are attached before MainForm is created, so failures while it is being
            // built are logged too.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);


            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Mono gives its own process the program's name, but another copy the runtime's
        /// (mono-sgen); for that one the program is read from the command line that started it.
        /// A process that has ended since the list was taken, such as the shell that started this
        /// one, has no name.
        /// </summary>
        static string ProgramName(System.Diagnostics.Process process)
        {
            try
            {
                string cmdline = "/proc/" + process.Id + "/cmdline";
                // Outside Mono, or when there is no /proc entry for the process, the process's own
                // name is used.
                if (Type.GetType("Mono.Runtime") != null && System.IO.File.Exists(cmdline))
                {
                    // The cmdline file holds the arguments separated by NUL characters, and the
                    // first one is the executable.
                    string[] args = System.IO.File.ReadAllText(cmdline).Split('\0');
                    if (System.IO.Path.GetFileName(args[0]).StartsWith("mono"))
                    {
                        foreach (string arg in args)
                        {
                            // The first argument ending in .exe, in any case, names the program.
                            // If none does, the code falls through to ProcessName.
                            if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                                return System.IO.Path.GetFileNameWithoutExtension(arg);
                        }
                    }
                }
                return process.ProcessName;
            }
            catch (System.IO.IOException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            // Reading cmdline failed, or the process had ended, so there is no name.
            return null;
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            WriteLog(e.Exception);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            WriteLog((Exception)e.ExceptionObject);
        }

        static void WriteLog(Exception ex)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo("Paint.log");
                System.IO.StreamWriter sw;
                // Appends when the log already exists and creates it otherwise, so earlier entries
                // are kept.
                if (fi.Exists)
                    sw = new System.IO.StreamWriter("Paint.log", true);
                else
                    sw = fi.CreateText();

                sw.WriteLine("======================================");

                sw.WriteLine(string.Format("Time:\t{0}", DateTime.Now));
                sw.WriteLine(string.Format("Source:\t{0}", ex.Source));
                sw.WriteLine(string.Format("Message:\t{0}", ex.Message));
                sw.WriteLine(string.Format("TargetSite:\t{0}", ex.TargetSite));
                sw.WriteLine(string.Format("StackTrace:\t{0}", ex.StackTrace));
                sw.WriteLine();
                // The writer is closed before the message box, so the entry is on disk while the
                // box is waiting.
                sw.Flush(); sw.Close();
                MessageBox.Show("出现严重错误！错误已记录到日志文件：Paint.log", "严重错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "保存日志时出错！", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs whether or not logging worked. The process ends after the first unhandled
                // exception, once the message box is dismissed.
                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                p.Kill();
            }
        }

    }

}
