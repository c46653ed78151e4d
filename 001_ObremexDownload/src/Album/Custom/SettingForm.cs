using System.Windows.Forms;

namespace Obremex.Download.Album.Custom
{
    public class SettingForm : Form
    {
    }
}
