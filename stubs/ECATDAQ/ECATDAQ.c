/*
 * Stand-in for the vendor's EtherCAT master library ECATDAQ.dll and the devices on its bus,
 * for running this project where neither can be had. Built into libECATDAQ.so, which Mono
 * loads for DllImport("ECATDAQ.dll"). It simulates two adapters, the bus on adapter 0 with an
 * encoder counter module (slave 0) and a stepper drive with one axis (slave 1), and answers
 * only the calls that the forms make, with the ECDAQ_ status codes of ECATDAQ.cs.
 */
#include <stdint.h>
#include <string.h>
#include <time.h>

#define ECDAQ_NoErr                    0
#define ECDAQ_ExceedAdapterNumber      3
#define ECDAQ_FindDeviceErr            4
#define ECDAQ_ADAPTER_NOT_OPEN         51
#define ECDAQ_ADAPTER_ALREADY_OPENED   52
#define ECDAQ_INVALID_ADAPTER          53
#define ECDAQ_INVALID_SLAVE            54
#define ECDAQ_INVALID_CHANNEL          55
#define ECDAQ_WRONG_PARAMETER          56
#define ECDAQ_WRONG_STATE_MACHINE      57
#define ECDAQ_WRONG_SLAVE_TYPE         58
#define ECDAQ_209X_AXIS_BUSY           (-101)
#define ECDAQ_209X_AXIS_NOT_READY      (-102)
#define ECDAQ_209X_AXIS_ERROR          (-103)
#define ECDAQ_209X_INVALID_AXIS_STATE  (-104)

#define ECMST_SM_INIT         1
#define ECMST_SM_PRE_OP       2
#define ECMST_SM_OPERATIONAL  8

#define ECMST_VID_LANNOTRA    0x494350
#define ECMST_ECAT_2093       2093
#define ECMST_SID_ECAT_2091S  0x209153

#define MC_AS_DISABLED        0
#define MC_AS_STANDSTILL      1
#define MC_AS_ERRORSTOP       2
#define MC_AS_DISCRETEMOTION  5

#define LIMIT_NOT  (-1000000L)
#define LIMIT_POT  1000000L
#define CMP_ENTRIES 200

typedef struct
{
    uint16_t wSize;
    uint16_t wExtDeviceID;
    uint32_t dwVendorID;
    uint32_t dwProductID;
    uint32_t dwVersionID;
    uint16_t wOutputSize;
    uint16_t wInputSize;
    uint16_t wOutputMapIndex;
    uint16_t wInputMapIndex;
    uint16_t wDIChNum;
    uint16_t wDOChNum;
    uint16_t wAIVoltageChNum;
    uint16_t wAICurrentChNum;
    uint16_t wAOVoltageChNum;
    uint16_t wAOCurrentChNum;
    uint16_t wCTRChNum;
    uint16_t wCOMNum;
} ECDAQ_DEVICE_INFO;

typedef struct
{
    const char *name;
    uint32_t product;
    uint16_t encoders;    /* encoder channels of a counter module */
    uint16_t axes;        /* axes of a drive */
    uint16_t outputSize;
    uint16_t inputSize;
} SLAVE;

static const char *adapters[] = { "Simulated EtherCAT adapter 0", "Simulated adapter 1 (empty)" };
static const SLAVE slaves[] = {
    { "ECAT-2093", ECMST_ECAT_2093, 2, 0, 8, 16 },
    { "ECAT-2091S", ECMST_SID_ECAT_2091S, 0, 1, 12, 14 },
};
#define ADAPTER_COUNT 2
#define SLAVE_COUNT 2

static int openAdapter = -1;
static uint32_t alState = ECMST_SM_INIT;

static struct
{
    uint8_t state;
    int64_t pos;
    int64_t start;      /* where the current move began */
    int64_t target;
    uint32_t vel;
    double t0;
    int32_t lastError;
} axis;

static struct { int32_t pos; uint16_t doTrigger; } cmpTable[2][CMP_ENTRIES];

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* Works out where a moving axis is now; a move ends at its target or on a limit switch. */
static void axisUpdate(void)
{
    if (axis.state != MC_AS_DISCRETEMOTION)
        return;
    int64_t end = axis.target < LIMIT_NOT ? LIMIT_NOT : axis.target > LIMIT_POT ? LIMIT_POT : axis.target;
    int64_t dist = end > axis.start ? end - axis.start : axis.start - end;
    int64_t done = (int64_t)(axis.vel * (now() - axis.t0));
    if (done >= dist)
    {
        axis.pos = end;
        if (end != axis.target)
        {
            axis.state = MC_AS_ERRORSTOP;
            axis.lastError = ECDAQ_209X_AXIS_ERROR;
        }
        else
            axis.state = MC_AS_STANDSTILL;
        return;
    }
    axis.pos = axis.start + (end > axis.start ? done : -done);
}

static int slaveCheck(uint32_t dwDeviceNo)
{
    if (openAdapter < 0)
        return ECDAQ_ADAPTER_NOT_OPEN;
    if (dwDeviceNo >= SLAVE_COUNT)
        return ECDAQ_INVALID_SLAVE;
    return ECDAQ_NoErr;
}

static int axisCheck(uint32_t dwDeviceNo, uint16_t wAxisNo)
{
    int ret = slaveCheck(dwDeviceNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (slaves[dwDeviceNo].axes == 0)
        return ECDAQ_WRONG_SLAVE_TYPE;
    if (wAxisNo >= slaves[dwDeviceNo].axes)
        return ECDAQ_INVALID_CHANNEL;
    if (alState != ECMST_SM_OPERATIONAL)
        return ECDAQ_WRONG_STATE_MACHINE;
    axisUpdate();
    return ECDAQ_NoErr;
}

static int encCheck(uint32_t dwDeviceNo, uint16_t wEncNo, uint16_t wIndex)
{
    int ret = slaveCheck(dwDeviceNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (slaves[dwDeviceNo].encoders == 0)
        return ECDAQ_WRONG_SLAVE_TYPE;
    if (wEncNo >= slaves[dwDeviceNo].encoders)
        return ECDAQ_INVALID_CHANNEL;
    if (wIndex >= CMP_ENTRIES)
        return ECDAQ_WRONG_PARAMETER;
    return ECDAQ_NoErr;
}

static void servoOff(void)
{
    axisUpdate();
    axis.state = MC_AS_DISABLED;
}

uint16_t ECDAQ_GetAdapterInfo(uint16_t *wTotalNetworkNum, uint16_t wNetworkInfoNo, char *szNetworkInfoName)
{
    *wTotalNetworkNum = ADAPTER_COUNT;
    if (wNetworkInfoNo >= ADAPTER_COUNT)
        return ECDAQ_ExceedAdapterNumber;
    strcpy(szNetworkInfoName, adapters[wNetworkInfoNo]);
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_Init(uint16_t wNetworkInfoNo, uint32_t *dwTotalSlaveDevice)
{
    if (wNetworkInfoNo >= ADAPTER_COUNT)
        return ECDAQ_ExceedAdapterNumber;
    if (openAdapter >= 0)
        return ECDAQ_ADAPTER_ALREADY_OPENED;
    *dwTotalSlaveDevice = wNetworkInfoNo == 0 ? SLAVE_COUNT : 0;
    if (*dwTotalSlaveDevice == 0)
        return ECDAQ_FindDeviceErr;
    openAdapter = wNetworkInfoNo;
    alState = ECMST_SM_PRE_OP;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_Close(void)
{
    if (openAdapter < 0)
        return ECDAQ_ADAPTER_NOT_OPEN;
    servoOff();
    openAdapter = -1;
    alState = ECMST_SM_INIT;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_GetDeviceName(uint32_t dwDeviceNo, char *szModelName)
{
    int ret = slaveCheck(dwDeviceNo);
    if (ret == ECDAQ_NoErr)
        strcpy(szModelName, slaves[dwDeviceNo].name);
    return ret;
}

uint16_t ECDAQ_GetDeviceInfo(uint32_t dwDeviceNo, ECDAQ_DEVICE_INFO *sDevInfo)
{
    int ret = slaveCheck(dwDeviceNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    const SLAVE *s = &slaves[dwDeviceNo];
    memset(sDevInfo, 0, sizeof(*sDevInfo));
    sDevInfo->wSize = sizeof(*sDevInfo);
    sDevInfo->dwVendorID = ECMST_VID_LANNOTRA;
    sDevInfo->dwProductID = s->product;
    sDevInfo->dwVersionID = 1;
    sDevInfo->wOutputSize = s->outputSize;
    sDevInfo->wInputSize = s->inputSize;
    sDevInfo->wOutputMapIndex = dwDeviceNo == 0 ? 0 : slaves[0].outputSize;
    sDevInfo->wInputMapIndex = dwDeviceNo == 0 ? 0 : slaves[0].inputSize;
    sDevInfo->wCTRChNum = s->encoders;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_StartDeviceOpTask(uint16_t wNetworkInfoNo, uint16_t wEnumCycleTimeMs, uint32_t dwWcErrCnt)
{
    if (openAdapter < 0)
        return ECDAQ_ADAPTER_NOT_OPEN;
    if (wNetworkInfoNo != openAdapter)
        return ECDAQ_INVALID_ADAPTER;
    alState = ECMST_SM_OPERATIONAL;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_StopDeviceOpTask(uint16_t wNetworkInfoNo)
{
    if (openAdapter < 0)
        return ECDAQ_ADAPTER_NOT_OPEN;
    if (wNetworkInfoNo != openAdapter)
        return ECDAQ_INVALID_ADAPTER;
    servoOff();
    alState = ECMST_SM_PRE_OP;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_GetMasterState(uint32_t *dwLinkUp, uint32_t *dwSlavesResp, uint32_t *dwAlStates, uint32_t *dwWkc)
{
    if (openAdapter < 0)
        return ECDAQ_ADAPTER_NOT_OPEN;
    *dwLinkUp = 1;
    *dwSlavesResp = SLAVE_COUNT;
    *dwAlStates = alState;
    /* Each slave that exchanges process data adds 1 for its inputs and 2 for its outputs. */
    *dwWkc = alState == ECMST_SM_OPERATIONAL ? 3 * SLAVE_COUNT : 0;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_SetAxisServoON(uint32_t dwDeviceNo, uint16_t wAxisNo, uint8_t bServoOn)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (!bServoOn)
        servoOff();
    else if (axis.state == MC_AS_DISABLED)
        axis.state = MC_AS_STANDSTILL;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_ResetAxisError(uint32_t dwDeviceNo, uint16_t wAxisNo)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (axis.state == MC_AS_ERRORSTOP)
        axis.state = MC_AS_STANDSTILL;
    axis.lastError = 0;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_ResetAxisCounter(uint32_t dwDeviceNo, uint16_t wAxisNo, uint8_t bResetPos, uint8_t bResetEnc)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (axis.state == MC_AS_DISCRETEMOTION)
        return (uint16_t)ECDAQ_209X_AXIS_BUSY;
    if (bResetPos)
        axis.pos = 0;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_AxisMoveAbs(uint32_t dwDeviceNo, uint16_t wAxisNo, uint32_t dwVel, uint32_t dwAcc, uint32_t dwDec, int32_t lPos)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (axis.state == MC_AS_DISABLED)
        return (uint16_t)ECDAQ_209X_AXIS_NOT_READY;
    if (axis.state != MC_AS_STANDSTILL && axis.state != MC_AS_DISCRETEMOTION)
        return (uint16_t)ECDAQ_209X_INVALID_AXIS_STATE;
    if (dwVel == 0)
        return ECDAQ_WRONG_PARAMETER;
    axis.state = MC_AS_DISCRETEMOTION;
    axis.start = axis.pos;
    axis.target = lPos;
    axis.vel = dwVel;
    axis.t0 = now();
    axisUpdate();
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_AxisStop(uint32_t dwDeviceNo, uint16_t wAxisNo)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    if (axis.state == MC_AS_DISCRETEMOTION)
        axis.state = MC_AS_STANDSTILL;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_GetAxisActualPos(uint32_t dwDeviceNo, uint16_t wAxisNo, int32_t *lPos)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret == ECDAQ_NoErr)
        *lPos = (int32_t)axis.pos;
    return ret;
}

uint16_t ECDAQ_MC_GetAxisActualVel(uint32_t dwDeviceNo, uint16_t wAxisNo, int32_t *lVel)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    *lVel = 0;
    if (axis.state == MC_AS_DISCRETEMOTION)
        *lVel = axis.target > axis.pos ? (int32_t)axis.vel : -(int32_t)axis.vel;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_GetAxisState(uint32_t dwDeviceNo, uint16_t wAxisNo, uint8_t *bState)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret == ECDAQ_NoErr)
        *bState = axis.state;
    return ret;
}

uint16_t ECDAQ_MC_GetAxisDI(uint32_t dwDeviceNo, uint16_t wAxisNo, uint16_t *wDI)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret != ECDAQ_NoErr)
        return ret;
    *wDI = 0;
    if (axis.pos <= LIMIT_NOT)
        *wDI |= 0x0001;
    if (axis.pos >= LIMIT_POT)
        *wDI |= 0x0002;
    if (axis.state == MC_AS_ERRORSTOP)
        *wDI |= 0x0008;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_MC_GetAxisLastError(uint32_t dwDeviceNo, uint16_t wAxisNo, int32_t *lError)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret == ECDAQ_NoErr)
        *lError = axis.lastError;
    return ret;
}

uint16_t ECDAQ_MC_GetAxisDriverError(uint32_t dwDeviceNo, uint16_t wAxisNo, uint16_t *wError)
{
    int ret = axisCheck(dwDeviceNo, wAxisNo);
    if (ret == ECDAQ_NoErr)
        *wError = 0;    /* the simulated drive raises no alarm of its own */
    return ret;
}

uint16_t ECDAQ_SetArrCmpPosTrigger(uint32_t dwDeviceNo, uint16_t wEncNo, uint16_t wIndex, int32_t iCmpPos, uint16_t wDoTrigger)
{
    int ret = encCheck(dwDeviceNo, wEncNo, wIndex);
    if (ret != ECDAQ_NoErr)
        return ret;
    cmpTable[wEncNo][wIndex].pos = iCmpPos;
    cmpTable[wEncNo][wIndex].doTrigger = wDoTrigger;
    return ECDAQ_NoErr;
}

uint16_t ECDAQ_GetArrCmpPosTrigger(uint32_t dwDeviceNo, uint16_t wEncNo, uint16_t wIndex, int32_t *iCmpPos, uint16_t *wDoTrigger)
{
    int ret = encCheck(dwDeviceNo, wEncNo, wIndex);
    if (ret != ECDAQ_NoErr)
        return ret;
    *iCmpPos = cmpTable[wEncNo][wIndex].pos;
    *wDoTrigger = cmpTable[wEncNo][wIndex].doTrigger;
    return ECDAQ_NoErr;
}
