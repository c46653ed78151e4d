using System.Drawing;
using System.Windows.Forms;

namespace Obremex.Download
{
    /// <summary>
    /// A TabControl for tabs on the left that, when owner-drawn, writes its captions
    /// horizontally, the selected one on white.
    /// </summary>
    public class LRTabControl : TabControl
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle bounds = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            using (SolidBrush background = new SolidBrush(selected ? Color.White : SystemColors.Control))
            {
                e.Graphics.FillRectangle(background, bounds);
            }
            StringFormat format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            using (SolidBrush text = new SolidBrush(selected ? Color.Black : SystemColors.ControlText))
            {
                e.Graphics.DrawString(TabPages[e.Index].Text, Font, text, bounds, format);
            }
            base.OnDrawItem(e);
        }
    }
}
