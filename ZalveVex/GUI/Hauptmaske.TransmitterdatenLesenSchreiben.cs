/*
 * Reads the transmitter configuration over the serial port and writes it back, then handles the
 * measurement tab: single readings, timed automatic readings, resetting the min/max and
 * consumption counters, and setting up the interval field. Reading and writing each run as a
 * stepped loop. A step counter walks the eeLeseTM or eeSchreibeTM values, one device command per
 * step, until a step fails in a way that stops the loop or the counter reaches a value no case
 * handles. The _tm object is the shared store. Reads fill its ...TM values, and
 * LeseDatenAusDialoge fills its ...Dlg values before a write. Every sequence opens the COM port
 * itself and closes it when it ends. Automatic measurement is the exception: it keeps the port
 * open for as long as the timer runs.
 */
using ALREREL;
using ZalveVex.Properties;
using ZalveVex.XML;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZalveVex.GUI
{
    public partial class Hauptmaske : Form
    {
        /// <summary>
        /// Reads every configuration block from the connected transmitter into _tm, prepares the
        /// medium and cutoff values, and fills the dialogs. The buttons that need data are enabled
        /// from RetCode as it stands after the loop.
        /// </summary>
        private void LeseTransmitterdaten()
        {
            // Set only by the steps that must abort the whole read: port open, either serial
            // number, unsupported firmware and missing flow range. Other failed steps are only
            // logged, and reading continues.
            bool fehler = false;
            bool RetCode = false;
            // Becomes true in the default case, when Schritt has passed every handled eeLeseTM
            // value. This is the normal end of the loop.
            bool auswahl = false;
            // Index of the current step. It is compared against the eeLeseTM values cast to int,
            // so the steps run in the numeric order of that enum.
            int Schritt = 0;

            Trace.WriteLine("##########  LeseTransmitterdaten() START ##########");

            // Einlesen mit ComPort
            toolStripStatusLabelInfo.Text = _locRM.GetString("txtKonfigVonTMLesen");
            SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _locRM.GetString("txtKonfigVonTMLesen"));

            // The enum count is used only as the progress bar maximum. The bar is incremented once
            // per step.
            int AnzLesevorgaenge = (int)eeLeseTM.Anzahl;
            toolStripProgressBarTM.Maximum = AnzLesevorgaenge;
            toolStripProgressBarTM.Step = 1;

            // The port setting is copied before the first step, because the tmPortOeffnen step
            // opens whatever _tm.ComPort holds.
            _tm.ComPort = _param.COM_Port;
            // Locks the user interface during the read. The same call with true unlocks it after
            // the loop.
            OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amKeine, false);

            // RetCode is not reset between steps. A step whose capability check is false assigns
            // nothing, so it leaves the previous step's result in place.
            do
            {
                switch (Schritt)
                {
                    case (int)eeLeseTM.tmPortOeffnen:
                        // The port stays open across all later steps and is closed only once the
                        // loop is about to end.
                        RetCode = _tm.ComOeffnen();
                        if (!RetCode)
                        {
                            fehler = true;
                            MessageBox.Show(_tm.HoleFehlerMeldung, _tm.HoleFehlerFunktion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    case (int)eeLeseTM.tmSNrEE77x:
                        // Seriennummer einlesen
                        _tm.ResetEmpfangsdaten();
                        // The first real query. Its failure is treated as "no transmitter
                        // connected" and ends the read.
                        RetCode = _tm.B0x61_SerienNrAusgeben(Geraet.EE77x);
                        if (!RetCode)
                        {
                            fehler = true;
                            MessageBox.Show(_locRM.GetString("ftxtKeinTransmitter"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        break;

                    case (int)eeLeseTM.tmSNrFuehler:
                        RetCode = _tm.B0x61_SerienNrAusgeben(Geraet.EE97);

                        if (!RetCode)
                        {
                            fehler = true;
                            MessageBox.Show(_locRM.GetString("ftxtKeinFuehler"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    case (int)eeLeseTM.tmSI_US:
                        RetCode = _tm.B0x6A_EinheitAusgeben();
                        // After a fresh read, the unit in the dialog matches the device again.
                        // SchreibeTransmitterdaten sets this flag to true only when its unit write
                        // succeeds.
                        MesseinheitImTransmitterGeaendert = false;
                        break;

                    case (int)eeLeseTM.tmModellEE77x:
                        RetCode = _tm.B0x31_ModellKlartextausgeben(Geraet.EE77x);
                        break;

                    case (int)eeLeseTM.tmModellFuehler:
                        RetCode = _tm.B0x31_ModellKlartextausgeben(Geraet.EE97);
                        break;

                    case (int)eeLeseTM.tmFreierText:
                        RetCode = _tm.B0x32_FreienTextAusgeben();
                        break;

                    case (int)eeLeseTM.tmNormdatenBinaer:
                        RetCode = _tm.B0x34_NormdatenBinaerAusgeben();
                        break;

                    case (int)eeLeseTM.tmFwVersEE77x:
                        RetCode = _tm.B0x64_SwVersionAusgeben(Geraet.EE77x);
                        // A firmware newer than SWVersionIstGroesserAlsUnterstuetzt allows stops
                        // the read. RetCode is forced to false so that the buttons at the end stay
                        // disabled.
                        if ((RetCode) && _tm.SWVersionIstGroesserAlsUnterstuetzt())
                        {
                            RetCode = false;
                            fehler = true;
                            MessageBox.Show(_locRM.GetString("ftxtBiggerSWVersion"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;

                    case (int)eeLeseTM.tmFwVersFuehler:
                        RetCode = _tm.B0x64_SwVersionAusgeben(Geraet.EE97);
                        break;

                    case (int)eeLeseTM.tmLuftdruckWerk:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.LuftdruckWerk);
                        break;

                    case (int)eeLeseTM.tmLuftdruckKunde:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.LuftdruckKunde);
                        break;

                    case (int)eeLeseTM.tmTemperaturWerk:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.TemperaturWerk);
                        break;

                    case (int)eeLeseTM.tmTemperaturKunde:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.TemperaturKunde);
                        break;

                    case (int)eeLeseTM.tmMediumFaktor:
                        // The fixed medium factor is read only from devices without medium
                        // selection. Those with it get their factor through the AktivesMedium and
                        // MediumParameter steps instead.
                        if (!_tm.UnterstuetzungWahlMedium())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.MediumFaktor);
                        }
                        break;

                    case (int)eeLeseTM.tmBauform:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.Bauform);

                        break;

                    case (int)eeLeseTM.tmMessbereich:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.Messbereich);

                        break;

                    case (int)eeLeseTM.tmRohrnennweiteWerk:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteWerk);

                        break;

                    case (int)eeLeseTM.tmRohrnennweiteKunde:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKunde);

                        break;

                    case (int)eeLeseTM.tmKundenjustTemperaturAktiv:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustTemperaturAktiv);

                        break;

                    case (int)eeLeseTM.tmKundenjustStroemungAktiv:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustStroemungAktiv);

                        break;

                    case (int)eeLeseTM.tmDatumKundeJustStroemung:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.DatumKundeJustStroemung);

                        break;

                    case (int)eeLeseTM.tmDatumKundeJustTemperatur:
                        RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.DatumKundeJustTemperatur);

                        break;

                    case (int)eeLeseTM.tmAusgangRelais1:
                        RetCode = _tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang1);

                        break;

                    case (int)eeLeseTM.tmAusgangRelais2:
                        RetCode = _tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang2);

                        break;

                    case (int)eeLeseTM.tmDrucktransmitterBereich:
                        RetCode = _tm.B0xDD_DrucktransmitterBereichAusgeben(AusgangsNummer.Eingang1);

                        break;

                    case (int)eeLeseTM.tmDisplayMode:
                        RetCode = _tm.B0xBA_DisplayModeAusgeben();

                        break;

                    case (int)eeLeseTM.tmMesswerteStroemung:
                        // These helper reads fetch the current measurements during the
                        // configuration read, so the measurement tab already shows values
                        // afterwards.
                        RetCode = HoleMMesswerteFuerStroemungVolumenstromMassenstrom();

                        break;

                    case (int)eeLeseTM.tmMesswerteDruck:
                        RetCode = HoleMMesswerteFuerTemperaturDruck();

                        break;

                    case (int)eeLeseTM.tmVerbrauchZaehler:
                        RetCode = HoleMNormverbrauchZaehler();

                        break;

                    case (int)eeLeseTM.tmTemperaturMB:
                        RetCode = HoleTemperaturMessbereich();

                        break;

                    case (int)eeLeseTM.tmAktivesMedium:
                        // These three medium steps are the counterpart of tmMediumFaktor. They run
                        // only when medium selection is supported.
                        if (_tm.UnterstuetzungWahlMedium())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.AktivesMedium);
                        }

                        break;

                    case (int)eeLeseTM.tmMediumBerechnungVers:
                        if (_tm.UnterstuetzungWahlMedium())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.MediumBerechnungVersion);
                        }

                        break;

                    case (int)eeLeseTM.tmMediumParameter:
                        if (_tm.UnterstuetzungWahlMedium())
                        {
                            RetCode = _tm.B0x9F_MediumParameterAusgeben(false);
                            // Both parameter sets, false and true, are requested. The &= makes
                            // RetCode true only if both requests succeed.
                            RetCode &= _tm.B0x9F_MediumParameterAusgeben(true);

                            if (RetCode)
                            {
                                // Passes _param.ParameterKorrekturfaktor to
                                // KopiereWertSpezGewicht, but only when both parameter reads
                                // succeeded.
                                _tm.KopiereWertSpezGewicht(_param.ParameterKorrekturfaktor);
                            }
                        }

                        break;

                    case (int)eeLeseTM.tmNormstroemungMB:
                        // Looks up the norm flow range from the measurement range, the default
                        // norm velocity and the customer pipe diameter. This needs tmMessbereich
                        // and tmRohrnennweiteKunde to have been read in earlier steps.
                        RetCode = _normDat.InitNormDatListe(_tm.EE97_Messbereich, _param.NormstroemunggeschwindigkeitMedKzDefault, _tm.EE97_RohrnennweiteKundeTM);
                        if (RetCode)
                        {
                            // The limits found are stored on _tm for later use. On failure they
                            // are left untouched, and the read aborts.
                            _tm.NormstroemungMBvon = _normDat.NormstroemungMin;
                            _tm.NormstroemungMBbis = _normDat.NormstroemungMax;
                        }
                        else
                        {
                            string fmt = _locRM.GetString("ftxtKeinMessbereich");
                            float DN = _tm.EE97_RohrnennweiteKundeTM;
                            fehler = true;

                            string msg = "";
                            // The warning shows the diameter in the unit system chosen in the
                            // dialog. It stays in millimetres for SI.
                            if (_tm.ALREREL_MessEinheitDlg == Einheit.SI)
                            {
                                msg = string.Format(fmt, _tm.EE97_Messbereich, DN, "mm");
                            }
                            else
                            {
                                // The millimetre value is divided by Divisor(Faktor_InchZuMm). For
                                // example, with a divisor of 25.4, a 50 mm diameter is shown as
                                // about 1.97 inch.
                                DN = DN / (float)Divisor(_param.Faktor_InchZuMm);
                                msg = string.Format(fmt, _tm.EE97_Messbereich, DN, "inch");
                            }

                           MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        break;

                    case (int)eeLeseTM.tmNormbedingung:
                        // für Abschaltwert vom M-BUS
                        // Normdruck und NormTemperatur für die Durchflusstransmitter
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            // A single B0x67 request fetches both reference values, pressure and
                            // temperature.
                            Messgroesse[] anforderung = { Messgroesse.Kundenreferenzdruck, Messgroesse.Kundenreferenztemperatur };

                            RetCode = _tm.B0x67_DatenAusgeben(anforderung);
                            if (!RetCode)
                            {
                                // The read failure is still logged below because RetCode stays
                                // false, but it does not stop the sequence.
                                _tm.ALREREL_NormDruckTM = _tm.ALREREL_NormDruck;
                                _tm.ALREREL_NormTemperaturTM = _tm.ALREREL_NormTemperatur; // Ermitteln TM-Wert falls Abfrage nicht möglich
                            }
                        }
                        break;

                    case (int)eeLeseTM.tm0PunktAbschaltung:
                        // Abschaltwert Analogausgang vom TM lesen
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            // MGROESSE_NICHT_DEFINIERT is passed as the measured quantity for this
                            // read.
                            RetCode = _tm.B0xCB_AbschaltwertHystereseAusgangAnalogAusgeben(Messgroesse.MGROESSE_NICHT_DEFINIERT);
                        }
                        break;

                    case (int)eeLeseTM.tmBusProtokoll:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            RetCode = _tm.B0xE6_StandardBusprotokollAusgeben();
                        }
                        break;

                    case (int)eeLeseTM.tmBusParameter:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            RetCode = _tm.B0xE3_KommunikationsparameterAusgeben();
                        }
                        break;

                    case (int)eeLeseTM.tmBusAdresse:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            RetCode = _tm.B0x51_NetzwerkadresseAusgeben();
                        }
                        break;

                    case (int)eeLeseTM.tmDruckoffset:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            Messgroesse[] anforderung = { Messgroesse.Druckoffset };

                            RetCode = _tm.B0x67_DatenAusgeben(anforderung);
                        }
                        break;

                    case (int)eeLeseTM.tmRohrnennweiteWerkMin:
                        // The four pipe diameter limits, the measuring rate and the enable bit
                        // field are read only when UnterstuetzungMessrate is true.
                        if (_tm.UnterstuetzungMessrate())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteWerkMIN);
                        }
                        break;

                    case (int)eeLeseTM.tmRohrnennweiteWerkMax:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteWerkMAX);
                        }
                        break;

                    case (int)eeLeseTM.tmRohrnennweiteKundeMin:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKundeMIN);
                        }
                        break;

                    case (int)eeLeseTM.tmRohrnennweiteKundeMax:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            RetCode = _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKundeMAX);
                        }
                        break;

                    case (int)eeLeseTM.tmMessrate:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            RetCode = _tm.B0xD5_MessrateAusgeben(Geraet.EE77x);
                        }
                        break;

                    case (int)eeLeseTM.tmBitfeldFreigaben:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            RetCode = _tm.B0xD5_BitfeldFreigabenAusgeben(Geraet.EE77x);
                        }
                        break;

                    // This step depends on tmBitfeldFreigaben having been read before it, because
                    // it tests and extends ALREREL_BitfeldFreigaben.
                    case (int)eeLeseTM.tmCheckEE776Config:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            // Bit 0 is the enable flag. Once it is set, nothing is checked or
                            // written again.
                            if ((_tm.ALREREL_BitfeldFreigaben & 1) == 0) // nur testen wenn noch nicht freigegeben
                            {
                                if (!string.IsNullOrEmpty(_tm.ALREREL_Seriennummer))
                                {
                                    // Substring(0, 2) below needs at least two characters. A
                                    // serial number such as "19…" on an EE776 parses to 19 and
                                    // passes test1.
                                    if (_tm.ALREREL_Seriennummer.Length > 2)
                                    {
                                        // Freigabe wenn Seriennummer mit Jahr 18 bis 21 beginnt
                                        bool test1 = (_tm.ALREREL_Modell == "EE776")
                                                    && int.TryParse(_tm.ALREREL_Seriennummer.Substring(0, 2), out int year)
                                                    && year >= 18 && year <= 21;

                                        // Freigabe einzelner Seriennummern
                                        bool test2 = (_tm.ALREREL_Modell == "KMT")
                                                    && ((_tm.ALREREL_Seriennummer == "210716002210C1")
                                                        || (_tm.ALREREL_Seriennummer == "210216000838F9")
                                                        || (_tm.ALREREL_Seriennummer == "21181600092096"));

                                        if (test1 || test2)
                                        {
                                            // Only bit 0 is added. All other enable bits are kept
                                            // as read.
                                            ushort bitSet = (ushort)(_tm.ALREREL_BitfeldFreigaben | 1);

                                            // The return value of the write is not used. Success
                                            // is judged instead by reading the bit field back and
                                            // comparing it.
                                            _tm.B0xD5_SetBits(Geraet.EE77x, bitSet);
                                            _tm.B0xD5_BitfeldFreigabenAusgeben(Geraet.EE77x);

                                            // RetCode is true only if the device now reports
                                            // exactly the written value. If neither test matches,
                                            // RetCode keeps the value from the preceding step.
                                            RetCode = _tm.ALREREL_BitfeldFreigaben == bitSet;
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    default:
                        // Reached when Schritt matches no case, normally once every step is done.
                        // This ends the loop without flagging an error.
                        auswahl = true;
                        break;
                }

                // The step counter advances even after a failed step. Whether the loop goes on is
                // decided only by fehler and auswahl.
                Schritt++;
                toolStripProgressBarTM.Increment(1);

                // A failed step is logged unless the formatted error text is exactly ";;". The log
                // uses _tm's last error, not a message from this method.
                if (!RetCode && !_tm.HoleFehlerFormatiert.Equals(";;"))
                {
                    SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _tm.HoleFehlerFormatiert);
                }
                // Lets the UI repaint the progress bar and status text between the blocking serial
                // exchanges, since the loop runs on the UI thread.
                Application.DoEvents();

                // The port is closed only on the iteration that ends the loop, so every step
                // shares one open connection.
                if (fehler || auswahl)
                {
                    _tm.ComSchliessen();
                }

            } while (!fehler && !auswahl);

            OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amKeine, true);
            Trace.WriteLine("##########  LeseTransmitterdaten() ENDE ##########");

            toolStripProgressBarTM.Value = 0;
            toolStripStatusLabelInfo.Text = "";

            // This runs before the cutoff conversion below, because that conversion depends on the
            // pipe dimensions set here.
            ErmittleRohrnennweiteZuModell();

            // Medium
            _MediumSet._FaktorAkt = 1f;
            // Defaults for devices without medium selection: a factor of 1 and the standard medium
            // set, both current and new.
            _MediumSet._SetAkt = eeMediumsatz.msStdMedium;
            _MediumSet._FaktorNeu = _MediumSet._FaktorAkt;
            _MediumSet._SetNeu = _MediumSet._SetAkt;

            if (_tm.UnterstuetzungWahlMedium())
            {
                // The calibration factor comes from the device's stored offset. The current and
                // new factors start from it.
                _MediumSet._FaktorKalib = MediumOffsetZuMultiplikator(_tm.ALREREL_KalibMediumFaktor);
                _MediumSet._FaktorAkt = _MediumSet._FaktorKalib; // Default einstellen
                _MediumSet._FaktorNeu = _MediumSet._FaktorKalib;

                // A positive active-medium value means a selected medium is in use. The factor
                // then comes from the medium factor read from the device, and only the new set
                // switches to msWahlMedium, while _SetAkt stays msStdMedium.
                if (0 < _tm.ALREREL_AktivesMediumTM)
                {
                    _MediumSet._FaktorAkt = MediumOffsetZuMultiplikator(_tm.ALREREL_MediumFaktorTM);
                    _MediumSet._FaktorNeu = _MediumSet._FaktorAkt;
                    _MediumSet._SetNeu = eeMediumsatz.msWahlMedium;
                }

                Trace.WriteLine("LeseTransmitterDaten(): " + string.Format("MediumSet.Kalib={0}, .Akt={1}, .Neu={2}", _MediumSet._FaktorKalib.ToString(), _MediumSet._FaktorAkt.ToString(), _MediumSet._FaktorNeu.ToString()));
            }

            // Auswahl für die Durchflussanzeige
            ErmittleDefaultMessgroesse();

            // 0-Punktabschaltung
            // Umrechnung auf Normstroemung falls nötig: Jetzt gelten TM-Abmessungen
            if (this._tm.UnterstuetzungMessrate())
            {
                // Abschaltwerte gegen die Messrate
                float NormAbschaltwert = this.BerechneWertAusNormstroemung(this._tm.ALREREL_AbschaltwertTM, this._tm.ALREREL_A1MessgroesseTM, this._tm.ALREREL_MessEinheitTM);
                // The device stores the cutoff and hysteresis as norm flow velocity. This turns
                // them into the unit of output A1's quantity before the dialogs show them.
                // SchreibeTransmitterdaten does the reverse with BerechneNormstroemungAusWert.
                float NormHysterese    = this.BerechneWertAusNormstroemung(this._tm.ALREREL_HystereseTM, this._tm.ALREREL_A1MessgroesseTM, this._tm.ALREREL_MessEinheitTM);

                // This overwrites the TM values in place. Any later use of ALREREL_AbschaltwertTM
                // or ALREREL_HystereseTM sees the converted value, not the device value.
                this._tm.ALREREL_AbschaltwertTM = NormAbschaltwert;
                this._tm.ALREREL_HystereseTM = NormHysterese;
            }

            // Anzeigen der Daten in den entsprechenden Feldern
            SchreibeDatenInDialoge();

            // Daten sind vorhanden -> Buttons aktivieren
            btnTransmitterSenden.Enabled      = RetCode;
            // All these controls follow the same RetCode, so a failed last step leaves sending,
            // resetting and automatic queries disabled.
            btnTransmitterSendenLesen.Enabled = RetCode;
            sendenToolStripHMTransmitter.Enabled = RetCode;
            btnDBeschreibungSpeichern.Enabled = RetCode;
            btnJWerksJustageAktivieren.Enabled = RetCode;
            btnMMinMaxReset.Enabled = RetCode;
            btnMNormverbrauchReset.Enabled = RetCode;
            btnMMessrateSenden.Enabled = RetCode;
            btnEDruckSpeichern.Enabled = RetCode;
            btnEWerksJustageAktivieren.Enabled = RetCode;
            chkMAutoabfrage.Enabled = RetCode;
            btnMWerteHolen.Enabled = RetCode;
        }
        /// <summary>
        /// Before writing, this checks that the device on the port is still the one that was read.
        /// It reads the serial number again and compares it with the one held in _tm. It returns
        /// true only if the port opens, the serial read succeeds and both numbers are equal.
        /// </summary>
        private bool NochGleicherTransmitterAngeschlossen()
        {
            bool retval = true;

            if (_tm.ComOeffnen())
            {
                // Saved because the query below overwrites ALREREL_Seriennummer with whatever
                // device answers.
                string SerNr = _tm.ALREREL_Seriennummer; // gemerkte SerNr

                if (_tm.B0x61_SerienNrAusgeben(Geraet.EE77x))
                {
                    if (SerNr != _tm.ALREREL_Seriennummer)
                    {
                        retval = false;
                        // The saved number is restored, so _tm keeps describing the device that
                        // was read and not the one now connected.
                        _tm.ALREREL_Seriennummer = SerNr;
                        SchreibeMeldungInListe(_locRM.GetString("logTransmitterSenden"), _locRM.GetString("ftxtFalscherTransmitter"));
                        MessageBox.Show(_locRM.GetString("ftxtFalscherTransmitter"), _locRM.GetString("txtProgrammname"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    retval = false;
                    // A failed query may have altered the stored number, so it is restored here
                    // too.
                    _tm.ALREREL_Seriennummer = SerNr;
                    SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _locRM.GetString("ftxtKeinTransmitter"));
                    MessageBox.Show(_locRM.GetString("ftxtKeinTransmitter"), _locRM.GetString("txtProgrammname"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The port is closed on both the match and mismatch paths. It is left alone only
                // when opening it failed.
                _tm.ComSchliessen();
            }
            else
            {
                // The open failed, so no serial query was sent and the stored number is unchanged.
                retval = false;
                SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _tm.HoleFehlerFormatiert);
                MessageBox.Show(_tm.HoleFehlerMeldung, _tm.HoleFehlerFunktion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return retval;
        }
        /// <summary>
        /// Writes the dialog settings to the transmitter step by step. Unlike the read, any failed
        /// step ends the loop and closes the port. It returns false when nothing changed or a step
        /// failed, and true when every step ran.
        /// </summary>
        private bool SchreibeTransmitterdaten()
        {
            // Starts as true, so steps that assign nothing (an unsupported feature or an unchecked
            // option) do not stop the loop.
            bool RetCode = true;
            _tm.ComPort = _param.COM_Port;

            // Daten aus den Feldern einlesen und in _tm ablegen
            toolStripStatusLabelInfo.Text = _locRM.GetString("txtKonfigZuTMSenden");

            // Copies the dialog values into the ...Dlg fields of _tm. Every device write below
            // sends from there.
            LeseDatenAusDialoge();

            // falls keine Änderung bei Eingabe: Abbrechen Beschreiben TM
            if (!ZeigeAenderungen())
            {
                // Returning here leaves the port untouched and the UI unlocked, since neither was
                // changed yet.
                toolStripStatusLabelInfo.Text = "";
                return false;
            }

            Trace.WriteLine("##########  SchreibeTransmitterdaten() START ##########");
            SchreibeMeldungInListe(_locRM.GetString("logTransmitterSenden"), _locRM.GetString("txtKonfigZuTMSenden"));
            // Locks the UI for the duration. The matching unlock runs after the loop.
            OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amKeine, false);

            // Senden mit ComPort
            bool Fehler = false;
            // Walks the eeSchreibeTM values in numeric order. The default case marks the end.
            int Schritt = 0;
            toolStripStatusLabelInfo.Text = "";

            // Fortschrittsbalken:
            toolStripProgressBarTM.Maximum = (int)eeSchreibeTM.Anzahl;
            toolStripProgressBarTM.Step = 1;

            // Holds a combo box index, first for the output type and then, for switch outputs, for
            // the switch mode.
            int Stelle;

            do
            {
                switch (Schritt)
                {
                    case (int)eeSchreibeTM.tmPortOeffnen:
                        RetCode = _tm.ComOeffnen();
                        if (!RetCode)
                        {
                            SchreibeMeldungInListe(_locRM.GetString("logTransmitterSenden"), _tm.HoleFehlerFormatiert);

                            MessageBox.Show(_tm.HoleFehlerMeldung, _tm.HoleFehlerFunktion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        break;

                    case (int)eeSchreibeTM.tmSI_US:
                        RetCode = _tm.B0x53_EinheitEingeben(_tm.ALREREL_MessEinheitDlg);
                        // The flag records whether the unit was actually written.
                        // LeseTransmitterdaten clears it again.
                        MesseinheitImTransmitterGeaendert = RetCode;

                        break;

                    case (int)eeSchreibeTM.tmAusgangRelais1:
                        // The index is compared against eeAusgangsArtA1, so the combo box items
                        // must stay in that enum's order. An index no case covers sends nothing
                        // and keeps RetCode.
                        Stelle = cboA1AusgangsArt.SelectedIndex;

                        switch (Stelle)
                        {
                            case (int)eeAusgangsArtA1.aaAnalog:
                                RetCode = _tm.B0xDC_AusgangRelaisKonfigEingebenAnalog(AusgangsNummer.Ausgang1);
                                break;

                            case (int)eeAusgangsArtA1.aaSchalter:
                                // For a switch output, the mode combo chooses between the
                                // hysteresis command and the window command.
                                Stelle = cboA1SchalterMode.SelectedIndex;

                                switch (Stelle)
                                {
                                    case (int)eeFensterMode.fmHysterese:
                                        RetCode = _tm.B0xDC_AusgangRelaisKonfigEingebenSchalterHMode(AusgangsNummer.Ausgang1);
                                        break;

                                    case (int)eeFensterMode.fmFenster:
                                        RetCode = _tm.B0xDC_AusgangRelaisKonfigEingebenSchalterFMode(AusgangsNummer.Ausgang1);
                                        break;
                                }

                                break;
                        }
                        break;

                    case (int)eeSchreibeTM.tmAusgangRelais2:
                        // Output 2 offers a switch or an impulse, and compares against
                        // eeAusgangsArtA2. There is no analog case for it here.
                        Stelle = cboA2AusgangsArt.SelectedIndex;

                        switch (Stelle)
                        {
                            case (int)eeAusgangsArtA2.aaSchalter:
                                Stelle = cboA2SchalterMode.SelectedIndex;

                                switch (Stelle)
                                {
                                    case (int)eeFensterMode.fmHysterese:
                                        RetCode = _tm.B0xDC_AusgangRelaisKonfigEingebenSchalterHMode(AusgangsNummer.Ausgang2);
                                        break;

                                    case (int)eeFensterMode.fmFenster:
                                        RetCode = _tm.B0xDC_AusgangRelaisKonfigEingebenSchalterFMode(AusgangsNummer.Ausgang2);
                                        break;
                                }
                                break;

                            case (int)eeAusgangsArtA2.aaImpuls:
                                RetCode = _tm.B0xDC_AusgangRelaisKonfigEingebenImpuls(AusgangsNummer.Ausgang2);
                                break;
                        }

                        break;

                    case (int)eeSchreibeTM.tmDisplayMode:
                        RetCode = _tm.B0xB9_DisplayModeEingeben();

                        break;

                    case (int)eeSchreibeTM.tmFreierText:
                        RetCode = _tm.B0x3B_FreienTextEingeben();

                        break;

                    case (int)eeSchreibeTM.tmDrucktransmitterBereich:
                        RetCode = _tm.B0xDC_DrucktransmitterBereichEingeben();

                        break;

                    case (int)eeSchreibeTM.tmAktivesMedium:
                        if (_tm.UnterstuetzungWahlMedium())
                        {
                            RetCode = _tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, Eeprom.AktivesMedium);
                        }

                        break;

                    case (int)eeSchreibeTM.tmMediumParameter:
                        if (_tm.UnterstuetzungWahlMedium())
                        {
                            // The medium parameters are sent only when the user has ticked the
                            // enable box. Otherwise RetCode keeps its earlier value.
                            if (chkEMediumFreigabe.Checked)
                            {
                                RetCode = _tm.B0x9E_MediumParameterEingeben();
                            }
                        }
                        break;

                    case (int)eeSchreibeTM.tmBusParameter:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            RetCode = _tm.B0xE2_KommunikationsparameterEingeben();
                        }
                        break;

                    case (int)eeSchreibeTM.tmBusAdresse:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            RetCode = _tm.B0x50_NetzwerkadresseEingeben();
                        }

                        break;

                    // Sends the zero-point cutoff for output A1. The unit text worked out below is
                    // used only for the trace output.
                    case (int)eeSchreibeTM.tm0PunktAbschaltung:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            // 0-Punktabschaltung
                            string einheit = "";
                            Trace.WriteLine("SchreibeTransmitterdaten:");
                            Trace.WriteLine(string.Format("    > {0,30}:", "0-Punkt-Abschaltung"));
                            Trace.WriteLine(string.Format("    > {0,30}: {1}", "Firmware-Vers.", _tm.ALREREL_SWVersion));

                            switch (_tm.ALREREL_A1MessgroesseDlg)
                            {
                                case Messgroesse.Massenstrom_kg_h:
                                    einheit = "kg/h";
                                    break;

                                case Messgroesse.Massenstrom_kg_min:
                                    einheit = "kg/miin";
                                    break;

                                case Messgroesse.Massenstrom_kg_s:
                                    einheit = "kg/s";
                                    break;

                                case Messgroesse.Normstroemungsgeschwindigkeit:
                                    einheit = "m/s";
                                    break;

                                case Messgroesse.Temperatur:
                                    // Temperature lists both units, because the unit system in use
                                    // is not resolved here.
                                    einheit = "°C|°F";
                                    break;

                                case Messgroesse.Volumenstrom_l_min:
                                    einheit = "l/min";
                                    break;

                                case Messgroesse.Volumenstrom_l_s:
                                    einheit = "l/s";
                                    break;

                                case Messgroesse.Volumenstrom_m3_h:
                                    einheit = "m³/h";
                                    break;

                                case Messgroesse.Volumenstrom_m3_min:
                                    einheit = "m³/min";
                                    break;

                                case Messgroesse.Volumenstrom_m3_s:
                                    einheit = "m³/s";
                                    break;

                                default:
                                    // Any other quantity appears in the trace under its enum name.
                                    einheit = _tm.ALREREL_A1MessgroesseDlg.ToString();
                                    break;
                            }

                            // With measuring-rate support, the device expects norm flow velocity.
                            // The dialog values are converted first and passed explicitly. Without
                            // it, the single-argument overload is used and the converted values
                            // are not passed.
                            if (_tm.UnterstuetzungMessrate())
                            {
                                // Abschaltwert ist eingestellt in Messgrösse (z.B l/min, kg/h) -> zunächst in Stroemungsgeschwindigkeit umrechnen
                                float AbschaltwertNorm = this.BerechneNormstroemungAusWert(_tm.ALREREL_AbschaltwertDlg, _tm.ALREREL_A1MessgroesseDlg, _tm.ALREREL_MessEinheitDlg);
                                float HystereseNorm    = this.BerechneNormstroemungAusWert(_tm.ALREREL_HystereseDlg, _tm.ALREREL_A1MessgroesseDlg, _tm.ALREREL_MessEinheitDlg);

                                Trace.WriteLine(string.Format("    > {0,30}: berechne {1} m/s aus {2} {3} ({4})", "Abschaltwert", AbschaltwertNorm, _tm.ALREREL_AbschaltwertDlg, einheit, _tm.ALREREL_MessEinheitDlg));
                                Trace.WriteLine(string.Format("    > {0,30}: berechne {1} m/s aus {2} {3} ({4})", "Hysterese", HystereseNorm, _tm.ALREREL_HystereseDlg, einheit, _tm.ALREREL_MessEinheitDlg));

                                RetCode = _tm.B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(_tm.ALREREL_A1MessgroesseDlg, AbschaltwertNorm, HystereseNorm);
                            }
                            else
                            {
                                Trace.WriteLine(string.Format("    > {0,30}: {1} {2} ({3})", "Abschaltwert", _tm.ALREREL_AbschaltwertDlg, _tm.ALREREL_A1MessgroesseDlg, _tm.ALREREL_MessEinheitDlg));
                                Trace.WriteLine(string.Format("    > {0,30}: {1} {2} ({3})", "Hysterese", _tm.ALREREL_HystereseDlg, _tm.ALREREL_A1MessgroesseDlg, _tm.ALREREL_MessEinheitDlg));

                                RetCode = _tm.B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(_tm.ALREREL_A1MessgroesseDlg);
                            }
                        }
                        break;

                    case (int)eeSchreibeTM.tmDruckoffset:
                        // 0-Punktabschaltung
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            RetCode = _tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, Eeprom.Druckoffset);
                        }
                        break;

                    case (int)eeSchreibeTM.tmMessrate:
                        if (_tm.UnterstuetzungMessrate())
                        {
                            // The NumericUpDown decimal is converted to a byte for the command.
                            RetCode = _tm.B0xD5_MessrateEingeben(Geraet.EE77x, (byte)this.txtMMessrate.Value);
                        }

                        break;

                    case (int)eeSchreibeTM.tmPortSchliessen:
                        // Closes the port as a step of its own. The final check closes it too when
                        // this step fails.
                        RetCode = _tm.ComSchliessen();

                        break;

                    case (int)eeSchreibeTM.tmProzessDruck:
                        // Druck an die richtige Stelle schreiben - wurde eben schon im Bus überschrieben:
                        this.EinstellungenDruckSpeichern((float)this.txtEProzessdruck.Value);

                        // Blocks the UI thread for half a second before the next step runs.
                        Thread.Sleep(500);
                        break;

                    case (int)eeSchreibeTM.tmRohrnennweiteKunde:
                        // The customer pipe diameter is saved only while _DNfreigabe is set.
                        if (_DNfreigabe)
                        {
                            this.EinstellungenRohrnennweiteSpeichern((float)this.txtERohrnennweite.Value);
                        }
                        break;

                    case (int)eeSchreibeTM.tmNormbedingungDruck:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            // This step and the next run only with M-Bus zero-point support. Like
                            // the pressure and diameter steps, they never assign RetCode, so they
                            // cannot end the loop.
                            this.EinstellungenNormDruckSpeichern((float)this.txtENormbedingungDruck.Value);
                        }
                        break;

                    case (int)eeSchreibeTM.tmNormbedingungTemperatur:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                        {
                            this.EinstellungenNormTemperaturSpeichern((float)this.txtENormbedingungTemperatur.Value);
                        }
                        break;

                    default:
                        // The normal end after the last handled step. RetCode is still true from
                        // the earlier steps, so the method reports success.
                        Fehler = true;
                        break;
                }

                Schritt++;
                toolStripProgressBarTM.Increment(1);
                Application.DoEvents();

                // A failed step is logged and the port closed at once. The loop condition then
                // stops, and RetCode false is returned.
                if (!RetCode)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logTransmitterSenden"), _tm.HoleFehlerFormatiert);
                    _tm.ComSchliessen();
                }


            } while (RetCode && !Fehler);

            Trace.WriteLine("##########  SchreibeTransmitterdaten() ENDE ##########");

            toolStripProgressBarTM.Value = 0;
            toolStripStatusLabelInfo.Text = "";

            // Ergänzungen falls automatische Abfrage
            OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amKeine, true);

            // False either when a device step failed, or when the loop was left through that
            // failure.
            return RetCode;
        }
        /// <summary>
        /// Requests the start and end of the temperature measuring range in a single B0x67 query.
        /// It returns that query's success.
        /// </summary>
        private bool HoleTemperaturMessbereich()
        {
            Messgroesse[] anforderung = { Messgroesse.TemperaturMessbereichStart, Messgroesse.TemperaturMessbereichEnde };

            return _tm.B0x67_DatenAusgeben(anforderung);
        }
        private void chkMAutoabfrage_CheckedChanged(object sender, System.EventArgs e)
        {
            // Manual fetching is available only while automatic querying is off.
            btnMWerteHolen.Enabled = !chkMAutoabfrage.Checked;

            if (chkMAutoabfrage.Checked)
            {
                // The port is opened once and kept open for every timer tick. The ticks themselves
                // never open or close it.
                if (_tm.ComOeffnen())
                {
                    OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amTestmessung, false);

                    btnTransmitterLesen.Enabled   = false;
                    btnTransmitterSenden.Enabled  = false;
                    btnMMinMaxReset.Enabled       = false;
                    btnMNormverbrauchReset.Enabled= false;
                    lboMMinMaxReset.Enabled       = false;

                    int intervall = (int)this.txtMIntervall.Value;
                    // The interval is truncated to whole seconds before scaling, so 5 becomes 5000
                    // ms and 2.5 becomes 2000 ms.
                    timerMesswertHolen.Interval = intervall * 1000; // Sekunden --> msec
                    timerMesswertHolen.Start();
                    this.MeldungAusgeben(_locRM.GetString("msgMessungAktiv"));
                }
                else
                {
                    this.SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _tm.HoleFehlerFormatiert);
                    MessageBox.Show(_tm.HoleFehlerMeldung, _tm.HoleFehlerFunktion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Unchecking raises CheckedChanged again, and the else branch then stops the
                    // timer, closes the port and re-enables the buttons.
                    this.chkMAutoabfrage.Checked = false;
                }
            }
            else
            {
                this.MeldungAusgeben("");
                // The timer is stopped before the port is closed, so no tick can read from a
                // closed port.
                timerMesswertHolen.Stop();
                _tm.ComSchliessen();

                btnTransmitterLesen.Enabled   = true;
                btnTransmitterSenden.Enabled  = true;
                btnMMinMaxReset.Enabled       = true;
                btnMNormverbrauchReset.Enabled= true;
                lboMMinMaxReset.Enabled       = true;

                OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amTestmessung, true);
            }
        }
        private void btnMMinMaxReset_Click(object sender, System.EventArgs e)
        {
            RuecksetzenDerMinMaxWerte();
        }
        private void btnMNormverbrauchReset_Click(object sender, EventArgs e)
        {
            DialogResult DiaRes;

            // The default button is No, so pressing Enter does not reset the counter.
            DiaRes = MessageBox.Show(_locRM.GetString("txtNormverbrauchzaehlerReset"), _locRM.GetString("txtProgrammname"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (DiaRes == DialogResult.Yes)
            {
                RuecksetzenVomVerbrauchZaehler();
            }
        }
        private void txtMIntervall_ValueChanged(object sender, EventArgs e)
        {
            // Changes matter only while automatic querying runs. Otherwise the new value is read
            // when the check box is next ticked.
            if (timerMesswertHolen.Enabled)
            {
                timerMesswertHolen.Stop();
                float intervall = (float)this.txtMIntervall.Value;
                // Fractional seconds are kept here, so 2.5 becomes 2500 ms. The timer is stopped
                // and restarted so the new interval takes effect right away.
                timerMesswertHolen.Interval = (int)(intervall * 1000);  // Sekunden --> msec
                timerMesswertHolen.Start();
            }
        }
        private void timerMesswertHolen_Tick(object sender, System.EventArgs e)
        {
            // Relies on the port opened by chkMAutoabfrage_CheckedChanged.
            HoleMMesswerte();
        }
        private void btnMWerteHolen_Click(object sender, System.EventArgs e)
        {
            // A one-off reading opens and closes the port around a single HoleMMesswerte call.
            if (_tm.ComOeffnen())
            {
                this.HoleMMesswerte();
                _tm.ComSchliessen();
            }
            else
            {
                SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _tm.HoleFehlerFormatiert);

                MessageBox.Show(_tm.HoleFehlerMeldung, _tm.HoleFehlerFunktion, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void btnMMessrateSenden_Click(object sender, System.EventArgs e)
        {
            this.AendereMessrate();
        }
        private void InitialisiereTabMesswert()
        {
            int MinIntervall;
            int MaxIntervall;
            // The limits are set before the value, so the value assignment below is checked
            // against the configured range.
            CfgIntervallMesswertMinMax(out MinIntervall, out MaxIntervall);
            this.txtMIntervall.Minimum = MinIntervall;
            this.txtMIntervall.Maximum = MaxIntervall;

            try
            {
                // A stored interval outside Minimum..Maximum makes the NumericUpDown throw. The
                // catch logs the message and falls back to the minimum.
                this.txtMIntervall.Value = (decimal)this._param.IntervallMesswerteHolen_Ist;
            }
            catch (System.Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logMIntervall"), ex.Message);
                this.txtMIntervall.Value = this.txtMIntervall.Minimum;
            }

            // The measurement grid, the reset list, the measuring rate and the value units are set
            // up after the interval, in this fixed order.
            this.InitialisiereDgvMMesswert();
            this.InitialisiereLboMMinMaxReset();
            this.InitialisiereMessrate();
            this.AendereMesswertEinheitInTabMesswerte();
        }
    }
}
