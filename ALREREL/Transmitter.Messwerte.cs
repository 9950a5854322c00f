/*
 * Holds the in-memory state of a Transmitter: readings with their minimum, maximum and unit
 * variants, primary configuration, calibration fields, software-version thresholds and serial
 * settings. Nearly every member is a property that only reads or writes a private field, so using
 * one does no I/O and no validation. Settings that exist twice live in arrays indexed by
 * SELLATIX_PunkteEintragOrt, with one slot for ThermoManager and one for Dialog. Every Dlg setter
 * writes only the Dialog slot. Most TM setters write both slots, so the dialog copy follows them.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices.WindowsRuntime;

namespace ALREREL
{
    public partial class Transmitter
    {
        #region Private member-Variablen

        /// <summary>Der letzte während der Ausführung aufgetretene Fehler mit Kommentaren.</summary>
        private FehlerInfo m_LetzterFehler;

        /// <summary>Die COM-Schnittstelle, über die die Kommunikation mit dem Sensor stattfindet.</summary>
        private SerialPort m_Com = null;

        /// <summary>Die Versionsnummer der im Sensor enthaltenen Software ab welcher das Medium Luft im Wahlmedium auswählbar ist</summary>
        private int m_WahlMediumAbSwVersion;

        /// <summary>Die Versionsnummer der im Sensor enthaltenen Software ab welcher im Wahlmedium die Option 0-Punktabschaltung UT 3 aktiv sind</summary>
        private int m_MBus0PunktabschaltungAbSwVersion;

        /// <summary>Die Versionsnummer der im Sensor enthaltenen Software ab welcher im Wahlmedium die Option Messrate UT 45 aktiv sind</summary>
        private int m_MessrateAbSwVersion;

        /// <summary>
        /// Plain storage behind MediumLuftKZ. It is never compared with the SwVersion thresholds,
        /// so any meaning it has comes from the code that assigns it.
        /// </summary>
        private int m_MediumLuftKZ;

        /// <summary>
        /// Backing store for NormstroemungMBvon. The setter accepts any float, so no check keeps it
        /// within 0–100 percent or below NormstroemungMBbis.
        /// </summary>
        private float _NormstroemungMBvon;
        /// <summary>
        /// Backing store for NormstroemungMBbis. It is independent of the von value above, so a
        /// caller can set a bis that is smaller than von without any error.
        /// </summary>
        private float _NormstroemungMBbis;

        #region Messwerte
        /// <summary>
        /// Readings prefixed _71_ are exposed through the matching ALREREL_ properties. As float
        /// fields they hold 0 until something assigns them, so a 0 cannot be told apart from a
        /// value that was never set.
        /// </summary>
        private float _71_Temperatur;
        /// <summary>
        /// This is separate from _71_MessNormstroemungsgeschwindigkeit below. The two fields are
        /// not linked, so writing one leaves the other unchanged.
        /// </summary>
        private float _71_Normstroemungsgeschwindigkeit;

        /// <summary>
        /// The current pressure, followed by its minimum and maximum.
        /// </summary>
        private float _71_MessDruck;
        /// <summary>
        /// This is an independent float. Nothing keeps MessDruckMin &lt;= MessDruck &lt;=
        /// MessDruckMax, so whoever updates the current value must maintain the extremes as well.
        /// </summary>
        private float _71_MessDruckMin;
        private float _71_MessDruckMax;

        /// <summary>
        /// The same mass flow is kept in three units as separate fields, so setting one does not
        /// update the others. Since kg/h = 60 × kg/min = 3600 × kg/s, a value of 360 kg/h
        /// corresponds to 6 kg/min and 0.1 kg/s.
        /// </summary>
        private float _71_MessMassenstrom_kg_h;
        private float _71_MessMassenstrom_kg_min;
        private float _71_MessMassenstrom_kg_s;
        /// <summary>
        /// There is only one Min/Max pair for the three mass-flow unit fields above, and nothing
        /// here converts between them. The unit of these extremes is whatever the writer uses.
        /// </summary>
        private float _71_MessMassenstromMin;
        private float _71_MessMassenstromMax;

        /// <summary>
        /// A current value with its own Min/Max pair, kept apart from
        /// _71_Normstroemungsgeschwindigkeit.
        /// </summary>
        private float _71_MessNormstroemungsgeschwindigkeit;
        private float _71_MessNormstroemgeschwindigkeitMin;
        private float _71_MessNormstroemgeschwindigkeitMax;

        /// <summary>
        /// _71_MessTemperatur is separate from _71_Temperatur above. Each has its own property, and
        /// neither is derived from the other.
        /// </summary>
        private float _71_MessTemperatur;
        private float _71_MessTemperaturMin;
        private float _71_MessTemperaturMax;

        /// <summary>
        /// The volume flow is stored in five units, each in an independent field. As an example of
        /// the relationship a writer must keep: 1 m3/h = 1000 l per 60 min ≈ 16.67 l/min ≈ 0.278
        /// l/s.
        /// </summary>
        private float _71_MessVolumenstrom_l_min;
        private float _71_MessVolumenstrom_l_s;
        private float _71_MessVolumenstrom_m3_h;
        private float _71_MessVolumenstrom_m3_min;
        private float _71_MessVolumenstrom_m3_s;
        /// <summary>
        /// A single Min/Max pair serves all five volume-flow unit fields, with no conversion here.
        /// </summary>
        private float _71_MessVolumenstromMin;
        private float _71_MessVolumenstromMax;
        /// <summary>
        /// A plain float with a public getter and setter and no checks.
        /// </summary>
        private float _71_VolumenKunde;
        #endregion

        #region Primärkonfiguration
        /// <summary>
        /// A factor exposed unchanged through ALREREL_DruckKompensationFaktor. It is not applied to
        /// any reading here.
        /// </summary>
        private float _71_DruckKompensationFaktor;

        /// <summary>
        /// These are stored as raw bytes. The boolean properties treat any nonzero value as active,
        /// so 1 and 255 both yield true. Those properties have no setter, so these two fields
        /// change only from inside the class.
        /// </summary>
        private byte _71_KundenjustageTemperaturAktiv;
        private byte _71_KundenjustageStroemungAktiv;
        /// <summary>
        /// This is exposed read-only as ALREREL_BerechnungsVersion, so outside code cannot
        /// overwrite it.
        /// </summary>
        private byte _71_BerechnungsVersion;

        /// <summary>
        /// The calibration medium set: id, parameter version, factor and nine coefficients F001 to
        /// F009. Each one has its own pass-through property, and no setter checks its value.
        /// </summary>
        private UInt16 _71_KalibMediumId;
        private UInt16 _71_KalibMediumParamVers;
        private float _71_KalibMediumFaktor;
        private float _71_KalibMediumF001;
        private float _71_KalibMediumF002;
        private float _71_KalibMediumF003;
        private float _71_KalibMediumF004;
        private float _71_KalibMediumF005;
        private float _71_KalibMediumF006;
        private float _71_KalibMediumF007;
        private float _71_KalibMediumF008;
        private float _71_KalibMediumF009;

        /// <summary>
        /// This is the single value behind ALREREL_NormTemperatur. It is distinct from the per-slot
        /// _71_NormTemperatur array used by NormTemperaturTM and NormTemperaturDlg.
        /// </summary>
        private float _71_NormTemperaturWerk;
        /// <summary>
        /// The pair is exposed unchanged through ALREREL_RohrnennweiteWerkMin and
        /// ALREREL_RohrnennweiteWerkMax. No check keeps Min &lt;= Max.
        /// </summary>
        private float _71_RohrnennweiteWerkMin;
        private float _71_RohrnennweiteWerkMax;
        /// <summary>
        /// Bit flags. FreigabeRohrnennweiteAenderungInFw tests this field through
        /// ALREREL_BitfeldFreigaben on every read, so assigning a new value changes that permission
        /// immediately.
        /// </summary>
        private UInt16 _71_BitfeldFreigaben;
        #endregion

        #region Kalibrierung
        /// <summary>
        /// As DateTime fields these hold DateTime.MinValue until they are assigned, which lets a
        /// reader recognise a date that was never set.
        /// </summary>
        private DateTime _97_JustDatumJalvirix;
        private DateTime _97_JustDatumWerk;
        /// <summary>
        /// Three factory reference values stored as plain floats under the _97_ prefix, apart from
        /// the _71_ groups.
        /// </summary>
        private float _97_LuftdruckWerk;
        private float _97_TemperaturWerk;
        private float _97_RohrnennweiteWerk;
        #endregion

        /// <summary>Das ACK-Zeichen.</summary>
        private const byte _ACK_ = 6;

        /// <summary>Das NAK-Zeichen.</summary>
        private const byte _NAK_ = 21;
        #endregion

        #region Konstanten

        /// <summary>Die maximale Anzahl von Wiederholungen für ein Kommando.</summary>
        private const int maxVersuche = 5;

        #endregion

        #region Public Eigenschaften

        /// <summary>
        /// Only stores the port name in _ComPort. The setter does not touch m_Com, so changing the
        /// name does not reopen or reconfigure an existing SerialPort.
        /// </summary>
        public string ComPort { get => _ComPort; set => _ComPort = value; }

        /// <summary>Die Anfangswertunterdrückung in Prozent vom Normströmungswert unter welchem der Normströmungswert 0 angezeigt wird.</summary>
        public float NormstroemungMBvon { get => _NormstroemungMBvon; set => _NormstroemungMBvon = value; }

        /// <summary>Die Endwertunterdrückung in Prozent vom Normströmungswert unter welchem der Normströmungswert 0 angezeigt wird.</summary>
        public float NormstroemungMBbis { get => _NormstroemungMBbis; set => _NormstroemungMBbis = value; }

        /// <summary>
        /// Die Versionsnummer der im Sensor enthaltenen Software ab welcher das Medium Luft im Wahlmedium auswählbar ist
        /// </summary>
        public int WahlMediumAbSwVersion
        {
            // A plain pass-through with no lower bound, so a negative or zero threshold is stored
            // as given.
            get { return this.m_WahlMediumAbSwVersion; }
            set { this.m_WahlMediumAbSwVersion = value; }
        }

        /// <summary>
        /// Exposes m_MediumLuftKZ with no validation and no side effects.
        /// </summary>
        public int MediumLuftKZ
        {
            get { return this.m_MediumLuftKZ; }
            set { this.m_MediumLuftKZ = value; }
        }

        /// <summary>
        /// Die Versionsnummer der im Sensor enthaltenen Software ab welcher im Wahlmedium die Option 0-Punktabschaltung UT 3 aktiv sind
        /// </summary>
        public int MBus0PunktabschaltungAbSwVersion
        {
            // A plain read of the threshold. It is not compared with ALREREL_SWVersion here.
            get { return this.m_MBus0PunktabschaltungAbSwVersion; }
            set { this.m_MBus0PunktabschaltungAbSwVersion = value; }
        }

        /// <summary>
        /// Die Versionsnummer der im Sensor enthaltenen Software ab welcher im Wahlmedium die Option Messrate UT 45 aktiv sind
        /// </summary>
        public int MessrateAbSwVersion
        {
            // Returns the stored threshold unchanged.
            get { return this.m_MessrateAbSwVersion; }
            set { this.m_MessrateAbSwVersion = value; }
        }

        /// <summary>
        /// A read-only permission derived fresh from ALREREL_BitfeldFreigaben on each access, with
        /// no cached copy.
        /// </summary>
        public bool FreigabeRohrnennweiteAenderungInFw
        {
            // Masks the bitfield with the RohrnennweiteAenderbar flag and compares the result with
            // the flag, so every bit of the flag must be set. For a flag of 0x0004, a bitfield of
            // 0x0006 gives 0x0004 and so true, while 0x0003 gives 0 and so false.
            get { return ((ALREREL_BitfeldFreigaben & (ushort)B0xD5Bitfeld.RohrnennweiteAenderbar) == (ushort)B0xD5Bitfeld.RohrnennweiteAenderbar); }
        }
        
        #region Messwerte
        /// <summary>
        /// These public pass-throughs have no range checks, so assigning through them replaces the
        /// stored reading directly.
        /// </summary>
        public float ALREREL_Temperatur { get => _71_Temperatur; set => _71_Temperatur = value; }
        public float ALREREL_Normstroemungsgeschwindigkeit { get => _71_Normstroemungsgeschwindigkeit; set => _71_Normstroemungsgeschwindigkeit = value; }


        /// <summary>
        /// The current value and its extremes are set independently. Writing MessDruck does not
        /// widen MessDruckMin or MessDruckMax.
        /// </summary>
        public float ALREREL_MessDruck { get => _71_MessDruck; set => _71_MessDruck = value; }
        public float ALREREL_MessDruckMin { get => _71_MessDruckMin; set => _71_MessDruckMin = value; }
        public float ALREREL_MessDruckMax { get => _71_MessDruckMax; set => _71_MessDruckMax = value; }


        /// <summary>
        /// Each unit has its own setter. Writing kg/h leaves the kg/min and kg/s values as they
        /// were.
        /// </summary>
        public float ALREREL_MessMassenstrom_kg_h { get => _71_MessMassenstrom_kg_h; set => _71_MessMassenstrom_kg_h = value; }
        public float ALREREL_MessMassenstrom_kg_min { get => _71_MessMassenstrom_kg_min; set => _71_MessMassenstrom_kg_min = value; }
        public float ALREREL_MessMassenstrom_kg_s { get => _71_MessMassenstrom_kg_s; set => _71_MessMassenstrom_kg_s = value; }
        public float ALREREL_MessMassenstromMin { get => _71_MessMassenstromMin; set => _71_MessMassenstromMin = value; }
        public float ALREREL_MessMassenstromMax { get => _71_MessMassenstromMax; set => _71_MessMassenstromMax = value; }

        
        /// <summary>
        /// The current value and its extremes are separate properties with no coupling.
        /// </summary>
        public float ALREREL_MessNormstroemungsgeschwindigkeit { get => _71_MessNormstroemungsgeschwindigkeit; set => _71_MessNormstroemungsgeschwindigkeit = value; }
        public float ALREREL_MessNormstroemgeschwindigkeitMin { get => _71_MessNormstroemgeschwindigkeitMin; set => _71_MessNormstroemgeschwindigkeitMin = value; }
        public float ALREREL_MessNormstroemgeschwindigkeitMax { get => _71_MessNormstroemgeschwindigkeitMax; set => _71_MessNormstroemgeschwindigkeitMax = value; }

        
        /// <summary>
        /// The Min and Max setters accept any value, even one that lies on the wrong side of the
        /// current temperature.
        /// </summary>
        public float ALREREL_MessTemperatur { get => _71_MessTemperatur; set => _71_MessTemperatur = value; }
        public float ALREREL_MessTemperaturMin { get => _71_MessTemperaturMin; set => _71_MessTemperaturMin = value; }
        public float ALREREL_MessTemperaturMax { get => _71_MessTemperaturMax; set => _71_MessTemperaturMax = value; }

        
        /// <summary>
        /// Five unit views with independent setters. A writer must assign every unit it wants to be
        /// consistent.
        /// </summary>
        public float ALREREL_MessVolumenstrom_l_min { get => _71_MessVolumenstrom_l_min; set => _71_MessVolumenstrom_l_min = value; }
        public float ALREREL_MessVolumenstrom_l_s { get => _71_MessVolumenstrom_l_s; set => _71_MessVolumenstrom_l_s = value; }
        public float ALREREL_MessVolumenstrom_m3_h { get => _71_MessVolumenstrom_m3_h; set => _71_MessVolumenstrom_m3_h = value; }
        public float ALREREL_MessVolumenstrom_m3_min { get => _71_MessVolumenstrom_m3_min; set => _71_MessVolumenstrom_m3_min = value; }
        public float ALREREL_MessVolumenstrom_m3_s { get => _71_MessVolumenstrom_m3_s; set => _71_MessVolumenstrom_m3_s = value; }
        public float ALREREL_MessVolumenstromMin { get => _71_MessVolumenstromMin; set => _71_MessVolumenstromMin = value; }
        public float ALREREL_MessVolumenstromMax { get => _71_MessVolumenstromMax; set => _71_MessVolumenstromMax = value; }
        /// <summary>
        /// A plain float with no checks.
        /// </summary>
        public float ALREREL_VolumenKunde { get => _71_VolumenKunde; set => _71_VolumenKunde = value; }
        #endregion

        /// <summary>Das im Sensor verwendeten Modell.</summary>
        public string ALREREL_Modell { get => _71_Modell; set => _71_Modell = value; }

        /// <summary>Die Fabriknummer des verwendeten Sensors.</summary>
        public string ALREREL_Seriennummer { get => _71_Seriennummer; set => _71_Seriennummer = value; }

        /// <summary>Die Versionsnummer der im Sensor enthaltenen Software.</summary>
        public string ALREREL_SWVersion { get => _71_SWVersion; set => _71_SWVersion = value; }


        /// <summary>
        /// Returns the factor unchanged. It is not applied to a reading.
        /// </summary>
        public float ALREREL_DruckKompensationFaktor { get => _71_DruckKompensationFaktor; set => _71_DruckKompensationFaktor = value; }
        /// <summary>
        /// These pass through to the _71_TemperaturMBvon and _71_TemperaturMBbis fields. No check
        /// keeps von &lt;= bis.
        /// </summary>
        public float ALREREL_TemperaturMBvon { get => _71_TemperaturMBvon; set => _71_TemperaturMBvon = value; }
        public float ALREREL_TemperaturMBbis { get => _71_TemperaturMBbis; set => _71_TemperaturMBbis = value; }
        /// <summary>
        /// These are read-only views in which any nonzero byte means active, so 2 is reported as
        /// true as well.
        /// </summary>
        public bool ALREREL_KundenjustageTemperaturAktiv { get => _71_KundenjustageTemperaturAktiv != 0; }
        public bool ALREREL_KundenjustageStroemungAktiv { get => _71_KundenjustageStroemungAktiv != 0; }
        /// <summary>
        /// Having no setter keeps the calculation version readable but not writable from outside
        /// the class.
        /// </summary>
        public Byte ALREREL_BerechnungsVersion { get => _71_BerechnungsVersion; }
        /// <summary>
        /// The calibration medium id and parameter version, as unchecked UInt16 values.
        /// </summary>
        public UInt16 ALREREL_KalibMediumId { get => _71_KalibMediumId; set => _71_KalibMediumId = value; }
        public UInt16 ALREREL_KalibMediumParamVers { get => _71_KalibMediumParamVers; set => _71_KalibMediumParamVers = value; }
        /// <summary>
        /// The string is stored as given, so null or empty values pass through.
        /// </summary>
        public string ALREREL_KalibMediumBezeichnung { get => _71_KalibMediumBezeichnung; set => _71_KalibMediumBezeichnung = value; }
        /// <summary>
        /// The factor and the coefficients F001 to F009 below are independent pass-throughs, and
        /// none of them recalculates another.
        /// </summary>
        public float ALREREL_KalibMediumFaktor { get => _71_KalibMediumFaktor; set => _71_KalibMediumFaktor = value; }
        public float ALREREL_KalibMediumF001 { get => _71_KalibMediumF001; set => _71_KalibMediumF001 = value; }
        public float ALREREL_KalibMediumF002 { get => _71_KalibMediumF002; set => _71_KalibMediumF002 = value; }
        public float ALREREL_KalibMediumF003 { get => _71_KalibMediumF003; set => _71_KalibMediumF003 = value; }
        public float ALREREL_KalibMediumF004 { get => _71_KalibMediumF004; set => _71_KalibMediumF004 = value; }
        public float ALREREL_KalibMediumF005 { get => _71_KalibMediumF005; set => _71_KalibMediumF005 = value; }
        public float ALREREL_KalibMediumF006 { get => _71_KalibMediumF006; set => _71_KalibMediumF006 = value; }
        public float ALREREL_KalibMediumF007 { get => _71_KalibMediumF007; set => _71_KalibMediumF007 = value; }
        public float ALREREL_KalibMediumF008 { get => _71_KalibMediumF008; set => _71_KalibMediumF008 = value; }
        public float ALREREL_KalibMediumF009 { get => _71_KalibMediumF009; set => _71_KalibMediumF009 = value; }
        /// <summary>
        /// Reads and writes the single _71_NormTemperaturWerk field, not the per-slot
        /// _71_NormTemperatur array. This property and NormTemperaturTM/Dlg can therefore hold
        /// different values.
        /// </summary>
        public float ALREREL_NormTemperatur { get => _71_NormTemperaturWerk; set => _71_NormTemperaturWerk = value; }
        /// <summary>
        /// Uses _71_NormDruckWerk, which is separate from the _71_NormDruck array behind
        /// NormDruckTM and NormDruckDlg.
        /// </summary>
        public float ALREREL_NormDruck { get => _71_NormDruckWerk; set => _71_NormDruckWerk = value; }
        /// <summary>
        /// Indexes the _71_Druckoffset array by the enum value. The array must have a slot for both
        /// Dialog and ThermoManager, otherwise the access throws IndexOutOfRangeException. This
        /// setter changes only the Dialog slot.
        /// </summary>
        public float ALREREL_DruckoffsetDlg { get => _71_Druckoffset[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_Druckoffset[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Writes the ThermoManager slot first and then copies the same value into the Dialog slot.
        /// Setting 1.5 therefore leaves both slots at 1.5 and discards any different value that was
        /// set through DruckoffsetDlg.
        /// </summary>
        public float ALREREL_DruckoffsetTM { get => _71_Druckoffset[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_Druckoffset[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_Druckoffset[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }

        /// <summary>
        /// The Min and Max pass-throughs do not check each other.
        /// </summary>
        public float ALREREL_RohrnennweiteWerkMin { get => _71_RohrnennweiteWerkMin; set => _71_RohrnennweiteWerkMin = value; }
        public float ALREREL_RohrnennweiteWerkMax { get => _71_RohrnennweiteWerkMax; set => _71_RohrnennweiteWerkMax = value; }
        /// <summary>
        /// Assigning here changes what FreigabeRohrnennweiteAenderungInFw reports on its next read.
        /// </summary>
        public UInt16 ALREREL_BitfeldFreigaben { get => _71_BitfeldFreigaben; set => _71_BitfeldFreigaben = value; }

        /// <summary>
        /// Mirrors the text into the Dialog slot, so both slots refer to the same string
        /// afterwards. A later FreierTextDlg assignment replaces only the dialog copy.
        /// </summary>
        public string ALREREL_FreierTextTM { get => _71_FreierText[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_FreierText[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_FreierText[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public string ALREREL_FreierTextDlg { get => _71_FreierText[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_FreierText[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Mirrors the unit into the Dialog slot, so the dialog shows the ThermoManager unit until
        /// the Dlg setter overrides it.
        /// </summary>
        public Einheit ALREREL_MessEinheitTM { get => _71_Messeinheit[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_Messeinheit[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_Messeinheit[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public Einheit ALREREL_MessEinheitDlg { get => _71_Messeinheit[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_Messeinheit[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Writes the ThermoManager value to both slots. The Dlg variant below writes only the
        /// dialog copy.
        /// </summary>
        public float ALREREL_LuftdruckKundeTM { get => _71_LuftdruckKunde[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_LuftdruckKunde[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_LuftdruckKunde[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_LuftdruckKundeDlg { get => _71_LuftdruckKunde[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_LuftdruckKunde[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The A1 and A2 output settings all follow the TM/Dlg pair pattern: the TM setter writes
        /// both slots, and the Dlg setter writes only its own.
        /// </summary>
        public AusgangsMode ALREREL_A1AusgangsModeTM { get => _71_A1AusgangsMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1AusgangsMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1AusgangsMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public AusgangsMode ALREREL_A1AusgangsModeDlg { get => _71_A1AusgangsMode[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1AusgangsMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public AusgangsMode ALREREL_A2AusgangsModeTM { get => _71_A2AusgangsMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2AusgangsMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2AusgangsMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public AusgangsMode ALREREL_A2AusgangsModeDlg { get => _71_A2AusgangsMode[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2AusgangsMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The measured quantity per output. Setting it does not adjust the range, analog limits or
        /// switching points that go with it.
        /// </summary>
        public Messgroesse ALREREL_A1MessgroesseTM { get => _71_A1Messgroesse[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1Messgroesse[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1Messgroesse[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public Messgroesse ALREREL_A1MessgroesseDlg { get => _71_A1Messgroesse[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1Messgroesse[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public Messgroesse ALREREL_A2MessgroesseTM { get => _71_A2Messgroesse[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Messgroesse[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Messgroesse[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public Messgroesse ALREREL_A2MessgroesseDlg { get => _71_A2Messgroesse[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Messgroesse[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The range limits are stored independently. No check keeps Von below Bis, so an inverted
        /// range is stored as given.
        /// </summary>
        public float ALREREL_A1MessbereichVonTM { get => _71_A1MessbereichVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1MessbereichVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1MessbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1MessbereichVonDlg { get => _71_A1MessbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1MessbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A1MessbereichBisTM { get => _71_A1MessbereichBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1MessbereichBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1MessbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1MessbereichBisDlg { get => _71_A1MessbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1MessbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2MessbereichVonTM { get => _71_A2MessbereichVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2MessbereichVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2MessbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2MessbereichVonDlg { get => _71_A2MessbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2MessbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2MessbereichBisTM { get => _71_A2MessbereichBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2MessbereichBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2MessbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2MessbereichBisDlg { get => _71_A2MessbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2MessbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The analog limits are mirrored from TM to Dlg like the others, with no ordering check
        /// between Von and Bis.
        /// </summary>
        public float ALREREL_A1AnalogVonTM { get => _71_A1AnalogVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1AnalogVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1AnalogVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1AnalogVonDlg { get => _71_A1AnalogVon[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1AnalogVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A1AnalogBisTM { get => _71_A1AnalogBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1AnalogBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1AnalogBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1AnalogBisDlg { get => _71_A1AnalogBis[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1AnalogBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Relay modes per output, kept in the same two-slot arrays.
        /// </summary>
        public RelaisMode ALREREL_R1RelaisModeTM { get => _71_R1RelaisMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_R1RelaisMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_R1RelaisMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public RelaisMode ALREREL_R1RelaisModeDlg { get => _71_R1RelaisMode[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_R1RelaisMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public RelaisMode ALREREL_R2RelaisModeTM { get => _71_R2RelaisMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_R2RelaisMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_R2RelaisMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public RelaisMode ALREREL_R2RelaisModeDlg { get => _71_R2RelaisMode[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_R2RelaisMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Switching points and hystereses are independent values. Nothing relates a hysteresis to
        /// its switching point or to the range.
        /// </summary>
        public float ALREREL_A1Schaltpunkt1TM { get => _71_A1Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1Schaltpunkt1Dlg { get => _71_A1Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A1Hysterese1TM { get => _71_A1Hysterese1[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1Hysterese1[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1Hysterese1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1Hysterese1Dlg { get => _71_A1Hysterese1[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1Hysterese1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A1Schaltpunkt2TM { get => _71_A1Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1Schaltpunkt2Dlg { get => _71_A1Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A1Hysterese2TM { get => _71_A1Hysterese2[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A1Hysterese2[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A1Hysterese2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A1Hysterese2Dlg { get => _71_A1Hysterese2[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A1Hysterese2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2Schaltpunkt1TM { get => _71_A2Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2Schaltpunkt1Dlg { get => _71_A2Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Schaltpunkt1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2Hysterese1TM { get => _71_A2Hysterese1[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Hysterese1[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Hysterese1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2Hysterese1Dlg { get => _71_A2Hysterese1[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Hysterese1[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2Schaltpunkt2TM { get => _71_A2Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2Schaltpunkt2Dlg { get => _71_A2Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Schaltpunkt2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2Hysterese2TM { get => _71_A2Hysterese2[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Hysterese2[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Hysterese2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2Hysterese2Dlg { get => _71_A2Hysterese2[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Hysterese2[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The pulse width and pulse value for A2, mirrored into the Dialog slot when set through
        /// TM.
        /// </summary>
        public float ALREREL_A2ImpulsbreiteTM { get => _71_A2Impulsbreite[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Impulsbreite[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Impulsbreite[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2ImpulsbreiteDlg { get => _71_A2Impulsbreite[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Impulsbreite[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_A2ImpulswertTM { get => _71_A2Impulswert[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_A2Impulswert[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_A2Impulswert[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_A2ImpulswertDlg { get => _71_A2Impulswert[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_A2Impulswert[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The pressure range and its analog limits follow the same mirroring rule and have no
        /// ordering check.
        /// </summary>
        public float ALREREL_DruckbereichVonTM { get => _71_DruckbereichVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_DruckbereichVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_DruckbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_DruckbereichVonDlg { get => _71_DruckbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_DruckbereichVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_DruckbereichBisTM { get => _71_DruckbereichBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_DruckbereichBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_DruckbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_DruckbereichBisDlg { get => _71_DruckbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_DruckbereichBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_DruckAnalogVonTM { get => _71_DruckAnalogVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_DruckAnalogVon[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_DruckAnalogVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_DruckAnalogVonDlg { get => _71_DruckAnalogVon[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_DruckAnalogVon[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_DruckAnalogBisTM { get => _71_DruckAnalogBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_DruckAnalogBis[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_DruckAnalogBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_DruckAnalogBisDlg { get => _71_DruckAnalogBis[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_DruckAnalogBis[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The display mode is a raw byte that is stored without checking it against any set of
        /// modes.
        /// </summary>
        public byte ALREREL_DisplayModeTM { get => _71_DisplayMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_DisplayMode[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_DisplayMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public byte ALREREL_DisplayModeDlg { get => _71_DisplayMode[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_DisplayMode[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Unlike most TM setters, this one writes only the ThermoManager slot. After a TM update
        /// the Dialog slot keeps its previous value until the Dlg property is assigned.
        /// </summary>
        public byte ALREREL_AktivesMediumTM { get => _71_AktivesMedium[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_AktivesMedium[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public byte ALREREL_AktivesMediumDlg { get => _71_AktivesMedium[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_AktivesMedium[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The medium id is not mirrored either, so the TM and Dlg ids can differ after a TM
        /// update.
        /// </summary>
        public UInt16 ALREREL_MediumIdTM { get => _71_MediumId[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumId[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public UInt16 ALREREL_MediumIdDlg { get => _71_MediumId[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumId[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The parameter version has TM and Dlg slots written separately.
        /// </summary>
        public UInt16 ALREREL_MediumParamVersTM { get => _71_MediumParamVers[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumParamVers[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public UInt16 ALREREL_MediumParamVersDlg { get => _71_MediumParamVers[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumParamVers[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The medium name has TM and Dlg slots written separately, and null passes through
        /// unchanged.
        /// </summary>
        public string ALREREL_MediumBezeichnungTM { get => _71_MediumBezeichnung[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumBezeichnung[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public string ALREREL_MediumBezeichnungDlg { get => _71_MediumBezeichnung[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumBezeichnung[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// This TM setter mirrors into the Dialog slot, unlike the neighbouring medium setters.
        /// After a TM medium update, the dialog factor follows but the id, name and F001 to F009 do
        /// not.
        /// </summary>
        public float ALREREL_MediumFaktorTM { get => _71_MediumFaktor[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_MediumFaktor[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_MediumFaktor[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        public float ALREREL_MediumFaktorDlg { get => _71_MediumFaktor[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumFaktor[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The coefficient TM setters for F001 to F009 write only the ThermoManager slot. The
        /// dialog copies must be set through their Dlg properties.
        /// </summary>
        public float ALREREL_MediumF001TM { get => _71_MediumF001[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF001[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF001Dlg { get => _71_MediumF001[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF001[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF002TM { get => _71_MediumF002[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF002[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF002Dlg { get => _71_MediumF002[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF002[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF003TM { get => _71_MediumF003[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF003[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF003Dlg { get => _71_MediumF003[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF003[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF004TM { get => _71_MediumF004[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF004[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF004Dlg { get => _71_MediumF004[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF004[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF005TM { get => _71_MediumF005[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF005[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF005Dlg { get => _71_MediumF005[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF005[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF006TM { get => _71_MediumF006[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF006[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF006Dlg { get => _71_MediumF006[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF006[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF007TM { get => _71_MediumF007[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF007[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF007Dlg { get => _71_MediumF007[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF007[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF008TM { get => _71_MediumF008[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF008[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF008Dlg { get => _71_MediumF008[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF008[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_MediumF009TM { get => _71_MediumF009[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set => _71_MediumF009[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; }
        public float ALREREL_MediumF009Dlg { get => _71_MediumF009[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_MediumF009[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// The per-slot norm temperature, separate from ALREREL_NormTemperatur. The Dlg setter
        /// changes only the dialog copy.
        /// </summary>
        public float ALREREL_NormTemperaturDlg { get => _71_NormTemperatur[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_NormTemperatur[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        /// <summary>
        /// Writes the ThermoManager slot and copies the same value into the Dialog slot.
        /// </summary>
        public float ALREREL_NormTemperaturTM { get => _71_NormTemperatur[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_NormTemperatur[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_NormTemperatur[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        /// <summary>
        /// The per-slot norm pressure, distinct from the single _71_NormDruckWerk behind
        /// ALREREL_NormDruck.
        /// </summary>
        public float ALREREL_NormDruckDlg { get => _71_NormDruck[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_NormDruck[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public float ALREREL_NormDruckTM { get => _71_NormDruck[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_NormDruck[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_NormDruck[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }

        /// <summary>
        /// Serial settings per slot. Setting them here does not change m_Com.
        /// </summary>
        public Baudrate ALREREL_BaudrateDlg { get => _71_Baudrate[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_Baudrate[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public Baudrate ALREREL_BaudrateTM { get => _71_Baudrate[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_Baudrate[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_Baudrate[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        /// <summary>
        /// Uses System.IO.Ports.Parity, the same type that SerialPort.Parity takes. The TM setter
        /// mirrors the value into the Dialog slot.
        /// </summary>
        public Parity ALREREL_ParitaetDlg { get => _71_Paritaet[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_Paritaet[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public Parity ALREREL_ParitaetTM { get => _71_Paritaet[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_Paritaet[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_Paritaet[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        /// <summary>
        /// Stop bits use the Stopbits type rather than System.IO.Ports.StopBits, and are stored as
        /// given.
        /// </summary>
        public Stopbits ALREREL_StopbitsDlg { get => _71_Stopbits[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_Stopbits[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public Stopbits ALREREL_StopbitsTM { get => _71_Stopbits[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_Stopbits[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_Stopbits[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }
        /// <summary>
        /// The bus protocol follows the same rule as the other serial settings: the TM setter
        /// writes both slots, and the Dlg setter writes only the dialog copy.
        /// </summary>
        public Busprotokoll ALREREL_BusprotokollDlg { get => _71_Busprotokoll[(int)SELLATIX_PunkteEintragOrt.Dialog]; set => _71_Busprotokoll[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; }
        public Busprotokoll ALREREL_BusprotokollTM { get => _71_Busprotokoll[(int)SELLATIX_PunkteEintragOrt.ThermoManager]; set { _71_Busprotokoll[(int)SELLATIX_PunkteEintragOrt.ThermoManager] = value; _71_Busprotokoll[(int)SELLATIX_PunkteEintragOrt.Dialog] = value; } }


        #endregion

    }
}
