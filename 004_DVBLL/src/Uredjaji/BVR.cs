using System;
using System.Linq;
using System.Timers;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Collections;
using System.Globalization;
using CommonLayer.DMA;
using System.Data;

namespace ZALRINIA.BLL.Uredjaji
{
    /// <summary>
    /// Klasa za serijsku komunikaciju sa uređajem BVR
    /// </summary>
    public class BVR: Uredjaj
    {
        /// <summary>
        /// Some commands differ only by letter case: "BRTs" versus "BRTS", and "BRSt" versus
        /// "BRST". Any case conversion of outgoing commands would send a different command.
        /// </summary>
        protected struct Commands
        {

            /// <summary>
            /// Start test
            /// </summary>
            public const string StartTest = "BRTS";
            /// <summary>
            /// Stop test
            /// </summary>
            public const string StopTest = "BRTP";
            /// <summary>
            /// Remote enable
            /// </summary>
            public const string RemoteEnable = "BRE";
            /// <summary>
            /// Remote disable
            /// </summary>
            public const string RemoteDisable = "BRDS";
            /// <summary>
            /// Get real time
            /// </summary>
            public const string GetRealTime = "BRTCG";

            /// <summary>
            /// Get memory
            /// </summary>
            public const string GetMemory = "BRMG";

            /// <summary>
            /// Set real time
            /// </summary>
            public const string SetRealTime = "BRTCS";
            /// <summary>
            /// Set memory
            /// </summary>
            public const string SetMemory = "BRMS";

            /// <summary>
            /// Set cell voltage
            /// </summary>
            public const string SetCellVoltage = "BRCV";

            /// <summary>
            /// Set cell end limit ON
            /// </summary>
            public const string SetEndCellLimit = "BRLN";

            /// <summary>
            /// Set cell max limit ON
            /// </summary>
            public const string SetMaxCellLimit = "BRLX";


            /// <summary>
            /// Set end string limit ON
            /// </summary>
            public const string SetEndStringLimit = "BRSN";

            /// <summary>
            /// Set max string limit ON
            /// </summary>
            public const string SetMaxStringLimit = "BRSX";

            /// <summary>
            /// Set calibration 
            /// </summary>
            public const string Calibration = "BCALS";
            /// <summary>
            /// Get list of tests current
            /// </summary>
            public const string GetTestsCPCurrent = "BRRSC";

            /// <summary>
            /// Get list of tests of memory voltage
            /// </summary>
            public const string GetTestsVoltage = "BRRSM";

            /// <summary>
            /// Get test detail
            /// </summary>
            public const string GetTestVoltage = "BRRLM";

            /// <summary>
            /// Get test detail
            /// </summary>
            public const string GetTestCPCurrent = "BRRLC";

            /// <summary>
            /// Get test detail
            /// </summary>
            public const string GetTestTemperature = "BRRLT";

            /// <summary>
            /// Get list of tests
            /// </summary>
            public const string GetTestsTemperature = "BRRST";

            /// <summary>
            /// Get test detail
            /// </summary>
            public const string GetTestDensity = "BRRLD";

            /// <summary>
            /// Get list of tests
            /// </summary>
            public const string GetTestsDensity = "BRRSD";

            /// <summary>
            /// Get latest results
            /// </summary>
            public const string GetLatestResults = "BRRLA";



            /// <summary>
            /// Set CP sample rate
            /// </summary>
            public const string SetCPSampleRate = "BRST";

            /// <summary>
            /// Set CP Range
            /// </summary>
            public const string SetCPRange = "BRTs";

            /// <summary>
            /// Get Offset database value
            /// </summary>
            public const string GetOffset = "BRZ";

            /// <summary>
            /// Set Zero value
            /// </summary>
            public const string SetOffsetZero = "BRSt";


            /// <summary>
            /// Create a new battery in the database
            /// </summary>
            public const string CreateNewBatery = "BDB";
            /// <summary>
            /// Read batery number from database
            /// </summary>
            public const string ReadBateryData = "BDBR";
            /// <summary>
            /// Set battery on BVR
            /// </summary>
            public const string SetBatery = "BRDB";
            /// <summary>
            /// Get all results from the BVR
            /// </summary>
            public const string GetAllResults = "BRRSL";
            /// <summary>
            /// Get the test number result
            /// </summary>
            public const string ReadResultData = "BRRLL";

            /// <summary>
            /// Command for changing the tests made
            /// </summary>
            public const string SetTestMode = "BRMD";

            /// <summary>
            /// Deletes the spesified battery
            /// </summary>
            public const string Delete = "BRCLL";

            /// <summary>
            /// Returns test status
            /// </summary>
            public const string GetTestStatus = "RGS";

            public static string identifikacija = "BRGF";

        }
        public DataTable dtResultsBVR;

        /// <summary>
        /// FW version on device
        /// </summary>
        public string FW_version;

        /// <summary>
        /// Serial number of device
        /// </summary>
        public string SerialNumber;

        public delegate void GreskaKomunikacijaEventHandler(object sender, EventArgs e);
        public static event GreskaKomunikacijaEventHandler GreskaKomunikacija;

        public bool New_Byte_Results;
        public bool measures_string_voltage;
        /// <summary>
        /// Voltage read time of a Phoenix-family BA-VR (set by BATForm.btnNextSettings_Click); not used by this program's devices.
        /// </summary>
        public int timeVoltage;
        private int testMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public BVR()
        {
        }

        public BVR(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
           
            double temp =0 ;
            // The version is parsed with the invariant culture, so "1.07" reads the same under any
            // regional decimal separator. The comparison is numeric, not textual: "1.10" and "1.7"
            // both enable byte results. "1.06" or an unparseable value leaves them off.
            if (double.TryParse(_deviceInfo._firmwareVersion, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp) && temp >= 1.07)
            {
                New_Byte_Results = true;
            }
            HasAmbientalTemperature = true;
        }
        /// <summary>
        /// Metoda za slanje komande BVR uređaju
        /// </summary>
        /// <param name="komanda"></param>
        public void PosaljiKomandu(string komanda)
        {
            // The command and its parameters are joined with nothing between them, and no
            // terminator is added here. The transport is chosen on each call from BluetoothFlag.
            if (!BluetoothFlag)
            {
                Comm.posalji(komanda);
            }
            else
            {
                BluetoothCommunication.posalji(komanda);
            }
            Console.WriteLine("Send:{0}", komanda);
        }
        /// <summary>
        /// Metoda za slanje komande i parametra
        /// </summary>
        /// <param name="komanda"></param>
        /// <param name="param"></param>
        public void PosaljiKomandu(string komanda, string param)
        {
            if (!BluetoothFlag)
            {
                Comm.posalji(komanda + param);
            }
            else
            {
                BluetoothCommunication.posalji(komanda + param);
            }
            Console.WriteLine("Send:{0}", komanda + param);
        }
        /// <summary>
        /// Metoda za slanje komande
        /// </summary>
        /// <param name="komanda"></param>
        public void PosaljiKomandu(string komanda, string param, string param1, string param2)
        {
            if (!BluetoothFlag)
            {
                Comm.posalji(komanda + param + param1 + param2);
            }
            else
            {
                BluetoothCommunication.posalji(komanda + param + param1 + param2);
            }
            Console.WriteLine("Send:{0}", komanda + param + param1 + param2);
        }
        /// <summary>
        /// Metoda za slanje komande i parametra
        /// </summary>
        /// <param name="komanda"></param>
        /// <param name="param"></param>
        public void PosaljiKomandu(string komanda, string param, string param1, string param2, string param3)
        {
            if (!BluetoothFlag)
            {
                Comm.posalji(komanda + param + param1 + param2 + param3);
            }
            else
            {
                BluetoothCommunication.posalji(komanda + param + param1 + param2 + param3);
            }
            Console.WriteLine("Send:{0}", komanda + param + param1 + param2 + param3);
        }
        /// <summary>
        /// Metoda za slanje komande i parametra
        /// </summary>
        /// <param name="komanda"></param>
        /// <param name="param"></param>
        public void PosaljiKomandu(string komanda, string param1, string param2, string param3, string param4, string param5, string param6, string param7)
        {
            if (!BluetoothFlag)
            {
                Comm.posalji(komanda + param1 + param2 + param3 + param4 + param5 + param6 + param7);
            }
            else
            {
                BluetoothCommunication.posalji(komanda + param1 + param2 + param3 + param4 + param5 + param6 + param7);
            }
            Console.WriteLine("Send:{0}", komanda + param1 + param2 + param3 + param4 + param5 + param6 + param7);
        }
        /// <summary>
        /// BVR read method for string type.
        /// This method is used to read the device information commands
        /// </summary>
        /// <returns></returns>
        public String ProcitajOdgovor()
        {
            String odgovor = "";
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
        public virtual byte[] PrimiBB()
        {
            if (!BluetoothFlag)
            {
                return Comm.primiBB();
            }
            else
            {
                return BluetoothCommunication.primiBB();
            }
        }
        /// <summary>
        /// Used for reading the results from newer firmware
        /// </summary>
        /// <returns></returns>
        public virtual byte[] readBufferByte()
        {
            List<Byte> dataList = new List<Byte>();
            byte[] primljenoData = new byte[0];
            int count = 0;
            bool continueRead = false;
            try
            {
                do
                {
                    primljenoData = PrimiBB();

                    if (primljenoData != null)
                    {
                        count = 0;
                        // A chunk ends the read only if it is longer than two bytes and its last
                        // two bytes are 250 then 251. A chunk of exactly those two bytes, or those
                        // bytes arriving in separate chunks, keeps the loop going. It then runs
                        // until 20 consecutive null reads, about 1 s at 50 ms each. Any non-null
                        // read resets that count.
                        continueRead = primljenoData.Length <= 2 ? true : (primljenoData[primljenoData.Length - 2] != 250 || primljenoData[primljenoData.Length - 1] != 251) ? true : false;

                        dataList.AddRange(primljenoData);
                    }
                    else
                    {
                        Thread.Sleep(50);
                        count++;
                        continueRead = true;

                    }

                } while (continueRead && count < 20);
            }
            catch (Exception)
            {

            }



            string BufferString = Encoding.Default.GetString(dataList.ToArray());
            Console.WriteLine("Bytes: {0}", BufferString);
            return dataList.ToArray();
        }
        /// <summary>
        /// Resets buffer if the scan is canceled
        /// </summary>
        public virtual void ResetBufferByte()
        {
            Thread.Sleep(200);
            bool BufferProperlyRead = true;
            int timer = 0;

            // The loop ends only after more than 1000 consecutive null reads, and any data
            // restarts the count. There is no delay inside the loop, so its length depends on how
            // fast PrimiBB returns null.
            do
            {
                if (PrimiBB() == null)
                {

                    timer++;
                }
                else
                {
                    timer = 0;
                }

                if (timer > 1000)
                {
                    BufferProperlyRead = false;
                }
            } while (BufferProperlyRead);
        }
        /// <summary>
        /// Clears the buffer
        /// </summary>
        public virtual void ClearBuffer()
        {
            // One read whose content is discarded. Serial and Bluetooth use different read calls.
            if (!BluetoothFlag)
            {
                Comm.primiSimple();
            }
            else
            {
                BluetoothCommunication.primiBVR();
            }
        }
        /// <summary>
        /// StartTest
        /// </summary>
        public virtual bool StartTest()
        {
            // The mode stored by SetTestMode, or 0 if it was never set, is sent again before every
            // start. Only the reply to the start command decides the result.
            PosaljiKomandu(Commands.SetTestMode + testMode);
            WaitForResponse("OK", 10);
            PosaljiKomandu(Commands.StartTest);
            return WaitForResponse("OK", 20).Contains("OK");
        }
        /// <summary>
        /// StopTest
        /// </summary>
        public virtual bool StopTest()
        {
            PosaljiKomandu(Commands.StopTest);
            return WaitForResponse("OK", 10).Contains("OK");
        }
        /// <summary>
        /// GEt Voltage
        /// </summary>
        public virtual string GetVoltage()
        {
            // Nothing is sent; this only collects text up to a line end.
            return WaitForResponse("\r\n", 10);
        }
        /// <summary>
        /// GEt Current
        /// </summary>
        public virtual string GetCurrent()
        {
            return WaitForResponse("\r\n", 10);
        }



        /// <summary>
        /// Get Memory location
        /// </summary>
        public virtual string GetMemoryLocation()
        {
            PosaljiKomandu(Commands.GetMemory);
            // "OK" and CRLF are stripped, leaving only the location text.
            return WaitForResponse("\r\n", 10).Replace("OK", "").Replace("\r\n", "");
        }

        /// <summary>
        /// Dobija status testa ukoliko se proslo vreme od prethone komande
        /// </summary>
        /// <returns></returns>
        public virtual bool GetTestStatus()
        {
            bool status = false;
            String odgovor = "";
            ClearBuffer();
            PosaljiKomandu(Commands.GetTestStatus);
            odgovor = WaitForResponse();
            if (odgovor.EndsWith("\r\n") && odgovor.Contains("Z:"))
            {
                // The first 'Z' anywhere in the reply is taken as the start of the status field.
                odgovor = odgovor.Substring(odgovor.IndexOf("Z"));
                Byte[] response_byte = Encoding.ASCII.GetBytes(odgovor).Take(7).ToArray();

              
              
                
                // BitArray numbers bits from the least significant bit of its first byte. Index 1
                // is therefore the bit of value 2 in the character at offset 4 from "Z". For
                // example '2' (0x32) sets it and '0' (0x30) does not. At least five characters
                // must follow from that 'Z', or indexing throws.
                BitArray Z_RESPONSE = new BitArray(new Byte[] {response_byte[4], response_byte[3]});


                if (Z_RESPONSE[1])
                {
                    status = true;
                }
            }

            return status;
           
                
           
           
        }

        /// <summary>
        /// Subrutina za slanje vrednosti i postavljanje vrednosti napona na izvoru struje
        /// </summary>
        /// <param name="cell_voltage"></param>
        public virtual void SetCellVoltage(double cell_voltage)
        {
            // Volts are sent in hundredths, padded to four characters: 2.0 becomes "0200" and 1.75
            // becomes "0175". The product is formatted with the current culture and is not
            // rounded.
            string cell_voltageFormat = ((cell_voltage * 100)).ToString().PadLeft(4, '0');
            PosaljiKomandu(Commands.SetCellVoltage, cell_voltageFormat);
            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Subrutina za slanje minimanlne i maksimalne vrednosti (postavljanje najnize i najvise vrednosti koje se mogu unetei za pragove ispitivanja)
        /// </summary>
        /// <param name="end_voltage"></param>
        public virtual void SetCellVoltageEndLimit(double end_voltage, bool string_limits = false)
        {
            if (string_limits)
            {
                // String limits are sent in tenths of a volt, rounded up. For example 52.25 gives
                // 522.5, then 523, sent as "0523".
                string endStringVoltageFormat = Math.Ceiling((end_voltage*10)).ToString().PadLeft(4, '0');
                PosaljiKomandu(Commands.SetEndStringLimit, endStringVoltageFormat);
            }
            else
            {
                string endCellVoltageFormat = ((end_voltage * 100)).ToString().PadLeft(4, '0');
                PosaljiKomandu(Commands.SetEndCellLimit, endCellVoltageFormat);
            }
                

            
            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Subrutina za slanje maksimalne vrednosti (postavljanje najvise vrednosti koje se mogu unetei za pragove ispitivanja)
        /// </summary>
        /// <param name="cell_voltage_max"></param>
        public virtual void SetCellVoltageMaxLimit(double cell_voltage_max, bool string_limits = false)
        {
            if (string_limits)
            {
                string maxStringVoltageFormat = Math.Ceiling((cell_voltage_max * 10)).ToString().PadLeft(4, '0');

                PosaljiKomandu(Commands.SetMaxStringLimit, maxStringVoltageFormat);
            }
            else
            {
                string maxCellVoltageFormat = ((cell_voltage_max * 100)).ToString().PadLeft(4, '0');
                PosaljiKomandu(Commands.SetMaxCellLimit, maxCellVoltageFormat);
            }


            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Subrutina za slanje komande parametara za ispitivanje struje punjenja
        /// </summary>
        /// <param name="range"></param>
        public virtual void SetCPRange(int range)
        {
            // Range 1 is sent as "2", and every other value, including 0, is sent as "1".
            string rangeFormat = (range == 1) ? "2" : "1";
            PosaljiKomandu(Commands.SetCPRange, rangeFormat);
            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Subrutina za slanje komande parametara za ispitivanje struje punjenja
        /// </summary>
        /// <param name="rate"></param>
        public virtual void SetCPSampleRate(int rate)
        {
            TimeSpan sampleRateFormat = new TimeSpan(0, 0, rate);
            // Only the minutes and seconds parts are sent, as mmss, and hours are dropped. So 90
            // gives "0130", 3661 gives "0101" and 3600 gives "0000".
            string sampleRate = sampleRateFormat.Minutes.ToString("00") + sampleRateFormat.Seconds.ToString("00");
            PosaljiKomandu(Commands.SetCPSampleRate, sampleRate);
            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Subrutina za slanje komande za dobijanje offset vrednosti strujnog senzora
        /// </summary>
        /// <param name="range"></param>
        public virtual String GetOffsetValue(int range)
        {
            String value;
            // Same range mapping as SetCPRange.
            string rangeFormat = (range == 1) ? "2" : "1";
            PosaljiKomandu(Commands.GetOffset, rangeFormat);
            value = WaitForResponse("OK", 10);
            return value;
        }
        /// <summary>
        /// Subrutina za slanje komande za postavlaljanje offset vrednosti strujnog senzora
        /// </summary>
        /// <param name="range"></param>
        /// <param name="_offset"></param>
        public virtual String SetOffsetZero(int range, double _offset)
        {
            String response;
            String offsetSender;
            string rangeFormat = (range == 1) ? "2" : "1";
            // A plus sign is added only for zero or positive offsets; negative values take their
            // minus from the format. The value is sent in hundredths, rounded half to even. For
            // example 0.5 gives "+0050", -0.123 gives "-0012" and 0.125 gives "+0012".
            offsetSender = (_offset >= 0) ? "+" : "";
            string offsetValue = (Math.Round(_offset * 100, 0)).ToString("0000");
            PosaljiKomandu(Commands.SetOffsetZero, rangeFormat, offsetSender, offsetValue);

            response = WaitForResponse("OK", 10);

            return response;
        }
        /// <summary>
        /// Set Remote enable
        /// </summary>
        public virtual void RemoteEnable()
        {

            // No reply is read here. Whatever the device answers is picked up by the next read,
            // such as the StopTest wait that follows in SendSettings and StopScan.
            PosaljiKomandu(Commands.RemoteEnable);
        }
        /// <summary>
        /// Set Remote disable
        /// </summary>
        public virtual void RemoteDisable()
        {
            PosaljiKomandu(Commands.RemoteDisable);
            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Reads all the memory results from the BVR
        /// </summary>
        /// <returns></returns>
        public virtual String getVoltageTests()
        {
            PosaljiKomandu(Commands.GetTestsVoltage);
            string response = WaitForResponse("END", 10);
            // Text before the first 'M' is dropped; a reply without 'M' is returned whole.
            int indexM = response.IndexOf('M');
            return indexM >= 0 ? response.Substring(indexM) : response;
        }
        /// <summary>
        /// Reads all the memory results from the BVR for new firmware
        /// </summary>
        public virtual void getVoltageTestsByte()
        {
            PosaljiKomandu(Commands.GetTestsVoltage);
        }
        /// <summary>
        /// Reads all the current results from the BVR for new firmware
        /// </summary>
        public virtual void getCurrentTestsByte()
        {
            PosaljiKomandu(Commands.GetTestsCPCurrent);
        }
        /// <summary>
        /// Reads all the temperature results from the BVR
        /// </summary>
        /// <returns></returns>
        public virtual string getTemperatureTests()
        {
            // RESPONSE :
            // TXX Temp (C) Date Time
            string response = "";
            String brc_response = "1";
            string readResp = "";
            int brPokusaja = 0;

            // POTREBNO JE PRIMITI DOK SE NE OMOGUCI KOMUNIKACIJA RADI OCITAVANJA PORUKA.

            do
            {
                // Reads repeat until one returns an empty string, so older data is drained before
                // the command is sent.
                if (!BluetoothFlag)
                {

                    brc_response = Comm.primiBVR();
                }
                else
                {
                    brc_response = BluetoothCommunication.primiBVR();

                }
            } while (!(brc_response == ""));

            PosaljiKomandu(Commands.GetTestsTemperature);

            do
            {
                readResp = ProcitajOdgovor();
                response += readResp;
                if (readResp == "")
                {
                    Thread.Sleep(100);
                    brPokusaja += 1;
                }
                else
                    brPokusaja = 0;
            } while (!response.EndsWith("END") && brPokusaja < 10);

            return response;
        }
        /// <summary>
        /// Reads all the density results from the BVR for new firmware
        /// </summary>
        public virtual void getDensityTestsByte()
        {
            PosaljiKomandu(Commands.GetTestsDensity);
        }
        /// <summary>
        /// Reads the latest result (no need to input the location of the memory scan)
        /// </summary>
        /// <returns></returns>
        public String getLatestResults()
        {
            PosaljiKomandu(Commands.GetLatestResults);
            string response = WaitForResponse("OK", 10);
            return response.Contains("Test") ? response.Substring(response.IndexOf("Test")) : response;
        }

        public String getLatesTestNumber()
        {
            PosaljiKomandu(Commands.GetLatestResults);
            string response = WaitForResponse();
            if (response.Contains("Test No."))
            {
                // 8 is the length of "Test No.". The number is everything after it up to the next
                // CRLF, with spaces kept, so "Test No. 0012\r\n" yields " 0012". Without a CRLF
                // after the label, Substring throws.
                int numberOfTestIndex = response.IndexOf("Test No.") + 8;
                int indexResults = response.IndexOf("\r\n", numberOfTestIndex);
                response = response.Substring(numberOfTestIndex, indexResults - numberOfTestIndex);
            }
            return response;
        }

        /// <summary>
        /// Get a specific test
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public virtual string getTestCPCurrent(string number)
        {
            PosaljiKomandu(Commands.GetTestCPCurrent + number.PadLeft(4, '0'));
            string response = WaitForResponse("OK", 10);

            // Text before "Test" is trimmed, and a reply without "Test" is returned unchanged.
            // Numbers shorter than four digits are padded, so "12" becomes "0012".
            if (response != "" && !response.StartsWith("Test") && response.Contains("Test"))
            {
                response = response.Substring(response.IndexOf("Test"));
            }
            return response;
        }

        /// <summary>
        /// Get a specific test
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public virtual string getTestVoltage(String number)
        {
            String numberFormat = number.PadLeft(4, '0');
            PosaljiKomandu(Commands.GetTestVoltage, numberFormat);
            string response = WaitForResponse("OK", 10);
            if (response != "" && !response.StartsWith("Test") && response.Contains("Test"))
            {
                response = response.Substring(response.IndexOf("Test"));
            }
            return response;

        }

        /// <summary>
        /// Get a specific temperature test
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public virtual string getTestTemperature(String number)
        {
            string numberFormat = number.PadLeft(4, '0');
            PosaljiKomandu(Commands.GetTestTemperature, numberFormat);

            string response = WaitForResponse("OK", 10);
            if (response != "" && !response.StartsWith("Test") && response.Contains("Test"))
            {
                response = response.Substring(response.IndexOf("Test"));
            }

            return response;
        }

        /// <summary>
        /// Get a specific density test
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public virtual string getTestDensity(String number)
        {
            string numberFormat = number.PadLeft(4, '0');
            PosaljiKomandu(Commands.GetTestDensity, numberFormat);

            return WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Sends the scan settings to the device
        /// </summary>
        /// <param name="cell_voltage"></param>
        /// <param name="cell_number"></param>
        /// <param name="cell_min"></param>
        /// <param name="cell_max"></param>
        /// <param name="string_min"></param>
        /// CVXXXX
        /// BRLNXXXX
        /// BRLXXXX

        public virtual void SendSettings(double cell_voltage, double cell_number, double cell_min, double cell_max, double string_min,int _seconds)
        {
            // Remote is enabled before any running test is stopped and again afterwards. Limits
            // are sent only after that.
            RemoteEnable();
            StopTest();
            RemoteEnable();
            SetCellVoltage(cell_voltage);
            SetCellVoltageEndLimit(cell_min,false);
            SetCellVoltageMaxLimit(cell_max,false);
            if (measures_string_voltage)
            {
                SetCellVoltageEndLimit(string_min, true);
                // The string maximum is the per-cell maximum times the cell count, e.g. 2.25 V ×
                // 24 = 54 V, sent as "0540". string_min and the sample rate are sent only when
                // measures_string_voltage is set. The rate is also sent only for _seconds above
                // zero, and StartNewScan passes -1.
                SetCellVoltageMaxLimit(cell_max * cell_number, true);
                if (_seconds > 0)
                {
                    SetCPSampleRate(_seconds);
                }
            }
        }

        /// <summary>
        /// Starts a new scan
        /// </summary>
        /// <param name="cell_voltage"></param>
        /// <param name="cell_number"></param>
        /// <param name="cell_min"></param>
        /// <param name="cell_max"></param>
        /// <param name="string_min"></param>
        /// <returns></returns>
        public virtual Tuple<String, bool> StartNewScan(double cell_voltage, double cell_number,double cell_min, double cell_max, double string_min)
        {
            RemoteEnable();

            SendSettings(cell_voltage, cell_number, cell_min, cell_max, string_min, -1);

            string location = GetMemoryLocation();

            bool start = StartTest();

            return new Tuple<String, bool>(location, start);
        }
        public virtual void StartNewScanCP(int cp_range)
        {
            // Test mode, remote and range are set here, but no test is started.
            PosaljiKomandu(Commands.SetTestMode + testMode);
            WaitForResponse("OK", 10);
            RemoteEnable();

            StopTest();

            SetCPRange(cp_range);


        }
        /// <summary>
        /// Stops the current scan
        /// </summary>
        public virtual void StopScan()
        {

            RemoteEnable();
            if (!StopTest())
            {
                // One retry; the result of the second attempt is not checked.
                StopTest();

            }
            RemoteEnable();

        }

        #region Database operations
        /// <summary>
        /// Reads the location numbers that correspond to record in the database
        /// </summary>
        /// <returns></returns>
        public virtual List<global::CommonLayer.BVR.BatteryData> ReadDatabase()
        {
            StopTest();
            ClearBuffer(); // prepare buffer for response
            PosaljiKomandu(Commands.ReadBateryData);
            // Up to 200 empty reads, about 20 s, are allowed for the list to arrive.
            String response = WaitForResponse("OK", 200);
            /*
             * LOCATION (FOR)
             * CELLS IN STRING
             * MANUFACTURER
             * TYPE
             * MODEL
             */

            return ParseDatabaseResponse(response);
        }


        private List<global::CommonLayer.BVR.BatteryData> ParseDatabaseResponse(string response)
        {
            var locationList = response.Split(';').ToList();
            
            // The text after the last ';' is dropped, so every record must end with ';'. An empty
            // reply yields an empty list.
            locationList.RemoveAt(locationList.Count - 1);



            List<global::CommonLayer.BVR.BatteryData> msg = new List<global::CommonLayer.BVR.BatteryData>(); 

            foreach (String temp in locationList)
            {
                
                msg.Add(GetLocationInfo(temp));
            }
            return msg;
        }
        private global::CommonLayer.BVR.BatteryData GetLocationInfo(string location)
        {
            var msg = location.Split(',').ToList();

            global::CommonLayer.BVR.BatteryData parametar = new global::CommonLayer.BVR.BatteryData();
            // A record reads "L<id>:<cells>,<manufacturer>,<model>,<type>", and anything before
            // the first 'L' is ignored. For example "L005:024,X,Y,Z" gives LocationID 5 and 24
            // cells. Fewer than four comma fields throws; extra fields are ignored.
            parametar.LocationID = Convert.ToInt32(msg[0].Split(':')[0].Split('L')[1]);
            parametar.NumberOfCells = Convert.ToInt32(msg[0].Split(':')[1]);
            parametar.Manufacturer = msg[1];
            parametar.Model = msg[2];
            parametar.BateryType = msg[3];

            return parametar;

        }

        public virtual void GetFilesName()
        {
            this.PosaljiKomandu(Commands.GetAllResults);
            return;

        }
        /// <summary>
        /// Creates a new battery in the database.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cellNumber"></param>
        /// <param name="manufacturer"></param>
        /// <param name="model"></param>
        /// <param name="type"></param>
        public virtual void CreateNewBattery(int id,int cellNumber, String manufacturer, String model, String type)
        {
            // The command is "BDB:", a 3-digit id, ';', a 3-digit cell count, then the three text
            // fields separated by commas. For example id 5 with 24 cells gives "BDB:005;024,...".
            // A comma inside a text field shifts the fields that GetLocationInfo reads back.
            string data = Commands.CreateNewBatery + ":" + id.ToString("000") + ";" + cellNumber.ToString("000") + "," + manufacturer + "," + model + "," + type;
            PosaljiKomandu(data);
            WaitForResponse("OK", 10);
        }
        /// <summary>
        /// Sets a battery to be used when scanning
        /// </summary>
        /// <param name="id"></param>
        public virtual void SetBattery(int id)
        {
            string temp = Commands.SetBatery + id.ToString("0000");
            PosaljiKomandu(temp);
            // A single chunk is read without waiting, so a later reply stays buffered for the next
            // read.
            ProcitajOdgovor();
           
        }
        /// <summary>
        /// Sets the test mode that will be used when scanning 
        /// </summary>
        /// <param name="mode"></param>
        public virtual void SetTestMode(int mode)
        {
            testMode = mode;
            ClearBuffer();
            String data = Commands.SetTestMode + mode.ToString();
            PosaljiKomandu(data);
            WaitForResponse("OK", 10);
        }

        
        /// <summary>
        /// Delete the specified battery from the database
        /// </summary>
        /// <param name="location"></param>

        public virtual void DeleteBattery(int location)
        {
            ClearBuffer();
            string response = Commands.Delete + location.ToString("0000");
            PosaljiKomandu(response);
            // Up to 150 empty reads, about 15 s, are allowed before giving up.
            WaitForResponse("OK", 150);


        }

        /// <summary>
        /// Reads a particular memory location.
        /// </summary>
        /// <param name="fileNumber"></param>

        public String GetResultData(String fileNumber)
        {
            // The first character is dropped and the rest is padded to seven digits, e.g. "012034"
            // gives "0012034". An empty fileNumber throws.
            string TestNumber = fileNumber.Substring(1).PadLeft(7, '0'); 

            string commandDownload = Commands.ReadResultData + TestNumber;
            ClearBuffer();
            PosaljiKomandu(commandDownload);
            return WaitForResponse("OK", 100);
        }

        public virtual DMAModel GetDMAData(String fileNumber)
        {
            DMAModel dma = new DMAModel();
            // fileNumber needs at least six characters. For "012034" the command carries "0012034"
            // (first character dropped, padded to seven). StringNo is then "0012" and TestNo is
            // "0034".
            string TestNumber = fileNumber.Substring(1).PadLeft(7, '0');

            string commandDownload = Commands.ReadResultData + TestNumber;
            ClearBuffer();
            PosaljiKomandu(commandDownload);
            String response= WaitForResponse("OK", 100);
            dma.CellResults = ParseDMAString(response);
            dma.StringNo = fileNumber.Substring(0, 3).PadLeft(4, '0');
            dma.TestNo = fileNumber.Substring(3, 3).PadLeft(4, '0');
            return dma;
        }

        private List<CellModelDMA> ParseDMAString(string response)
        {
           
            List<CellModelDMA> cc = new List<CellModelDMA>();
            // Spaces are removed before splitting, so field values reach ParseCells without them.
            response = response.Replace(" ", string.Empty);

            string[] cels = response.Split(new string[] { "--------------------------------\n" }, StringSplitOptions.None);

            foreach (string cell in cels)
            {
                try 
                {
                    // Blocks that fail to parse are skipped without notice. The list may therefore
                    // be shorter than the number of blocks, or empty.
                    cc.Add(ParseCells(cell));
                }
                catch
                {}
            }
            
            return cc;
        }

        private CellModelDMA ParseCells(string location)
        {
            List<string[]> raspodela = new List<string[]>();

            var arr = location.Split(new string[] { "\n" }, StringSplitOptions.None).ToList();

            // A block starting with a "DMA" line carries a two-line header, which is removed so
            // the field lines start at index 0.
            if (arr[0].Contains("DMA"))
            {
                arr.RemoveAt(0);
                arr.RemoveAt(0);
            }


            foreach (String temp in arr)
            {
               


                String[] splitted = temp.Split(new string[] { ":" }, StringSplitOptions.None);

                raspodela.Add(splitted);
            }

            CellModelDMA currDMA = new CellModelDMA()
            {

                MeanNo = Convert.ToInt32(raspodela[0][1]),
                Date = ParseTheDate(raspodela[1][1], raspodela[2][1], raspodela[2][2], raspodela[2][3]),
                Method = raspodela[3][1],
                Temperature = Convert.ToDouble(RemoveUnits(raspodela[6][1])),
                SpecificGravity = raspodela[3][1]=="Density"? Convert.ToDouble(raspodela[7][1]): double.NegativeInfinity,


            };

            return currDMA;
        }

        private DateTime ParseTheDate(string date,string h,string m,string s)
        {
            var request = date.Split(new string[] { "." }, StringSplitOptions.None).ToList();

            // The date text is year.month.day, separated by dots. An invalid combination makes the
            // DateTime constructor throw, which ParseDMAString catches.
            int dd = Convert.ToInt32(request[2]);
            int mm = Convert.ToInt32(request[1]);
            int yyyy = Convert.ToInt32(request[0]);

            int hh  = Convert.ToInt32(h);
            int min = Convert.ToInt32(m);
            int ss  = Convert.ToInt32(s);

            DateTime dt = new DateTime(yyyy, mm, dd, hh, min, ss);
            
            return dt;
        }

        private string RemoveUnits(string value)
        {
            string output = value;

            // The loop scans the unchanged copy while removing from value, so every occurrence of
            // each character other than a digit or '.' is removed. For example "25.3C" becomes
            // "25.3".
            for (int i = 0; i < output.Length; i++)
            {
                char c = output[i];
                if (!Char.IsDigit(c) && c!='.')
                {
                    value = value.Replace(c.ToString(), string.Empty);
                }

            }
            return value;
        }
        #endregion

  



        /// <summary>
        /// Waits unit the responce with the expected word is received.
        /// </summary>
        /// <param name="expectedWord"></param>
        /// <param name="numberOfAttempts"></param>
        /// <returns></returns>
        protected String WaitForResponse (string  expectedWord = "\r\n", int numberOfAttempts = 10)
        {

            String response = "";
            int brPokusaja = 0;
            StringBuilder bvr11_response = new StringBuilder();

            do
            {
                // Each pass sleeps 100 ms and then reads one chunk. Only empty reads count toward
                // numberOfAttempts, so the default of 10 gives up after about one second of
                // silence, however long the device keeps sending. Only the newest chunk is
                // searched for expectedWord. Everything read is returned, including on timeout, so
                // callers test the result with Contains.
                Thread.Sleep(100);
                response = ProcitajOdgovor();
                
                    bvr11_response.Append(response);


                if (response == "")
                {
                    brPokusaja += 1;
                }



            } while (!response.Contains(expectedWord) && brPokusaja < numberOfAttempts);

            Console.WriteLine("Response : {0}", bvr11_response.ToString());

            return bvr11_response.ToString() ;
        }
    }
}
