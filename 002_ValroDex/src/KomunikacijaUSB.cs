/*
 * Wraps an FTDI USB-serial chip, through the FTD2XX_NET driver, as one Komunikacija channel: it
 * finds attached devices, opens one by serial number, frames outgoing commands and collects
 * replies. A caller first calls getListaKomunikacija, which builds one KomunikacijaUSB per chosen
 * device index and hands it the shared device-list snapshot. Calling otvoriKomunikaciju on that
 * object then opens the port into _usbA, which every send and receive method uses until
 * zatvoriKomunikaciju closes it. The receive methods differ in when they stop: some wait for a
 * CRLF, a byte count or a caller predicate, and others take only what is buffered right now. Each
 * driver call stores its status in _ftStatus, which the next call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FTD2XX_NET;
using System.Threading;

namespace ZALRINIA.Komunikacija
{
    /// <summary>
    /// Only port A (_usbA) is opened and used by the shown methods; ReadPortB and the B-side
    /// members lead back to the same handle or stay unset here.
    /// </summary>
    public class KomunikacijaUSB : Komunikacija
    {
        /// <summary>
        /// Device count from the latest GetNumberOfDevices call; it sizes _ftListaUredjaja.
        /// </summary>
        uint _brojUredjaja;
        FTDI.FT_STATUS _ftStatus;
        /// <summary>
        /// Snapshot of the driver's device list. getListaKomunikacija gives the same array to every
        /// instance it creates, and otvoriKomunikaciju looks up the serial number here by indA.
        /// </summary>
        FTDI.FT_DEVICE_INFO_NODE[] _ftListaUredjaja;

        /// <summary>
        /// Open handle set by otvoriKomunikaciju; every send and receive method dereferences it, so
        /// they need the port to be opened first.
        /// </summary>
        FTDI _usbA;
        FTDI _usbB;

        int _usbAind;
        int _usbBind;

        FTDI ftdi;
        FTDI ftdi2;
        int indA;
        int indB;

        List<FTDI> usbAlist;
        List<FTDI> usbBlist;
        List<int> a_list;
        List<int> b_list;

        /// <summary>
        /// Returns one HardverKomunikacije entry per attached device, in driver order, with UNKNOWN
        /// for any type other than 232R or 2232. It throws when no device is present or the list
        /// query fails.
        /// </summary>
        public override List<HardverKomunikacije> detektujHardverList()
        {
            List<HardverKomunikacije> lista = new List<HardverKomunikacije>();
            FTDI deviceToGetType = new FTDI();
            List<FTDI.FT_DEVICE> deviceType = new List<FTDI.FT_DEVICE>();

            // The port is cycled and then given 500 ms before the count is read, so the
            // enumeration runs after that pause.
            deviceToGetType.CyclePort();

            Thread.Sleep(500);
            _ftStatus = deviceToGetType.GetNumberOfDevices(ref _brojUredjaja);

            if (_brojUredjaja == 0)
            {
                throw new KomunikacijaException("No device connected");
            }

            _ftListaUredjaja = new FTDI.FT_DEVICE_INFO_NODE[_brojUredjaja];
            _ftStatus = deviceToGetType.GetDeviceList(_ftListaUredjaja);

            deviceToGetType = null;
            if (_ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                // Type lookup happens only when GetDeviceList succeeded; otherwise the else branch
                // throws before any mapping is done.
                for (int i = 0; i < _brojUredjaja; i++)
                {
                    FTDI.FT_DEVICE tmp = FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;
                    tmp = _ftListaUredjaja[i].Type;
                    deviceType.Add(tmp);
                }
            }
            else
            {
                throw new KomunikacijaException("Couldn't get device type");
            }


            for (int i = 0; i < _brojUredjaja; i++)
            {            
                switch(deviceType[i])
                {
                    case FTDI.FT_DEVICE.FT_DEVICE_232R:
                        lista.Add(HardverKomunikacije.FT_232R);
                        break;

                    case FTDI.FT_DEVICE.FT_DEVICE_2232:
                        lista.Add(HardverKomunikacije.FT_2232);
                        break;

                    default:
                        lista.Add(HardverKomunikacije.UNKNOWN);
                        break;
                }

            }
            return lista;
        }

        /// <summary>
        /// Same steps as detektujHardverList, but only entry 0 of the device list is classified, so
        /// with several devices attached the result describes just the first one.
        /// </summary>
        public override HardverKomunikacije detektujHardver()
        {
            FTDI deviceToGetType = new FTDI();
            FTDI.FT_DEVICE deviceType = FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;

            deviceToGetType.CyclePort();

            Thread.Sleep(500);
            _ftStatus = deviceToGetType.GetNumberOfDevices(ref _brojUredjaja);

            if (_brojUredjaja == 0)
            {
                throw new KomunikacijaException("No device connected");
            }

            _ftListaUredjaja = new FTDI.FT_DEVICE_INFO_NODE[_brojUredjaja];
            _ftStatus = deviceToGetType.GetDeviceList(_ftListaUredjaja);

            deviceToGetType = null;
            if (_ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                deviceType = _ftListaUredjaja[0].Type;
            }
            else
            {
                throw new KomunikacijaException("Couldn't get device type");
            }

            switch (deviceType)
            {
                case FTDI.FT_DEVICE.FT_DEVICE_2232:
                    return HardverKomunikacije.FT_2232;

                case FTDI.FT_DEVICE.FT_DEVICE_232R:
                    return HardverKomunikacije.FT_232R;

                default:
                    return HardverKomunikacije.UNKNOWN;
            }

        }

        /// <summary>
        /// Builds one unopened channel per requested index. Each new object gets the shared device
        /// list, its index in indA, and that device's LocId and serial number. An index at or past
        /// the device count makes the array lookup throw. No port is opened here.
        /// </summary>
        public override List<Komunikacija> getListaKomunikacija(List<int> indexes)
        {
            FTDI _lista = new FTDI();
            List<Komunikacija> returnList = new List<Komunikacija>();

            _ftStatus = _lista.GetNumberOfDevices(ref _brojUredjaja);

            if (_brojUredjaja == 0)
            {
                throw new KomunikacijaException("No device connected");
            }

            _ftListaUredjaja = new FTDI.FT_DEVICE_INFO_NODE[_brojUredjaja];
            _ftStatus = _lista.GetDeviceList(_ftListaUredjaja);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't get device list!");

            for (int i = 0; i < indexes.Count; i++)
            {
                KomunikacijaUSB tmp = new KomunikacijaUSB();

                tmp._ftListaUredjaja = _ftListaUredjaja;

                tmp.indA = indexes[i];
                tmp.locID = _ftListaUredjaja[tmp.indA].LocId;
                tmp.SerialNum = _ftListaUredjaja[tmp.indA].SerialNumber;

                returnList.Add(tmp);
            }

            return returnList;
        }

        /// <summary>
        /// Opens the device at indA by its serial number and sets 8 data bits, 1 stop bit, the
        /// given parity and no flow control. The read timeout is 5000 ms and the write timeout is
        /// 0. Each step throws on a non-OK status, so a half-configured handle may stay open when a
        /// later step fails.
        /// </summary>
        public override void otvoriKomunikaciju(uint baudrate, byte parity)
        {
            _usbA = new FTDI();

            _ftStatus = _usbA.OpenBySerialNumber(_ftListaUredjaja[indA].SerialNumber);

            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't open device!");

            _ftStatus = _usbA.SetBaudRate(baudrate);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't set device baudrate!");

            _ftStatus = _usbA.SetDataCharacteristics(FTDI.FT_DATA_BITS.FT_BITS_8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, parity);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't set device data characteristics!");

            _ftStatus = _usbA.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0x00, 0x00);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't set device flow control!");

            _ftStatus = _usbA.SetTimeouts(5000, 0);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't set device timeouts!");
        }

        /// <summary>
        /// Closes only when a handle was created; calling it before otvoriKomunikaciju does
        /// nothing.
        /// </summary>
        public override void zatvoriKomunikaciju()
        {
            if (_usbA != null)
            {
                _usbA.Close();
            }
        }

        /// <summary>
        /// Appends every chunk that arrives until the text ends with CRLF. The counter grows only
        /// on polls that find nothing and is never reset, so 50 empty polls of 50 ms each (about
        /// 2.5 s of total silence) end the wait. Reaching that limit without a trailing CRLF
        /// throws. Text arriving after the CRLF in the same chunk is returned with it.
        /// </summary>
        public override string primi()
        {
            string tmp = string.Empty;
            string tmpRX = string.Empty;

            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            int timeout = 0;

            timeout = 0;
            do
            {
                _usbA.GetRxBytesAvailable(ref numBytesAvailable);
                if (numBytesAvailable == 0)
                {
                    Thread.Sleep(50);
                    timeout++;
                }
                else
                {
                    FTDI.FT_STATUS status = _usbA.Read(out tmpRX, numBytesAvailable, ref numBytesRead);
                    if (status != FTDI.FT_STATUS.FT_OK)
                        throw new KomunikacijaException(string.Format("FT_STATUS ERROR: {0}", status.ToString()));
                    tmp += tmpRX;
                }
            } while (!tmp.EndsWith("\r\n") && timeout < 50);

            if (timeout == 50 && !tmp.EndsWith("\r\n"))
                throw new KomunikacijaException("Communication error!");

            return tmp;
        }

        /// <summary>
        /// Runs the same CRLF-terminated loop as primi, with the same 50 empty polls of 50 ms.
        /// </summary>
        public override string primiQuick()
        {
            string tmp = string.Empty;
            string tmpRX = string.Empty;

            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            int timeout = 0;

            timeout = 0;
            do
            {
                _usbA.GetRxBytesAvailable(ref numBytesAvailable);
                if (numBytesAvailable == 0)
                {
                    Thread.Sleep(50);
                    timeout++;
                }
                else
                {
                    FTDI.FT_STATUS status = _usbA.Read(out tmpRX, numBytesAvailable, ref numBytesRead);
                    if (status != FTDI.FT_STATUS.FT_OK)
                        throw new KomunikacijaException(string.Format("FT_STATUS ERROR: {0}", status.ToString()));
                    tmp += tmpRX;
                }
            } while (!tmp.EndsWith("\r\n") && timeout < 50);

            if (timeout == 50 && !tmp.EndsWith("\r\n"))
                throw new KomunikacijaException("Communication error!");

            return tmp;
        }

        /// <summary>
        /// Takes whatever is buffered right now as raw bytes without waiting, and returns null, not
        /// an empty array, when nothing is waiting.
        /// </summary>
        public override byte[] primiBB()
        {
            //Primi binarno
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");

            if (numBytesAvailable > 0)
            {
                byte[] _dataBytes = new byte[numBytesAvailable];
                _usbA.Read(_dataBytes, numBytesAvailable, ref numBytesRead);
                return _dataBytes;
            }
            else
                return null;
        }

        /// <summary>
        /// The byte count is taken before the 20 ms sleep, and only that many bytes are read. Bytes
        /// that arrive during the sleep stay in the driver buffer for the next call.
        /// </summary>
        public override string primiSimple()
        {
            string tmp = "";

            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");

            Thread.Sleep(20);

            _usbA.Read(out tmp, numBytesAvailable, ref numBytesRead);

            return tmp;
        }

        /// <summary>
        /// Frames the command as 0x1B, the ASCII bytes, then 0x00. For example "AB" becomes 4
        /// bytes. The Write status is not checked; only an exception from Write is turned into a
        /// KomunikacijaException.
        /// </summary>
        public override void posalji(string komanda)
        {
            uint numBytesWritten = 0;
            byte startBit = 0x1B;
            byte endBit = 0x00;

            int bytesToSend = 0;
            ASCIIEncoding asen = new ASCIIEncoding();

            bytesToSend = komanda.Length + 2;
            byte[] toSend = new byte[bytesToSend];
            byte[] command = asen.GetBytes(komanda);

            toSend[0] = startBit;
            command.CopyTo(toSend, 1);
            toSend[bytesToSend - 1] = endBit;

            try
            {
                _usbA.Write(toSend, bytesToSend, ref numBytesWritten);
            }
            catch
            {
                throw new KomunikacijaException("Communication error!");
            }
        }

        /// <summary>
        /// Encodes with code page 28591, then overwrites fixed positions of the command bytes by
        /// marker, and keeps writing until the whole frame has gone out.
        /// </summary>
        public override void posaljiB(string komanda)
        {
            uint numBytesWritten = 0;
            byte startBit = 0x1B;
            byte endBit = 0x00;

            int bytesToSend = 0;
            Encoding asen = Encoding.GetEncoding(28591);

            bytesToSend = komanda.Length + 2;
            byte[] toSend = new byte[bytesToSend];
            byte[] _commandBytes = new byte[komanda.Length];

            _commandBytes = asen.GetBytes(komanda);

            // The checks run in order, so "XY" is reached only when the command has no I, i or U.
            // Each branch writes at index 3 (and 4), so the command must be at least that long.
            if (komanda.Contains("I") || komanda.Contains("i"))
                _commandBytes[3] = 0xFE;
            else if (komanda.Contains("U"))
                _commandBytes[3] = 0xFF;
            else if (komanda.Contains("XY"))
            {
                _commandBytes[3] = 0xFE;
                _commandBytes[4] = 0x15;
            }

            toSend[0] = startBit;
            _commandBytes.CopyTo(toSend, 1);
            toSend[bytesToSend - 1] = endBit;
            
            FTDI.FT_STATUS status = FTDI.FT_STATUS.FT_OK;

            int sendCount = 0;
            int toSendCount = toSend.Length;
            
            // Write may accept only part of the buffer. The written bytes are dropped with Skip
            // and the rest is sent again. For example, a 10-byte frame with 6 written leaves 4 for
            // the next pass. The loop stops early on a non-OK status, which then throws.
            do
            {
                status = _usbA.Write(toSend, toSend.Length, ref numBytesWritten);
                sendCount += (int)numBytesWritten;
                toSend = toSend.Skip((int)numBytesWritten).ToArray();
            } while ((sendCount < toSendCount) && (status == FTDI.FT_STATUS.FT_OK));

            if (status != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("posaljiB failed");
        }

        /// <summary>
        /// Builds the same frame as posalji, but reports failure as false instead of throwing. True
        /// only means Write did not throw; its status is not checked.
        /// </summary>
        public override bool posaljiSimple(string komanda)
        {
            uint numBytesWritten = 0;
            byte startBit = 0x1B;
            byte endBit = 0x00;

            int bytesToSend = 0;
            ASCIIEncoding asen = new ASCIIEncoding();

            bytesToSend = komanda.Length + 2;
            byte[] toSend = new byte[bytesToSend];
            byte[] command = asen.GetBytes(komanda);

            toSend[0] = startBit;
            command.CopyTo(toSend, 1);
            toSend[bytesToSend - 1] = endBit;

            try
            {
                _usbA.Write(toSend, bytesToSend, ref numBytesWritten);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the string as given, with no start or end byte added.
        /// </summary>
        public override void posaljiBLU(string komanda)
        {
            uint numBytesWritten = 0;

            int bytesToSend = 0;

            bytesToSend = komanda.Length + 2;

            _usbA.Write(komanda, bytesToSend, ref numBytesWritten);
        }

        /// <summary>
        /// Reads what is buffered after a 10 ms pause. With tolerate set, a failed byte-count query
        /// returns the text "COMM_ERROR" instead of throwing, so callers must check for that value.
        /// </summary>
        public override string primiBLU(bool tolerate = false)
        {
            string _dataBytes = "";
            string _strHex = "";

            bool tolerated = false;

            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                if (tolerate == false)
                {
                    throw new KomunikacijaException("Communication error!");
                }
                else
                {
                    tolerated = true;
                }
            }
                


            Thread.Sleep(10);

            if (tolerated == false)
            {
                _usbA.Read(out _strHex, numBytesAvailable, ref numBytesRead);
                _dataBytes = _strHex;
            }
            else
            {
                _dataBytes = "COMM_ERROR";
            }
                


            return _dataBytes;
        }

        /// <summary>
        /// Like primiBLU without the tolerate option. A read exception is rethrown as a plain
        /// Exception, not a KomunikacijaException.
        /// </summary>
        public override string primiBVR()
        {
            string _dataBytes = "";
            string _strHex = "";
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");

            Thread.Sleep(10);

            try
            {
                _usbA.Read(out _strHex, numBytesAvailable, ref numBytesRead);
                _dataBytes = _strHex;
            }
            catch (Exception)
            {
                throw new Exception("Communication error!");
            }
            
            return _dataBytes;
        }

        public override int getIndA()
        {
            return indA;
        }

        public override int getIndB()
        {
            return indB;
        }

        /// <summary>
        /// Takes only what is buffered now and decodes it as ASCII; returns an empty string when
        /// nothing is waiting.
        /// </summary>
        public override string primiB()
        {
            byte[] pData = null;
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;
            string tmp = "";

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (numBytesAvailable > 0)
            {
                pData = new byte[numBytesAvailable];
                _usbA.Read(pData, numBytesAvailable, ref numBytesRead);
                ASCIIEncoding asen = new ASCIIEncoding();
                tmp = asen.GetString(pData);
            }
            return tmp;
        }

        /// <summary>
        /// Reads only a whole multiple of 6 bytes. For example, 20 available gives 18 read, and 2
        /// stay buffered for the next call. Fewer than 6 gives an empty string. The bytes come back
        /// as BitConverter hex, such as "0A-1B".
        /// </summary>
        public override string primiBHEX()
        {
            byte[] pData = null;
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;
            string tmp = "";

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (numBytesAvailable > 0)
            {
                numBytesAvailable -= (numBytesAvailable % 6);
                pData = new byte[numBytesAvailable];
                _usbA.Read(pData, numBytesAvailable, ref numBytesRead);
                tmp = BitConverter.ToString(pData);
            }
            return tmp;
        }

        /// <summary>
        /// Same as primiBHEX, but in whole blocks of 10 bytes. For example, 25 available gives 20
        /// read and 5 left in the buffer.
        /// </summary>
        public override string primiBHEXTWA()
        {
            byte[] pData = null;
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;
            string tmp = "";

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (numBytesAvailable > 0)
            {
                numBytesAvailable -= (numBytesAvailable % 10);
                pData = new byte[numBytesAvailable];
                _usbA.Read(pData, numBytesAvailable, ref numBytesRead);
                tmp = BitConverter.ToString(pData);
            }
            return tmp;
        }

        /// <summary>
        /// Created anew by each primiBcat call. Its Elapsed handler runs on a timer thread and sets
        /// testVariableForCAT, which the read loop polls.
        /// </summary>
        System.Timers.Timer watchDogTimer;
        int testVariableForCAT = 0;    /* 0 is false and everything else is true */

        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            testVariableForCAT = 1;
        }

        /// <summary>
        /// Collects exactly brRxBajtova bytes into one array and gives up with an exception once
        /// the 35 s watchdog fires. The inner loop keeps polling until the count is reached. The
        /// timer is stopped on every exit path before the frame check. The result is accepted only
        /// when byte 0 is 27 and the fifth-to-last through third-to-last bytes hold the fixed
        /// values tested below, so brRxBajtova must be at least 6.
        /// </summary>
        public override byte[] primiBcat(uint brRxBajtova)
        {
            watchDogTimer = new System.Timers.Timer(35000);

            byte[] allBytes = new byte[brRxBajtova];
            uint numBytesAvailable = 0;
            uint numBytesReadAll = 0;
            uint numBytesRead = 0;
            int count = 0;
            // The flag is cleared before the timer starts, so a timeout from an earlier call
            // cannot end this one.
            testVariableForCAT = 0;

            watchDogTimer.Elapsed += OnTimedEvent;
            watchDogTimer.Start();

            do
            {
                while (numBytesReadAll < brRxBajtova)
                {
                    _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
                    if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                    {
                        watchDogTimer.Stop();
                        throw new KomunikacijaException("Communication error!");
                    }
                    if (numBytesAvailable > 0)
                    {
                        byte[] data = new byte[numBytesAvailable];
                        _usbA.Read(data, numBytesAvailable, ref numBytesRead);
                        data.CopyTo(allBytes, numBytesReadAll);
                        numBytesReadAll += numBytesRead;
                    }
                    if (testVariableForCAT == 1)
                    {
                        watchDogTimer.Stop();
                        throw new KomunikacijaException("Download from CAT device timeout");
                    }
                    count++;
                }
            } while (count < 50 && numBytesAvailable == 0);
            watchDogTimer.Stop();
            // Compares against fixed values at offsets counted from the end, so the second-to-last
            // and last bytes are not checked.
            if (allBytes[0] != 27 || allBytes[allBytes.Length - 3] != 79 || allBytes[allBytes.Length - 4] != 83 || allBytes[allBytes.Length - 5] != 84 || allBytes[allBytes.Length - 6] != 68)
                throw new KomunikacijaException("Communication error!");
            return allBytes;
        }

        /// <summary>
        /// Static, so every instance shares this pending-text buffer; bytes after the first line
        /// stay here for the next primiVlado call, whichever channel makes it.
        /// </summary>
        public static string globalInBuffer = "";

        /// <summary>
        /// Adds newly buffered text to globalInBuffer and returns one line once a CRLF is present;
        /// otherwise it returns an empty string. Example: a buffer of "A\r\nB\r\nC" splits on '\n'
        /// into three parts, returns "A\r\n" and keeps "B\r\nC". A buffer of "OK\r\nAB" returns
        /// "OK\r\n" and keeps "AB".
        /// </summary>
        public override string primiVlado()
        {
            string buffer = "";
            string tmpRX = "";
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (numBytesAvailable > 0)
            {
                _usbA.Read(out tmpRX, numBytesAvailable, ref numBytesRead);
                buffer = buffer + tmpRX;
                globalInBuffer += tmpRX;
                if (globalInBuffer.Contains("\r\n"))
                {
                    string[] odgovor = globalInBuffer.Split(new char[] { '\n' });
                    buffer = odgovor[0] + "\n";
                    if (odgovor.Length > 2)
                        globalInBuffer = string.Join("\n", odgovor, 1, odgovor.Length - 1);
                    else
                        globalInBuffer = odgovor[1];
                    return buffer;
                }
            }
            else
            {
                return "";
            }
            return "";
        }

        public override string posaljiAcat(string komanda)
        {
            return "";
        }

        /// <summary>
        /// Sets the RTS line on the open port; the returned status is ignored.
        /// </summary>
        public override void setRTS(bool rts)
        {
            _usbA.SetRTS(rts);
        }

        /// <summary>
        /// True when at least one byte is waiting; it never reads or consumes anything.
        /// </summary>
        public override bool brRxOK()
        {
            uint numBytesAvailable = 0;
            _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (numBytesAvailable > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Polls up to 10 times with a 50 ms sleep before each poll, reading whatever is buffered,
        /// even zero bytes. It stops early only when a poll found nothing and the collected text
        /// ends with CRLF. After about 500 ms it returns whatever it has, with or without a
        /// terminator, and does not throw for a missing one.
        /// </summary>
        public override string Read()
        {
            uint numBytesAvailable = 0;
            string output = "";

            int counter = 0;

            do
            {
                counter++;
                Thread.Sleep(50);
                _ftStatus = _usbA.GetRxBytesAvailable(ref numBytesAvailable);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                {
                    throw new Exception("RMS_Error1: Failed to get number of bytes available to read (error " + _ftStatus.ToString() + ")");
                }
                string tmpRX = "";
                uint numBytesRead = 0;
                _ftStatus = _usbA.Read(out tmpRX, numBytesAvailable, ref numBytesRead);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                {
                    throw new Exception("RMS_Error2: Failed to read data (error " + _ftStatus.ToString() + ")");
                }

                output += tmpRX;

                if (numBytesAvailable <= 0 && output.EndsWith("\r\n") == true)
                {
                    break;
                }

            } while (counter < 10);

            return output;
        }

        /// <summary>
        /// Delegates to Read, so it reads from the same port A handle.
        /// </summary>
        public override string ReadPortB()
        {
            return Read();
        }

        /// <summary>
        /// Changes only the baud rate and sets timeouts to 200 ms read and 5 ms write. These
        /// replace the 5000 ms read timeout set by otvoriKomunikaciju, while data characteristics
        /// and flow control stay as they were.
        /// </summary>
        public override void ChangeCommSettings(uint baudRate)
        {
            _ftStatus = _usbA.SetBaudRate(baudRate);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't set device baudrate!");
            _ftStatus = _usbA.SetTimeouts(200, 5);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Couldn't set device timeouts!");
        }


        /// <summary>
        /// Throws a plain Exception, not a KomunikacijaException, when the count query fails.
        /// </summary>
        private uint BytesAvailable()
        {
            uint availableBytes = 0;
            if(this._usbA.GetRxBytesAvailable(ref availableBytes) != FTDI.FT_STATUS.FT_OK)
            {
                throw new Exception("Communication Error: Can't get available bytes.");
            }

            return availableBytes;
        }

        /// <summary>
        /// Collects bytes until the caller's predicate accepts the whole buffer so far. The
        /// predicate runs after every poll, including empty ones. As in primi, 50 cumulative empty
        /// polls of 50 ms end the loop, but the partial data is then returned without an exception,
        /// so callers must check it themselves.
        /// </summary>
        public override byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission)
        {
            uint numBytesAvailable = 0;
            uint numBytesRead = 0;
            int timeout = 0;
            var dataBytes = new List<byte>();
            do
            {
                numBytesAvailable = BytesAvailable();
                if(numBytesAvailable == 0)
                {
                    Thread.Sleep(50);
                    timeout++;
                    continue;
                }

                byte[] rxBuffer = new byte[numBytesAvailable];
                FTDI.FT_STATUS status = this._usbA.Read(rxBuffer, numBytesAvailable, ref numBytesRead);
                if(status != FTDI.FT_STATUS.FT_OK)
                    throw new KomunikacijaException(string.Format("FT_STATUS ERROR: {0}", status.ToString()));

                // Only numBytesRead bytes are kept, so a short read does not add zero-filled bytes
                // from the rest of rxBuffer.
                dataBytes.AddRange(rxBuffer.Take((int)numBytesRead));
            } while (endOfTransmission(dataBytes) == false && timeout < 50);

            return dataBytes.ToArray();
        }

        /// <summary>
        /// ASCII-decodes the bytes from ReadBytes; it has the same end rule and the same silent
        /// return on timeout.
        /// </summary>
        public override string Read(Predicate<IList<byte>> endOfTransmission)
        {
            byte[] dataBytes = ReadBytes(endOfTransmission);
            return System.Text.Encoding.ASCII.GetString(dataBytes);
        }
    }
}
