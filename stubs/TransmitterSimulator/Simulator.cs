// TransmitterSimulator – STAND-IN für das echte Gerät, kein Teil des Produkts.
//
// Es ist kein Durchflussmesser hier. Dieses Programm spielt den Messumformer EE77x (Adresse 00 00)
// mit seinem Fühler EE97 (Adresse 01 00) an einer seriellen Schnittstelle (9600 8N1) und beantwortet
// das Protokoll der Bibliothek ALREREL (Klasse Transmitter): Rahmen Adresse(2) Befehl N Parameter(N)
// Prüfsumme (Summe mod 256), Antwort mit ACK 0x06 an Byte 4, NAK 0x15 mit Fehlercode
// (0xFF Prüfsumme falsch, 0xFE Befehl unbekannt, 0xFC Parameter falsch/außerhalb des Bereichs).
// Es hält einen Zustand (was geschrieben wird, wird zurückgelesen) und berechnet die Messwerte daraus:
// Normströmungsgeschwindigkeit × Rohrquerschnitt → Volumenströme, × Normdichte (F002 des aktiven Mediums)
// → Massenströme,
// Verbrauchszähler wächst mit der Zeit, Min/Max folgen den Messwerten.
//
// Aufruf: mono TransmitterSimulator.exe <Schnittstelle> [v=<m/s>] [t=<°C>] [p=<bar>] [rho=<kg/m³>]
//   v   Normströmungsgeschwindigkeit (Vorgabe 5)      t   Temperatur (Vorgabe 21.5)
//   p   Druck (Vorgabe 1.013)                         rho Dichte statt F002 des aktiven Mediums
// Auf einem pty (socat) braucht Mono LD_PRELOAD=stubs/libioctl_preload.so, siehe stubs/start-line.sh.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace TransmitterSimulator
{
	class Simulator
	{
		const byte ACK = 0x06, NAK = 0x15;
		const byte CrcFehler = 0xFF, BefehlNichtUnterstuetzt = 0xFE, ParameterFalsch = 0xFC;

		// Kennung: [0] Messumformer EE77x, [1] Fühler EE97
		static readonly string[] Modell = { "EE776", "EE97" };
		static readonly string[] Seriennummer = { "19051600123401", "19051600123402" };
		static readonly byte[][] Version = { new byte[] { 3, 5, 12 }, new byte[] { 2, 1, 3 } };
		const byte Busprotokoll = 0xB5;          // Modbus (0xB7 wäre M-Bus)
		static readonly float[] TemperaturMB = { -20f, 80f };
		static readonly float[] NormstroemungMB = { 0f, 20f };

		// Prozess (Kommandozeile)
		float v = 5f, t = 21.5f, p = 1.013f;
		float? rho;

		// Zustand
		Dictionary<byte, byte[]> eeprom;
		Dictionary<byte, byte[]> ausgang;       // 0xDC/0xDD: Bytes [4..31] des Befehls je Ausgangsnummer
		Dictionary<byte, float[]> abschalt;     // 0xCA/0xCB: Abschaltwert, Hysterese je Messgröße
		byte[][] medium;                        // 0x9E/0x9F: [0] Kalibriermedium, [1] Prozessmedium (je 60 Byte)
		string freierText;
		byte displayMode, einheit, kommParameter, messrate;
		short netzwerkAdresse;
		ushort bitfeldFreigaben;
		float faktorStroemung, offsetTemperatur;    // Kundenjustage (0xC6, 0x73)
		double volumenKunde, volumenGesamt;
		readonly Dictionary<byte, float> min = new Dictionary<byte, float>(), max = new Dictionary<byte, float>();
		readonly DateTime start = DateTime.Now;
		DateTime letzteMessung = DateTime.Now;

		// Min/Max-Codes (Messgroesse) und die Messgröße, der sie folgen
		static readonly Dictionary<byte, byte> MinMaxVon = new Dictionary<byte, byte>
		{
			{ 0x32, 0x00 }, { 0x34, 0x18 }, { 0x36, 0x15 }, { 0x38, 0x13 }, { 0x3A, 0x1E }, { 0x3C, 0x20 }
		};

		static readonly byte[] KeinDatum = { 1, 1, 0 };

		Simulator()
		{
			Werkseinstellung();
		}

		static Dictionary<byte, byte[]> WerksEeprom()
		{
			return new Dictionary<byte, byte[]>
			{
				{ 0x00, Datum(15, 5, 19) },         // JustDatumJalvirix (EE97)
				{ 0x10, Datum(16, 5, 19) },         // JustDatumWerk
				{ 0x11, F(1013.25f) },              // LuftdruckWerk (mbar)
				{ 0x12, F(23f) },                   // TemperaturWerk
				{ 0x13, F(50f) },                   // RohrnennweiteWerk (mm)
				{ 0x14, new[] { (byte)'A' } },      // Bauform
				{ 0x15, Encoding.ASCII.GetBytes("20") },    // Messbereich
				{ 0x20, KeinDatum },                // DatumKundeJustStroemung
				{ 0x21, F(1013.25f) },              // LuftdruckKunde (Prozessdruck, mbar)
				{ 0x22, F(23f) },                   // TemperaturKunde
				{ 0x23, F(50f) },                   // RohrnennweiteKunde (mm)
				{ 0x24, KeinDatum },                // DatumKundeJustTemperatur
				{ 0x30, F(1f) },                    // MediumFaktor
				{ 0x31, F(1f) },                    // DruckKompFaktor
				{ 0x40, new byte[] { 0 } },         // KundenjustTemperaturAktiv
				{ 0x41, new byte[] { 0 } },         // KundenjustStroemungAktiv
				{ 0x4A, F(0f) },                    // Kundenreferenztemperatur (Normtemperatur, Werk 0 °C wie ALREREL_NormTemperatur)
				{ 0x4B, F(1013.25f) },              // Kundenreferenzdruck (Normdruck, mbar)
				{ 0x4C, F(0f) },                    // Druckoffset
				{ 0x50, new byte[] { 1 } },         // MediumBerechnungVersion (passt zur mitgelieferten Medium-Bibliothek)
				{ 0x51, new byte[] { 0 } },         // AktivesMedium (0 Kalibriergas, 1 Prozessgas)
				{ 0x60, F(10f) },                   // RohrnennweiteWerkMIN
				{ 0x61, F(300f) },                  // RohrnennweiteWerkMAX
				{ 0x80, F(16.1f) },                 // RohrnennweiteKundeMIN
				{ 0x81, F(250f) },                  // RohrnennweiteKundeMAX
			};
		}

		void Werkseinstellung()
		{
			eeprom = WerksEeprom();
			ausgang = new Dictionary<byte, byte[]>
			{
				{ 0x01, Ausgang(0x01, 0x00, 0, 0x13, 0f, 20f, 4f, 20f) },     // A1: Strom 4..20 mA, Normströmung 0..20 m/s
				{ 0x02, Ausgang(0x02, 0x20, 1, 0x1E, 0f, 0f, 0.1f, 0.001f) }, // A2: Impuls 0,1 s je 0,001 m³ (Einheiten der Maske, Seite Ausgang2)
				{ 0x15, Ausgang(0x15, 0x00, 0, 0x20, 0f, 16f, 4f, 20f) },     // Eingang1: Drucktransmitter 0..16 bar, 4..20 mA
				{ 0x16, Ausgang(0x16, 0xFF, 0, 0, 0f, 0f, 0f, 0f) },          // Eingang2: inaktiv
			};
			abschalt = new Dictionary<byte, float[]>();
			byte[] luft = new byte[60];                     // wie ZalveVex/Daten/Medien/Luft.xml
			luft[0] = 1;                                    // MediumId 1
			luft[2] = 1;                                    // ParamVers 1
			Encoding.ASCII.GetBytes("Luft").CopyTo(luft, 4);
			float[] stoffwerte = { 0f, 1.293f, 0.0243f, 1.005f, 17.2f, 0.71f };    // F001 Korrektur, F002 Normdichte ...
			for (int i = 0; i < stoffwerte.Length; i++)
				F(stoffwerte[i]).CopyTo(luft, 24 + 4 * i);
			medium = new[] { luft, (byte[])luft.Clone() };
			freierText = "";
			displayMode = 0x23;
			einheit = 0;
			kommParameter = 0x09;                           // 9600 8N1
			netzwerkAdresse = 1;
			messrate = 1;
			bitfeldFreigaben = 0;
			faktorStroemung = 1f;
			offsetTemperatur = 0f;
		}

		static byte[] Ausgang(byte nr, byte mode, byte relais, byte mg, float a, float b, float c, float d)
		{
			byte[] x = new byte[28];
			x[0] = nr; x[1] = mode; x[2] = relais; x[3] = mg;
			F(a).CopyTo(x, 4); F(b).CopyTo(x, 8); F(c).CopyTo(x, 12); F(d).CopyTo(x, 16);
			return x;
		}

		static byte[] F(float f) { return BitConverter.GetBytes(f); }
		static float F(byte[] b, int pos = 0) { return BitConverter.ToSingle(b, pos); }
		static byte[] Datum(int tag, int monat, int jahr) { return new[] { (byte)tag, (byte)monat, (byte)jahr }; }

		static bool DatumGueltig(byte[] b, int pos)
		{
			return b[pos] >= 1 && b[pos + 1] >= 1 && b[pos + 1] <= 12 && b[pos] <= DateTime.DaysInMonth(2000 + b[pos + 2], b[pos + 1]);
		}

		float StroemungRoh(double s) { return v * (float)(1 + 0.01 * Math.Sin(2 * Math.PI * s / 20)); }
		float TemperaturRoh(double s) { return t + (float)(0.2 * Math.Sin(2 * Math.PI * s / 30)); }

		// Messwerte aus dem Zustand, je Messgroesse-Code; führt Zähler und Min/Max nach
		Dictionary<byte, float> Messen()
		{
			DateTime jetzt = DateTime.Now;
			double s = (jetzt - start).TotalSeconds;
			float vn = StroemungRoh(s) * faktorStroemung;
			double d = F(eeprom[0x23]) / 1000.0;            // Rohrnennweite mm → m
			double q = vn * Math.PI * d * d / 4;            // m³/s
			double dichte = rho ?? F(medium[eeprom[0x51][0]], 28);     // kg/m³
			double dt = (jetzt - letzteMessung).TotalSeconds;
			letzteMessung = jetzt;
			volumenKunde += q * dt;
			volumenGesamt += q * dt;

			var w = new Dictionary<byte, float>
			{
				{ 0x00, TemperaturRoh(s) + offsetTemperatur },
				{ 0x10, (float)(q * dichte) }, { 0x14, (float)(q * dichte * 60) }, { 0x15, (float)(q * dichte * 3600) },
				{ 0x12, (float)(q * 3600) }, { 0x13, vn },
				{ 0x16, (float)q }, { 0x17, (float)(q * 60) }, { 0x18, (float)(q * 3600) },
				{ 0x19, (float)(q * 60000) }, { 0x1A, (float)(q * 1000) },
				{ 0x1E, (float)volumenKunde }, { 0x1F, (float)volumenGesamt },
				{ 0x20, p + F(eeprom[0x4C]) },
				{ 0x46, TemperaturMB[0] }, { 0x47, TemperaturMB[1] },
				{ 0x48, NormstroemungMB[0] }, { 0x49, NormstroemungMB[1] },
				{ 0x4A, F(eeprom[0x4A]) }, { 0x4B, F(eeprom[0x4B]) }, { 0x4C, F(eeprom[0x4C]) },
				{ 0xFF, 0f },
			};
			foreach (var mm in MinMaxVon)
			{
				float wert = w[mm.Value];
				if (!min.ContainsKey(mm.Key) || wert < min[mm.Key]) min[mm.Key] = wert;
				if (!max.ContainsKey(mm.Key) || wert > max[mm.Key]) max[mm.Key] = wert;
				w[mm.Key] = min[mm.Key];
				w[(byte)(mm.Key + 1)] = max[mm.Key];
			}
			return w;
		}

		static byte Pruefsumme(byte[] b, int len)
		{
			int cs = 0;
			for (int j = 0; j < len; j++)
				cs = (cs + b[j]) % 256;
			return (byte)cs;
		}

		static byte[] Antwort(byte[] req, byte status, IEnumerable<byte> daten)
		{
			byte[] d = daten.ToArray();
			byte[] a = new byte[6 + d.Length];
			a[0] = req[0]; a[1] = req[1]; a[2] = req[2];
			a[3] = (byte)(1 + d.Length);
			a[4] = status;
			d.CopyTo(a, 5);
			a[a.Length - 1] = Pruefsumme(a, a.Length - 1);
			return a;
		}

		static byte[] Text(string s) { return Encoding.GetEncoding(28591).GetBytes(s); }

		class Nak : Exception
		{
			public readonly byte Code;
			public Nak(byte code) { Code = code; }
		}

		static void Pruefe(bool gueltig)
		{
			if (!gueltig)
				throw new Nak(ParameterFalsch);
		}

		// Bearbeitet einen vollständigen Befehlsrahmen und liefert den Antwortrahmen
		byte[] Bearbeiten(byte[] req)
		{
			int n = req[3];
			if (req[4 + n] != Pruefsumme(req, 4 + n))
				return Antwort(req, NAK, new[] { CrcFehler });
			try
			{
				byte[] daten = Befehl(req, n, req[0] == 0x01 ? 1 : 0);
				return daten == null ? Antwort(req, NAK, new[] { BefehlNichtUnterstuetzt }) : Antwort(req, ACK, daten);
			}
			catch (Nak nak)
			{
				return Antwort(req, NAK, new[] { nak.Code });
			}
			catch (IndexOutOfRangeException)        // zu wenige Parameter
			{
				return Antwort(req, NAK, new[] { ParameterFalsch });
			}
		}

		// Antwortdaten ab Byte 5 (ohne ACK); null = Befehl unbekannt
		byte[] Befehl(byte[] req, int n, int geraet)
		{
			var leer = new byte[0];
			byte[] x;
			switch (req[2])
			{
				case 0x31:  // Modell-Klartext
					x = Text(Modell[geraet]);
					return new[] { (byte)x.Length }.Concat(x).ToArray();

				case 0x61:  // Seriennummer
					return Text(Seriennummer[geraet]);

				case 0x64:  // Softwareversion
					return Version[geraet];

				case 0x32:  // freien Text ausgeben
					x = Text(freierText);
					return new[] { (byte)x.Length }.Concat(x).ToArray();

				case 0x3B:  // freien Text eingeben ("\0" löscht)
					freierText = Encoding.GetEncoding(28591).GetString(req, 4, n).Split('\0')[0];
					return new[] { (byte)freierText.Length };

				case 0x34:  // Normdaten binär: Temperatur, Normströmungsgeschwindigkeit
				{
					var w = Messen();
					return new byte[] { 2 }.Concat(F(w[0x00])).Concat(F(w[0x13])).ToArray();
				}

				case 0x4C:  // Temperatur
					return F(Messen()[0x00]);

				case 0x67:  // Messwerte nach Messgroesse-Codes
				{
					Pruefe(n >= 1 && n <= 23);
					var w = Messen();
					var a = new List<byte> { (byte)n };
					for (int i = 0; i < n; i++)
					{
						Pruefe(w.ContainsKey(req[4 + i]));
						a.AddRange(F(w[req[4 + i]]));
					}
					return a.ToArray();
				}

				case 0x39:  // Werte rücksetzen: Verbrauchszähler 0x1E/0x1F, Min/Max 0x32..0x3D
					for (int i = 0; i < n; i++)
						Pruefe(req[4 + i] == 0x1E || req[4 + i] == 0x1F || (req[4 + i] >= 0x32 && req[4 + i] <= 0x3D));
					Messen();
					for (int i = 0; i < n; i++)
					{
						byte c = req[4 + i];
						if (c == 0x1E) volumenKunde = 0;
						else if (c == 0x1F) volumenGesamt = 0;
						else { min.Remove((byte)(c & 0xFE)); max.Remove((byte)(c & 0xFE)); }
					}
					return leer;

				case 0x38:  // Werkseinstellung: Gruppe 0xFFFF alles, Gruppe 1 Kundenkonfiguration nach Bits
				{
					int gruppe = BitConverter.ToUInt16(req, 4), index = BitConverter.ToUInt16(req, 6);
					Pruefe(n == 4 && (gruppe == 0xFFFF || gruppe == 1));
					if (gruppe == 0xFFFF && index == 0xFFFF)
					{
						Werkseinstellung();
						return leer;
					}
					var werk = WerksEeprom();
					var bits = new Dictionary<int, byte[]>
					{
						{ 1, new byte[] { 0x22, 0x24, 0x40 } },     // Justage Temperatur
						{ 2, new byte[] { 0x20, 0x41 } },           // Justage Strömung
						{ 4, new byte[] { 0x21 } },                 // Prozessdruck
						{ 8, new byte[] { 0x23 } },                 // Rohrnennweite
					};
					foreach (var b in bits.Where(b => (index & b.Key) != 0))
						foreach (byte i in b.Value)
							eeprom[i] = werk[i];
					if ((index & 1) != 0) offsetTemperatur = 0f;
					if ((index & 2) != 0) faktorStroemung = 1f;
					return leer;
				}

				case 0x73:  // Kundenjustage Temperatur: Referenzwert und Datum
				case 0xC6:  // Kundenjustage Strömung
				{
					Pruefe(n == 7 && DatumGueltig(req, 8));
					float referenz = F(req, 4);
					double s = (DateTime.Now - start).TotalSeconds;
					byte[] datum = { req[8], req[9], req[10] };
					if (req[2] == 0x73)
					{
						Pruefe(referenz >= -40f && referenz <= 200f);
						offsetTemperatur = referenz - TemperaturRoh(s);
						eeprom[0x22] = F(referenz);
						eeprom[0x24] = datum;
						eeprom[0x40] = new byte[] { 1 };
					}
					else
					{
						Pruefe(referenz > 0f && referenz <= 100f);
						faktorStroemung = referenz / StroemungRoh(s);
						eeprom[0x20] = datum;
						eeprom[0x41] = new byte[] { 1 };
					}
					return leer;
				}

				case 0x7C:  // Justagedatum Temperatur Kunde
					return eeprom[0x24];

				case 0x6E:  // EEPROM-Daten ausgeben
					Pruefe(eeprom.ContainsKey(req[4]));
					return eeprom[req[4]];

				case 0xDE:  // EEPROM-Daten eingeben
				{
					if (n == 0)     // die Bibliothek sendet für nicht beschreibbare Indizes N=0: nichts zu tun
						return leer;
					byte i = req[4];
					Pruefe(new byte[] { 0x20, 0x21, 0x22, 0x23, 0x24, 0x30, 0x4A, 0x4B, 0x4C, 0x51, 0x60, 0x61, 0x80, 0x81 }.Contains(i));
					byte[] wert = (byte[])eeprom[i].Clone();       // nicht gesendete Bytes behalten ihren Wert
					Array.Copy(req, 5, wert, 0, Math.Min(n - 1, wert.Length));
					float f = wert.Length == 4 ? F(wert) : 0f;
					switch (i)
					{
						case 0x20: case 0x24: Pruefe(DatumGueltig(wert, 0)); break;
						case 0x21: Pruefe(f > 0f && f <= 20000f); break;
						case 0x23: Pruefe(f >= F(eeprom[0x80]) && f <= F(eeprom[0x81])); break;
						case 0x30: Pruefe(f > 0f); break;
						case 0x51: Pruefe(wert[0] <= 1); break;
						case 0x80: case 0x81: Pruefe(f >= F(eeprom[0x60]) && f <= F(eeprom[0x61])); break;
					}
					eeprom[i] = wert;
					return leer;
				}

				case 0x9E:  // Mediumparameter eingeben (Prozessmedium)
					Pruefe(n == 61 && req[4] == 1);
					medium[1] = req.Skip(5).Take(60).ToArray();
					return leer;

				case 0x9F:  // Mediumparameter ausgeben: 0 Kalibriermedium, 1 Prozessmedium
					Pruefe(req[4] <= 1);
					return medium[req[4]];

				case 0xB9:  // Display-Mode eingeben
					Pruefe(n == 3 && (req[4] & 0x0F) <= 5 && (req[4] & 0x80) == 0);
					displayMode = req[4];
					return leer;

				case 0xBA:
					return new[] { displayMode };

				case 0x53:  // Einheit eingeben: 0 SI, 1 US
					Pruefe(req[4] <= 1);
					einheit = req[4];
					return leer;

				case 0x6A:
					return new[] { einheit };

				case 0x50:  // Netzwerkadresse eingeben
				{
					short adresse = BitConverter.ToInt16(req, 4);
					Pruefe(n == 2 && adresse >= 0 && adresse <= 250);
					netzwerkAdresse = adresse;
					return leer;
				}

				case 0x51:
					return BitConverter.GetBytes(netzwerkAdresse);

				case 0xE2:  // Kommunikationsparameter: Baudrate Bit 7 + Bits 2-0, Parität Bits 4-3, Stoppbits Bit 5
				{
					byte b = req[4];
					int baud = b & 0x07, paritaet = (b >> 3) & 0x03;
					Pruefe((b & 0x40) == 0 && paritaet != 0 && ((b & 0x80) == 0 ? baud <= 4 : baud >= 1 && baud <= 3));
					kommParameter = b;
					return leer;
				}

				case 0xE3:
					return new[] { kommParameter };

				case 0xE6:  // Standard-Busprotokoll (Byte 4 der Anfrage ist bedeutungslos)
					return new[] { Busprotokoll };

				case 0xCA:  // Abschaltwert und Hysterese eingeben
					Pruefe(n == 10 && req[4] == 1);
					abschalt[req[5]] = new[] { F(req, 6), F(req, 10) };
					return leer;

				case 0xCB:
				{
					float[] ah;
					if (!abschalt.TryGetValue(req[5], out ah))
						ah = new[] { 0.2f, 0.05f };     // Werkseinstellung: Nullpunktabschaltung 0,2 m/s, Hysterese 0,05 m/s
					return new[] { req[4], req[5] }.Concat(F(ah[0])).Concat(F(ah[1])).ToArray();
				}

				case 0xD5:  // Multiparameter: [4] 0 lesen/1 schreiben, [5] Liste, [6] Parameter
					if (req[4] == 0 && req[5] == 2)
						return new byte[] { 0, 2, 0xF0, messrate };
					if (req[4] == 0 && req[5] == 3)
						return new byte[] { 0, 3, 0xF1 }.Concat(BitConverter.GetBytes(bitfeldFreigaben)).ToArray();
					if (req[4] == 1 && req[5] == 4 && req[6] == 0xF0)
					{
						Pruefe(req[7] >= 1);
						messrate = req[7];
						return leer;
					}
					Pruefe(req[4] == 1 && req[5] == 3 && req[6] == 0xF1);
					bitfeldFreigaben = BitConverter.ToUInt16(req, 7);
					return leer;

				case 0xDC:  // Ausgang/Relais/Eingang konfigurieren
				{
					Pruefe(ausgang.ContainsKey(req[4]) && new byte[] { 0x00, 0x01, 0x10, 0x11, 0x20, 0xFF }.Contains(req[5]));
					byte[] a = new byte[28];
					Array.Copy(req, 4, a, 0, Math.Min(n, 28));
					ausgang[req[4]] = a;
					return leer;
				}

				case 0xDD:
					Pruefe(ausgang.ContainsKey(req[4]));
					return ausgang[req[4]];
			}
			return null;
		}

		static void Lesen(SerialPort port, byte[] puffer, int pos, int anzahl)
		{
			while (anzahl > 0)
			{
				int gelesen = port.Read(puffer, pos, anzahl);
				pos += gelesen;
				anzahl -= gelesen;
			}
		}

		static int Main(string[] args)
		{
			var sim = new Simulator();
			try
			{
				foreach (string arg in args.Skip(1))
				{
					string[] nw = arg.Split('=');
					float wert = float.Parse(nw[1], CultureInfo.InvariantCulture);
					switch (nw[0])
					{
						case "v": sim.v = wert; break;
						case "t": sim.t = wert; break;
						case "p": sim.p = wert; break;
						case "rho": sim.rho = wert; break;
						default: throw new FormatException(arg);
					}
				}
				if (args.Length < 1)
					throw new FormatException();
			}
			catch (Exception)
			{
				Console.Error.WriteLine("Aufruf: mono TransmitterSimulator.exe <Schnittstelle> [v=<m/s>] [t=<°C>] [p=<bar>] [rho=<kg/m³>]");
				return 2;
			}

			using (var port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.One))
			{
				port.Open();
				Console.WriteLine("TransmitterSimulator an {0}: v={1} m/s, t={2} °C, p={3} bar, rho={4}",
					args[0], sim.v, sim.t, sim.p, sim.rho?.ToString() ?? "F002 des aktiven Mediums");
				byte[] kopf = new byte[4];
				while (true)
				{
					port.ReadTimeout = 100;
					try
					{
						Lesen(port, kopf, 0, 1);
					}
					catch (TimeoutException)
					{
						sim.Messen();               // das Gerät misst laufend, auch ohne Anfrage
						continue;
					}
					port.ReadTimeout = 500;         // ein begonnener Rahmen muss zügig vollständig sein
					try
					{
						Lesen(port, kopf, 1, 3);
						byte[] req = new byte[5 + kopf[3]];
						kopf.CopyTo(req, 0);
						Lesen(port, req, 4, kopf[3] + 1);
						byte[] antwort = sim.Bearbeiten(req);
						port.Write(antwort, 0, antwort.Length);
					}
					catch (TimeoutException)
					{
						port.DiscardInBuffer();     // unvollständigen Rahmen verwerfen
					}
				}
			}
		}
	}
}
