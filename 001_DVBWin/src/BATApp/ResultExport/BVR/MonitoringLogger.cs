/*
 * Builds a list of timestamped, localized monitoring messages. Each message is stored as the raw
 * bytes of its characters, two bytes per char, and ReadLogger turns them back into strings. Each
 * constructor seeds the list for one situation: all cells not responding, a whole-bus
 * communication error, cable and communication faults found during a scan, or a start or stop
 * command. The per-cell constructor puts cell n at index n-1. Module_responsive and the two Delete
 * methods rely on that layout and blank entries to null without shifting the others.
 * DeleteNullResponses then compacts the list, after which positions no longer match cell numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRINIA.Aplikacija.BATApp.TestPlan;

namespace ZALRINIA.Aplikacija.BATApp.ResultExport.BVR
{
    public class MonitoringLogger
    {
        /// <summary>
        /// Call DeleteNullResponses before ReadLogger, because entries may be null between a
        /// blanking call and compaction, and GetString reads each entry's length.
        /// </summary>
        public  List<byte[]> _logs = new List<byte[]>();
        /// <summary>
        /// Empty
        /// </summary>
        public MonitoringLogger()
        { 

        }

        /// <summary>
        /// Vseh je treba izpisati da se nic ne odzivajo #ob_startu
        /// </summary>
        /// <param name="_time"></param>
        /// <param name="_cell_number"></param>
        /// <param name="Scan_number"></param>
        public MonitoringLogger(DateTime _time, int _cell_number, int Scan_number)
        {
            // Adds one NotResponding entry per cell, numbered from 1, so index i holds cell i+1; a
            // count of 0 or less leaves the list empty.
            _logs = new List<byte[]>();
            for (int i = 0; i < _cell_number; i++)
            {
                AddNewLog(logType.NotResponding, _time, i + 1, Scan_number);
            }
        }

        /// <summary>
        /// Adds a single all-modules-not-responding entry with module number 0, appended to the
        /// list created by the field initializer.
        /// </summary>
        public MonitoringLogger(DateTime _time, int Scan_number)
        {
                AddNewLog(logType.CommunicationErrorAll, _time, 0, Scan_number);
        }

        /// <summary>
        /// Vstavi se en module, ki je povezan. Dobi se le en MonitoringLogger, saj naredi ta funkcija le enkrat, kjer pride do tezave
        /// #nato se vsakic zapisejo izkljuceni 
        /// </summary>
        /// <param name="_time"></param>
        /// <param name="Scan_number"></param>
        /// <param name="disconnected"></param>
        /// <param name="_disconnected_cell"></param>
        public MonitoringLogger(DateTime _time, int Scan_number, List<CellBVR> disconnected, CellBVR _disconnected_cell, int step)
        {
            _logs = new List<byte[]>();
            // A step of -1 means the scan runs toward lower cell numbers; any other value counts
            // as forward.
            bool forward = true;
            if (step == -1)
            {
                forward = false;
            }
            // The cell where communication failed, if any, is logged first.
            if (_disconnected_cell != null)
            {
                AddNewLog(logType.CommunicationError, _time, _disconnected_cell.Cell_number, Scan_number);
            }
            for (int i = 0; i < disconnected.Count; i++)
            {
                bool insert = true;
                // With a failing cell, only cells strictly beyond it in the scan direction are
                // logged; without one, every listed cell is logged. Example: failing cell 5,
                // scanning forward, with disconnected cells 3 and 7, logs cell 5's communication
                // error and then cell 7 only.
                if (_disconnected_cell != null)
                {
                    if(forward)
                    {
                        if(disconnected[i].Cell_number > _disconnected_cell.Cell_number)
                        {
                            insert = true;
                        }
                        else
                        {
                            insert = false;
                        }
                    }
                    else
                    {
                        if(disconnected[i].Cell_number < _disconnected_cell.Cell_number)
                        {
                            insert = true;
                        }
                        else
                        {
                            insert = false;
                        }
                    }
                   

                }
                if(insert)
                {
                    // Both terminals open is checked first, so it isn't reported as a single
                    // negative or positive fault; a cell with both terminals connected gets no
                    // entry.
                    if (disconnected[i].Connected_pos_terminal == false && disconnected[i].Connected_neg_terminal == false)
                    {
                        AddNewLog(logType.PosNegCableDisconnected, _time, disconnected[i].Cell_number, Scan_number);
                    }
                    else if (disconnected[i].Connected_neg_terminal == false)
                    {
                        AddNewLog(logType.NegCableDisconnected, _time, disconnected[i].Cell_number, Scan_number);
                    }
                    else if (disconnected[i].Connected_pos_terminal == false)
                    {
                        AddNewLog(logType.PosCableDisconnected, _time, disconnected[i].Cell_number, Scan_number);
                    }
                }
              
            }
        }

        /// <summary>
        /// #za splosno opcije:  start, stop
        /// </summary>
        /// <param name="_time"></param>
        /// <param name="command"></param>
        /// <param name="sample_rate"></param>
        public MonitoringLogger(DateTime _time, logType command, int sample_rate)
        {
            _logs = new List<byte[]>();
            // The sample rate travels through the module-number argument, and -1 as the scan
            // number drops the scan suffix.
            AddNewLog(command, _time, sample_rate, -1);    
        }

        /// <summary>
        /// funkcija, ki nastavi nick non-response sporocio v null, s cimer se to iz loga tudi odstrani
        /// predvidoma samo v primeru, ki ugotovi da je cell ziv
        /// </summary>
        /// <param name="cell_number"></param>
        public void Module_responsive(int cell_number)
        {
            // Nulling instead of removing keeps every other cell at its index; a cell_number
            // outside 1..Count throws ArgumentOutOfRangeException.
            _logs[cell_number - 1] = null;   
        }
        /// <summary>
        /// Blanks the entry at each non-null position whose active flag is false; active is indexed
        /// by list position, so it must cover every such position.
        /// </summary>
        public void DeleteInactiveCellsFromLog(List<bool> active)
        {
            List<int> _list_for_delete = new List<int>();
            foreach (byte[] _log in _logs.Where(b => b != null))
            {
                // IndexOf compares arrays by reference, and AddNewLog stores a separate array for
                // each entry, so this finds the entry's own position.
                int index = _logs.IndexOf(_log);
                if (!active[index])
                {
                   
                    _list_for_delete.Add(index);
                }
            }
            // Positions are collected first and blanked only after the enumeration over _logs
            // ends, so the list isn't changed while it is being enumerated; they are turned back
            // into 1-based numbers for Module_responsive.
            for (int i = 0; i < _list_for_delete.Count; i++)
            {
                int _number = _list_for_delete[i] + 1;
                Module_responsive(_number);
            }
        }

        /// <summary>
        /// Blanks every non-null entry at index 0 through disconnected_cell, that is cells 1 to
        /// disconnected_cell + 1 under the one-per-cell layout. Example: disconnected_cell 2 blanks
        /// indexes 0, 1 and 2.
        /// </summary>
        public void DeleteNoResponseCommunicationErrors(int disconnected_cell, int step)
        {
            List<int> _list_for_delete = new List<int>();
            foreach (byte[] _log in _logs.Where(b => b != null))
            {
                int index = _logs.IndexOf(_log);
                if (index <= disconnected_cell)
                {

                    _list_for_delete.Add(index);
                }
            }
            for (int i = 0; i < _list_for_delete.Count; i++ )
            {
                int _number = _list_for_delete[i] + 1;
                Module_responsive(_number);
            }
        }

        /// <summary>
        /// Izbrise NULL logge
        /// </summary>
        public void DeleteNullResponses()
        {
            // Compacts the list; afterwards Module_responsive would address shifted entries rather
            // than the intended cell numbers.
            _logs.RemoveAll(o => o == null);
        }

        /// <summary>
        /// Doda nov log v za to namenjen list, na katerem je nato vse operacije izvajal
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_time"></param>
        /// <param name="_module"></param>
        public void AddNewLog(logType _type, DateTime _time, int _module, int scanNumber)
        {
            // A NULL type produces an empty string, which is still stored as a zero-length entry.
            string log = GenerateLog(_type, _time, _module, scanNumber);
            _logs.Add(GetBytes(log));
        }

        /// <summary>
        /// Measurement variant: uses the full date-time text and puts the measurement text in place
        /// of the placeholder.
        /// </summary>
        public void AddNewLog(logType _type, DateTime _time, string _measurement)
        {
            string tmp = GenerateLog(_type, _time, _measurement);
            _logs.Add(GetBytes(tmp));
        }

        /// <summary>
        /// Returns entire logger file for easy read back
        /// </summary>
        /// <returns></returns>
        public List<string> ReadLogger()
        {
            // Decodes the entries in list order, so the output keeps insertion order.
            List<string> _result = new List<string>();
            for(int i = 0; i < _logs.Count; i++)
            {
               _result.Add(GetString(_logs[i]));
            }
            return _result;
        }

        /// <summary>
        /// Zgenerira String obliko izpisa
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_time"></param>
        /// <param name="_module"></param>
        /// <returns></returns>
        private string GenerateLog(logType _type, DateTime _time, int _module, int ScanNumber)
        {
            string result = "";
            if (_type != logType.NULL)
            {
                // Only the time of day is shown, as hh:mm:ss, so the date is dropped.
                result = _time.TimeOfDay.ToString(@"hh\:mm\:ss");
                switch (_type)
                {
                    case logType.NotResponding:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleNotResponding");
                        break;
                    case logType.Activated:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleActivated");
                        break;
                    case logType.Deactivated:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleDeactivated");
                        break;
                    case logType.Started:
                        // The module argument is read as a number of seconds here. Example: 90
                        // shows as 00:01:30 in the message.
                        TimeSpan _time_of_sample = new TimeSpan(0, 0, _module);
                        result += "\t" + DataSetExport.getLocalizableString("MonitoringStartedSampleRate").Replace(Resources.StringResources._XXX_, _time_of_sample.ToString(@"hh\:mm\:ss"));
                        break;
                    case logType.Stopped:
                        result += "\t" + DataSetExport.getLocalizableString("MonitoringStopped");
                        break;
                    case logType.StoppedCommunicationError:
                        result += "\t" + DataSetExport.getLocalizableString("BVSCommunicationErrorStopped");
                        break;
                    case logType.NegCableDisconnected:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleCheckNeg");
                        break;
                    case logType.PosNegCableDisconnected:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleCheckPosNeg");
                        break;
                    case logType.PosCableDisconnected:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleCheckPos");
                        break;
                    case logType.CommunicationError:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModuleCommunicationError");
                        break;
                    case logType.CommunicationErrorAll:
                        result += "\t" + DataSetExport.getLocalizableString("BVSModulesNotResponding");
                        break;


                    // Unlisted types leave just the timestamp, still followed by the scan suffix
                    // when a scan number is given.
                    default:
                        break;
                }
                // Replaces the localized MNumber text in the message with the module number;
                // messages that don't contain it are left unchanged.
                result = result.Replace(DataSetExport.getLocalizableString("MNumber"), _module.ToString());
                // -1 marks entries that carry no scan number, such as start and stop commands.
                if (ScanNumber != -1)
                {
                    result += " [" + DataSetExport.getLocalizableString("Scan") + ScanNumber + "]";
                }
            }
            return result;
        }

        private string GenerateLog(logType _type, DateTime _time, string _measurement)
        {
            string result = "";
            if (_type != logType.NULL)
            {
                // Unlike the module overload, this uses the full DateTime.ToString text, whose
                // format follows the current culture.
                result = _time.ToString();
                switch (_type)
                {

                    case logType.ActivatedMeasurement:
                        result += "\t" + DataSetExport.getLocalizableString("ScanningActivated");
                        break;
                    case logType.DeactivatedMeasurement:
                        result += "\t" + DataSetExport.getLocalizableString("ScanningDeactivated");
                        break;


                    default:
                        break;
                }
                // Here the placeholder comes from the resource property directly rather than
                // through getLocalizableString.
                result = result.Replace(Resources.StringResources.MNumber, _measurement);
            }
            return result;
        }

        /// <summary>
        /// Pomozne funkcije za pretvorbo string v byte array in nazaj
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private byte[] GetBytes(string str)
        {
            // Copies the chars' in-memory bytes, two per char, with no text encoding step;
            // GetString reverses this exactly.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }

        private string GetString(byte[] bytes)
        {
            // Length / sizeof(char) matches the two-bytes-per-char layout that GetBytes writes.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }
    }
}
