/*
 * Tests the motion program's main window by clicking and typing into its controls and then reading
 * back what it shows. MotionWindow wraps one shown Form1 and finds each control by name.
 * StartAtZero brings the axis to a known start: servo on, no error, position 0, standing still.
 * Each test then waits for the screen to change while the message loop runs, because the window
 * updates from timers. Dispose stops the master before the form closes, so the next test can start
 * it again on the same adapter.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ECDAQ_Motion;
using Xunit;

namespace ECDAQ.Tests
{
    /// <summary>The motion program's main window, shown and used through its controls.</summary>
    sealed class MotionWindow : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public MotionWindow()
        {
            Form.Show();
        }

        /// <summary>
        /// The indexer returns the text of any named control, so one accessor reads labels, text
        /// boxes and buttons, whose text shows Start or Stop.
        /// </summary>
        public string this[string name] { get { return Ui.Find<Control>(Form, name).Text; } }
        public bool Enabled(string name) { return Ui.Find<Control>(Form, name).Enabled; }
        public void Click(string name) { Ui.Find<Button>(Form, name).PerformClick(); }
        public void Type(string name, string text) { Ui.Find<TextBox>(Form, name).Text = text; }
        public ComboBox Adapter { get { return Ui.Find<ComboBox>(Form, "cmb_Adpater"); } }
        /// <summary>
        /// Each log line carries a prefix that ends in ":  ", and everything up to those three
        /// characters is cut off, so the tests compare only the message.
        /// </summary>
        public string[] Log { get { return Ui.Find<ListBox>(Form, "lsb_LogMsg").Items.Cast<string>().Select(s => s.Substring(s.IndexOf(":  ") + 3)).ToArray(); } }
        /// <summary>
        /// Throws if the position box holds anything but an integer, so call it only after the axis
        /// has reported at least once.
        /// </summary>
        public int Position { get { return int.Parse(this["text_Axis_Pos"]); } }
        /// <summary>
        /// The pixel at 12,12 stands for the LED's colour and is compared with Red, Green and Off
        /// below.
        /// </summary>
        public Color Led(string name) { return ((Bitmap)Ui.Find<PictureBox>(Form, name).Image).GetPixel(12, 12); }

        /// <summary>Starts the master on adapter 0 and waits for the servo, then clears any axis error and the position.</summary>
        public void StartAtZero()
        {
            Click("btn_Start");
            // The move button is enabled only once the servo is on, so the reset clicks below
            // would come too early without this wait.
            Ui.Until(() => Enabled("btn_AxisMoveAbs"), "servo on");
            Click("btn_AxisErrorReset");
            Click("btn_AxisResetPos");
            // Both resets act through the running master, so the state and the position are
            // awaited rather than read right after the clicks.
            Ui.Until(() => this["text_Axis_State"] == "StandStill" && this["text_Axis_Pos"] == "0", "axis at 0");
        }

        /// <summary>
        /// The loop box is set before the click because the move reads it when it starts.
        /// </summary>
        public void Move(int position, int velocity, bool loop)
        {
            Ui.Find<CheckBox>(Form, "chk_LoopRun").Checked = loop;
            Type("text_AxisPos", position.ToString());
            Type("text_AxisVel", velocity.ToString());
            Click("btn_AxisMoveAbs");
        }

        public void UntilState(string state) { Ui.Until(() => this["text_Axis_State"] == state, state); }

        public void Dispose()
        {
            // A running master shows "Stop" on the start button, and this click stops and closes
            // it before the form goes away.
            if (this["btn_Start"] == "Stop")
                Click("btn_Start");
            Form.Close();
        }
    }

    public class Form1Tests
    {
        /// <summary>
        /// The three colours the LED pictures are expected to show: error on, limit switch on, and
        /// off.
        /// </summary>
        static readonly Color Red = Color.FromArgb(255, 0, 0), Green = Color.FromArgb(0, 192, 0), Off = Color.FromArgb(128, 128, 128);

        [Fact]
        public void EcatErrorTextCoversMotionDriverCodesAndUnknownCodes()
        {
            var form = new Form1();
            // GetEcatErrStr turns a motion error code into text, and a code it does not know comes
            // back as "Invalid".
            Assert.Equal("axis error", form.GetEcatErrStr(-103));
            Assert.Equal("Invalid", form.GetEcatErrStr(55));
        }

        [Fact]
        public void OpenListsAdaptersWithDefaultsAndAxisButtonsDisabled()
        {
            using (var w = new MotionWindow())
            {
                Assert.Equal(2, w.Adapter.Items.Count);
                Assert.Equal(0, w.Adapter.SelectedIndex);
                // The entry's text has a NUL character right after the name, so the match includes
                // it.
                Assert.StartsWith("Simulated EtherCAT adapter 0\0", (string)w.Adapter.Items[0]);
                Assert.Equal(new[] { "51200", "102400", "102400", "512000" },
                    new[] { w["text_AxisVel"], w["text_AxisPos"], w["text_AxisAcc"], w["text_AxisDec"] });
                Assert.True(Ui.Find<CheckBox>(w.Form, "chk_LoopRun").Checked);
                // Every axis control stays disabled until the master is started and the servo is
                // on.
                Assert.False(w.Enabled("btn_AxisMoveAbs") || w.Enabled("btn_AxisStop") || w.Enabled("btn_AxisResetPos") || w.Enabled("btn_AxisErrorReset") || w.Enabled("chk_LoopRun"));
            }
        }

        [Fact]
        public void ReScanRebuildsTheListWithTheFirstSelected()
        {
            using (var w = new MotionWindow())
            {
                // Choosing the second adapter first shows that ReScan resets the choice to the
                // first entry rather than keeping it.
                w.Adapter.SelectedIndex = 1;
                w.Click("btn_ReScan");
                Assert.Equal(2, w.Adapter.Items.Count);
                Assert.Equal(0, w.Adapter.SelectedIndex);
            }
        }

        [Fact]
        public void StartListsTheSlavesAndLocksTheAdapter()
        {
            using (var w = new MotionWindow())
            {
                w.Click("btn_Start");
                Assert.Equal(new[] { "Detect 2 slaves connected to selected adapter:", "slave_0, ECAT-2093", "slave_1, ECAT-2091S",
                    "Device set ECDAQ_StartDeviceOpTask success" }, w.Log.Select(l => l.TrimEnd('\0')));
                Assert.Equal("Stop", w["btn_Start"]);
                Assert.False(w.Adapter.Enabled || w.Enabled("btn_ReScan"));
            }
        }

        [Fact]
        public void StartOnAnEmptyAdapterLogsTheInitErrorAndStartsNothing()
        {
            using (var w = new MotionWindow())
            {
                // Adapter 1 has no slaves here, so Init fails and the start button keeps its
                // "Start" text.
                w.Adapter.SelectedIndex = 1;
                w.Click("btn_Start");
                Assert.Equal(new[] { "ECDAQ_Init error: 4" }, w.Log);
                Assert.Equal("Start", w["btn_Start"]);
                Assert.True(w.Adapter.Enabled && w.Enabled("btn_ReScan"));
                // The wait gives any status timer time to run, and the status box is still empty
                // afterwards because nothing was started.
                Ui.Pump(300);
                Assert.Equal("", w["text_AlStates"]);
            }
        }

        [Fact]
        public void StopReleasesTheAdapterAndClosesTheMaster()
        {
            using (var w = new MotionWindow())
            {
                w.Click("btn_Start");
                // Waiting for the servo means the stop below happens while the axis is enabled,
                // not while the network is still coming up.
                Ui.Until(() => w.Enabled("btn_AxisMoveAbs"), "servo on");
                w.Click("btn_Start");
                Assert.Equal("Device set ECDAQ_StopDeviceOpTask success", w.Log.Last());
                Assert.Equal("Start", w["btn_Start"]);
                Assert.True(w.Adapter.Enabled && w.Enabled("btn_ReScan"));
                Assert.False(w.Enabled("btn_AxisMoveAbs") || w.Enabled("btn_AxisStop"));
                // A second start after the stop succeeds, which shows that the stop released the
                // master.
                w.Click("btn_Start");
                Assert.Equal("Device set ECDAQ_StartDeviceOpTask success", w.Log.Last());
            }
        }

        [Fact]
        public void NetworkStatusShowsWhileStartedAndClearsWhenStopped()
        {
            using (var w = new MotionWindow())
            {
                w.Click("btn_Start");
                Ui.Until(() => w["text_AlStates"] == "OP", "OP");
                // These values are compared only after the AL state reads OP, because before that
                // they may still be changing.
                Assert.Equal(new[] { "Slave(s):2", "Wkc:6", "LinkUp" }, new[] { w["text_SlavesResp"], w["text_Wc"], w["text_LinkUp"] });
                w.Click("btn_Start");
                Ui.Until(() => w["text_AlStates"] == "", "cleared status");
                Assert.Equal(new[] { "", "", "" }, new[] { w["text_SlavesResp"], w["text_Wc"], w["text_LinkUp"] });
            }
        }

        [Fact]
        public void ServoComesOnByItselfOnceTheNetworkIsOperational()
        {
            using (var w = new MotionWindow())
            {
                w.Click("btn_Start");
                // Right after the start the servo is not yet on; it comes on by itself later,
                // without any further click.
                Assert.False(w.Enabled("btn_AxisMoveAbs"));
                Ui.Until(() => w.Enabled("btn_AxisMoveAbs"), "servo on");
                Assert.True(w.Enabled("btn_AxisStop") && w.Enabled("btn_AxisResetPos") && w.Enabled("btn_AxisErrorReset") && w.Enabled("chk_LoopRun"));
                w.UntilState("StandStill");
            }
        }

        [Fact]
        public void AxisStatusFollowsAMoveInProgress()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                // The move to -6000 at 10000 is slow enough to be seen part of the way.
                w.Move(-6000, 10000, false);
                w.UntilState("DiscMotion");
                Ui.Until(() => w.Position < 0, "position moving");
                // Position is read while the axis is still moving, so it lies strictly between 0
                // and -6000, and velocity shows -10000 for the negative direction.
                Assert.True(w.Position > -6000);
                Assert.Equal("-10000", w["text_Axis_Vel"]);
            }
        }

        [Fact]
        public void SingleMoveStopsAtTheTypedPositionAndRefusesBadText()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                Ui.Find<CheckBox>(w.Form, "chk_LoopRun").Checked = false;
                // A negative velocity and then an empty position are both refused, so after the
                // wait the axis is still standing at 0.
                w.Type("text_AxisVel", "-5");
                w.Click("btn_AxisMoveAbs");
                w.Type("text_AxisVel", "1000");
                w.Type("text_AxisPos", "");
                w.Click("btn_AxisMoveAbs");
                Ui.Pump(300);
                Assert.Equal(new[] { "StandStill", "0" }, new[] { w["text_Axis_State"], w["text_Axis_Pos"] });
                w.Move(3000, 30000, false);
                Ui.Until(() => w["text_Axis_Pos"] == "3000" && w["text_Axis_State"] == "StandStill", "at 3000");
                Ui.Pump(300);
                // A finished single move reports the exact target and zero velocity, and stays
                // there without starting a loop.
                Assert.Equal(new[] { "StandStill", "3000", "0" }, new[] { w["text_Axis_State"], w["text_Axis_Pos"], w["text_Axis_Vel"] });
            }
        }

        [Fact]
        public void LoopGoesToTheTargetAndBackUntilStop()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                w.Move(3000, 10000, true);
                // With looping on, the velocity turns to -10000 on the way back to 0 and then to
                // +10000 on the next leg to the target.
                Ui.Until(() => w["text_Axis_Vel"] == "-10000", "leg back to the start");
                Ui.Until(() => w["text_Axis_Vel"] == "10000", "second leg to the target");
                w.Click("btn_AxisStop");
            }
        }

        [Fact]
        public void AxisStopHaltsWhereItIsAndEndsTheLoop()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                w.Move(3000, 10000, true);
                Ui.Until(() => w.Position > 1000, "moving");
                w.Click("btn_AxisStop");
                w.UntilState("StandStill");
                // The stopped position is recorded and checked again after 800 ms, to show the
                // loop did not restart.
                int halted = w.Position;
                Ui.Pump(800);
                Assert.Equal(new[] { "StandStill", halted.ToString(), "0" }, new[] { w["text_Axis_State"], w["text_Axis_Pos"], w["text_Axis_Vel"] });
                // The axis stopped between 1000 and the target, so it halted where it was and did
                // not finish the leg.
                Assert.InRange(halted, 1000, 2999);
            }
        }

        [Fact]
        public void ResetPosMakesThePositionZero()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                w.Move(2000, 40000, false);
                Ui.Until(() => w["text_Axis_Pos"] == "2000", "at 2000");
                w.Click("btn_AxisResetPos");
                Ui.Until(() => w["text_Axis_Pos"] == "0", "position 0");
            }
        }

        [Fact]
        public void LimitSwitchErrorIsLoggedOnceAndResetErrRecovers()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                // The target is far past a limit switch, so the axis stops in ErrorStop at
                // 1000000.
                w.Move(2000000, 4000000, false);
                w.UntilState("ErrorStop");
                // The axis is polled many times during this wait, yet the error must be logged
                // only once.
                Ui.Pump(400);
                Assert.Equal("1000000", w["text_Axis_Pos"]);
                Assert.Single(w.Log, "slave_1: axis_0 get drive error: axis error");
                w.Click("btn_AxisErrorReset");
                w.UntilState("StandStill");
                // After the reset the axis can move back, away from the limit.
                w.Move(0, 4000000, false);
                Ui.Until(() => w.Position < 1000000, "moving away from the limit");
            }
        }

        [Fact]
        public void InputLedsShowErrorAndLimitSwitches()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                // All LEDs must be off first, so that any change below comes from hitting the
                // limit.
                Ui.Until(() => w.Led("pic_Error") == Off && w.Led("pic_NOT") == Off && w.Led("pic_POT") == Off, "all LEDs off");
                // A negative target drives the axis onto the negative limit, which lights Error
                // and NOT while POT stays off.
                w.Move(-2000000, 4000000, false);
                w.UntilState("ErrorStop");
                Ui.Until(() => w.Led("pic_Error") == Red && w.Led("pic_NOT") == Green, "Error and NOT on");
                Assert.Equal(Off, w.Led("pic_POT"));
                w.Click("btn_AxisErrorReset");
                Ui.Until(() => w.Led("pic_Error") == Off, "Error off");
                // The reset clears the error LED, but NOT stays on because the axis is still at
                // the limit.
                Assert.Equal(Green, w.Led("pic_NOT"));
            }
        }

        [Fact]
        public void FailedMoveAbsIsLoggedAndStopsTheLoop()
        {
            using (var w = new MotionWindow())
            {
                w.StartAtZero();
                w.Move(3000, 10000, true);
                w.UntilState("DiscMotion");
                // A second move with velocity 0 while the first is running fails at once and logs
                // error 56.
                w.Move(3000, 0, true);
                Assert.Equal("slave_1: axis_0MoveAbs error: 56", w.Log.Last());
                Ui.Until(() => w.Log.Last() == "loop test stopped", "loop stopped");
                Ui.Pump(300);
                // The failed move stops the loop, but the leg already running still ends at 3000.
                Assert.Equal(new[] { "StandStill", "3000" }, new[] { w["text_Axis_State"], w["text_Axis_Pos"] });
            }
        }
    }
}
