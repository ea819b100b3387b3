using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using ZALRINIA.Aplikacija.BATApp.ResultImport.BVS;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.BATApp.ResultExport;

namespace ZALRINIA.Aplikacija.BATApp.ResultImport
{

    public static class ImportBVSLog
    {
        /// <summary>
        /// Bytes in one cell block. The part of every record after the ambient bytes is cut into
        /// blocks of this size.
        /// </summary>
        public static int byte_size_data = 10;
        /// <summary>
        /// Offset where data starts in a record line: after the eight time characters and the
        /// separator byte at index 8.
        /// </summary>
        static int start_byte_data = 9;



        public static byte[] GetBytes(string str)
        {
            return Encoding.ASCII.GetBytes(str);
        }
        /// <summary>
        /// Dates and times are read only from the first eight characters, so data bytes above 127,
        /// which ASCII decodes as '?', do not affect parsing.
        /// </summary>
        public static string GetString(byte[] bytes)
        {
            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Rebuilds log lines when record data itself contains byte 10 and was cut there by the
        /// split. A piece starts a new line only if it looks like a date header (10 bytes,
        /// doublePoint-free, dash at 2 and 5) or a time header (doublePoint at 2, 5 and 8). Any
        /// other piece is appended to the line before it.
        /// </summary>
        public static List<List<Byte>> JoinIncomplete(List<Byte> list)
        {
            List<List<Byte>> listBytes = new List<List<Byte>>(); ;
            listBytes.Add(new List<Byte>());

            Byte doublePoint = (Byte)58;
            Byte dash = (Byte)45;

            List<List<Byte>> listBytes_copy = new List<List<Byte>>();//для хранения информативных строк - т.е. которые содержат только данные с датчиков AMB и SU
            // Pieces keep their trailing byte 10, so a date line "dd-MM-yy" with CR LF is exactly
            // 10 bytes. The last piece may be empty.
            List<byte[]> list2Split = Enumerable.ToList(SplitByDelimeter((byte)10, list.ToArray()));
            for (int i = 0; i < list2Split.Count; i++)
            {
                if (list2Split[i].Length == 10 && list2Split[i][2] == dash && list2Split[i][5] == dash)
                {
                    listBytes_copy.Add(Enumerable.ToList(list2Split[i]));
                }
                else if (list2Split[i].Length > 8)
                {
                    // Length above 8 is checked first so that index 8 exists.
                    if (list2Split[i][2] == doublePoint && list2Split[i][5] == doublePoint && list2Split[i][8] == doublePoint)
                    {
                        listBytes_copy.Add(Enumerable.ToList(list2Split[i]));
                    }
                    else
                    {
                        List<Byte> a = new List<Byte>();
                        // A leading fragment with nothing before it gets a line of its own instead
                        // of being lost.
                        if (listBytes_copy.Count == 0) listBytes_copy.Add(new List<Byte>());
                        a.AddRange(Enumerable.ToList(list2Split[i]));
                        listBytes_copy[listBytes_copy.Count - 1].AddRange(a);
                    }
                }
                else
                {
                    List<Byte> a = new List<Byte>();
                    if (listBytes_copy.Count == 0) listBytes_copy.Add(new List<Byte>());
                    a.AddRange(Enumerable.ToList(list2Split[i]));
                    listBytes_copy[listBytes_copy.Count - 1].AddRange(a);
                }
            }
            return listBytes_copy;
        }

        /// <summary>
        /// Precondition: theList holds at least one list, since pieces are appended to its last
        /// entry. Pieces of 3 bytes and the final piece are appended whole. A piece followed by a
        /// 3-byte piece has its last 3 bytes split off to open a new list. For example, 13 bytes
        /// followed by 3: the first 10 go to the current list, the last 3 start a new list, and the
        /// 3-byte piece then joins that new list.
        /// </summary>
        public static List<List<Byte>> SplitFunction(List<byte[]> list2Split, List<List<Byte>> theList)
        {
            List<List<Byte>> response = theList;
            for (int i = 0; i < list2Split.Count; i++)
            {
                if (list2Split[i].Length == 3 || i == list2Split.Count - 1)
                {
                    response[response.Count - 1].AddRange(Enumerable.ToList(list2Split[i]));
                    continue;
                }
                int deleteBytes = 3; //ы -  считаем, что мы отбрасываем 3 байта - 10 10 перенос строки
                if (i != list2Split.Count - 1)
                {
                    if (list2Split[i + 1].Length != 3)
                        deleteBytes = 0;
                }
                int realsize = list2Split[i].Length - deleteBytes;

                List<byte[]> a = Enumerable.ToList(list2Split[i].Split(realsize));

                response[response.Count - 1].AddRange(Enumerable.ToList(a[0]));
                if (deleteBytes == 3)
                    response.Add(Enumerable.ToList(a[1]));
            }
            return response;
        }

        /// <summary>
        /// Cuts into pieces of the given size, and the last piece may be shorter. The float
        /// division rounds the piece count up: 25 bytes with size 10 give 10, 10 and 5. Size must
        /// be positive.
        /// </summary>
        static IEnumerable<T[]> Split<T>(this T[] array, int size)
        {
            for (int i = 0; i < (float)array.Length / size; i++)
            {
                yield return array.Skip(i * size).Take(size).ToArray();
            }
        }

        /// <summary>
        /// Splits at the pair splitByte1 splitByte2 and drops the pair. A splitByte1 not followed
        /// by splitByte2 stays in the data. The remainder is always yielded, and it is empty if the
        /// buffer ends on the pair. A splitByte1 that is the very last byte is not included in it.
        /// </summary>
        public static IEnumerable<byte[]> SplitByDelimeters(byte splitByte1, byte splitByte2, byte[] buffer)
        {
            List<Byte> listBytes = new List<byte>();//создаем список байт
            bool SplitByte1 = false;//обозначаем, что мы не встретили поределенный байт

            foreach (Byte b in buffer)
            {
                if (!SplitByte1)
                {
                    if (b == splitByte1)
                        SplitByte1 = true;
                    else
                        listBytes.Add(b);
                }
                else
                {
                    if (b == splitByte2)
                    {
                        yield return (listBytes.ToArray());
                        SplitByte1 = false;
                        listBytes.Clear();
                    }
                    else
                    {
                        listBytes.Add(splitByte1);
                        // A repeated splitByte1 keeps the state pending, so the pair can still
                        // match at the second one.
                        SplitByte1 = b == splitByte1;
                        if (!SplitByte1) listBytes.Add(b);
                    }
                }

            }
            yield return listBytes.ToArray();
        }

        /// <summary>
        /// Splits after every splitByte1 and keeps it at the end of its piece. The remainder is
        /// always yielded, so a buffer ending with the delimiter gives a trailing empty piece.
        /// </summary>
        public static IEnumerable<byte[]> SplitByDelimeter(byte splitByte1, byte[] buffer)
        {
            List<Byte> listBytes = new List<byte>();//создаем список байт

            foreach (Byte b in buffer)
            {
                if (b == splitByte1)
                {
                    listBytes.Add(b);
                    yield return (listBytes.ToArray());
                    listBytes.Clear();
                }
                else
                {
                    listBytes.Add(b);
                }
            }

            yield return listBytes.ToArray();
        }

        /// <summary>
        /// Reads the records of the start date that lie strictly between the two times. Date lines
        /// are 10 bytes; other lines begin with "hh:mm:ss".
        /// </summary>
        public static List<TestBVR> DecryptDates(DateTime _startDateTime, DateTime _endDateTime, List<List<Byte>> lines, TestSettings _settings)
        {
            List<TestBVR> dateTests = new List<TestBVR>();
            DateTime DateTests = DateTime.MinValue;
            bool allowRecord = true;
            bool allowNote = true;
            // The date line still ends with CR LF, so the search text needs them too to match byte
            // for byte.
            string toCompare = _startDateTime.ToString("dd-MM-yy") + "\r\n";
            byte[] _seq = GetBytes(toCompare);
            int iIndex = lines.FindIndex(o => o.SequenceEqual(_seq));
            // Lines before the start date's header are dropped. If the header is not found,
            // FindIndex gives -1, Skip keeps every line, and DateTests stays MinValue until the
            // first date line.
            lines = Enumerable.Skip(lines, iIndex).ToList();
            foreach (List<Byte> l in lines)
            {
                if (l.Count == 10)
                {
                    string time = GetString(l.ToArray());
                    int day = Convert.ToInt32(time.Substring(0, 2));
                    int month = Convert.ToInt32(time.Substring(3, 2));
                    // A two-digit year is read as 20yy.
                    int year = 2000 + Convert.ToInt32(time.Substring(6, 2));
                    DateTests = new DateTime(year, month, day, 0, 0, 0);

                    // allowRecord is never set back, so once another date appears no later record
                    // is read, even under a repeated start date.
                    if (DateTests.Date != _startDateTime.Date)
                        allowRecord = false;
                }
                else
                {
                    allowNote = true;
                    if (allowRecord)
                    {
                        List<Byte> testTime_byte = new List<Byte>();
                        string time = GetString(l.ToArray());
                        testTime_byte = l.GetRange(start_byte_data, l.Count - start_byte_data);

                        // If the time cannot be parsed, allowNote stays true and the record is
                        // kept with the previous timestamp.
                        try
                        {
                            int hours = Convert.ToInt32(time.Substring(0, 2));
                            int minutes = Convert.ToInt32(time.Substring(3, 2));
                            int seconds = Convert.ToInt32(time.Substring(6, 2));
                            DateTests = new DateTime(DateTests.Year, DateTests.Month, DateTests.Day, hours, minutes, seconds);

                            if (DateTests <= _startDateTime || DateTests >= _endDateTime)
                                allowNote = false;
                            else
                                allowNote = true;
                        }
                        catch
                        {

                        }

                        if (allowNote)
                        {
                            Byte[] arr = testTime_byte.ToArray();
                            TestBVR test = new TestBVR(0, 0, 0, _settings.Module_number);

                            // The first nine data bytes hold four ambient readings, each with its
                            // integer byte second and its tenths byte first. Byte 8 is not read.
                            Byte[] amb = new Byte[9];
                            Array.Copy(arr, 0, amb, 0, amb.Length);

                            // With fewer than nine data bytes the size is negative and the
                            // allocation throws.
                            Byte[] su = new Byte[arr.Length - 9];
                            Array.Copy(arr, 9, su, 0, su.Length);

                            // A reading of exactly -99.9 is replaced by
                            // Settings2.Default.DefaultCellValue.
                            double compare = -99.9;
                            double Ambient_temperature1 = getValueSUByteAMB(amb[1], amb[0]);
                            double Ambient_temperature2 = getValueSUByteAMB(amb[3], amb[2]);
                            double Ambient_temperature3 = getValueSUByteAMB(amb[5], amb[4]);
                            double Ambient_temperature4 = getValueSUByteAMB(amb[7], amb[6]);
                            if (Ambient_temperature1 == compare)
                                Ambient_temperature1 = Settings2.Default.DefaultCellValue;
                            if (Ambient_temperature2 == compare)
                                Ambient_temperature2 = Settings2.Default.DefaultCellValue;
                            if (Ambient_temperature3 == compare)
                                Ambient_temperature3 = Settings2.Default.DefaultCellValue;
                            if (Ambient_temperature4 == compare)
                                Ambient_temperature4 = Settings2.Default.DefaultCellValue;

                            test.AmbientTemp.Ambient_temperature1 = Ambient_temperature1;
                            test.AmbientTemp.Ambient_temperature2 = Ambient_temperature2;
                            test.AmbientTemp.Ambient_temperature3 = Ambient_temperature3;
                            test.AmbientTemp.Ambient_temperature4 = Ambient_temperature4;

                            // In each 10-byte block, the first byte minus 4 is the 1-based cell
                            // number, followed by voltage (3 bytes), inter (3) and temperature
                            // (2). A shorter trailing block is skipped, and a block whose cell
                            // number falls outside 1..Module_number is left out. Cells with no
                            // block keep whatever the new TestBVR holds.
                            foreach (byte[] subArray in Enumerable.ToList(su.Split(ImportBVSLog.byte_size_data)))
                            {
                                //defining value
                                if (subArray.Length == ImportBVSLog.byte_size_data)
                                {
                                    int cellNumber = 0;
                                    double voltage = Double.NegativeInfinity;
                                    double inter = Double.NegativeInfinity;
                                    double temperature = Double.NegativeInfinity;
                                    if (subArray.Length >= 0)
                                        cellNumber = subArray[0] - 4;
                                    if (cellNumber > 0 && cellNumber <= _settings.Module_number)
                                    {
                                        if (subArray.Length >= 3)
                                            voltage = getValueSUByte(subArray[1], subArray[2], subArray[3]);
                                        if (subArray.Length >= 7)
                                            inter = getValueSUByte(subArray[4], subArray[5], subArray[6]);
                                        if (subArray.Length >= 9)
                                            temperature = getValueSUByte(subArray[7], subArray[8], 0);

                                        test.Cells[cellNumber - 1].Cell_voltage = voltage;
                                        // Temperature and its time are stored only when
                                        // Temperature_bvs is set.
                                        if (_settings.Temperature_bvs)
                                        {
                                            test.Cells[cellNumber - 1].Cell_temperature = temperature;
                                        }
                                        test.Cells[cellNumber - 1].Cell_inter_voltage = inter;
                                        test.Cells[cellNumber - 1].Time_voltage = DateTests;
                                        test.Cells[cellNumber - 1].Time_inter_voltage = DateTests;
                                        if (_settings.Temperature_bvs)
                                        {
                                            test.Cells[cellNumber - 1].Time_temperature = DateTests;
                                        }
                                    }
                                }
                            }
                            dateTests.Add(test);
                        }
                    }
                }
            }

            return dateTests;
        }

        /// <summary>
        /// Each date line that follows a record line closes the last scan at that record. Each date
        /// line followed by a record line opens a new scan there. The last record line in the file
        /// closes the final scan.
        /// </summary>
        public static List<LogScan> DecryptLogTimes(List<List<Byte>> lines)
        {
            List<LogScan> LogScans = new List<LogScan>();
            DateTime DateTests = DateTime.MinValue;

            for (int i = 0; i < lines.Count; i++)
            {
                List<Byte> l = lines[i];
                if (l.Count == 10)
                {
                    string time = GetString(l.ToArray());
                    int day = Convert.ToInt32(time.Substring(0, 2));
                    int month = Convert.ToInt32(time.Substring(3, 2));
                    int year = 2000 + Convert.ToInt32(time.Substring(6, 2));
                    DateTime previousDate = DateTests;
                    DateTests = new DateTime(year, month, day, 0, 0, 0);

                    //нашли, что этот тест записан на компьютере не позднее, чем от даты (если в одном файле несколько тестов)
                    if (i > 0 && LogScans.Count > 0 && lines[i - 1].Count > 10)
                    {
                        // This parse is outside the try, so a record before a date line whose time
                        // cannot be read throws.
                        string previous_time = GetString(lines[i - 1].ToArray());
                        int pr_hours = Convert.ToInt32(previous_time.Substring(0, 2));
                        int pr_minutes = Convert.ToInt32(previous_time.Substring(3, 2));
                        int pr_seconds = Convert.ToInt32(previous_time.Substring(6, 2));
                        // Uses the date in force before this date line, since the previous record
                        // belongs to it.
                        DateTime previousEnd = new DateTime(previousDate.Year, previousDate.Month, previousDate.Day, pr_hours, pr_minutes, pr_seconds);

                        LogScans[LogScans.Count - 1].End_time = previousEnd;
                        LogScans[LogScans.Count - 1].End_line = i - 1;
                    }

                    if (i < lines.Count - 1)
                    {
                        int ii = i + 1;//следующая строка после даты - про нашлась дата, запись тестов начинается в этот день
                        if (lines[ii].Count > 10)
                        {
                            string time2 = GetString(lines[ii].ToArray());
                            // If the first time cannot be parsed, no scan is opened and those
                            // records are never read.
                            try
                            {
                                int hours = Convert.ToInt32(time2.Substring(0, 2));
                                int minutes = Convert.ToInt32(time2.Substring(3, 2));
                                int seconds = Convert.ToInt32(time2.Substring(6, 2));
                                DateTests = new DateTime(DateTests.Year, DateTests.Month, DateTests.Day, hours, minutes, seconds);

                                LogScan scan = new LogScan();
                                scan.Start_time = DateTests;
                                scan.StartLine = ii;
                                LogScans.Add(scan);

                            }
                            catch
                            {

                            }



                        }
                    }
                }
            }

            if (LogScans.Count > 0)
            {
                for (int i = lines.Count - 1; i >= 0; i--)
                {
                    List<Byte> l = lines[i];
                    if (l.Count > 10)
                    {
                        string time = GetString(l.ToArray());
                        int hours = Convert.ToInt32(time.Substring(0, 2));
                        int minutes = Convert.ToInt32(time.Substring(3, 2));
                        int seconds = Convert.ToInt32(time.Substring(6, 2));
                        // Takes the date of the last date line in the file.
                        DateTests = new DateTime(DateTests.Year, DateTests.Month, DateTests.Day, hours, minutes, seconds);

                        LogScans[LogScans.Count - 1].End_time = DateTests;
                        LogScans[LogScans.Count - 1].End_line = i;
                        break;
                    }
                }
            }

            return LogScans;
        }

        /// <summary>
        /// Reads StartLine..End_line inclusive, as DecryptLogTimes sets them, so every line in
        /// range must be a record line; one shorter than 9 bytes makes GetRange throw. All times
        /// take the scan's start date.
        /// </summary>
        public static List<TestBVR> DecryptDates(List<List<Byte>> lines, TestSettings _settings, List<LogScan> _logInfos)
        {
            List<TestBVR> dateTests = new List<TestBVR>();

            foreach (LogScan info in _logInfos)
            {
                for (int i = info.StartLine; i <= info.End_line; i++)
                {
                    List<Byte> l = lines[i];
                    string time = GetString(l.ToArray());
                    List<Byte> testTime_byte = new List<Byte>();

                    testTime_byte = l.GetRange(start_byte_data, l.Count - start_byte_data);

                    int hours = Convert.ToInt32(time.Substring(0, 2));
                    int minutes = Convert.ToInt32(time.Substring(3, 2));
                    int seconds = Convert.ToInt32(time.Substring(6, 2));
                    DateTime DateTests = new DateTime(info.Start_time.Year, info.Start_time.Month, info.Start_time.Day, hours, minutes, seconds);

                    Byte[] arr = testTime_byte.ToArray();
                    TestBVR test = new TestBVR(0, 0, 0, _settings.Module_number);

                    Byte[] amb = new Byte[9];
                    Array.Copy(arr, 0, amb, 0, amb.Length);

                    Byte[] su = new Byte[arr.Length - 9];
                    Array.Copy(arr, 9, su, 0, su.Length);

                    double compare = -99.9;
                    double Ambient_temperature1 = getValueSUByteAMB(amb[1], amb[0]);
                    double Ambient_temperature2 = getValueSUByteAMB(amb[3], amb[2]);
                    double Ambient_temperature3 = getValueSUByteAMB(amb[5], amb[4]);
                    double Ambient_temperature4 = getValueSUByteAMB(amb[7], amb[6]);
                    if (Ambient_temperature1 == compare)
                        Ambient_temperature1 = Settings2.Default.DefaultCellValue;
                    if (Ambient_temperature2 == compare)
                        Ambient_temperature2 = Settings2.Default.DefaultCellValue;
                    if (Ambient_temperature3 == compare)
                        Ambient_temperature3 = Settings2.Default.DefaultCellValue;
                    if (Ambient_temperature4 == compare)
                        Ambient_temperature4 = Settings2.Default.DefaultCellValue;

                    test.AmbientTemp.Ambient_temperature1 = Ambient_temperature1;
                    test.AmbientTemp.Ambient_temperature2 = Ambient_temperature2;
                    test.AmbientTemp.Ambient_temperature3 = Ambient_temperature3;
                    test.AmbientTemp.Ambient_temperature4 = Ambient_temperature4;
                    // The ambient readings also get the record's timestamp.
                    test.AmbientTemp.Time_ambient_temperature = DateTests;

                    // Same block layout and cell-number range as the other overload.
                    foreach (byte[] subArray in Enumerable.ToList(su.Split(ImportBVSLog.byte_size_data)))
                    {
                        //defining value
                        if (subArray.Length == ImportBVSLog.byte_size_data)
                        {
                            int cellNumber = 0;
                            double voltage = Double.NegativeInfinity;
                            double inter = Double.NegativeInfinity;
                            double temperature = Double.NegativeInfinity;
                            if (subArray.Length >= 0)
                                cellNumber = subArray[0] - 4;

                            if (cellNumber > 0 && cellNumber <= _settings.Module_number)
                            {
                                if (subArray.Length >= 3)
                                    voltage = getValueSUByte(subArray[1], subArray[2], subArray[3]);
                                if (subArray.Length >= 7)
                                    inter = getValueSUByte(subArray[4], subArray[5], subArray[6]);
                                if (subArray.Length >= 9)
                                    temperature = getValueSUByte(subArray[7], subArray[8], 0);

                                test.Cells[cellNumber - 1].Cell_voltage = voltage;
                                if (_settings.Temperature_bvs)
                                {
                                    test.Cells[cellNumber - 1].Cell_temperature = temperature;
                                }
                                test.Cells[cellNumber - 1].Cell_inter_voltage = inter;
                                test.Cells[cellNumber - 1].Time_voltage = DateTests;
                                test.Cells[cellNumber - 1].Time_inter_voltage = DateTests;
                                if (_settings.Temperature_bvs)
                                {
                                    test.Cells[cellNumber - 1].Time_temperature = DateTests;
                                }
                            }

                        }
                    }
                    dateTests.Add(test);
                }
            }

            return dateTests;
        }

        /// <summary>
        /// b1 is a signed integer part and b2 is tenths; the sign of b1 applies to the whole value,
        /// and zero counts as positive. Examples: b1 = 0xFB (-5), b2 = 3 gives -5.3; b1 = 25, b2 =
        /// 7 gives 25.7.
        /// </summary>
        public static double getValueSUByteAMB(byte b1, byte b2)
        {
            int first = (SByte)b1;
            int second = (int)b2;
            int sign = Math.Sign(first);
            if (sign == 0)
            {
                sign = 1;
            }
            double value = sign * (Math.Abs(first) + second * 0.1);
            return value;
        }

        /// <summary>
        /// b1 is a signed integer part, b2 hundredths and b3 ten-thousandths; the sign of b1
        /// applies to the whole value. Examples: 3, 45, 67 gives 3.4567; 0xFE (-2), 50, 0 gives
        /// -2.5. Temperature passes 0 for b3, so it keeps two decimals.
        /// </summary>
        public static double getValueSUByte(byte b1, byte b2, byte b3)
        {
            int first = (SByte)b1;
            int second = (int)b2;
            int third = (int)b3;
            int sign = Math.Sign(first);
            if (sign == 0)
            {
                sign = 1;
            }
            double value = sign * (Math.Abs(first) + second * 0.01 + third * 0.0001);
            return value;
        }



    }
}
