/*
 * Declares the managed side of the native ECATDAQ.dll: constants for slave state codes, status
 * codes, analog range codes, encoder modes, device IDs and axis states, plus one device-info
 * struct and static extern entry points. Every native call returns a UInt16 status that callers
 * compare with ECDAQ_NoErr (0) before using any result. Results come back through ref parameters
 * or through arrays the caller allocates. The adapter number from ECDAQ_GetAdapterInfo is the
 * wNetworkInfoNo that ECDAQ_Init, ECDAQ_StartDeviceOpTask and ECDAQ_StopDeviceOpTask take, and the
 * device numbers passed to the other calls address the slaves that ECDAQ_Init counts.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ECATDAQ_Ns
{
    /// <summary>
    /// Holds only constants, one struct type, one static struct field and static extern imports, so
    /// it is used as ECATDAQ.Member without creating an instance.
    /// </summary>
    public class ECATDAQ
    {
        //***** Device Type *****//
        public const uint MAX_AXIS_NUMBER = (16);
        /// <summary>
        /// Declared as uint like MAX_AXIS_NUMBER, so it compares with the UInt32 slave count from
        /// ECDAQ_Init and with dwDeviceNo arguments without a cast.
        /// </summary>
        public const uint MAX_DEVICE_NUMBER = (10000);

        //***** State Machine *****//
        public const int ECMST_SM_IDLE = (0);
        public const int ECMST_SM_INIT = (1);
        public const int ECMST_SM_PRE_OP = (2);
        public const int ECMST_SM_BOOT = (3);
        public const int ECMST_SM_SAFE_OP = (4);
        /// <summary>
        /// The state values are not consecutive: SAFE_OP is 4 and OPERATIONAL jumps to 8. Test
        /// states by equality, not by counting up; an array indexed by state would need 9 slots, 5
        /// to 7 unused.
        /// </summary>
        public const int ECMST_SM_OPERATIONAL = (8);

        //***** Error code *****//
        public const int ECDAQ_NoErr = (0);
        /// <summary>
        /// Only the success value is in this enum; every other status is a plain int constant.
        /// Casting a nonzero status to ECDAQ_ERROR gives an unnamed enum value rather than an
        /// exception.
        /// </summary>
        public enum ECDAQ_ERROR { ECDAQ_SUCCESS = ECDAQ_NoErr };
        /// <summary>
        /// Codes 1 to 18 run consecutively; the next block starts at 51, so a status from 19 to 50
        /// matches no name declared here.
        /// </summary>
        public const int ECDAQ_GetDllVerErr = (1);
        public const int ECDAQ_ExceedDeviceNumber = (2);
        public const int ECDAQ_ExceedAdapterNumber = (3);
        public const int ECDAQ_FindDeviceErr = (4);
        public const int ECDAQ_NoSocketConnect = (5);
        public const int ECDAQ_FindAdapterErr = (6);
        public const int ECDAQ_CreateThreadErr = (7);
        public const int ECDAQ_WriteDataErr = (8);
        public const int ECDAQ_StateErr = (9);
        public const int ECDAQ_UnSupportedMaster = (10);
        public const int ECDAQ_UnLockFail = (11);
        public const int ECDAQ_SetDeviceIDFail = (12);
        public const int ECDAQ_InvaildDeviceID = (13);
        public const int ECDAQ_UnSupportedFunction = (14);
        public const int ECDAQ_InvaildFile = (15);
        public const int ECDAQ_WriteSIIFail = (16);
        public const int ECDAQ_ReadSIIFail = (17);
        public const int ECDAQ_VerifySIIFail = (18);
        /// <summary>
        /// Codes 51 to 65 form a second consecutive block; above it, only 100 and 101 carry names
        /// among the positive codes.
        /// </summary>
        public const int ECDAQ_ADAPTER_NOT_OPEN = (51);
        public const int ECDAQ_ADAPTER_ALREADY_OPENED = (52);
        public const int ECDAQ_INVALID_ADAPTER = (53);
        public const int ECDAQ_INVALID_SLAVE = (54);
        public const int ECDAQ_INVALID_CHANNEL = (55);
        public const int ECDAQ_WRONG_PARAMETER = (56);
        public const int ECDAQ_WRONG_STATE_MACHINE = (57);
        public const int ECDAQ_WRONG_SLAVE_TYPE = (58);
        public const int ECDAQ_OPEN_FILE_FAILED = (59);
        public const int ECDAQ_INCORRECT_FILE_SIZE = (60);
        public const int ECDAQ_WORKING_COUNTER = (61);
        public const int ECDAQ_SDO_NO_RESPONSE = (62);
        public const int ECDAQ_SDO_ACCESS_FAILED = (63);
        public const int ECDAQ_FOE_REQUEST_BOOT_FAILED = (64);
        public const int ECDAQ_FOE_FAILED = (65);

        ///////////////////////////////////////////////////////////////////////
        //Error code for 209X Motion Control Diriver 
        public const int ECDAQ_ERR_MC_DRIVER_FAULT = (100);
        public const int ECDAQ_ERR_MC_HOMING = (101);
        /// <summary>
        /// The codes from here down are negative, so they never collide with the positive codes
        /// above: -101 to -114 for this group, then -201 and -255 below.
        /// </summary>
        public const int ECDAQ_209X_AXIS_BUSY = (-101);
        public const int ECDAQ_209X_AXIS_NOT_READY = (-102);
        public const int ECDAQ_209X_AXIS_ERROR = (-103);
        public const int ECDAQ_209X_INVALID_AXIS_STATE = (-104);
        public const int ECDAQ_209X_GET_INVALID_SDO_VALUE = (-105);
        public const int ECDAQ_209X_SET_INVALID_SDO_VALUE = (-106);
        public const int ECDAQ_209X_SET_INVALID_AXIS_NO = (-107);
        public const int ECDAQ_209X_SET_PREOP_TIMEOUT = (-108);
        public const int ECDAQ_209X_SET_OP_TIMEOUT = (-109);
        public const int ECDAQ_209X_SAVE_INTER_EEP_FAILED = (-110);
        public const int ECDAQ_209X_SAVE_INTER_EEP_CNT_ERR = (-111);
        public const int ECDAQ_209X_SET_SDO_FAILED = (-112);
        public const int ECDAQ_209X_SET_INVALID_PARAMETER = (-113);
        public const int ECDAQ_209X_HOME_METHOD_NOT_SUPPORT = (-114);

        ///////////////////////////////////////////////////////////////////////
        //Error code for 402 protocol Motion Control Diriver        
        public const int ECDAQ_402_INVALID_AXIS_STATE = (-201);

        ///////////////////////////////////////////////////////////////////////
        //Error code for PCIe-8158/6516 Motion Control Diriver        
        public const int ECDAQ_209X_BUSY_SETTING_INITIAL_CFG = (-255);

        ///////////////////////////////////////////////////////////////////////
        //Defined constant for ECAT Analog input
        public const int MAX_AI_CFGCODE_NUMBER = (23);

        //Analog Input type code in table page.             
        public const int ECDAQ_AI_BI_10V = 0;             // Bipolar, -10V to 10V
        /// <summary>
        /// Valid AI range codes are 0 to MAX_AI_CFGCODE_NUMBER - 1, that is 0 to 22, so a check is
        /// 0 &lt;= code &amp;&amp; code &lt; 23.
        /// </summary>
        public const int ECDAQ_AI_BI_5V = 1;              // Bipolar, -5V to 5V
        public const int ECDAQ_AI_BI_2V5 = 2;             // Bipolar, -2.5V to 2.5V
        public const int ECDAQ_AI_BI_1V25 = 3;            // Bipolar, -1.25V to 1.25V
        public const int ECDAQ_AI_BI_0V625 = 4;           // Bipolar, -0.625V to 0.625V
        public const int ECDAQ_AI_BI_0V3125 = 5;          // Bipolar, -0.3125V to 0.3125V
        /// <summary>
        /// Code order does not follow span size: code 5 is ±0.3125 V but code 6 is ±500 mV. Do not
        /// compare two codes to decide which range is wider.
        /// </summary>
        public const int ECDAQ_AI_BI_0V5 = 6;             // Bipolar, -500mV to 500mV
        public const int ECDAQ_AI_BI_0V05 = 7;            // Bipolar, -50mV to 50mV
        public const int ECDAQ_AI_BI_0V005 = 8;           // Bipolar, -5mV to 5mV
        public const int ECDAQ_AI_BI_1V = 9;              // Bipolar, -1V to 1V
        public const int ECDAQ_AI_BI_0V1 = 10;            // Bipolar, -100mV to 100mV
        public const int ECDAQ_AI_BI_0V01 = 11;           // Bipolar, -10mV to 10mV
        public const int ECDAQ_AI_BI_0V001 = 12;          // Bipolar, -1mV to 1mV
        /// <summary>
        /// Codes 0 to 12 are bipolar and 13 to 22 unipolar, so a code c is unipolar exactly when c
        /// &gt;= ECDAQ_AI_UNI_20V (13).
        /// </summary>
        public const int ECDAQ_AI_UNI_20V = 13;           // Unipolar, 0V to 20V
        public const int ECDAQ_AI_UNI_10V = 14;           // Unipolar, 0V to 10V
        public const int ECDAQ_AI_UNI_5V = 15;            // Unipolar, 0V to 5V
        public const int ECDAQ_AI_UNI_2V5 = 16;           // Unipolar, 0V to 2.5V
        public const int ECDAQ_AI_UNI_1V25 = 17;          // Unipolar, 0V to 1.25V
        public const int ECDAQ_AI_UNI_0V625 = 18;         // Unipolar, 0V to 0.625V                                                           
        public const int ECDAQ_AI_UNI_1V = 19;            // Unipolar, 0V to 1V                                                           
        public const int ECDAQ_AI_UNI_0V1 = 20;           // Unipolar, 0V to 100mV                                                            
        public const int ECDAQ_AI_UNI_0V01 = 21;          // Unipolar, 0V to 10mV                                                             
        public const int ECDAQ_AI_UNI_0V001 = 22;         // Unipolar, 0V to 1mV  




        ///////////////////////////////////////////////////////////////////////
        //Defined constant for ECAT Analog OUTPUT

        public const int MAX_AO_CFGCODE_NUMBER = (10);
        /// <summary>
        /// Unlike the AI table, these codes pair up: even codes 0 to 6 are unipolar and odd codes 1
        /// to 7 bipolar, then 8 and 9 break the pattern. Codes 0 to 3 are voltage ranges and 4 to 9
        /// current ranges, and valid codes stop at MAX_AO_CFGCODE_NUMBER - 1 = 9.
        /// </summary>
        public const int ECDAQ_AO_UNI_5V = 0;             // Unipolar, 0V to 5V
        public const int ECDAQ_AO_BI_5V = 1;              // Bipolar, -5V to +5V
        public const int ECDAQ_AO_UNI_10V = 2;            // Unipolar, 0V to 10V
        public const int ECDAQ_AO_BI_10V = 3;             // Bipolar, -10V to +10V
        public const int ECDAQ_AO_UNI_10MA = 4;           // Unipolar, 0 to 10mA
        public const int ECDAQ_AO_BI_10MA = 5;            // Bipolar, -10 to +10mA
        public const int ECDAQ_AO_UNI_20MA = 6;           // Unipolar, 0 to 20mA           
        public const int ECDAQ_AO_BI_20MA = 7;            // Bipolar, -20 to +20mA
        public const int ECDAQ_AO_UNI_4TO20MA = 8;        // 4 to 20mA
        public const int ECDAQ_AO_BI_24MA = 9;            // Bipolar, -24mA to +24mA                


        //***** Defined constant for Encoder counter module *****//
        public const int MAX_ENCCTR_CFGCODE_NUMBER = (4);
        /// <summary>
        /// Mode codes 0 to 3 fit below MAX_ENCCTR_CFGCODE_NUMBER (4) and are small enough for the
        /// UInt16 wMode that the counting-mode calls exchange.
        /// </summary>
        public const int ECDAQ_ENCCTR_MODE_NA = 0;      // NA
        public const int ECDAQ_ENCCTR_MODE_CWCCW = 1;   // CW/CCW
        public const int ECDAQ_ENCCTR_MODE_PULSEDIR = 2;// PULSE/DIR
        /// <summary>
        /// Per the inline note, each change of A or B moves the count by +1, 0 or -1. One full
        /// cycle of both signals has four changes and so can move the count by 4.
        /// </summary>
        public const int ECDAQ_ENCCTR_MODE_AB = 3;      // A/B(+1,0,-1 per A,B change)

        //***** Defined constant for SID & VID *****//
        /* Vendor ID */
        public const int ECMST_VID_LANNOTRA = (0x494350);
        /* 2092T */
        public const int ECMST_ECAT_2092T = (0x209254);
        /* 2093 */
        public const int ECMST_ECAT_2093 = (2093);
        /* 2072A */
        public const int ECMST_ECAT_2072A = (0x207241);
        /* 2074A */
        public const int ECMST_ECAT_2074A = (0x207441);
        /* EC4_ENC2IT */
        public const int ECMST_EC4_ENC2IT = (0x40E00002);
        /* EC4_ENC2A */
        public const int ECMST_EC4_ENC2A = (0x40E10002);
        /* EC4_ENC4A */
        public const int ECMST_EC4_ENC4A = (0x40E10004);

        /* 2091S */
        public const int ECMST_SID_ECAT_2091S = (0x209153);
        /* 2094S */
        public const int ECMST_SID_ECAT_2094S = (0x209453);
        /* 2092DS */
        public const int ECMST_SID_ECAT_2092DS = (0x20924453);
        /* 2094DS */
        public const int ECMST_SID_ECAT_2094DS = (0x20944453);
        /* 2094P */
        public const int ECMST_SID_ECAT_2094P = (0x209450);
        /* EC4_MP1U */
        public const int ECMST_SID_EC4_MP1U = (0x40F10001);


        /////////////////////////////////////////////////////////////////////////////////////
        //* Vendor *//
        public const int ECMST_VENDOR_SHIHLIN = (0x5BC);// 士林製無刷伺服馬達廠商編號


        /////////////////////////////////////////////////////////////////////////////////////
        // For DI-128 Demo                + reserved for specific motion IC
        public const int ECMST_SDP = 1;

        //***** Axis State *****//
        public const int MC_AS_DISABLED = 0;
        /// <summary>
        /// Values 0 to 6 fit in the byte that ECDAQ_MC_GetAxisState writes through bState.
        /// </summary>
        public const int MC_AS_STANDSTILL = 1;
        public const int MC_AS_ERRORSTOP = 2;
        public const int MC_AS_STOPPING = 3;
        public const int MC_AS_HOMING = 4;
        /// <summary>
        /// HOMING, DISCRETEMOTION and CONTINUOUSMOTION are separate codes. A check for an axis that
        /// is moving must test each one rather than a single value.
        /// </summary>
        public const int MC_AS_DISCRETEMOTION = 5;
        public const int MC_AS_CONTINUOUSMOTION = 6;

        /// <summary>
        /// No StructLayout attribute is given, so C# uses sequential layout and the field order
        /// must match what the DLL writes. With default packing the fields take 2+2+4+4+4 bytes,
        /// then twelve 2-byte fields, for Marshal.SizeOf of 40 bytes. The uint fields fall on
        /// offsets 4, 8 and 12, so no padding is inserted.
        /// </summary>
        public struct ECDAQ_DEVICE_INFO
        {
            /// <summary>
            /// Each ushort field holds 0 to 65535 and no more.
            /// </summary>
            public ushort wSize;
            public ushort wExtDeviceID;
            /// <summary>
            /// The ECMST_ vendor and product constants are int while this field is uint. Every
            /// declared constant is positive, the largest being 0x40F10001, so comparing with
            /// (uint)constant is exact.
            /// </summary>
            public uint dwVendorID;
            public uint dwProductID;
            public uint dwVersionID;    		// Product version, fill by master.
            /* RxPDO & TxPDO for Virtual offset.*/
            public ushort wOutputSize;
            /// <summary>
            /// A size or map index read here is a ushort, so it stays within 0 to 65535 whatever
            /// the device reports.
            /// </summary>
            public ushort wInputSize;
            public ushort wOutputMapIndex;
            public ushort wInputMapIndex;

            /// <summary>
            /// A channel count of 0 means a loop such as for (ch = 0; ch &lt; wDIChNum; ch++) runs
            /// no times, so devices without that kind of channel need no special case.
            /// </summary>
            public ushort wDIChNum;
            public ushort wDOChNum;
            public ushort wAIVoltageChNum;
            public ushort wAICurrentChNum;
            public ushort wAOVoltageChNum;
            public ushort wAOCurrentChNum;
            public ushort wCTRChNum;
            public ushort wCOMNum;
        };//ECDAQ_DEVICE_INFO


        /////////////////////////////////////////////////////////////////////////////////////
        // For ECDAQ DI/DO Demo 
        public static ECDAQ_DEVICE_INFO sDevInfo = new ECDAQ_DEVICE_INFO();

        /// <summary>
        /// RtlZeroMemory writes size zero bytes starting at addr with no bounds check. The caller
        /// must own at least size bytes there, for example a block from Marshal.AllocHGlobal of
        /// that size.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlZeroMemory")]
        public static extern void ZeroMemory(IntPtr addr, int size);

        /// <summary>
        /// Read dwDLLver only when the returned status is ECDAQ_NoErr. As with every ref argument
        /// here, C# requires the variable to be assigned before the call.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetDllVer(ref UInt32 dwDLLver);

        /// <summary>
        /// wTotalNetworkNum receives the adapter count and wNetworkInfoNo picks which adapter's
        /// name is written. The byte array is pinned and passed as a pointer to its first element,
        /// so the DLL's writes land in the caller's array. No buffer length is passed, so the array
        /// must be large enough for any name the DLL writes; Encoding from System.Text can turn the
        /// bytes into a string up to the first zero byte.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetAdapterInfo(
            ref UInt16 wTotalNetworkNum,
            UInt16 wNetworkInfoNo,
            [MarshalAs(UnmanagedType.LPArray)] byte[] szNetworkInfoName);

        /// <summary>
        /// dwTotalSlaveDevice receives the number of slaves found on the adapter chosen by
        /// wNetworkInfoNo. It is UInt32, the same type as the dwDeviceNo arguments below.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_Init(UInt16 wNetworkInfoNo, ref UInt32 dwTotalSlaveDevice);

        /// <summary>
        /// Takes no adapter number, unlike the start and stop task calls, so it cannot be aimed at
        /// a single adapter.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_Close();
        
        /// <summary>
        /// The model name is written into the pinned array with no length argument. Allocate enough
        /// room for the longest name the DLL may write, and decode only up to the first zero byte.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetDeviceName(UInt32 dwDeviceNo, 
            [MarshalAs(UnmanagedType.LPArray)] byte[] szModelName);
        
        /// <summary>
        /// The parameter name shadows the static sDevInfo field. Passing ECATDAQ.sDevInfo here writes
        /// into that one shared static instance, so concurrent callers overwrite each other's
        /// results.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetDeviceInfo(UInt32 dwDeviceNo, 
            ref ECDAQ_DEVICE_INFO sDevInfo);

        /// <summary>
        /// Two separate arrays are pinned for the call and neither length is passed, so both follow
        /// the same sizing rule as the name buffer above.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetDeviceVersion(UInt32 dwDeviceNo, 
            [MarshalAs(UnmanagedType.LPArray)] byte[] szDeviceHWVer, 
            [MarshalAs(UnmanagedType.LPArray)] byte[] szDeviceFWVer);

        /// <summary>
        /// The cycle time, in milliseconds by its name, is a UInt16 and so cannot exceed 65535.
        /// Pair this call with ECDAQ_StopDeviceOpTask using the same wNetworkInfoNo.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_StartDeviceOpTask(UInt16 wNetworkInfoNo, 
            UInt16 wEnumCycleTimeMs, UInt32 dwWcErrCnt);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_StopDeviceOpTask(UInt16 wNetworkInfoNo);
              
        /// <summary>
        /// Assigns dwDeviceID to the device at position dwDeviceNo. ECDAQ_GetDeviceNoByID looks the
        /// position up again from the ID.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetDeviceID(UInt32 dwDeviceNo, UInt32 dwDeviceID);

        /// <summary>
        /// Despite its w prefix, the ref parameter is a UInt32, the same type as every dwDeviceNo
        /// argument, so the looked-up position can be passed on without a cast.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetDeviceNoByID(ref UInt32 wDeviceNo, UInt32 dwDeviceID);

        /////////////////////////////////////////////////////////////////////
        //Set & Get RxPDO & TxPDO data 

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetRxPDOData(byte[] cValue, UInt32 dwDataNumOfByte);

        /// <summary>
        /// A byte[] without MarshalAs is still passed as a pointer to its first element.
        /// dwDataNumOfByte tells the DLL how many bytes to copy, so it must not exceed
        /// cValue.Length. In EtherCAT terms, RxPDO data is what slaves receive (outputs) and TxPDO
        /// data is what they send (inputs).
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetRxPDOData(byte[] cValue, UInt32 dwDataNumOfByte);

        /// <summary>
        /// For example, to read 16 input bytes, allocate new byte[16] and pass 16 as
        /// dwDataNumOfByte.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetTxPDOData(byte[] cValue, UInt32 dwDataNumOfByte);

        /////////////////////////////////////////////////////////////////////
        //SDO Access
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetSdoData(UInt32 dwDeviceNo,
            UInt16 wIndex, byte uSubIndex, UInt32 dwVal);

        /// <summary>
        /// Index and subindex address one object-dictionary entry, and the value travels as a
        /// UInt32 with no size argument. ECDAQ_GetSdoObject and ECDAQ_SetSdoObject differ: they
        /// take wDataSize and also return an abort code through ref.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetSdoData(UInt32 dwDeviceNo,
            UInt16 wIndex, byte uSubIndex, ref UInt32 dwVal);

        //  if success, retrun ECDAQ_NoErr, else return ECDAQ_SDO_ACCESS_FAILED 
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetSdoObject(UInt32 dwDeviceNo,
          UInt16 wIndex, byte uSubIndex, UInt16 wDataSize, UInt32 dwVal,ref UInt32 AbortCode);
        
        //  if success, retrun ECDAQ_NoErr, else return ECDAQ_SDO_ACCESS_FAILED 
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetSdoObject(UInt32 dwDeviceNo,
          UInt16 wIndex, byte uSubIndex, UInt16 wDataSize, ref UInt32 dwVal, ref UInt32 AbortCode);       
        

        /////////////////////////////////////////////////////////////////////
        // DI/DO function 

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ReadDI(UInt32 dwDeviceNo, UInt16 wPortNo,
                                                 ref byte bDIVal);

        /// <summary>
        /// A port is one byte, so each call sets eight outputs at once. To change one bit, keep the
        /// last byte written: turning on bit 3 of a port last written as 0x01 means writing 0x01 |
        /// (1 &lt;&lt; 3) = 0x09.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_WriteDO(UInt32 dwDeviceNo, UInt16 wPortNo,
                                                 byte bDOVal);

        /////////////////////////////////////////////////////////////////////
        // AO function

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_WriteAOVoltageH(UInt32 dwDeviceNo, UInt16 wChannel,
                                                           UInt16 wAORange, UInt32 dwValue);

        /// <summary>
        /// wAORange takes an ECDAQ_AO_ code. Codes 4 to 9 are the current ranges that match this
        /// function, and 0 to 3 the voltage ranges that match ECDAQ_WriteAOVoltageH. dwValue is
        /// unsigned, so it carries no sign even for a bipolar range.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_WriteAOCurrentH(UInt32 dwDeviceNo, UInt16 wChannel,
                                                           UInt16 wAORange, UInt32 dwValue);


        /////////////////////////////////////////////////////////////////////
        // AI function

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ReadAIH(UInt32 dwDeviceNo, UInt16 wChannel,
                                                 ref UInt32 dwValue);

        /// <summary>
        /// The UInt32 array is passed as a pointer to its first element and receives wTotalChannels
        /// values. Its length must be at least wTotalChannels, for example new UInt32[8] for 8
        /// channels. ECDAQ_ReadAIH returns one channel through ref instead.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ReadAIScanH(UInt32 dwDeviceNo,
                          UInt16 wTotalChannels, UInt32[] dwValue);

        /////////////////////////////////////////////////////////////////////
        // Motion functions
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_SetAxisServoON(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                             byte bServoOn);

        /// <summary>
        /// Takes only the device and axis; the codes it relates to are read with
        /// ECDAQ_MC_GetAxisLastError and ECDAQ_MC_GetAxisDriverError.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_ResetAxisError(UInt32 dwDeviceNo, UInt16 wAxisNo);

        /// <summary>
        /// bResetPos and bResetEnc are separate bytes rather than bool, so each is passed as 0 or 1
        /// and they can be chosen independently. For example, (1, 0) resets only the position
        /// counter. bServoOn above follows the same 0 or 1 byte form, since C# has no implicit
        /// bool-to-byte conversion.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_ResetAxisCounter(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                               byte bResetPos, byte bResetEnc);

        /// <summary>
        /// Speed and ramps are unsigned, so the direction of an absolute move comes only from where
        /// lPos lies relative to the current position.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisMoveAbs(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                         UInt32 dwVel, UInt32 dwAcc, UInt32 dwDec, Int32 lPos);

        /// <summary>
        /// The sign of lDist sets the direction: lDist = -500 from position 1000 targets 500.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisMoveRel(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                         UInt32 dwVel, UInt32 dwAcc, UInt32 dwDec, Int32 lDist);

        /// <summary>
        /// Takes only a new target, with no speed or ramp arguments.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisChangePos(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                        Int32 lPos);

        /// <summary>
        /// Unlike the move calls, whose dwVel is unsigned, velocity here is a signed Int32.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisChangeVel(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                        Int32 lVel);

        /// <summary>
        /// lVel is signed, so its sign picks the direction: -2000 runs opposite to 2000 with the
        /// same ramps.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisMoveVel(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                         Int32 lVel, UInt32 dwAcc, UInt32 dwDec);

        /// <summary>
        /// Neither this call nor ECDAQ_MC_AxisQuickStop takes a deceleration argument.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisStop(UInt32 dwDeviceNo, UInt16 wAxisNo);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisQuickStop(UInt32 dwDeviceNo, UInt16 wAxisNo);

        /// <summary>
        /// lPosOffset is signed, so the offset may lie on either side. bUseEnc is a 0 or 1 byte,
        /// and dEncMotorRatio is passed by value as a 64-bit double.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisHomeStart(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                    UInt16 wMethod, UInt32 dwSearchSw, UInt32 dwSearchZr,
                                    UInt32 dwAcc, UInt32 dwDec, Int32 lPosOffset,
                                    byte bUseEnc, double dEncMotorRatio);

        /// <summary>
        /// ECDAQ_MC_GetAxisMicroStep reads back the same UInt16 through ref.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_SetAxisMicroStep(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                               UInt16 wMicroStep);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisMicroStep(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                               ref UInt16 wMicroStep);

        /// <summary>
        /// Four UInt16 values are passed in a fixed order: max, hold, power-on, safe. To change
        /// one, first read all four with ECDAQ_MC_GetAxisCurrent, then write all four back with
        /// only that one altered.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_SetAxisCurrent(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                    UInt16 wMax, UInt16 wHold, UInt16 wPowerOn, UInt16 wSafe);

        /// <summary>
        /// Fills the same four values in the same order as ECDAQ_MC_SetAxisCurrent takes them.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisCurrent(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                    ref UInt16 wMax, ref UInt16 wHold, ref UInt16 wPowerOn, ref UInt16 wSafe);
            
        /// <summary>
        /// Position, encoder and velocity readings are signed Int32, so negative values are valid
        /// readings, not failures.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisActualPos(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                       ref Int32 lPos);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisActualEnc(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                       ref Int32 lEnc);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisActualVel(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                       ref Int32 lVel);

        /// <summary>
        /// bState holds one of the MC_AS_ codes 0 to 6.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisState(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                           ref byte bState);

        /// <summary>
        /// wDI is 16 bits wide; test input n with (wDI &gt;&gt; n) &amp; 1.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisDI(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                        ref UInt16 wDI);

        /// <summary>
        /// Torque is a signed Int16 from -32768 to 32767, the same type that
        /// ECDAQ_MC_AxisMove_CiA402_PT takes.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisActualTor(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                        ref Int16 sTor);

        /// <summary>
        /// Follows the CiA 402 profile velocity style: lVel is signed, and the two ramps are
        /// unsigned.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisMove_CiA402_PV(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                    Int32 lVel, UInt32 dwAcc, UInt32 dwDec);

        /// <summary>
        /// sTor has the same Int16 type as the value from ECDAQ_MC_GetAxisActualTor, so a reading
        /// can be sent back unchanged.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_AxisMove_CiA402_PT(
                         UInt32 dwDeviceNo, UInt16 wAxisNo, Int16 sTor, UInt32 dwSlpoe);     

        /// <summary>
        /// lError is a signed Int32, so it can hold negative codes such as ECDAQ_209X_AXIS_BUSY
        /// (-101), which a UInt16 cannot.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisLastError(UInt32 dwDeviceNo,
                                                       UInt16 wAxisNo, ref Int32 lError);

        /// <summary>
        /// The driver error comes back as a UInt16, separate from the Int32 code of
        /// ECDAQ_MC_GetAxisLastError.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetAxisDriverError(UInt32 dwDeviceNo, UInt16 wAxisNo,
                                                       ref UInt16 wError);

        /// <summary>
        /// bDefault is a 0 or 1 byte.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_SetLoadDefault(UInt32 dwDeviceNo, byte bDefault);

        /// <summary>
        /// Has no out parameter, so whatever state it reports comes back in the UInt16 return value
        /// itself.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_MC_GetLoadDefaultState(UInt32 dwDeviceNo);
        
        /////////////////////////////////////////////////////////////////////
        // Encoder counter function
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEncCountingMode(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo, ref UInt16 wMode);

        /// <summary>
        /// wMode takes one of the ECDAQ_ENCCTR_MODE_ codes 0 to 3.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetEncCountingMode(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo, UInt16 wMode);

        /// <summary>
        /// iCnt is signed, so a counter that runs below zero reads as a negative number.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEncCount(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo, ref Int32 iCnt);

        /// <summary>
        /// Presets the counter to iCnt; ECDAQ_ResetEncCount takes no value.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetEncCount(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo, Int32 iCnt);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEncLatchCount(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo, ref Int32 iCnt);

        /// <summary>
        /// The trigger count is a UInt16, so it holds 0 to 65535.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEncLatchTriggerCount(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo,ref UInt16 wTrigCnt);

        /// <summary>
        /// Rising- and falling-edge latch values come back together in one call.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEncExLatchCount(UInt32 dwDeviceNo,
                                      UInt16 wEncNo, ref Int32 iRising, ref Int32 iFalling);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ResetEncCount(UInt32 dwDeviceNo, UInt16 wEncNo);

        /// <summary>
        /// Enable flags here and in the three calls below travel as UInt16 rather than bool.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetEnableEncLatch(UInt32 dwDeviceNo,
                                                     UInt16 wEncNo, UInt16 wEnable);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEnableEncLatch(UInt32 dwDeviceNo,
                                                     UInt16 wEncNo, ref UInt16 wEnable);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetEnableEncExLatch(UInt32 dwDeviceNo,
                                                       UInt16 wEncNo, UInt16 wEnable);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEnableEncExLatch(UInt32 dwDeviceNo,
                                                       UInt16 wEncNo, ref UInt16 wEnable);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ResetEncLatchCount(UInt32 dwDeviceNo, UInt16 wEncNo);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ResetEncExLatchCount(UInt32 dwDeviceNo, UInt16 wEncNo);

        /// <summary>
        /// ECDAQ_SetEncCompareProperty is not the name; ECDAQ_SetCmpTrigProperty writes the same
        /// UInt16 pulse width that this call reads.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetCmpTrigProperty(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                             ref UInt16 wPulseWidth);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetCmpTrigProperty(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                             UInt16 wPulseWidth);
        /// <summary>
        /// wValid and iPos come back from the same call, so check the flag from that same call
        /// before using the position.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetEncNextComparePos(UInt32 dwDeviceNo,
            UInt16 wEncNo,ref UInt16 wValid, ref Int32 iPos);

        /// <summary>
        /// wDir is passed apart from iDistance, so direction is set by its own argument; iFirstPos
        /// and iDistance are both signed Int32.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_EnableEncEquidCompare(UInt32 dwDeviceNo,UInt16 wEncNo,
	                                 UInt16 wDir,Int32 iFirstPos,Int32 iDistance);

        /// <summary>
        /// Takes no positions, so the array entries must already be loaded with
        /// ECDAQ_SetArrCmpPosTrigger and bounded with ECDAQ_SetArrCmpEndIdx; no other call here
        /// supplies array entries.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_EnableEncArrayCompare(UInt32 dwDeviceNo,
                                                                UInt16 wEncNo);

        /// <summary>
        /// Takes no mode argument, so one call serves both compare modes.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_DisableEncCompare(UInt32 dwDeviceNo, UInt16 wEncNo);


        /// <summary>
        /// Writes one slot: wIndex picks the slot, iCmpPos is its signed position and wDoTrigger
        /// its trigger setting. Fill each slot with its own call.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetArrCmpPosTrigger(UInt32 dwDeviceNo, UInt16 wEncNo,
        UInt16 wIndex, Int32 iCmpPos, UInt16 wDoTrigger);

        /// <summary>
        /// Reads one slot back through ref, mirroring ECDAQ_SetArrCmpPosTrigger.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetArrCmpPosTrigger(UInt32 dwDeviceNo, UInt16 wEncNo,
            UInt16 wIndex, ref Int32 iCmpPos, ref UInt16 wDoTrigger);

        /// <summary>
        /// Sets the last slot index used by array compare; ECDAQ_GetArrCmpEndIdx reads it back.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetArrCmpEndIdx(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                          UInt16 wEndIndex);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetArrCmpEndIdx(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                          ref UInt16 wEndIndex);
        
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetAbsEncState(UInt32 dwDeviceNo,
                                                      UInt16 wEncNo, ref UInt16 wState);

        /// <summary>
        /// Multi-turn and single-turn counts arrive as two separate UInt32 values. Their widths are
        /// set with ECDAQ_SetAbsEncBits.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetAbsEncCount(UInt32 dwDeviceNo,
                               UInt16 wEncNo, ref UInt32 dwMultiTurn, ref UInt32 dwSingleTurn);

        /// <summary>
        /// Two error counters come back in one call; ECDAQ_ResetAbsEncCheckCnt clears them.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetAbsEncCheckCnt(UInt32 dwDeviceNo,
                                  UInt16 wEncNo, ref UInt32 dwCrcErrCnt, ref UInt32 dwNotReadyCnt);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_ResetAbsEncCheckCnt(UInt32 dwDeviceNo, UInt16 wEncNo);

        /// <summary>
        /// Both widths are UInt16, and ECDAQ_GetAbsEncBits returns them in the same order:
        /// multi-turn, then single-turn.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetAbsEncBits(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                        UInt16 wMultiTurn, UInt16 wSingleTurn);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetAbsEncBits(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                   ref UInt16 wMultiTurn, ref UInt16 wSingleTurn);
        /// <summary>
        /// ECDAQ_GetAbsEncMode reads the same UInt16 mode back.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_SetAbsEncMode(UInt32 dwDeviceNo, UInt16 wEncNo,
                                                        UInt16 wMode);

        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetAbsEncMode(UInt32 dwDeviceNo,
                                                        UInt16 wEncNo, ref UInt16 wMode);

        /// <summary>
        /// All four arguments are ref, so each needs an assigned UInt32 variable before the call.
        /// One call returns link, slave-response, state and counter values together.
        /// </summary>
        [DllImport("ECATDAQ.dll")]
        public static extern UInt16 ECDAQ_GetMasterState(ref UInt32 dwLinkUp,
                        ref UInt32 dwSlavesResp, ref UInt32 dwAlStates,ref UInt32 dwWkc);
    }


}
