/*
 * Wraps a Bluetooth serial-port link to one remote device for the rest of the program. The caller
 * first runs one of the StartDiscover overloads to fill the device list, then picks an entry by
 * index with Connect, setDevice or the name search, after which the send and receive methods all
 * share the single client stream. Sending frames a command as an ESC byte (27), the encoded text
 * and a closing zero byte. Receiving comes in two styles: polling loops that sleep between
 * DataAvailable checks and give up after a fixed number of tries, and blocking reads that stop
 * when a caller-supplied predicate accepts the buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;

using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

namespace ZALRINIA.Komunikacija
{
    public class KomunikacijaBluetooth
    {
        /// <summary>
        /// Replaced by a fresh client after every Close, so a later Connect always works on an
        /// object that has not been closed.
        /// </summary>
        BluetoothClient localClient;

        /// <summary>
        /// Result of the last discovery scan; the indices passed to setDevice and Connect refer to
        /// this list, so they are only valid until the next scan replaces it.
        /// </summary>
        List<BluetoothDeviceInfo> list_devices;

        BluetoothDeviceInfo device;
        public BluetoothDeviceInfo Device
        {
            get { return device; }
            set { device = value; }
        }

        BluetoothEndPoint end_point;

        public KomunikacijaBluetooth()
        {
            localClient = new BluetoothClient();
            list_devices = new List<BluetoothDeviceInfo>();
        }

        /// <summary>
        /// Scans for devices and selects the first one whose name contains device_name as a
        /// case-sensitive substring, returning that full name; if nothing matches it returns an
        /// empty string and leaves the selected device unchanged.
        /// </summary>
        public string StartDiscover(string device_name)
        {

            string returnValue = "";
            list_devices = new List<BluetoothDeviceInfo>();
            list_devices = localClient.DiscoverDevicesInRange().ToList();

            bool flag = false;
            for (int i = 0; i < list_devices.Count; i++)
            {
                if (list_devices[i].DeviceName.Contains(device_name))
                {
                    device = list_devices[i];
                    flag = true;

                }
                if (flag)
                {
                    returnValue = device.DeviceName;
                    break;
                }
            }

            return returnValue;

        }

        /// <summary>
        /// Replaces the stored list with a new scan and hands the same list back, so the caller's
        /// indices line up with Connect and setDevice.
        /// </summary>
        public List<BluetoothDeviceInfo> StartDiscover()
        {
            list_devices = new List<BluetoothDeviceInfo>();
            list_devices = localClient.DiscoverDevicesInRange().ToList();
            return list_devices;
        }

        public void setDevice(int d)
        {
            device = list_devices[d];
        }

        public bool IsConnected()
        {
            return localClient.Connected;
        }

        public void Disconnect()
        {
            if (localClient.Connected)
            {
                localClient.Close();
                localClient = new BluetoothClient();
            }
        }

        /// <summary>
        /// Connects to the device at position id in the last scan; an id out of range throws and is
        /// rethrown to the caller.
        /// </summary>
        public bool Connect(int id)
        {

            bool returnValue = false;

            try
            {
                device = list_devices[id];

                bool flag = false;
                end_point = new BluetoothEndPoint(device.DeviceAddress, BluetoothService.SerialPort);

                // A device that is already paired is removed and paired again, so pairing with the
                // fixed PIN is requested on every connect.
                if (device.Authenticated == false)
                {
                    flag = BluetoothSecurity.PairRequest(device.DeviceAddress, "1234");
                }
                else
                {
                    BluetoothSecurity.RemoveDevice(device.DeviceAddress);
                    flag = BluetoothSecurity.PairRequest(device.DeviceAddress, "1234");
                }

                // If pairing fails no connection is attempted, and the method just returns the
                // client's current connection state.
                if (flag == true)
                {
                    localClient.SetPin(device.DeviceAddress, "1234");
                    localClient.Connect(end_point);
                    // Two-second timeouts make the blocking Read in ReadBytes end with an
                    // IOException instead of waiting forever.
                    localClient.GetStream().ReadTimeout = 2000;
                    localClient.GetStream().WriteTimeout = 2000;
                }

                returnValue = localClient.Connected;

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnValue;
        }

        /// <summary>
        /// Drops the current connection and repeats the Connect sequence for the device with the
        /// same address; First throws if that address is not in the last scan, and unlike Connect
        /// no stream timeouts are set here.
        /// </summary>
        public void Reconnect(BluetoothDeviceInfo oldDevice)
        {
            try
            {
                localClient.Close();
                localClient = new BluetoothClient();

                device = list_devices.First(x => x.DeviceAddress.Equals(oldDevice.DeviceAddress));

                bool flag = false;
                end_point = new BluetoothEndPoint(device.DeviceAddress, BluetoothService.SerialPort);

                if (device.Authenticated == false)
                {
                    flag = BluetoothSecurity.PairRequest(device.DeviceAddress, "1234");
                }
                else
                {
                    BluetoothSecurity.RemoveDevice(device.DeviceAddress);
                    flag = BluetoothSecurity.PairRequest(device.DeviceAddress, "1234");
                }
                
                if (flag == true)
                {
                    localClient.SetPin(device.DeviceAddress, "1234");
                    localClient.Connect(end_point);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends one framed command, for example "AB" becomes the four bytes 27, 65, 66, 0;
        /// characters outside ASCII are encoded as '?'. It throws KomunikacijaException when not
        /// connected, but write errors are swallowed.
        /// </summary>
        public void posalji(string komanda)
        {
            if (localClient.Connected)
            {
                byte kod = 27;
                byte nula = 0;
                int brBajta = 0; ;
                ASCIIEncoding encoding = new ASCIIEncoding();

                //Nova metoda slanja
                //******************************************
                //1. Kreiranje konacnog niza
                brBajta = komanda.Length + 2;
                byte[] ns = new byte[brBajta];
                byte[] tmp = new byte[komanda.Length];

                //2. Kodiranje komande u bajtove
                byte[] kom = encoding.GetBytes(komanda);

                //3. Spajanje
                ns[0] = kod;
                kom.CopyTo(ns, 1);
                ns[(brBajta - 1)] = nula;
                //********************************************
                try
                {
                    NetworkStream stream = localClient.GetStream();
                    if (stream != null)
                    {
                        stream.Write(ns, 0, brBajta);
                    }
                }
                catch
                {

                }
            }
            else
            {
                throw new KomunikacijaException("Communication error!");
            }
        }

        /// <summary>
        /// Performs a single non-blocking read of up to 1024 bytes and returns an empty string if
        /// nothing is waiting yet, so callers usually poll it.
        /// </summary>
        public string primiBVR()
        {
            string str = "";

            if (localClient.Connected)
            {
                byte[] myReadBuffer = new byte[1024];
                int receivedBytes = 0;

                try
                {
                    NetworkStream stream = localClient.GetStream();
                    if (stream != null && stream.DataAvailable)
                    {
                        receivedBytes = stream.Read(myReadBuffer, 0, myReadBuffer.Length);
                    }
                }
                catch (Exception ex)
                {
                    throw new KomunikacijaException("Communication error!");
                }

                if (receivedBytes > 0)
                {
                    byte[] primljeno = myReadBuffer.Take(receivedBytes).ToArray();
                    str = Encoding.Default.GetString(primljeno);
                }

            }
            else
            {
                throw new KomunikacijaException("Communication error!");
            }

            return str;
        }

        /// <summary>
        /// Collects incoming data for up to 15 polls of about 20 ms each, stopping early once the
        /// text ends with CR LF; any stream error returns an empty string instead of partial data.
        /// </summary>
        public string getRGF()
        {
            string str = "";

            if (localClient.Connected)
            {
                byte[] myReadBuffer = new byte[1024];
                byte[] bajtovi = new byte[0];
                int brojPokusaja = 0;
                int receivedBytes = 0;

                try
                {
                    NetworkStream stream = localClient.GetStream();
                    do
                    {
                        System.Threading.Thread.Sleep(20);
                        // Remembers the current length so the new chunk is appended after the
                        // bytes already gathered.
                        int counter = bajtovi.Length;

                        if (stream != null && stream.DataAvailable)
                        {
                            myReadBuffer = new byte[1024];
                            receivedBytes = stream.Read(myReadBuffer, 0, myReadBuffer.Length);
                        }

                        if (receivedBytes != 0)
                        {
                            byte[] primljeno = myReadBuffer.Take(receivedBytes).ToArray();

                            Array.Resize(ref bajtovi, (counter + primljeno.Length));
                            primljeno.CopyTo(bajtovi, counter);

                            if (bajtovi.Length != 0)
                            {
                                str = Encoding.Default.GetString(bajtovi);

                            }

                            // Reset so a chunk is never appended twice on a poll that finds no new
                            // data.
                            receivedBytes = 0;
                        }

                        brojPokusaja++;
                    } while (stream != null && (!str.EndsWith("\r\n") && brojPokusaja < 15));

                }
                catch (Exception ex)
                {
                    receivedBytes = 0;
                    str = "";
                }
            }
            else
            {
                throw new KomunikacijaException("Communication error!");
            }

            return str;
        }

        /// <summary>
        /// Like getRGF but allows up to 30 polls, about 600 ms plus read time, and stops as soon as
        /// the text contains endWord or the word STOP anywhere, not only at the end; the full text,
        /// including any later bytes, is returned.
        /// </summary>
        public string WaitForResponse(string endWord = "\r\n")
        {
            string str = "";

            if (localClient.Connected)
            {
                byte[] myReadBuffer = new byte[1024];
                byte[] bajtovi = new byte[0];
                int brojPokusaja = 0;
                int receivedBytes = 0;
                string stopString = "STOP";
                try
                {
                    NetworkStream stream = localClient.GetStream();
                    do
                    {
                        System.Threading.Thread.Sleep(20);
                        int counter = bajtovi.Length;

                        if (stream != null && stream.DataAvailable)
                        {
                            myReadBuffer = new byte[1024];
                            receivedBytes = stream.Read(myReadBuffer, 0, myReadBuffer.Length);
                        }

                        if (receivedBytes != 0)
                        {
                            byte[] primljeno = myReadBuffer.Take(receivedBytes).ToArray();

                            Array.Resize(ref bajtovi, (counter + primljeno.Length));
                            primljeno.CopyTo(bajtovi, counter);

                            if (bajtovi.Length != 0)
                            {
                                str = Encoding.Default.GetString(bajtovi);

                            }

                            receivedBytes = 0;
                        }

                        brojPokusaja++;
                    } while (stream != null && (!str.Contains(endWord) && !str.Contains(stopString) && brojPokusaja < 30));

                }
                catch (Exception ex)
                {
                    receivedBytes = 0;
                    str = "";
                }
            }
            else
            {
                throw new KomunikacijaException("Communication error!");
            }

            return str;
        }

        /// <summary>
        /// Returns the bytes waiting on the stream from one read of up to 1024, or null when
        /// nothing is available or the read fails; it does not check the connection first.
        /// </summary>
        public byte[] primiBB()
        {
            byte[] primljeno = null;
            byte[] bajtovi = new byte[1024];
            int receivedBytes = 0;

            try
            {
                NetworkStream stream = localClient.GetStream();
                if (stream != null && stream.DataAvailable)
                {      
                    receivedBytes = stream.Read(bajtovi, 0, bajtovi.Length);
                }
            }
            catch (Exception)
            {
                receivedBytes = 0;
            }

            if (receivedBytes > 0)
            {
                primljeno = new byte[0];
                primljeno = bajtovi.Take(receivedBytes).ToArray();
                receivedBytes = 0;


            }

            return primljeno;
        }

        /// <summary>
        /// Drains data without sleeping, looping while DataAvailable stays true and for at most 100
        /// chunks; it returns null when not connected and an empty array when nothing was waiting.
        /// </summary>
        public byte[] primiBB2()
        {
            byte[] primljeno = null;

            if (localClient.Connected)
            {
                byte[] myReadBuffer = new byte[1024];
                primljeno = new byte[0];

                int i = 0;
                int receivedBytes = 0;

                try
                {
                    NetworkStream stream = localClient.GetStream();
                    do
                    {
                        int counter = primljeno.Length;

                        if (stream != null && stream.DataAvailable)
                        {
                            receivedBytes = stream.Read(myReadBuffer, 0, myReadBuffer.Length);
                        }

                        if (receivedBytes != 0)
                        {
                            byte[] temp = myReadBuffer.Take(receivedBytes).ToArray();

                            Array.Resize(ref primljeno, (counter + temp.Length));
                            temp.CopyTo(primljeno, counter);

                            receivedBytes = 0;
                            i++;
                        }

                    } while (stream != null && (stream.DataAvailable && i < 100));

                }
                catch (Exception ex)
                {
                    receivedBytes = 0;
                }

            }


            return primljeno;
        }

        /// <summary>
        /// Sends the framed command one byte at a time with a 50 ms pause between bytes, encoding
        /// with ISO-8859-1 so every character maps to a single byte.
        /// </summary>
        public void posaljiB(string komanda)
        {
            byte kod = 27;
            byte nula = 0;
            int brBajta = 0; ;
            Encoding encoding = Encoding.GetEncoding(28591);

            //Nova metoda slanja
            //******************************************
            //1. Kreiranje konacnog niza
            brBajta = komanda.Length + 2;
            byte[] ns = new byte[brBajta];
            byte[] tmp = new byte[komanda.Length];
            byte[] bajt = new byte[1];

            //2. Kodiranje komande u bajtove
            tmp = encoding.GetBytes(komanda);
            if (komanda.Contains("I") || komanda.Contains("i"))
            {
                tmp[3] = 254;
            }
            else if (komanda.Contains("U"))
            {
                tmp[3] = 255;
            }
            else if (komanda.Contains("XY"))
            {
                tmp[3] = 254;
                tmp[4] = 21;
            }

            //3. Spajanje
            ns[0] = kod;
            tmp.CopyTo(ns, 1);
            ns[(brBajta - 1)] = nula;
            //*********************************************

            for (int i = 0; i < brBajta; i++)
            {
                bajt[0] = ns[i];

                // Each byte is written in its own try block, so a failed write skips that byte and
                // the loop carries on with the rest.
                try
                {
                    NetworkStream stream = localClient.GetStream();
                    if (stream != null)
                    {
                        stream.Write(bajt, 0, 1);
                        System.Threading.Thread.Sleep(50);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Raw write with no framing and no connection check; stream exceptions reach the caller.
        /// </summary>
        public void Write(byte[] bytesToSend)
        {
            localClient.GetStream().Write(bytesToSend, 0, bytesToSend.Length);
        }

        /// <summary>
        /// Blocks on reads of up to 128 bytes and appends them until the predicate accepts the
        /// whole buffer so far, for example one that checks whether the last byte is 10. A read of
        /// zero bytes, meaning the peer closed, or an IOException such as the Connect timeout ends
        /// the loop early with whatever was gathered.
        /// </summary>
        public byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission)
        {
            List<byte> buffer = new List<byte>();
            byte[] read = new byte[128];

            do
            {
                try
                {
                    var recivedBytes = localClient.GetStream().Read(read, 0, read.Length);
                    if (recivedBytes == 0)
                        break;
                    buffer.AddRange(read.Take(recivedBytes));
                }
                catch (System.IO.IOException)
                {
                    break;
                }

            } while (!endOfTransmission.Invoke(buffer));


            return buffer.ToArray();
        }

        /// <summary>
        /// Decodes the ReadBytes result as ASCII, so bytes above 127 become '?'.
        /// </summary>
        public string Read(Predicate<IList<byte>> endOfTransmission)
        {
            var read = ReadBytes(endOfTransmission);

            return Encoding.ASCII.GetString(read);
        }

        /// <summary>
        /// Discards pending input by reading the count reported as available; a single Read may
        /// take fewer bytes than that, leaving the rest in the buffer.
        /// </summary>
        public void Clear()
        {
            if (localClient.Available > 0)
            {
                var buffer = new byte[localClient.Available];
                localClient.GetStream().Read(buffer, 0, buffer.Length);
            }
        }
    }
}
