/*
 * Defines the named values used by Transmitter and the rest of ALREREL: display and output modes,
 * measured quantities, EEPROM parameter numbers, serial settings, command opcodes and error codes.
 * Most members have explicit numbers, so their values stay fixed whatever the declaration order.
 * Reordering members is harmless, but editing a number changes every value stored or compared.
 */
namespace ALREREL
{
	/// <summary>
	/// Values 0 to 5 select the line layout and fit in the low bits, while 0x10, 0x20 and 0x40 are
	/// single higher bits. The default byte 35 (0x23) held in Transmitter therefore reads as 0x20
	/// plus layout 3. The enum has no Flags attribute, so such a combined value prints as a number
	/// rather than as names.
	/// </summary>
	public enum DisplayMode
	{
		DisplayAus = 0,
		Display1Zeilig = 1,
		Display1ZeiligAbwechselnd = 2,
		Display2Zeilig = 3,
		Display3Zeilig = 4,
		Display4Zeilig = 5,
		DisplayEElogo = 0x10,
		DisplayBeleuchtung = 0x20,
		DisplayBereichUmschaltung = 0x40
	}

	public enum Einheit
	{
		SI = 0,
		US = 1
	}

	/// <summary>
	/// Each value equals its bit rate, so (int)Baudrate.Baud9600 is 9600 and needs no lookup.
	/// </summary>
	public enum Baudrate
	{
		Baud600 = 600,
		Baud1200 = 1200,
		Baud2400 = 2400,
		Baud4800 = 4800,
		Baud9600 = 9600,
		Baud19200 = 19200,
		Baud38400 = 38400,
		Baud57600 = 57600
	}

	public enum Stopbits
	{
		ONE = 1,
		TWO = 2
	}

	public enum Parity
	{
		None = 0,
		Odd = 1,
		Even = 2
	}

	public enum Busprotokoll
	{
		KeinBus = 0,
		MBus = 1,
		Modbus = 2
	}

	/// <summary>
	/// The Min and Max variants run in pairs from 0x32 to 0x3D, with Min on the even code and Max
	/// on the odd code after it.
	/// </summary>
	public enum Messgroesse
	{
		Temperatur = 0,
		Massenstrom_kg_s = 0x10,
		Volumenstrom = 0x12,
		Normstroemungsgeschwindigkeit = 0x13,
		Massenstrom_kg_min = 0x14,
		Massenstrom_kg_h = 0x15,
		Volumenstrom_m3_s = 0x16,
		Volumenstrom_m3_min = 0x17,
		Volumenstrom_m3_h = 0x18,
		Volumenstrom_l_min = 0x19,
		Volumenstrom_l_s = 0x1A,
		VolumenKunde_m3 = 0x1E,
		VolumenGesamt_m3 = 0x1F,
		Druck = 0x20,
		Temperatur_Min = 0x32,
		Temperatur_Max = 0x33,
		Volumenstrom_Min = 0x34,
		Volumenstrom_Max = 0x35,
		Massenstrom_Min = 0x36,
		Massenstrom_Max = 0x37,
		Normstroemgeschwindigkeit_Min = 0x38,
		Normstroemgeschwindigkeit_Max = 0x39,
		Volumen_Min = 0x3A,
		Volumen_Max = 0x3B,
		Druck_Min = 0x3C,
		Druck_Max = 0x3D,
		TemperaturMessbereichStart = 0x46,
		TemperaturMessbereichEnde = 0x47,
		NormstroemungMessbereichStart = 0x48,
		NormstroemungMessbereichEnde = 0x49,
		/// <summary>
		/// 0x4A to 0x4C equal Eeprom.Kundenreferenztemperatur, Kundenreferenzdruck and Druckoffset
		/// (74 to 76), so each of these parameters has the same number in both enums.
		/// </summary>
		Kundenreferenztemperatur = 0x4A,
		Kundenreferenzdruck = 0x4B,
		Druckoffset = 0x4C,
		MGROESSE_NICHT_DEFINIERT = 0xFE,
		MasterReset = 0xFF
	}

	/// <summary>
	/// RelaisNC takes the implicit value 2, so a zero RelaisMode matches no member.
	/// </summary>
	public enum RelaisMode
	{
		RelaisNO = 1,
		RelaisNC
	}

	public enum AusgangsMode
	{
		AnalogStrom = 0,
		AnalogSpannung = 1,
		SchalterHysterese = 0x10,
		SchalterFenster = 17,
		Impuls = 0x20,
		Inaktiv = 0xFF
	}

	public enum AktivesMedium
	{
		KalibGas = 0,
		ProzessGas = 1
	}

	public enum DruckTransmitterTyp
	{
		Absolut = 0,
		Relativ = 1
	}

	public enum Eeprom
	{
		JustDatumJalvirix = 0,
		JustDatumWerk = 16,
		LuftdruckWerk = 17,
		TemperaturWerk = 18,
		RohrnennweiteWerk = 19,
		Bauform = 20,
		Messbereich = 21,
		DatumKundeJustStroemung = 32,
		LuftdruckKunde = 33,
		TemperaturKunde = 34,
		RohrnennweiteKunde = 35,
		DatumKundeJustTemperatur = 36,
		MediumFaktor = 48,
		DruckKompFaktor = 49,
		KundenjustTemperaturAktiv = 64,
		KundenjustStroemungAktiv = 65,
		MediumBerechnungVersion = 80,
		AktivesMedium = 81,
		Kundenreferenztemperatur = 74,
		Kundenreferenzdruck = 75,
		Druckoffset = 76,
		RohrnennweiteWerkMIN = 96,
		RohrnennweiteWerkMAX = 97,
		RohrnennweiteKundeMIN = 128,
		RohrnennweiteKundeMAX = 129,
		Messrate = 0xF0,
		PreselectedConfig = 0xF1
	}

	public enum B0x38Gruppe
	{
		KundenKonfiguration = 1,
		Alles = 0xFFFF
	}

	public enum B0x38Index
	{
		JustageTemperatur = 1,
		JustageStroemung = 2,
		Prozessdruck = 4,
		Rohrnennweite = 8,
		Alles = 0xFFFF
	}

	public enum B0xD5Bitfeld
	{
		RohrnennweiteAenderbar = 1
	}

	/// <summary>
	/// All codes lie between 236 and 255, so each fits in one byte; 244 to 248 are unassigned.
	/// </summary>
	public enum Fehlercode
	{
		KeineJustagedaten = 236,
		EepromDefekt = 237,
		Feuchtefuehler_kl_100pF = 238,
		Feuchtefuehler_gr_600pF = 239,
		Stroemungsfuehler_kl_Min = 240,
		Stroemungsfuehler_gr_Max = 241,
		CO2Fuehler_kl_Min = 242,
		CO2Fuehler_gr_Max = 243,
		BUSY = 249,
		Temperaturfuehler_kl_500Ohm = 250,
		Temperaturfuehler_gr_1800Ohm = 251,
		UngueltigerOderFalscherParameter = 252,
		BefehlGesperrt = 253,
		BefehlNichtUnterstuetzt = 254,
		CrcFehler = 255
	}

	internal enum SELLATIX_PunkteEintragOrt
	{
		ThermoManager,
		Dialog
	}

	/// <summary>
	/// Ausgang2 and Eingang2 get 2 and 22 by implicit increment; RelaisNummer below starts at 0
	/// instead.
	/// </summary>
	public enum AusgangsNummer
	{
		Ausgang1 = 1,
		Ausgang2,
		Eingang1 = 21,
		Eingang2
	}

	public enum RelaisNummer
	{
		Relais1,
		Relais2
	}

	public enum Geraet
	{
		EE77x,
		EE97
	}

	/// <summary>
	/// In Transmitter's retry loops, csComSenden counts as one failed attempt and csComNichtOffen
	/// sets the counter to 6.
	/// </summary>
	internal enum SendenErg
	{
		csOK,
		csComNichtOffen,
		csComSenden
	}

	internal enum Opcode : byte
	{
		SchreibeAbschaltWertAnalog = 0xCA,
		LeseAbschaltwertHysterese = 0xCB,
		MessrateBitfeld = 0xD5,
		AusgangsKonfiguration = 0xDC,
		EEPROMDaten = 0xDE
	}

	// Listen und Operationen des Befehls 0xD5; Eeprom.Messrate und Eeprom.PreselectedConfig sind die Parameter darin
	internal enum MultiParameterIndex : byte
	{
		MP_READ = 0,
		MP_WRITE = 1,
		MP_COMMON_LIST = 2,
		MP_CONFIG_COMMON = 3,
		MP_LIST_2_COMMON_LIST = 4
	}
}
