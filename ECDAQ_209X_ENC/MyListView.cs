using System;
using System.Windows.Forms;

namespace ECDAQ_209X_ENC
{
    /// <summary>
    /// A ListView that raises Scroll when its rows scroll vertically, by the mouse wheel or the
    /// scroll bar.
    /// </summary>
    public class MyListView : ListView
    {
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEWHEEL = 0x020A;

        public event EventHandler Scroll;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Raised once the message is done, so that the new rows are already in view.
            if ((m.Msg == WM_VSCROLL || m.Msg == WM_MOUSEWHEEL) && Scroll != null)
                BeginInvoke(Scroll, this, EventArgs.Empty);
        }
    }
}
