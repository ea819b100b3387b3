/*
 * Talks to an IBAR device through the inherited Comm object to fetch stored battery-string test
 * results. The query methods send a command made of an IBARCommands prefix plus two-digit numbers.
 * WaitForResponse then gathers reply text until "OK" arrives or reads go idle. Each reply is
 * located by its marker ("ST:", "TC:" or "LR:"), its XOR checksum is verified, and the payload is
 * split on ';' and ',' into tests, cells or limit values. Download ties these together, fetching
 * cells and limits per selected test into one ResultModel, while the parsers report failure by
 * returning null or an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CommonLayer.IBAR.Result;
using ZALRINIA.BLL.Testiranje;
using ZALRINIA.CommonLayer.IBAR.Enums;


namespace ZALRINIA.BLL.Uredjaji
{
    public class IBAR : Uredjaj
    {
        public delegate void GreskaKomunikacijaEventHandler(object sender, EventArgs e);
        
        public string FW_version;
        public string SerialNumber;
        public string TestMode;

        public IBAR() { }

        public IBAR(DeviceInfo _deviceInfo) : base(_deviceInfo) { }
        

        /// <summary>
        /// Builds one ResultModel for a string. selectedModes and selectedDates are read at the
        /// same index as selectedTests, so both must be at least as long. Each test costs two
        /// device round trips, cells then limits. A test whose limits come back null or with fewer
        /// than four values is left out, while a null CellResults (empty test or parse failure) is
        /// still kept.
        /// </summary>
        public ResultModel Download(List<int> selectedTests, List<string> selectedModes, int selectedString, List<DateTime> selectedDates)
        {
            ResultModel resultModel = new ResultModel
            {                
                Tests = new List<StringTestModel>(),              
                StringNo = selectedString                
            };                                                                                               

            for (int i = 0; i < selectedTests.Count; i++)
            {
                List<CellResultmodel> cells = DownloadCells(selectedString, selectedTests[i]);
                List<string> resAndLimtis = GetLimitsAndRefValue(selectedString, selectedTests[i]);                
                if (resAndLimtis == null || resAndLimtis.Count < 4)
                    continue;

                // Limit slots are positional: 0 is resistance reference, 1 voltage reference, 2
                // resistance warning and 3 resistance end limit. Each is parsed with '.' as the
                // decimal separator and rounded to three places, so "1.23456" becomes 1.235. Any
                // mode other than "U" maps to Resistance.
                resultModel.Tests.Add(new StringTestModel
                {
                    CellResults = cells, TestMode = selectedModes[i] == "U" ? TestTypeEnum.Voltage : TestTypeEnum.Resistance, Date = selectedDates[i],
                    TestNo = selectedTests[i],                 
                    ResistanceReferenceValue = Math.Round(Convert.ToDouble(resAndLimtis[0], CultureInfo.InvariantCulture), 3),
                    VoltageReferenceValue = Math.Round(Convert.ToDouble(resAndLimtis[1], CultureInfo.InvariantCulture), 3),
                    ResistanceWarningLimit = Math.Round(Convert.ToDouble(resAndLimtis[2], CultureInfo.InvariantCulture), 3), 
                    ResistanceEndLimit = Math.Round(Convert.ToDouble(resAndLimtis[3], CultureInfo.InvariantCulture), 3), 
                    Comparator = GetComparatorState(resAndLimtis)
                });               
            }
            
            return resultModel;
        }

        /// <summary>
        /// The comparator counts as on when any of the first four limit values is non-zero; all
        /// four zero (for example "0" or "0.000") means off. A non-numeric entry throws
        /// FormatException up into Download.
        /// </summary>
        private bool GetComparatorState(List<string> limits)
        {
            if (Convert.ToDouble(limits[0],CultureInfo.InvariantCulture) != 0 || Convert.ToDouble(limits[1], CultureInfo.InvariantCulture) != 0
                || Convert.ToDouble(limits[2],CultureInfo.InvariantCulture) != 0 || Convert.ToDouble(limits[3], CultureInfo.InvariantCulture) != 0)
                return true;

            return false;
        }

        /// <summary>
        /// Asks for the test list of a string; numberOfString 3 sends "MMT03", and the same padded
        /// number goes to the parser to check that the reply belongs to that string. Here the
        /// number is sent as given, while DownloadCells and GetLimitsAndRefValue send it one lower.
        /// </summary>
        public List<IBARResultType> GetListOfTests(int numberOfString)
        {
            string command = IBARCommands.GetAllTestsForAString + numberOfString.ToString().PadLeft(2, '0');
            Comm.posalji(command);
            string response = WaitForResponse("OK", 10);      
                         
            return ParseListOfTestsResponse(response, numberOfString.ToString().PadLeft(2, '0'));
        }   

        /// <summary>
        /// Returns an empty list when the reply is for another string, the string holds no tests,
        /// or the checksum fails. Returns null when any step throws; for example, a reply without
        /// "ST:" makes IndexOf return -1 and Substring throw.
        /// </summary>
        private List<IBARResultType> ParseListOfTestsResponse(string response, string numberOfString)
        {
            List<IBARResultType> listOfTests;

            try
            {                
                listOfTests = new List<IBARResultType>();

                // Cutting at the marker drops any text before it, so the checksum covers only the
                // span from "ST:" up to "CheckSum:".
                response = response.Substring(response.IndexOf("ST:"));
                // The string number sits in the two characters at offset 3 after the marker; the
                // test entries begin at offset 6.
                if (response.Substring(response.IndexOf("ST:") + 3, 2) == numberOfString)
                {
                    if (IsTheStringEmpty(response) == true)
                        return listOfTests;

                    if (IsTheCheckSumCorrect(response) == true) 
                    {
                        response = response.Substring(response.IndexOf("ST:") + 6);
                        listOfTests = ParseListOfTests(response);
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
                listOfTests = null;
            }

            return listOfTests;
        }

        /// <summary>
        /// Each ';'-separated piece is one stored test. The text after the last ';' is not an entry
        /// and is removed before parsing.
        /// </summary>
        private List<IBARResultType> ParseListOfTests(string response)
        {
            List<IBARResultType> l = new List<IBARResultType>();

            List<String> listOfLocations = response.Split(';').ToList();

            listOfLocations.RemoveAt(listOfLocations.Count - 1);

            foreach (string s in listOfLocations)
            {
                l.Add(ParseTestResult(s));
            }

            return l;
        }

        private bool IsTheStringEmpty(string response)
        {
            if (response.Substring(response.IndexOf("ST:") + 6, 2) == "OK")
                return true;

            return false;
        }        

        /// <summary>
        /// Expects "index,type,date". The index is reported one higher, so "00" becomes "1", and
        /// any type other than "U" is taken as resistance. Missing fields throw, which the caller
        /// turns into a null list.
        /// </summary>
        private IBARResultType ParseTestResult(string location)
        {
            List<string> lista = location.Split(',').ToList();

            return new IBARResultType
                   {
                       TestNumber = (Convert.ToInt32(lista[0]) + 1).ToString(),
                       TypeOfTest = lista[1] == "U" ? IbarTestType.Voltage : IbarTestType.Resistance,                       
                       DateOfTest = ParseTheDate(lista[2])
                   };
        }

        /// <summary>
        /// Reads a '_'-separated timestamp in year, month, day, hour, minute, second order, with
        /// "20" prepended to the two-digit year. Fewer than six parts, non-digit text or an
        /// impossible date throws.
        /// </summary>
        private DateTime ParseTheDate(string date)
        {
            List<string> dates = date.Split('_').ToList();

            int year = Convert.ToInt32("20" + dates[0]);
            int month = Convert.ToInt32(dates[1]);
            int day = Convert.ToInt32(dates[2]);
            int hour = Convert.ToInt32(dates[3]);
            int minutes = Convert.ToInt32(dates[4]);
            int seconds = Convert.ToInt32(dates[5]);

            return new DateTime(year, month, day, hour, minutes, seconds);

        }

        /// <summary>
        /// Requests the cells of one test with both numbers sent one lower and padded, so string 1,
        /// test 5 sends "MMS0004". Returns null for an empty test or on a parse failure, and an
        /// empty list on a checksum mismatch.
        /// </summary>
        public List<CellResultmodel> DownloadCells(int batteryString, int test)
        {
            string command = IBARCommands.GetAllCellsForATest + (batteryString-1).ToString().PadLeft(2,'0') + (test-1).ToString().PadLeft(2, '0');
            Comm.posalji(command);
            string response = WaitForResponse("OK", 10);

            return ParseTest(response);            
        }

        private List<CellResultmodel> ParseTest(string response)
        {
            List<CellResultmodel> test = new List<CellResultmodel>();

            try
            {
                response = response.Substring(response.IndexOf("TC:"));
                // TestMode is overwritten from the character at offset 9 before the empty check,
                // so it changes even when the test has no cells or the checksum fails.
                TestMode = response.Substring(response.IndexOf("TC:") + 9, 1);
                // An empty test has "OK" at offset 9, where the mode character would be; cell
                // records otherwise start at offset 11.
                if (IsTheTestEmpty(response) == true)
                    return null;            

                if (IsTheCheckSumCorrect(response) == true)
                {
                    response = response.Substring(response.IndexOf("TC:") + 11);
                    test = ParseCells(response);                   
                }               
            }
            catch (Exception)
            {
                test = null;
            }
            

            return test;           
        }
       
        /// <summary>
        /// Sends the command and waits for "OK", discarding what was received, so a missing reply
        /// is not reported to the caller.
        /// </summary>
        public void RemoteEnable()
        {
            Comm.posalji(IBARCommands.RemoteEnable);
            WaitForResponse("OK", 10);
        }

        public void RemoteDisable()
        {
            Comm.posalji(IBARCommands.RemoteDisable);
            WaitForResponse("OK", 10);
        }

        /// <summary>
        /// Returns the raw accumulated reply, which is empty or partial if "OK" never arrives
        /// before the idle limit.
        /// </summary>
        public string RemoteCheck()
        {
            Comm.posalji(IBARCommands.RemoteCheck);
            return WaitForResponse("OK", 10);
        }

        /// <summary>
        /// Splits at "CheckSum:", XORs every byte of the text before it, and compares the result
        /// with the hex number after it up to the next space. For example, "AB" gives 0x41 ^ 0x42 =
        /// 0x03, which matches "CheckSum:03 ". A missing marker or empty leading text throws
        /// IndexOutOfRangeException, which the calling parser catches.
        /// </summary>
        private bool IsTheCheckSumCorrect(string response)
        {
            string breakingWord = "CheckSum:";            
            string[] words = Regex.Split(response, breakingWord);            
            string responseForChecking = words[0];
            int receivedCheckSum = Convert.ToInt32(Regex.Split(words[1], " ")[0], 16);
          
            byte[] asciiBytes = Encoding.ASCII.GetBytes(responseForChecking);

            byte compChecksum = asciiBytes[0];
            for (int i = 1; i <= asciiBytes.Length - 1; i++)
            {
                byte currentByte = asciiBytes[i];
                compChecksum ^= currentByte;
            }

            if (compChecksum == receivedCheckSum)
                return true; 

            return false;                      
        }

        private bool IsTheTestEmpty(string response)
        {
            if (response.Substring(response.IndexOf("TC:") + 9, 2) == "OK")
                return true;

            return false;
        }

        /// <summary>
        /// No trailing piece is removed here: every ';'-separated piece is tried, and any that
        /// fails to parse, such as a piece without enough fields, is silently dropped. Malformed
        /// cells therefore vanish instead of failing the whole test.
        /// </summary>
        private List<CellResultmodel> ParseCells(string response)
        {
            List<CellResultmodel> test = new List<CellResultmodel>();

            List<string> listOfCells = response.Split(';').ToList();

            foreach (string cell in listOfCells)
            {
                try
                {
                    test.Add(ParseSingleCell(cell));
                }
                catch
                { 
                
                }
            }

            return test;
        }

        /// <summary>
        /// Converts every field except the last to double, mapping "-NAN" to negative infinity;
        /// with the expected six fields, this leaves the timestamp at index 5 as text. The cell
        /// number and ranges are truncated by the int cast, and fewer than six fields throws.
        /// </summary>
        private CellResultmodel ParseSingleCell(string cell)
        {
            List<string> cellAttributesString = cell.Split(',').ToList();
            List<double> cellAttributes = new List<double>();

            for (int i = 0; i < cellAttributesString.Count - 1; i++)
            {
                if (cellAttributesString[i] == "-NAN")
                    cellAttributes.Add(double.NegativeInfinity);
                else
                    cellAttributes.Add(Convert.ToDouble(cellAttributesString[i],CultureInfo.InvariantCulture));
            }

            return new CellResultmodel
            {
                CellNo = (int) cellAttributes[0],
                VoltageRange = (int) cellAttributes[1],
                VoltageValue = cellAttributes[2],
                ResistanceRange = (int) cellAttributes[3],
                ResistanceValue = cellAttributes[4],          
                Time = ParseTheDate(cellAttributesString[5])
            };



        }

        /// <summary>
        /// Fetches the limits of one test; string 1, test 5 sends "MML0004". The reply is checked
        /// against the string number minus one.
        /// </summary>
        public List<string> GetLimitsAndRefValue(int numberOfString, int testNumber)
        {            
            string command = IBARCommands.GetlimitsAndReferencevalue + (numberOfString - 1).ToString().PadLeft(2, '0') + (testNumber - 1).ToString().PadLeft(2, '0');
            Comm.posalji(command);
            string response = WaitForResponse("OK", 10);

            return ParseResponse(response, testNumber.ToString().PadLeft(2, '0'), (numberOfString - 1).ToString().PadLeft(2, '0'));
        }

        /// <summary>
        /// Returns the ';'-separated values after offset 9 when the reply's string number matches
        /// and its checksum holds. Returns an empty list when either check fails and null on any
        /// exception. Download needs at least four entries.
        /// </summary>
        private List<string> ParseResponse(string response, string testNumber, string numberOfString)
        {
            List<string> limitsAndRefValue;

            try
            {
                limitsAndRefValue = new List<string>();                
                response = response.Substring(response.IndexOf("LR:"));

                if (IsTheRightResponseForTheCommand(response, numberOfString, testNumber) == true && IsTheCheckSumCorrect(response) == true)
                {
                    response = response.Substring(response.IndexOf("LR:") + 9);
                    limitsAndRefValue = ParseTheValues(response);
                    

                }
            }
            catch (Exception e)
            {
                e.ToString();
                limitsAndRefValue = null;
            }

            return limitsAndRefValue;
        }

        private bool IsTheRightResponseForTheCommand(string response, string numberOfString, string testNumber)
        {
            if (response.Substring(response.IndexOf("LR:") + 3, 2) == numberOfString)
                return true;

            return false;
        }

        /// <summary>
        /// Drops the piece after the final ';', which holds no value.
        /// </summary>
        private List<string> ParseTheValues(string response)
        {
            List<String> listOfLimitsAndRefValues = response.Split(';').ToList();
            listOfLimitsAndRefValues.RemoveAt(listOfLimitsAndRefValues.Count - 1);

            return listOfLimitsAndRefValues;
        }

        /// <summary>
        /// Polls Comm every 50 ms and appends each chunk. It stops when the latest chunk contains
        /// expectedWord or after numberOfAttempts empty reads in total, because idle is never reset
        /// by arriving data. With 10 attempts, silence ends the wait after about 500 ms of
        /// sleeping. A timeout still returns whatever arrived, and the parsers then reject it.
        /// </summary>
        private string WaitForResponse(string expectedWord = "\r\n", int numberOfAttempts = 10)
        {
            string response = "";

            int idle = 0;
            StringBuilder receivedMessage = new StringBuilder();
            do
            {
                System.Threading.Thread.Sleep(50);
                response = Comm.primi();
                receivedMessage.Append(response);                

                if (response == "")
                {
                    idle++;
                }
            } while (!(response.Contains(expectedWord)) && idle < numberOfAttempts);

            return receivedMessage.ToString();
        }        
    }
}
