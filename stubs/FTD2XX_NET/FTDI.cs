// Stand-in for FTD2XX_NET.FTDI, FTDI's managed wrapper of the D2XX USB driver (ftd2xx.dll), which no package
// registry serves. Only the types and members that ZALRINIA.Komunikacija (KomunikacijaUSB, KomunikacijaUSB2kan)
// calls. It is a device: no FTDI chip is attached to this machine, so the driver answers FT_OK and its device list
// is empty; a handle is never opened (no device has the asked serial number) and calls on it say so.
using System;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED
        }

        public enum FT_DEVICE
        {
            FT_DEVICE_UNKNOWN,
            FT_DEVICE_232R,
            FT_DEVICE_2232
        }

        public class FT_DATA_BITS
        {
            public const byte FT_BITS_8 = 8;
        }

        public class FT_STOP_BITS
        {
            public const byte FT_STOP_BITS_1 = 0;
        }

        public class FT_FLOW_CONTROL
        {
            public const ushort FT_FLOW_NONE = 0;
        }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type;
            public uint LocId;
            public string SerialNumber;
            public string Description;
        }

        // The chips attached to this machine: none.
        private static readonly FT_DEVICE_INFO_NODE[] attached = new FT_DEVICE_INFO_NODE[0];

        private FT_DEVICE_INFO_NODE opened;

        public FT_STATUS CyclePort()
        {
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)attached.Length;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            for (int i = 0; i < devicelist.Length && i < attached.Length; i++)
                devicelist[i] = attached[i];
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            opened = Array.Find(attached, d => d.SerialNumber == serialnumber);
            return opened != null ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_FOUND;
        }

        public FT_STATUS Close()
        {
            opened = null;
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS State()
        {
            return opened != null ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetBaudRate(uint BaudRate)
        {
            return State();
        }

        public FT_STATUS SetDataCharacteristics(byte DataBits, byte StopBits, byte Parity)
        {
            return State();
        }

        public FT_STATUS SetFlowControl(ushort FlowControl, byte Xon, byte Xoff)
        {
            return State();
        }

        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            return State();
        }

        public FT_STATUS SetBitMode(byte Mask, byte BitMode)
        {
            return State();
        }

        public FT_STATUS SetRTS(bool Enable)
        {
            return State();
        }

        public FT_STATUS GetRxBytesAvailable(ref uint RxQueue)
        {
            RxQueue = 0;
            return State();
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            return State();
        }

        public FT_STATUS Read(out string dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            dataBuffer = string.Empty;
            numBytesRead = 0;
            return State();
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            return State();
        }

        public FT_STATUS Write(string dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            return State();
        }
    }
}
