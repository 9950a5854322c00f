using System;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Threading;

namespace ALREREL
{
    public partial class Transmitter
    {
		#region Befehle

		#region B0xCx AbschaltwertHystereseAnalog

		/// <summary>
		/// Funktion B0xCA_AbschaltwertHystereseAusgangAnalogEingeben
		/// Linearisierungshysterese für Analog, Impuls, Frequenz eingeben
		/// </summary>
		/// <param name="idx">FCN_MSG_RATE_FROM_TRANSMITTER</param>
		public bool B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(Messgroesse idx, float abschaltWert, float hysterese)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bSendenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = (byte)Opcode.SchreibeAbschaltWertAnalog;            // 0xCA;            // CA = 202            
					// Length 10 covers bytes 4..13: selector, quantity, and two 4-byte floats.
					m_Befehl[3] = (byte)10;
					
					// Messgröße || Abschaltwert || Hysterese
					m_Befehl[4] = 0x01;
					m_Befehl[5] = (byte)idx;				// Feld [5] = MessGröße;
															// Abschaltwert ist als Float-Wert bei [6],[7],[8],[9] genitet
					SchreibeFloatInSendebuffer(abschaltWert, 6);
					SchreibeFloatInSendebuffer(hysterese, 10);
					System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Abschaltwert = '{1}',  Hysterese = '{2}'", "AbschaltwertHystereseAusgangAnalogEingeben()", ALREREL_AbschaltwertDlg, ALREREL_HystereseDlg));
					
					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bSendenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bSendenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("AbschaltwertHystereseAusgangAnalogEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				// As in every command here, an exception from sending or receiving is reported as
				// a closed port and the method returns false.
				m_LetzterFehler.SetFehlerInfo("AbschaltwertHystereseAusgangAnalogEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}

		/// <summary>
		/// Funktion B0xCB_AbschaltwertHystereseAusgangAnalogAusgeben
		/// Linearisierungshysterese für Analog, Impuls, Frequenz eingeben
		/// </summary>
		/// <param name="idx">FCN_MSG_RATE_FROM_TRANSMITTER</param>
		public bool B0xCB_AbschaltwertHystereseAusgangAnalogAusgeben(Messgroesse idx)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = (byte)Opcode.LeseAbschaltwertHysterese;         // Opcode
					m_Befehl[3] = (byte)2;          // str->head.length = 2;  // length = 2 Byte
					m_Befehl[4] = (byte)1;          // str->content.parameter = MW; 

					// Messgröße || Abschaltwert || Hysterese
					m_Befehl[5] = (byte)idx;                    // Feld [5] = MessGröße;
						
					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									// empfangene Daten auswerten
									// Abschaltwert sowie Hysterese auf die entsprechende
									//   Eigenschaft übergeben
									ALREREL_AbschaltwertTM = LeseFloatAusEmpfangsbuffer(7); // Offset 7: 4 Byte lang siehe TM Spezifikation Stand 2011
									// The reply carries the values at 7 and 11, one byte later
									// than the 6 and 10 used for writing in B0xCA, so the two
									// cannot share offsets.
									ALREREL_HystereseTM = LeseFloatAusEmpfangsbuffer(11);  // Offset 11: 4 Byte lang siehe TM Spezifikation Stand 2011
									System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Abschaltwert = '{1}',  Hysterese = '{2}'", "AbschaltwertHystereseAusgangAnalogAusgeben()", ALREREL_AbschaltwertTM, ALREREL_HystereseTM));
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("AbschaltwertHystereseAusgangAnalogAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("AbschaltwertHystereseAusgangAnalogAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}
		#endregion

		#region B0xD5 - Bitfeld

		/// <summary>
		/// Messrate vorbesetzen - auch wenn List noch nicht (erfolgreich) ausgelesen wurde
		/// Achtung: Sendbuffer-Befehlsbyte D5 zum Eingeben der Rate eines Mediums
		/// </summary>
		public bool B0xD5_MessrateEingeben(Geraet adr, byte rate)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bSendenErfolgreich = false;
					int anzVersuche = 1;
					// Stored before sending, so the property holds the new rate even when the call
					// returns false.
					ALREREL_MessrateDlg = rate;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					m_Befehl[2] = (byte)Opcode.MessrateBitfeld;							// Opcode
					SchreibeTMAdrInSendebuffer(adr);
					// This shares its opcode with the rate and bit-field reads: [4] MP_WRITE or
					// MP_READ decides the direction, and [5] the list. Length 4 counts bytes 4..7.
					m_Befehl[3] = (byte)4;			// Anzahl Parameter
					m_Befehl[4] = (byte)MultiParameterIndex.MP_WRITE;	//Schreiben in .EE
					m_Befehl[5] = (byte)MultiParameterIndex.MP_LIST_2_COMMON_LIST;
					m_Befehl[6] = (byte)Eeprom.Messrate;
					m_Befehl[7] = rate;

					System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Messrate = '{1}'", "MessrateEingeben()", rate));

					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bSendenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bSendenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("MessrateEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("MessrateEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}

		/// <summary>
		/// Messrate TM-seitig auslesen
		/// Achtung: Sendbuffer-Befehlsbyte D5 zum Auslesen der Rate eines Mediums aus dem M-EE
		/// </summary>
		public bool B0xD5_MessrateAusgeben(Geraet adr)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					m_Befehl[2] = (byte)Opcode.MessrateBitfeld;							// Opcode
					SchreibeTMAdrInSendebuffer(adr);
					m_Befehl[3] = (byte)2;			// Anzahl Parameter
					m_Befehl[4] = (byte)MultiParameterIndex.MP_READ;	// Lesen aus COMMON_LIST
					m_Befehl[5] = (byte)MultiParameterIndex.MP_COMMON_LIST;


					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									bErg = true;
									// The rate comes from reply byte 8, not from byte 5 as with
									// the other read commands.
									ALREREL_MessrateTM = m_Antwort[8];
									System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Messrate = '{1}'", "MessrateAusgeben()", ALREREL_MessrateTM));
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("MessrateAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("MessrateAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}


		/// <summary>
		/// Bitfeld auslesen
		/// Achtung: Sendbuffer-Befehlsbyte D5 zum Auslesen der Freigaben
		/// 	--> siehe Spezifikation vom DSFG-TM
		/// </summary>
		public bool B0xD5_BitfeldFreigabenAusgeben(Geraet adr)
		{
			bool bErg = false;
			// Cleared before the transfer, so after a failed read the property shows no enabled
			// bits rather than a value from an earlier call.
			ALREREL_BitfeldFreigaben = 0;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					m_Befehl[2] = (byte)Opcode.MessrateBitfeld;          // str->head.opcode = 0xD5;  // opcode = 213 for Requested List
					SchreibeTMAdrInSendebuffer(adr);
					m_Befehl[3] = (byte)2;          // length = 2 Byte
					m_Befehl[4] = (byte)MultiParameterIndex.MP_READ;	//READ IN COMMON
					m_Befehl[5] = (byte)MultiParameterIndex.MP_CONFIG_COMMON;	//PRE_SELECTED_LIST
					
					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									bErg = true;
									// The word also starts at reply byte 8. "X2" only pads to at
									// least two hex digits, so 0x1A3 is traced as 1A3.
									ALREREL_BitfeldFreigaben = LeseWordAusEmpfangsbuffer(8); // Offset 8, 2 Byte lang
									System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: BitFeld = '0x{1}'", "BitfeldFreigabenAusgeben()", ALREREL_BitfeldFreigaben.ToString("X2")));
									
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("BitfeldFreigabenAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("BitfeldFreigabenAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}

		/// <summary>
		/// Writes the enable bit field (Eeprom.PreselectedConfig in MP_CONFIG_COMMON) to the given
		/// address. B0xD5_BitfeldFreigabenAusgeben reads it back from the same list.
		/// </summary>
		public bool B0xD5_SetBits(Geraet adr, ushort bitField)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bSendenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren 
					m_Befehl[2] = (byte)Opcode.MessrateBitfeld;          // str->head.opcode = 0xD5;  // opcode = 213 
					SchreibeTMAdrInSendebuffer(adr);
					m_Befehl[3] = (byte)5;          // length = 5 Byte
					m_Befehl[4] = (byte)MultiParameterIndex.MP_WRITE;
					m_Befehl[5] = (byte)MultiParameterIndex.MP_CONFIG_COMMON;
					m_Befehl[6] = (byte)Eeprom.PreselectedConfig;

					// The whole 16-bit word is sent at 7..8, so every bit takes the value given
					// here. To change single bits, read the word with
					// B0xD5_BitfeldFreigabenAusgeben, combine, then write. Length 5 counts the
					// three selector bytes plus the word.
					SchreibeWordInSendebuffer(bitField, 7);

					System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: BitFeld = '0x{1}'", "SetBits()", bitField.ToString("X2")));
					

									// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bSendenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;
							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bSendenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("SetBits()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("SetBits()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}


		#endregion

		#region B0xDE - EEPROM-Daten

		/// <summary>
		/// Eingabe EEPROM Daten
		/// </summary>
		public bool B0xDE_EEPROMDatenEingeben(Geraet adr, Eeprom index)
		{
			bool bErg = false;

			//prüfen auf Unterstützung vom jeweiligen Parameter
			switch (index)
			{

				case Eeprom.AktivesMedium:
					if (UnterstuetzungWahlMedium() == false)
						return true;
					break;

				case Eeprom.MediumFaktor:
				case Eeprom.Kundenreferenztemperatur:
				case Eeprom.Kundenreferenzdruck:
					if (UnterstuetzungMessrate() == false)
						return true;
					break;

			}


			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					m_Befehl[2] = (byte)Opcode.EEPROMDaten;          // str->head.opcode = 0xDE;  // opcode = 222 
					SchreibeTMAdrInSendebuffer(adr);
					// The base length counts the index byte. Each case below adds the size of its
					// payload at byte 5: 3 for a date, 4 for a float, 1 for a byte. For example,
					// LuftdruckKunde ends with length 5.
					m_Befehl[3] = (byte)1;          // length = 1 Byte
					m_Befehl[4] = (byte)index;   // Eeprom index;

					switch (index)
					{
						case Eeprom.DatumKundeJustStroemung:
							m_Befehl[3] += (byte)3;		// Feld[3] = str->head.length
							SchreibeDatumInSendebuffer(EE97_DatumKundeJustageStroemungDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Datum = '{1}'", "EEPROMDatenEingeben()", EE97_DatumKundeJustageStroemungDlg.ToShortDateString()));
							break;
						
						case Eeprom.LuftdruckKunde:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							// The device stores the pressure as the property value times 1000
							// (traced as mbar). B0x6E_EEPROMDatenAusgeben divides by 1000 on read,
							// so 1.013 goes out as 1013 and reads back as 1.013.
							SchreibeFloatInSendebuffer(EE97_LuftdruckKundeDlg * 1000, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Luftdruck = '{1}' mbar", "EEPROMDatenEingeben()", (EE97_LuftdruckKundeDlg * 1000)));
							break;

						case Eeprom.TemperaturKunde:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(EE97_TemperaturKundeDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Temperatur = '{1}' °C", "EEPROMDatenEingeben()", EE97_TemperaturKundeDlg));
							break;
						
						case Eeprom.RohrnennweiteKunde:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(EE97_RohrnennweiteKundeDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Rohrnennweite = '{1}' mm", "EEPROMDatenEingeben()", EE97_RohrnennweiteKundeDlg));
							break;
						
						case Eeprom.DatumKundeJustTemperatur:
							m_Befehl[3] += (byte)3;     // Feld[3] = str->head.length
							SchreibeDatumInSendebuffer(EE97_DatumKundeJustageTemperaturDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Datum = '{1}'", "EEPROMDatenEingeben()", EE97_DatumKundeJustageTemperaturDlg));
							break;

						case Eeprom.MediumFaktor:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_MediumFaktorDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: MediumFaktor = '{1}'", "EEPROMDatenEingeben()", ALREREL_MediumFaktorDlg));
							break;

						case Eeprom.AktivesMedium:
							m_Befehl[3]++;							// Feld[3] = str->head.length; length ist = 1 Byte
							// The active medium is a single byte at 5, which is why length grows
							// by one only.
							m_Befehl[5] = ALREREL_AktivesMediumDlg;
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: AktivesMedium = '{1}'", "EEPROMDatenEingeben()", ALREREL_AktivesMediumDlg));
							break;

						case Eeprom.Kundenreferenztemperatur:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_NormTemperaturDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: NormTemperatur = '{1}'", "EEPROMDatenEingeben()", ALREREL_NormTemperaturDlg));
							break;

						case Eeprom.Kundenreferenzdruck:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_NormDruckDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: NormDruck = '{1}'", "EEPROMDatenEingeben()", ALREREL_NormDruckDlg));
							break;

						case Eeprom.Druckoffset:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_DruckoffsetDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Druckoffset = '{1}'", "EEPROMDatenEingeben()", ALREREL_DruckoffsetDlg.ToString()));
							break;

						case Eeprom.RohrnennweiteWerkMIN:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_RohrnennweiteWerkMin, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Rohrnennweite (Werk) MIN = '{1}'", "EEPROMDatenEingeben()", ALREREL_RohrnennweiteWerkMin.ToString()));
							break;

						case Eeprom.RohrnennweiteWerkMAX:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_RohrnennweiteWerkMax, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Rohrnennweite (Werk) MAX = '{1}'", "EEPROMDatenEingeben()", ALREREL_RohrnennweiteWerkMax.ToString()));
							break;

						case Eeprom.RohrnennweiteKundeMIN:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_RohrnennweiteKundeMinDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Rohrnennweite (Kunde) MIN = '{1}'", "EEPROMDatenEingeben()", ALREREL_RohrnennweiteKundeMinDlg.ToString()));
							break;
							
						case Eeprom.RohrnennweiteKundeMAX:
							m_Befehl[3] += (byte)4;     // Feld[3] = str->head.length
							SchreibeFloatInSendebuffer(ALREREL_RohrnennweiteKundeMaxDlg, 5);
							System.Diagnostics.Trace.WriteLine(String.Format("{0,40}: Rohrnennweite (Kunde) MAX = '{1}'", "EEPROMDatenEingeben()", ALREREL_RohrnennweiteKundeMaxDlg.ToString()));
							break;

						default:
							// Any index without a case here is sent with length 0 and no payload.
							m_Befehl[3] = 0;            // Feld[3] = str->head.length = 0; // Datenfeldlänge auf 0 setzen
							break;
					}





					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComNichtOffen:
								// This stops the loop only while maxVersuche is below 6. A closed
								// port is not retried.
								anzVersuche = 6; // Abbruch
								break;
						}
						// The pause also follows a successful exchange, so each call takes at
						// least 300 ms.
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("EEPROMDatenEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				// Any exception from sending or receiving lands here with the port-closed text,
				// and the method returns false.
				m_LetzterFehler.SetFehlerInfo("EEPROMDatenEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}

		#endregion

		#region B0xDC Analog/Relais-Ausgang

		/// <summary>
		/// Eingabe Ausgang/Relaisausgang
		/// </summary>
		public bool B0xDC_AusgangRelaisKonfigEingebenAnalog(AusgangsNummer ausgang)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;
					int anzVersuche = 1;

					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
					SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = (byte)Opcode.AusgangsKonfiguration;          // str->head.opcode = 0xDC; // opcode = 220 
					// The fixed length covers bytes 4..23: output, mode, relay mode, quantity and
					// four 4-byte floats. Changing the layout means changing this count.
					m_Befehl[3] = (byte)20;          // length = 20 Byte fixed        

					// Byte 4: Ausgang (10 = Analog1; 11 = Analog2; 20=Relais1; 21=Relais2) 
					m_Befehl[4] = (byte)ausgang;

					// Any output other than Ausgang2, relay outputs included, is configured from
					// the A1 properties. For Ausgang2 the relay mode and both analog limits are
					// always sent as 0.
					if(ausgang == AusgangsNummer.Ausgang2)
                    {

						// Byte 5: Mode (SCHALTER = 0x10; AUTOMODE = 0x00) 
						m_Befehl[5] = (byte)ALREREL_A2AusgangsModeDlg;

						// Byte 6: RelaisMode
						m_Befehl[6] = (byte)0;

						// Byte 7: Messgröße (MASSE = 0x01; ENERGIE = 0x02) 
						m_Befehl[7] = (byte)ALREREL_A2MessgroesseDlg;

						// Byte 8...11:  Messbereich-Von 
						SchreibeFloatInSendebuffer(ALREREL_A2MessbereichVonDlg, 8);

						// Byte 12...15: Messbereich-Bis 
						SchreibeFloatInSendebuffer(ALREREL_A2MessbereichBisDlg, 12);

						// Byte 16...19: Analog-Von (nur für Auto-Modus) 
						SchreibeFloatInSendebuffer(0, 16);

						// Byte 20...23: Analog-Bis (nur für Auto-Modus) 
						SchreibeFloatInSendebuffer(0, 20);

						// Logging
						System.Diagnostics.Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigEingebenAnalog()"));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Mode", ALREREL_A2AusgangsModeDlg));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "MGröße", ALREREL_A2MessgroesseDlg));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A2MessbereichVonDlg, ALREREL_A2MessbereichBisDlg));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Analog", 0f, 0f));

					}
					else 
					{ 
						// Byte 5: Mode (SCHALTER = 0x10; AUTOMODE = 0x00) 
						m_Befehl[5] = (byte)ALREREL_A1AusgangsModeDlg;

						// Byte 6: RelaisMode
						m_Befehl[6] = (byte)0;

						// Byte 7: Messgröße (MASSE = 0x01; ENERGIE = 0x02) 
						m_Befehl[7] = (byte)ALREREL_A1MessgroesseDlg;

						// Byte 8...11:  Messbereich-Von 
						SchreibeFloatInSendebuffer(ALREREL_A1MessbereichVonDlg, 8);

						// Byte 12...15: Messbereich-Bis 
						SchreibeFloatInSendebuffer(ALREREL_A1MessbereichBisDlg, 12);

						// Byte 16...19: Analog-Von (nur für Auto-Modus) 
						SchreibeFloatInSendebuffer(ALREREL_A1AnalogVonDlg, 16);

						// Byte 20...23: Analog-Bis (nur für Auto-Modus) 
						SchreibeFloatInSendebuffer(ALREREL_A1AnalogBisDlg, 20);
						
						// Logging
						System.Diagnostics.Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigEingebenAnalog()"));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Mode", ALREREL_A1AusgangsModeDlg));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "MGröße", ALREREL_A1MessgroesseDlg));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", ALREREL_A1MessbereichVonDlg, ALREREL_A1MessbereichBisDlg));
						System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Analog", ALREREL_A1AnalogVonDlg, ALREREL_A1AnalogBisDlg));
					}


					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenAnalog()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenAnalog()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}


		/// <summary>
		/// Eingabe Ausgang/Relais Schalterhysterese für Analogausgang
		/// Da die TM den Schalterhysteresenmodus nicht direkt unterstützen, 
		/// flashen wir hiermit direkt Schaltpunkt und Hysterese auf den jeweiligen Analogausgang.
		/// Die Endwerte von Analog (1/5/V) und Messbereich (0...xx) können dabei optional sein.
		/// </summary>
		/// <param name="ausgang">Der zu bearbeitende Ausgang</param>
		public bool B0xDC_AusgangRelaisKonfigEingebenSchalterHMode(AusgangsNummer ausgang)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;

					//variables
					bool ausgang1 = AusgangsNummer.Ausgang1 == ausgang;
					// Any output other than Ausgang1 takes the A2 values here.
					// B0xDC_AusgangRelaisKonfigEingebenAnalog does the opposite and uses A1 for
					// everything except Ausgang2.
					float mBvon = (ausgang1) ? ALREREL_A1MessbereichVonDlg : ALREREL_A2MessbereichVonDlg;
					float mBbis = (ausgang1) ? ALREREL_A1MessbereichBisDlg : ALREREL_A2MessbereichBisDlg;
					// Hysteresis mode sends only the first switch point and the first hysteresis;
					// the second pair is used only by the window mode.
					float schalt1 = (ausgang1) ? ALREREL_A1Schaltpunkt1Dlg : ALREREL_A2Schaltpunkt1Dlg;
					float hyste1 = (ausgang1) ? ALREREL_A1Hysterese1Dlg : ALREREL_A2Hysterese1Dlg;
					byte relaisMode = (ausgang1) ? (byte)ALREREL_R1RelaisModeDlg : (byte)ALREREL_R2RelaisModeDlg;
					byte mg = (ausgang1) ? (byte)ALREREL_A1MessgroesseDlg : (byte)ALREREL_A2MessgroesseDlg;

					// Hysterese aus % der Messspanne ausrechnen
					float hyste1Abs = (mBbis - mBvon) * hyste1 / 100;

					int anzVersuche = 1;
					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = (byte)Opcode.AusgangsKonfiguration;          // str->head.opcode = 0xDC; // opcode = 220
					// Length 20 covers bytes 4..23. The switch point and the absolute hysteresis
					// take the places that the analog limits have in
					// B0xDC_AusgangRelaisKonfigEingebenAnalog.
					m_Befehl[3] = (byte)20;          // length = 20 Byte fixed


					// Byte 4: Ausgang (10 = Analog1; 11 = Analog2; 20=Relais1; 21=Relais2) 
					m_Befehl[4] = (byte)ausgang;

					// Byte 5: Mode (SCHALTER = 0x10; AUTOMODE = 0x00) 
					m_Befehl[5] = (byte)AusgangsMode.SchalterHysterese;

					// Byte 6: RelaisMode
					// Relais-Mode. VIP: in beiden Fällen (Analogausgang und Relaisausgang) ist dieser
					// Modus "Relais-Mode" und nicht etwa "Schalter-Mode" wie man erwarten würde.
					// nicht anwendbar für Analog-Ausgang, wird lediglich weitergereicht aber vom TM ignoriert
					m_Befehl[6] = relaisMode;

					// Byte 7: Messgröße (MASSE = 0x01; ENERGIE = 0x02) 
					m_Befehl[7] = mg;

					// Byte 8...11:  Messbereich-Von 
					SchreibeFloatInSendebuffer(mBvon, 8);

					// Byte 12...15: Messbereich-Bis 
					SchreibeFloatInSendebuffer(mBbis, 12);

					// Byte 16...19: SchaltPunkt
					SchreibeFloatInSendebuffer(schalt1, 16);

					// Byte 20...23: Hysterese (absolut)
					SchreibeFloatInSendebuffer(hyste1Abs, 20);


					// Logging
					System.Diagnostics.Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigEingebenSchalterHMode()"));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "SchalterMode", AusgangsMode.SchalterHysterese.ToString()));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", relaisMode));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "MGröße", mg));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", mBvon, mBbis));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}'", "Schalt/Hyst.", schalt1, hyste1Abs));
					

					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						switch (this.Senden()) //Senden und auswerten 
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenSchalterHMode()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingebenSchalterHMode()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}

		/// <summary>
		/// Eingabe Ausgang/Relais Schalterfenster für Analogausgang
		/// Da die TM den Schalterfenstermodus nicht direkt unterstützen, 
		/// flashen wir hiermit direkt Schaltpunkte und Hysteresen auf den jeweiligen Analogausgang.
		/// Die Endwerte von Analog (1/5/V) und Messbereich (0...xx) können dabei optional sein.
		/// </summary>
		/// <param name="ausgang">Der zu bearbeitende Ausgang</param>
		public bool B0xDC_AusgangRelaisKonfigEingebenSchalterFMode(AusgangsNummer ausgang)
		{
			bool bErg = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool bEmpfangenErfolgreich = false;

					//variables
					bool ausgang1 = AusgangsNummer.Ausgang1 == ausgang;
					// As in the hysteresis mode, any output other than Ausgang1 takes the A2
					// values.
					float mBvon = (ausgang1) ? ALREREL_A1MessbereichVonDlg : ALREREL_A2MessbereichVonDlg;
					float mBbis = (ausgang1) ? ALREREL_A1MessbereichBisDlg : ALREREL_A2MessbereichBisDlg;
					float schalt1 = (ausgang1) ? ALREREL_A1Schaltpunkt1Dlg : ALREREL_A2Schaltpunkt1Dlg;
					float hyste1 = (ausgang1) ? ALREREL_A1Hysterese1Dlg : ALREREL_A2Hysterese1Dlg;
					float schalt2 = (ausgang1) ? ALREREL_A1Schaltpunkt2Dlg : ALREREL_A2Schaltpunkt2Dlg;
					float hyste2 = (ausgang1) ? ALREREL_A1Hysterese2Dlg : ALREREL_A2Hysterese2Dlg;
					byte relaisMode = (ausgang1) ? (byte)ALREREL_R1RelaisModeDlg : (byte)ALREREL_R2RelaisModeDlg;
					byte mg = (ausgang1) ? (byte)ALREREL_A1MessgroesseDlg : (byte)ALREREL_A2MessgroesseDlg;

					// Hysterese1 + 2 aus % der Messspanne ausrechnen
					float hyste1Abs = (mBbis - mBvon) * hyste1 / 100;
					float hyste2Abs = (mBbis - mBvon) * hyste2 / 100;

					int anzVersuche = 1;
					// Sendstruct aufbauen
					m_Befehl.Initialize();          // Buffer initialisieren
                    SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					m_Befehl[2] = (byte)Opcode.AusgangsKonfiguration;          // str->head.opcode = 0xDC; // opcode = 220 
					// Length 28 covers bytes 4..31. That is eight bytes more than the hysteresis
					// mode, to hold the second switch point and second hysteresis.
					m_Befehl[3] = (byte)28;          // length = 28 Byte fixed

					// Byte 4: Ausgang (10 = Analog1; 11 = Analog2; 20=Relais1; 21=Relais2) 
					m_Befehl[4] = (byte)ausgang;

					// Byte 5: Mode (FENSTER = 0x11; AUTOMODE = 0x00) 
					m_Befehl[5] = (byte)AusgangsMode.SchalterFenster;

					// Byte 6: RelaisMode
					// Relais-Mode. VIP: in beiden Fällen (Analogausgang und Relaisausgang) ist dieser
					// Modus "Relais-Mode" und nicht etwa "Schalter-Mode" wie man erwarten würde.
					// nicht anwendbar für Analog-Ausgang, wird lediglich weitergereicht aber vom TM ignoriert
					m_Befehl[6] = relaisMode; 

					// Byte 7: Messgröße (MASSE = 0x01; ENERGIE = 0x02) 
					m_Befehl[7] = mg;

					// Byte 8...11:  Messbereich-Von
					SchreibeFloatInSendebuffer(mBvon, 8);

					// Byte 12...15: Messbereich-Bis 
					SchreibeFloatInSendebuffer(mBbis, 12);

					// Byte 16...19: SchaltPunkt
					SchreibeFloatInSendebuffer(schalt1, 16);

					// Byte 20...23: Hysterese (absolut)
					SchreibeFloatInSendebuffer(hyste1Abs, 20);

					// Byte 24..27:  SchaltPunkt2
					SchreibeFloatInSendebuffer(schalt2, 24);

					// Byte 28..31:  Hysterese2 (absolut)
					SchreibeFloatInSendebuffer(hyste2Abs, 28);


					// Logging
					System.Diagnostics.Trace.WriteLine(String.Format("{0,40}:", "AusgangRelaisKonfigEingabenSchalterFMode()"));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Ausgang", ausgang.ToString()));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "SchalterMode", AusgangsMode.SchalterFenster.ToString()));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "RelaisMode", relaisMode));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Messgröße", mg));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}...{2}'", "Messbereich", mBvon, mBbis));
					System.Diagnostics.Trace.WriteLine(String.Format("   > {0,34} = '{1}/{2}; {3}/{4}'", "Schalt/Hyst.", schalt1, hyste1Abs, schalt2, hyste2Abs));


					// --> über Send sendbuffer-Inhalt in Datentelegramm übertragen
					//     und zur Übertragung an den Seriellen Port senden
					// --> bei Erfolg Antworttelegramm empfangen und auswerten
					// --> sonst Telegramm erneut senden
					do
					{
						//Senden und auswerten 
						switch (this.Senden())
						{
							case SendenErg.csOK:
								if (this.Empfangen() == true)
								{
									bEmpfangenErfolgreich = true;
									bErg = true;
								}
								else
									anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComSenden:  // Schreib-/Lesefehler
								anzVersuche++; // Fehler ==> erneutes Senden
								break;

							case SendenErg.csComNichtOffen:
								anzVersuche = 6; // Abbruch
								break;
						}
						Thread.Sleep(300);
						if (bEmpfangenErfolgreich == true)
							break;
					}
					while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingabenSchalterFMode()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("AusgangRelaisKonfigEingabenSchalterFMode()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return bErg;
		}


		#endregion

		#endregion Befehle
	}
}
