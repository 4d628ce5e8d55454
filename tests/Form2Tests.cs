/*
 * Tests the array compare list window against the module's stored compare entries. CompareList
 * opens the master on adapter 0 and starts its device task in the same order as the encoder
 * program's Main, then shows Form2 for one device on channel 0. Dispose undoes these steps in
 * reverse. Store and Held write and read entries directly through ECATDAQ, so a test can set what
 * the module holds before the list reads it, and can check what a Set wrote. Row clicks, wheel
 * turns and scroll-bar clicks are sent through the controls' protected handlers, and the tests
 * then check which rows get read.
 */
extern alias enc;

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ECATDAQ_Ns;
using enc::ECDAQ_209X_ENC;
using Xunit;

namespace ECDAQ.Tests
{
    /// <summary>
    /// The array compare list as its start opens it: the master on adapter 0, then Form2 shown
    /// for a device and channel, used through its controls.
    /// </summary>
    sealed class CompareList : IDisposable
    {
        /// <summary>
        /// WndProc and OnMouseClick are protected, so reflection is used to feed raw messages and
        /// click events to the list without real input.
        /// </summary>
        static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly MethodInfo OnMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);

        public readonly Form2 Form;
        public readonly ListView List;

        public CompareList(ushort device)
        {
            uint slaves = 0;
            ECATDAQ.ECDAQ_Init(0, ref slaves);
            ECATDAQ.ECDAQ_StartDeviceOpTask(0, 5, 20);
            Form = new Form2(device, 0);
            Form.Show();
            List = Ui.Find<ListView>(Form, "lstV_ArrayData");
        }

        /// <summary>
        /// Returns the texts of the index, position and trigger columns in that order.
        /// </summary>
        public string[] Row(int index) { return List.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray(); }
        public TextBox Position { get { return Ui.Find<TextBox>(Form, "textCmpPos"); } }
        public CheckBox DoTrigger { get { return Ui.Find<CheckBox>(Form, "chkDoTrig"); } }
        public void Set() { Ui.Find<Button>(Form, "btnSetArray").PerformClick(); }

        /// <summary>How many pixels of a row are drawn on the screen in the selection colour.</summary>
        public int Highlighted(int index)
        {
            // Bounds is in list coordinates, so it is turned into screen coordinates before the
            // copy. The list must be visible and uncovered for the count to mean anything.
            var row = List.Items[index].Bounds;
            using (var shot = new Bitmap(row.Width, row.Height))
            {
                using (var g = Graphics.FromImage(shot))
                    g.CopyFromScreen(List.PointToScreen(row.Location), Point.Empty, row.Size);
                int count = 0;
                for (int x = 0; x < row.Width; x++)
                    for (int y = 0; y < row.Height; y++)
                        if (shot.GetPixel(x, y).ToArgb() == SystemColors.Highlight.ToArgb())
                            count++;
                return count;
            }
        }

        /// <summary>A left click on a row: the list selects it alone (with Ctrl it toggles the row), then raises MouseClick.</summary>
        public void ClickRow(int index, bool ctrl = false)
        {
            // A plain click clears the selection first; with Ctrl the others stay selected.
            if (!ctrl)
                List.SelectedItems.Clear();
            // Without Ctrl the row is always selected. With Ctrl it flips: a selected row becomes
            // unselected, and an unselected one becomes selected.
            List.Items[index].Selected = !ctrl || !List.Items[index].Selected;
            var at = List.Items[index].Bounds.Location;
            // The event point is 5 pixels inside the row's corner, so it falls on that row.
            OnMouseClick.Invoke(List, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X + 5, at.Y + 5, 0) });
        }

        /// <summary>One turn of the mouse wheel towards the user over the list.</summary>
        public void WheelDown()
        {
            var at = List.PointToScreen(new Point(List.Width / 2, List.Height / 2));
            // The high word of wParam holds the wheel delta, and -120 is one notch towards the
            // user. lParam packs the screen point as Y in the high word and X in the low word.
            Send(List, 0x020A, -120 << 16, (at.Y << 16) | at.X);
            Ui.Pump(50);
        }

        /// <summary>Clicks the scroll bar's trough near its bottom (or top) end: one page down (or up).</summary>
        public void PageClick(bool down)
        {
            // The list's private v_scroll field holds its vertical scroll bar control, which
            // receives the clicks directly.
            var bar = (Control)typeof(ListView).GetField("v_scroll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(List);
            // The click point is 25 pixels from the chosen end of the trough, packed as Y in the
            // high word and X in the low word, in the bar's own coordinates.
            int at = ((down ? bar.Height - 25 : 25) << 16) | (bar.Width / 2);
            // Left button down, with wParam 1 marking the left button as held, and then button up:
            // together these make one click on the trough.
            Send(bar, 0x0201, 1, at);
            Send(bar, 0x0202, 0, at);
            Ui.Pump(50);
        }

        static void Send(Control control, int msg, int wParam, int lParam)
        {
            WndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) });
        }

        public void Dispose()
        {
            Form.Close();
            ECATDAQ.ECDAQ_StopDeviceOpTask(0);
            ECATDAQ.ECDAQ_Close();
        }
    }

    public class Form2Tests
    {
        /// <summary>Puts a value into the module, opening the master if it is not open yet.</summary>
        static void Store(ushort index, int position, ushort trigger)
        {
            uint slaves = 0;
            // Init is called on every store so it works even when no CompareList has opened the
            // master yet.
            ECATDAQ.ECDAQ_Init(0, ref slaves);
            Assert.Equal(0, ECATDAQ.ECDAQ_SetArrCmpPosTrigger(0, 0, index, position, trigger));
        }

        static int[] Held(ushort index)
        {
            int position = 0;
            ushort trigger = 0;
            Assert.Equal(0, ECATDAQ.ECDAQ_GetArrCmpPosTrigger(0, 0, index, ref position, ref trigger));
            return new[] { position, trigger };
        }

        [Fact]
        public void OpenReadsTheFirstPageAndSelectsRowZero()
        {
            Store(0, -700, 1);
            Store(15, 1500, 1);
            using (var list = new CompareList(0))
            {
                // The list has 200 rows, but only the first page is read when the form opens, so
                // row 15 has values and row 16 is still blank.
                Assert.Equal(200, list.List.Items.Count);
                Assert.Equal(new[] { "Index", "Compare Position", "DO Trigger" }, list.List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "15", "1500", "1" }, list.Row(15));
                Assert.Equal(new[] { "16", "", "" }, list.Row(16));
                Assert.Equal(0, list.List.SelectedItems[0].Index);
                // Row 0 is selected at the start, and its stored values fill the edit boxes.
                Assert.Equal("-700", list.Position.Text);
                Assert.True(list.DoTrigger.Checked);
            }
        }

        [Fact]
        public void ClickOnARowLoadsItsValues()
        {
            Store(3, 333, 1);
            Store(4, 444, 0);
            using (var list = new CompareList(0))
            {
                // The wait lets the list draw itself before the screen is sampled.
                Ui.Pump(200);
                list.ClickRow(3);
                Ui.Pump(200);
                Assert.True(list.Highlighted(3) > 100, "row 3 drawn selected " + list.Highlighted(3));
                Assert.True(list.Highlighted(0) == 0, "row 0 drawn unselected " + list.Highlighted(0));
                Assert.Equal("333", list.Position.Text);
                Assert.True(list.DoTrigger.Checked);
                list.ClickRow(4);
                Assert.Equal("444", list.Position.Text);
                Assert.False(list.DoTrigger.Checked);

                // A Ctrl click on the selected row leaves nothing selected, so Set has no row to
                // write to and the module keeps 444 and 0.
                list.ClickRow(4, true);
                Assert.Empty(list.List.SelectedItems);
                Assert.Equal("444", list.Position.Text);
                list.Position.Text = "555";
                list.Set();
                Assert.Equal(new[] { 444, 0 }, Held(4));
            }
        }

        [Fact]
        public void SetWritesTheSelectedEntryAndRefusesAnEmptyPosition()
        {
            using (var list = new CompareList(0))
            {
                list.ClickRow(6);
                list.Position.Text = "12345";
                list.DoTrigger.Checked = true;
                list.Set();
                Assert.Equal(new[] { "6", "12345", "1" }, list.Row(6));
                Assert.Equal(new[] { 12345, 1 }, Held(6));

                list.ClickRow(7);
                list.Position.Text = "-54321";
                list.DoTrigger.Checked = false;
                list.Set();
                Assert.Equal(new[] { "7", "-54321", "0" }, list.Row(7));
                Assert.Equal(new[] { -54321, 0 }, Held(7));

                // An empty position is refused, and both the row and the module keep their last
                // values.
                list.Position.Text = "";
                list.Set();
                Assert.Equal(new[] { "7", "-54321", "0" }, list.Row(7));
                Assert.Equal(new[] { -54321, 0 }, Held(7));
            }
        }

        [Fact]
        public void ScrollingReadsTheRowsThatComeIntoView()
        {
            Store(18, 1818, 1);
            Store(40, 4040, 0);
            using (var list = new CompareList(0))
            {
                // Row 18 is below the first page, so it is blank until a wheel turn brings it into
                // view.
                Assert.Equal("", list.Row(18)[1]);
                list.WheelDown();
                Ui.Until(() => list.Row(18)[1] == "1818", "row 18 read after a wheel turn");
                Assert.Equal("", list.Row(40)[1]);
                // Row 40 takes two page clicks to come into view.
                list.PageClick(true);
                list.PageClick(true);
                Ui.Until(() => list.Row(40)[1] == "4040", "row 40 read after scroll-bar clicks");

                list.ClickRow(40);
                list.Position.Text = "4141";
                list.Set();
                Assert.Equal(4141, Held(40)[0]);
                // The module is changed behind the list's back. Scrolling away and back shows the
                // new value, so rows are read again each time they come into view.
                Store(40, 4242, 1);
                list.PageClick(false);
                list.PageClick(false);
                // The check confirms that the two upward page clicks really moved back near the
                // top before scrolling down again.
                Assert.True(list.List.TopItem.Index < 20);
                list.PageClick(true);
                list.PageClick(true);
                Ui.Until(() => list.Row(40)[1] == "4242", "row 40 read again");
            }
        }

        [Fact]
        public void ADeviceThatIsNotAnEncoderModuleLeavesRowsBlankAndRefusesSet()
        {
            using (var list = new CompareList(1))
            {
                // On device 1 the rows stay blank and the position box is empty, and the Set below
                // changes nothing in the row.
                Assert.Equal(new[] { "0", "", "" }, list.Row(0));
                Assert.Equal("", list.Position.Text);
                list.ClickRow(2);
                list.Position.Text = "77";
                list.Set();
                Assert.Equal(new[] { "2", "", "" }, list.Row(2));
            }
        }
    }
}
