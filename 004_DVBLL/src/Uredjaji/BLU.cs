/*
 * Drives one BLU unit over a text command channel, which the constructor takes from the base
 * Uredjaj's Comm. Most methods follow the same sequence: drain pending replies with ClearBuffer or
 * a PrimiSimple loop, send a command through PosaljiKomandu, then poll ProcitajOdgovor a bounded
 * number of times until the reply contains OK or CRLF. PosaljiKomandu raises the static
 * GreskaKomunikacija event before rethrowing any send failure, and many callers wrap that failure
 * in KomunikacijaException. Model subclasses fill in the per-range struja values, Umax, maxPower
 * and the profile and parallel flags. setDeviceInfo sets the capability flags from the reported
 * SBC version.
 */
using ZALRINIA.Komunikacija;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Globalization;

namespace ZALRINIA.BLL.Uredjaji
{
    public class BLU : Uredjaj
    {
        #region Fields
        /// <summary>
        /// Stays null after the parameterless constructor until the Commucation setter assigns it;
        /// every send and receive goes through it.
        /// </summary>
        private Komunikacija.Komunikacija communication;
        //da li je saznao da li podrzava profile-regulator
        public bool ProfileRegulatorImplemented;
        //da li na BLU-u radi provera statusa
        public bool StatusCheckImplemented;
        //kada je provereno stanje uredjaja
        private DateTime _SBCStatusCheckedTime;
        #endregion

        #region Properties
        /// <summary>
        /// Per-range values keyed by the range in each field name. The model subclasses assign them
        /// in their constructors, and any range a model does not assign stays 0.
        /// </summary>
        public double struja_0_10;
        public double struja_10_20;
        public double struja_20_30;
        public double struja_30_40;
        public double struja_40_60;
        public double struja_60_72;
        public double struja_72_90;
        public double struja_90_130;
        public double struja_130_143;
        public double struja_143_260;
        public double struja_260_300;
        public double struja_300_410;
        public double struja_410_480;
        public double struja_480_500;
        /// <summary>
        /// Stays 0 unless a subclass sets it.
        /// </summary>
        public double Umax;

        /// <summary>
        /// Only the subclass constructors set these flags; in the base class they stay false.
        /// </summary>
        public bool podrzava_profile;
        public bool podrzava_parallel;

        /// <summary>
        /// Is BLU 100k
        /// </summary>
        public bool blu_100k;
        /// <summary>
        /// fake
        /// </summary>
        public bool DEMO;

        public Komunikacija.Komunikacija Commucation
        {
            get
            {
                return this.communication;
            }
            set
            {
                this.communication = value;
            }
        }
        #endregion

        #region Global variables

        /// <summary>
        /// The default used by any model whose constructor does not overwrite it.
        /// </summary>
        public double maxPower = 20000.0;
        public double minEndVoltageValue = 5.25; //za 6V baterije moze biti do 5.4
        /// <summary>
        /// SendResumeSettings overwrites _startTime; PauseTest and ContinueTest overwrite
        /// _pauseTime.
        /// </summary>
        public TimeSpan _startTime = new TimeSpan(0, 0, 0);
        public TimeSpan _pauseTime = new TimeSpan(0, 0, 0);


        #endregion

        #region Constructors
        public BLU() { }

        /// <summary>
        /// Stores the base class's Comm in communication, and all commands for this instance go
        /// through it.
        /// </summary>
        public BLU(DeviceInfo _deviceInfo)
            : base(_deviceInfo)
        {
            this.communication = base.Comm;
        }
        #endregion

        #region Methods

        #region Slanje komandi

        #region Static Event Members
        /// <summary>
        /// Handler type for GreskaKomunikacija. The event is static, so a failure on any BLU
        /// instance notifies every subscriber, with the failing instance passed as sender.
        /// </summary>
        public delegate void GreskaKomunikacijaEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Greska resavanja cekanja odgovora duzih od 10s
        /// </summary>
        public static event GreskaKomunikacijaEventHandler GreskaKomunikacija;
        #endregion

        #region Instance Event Members
        #endregion


        /// <summary>
        /// salje komandu na BLU
        /// </summary>
        public virtual void PosaljiKomandu(string komanda)
        {
            // Any failure first raises GreskaKomunikacija. The bare throw then rethrows the
            // original exception with its stack trace, so callers still see it.
            try
            {
                communication.posaljiBLU(komanda);
            }
            catch
            {
                EventArgs e = new EventArgs();
                if (GreskaKomunikacija != null) GreskaKomunikacija(this, e);
                throw;
            }
        }

        /// <summary>
        /// klijent ovu metodu poziva ukoliko je u toku praznjenje testa da bi primio od BLU-a rezultate merenja
        /// </summary>
        public virtual string ProcitajOdgovor()
        {
            // Always reads with the tolerate flag off; getResponse lets the caller choose it.
            return this.communication.primiBLU(false);
        }

        /// <summary>
        /// klijent ovu metodu poziva ukoliko je u toku praznjenje testa da bi primio od BLU-a rezultate merenja
        /// </summary>
        public virtual string getResponse(bool tolerate)
        {
            return this.communication.primiBLU(tolerate);
        }

        /// <summary>
        /// u processSet metodi se koristi za cekanje odgovora tako sto se iz baterija primaju pauze
        /// </summary>
        public string PrimiSimple()
        {
            return this.communication.primiSimple();
        }

        /// <summary>
        /// Poziva se kada se zapocinje sa klasicnim testom
        /// Salje komandu ka SBC da se zapocinje test. 
        /// </summary>
        public virtual void StartTest()
        {
            // Drains up to 5 pending replies, stopping early at the first empty one, so stale text
            // is not taken as the reply to this command. It then sends StartTest and waits 300 ms.
            try
            {
                string result = null;
                int i = 0;
                do
                {
                    result = PrimiSimple(); 
                    i++;
                }
                while (i != 5 && result != "");

                PosaljiKomandu(Commands.StartTest);
                Thread.Sleep(300);
            }
            catch
            {
                // Any failure, including one PosaljiKomandu has already signalled, is replaced by
                // a KomunikacijaException with a fixed message, and the original exception is
                // dropped.
                throw new Komunikacija.KomunikacijaException("Communication error!");
            }
        }

        /// <summary>
        /// Poziva se kada se zuastavlja izvrsavanje testa
        /// </summary>
        public virtual void StopTest()
        {
            try
            {
                string result;
                do
                {
                    // Unlike StartTest, this drain has no read limit and ends only when a read
                    // returns the empty string.
                    result = PrimiSimple();
                }
                while (result != "");
                PosaljiKomandu(Commands.StopTest);
            }
            catch
            {
                throw new Komunikacija.KomunikacijaException("Communication error!");
            }
        }

        /// <summary>
        /// Poziva se kada se zuastavlja izvrsavanje testa
        /// </summary>
        public virtual void StopAutomaticTest()
        {
            try
            {
                string result = null;
                int i = 0;
                do
                {
                    result = PrimiSimple();
                    i++;
                }
                while (i != 5 && result != "");
                // Uses the same bounded drain as StartTest, but sends NOR instead of StopTest.
                PosaljiKomandu(Commands.NOR);
                Thread.Sleep(300);
            }
            catch
            {
                throw new Komunikacija.KomunikacijaException("Communication error!");
            }
        }


        /// <summary>
        /// Donji metod je namenjen ocitavanju odgovora sa uredjaja na komande za napon, pozicioniran je ovde da se koristi u svim klasama koje reflektuju komunikaciju sa BVR-a
        /// </summary>
        public virtual string getVoltageResponse()
        {
            // Waits 200 ms before the first read, then appends reads until the text holds CRLF or
            // 50 reads are done.
            System.Threading.Thread.Sleep(200);
            string result = "";
            string odg = "";
            int brojac = 0;
            do
            {
                result += ProcitajOdgovor();
                brojac++;
                // If 11 reads have all come back empty, the loop gives up with the empty string
                // instead of trying all 50.
                if (brojac > 10 && result == "") { odg += result; break; }

            } while ((!(result.Contains("\r\n"))) && brojac < 50);

            // The returned text is every read joined together, CRLF included, not just the last
            // line.
            return result;
        }

        /// <summary>
        /// poziva se metod na klijentu kada zelimo da posaljemo komandu za ocitavanje napona na BLU
        /// </summary>
        public virtual string GetVoltage()
        {
            string result = "";
            try
            {
                int i = 0;
                string result1;
                do
                {
                    result1 = PrimiSimple();
                    i++;
                }
                while (result1 != "" && i < 10);

                // Drains at most 10 pending replies, then only sends GetVoltage. The method reads
                // no reply itself and returns the empty string.
                PosaljiKomandu(Commands.GetVoltage);
            }
            catch
            {
                throw new Komunikacija.KomunikacijaException("Communication error!");
            }
            return result;
        }

        //  Metode Get_Polarization() i  CheckPolarization() nisu vise u upotrebi |  Status na dan 16.04.2012

        public virtual double Get_Polarization()
        {
            string result = "";
            double vrednost = 0;
            int brojac = 0;
            try
            {

                // Makes up to 3 attempts. Each one clears the buffer, sends GetPolarization, waits
                // 200 ms and reads up to 300 times until the text holds CRLF.
                do
                {
                    ClearBuffer();
                    PosaljiKomandu(Commands.GetPolarization);
                    System.Threading.Thread.Sleep(200);
                    int brojac2 = 0;
                    brojac++;
                    do
                    {
                        result += ProcitajOdgovor();

                        if (result.Contains("_") || result.Contains("."))
                            result = "";
                        brojac2++;
                    } while ((!(result.Contains("\r\n"))) && brojac2 < 300);
                } while (!(result.Contains("\r\n")) && brojac < 3);
                // Only the last non-empty CRLF-separated piece is parsed, using invariant culture
                // with a sign and decimal point allowed; text that does not parse gives 0.
                // Example: '-305\r\n' gives -305. If no text arrived, the split is empty, the
                // indexing throws, and the catch reports Polarisation error.
                string[] splits = result.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                double.TryParse(splits[splits.Length - 1], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out vrednost);
            }
            catch
            {
                throw new Exception("Polarisation error");
            }
            return vrednost;
        }

        public virtual void setDeviceInfo()
        {
            bool retVal=false;
            // ProfileRegulatorImplemented ends up true for versions starting with 3., 2. or 1.0.9,
            // and false for all others.
            if (this.Tip.SBCVersion.StartsWith("3.")||this.Tip.SBCVersion.StartsWith("2."))
            {
                retVal = true;
                double verzija = 0;
                if (double.TryParse(this.Tip.SBCVersion.Replace(".",""),NumberStyles.Any,CultureInfo.InvariantCulture, out verzija)) 
                {
                    if (verzija > 2060)
                    {
                        this.StatusCheckImplemented = true;
                    }

                    if(verzija >= 206100 && verzija <= 206114)
                    {
                        this.StatusCheckImplemented = false;
                    }
                }
            }
            else if (this.Tip.SBCVersion.StartsWith("1.0.9"))
            {
                retVal = true;
            }
            else
                retVal = false;
            this.ProfileRegulatorImplemented= retVal;
        }

        public virtual bool SendProfile(DataTable dt)
        {
            bool retVal = false;
            // Builds PROF, then each row's first four columns joined by underscores and ended with
            // a semicolon, then E. Commas become dots, so decimals formatted in the current
            // culture are sent with a dot. Example: one row holding 1, 2,5, 3 and 4 gives
            // PROF1_2.5_3_4;E.
            string toSend = "PROF";

            foreach (DataRow red in dt.Rows)
            {
                toSend += red[0].ToString().Replace(',', '.') + "_" + red[1].ToString().Replace(',', '.') + "_" + red[2].ToString().Replace(',', '.') + "_" + red[3].ToString().Replace(',', '.') + ";";
            }
            toSend += "E";

            Thread.Sleep(300);
            string result = "";
            int i = 0;
            // ClearBuffer runs outside the try, so its failures propagate unwrapped; only the send
            // and the reads are turned into KomunikacijaException.
            ClearBuffer();
            try
            {
                PosaljiKomandu(toSend);
                System.Threading.Thread.Sleep(200);
                do
                {
                    // Each read replaces the previous one, so OK must arrive within a single read.
                    // After 50 reads without it, the method returns false.
                    result = ProcitajOdgovor();
                    i++;
                } while (!result.Contains("OK") && i < 50);
                if (result.Contains("OK"))
                    retVal = true;
            }
            catch
            {
                throw new KomunikacijaException("");
            }
            return retVal;
        }
        
        public virtual bool SendProfile(List<string[]> _values)
        {
            bool retVal = false;
            string toSend = "PROF";

            foreach (string[] red in _values)
            {
                // Each array needs at least four elements; the output format is the same as in the
                // DataTable overload.
                toSend += ((string)red[0]).Replace(',', '.') + "_" + ((string)red[1]).Replace(',', '.') + "_" + ((string)red[2]).Replace(',', '.') + "_" + ((string)red[3]).Replace(',', '.') + ";";
            }
            toSend += "E";

            Thread.Sleep(300);
            string result = "";
            int i = 0;
            ClearBuffer();
            try
            {
                PosaljiKomandu(toSend);
                System.Threading.Thread.Sleep(200);
                do
                {
                    result = ProcitajOdgovor();
                    i++;
                } while (!result.Contains("OK") && i < 50);
                if (result.Contains("OK"))
                    retVal = true;
            }
            catch
            {
                throw new KomunikacijaException("");
            }
            return retVal;
        }

        /// <summary>
        /// Method that stops BLU cooling
        /// </summary>
        public virtual void StopCooling()    
        {
            try
            {
                string result;
                do
                {
                    result = PrimiSimple();
                }
                while (result != "");
                PosaljiKomandu(Commands.TurnOffVentilators);
            }
            catch
            {
                throw new Komunikacija.KomunikacijaException("Communication error!");
            }
        }

        public virtual string EnterParallelMode()
        {
            string retVal = "";
            int i = 0;
            ClearBuffer();
            PosaljiKomandu("ENTER");
            System.Threading.Thread.Sleep(200);
            do
            {
                retVal = ProcitajOdgovor();
                i++;
            } while (!retVal.Contains("OK") && i < 20);
            // Returns the last read, which holds OK on success. After 20 reads without OK, the
            // caller gets whatever the last read returned, possibly the empty string.
            return retVal;
        }

        public virtual string SendParametarsToBLU(double cell_voltage, double cell_number, int test_type, bool profile, double test_value, double string_end_v, double string_war_v, int end_h, int end_m, double capacity_end, bool alarm, int end_s, double warn_time)
        {
            string retVal = "";
            int i = 0;
            ClearBuffer();

            // Profile tests shift the type code by 3, and the rounding below tests the shifted
            // value, so only a non-profile type 2 keeps two decimals. Example: type 2 with 10.256
            // sends 10.26, while type 1, or type 2 with profile, sends 10.3.
            if (profile) test_type += 3;

            string procitano = cell_voltage.ToString().Replace(',', '.') + "_";
            procitano += cell_number + "_";
            procitano += test_type + "_";
            test_value = test_type == 2 ? Math.Round(test_value, 2) : Math.Round(test_value, 1);

            procitano += test_value.ToString().Replace(',', '.') + "_";
            procitano += string_end_v.ToString().Replace(',', '.') + "_";
            procitano += string_war_v.ToString().Replace(',', '.') + "_";
            // Hours, minutes and seconds are padded to two digits, so 5 becomes 05.
            procitano += end_h.ToString("00") + "_";
            procitano += end_m.ToString("00") + "_";
            procitano += capacity_end.ToString().Replace(',', '.') + "_";
            if (alarm)
                procitano += "1_";
            else
                procitano += "0_";
            procitano += end_s.ToString("00") + "_";
            procitano += warn_time;

            // The assembled fields are wrapped as PARAM_..._E, and the loop then waits up to 20
            // reads for OK.
            PosaljiKomandu("PARAM_" + procitano + "_E");
            System.Threading.Thread.Sleep(200);
            do
            {
                retVal = ProcitajOdgovor();
                i++;
            } while (!retVal.Contains("OK") && i < 20);
            return retVal;
        }

        public virtual string SendResumeSettings(int _sampleId, int time_h, int time_m, int time_s, int _profileId, double _capacity)
        {
            string retVal = "";
            int i = 0;
            ClearBuffer();

            // The sample id is sent one higher than the value given. Example: id 4, 1 h 2 min 3 s,
            // profile 7 and capacity 12.34567 give RESM_5_1_2_3_7_12.3457__E, where the text's own
            // trailing underscore doubles the one before E.
            string _commandText = Convert.ToString(_sampleId+1) + "_";
            _commandText += Convert.ToString(time_h) + "_";
            _commandText += Convert.ToString(time_m) + "_";
            _commandText += Convert.ToString(time_s) + "_";
            _commandText += Convert.ToString(_profileId) + "_";
            _commandText += Convert.ToString(Math.Round(_capacity, 4)) + "_";

            PosaljiKomandu("RESM_" + _commandText.Replace(',', '.')+ "_E");
            // Records the resumed elapsed time, which ContinueTest later copies into _pauseTime.
            _startTime = new TimeSpan(time_h, time_m, time_s);
            do
            {
                // Sleeps before every read, so the wait for OK lasts about 2 seconds at most.
                System.Threading.Thread.Sleep(100);
                retVal = ProcitajOdgovor();
                i++;
            } while (!retVal.Contains("OK") && i < 20);
            return retVal;
        }

        public virtual string SetSingleMode()
        {
            // Reports OK without reading any reply.
            string retVal = "OK";
            ClearBuffer();
            PosaljiKomandu("SGL");
            return retVal;
        }

        public virtual string SetZeroOffset()
        {
            string retVal = "";
            int i = 0;
            ClearBuffer();
            PosaljiKomandu("Rkz");
            do
            {
                System.Threading.Thread.Sleep(100);
                retVal = ProcitajOdgovor();
                i++;
            } while (!retVal.Contains("OK") && i < 20);
            return retVal;
        }

        public virtual string SetCCMode()
        {
            string retVal = "";
            int i = 0;
            ClearBuffer();
            PosaljiKomandu("CC");
            System.Threading.Thread.Sleep(200);
            do
            {
                retVal = ProcitajOdgovor();
                i++;
            } while (!retVal.Contains("OK") && i < 30);
            return retVal;
        }

        public virtual string SetModeCP(bool ON, bool struja_tereta)
        {
            string retVal = "";
            string result2;
            int i = 0;
            do
            {
                // Drains with ProcitajOdgovor rather than ClearBuffer, for up to 5 reads or until
                // the first empty one.
                result2 = this.ProcitajOdgovor();
                i++;
            } while (i != 5 && result2 != "");
            // When ON is false it sends Rkp, the same text as StopCurrentProbeMode. When ON is
            // true it sends Rkst if struja_tereta is set, and Rksu otherwise.
            if (!ON)
                PosaljiKomandu("Rkp");
            else if (struja_tereta)
                PosaljiKomandu("Rkst");
            else
                PosaljiKomandu("Rksu");
            i = 0;
            do
            {
                System.Threading.Thread.Sleep(100);
                i++;
                retVal = ProcitajOdgovor();
            } while (!retVal.Contains("OK") && i < 20);

            return retVal;
        }

        public virtual void SetRangeCP(int range)
        {
            // Only 1, 10 and 100 are mapped; any other range sends nothing, and no reply is read.
            switch (range)
            {
                case (1): PosaljiKomandu("Rko1"); break;
                case (10): PosaljiKomandu("Rko2"); break;
                case (100): PosaljiKomandu("Rko3"); break;
            }
        }

        public virtual string DefineMaster(string slaveNum)
        {
            int i = 0;
            string result = "";
            ClearBuffer();
            // Reads are appended with 500 ms between them, so the wait for OK can reach about 15
            // seconds. The whole accumulated text is returned.
            PosaljiKomandu("RPsM_" + slaveNum + "_E");
            do
            {
                System.Threading.Thread.Sleep(500);
                result += ProcitajOdgovor();
                i++;
            } while (!result.Contains("OK") && i < 30);
            return result;
        }

        public virtual string CheckSlaveNum(string slaveNum)
        {
            int i = 0;
            string result = "";
            ClearBuffer();
            // Uses the same appended 500 ms polling as DefineMaster, but with the RPI command.
            PosaljiKomandu("RPI_" + slaveNum + "_E"); //Ima parametar sa brojevima, deo za parallel
            do
            {
                System.Threading.Thread.Sleep(500);
                result += ProcitajOdgovor();
                i++;
            } while (!result.Contains("OK") && i < 30);
            return result;
        }

        /// <summary>
        /// Method that clears BLU buffer
        /// </summary>
        public virtual void ClearBuffer()
        {
            // Does up to 10 reads, stopping at the first empty one, so at most 10 replies are
            // discarded per call.
            int i = 0;
            string odg;
            do
            {
                odg = PrimiSimple();
                i++;
            }
            while (odg != "" && i < 10);  
        }
        
        //  Metode Get_Polarization() i  CheckPolarization() nisu vise u upotrebi |  Status na dan 16.04.2012
        public virtual bool CheckPolarisation(double voltagePolarisationCheck, out ErrorType error)
        {
            bool retVal = false;
            error = ErrorType.None;
            int coun = 0;
            bool t3 = false;
            try
            {
                // A reading of 300 or more succeeds; a negative reading whose size is under 300 is
                // flipped positive first. A reading below -300 sets Inverted. Any smaller reading
                // is retried, and after 3 such readings error becomes NotConnected. Example:
                // readings 120, -150 and 80 end with NotConnected and false.
                do
                {
                    double value=this.Get_Polarization();
                    t3 = false;
                    if (value < 0 && Math.Abs(value) < 300.0)
                        value = value * -1;
                    if (value < 0 && Math.Abs(value) > 300.0)
                        error = ErrorType.Inverted;
                    else if (value >= 0)
                    {
                        if (value >= 300)
                            retVal = true;
                        else
                        {
                            coun++;
                            t3 = true;
                            if (coun >= 3)
                            {
                                error = ErrorType.NotConnected;
                                t3 = false;
                            }
                        }
                    }
                } while (t3);
            }
            catch (Exception)
            {
                // A failed reading, including the exception from Get_Polarization, ends the check
                // with Communication and false.
                error = ErrorType.Communication;
            }

            return retVal;
        }

        public virtual bool SetParametersAftersPause(int mode, string new_value, double end_voltage, double alarm_voltage, string text_value, double cellEndVoltage)
        {
            bool retVal = false;
            try
            {
                string result = "";
                int i = 0;
                string endV = end_voltage.ToString().Replace(',', '.');
                string alarmV = alarm_voltage.ToString().Replace(',', '.');
                string cellEndV = cellEndVoltage.ToString().Replace(',', '.');

                // Builds SEP_mode_value_end_alarm_text_cellEnd_E, with every decimal written with
                // a dot.
                PosaljiKomandu("SEP_" + mode + "_" + new_value.Replace(',', '.') + "_" + endV + "_" + alarmV + "_" + text_value.Replace(',', '.') + "_" + cellEndV + "_E");
                do
                {
                    result += ProcitajOdgovor();
                    i++;
                } while (!result.Contains("OK") && i < 50);
                // CONT is sent to resume only after OK arrives. Any exception is swallowed and
                // reported as false.
                if (result.Contains("OK"))
                {
                    PosaljiKomandu("CONT");
                    retVal = true;
                }
            }
            catch { }
            return retVal;
        }

        public virtual void SetParametersAfterSet(int mode, string new_value, int trajanje_testa, string vrijednost_orig)
        {
            try
            {
                // Sends without waiting for a reply. Failures are swallowed here, after
                // PosaljiKomandu has already raised GreskaKomunikacija.
                PosaljiKomandu("SET_" + mode + "_" + new_value + "_" + trajanje_testa + "_" + vrijednost_orig.Replace(',', '.') + "_E");
            }
            catch { }
        }

        //novo 08.06.2020
        public virtual void DisconnectDVBWin()
        {
            ClearBuffer();
            PosaljiKomandu(Commands.stopDVBWin);
        }

        //novo 08.06.2020
        public virtual void PauseTest(TimeSpan _pausedTime)
        {
            PosaljiKomandu("PAUSE");
            // Stores the caller's elapsed time; ContinueTest later replaces it with _startTime.
            _pauseTime = _pausedTime;
        }

        //novo 08.06.2020
        public virtual void ContinueTest()
        {
            PosaljiKomandu("CONT");
            _pauseTime = _startTime; //potrebno kako bi se odlozilo za 3 sekunde
            //Cisti se bafer BLU-a u demonu
        }

        //novo 23.06.2020
        public virtual void SendStatusCheck()
        {
            PosaljiKomandu("#");
        }

        //novo 23.06.2020
        public virtual void BLU_SendStatusCheck()
        {
            // Limits status checks to one every 2 seconds. The timestamp moves even when the
            // status check is not implemented, and its default value lets the first call through.
            if ((DateTime.Now - this._SBCStatusCheckedTime).TotalSeconds > 2.0)
            {
                if (this.StatusCheckImplemented)
                    SendStatusCheck();
                this._SBCStatusCheckedTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Method that sends to BLU that warning has activated
        /// </summary>
        //novo 16.07.2020
        public void WarningAlarm()
        {
            PosaljiKomandu(Commands.WarningAlarm);
        }

        /// <summary>
        /// Method that sends to BLU that test is expired
        /// </summary>
        //novo 16.07.2020
        public void CloseTest()
        {
            PosaljiKomandu(Commands.CloseTest);
        }

        /// <summary>
        /// Method that sends to BLU that test has ended 
        /// </summary>
        //novo 16.07.2020
        public void EndTestAlarm()
        {
            PosaljiKomandu(Commands.EndAlarm);
        }

        /// <summary>
        /// Tag of the test mode the BLU reports with its voltage (CP current range of a single or load CP test).
        /// </summary>
        public enum TestMode_TAG_
        {
            /// <summary>
            /// The values run from 2 to 7 in declaration order.
            /// </summary>
            single_cp_30 = 2,
            single_cp_60,
            single_cp_120,
            single_load_cp_30,
            single_load_cp_60,
            single_load_cp_120
        }

        /// <summary>
        /// Command texts used by the methods above. GetCurrent and GetCurrentAgain hold the same
        /// string, and identifikacija is a static field rather than a constant.
        /// </summary>
        private struct Commands
        {
            public const string stopDVBWin = "STOP";
            public const string StartTest = "Rts";
            public const string StopTest = "Rtp";
            public const string GetVoltage = "Rgv";
            public const string GetCurrent = "RgI";
            public const string GetVoltageAgain = "RgV";
            public const string GetCurrentAgain = "RgI";
            public const string GetPhase = "Rgp";
            public const string GetMode = "Rgm";
            public const string GetStatus = "Rgs"; //Ima istovetan u bvr.cs!!!
            public const string SetCellParameters = "Rtc";
            public const string SetTestMode = "Rtm";
            public const string Calibration = "K";
            public const string regulator = "Cw";
            public const string GetPolarization = "RgP";
            public const string ReadError = "Rggo"; // Ima istovetan u BVR.cs!!!
            public const string TurnOffVentilators = "Rtfp";
            public const string TurnOnAlarm = "Ras";
            public const string TurnOffAlarm = "Rap";
            public const string GetAllMeasurments = "GAM";
            public const string StartCurrentProbeMode = "Rks";
            public const string StopCurrentProbeMode = "Rkp";
            public const string SetRangeCurrentProbe = "Rko";
            public const string GetCurrentClamp = "Rgc";
            public const string GetCurrentClamp2 = "RgC";
            public const string SetZeroOffset = "Rkz";
            /// <summary>
            /// Komanda koja se koristi za signal da je prosao 3s u toku testa i da krene slanje
            /// rezultata testa na BVR.
            /// </summary>
            public static string identifikacija = "Rgf";
            public const string WarningAlarm = "WarnAlarm";
            public const string EndAlarm = "EndAlarm";
            public const string CloseTest = "ClosedTest";
            public const string NOR = "NOR";
        }
        #endregion
        #endregion
    }
}
