using System;
using System.Threading;
using System.Windows.Forms;

namespace Obremex.Download
{
    static class Program
    {
        /// <summary>
        /// Reads config.xml beside the program, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Global.config.setFilename(System.IO.Path.Combine(Application.StartupPath, "config.xml"));
            Global.config.loadConfig();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += Application_ThreadException;
            Application.Run(new MultiTaskForm());
        }

        /// <summary>
        /// An error of the window is logged and shown; the program goes on.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Global.logs.AddDebug(e.Exception.ToString(), true);
            MessageBox.Show(e.Exception.Message);
        }
    }
}
