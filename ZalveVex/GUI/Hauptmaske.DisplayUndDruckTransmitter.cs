/*
 * Converts flow readings between mass flow, volume flow and flow speed, using the pipe
 * cross-section from the customer pipe diameter and the medium factor held in _tm. It also moves
 * display, pressure-transmitter and medium settings between the form controls and the transmitter
 * object _tm. The Schreibe methods fill controls from the _tm "Dlg" values, and the Lese methods
 * copy control values back into them. For the numeric pressure fields, limits, decimal places and
 * increment must be set before a value is assigned, because a value outside the range is rejected
 * and then replaced by the range boundary. Medium changes go through _MediumSet: the new set or
 * factor is recorded, both output tabs are corrected, and only then does the new state become the
 * current one.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using ALREREL;

namespace ZalveVex.GUI
{
    /// <summary>
    /// Diese Klasse ist die zentrale Anwendungsklasse für den Konfigurator.
    /// </summary>
    public partial class Hauptmaske : Form
    {
        #region Umrechnungen Strömung

        /// <summary>
        /// Berechne die Normströmung (Geschwindigkeit) aus einem Messwert der angegebenen Messgröße.
        /// </summary>
        private float BerechneNormstroemungAusWert(float wert, ALREREL.Messgroesse mg, ALREREL.Einheit einh)
        {
            // Stays 0 when mg is not one of the handled measurement kinds, so such input gives a
            // flow speed of 0.
            float normstroemung = 0f;
            // Pipe cross-section in m² from the diameter in mm, as (d/1000)²·π/4. For example, 100
            // mm gives 0.1² · π/4 ≈ 0.007854 m².
            float querschnitt = (float)(Math.Pow(_tm.EE97_RohrnennweiteKundeDlg / 1000f, 2) * Math.PI / 4);
            float volumenstrom = 0f;

            switch (mg)
            {
                // All three mass-flow units are first brought to kg/s, then turned into a volume
                // flow with the medium factor, then into a speed with the cross-section.
                case ALREREL.Messgroesse.Massenstrom_kg_s:
                case ALREREL.Messgroesse.Massenstrom_kg_min:
                case ALREREL.Messgroesse.Massenstrom_kg_h:
                    float massenstrom = wert;
                    if (mg == ALREREL.Messgroesse.Massenstrom_kg_min)
                        massenstrom = wert / 60f;
                    else if (mg == ALREREL.Messgroesse.Massenstrom_kg_h)
                        massenstrom = wert / 60f / 60f;

                    // Dividing kg/s by the medium factor gives the volume flow. For example, 3600
                    // kg/h becomes 1 kg/s, and with a factor of 1.2 that is about 0.833 m³/s.
                    volumenstrom = massenstrom / Divisor(_tm.ALREREL_MediumFaktorDlg);
                    // Continuing the example with 0.007854 m², 0.833 m³/s gives about 106 as the
                    // flow speed.
                    normstroemung = volumenstrom / Divisor(querschnitt);
                    break;

                case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
                    // In US units the reading is scaled by the configured SFPM factor, while SI
                    // readings are already the flow speed.
                    if (ALREREL.Einheit.US == einh)
                        normstroemung = (float)(wert * _param.Faktor_SFPM);
                    else
                        normstroemung = wert;
                    break;

                // Every volume unit is first normalized to m³/s in the inner switch, then divided
                // by the cross-section once after it.
                case ALREREL.Messgroesse.Volumenstrom:
                case ALREREL.Messgroesse.Volumenstrom_m3_s:
                case ALREREL.Messgroesse.Volumenstrom_m3_min:
                case ALREREL.Messgroesse.Volumenstrom_m3_h:
                case ALREREL.Messgroesse.Volumenstrom_l_min:
                case ALREREL.Messgroesse.Volumenstrom_l_s:
                    switch (mg)
                    {
                        // Volumenstrom and Volumenstrom_m3_min are handled the same way: the SI
                        // value is per minute, and the US value is scaled by the SCFM factor.
                        case ALREREL.Messgroesse.Volumenstrom:
                            if (ALREREL.Einheit.US == einh)
                                volumenstrom = (float)(wert * _param.Faktor_SCFM);
                            else
                                volumenstrom = wert / 60f;
                            break;
                        // For example, 600 l/min in SI gives 600/60/1000 = 0.01 m³/s, which over
                        // 0.007854 m² is about 1.27.
                        case ALREREL.Messgroesse.Volumenstrom_l_min:
                            if (ALREREL.Einheit.US == einh)
                                volumenstrom = (float)(wert * _param.Faktor_SLPM);
                            else
                                volumenstrom = wert / 60f / 1000f;
                            break;
                        case ALREREL.Messgroesse.Volumenstrom_l_s:
                            volumenstrom = wert / 1000f;
                            break;
                        case ALREREL.Messgroesse.Volumenstrom_m3_h:
                            volumenstrom = wert / 60f / 60f;
                            break;
                        case ALREREL.Messgroesse.Volumenstrom_m3_min:
                            if (ALREREL.Einheit.US == einh)
                                volumenstrom = (float)(wert * _param.Faktor_SCFM);
                            else
                                volumenstrom = wert / 60f;
                            break;
                        case ALREREL.Messgroesse.Volumenstrom_m3_s:
                            volumenstrom = wert;
                            break;
                    }
                    // The divisor is passed through Divisor, like every divisor that comes from
                    // configuration or measurement in this file.
                    normstroemung = volumenstrom / Divisor(querschnitt);
                    break;
            }

            return normstroemung;
        }

        /// <summary>
        /// Berechne aus der Normströmung (Geschwindigkeit) den Messwert der angegebenen Messgröße.
        /// </summary>
        private float BerechneWertAusNormstroemung(float normstroemung, ALREREL.Messgroesse mg, ALREREL.Einheit einh)
        {
            // Stays 0 for a measurement kind that none of the cases handle.
            float wert = 0f;
            // This inverts BerechneNormstroemungAusWert: speed times cross-section gives m³/s. For
            // example, 10 with a 100 mm pipe gives about 0.07854 m³/s.
            float volumenstrom = (float)(Math.Pow(_tm.EE97_RohrnennweiteKundeDlg / 1000f, 2) * Math.PI / 4) * normstroemung;
            // The mass flow in kg/s is the volume flow times the medium factor. It is only used by
            // the mass-flow cases.
            float massenstrom = volumenstrom * _tm.ALREREL_MediumFaktorDlg;

            switch (mg)
            {
                // The per-second values are scaled up to the requested time base. For example,
                // 0.07854 m³/s becomes about 282.7 in the m3_h case.
                case ALREREL.Messgroesse.Massenstrom_kg_h:
                    wert = massenstrom * 60f * 60f;
                    break;
                case ALREREL.Messgroesse.Massenstrom_kg_min:
                    wert = massenstrom * 60f;
                    break;
                case ALREREL.Messgroesse.Massenstrom_kg_s:
                    wert = massenstrom;
                    break;
                case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
                    wert = normstroemung;
                    // US speed is the inverse of the SFPM scaling done in
                    // BerechneNormstroemungAusWert.
                    if (ALREREL.Einheit.US == einh)
                        wert /= (float)Divisor(_param.Faktor_SFPM);
                    break;
                // SI values are per minute, and US values are divided by the SCFM factor, which
                // mirrors the input conversion.
                case ALREREL.Messgroesse.Volumenstrom:
                    if (ALREREL.Einheit.US == einh)
                        wert = (float)(volumenstrom / Divisor(_param.Faktor_SCFM));
                    else
                        wert = volumenstrom * 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_l_min:
                    if (ALREREL.Einheit.US == einh)
                        wert = (float)(volumenstrom / Divisor(_param.Faktor_SLPM));
                    else
                        wert = volumenstrom * 60f * 1000f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_l_s:
                    wert = volumenstrom * 1000f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_h:
                    wert = volumenstrom * 60f * 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_min:
                    if (ALREREL.Einheit.US == einh)
                        wert = (float)(volumenstrom / Divisor(_param.Faktor_SCFM));
                    else
                        wert = volumenstrom * 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_s:
                    wert = volumenstrom;
                    break;
            }

            return wert;
        }

        /// <summary>
        /// Converts a mass-flow value from one time base to another by going through kg/s. For
        /// example, 120 kg/min becomes 2 kg/s and then 7200 kg/h.
        /// </summary>
        private float BerechneMassenstromFuerMesswerteEinheitSI(float wertAlt, ALREREL.Messgroesse mgAlt, ALREREL.Messgroesse mgNeu)
        {
            // If mgNeu is not a mass-flow unit, the input value is returned unchanged.
            float ergebnis = wertAlt;
            float massenstromProSekunde;

            // auf kg/s umrechnen
            switch (mgAlt)
            {
                case ALREREL.Messgroesse.Massenstrom_kg_min:
                    massenstromProSekunde = wertAlt / 60f;
                    break;
                case ALREREL.Messgroesse.Massenstrom_kg_h:
                    massenstromProSekunde = wertAlt / 60f / 60f;
                    break;
                default:
                    // kg/s and any non-mass unit are taken as already per second.
                    massenstromProSekunde = wertAlt;
                    break;
            }

            // auf neue Messgröße umrechnen
            switch (mgNeu)
            {
                case ALREREL.Messgroesse.Massenstrom_kg_min:
                    ergebnis = massenstromProSekunde * 60f;
                    break;
                case ALREREL.Messgroesse.Massenstrom_kg_s:
                    ergebnis = massenstromProSekunde;
                    break;
                case ALREREL.Messgroesse.Massenstrom_kg_h:
                    ergebnis = massenstromProSekunde * 60f * 60f;
                    break;
            }

            return ergebnis;
        }

        /// <summary>
        /// Mass-flow time bases do not depend on the unit system, so the US variant gives the same
        /// result as the SI one.
        /// </summary>
        private float BerechneMassenstromFuerMesswerteEinheitUS(float wertAlt, ALREREL.Messgroesse mgAlt, ALREREL.Messgroesse mgNeu)
        {
            return BerechneMassenstromFuerMesswerteEinheitSI(wertAlt, mgAlt, mgNeu);
        }

        /// <summary>
        /// Works like the mass-flow variant, but through m³/s. For example, 3.6 m³/h becomes 0.001
        /// m³/s and then 60 l/min.
        /// </summary>
        private float BerechneVolumenstromFuerMesswerteEinheitSI(float wertAlt, ALREREL.Messgroesse mgAlt, ALREREL.Messgroesse mgNeu)
        {
            // If mgNeu is not a volume unit, the input is returned unchanged.
            float ergebnis = wertAlt;
            float volumenstromProSekunde;

            // auf m3/s umrechnen
            switch (mgAlt)
            {
                case ALREREL.Messgroesse.Volumenstrom_l_min:
                    volumenstromProSekunde = wertAlt / 1000f / 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_l_s:
                    volumenstromProSekunde = wertAlt / 1000f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_h:
                    volumenstromProSekunde = wertAlt / 60f / 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_min:
                    volumenstromProSekunde = wertAlt / 60f;
                    break;
                default:
                    // Volumenstrom_m3_s and every other kind are taken as already in m³/s.
                    volumenstromProSekunde = wertAlt;
                    break;
            }

            // auf neue Messgröße umrechnen
            switch (mgNeu)
            {
                case ALREREL.Messgroesse.Volumenstrom_l_min:
                    ergebnis = volumenstromProSekunde * 60f * 1000f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_l_s:
                    ergebnis = volumenstromProSekunde * 1000f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_h:
                    ergebnis = volumenstromProSekunde * 60f * 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_min:
                    ergebnis = volumenstromProSekunde * 60f;
                    break;
                case ALREREL.Messgroesse.Volumenstrom_m3_s:
                    ergebnis = volumenstromProSekunde;
                    break;
            }

            return ergebnis;
        }

        /// <summary>
        /// In US units only the per-minute kinds carry a scaling factor: m3_min uses SCFM and l_min
        /// uses SLPM. Other kinds pass through unscaled.
        /// </summary>
        private float BerechneVolumenstromFuerMesswerteEinheitUS(float wertAlt, ALREREL.Messgroesse mgAlt, ALREREL.Messgroesse mgNeu)
        {
            float ergebnis = wertAlt;
            float volumenstromSI;

            // Step one brings the old value to its SI equivalent with the factor of its own kind.
            if (mgAlt == ALREREL.Messgroesse.Volumenstrom_m3_min)
                volumenstromSI = (float)(wertAlt * _param.Faktor_SCFM);
            else if (mgAlt == ALREREL.Messgroesse.Volumenstrom_l_min)
                volumenstromSI = (float)(wertAlt * _param.Faktor_SLPM);
            else
                volumenstromSI = wertAlt;

            // Step two divides by the factor of the target kind. A target other than m3_min, m3_h
            // or l_min keeps the original wertAlt, not the SI intermediate.
            if (mgNeu == ALREREL.Messgroesse.Volumenstrom_m3_min || mgNeu == ALREREL.Messgroesse.Volumenstrom_m3_h)
                ergebnis = (float)(volumenstromSI / Divisor(_param.Faktor_SCFM));
            else if (mgNeu == ALREREL.Messgroesse.Volumenstrom_l_min)
                ergebnis = (float)(volumenstromSI / Divisor(_param.Faktor_SLPM));

            return ergebnis;
        }

        #endregion

        #region TabDisplay

        /// <summary>
        /// Initialisiere TabDisplay.
        /// </summary>
        private void InitialisiereTabDisplay()
        {
            // The display tab needs only its mode list filled at start-up. The values are written
            // later by SchreibeDatenAufSeiteDisplay.
            InitialisiereCboDDisplayMode();
        }

        private void InitialisiereCboDDisplayMode()
        {
            // Clearing first keeps repeated initialization from adding duplicates. Each item's
            // index equals its eeDisplayMode value, and the read and write methods rely on that.
            cboDDisplayMode.Items.Clear();
            // Items are added from dmEinZeilig up to, but not including, the Anzahl count marker,
            // each as a resource string keyed by the enum name.
            for (eeDisplayMode i = eeDisplayMode.dmEinZeilig; i < eeDisplayMode.Anzahl; i++)
                cboDDisplayMode.Items.Add(_locRM.GetString(i.ToString()));
        }

        // siehe ALREREL, Blatt 20, OI_DIP
        /// <summary>
        /// Schreibe Daten aus dem Transmitter in TabDisplay.
        /// </summary>
        private void SchreibeDatenAufSeiteDisplay()
        {
            // The mode is filled before the backlight because both read the same display-mode
            // byte. The description text is independent of it.
            SchreibeDatenInDDisplayMode();
            SchreibeDatenInDHintergrundbeleuchtung();
            SchreibeDatenInDBeschreibung();
        }

        // siehe ALREREL, Blatt 20, Abschnitt OI_DIP
        private void SchreibeDatenInDDisplayMode()
        {
            // Only the low four bits are compared, so the backlight and any higher flags do not
            // affect the one-line/two-line decision. Any value other than one-line selects
            // two-line.
            if ((_tm.ALREREL_DisplayModeDlg & 0x0F) == (int)ALREREL.DisplayMode.Display1Zeilig)
                cboDDisplayMode.SelectedIndex = (int)eeDisplayMode.dmEinZeilig; // dargestellt wird Flow1
            else
                cboDDisplayMode.SelectedIndex = (int)eeDisplayMode.dmZweiZeilig; // dargestellt wird Summe Flow1 + Flow2
        }

        private void SchreibeDatenInDHintergrundbeleuchtung()
        {
            // The backlight box is checked only when every bit of the DisplayBeleuchtung mask is
            // set in the mode.
            int displayMode = _tm.ALREREL_DisplayModeDlg;
            chkDHGbeleuchtung.Checked = (int)DisplayMode.DisplayBeleuchtung == (displayMode & (int)DisplayMode.DisplayBeleuchtung);
        }

        private void SchreibeDatenInDBeschreibung()
        {
            txtDBezeichnung.Text = _tm.ALREREL_FreierTextDlg;
        }

        /// <summary>
        /// Lese Daten von TabDisplay auf den Transmitter.
        /// </summary>
        private void LeseDatenVonSeiteDisplay()
        {
            // The backlight is not read separately, because LeseDatenAusDDisplayMode already folds
            // the checkbox into the mode byte.
            LeseDatenAusDDisplayMode();
            LeseDatenAusDBeschreibung();
        }

        // siehe ALREREL, Blatt 20, Abschnitt OI_DIP
        private void LeseDatenAusDDisplayMode()
        {
            // The byte read back from the transmitter (TM) is the base. Bits outside the three
            // display flags are kept as they are, and the result goes into the dialog (Dlg) value.
            byte displayMode = _tm.ALREREL_DisplayModeTM;
            // The line-count and backlight bits are cleared first, so they end up exactly as the
            // controls say.
            displayMode = LoescheBits(displayMode, ALREREL.DisplayMode.Display1Zeilig | ALREREL.DisplayMode.Display2Zeilig | ALREREL.DisplayMode.DisplayBeleuchtung);
            switch (cboDDisplayMode.SelectedIndex)
            {
                case (int)eeDisplayMode.dmEinZeilig: displayMode = SetzeBits(displayMode, ALREREL.DisplayMode.Display1Zeilig); break;
                // Two-line mode sets both the one-line and the two-line bit. With no selection
                // (index -1), neither is set.
                case (int)eeDisplayMode.dmZweiZeilig: displayMode = SetzeBits(displayMode, ALREREL.DisplayMode.Display1Zeilig | ALREREL.DisplayMode.Display2Zeilig); break;
            }
            if (chkDHGbeleuchtung.Checked)
                displayMode = SetzeBits(displayMode, ALREREL.DisplayMode.DisplayBeleuchtung);

            // Writes only the dialog value. Sending it to the device is handled elsewhere.
            _tm.ALREREL_DisplayModeDlg = displayMode;
        }

        private void LeseDatenAusDBeschreibung()
        {
            _tm.ALREREL_FreierTextDlg = txtDBezeichnung.Text;
        }

        /// <summary>
        /// Berechne und schreibe Messwerte entsprechend ihrer Einheit im jeweiligen unit system.
        /// </summary>
        private void AendereMesswertEinheitInTabDisplay()
        {
        }

        private void btnDBeschreibungSpeichern_Click(object sender, System.EventArgs e)
        {
            // Unlike LeseDatenAusDBeschreibung, the save button sends the text to the device
            // immediately.
            SendeDBeschreibungZumTransmitter();
        }

        private void SendeDBeschreibungZumTransmitter()
        {
            // If the port cannot be opened, nothing is written and the info list is not refreshed.
            if (_tm.ComOeffnen())
            {
                // The text is stored in the dialog value, the input command 0x3B sends it, and
                // after the wait the output command 0x32 reads it back.
                _tm.ALREREL_FreierTextDlg = txtDBezeichnung.Text;
                _tm.B0x3B_FreienTextEingeben();
                // The wait blocks the calling thread, which is the UI thread in this click path,
                // for the whole 250 ms.
                Thread.Sleep(250); // Pointinfos mit dem neuen Text innerhalb 250 ms aktualisieren
                _tm.B0x32_FreienTextAusgeben();
                _tm.ComSchliessen();
                // Refreshes the info list only after the port is closed, so it can show the text
                // that was read back.
                FuelleInfoListe();
            }
        }

        /// <summary>
        /// ORs the mask into the byte. Bits already set stay set.
        /// </summary>
        private byte SetzeBits(byte Bitfeld, ALREREL.DisplayMode BitMaske)
        {
            return (byte)(Bitfeld | (byte)BitMaske);
        }

        /// <summary>
        /// ANDs with the inverted mask. For example, field 1011 (binary) with mask 0011 gives 1000.
        /// </summary>
        private byte LoescheBits(byte Bitfeld, ALREREL.DisplayMode BitMaske)
        {
            return (byte)(Bitfeld & ~((byte)BitMaske));
        }
        #endregion

        #region TabDruckTransmitter

        private void cboEDTMBvonEinh_Enter(object sender, System.EventArgs e)
        {
            // Records the measurement kind when the unit box gets focus, so a later change can be
            // converted from it.
            _mgDTAlt = ErmittleEDTMessgroesseIdVonMesseinheit();
        }

        private void cboEDTMBvonEinh_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            BerechneWerteUndLimitsFuerMessgroessenEDT();
        }
        
        /// <summary>
        /// The offset is 0 unless the relative type is selected, and then it comes from the US or
        /// SI configuration depending on the unit radio button.
        /// </summary>
        private void cboEDTTransmitterTyp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            float relativerTransmitterDruckOffset = 0;
            
            if (rbtnA1US.Checked)
            {
                if (cboEDTTransmitterTyp.SelectedIndex == (int)eeAbsDruck.TypRelativdruck)
                    CfgRelativerDruckTransmitterOffsetUS(out relativerTransmitterDruckOffset);
            }
            else if (cboEDTTransmitterTyp.SelectedIndex == (int)eeAbsDruck.TypRelativdruck)
                CfgRelativerDruckTransmitterOffsetSI(out relativerTransmitterDruckOffset);

            // The page is then refilled from _tm. SchreibeDatenInEDTTransmitterTyp sets the type
            // from whether this offset is nonzero, so the relative type only stays selected when
            // the configured offset is not 0.
            _tm.ALREREL_DruckoffsetDlg = relativerTransmitterDruckOffset;

            SchreibeDatenAufSeiteDruckTransmitter();
        }


        /// <summary>
        /// Initialisiere TabDruckTransmitter.
        /// </summary>
        private void InitialisiereTabDruckTransmitter()
        {
            InitialisiereCboEDTTransmitterTyp();
            InitialisiereCboEDTMessgroesseEinheit();
            InitialisiereCboEDTAusgangssignal();
        }

        /// <summary>
        /// Initialisiere ComboBox mit den abweichenden Anzeige-Items
        /// </summary>
        private void InitialisiereCboEDTTransmitterTyp()
        {
            // The list shows the DruckTransmitterTyp names. Selections are compared with
            // eeAbsDruck values elsewhere, so the order of these names decides which index means
            // which type.
            cboEDTTransmitterTyp.DataSource = Enum.GetNames(typeof(DruckTransmitterTyp));
        }


        /// <summary>
        /// Initialisiere ComboBox cboEDTMessgroesseEinheit.
        /// </summary>
        private void InitialisiereCboEDTMessgroesseEinheit()
        {
            // The postfix selects the resource string for the current unit system, for example the
            // "mebarUS" or "mebarSI" key.
            string postfix = rbtnA1US.Checked ? "US" : "SI";

            cboEDTMBvonEinh.Items.Clear();
            // The loop starts and ends at mebar, so exactly one unit is listed.
            for (eeProzessdruckEinheit i = eeProzessdruckEinheit.mebar; i <= eeProzessdruckEinheit.mebar; i++)
                cboEDTMBvonEinh.Items.Add(_locRM.GetString(i.ToString() + postfix));
            // Selects the first entry only when something was added, because SelectedIndex 0 on an
            // empty box would throw.
            if (0 < cboEDTMBvonEinh.Items.Count)
                cboEDTMBvonEinh.SelectedIndex = 0;
        }

        /// <summary>
        /// Initialisiere ComboBox cboEDTAusgangssignal1.
        /// </summary>
        private void InitialisiereCboEDTAusgangssignal()
        {
            cboEDTAusgangsSignal.Items.Clear();
            // Signals are listed from asI4_20mA up to, but not including, Anzahl, and the list
            // index equals the enum value.
            for (eeAusgangssignalDT i = eeAusgangssignalDT.asI4_20mA; i < eeAusgangssignalDT.Anzahl; i++)
                cboEDTAusgangsSignal.Items.Add(_locRM.GetString(i.ToString()));
            if (0 < cboEDTAusgangsSignal.Items.Count)
                cboEDTAusgangsSignal.SelectedIndex = (int)eeAusgangssignalDT.asI4_20mA;
        }

        /// <summary>
        /// Schreibe Daten aus dem Transmitter in TabDruckTransmitter.
        /// </summary>
        private void SchreibeDatenAufSeiteDruckTransmitter()
        {
            SchreibeDatenInEDTMessbereich();
            SchreibeDatenInEDTTransmitterTyp();
        }

        /// <summary>
        /// Schreibe Daten für die Berechnung von Druckbereich in TabDruckTransmitter.
        /// </summary>
        private void SchreibeDatenInEDTMessbereich()
        {
            // Limits must be set first: NumericUpDown rejects a Value outside Minimum..Maximum
            // with an exception.
            BerechneLimitsFuerMessgroessenEDT();

            // A rejected value is logged with its resource text, and the field is set to the lower
            // limit (or the upper limit for the "bis" field).
            try { txtEDTMBvon.Value = (decimal)_tm.ALREREL_DruckbereichVonDlg; }
            catch (Exception exc) { SchreibeMeldungInListe(_locRM.GetString("logDTMBvon"), exc.Message); txtEDTMBvon.Value = txtEDTMBvon.Minimum; }

            try { txtEDTMBbis.Value = (decimal)_tm.ALREREL_DruckbereichBisDlg; }
            catch (Exception exc) { SchreibeMeldungInListe(_locRM.GetString("logDTMBbis"), exc.Message); txtEDTMBbis.Value = txtEDTMBbis.Maximum; }
        }

        /// <summary>
        /// Schreibe Daten in TabDruckTransmitter.
        /// </summary>
        private void SchreibeDatenInEDTTransmitterTyp()
        {
            // A nonzero pressure offset counts as a relative-pressure transmitter, and zero counts
            // as normal absolute compact.
            cboEDTTransmitterTyp.SelectedIndex = _tm.ALREREL_DruckoffsetDlg != 0f ? (int)eeAbsDruck.TypRelativdruck : (int)eeAbsDruck.TypNormalabsolutKompakt;
            // The type can only be changed on devices that report this support. Otherwise label
            // and box are disabled, but the index is still set.
            if (_tm.UnterstuetzungMBus0Punktabschaltung())
            {
                lblEDTTransmitterTyp.Enabled = true;
                cboEDTTransmitterTyp.Enabled = true;
            }
            else
            {
                lblEDTTransmitterTyp.Enabled = false;
                cboEDTTransmitterTyp.Enabled = false;
            }
        }


        /// <summary>
        /// Lese Daten von TabDruckTransmitter auf den Transmitter.
        /// </summary>
        private void LeseDatenVonSeiteDruckTransmitter()
        {
            LeseDatenAusEDTMessbereich();
            LeseDatenAusEDTAusgangsbereich();
        }

        /// <summary>
        /// Lese Druckbereich von TabDruckTransmitter.
        /// </summary>
        private void LeseDatenAusEDTMessbereich()
        {
            // The decimal values are narrowed to float, so digits beyond float precision are lost.
            _tm.ALREREL_DruckbereichVonDlg = (float)txtEDTMBvon.Value;
            _tm.ALREREL_DruckbereichBisDlg = (float)txtEDTMBbis.Value;
        }

        /// <summary>
        /// Lese Druckausgang von TabDruckTransmitter.
        /// </summary>
        private void LeseDatenAusEDTAusgangsbereich()
        {
            // The analog output range is always written as 4 to 20, whatever the signal box shows.
            _tm.ALREREL_DruckAnalogVonDlg = 4f;
            _tm.ALREREL_DruckAnalogBisDlg = 20f;
        }


        /// <summary>
        /// Ermittle Messgrößen Id aus der in TabDruckTransmitter ausgewählten Messmaßeinheit.
        /// </summary>
        /// <returns>Messgrößen Id.</returns>
        private ALREREL.Messgroesse ErmittleEDTMessgroesseIdVonMesseinheit()
        {
            // Always returns Druck, because this tab has only one measurement kind.
            return ALREREL.Messgroesse.Druck;
        }

        /// <summary>
        /// Berechne und schreibe Messwerte entsprechend ihrer Einheit im jeweiligen unit system.
        /// </summary>
        private void AendereMesswertEinheitInTabDruckTransmitter()
        {
            // The index is saved before the rebuild, because InitialisiereCboEDTMessgroesseEinheit
            // clears the box and resets the selection.
            int selectedIndex = cboEDTMBvonEinh.SelectedIndex;

            InitialisiereCboEDTMessgroesseEinheit();
            // With no earlier selection (-1), the selection made by the rebuild is kept.
            if ((-1 < selectedIndex))
            {
                if (selectedIndex < cboEDTMBvonEinh.Items.Count)
                {
                    // Restores the earlier index when it still exists. If that fails, or the index
                    // is out of range, the first entry is selected, or -1 when the box is empty.
                    try { cboEDTMBvonEinh.SelectedIndex = selectedIndex; }
                    catch
                    {
                        if (cboEDTMBvonEinh.Items.Count == 0)
                            cboEDTMBvonEinh.SelectedIndex = -1;
                        else
                            cboEDTMBvonEinh.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (cboEDTMBvonEinh.Items.Count == 0)
                        cboEDTMBvonEinh.SelectedIndex = -1;
                    else
                        cboEDTMBvonEinh.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Berechne zulässige Wertebereich für numerische Eingaben auf Eingangsseite DruckTransmitter.
        /// </summary>
        private void BerechneLimitsFuerMessgroessenEDT()
        {
            // Limits möglicher Messbereich

            //Berechnung der Limits in SI und ggf. Umrechnung falls Input mit US
            //Prozessdruck von A1 Komplett unabhängig
            double limitMin;
            // The limits come from configuration in SI units and do not depend on the A1 settings.
            double limitMax;
            CfgLimitProzessdruckMinMax(out limitMin, out limitMax);
  
            float minimum = (float)limitMin;
            float maximum = (float)limitMax;
            
            //umrechnen der Limits falls nicht in SI
            if (rbtnA1US.Checked)
            {
                // In US mode both limits are converted with the pressure conversion, so range and
                // label match the shown unit.
                minimum = SIzuUS(minimum, ALREREL.Messgroesse.Druck);
                maximum = SIzuUS(maximum, ALREREL.Messgroesse.Druck);
            }

            // Inkrement
            decimal inkrement = 1.0m;

            // dezimalStellen sets the input precision, and dezimalStellenAnzeige sets how many
            // decimals the range label shows.
            int dezimalStellenAnzeige;
            int dezimalStellen;
            
            //Dezimalstellen und Inkrement aus Config-File
            CfgDezimalDrucktransmitter(out dezimalStellen, out dezimalStellenAnzeige);

            //Inkrement ermitteln
            for (int i = 0; i < dezimalStellen && i < 3; i++)
                inkrement /= 10;

            
            // Beschreibung des Messbereichs/Druckgrenzen
            string bereich = "";
            // For example, dezimalStellenAnzeige 2 builds "0.00", so the label could read "0.00
            // ... 10.00" followed by the localized unit.
            string format = "";

            format = "0.";
            for (int i = 0; i < dezimalStellenAnzeige; i++)
                format += "0";

            //Anzeige der Limits falls Nutzer verrutschen will
            bereich = string.Format("{0:" + format + "} ... {1:" + format + "} {2}", minimum, maximum,
                                    _locRM.GetString(eeProzessdruckEinheit.mebar.ToString() + (rbtnA1US.Checked ? "US" : "SI")));

            // Messbereich zuweisen
            txtEDTMBvon.Minimum = (decimal)minimum;
            // Both fields share the same range, so "von" and "bis" are each checked only against
            // the limits, not against each other.
            txtEDTMBvon.Maximum = (decimal)maximum;

            txtEDTMBbis.Minimum = (decimal)minimum;
            txtEDTMBbis.Maximum = (decimal)maximum;

            // Beschreibung dazu
            lblEDTMbBereich.Text = bereich;

            // Dezimalstellen und Inkrement zuweisen
            txtEDTMBvon.DecimalPlaces = dezimalStellen;
            // DecimalPlaces takes the configured count uncapped, while the increment stops at
            // three places.
            txtEDTMBbis.DecimalPlaces = dezimalStellen;

            txtEDTMBvon.Increment = inkrement;
            txtEDTMBbis.Increment = inkrement;
        }

        /// <summary>
        /// Berechne und schreibe Messwerte und Limits entsprechend der veränderten Einheit.
        /// </summary>
        private void BerechneWerteUndLimitsFuerMessgroessenEDT()
        {
            // Ermittle Messgrößen-Id aus der aktuellen Meßeinheit
            ALREREL.Messgroesse mg = ErmittleEDTMessgroesseIdVonMesseinheit();

            // aktuelle Meßwerte
            decimal vonWert = txtEDTMBvon.Value;
            // The current values are read before the limits change, so they can be converted and
            // reapplied.
            decimal bisWert = txtEDTMBbis.Value;

            // aktuelle Einheit wurde geändert (Radiobutton)
            if (_mgDTAlt != mg)
            {
                // A kind change converts both values from the recorded kind, and the new kind is
                // recorded. With only Druck returned, _mgDTAlt set on focus normally already
                // equals mg.
                vonWert = (decimal)BerechneWertFuerMesswerteEinheit((float)vonWert, _mgDTAlt, mg, _aktDlgEinheit);
                bisWert = (decimal)BerechneWertFuerMesswerteEinheit((float)bisWert, _mgDTAlt, mg, _aktDlgEinheit);

                _mgDTAlt = mg;
            }

            // When the radio button and the stored dialog unit differ, the values are converted
            // between SI and US. This step starts again from the field values, not from the result
            // of the kind conversion above.
            if (rbtnA1US.Checked && (_aktDlgEinheit == ALREREL.Einheit.SI))
            {
                vonWert = (decimal)SIzuUS((float)txtEDTMBvon.Value, mg);
                bisWert = (decimal)SIzuUS((float)txtEDTMBbis.Value, mg);
            }

            if (rbtnA1SI.Checked && (_aktDlgEinheit == ALREREL.Einheit.US))
            {
                vonWert = (decimal)USzuSI((float)txtEDTMBvon.Value, mg);
                bisWert = (decimal)USzuSI((float)txtEDTMBbis.Value, mg);
            }

            // New limits come first. Then a converted value outside them is logged and replaced by
            // the matching boundary, as in SchreibeDatenInEDTMessbereich.
            BerechneLimitsFuerMessgroessenEDT();
            try { txtEDTMBvon.Value = vonWert; }
            catch (Exception exc) { SchreibeMeldungInListe(_locRM.GetString("logDTMBvon"), exc.Message); txtEDTMBvon.Value = txtEDTMBvon.Minimum; }

            try { txtEDTMBbis.Value = bisWert; }
            catch (Exception exc) { SchreibeMeldungInListe(_locRM.GetString("logDTMBbis"), exc.Message); txtEDTMBbis.Value = txtEDTMBbis.Maximum; }
        }
        #endregion

        #region TabEinstellungen

        /// <summary>
        /// Initialisiere TabEinstellungen.
        /// </summary>
        private void InitialisiereTabEinstellungen()
        {
            // The medium controls are reset and field states set before the limits are computed
            // for the four numeric settings.
            InitialisiereEMedium();
            AktiviereFelderERohrnennweite();
            AktiviereFelderEAufWerkseinstellungRuecksetzen();

            BerechneLimitsFuerProzessdruckE();
            BerechneLimitsFuerRohrnennweiteE();
            BerechneLimitsFuerNormTemperaturE();
            BerechneLimitsFuerNormDruckE();
        }

        private void InitialisiereEMedium()
        {
            // Clears the medium text and the medium list, selects the standard medium, hides the
            // warning, and enables medium release.
            txtEMediumText.Text = "";
            cboEMedien.Items.Clear();
            rbtnEMedium1.Select();
            picEWarnung.Visible = false;
            lblEWarnungInfo.Visible = false;
            chkEMediumFreigabe.Checked = true;
        }

        /// <summary>
        /// Schreibe Daten aus dem Transmitter in TabEinstellungen.
        /// </summary>
        private void SchreibeDatenAufSeiteEinstellungen()
        {
            // Field states are set before the data is written, so the write methods see enabled or
            // disabled controls as intended.
            AktiviereFelderEAufWerkseinstellungRuecksetzen();
            AktiviereFelderENormbedingungen();

            SchreibeDatenInEMedium();
            SchreibeDatenInEProzessdruck();
            SchreibeDatenInERohrnennweite();
            SchreibeDatenInENormTemperatur();
            SchreibeDatenInENormDruck();
        }

        private void cboEMedien_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Both texts have the form "prefix: name". The radio label keeps its prefix and
                // gets the name from the list item.
                string[] strSplitStdWahlM = rbtnEMedium2.Text.Split(new char[] { ':' });
                string[] strSplitBezeichnungKalibF = cboEMedien.Text.Split(new char[] { ':' });


                // An item without a ':' has no index 1. The exception goes to the outer empty
                // catch, and everything after it is skipped.
                rbtnEMedium2.Text = string.Format("{0}: {1}", strSplitStdWahlM[0].Trim(), strSplitBezeichnungKalibF[1].Trim());

                // The part before the ':' is the calibration number. Convert.ToInt16 throws on
                // text that is not a number, which also ends in the outer catch.
                txtEMediumText.Text = _medien.HoleLangtextZuMedium(Convert.ToInt16(strSplitBezeichnungKalibF[0]));

                float f1 = 0, f2 = 0, f3 = 0, f4 = 0, f5 = 0, f6 = 0, f7 = 0, f8 = 0, f9 = 0;
              
                
                // All nine medium factors are copied when the lookup succeeds, and all are set to
                // 0 when it fails, so no factor from the previous medium remains.
                if (_medien.HoleWerteZuMediumFaktoren(Convert.ToInt16(strSplitBezeichnungKalibF[0]), out f1, out f2, out f3, out f4, out f5, out f6, out f7, out f8, out f9))
                {
                    _tm.ALREREL_MediumF001Dlg = f1;
                    _tm.ALREREL_MediumF002Dlg = f2;
                    _tm.ALREREL_MediumF003Dlg = f3;
                    _tm.ALREREL_MediumF004Dlg = f4;
                    _tm.ALREREL_MediumF005Dlg = f5;
                    _tm.ALREREL_MediumF006Dlg = f6;
                    _tm.ALREREL_MediumF007Dlg = f7;
                    _tm.ALREREL_MediumF008Dlg = f8;
                    _tm.ALREREL_MediumF009Dlg = f9;
                }
                else
                {
                    _tm.ALREREL_MediumF001Dlg = 0;
                    _tm.ALREREL_MediumF002Dlg = 0;
                    _tm.ALREREL_MediumF003Dlg = 0;
                    _tm.ALREREL_MediumF004Dlg = 0;
                    _tm.ALREREL_MediumF005Dlg = 0;
                    _tm.ALREREL_MediumF006Dlg = 0;
                    _tm.ALREREL_MediumF007Dlg = 0;
                    _tm.ALREREL_MediumF008Dlg = 0;
                    _tm.ALREREL_MediumF009Dlg = 0;
                }
                // Output corrections run only while the selectable medium is the active set. In
                // the standard set, only the label, text and factors change.
                if (eeMediumsatz.msWahlMedium == _MediumSet._SetAkt)
                {
                    Trace.WriteLine("___ cboEMedien_SelectedIndexChanged: Wahl-Medium geändert...");
                    if (-1 < cboEMedien.SelectedIndex)
                    {
                        try
                        {
                            int kalibNr = 0;
                            kalibNr = Convert.ToInt16(cboEMedien.Text.Split(new char[] { ':' })[0]);

                            // The table entry is an offset in percent, and
                            // MediumOffsetZuMultiplikator turns it into the factor used for the
                            // corrections.
                            _MediumSet._FaktorNeu = MediumOffsetZuMultiplikator(_medien.HoleWertZuMediumFaktor(kalibNr, _param.ParameterKorrekturfaktor));

                            Trace.WriteLine("cboEMedien_SelectedIndexChanged(): " +
                                string.Format("MediumSet.Kalib={0}, .Akt={1}, .Neu={2}",
                                    _MediumSet._FaktorKalib.ToString(),
                                    _MediumSet._FaktorAkt.ToString(),
                                    _MediumSet._FaktorNeu.ToString()));

                            // Both output tabs are corrected while FaktorAkt still holds the old
                            // factor, and FaktorNeu only becomes current afterwards. Reversing
                            // this order would make the old and new factors equal during the
                            // correction.
                            if (_MediumSet._FaktorAkt != _MediumSet._FaktorNeu)
                            {
                                KorrekturFuerNeuesMediumInTabAusgang1();
                                KorrekturFuerNeuesMediumInTabAusgang2();
                                _MediumSet._FaktorAkt = _MediumSet._FaktorNeu;
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        private void cboEMedien_TextUpdate(object sender, System.EventArgs e)
        {
            // Only a fully cleared text counts as removing the selectable medium. Partial edits
            // are ignored here.
            if (cboEMedien.Text.Length == 0)
            {
                try
                {
                    Trace.WriteLine("___ cboEMedien_TextUpdate: Wahl-Medium wurde gelöscht...");
                    string[] strSplitStdWahlM = rbtnEMedium2.Text.Split(new char[] { ':' });
                    // Keeps only the label prefix and the colon, matching the "prefix: name" form
                    // used when a medium is chosen.
                    rbtnEMedium2.Text = string.Format("{0}:", strSplitStdWahlM[0].Trim());

                    txtEMediumText.Text = "";
                    _tm.ALREREL_MediumF001Dlg = 0;
                    _tm.ALREREL_MediumF002Dlg = 0;
                    _tm.ALREREL_MediumF003Dlg = 0;
                    _tm.ALREREL_MediumF004Dlg = 0;
                    _tm.ALREREL_MediumF005Dlg = 0;
                    _tm.ALREREL_MediumF006Dlg = 0;
                    _tm.ALREREL_MediumF007Dlg = 0;
                    _tm.ALREREL_MediumF008Dlg = 0;
                    _tm.ALREREL_MediumF009Dlg = 0;
                    // The factors are zeroed and the standard radio button is selected, because
                    // there is no longer a selectable medium to use.
                    rbtnEMedium1.Checked = true;
                }
                catch { }
            }
        }

        private void rbtnEMedium1_Click(object sender, System.EventArgs e)
        {
            //umschalten von Wahl auf Standard
            if (eeMediumsatz.msWahlMedium == _MediumSet._SetAkt)
            {
                Trace.WriteLine("___ rbtnEMedium1_Click: umschalten auf Standard-Medium...");
                // _SetNeu is set before the output tabs are corrected and _SetAkt only afterwards,
                // so during the correction the two differ. MediumKorrektur uses that difference to
                // detect a set change.
                _MediumSet._SetNeu = eeMediumsatz.msStdMedium;
                KorrekturFuerNeuesMediumInTabAusgang1();
                KorrekturFuerNeuesMediumInTabAusgang2();
                _MediumSet._SetAkt = _MediumSet._SetNeu;
            }
        }

        private void rbtnEMedium2_Click(object sender, System.EventArgs e)
        {
            if (eeMediumsatz.msStdMedium == _MediumSet._SetAkt)
            {
                Trace.WriteLine("___ rbtnEMedium2_Click: umschalten auf Wahl-Medium...");

                // With no medium chosen, only a notice is shown. The switch to the selectable set
                // still happens.
                if (-1 == cboEMedien.SelectedIndex)
                {
                    MessageBox.Show(_locRM.GetString("txtWahlMediumWarnung"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                _MediumSet._SetNeu = eeMediumsatz.msWahlMedium;
                KorrekturFuerNeuesMediumInTabAusgang1();
                KorrekturFuerNeuesMediumInTabAusgang2();
                _MediumSet._SetAkt = _MediumSet._SetNeu;
            }
        }

        private void chkEMediumFreigabe_CheckedChanged(object sender, System.EventArgs e)
        {
            // Any change of the release checkbox recomputes the enabled state of the medium
            // fields.
            FeldstatusEMedium();
        }

        private float BerechneProzessdruckSI(float druck)
        {
            // Converts psi to bar by dividing by the bar-to-psi factor, which is the inverse of
            // BerechneProzessdruckUS.
            return druck / (float)Divisor(_param.Faktor_BarZuPsi);
        }

        private float BerechneProzessdruckUS(float druck)
        {
            return druck * (float)_param.Faktor_BarZuPsi;
        }

        private void btnEDruckSpeichern_Click(object sender, System.EventArgs e)
        {
            // The shown value is passed on as a float, in the unit currently displayed in the
            // field.
            EinstellungenDruckSpeichern((float)txtEProzessdruck.Value);
        }



        private float BerechneRohrnennweiteSI(float weite)
        {
            // Inch to mm: the value is multiplied by the configured inch-to-mm factor.
            return weite * (float)_param.Faktor_InchZuMm;
        }

        private float BerechneRohrnennweiteUS(float weite)
        {
            return weite / (float)Divisor(_param.Faktor_InchZuMm);
        }

        private void btnERohrnennweite_Click(object sender, System.EventArgs e)
        {
            EinstellungenRohrnennweiteSpeichernUndLesen((float)txtERohrnennweite.Value);
        }



        private float BerechneNormTemperaturSI(float temp)
        {
            // Fahrenheit to Celsius. For example, 68 °F gives (68 − 32)/1.8 = 20 °C.
            return (temp - 32f) / 1.8f;
        }

        private float BerechneNormTemperaturUS(float temp)
        {
            // Celsius to Fahrenheit. For example, 20 °C gives 20 · 1.8 + 32 = 68 °F.
            return (temp * 1.8f) + 32f;
        }

        private void btnENormTemperaturSpeichern_Click(object sender, System.EventArgs e)
        {
            EinstellungenNormTemperaturSpeichern((float)txtENormbedingungTemperatur.Value);
        }



        private void btnENormDruckSpeichern_Click(object sender, System.EventArgs e)
        {
            EinstellungenNormDruckSpeichern((float)txtENormbedingungDruck.Value);
        }



        private float BerechneVolumenSI(float vol)
        {
            // ft³ to m³: divides by the m³-to-ft³ factor, the inverse of BerechneVolumenUS.
            return vol / (float)Divisor(_param.Faktor_M3ZuFt3);
        }

        private float BerechneVolumenUS(float vol)
        {
            return vol * (float)_param.Faktor_M3ZuFt3;
        }


        private void btnEWerksJustageAktivieren_Click(object sender, System.EventArgs e)
        {
            EinstellungenWerkseinstellungAktivieren();
        }

        private void chkEProzessdruck_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking any of the three reset options enables the factory-reset button. Unchecking
            // does not disable it here.
            if (chkEProzessdruck.Checked)
                btnEWerksJustageAktivieren.Enabled = true;
        }

        private void chkERohrnennweite_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkERohrnennweite.Checked)
                btnEWerksJustageAktivieren.Enabled = true;
        }

        private void chkENormbedingungen_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkENormbedingungen.Checked)
                btnEWerksJustageAktivieren.Enabled = true;
        }

        /// <summary>
        /// Mediumkorrektur.
        /// </summary>
        /// <param name="wert">Messwert welcher angepasst werden soll.</param>
        /// <returns>Angepasster Messwert.</returns>
        private float MediumKorrektur(float wert, eeWertHerkunft herkunft)
        {
            // The value comes back unchanged when the device has no selectable medium, or when
            // neither the set, the factor nor the unit system changed.
            float ergebnis = wert;

            // nur wenn vom Gerätetyp unterstützt
            if (_tm.UnterstuetzungWahlMedium())
            {
                // A set change is detected while _SetAkt and _SetNeu differ, which the medium
                // radio click handlers arrange during their correction calls.
                if (_MediumSet._SetAkt != _MediumSet._SetNeu)
                {
                    Trace.Write("MediumKorrektur: ");
                    if (rbtnEMedium1.Checked)
                    {
                        // wechsel von Wahl auf Standard
                        ergebnis /= Divisor(_MediumSet._FaktorAkt);
                        // The current factor is removed and the calibration factor applied. For
                        // example, with FaktorAkt 0.95 and FaktorKalib 1.0, a value of 95 becomes
                        // 100.
                        ergebnis *= _MediumSet._FaktorKalib;
                        Trace.WriteLine(string.Format("wechsel zu Standard-Medium... ({0} => {1})", wert, ergebnis));
                    }
                    else
                    {
                        // wechsel von Standard auf Wahl
                        ergebnis /= Divisor(_MediumSet._FaktorKalib);
                        ergebnis *= _MediumSet._FaktorAkt;
                        Trace.WriteLine(string.Format("wechsel zu Wahl-Medium... ({0} => {1})", wert, ergebnis));
                    }
                }
                else if ((_MediumSet._FaktorAkt != _MediumSet._FaktorNeu) || AenderungVonSIUS())
                {
                    // Only user-entered values have the old factor removed first. Values from
                    // other sources are only multiplied by the new factor.
                    if (herkunft == eeWertHerkunft.whEingabewert)
                        ergebnis /= Divisor(_MediumSet._FaktorAkt);

                    ergebnis *= _MediumSet._FaktorNeu;
                    Trace.WriteLine(string.Format("MediumKorrektur: Änderung vom Wahl-Medium... ({0} => {1})", wert, ergebnis));
                }
            }

            return ergebnis;
        }

        //Offsetwert von Tabelle in Multiplikator umrechnen
        private float MediumOffsetZuMultiplikator(float offset)
        {
            // Turns a percentage offset into a factor as 1 − offset/100. For example, an offset of
            // 5 gives 0.95, and −10 gives 1.1.
            return (-1 * offset) / 100 + 1;//%-Wert
        }
        #endregion
    
    }
}
