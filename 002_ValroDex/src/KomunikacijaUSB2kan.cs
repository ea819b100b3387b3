/*
 * Drives pairs of FTDI interfaces through the FTD2XX_NET D2XX wrapper. One interface of each pair,
 * channel A, runs as a serial line with a caller-chosen baud rate and parity; the other, channel
 * B, is opened at a fixed 1,000,000 baud. getListaKomunikacija enumerates the driver's device list
 * and pairs the requested indexes. Two entries pair when their serial numbers match without the
 * last character and their LocIds differ by one, and each pair becomes a new instance holding
 * indA, indB and a reference to the same device-info array. otvoriKomunikaciju must run on such an
 * instance before any send or receive method, because those methods use the _usbA and _usbB
 * handles it opens. Commands are framed as 0x1B, the text bytes, then 0x00. Replies are gathered
 * by polling GetRxBytesAvailable and reading what is queued, with loop counts and 50 ms sleeps as
 * timeouts.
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
    /// An instance built by the plain constructor has indA and indB at 0 and no open handles, so it
    /// is only good for calling the enumeration methods.
    /// </summary>
    public class KomunikacijaUSB2kan : Komunikacija
    {
        /// <summary>
        /// Static, so every instance and thread shares it; primiVlado keeps unfinished reply text
        /// here between calls.
        /// </summary>
        public static string globalInBuffer = "";
        /// <summary>
        /// Device count from the most recent enumeration; it also sizes _ftListaUredjaja.
        /// </summary>
        uint _brojUredjaja;
        FTDI.FT_STATUS _ftStatus;
        /// <summary>
        /// Snapshot of the driver's device list; indA, indB and the pair lists are positions in
        /// this array.
        /// </summary>
        FTDI.FT_DEVICE_INFO_NODE[] _ftListaUredjaja;
        /// <summary>
        /// Handle for channel A, the serial-configured interface used by posalji, primi, Read and
        /// the other A-side methods.
        /// </summary>
        FTDI _usbA;
        int _usbAind;
        int _usbBind;
        /// <summary>
        /// Used only to query the device count and list in getListaKomunikacija.
        /// </summary>
        FTDI ftdi;
        FTDI ftdi2;
        /// <summary>
        /// Index into _ftListaUredjaja of the entry opened as channel A; indB below is the same for
        /// channel B.
        /// </summary>
        int indA;
        int indB;
        /// <summary>
        /// a_list and b_list are parallel: position i in each holds the two device indexes of one
        /// matched pair.
        /// </summary>
        List<FTDI> usbAlist;
        List<FTDI> usbBlist;
        List<int> a_list;
        List<int> b_list;
        /// <summary>
        /// Handle for channel B, opened by otvoriKanalB and used by the primiB* methods, posaljiB
        /// and ReadPortB.
        /// </summary>
        FTDI _usbB;

        /// <summary>
        /// Leaves every field at its default; getListaKomunikacija sets IndA and IndB on the
        /// instances it returns.
        /// </summary>
        public KomunikacijaUSB2kan()
        {
        }
        /// <summary>
        /// Returns one instance per matched pair; indexes that find no partner are left out of the
        /// result.
        /// </summary>
        public override List<Komunikacija> getListaKomunikacija(List<int> indexes)
        {
            List<Komunikacija> kl = new List<Komunikacija>();
            KomunikacijaUSB2kan kom = new KomunikacijaUSB2kan();
            usbBlist = new List<FTDI>();
            usbAlist = new List<FTDI>();
            b_list = new List<int>();
            a_list = new List<int>();
            ftdi = new FTDI();
            List<String> sn_list = new List<String>();
            List<uint> li_list = new List<uint>();
            List<int> li_ind_list = new List<int>();
            ftdi2 = new FTDI();
            _usbA = new FTDI();
            _usbB = new FTDI();

            // Only a zero count is treated as failure here; the status from GetNumberOfDevices is
            // not checked.
            _ftStatus = ftdi.GetNumberOfDevices(ref _brojUredjaja);
            if (_brojUredjaja == 0)
            {
                throw new KomunikacijaException("No device connected");
            }
            // The array is sized from the count just read, and every entry of indexes must be
            // below that count or the lookups throw IndexOutOfRangeException.
            _ftListaUredjaja = new FTDI.FT_DEVICE_INFO_NODE[_brojUredjaja];

            _ftStatus = ftdi.GetDeviceList(_ftListaUredjaja);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't get device list!");
            }
            bool start_check = false;
            string sn_odd = "";
            uint li_odd = 0;
            // The first requested index seeds the pending lists. An empty indexes list makes
            // indexes[0] throw ArgumentOutOfRangeException.
            int ind = indexes[0];
            // The last character of the serial number is dropped so the two interfaces of one
            // device compare equal; an empty serial number would make Substring throw.
            string sn = _ftListaUredjaja[ind].SerialNumber.Substring(0, (_ftListaUredjaja[ind].SerialNumber.Length - 1));
            uint li = _ftListaUredjaja[ind].LocId;
            sn_list.Add(sn);
            li_list.Add(li);
            li_ind_list.Add(ind);

            // Each later index is matched against entries still waiting for a partner. Example:
            // indexes [0,1] with trimmed serials both "X1" and LocIds 0x21 and 0x22 take the first
            // branch, giving a_list [0] and b_list [1].
            for (int i = 1; i < indexes.Count; i++)
            {
                ind = indexes[i];
                string sn_check = _ftListaUredjaja[ind].SerialNumber.Substring(0, (_ftListaUredjaja[ind].SerialNumber.Length - 1));
                uint li_check = _ftListaUredjaja[ind].LocId;

                // The first branch applies while start_check is false and the pending entry has
                // the next lower LocId. The following branch compares against sn and li, which
                // stay fixed at the first index's values, and puts the lower LocId in b_list and
                // the current index in a_list.
                if (!start_check && sn_list.Count > 0 && sn_list[0] == sn_check && li_check == (li_list[0] + 1))
                {
                    // After a pair is recorded the lists are emptied, so the next index finds no
                    // candidate and starts a new pending list through the else branch.
                    a_list.Add(li_ind_list[0]);
                    b_list.Add(ind);
                    sn_list.Clear();
                    li_list.Clear();
                    li_ind_list.Clear();
                }
                else if (!start_check && li_ind_list.Count > 0 && sn == sn_check && li_check == (li - 1))
                {
                    b_list.Add(li_ind_list[0]);
                    a_list.Add(ind);
                    sn_list.Clear();
                    li_list.Clear();
                    li_ind_list.Clear();
                }
                else
                {
                    // start_check is false when nothing is pending, either after a pair emptied
                    // the lists or for the second index when it did not match the first.
                    if (!start_check)
                    {
                        start_check = true;
                        sn_odd = _ftListaUredjaja[ind].SerialNumber.Substring(0, (_ftListaUredjaja[ind].SerialNumber.Length - 1));
                        li_odd = _ftListaUredjaja[ind].LocId;
                        sn_list.Add(sn_odd);
                        li_list.Add(li_odd);
                        li_ind_list.Add(ind);
                    }
                    else
                    {
                        // Searches every pending entry; a neighbour one LocId above the pending
                        // entry goes to b_list, and one LocId below goes to a_list.
                        bool found = false;
                        for (int j = 0; j < sn_list.Count; j++)
                        {
                            string item = sn_list[j];
                            uint li_odd_item = li_list[j];
                            if (sn_check == item && li_check == (li_odd_item + 1))
                            {
                                found = true;
                                a_list.Add(li_ind_list[j]);
                                b_list.Add(ind);
                                li_list.RemoveAt(j);
                                sn_list.RemoveAt(j);
                                li_ind_list.RemoveAt(j);
                                // Once no entry is pending, start_check drops back so the next
                                // index starts a fresh pending list.
                                if (sn_list.Count == 0)
                                {
                                    start_check = false;
                                }
                                break;
                            }
                            else if(sn_check == item && li_check == (li_odd_item - 1))
                            {
                                found = true;
                                b_list.Add(li_ind_list[j]);
                                a_list.Add(ind);
                                li_list.RemoveAt(j);
                                sn_list.RemoveAt(j);
                                li_ind_list.RemoveAt(j);
                                if (sn_list.Count == 0)
                                {
                                    start_check = false;
                                }
                                break;                              
                            }
                        }
                        // An unmatched index joins the pending lists and can still be paired by a
                        // later index.
                        if(!found)
                        {
                            sn_odd = _ftListaUredjaja[ind].SerialNumber.Substring(0, (_ftListaUredjaja[ind].SerialNumber.Length - 1));
                            li_odd = _ftListaUredjaja[ind].LocId;
                            sn_list.Add(sn_odd);
                            li_list.Add(li_odd);
                            li_ind_list.Add(ind); 
                        }
                    }
                }
            }
            // Builds the returned instances, each holding a reference to this enumeration's array
            // rather than its own list.
            for (int i = 0; i < a_list.Count; i++)
            {
                kom = new KomunikacijaUSB2kan();
                kom._ftListaUredjaja = _ftListaUredjaja;
                // When the a_list entry's description contains "IBAR", the two sides are swapped
                // so the b_list entry is opened as channel A.
                if(_ftListaUredjaja[a_list[i]].Description.Contains("IBAR"))
                {
                    kom.IndA = b_list[i];
                    kom.IndB = a_list[i];
                }
                else
                {
                    kom.IndA = a_list[i];
                    kom.IndB = b_list[i];
                }
                // locID and the untrimmed SerialNum come from whichever entry ended up as channel
                // A.
                kom.locID = _ftListaUredjaja[kom.indA].LocId;
                kom.SerialNum = _ftListaUredjaja[kom.indA].SerialNumber;
                kl.Add(kom);
            }

            return kl;
        }
        /// <summary>
        /// Returns one HardverKomunikacije per enumerated device, in driver list order.
        /// </summary>
        public override List<HardverKomunikacije> detektujHardverList()
        {
            List<HardverKomunikacije> hl = new List<HardverKomunikacije>();
            FTDI usbdevice = new FTDI();
            List<FTDI.FT_DEVICE> deviceList = new List<FTDI.FT_DEVICE>();
            usbdevice.CyclePort();
            // Enumeration waits 500 ms after CyclePort before counting devices.
            System.Threading.Thread.Sleep(500);
            _ftStatus = usbdevice.GetNumberOfDevices(ref _brojUredjaja);
            if (_brojUredjaja == 0)
            {
                throw new KomunikacijaException("No device connected");
            }
            _ftListaUredjaja = new FTDI.FT_DEVICE_INFO_NODE[_brojUredjaja];
            _ftStatus = usbdevice.GetDeviceList(_ftListaUredjaja);
            usbdevice = null;
            if (_ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                // deviceList is filled with each entry's type but is not used to build the result.
                for (int i = 0; i < _brojUredjaja; i++)
                {
                    FTDI.FT_DEVICE device = FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;
                    device = _ftListaUredjaja[i].Type;
                    deviceList.Add(device);
                }
            }
            else
            {
                throw new KomunikacijaException("Couldn't get device type");
            }
            // FT_DEVICE_2232 maps to FT_2232, FT_DEVICE_232R maps to FT_232R, and every other type
            // maps to UNKNOWN.
            for (int i = 0; i < _brojUredjaja; i++)
            {
                FTDI.FT_DEVICE device = FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;
                device = _ftListaUredjaja[i].Type;
                switch (device)
                {
                    case FTDI.FT_DEVICE.FT_DEVICE_2232:
                        hl.Add(HardverKomunikacije.FT_2232);
                        break;
                    case FTDI.FT_DEVICE.FT_DEVICE_232R:
                        hl.Add(HardverKomunikacije.FT_232R);
                        break;
                    default:
                        hl.Add(HardverKomunikacije.UNKNOWN);
                        break;
                }
            }
            return hl;
        }
        /// <summary>
        /// Same enumeration as detektujHardverList, but only entry 0 of the device list decides the
        /// result.
        /// </summary>
        public override HardverKomunikacije detektujHardver()
        {
            FTDI usbdevice = new FTDI();
            FTDI.FT_DEVICE device = FTDI.FT_DEVICE.FT_DEVICE_UNKNOWN;
            usbdevice.CyclePort();
            System.Threading.Thread.Sleep(500);
            _ftStatus = usbdevice.GetNumberOfDevices(ref _brojUredjaja);
            if (_brojUredjaja == 0)
            {
                throw new KomunikacijaException("No device connected");
            }
            _ftListaUredjaja = new FTDI.FT_DEVICE_INFO_NODE[_brojUredjaja];
            _ftStatus = usbdevice.GetDeviceList(_ftListaUredjaja);
            usbdevice = null;
            if (_ftStatus == FTDI.FT_STATUS.FT_OK)
            {
                device = _ftListaUredjaja[0].Type;
            }
            else
            {
                throw new KomunikacijaException("Couldn't get device type");
            }
            switch (device)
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
        /// Channel A is opened before channel B; both need indA, indB and _ftListaUredjaja to be
        /// set, as they are on instances from getListaKomunikacija.
        /// </summary>
        public override void otvoriKomunikaciju(uint baudrate, byte parity)
        {
            otvoriKanalA(baudrate, parity);
            otvoriKanalB();
        }
        /// <summary>
        /// Opens channel B by the full serial number of entry indB and stops at the first setting
        /// whose status is not FT_OK.
        /// </summary>
        private void otvoriKanalB()
        {
            _usbB = new FTDI();
            _ftStatus = _usbB.OpenBySerialNumber(_ftListaUredjaja[indB].SerialNumber);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't open device!");
            }
            _ftStatus = _usbB.SetBaudRate(1000000);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device baudrate!");
            }
            // The read timeout is 200 ms and the write timeout is 5 ms.
            _ftStatus = _usbB.SetTimeouts(200, 5);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device timeouts!");
            }
            // Mask 0xF0 with mode 0, the value the library defines as reset mode.
            _ftStatus = _usbB.SetBitMode(0xF0,0);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device bit mode!");
            }
        }
        /// <summary>
        /// Opens channel A by the full serial number of entry indA, then applies each setting in
        /// turn, throwing on the first failure.
        /// </summary>
        private void otvoriKanalA(uint baudrate, byte parity)
        {
            _usbA = new FTDI();
            _ftStatus = _usbA.OpenBySerialNumber(_ftListaUredjaja[indA].SerialNumber);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't open device!");
            }
            _ftStatus = _usbA.SetBaudRate(baudrate);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device baudrate!");
            }
            // The frame is fixed at 8 data bits and 1 stop bit; the parity byte is passed through
            // unchanged.
            _ftStatus = _usbA.SetDataCharacteristics(8, FTDI.FT_STOP_BITS.FT_STOP_BITS_1, parity);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device data characteristics!");
            }
            _ftStatus = _usbA.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0, 0);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device flow control!");
            }
            // The read timeout is 5000 ms and the write timeout is 0.
            _ftStatus = _usbA.SetTimeouts(5000, 0);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device timeouts!");
            }
        }
        /// <summary>
        /// Skips handles that were never assigned, as on an instance that was never opened; the
        /// status returned by Close is ignored.
        /// </summary>
        public override void zatvoriKomunikaciju()
        {
            if (_usbA != null)
            {
                _usbA.Close();
            }
            if (_usbB != null)
            {
                _usbB.Close();
            }
        }

        /// <summary>
        /// Polls channel A until the collected text ends with CRLF. Only empty polls are counted,
        /// so 50 idle polls of 50 ms each, about 2.5 s, end the wait, while a steady stream of
        /// bytes without CRLF keeps it reading.
        /// </summary>
        public override string primi()
        {          
            string data = string.Empty;    //ulazni baferi
            string d = string.Empty;    //pomocni bufer
            uint _bytesAvailable = 0;   //dostupno bajtova za prijem
            uint bytesRead = 0;         //ukupno primljeno bajtova
            int count = 0;              //brojac timeout-ova

            count = 0;
            do
            {
                // BytesAvailable throws a plain Exception, not KomunikacijaException, when the
                // count query fails.
                _bytesAvailable = BytesAvailable();
                if (_bytesAvailable == 0)
                {
                    Thread.Sleep(50);
                    count++;
                }
                else
                {
                    // Reads exactly the number of bytes just reported, through the string overload
                    // of Read.
                    FTDI.FT_STATUS fTDI_OpEr_status = _usbA.Read(out d, _bytesAvailable, ref bytesRead);
                    if (fTDI_OpEr_status != FTDI.FT_STATUS.FT_OK)               //ako nije OK ispisuje STATUS i izlazi
                    {
                       throw new KomunikacijaException(string.Format("FT_STATUS ERROR: {0}", fTDI_OpEr_status.ToString()));
                   }
                    data += d;
                }
            } while (!data.EndsWith("\r\n") && count < 50);                                                              // uslov za nastavk citanja

            // Throws only when the idle limit is reached without the CRLF terminator.
            if (count == 50 && !data.EndsWith("\r\n"))
                throw new KomunikacijaException("Communication error!");
            return data;
        }
        /// <summary>
        /// Returns the count of bytes queued on channel A without consuming them.
        /// </summary>
        private uint BytesAvailable()
        {
            uint availableBytes = 0;
            if (_usbA.GetRxBytesAvailable(ref availableBytes) != FTDI.FT_STATUS.FT_OK)
            {
                throw new Exception("Communication Error: Can't get available bytes.");
            }
            return availableBytes;
        }
        /// <summary>
        /// Works in two phases. The first waits until at least 4 bytes are queued, for up to 50
        /// polls, sleeping 50 ms whenever fewer are present.
        /// </summary>
        public override string primiQuick()
        {
            string data = "";                                               //ulazni baferi
            string d = "";                                                  //pomocni bufer
            uint _bytesAvailable = 0;                                       //dostupno bajtova za prijem
            uint bytesRead = 0;                                             //ukupno primljeno bajtova
            int count = 0;                                                  //brojac timeout-ova
            do
            {
                _ftStatus = _usbA.GetRxBytesAvailable(ref _bytesAvailable);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                    throw new KomunikacijaException("Communication error!");
                count++;
                if (_bytesAvailable < 4)
                    Thread.Sleep(50);
            }
            while (_bytesAvailable < 4 && count < 50);
            // count is raised before the check, so a last poll that finds 4 or more bytes at count
            // 50 still goes on to the reading phase.
            if (count == 50 && _bytesAvailable < 4)
                throw new KomunikacijaException("Communication error!");

            // The second phase sleeps 50 ms on every pass, even after a successful read, and gives
            // up after 50 passes, about 2.5 s, without CRLF.
            count = 0;
            do
            {
              _ftStatus = _usbA.GetRxBytesAvailable(ref _bytesAvailable);
              if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                  throw new KomunikacijaException("Communication error!");
              if (_bytesAvailable > 0)
              {
                  _ftStatus = _usbA.Read(out d, _bytesAvailable, ref bytesRead);
                  if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                      throw new KomunikacijaException("Communication error!");
                  data += d;
              }
              Thread.Sleep(50);
              count++;
            }
            while (!data.EndsWith("\r\n") && count < 50);                   // uslov za nastavk citanja
            if (count == 50 && !data.EndsWith("\r\n"))
                throw new KomunikacijaException("Communication error!");

            return data;
        }
        /// <summary>
        /// Makes one non-blocking read of everything queued on channel B and returns "" when
        /// nothing is queued. ASCIIEncoding turns bytes above 0x7F into '?'.
        /// </summary>
        public override string primiB()
        {
            byte[] pData = null;                 //ulazni bufer
            uint _bytesAvailableB = 0;           // dostupno bajtova za prijem
            uint bytesReadB = 0;                 // ukupno primljeno bajtova
            string tmp = "";

            _ftStatus = _usbB.GetRxBytesAvailable(ref _bytesAvailableB);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (_bytesAvailableB > 0)
            {
                pData = new byte[_bytesAvailableB];               // ucitava sve dostupne bajtove u bufer
                _usbB.Read(pData, _bytesAvailableB, ref bytesReadB);
                ASCIIEncoding asEncoding = new ASCIIEncoding();
                tmp = asEncoding.GetString(pData);
            }
            return tmp;
        }
        /// <summary>
        /// Raw counterpart of primiB; it returns null when no bytes are queued, and the array
        /// length is the reported count, not bytesRead.
        /// </summary>
        public override byte[] primiBB()
        {
            byte[] pData = null;                 //ulazni bufer
            uint _bytesAvailableB = 0;           // dostupno bajtova za prijem
            uint bytesReadB = 0;                 // ukupno primljeno bajtova
            _ftStatus = _usbB.GetRxBytesAvailable(ref _bytesAvailableB);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (_bytesAvailableB > 0)
            {
                pData = new byte[_bytesAvailableB];               // ucitava sve dostupne bajtove u bufer
                _usbB.Read(pData, _bytesAvailableB, ref bytesReadB);
            }
            return pData;
        }

        /// <summary>
        /// Reads only whole 6-byte groups and leaves the remainder queued for the next call.
        /// Example: 20 bytes available gives 20 % 6 = 2, so 18 are read; fewer than 6 gives an
        /// empty array and "".
        /// </summary>
        public override string primiBHEX()
        {
            byte[] pData = null;                 //ulazni bufer
            uint _bytesAvailableB = 0;           // dostupno bajtova za prijem
            uint bytesReadB = 0;                 // ukupno primljeno bajtova
            string tmp = "";

            _ftStatus = _usbB.GetRxBytesAvailable(ref _bytesAvailableB);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (_bytesAvailableB > 0)
            {
                _bytesAvailableB -= (_bytesAvailableB % 6);
                pData = new byte[_bytesAvailableB];               // ucitava sve dostupne bajtove u bufer
                _usbB.Read(pData, _bytesAvailableB, ref bytesReadB);
                // BitConverter produces uppercase hex pairs joined by dashes, such as "1B-0A-FF".
                tmp = BitConverter.ToString(pData);
            }
            return tmp;
        }
        /// <summary>
        /// Same as primiBHEX with 10-byte groups. Example: 27 available gives 27 % 10 = 7, so 20
        /// bytes are read and 7 stay queued.
        /// </summary>
        public override string primiBHEXTWA()
        {
            byte[] pData = null;                 //ulazni bufer
            uint _bytesAvailableB = 0;           // dostupno bajtova za prijem
            uint bytesReadB = 0;                 // ukupno primljeno bajtova
            string tmp = "";

            _ftStatus = _usbB.GetRxBytesAvailable(ref _bytesAvailableB);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                throw new KomunikacijaException("Communication error!");
            if (_bytesAvailableB > 0)
            {
                _bytesAvailableB -= (_bytesAvailableB % 10);
                pData = new byte[_bytesAvailableB];               // ucitava sve dostupne bajtove u bufer
                _usbB.Read(pData, _bytesAvailableB, ref bytesReadB);
                tmp = BitConverter.ToString(pData);
            }
            return tmp;
        }
        /// <summary>
        /// Reads only as many bytes as were queued before the first 20 ms sleep; bytes that arrive
        /// during the sleep stay queued for a later read.
        /// </summary>
        public override string primiSimple()
        {
            string data = "";
            string d = "";
            uint _bytesAvailable = 0;
            uint bytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref _bytesAvailable);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Communication error!");
            }
            Thread.Sleep(20);
            _usbA.Read(out d, _bytesAvailable, ref bytesRead);
            data = data + d;
            Thread.Sleep(20);
            return data;
        }
        /// <summary>
        /// Watchdog for primiBcat; its Elapsed handler runs on a thread-pool thread and only sets
        /// the flag the read loop polls.
        /// </summary>
        System.Timers.Timer watchDogTimer;
        /// <summary>
        /// Reset to 0 at the start of each primiBcat call and set to 1 when the timer fires.
        /// </summary>
        int testVariableForCAT = 0;    /* 0 is false and everything else is true */

        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            testVariableForCAT = 1;    /* set the value as true if called */
        }

        /// <summary>
        /// Busy-polls channel B with no sleep until exactly brRxBajtova bytes are collected, or
        /// until the 35 s watchdog flag is seen.
        /// </summary>
        public override byte[] primiBcat(uint brRxBajtova)            /* used for downloading device data */
        {
            // System.Timers.Timer repeats by default (AutoReset true), so it keeps firing every 35
            // s until one of the Stop calls below.
            watchDogTimer = new System.Timers.Timer(35000);           /* call OnTimedEvent if this timer expire */

            byte[] allBytes = new byte[brRxBajtova];
            uint availableBytes = 0;
            uint rDataAll = 0;
            uint rData = 0;
            int count = 0;
            testVariableForCAT = 0;

            watchDogTimer.Elapsed += OnTimedEvent;
            watchDogTimer.Start();

            do
            {
                while (rDataAll < brRxBajtova)
                {
                    _ftStatus = _usbB.GetRxBytesAvailable(ref availableBytes);
                    if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                    {
                        watchDogTimer.Stop();
                        throw new KomunikacijaException("Communication error!");
                    }
                    if (availableBytes > 0)
                    {
                        // If more bytes are queued than remain in allBytes, CopyTo throws
                        // ArgumentException, so the requested count must cover the whole transfer.
                        byte[] data = new byte[availableBytes];
                        _usbB.Read(data, availableBytes, ref rData);
                        data.CopyTo(allBytes, rDataAll);              /* copy device data to allBytes variable */
                        rDataAll += rData;
                    }
                    // The flag is checked after each poll, so a timeout is noticed on the next
                    // pass even while data is still arriving.
                    if (testVariableForCAT == 1)
                    {
                        watchDogTimer.Stop();                         /* stop the watchdog */
                        throw new KomunikacijaException("Download from CAT device timeout");

                    }
                    count++;
                }
            } while (count < 50 && availableBytes == 0);
            watchDogTimer.Stop();
            // Checks the first byte for 27, the same 0x1B used as the command prefix, and fixed
            // values at positions Length-6 to Length-3; the last two bytes are not checked. A
            // count below 6 makes these indexes negative and throws IndexOutOfRangeException.
            if (allBytes[0] != 27 || allBytes[allBytes.Length - 3] != 79 || allBytes[allBytes.Length - 4] != 83 || allBytes[allBytes.Length - 5] != 84 || allBytes[allBytes.Length - 6] != 68)
                throw new KomunikacijaException("Communication error!");
            return allBytes;
        }
        /// <summary>
        /// Sends one framed command on channel A. Example: "ID" becomes the four bytes 1B 49 44 00.
        /// </summary>
        public override void posalji(string komanda)
        {
            uint writtenBytes = 0;
            byte msg_esc = 0x1B;
            byte msg_end = 0;
            int len = 0;
            ASCIIEncoding enc = new ASCIIEncoding();
            // Length assumes one byte per character, which holds for ASCIIEncoding because
            // characters outside ASCII become '?'.
            len = komanda.Length + 2;
            byte[] msg = new byte[len];
            byte[] s = enc.GetBytes(komanda);
            msg[0] = msg_esc;
            s.CopyTo(msg, 1);
            msg[len - 1] = msg_end;
            // Only exceptions are turned into KomunikacijaException; the Write status and
            // writtenBytes are not checked. A null komanda throws earlier, at komanda.Length.
            try
            {
                _usbA.Write(msg, len, ref writtenBytes);
            }
            catch
            {
                throw new KomunikacijaException("Communication error!");
            }
        }
        /// <summary>
        /// Same framing as posalji, but on channel B and with code page 28591 (ISO-8859-1), which
        /// maps characters up to U+00FF to one byte each; there is no exception wrapping.
        /// </summary>
        public override void posaljiB(string komanda)
        {
            uint writtenBytes = 0;
            byte msg_esc = 0x1B;
            byte msg_end = 0;
            int len = 0;
            Encoding enc = Encoding.GetEncoding(28591);
            len = komanda.Length + 2;
            byte[] msg = new byte[len];
            byte[] s = enc.GetBytes(komanda);
            msg[0] = msg_esc;
            s.CopyTo(msg, 1);
            msg[len - 1] = msg_end;
            _usbB.Write(msg, len, ref writtenBytes);

        }
        /// <summary>
        /// Returns true whenever Write does not throw, whatever status it returns, and false only
        /// on an exception.
        /// </summary>
        public override bool posaljiSimple(string komanda)
        {
            uint writtenBytes = 0;
            byte msg_esc = 0x1B;
            byte msg_end = 0;
            int len = 0;
            ASCIIEncoding enc = new ASCIIEncoding();
            len = komanda.Length + 2;
            byte[] msg = new byte[len];
            byte[] s = enc.GetBytes(komanda);
            msg[0] = msg_esc;
            s.CopyTo(msg, 1);
            msg[len - 1] = msg_end;
            try
            {
                _usbA.Write(msg, len, ref writtenBytes);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Does no I/O and always returns an empty string.
        /// </summary>
        public override string posaljiAcat(string komanda)
        {
            return "";
        }

        /// <summary>
        /// Drives channel A's RTS line; the returned status is ignored.
        /// </summary>
        public override void setRTS(bool rts)
        {
            _usbA.SetRTS(rts);
        }
        /// <summary>
        /// Reports whether channel A has any byte queued, without reading it.
        /// </summary>
        public override bool brRxOK()
        {
            uint transmit = 0;
            _ftStatus = _usbA.GetRxBytesAvailable(ref transmit);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Communication error!");
            }
            if (transmit > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns one complete reply line per call and keeps the remainder in the shared static
        /// globalInBuffer. With no bytes queued it returns "" at once, even if a full line is
        /// already buffered.
        /// </summary>
        public override string primiVlado()
        {
            string buffer = "";
            string d = "";
            uint _bytesAvailable = 0;
            uint bytesRead = 0;

            _ftStatus = _usbA.GetRxBytesAvailable(ref _bytesAvailable);
            if (_bytesAvailable > 0)
            {
                _usbA.Read(out d, _bytesAvailable, ref bytesRead);
                buffer = buffer + d;
                globalInBuffer += d;
                // Example: buffer "OK\r\nA" splits on '\n' into ["OK\r","A"], returns "OK\r\n" and
                // keeps "A"; "X\r\nY\r\nZ" keeps "Y\r\nZ" through the Join branch.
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
            // Bytes arrived but no CRLF yet; they stay in globalInBuffer for a later call.
            return "";
        }

        /// <summary>
        /// Index of the channel A entry in the device-info array; getIndB returns the channel B
        /// index.
        /// </summary>
        public override int getIndA()
        {
            return indA;
        }
        public override int getIndB()
        {
            return indB;
        }
        public FTDI _UsbA
        {
            get { return _usbA; }
            set { _usbA = value; }
        }
        public FTDI _UsbB
        {
            get { return _usbB; }
            set { _usbB = value; }
        }

        /// <summary>
        /// Set by getListaKomunikacija and read by otvoriKanalA to choose the device to open.
        /// </summary>
        public int IndA
        {
            get { return indA; }
            set { indA = value; }
        }
        public int IndB
        {
            get { return indB; }
            set { indB = value; }
        }

        /// <summary>
        /// Sleeps 50 ms before each of at most 10 polls, about 500 ms in total, and reads whatever
        /// is queued, even 0 bytes. It returns what it has without throwing when the limit is
        /// reached.
        /// </summary>
        public override string Read()
        {
            uint _bytesAvailable = 0;
            string output = "";

            int counter = 0;

            do
            {
                counter++;
                Thread.Sleep(50);
                _ftStatus = _usbA.GetRxBytesAvailable(ref _bytesAvailable);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                {
                    throw new Exception("RMS_Error1: Failed to get number of bytes available to read (error " + _ftStatus.ToString() + ")");
                }
                string _receivedBuffer = "";
                uint bytesRead = 0;
                _ftStatus = _usbA.Read(out _receivedBuffer, _bytesAvailable, ref bytesRead);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                {
                    throw new Exception("RMS_Error2: Failed to read data (error " + _ftStatus.ToString() + ")");
                }

                output += _receivedBuffer;

                // Stops early only when the latest poll found nothing new and the text already
                // ends with CRLF.
                if (_bytesAvailable <= 0 && output.EndsWith("\r\n") == true)
                {
                    break;
                }

            } while (counter < 10);

            return output;
        }
        /// <summary>
        /// Same loop as Read, applied to channel B.
        /// </summary>
        public override string ReadPortB()
        {
            uint _bytesAvailable = 0;
            string output = "";

            int counter = 0;

            do
            {
                counter++;
                Thread.Sleep(50);
                _ftStatus = _usbB.GetRxBytesAvailable(ref _bytesAvailable);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                {
                    throw new Exception("RMS_Error1: Failed to get number of bytes available to read (error " + _ftStatus.ToString() + ")");
                }
                string _receivedBuffer = "";
                uint bytesRead = 0;
                _ftStatus = _usbB.Read(out _receivedBuffer, _bytesAvailable, ref bytesRead);
                if (_ftStatus != FTDI.FT_STATUS.FT_OK)
                {
                    throw new Exception("RMS_Error2: Failed to read data (error " + _ftStatus.ToString() + ")");
                }

                output += _receivedBuffer;

                if (_bytesAvailable <= 0 && output.EndsWith("\r\n") == true)
                {
                    break;
                }

            } while (counter < 10);

            return output;
        }
        /// <summary>
        /// Applies the new baud rate to channel B, then sets 200 ms read and 5 ms write timeouts on
        /// channel A.
        /// </summary>
        public override void ChangeCommSettings(UInt32 baudRate)
        {
            _ftStatus = _usbB.SetBaudRate(baudRate);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device baudrate!");
            }
            _ftStatus = _usbA.SetTimeouts(200, 5);
            if (_ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                throw new KomunikacijaException("Couldn't set device timeouts!");
            }
        }

        /// <summary>
        /// This method and the two that follow are not supported here and throw
        /// NotSupportedException.
        /// </summary>
        public override string primiBVR()
        {
            throw new NotSupportedException();
        }

        public override string primiBLU(bool tolerate)
        {
            throw new NotSupportedException();
        }

        public override void posaljiBLU(string komanda)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Byte-level form of primi: the caller's predicate sees the growing buffer after each poll
        /// and decides when the reply is complete, for example b =&gt; b.Count &gt; 0 &amp;&amp;
        /// b[b.Count - 1] == 0x0A.
        /// </summary>
        public override byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission)
        {
            uint _bytesAvailable = 0;           //dostupno bajtova za prijem
            uint bytesRead = 0;                 //ukupno primljeno bajtova
            int count = 0;                      //brojac timeout-ova

            var buffer = new List<byte>();

            do
            {
                _bytesAvailable = BytesAvailable();
                if (_bytesAvailable == 0)
                {
                    Thread.Sleep(50);
                    count++;
                }
                else
                {
                    var data = new byte[_bytesAvailable];
                    var fTDI_OpEr_status = _usbA.Read(data, _bytesAvailable, ref bytesRead);
                    if (fTDI_OpEr_status != FTDI.FT_STATUS.FT_OK)               //ako nije OK ispisuje STATUS i izlazi
                    {
                        throw new KomunikacijaException(string.Format("FT_STATUS ERROR: {0}", fTDI_OpEr_status.ToString()));
                    }
                    // Only the bytesRead bytes the driver actually delivered are appended.
                    buffer.AddRange(data.Take((int)bytesRead));
                }
            } while (!endOfTransmission(buffer) && count < 50);

            // As in primi, only empty polls are counted; 50 of them, about 2.5 s idle, throw even
            // when some bytes were received.
            if (count == 50)
                throw new KomunikacijaException("Communication error!");
            return buffer.ToArray();
        }
        /// <summary>
        /// Decodes the bytes from ReadBytes as ASCII, so bytes above 0x7F become '?'.
        /// </summary>
        public override string Read(Predicate<IList<byte>> endOfTransmission)
        {
            var buffer = ReadBytes(endOfTransmission);
            return Encoding.ASCII.GetString(buffer);
        }
    }
}
