using System;
using System.Runtime;
using System.Threading;
using System.Diagnostics;

namespace ALREREL
{
	/// <summary>
	/// Flowmeter, angebunden über RS232
	/// </summary>
	public partial class Transmitter
	{
		#region ----- Methoden -----


		#region Dokumentation ALREREL Protokoll

		//ALREREL mit RS232 mit 9600,8,n,1 oder der bis zu 256 Geräten verbunden werden kann
		//und vom ModbusRTU Kommunikationsprotokoll unterstützt wird.
		//Funktioncodes:
		//------------------------------------------------------------------------------
		//Function Code     Name                                    Reference
		//------------------------------------------------------------------------------
		//0x34              NormdatenBinaerAusgeben				3.2.1.1
		//0x38              WerkseinstellungAktivieren				3.2.1.2
		//0x39              WerteRuecksetzen						3.2.1.3
		//0x3B              FreienTextEingeben						3.2.1.4
		//0x4C              TemperaturwertAusgeben					3.2.1.5
		//0x53              EinheitSchreiben						3.2.1.6
		//0x61              SerienNrAusgeben						3.2.1.7
		//0x64              SwVersionAusgeben						3.2.1.8
		//0x67              DatenAusgeben							3.2.1.9
		//0x6A              EinheitLesen							3.2.1.10

		#endregion

		#region ----- Funktionsmethoden -----

		/// <summary>
		/// Funktioncode 0x34: Normdaten, Binärdaten ausgeben
		/// </summary>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK,
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x34_NormdatenBinaerAusgeben()
		{
			bool ret = false;
			try
			{
				// A closed port and any exception in the try block are both recorded with the
				// not-open text. When all attempts fail, the method returns false without setting
				// m_LetzterFehler.
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
					
					// Byte 2 holds the function code and byte 3 the number of payload bytes that
					// follow from byte 4 on; every command here fills the frame this way.
					m_Befehl[2] = (byte)0x34;
					m_Befehl[3] = 0x02;   // 2 Nutzbyte 0,1 
					m_Befehl[4] = 0x00;   // Start-Index  
					m_Befehl[5] = 0x13;   // Index-Länge 

					// Retry rule shared by every command in this file: anzVersuche starts at 1 and
					// rises on each receive or send failure, so the loop makes at most maxVersuche
					// attempts.
					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								// A false result costs one attempt, and the same frame goes out
								// again unchanged, because the buffer is not rebuilt inside the
								// loop.
								if (Empfangen())		// Daten einlesen
								{
									complete = true;
									// Two 4-byte floats: bytes 6 to 9 and bytes 10 to 13.
									ALREREL_Temperatur					= LeseFloatAusEmpfangsbuffer(6);
									ALREREL_Normstroemungsgeschwindigkeit = LeseFloatAusEmpfangsbuffer(10);
									Trace.WriteLine(String.Format("{0,40}: {1,34} = '{2}'", "NormdatenBinaerAusgeben()", "Normströmungsgeschwindigkeit", ALREREL_Normstroemungsgeschwindigkeit));
									ret = true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								// Jumping to 6 ends the loop only while maxVersuche is below 6.
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						// Every pass sleeps 300 ms, the successful one included. With maxVersuche
						// = 3, a silent device costs three attempts and at least 900 ms of sleep.
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("NormdatenBinaerAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("NormdatenBinaerAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


		/// <summary>
		/// Funktioncode 0x38: Stellt die Einstellungen eines Systems auf die Werkseinstellungen zurück
		/// </summary>
		/// <param name="gruppe">
		/// 0x0000: Alle Gruppen
		/// 0x0001: Steuerart
		/// 0x0002: Anzeigekanal 1
		/// .
		/// .
		/// .
		/// 0x00FF: RS485\Kanal Mgr
		/// </param>
		/// <param name="index">
		/// 0x0000: Alle Indizes
		/// 0x0001: Index Nr.1
		/// .
		/// .
		/// .
		/// Index Nr1
		/// </param>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK,
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x38_WerkseinstellungAktivieren(ushort gruppe, ushort index)
		{
			bool ret = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
				
					m_Befehl[2] = (byte)0x38;
					m_Befehl[3] = 0x04;   // 4 Nutzbyte 0-3 
					// Two words: gruppe in bytes 4 and 5, index in bytes 6 and 7, matching the
					// length 4 in byte 3.
					SchreibeWordInSendebuffer (gruppe, 4);   // Gruppe
					SchreibeWordInSendebuffer (index, 6);    // Index
					Trace.WriteLine(String.Format("{0,40}: Gruppe = '0x{1}', Index = '0x{2}'", "WerkseinstellungAktivieren()", gruppe.ToString("X"), index.ToString("X")));

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete = true;
									ret = true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("WerkseinstellungAktivieren()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("WerkseinstellungAktivieren()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


		/// <summary>
		/// Funktioncode 0x39: Stellt die einzelnen Daten eines Systems auf die Rücksetzwerte zurück
		/// </summary>
		/// <param name="index">Enthält die Indizes der Parameter die rückgesetzt werden sollen<br/>
		/// 0x00: Gesamtvolumen Norm (m3)<br/>
		/// 0x01: Gesamtvolumen (m3)<br/>
		/// 0x02: Kundenvolumen (m3)</param>
		/// <param name="anzElemente">Anzahl Elemente im Index-Array (max 3)</param>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK,
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x39_WerteRuecksetzen(byte[] index, int anzElemente)
		{
			bool ret = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
				
					m_Befehl[2] = (byte)0x39;
					// Precondition: index holds at least anzElemente entries; otherwise the
					// exception reaches the catch below and is reported as a closed port. With
					// anzElemente 0 the array is never read, so null passes. The count is cast to
					// byte.
					m_Befehl[3] = (byte)anzElemente;
					Trace.WriteLine(String.Format("{0,40}: AnzElemente = '{1}'", "WerteRuecksetzen()", anzElemente));
					// Indices fill bytes 4 up to 3 + anzElemente; three indices use bytes 4, 5 and
					// 6.
					for (int i=0; i<anzElemente; ++i)
					{
						m_Befehl[4+i] = index[i];
						Trace.WriteLine(String.Format("   > Index[{0}] = '{1}'", i, index[i]));
					}

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete = true;
									ret = true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("WerteRuecksetzen()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("WerteRuecksetzen()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


		/// <summary>
		/// Funktioncode 0x3B: Freien Text an den ALREREL senden
		/// </summary>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x3B_FreienTextEingeben()
		{
			bool ret = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					// The text is taken from ALREREL_FreierTextDlg at the moment of the call.
					string text			= ALREREL_FreierTextDlg;
					if (String.IsNullOrEmpty (text))
						text = "\0";  // Damit das Gerät allenfalls gelöschten Text zurücksetzt
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
				
					m_Befehl[2] = (byte)0x3B;
					// The length is cast to byte, so the text must stay at or below 255
					// characters; 256 would be sent as 0. For the "\0" fallback the length is 1.
					m_Befehl[3] = (byte)text.Length;
					SchreibeTextInSendebuffer (text, text.Length, 4);
					Trace.WriteLine(String.Format("{0,40}: Text = '{1}'", "FreienTextEingeben()", text));

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete = true;
									ret = true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("FreienTextEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("FreienTextEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #region Funktioncode 0x4C: Temperaturwert ausgeben

		/// <summary>
		/// Funktioncode 0x4C: Temperaturwert ausgeben
		/// </summary>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x4C_TemperaturwertAusgeben()
		{
			bool	ret = false;
			float	temperatur = 0;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
				
					m_Befehl[2] = (byte)0x4C;
					m_Befehl[3] = 0x00;   // 0 Nutzbyte 

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete	= true;
									// This value starts at reply byte 5, one earlier than the
									// floats of 0x34 and 0x67; offsets differ per command.
									temperatur			= LeseFloatAusEmpfangsbuffer(5);
									ALREREL_Temperatur			= temperatur;
									Trace.WriteLine(String.Format("{0,40}: Temperatur = '{1}'", "TemperaturwertAusgeben()", temperatur));
									ret			= true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("TemperaturwertAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("TemperaturwertAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #endregion


        #region Funktioncode 0x53: Einheit eingeben

		/// <summary>
		/// Funktioncode 0x53: Einheit eingeben
		/// </summary>
		/// <param name="einh">Messeinheit</param>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x53_EinheitEingeben (Einheit einh)
		{
			bool	ret = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					// Stored before any port traffic, so the property holds the requested unit
					// even when every attempt fails.
					ALREREL_MessEinheitDlg	= einh;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);

					m_Befehl[2] = (byte)0x53;
					m_Befehl[3] = 0x01;   // 1 Nutzbyte 
					// SI goes out as 0, US as 1.
					m_Befehl[4] = (byte)einh;

					Trace.WriteLine(String.Format("{0,40}: Einheit = '{1}'", "EinheitEingeben()", einh.ToString()));
                    
                    do
                    {
                        switch (Senden())
                        {
                            case SendenErg.csOK:
                                if (Empfangen())		// Daten einlesen
                                {
                                    complete = true;
                                    ret = true;
                                }
                                else       // Datenfehler 
                                {
                                    anzVersuche++;
                                }
                                break;
                            case SendenErg.csComSenden:   // COM-Fehler
                                anzVersuche++;
                                break;
                            case SendenErg.csComNichtOffen:  // COM-Fehler
                                anzVersuche = 6; // Abbruch
                                break;
                            default:
                                break;
                        }
                        Thread.Sleep(300);
                        if (complete)
                            break;
                    } while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("EinheitEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("EinheitEingeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #endregion


        #region Funktioncode 0x61: SerienNrAusgeben

		/// <summary>
		/// Funktioncode 0x61: SerienNrAusgeben
		/// </summary>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x61_SerienNrAusgeben (Geraet adr)
		{
			bool	ret = false;
			string	snr	= "";
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (adr);
				
					m_Befehl[2] = (byte)0x61;
					m_Befehl[3] = (byte)0x00;   // 0 Nutzbyte

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete	= true;
									// Text length is reply byte 3 minus one, read from byte 5. For
									// example, 9 there gives 8 characters in bytes 5 to 12.
									snr			= LeseTextAusEmpfangsbuffer(5, m_Antwort[3]-1);
									// Every Geraet other than EE77x is stored under the EE97
									// property.
									if (adr == Geraet.EE77x)
									{
										ALREREL_Seriennummer = snr;
										Trace.WriteLine(String.Format("{0,40}: ALREREL = '{1}'", "SerienNrAusgeben()", snr));
									}
									else
									{
										EE97_Seriennummer = snr;
										Trace.WriteLine(String.Format("{0,40}: EE97  = '{1}'", "SerienNrAusgeben()", snr));
									}
									ret			= true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("SerienNrAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("SerienNrAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #endregion


        #region Funktioncode 0x64: SwVersionAusgeben

		/// <summary>
		/// Funktioncode 0x64: SwVersionAusgeben
		/// </summary>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x64_SwVersionAusgeben (Geraet adr)
		{
			bool	ret = false;
			string  version	= "";
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (adr);
				
					m_Befehl[2] = (byte)0x64;
					m_Befehl[3] = (byte)0x00;   // 0 Nutzbyte

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete	= true;
									version		= LeseVersionAusEmpfangsbuffer(5);
									// As in 0x61, any value other than EE77x lands in the EE97
									// property.
									if (adr == Geraet.EE77x)
									{
										ALREREL_SWVersion	= version;
										Trace.WriteLine(String.Format("{0,40}: ALREREL = '{1}'", "SwVersionAusgeben()", version));
									}
									else
									{
										EE97_SWVersion	= version;
										Trace.WriteLine(String.Format("{0,40}: EE97  = '{1}'", "SwVersionAusgeben()", version));
									}
									ret				= true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("SwVersionAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("SwVersionAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #endregion


		/// <summary>
		/// Funktioncode 0x67: DatenAusgeben
		/// </summary>
		/// <param name="idx">Enthält die Indizes der Parameter die ausgelesen werden sollen.<br/>
		/// Nr. | Messgrösse <br/>
		///   0 | Druck <br/>
		///   1 | Druck_Min <br/>
		///   2 | Druck_Max <br/>
		///   3 | Massenstrom_kg_h <br/>
		///   4 | Massenstrom_kg_min <br/>
		///   5 | Massenstrom_kg_s <br/>
		///   6 | Massenstrom_Min <br/>
		///   7 | Massenstrom_Max <br/>
		///   8 | Normstroemungsgeschwindigkeit <br/>
		///   9 | Normstroemgeschwindigkeit_Min <br/>
		///   10| Normstroemgeschwindigkeit_Max <br/>
		///   11| Temperatur <br/>
		///   12| Temperatur_Min <br/>
		///   13| Temperatur_Max <br/>
		///   14| Volumenstrom_l_min <br/>
		///   15| Volumenstrom_l_s <br/>
		///   16| Volumenstrom_m3_h <br/>
		///   17| Volumenstrom_m3_min <br/>
		///   18| Volumenstrom_m3_s <br/>
		///   19| Volumenstrom_Min <br/>
		///   20| Volumenstrom_Max <br/>
		///   21| VolumenKunde_m3 <br/>
		///   22| Seriennummer <br/>
		///   23| FreierText <br/>
		///   24| TemperaturMessbereichStart <br/>
		///   25| TemperaturMessbereichEnde <br/>
		///   26| Druckoffset <br/>
		///   27| Kundenreferenztemperatur <br/>
		///   28| Kundenreferenzdruck <br/></param>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK,<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
        public bool B0x67_DatenAusgeben(Messgroesse[] idx)
        {
			bool ret = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					// A null idx throws here and is reported through the catch as a closed port.
					// The count goes out as one byte, so more than 255 entries would wrap.
					int anzIndizes		= idx.GetLength(0);
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
				
					m_Befehl[2] = (byte)0x67;
					m_Befehl[3] = (byte)anzIndizes;
					for (int i=0; i<anzIndizes; ++i)
					{
						// Each member goes out as one byte from byte 4 on; three members use bytes
						// 4, 5 and 6.
						m_Befehl[4+i] = (byte)idx[i];
					}

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete = true;
									Trace.WriteLine(String.Format("{0,40}: AnzDaten = '{1}'", "DatenAusgeben()", anzIndizes));
									// Values come back in the order of idx, 4 bytes each from byte
									// 6 on.
									int startPos = 0x06;   // 0x00:Adresse 0x01:Funktion 0x02:Messwert-Länge 0x03:Daten

									// Bemerkung: Die PC-Utility kennt nicht alle Messgrössen die vom Gerät ausgegeben werden.
									// Zum Beispiel ist in der Liste die Einheit, , Druckoffset etc. enthalten, welche
									// zwar von der PC-Utility an das Gerät gesendet werden können, jedoch nicht angezeigt
									// werden.
									for (int i=0; i<anzIndizes; ++i, startPos+=4)
									{
										// startPos advances by 4 for every entry, even one with an
										// empty case or no case at all, so later values stay
										// aligned. For example, idx {Druck, Volumenstrom,
										// Temperatur} reads Druck at 6, skips bytes 10 to 13 and
										// reads Temperatur at 14. Members missing from this
										// switch, such as MasterReset, are skipped the same way. A
										// member listed twice writes its property twice, and the
										// later slot wins.
										switch (idx[i])
										{
											#region ----- vom Gerät nicht unterstützt -----

											// These members are accepted in the request, but their
											// 4 reply bytes are discarded.
											case Messgroesse.Volumenstrom:		// Obsolete
												break;

											case Messgroesse.NormstroemungMessbereichStart:
												break;
											case Messgroesse.NormstroemungMessbereichEnde:
												break;

											#region Obsolete

											case Messgroesse.VolumenGesamt_m3:
												break;

											case Messgroesse.Volumen_Min:
												break;

											case Messgroesse.Volumen_Max:
												break;

											#endregion

											#endregion

											case Messgroesse.Druck:
												ALREREL_MessDruck = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "MessDruck", ALREREL_MessDruck));
												break;
											case Messgroesse.Druck_Min:
												ALREREL_MessDruckMin = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "MessDruckMin", ALREREL_MessDruckMin));
												break;
											case Messgroesse.Druck_Max:
												ALREREL_MessDruckMax = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "MessDruckMax", ALREREL_MessDruckMax));
												break;
											case Messgroesse.Massenstrom_kg_h:
												ALREREL_MessMassenstrom_kg_h = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Massenstrom_kg_h", ALREREL_MessMassenstrom_kg_h));
												break;
											case Messgroesse.Massenstrom_kg_min:
												ALREREL_MessMassenstrom_kg_min = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Massenstrom_kg_min", ALREREL_MessMassenstrom_kg_min));
												break;
											case Messgroesse.Massenstrom_kg_s:
												ALREREL_MessMassenstrom_kg_s = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Massenstrom_kg_s", ALREREL_MessMassenstrom_kg_s));
												break;
											case Messgroesse.Massenstrom_Min:
												ALREREL_MessMassenstromMin = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Massenstrom_Min", ALREREL_MessMassenstromMin));
												break;
											case Messgroesse.Massenstrom_Max:
												ALREREL_MessMassenstromMax = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Massenstrom_Max", ALREREL_MessMassenstromMax));
												break;
											case Messgroesse.Normstroemungsgeschwindigkeit:
												ALREREL_MessNormstroemungsgeschwindigkeit = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Normströmungsgeschwindigkeit", ALREREL_MessNormstroemungsgeschwindigkeit));
												break;
											case Messgroesse.Normstroemgeschwindigkeit_Min:
												ALREREL_MessNormstroemgeschwindigkeitMin = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Normströmungsgeschwindigkeit_Min", ALREREL_MessNormstroemgeschwindigkeitMin));
												break;
											case Messgroesse.Normstroemgeschwindigkeit_Max:
												ALREREL_MessNormstroemgeschwindigkeitMax = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Normströmungsgeschwindigkeit_Max", ALREREL_MessNormstroemgeschwindigkeitMax));
												break;
											case Messgroesse.Temperatur:
												ALREREL_MessTemperatur = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Temperatur", ALREREL_MessTemperatur));
												break;
											case Messgroesse.Temperatur_Min:
												ALREREL_MessTemperaturMin = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Temperatur_Min", ALREREL_MessTemperaturMin));
												break;
											case Messgroesse.Temperatur_Max:
												ALREREL_MessTemperaturMax = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Temperatur_Max", ALREREL_MessTemperaturMax));
												break;
											case Messgroesse.Volumenstrom_l_min:
												ALREREL_MessVolumenstrom_l_min = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_l_min", ALREREL_MessVolumenstrom_l_min));
												break;
											case Messgroesse.Volumenstrom_l_s:
												ALREREL_MessVolumenstrom_l_s = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_l_s", ALREREL_MessVolumenstrom_l_s));
												break;
											case Messgroesse.Volumenstrom_m3_h:
												ALREREL_MessVolumenstrom_m3_h = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_m3_h", ALREREL_MessVolumenstrom_m3_h));
												break;
											case Messgroesse.Volumenstrom_m3_min:
												ALREREL_MessVolumenstrom_m3_min = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_m3_min", ALREREL_MessVolumenstrom_m3_min));
												break;
											case Messgroesse.Volumenstrom_m3_s:
												ALREREL_MessVolumenstrom_m3_s = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_m3_s", ALREREL_MessVolumenstrom_m3_s));
												break;
											case Messgroesse.Volumenstrom_Min:
												ALREREL_MessVolumenstromMin = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_Min", ALREREL_MessVolumenstromMin));
												break;
											case Messgroesse.Volumenstrom_Max:
												ALREREL_MessVolumenstromMax = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "Volumenstrom_Max", ALREREL_MessVolumenstromMax));
												break;
											case Messgroesse.VolumenKunde_m3:
												ALREREL_VolumenKunde = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "VolumenKunde_m3", ALREREL_VolumenKunde));
												break;
											case Messgroesse.TemperaturMessbereichStart:
												ALREREL_TemperaturMBvon = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "TemperaturMessbereichStart", ALREREL_TemperaturMBvon));
												break;
											case Messgroesse.TemperaturMessbereichEnde:
												ALREREL_TemperaturMBbis = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("   > {0,34} = '{1}'", "TemperaturMessbereichEnde", ALREREL_TemperaturMBbis));
												break;
											case Messgroesse.Kundenreferenztemperatur:
												ALREREL_NormTemperaturTM = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("  > {0,34} = '{1}'", "Kundenreferenztemperatur", ALREREL_NormTemperaturTM));
												break;
											case Messgroesse.Kundenreferenzdruck:
												ALREREL_NormDruckTM = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("  > {0,34} = '{1}'", "Kundenreferenzdruck", ALREREL_NormDruckTM));
												break;
											case Messgroesse.Druckoffset:
												ALREREL_DruckoffsetTM = LeseFloatAusEmpfangsbuffer(startPos);
												Trace.WriteLine(String.Format("  > {0,34} = '{1}'", "Druckoffset", ALREREL_DruckoffsetTM));
												break;
										}
									}
									// ret becomes true once a reply arrived, whether or not any
									// requested member was stored.
									ret = true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("DatenAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("DatenAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #region Funktioncode 0x6A: EinheitAusgeben

		/// <summary>
		/// Funktioncode 0x6A: EinheitAusgeben
		/// </summary>
		/// <returns>true, wenn die Kommunikation mit dem ALREREL OK<br/>
		///          false, es ist ein Fehler aufgetreten</returns>
		public bool B0x6A_EinheitAusgeben()
		{
			bool	ret = false;
			try
			{
				if (m_Com.IsOpen == true)
				{
					bool complete		= false;
					int anzVersuche		= 1;
					m_Befehl.Initialize();
					// Der Durchflussmesser ALREREL per Modbus (RS232)
					SchreibeTMAdrInSendebuffer (Geraet.EE77x);
				
					m_Befehl[2] = (byte)0x6A;
					m_Befehl[3] = (byte)0x00;   // 0 Nutzbyte

					do
					{
						switch (Senden())
						{
							case SendenErg.csOK:
								if (Empfangen())		// Daten einlesen
								{
									complete				= true;
									// The byte is cast straight to Einheit; a value other than 0
									// or 1 yields an undefined Einheit without an error.
									ALREREL_MessEinheitTM	= (Einheit)m_Antwort[5];
									Trace.WriteLine(String.Format("{0,40}: MessEinheit = '{1}'", "EinheitAusgeben()", ALREREL_MessEinheitTM));
									ret						= true;
								}
								else       // Datenfehler 
								{
									anzVersuche++;
								}
								break;
							case SendenErg.csComSenden:   // COM-Fehler
								anzVersuche++;
								break;
							case SendenErg.csComNichtOffen:  // COM-Fehler
								anzVersuche = 6; // Abbruch
								break;
							default:
								break;
						}
						Thread.Sleep(300);
						if (complete)
							break;
					} while (anzVersuche <= maxVersuche);
				}
				else
				{
					m_LetzterFehler.SetFehlerInfo("EinheitAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				m_LetzterFehler.SetFehlerInfo("EinheitAusgeben()", _locRM.GetString("ftxtFehlerComNichtOffen"));
			}
			return ret;
		}


        #endregion


		#endregion

		#endregion
	}
}
