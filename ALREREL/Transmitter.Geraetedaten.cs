/*
 * Holds Transmitter's cache of device settings and three serial commands that read or set
 * communication parameters and the network address. Each command method fills m_Befehl with the
 * device address, a command byte and a data length. It then loops Senden and Empfangen until a
 * reply arrives or the attempt counter passes maxVersuche, pausing 300 ms after each try. Reply
 * data is read from m_Antwort starting at byte 5 and copied into the ALREREL_..TM properties. A
 * closed port or any exception records an error in m_LetzterFehler, and each method returns true
 * only after a reply was received.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO.Ports;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;

namespace ALREREL
{
	public partial class Transmitter
	{
		/// <summary>
		/// Overlays the four bytes of fWert so a float can be split or rebuilt byte by byte. On a
		/// little-endian machine byFeld0 is the lowest-order byte, so 1.0f (0x3F800000) gives
		/// byFeld0 = 0x00 and byFeld3 = 0x3F.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct FloatUnion
		{
			[FieldOffset(0)]
			public float fWert;

			[FieldOffset(0)]
			public byte byFeld0;

			[FieldOffset(1)]
			public byte byFeld1;

			[FieldOffset(2)]
			public byte byFeld2;

			[FieldOffset(3)]
			public byte byFeld3;
		}

		/// <summary>
		/// lWert spans eight bytes but only bytes 0 to 3 are exposed. Setting the byte fields
		/// therefore changes only the lower half on a little-endian machine and leaves bytes 4 to 7
		/// as they were.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct LongUnion
		{
			[FieldOffset(0)]
			public long lWert;

			[FieldOffset(0)]
			public byte byFeld0;

			[FieldOffset(1)]
			public byte byFeld1;

			[FieldOffset(2)]
			public byte byFeld2;

			[FieldOffset(3)]
			public byte byFeld3;
		}

		/// <summary>
		/// On a little-endian machine, 300 (0x012C) gives byFeld0 = 0x2C and byFeld1 = 0x01.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct WordUnion
		{
			[FieldOffset(0)]
			public ushort wWert;

			[FieldOffset(0)]
			public byte byFeld0;

			[FieldOffset(1)]
			public byte byFeld1;
		}

		private ResourceManager _locRM = new ResourceManager("ALREREL.DllStrings", typeof(Transmitter).Assembly);
		/// <summary>
		/// Send and receive buffers are shared by every command method, and each method overwrites
		/// the bytes it uses, so two commands must not run at once on one Transmitter.
		/// </summary>
		private byte[] m_Befehl = new byte[100];
		private byte[] m_Antwort = new byte[100];
		private string _ComPort = "";
		private string _71_Modell = "";
		private string _71_Seriennummer = "";
		private string _71_SWVersion = "";
		private float _71_TemperaturMBvon = -20f;
		private float _71_TemperaturMBbis = 80f;
		private string _71_KalibMediumBezeichnung = "";
		private string[] _71_FreierText = new string[2] { "", "" };
		private Einheit[] _71_Messeinheit = new Einheit[2];
		private float _71_NormDruckWerk = 1013.25f;
		private float[] _71_LuftdruckKunde = new float[2];
		private AusgangsMode[] _71_A1AusgangsMode = new AusgangsMode[2]
		{
			AusgangsMode.AnalogSpannung,
			AusgangsMode.AnalogSpannung
		};
		private Messgroesse[] _71_A1Messgroesse = new Messgroesse[2];
		private float[] _71_A1MessbereichVon = new float[2];
		private float[] _71_A1MessbereichBis = new float[2];
		private float[] _71_A1AnalogVon = new float[2];
		private float[] _71_A1AnalogBis = new float[2];
		private float[] _71_A1Schaltpunkt1 = new float[2];
		private float[] _71_A1Hysterese1 = new float[2];
		private float[] _71_A1Schaltpunkt2 = new float[2];
		private float[] _71_A1Hysterese2 = new float[2];
		private AusgangsMode[] _71_A2AusgangsMode = new AusgangsMode[2]
		{
			AusgangsMode.SchalterHysterese,
			AusgangsMode.SchalterHysterese
		};
		private Messgroesse[] _71_A2Messgroesse = new Messgroesse[2]
		{
			Messgroesse.Volumenstrom_m3_s,
			Messgroesse.Volumenstrom_m3_s
		};
		private float[] _71_A2MessbereichVon = new float[2];
		private float[] _71_A2MessbereichBis = new float[2];
		private float[] _71_A2Schaltpunkt1 = new float[2];
		private float[] _71_A2Hysterese1 = new float[2];
		private float[] _71_A2Schaltpunkt2 = new float[2];
		private float[] _71_A2Hysterese2 = new float[2];
		private float[] _71_A2Impulsbreite = new float[2];
		private float[] _71_A2Impulswert = new float[2];
		/// <summary>
		/// RelaisMode has no member 0, so without these initialisers both elements would hold an
		/// undefined mode.
		/// </summary>
		private RelaisMode[] _71_R1RelaisMode = new RelaisMode[2]
		{
			RelaisMode.RelaisNO,
			RelaisMode.RelaisNO
		};
		private RelaisMode[] _71_R2RelaisMode = new RelaisMode[2]
		{
			RelaisMode.RelaisNO,
			RelaisMode.RelaisNO
		};
		private float[] _71_DruckbereichVon = new float[2];
		private float[] _71_DruckbereichBis = new float[2];
		private float[] _71_DruckAnalogVon = new float[2];
		private float[] _71_DruckAnalogBis = new float[2];
		/// <summary>
		/// 35 is 0x23, DisplayMode.DisplayBeleuchtung (0x20) combined with
		/// DisplayMode.Display2Zeilig (3).
		/// </summary>
		private byte[] _71_DisplayMode = new byte[2] { 35, 35 };
		private byte[] _71_AktivesMedium = new byte[2];
		private ushort[] _71_MediumId = new ushort[2];
		private ushort[] _71_MediumParamVers = new ushort[2];
		private string[] _71_MediumBezeichnung = new string[2] { "", "" };
		private float[] _71_MediumFaktor = new float[2];
		private float[] _71_MediumF001 = new float[2];
		private float[] _71_MediumF002 = new float[2];
		private float[] _71_MediumF003 = new float[2];
		private float[] _71_MediumF004 = new float[2];
		private float[] _71_MediumF005 = new float[2];
		private float[] _71_MediumF006 = new float[2];
		private float[] _71_MediumF007 = new float[2];
		private float[] _71_MediumF008 = new float[2];
		private float[] _71_MediumF009 = new float[2];
		private float[] _71_NormTemperatur = new float[2];
		private float[] _71_NormDruck = new float[2] { 1013.25f, 1013.25f };
		private float[] _71_Druckoffset = new float[2];
		private Baudrate[] _71_Baudrate = new Baudrate[2]
		{
			Baudrate.Baud9600,
			Baudrate.Baud9600
		};
		private Stopbits[] _71_Stopbits = new Stopbits[2]
		{
			Stopbits.ONE,
			Stopbits.ONE
		};
		private Parity[] _71_Paritaet = new Parity[2];
		private Busprotokoll[] _71_Busprotokoll = new Busprotokoll[2]
		{
			Busprotokoll.MBus,
			Busprotokoll.MBus
		};
		private int[] _71_NetzwerkAdresse = new int[2];
		private float[] _71_Abschaltwert = new float[2];
		private float[] _71_Hysterese = new float[2];
		private float[] _71_RohrnennweiteKundeMin = new float[2];
		private float[] _71_RohrnennweiteKundeMax = new float[2];
		private byte[] _71_Messrate = new byte[2];
		private string _97_Modell = "";
		private string _97_Seriennummer = "";
		private string _97_SWVersion = "";
		private char _97_Bauform = ' ';
		private string _97_Messbereich = "";
		private DateTime[] _97_DatumKundeJustageStroemung = new DateTime[2];
		private DateTime[] _97_DatumKundeJustageTemperatur = new DateTime[2];
		private float[] _97_LuftdruckKunde = new float[2];
		private float[] _97_TemperaturKunde = new float[2];
		private float[] _97_RohrnennweiteKunde = new float[2];
		private float[] _97_NormTemperaturKunde = new float[2];
		private float[] _97_NormDruckKunde = new float[2];
		private float[] _97_StroemungKunde = new float[2];
		private DateTime[] _97_KalibDatumTemperaturKunde = new DateTime[2];

		public bool B0xE3_KommunikationsparameterAusgeben()
		{
			bool ergebnis = false;
			try
			{
				if (m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					m_Befehl.Initialize();
					SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					// Byte 2 carries the command code, 227 (0xE3), and byte 3 the number of data
					// bytes that follow, none for this query.
					m_Befehl[2] = 227;
					m_Befehl[3] = 0;
					// A failed send or a missing reply adds one to anzVersuche. With maxVersuche =
					// 3 the counter goes 2, 3, 4, so at most three attempts run. csComNichtOffen
					// sets the counter to 6, which ends the loop whenever maxVersuche is below 6.
					do
					{
						switch (Senden())
						{
						case SendenErg.csOK:
						{
							if (Empfangen())
							{
								fertig = true;
								// BitArray index 0 is the least significant bit of reply byte 5,
								// the first data byte.
								BitArray bitArray = new BitArray(new byte[1] { m_Antwort[5] });
								Trace.WriteLine($"{"KommunikationsparameterAusgeben()",40}: {"ALREREL-Kommunikationsparameter",34} = '0x{m_Antwort[5]:X}'");
								// Bit 7 clear with bit 2 clear lets bits 1 and 0 pick 4800, 9600,
								// 19200 or 38400 for 00 to 11. Bit 2 set with bits 1 and 0 at 00
								// gives 57600. Bit 7 set with bit 2 clear picks 600, 1200 or 2400
								// for 01 to 11. Any other pattern leaves ALREREL_BaudrateTM
								// unchanged.
								if (!bitArray.Get(7))
								{
									if (!bitArray.Get(2))
									{
										if (!bitArray.Get(1) && !bitArray.Get(0))
										{
											ALREREL_BaudrateTM = Baudrate.Baud4800;
										}
										else if (!bitArray.Get(1) && bitArray.Get(0))
										{
											ALREREL_BaudrateTM = Baudrate.Baud9600;
										}
										else if (bitArray.Get(1) && !bitArray.Get(0))
										{
											ALREREL_BaudrateTM = Baudrate.Baud19200;
										}
										else if (bitArray.Get(1) && bitArray.Get(0))
										{
											ALREREL_BaudrateTM = Baudrate.Baud38400;
										}
									}
									else if (!bitArray.Get(1) && !bitArray.Get(0))
									{
										ALREREL_BaudrateTM = Baudrate.Baud57600;
									}
								}
								else if (!bitArray.Get(2))
								{
									if (!bitArray.Get(1) && bitArray.Get(0))
									{
										ALREREL_BaudrateTM = Baudrate.Baud600;
									}
									else if (bitArray.Get(1) && !bitArray.Get(0))
									{
										ALREREL_BaudrateTM = Baudrate.Baud1200;
									}
									else if (bitArray.Get(1) && bitArray.Get(0))
									{
										ALREREL_BaudrateTM = Baudrate.Baud2400;
									}
								}
								// Bits 4 and 3 give parity: 11 is even, 01 none and 10 odd, while
								// 00 keeps the previous value. For example, 0x29 has bits 5, 3 and
								// 0 set and decodes to 9600 baud, no parity and two stop bits.
								if (bitArray.Get(4) && bitArray.Get(3))
								{
									ALREREL_ParitaetTM = Parity.Even;
								}
								else if (!bitArray.Get(4) && bitArray.Get(3))
								{
									ALREREL_ParitaetTM = Parity.None;
								}
								else if (bitArray.Get(4) && !bitArray.Get(3))
								{
									ALREREL_ParitaetTM = Parity.Odd;
								}
								if (bitArray.Get(5))
								{
									ALREREL_StopbitsTM = Stopbits.TWO;
								}
								else
								{
									ALREREL_StopbitsTM = Stopbits.ONE;
								}
								// The 8 data bits are logged as a constant, not read from the
								// reply.
								Trace.WriteLine($"{"KommunikationsparameterAusgeben()",40}: {"ALREREL-Kommunikationsparameter",34} = '{ALREREL_BaudrateTM},{8},{ALREREL_ParitaetTM},{ALREREL_StopbitsTM}'");
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
						}
						case SendenErg.csComSenden:
							anzVersuche++;
							break;
						case SendenErg.csComNichtOffen:
							anzVersuche = 6;
							break;
						}
						// The pause also follows a successful attempt, so even a first-try success
						// takes at least 300 ms.
						Thread.Sleep(300);
						if (fertig)
						{
							break;
						}
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					// A closed port is reported without any send attempt.
					m_LetzterFehler.SetFehlerInfo("KommunikationsparameterAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				// Any exception, whatever its cause, is reported with the same closed-port text,
				// and the method returns false.
				m_LetzterFehler.SetFehlerInfo("KommunikationsparameterAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ergebnis;
		}

		public bool B0x50_NetzwerkadresseEingeben()
		{
			bool ergebnis = false;
			try
			{
				if (m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					m_Befehl.Initialize();
					SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = 80;
					m_Befehl[3] = 2;
					// Convert.ToInt16 throws for a value that does not fit in a short, and the
					// catch turns that into a false result. BitConverter writes in machine byte
					// order, so on a little-endian machine address 300 becomes bytes 0x2C, 0x01 in
					// positions 4 and 5.
					byte[] bytes = BitConverter.GetBytes(Convert.ToInt16(ALREREL_NetzwerkAdresseDlg));
					m_Befehl[4] = bytes[0];
					m_Befehl[5] = bytes[1];
					Trace.WriteLine($"{"NetzwerkadresseEingeben()",40}: {"ALREREL_NetzwerkAdresse",34} = '{ALREREL_NetzwerkAdresseDlg}'");
					do
					{
						switch (Senden())
						{
						case SendenErg.csOK:
						{
							if (Empfangen())
							{
								// Success means only that a reply arrived; its content is not
								// checked.
								fertig = true;
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
						}
						case SendenErg.csComSenden:
							anzVersuche++;
							break;
						case SendenErg.csComNichtOffen:
							anzVersuche = 6;
							break;
						}
						Thread.Sleep(300);
						if (fertig)
						{
							break;
						}
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("NetzwerkadresseEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("NetzwerkadresseEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ergebnis;
		}

		public bool B0x51_NetzwerkadresseAusgeben()
		{
			bool ergebnis = false;
			try
			{
				if (m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					m_Befehl.Initialize();
					SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = 81;
					m_Befehl[3] = 0;
					do
					{
						switch (Senden())
						{
						case SendenErg.csOK:
						{
							if (Empfangen())
							{
								fertig = true;
								// Reads reply bytes 5 and 6 as a signed 16-bit value in machine
								// byte order, the inverse of the encoding in
								// B0x50_NetzwerkadresseEingeben, so 0x2C, 0x01 gives 300.
								ALREREL_NetzwerkAdresseTM = BitConverter.ToInt16(m_Antwort, 5);
								Trace.WriteLine($"{"NetzwerkadresseAusgeben()",40}: {"ALREREL-Netzwerkadresse",34} = '{ALREREL_NetzwerkAdresseTM}'");
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
						}
						case SendenErg.csComSenden:
							anzVersuche++;
							break;
						case SendenErg.csComNichtOffen:
							anzVersuche = 6;
							break;
						}
						Thread.Sleep(300);
						if (fertig)
						{
							break;
						}
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("NetzwerkadresseAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("NetzwerkadresseAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ergebnis;
		}
	}
}
