/*
 * Discovers measuring instruments attached over serial channels or Bluetooth. It identifies each
 * one by sending the RGF command, splitting the reply on underscores and creating the matching
 * Uredjaj subclass from the reply's type field. Identification rows share one layout, {type,
 * version, two firmware fields, parity, baud rate}, which the Nadji… factory methods turn into
 * DeviceInfo objects through a switch on the type. Static lists hold the state shared by every
 * instance: the channels from the last scan, a per-channel in-use flag and the last identification
 * rows. A discovery call must fill list_komunikacija before OtvoriKomunikaciju(id) binds an
 * instance to one of its channels, and ZatvoriKomunikaciju clears the in-use flag so a later scan
 * probes that channel again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRINIA.Komunikacija;
using System.Threading;
using InTheHand.Net.Sockets;
using ZALRINIA.BLL.Resources;
using ZALRINIA.BLL.Uredjaji.Demo;


namespace ZALRINIA.BLL.Uredjaji
{
    /// <summary>
    /// Base type for every instrument; an instance talks through either a serial channel in comm or
    /// a Bluetooth link, and Reconnect prefers the serial one when both are set.
    /// </summary>
    public class Uredjaj
    {

        

        private TipUredjaja _tip;

        /// <summary>
        /// Snapshot of Komunikacija.ListKomunikacija taken by the last IdentifikujModele call; its
        /// positions are the ones recorded with setInstance and used to index open_connections.
        /// </summary>
        private static List<Komunikacija.Komunikacija> _allCommunications;
        /// <summary>
        /// Serial channel bound by OtvoriKomunikaciju or OtvoriDemoKomunikaciju and null until
        /// then; Reconnect and CheckDeviceCommunication use that null to tell a serial device from
        /// a Bluetooth one.
        /// </summary>
        private Komunikacija.Komunikacija comm;
        /// <summary>
        /// Static, so shared by all devices: it holds the instance number of the channel most
        /// recently opened or closed, not a per-device value.
        /// </summary>
        private static int COMM_ID = 0;
        private KomunikacijaBluetooth _bluetoothComm = null;

        public bool BluetoothFlag { get; set; }
        /// <summary>
        /// Index of the device in the discovery list it came from; ConnectBluetooth passes it to
        /// Connect, so it only has meaning with the KomunikacijaBluetooth that produced that list.
        /// </summary>
        public int BluetoothID { get; set; }
        public TipUredjaja Tip
        {
            get { return _tip; }
            set { _tip = value; }
        }

        /// <summary>
        /// Serial-port data of a Phoenix-family device (see ComData); not set by this program's devices.
        /// </summary>
        public ComData ComData { get; set; }
        public bool HasAmbientalTemperature { get; set; }
        public bool HasCellTemperature { get; set; }
        public Komunikacija.Komunikacija Comm
        {
            get { return comm; }
        }

        public KomunikacijaBluetooth BluetoothCommunication
        {
            get { return _bluetoothComm; }
            set { _bluetoothComm = value; }
        }

        /// <summary>
        /// Identification rows from the last IdentifikujModele call, replaced by a new list at the
        /// start of each call.
        /// </summary>
        public static List<string[]> list = new List<string[]>();
        /// <summary>
        /// Channels indexed like the identification results, so OtvoriKomunikaciju(id) can pick the
        /// channel of the id-th discovered device; entries may be null padding.
        /// </summary>
        public static List<Komunikacija.Komunikacija> list_komunikacija = new List<Komunikacija.Komunikacija>();
        /// <summary>
        /// One flag per channel of the last scan; true marks a channel held by an opened device,
        /// which IdentifikujModele then does not re-probe.
        /// </summary>
        private static List<bool> open_connections = new List<bool>();
        

        protected const string CR_LF = "\r\n";
        /// <summary>
        /// Parity and baud rate used to open the channel; they default to 2 and 4800, are replaced
        /// from DeviceInfo in the constructor, and are changed by setBaudrate and
        /// setCheckParameterCombination during probing.
        /// </summary>
        protected byte parity = 2;
        protected uint _baudrate = 4800;
        

       
        /// <summary>
        /// Leaves the default 4800 baud and parity 2; used as a scratch instance by the factory
        /// methods and as the placeholder for channels already in use.
        /// </summary>
        public Uredjaj()
        {
            _tip = new TipUredjaja(new DeviceInfo());
        }


        public Uredjaj(DeviceInfo _deviceInfo)
        {
            
            _tip = new TipUredjaja(_deviceInfo);
            // Keeps the settings the device answered with during probing, so FTDIReconnect reopens
            // the channel at the same baud rate and parity.
            _baudrate = _deviceInfo._baudrateOpen;
            parity = _deviceInfo._parityOpen;
        }

        /// <summary>
        /// Writes a setting through DeviceSettings.Default; being static, it affects every device
        /// rather than one instance.
        /// </summary>
        public static void setIndiaVersion(bool india_version)
        {
            DeviceSettings.Default.IndiaVersion = india_version;
           
        }

        /// <summary>
        /// Probes serial channels with IdentifikujModele and turns each row into a device object.
        /// Each known type uses continue to skip the removal step. A non-empty unknown type records
        /// its row index for removal from list_komunikacija, while an empty type is skipped with no
        /// removal. Passing an already opened channel k makes its slot come back as a plain Uredjaj
        /// placeholder instead of being probed again.
        /// </summary>
        public static List<Uredjaj> NadjiKonektovaneUredjaje(Komunikacija.Komunikacija k, bool prespajanje, BaudrateType _bType = BaudrateType.all)
        {
            Uredjaj uredjaj_temp = new Uredjaj();
            List<Uredjaj> list_temp = new List<Uredjaj>();
            List<string[]> sss = new List<string[]>();
            sss = uredjaj_temp.IdentifikujModele(k, prespajanje,_bType);
            List<int> remove_comm = new List<int>();
            for (int i = 0; i < sss.Count; i++)
            {
                string devType = sss[i][0];
                string ver = sss[i][1];
                string fw = sss[i][2];
                string fw_version = sss[i][3];
                string p = sss[i][4];
                string b = sss[i][5];
                DeviceInfo _deviceInfo = new DeviceInfo(devType, ver, fw, fw_version, p, b);

                if (devType != "")
                {
                    switch ((string)devType)
                    {
                        case "BVR11":
                            list_temp.Add(new BVR11(_deviceInfo));
                            continue;

                        case "BVR":
                        case "BVR20":
                            list_temp.Add(new BVR(_deviceInfo));
                            continue;

                        case "BVR22":
                            list_temp.Add(new BVR22(_deviceInfo));
                            continue;

                        case "BVS":
                            list_temp.Add(new BVS(_deviceInfo));
                            continue;

                        case "BLU200":
                        case "BLU200A":
                            list_temp.Add(new BLU200A(_deviceInfo));
                            continue;

                        case "BLU100A":
                            list_temp.Add(new BLU100A(_deviceInfo));
                            continue;

                        case "BLU220T":
                            list_temp.Add(new BLU220T(_deviceInfo));
                            continue;
                            
                        case "BLU110T":
                            list_temp.Add(new BLU110T(_deviceInfo));
                            continue;

                        case "BLU360V":
                            list_temp.Add(new BLU360V(_deviceInfo));
                            continue;

                        case "BLU340A":
                            list_temp.Add(new BLU340A(_deviceInfo));
                            continue;

                        case "BLU100K":
                            list_temp.Add(new BLU100K(_deviceInfo));
                            continue;

                        case "BLU50K":
                            list_temp.Add(new BLU50K(_deviceInfo));
                            continue;

                        case "BL":
                            // BL is the placeholder row for a channel already in use; it yields a
                            // bare Uredjaj with an empty DeviceInfo and default serial settings.
                            list_temp.Add(new Uredjaj());
                            continue;

                        case "IBAR":
                            list_temp.Add(new IBAR(_deviceInfo));
                            continue;
                    }
                    remove_comm.Add(i);
                }
            }
            // Removes from the highest index down so that each RemoveAt does not shift the
            // positions still waiting to be removed; the row index is used as the channel index.
            for (int i = remove_comm.Count - 1; i >= 0; i--)
            {
                
                list_komunikacija.RemoveAt(remove_comm[i]);
            }
            return list_temp;
        }

        /// <summary>
        /// Same type mapping as NadjiKonektovaneUredjaje, but for the single channel passed in and
        /// probed by IdentifikujModelBLUNAstavak; there is no IBAR case, so an IBAR reply counts as
        /// unknown.
        /// </summary>
        public static List<Uredjaj> NadjiKonektovanUredjajBLUNastavak(Komunikacija.Komunikacija commucation, bool prespajanje, BaudrateType _bType = BaudrateType.all)
        {
            Uredjaj uredjaj_temp = new Uredjaj();
            List<Uredjaj> list_temp = new List<Uredjaj>();
            List<string[]> sss = new List<string[]>();
            sss = uredjaj_temp.IdentifikujModelBLUNAstavak(commucation, prespajanje, _bType);
            List<int> remove_comm = new List<int>();
            for (int i = 0; i < sss.Count; i++)
            {
                string devType = sss[i][0];
                string ver = sss[i][1];
                string fw = sss[i][2];
                string fw_version = sss[i][3];
                string p = sss[i][4];
                string b = sss[i][5];
                DeviceInfo _deviceInfo = new DeviceInfo(devType, ver, fw, fw_version, p, b);

                if (devType != "")
                {
                    switch ((string)devType)
                    {
                        case "BVR11":
                            list_temp.Add(new BVR11(_deviceInfo));
                            continue;

                        case "BVR":
                        case "BVR20":
                            list_temp.Add(new BVR(_deviceInfo));
                            continue;

                        case "BVR22":
                            list_temp.Add(new BVR22(_deviceInfo));
                            continue;


                        case "BVS":
                            list_temp.Add(new BVS(_deviceInfo));
                            continue;

                        case "BLU200":
                        case "BLU200A":
                            list_temp.Add(new BLU200A(_deviceInfo));
                            continue;

                        case "BLU100A":
                            list_temp.Add(new BLU100A(_deviceInfo));
                            continue;

                        case "BLU220T":
                            list_temp.Add(new BLU220T(_deviceInfo));
                            continue;

                        case "BLU110T":
                            list_temp.Add(new BLU110T(_deviceInfo));
                            continue;

                        case "BLU360V":
                            list_temp.Add(new BLU360V(_deviceInfo));
                            continue;

                        case "BLU340A":
                            list_temp.Add(new BLU340A(_deviceInfo));
                            continue;

                        case "BLU100K":
                            list_temp.Add(new BLU100K(_deviceInfo));
                            continue;

                        case "BLU50K":
                            list_temp.Add(new BLU50K(_deviceInfo));
                            continue;

                        case "BL":
                            list_temp.Add(new Uredjaj());
                            continue;
                    }
                    remove_comm.Add(i);
                }
            }
            // An unrecognised type removes the probed channel itself from list_komunikacija;
            // Remove takes the channel object rather than a position.
            for (int i = 0; i < remove_comm.Count; i++)
            {

                list_komunikacija.Remove(commucation);
            }
            list_temp.ForEach(x => x.BluetoothFlag = false); // Devices found over the serial link are not Bluetooth devices
            return list_temp;
        }


       /// <summary>
       /// Combines the devices found on the given serial channel with those found by Bluetooth
       /// discovery. Each source is wrapped in a catch that discards the error, so a failing source
       /// contributes an empty list instead of aborting the other.
       /// </summary>
       public static List<Uredjaj> Nadji_USB_Bluetooth_Uredjaje(Komunikacija.Komunikacija k, bool prespajanje, BaudrateType _bType = BaudrateType.all)
        {
            List<Uredjaj> lista = new List<Uredjaj>();
            List<Uredjaj> lista_b = new List<Uredjaj>();
            List<Uredjaj> lista_temp = new List<Uredjaj>();
            try
            {
                lista = NadjiKonektovanUredjajBLUNastavak(k, prespajanje, _bType);
            }catch{}

            try
            {
                lista_b = NadjiKonektovaneBluetoothUredjaje();
            }catch{}
            // A Bluetooth device whose serial number equals one found over the serial channel is
            // dropped, so an instrument reachable both ways is listed once, as its serial entry;
            // Union then puts the serial devices first.
            var serialNumbers = lista.Select(x => x.Tip.SerialNumber).ToList();
            lista_b = lista_b.Where(x => !serialNumbers.Contains(x.Tip.SerialNumber)).ToList();
            return lista.Union(lista_b).ToList();
        }

       /// <summary>
       /// Uses the serial channel when one is bound, otherwise the Bluetooth link, and returns
       /// false when the device has neither.
       /// </summary>
       public virtual bool Reconnect()
       {
           if (comm != null)
           {
               return FTDIReconnect();
           }
           else if (BluetoothCommunication != null)
           {
               return BluetoothReconnect();
           }

           return false;
       }

        /// <summary>
        /// Runs a new discovery and reconnects only if the previously used device address shows up
        /// again. Success is judged by a fresh RGF identification returning at least one field,
        /// whether or not Reconnect was called. Errors from identification surface as
        /// KomunikacijaException.
        /// </summary>
        private bool BluetoothReconnect()
        {
            var devices = _bluetoothComm.StartDiscover();
            if( devices.Count>0 && devices.FirstOrDefault(x => x.DeviceAddress.Equals(_bluetoothComm.Device.DeviceAddress)) != null)
            {
                _bluetoothComm.Reconnect(_bluetoothComm.Device);
            }
            return IdentifikujBluetoothUredjaj().Length!=0;
      }

       /// <summary>
       /// Rescans at the device's baud rate and requires a channel with the same serial number to
       /// be present before closing and reopening comm. Any failure during reopening or
       /// identification yields false, and so does a KomunikacijaException from the scan.
       /// </summary>
       private bool FTDIReconnect()
     {  
         try
           {
               if (Komunikacija.Komunikacija.Scan(_baudrate).Find(x => x.SerialNum.Equals(comm.SerialNum)) != null)
               {
                   try
                   {
                       comm.zatvoriKomunikaciju();
                       comm.otvoriKomunikaciju(_baudrate, parity);
                       string s = GetIdentificationString();
                       // Success means the reply contains BVR, BVS or IBAR; any other reply, such
                       // as one naming a BLU type, returns false even when the channel reopened.
                       return s.Contains("BVR") || s.Contains("BVS") || s.Contains("IBAR");
                   }
                   catch (Exception)
                   {
                       return false;
                   }
               }
               else
               {
                   return false;                        
               }
           }
            catch (KomunikacijaException)
           {
               return false;
           }
      }

        /// <summary>
        /// Builds demo devices from fixed rows in the same six-field layout the probing code
        /// produces, without touching any channel, and maps each type to a demo class.
        /// </summary>
        public static List<Uredjaj> getDemoVersion()
        {
            List<Uredjaj> lista = new List<Uredjaj>();
            List<string[]> lista_temp = new List<string[]>();
            //type, version, DEMOver, __, __, __
            lista_temp.Add(new string[] { "BLU200A", "1.75", "DEMOver", "2.0.7.0", "","" });
            lista_temp.Add(new string[] { "BVS", "1.03", "DEMOver", "", "","" });
            for (int i = 0; i < lista_temp.Count; i++)
            {
                string devType = lista_temp[i][0];
                string ver = lista_temp[i][1];
                string fw = lista_temp[i][2];
                string fw_version = lista_temp[i][3];
                string p = lista_temp[i][4];
                string b = lista_temp[i][5];
                
                DeviceInfo _deviceInfo = new DeviceInfo(devType, ver, fw, fw_version, p, b);
               
                if (devType != "")
                {
                    switch ((string)devType)
                    {
                        case "BVR11":
                            lista.Add(new BVR11demo(_deviceInfo));
                            continue;

                        case "BVR20":
                            lista.Add(new BVR20demo(_deviceInfo));
                            continue;

                        case "BVR22":
                            lista.Add(new BVR11demo(_deviceInfo));
                            continue;

                        case "BLU200A":
                            lista.Add(new BLU200Ademo(_deviceInfo));
                            continue;

                        case "BLU360V":
                            lista.Add(new BLU200Ademo(_deviceInfo));
                            continue;

                        case "BVS":
                            lista.Add(new BVSdemo(_deviceInfo));
                            continue;
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Discovers Bluetooth devices and builds objects from their advertised names of the form
        /// type-serial. For example, BVR22-1234 gives type BVR22 and serial 1234, and a name
        /// without a hyphen gives an empty serial. Names with other types produce no device.
        /// </summary>
        public static List<Uredjaj> NadjiKonektovaneBluetoothUredjaje()
        {
            List<Uredjaj> lista_devices = new List<Uredjaj>();
            // One KomunikacijaBluetooth is shared by every device created here, and each device
            // keeps its index in this discovery result as BluetoothID.
            KomunikacijaBluetooth b_comm = new KomunikacijaBluetooth();
           
            List<BluetoothDeviceInfo> devices = new List<BluetoothDeviceInfo>();
            devices = b_comm.StartDiscover();
            List<int> remove_comm = new List<int>();
            for (int i = 0; i < devices.Count; i++)
            {
                
                string[] splitstr = devices[i].DeviceName.Split('-');
                string devType = splitstr[0];
                string serial_number = splitstr.Length > 1 ? splitstr[1] : "";
                DeviceInfo _deviceInfo = new DeviceInfo(devType, "", serial_number, "", "", "");
                
               
                //Add new devices here:
                if(devType!="")
                {

                    switch ((string)devType)
                    {
                        case "BVR11":
                            BVR bvr11ble = new BVR11(_deviceInfo);
                            bvr11ble.BluetoothFlag = true;
                            bvr11ble.BluetoothCommunication = b_comm;
                            bvr11ble.BluetoothID = i;
                            bvr11ble.SerialNumber = serial_number;
                            lista_devices.Add(bvr11ble);
                            continue;

                        case "BVR20":
                            BVR bvr20ble = new BVR(_deviceInfo);
                            bvr20ble.BluetoothFlag = true;
                            bvr20ble.BluetoothCommunication = b_comm;
                            bvr20ble.BluetoothID = i;
                            bvr20ble.SerialNumber = serial_number;
                            lista_devices.Add(bvr20ble);
                            continue;

                        case "BVR22":
                            BVR bvr22ble = new BVR22(_deviceInfo);
                            bvr22ble.BluetoothFlag = true;
                            bvr22ble.BluetoothCommunication = b_comm;
                            bvr22ble.BluetoothID = i;
                            bvr22ble.SerialNumber = serial_number;
                            lista_devices.Add(bvr22ble);
                            continue;

                        case "RNBT-A041":
                        case "BVS":
                        case "BVS12":
                            BVS bvsble = new BVS(_deviceInfo);
                            bvsble.BluetoothFlag = true;
                            bvsble.BluetoothCommunication = b_comm;
                            bvsble.SerialNumber = serial_number;
                            bvsble.BluetoothID = i;
                            // Every accepted BVS variant is reported with Tip.Naziv set to BVS.
                            bvsble.Tip.Naziv = "BVS";
                            lista_devices.Add(bvsble);
                            continue;
                    }
                    remove_comm.Add(i);
                 }
            }
            return lista_devices;
        }

        // get method for BaudRate and parity depending on instruments
        private void setBaudrate(BaudrateType _bType)
        {
            // Parity is reset to 2 first, so only the two 115200 types end up with parity 0; an
            // unlisted type returns after that reset and keeps the previous baud rate.
            parity = 2;
            
            switch (_bType)
            {
                case BaudrateType.all: //uvek default 4800!
                case BaudrateType.b4800:
                    _baudrate = 4800;
                    
                     break;

                case BaudrateType.bvs115200:
                case BaudrateType.bvr115200:
                    _baudrate = 115200;
                    parity = 0;
                    break;
                case BaudrateType.b57600:
                    _baudrate = 57600;
                   
                    break;
                default:
                    return;                 
            }
        }
        
        /// <summary>
        /// Probes every serial channel that is not already in use. For each one it reopens the
        /// channel, sends RGF, waits 200 ms and parses the reply into a row, retrying with other
        /// baud rate and parity combinations on failure. With k == null it starts list_komunikacija
        /// from scratch; with k it keeps k in its slot and reports k's channel as a BL placeholder.
        /// Throws ALL_DEVICES_ARE_IN_USE when every scanned channel is already in use.
        /// </summary>
        private List<string[]> IdentifikujModele(Komunikacija.Komunikacija k, bool prespajanje, BaudrateType _bType)
        {
            setBaudrate(_bType);

            list = new List<string[]>();
            Komunikacija.Komunikacija commucation_temp = null;
            List<int> remove_comm = new List<int>();
          
            if(k != null)
            {
                commucation_temp = k;
            }

            if (k == null)
            {
                list_komunikacija = new List<Komunikacija.Komunikacija>();
            }

            if (k != null)
            {
                // Pads with nulls until k.COMM_ID is a valid index. For example, an empty list
                // with COMM_ID 2 gets three nulls (the loop runs for i = -1, 0, 1) before k is
                // stored at position 2.
                if (list_komunikacija.Count <= k.COMM_ID)
                {
                    for (int i = list_komunikacija.Count - 1; i < k.COMM_ID; i++)
                    {

                        list_komunikacija.Add(null);
                    }
                }
                list_komunikacija[k.COMM_ID] = commucation_temp;
                // k is also handed to Komunikacija.Except before the channel list is read.
                Komunikacija.Komunikacija.Except = commucation_temp;
            }

            _allCommunications = new List<Komunikacija.Komunikacija>();




            // reNewAll is true for a fresh scan and false when prespajanje is set; it is assigned
            // before ListKomunikacija is read below.
            Komunikacija.Komunikacija.reNewAll = true;

            if (prespajanje)
            {
                Komunikacija.Komunikacija.reNewAll = false;
            }


            _allCommunications = Komunikacija.Komunikacija.ListKomunikacija;

            

            // Only the channel matching k by both locID and SerialNum is marked in use; without k,
            // every channel is treated as free.
            if (k != null && _allCommunications.Count >= 1) // If function called with argumet and available devices >=1.
            {
                open_connections.Clear();
                for (int i = 0; i < _allCommunications.Count; i++)
                {
                    if (_allCommunications[i].locID == k.locID && _allCommunications[i].SerialNum == k.SerialNum)
                    {
                        open_connections.Add(true);
                    }
                    else
                    {
                        open_connections.Add(false);
                    }
                }
            }
            else if (k == null && _allCommunications.Count > 0)// If function called without argument and available devices >0
            {
                open_connections.Clear();
                for (int i = 0; i < _allCommunications.Count; i++)
                {
                    open_connections.Add(false);
                }
            }

            if (open_connections.Count == 0)
            {
                for (int i = 0; i < _allCommunications.Count; i++)
                {
                    open_connections.Add(false);
                }
            }

            List<uint> locids = new List<uint>();

            for (int i = 0; i < list_komunikacija.Count; i++)
            {
                if (list_komunikacija[i] != null)
                    locids.Add(list_komunikacija[i].locID);
            }

            // Nothing is probed when the scan found no channels, and the list returned is then
            // empty.
            if (open_connections.Contains(false) && open_connections.Count > 0)
            {
                

                for (int i = 0; i < _allCommunications.Count; i++)
                {
                    int attempt = 1;
                    // Each channel starts again from the baud rate and parity of _bType, because a
                    // previous channel's retries may have changed them.
                    setBaudrate(_bType);


                    bool repeat;

                    if (!open_connections[i])
                    {
                        do
                        {
                            // attempt is 2 on the first try. For a specific _bType, a failure on
                            // try one loads combination 2 and retries; a failure on try two finds
                            // attempt 3 > 2 and stops, giving two tries. For BaudrateType.all the
                            // limit of 5 allows five tries.
                            attempt++;
                            _allCommunications[i].zatvoriKomunikaciju();
                            _allCommunications[i].otvoriKomunikaciju(_baudrate, parity);
                            _allCommunications[i].posalji("RGF");
                            Thread.Sleep(200);
                            try
                            {
                                string s = _allCommunications[i].primi();
                                repeat = false;
                                // Parsing errors, such as a reply with no underscore (info[1] out
                                // of range), land in the catch and count as a failed attempt.
                                string[] info = s.Replace("\r\n", "").Split('_');
                                string type = info[0];
                                // Text before BVS is cut off, so a reply starting with xBVS gives
                                // type BVS.
                                if (type.Contains("BVS"))
                                {
                                    type = type.Substring(type.IndexOf("BVS"));
                                }
                                string ver = info[1];
                                string fw_serial = "";
                                string fw = "";
                                // BLU replies carry up to four fields, with info[2] going to
                                // fw_serial and info[3] to fw; other types take a third field as
                                // fw.
                                if (info[0].Contains("BLU"))
                                {
                                    if (info.Length == 4)
                                    {
                                        fw_serial = info[2];
                                        fw = info[3];
                                    }
                                    else if (info.Length == 3)
                                    {
                                        fw_serial = info[2];
                                    }
                                }
                                else
                                {
                                    if (info.Length == 3)
                                    {
                                        fw = info[2];
                                    }
                                }
                                // Row order is {type, version, fw, fw_serial, parity, baud rate},
                                // so for BLU the row holds info[3] before info[2]; it records the
                                // settings that finally worked.
                                list.Add(new string[] { type, ver, fw, fw_serial, parity.ToString(), _baudrate.ToString() });
                            }
                            catch (Exception)
                            {
                                // Loads the next parity and baud rate combination even when it
                                // then decides to stop; a channel that never answers is marked for
                                // removal.
                                repeat = setCheckParameterCombination(attempt, _bType);
                                if (!repeat )
                                {
                                    remove_comm.Add(i);
                                }
                            }

                        } while (repeat);
                        // Every probed channel is stored, including failed ones, which the removal
                        // loop below takes out again; with k the channel goes to slot i, or is
                        // appended when slot i does not exist yet.
                        if (k == null)
                        {
                            list_komunikacija.Add(_allCommunications[i]);
                        }
                        else
                        {
                            try
                            {
                                list_komunikacija[i] = _allCommunications[i];
                            }
                            catch
                            {
                                list_komunikacija.Add(_allCommunications[i]);
                            }
                        }

                        // Records the channel's position in _allCommunications; OtvoriKomunikaciju
                        // later reads it back with getInstance to find the channel's
                        // open_connections flag.
                        _allCommunications[i].setInstance(i);

                    }
                    else
                    {
                        bool blu = false;
                        

                        // A channel already in use is not reopened; with k it becomes a BL
                        // placeholder row.
                        if (k != null)
                        {
                            list.Add(new string[] { "BL", "", "", "", "", "" });
                        }
                        else
                        {
                            // When prespajanje is set, pending input is read first, then RGF is
                            // sent on the open channel without closing it; in this branch info[2]
                            // and info[3] go to row positions 2 and 3 in that order.
                            if (prespajanje && !blu)
                            {
                                _allCommunications[i].primiSimple();
                                _allCommunications[i].posalji("RGF");
                                Thread.Sleep(200);
                                try
                                {
                                    string[] info = _allCommunications[i].primi().Replace("\r\n", "").Split('_');
                                    string type = info[0];
                                    string ver = info[1];
                                    string fw_version = "";
                                    string fw = "";
                                    if (info[0].Contains("BLU"))
                                    {
                                        if (info.Length == 4)
                                        {
                                            fw_version = info[2];
                                            fw = info[3];
                                        }
                                        else if (info.Length == 3)
                                        {
                                            fw = info[2];
                                        }
                                    }
                                    else
                                    {
                                        if (info.Length == 3)
                                        {
                                            fw_version = info[2];
                                        }
                                    }
                                    list.Add(new string[] { type, ver, fw_version, fw, parity.ToString(), _baudrate.ToString() });
                                }
                                catch (Exception)
                                {
                                    remove_comm.Add(i);
                                    
                                }
                            }
                        }
                    }

                }
                // Descending order keeps the recorded indices valid while removing.
                for (int i = remove_comm.Count - 1; i >= 0; i--)
                {
                    list_komunikacija.RemoveAt(remove_comm[i]);

                }
            }
            else if (!open_connections.Contains(false) && open_connections.Count > 0)
            {
                // Reached when every scanned channel is flagged in use, so there is nothing left
                // to probe.
                throw new Exception("ALL_DEVICES_ARE_IN_USE");
            }
            return list;
        }

        /// <summary>
        /// Identifies one given channel. It reopens the channel at the _bType settings, drains
        /// pending input, sends RGF and keeps appending reads until a \r\n arrives or 20 reads
        /// pass. Returns an empty list when communication is null or no line end was seen; a reply
        /// with fewer than two fields throws.
        /// </summary>
        private List<string[]> IdentifikujModelBLUNAstavak(Komunikacija.Komunikacija communication, bool prespajanje, BaudrateType _bType)
        {
            setBaudrate(_bType);

            
            if (communication != null)
            {

                communication.zatvoriKomunikaciju();
                communication.otvoriKomunikaciju(_baudrate, parity);
                communication.primiSimple();
                communication.posalji("RGF");
                int i = 0;
                string s = "";
                do
                {
                    i++;
                    s += communication.primiSimple(); // Sometimes there is a garbage comes
                }
                while (!s.Contains("\r\n") && i < 20);
                
                if (s.Contains("\r\n"))
                {
                    s = s.Replace("\r\n", "");

                    string[] info = s.Split('_');
                    string type = info[0];
                    string ver = info[1];
                    // Missing third and fourth fields become empty strings; here info[2] and
                    // info[3] go to row positions 2 and 3 for every type.
                    string fw_version = info.Length > 2 ? info[2] : "";
                    string fw = info.Length > 3 ? info[3] : "";
                    
                    string[] info22 = { type, ver, fw_version, fw, parity.ToString(), _baudrate.ToString() };
                    return new List<string[]> { info22 };
                }
            }

            return new List<string[]>();
        }

        /// <summary>
        /// Sends RGF over the Bluetooth link and waits for a reply ending in \r\n. A non-empty
        /// reply with that ending is split on underscores with the line end kept on the last field,
        /// so BVR22_1.2_555\r\n gives BVR22, 1.2 and 555\r\n; anything else gives an empty array.
        /// Any exception is rethrown as KomunikacijaException carrying only the message.
        /// </summary>
        public string[] IdentifikujBluetoothUredjaj()
        {
            string[] info = new string[] { };
            try
            {
                string s = "";
                _bluetoothComm.posalji("RGF");
                s = _bluetoothComm.WaitForResponse("\r\n");
               
                if (s != "" && s.EndsWith("\r\n"))
                {
                    s = s.Replace("\r\n", "\r\n");
                    info = s.Split('_');
                   
                }
            }
            catch (Exception ex)
            {
                throw new KomunikacijaException(ex.Message);
            }

            return info;
        }

        /// <summary>
        /// Sends RGF on the bound serial channel, waits 200 ms, then reads up to ten times until
        /// one read contains \r\n. Each read replaces the previous one rather than being appended,
        /// and the last read is returned even without a line end; comm must be set.
        /// </summary>
        public string GetIdentificationString()
        {
            string s = "";
            int i = 0;
            comm.posalji("RGF");
            Thread.Sleep(200);
            do
            {
                s = comm.primiSimple();
                i++;
            } while (!s.Contains("\r\n") && i < 10);
            return s;
        }

        /// <summary>
        /// Handles the reply the same way as IdentifikujBluetoothUredjaj, but on
        /// list_komunikacija[index] using primi; an index outside the list is also reported as
        /// KomunikacijaException.
        /// </summary>
        public string[] IdentifikujUSBUredjaj(int index)
        {
            string[] info = new string[] { };
            try
            {
                string s = "";
                list_komunikacija[index].posalji("RGF");
                s = list_komunikacija[index].primi();
               
                if (s != "" && s.EndsWith("\r\n"))
                {
                    s = s.Replace("\r\n", "\r\n");
                    info = s.Split('_');
                   
                }
            }
            catch (Exception ex)
            {
                throw new KomunikacijaException(ex.Message);
            }

            return info;
        }

        /// <summary>
        /// Stores the parameter combination for attempt in parity and _baudrate, then says whether
        /// another try is allowed: up to attempt 2 for a specific type, or attempt 5 for
        /// BaudrateType.all.
        /// </summary>
        private bool setCheckParameterCombination(int attempt, BaudrateType _baudrateType)
        {
            bool repeat = true;
            Tuple<byte, uint> t1 = CommunicationParameters.GetParameterCombination(attempt, _baudrateType);
            parity = t1.Item1;
            _baudrate = t1.Item2;
            int maxAttempts = 2;
            if (_baudrateType == BaudrateType.all)
            {
                maxAttempts = 5;
            }

            if (attempt > maxAttempts)
            {
                repeat = false;
            }

            return repeat;
        }
        
        /// <summary>
        /// For a serial device, binds comm to the id-th discovered channel and flags that channel
        /// in use under its instance number, so later scans skip it; list_komunikacija and
        /// open_connections must already be filled by discovery. A Bluetooth device connects
        /// through ConnectBluetooth instead.
        /// </summary>
        public void OtvoriKomunikaciju(int id)
        {
            if (!BluetoothFlag)
            {
                comm = (Komunikacija.Komunikacija)list_komunikacija[id];
                // COMM_ID is static, so this overwrites the value for all devices.
                COMM_ID = list_komunikacija[id].getInstance();
                open_connections[COMM_ID] = true;
            }
            else
            {
                ConnectBluetooth();
            }
        }

        /// <summary>
        /// Gives the demo device a fresh KomunikacijaUSB that is not added to list_komunikacija or
        /// open_connections.
        /// </summary>
        public void OtvoriDemoKomunikaciju()
        {
            comm = new KomunikacijaUSB();
        }

        /// <summary>
        /// Needs a serial channel in Comm. The in-use flag is cleared only when open_connections
        /// has a slot for this instance number, but the channel is closed either way.
        /// </summary>
        public void ZatvoriKomunikaciju()
        {
            COMM_ID = Comm.getInstance();
            if(open_connections.Count > COMM_ID)
            {
                open_connections[COMM_ID] = false;
            }
            comm.zatvoriKomunikaciju();
            
        }

        /// <summary>
        /// The link object is the one shared by all devices from the same Bluetooth discovery call.
        /// </summary>
        public void CloseBluetooth()
        {
            _bluetoothComm.Disconnect();
        }

        /// <summary>
        /// Connects to the discovery entry at BluetoothID and identifies the device. It stores the
        /// reply's type in Tip.Naziv, the second field as the firmware version and, when present,
        /// the third field as the serial number. An empty reply throws KomunikacijaException with
        /// the Bluetooth open error text.
        /// </summary>
        public void ConnectBluetooth()
        {
            _bluetoothComm.Connect(BluetoothID);
            string[] info = IdentifikujBluetoothUredjaj();

            if (info.Length != 0)
            {
                string type = info[0];
                if (type.Contains("BVR"))
                {
                    type = type.Substring(type.IndexOf("BVR")); // workaround if "broken message problem" occurs!
                }

                Tip.Naziv = type;

                Tip.Fw_version = info[1];
                if (info.Length > 2)
                    Tip.SerialNumber = info[2];
            }
            else
            {
                throw new KomunikacijaException(BLLResource.BluetoothOpenErrorBVR);
            }
            
        }
    

        /// <summary>
        /// Throws when neither a serial channel nor a Bluetooth link is assigned; it does not test
        /// whether either one is open.
        /// </summary>
        public void CheckDeviceCommunication()
        {
            if (Comm == null && _bluetoothComm == null)
            {
                throw new Exception(BLLResource.CommunicationError);
            }
        }
    }

    /// <summary>
    /// Device-level exception derived from BaseException; it carries no message or data of its own.
    /// </summary>
    public class UredjajException : BaseException
    {
        public UredjajException()
        {
        }
    }
        
}
