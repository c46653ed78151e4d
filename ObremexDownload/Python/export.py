# Export button: writes the addresses in the grid (a site's input, a set's page) to export.txt in
# the save folder.
import clr
clr.AddReference('System.Windows.Forms')
from System.IO import Path, File, Directory
from System.Windows.Forms import MessageBox

def run(form):
    lines = []
    for item in form._listSiteSetData:
        lines.append(item.UserArgs if hasattr(item, 'UserArgs') else item.Url)
    folder = form.Controls.Find('cbxSaveFolder', True)[0].Text
    Directory.CreateDirectory(folder)
    file = Path.Combine(folder, 'export.txt')
    File.WriteAllLines(file, lines)
    MessageBox.Show(file)
