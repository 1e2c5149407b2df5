using System.Drawing;
using System.Windows.Forms;

namespace Sumo.Framework.Dialogs
{
    /// <summary>
    /// A tab control for tabs on the left or right, with DrawMode OwnerDrawFixed: each tab's caption
    /// is drawn horizontally in its tab instead of turned on its side.
    /// </summary>
    public class TabControlHorizontal : TabControl
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (var brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(TabPages[e.Index].Text, Font, brush, e.Bounds, format);
            }
            base.OnDrawItem(e);
        }
    }
}
