using ALREREL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace ZalveVex.GUI
{
    public partial class Hauptmaske : Form
    {
        // -------------------------------------------------
        // Statusmeldungen
        // -------------------------------------------------
        private void SchreibeMeldungInListe(string feld, string meldung)
        {
            // Format "[hh:mm:ss] Feld;Meldung" (siehe lboStatusmeldungen_DoubleClick)
            string eintrag = string.Format("[{0}] {1};{2}", DateTime.Now.ToString("HH:mm:ss"), feld, meldung);

            // An entry at 14:05:09 reads like "[14:05:09] Baudrate;9600". HH gives the 24-hour
            // clock, and the same text also goes to the trace listeners.
            Trace.WriteLine(eintrag);
            lboStatusmeldungen.Items.Add(eintrag);
            // Setting TopIndex to the last item scrolls the list so the newest message is visible.
            lboStatusmeldungen.TopIndex = lboStatusmeldungen.Items.Count - 1;
        }

        // -------------------------------------------------
        // Oberfläche sperren, solange die Schnittstelle belegt ist
        // -------------------------------------------------
        private void OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung art, bool freigeben)
        {
            // Lesen, Senden und Optionen (Schnittstelle) nicht während einer Kommunikation
            transmitterToolStripHM.Enabled = freigeben;
            extrasToolStripHM.Enabled = freigeben;
            btnTransmitterLesen.Enabled = freigeben;

            // Senden nur, wenn Daten vom Transmitter gelesen sind (Zustand des Menüpunkts "Senden")
            btnTransmitterSenden.Enabled = freigeben && sendenToolStripHMTransmitter.Enabled;
            // This copies the state computed on the line above, so it must stay after it. The send
            // button in turn depends on sendenToolStripHMTransmitter already holding its current
            // state.
            btnTransmitterSendenLesen.Enabled = btnTransmitterSenden.Enabled;

            // bei automatischer Messung bleibt nur der eigene Reiter bedienbar
            foreach (TabPage seite in tabControlALREREL.TabPages)
            {
                // With freigeben true every page is enabled, whatever art is. With false only the
                // page of the running measurement stays usable, and any other art disables all
                // pages.
                switch (art)
                {
                    case eeAutoMessung.amTestmessung:
                        seite.Enabled = freigeben || (seite == tabPageMesswert);
                        break;
                    case eeAutoMessung.amKundenjustage:
                        seite.Enabled = freigeben || (seite == tabPageJustage);
                        break;
                    default:
                        seite.Enabled = freigeben;
                        break;
                }
            }
        }

        // -------------------------------------------------
        // Texte für die Anzeige der Änderungen
        // -------------------------------------------------
        private string HoleTextFuerAusgangsart(AusgangsMode am)
        {
            switch (am)
            {
                case AusgangsMode.AnalogStrom:
                case AusgangsMode.AnalogSpannung:
                    return _locRM.GetString("aaAnalog");
                case AusgangsMode.SchalterHysterese:
                case AusgangsMode.SchalterFenster:
                    return _locRM.GetString("aaSchalter");
                case AusgangsMode.Impuls:
                    return _locRM.GetString("aaImpuls");
                default:
                    return "";
            }
        }

        private string HoleTextFuerSchaltermode(AusgangsMode am)
        {
            switch (am)
            {
                case AusgangsMode.SchalterHysterese:
                    return _locRM.GetString(eeFensterMode.fmHysterese.ToString());
                case AusgangsMode.SchalterFenster:
                    return _locRM.GetString(eeFensterMode.fmFenster.ToString());
                default:
                    return "";
            }
        }

        private string HoleTextFuerSchaltertyp(RelaisMode rm)
        {
            // Every value other than RelaisNC is shown as normally open.
            if (rm == RelaisMode.RelaisNC)
                return _locRM.GetString("atNC");    // Öffner
            else
                return _locRM.GetString("atNO");    // Schließer
        }

        private string HoleTextFuerAnalogEinheit(AusgangsMode am)
        {
            switch (am)
            {
                case AusgangsMode.AnalogStrom:
                    return _locRM.GetString(eeAusgangssignalEinheit.asStrom.ToString());
                case AusgangsMode.AnalogSpannung:
                    return _locRM.GetString(eeAusgangssignalEinheit.asSpannung.ToString());
                default:
                    return "";
            }
        }

        private string HoleTextFuerMesswerteinheit(Einheit e)
        {
            // These two literals also serve as key suffixes in HoleTextFuerMessgroesseEinheit, so
            // they must match the resource names. Any value other than US yields "SI".
            return e == Einheit.US ? "US" : "SI";
        }

        private string HoleTextFuerMessgroesse(Messgroesse mg)
        {
            switch (mg)
            {
                case Messgroesse.Temperatur:
                    return _locRM.GetString("mgTemperatur");
                case Messgroesse.Normstroemungsgeschwindigkeit:
                    return _locRM.GetString("mgNormstroemung");
                case Messgroesse.Massenstrom_kg_h:
                case Messgroesse.Massenstrom_kg_min:
                case Messgroesse.Massenstrom_kg_s:
                    return _locRM.GetString("mgMassenstrom");
                case Messgroesse.Volumenstrom_m3_h:
                case Messgroesse.Volumenstrom_m3_min:
                case Messgroesse.Volumenstrom_l_min:
                    return _locRM.GetString("mgNormvolumenstrom");
                case Messgroesse.Volumenstrom:
                case Messgroesse.Volumenstrom_m3_s:
                case Messgroesse.Volumenstrom_l_s:
                    return _locRM.GetString("mgVolumenstrom");
                case Messgroesse.VolumenKunde_m3:
                    return _locRM.GetString("mgVerbrauch");
                default:
                    return "";
            }
        }

        private string HoleTextFuerMessgroesseEinheit(Messgroesse mg, Einheit einh)
        {
            string einheit = "";

            switch (mg)
            {
                case Messgroesse.Temperatur:
                    einheit = "meGrad";
                    break;
                case Messgroesse.Normstroemungsgeschwindigkeit:
                    einheit = "mem_sec";
                    break;
                case Messgroesse.Massenstrom_kg_h:
                    einheit = "mekg_h";
                    break;
                case Messgroesse.Massenstrom_kg_min:
                    einheit = "mekg_min";
                    break;
                case Messgroesse.Massenstrom_kg_s:
                    einheit = "mekg_sec";
                    break;
                case Messgroesse.Volumenstrom_m3_h:
                    einheit = "mem3_h";
                    break;
                case Messgroesse.Volumenstrom_m3_min:
                    einheit = "mem3_min";
                    break;
                case Messgroesse.Volumenstrom_m3_s:
                    einheit = "mem3_sec";
                    break;
                case Messgroesse.Volumenstrom_l_min:
                    einheit = "mel_min";
                    break;
                case Messgroesse.Volumenstrom_l_s:
                    einheit = "mel_sec";
                    break;
                case Messgroesse.VolumenKunde_m3:
                    einheit = "mem3";
                    break;
                case Messgroesse.Druck:
                    einheit = "mebar";
                    break;
            }

            if (einheit.Length == 0)
                return "";

            // The resource key is the base name plus "US" or "SI". For example, "mekg_h" with
            // Einheit.SI looks up "mekg_hSI". A Messgroesse without a case returns "" with no
            // lookup at all.
            return _locRM.GetString(einheit + HoleTextFuerMesswerteinheit(einh));
        }

        // siehe SchreibeDatenInDDisplayMode
        private string HoleTextFuerDisplaymode(byte displayMode)
        {
            // Only the lower four bits carry the display mode. Anything other than Display1Zeilig,
            // including unknown values, is shown as two-line.
            if ((displayMode & 0x0F) == (int)DisplayMode.Display1Zeilig)
                return _locRM.GetString(eeDisplayMode.dmEinZeilig.ToString());
            else
                return _locRM.GetString(eeDisplayMode.dmZweiZeilig.ToString());
        }

        // siehe SchreibeDatenInDHintergrundbeleuchtung
        private string HoleTextFuerDisplayBeleuchtung(byte displayMode)
        {
            // The test requires every bit of DisplayBeleuchtung to be set, independent of the mode
            // bits.
            if ((int)DisplayMode.DisplayBeleuchtung == (displayMode & (int)DisplayMode.DisplayBeleuchtung))
                return _locRM.GetString("statusBeleuchtungEin");
            else
                return _locRM.GetString("statusBeleuchtungAus");
        }

        // siehe SchreibeDatenInEDTTransmitterTyp: mit Offset ist es ein Relativdrucktransmitter
        private string HoleTextFuerDruckTransmitterTyp(float druckoffset)
        {
            // Any offset other than exactly zero, negative or NaN included, is reported as
            // relative.
            if (druckoffset != 0f)
                return _locRM.GetString("typDruckTMrelativ");
            else
                return _locRM.GetString("typDruckTMabsolut");
        }

        // -------------------------------------------------
        // Index der Einheit in cboA1MBvonEinh / cboA2MBvonEinh (-1: nicht in der Liste)
        // -------------------------------------------------
        private int HoleIndexFuerMessgroesseEinheit(Messgroesse mg, Einheit einh)
        {
            int index = -1;
            bool us = (einh == Einheit.US);

            // The enum values double as item positions in the unit combo boxes, so each enum must
            // list its members in the same order as its box. US has no kg/s and no m³/h entry.
            // Every Messgroesse without a case also yields -1, which as a SelectedIndex leaves the
            // box without a selection.
            switch (mg)
            {
                case Messgroesse.Temperatur:
                    index = (int)eeTemperaturEinheit.meGrad;
                    break;
                case Messgroesse.Normstroemungsgeschwindigkeit:
                    index = (int)eeNormstroemungEinheit.mem_sec;
                    break;
                case Messgroesse.VolumenKunde_m3:
                    index = (int)eeVolumenEinheit.mem3;
                    break;
                case Messgroesse.Massenstrom_kg_h:
                    index = us ? (int)eeMassendurchflussEinheitUS.mekg_h : (int)eeMassendurchflussEinheitSI.mekg_h;
                    break;
                case Messgroesse.Massenstrom_kg_min:
                    index = us ? (int)eeMassendurchflussEinheitUS.mekg_min : (int)eeMassendurchflussEinheitSI.mekg_min;
                    break;
                case Messgroesse.Massenstrom_kg_s:
                    index = us ? -1 : (int)eeMassendurchflussEinheitSI.mekg_sec;
                    break;
                case Messgroesse.Volumenstrom_m3_h:
                    index = us ? -1 : (int)eeNormvolumendurchflussEinheitSI.mem3_h;
                    break;
                case Messgroesse.Volumenstrom_m3_min:
                    index = us ? (int)eeNormvolumendurchflussEinheitUS.mem3_min : (int)eeNormvolumendurchflussEinheitSI.mem3_min;
                    break;
                case Messgroesse.Volumenstrom_l_min:
                    index = us ? (int)eeNormvolumendurchflussEinheitUS.mel_min : (int)eeNormvolumendurchflussEinheitSI.mel_min;
                    break;
            }

            return index;
        }

        // -------------------------------------------------
        // Reiter "Messwert": Messwerte in die Tabelle schreiben
        // -------------------------------------------------
        private bool HoleMMesswerteFuerStroemungVolumenstromMassenstrom()
        {
            bool sendeOk = false;
            int dezMW, dezMB;
            Messgroesse[] messwerte = { _defMessgroesse.mgStroemung, Messgroesse.Normstroemgeschwindigkeit_Min, Messgroesse.Normstroemgeschwindigkeit_Max,
                                        _defMessgroesse.mgVolumenstrom, Messgroesse.Volumenstrom_Min, Messgroesse.Volumenstrom_Max,
                                        _defMessgroesse.mgMassenstrom, Messgroesse.Massenstrom_Min, Messgroesse.Massenstrom_Max };

            // One B0x67_DatenAusgeben request fetches all nine values, and the table is filled
            // from the properties it set. The list must therefore request the same Messgroessen
            // that are written below, including those chosen in _defMessgroesse.
            if (_tm.B0x67_DatenAusgeben(messwerte))
            {
                CfgDezimalNormstroemung(out dezMW, out dezMB);
                SchreibeMMesswertInTabelle(eeMessTabelle.tabMMgStroemung, _defMessgroesse.mgStroemung,
                    _tm.ALREREL_MessNormstroemgeschwindigkeitMin, _tm.ALREREL_MessNormstroemgeschwindigkeitMax, dezMW,
                    new string[] { "logMMessNormstroemungsgeschwindigkeit", "logMMessNormstroemgeschwindigkeitMin", "logMMessNormstroemgeschwindigkeitMax", "logMMessStroemungEinheit" });

                CfgDezimalNormvolumenstrom(out dezMW, out dezMB);
                SchreibeMMesswertInTabelle(eeMessTabelle.tabMMgVolumenstrom, _defMessgroesse.mgVolumenstrom,
                    _tm.ALREREL_MessVolumenstromMin, _tm.ALREREL_MessVolumenstromMax, dezMW,
                    new string[] { "logMMessVolumenstrom", "logMMessVolumenstromMin", "logMMessVolumenstromMax", "logMMessVolumenstromEinheit" });

                CfgDezimalMassenstrom(out dezMW, out dezMB);
                SchreibeMMesswertInTabelle(eeMessTabelle.tabMMgMassenstrom, _defMessgroesse.mgMassenstrom,
                    _tm.ALREREL_MessMassenstromMin, _tm.ALREREL_MessMassenstromMax, dezMW,
                    new string[] { "logMMessMassenstrom", "logMMessMassenstromMin", "logMMessMassenstromMax", "logMMessMassenstromEinheit" });

                sendeOk = true;
            }
            else
            {
                // On a failed read the table keeps its old content, the auto-query checkbox is
                // cleared and false is returned.
                chkMAutoabfrage.Checked = false;
                SchreibeMeldungInListe(_locRM.GetString("logMMesswertHolen"), _locRM.GetString("logMMesswertHolenFehler"));
            }

            return sendeOk;
        }

        private bool HoleMMesswerteFuerTemperaturDruck()
        {
            bool sendeOk = false;
            int dezMW, dezMB;
            Messgroesse[] messwerte = { _defMessgroesse.mgTemperatur, Messgroesse.Temperatur_Min, Messgroesse.Temperatur_Max,
                                        Messgroesse.Druck, Messgroesse.Druck_Min, Messgroesse.Druck_Max };

            if (_tm.B0x67_DatenAusgeben(messwerte))
            {
                CfgDezimalTemperatur(out dezMW, out dezMB);
                SchreibeMMesswertInTabelle(eeMessTabelle.tabMMgTemperatur, _defMessgroesse.mgTemperatur,
                    _tm.ALREREL_MessTemperaturMin, _tm.ALREREL_MessTemperaturMax, dezMW,
                    new string[] { "logMessTemperatur", "logMessTemperaturMin", "logMessTemperaturMax", "logMessTemperaturEinheit" });

                CfgDezimalProzessdruck(out dezMW, out dezMB);
                SchreibeMMesswertInTabelle(eeMessTabelle.tabMMgDruck, Messgroesse.Druck,
                    _tm.ALREREL_MessDruckMin, _tm.ALREREL_MessDruckMax, dezMW,
                    new string[] { "logMMessDruck", "logMMessDruckMin", "logMMessDruckMax", "logMMessDruckEinheit" });

                sendeOk = true;
            }
            else
            {
                chkMAutoabfrage.Checked = false;
                SchreibeMeldungInListe(_locRM.GetString("logMMesswertHolen"), _locRM.GetString("logMMesswertHolenFehler"));
            }

            return sendeOk;
        }

        // Zeile der Messwerttabelle: Ist, Min, Max und Einheit (felder: Texte für die Statusmeldung)
        private void SchreibeMMesswertInTabelle(eeMessTabelle zeile, Messgroesse mg, float min, float max, int dezimalstellen, string[] felder)
        {
            // The grid's DataSource must be a DataTable with one row per eeMessTabelle value,
            // since the enum value is used directly as the row index.
            DataRow messwert = ((DataTable)dgvMMesswert.DataSource).Rows[(int)zeile];
            float[] werte = { HoleMMesswertZuMessgroesse(mg), min, max };

            // Column 0 is left untouched. Columns 1 to 3 take the actual, min and max values and
            // column 4 the unit text, so felder needs four entries in that same order.
            for (int spalte = 1; spalte <= 4; spalte++)
            {
                try
                {
                    // Casting a float to decimal throws OverflowException for NaN, infinity or
                    // values beyond the decimal range. The catch turns that into a status message
                    // and an empty cell, which is how the NaN from HoleMMesswertZuMessgroesse ends
                    // up blank. Example: 12.3456f with two decimals becomes "12.35", with the
                    // current culture's separator.
                    if (spalte < 4)
                        messwert[spalte] = ((decimal)werte[spalte - 1]).ToString("F" + dezimalstellen);
                    else
                        messwert[spalte] = HoleTextFuerMessgroesseEinheit(mg, _tm.ALREREL_MessEinheitTM);
                }
                catch (Exception e)
                {
                    SchreibeMeldungInListe(_locRM.GetString(felder[spalte - 1]), e.Message);
                    messwert[spalte] = "";
                }
            }
        }

        // Istwert der Messgröße, wie ihn B0x67_DatenAusgeben abgelegt hat
        private float HoleMMesswertZuMessgroesse(Messgroesse mg)
        {
            switch (mg)
            {
                case Messgroesse.Temperatur: return _tm.ALREREL_MessTemperatur;
                case Messgroesse.Normstroemungsgeschwindigkeit: return _tm.ALREREL_MessNormstroemungsgeschwindigkeit;
                case Messgroesse.Druck: return _tm.ALREREL_MessDruck;
                case Messgroesse.Massenstrom_kg_h: return _tm.ALREREL_MessMassenstrom_kg_h;
                case Messgroesse.Massenstrom_kg_min: return _tm.ALREREL_MessMassenstrom_kg_min;
                case Messgroesse.Massenstrom_kg_s: return _tm.ALREREL_MessMassenstrom_kg_s;
                case Messgroesse.Volumenstrom_m3_h: return _tm.ALREREL_MessVolumenstrom_m3_h;
                case Messgroesse.Volumenstrom_m3_min: return _tm.ALREREL_MessVolumenstrom_m3_min;
                case Messgroesse.Volumenstrom_m3_s: return _tm.ALREREL_MessVolumenstrom_m3_s;
                case Messgroesse.Volumenstrom_l_min: return _tm.ALREREL_MessVolumenstrom_l_min;
                case Messgroesse.Volumenstrom_l_s: return _tm.ALREREL_MessVolumenstrom_l_s;
                default: return float.NaN;     // vom Transmitter nicht ausgegeben
            }
        }

        // Auswahl für die Durchflussanzeige: Messgrößen in der Einheit, die die Ausgänge des Transmitters verwenden
        private void ErmittleDefaultMessgroesse()
        {
            // Defaulteinstellungen
            _defMessgroesse.mgMassenstrom = Messgroesse.Massenstrom_kg_h;
            _defMessgroesse.mgStroemung = Messgroesse.Normstroemungsgeschwindigkeit;
            _defMessgroesse.mgTemperatur = Messgroesse.Temperatur;
            _defMessgroesse.mgVolumenstrom = Messgroesse.Volumenstrom_m3_h;

            // Ausgang 1 hat Vorrang vor Ausgang 2
            Messgroesse[] ausgaenge = { _tm.ALREREL_A2MessgroesseTM, _tm.ALREREL_A1MessgroesseTM };
            // The array lists output 2 before output 1, and each match overwrites the earlier one.
            // So output 1 wins when both carry the same kind of flow, and swapping the order flips
            // that priority. If neither output is a mass or volume flow, the defaults set above
            // stay.
            foreach (Messgroesse mg in ausgaenge)
            {
                switch (mg)
                {
                    case Messgroesse.Massenstrom_kg_h:
                    case Messgroesse.Massenstrom_kg_min:
                    case Messgroesse.Massenstrom_kg_s:
                        _defMessgroesse.mgMassenstrom = mg;
                        break;
                    case Messgroesse.Volumenstrom_m3_h:
                    case Messgroesse.Volumenstrom_m3_min:
                    case Messgroesse.Volumenstrom_m3_s:
                    case Messgroesse.Volumenstrom_l_min:
                    case Messgroesse.Volumenstrom_l_s:
                        _defMessgroesse.mgVolumenstrom = mg;
                        break;
                }
            }

            Trace.WriteLine(string.Format("ErmittleDefaultMessgroesse(): Massenstrom={0}, Volumenstrom={1}", _defMessgroesse.mgMassenstrom, _defMessgroesse.mgVolumenstrom));
        }

        // Einheitensystem im Dialog geändert (gegenüber den angezeigten Werten)?
        private bool AenderungVonSIUS()
        {
            // Only the output 1 radio button decides. True means the dialog now selects the other
            // unit system than _aktDlgEinheit.
            return (rbtnA1US.Checked ? Einheit.US : Einheit.SI) != _aktDlgEinheit;
        }

        // -------------------------------------------------
        // Änderungen vor dem Senden anzeigen
        // -------------------------------------------------
        private bool ZeigeAenderungen()
        {
            // Gruppen in der Reihenfolge von eeSeite
            string[] gruppen = { "grpAusgang1", "grpAusgang2", "grpDisplay", "grpMesswert", "grpEinstellungen", "grpDrucktransmitter", "grpBuskonfiguration" };
            StringBuilder aenderungen = new StringBuilder();
            List<string> meldungen = new List<string>();
            string feld, alt, neu;
            bool gefunden;

            for (eeSeite seite = eeSeite.tabAusgang1; seite < eeSeite.Anzahl; seite++)
            {
                bool gruppeAngezeigt = false;
                int idx = 0;

                // Each page handler is asked for idx 0, 1, 2 … until it returns false. That last
                // call yields no field, which is why the check below also tests gefunden. A
                // handler that returns true with equal old and new text keeps the loop going
                // without listing anything.
                do
                {
                    switch (seite)
                    {
                        case eeSeite.tabAusgang1:
                            gefunden = ZeigeAenderungen_Ausgang1(idx, out feld, out alt, out neu);
                            break;
                        case eeSeite.tabAusgang2:
                            gefunden = ZeigeAenderungen_Ausgang2(idx, out feld, out alt, out neu);
                            break;
                        case eeSeite.tabDisplay:
                            gefunden = ZeigeAenderungen_Display(idx, out feld, out alt, out neu);
                            break;
                        case eeSeite.tabMesswerte:
                            gefunden = ZeigeAenderungen_Messwerte(idx, out feld, out alt, out neu);
                            break;
                        case eeSeite.tabEinstellungen:
                            gefunden = ZeigeAenderungen_Einstellungen(idx, out feld, out alt, out neu);
                            break;
                        case eeSeite.tabDruckTM:
                            gefunden = ZeigeAenderungen_DruckTransmitter(idx, out feld, out alt, out neu);
                            break;
                        default:
                            // Every page not named above lands here, including a new eeSeite value
                            // without its own case.
                            gefunden = ZeigeAenderungen_Buskonfiguration(idx, out feld, out alt, out neu);
                            break;
                    }

                    // The comparison is on the formatted strings, so values that format the same,
                    // or two empty strings, count as unchanged.
                    if (gefunden && (alt != neu))
                    {
                        if (!gruppeAngezeigt)
                        {
                            // gruppen is indexed by the eeSeite value. A page added to eeSeite
                            // before Anzahl needs an entry here in the same position, or the first
                            // change on that page throws IndexOutOfRangeException. The heading is
                            // written once per page, and only if that page has at least one
                            // change.
                            aenderungen.AppendLine(_locRM.GetString(gruppen[(int)seite]));
                            gruppeAngezeigt = true;
                        }

                        string feldText = _locRM.GetString(feld);
                        aenderungen.AppendLine(string.Format("    {0}  {1}  ->  {2}",
                                                             feldText,
                                                             string.Format(_locRM.GetString("fmtWertAlt"), alt),
                                                             string.Format(_locRM.GetString("fmtWertNeu"), neu)));
                        meldungen.Add(string.Format(_locRM.GetString("fmtAenderung"), feldText, alt, neu));
                    }

                    idx++;
                } while (gefunden);
            }

            // keine Änderung: nichts senden
            if (0 == meldungen.Count)
            {
                MessageBox.Show(_locRM.GetString("txtKeineAenderungDerKonfiguration"),
                                _locRM.GetString("txtProgrammname"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return false;
            }

            if (DialogResult.Yes != MessageBox.Show(aenderungen.ToString(),
                                                    _locRM.GetString("txtBeschreibungSenden"),
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question))
                return false;

            // nur zum Transmitter senden, von dem die Daten gelesen wurden
            if (!NochGleicherTransmitterAngeschlossen())
                return false;

            // The status list is written only after the user confirmed and the transmitter check
            // passed, so a cancelled send leaves no log entries.
            foreach (string meldung in meldungen)
                SchreibeMeldungInListe(_locRM.GetString("logTransmitterSenden"), meldung);

            return true;
        }

        private bool ZeigeAenderungen_Buskonfiguration(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            // Fields 0 to 3 are reported and idx 4 ends the scan. Without
            // UnterstuetzungMBus0Punktabschaltung both texts stay empty, so the fields are skipped
            // but the scan still runs to its end.
            switch (idx)
            {
                case 0:
                    feld = "feldBaudrate";
                    if (_tm.UnterstuetzungMBus0Punktabschaltung())
                    {
                        // Old and new values are formatted the same way, so equal settings give
                        // equal strings and are not listed as a change.
                        neu = ((int)_tm.ALREREL_BaudrateDlg).ToString();
                        alt = ((int)_tm.ALREREL_BaudrateTM).ToString();
                    }
                    break;
                case 1:
                    feld = "feldParitaet";
                    if (_tm.UnterstuetzungMBus0Punktabschaltung())
                    {
                        neu = _tm.ALREREL_ParitaetDlg.ToString();
                        alt = _tm.ALREREL_ParitaetTM.ToString();
                    }
                    break;
                case 2:
                    feld = "feldStopbits";
                    if (_tm.UnterstuetzungMBus0Punktabschaltung())
                    {
                        neu = ((int)_tm.ALREREL_StopbitsDlg).ToString();
                        alt = ((int)_tm.ALREREL_StopbitsTM).ToString();
                    }
                    break;
                case 3:
                    feld = "feldNetzwerkadresse";
                    if (_tm.UnterstuetzungMBus0Punktabschaltung())
                    {
                        neu = _tm.ALREREL_NetzwerkAdresseDlg.ToString();
                        alt = _tm.ALREREL_NetzwerkAdresseTM.ToString();
                    }
                    break;
                default:
                    gefunden = false;
                    break;
            }

            return gefunden;
        }

        // -------------------------------------------------
        // Fensterposition und Teilung (config.xml)
        // -------------------------------------------------
        private void HoleFensterPosition(Form f)
        {
            string wert = "";

            _Konfiguration.FensterPosition(f, Konfiguration.Modus.Lesen);

            _Konfiguration.Eigenschaft(SplitV, ref wert, Konfiguration.Modus.Lesen);
            // An empty value leaves the splitter where it is. A non-numeric value, or one the
            // SplitContainer rejects, is swallowed and has the same effect.
            if (0 < wert.Length)
            {
                try
                {
                    splitContainer1.SplitterDistance = Convert.ToInt32(wert);
                }
                catch
                {
                }
            }
        }

        private void SpeichereFensterPosition(Form f)
        {
            // The distance is read before anything is stored, so the saved value is the one
            // currently on screen.
            string wert = splitContainer1.SplitterDistance.ToString();

            _Konfiguration.FensterPosition(f, Konfiguration.Modus.Speichern);
            _Konfiguration.Eigenschaft(SplitV, ref wert, Konfiguration.Modus.Speichern);
        }
    }
}
