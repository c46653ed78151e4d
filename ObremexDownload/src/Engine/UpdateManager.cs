using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using User = Obremex.Framework.WebServiceCaller.User;

namespace Obremex.Download.Engine
{
    public class UpdateManager
    {
        public static readonly UpdateManager Instance = new UpdateManager();

        /// <summary>
        /// Ends this program, then starts it again; nothing happens when the window refuses to close.
        /// </summary>
        public void restart()
        {
            CancelEventArgs exit = new CancelEventArgs();
            Application.Exit(exit);
            if (exit.Cancel)
            {
                return;
            }
            ProcessStartInfo start = new ProcessStartInfo(Application.ExecutablePath) { UseShellExecute = false };
            if (System.Type.GetType("Mono.Runtime") != null)
            {
                start = new ProcessStartInfo("mono", "\"" + Application.ExecutablePath + "\"") { UseShellExecute = false };
            }
            Process.Start(start);
        }

        /// <summary>
        /// Asks the vendor's update service for a newer version; the service stand-in knows none.
        /// </summary>
        public void LiveUpdate()
        {
            string data = string.Format("BizCode=GetVersionList&ProductCode={0}&Version={1}", Global.ProductCode, Application.ProductVersion);
            string reply = User.Instance.WSCall(false, Global.ProductCode, data, "");
            if (string.IsNullOrEmpty(reply))
            {
                MessageBox.Show("未发现新版本，当前已是最新版本。");
                return;
            }
            MessageBox.Show(reply);
        }
    }
}
