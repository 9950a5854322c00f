/*
 * Sends numbered commands to a transmitter over the serial port m_Com and, for the read commands,
 * stores the answer fields in the class. Every method follows the same path: check that the port
 * is open, build the frame in m_Befehl (address, command code at index 2, payload byte count at
 * index 3, payload from index 4), then repeat Senden and Empfangen until a reply arrives or
 * maxVersuche is exceeded. Replies are read from m_Antwort starting at index 5. The write commands
 * send the values held in the *Dlg fields, so callers must set those fields first. Failures are
 * recorded in m_LetzterFehler, and the method returns false.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Resources;
using System.Threading;
using System.Security.Permissions;
using System.Diagnostics;

namespace ALREREL
{
	/// <summary>
	/// This class defines the ALREREL transmitter
	/// </summary>
	public partial class Transmitter
	{
		/// <summary>
		/// Reads one EEPROM value chosen by index and stores it in the matching EE97_, ALREREL_ or
		/// _71_ field. Returns true only when a reply was received and that index was parsed. Also
		/// returns true, without sending anything, when the device lacks the feature that the index
		/// needs.
		/// </summary>
		public bool B0x6E_EEPROMDatenAusgeben(Eeprom index)
		{
			// Stays false on every path that does not end in a parsed reply, so a closed port or
			// an exhausted retry count yields false.
			bool ergebnis = false;
			// Bauform and Messbereich need UnterstuetzungWahlMedium, and the four pipe-size limits
			// need UnterstuetzungMessrate. When the device lacks the feature, the method returns
			// true, so a caller that walks a list of indexes treats the value as done rather than
			// failed.
			switch (index)
			{
			case Eeprom.Bauform:
			case Eeprom.Messbereich:
				if (!this.UnterstuetzungWahlMedium())
				{
					return true;
				}
				break;
			case Eeprom.RohrnennweiteWerkMIN:
			case Eeprom.RohrnennweiteWerkMAX:
			case Eeprom.RohrnennweiteKundeMIN:
			case Eeprom.RohrnennweiteKundeMAX:
				if (!this.UnterstuetzungMessrate())
				{
					return true;
				}
				break;
			}

			// Catches any exception from the port check, frame building or Senden. It is reported
			// with the same text as a closed port.
			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					// Picks the target address. The first group of indexes goes to EE97. Every
					// other index, including those listed before default, goes to EE77x.
					switch (index)
					{
					case Eeprom.Bauform:
					case Eeprom.Messbereich:
					case Eeprom.LuftdruckKunde:
					case Eeprom.TemperaturKunde:
					case Eeprom.RohrnennweiteKunde:
					case Eeprom.DatumKundeJustStroemung:
					case Eeprom.DatumKundeJustTemperatur:
					case Eeprom.JustDatumJalvirix:
					case Eeprom.JustDatumWerk:
					case Eeprom.LuftdruckWerk:
					case Eeprom.TemperaturWerk:
					case Eeprom.RohrnennweiteWerk:
						this.SchreibeTMAdrInSendebuffer(Geraet.EE97);
						break;
					case Eeprom.MediumFaktor:
					case Eeprom.DruckKompFaktor:
					case Eeprom.KundenjustTemperaturAktiv:
					case Eeprom.KundenjustStroemungAktiv:
					case Eeprom.AktivesMedium:
					case Eeprom.MediumBerechnungVersion:
					case Eeprom.RohrnennweiteWerkMIN:
					case Eeprom.RohrnennweiteWerkMAX:
					case Eeprom.RohrnennweiteKundeMIN:
					case Eeprom.RohrnennweiteKundeMAX:
					default:
						this.SchreibeTMAdrInSendebuffer(Geraet.EE77x);
						break;
					}

					// 110 is 0x6E, the command code. A payload count of 1 means the single byte at
					// index 4, which carries the numeric value of the index enum.
					this.m_Befehl[2] = 110;
					this.m_Befehl[3] = 1;
					this.m_Befehl[4] = (byte)index;
					// Each pass counts as an attempt only when it fails. The loop ends when a
					// reply has been handled or the attempt counter passes maxVersuche.
					do
					{
						// csOK with a reply ends the loop. csOK without a reply and csComSenden
						// each use up one attempt.
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								// fertig is set before parsing, so an exception while parsing
								// still stops the loop. The command is not resent; only ergebnis
								// drops to false.
								fertig = true;
								ergebnis = true;
								Trace.Write(string.Format("{0,40}: Index = '{1,30}': ", "EEPROMDatenAusgeben()", index));
								try
								{
									// Every payload is read from m_Antwort at index 5 onward. The
									// field is written first, and the value is then traced.
									switch (index)
									{
									case Eeprom.JustDatumJalvirix:
										// Builds the date from the three bytes at indexes 5, 6 and
										// 7.
										this.EE97_JustDatumJalvirix = this.LeseDatumAusEmpfangsbuffer(5, 6, 7);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_JustDatumJalvirix.ToShortDateString()));
										break;
									case Eeprom.JustDatumWerk:
										this.EE97_JustDatumWerk = this.LeseDatumAusEmpfangsbuffer(5, 6, 7);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_JustDatumWerk));
										break;
									case Eeprom.LuftdruckWerk:
										// The raw float is scaled down by 1000, so a raw 101325 is
										// stored as 101.325. The customer air pressure in the
										// LuftdruckKunde case is scaled the same way.
										this.EE97_LuftdruckWerk = (float)(this.LeseFloatAusEmpfangsbuffer(5) / 1000.0);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_LuftdruckWerk));
										break;
									case Eeprom.TemperaturWerk:
										this.EE97_TemperaturWerk = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_TemperaturWerk));
										break;
									case Eeprom.RohrnennweiteWerk:
										this.EE97_RohrnennweiteWerk = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_RohrnennweiteWerk));
										break;
									case Eeprom.Bauform:
										// The value is a single byte, taken as a char.
										this.EE97_Bauform = (char)this.m_Antwort[5];
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_Bauform));
										break;
									case Eeprom.Messbereich:
										// Reads a text of length 2 starting at index 5. The
										// arguments are the start index and then the length, as in
										// the medium reads below.
										this.EE97_Messbereich = this.LeseTextAusEmpfangsbuffer(5, 2);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_Messbereich));
										break;
									case Eeprom.DatumKundeJustStroemung:
										this.EE97_DatumKundeJustageStroemungTM = this.LeseDatumAusEmpfangsbuffer(5, 6, 7);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_DatumKundeJustageStroemungTM));
										break;
									case Eeprom.LuftdruckKunde:
										this.EE97_LuftdruckKundeTM = (float)(this.LeseFloatAusEmpfangsbuffer(5) / 1000.0);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_LuftdruckKundeTM));
										break;
									case Eeprom.TemperaturKunde:
										this.EE97_TemperaturKundeTM = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_TemperaturKundeTM));
										break;
									case Eeprom.RohrnennweiteKunde:
										this.EE97_RohrnennweiteKundeTM = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_RohrnennweiteKundeTM));
										break;
									case Eeprom.DatumKundeJustTemperatur:
										this.EE97_DatumKundeJustageTemperaturTM = this.LeseDatumAusEmpfangsbuffer(5, 6, 7);
										Trace.WriteLine(string.Format(" (EE97) = '{0}'", EE97_DatumKundeJustageTemperaturTM));
										break;
									case Eeprom.MediumFaktor:
										this.ALREREL_MediumFaktorTM = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this.ALREREL_MediumFaktorTM));
										break;
									case Eeprom.DruckKompFaktor:
										this.ALREREL_DruckKompensationFaktor = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this.ALREREL_DruckKompensationFaktor));
										break;
									case Eeprom.KundenjustTemperaturAktiv:
										// Single-byte values are copied as they are, without
										// scaling.
										this._71_KundenjustageTemperaturAktiv = this.m_Antwort[5];
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this._71_KundenjustageTemperaturAktiv));
										break;
									case Eeprom.KundenjustStroemungAktiv:
										this._71_KundenjustageStroemungAktiv = this.m_Antwort[5];
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this._71_KundenjustageStroemungAktiv));
										break;
									case Eeprom.AktivesMedium:
										this.ALREREL_AktivesMediumTM = this.m_Antwort[5];
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this.ALREREL_AktivesMediumTM));
										break;
									case Eeprom.MediumBerechnungVersion:
										this._71_BerechnungsVersion = this.m_Antwort[5];
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this._71_BerechnungsVersion));
										break;
									case Eeprom.RohrnennweiteWerkMIN:
										this._71_RohrnennweiteWerkMin = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this._71_RohrnennweiteWerkMin));
										break;
									case Eeprom.RohrnennweiteWerkMAX:
										this._71_RohrnennweiteWerkMax = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this._71_RohrnennweiteWerkMax));
										break;
									case Eeprom.RohrnennweiteKundeMIN:
										this.ALREREL_RohrnennweiteKundeMinTM = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this.ALREREL_RohrnennweiteKundeMinTM));
										break;
									case Eeprom.RohrnennweiteKundeMAX:
										this.ALREREL_RohrnennweiteKundeMaxTM = this.LeseFloatAusEmpfangsbuffer(5);
										Trace.WriteLine(string.Format("(EE77x) = '{0}'", this.ALREREL_RohrnennweiteKundeMaxTM));
										break;
									// An index with no case is not parsed. The method returns
									// false even though the device answered.
									default:
										Trace.WriteLine("?????");
										ergebnis = false;
										break;
									}
								}
								catch (Exception ex)
								{
									ergebnis = false;
									// The message text comes from the resource key "log" plus the
									// enum name, for example "logBauform", followed by the
									// exception message. The sent frame is attached as well.
									this.m_LetzterFehler.SetFehlerInfo("EEPROMDatenAusgeben()", string.Format("{0} ({1})", this._locRM.GetString("log" + index.ToString()), ex.Message), this.m_Befehl);
								}
							}
							else
							{
								// A failed receive uses up one attempt, and the same frame is sent
								// again on the next pass.
								anzVersuche++;
							}
							break;
						case SendenErg.csComSenden:
							anzVersuche++;
							break;
						case SendenErg.csComNichtOffen:
							// Sets the counter to 6, which ends the loop when maxVersuche is below
							// 6. Otherwise the loop runs until the counter passes maxVersuche.
							anzVersuche = 6;
							break;
						}

						// The 300 ms pause also runs after a successful reply, so every call takes
						// at least that long.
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
					// The port is closed, so nothing is sent and the method returns false.
					this.m_LetzterFehler.SetFehlerInfo("EEPROMDatenAusgeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("EEPROMDatenAusgeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}
		/// <summary>
		/// Writes the customer temperature EE97_TemperaturKundeDlg, stamped with today's date, to
		/// the device at adr. Returns true once the device answers.
		/// </summary>
		public bool B0x73_TemperaturEingebenKunde(Geraet adr)
		{
			bool ergebnis = false;
			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					// The date is read once, so all three date bytes come from the same instant.
					DateTime datum = DateTime.Now;
					int anzVersuche = 1;

					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(adr);
					// 115 is 0x73. The payload count of 7 covers a 4-byte float at indexes 4 to 7
					// plus 3 date bytes at indexes 8 to 10.
					this.m_Befehl[2] = 115;
					this.m_Befehl[3] = 7;
					this.SchreibeFloatInSendebuffer(this.EE97_TemperaturKundeDlg, 4);
					this.m_Befehl[8] = (byte)datum.Day;
					this.m_Befehl[9] = (byte)datum.Month;
					// The year is sent as an offset from 2000, so year 2000+n becomes byte n. The
					// cast keeps only the low 8 bits.
					this.m_Befehl[10] = (byte)(datum.Year - 2000);
					Trace.WriteLine(string.Format("{0,40}: EE97_TemperaturKunde = '{1}' °C", "TemperaturEingebenKunde()", this.EE97_TemperaturKundeDlg));
					// Uses the same retry rules as the EEPROM read. A reply only counts as
					// success; its content is not examined.
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("TemperaturEingebenKunde()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("TemperaturEingebenKunde()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Reads the customer temperature adjustment date from EE97 into
		/// EE97_KalibDatumTemperaturKundeTM.
		/// </summary>
		public bool B0x7C_JustagesdatumTemperaturAusgebenKunde()
		{
			bool ergebnis = false;
			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(Geraet.EE97);
					// 124 is 0x7C. A payload count of 0 means the frame carries no data after the
					// code.
					this.m_Befehl[2] = 124;
					this.m_Befehl[3] = 0;
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								// The date comes from reply bytes 5, 6 and 7, the same layout used
								// for dates in the EEPROM read.
								this.EE97_KalibDatumTemperaturKundeTM = this.LeseDatumAusEmpfangsbuffer(5, 6, 7);
								Trace.WriteLine(string.Format("{0,40}: Datum = '{1}'", "JustagesdatumTemperaturAusgebenKunde()", this.EE97_KalibDatumTemperaturKundeTM.ToShortDateString()));
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("JustagesdatumTemperaturAusgebenKunde()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("JustagesdatumTemperaturAusgebenKunde()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Writes the full medium record from the ALREREL_Medium*Dlg fields to EE77x. Returns true
		/// once the device answers, or at once when medium selection is not supported.
		/// </summary>
		public bool B0x9E_MediumParameterEingeben()
		{
			bool ergebnis = false;
			if (!this.UnterstuetzungWahlMedium())
			{
				return true;
			}

			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					// 158 is 0x9E. The payload count of 61 is 1 selector byte + 2 + 2 word bytes +
					// 20 text bytes + 9 floats of 4 bytes, filling indexes 4 to 64.
					this.m_Befehl[2] = 158;
					this.m_Befehl[3] = 61;
					// The byte at index 4 is 1, the same position and value that
					// B0x9F_MediumParameterAusgeben sends when wahlMedium is true.
					this.m_Befehl[4] = 1;
					this.SchreibeWordInSendebuffer(this.ALREREL_MediumIdDlg, 5);
					this.SchreibeWordInSendebuffer(this.ALREREL_MediumParamVersDlg, 7);
					// The arguments are the text, its length and the start index, so the name
					// takes exactly 20 bytes at indexes 9 to 28.
					this.SchreibeTextInSendebuffer(this.ALREREL_MediumBezeichnungDlg, 20, 9);
					// The nine floats follow one another every 4 bytes, from index 29 to index 64.
					// The reply parsed in B0x9F_MediumParameterAusgeben uses the same offsets.
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF001Dlg, 29);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF002Dlg, 33);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF003Dlg, 37);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF004Dlg, 41);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF005Dlg, 45);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF006Dlg, 49);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF007Dlg, 53);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF008Dlg, 57);
					this.SchreibeFloatInSendebuffer(this.ALREREL_MediumF009Dlg, 61);
					Trace.WriteLine(string.Format("{0,40}:", "MediumParameterEingeben()"));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "ID", this.ALREREL_MediumIdDlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "ParamVersion", this.ALREREL_MediumParamVersDlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "Bezeichnung", this.ALREREL_MediumBezeichnungDlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F001", this.ALREREL_MediumF001Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F002", this.ALREREL_MediumF002Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F003", this.ALREREL_MediumF003Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F004", this.ALREREL_MediumF004Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F005", this.ALREREL_MediumF005Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F006", this.ALREREL_MediumF006Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F007", this.ALREREL_MediumF007Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F008", this.ALREREL_MediumF008Dlg));
					Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F009", this.ALREREL_MediumF009Dlg));
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("MediumParameterEingeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("MediumParameterEingeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Reads a medium record from EE77x. With wahlMedium true the record goes into the
		/// ALREREL_Medium*TM fields and is traced as ProzessGas. With false it goes into the
		/// ALREREL_KalibMedium* fields and is traced as KalibrationGas.
		/// </summary>
		public bool B0x9F_MediumParameterAusgeben(bool wahlMedium)
		{
			bool ergebnis = false;
			// When medium selection is not supported, the method returns true without touching
			// either set of fields.
			if (!this.UnterstuetzungWahlMedium())
			{
				return true;
			}

			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					this.m_Befehl[2] = 159;
					this.m_Befehl[3] = 1;
					// The single payload byte tells the device which record to return: 1 when
					// wahlMedium is true, 0 when false.
					this.m_Befehl[4] = (byte)(wahlMedium ? 1 : 0);
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								// Both branches read the same layout: word at 5, word at 7,
								// 20-character text at 9, and floats at 29, 33 and so on up to 61.
								if (wahlMedium)
								{
									this.ALREREL_MediumIdTM = this.LeseWordAusEmpfangsbuffer(5);
									this.ALREREL_MediumParamVersTM = this.LeseWordAusEmpfangsbuffer(7);
									// The arguments are the start index and then the length, the
									// reverse of the argument order used when writing text.
									this.ALREREL_MediumBezeichnungTM = this.LeseTextAusEmpfangsbuffer(9, 20);
									this.ALREREL_MediumF001TM = this.LeseFloatAusEmpfangsbuffer(29);
									this.ALREREL_MediumF002TM = this.LeseFloatAusEmpfangsbuffer(33);
									this.ALREREL_MediumF003TM = this.LeseFloatAusEmpfangsbuffer(37);
									this.ALREREL_MediumF004TM = this.LeseFloatAusEmpfangsbuffer(41);
									this.ALREREL_MediumF005TM = this.LeseFloatAusEmpfangsbuffer(45);
									this.ALREREL_MediumF006TM = this.LeseFloatAusEmpfangsbuffer(49);
									this.ALREREL_MediumF007TM = this.LeseFloatAusEmpfangsbuffer(53);
									this.ALREREL_MediumF008TM = this.LeseFloatAusEmpfangsbuffer(57);
									this.ALREREL_MediumF009TM = this.LeseFloatAusEmpfangsbuffer(61);
									Trace.WriteLine(string.Format("{0,40}[{1}]:", "MediumParameterAusgeben()", "ProzessGas"));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "ID", this.ALREREL_MediumIdTM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "ParamVersion", this.ALREREL_MediumParamVersTM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "Bezeichnung", this.ALREREL_MediumBezeichnungTM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F001", this.ALREREL_MediumF001TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F002", this.ALREREL_MediumF002TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F003", this.ALREREL_MediumF003TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F004", this.ALREREL_MediumF004TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F005", this.ALREREL_MediumF005TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F006", this.ALREREL_MediumF006TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F007", this.ALREREL_MediumF007TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F008", this.ALREREL_MediumF008TM));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F009", this.ALREREL_MediumF009TM));
								}
								else
								{
									this.ALREREL_KalibMediumId = this.LeseWordAusEmpfangsbuffer(5);
									this.ALREREL_KalibMediumParamVers = this.LeseWordAusEmpfangsbuffer(7);
									this.ALREREL_KalibMediumBezeichnung = this.LeseTextAusEmpfangsbuffer(9, 20);
									this.ALREREL_KalibMediumF001 = this.LeseFloatAusEmpfangsbuffer(29);
									this.ALREREL_KalibMediumF002 = this.LeseFloatAusEmpfangsbuffer(33);
									this.ALREREL_KalibMediumF003 = this.LeseFloatAusEmpfangsbuffer(37);
									this.ALREREL_KalibMediumF004 = this.LeseFloatAusEmpfangsbuffer(41);
									this.ALREREL_KalibMediumF005 = this.LeseFloatAusEmpfangsbuffer(45);
									this.ALREREL_KalibMediumF006 = this.LeseFloatAusEmpfangsbuffer(49);
									this.ALREREL_KalibMediumF007 = this.LeseFloatAusEmpfangsbuffer(53);
									this.ALREREL_KalibMediumF008 = this.LeseFloatAusEmpfangsbuffer(57);
									this.ALREREL_KalibMediumF009 = this.LeseFloatAusEmpfangsbuffer(61);
									Trace.WriteLine(string.Format("{0,40}[{1}]:", "MediumParameterAusgeben()", "KalibrationGas"));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "ID", this.ALREREL_KalibMediumId));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "ParamVersion", this.ALREREL_KalibMediumParamVers));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "Bezeichnung", this.ALREREL_KalibMediumBezeichnung));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F001", this.ALREREL_KalibMediumF001));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F002", this.ALREREL_KalibMediumF002));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F003", this.ALREREL_KalibMediumF003));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F004", this.ALREREL_KalibMediumF004));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F005", this.ALREREL_KalibMediumF005));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F006", this.ALREREL_KalibMediumF006));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F007", this.ALREREL_KalibMediumF007));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F008", this.ALREREL_KalibMediumF008));
									Trace.WriteLine(string.Format("   > {0,34} = '{1}'", "F009", this.ALREREL_KalibMediumF009));
								}
								// Set after either branch has stored its fields. An exception
								// while parsing here is caught only by the outer handler, which
								// leaves the result false.
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("MediumParameterAusgeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("MediumParameterAusgeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Writes the display mode byte ALREREL_DisplayModeDlg to EE77x. Returns true once the
		/// device answers.
		/// </summary>
		public bool B0xB9_DisplayModeEingeben()
		{
			bool ergebnis = false;
			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					// 185 is 0xB9. The payload count of 3 covers the mode byte at index 4 and the
					// two bytes at indexes 5 and 6.
					this.m_Befehl[2] = 185;
					this.m_Befehl[3] = 3;
					this.m_Befehl[4] = this.ALREREL_DisplayModeDlg;
					// Indexes 5 and 6 are filled with 255 so that the three payload bytes are set.
					this.m_Befehl[5] = 255;
					this.m_Befehl[6] = 255;
					// The mode is traced in hexadecimal, so a value of 10 is logged as '0xA'.
					Trace.WriteLine(string.Format("{0,40}: ALREREL-DisplayMode = '0x{1}'", "DisplayModeEingeben()", this.ALREREL_DisplayModeDlg.ToString("X")));
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("DisplayModeEingeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("DisplayModeEingeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Reads the display mode from EE77x into ALREREL_DisplayModeTM.
		/// </summary>
		public bool B0xBA_DisplayModeAusgeben()
		{
			bool ergebnis = false;
			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(Geraet.EE77x);
					// 186 is 0xBA, a request with no payload bytes.
					this.m_Befehl[2] = 186;
					this.m_Befehl[3] = 0;
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								// The mode is the single reply byte at index 5.
								this.ALREREL_DisplayModeTM = this.m_Antwort[5];
								Trace.WriteLine(string.Format("{0,40}: ALREREL-DisplayMode = '0x{1}'", "DisplayModeAusgeben()", this.ALREREL_DisplayModeTM.ToString("X")));
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("DisplayModeAusgeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("DisplayModeAusgeben()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Writes the customer flow value EE97_StroemungKundeDlg, stamped with today's date, to the
		/// device at adr. Returns true once the device answers.
		/// </summary>
		public bool B0xC6_StroemungEingebenKunde(Geraet adr)
		{
			bool ergebnis = false;
			try
			{
				if (this.m_Com.IsOpen)
				{
					bool fertig = false;
					DateTime datum = DateTime.Now;
					int anzVersuche = 1;
					this.m_Befehl.Initialize();
					this.SchreibeTMAdrInSendebuffer(adr);
					// 198 is 0xC6. The payload uses the same 7-byte layout as the temperature
					// write: a float at indexes 4 to 7 and day, month and year-2000 at indexes 8
					// to 10.
					this.m_Befehl[2] = 198;
					this.m_Befehl[3] = 7;
					this.SchreibeFloatInSendebuffer(this.EE97_StroemungKundeDlg, 4);
					this.m_Befehl[8] = (byte)datum.Day;
					this.m_Befehl[9] = (byte)datum.Month;
					// As in the temperature write, the year is sent as an offset from 2000 and cut
					// to one byte.
					this.m_Befehl[10] = (byte)(datum.Year - 2000);
					Trace.WriteLine(string.Format("{0,40}: EE97-StroemungKunde = '{1}' [m/s]", "StroemungEingebenKunde()", this.EE97_StroemungKundeDlg));
					do
					{
						switch (this.Senden())
						{
						case SendenErg.csOK:
							if (this.Empfangen())
							{
								fertig = true;
								ergebnis = true;
							}
							else
							{
								anzVersuche++;
							}
							break;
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
					this.m_LetzterFehler.SetFehlerInfo("StroemungEingebenKunde()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
				}
			}
			catch
			{
				this.m_LetzterFehler.SetFehlerInfo("StroemungEingebenKunde()", this._locRM.GetString("ftxtFehlerComNichtOffen"));
			}

			return ergebnis;
		}

		/// <summary>
		/// Passes the dialog values ALREREL_AbschaltwertDlg and ALREREL_HystereseDlg to the
		/// three-argument overload and returns its result. Those fields must be set before calling.
		/// </summary>
		public bool B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(Messgroesse idx)
		{
			return this.B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(idx, this.ALREREL_AbschaltwertDlg, this.ALREREL_HystereseDlg);
		}

	}
}
