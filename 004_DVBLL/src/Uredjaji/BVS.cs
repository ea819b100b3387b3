/*
 * Drives a measuring device over either a wired serial-style link or Bluetooth, sending short
 * ASCII command codes, sometimes followed by raw payload bytes, and reading back text or byte
 * replies. Every send and read goes through a few wrappers that pick Comm or
 * BluetoothCommunication by BluetoothFlag, so the other methods never touch the channel directly.
 * Most setting methods first drain pending input with ClearBuffer, then send, then poll replies
 * until an acknowledgment or terminator appears, resending a bounded number of times. Numeric
 * limits are packed as single bytes: whole part plus one, two-digit fraction plus one, and cell
 * numbers plus four.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using ZALRINIA.DAL;
using CommonLayer.Database.ResultExport;


namespace ZALRINIA.BLL.Uredjaji
{
    public class BVS : Uredjaj
    {

        public string FW_version;
        public string SerialNumber;
        public int statusPeriod = 60;    //period intervala citanja statusa 
        public int statusPeriodCheck = 120;  // period koji se koristi kad je odustalo citanje
        public int sample_rate;

        public bool DEMO;
        private double valueOfStringVoltage;

        byte[] split_bytes = new byte[2] { 250, 251 };

        /// <summary>
        /// Read once when the instance is created; SetOffsetZero strips this separator from the
        /// formatted offset so that only digits are sent.
        /// </summary>
        String userOSdecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// ASCII prefixes for device commands. getStatus and readALL are both "VA". Codes in the BT
        /// 2.0 group are sent through PosaljiKomandu, and codes in the BT 4.0 group through
        /// PosaljiKomanduB.
        /// </summary>
        private struct Commands
        {

            // BT 2.0 komande
            public const string setBaudrate = "SB";
            public const string setStartTest = "SP";
            public const string setEndTest = "SS";

            public const string setVoltageRead = "SV";
            public const string setVoltageDropRead = "SMV";
            public const string setTemperatureRead = "STE";
            public const string setLed = "SL";

            public const string getStatus = "VA";
            public const string getStatusSettings = "SNS";
            public const string setSlaveNumber = "SSN";
            public const string setAddresses = "SAD";
            public const string resetAddresses = "SA";
            public const string setTimeDate = "ST";
            public const string setFrequency = "SF";
            public const string getBaudrate = "RBR";
            public const string readALL = "VA";
            public const string readmV = "VM";
            public const string readV = "VV";
            public const string readT = "VT";

            // BT 4.0 komande
            public const string setDiodeOn = "RDS";
            public const string setDiodeOff = "RDC";
            public const string setDiodeCU = "RSA";
            public const string setCellMin = "RL";
            public const string setCustomLimits = "CL";

            public const string getSpecialAddress = "RGS";
            public const string setUModuleLimit = "RM";
            public const string getUModuleCurrent = "RZG";

            public const string startIMeasuerment = "RZs";
            public const string stopIMeasurment = "RZp";
            public const string getCalibCoeff = "RCG";
            public const string setOffset = "RCS";
        }

        public delegate void GreskaKomunikacijaEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Static, so a handler attached here hears failures from every BVS instance;
        /// resetSlaveAddresses raises it when its send throws.
        /// </summary>
        public static event GreskaKomunikacijaEventHandler GreskaKomunikacija;

        public BVS() : base()
        {
        }

        public BVS(DeviceInfo _deviceInfo) : base(_deviceInfo)
        {
        }

        /// <summary>
        /// Routes the command to Comm.posalji on the wired link, or to
        /// BluetoothCommunication.posalji when BluetoothFlag is set. It only sends and does not
        /// wait for a reply.
        /// </summary>
        public virtual void PosaljiKomandu(string komanda)
        {
            if (!BluetoothFlag)
            {
                Comm.posalji(komanda);
            }
            else
            {
                BluetoothCommunication.posalji(komanda);
            }
        }
        /// <summary>
        /// Same routing as PosaljiKomandu, but to the posaljiB senders. Every command in the BT 4.0
        /// group, including the ones with appended payload bytes, goes out through this method.
        /// </summary>
        public virtual void PosaljiKomanduB(string komanda)
        {
            if (!BluetoothFlag)
            {
                Comm.posaljiB(komanda);
            }
            else
            {
                BluetoothCommunication.posaljiB(komanda);
            }
        }

        /// <summary>
        /// Returns the result of one primiBVR read from the active channel. Callers join successive
        /// results themselves, and ClearBuffer treats an empty string as meaning nothing is
        /// pending.
        /// </summary>
        public virtual string ProcitajOdgovor()
        {
            string odgovor = "";
            if (!BluetoothFlag)
            {
                odgovor = Comm.primiBVR();
            }
            else
            {
                odgovor = BluetoothCommunication.primiBVR();
            }
            return odgovor;
        }

        /// <summary>
        /// The predicate receives the bytes gathered so far and decides when the reply is complete.
        /// OkMatch and NewlineMatch are the two predicates used here.
        /// </summary>
        public string ReadResponse(Predicate<IList<byte>> endOfTransmission)
        {
            if (!BluetoothFlag)
            {
                return Comm.Read(endOfTransmission);
            } else
            {
                return BluetoothCommunication.Read(endOfTransmission);
            }
        }

        /// <summary>
        /// Sends the stop command up to 10 times, waiting 200 ms after each send, and stops once
        /// any chunk contains the bytes FD FE next to each other (checked with CheckSequence).
        /// </summary>
        public virtual bool stopTestOld()
        {
            bool status = true;
            int sCounter = 0;
            int stopCounter = 0;
            bool flag = true;
            try
            {
                do
                {
                    this.PosaljiKomandu(Commands.setEndTest);
                    Thread.Sleep(200);
                    stopCounter++;
                    // sCounter is not reset for each send, so all sends share a budget of six
                    // reads. Once that budget is used up, the do-while still runs once, so each
                    // later resend gets exactly one read.
                    do
                    {
                        byte[] odgovor = this.readBufferByte();
                        sCounter = sCounter + 1;
                        if (odgovor != null)
                        {
                            if (CheckSequence(odgovor, new byte[] { 0xFD, 0xFE }))
                            {
                                flag = false;
                            }
                        }
                    } while (flag && sCounter < 6);
                } while (flag && stopCounter < 10);
            }
            catch (Exception greska)
            {
                
            }
            return status;
        }
        //parameters: no params
        //return value: void
        //description: this method sends a command to speedy to stop the measurment
        public virtual void stopTestNew()
        {
            this.PosaljiKomandu(Commands.setEndTest);
        }
        //parameters: no params
        //return value: byte[]
        //new stop funcionality that send command , waits for answer and if its not OK sends aga
        public virtual byte[] stopTestNew2()
        {
            int stopCounter = 0;
            byte[] odgovor = new byte[0];
            byte controlByte1 = 0xFE;
            byte controlByte2 = 0xFD;
            int attemptCounter = 0;
            bool stopFlag = false;
            try
            {
                do
                {
                    this.PosaljiKomandu(Commands.setEndTest);
                    Thread.Sleep(200);
                    stopCounter++;
                    attemptCounter = 0;
                    stopFlag = false;
                    odgovor = new byte[0];
                    do
                    {
                        int array_size = odgovor.Length;
                        byte[] odgovorNew = this.readBufferByte();
                        if (odgovorNew != null)
                        {
                            // Appending each new chunk lets the terminator be found even when its
                            // two bytes arrive in separate reads.
                            Array.Resize(ref odgovor, array_size + odgovorNew.Length);
                            odgovorNew.CopyTo(odgovor, array_size);
                        }
                        attemptCounter++;
                        if (odgovor.Length != 0)
                        {
                                stopFlag = ((odgovor[odgovor.Length - 1] == controlByte1) && (odgovor[odgovor.Length - 2] == controlByte2));
                        }
                    } while (!stopFlag && attemptCounter < 30);
                    if (!stopFlag)
                    {
                        // A round that never sees the terminator drops its partial bytes, so a
                        // caller that gets a non-empty result knows it ends with FD FE.
                        odgovor = new byte[0];
                    }
                } while (!stopFlag && stopCounter < 5);
            }
            catch (Exception greska)
            {
            }
            return odgovor;
        }

        public virtual void SetAllDiodOff()
        {
            // The payload is the single byte 3. setLed sends the cell number plus 4 instead, so
            // cell 0 goes out as byte 4.
            byte slave = 3;
            string test = System.Text.Encoding.UTF8.GetString(new byte[] { slave });
            PosaljiKomanduB(Commands.setDiodeOff + test);
        }

        /// <summary>
        /// Drains old input, requests the U-module current, and returns the raw reply bytes up to
        /// and including CR LF.
        /// </summary>
        public virtual byte[] GetOffsetValue()
        {
            ClearBuffer();
            PosaljiKomanduB(Commands.getUModuleCurrent);
            return ReadBytes(NewlineMatch);
        }

        /// <summary>
        /// Decodes three bytes into a signed decimal. b1 is read as a signed byte and gives the
        /// whole part and the sign; b2 adds hundredths and b3 adds ten-thousandths. For example,
        /// 0xFE, 50, 25 gives -(2 + 0.50 + 0.0025) = -2.5025.
        /// </summary>
        public static double getValueSUByte(byte b1, byte b2, byte b3)
        {
            int intb1 = unchecked((sbyte)b1);
            int intb2 = unchecked((int)b2);
            int intb3 = unchecked((int)b3);

            int sign = Math.Sign(intb1);
            // Math.Sign returns 0 for a zero whole part; forcing it to 1 keeps the fraction, so 0,
            // 12, 0 gives 0.12 rather than 0.
            if(sign == 0)
            {
                sign = 1;
            }
            return sign * (Math.Abs(intb1) + (intb2 * 0.01) + (intb3 * 0.0001));
        }

        public virtual string StopIMeasurement()
        {
            PosaljiKomanduB(Commands.stopIMeasurment);
            // Returns the reply text once its last two bytes are "OK".
            return ReadResponse(OkMatch);
        }

        /// <summary>
        /// Sends the offset as a sign followed by exactly seven digits with the decimal separator
        /// removed. With "." as separator, -1.25 becomes "125", padded with trailing zeros to
        /// "1250000", and the command is "RCSXY-1250000". An offset of 12.3456789 gives nine
        /// digits, cut to "1234567".
        /// </summary>
        public virtual string SetOffsetZero(double offset)
        {
            string signOffset = offset < 0 ? "-" : "+";
            string offsetText = Math.Abs(offset).ToString();
   
            offsetText = offsetText.Replace(userOSdecimalSeparator, "");

            int nNumberOfZero = 7 - offsetText.Length;
            if (offsetText.Length > 7)
            {
                offsetText = offsetText.Substring(0, 7);
            }
            else
            {
                for (int i = 0; i < nNumberOfZero; i++)
                {
                    offsetText = offsetText + "0";
                }
            }
            ClearBuffer();
            PosaljiKomanduB(Commands.setOffset + "XY" + signOffset + offsetText);
            if (!BluetoothFlag)
            {
                // On the wired link there is a 150 ms pause before reading the reply; on Bluetooth
                // the reply is read at once.
                System.Threading.Thread.Sleep(150);
            }
            return ReadResponse(OkMatch);
        }

        /// <summary>
        /// Starts the current measurement and waits for the "OK" reply; the reply text is thrown
        /// away.
        /// </summary>
        public virtual void StartCPMeasurment()
        {
            PosaljiKomanduB(Commands.startIMeasuerment);
            ReadResponse(OkMatch);
        }

        /// <summary>
        /// Reports a complete reply when the last two bytes received are 'O' then 'K'. With fewer
        /// than two bytes it returns false, which keeps the index reads in range.
        /// </summary>
        private bool OkMatch(IList<byte> response)
        {
            if (response.Count < 2)
            {
                return false;
            }
            byte lastByte = response[response.Count - 2];
            byte secondToLastByte = response[response.Count - 1];
            return lastByte == 0x4F && secondToLastByte == 0x4B; //0x4F=O 0x4B=K
        }

        /// <summary>
        /// Requests the calibration coefficient up to 10 times. Each attempt joins up to 150 reads
        /// until the text contains CR LF, and the attempt is accepted when the text splits on '$'
        /// into more than four fields, or when it is empty. The fifth field is then parsed with its
        /// comma turned into a dot, so "a$b$c$d$1,2345$" gives 1.2345.
        /// </summary>
        public virtual double GetCalibCoeff()
        {
            int nCounter = 0;
            bool DalJeOK = true;
            string read_reponse = "";
            int nAttempt = 0;
            // The buffer is drained only once, before the first request, not between retries.
            ClearBuffer();
            do
            {
                PosaljiKomanduB(Commands.getCalibCoeff + "i");
                read_reponse = "";
                nCounter = 0;
                nAttempt++;
                DalJeOK = true;

                do
                {
                    nCounter++;
                    read_reponse += ReadResponse(NewlineMatch);
                } while (!read_reponse.Contains("\r\n") && nCounter < 150);
                DalJeOK = read_reponse == "" || read_reponse.Split('$').Length > 4;
            } while (!DalJeOK && nAttempt < 10);
            var list_answer = read_reponse.Split('$').ToList();
            return Convert.ToDouble(string.Format("{0:0.0000000}", list_answer[4].Replace(',', '.')), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reports a complete reply when the last two bytes are CR (0x0D) then LF (0x0A). With
        /// fewer than two bytes it returns false.
        /// </summary>
        private bool NewlineMatch(IList<byte> response)
        {
            if (response.Count < 2)
            {
                return false;
            }
            byte lastByte = response[response.Count - 2];
            byte secondToLastByte = response[response.Count - 1];
            return lastByte == 0x0D && secondToLastByte == 0x0A; //0x0d=\r 0x0a=\n
        }

        
        /// <summary>
        /// Returns true if ba2 appears as a contiguous run anywhere in ba1, testing every start
        /// offset. An empty ba2 matches at once. stopTestOld uses it to find FD FE inside a reply
        /// chunk.
        /// </summary>
        private static bool CheckSequence<T>(IEnumerable<T> ba1, IEnumerable<T> ba2)
        {
            bool foundsequence = false;
            for (int i = 0; i <= ba1.Count(); i++)
            {
                if (ba2.SequenceEqual(
                  ba1.Skip(i)
                  .Take(ba2.Count())))
                {
                    foundsequence = true;
                }
            }
            return foundsequence;
        }

        /// <summary>
        /// Only sends the command and never reads a reply. It returns false and raises
        /// GreskaKomunikacija only when the send throws.
        /// </summary>
        public virtual bool resetSlaveAddresses()
        {
            bool status = true;
            try
            {
                this.PosaljiKomandu(Commands.resetAddresses);
            }
            catch (Exception greska)
            {
                status = false;
                EventArgs e = new EventArgs();
                GreskaKomunikacija(this,e);
            }
            return status;
        }

        /// <summary>
        /// On the wired link it keeps reading until at least four reads are done and the latest one
        /// is empty. For example, "x", "", "", "" stops after four reads, while "", "", "", "y", ""
        /// takes five. On Bluetooth it calls the channel's own Clear.
        /// </summary>
        public virtual void ClearBuffer()
        {
            bool flag = true;
            int sCounter = 0;
            string current = "";
            if (!BluetoothFlag)
            {
                do
                {
                    current = this.ProcitajOdgovor();
                    sCounter++;
                    if (sCounter > 3 && current == "")
                    {
                        flag = false;
                    }
                }
                while (flag);
            }
            else
            {
                BluetoothCommunication.Clear();
            }
        }

        /// <summary>
        /// Sends date and time as six fields of at least two digits each (a month of 3 becomes
        /// "03"), after cutting the year to its last two digits. After each send it waits 100 ms,
        /// then polls up to 50 reads until a reply holds "K" or "N". It resends up to 10 times and
        /// returns true only when the last reply held "K" and no "N".
        /// </summary>
        public virtual bool setDateTime(int year, int month, int day, int hour, int minute, int second)
        {
            int sCounter = 0;
            bool flag = true;
            string current = "";
            int sndCounter = 0;

            //podjela godine
            int tycount = Convert.ToInt32(Math.Floor(((double)year / 100)));
            year = year - tycount * 100;

            ClearBuffer();

            do
            {
                this.PosaljiKomandu(Commands.setTimeDate + (year.ToString().PadLeft(2, '0') + month.ToString().PadLeft(2, '0') + day.ToString().PadLeft(2, '0') + hour.ToString().PadLeft(2, '0') + minute.ToString().PadLeft(2, '0') + second.ToString().PadLeft(2, '0')));
                Thread.Sleep(100);
                current = "";
                sCounter = 0;
                sndCounter++;
                flag = true;


                do
                {
                    sCounter++;
                    current = current + this.ProcitajOdgovor();
                } while (!current.Contains("K") && !current.Contains("N") && sCounter < 50);

                // Success needs a "K" and no "N" at all, so a reply that holds both counts as a
                // failure and causes a resend.
                if (!current.Contains("K") || (current.Contains("N")))
                {
                    flag = false;
                }
                    
            } while (!flag && sndCounter < 10);
            return flag;
        }

        /// <summary>
        /// Uses the same send, poll and resend rule as setDateTime, with hours, minutes and seconds
        /// padded to two digits each: 1 h 30 min 0 s gives "SF013000".
        /// </summary>
        public virtual bool setFrequency(int hours, int minute, int second)
        {
            int sCounter = 0;
            bool flag = true;
            string current = "";
            int sndCounter = 0;

            ClearBuffer();

            do
            {
                this.PosaljiKomandu(Commands.setFrequency + (hours.ToString().PadLeft(2, '0') + minute.ToString().PadLeft(2, '0') + second.ToString().PadLeft(2, '0')));
                Thread.Sleep(100);
                current = "";
                sCounter = 0;
                sndCounter++;
                flag = true;


                do
                {
                    sCounter++;
                    current = current + this.ProcitajOdgovor();
                } while (!current.Contains("K") && !current.Contains("N") && sCounter < 50);

                if (!current.Contains("K") || (current.Contains("N")))
                    flag = false;
            } while (!flag && sndCounter < 10);
            return flag;
        }

        /// <summary>
        /// The cell number is shifted by 4 and sent as a single byte, so slave 0 is byte 4. RDS
        /// turns the diode on and RDC turns it off. Nothing is read back.
        /// </summary>
        public virtual void setLed(int slave_number, bool on)
        {
            int slave = slave_number + 4;
            byte first = (byte)slave;
            string test = System.Text.Encoding.UTF8.GetString(new byte[] { first });
            if (on)
            {              
                PosaljiKomanduB(Commands.setDiodeOn + test);
            }
            else
            {
                PosaljiKomanduB(Commands.setDiodeOff + test);
            }
        }

        /// <summary>
        /// Sends RSA with byte 1 for on and byte 2 for off. Nothing is read back.
        /// </summary>
        public virtual void setLedCU(bool on)
        {
            byte first = 2;

            if (on)
                first = 1;

            
            string test = System.Text.Encoding.UTF8.GetString(new byte[] { first });
            PosaljiKomanduB(Commands.setDiodeCU + test);
        }

        /// <summary>
        /// Only sends the status request; reading the reply is up to the caller.
        /// </summary>
        public virtual void getSlaveStatus()
        {
            this.PosaljiKomandu(Commands.getStatus);
        }

        /// <summary>
        /// Drains input, requests status settings, then polls up to 50 times with a 150 ms pause
        /// before each read. It stops once the comma-joined decimal text of the latest non-null
        /// chunk contains the substring "75". Each poll overwrites received, so only the last chunk
        /// is returned, and it can be null.
        /// </summary>
        public virtual byte[] getSlaveStatusResponse()
        {
            int count = 0;
            string provera = "";
            byte[] received = null;
            ClearBuffer();
           
            PosaljiKomandu(Commands.getStatusSettings);

            Thread.Sleep(150);

            do
            {
                Thread.Sleep(150);
                if (!BluetoothFlag)
                {
                    received = readBufferByte();
                } else
                {
                    received = BluetoothCommunication.primiBB2();
                }

                if (received != null)
                {
                    // The text holds decimal byte values joined by commas, so "75" also matches
                    // inside values such as 175, or across a boundary as in "1,75".
                    provera = string.Join<byte>(",", received);
                }
                count++;
            } while (!provera.Contains("75") && count < 50);

            // In replies of at least 130 bytes, the bytes at index 128 and 129 are set to zero
            // before the array is returned.
            if (received != null && received.Length >= 130)
            {
                received[128] = 0;
                received[129] = 0;
            }
            return received;
        }

        /// <summary>
        /// Each entry becomes a cell byte, a comma, two min bytes, a comma, two max bytes and ";".
        /// Entries are sent in groups of up to five as "CL:" plus entries plus CR LF, with the
        /// input drained before each group and the reply read up to CR LF. For example, 7 entries
        /// go out as two messages of 5 and 2; an empty list sends nothing.
        /// </summary>
        public virtual void SetCustomLimits(List<CustomLimitsSettings> listCustomLimits)
        {
            string sMessage = "";
            string read_response = "";
            string separator = ",";
            List<String> listMessages = new List<string>();
            int counter = 0;
            for (int i = 0; i < listCustomLimits.Count; i++)
            {
                counter += 1;

                sMessage += GetCellNumber(listCustomLimits[i].CellNo) + separator 
                    + GetKeyNumber(listCustomLimits[i].CellMinV) + separator 
                    + GetKeyNumber(listCustomLimits[i].CellMaxmV) + ";";
                if(counter == 5 || i == (listCustomLimits.Count - 1))
                {
                    listMessages.Add(sMessage);
                    ClearBuffer();
                    PosaljiKomanduB(Commands.setCustomLimits + ":" + sMessage + "\r\n");
                    read_response += ReadResponse(NewlineMatch);
                    sMessage = "";
                    counter = 0;
                }
            }
        }
        /// <summary>
        /// Packs a value into two bytes: whole part plus 1, and the two-decimal fraction plus 1.
        /// For example, 3.45 gives bytes 4 and 46. Replacing ',' with '.' lets the split work in
        /// cultures that use a comma separator.
        /// </summary>
        private string GetKeyNumber(double value)
        {
            int valueInt = (int)value;
            int cellValueDecimalDigit = Convert.ToInt32(String.Format("{0:0.00}", value).Replace(',', '.').Split('.')[1]);
            valueInt = valueInt + 1;
            int cellValueDecimalDigit2 = cellValueDecimalDigit + 1;
            byte first = (byte)valueInt;
            byte second = (byte)cellValueDecimalDigit2;
            return System.Text.Encoding.UTF8.GetString(new byte[] { first, second });
        }
        /// <summary>
        /// Shifts the cell number by 4 into one byte, the same offset that setLed uses.
        /// </summary>
        private string GetCellNumber(int value)
        {
            value = value + 4;
            byte first = (byte)value;
            return System.Text.Encoding.UTF8.GetString(new byte[] { first });
        }
        /// <summary>
        /// Builds a seven-byte payload in this order: cell_min, cell_mv_warn, the last cell number
        /// plus 4, and cell_minLast. Each value uses the whole-plus-1 and fraction-plus-1 packing
        /// from GetKeyNumber, so a cell_min of 1.80 gives bytes 2 and 81. It is sent with RL and
        /// uses the same K/N acknowledgment and up-to-10 resends as setDateTime, but without the
        /// 100 ms pause.
        /// </summary>
        public virtual bool setCellMin(double cell_min, double cell_mv_warn, int cellLast, double cell_minLast)
        {
            int sCounter = 0;
            bool flag = true;
            string current = "";
            int sndCounter = 0;

            int cellValueInt = (int)cell_min;
            int cellValueDecimalDigit = Convert.ToInt32(String.Format("{0:0.00}", cell_min).Replace(',', '.').Split('.')[1]);
            int cellValueInt3 = (int)cell_minLast;
            int cellValueDecimalDigit3 = Convert.ToInt32(String.Format("{0:0.00}", cell_minLast).Replace(',', '.').Split('.')[1]);
            int cellValueIntCU = (int)cell_mv_warn;
            int cellValueDecimalDigitCU = Convert.ToInt32(String.Format("{0:0.00}", cell_mv_warn).Replace(',', '.').Split('.')[1]);

            cellValueInt = cellValueInt + 1;
            cellValueDecimalDigit = cellValueDecimalDigit + 1;
            cellValueInt3 = cellValueInt3 + 1;
            cellValueDecimalDigit3 = cellValueDecimalDigit3 + 1;
            cellValueIntCU = cellValueIntCU + 1;
            int cellValueDecimalDigitCU2 = cellValueDecimalDigitCU + 1;

            byte first = (byte)cellValueInt;
            byte second = (byte)cellValueDecimalDigit;
            byte bCU = (byte)cellValueIntCU;
            byte bCUDec = (byte)cellValueDecimalDigitCU2;
            byte bCELo = (byte)(cellLast + 4);
            byte bMinULaster = (byte)cellValueInt3;
            byte bMinULasterDec = (byte)cellValueDecimalDigit3;
            string test = System.Text.Encoding.UTF8.GetString(new byte[] { first, second, bCU, bCUDec, bCELo, bMinULaster, bMinULasterDec });

            ClearBuffer();          

            do
            {
                PosaljiKomanduB(Commands.setCellMin + test);
                current = "";
                sCounter = 0;
                sndCounter++;
                flag = true;

                do
                {
                    sCounter++;
                    current = current + this.ProcitajOdgovor();
                } while (!current.Contains("K") && !current.Contains("N") && sCounter < 50);

                if (!current.Contains("K") || (current.Contains("N")))
                    flag = false;
            } while (!flag && sndCounter < 10);
            return flag;
        }

        /// <summary>
        /// Sends RM with three bytes: 255, then the limit's whole part plus 1 and fraction plus 1,
        /// so 12.5 gives 255, 13, 51. Acknowledgment and resends work as in setCellMin.
        /// </summary>
        public virtual bool setUModuleLimit(double string_warn)
        {
            int sCounter = 0;
            bool flag = true;
            string current = "";
            int sndCounter = 0;

            int cell = 255;
            int cellValueInt2 = (int)string_warn;
            int cellValueDecimalDigit2 = Convert.ToInt32(String.Format("{0:0.00}", string_warn).Replace(',', '.').Split('.')[1]);
            cellValueInt2++;
            int cellValueDecimalDigit2_2 = cellValueDecimalDigit2 + 1;

            byte bCell = (byte)cell;
            byte bStr = (byte)cellValueInt2;
            byte bStrDec = (byte)cellValueDecimalDigit2_2;
            // Code page 28591 (Latin-1) maps every byte 0 to 255 to the character with the same
            // value, so byte 255 becomes U+00FF instead of being changed by decoding.
            string test = System.Text.Encoding.GetEncoding(28591).GetString(new byte[] { bCell, bStr, bStrDec });

            ClearBuffer();

            do
            {
                PosaljiKomanduB(Commands.setUModuleLimit + test);
                current = "";
                sCounter = 0;
                sndCounter++;
                flag = true;

                do
                {
                    sCounter++;
                    current = current + this.ProcitajOdgovor();
                } while (!current.Contains("K") && !current.Contains("N") && sCounter < 50);

                if (!current.Contains("K") || (current.Contains("N")))
                    flag = false;
            } while (!flag && sndCounter < 10);
            return flag;
        }

        /// <summary>
        /// Asks about the special "I" address and returns true unless the reply text, read up to CR
        /// LF, is exactly "OK".
        /// </summary>
        public virtual bool StringCurrentModuleExists()
        {
            ClearBuffer();
            PosaljiKomanduB(Commands.getSpecialAddress + "I");
            return !(ReadResponse(NewlineMatch).Equals("OK")); 
        }

        /// <summary>
        /// Same check as StringCurrentModuleExists, for the "U" address.
        /// </summary>
        public virtual bool StringVoltageModuleExists()
        {
            ClearBuffer();
            PosaljiKomanduB(Commands.getSpecialAddress + "U");
            return !(ReadResponse(NewlineMatch).Equals("OK"));
        }

        /// <summary>
        /// Virtual with an empty body, so calling it on this class has no effect.
        /// </summary>
        public virtual void setTestCurrent(double testCurrent) {
            
        }

        /// <summary>
        /// Virtual with an empty body, so calling it on this class has no effect.
        /// </summary>
        public virtual void setCellMax(double cell_max, double cell_mv_max, double cell_maxLast)
        {

        }

        //parameters: no params
        //return value: bool
        //description: this method sends a command to speedy to start the measurment
        public virtual bool startTest()
        {
            int sCounter = 0;
            int sndCounter = 0;
            bool flag = true;
            string current = "";

            // Uses the same K/N rule as setDateTime, but sends only once: up to 50 reads, then
            // returns whether the reply held "K" and no "N".
            ClearBuffer();            

            this.PosaljiKomandu(Commands.setStartTest);
            sCounter = 0;
            flag = true;


            do
            {
                sCounter++;
                current = current + this.ProcitajOdgovor();
            } while (!current.Contains("K") && !current.Contains("N") && sCounter < 50);

            if (!current.Contains("K") || (current.Contains("N")))
                flag = false;

            return flag;
        }

        /// <summary>
        /// Returns one raw chunk from the active channel. Callers check for null, which they treat
        /// as no data in that read.
        /// </summary>
        public virtual byte[] readBufferByte()
        {
            byte[] received = null;
            if (!BluetoothFlag)
            {
                received = Comm.primiBB();
            }
            else
            {
                received = BluetoothCommunication.primiBB();
            }
            return received;
        }


        /// <summary>
        /// The raw-byte counterpart of ReadResponse. The predicate decides when the gathered bytes
        /// form a complete reply.
        /// </summary>
        public virtual byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission)
        {
            if (!BluetoothFlag)
            {
                return Comm.ReadBytes(endOfTransmission);
            }
            else
            {
                return BluetoothCommunication.ReadBytes(endOfTransmission);
            }
        }

        /// <summary>
        /// Ignores lastValue and returns the private field valueOfStringVoltage.
        /// </summary>
        public virtual double GetStringVoltageDemo(double lastValue)
        {
            return valueOfStringVoltage;
        }

        /// <summary>
        /// Virtual with an empty body, so calling it on this class has no effect.
        /// </summary>
        public virtual void SetVoltageFromBLU(double voltage)
        {

        }
    }
}
