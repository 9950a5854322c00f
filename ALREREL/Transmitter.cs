/*
 * Holds the settings and identification data of a transmitter (ALREREL_ and EE97_ members) and
 * exchanges them with the device over a serial port using a framed command and reply protocol.
 * Many settings live in two-element arrays. Index 0 is the TM value, read from or meant for the
 * device, and index 1 is the Dlg working copy. Setting a TM property overwrites both slots, while
 * setting a Dlg property changes only index 1. ComOeffnen must succeed before any command runs. A
 * command fills the shared buffer m_Befehl through the Schreibe helpers, Senden appends a checksum
 * and writes the frame, Empfangen fills m_Antwort and checks the checksum and the ACK byte, and
 * the Lese helpers then decode fields from m_Antwort. Failures are recorded in m_LetzterFehler,
 * which the HoleFehler properties expose.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;

namespace ALREREL
{
    public partial class Transmitter
    {
        #region Öffentliche Eigenschaften
		/// <summary>
		/// Dlg slot (index 1) of the network address. Writing it leaves the TM slot untouched, so
		/// the two can differ until the TM setter runs again.
		/// </summary>
		public int ALREREL_NetzwerkAdresseDlg
		{
			get { return _71_NetzwerkAdresse[1]; }
			set { _71_NetzwerkAdresse[1] = value; }
		}

		public int ALREREL_NetzwerkAdresseTM
		{
		    get { return _71_NetzwerkAdresse[0]; }
		    // Writing the TM value also overwrites the Dlg copy, so any pending dialog edit is
		    // lost. The same two-slot pattern repeats in every TM/Dlg pair below.
		    set { _71_NetzwerkAdresse[0] = value; _71_NetzwerkAdresse[1] = value; }
		}

		/// <summary>
		/// Dlg copy of the cutoff value; independent of the TM value until ALREREL_AbschaltwertTM
		/// is set.
		/// </summary>
		public float ALREREL_AbschaltwertDlg
		{
			get { return _71_Abschaltwert[1]; }
			set { _71_Abschaltwert[1] = value; }
		}

		public float ALREREL_AbschaltwertTM
		{
		    get { return _71_Abschaltwert[0]; }
		    set { _71_Abschaltwert[0] = value; _71_Abschaltwert[1] = value; }
		}

		public float ALREREL_HystereseDlg
		{
			get { return _71_Hysterese[1]; }
			set { _71_Hysterese[1] = value; }
		}

		/// <summary>
		/// Same pattern for the hysteresis: setting TM resets the Dlg copy to the same value.
		/// </summary>
		public float ALREREL_HystereseTM
		{
		    get { return _71_Hysterese[0]; }
		    set { _71_Hysterese[0] = value; _71_Hysterese[1] = value; }
		}

		public byte ALREREL_MessrateDlg
		{
			get { return _71_Messrate[1]; }
			set { _71_Messrate[1] = value; }
		}

		/// <summary>
		/// A byte, so the range is 0 to 255. ResetEmpfangsdaten sets it to 1, not 0.
		/// </summary>
		public byte ALREREL_MessrateTM
		{
		    get { return _71_Messrate[0]; }
		    set { _71_Messrate[0] = value; _71_Messrate[1] = value; }
		}

		/// <summary>
		/// Dlg slot of the customer minimum pipe size; the matching maximum follows the same
		/// scheme.
		/// </summary>
		public float ALREREL_RohrnennweiteKundeMinDlg
		{
			get { return _71_RohrnennweiteKundeMin[1]; }
			set { _71_RohrnennweiteKundeMin[1] = value; }
		}

		public float ALREREL_RohrnennweiteKundeMinTM
		{
		    get { return _71_RohrnennweiteKundeMin[0]; }
		    set { _71_RohrnennweiteKundeMin[0] = value; _71_RohrnennweiteKundeMin[1] = value; }
		}

		public float ALREREL_RohrnennweiteKundeMaxDlg
		{
			get { return _71_RohrnennweiteKundeMax[1]; }
			set { _71_RohrnennweiteKundeMax[1] = value; }
		}

		public float ALREREL_RohrnennweiteKundeMaxTM
		{
		    get { return _71_RohrnennweiteKundeMax[0]; }
		    set { _71_RohrnennweiteKundeMax[0] = value; _71_RohrnennweiteKundeMax[1] = value; }
		}

        public string EE97_Modell
        {
            get { return _97_Modell; }
            set { _97_Modell = value; }
        }

        public string EE97_Seriennummer
        {
            // Returns the localized ftxtKeinFuehler text instead of an empty serial number, so
            // callers see that text, for example right after ResetEmpfangsdaten, rather than "".
            get { return _97_Seriennummer.Length > 0 ? _97_Seriennummer : _locRM.GetString("ftxtKeinFuehler"); }
            set { _97_Seriennummer = value; }
        }

        public string EE97_SWVersion
        {
            get { return _97_SWVersion; }
            set { _97_SWVersion = value; }
        }

        public DateTime EE97_JustDatumJalvirix
        {
            get { return _97_JustDatumJalvirix; }
            set { _97_JustDatumJalvirix = value; }
        }

        public DateTime EE97_JustDatumWerk
        {
            get { return _97_JustDatumWerk; }
            set { _97_JustDatumWerk = value; }
        }

        public float EE97_LuftdruckWerk
        {
            get { return _97_LuftdruckWerk; }
            set { _97_LuftdruckWerk = value; }
        }

        public float EE97_TemperaturWerk
        {
            get { return _97_TemperaturWerk; }
            set { _97_TemperaturWerk = value; }
        }

        public float EE97_RohrnennweiteWerk
        {
            get { return _97_RohrnennweiteWerk; }
            set { _97_RohrnennweiteWerk = value; }
        }

        public char EE97_Bauform
        {
            get { return _97_Bauform; }
            set { _97_Bauform = value; }
        }

        public string EE97_Messbereich
        {
            get { return _97_Messbereich; }
            set { _97_Messbereich = value; }
        }

        public bool EE97_KundeProzessdruck
        {
            // True when the factory air pressure differs from the TM customer value. The
            // comparison is exact on floats, so 1013.25 against 1013.2501 counts as different.
            get { return EE97_LuftdruckWerk != EE97_LuftdruckKundeTM; }
        }

        public bool EE97_KundeRohrnennweite
        {
            // True as soon as the customer pipe size (TM slot) differs from the factory one, with
            // the same exact float comparison.
            get { return EE97_RohrnennweiteWerk != EE97_RohrnennweiteKundeTM; }
        }

        public bool EE97_KundeNormDruck
        {
            // Compares the current norm pressure with its TM value; any difference reports a
            // customer setting.
            get { return ALREREL_NormDruck != ALREREL_NormDruckTM; }
        }

        public bool EE97_KundeNormTemperatur
        {
            get { return ALREREL_NormTemperatur != ALREREL_NormTemperaturTM; }
        }

        /// <summary>
        /// Date pairs follow the TM/Dlg scheme: setting the TM date also replaces the Dlg date.
        /// </summary>
        public DateTime EE97_DatumKundeJustageStroemungTM
        {
            get { return _97_DatumKundeJustageStroemung[0]; }
            set { _97_DatumKundeJustageStroemung[0] = value; _97_DatumKundeJustageStroemung[1] = value; }
        }

        public DateTime EE97_DatumKundeJustageStroemungDlg
        {
            get { return _97_DatumKundeJustageStroemung[1]; }
            set { _97_DatumKundeJustageStroemung[1] = value; }
        }

        public DateTime EE97_DatumKundeJustageTemperaturTM
        {
            get { return _97_DatumKundeJustageTemperatur[0]; }
            set { _97_DatumKundeJustageTemperatur[0] = value; _97_DatumKundeJustageTemperatur[1] = value; }
        }

        public DateTime EE97_DatumKundeJustageTemperaturDlg
        {
            get { return _97_DatumKundeJustageTemperatur[1]; }
            set { _97_DatumKundeJustageTemperatur[1] = value; }
        }

        /// <summary>
        /// The TM slot of the customer air pressure is also what EE97_KundeProzessdruck compares
        /// against.
        /// </summary>
        public float EE97_LuftdruckKundeTM
        {
            get { return _97_LuftdruckKunde[0]; }
            set { _97_LuftdruckKunde[0] = value; _97_LuftdruckKunde[1] = value; }
        }

        public float EE97_LuftdruckKundeDlg
        {
            get { return _97_LuftdruckKunde[1]; }
            set { _97_LuftdruckKunde[1] = value; }
        }

        public float EE97_TemperaturKundeTM
        {
            get { return _97_TemperaturKunde[0]; }
            set { _97_TemperaturKunde[0] = value; _97_TemperaturKunde[1] = value; }
        }

        public float EE97_TemperaturKundeDlg
        {
            get { return _97_TemperaturKunde[1]; }
            set { _97_TemperaturKunde[1] = value; }
        }

        /// <summary>
        /// The TM slot is compared by EE97_KundeRohrnennweite with the factory pipe size.
        /// </summary>
        public float EE97_RohrnennweiteKundeTM
        {
            get { return _97_RohrnennweiteKunde[0]; }
            set { _97_RohrnennweiteKunde[0] = value; _97_RohrnennweiteKunde[1] = value; }
        }

        public float EE97_RohrnennweiteKundeDlg
        {
            get { return _97_RohrnennweiteKunde[1]; }
            set { _97_RohrnennweiteKunde[1] = value; }
        }

        public float EE97_StroemungKundeTM
        {
            get { return _97_StroemungKunde[0]; }
            set { _97_StroemungKunde[0] = value; _97_StroemungKunde[1] = value; }
        }

        public float EE97_StroemungKundeDlg
        {
            get { return _97_StroemungKunde[1]; }
            set { _97_StroemungKunde[1] = value; }
        }

        public DateTime EE97_KalibDatumTemperaturKundeTM
        {
            get { return _97_KalibDatumTemperaturKunde[0]; }
            set { _97_KalibDatumTemperaturKunde[0] = value; _97_KalibDatumTemperaturKunde[1] = value; }
        }

        public DateTime EE97_KalibDatumTemperaturKundeDlg
        {
            get { return _97_KalibDatumTemperaturKunde[1]; }
            set { _97_KalibDatumTemperaturKunde[1] = value; }
        }

        public FehlerInfo HoleFehlerInfo
        {
            // Senden, Empfangen and the other methods shown only write m_LetzterFehler on failure,
            // so after a later success it can still describe an earlier error.
            get { return m_LetzterFehler; }
        }

        public string HoleFehlerFunktion
        {
            get { return m_LetzterFehler.strFunktion; }
        }

        public string HoleFehlerMeldung
        {
            get { return m_LetzterFehler.strMeldung; }
        }

        public string HoleFehlerBefehl
        {
            get { return m_LetzterFehler.strBefehl; }
        }

        public string HoleFehlerFormatiert 
        { 
            get
            {
                // Joins message, function and command in that order, separated by semicolons.
                return String.Format("{0};{1};{2}", m_LetzterFehler.strMeldung, m_LetzterFehler.strFunktion, m_LetzterFehler.strBefehl); 
            }
        }
        #endregion Öffentliche Eigenschaften

        #region Öffentliche Methoden
        /// <summary>
        /// Alle Empfangsvariablen werden auf Vorgabewerte gesetzt.
        /// </summary>
        public void ResetEmpfangsdaten()
        {
            // Measured values are zeroed first, so no reading from an earlier session remains.
            ALREREL_Temperatur = 0;
            ALREREL_Normstroemungsgeschwindigkeit = 0;
            ALREREL_MessDruck = 0;
            ALREREL_MessDruckMin = 0;
            ALREREL_MessDruckMax = 0;
            ALREREL_MessMassenstrom_kg_h = 0;
            ALREREL_MessMassenstrom_kg_min = 0;
            ALREREL_MessMassenstrom_kg_s = 0;
            ALREREL_MessMassenstromMin = 0;
            ALREREL_MessMassenstromMax = 0;
            ALREREL_MessNormstroemungsgeschwindigkeit = 0;
            ALREREL_MessNormstroemgeschwindigkeitMin = 0;
            ALREREL_MessNormstroemgeschwindigkeitMax = 0;
            ALREREL_MessTemperatur = 0;
            ALREREL_MessTemperaturMin = 0;
            ALREREL_MessTemperaturMax = 0;
            ALREREL_MessVolumenstrom_l_min = 0;
            ALREREL_MessVolumenstrom_l_s = 0;
            ALREREL_MessVolumenstrom_m3_h = 0;
            ALREREL_MessVolumenstrom_m3_min = 0;
            ALREREL_MessVolumenstrom_m3_s = 0;
            ALREREL_MessVolumenstromMin = 0;
            ALREREL_MessVolumenstromMax = 0;
            ALREREL_VolumenKunde = 0;

            // Identification strings and factory range data are cleared before the configuration
            // values.
            ALREREL_Modell = "";
            ALREREL_Seriennummer = "";
            ALREREL_SWVersion = "";
            ALREREL_DruckKompensationFaktor = 0;
            ALREREL_TemperaturMBvon = 0;
            ALREREL_TemperaturMBbis = 0;

            ALREREL_FreierTextTM = "";
            // Enum settings go back to fixed defaults: SI units, voltage analog outputs,
            // temperature as the measured quantity, and normally open relays.
            ALREREL_MessEinheitTM = Einheit.SI;
            ALREREL_LuftdruckKundeTM = 0;
            ALREREL_A1AusgangsModeTM = AusgangsMode.AnalogSpannung;
            ALREREL_A2AusgangsModeTM = AusgangsMode.AnalogSpannung;
            ALREREL_A1MessgroesseTM = Messgroesse.Temperatur;
            ALREREL_A2MessgroesseTM = Messgroesse.Temperatur;
            ALREREL_A1MessbereichVonTM = 0;
            ALREREL_A1MessbereichBisTM = 0;
            ALREREL_A2MessbereichVonTM = 0;
            ALREREL_A2MessbereichBisTM = 0;
            ALREREL_A1AnalogVonTM = 0;
            ALREREL_A1AnalogBisTM = 0;
            ALREREL_R1RelaisModeTM = RelaisMode.RelaisNO;
            ALREREL_R2RelaisModeTM = RelaisMode.RelaisNO;
            ALREREL_A1Schaltpunkt1TM = 0;
            ALREREL_A1Hysterese1TM = 0;
            ALREREL_A1Schaltpunkt2TM = 0;
            ALREREL_A1Hysterese2TM = 0;
            ALREREL_A2Schaltpunkt1TM = 0;
            ALREREL_A2Hysterese1TM = 0;
            ALREREL_A2Schaltpunkt2TM = 0;
            ALREREL_A2Hysterese2TM = 0;
            ALREREL_A2ImpulsbreiteTM = 0;
            ALREREL_A2ImpulswertTM = 0;
            ALREREL_DruckbereichVonTM = 0;
            ALREREL_DruckbereichBisTM = 0;
            ALREREL_DruckAnalogVonTM = 0;
            ALREREL_DruckAnalogBisTM = 0;
            ALREREL_DisplayModeTM = 0;
            ALREREL_AktivesMediumTM = 0;
            ALREREL_MediumIdTM = 0;
            ALREREL_MediumBezeichnungTM = "";
            ALREREL_MediumParamVersTM = 0;
            ALREREL_MediumFaktorTM = 0;
            ALREREL_MediumF001TM = 0;
            ALREREL_MediumF002TM = 0;
            ALREREL_MediumF003TM = 0;
            ALREREL_MediumF004TM = 0;
            ALREREL_MediumF005TM = 0;
            ALREREL_MediumF006TM = 0;
            ALREREL_MediumF007TM = 0;
            ALREREL_MediumF008TM = 0;
            ALREREL_MediumF009TM = 0;

            ALREREL_NormDruckTM = 0;
            ALREREL_NormTemperaturTM = 0;
            // These TM setters, shown above, also reset their Dlg slots, so pending dialog edits
            // for cutoff, hysteresis, address, measuring rate and customer pipe sizes are
            // discarded as well.
            ALREREL_AbschaltwertTM = 0;
            ALREREL_HystereseTM = 0;
            ALREREL_DruckoffsetTM = 0;
            ALREREL_BusprotokollTM = Busprotokoll.MBus;
            ALREREL_NetzwerkAdresseTM = 0;
            // Serial defaults are M-Bus at 9600 baud, no parity and one stop bit. ComOeffnen does
            // not read these values.
            ALREREL_BaudrateTM = Baudrate.Baud9600;
            ALREREL_ParitaetTM = Parity.None;
            ALREREL_StopbitsTM = Stopbits.ONE;
            // The measuring rate resets to 1, unlike the other numeric settings here, which become
            // 0.
            ALREREL_MessrateTM = 1;
            ALREREL_RohrnennweiteWerkMin = 0;
            ALREREL_RohrnennweiteWerkMax = 0;
            ALREREL_RohrnennweiteKundeMinTM = 0;
            ALREREL_RohrnennweiteKundeMaxTM = 0;
            ALREREL_BitfeldFreigaben = 0;

            EE97_Modell = "";
            // With an empty serial number, the EE97_Seriennummer getter returns the localized
            // placeholder.
            EE97_Seriennummer = "";
            EE97_SWVersion = "";
            // Dates reset to the current time rather than a fixed value, so two resets leave
            // different dates. The TM date setters also refresh their Dlg slots.
            EE97_JustDatumJalvirix = DateTime.Now;
            EE97_JustDatumWerk = DateTime.Now;
            EE97_LuftdruckWerk = 0;
            EE97_TemperaturWerk = 0;
            EE97_RohrnennweiteWerk = 0;
            EE97_Bauform = ' ';
            EE97_Messbereich = "";
            EE97_DatumKundeJustageStroemungTM = DateTime.Now;
            EE97_DatumKundeJustageTemperaturTM = DateTime.Now;
            EE97_LuftdruckKundeTM = 0;
            EE97_TemperaturKundeTM = 0;
            EE97_RohrnennweiteKundeTM = 0;
            EE97_StroemungKundeTM = 0;
            EE97_KalibDatumTemperaturKundeTM = DateTime.Now;
        }

        /// <summary>
        /// Öffnet die Kommunikationsschnittstelle
        /// Mit dem PC verbindetn Sensor
        /// </summary>
        /// <returns>True wenn erfolgreich</returns>
        public bool ComOeffnen()
        {
            bool blnRet = false;

            // The first call creates the port with fixed settings: 9600 baud, no parity, 8 data
            // bits and one stop bit, using the ComPort name.
            if (null == m_Com)
            {
                try
                {
                    m_Com = new SerialPort(ComPort, 9600, System.IO.Ports.Parity.None, 8, StopBits.One);
                    // The 5000 ms ReadTimeout limits each Read in Empfangen, which turns a
                    // TimeoutException into a recorded error. Writes give up after 500 ms.
                    m_Com.ReadTimeout = 5000;
                    m_Com.WriteTimeout = 500;
                    // m_Com is already assigned when Open throws, so the next call takes the
                    // reopen branch instead of building a new port.
                    m_Com.Open();
                    blnRet = true;
                }
                catch (Exception err)
                {
                    blnRet = false;
                    m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcCOMoeffnen"), String.Format(_locRM.GetString("ftxtFehlerComOpen"), err.Message));
                }
            }
            else
            {
                // A port that is already open counts as success without being touched.
                if (m_Com.IsOpen)
                {
                    blnRet = true;
                }
                else
                {
                    try
                    {
                        m_Com.Open();
                        blnRet = true;
                    }
                    catch (Exception err)
                    {
                        blnRet = false;
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcCOMoeffnen"), String.Format(_locRM.GetString("ftxtFehlerComOpen"), err.Message));
                    }
                }
            }

            return blnRet;
        }

        public bool ComSchliessen()
        {
            bool blnRet = false;

            // Without a port there is nothing to close, and that is treated as success.
            if (null == m_Com)
            {
                blnRet = true;
            }
            else
            {
                try
                {
                    if (m_Com.IsOpen)
                    {
                        m_Com.Close();
                    }
                    // Dropping the reference makes the next ComOeffnen create a fresh SerialPort,
                    // which then uses the current ComPort value.
                    m_Com = null;
                    blnRet = true;
                }
                catch (Exception err)
                {
                    // If Close throws, m_Com keeps the old port, so a later call can try again.
                    blnRet = false;
                    m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcCOMschliessen"), String.Format(_locRM.GetString("ftxtFehlerComClose"), err.Message));
                }
            }

            return blnRet;
        }

        public bool UnterstuetzungWahlMedium()
        {
            try
            {
                // Takes the text before the first dot and drops its first character, then compares
                // the number with m_WahlMediumAbSwVersion. For example, "V2.03.010" gives 2.
                int nVersion = Convert.ToInt16(ALREREL_SWVersion.Split('.')[0].Substring(1));
                return (nVersion >= m_WahlMediumAbSwVersion);
            }
            catch
            {
                // An empty version text, where Substring throws, or a non-numeric major part,
                // where Convert throws, both count as unsupported.
                return false;
            }
        }

        public bool UnterstuetzungMBus0Punktabschaltung()
        {
            try
            {
                // Same major-version parse, compared with m_MBus0PunktabschaltungAbSwVersion.
                int nVersion = Convert.ToInt16(ALREREL_SWVersion.Split('.')[0].Substring(1));
                return (nVersion >= m_MBus0PunktabschaltungAbSwVersion);
            }
            catch
            {
                return false;
            }
        }

        public bool UnterstuetzungMessrate()
        {
            try
            {
                // Same parse again, this time against m_MessrateAbSwVersion, inclusive.
                int nVersion = Convert.ToInt16(ALREREL_SWVersion.Split('.')[0].Substring(1));
                return (nVersion >= m_MessrateAbSwVersion);
            }
            catch
            {
                return false;
            }
        }

        public bool SWVersionIstGroesserAlsUnterstuetzt()
        {
            try
            {
                int nVersion = Convert.ToInt16(ALREREL_SWVersion.Split('.')[0].Substring(1));
                // Uses a strict comparison with the same threshold as UnterstuetzungMessrate. A
                // version equal to m_MessrateAbSwVersion therefore returns false here while
                // UnterstuetzungMessrate returns true.
                return (nVersion > m_MessrateAbSwVersion);
            }
            catch
            {
                return false;
            }
        }

        public bool WahlMediumAenderbar()
        {
            // True for any nonzero medium id; only 0 blocks changes.
            return (this.ALREREL_MediumIdTM != 0);
        }

        public bool KundenjustageErlaubt()
        {
            // True only while the active medium byte equals AktivesMedium.KalibGas.
            return (this.ALREREL_AktivesMediumTM == (byte)AktivesMedium.KalibGas);
        }

        public void KopiereWertSpezGewicht(string feld)
        {
            // Does nothing unless the firmware passes UnterstuetzungWahlMedium. Otherwise it picks
            // the calibration factor and the TM factor for the named field, F001 to F009.
            if (UnterstuetzungWahlMedium())
            {
                float fTM = 0.0f;
                float fDlg = 0.0f;

                switch (feld)
                {
                    case "F001":
                        fDlg = this.ALREREL_KalibMediumF001;
                        fTM = this.ALREREL_MediumF001TM;
                        break;

                    case "F002":
                        fDlg = this.ALREREL_KalibMediumF002;
                        fTM = this.ALREREL_MediumF002TM;
                        break;

                    case "F003":
                        fDlg = this.ALREREL_KalibMediumF003;
                        fTM = this.ALREREL_MediumF003TM;
                        break;

                    case "F004":
                        fDlg = this.ALREREL_KalibMediumF004;
                        fTM = this.ALREREL_MediumF004TM;
                        break;

                    case "F005":
                        fDlg = this.ALREREL_KalibMediumF005;
                        fTM = this.ALREREL_MediumF005TM;
                        break;

                    case "F006":
                        fDlg = this.ALREREL_KalibMediumF006;
                        fTM = this.ALREREL_MediumF006TM;
                        break;

                    case "F007":
                        fDlg = this.ALREREL_KalibMediumF007;
                        fTM = this.ALREREL_MediumF007TM;
                        break;

                    case "F008":
                        fDlg = this.ALREREL_KalibMediumF008;
                        fTM = this.ALREREL_MediumF008TM;
                        break;

                    case "F009":
                        fDlg = this.ALREREL_KalibMediumF009;
                        fTM = this.ALREREL_MediumF009TM;
                        break;

                    // Any other field name, including different case, gives 1 for both factors.
                    default:
                        fDlg = 1.0f;
                        fTM = 1.0f;
                        break;

                }
                // Zero values fall back: a zero Dlg value becomes 1, and a zero TM value takes the
                // already corrected Dlg value. For example, Kalib 0.8 with TM 0 gives 0.8 and 0.8;
                // Kalib 0 with TM 0 gives 1 and 1; Kalib 0 with TM 1.3 gives 1 and 1.3.
                fDlg = fDlg == 0.0f ? 1.0f : fDlg;
                fTM  = fTM  == 0.0f ? fDlg: fTM;

                this.ALREREL_KalibMediumFaktor = fDlg;
                this.ALREREL_MediumFaktorTM = fTM;
            }
        }
        #endregion Öffentliche Methoden

        #region Private Methoden
        /// <summary>
        /// Sendet den Inhalt des Sendepuffers
        /// auf die im Transmitter eingestellte serielle Schnittstelle
        /// </summary>
        /// <returns>Ergebnis des Sendens</returns>

        private SendenErg Senden()
        {
            // The result stays csComNichtOffen when the port is closed, and no error is recorded
            // in that case. A null m_Com throws into the outer catch, which does record one.
            SendenErg eRetVal = SendenErg.csComNichtOffen;

            try
            {
                if (m_Com.IsOpen)
                {
                    int CRC = 0;
                    // m_Befehl[3] holds the payload length after the 4-byte header of two address
                    // bytes, command code and length. For command 0x31 with length 0, len is 4, so
                    // bytes 0 to 3 are summed.
                    int len = 4 + m_Befehl[3]; 
                    for (int j = 0; j < len; j++)
                    {
                        // The checksum is the byte sum modulo 256 of header and payload. It is
                        // stored directly after the payload, so 5 bytes go out in the example
                        // above.
                        CRC = (CRC + m_Befehl[j]) % 256;
                    }
                    m_Befehl[len] = (byte)CRC;
                    len++;

                    m_Antwort.Initialize();
                    try
                    {
                        // Both buffers are emptied before writing, so leftover bytes from an
                        // earlier exchange are not read by Empfangen as the header of this reply.
                        m_Com.DiscardOutBuffer();
                        m_Com.DiscardInBuffer();

                        m_Com.Write(m_Befehl,0, len);
                        eRetVal = SendenErg.csOK;
                    }
                    catch (Exception e)
                    {
                        eRetVal = SendenErg.csComSenden;
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcBefehlSenden"), String.Format(_locRM.GetString("ftxtFehlerComSenden"), e.Message), m_Befehl);
                    }
                    // Waits 100 ms after every write attempt, successful or not, before control
                    // returns to the caller, which then calls Empfangen.
                    Thread.Sleep(100);
                }
            }
            catch
            {
                eRetVal = SendenErg.csComNichtOffen;
                m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcBefehlSenden"), _locRM.GetString("ftxtFehlerComNichtOffen"), m_Befehl);
            }
           return eRetVal;
        }
        
        /// <summary>
        /// Liest den Rückgabewert aus dem Empfangsbuffer der seriellen Schnittstelle
        /// </summary>
        /// <returns>true falls der Empfang erfolgreich war, sonst false</returns>
        private bool Empfangen()
        {
            bool blnRetVal = false;

            try
            {
                if (m_Com.IsOpen)
                {
                    // First reads exactly the 4 header bytes. Read may return fewer bytes than
                    // requested, so the loop keeps appending at offset gelesen until the count is
                    // reached.
                    int gelesen = 0;
                    int len = 4;
                    int CRC = 0;
                    try
                    {
                        do
                        {
                            gelesen = gelesen + m_Com.Read(m_Antwort, gelesen, len - gelesen);
                        } while (gelesen < len);
                    }
                    catch (TimeoutException te)
                    {
                        // A header that does not arrive within ReadTimeout ends the receive with a
                        // timeout error.
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangenHeader"), String.Format(_locRM.GetString("ftxtFehlerComEmpfangenTimeOut"), te.Message), m_Befehl);
                        return false;
                    }
                    catch (Exception e)
                    {
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangenHeader"), String.Format(_locRM.GetString("ftxtFehlerComEmpfangen"), e.Message), m_Befehl);
                        return false;
                    }

                    // Header byte 3 is the payload length, and one more byte is the trailing
                    // checksum. For a length of 2, len becomes 7: header at 0 to 3, payload at 4
                    // and 5, checksum at 6.
                    len += m_Antwort[3] + 1;
                    try
                    {
                        do
                        {
                            // Continues filling after the header, since gelesen already counts the
                            // 4 header bytes.
                            gelesen = gelesen + m_Com.Read(m_Antwort, gelesen, len - gelesen);
                        } while (gelesen < len);
                    }
                    catch (TimeoutException te)
                    {
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangen"), String.Format(_locRM.GetString("ftxtFehlerComEmpfangenTimeOut"), te.Message), m_Befehl);
                        return false;
                    }
                    catch (Exception e)
                    {
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangen"), String.Format(_locRM.GetString("ftxtFehlerComEmpfangen"), e.Message), m_Befehl);
                        return false;
                    }

                    // len now points at the checksum byte. Bytes 0 to len-1 are summed modulo 256
                    // as in Senden; in the example, bytes 0 to 5 are summed and compared with byte
                    // 6.
                    len--;
                    for (int j = 0; j < len; j++)
                    {
                        CRC = (CRC + m_Antwort[j]) % 256;
                    }
                    if (m_Antwort[len] == (byte)CRC)
                    {
                        // The first payload byte is the ACK/NAK flag. On a NAK, byte 5 carries the
                        // device error code, which GetFehlertext translates for the message.
                        if (m_Antwort[4] == _ACK_)
                        {
                            blnRetVal = true;
                        }
                        else    // NAK Error Handling
                        {
                            m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangen"), String.Format(_locRM.GetString("ftxtAntwortNAK"), m_Antwort[5], GetFehlertext(m_Antwort[5])), m_Befehl);
                        }
                    }
                    else
                    {
                        // A checksum mismatch returns false without checking the ACK byte.
                        m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangen"), _locRM.GetString("ftxtAntwortCRCfalsch"), m_Befehl);
                    }
                }
            }
            catch
            {
                // Reached when m_Com is null or IsOpen throws, and reported as a closed port.
                blnRetVal = false;
                m_LetzterFehler.SetFehlerInfo(_locRM.GetString("funcAntwortEmfpangen"), _locRM.GetString("ftxtFehlerComNichtOffen"), m_Befehl);
            }

            return blnRetVal;
        }

        /// <summary>
        /// Übersetzt einen Fehlercode des Transmitters in einen Fehlertext
        /// </summary>
        /// <param name="fc">Fehlercode</param>
        /// <returns>Fehlertext</returns>
        private string GetFehlertext(byte fc)
        {
            string fehler = "";

            // Maps each listed Fehlercode to its resource text. Codes not listed fall through to
            // ftxtUndefinierterFehler.
            switch (fc)
            {
                case (byte)Fehlercode.BefehlGesperrt: fehler = _locRM.GetString("ftxtBefehlGesperrt"); break;
                case (byte)Fehlercode.BefehlNichtUnterstuetzt: fehler = _locRM.GetString("ftxtBefehlNichtUnterstuetzt"); break;
                case (byte)Fehlercode.BUSY: fehler = _locRM.GetString("ftxtBeschaeftigt"); break;
                case (byte)Fehlercode.CO2Fuehler_gr_Max: fehler = _locRM.GetString("ftxtCO2FuehlerDefekt"); break;
                case (byte)Fehlercode.CO2Fuehler_kl_Min: fehler = _locRM.GetString("ftxtCO2FuehlerMWzuKlein"); break;
                case (byte)Fehlercode.CrcFehler: fehler = _locRM.GetString("ftxtCRCfalsch"); break;
                case (byte)Fehlercode.EepromDefekt: fehler = _locRM.GetString("ftxtEepromDefekt"); break;
                case (byte)Fehlercode.Feuchtefuehler_gr_600pF: fehler = _locRM.GetString("ftxtRHFuehlerMWzuGross"); break;
                case (byte)Fehlercode.Feuchtefuehler_kl_100pF: fehler = _locRM.GetString("ftxtRHFuehlerMWzuKlein"); break;
                case (byte)Fehlercode.KeineJustagedaten: fehler = _locRM.GetString("ftxtKeineKalibDaten"); break;
                case (byte)Fehlercode.Stroemungsfuehler_gr_Max: fehler = _locRM.GetString("ftxtVFuehlerMWzuGross"); break;
                case (byte)Fehlercode.Stroemungsfuehler_kl_Min: fehler = _locRM.GetString("ftxtVFuehlerMWzuKlein"); break;
                case (byte)Fehlercode.Temperaturfuehler_gr_1800Ohm: fehler = _locRM.GetString("ftxtTFuehlerMWzuGross"); break;
                case (byte)Fehlercode.Temperaturfuehler_kl_500Ohm: fehler = _locRM.GetString("ftxtTFuehlerMWzuKlein"); break;
                case (byte)Fehlercode.UngueltigerOderFalscherParameter: fehler = _locRM.GetString("ftxtParameterFalsch"); break;
                default: fehler = _locRM.GetString("ftxtUndefinierterFehler"); break;
            }

            return fehler;
        }

        /// <summary>
        /// Schreibt die Transmitteradresse als Word in den Sendepuffer
        /// </summary>
        /// <param name="adr">Transmitteradresse als Enum</param>
        private void SchreibeTMAdrInSendebuffer(Geraet adr)
        {
            WordUnion adrUnion = new WordUnion();
            // Stores the enum value as a ushort and copies byFeld0 then byFeld1 into positions 0
            // and 1, the address field of the frame header.
            adrUnion.wWert = (ushort)adr;
            m_Befehl[0] = adrUnion.byFeld0;
            m_Befehl[1] = adrUnion.byFeld1;
        }

        /// <summary>
        /// Schreibt einen Word-Wert an die Position "startPos" in den Sendepuffer
        /// </summary>
        /// <param name="wert">Wordwert</param>
        /// <param name="startPos">Schreibposition</param>
        private void SchreibeWordInSendebuffer(ushort wert, int startPos)
        {
            // Same two-byte split as the address, written at startPos and startPos+1.
            WordUnion wertUnion = new WordUnion();
            wertUnion.wWert = wert;
            m_Befehl[startPos] = wertUnion.byFeld0;
            m_Befehl[startPos + 1] = wertUnion.byFeld1;
        }

        /// <summary>
        /// Schreibt einen Long-Wert an die Position "startPos" in den Sendepuffer
        /// </summary>
        /// <param name="wert">Longwert</param>
        /// <param name="startPos">Schreibposition</param>
        private void SchreibeLongInSendebuffer(long wert, int startPos)
        {
            // Writes exactly four bytes from LongUnion's byFeld0 to byFeld3, so the caller must
            // leave four bytes free from startPos.
            LongUnion wertUnion = new LongUnion();
            wertUnion.lWert = wert;
            m_Befehl[startPos] = wertUnion.byFeld0;
            m_Befehl[startPos + 1] = wertUnion.byFeld1;
            m_Befehl[startPos + 2] = wertUnion.byFeld2;
            m_Befehl[startPos + 3] = wertUnion.byFeld3;
        }

        /// <summary>
        /// Schreibt einen Float-Wert an die Position "startPos" in den Sendepuffer
        /// </summary>
        /// <param name="wert">Floatwert</param>
        /// <param name="startPos">Schreibposition</param>
        private void SchreibeFloatInSendebuffer(float wert, int startPos)
        {
            FloatUnion wertUnion = new FloatUnion();
            // The float's four bytes are copied through FloatUnion in byFeld0 to byFeld3 order,
            // four bytes from startPos.
            wertUnion.fWert = wert;
            m_Befehl[startPos] = wertUnion.byFeld0;
            m_Befehl[startPos + 1] = wertUnion.byFeld1;
            m_Befehl[startPos + 2] = wertUnion.byFeld2;
            m_Befehl[startPos + 3] = wertUnion.byFeld3;
        }

        /// <summary>
        /// Schreibt einen Textstring an die Position "startPos" in den Sendepuffer
        /// </summary>
        /// <param name="text">Textstring</param>
        /// <param name="laenge">Max. Textlänge</param>
        /// <param name="startPos">Schreibposition</param>
        private void SchreibeTextInSendebuffer(string text, int laenge, int startPos)
        {
            // Writes exactly laenge bytes: characters beyond laenge are dropped and shorter text
            // is padded with 0x00. For example, "AB" with laenge 4 gives 0x41 0x42 0x00 0x00. The
            // byte cast keeps only the low 8 bits of each char.
            int strLen = text.Length;
            for (int j = 0; j < laenge; j++)
            {
                if (j < strLen)
                {
                    m_Befehl[startPos + j] = (byte)text[j];
                }
                else
                {
                    m_Befehl[startPos + j] = 0x00;
                }
            }
        }

        /// <summary>
        /// Schreibt ein Datum an die Position "startPos" in den Sendepuffer
        /// </summary>
        /// <param name="datum">Datum</param>
        /// <param name="startPos">Schreibposition</param>
        private void SchreibeDatumInSendebuffer(DateTime datum, int startPos)
        {
            // Three bytes: day, month, and the year as an offset from 2000. For example, 15 March
            // 2023 becomes 15, 3, 23, which LeseDatumAusEmpfangsbuffer reverses.
            m_Befehl[startPos] = (byte)datum.Day;
            m_Befehl[startPos + 1] = (byte)datum.Month;
            m_Befehl[startPos + 2] = (byte)(datum.Year - 2000);
        }

        /// <summary>
        /// Liest eine Textstring ab einer bestimmten Position aus dem Empfangsbuffer
        /// </summary>
        /// <param name="startPos">Startposition</param>
        /// <param name="anzByte">Anzahl Zeichen</param>
        /// <returns>Gelesener Text</returns>
        private string LeseTextAusEmpfangsbuffer(int startPos, int anzByte)
        {
            string strRetVal = "";

            // Returns an empty string if the requested span exceeds the length of m_Antwort.
            if (m_Antwort.GetLength(0) >= startPos + anzByte)
            {
                // The second byte stays 0, so BitConverter.ToChar, which uses platform byte order,
                // turns each byte into the char with that code on a little-endian machine.
                byte[] tempBytes = new byte[2];
                for (int j = startPos; j < startPos + anzByte; j++)
                {
                    tempBytes[0] = m_Antwort[j];
                    // Stops at the first 0x00, so zero-padded text is returned without its
                    // padding.
                    if (tempBytes[0] == 0x00)
                        return strRetVal;
                    strRetVal = strRetVal + (System.BitConverter.ToChar(tempBytes, 0)).ToString();
                }
            }
            return strRetVal;
        }

        /// <summary>
        /// Liest einen Word-Wert ab einer bestimmten Position aus dem Empfangsbuffer
        /// </summary>
        /// <param name="startPos">Startposition</param>
        /// <returns>Gelesener Wert</returns>
        private ushort LeseWordAusEmpfangsbuffer(int startPos)
        {
            ushort wertWord = 0;

            // Returns 0 when the two bytes lie outside m_Antwort.
            if (m_Antwort.GetLength(0) >= startPos + 2)
            {
                try
                {
                    // BitConverter reads in platform byte order.
                    wertWord = System.BitConverter.ToUInt16(m_Antwort, startPos);
                }
                catch (Exception)
                {
                    wertWord = 0;
                }
            }
            return wertWord;
        }

        /// <summary>
        /// Liest einen Float-Wert ab einer bestimmten Position aus dem Empfangsbuffer
        /// </summary>
        /// <param name="startPos">Startposition</param>
        /// <returns>Gelesener Wert</returns>
        private float LeseFloatAusEmpfangsbuffer(int startPos)
        {
            float wertFloat = 0;

            // Returns 0 when the four bytes lie outside m_Antwort.
            if (m_Antwort.GetLength(0) >= startPos + 4)
            {
                try
                {
                    wertFloat = System.BitConverter.ToSingle(m_Antwort, startPos);
                    // NaN is replaced by 0, so this method never returns NaN; infinities pass
                    // through.
                    if (float.IsNaN(wertFloat)) { wertFloat = 0; }
                }
                catch (Exception)
                {
                    wertFloat = 0;
                }
            }
            return wertFloat;
        }

        /// <summary>
        /// Liest ein Datum ab einer bestimmten Position aus dem Empfangsbuffer
        /// </summary>
        /// <param name="posTT">Startposition TT</param>
        /// <param name="posMM">Startposition MM</param>
        /// <param name="posJJ">Startposition JJ</param>
        private DateTime LeseDatumAusEmpfangsbuffer(int posTT, int posMM, int posJJ)
        {
            try
            {
                // Adds 2000 to the year byte. An impossible date, such as month 0 or 31 April,
                // throws and yields 1 January 2000.
                return new DateTime(m_Antwort[posJJ] + 2000, m_Antwort[posMM], m_Antwort[posTT]);
            }
            catch
            {
                return new DateTime(2000, 01, 01);
            }
        }

        /// <summary>
        /// Formatierter Anzeigetext der Version in Form Vx.xx.xxx
        /// </summary>
        private string LeseVersionAusEmpfangsbuffer(int startpos)
        {
            // Bytes 1, 5 and 7 give "V1.05.007". That form matches what the Unterstuetzung checks
            // parse: a leading character, then the major number before the first dot.
            return String.Format("V{0}.{1,2:0#}.{2,3:00#}", m_Antwort[startpos], m_Antwort[startpos + 1], m_Antwort[startpos + 2]);
        }

        public bool B0x31_ModellKlartextausgeben(Geraet adr)
        {
            bool blnRetVal = false;
            string Klartext = "";

            try
            {
                if (m_Com.IsOpen)
                {
                    // Allows up to maxVersuche attempts. anzVersuche starts at 1 and rises after
                    // each failed send or receive.
                    bool blnErfolgreich = false;
                    int anzVersuche = 1;
                    m_Befehl.Initialize();
                    SchreibeTMAdrInSendebuffer(adr);
                    // Command 0x31 with an empty payload; Senden adds the checksum.
                    m_Befehl[2] = 0x31;
                    m_Befehl[3] = 0x00;
                    do
                    {
                        switch (Senden())
                        {
                            case SendenErg.csOK:
                                if (Empfangen())
                                {
                                    blnErfolgreich = true;
                                    // Reply payload: byte 4 is ACK, byte 5 the text length, and
                                    // the text starts at byte 6.
                                    Klartext = LeseTextAusEmpfangsbuffer(6, m_Antwort[5]);
                                    // The same command stores the model in ALREREL_Modell for
                                    // EE77x and in EE97_Modell for any other address.
                                    if (adr == Geraet.EE77x)
                                    {
                                        ALREREL_Modell = Klartext;
                                        System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: ALREREL = '{1}'", "ModellKlartextausgeben()", Klartext));
                                    }
                                    else
                                    {
                                        EE97_Modell = Klartext;
                                        System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: EE97  = '{1}'", "ModellKlartextausgeben()", Klartext));
                                    }
                                    blnRetVal = true;
                                }
                                else { anzVersuche++; }
                                break;
                            case SendenErg.csComSenden:
                                anzVersuche++;
                                break;
                            case SendenErg.csComNichtOffen:
                                // Setting the counter to 6 ends the loop whenever maxVersuche is
                                // below 6, so a closed port is not retried.
                                anzVersuche = 6;
                                break;
                        }
                        // Pauses 300 ms after each attempt, including the successful one, before
                        // the loop is left.
                        System.Threading.Thread.Sleep(300);
                        if (blnErfolgreich) { break; }
                    } while (anzVersuche <= maxVersuche);
                }
                else
                {
                    m_LetzterFehler.SetFehlerInfo("ModellKlartextausgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                // A null m_Com ends up here and is reported as a closed port.
                m_LetzterFehler.SetFehlerInfo("ModellKlartextausgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }

            return blnRetVal;
        }

        public bool B0x32_FreienTextAusgeben()
        {
            bool blnRetVal = false;
            string Klartext = "";

            try
            {
                if (m_Com.IsOpen)
                {
                    bool blnErfolgreich = false;
                    int anzVersuche = 1;
                    m_Befehl.Initialize();
                    // Always addresses EE77x; there is no address parameter, unlike B0x31.
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);
                    m_Befehl[2] = 0x32;
                    m_Befehl[3] = 0x00;
                    do
                    {
                        switch (Senden())
                        {
                            case SendenErg.csOK:
                                if (Empfangen())
                                {
                                    blnErfolgreich = true;
                                    // The text length comes from the header: payload length minus
                                    // 2 for bytes 4 and 5. For example, a payload of 12 gives 10
                                    // characters starting at byte 6.
                                    Klartext = LeseTextAusEmpfangsbuffer(6, m_Antwort[3] - 2);
                                    ALREREL_FreierTextTM = Klartext;
                                    Trace.WriteLine(String.Format("{0,40}: Text = '{1}'", "FreienTextAusgeben()", Klartext));
                                    blnRetVal = true;
                                }
                                else { anzVersuche++; }
                                break;
                            case SendenErg.csComSenden:
                                anzVersuche++;
                                break;
                            case SendenErg.csComNichtOffen:
                                // A closed port stops the retries, as in B0x31.
                                anzVersuche = 6;
                                break;
                        }
                        System.Threading.Thread.Sleep(300);
                        if (blnErfolgreich) { break; }
                    } while (anzVersuche <= maxVersuche);
                }
                else
                {
                    m_LetzterFehler.SetFehlerInfo("FreienTextAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
                }
            }
            catch
            {
                m_LetzterFehler.SetFehlerInfo("FreienTextAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
            }

            return blnRetVal;
        }
        #endregion Private Methoden

    }
}
