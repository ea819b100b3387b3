/*
 * Builds monitoring log lines for cell modules and keeps each one as a byte array in a shared list
 * that callers read back as text. The constructors seed that list for one situation each: modules
 * not responding, a communication error for all modules, disconnected cable terminals, or a
 * scanner start or stop. Entries are mostly addressed by position, so position i stands for cell i
 * + 1. Clearing methods replace entries with null so later positions keep their meaning, and
 * DeleteNullResponses must run afterwards to compact the list. Text becomes bytes through GetBytes
 * and is turned back into text by GetString in ReadLogger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLayer.Database.ResultExport.Resources;

namespace ZALRINIA.CommonLayer.ResultExport.BVR
{
    public class MonitoringLogger
    {

        /// <summary>
        /// Shared by every constructor and method; entries may be null between a clearing call and
        /// DeleteNullResponses.
        /// </summary>
        public List<byte[]> _logs = new List<byte[]>();
        
        public MonitoringLogger()
        {
        }

        /// <summary>
        /// for module not responding cases
        /// </summary>
        public MonitoringLogger(DateTime _time, Int32 _cell_number,Int32 Scan_number)
        {

            _logs = new List<byte[]>();

            for (Int32 i = 0; i < _cell_number; i++)
            {
                // Adds one entry per cell in cell order, so position i holds cell i + 1;
                // Module_responsive and the Delete methods rely on this mapping.
                AddNewLog(logType.NotResponding, _time, i + 1,Scan_number);
            }

        }

        /// <summary>
        /// for CAN connection errors
        /// </summary>
        public MonitoringLogger(DateTime _time,Int32 Scan_number)
        {
                // Module number 0 stands for all modules here; the list comes from the field
                // initializer.
                AddNewLog(logType.CommunicationErrorAll, _time, 0, Scan_number);
        }

        /// <summary>
        /// this constructor accepts the CellBVR's list of all disconnected cells and the first disconnected cell if any
        /// </summary>
        public MonitoringLogger(DateTime _time,Int32 Scan_number, List<CellBVR> disconnected,CellBVR _disconnected_cell,Int32 step)
        {
            _logs = new List<byte[]>();

            // A step of -1 selects descending cell order, and any other value selects ascending.
            Boolean order_checker = true;//true for ascending,false for descending

            if (step == -1)
                order_checker = false;

            // When a first disconnected cell is given, its communication error goes first, before
            // any cable entries.
            if (_disconnected_cell != null)
                AddNewLog(logType.CommunicationError, _time, _disconnected_cell.Cell_number, Scan_number);


            for (Int32 i = 0; i < disconnected.Count; i++)
            {
                Boolean add_to_log = true;

                // Only cells beyond the first disconnected cell in scan order get cable entries.
                // With cell 3 as the first, step 1 and disconnected cells 2, 3 and 5, only cell 5
                // is logged; with step -1, only cell 2 is logged. With no first cell, every listed
                // cell qualifies.
                if (_disconnected_cell != null)//cell order(disconnected_id,cell number)
                {
                    if (order_checker == true)
                    {
                        if (disconnected[i].Cell_number > _disconnected_cell.Cell_number)//1-n
                            add_to_log = true;
                        else
                            add_to_log = false;
                    }
                    else
                    {
                        if (disconnected[i].Cell_number < _disconnected_cell.Cell_number)//n-1
                            add_to_log = true;
                        else
                            add_to_log = false;
                    }
                }

                if (add_to_log)
                { 
                    // The both-terminals case must be tested first, or it would be reported as a
                    // single terminal. A cell with both terminals connected adds no entry.
                    if (!disconnected[i].Connected_pos_terminal && !disconnected[i].Connected_neg_terminal)
                        AddNewLog(logType.PosNegCableDisconnected, _time, disconnected[i].Cell_number, Scan_number);
                    else if (!disconnected[i].Connected_neg_terminal)
                        AddNewLog(logType.NegCableDisconnected, _time, disconnected[i].Cell_number, Scan_number);
                    else if (!disconnected[i].Connected_pos_terminal)
                        AddNewLog(logType.PosCableDisconnected, _time, disconnected[i].Cell_number, Scan_number);    
                }


            }
        }

        /// <summary>
        /// this constructor accepts the starting/stopping time of the scanner, the log type (start,stop) and the sample rate
        /// </summary>
        public MonitoringLogger(DateTime _time,logType command, Int32 sample_rate)
        {
            _logs = new List<byte[]>();

            // The sample rate travels in the module argument and becomes seconds in GenerateLog;
            // scan number -1 leaves out the scan suffix.
            AddNewLog(command, _time, sample_rate, -1);
        }

        /// <summary>
        /// reverts back "not responding" error logs when modules become responsive again
        /// </summary>
        public void Module_responsive(Int32 cell_number)
        {
            // Sets the slot to null instead of removing it, so the positions of the other cells
            // stay the same until DeleteNullResponses runs.
            _logs[cell_number-1] = null;
               
        }

        /// <summary>
        /// clears the log entries of all inactive cells in the monitoring log
        /// </summary>
        public void DeleteInactiveCellsFromLog(List<Boolean> active)
        {
            //"not responding" errors are replaced with NULL logs
            //Thus we don't loop throughout the entire NULL logs

            List<Int32> not_active_cells = new List<Int32>();


            // Indexes are gathered first and cleared afterwards, so the list is not changed while
            // the query is still enumerating it. IndexOf matches by array reference and finds the
            // slot of this exact entry. The active list needs an entry for each such position.
            foreach (byte[] b in _logs.Where(p => p != null))
            {
                Int32 index = _logs.IndexOf(b);
                if (!active[index])
                    not_active_cells.Add(index);   
            }

            for (Int32 c = 0; c < not_active_cells.Count; c++)
            {
                Int32 cell_no = not_active_cells[c] + 1;
                // Converts the zero-based position back to the one-based cell number that
                // Module_responsive expects.
                Module_responsive(cell_no);
            }


        }

        /// <summary>
        /// clears the log entries up to and including the given disconnected cell position
        /// </summary>
        public void DeleteNoResponseCommunicationErrors(Int32 disconnected_cell,Int32 step)
        {
            //"not responding" errors are replaced with NULL logs
            //Thus we don't loop throughout the entire NULL logs

            List<Int32> not_active_cells=new List<Int32>();

            foreach (byte[] b in _logs.Where(p => p != null))
            {
                Int32 index = _logs.IndexOf(b);
                // Compares zero-based positions, so disconnected_cell 2 clears positions 0 to 2,
                // which are cells 1 to 3.
                if (index <= disconnected_cell)
                    not_active_cells.Add(index);
            }

            for (Int32 c = 0; c < not_active_cells.Count; c++)
            {
                Int32 cell_no = not_active_cells[c] + 1;
                Module_responsive(cell_no);
            }
        }

        /// <summary>
        /// removes all null elements in the log collection
        /// </summary>
        public void DeleteNullResponses()
        {
            // Compacts the list after the clearing methods. After this, positions no longer match
            // cell numbers.
            _logs.RemoveAll(o => o == null);
        }

        /// <summary>
        /// Adds a new log entry to the collection
        /// </summary>
        public void AddNewLog(logType _type, DateTime _time,Int32 _module,Int32 scanNumber)
        {
            // Builds the text first, then stores it as UTF-16 bytes.
            String str1 = GenerateLog(_type, _time, _module,scanNumber);
            
            
            _logs.Add(GetBytes(str1));
                
        }


        /// <summary>
        /// Used for scanning activation lines. Here the placeholder takes a caller-given
        /// measurement string, and no scan suffix is added.
        /// </summary>
        public void AddNewLog(logType _type, DateTime _time, String _measurement)
        {
                String str = GenerateLog(_type, _time, _measurement);
                _logs.Add(GetBytes(str));

        }


        /// <summary>
        /// Decodes each stored entry in list order back into its text.
        /// </summary>
        public List<String> ReadLogger()
        {

            List<String> _result = new List<String>();

            for (int l = 0; l < _logs.Count; l++)
                _result.Add(GetString(_logs[l]));

            return _result;

        }

        private String GenerateLog(logType _type, DateTime _time, Int32 _module,Int32 ScanNumber)
        {

            String log_str = "";
            
            // A NULL type skips all formatting and returns an empty string, which is stored as a
            // zero-length array.
            if (_type != logType.NULL)
            {
                // Only the time of day is kept, for example 14:05:09; the date is dropped.
                log_str = _time.TimeOfDay.ToString(@"hh\:mm\:ss");
                    
                switch (_type)
                    {
                        case logType.NotResponding:
                            log_str += "\t" + StringResources.BVSModuleNotResponding;
                            break;
                        case logType.Activated:
                            log_str += "\t" + StringResources.BVSModuleActivated;
                            break;
                        case logType.Deactivated:
                            log_str += "\t" + StringResources.BVSModuleDeactivated;
                            break;
                        case logType.Started:
                            // Treats the module argument as seconds. A sample rate of 90 gives
                            // 00:01:30 in place of the placeholder.
                            TimeSpan s  = new TimeSpan(0, 0, _module);
                            
                            log_str += "\t" + StringResources.MonitoringStartedSampleRate.Replace(StringResources._XXX_, s.ToString(@"hh\:mm\:ss"));
                            break;
                        case logType.Stopped:
                            log_str += "\t" + StringResources.MonitoringStopped;
                            break;
                        case logType.StoppedCommunicationError:
                            log_str += "\t" + StringResources.BVSCommunicationErrorStopped;
                            break;
                        case logType.NegCableDisconnected:
                            log_str += "\t" + StringResources.BVSModuleCheckNeg;
                            break;
                        case logType.PosNegCableDisconnected:
                            log_str += "\t" + StringResources.BVSModuleCheckPosNeg;
                            break;
                        case logType.PosCableDisconnected:
                            log_str += "\t" + StringResources.BVSModuleCheckPos;
                            break;
                        case logType.CommunicationError:
                            log_str += "\t" + StringResources.BVSModuleCommunicationError;
                            break;
                        case logType.CommunicationErrorAll:
                            log_str += "\t" + StringResources.BVSModulesNotResponding;
                            break;
                    }

                       // Put after the switch, so the module-number placeholder is replaced in
                       // whichever message was chosen.
                       log_str = log_str.Replace(StringResources.MNumber, _module.ToString());
                        // Adds the scan suffix unless the scan number is -1, as it is for start
                        // and stop entries.
                        if (ScanNumber != -1)
                            log_str += " [" + StringResources.Scan + ScanNumber + "]";

  
            }

            return log_str;
        }

        private String GenerateLog(logType _type, DateTime _time, String _measurement)
        {

            String log_str = "";

            if (_type != logType.NULL)
            {
                // Unlike the other overload, uses the full date and time in the current culture's
                // default format.
                log_str = _time.ToString();

                switch (_type)
                {
                    case logType.ActivatedMeasurement:
                        log_str += "\t" + StringResources.ScanningActivated;
                        break;
                    case logType.DeactivatedMeasurement:
                        log_str += "\t" + StringResources.ScanningDeactivated;
                        break;             
                }

                // Puts the measurement text in place of the same placeholder used for module
                // numbers.
                log_str = log_str.Replace(StringResources.MNumber, _measurement);

            }

            return log_str;
        }
       
        private byte[] GetBytes(String str)
        {
            // Two bytes per UTF-16 character, so "ab" gives four bytes, copied in the machine's
            // native byte order.
            byte[] bytes = new byte[str.Length*2];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        
            return bytes;
        }

        /// <summary>
        /// retrives the original string which was converted into a byte value
        /// </summary>
        private String GetString(byte[] bytes)
        {
            // Reverses GetBytes by reading each pair of bytes as one character.
            char[] chars = new char[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        
            return new string(chars); 
        }

    }
}
