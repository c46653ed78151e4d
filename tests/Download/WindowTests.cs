using System;
using System.IO;
using System.Windows.Forms;
using Obremex.Download;
using Obremex.Download.Engine;
using Xunit;

namespace Obremex.Tests.Download
{
    /// <summary>
    /// Opens the main window for each test, with the save folder in a new temporary folder and no
    /// history; closes it after.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected readonly MultiTaskForm form;
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "obremex-" + Guid.NewGuid().ToString("N"));

        protected WindowTest()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "history.json"));
            Global.config.setValue("ResourceSaveFolder", folder);
            Ui.Messages.Clear();
            Ui.Answers.Clear();
            Ui.Dialogs = null;
            form = Ui.Run(() =>
            {
                MultiTaskForm window = new MultiTaskForm();
                window.Show();
                return window;
            });
        }

        protected T Control<T>(string name)
        {
            return Ui.Field<T>(form, name);
        }

        protected void Click(string button)
        {
            Ui.Run(() => Ui.Call(form, button + "_Click", null, EventArgs.Empty));
        }

        public void Dispose()
        {
            GatherManager.Instance.ClearAll();
            Ui.Run(() => form.Close());
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    public class WindowTests : WindowTest
    {
        [Fact]
        public void Opens_with_the_shipped_template_selected()
        {
            ComboBox templates = Control<ComboBox>("cbxTemplate");
            Assert.Equal("网页图片", Ui.Run(() => templates.Text));
            Assert.Equal("网页地址", Ui.Run(() => Control<Label>("lblInput").Text));
            Assert.Equal(folder, Ui.Run(() => Control<ComboBox>("cbxSaveFolder").Text));
            Assert.Empty(Ui.Messages);
        }
    }
}
