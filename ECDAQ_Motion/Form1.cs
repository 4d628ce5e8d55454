/*
 * Drives one EtherCAT motion axis from a Windows form through the ECATDAQ SDK. Form load lists the
 * network adapters. The Start button initializes the master on the chosen adapter, picks the first
 * supported drive slave and starts the operational task; the same button later stops and closes
 * the master. A UI timer polls the master state, and once the master reports OP it turns the servo
 * on, enables the motion buttons and refreshes axis state, position, velocity, input LEDs and
 * error logs on each tick. The motion buttons share the selected slave, axis and last accepted
 * move parameters with the timer, which reverses the axis between two positions while the loop
 * test is on.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ECATDAQ_Ns;
using System.Threading;

namespace ECDAQ_Motion
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Device records for the detected slaves. The initial 16 entries are replaced by an array
        /// sized to the slave count that ECDAQ_Init reports when Start is pressed.
        /// </summary>
        ECATDAQ.ECDAQ_DEVICE_INFO[] sDeviceInfo = new ECATDAQ.ECDAQ_DEVICE_INFO[16];

        /// <summary>
        /// Slave index of the selected drive. Every motion call from the buttons and the timer
        /// addresses this slave together with wAxisNo.
        /// </summary>
        ushort SlaveNo = 0;
        /// <summary>
        /// Count of selected drive slaves, either 0 or 1, because the scan in btn_Start_Click skips
        /// every match after the first. While it is 0 the timer stops after the communication
        /// fields, so no axis calls are made.
        /// </summary>
        ushort DevDrvNum = 0;
        ushort wAxisNo = 0;   //For simplicity, use axis 0 as default, please modify this number for your application

        /// <summary>
        /// Axis state from the previous timer tick. It is updated only while the loop test runs and
        /// is used to spot the change from discrete motion to standstill that ends a move.
        /// </summary>
        byte PrevState = 0;

        /// <summary>
        /// Set once at least one adapter has been listed. It also records that timer1 has been
        /// enabled, so ReScan does not enable it a second time.
        /// </summary>
        bool flgExist = false;
        /// <summary>
        /// True while the master's operational task is running. It selects whether the shared Start
        /// button starts or stops the master, and whether the timer polls the master or clears the
        /// status fields.
        /// </summary>
        bool flgStartOP = false;
        /// <summary>
        /// Set after a successful servo-on. It keeps the timer from sending servo-on again, and it
        /// is cleared whenever the master is stopped so the next start turns the servo on again.
        /// </summary>
        bool flgServoOn = false;

        /// <summary>
        /// flgLoopTest keeps the axis moving back and forth. flgLoopDir is true while the axis
        /// heads to iEndPos, so the next reversal goes to iStartPos.
        /// </summary>
        bool flgLoopTest = false;
        bool flgLoopDir = false;

        bool flgErr = false;        //For error log display once only

        /// <summary>
        /// The two ends of the loop test. iStartPos is the actual position read when MoveAbs is
        /// pressed with Loop checked, and iEndPos is the typed target position.
        /// </summary>
        int iStartPos = 0;
        int iEndPos = 0;

        /// <summary>
        /// The last velocity, acceleration and deceleration accepted by MoveAbs. The timer reuses
        /// them for every loop reversal, so later edits in the text boxes have no effect until
        /// MoveAbs is pressed again.
        /// </summary>
        UInt32 dwVel = 0;
        UInt32 dwAcc = 0;
        UInt32 dwDec = 0;


        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends a timestamped line to the log list and selects it, which keeps the newest entry
        /// in view. The format uses a 12-hour clock with an AM/PM designator.
        /// </summary>
        public void LogMessage(string strMsg)
        {
            DateTime cTimeNow = DateTime.Now;
            string str = cTimeNow.ToString("yyyy/MM/dd tt hh:mm:ss:  ") + strMsg;
            lsb_LogMsg.Items.Add(str);
            lsb_LogMsg.SelectedIndex = lsb_LogMsg.Items.Count - 1;
        }

        /// <summary>
        /// Enables or disables all the motion controls together. The adapter, ReScan and Start
        /// controls are handled separately by the start and stop code.
        /// </summary>
        public void WidgetCtrl(bool bEnable)
        {
            btn_AxisErrorReset.Enabled = bEnable;
            btn_AxisResetPos.Enabled = bEnable;
            btn_AxisMoveAbs.Enabled = bEnable;
            btn_AxisStop.Enabled = bEnable;
            chk_LoopRun.Enabled = bEnable;
        }

        /// <summary>
        /// Maps an SDK axis state code to its display text. Any code not listed here shows as
        /// "Invalid".
        /// </summary>
        public string GetAxisStateStr(byte AxisState)
        {
            switch (AxisState)
            {
                case ECATDAQ.MC_AS_DISABLED:
                    return "Disabled";
                case ECATDAQ.MC_AS_STANDSTILL:
                    return "StandStill";
                case ECATDAQ.MC_AS_ERRORSTOP:
                    return "ErrorStop";
                case ECATDAQ.MC_AS_STOPPING:
                    return "Stopping";
                case ECATDAQ.MC_AS_HOMING:
                    return "Homing";
                case ECATDAQ.MC_AS_DISCRETEMOTION:
                    return "DiscMotion";
                case ECATDAQ.MC_AS_CONTINUOUSMOTION:
                    return "ContMotion";
                default:
                    return "Invalid";
            }
        }

        /// <summary>
        /// Get EtherCAT Master and Slaves' error message
        /// </summary>
        /// <param name="ErrCode"></param>
        /// <returns></returns>
        public string GetEcatErrStr(int ErrCode)
        {
            // Case labels in a C# switch must be distinct, so ECDAQ_209X_INVALID_AXIS_STATE and
            // ECDAQ_402_INVALID_AXIS_STATE are different codes even though both give the same
            // text. Unlisted codes return "Invalid".
            switch (ErrCode)
            {
                //ECATDAQ SDK Part
                case ECATDAQ.ECDAQ_NoErr:
                    return "mo error";
                case ECATDAQ.ECDAQ_GetDllVerErr:
                    return "failed to get ECATDAQ SDK Version";
                case ECATDAQ.ECDAQ_ExceedDeviceNumber:
                    return "device number exceeds connected slave count";
                case ECATDAQ.ECDAQ_ExceedAdapterNumber:
                    return "network adapter number exceeds installed adapter count";
                case ECATDAQ.ECDAQ_FindDeviceErr:
                    return "failed to find device, no EtherCAT slave detected";
                case ECATDAQ.ECDAQ_NoSocketConnect:
                    return "NIC initialization failure, no device connected";
                case ECATDAQ.ECDAQ_FindAdapterErr:
                    return "failed to find network adapter, no adapter installed";
                case ECATDAQ.ECDAQ_CreateThreadErr:
                    return "failed to create thread";
                case ECATDAQ.ECDAQ_StateErr:
                    return "not all slaves are in state OPERATIONAL";
                case ECATDAQ.ECDAQ_UnSupportedMaster:
                    return "ECATDAQ SDK does not support current PC platform";

                case ECATDAQ.ECDAQ_ADAPTER_NOT_OPEN:
                    return "network adapter is not open";
                case ECATDAQ.ECDAQ_ADAPTER_ALREADY_OPENED:
                    return "network adapter is already opened";
                case ECATDAQ.ECDAQ_INVALID_ADAPTER:
                    return "invalid adapter number";
                case ECATDAQ.ECDAQ_INVALID_SLAVE:
                    return "invalid slave number";
                case ECATDAQ.ECDAQ_WRONG_PARAMETER:
                    return "wrong parameter";
                case ECATDAQ.ECDAQ_WRONG_STATE_MACHINE:
                    return "master is not in state OPERATIONAL";
                case ECATDAQ.ECDAQ_WRONG_SLAVE_TYPE:
                    return "wrong slave type";
                case ECATDAQ.ECDAQ_OPEN_FILE_FAILED:
                    return "open file failed";
                case ECATDAQ.ECDAQ_INCORRECT_FILE_SIZE:
                    return "incorrect file size";
                case ECATDAQ.ECDAQ_WORKING_COUNTER:
                    return "working counter mismatch";
                case ECATDAQ.ECDAQ_SDO_NO_RESPONSE:
                    return "sdo access no response";
                case ECATDAQ.ECDAQ_SDO_ACCESS_FAILED:
                    return "sdo access failed";
                case ECATDAQ.ECDAQ_ERR_MC_DRIVER_FAULT:
                    return "driver fault";
                case ECATDAQ.ECDAQ_ERR_MC_HOMING:
                    return "axis homing error";

                //ECATDAQ Motion Library Part
                case ECATDAQ.ECDAQ_209X_AXIS_BUSY:
                    return "axis busy";
                case ECATDAQ.ECDAQ_209X_AXIS_NOT_READY:
                    return "axis not ready";
                case ECATDAQ.ECDAQ_209X_AXIS_ERROR:
                    return "axis error";
                case ECATDAQ.ECDAQ_209X_INVALID_AXIS_STATE:
                    return "invalid axis state";
                case ECATDAQ.ECDAQ_209X_GET_INVALID_SDO_VALUE:
                    return "get invalid sdo value";
                case ECATDAQ.ECDAQ_209X_SET_INVALID_SDO_VALUE:
                    return "set invalid sdo value";
                case ECATDAQ.ECDAQ_209X_SET_INVALID_AXIS_NO:
                    return "set invalid axisno";
                case ECATDAQ.ECDAQ_209X_SET_PREOP_TIMEOUT:
                    return "set pre-op timeout";
                case ECATDAQ.ECDAQ_209X_SET_OP_TIMEOUT:
                    return "set op timeout";
                case ECATDAQ.ECDAQ_209X_SAVE_INTER_EEP_FAILED:
                    return "save internal EEPROM failed";
                case ECATDAQ.ECDAQ_209X_SAVE_INTER_EEP_CNT_ERR:
                    return "save internal EEPROM counter error";
                case ECATDAQ.ECDAQ_209X_SET_SDO_FAILED:
                    return "set sdo failed";
                case ECATDAQ.ECDAQ_209X_SET_INVALID_PARAMETER:
                    return "set invalid parameter";
                case ECATDAQ.ECDAQ_209X_HOME_METHOD_NOT_SUPPORT:
                    return "home method not support";
                case ECATDAQ.ECDAQ_402_INVALID_AXIS_STATE:
                    return "invalid axis state";
                case ECATDAQ.ECDAQ_209X_BUSY_SETTING_INITIAL_CFG:
                    return "busy in setting initial configuration";

                default:
                    return "Invalid";
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The 128-byte description buffer is reused for each adapter, and the whole buffer is
            // decoded as ASCII without trimming.
            byte[] byDesc = new byte[128];
            ushort wDevNum = 0;
            ushort i = 0;
            UInt16 wRetVal = 0;

            // The call for adapter index 0 also writes the adapter count into wDevNum. The loop
            // below then reads indexes 1 through count minus 1, so list position equals adapter
            // index. For example, a count of 3 gives entries 0, 1 and 2.
            wRetVal = ECATDAQ.ECDAQ_GetAdapterInfo(ref wDevNum, 0, byDesc);
            if (wRetVal != (ushort)ECATDAQ.ECDAQ_ERROR.ECDAQ_SUCCESS)
            {
                LogMessage("ECDAQ_GetAdapterInfo error: " + wRetVal);
            }
            else
            {
                cmb_Adpater.Items.Add(System.Text.Encoding.ASCII.GetString(byDesc));
                flgExist = true;
                for (i = 1; i < wDevNum; i++)
                {
                    // The return code of these later calls is not checked, so each description is
                    // added whatever the call reports.
                    wRetVal = ECATDAQ.ECDAQ_GetAdapterInfo(ref wDevNum, i, byDesc);
                    cmb_Adpater.Items.Add(System.Text.Encoding.ASCII.GetString(byDesc));
                }
            }
            // Polling starts only when an adapter was found. Otherwise btn_ReScan_Click enables
            // the timer after a later successful scan.
            if (flgExist)
            {
                cmb_Adpater.SelectedIndex = 0;
                timer1.Enabled = true;
            }

            //Axis Control Default Value
            text_AxisVel.Text = "51200";
            text_AxisPos.Text = "102400";
            text_AxisAcc.Text = "102400";
            text_AxisDec.Text = "512000";
            chk_LoopRun.Checked = true;
            // The motion controls stay disabled until the timer has turned the servo on.
            WidgetCtrl(false);
        }

        private void btn_Start_Click(object sender, EventArgs e)
        {
            ushort wRetVal = 0;
            uint wTotalSlaves = 0;
            // The combo box index is passed as the adapter number. This relies on the list order
            // set when adapters were enumerated.
            ushort wAdaptId = (ushort)cmb_Adpater.SelectedIndex;
            byte[] byDeviceName = new byte[20];

            if (!flgStartOP)        //start ECAT Master
            {
                // ECDAQ_Init fills wTotalSlaves with the detected slave count. That count sizes
                // sDeviceInfo before the return code is checked, so the failure branch below can
                // still list the devices that were found.
                wRetVal = ECATDAQ.ECDAQ_Init(wAdaptId, ref wTotalSlaves);
                sDeviceInfo = new ECATDAQ.ECDAQ_DEVICE_INFO[wTotalSlaves];
                if (wRetVal == 0)
                {
                    LogMessage("Detect " + wTotalSlaves + " slaves connected to selected adapter:");
                    DevDrvNum = 0;
                    for (UInt16 i = 0; i < wTotalSlaves; i++)
                    {
                        wRetVal = ECATDAQ.ECDAQ_GetDeviceName(i, byDeviceName);
                        wRetVal = ECATDAQ.ECDAQ_GetDeviceInfo(i, ref sDeviceInfo[i]);
                        // Slaves whose vendor ID matches ECMST_VID_LANNOTRA are logged by name
                        // only. Any other slave also gets its vendor and product IDs in hex.
                        if (sDeviceInfo[i].dwVendorID == ECATDAQ.ECMST_VID_LANNOTRA)
                        {
                            LogMessage("slave_" + i + ", " + System.Text.Encoding.ASCII.GetString(byDeviceName));
                        }
                        else
                        {
                            LogMessage("slave_" + i + ", " + System.Text.Encoding.ASCII.GetString(byDeviceName) + ", "
                                + sDeviceInfo[i].dwVendorID.ToString("X") + ", " + sDeviceInfo[i].dwProductID.ToString("X"));
                        }
                        // Only the first slave matching one of these product IDs, or the listed
                        // vendor with product 1, becomes the controlled drive. Once DevDrvNum is
                        // 1, each later match is skipped by continue. For example, drives at
                        // slaves 1 and 3 leave SlaveNo at 1.
                        if (((sDeviceInfo[i].dwProductID == ECATDAQ.ECMST_SID_ECAT_2091S)
                             || (sDeviceInfo[i].dwProductID == ECATDAQ.ECMST_SID_ECAT_2094S)
                             || (sDeviceInfo[i].dwProductID == ECATDAQ.ECMST_SID_ECAT_2092DS)
                             || (sDeviceInfo[i].dwProductID == ECATDAQ.ECMST_SID_ECAT_2094DS)
                             || (sDeviceInfo[i].dwProductID == ECATDAQ.ECMST_SID_ECAT_2094P)))
                        {
                            if (DevDrvNum > 0)
                                continue;
                            SlaveNo = i;
                            DevDrvNum++;
                            wAxisNo = 0;
                        }
                        else if ((sDeviceInfo[i].dwVendorID == ECATDAQ.ECMST_VENDOR_SHIHLIN)
                                && (sDeviceInfo[i].dwProductID == 1u))
                        {
                            if (DevDrvNum > 0)
                                continue;
                            SlaveNo = i;
                            DevDrvNum++;
                            wAxisNo = 0;     //For SSCNet III, it is the axis number on SSCNet
                        }
                    }
                }
                else
                {
                    // On an init failure, the detected devices are still listed for diagnosis. The
                    // handler then returns without starting the operational task, and flgStartOP
                    // stays false.
                    LogMessage("ECDAQ_Init error: " + wRetVal);
                    if (wTotalSlaves != 0)
                    {
                        LogMessage("Detect" + wTotalSlaves + "ECAT devices connected to selected adapter:");
                        //SDK not process further
                        DevDrvNum = 0;
                        for (UInt16 i = 0; i < wTotalSlaves; i++)
                        {
                            wRetVal = ECATDAQ.ECDAQ_GetDeviceName(i, byDeviceName);
                            wRetVal = ECATDAQ.ECDAQ_GetDeviceInfo(i, ref sDeviceInfo[i]);
                            if (sDeviceInfo[i].dwVendorID == ECATDAQ.ECMST_VID_LANNOTRA)
                            {
                                LogMessage("slave_" + i + ", " + System.Text.Encoding.ASCII.GetString(byDeviceName));
                            }
                            else
                            {
                                LogMessage("slave_" + i + ", " + System.Text.Encoding.ASCII.GetString(byDeviceName) + ", "
                                    + sDeviceInfo[i].dwVendorID.ToString("X") + ", " + sDeviceInfo[i].dwProductID.ToString("X"));
                            }
                        }
                    }
                    return;
                }
                // The operational task starts only after a successful init. On success the adapter
                // and ReScan controls are locked and the button turns into Stop. On failure the
                // master is closed and the Start state is restored.
                wRetVal = ECATDAQ.ECDAQ_StartDeviceOpTask(wAdaptId, 5, 20);
                if (wRetVal == 0)
                {
                    flgStartOP = true;
                    LogMessage("Device set ECDAQ_StartDeviceOpTask success");
                    cmb_Adpater.Enabled = false;
                    btn_ReScan.Enabled = false;
                    btn_Start.Text = "Stop";
                }
                else
                {
                    flgStartOP = false;
                    flgServoOn = false;
                    WidgetCtrl(false);
                    LogMessage("ECDAQ_StartDeviceOpTask error: " + wRetVal);
                    ECATDAQ.ECDAQ_Close();
                    cmb_Adpater.Enabled = true;
                    btn_ReScan.Enabled = true;
                    btn_Start.Text = "Start";
                }
            }
            else                   //stop ECAT Master
            {
                // Stopping clears the servo flag and disables the motion controls only when the
                // stop call succeeds. Otherwise the button stays as Stop.
                wRetVal = ECATDAQ.ECDAQ_StopDeviceOpTask(wAdaptId);
                if (wRetVal == 0)
                {
                    flgStartOP = false;
                    flgServoOn = false;
                    WidgetCtrl(false);
                    LogMessage("Device set ECDAQ_StopDeviceOpTask success");
                    cmb_Adpater.Enabled = true;
                    btn_ReScan.Enabled = true;
                    btn_Start.Text = "Start";
                }
                else
                {
                    LogMessage("ECDAQ_StopDeviceOpTask error: " + wRetVal);
                    btn_Start.Text = "Stop";
                }
                // The condition never becomes true, so this blocks the UI thread for about 100 ms
                // before ECDAQ_Close. Close runs whether or not the stop succeeded.
                SpinWait.SpinUntil(() => false, 100);
                ECATDAQ.ECDAQ_Close();
            }
        }
        /// <summary>
        /// Runs on the UI thread, so it can write the controls directly. Each pass first shows
        /// master communication status, then turns the servo on if needed, reads the axis, logs
        /// errors, updates LEDs and advances the loop test.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            byte AxisState = 0;
            int iActPos = 0;
            int iActVel = 0;
            UInt16 wAxisDI = 0;
            int wRetVal = 0;
            UInt32 dwCmdCount = 0;
            UInt32 dwRspCount = 0;
            UInt32 dwNetState = 0;
            UInt32 dwWkCnt = 0;
            int iEcatErr = 0;
            UInt16 usDrvErr = 0;

            //EtherCAT communication check
            if (flgStartOP)
            {
                // Text boxes are refreshed only when this call succeeds. Otherwise the previous
                // values stay on screen. dwRspCount is shown as the number of responding slaves,
                // and any non-zero count shows LinkUp.
                wRetVal = ECATDAQ.ECDAQ_GetMasterState(ref dwCmdCount, ref dwRspCount, ref dwNetState, ref dwWkCnt);
                if (wRetVal == 0)
                {
                    switch (dwNetState)
                    {
                        case ECATDAQ.ECMST_SM_IDLE:
                            text_AlStates.Text = "IDLE";
                            break;
                        case ECATDAQ.ECMST_SM_INIT:
                            text_AlStates.Text = "INIT";
                            break;
                        case ECATDAQ.ECMST_SM_PRE_OP:
                            text_AlStates.Text = "PRE_OP";
                            break;
                        case ECATDAQ.ECMST_SM_BOOT:
                            text_AlStates.Text = "BOOT";
                            break;
                        case ECATDAQ.ECMST_SM_SAFE_OP:
                            text_AlStates.Text = "SAFE_OP";
                            break;
                        case ECATDAQ.ECMST_SM_OPERATIONAL:
                            text_AlStates.Text = "OP";
                            break;
                        default:
                            // An unknown state is shown as two or more hex digits, for example
                            // "err.0x0A" for 10.
                            text_AlStates.Text = "err.0x" + dwNetState.ToString("X2");
                            break;
                    }
                    text_SlavesResp.Text = "Slave(s):" + dwRspCount;
                    text_Wc.Text = "Wkc:" + dwWkCnt;
                    if (dwRspCount != 0)
                        text_LinkUp.Text = "LinkUp";
                    else
                        text_LinkUp.Text = "LinkDown";
                }

                // With no drive selected, only the communication fields are updated.
                if (DevDrvNum == 0)
                    return;


                // Servo-on is sent on the first tick that sees the master in OP. If the call
                // fails, it is tried again on every tick until it succeeds, and only then are the
                // motion controls enabled.
                if ((dwNetState == ECATDAQ.ECMST_SM_OPERATIONAL) && (flgServoOn == false))
                {
                    wRetVal = ECATDAQ.ECDAQ_MC_SetAxisServoON(SlaveNo, wAxisNo, 1);
                    if (wRetVal == 0)
                    {
                        flgServoOn = true;
                        WidgetCtrl(true);
                    }
                }


                //Get channel 0 axis state
                wRetVal = ECATDAQ.ECDAQ_MC_GetAxisState(SlaveNo, wAxisNo, ref AxisState);
                // A failed read blanks the field rather than leaving a stale value. AxisState
                // stays 0 in that case and is still used for the error check and the loop test
                // below.
                if (wRetVal == 0)
                    text_Axis_State.Text = GetAxisStateStr(AxisState);
                else
                    text_Axis_State.Text = "";

                //Get channel 0 axis position
                wRetVal = ECATDAQ.ECDAQ_MC_GetAxisActualPos(SlaveNo, wAxisNo, ref iActPos);
                if (wRetVal == 0)
                    text_Axis_Pos.Text = iActPos.ToString();
                else
                    text_Axis_Pos.Text = "";

                //Get channel 0 axis actual velocity
                wRetVal = ECATDAQ.ECDAQ_MC_GetAxisActualVel(SlaveNo, wAxisNo, ref iActVel);
                if (wRetVal == 0)
                    text_Axis_Vel.Text = iActVel.ToString();
                else
                    text_Axis_Vel.Text = "";

                //Get error massages
                if (AxisState == ECATDAQ.MC_AS_ERRORSTOP)
                {
                    // Only one error is logged for each ErrorStop episode. flgErr is set after a
                    // log line is written and cleared when the axis leaves ErrorStop. If reading
                    // the driver error code fails, nothing is logged and flgErr stays false, so
                    // the read is retried on the next tick.
                    wRetVal = ECATDAQ.ECDAQ_MC_GetAxisLastError(SlaveNo, wAxisNo, ref iEcatErr);
                    if (wRetVal == 0)
                    {
                        if ((iEcatErr != 0) && (!flgErr))
                        {
                            // A driver fault is logged with the raw numeric code from the drive.
                            // Other errors are turned into text through GetEcatErrStr.
                            if (iEcatErr == ECATDAQ.ECDAQ_ERR_MC_DRIVER_FAULT)
                            {
                                wRetVal = ECATDAQ.ECDAQ_MC_GetAxisDriverError(SlaveNo, wAxisNo, ref usDrvErr);
                                if (wRetVal == 0)
                                {
                                    LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + " get drive error: " + usDrvErr);
                                    flgErr = true;
                                }
                            }
                            else
                            {
                                LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + " get drive error: " + GetEcatErrStr(iEcatErr));     //get error string
                                flgErr = true;
                            }
                        }
                    }
                }
                else
                    flgErr = false;

                //Get drive input signal
                wRetVal = ECATDAQ.ECDAQ_MC_GetAxisDI(SlaveNo, wAxisNo, ref wAxisDI);
                // Each LED follows one bit of the input word. Bit 0x0008 lights Error in red, bit
                // 0x0001 lights NOT in green and bit 0x0002 lights POT in red. A failed read
                // leaves the LEDs unchanged.
                if (wRetVal == 0)
                {
                    if ((wAxisDI & 0x0008) != 0)
                        pic_Error.Image = ECDAQ_Motion.Properties.Resources.LED_RED;
                    else
                        pic_Error.Image = ECDAQ_Motion.Properties.Resources.LED_OFF;

                    if ((wAxisDI & 0x0001) != 0)
                        pic_NOT.Image = ECDAQ_Motion.Properties.Resources.LED_GREEN;
                    else
                        pic_NOT.Image = ECDAQ_Motion.Properties.Resources.LED_OFF;

                    if ((wAxisDI & 0x0002) != 0)
                        pic_POT.Image = ECDAQ_Motion.Properties.Resources.LED_RED;
                    else
                        pic_POT.Image = ECDAQ_Motion.Properties.Resources.LED_OFF;
                }
                if (flgLoopTest)
                {
                    // A reversal fires only on the tick where the state changes from discrete
                    // motion to standstill. Example: iStartPos 0 and iEndPos 102400. Arriving at
                    // 102400 with flgLoopDir true sends a move to 0. Arriving at 0 sends a move
                    // back to 102400, and so on.
                    if ((PrevState == ECATDAQ.MC_AS_DISCRETEMOTION) && (AxisState == ECATDAQ.MC_AS_STANDSTILL))
                    {
                        if (flgLoopDir)
                        {
                            flgLoopDir = false;
                            wRetVal = ECATDAQ.ECDAQ_MC_AxisMoveAbs(SlaveNo, wAxisNo, dwVel, dwAcc, dwDec, iStartPos);
                        }
                        else
                        {
                            flgLoopDir = true;
                            wRetVal = ECATDAQ.ECDAQ_MC_AxisMoveAbs(SlaveNo, wAxisNo, dwVel, dwAcc, dwDec, iEndPos);
                        }
                        // Any rejected reversal ends the loop test, so the axis is not commanded
                        // again until MoveAbs is pressed.
                        if (wRetVal != 0)
                        {
                            LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + "MoveAbs error: " + wRetVal);
                            LogMessage("loop test stopped");
                            flgLoopTest = false;
                        }
                    }
                    // PrevState is updated only inside the loop-test branch. It therefore holds
                    // the state from the last tick on which the loop test was active.
                    PrevState = AxisState;
                }
            }
            else
            {
                // While the master is not running, the status fields are blanked. The axis fields
                // and LEDs keep their last values.
                text_AlStates.Text = "";
                text_SlavesResp.Text = "";
                text_Wc.Text = "";
                text_LinkUp.Text = "";
            }
        }

        /// <summary>
        /// Failures are only logged. The axis state shown by the timer shows whether the reset
        /// cleared ErrorStop.
        /// </summary>
        private void btn_AxisErrorReset_Click(object sender, EventArgs e)
        {
            int iRetVal = 0;

            //Reset error
            iRetVal = ECATDAQ.ECDAQ_MC_ResetAxisError(SlaveNo, wAxisNo);
            if (iRetVal != 0)
                LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + "reset error failed: " + iRetVal);
        }

        /// <summary>
        /// The two flag values are passed to the SDK exactly as set. A failure is only logged.
        /// </summary>
        private void btn_AxisResetPos_Click(object sender, EventArgs e)
        {
            int iRetVal = 0;

            byte bEventState = 1;           //state of target position reached, set 1 to enable detection
            byte bSyncStarvation = 1;       //disable remote control and clear all remote command queue

            //Reset position for the axis
            iRetVal = ECATDAQ.ECDAQ_MC_ResetAxisCounter(SlaveNo, wAxisNo, bEventState, bSyncStarvation);
            if (iRetVal != 0)
                LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + "reset position error: " + iRetVal);
        }

        private void btn_AxisMoveAbs_Click(object sender, EventArgs e)
        {
            int iRetVal = 0;
            UInt32 dwVelIn, dwAccIn, dwDecIn;
            int iPosIn;

            // Non-numeric or out-of-range text is refused before any move is sent, and the values
            // of a running loop stay as they are. A negative velocity, acceleration or deceleration
            // is out of range for UInt32.
            if (!UInt32.TryParse(text_AxisVel.Text, out dwVelIn) || !UInt32.TryParse(text_AxisAcc.Text, out dwAccIn)
                || !UInt32.TryParse(text_AxisDec.Text, out dwDecIn) || !Int32.TryParse(text_AxisPos.Text, out iPosIn))
                return;
            // The shared fields are overwritten only after all four parsed values are valid. The
            // timer reads them for later loop reversals.
            dwVel = dwVelIn;
            dwAcc = dwAccIn;
            dwDec = dwDecIn;
            iEndPos = iPosIn;
            // With Loop checked, the current actual position becomes the return point, and
            // flgLoopDir starts true because the first move heads to iEndPos. The position read's
            // return code is not checked. Unchecking Loop ends any running loop.
            if (chk_LoopRun.Checked)
            {
                flgLoopTest = true;
                flgLoopDir = true;
                int iValue = 0;
                iRetVal = ECATDAQ.ECDAQ_MC_GetAxisActualPos(SlaveNo, wAxisNo, ref iValue);
                iStartPos = iValue;
            }
            else
                flgLoopTest = false;

            //Move to absolute position in time
            iRetVal = ECATDAQ.ECDAQ_MC_AxisMoveAbs(SlaveNo, wAxisNo, dwVel, dwAcc, dwDec, iEndPos);
            if (iRetVal != 0)
                LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + "MoveAbs error: " + iRetVal);
        }

        /// <summary>
        /// The loop test is cleared even when the stop call fails, so the timer will not start
        /// another reversal.
        /// </summary>
        private void btn_AxisStop_Click(object sender, EventArgs e)
        {
            int iRetVal = 0;

            //Stop axis movement
            iRetVal = ECATDAQ.ECDAQ_MC_AxisStop(SlaveNo, wAxisNo);
            // This is cleared after the stop call returns. Both run on the UI thread, so no timer
            // tick can run in between.
            flgLoopTest = false;
            if (iRetVal != 0)
                LogMessage("slave_" + SlaveNo + ": axis_" + wAxisNo + "stop error: " + iRetVal);
        }

        /// <summary>
        /// Rebuilds the adapter list the same way as Form1_Load. It clears the list first, so a
        /// failed scan leaves the combo box empty.
        /// </summary>
        private void btn_ReScan_Click(object sender, EventArgs e)
        {
            byte[] byDesc = new byte[128];
            ushort wDevNum = 0;
            ushort i = 0;
            UInt16 wRetVal = 0;
            bool flgAdapt = false;

            cmb_Adpater.Items.Clear();
            // As in Form1_Load, index 0 also returns the adapter count, and the remaining return
            // codes are not checked.
            wRetVal = ECATDAQ.ECDAQ_GetAdapterInfo(ref wDevNum, 0, byDesc);
            if (wRetVal != (ushort)ECATDAQ.ECDAQ_ERROR.ECDAQ_SUCCESS)
            {
                LogMessage("ECDAQ_GetAdapterInfo error: " + wRetVal);
            }
            else
            {
                cmb_Adpater.Items.Add(System.Text.Encoding.ASCII.GetString(byDesc));
                flgAdapt = true;
                cmb_Adpater.SelectedIndex = 0;
                for (i = 1; i < wDevNum; i++)
                {
                    wRetVal = ECATDAQ.ECDAQ_GetAdapterInfo(ref wDevNum, i, byDesc);
                    cmb_Adpater.Items.Add(System.Text.Encoding.ASCII.GetString(byDesc));
                }
            }
            // The timer is enabled only if no earlier scan had found an adapter. Once running, it
            // keeps its existing state.
            if (flgAdapt)
            {
                cmb_Adpater.SelectedIndex = 0;
                if (!flgExist)
                {
                    timer1.Enabled = true;
                    flgExist = true;
                }
            }
        }

    }
}
