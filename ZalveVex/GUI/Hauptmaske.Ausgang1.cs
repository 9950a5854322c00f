/*
 * Drives the first-output tab of the main form, linking the combo boxes, numeric fields and check
 * box to the device settings held in _tm. The Initialisiere methods fill the combo boxes from enum
 * ranges. The SchreibeDaten methods copy model values into the controls, and the LeseDaten methods
 * copy control values back into the model. Between those two passes, the event handlers and
 * Aktiviere methods keep the set of enabled fields, the unit labels and the min/max limits
 * consistent. Two pieces of state link them: _mgA1Alt, the measured-variable ID captured before a
 * unit change, and _aktDlgEinheit, the unit system the dialog values are currently expressed in.
 */
using System;
using System.Windows.Forms;

namespace ZalveVex.GUI
{
public partial class Hauptmaske : Form
{
#region Ereignis-Methoden

private void cboA1AusgangsArt_SelectedIndexChanged(object sender, EventArgs e)
{
    // Switching between analog and switch output decides which group boxes are enabled, so the
    // enable logic is rerun on every selection change.
    AktiviereFelderNachAenderungA1AusgangsArt();
}

private void cboA1Messgroesse_SelectedIndexChanged(object sender, EventArgs e)
{
    // Refilling the unit list must come first, because it resets the unit selection that the value
    // and limit calculation then reads. The low-flow cutoff is re-evaluated last because it
    // depends on whether temperature is now selected.
    System.Diagnostics.Trace.WriteLine("___ cboA1Messgroesse_SelectedIndexChanged...");

    FuelleCboA1MessgroesseEinheit();
    BerechneWerteUndLimitsFuerMessgroessenA1();
    AktiviereFelderA1StroemungsAbschaltung();
}

private void cboA1SchalterMode_SelectedIndexChanged(object sender, EventArgs e)
{
    // Only re-evaluates the hysteresis and window fields. The enable state of the switch-mode
    // combo itself is controlled by the output-type handler.
    AktiviereFelderNachAenderungA1SchalterMode();
}

private void rbtnA1SI_Click(object sender, EventArgs e)
{
    System.Diagnostics.Trace.WriteLine("___ rbtnA1SI_Click...");

    // Output 2 is forced to the same unit system, so both outputs always show SI or US together.
    // The unit conversion of all dialogs only happens after that.
    rbtnA2SI.Checked = true;
    AendereMesswertEinheitInDialoge();
}

private void rbtnA1US_Click(object sender, EventArgs e)
{
    System.Diagnostics.Trace.WriteLine("___ rbtnA1US_Click...");

    // Same coupling as the SI handler: output 2 follows output 1 before the dialogs are converted.
    rbtnA2US.Checked = true;
    AendereMesswertEinheitInDialoge();
}

private void txtA1MBvon_Leave(object sender, EventArgs e)
{
    // Runs when focus leaves the range-start field. Its value becomes the lower bound of the range
    // end and of both switch points. For example, a range start of 10 makes 10 the smallest
    // allowed range end and switch point.
    txtA1MBbis.Minimum = txtA1MBvon.Value;
    txtA1Schaltpunkt1.Minimum = txtA1MBvon.Value;
    txtA1Schaltpunkt2.Minimum = txtA1MBvon.Value;
}

private void txtA1MBbis_Leave(object sender, EventArgs e)
{
    // Mirror of the range-start handler: the range end caps the range start and both switch
    // points, so switch points always stay inside the measuring range.
    txtA1MBvon.Maximum = txtA1MBbis.Value;
    txtA1Schaltpunkt1.Maximum = txtA1MBbis.Value;
    txtA1Schaltpunkt2.Maximum = txtA1MBbis.Value;
}

private void cboA1MBvonEinh_Enter(object sender, EventArgs e)
{
    // Captures the measured-variable ID before the user changes the unit, so
    // AendereMesswertEinheitInTabAusgang1 can later find the matching entry in the other unit
    // system.
    _mgA1Alt = ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit();
}

private void cboA1MBvonEinh_SelectedIndexChanged(object sender, EventArgs e)
{
    System.Diagnostics.Trace.WriteLine("___ cboA1MBvonEinh_SelectedIndexChanged...");

    // Updates the unit labels before the values are recalculated, so the labels already show the
    // new unit.
    AktiviereFelderNachAenderungA1MessbereichEinheit();
    BerechneWerteUndLimitsFuerMessgroessenA1();
}

private void cboA1AusgangsSignal_SelectedIndexChanged(object sender, EventArgs e)
{
    // Setting the signal range also selects the signal unit, so the limits are computed only after
    // the range and unit are in place.
    AktiviereFelderNachAenderungA1Ausgangssignal();
    BerechneLimitsFuerAusgangssignalA1();
}

private void cboA1SignalArt_SelectedIndexChanged(object sender, EventArgs e)
{
    AktiviereFelderNachAenderungA1SignalArtEinheit();
    BerechneLimitsFuerAusgangssignalA1();
}

private void txtA1Schaltpunkt1_Leave(object sender, EventArgs e)
{
    // Keeps switch point 2 at or below switch point 1. For example, switch point 1 = 50 makes 50
    // the maximum for switch point 2.
    txtA1Schaltpunkt2.Maximum = txtA1Schaltpunkt1.Value;
}

private void txtA1Schaltpunkt2_Leave(object sender, EventArgs e)
{
    // Counterpart of the switch point 1 handler: switch point 2 becomes the lower bound for switch
    // point 1, preserving the order point 2 ≤ point 1.
    txtA1Schaltpunkt1.Minimum = txtA1Schaltpunkt2.Value;
}

private void chkMinimalStroemungsAbschaltungAktiv_CheckedChanged(object sender, EventArgs e)
{
    // All cutoff inputs follow the check box, so the cutoff value and hysteresis can only be
    // edited while the cutoff is active.
    bool MinStrAbsAktiv = chkMinimalStroemungsAbschaltungAktiv.Checked;
    lblA10PAbschaltBereich.Enabled = MinStrAbsAktiv;
    lblA1Hysterese.Enabled = MinStrAbsAktiv;
    lblA1Abschaltwert.Enabled = MinStrAbsAktiv;
    txtA1Hysterese.Enabled = MinStrAbsAktiv;
    txtA1Abschaltwert.Enabled = MinStrAbsAktiv;

    // Recalculation runs in both states of the check box, so the limits are refreshed both when
    // the cutoff is turned on and when it is turned off.
    BerechneWerteUndLimitsFuerMinimalStroemungsAbschaltungA1();
}

private void txtA1MBbis_ValueChanged(object sender, EventArgs e)
{
    // The low-flow cutoff values are computed relative to the range end, so every change of the
    // range end triggers a recalculation.
    BerechneWerteUndLimitsFuerMinimalStroemungsAbschaltungA1();
}

#endregion Ereignis-Methoden

#region Tab Ausgang1

/// <summary>
/// Fills every combo box on the tab. Only the item lists are created here; selections are set later
/// by SchreibeDatenAufSeiteAusgang1.
/// </summary>
private void InitialisiereTabAusgang1()
{
    InitialisiereCboA1AusgangsArt();
    InitialisiereCboA1Messgroesse();
    InitialisiereCboA1SchalterMode();
    InitialisiereCboA1SchalterTyp();
    InitialisiereCboA1Ausgangssignal();
    InitialisiereCboA1AusgangssignalEinheit();
}

/// <summary>
/// Each combo box is filled from the first enum member up to, but not including, Anzahl, with
/// localized text looked up by the member name. The rest of the page compares SelectedIndex
/// directly with (int) enum values, so the item order must match the enum order.
/// </summary>
private void InitialisiereCboA1AusgangsArt()
{
    cboA1AusgangsArt.Items.Clear();
    for(eeAusgangsArtA1 Art = eeAusgangsArtA1.aaAnalog; Art < eeAusgangsArtA1.Anzahl; Art++)
    {
        cboA1AusgangsArt.Items.Add(_locRM.GetString(Art.ToString()));
    }
}

/// <summary>
/// The item position must equal the eeMessgroesseA1 value, because the handlers and LeseDaten
/// methods switch on SelectedIndex cast from that enum.
/// </summary>
private void InitialisiereCboA1Messgroesse()
{
    cboA1Messgroesse.Items.Clear();
    for(eeMessgroesseA1 Mg = eeMessgroesseA1.mgTemperatur; Mg < eeMessgroesseA1.Anzahl; Mg++)
        cboA1Messgroesse.Items.Add(_locRM.GetString(Mg.ToString()));
}

/// <summary>
/// Index positions correspond to eeFensterMode values, which
/// AktiviereFelderNachAenderungA1SchalterMode and LeseDatenAusA1AusgangsArt compare against.
/// </summary>
private void InitialisiereCboA1SchalterMode()
{
    cboA1SchalterMode.Items.Clear();
    for(eeFensterMode SchMode = eeFensterMode.fmHysterese; SchMode < eeFensterMode.Anzahl; SchMode++)
    {
        cboA1SchalterMode.Items.Add(_locRM.GetString(SchMode.ToString()));
    }
}

/// <summary>
/// Index positions correspond to eeAusgangsTyp, which LeseDatenAusA1SchalterTyp maps to the relay
/// modes NO and NC.
/// </summary>
private void InitialisiereCboA1SchalterTyp()
{
    cboA1SchalterTyp.Items.Clear();
    for(eeAusgangsTyp Typ = eeAusgangsTyp.atNO; Typ < eeAusgangsTyp.Anzahl; Typ++)
    {
        cboA1SchalterTyp.Items.Add(_locRM.GetString(Typ.ToString()));
    }
}

/// <summary>
/// Index positions correspond to eeAusgangssignal. The switch in
/// AktiviereFelderNachAenderungA1Ausgangssignal maps four of them to fixed ranges and treats every
/// other index as user-defined.
/// </summary>
private void InitialisiereCboA1Ausgangssignal()
{
    cboA1AusgangsSignal.Items.Clear();
    for(eeAusgangssignal Signal = eeAusgangssignal.asU0_5V; Signal < eeAusgangssignal.Anzahl; Signal++)
    {
        cboA1AusgangsSignal.Items.Add(_locRM.GetString(Signal.ToString()));
    }
}

/// <summary>
/// This list supplies the output signal unit. Its index (voltage or current) later decides between
/// analog voltage mode and analog current mode when the page is read.
/// </summary>
private void InitialisiereCboA1AusgangssignalEinheit()
{
    cboA1ABvonEinh.Items.Clear();
    for(eeAusgangssignalEinheit Einheit = eeAusgangssignalEinheit.asSpannung; Einheit < eeAusgangssignalEinheit.Anzahl; Einheit++)
        cboA1ABvonEinh.Items.Add(_locRM.GetString(Einheit.ToString()));
}

private void AktiviereFelderNachAenderungA1AusgangsArt()
{
    bool FensterMode = false;

    // Only the switch entry counts as switch output. No selection (-1) is treated like analog.
    if((int)eeAusgangsArtA1.aaSchalter == cboA1AusgangsArt.SelectedIndex)
        FensterMode = true;
    else
        FensterMode = false;

    lblA1SchalterMode.Enabled = FensterMode;
    cboA1SchalterMode.Enabled = FensterMode;
    lblA1SchalterTyp.Enabled = FensterMode;
    cboA1SchalterTyp.Enabled = FensterMode;
    // The analog output range and the switch points exclude each other, so exactly one of the two
    // group boxes is enabled.
    gboA1Ausgangsbereich.Enabled = !FensterMode;
    gboA1Schaltpunkt.Enabled = FensterMode;
    AktiviereFelderA1StroemungsAbschaltung();

    // Hysteresis and window fields matter only for switch output, so their defaults and enable
    // state are applied only in that mode.
    if(true == FensterMode)
        AktiviereFelderNachAenderungA1SchalterMode();
}

private void AktiviereFelderNachAenderungA1Messgroesse()
{
    AktiviereFelderA1StroemungsAbschaltung();
}

private void AktiviereFelderNachAenderungA1SchalterMode()
{
    bool HystereseMode = false;
    bool Setzen;
    double EingabeWert;

    // HystereseMode is set to true when the window entry is selected. In that case switch point 2
    // is enabled and hysteresis 1 is disabled, and the reverse applies for hysteresis mode.
    if((int)eeFensterMode.fmFenster == cboA1SchalterMode.SelectedIndex)
    {
        // Each mode gets its configured default: Setzen says whether to apply it, and EingabeWert
        // gives the value written into both hysteresis fields.
        CfgDefaultFensterMode_A1(out Setzen, out EingabeWert);
        HystereseMode = true;
    }
    else
    {
        CfgDefaultHystereseMode_A1(out Setzen, out EingabeWert);
        HystereseMode = false;
    }

    if(true == Setzen)
    {
        // If the control rejects the default, the rejection is logged with the field's localized
        // name and the field falls back to its minimum. Hysteresis 2 is handled the same way
        // independently, so one failure does not stop the other.
        try
        {
            txtA1Hysterese1.Value = (decimal)EingabeWert;
        }
        catch(Exception Ex)
        {
            SchreibeMeldungInListe(_locRM.GetString("logA1Hysterese1"), Ex.Message);
            txtA1Hysterese1.Value = txtA1Hysterese1.Minimum;
        }
        try
        {
            txtA1Hysterese2.Value = (decimal)EingabeWert;
        }
        catch(Exception Ex)
        {
            SchreibeMeldungInListe(_locRM.GetString("logA1Hysterese2"), Ex.Message);
            txtA1Hysterese2.Value = txtA1Hysterese2.Minimum;
        }
    }

    lblA1Hysterese1.Enabled = !HystereseMode;
    txtA1Hysterese1.Enabled = !HystereseMode;
    lblA1Hysterese1Einh.Enabled = !HystereseMode;
    lblA1Schaltpunkt2.Enabled = HystereseMode;
    txtA1Schaltpunkt2.Enabled = HystereseMode;
    // Hysteresis 2 and its unit label stay disabled in both modes. Its value is still set here and
    // read back in LeseDatenAusA1Schaltpunkt.
    txtA1Hysterese2.Enabled = false;
    lblA1Hysterese2Einh.Enabled = false;
}

private void AktiviereFelderNachAenderungA1MessbereichEinheit()
{
    string Einheit;

    try
    {
        // With no unit selected, SelectedItem is null and the ToString call throws. The catch then
        // blanks all three labels instead of leaving a stale unit.
        Einheit = cboA1MBvonEinh.SelectedItem.ToString();
        lblA1MBbisEinh.Text = Einheit;
        lblA1HystereseEinh.Text = Einheit;
        lblA1AbschaltwertEinh.Text = Einheit;
    }
    catch
    {
        lblA1MBbisEinh.Text = "";
        lblA1HystereseEinh.Text = "";
        lblA1AbschaltwertEinh.Text = "";
    }
}

private void AktiviereFelderNachAenderungA1Ausgangssignal()
{
    bool Aktiv = false;
    int SignalArt;
    double Von;
    double Bis;

    // The four fixed signals give fixed ranges with their unit and keep the range fields locked.
    // Any other index, including user-defined and no selection, unlocks the fields and uses the
    // configured voltage limits. For example, 4–20 mA gives Von = 4, Bis = 20 and the current
    // unit.
    switch(cboA1AusgangsSignal.SelectedIndex)
    {
        case (int)eeAusgangssignal.asI0_20mA:
        {
            Von = 0.0;
            Bis = 20.0;
            SignalArt = (int)eeAusgangssignalEinheit.asStrom;
            break;
        }
        case (int)eeAusgangssignal.asI4_20mA:
        {
            Von = 4.0;
            Bis = 20.0;
            SignalArt = (int)eeAusgangssignalEinheit.asStrom;
            break;
        }
        case (int)eeAusgangssignal.asU0_10V:
        {
            Von = 0.0;
            Bis = 10.0;
            SignalArt = (int)eeAusgangssignalEinheit.asSpannung;
            break;
        }
        case (int)eeAusgangssignal.asU0_5V:
        {
            Von = 0.0;
            Bis = 5.0;
            SignalArt = (int)eeAusgangssignalEinheit.asSpannung;
            break;
        }
        default:
        {
            Aktiv = true;
            CfgLimitSpannungMinMax(out Von, out Bis);
            SignalArt = (int)eeAusgangssignalEinheit.asSpannung;
            break;
        }
    }

    // Zuerst Maximum und Minimum setzen
    txtA1ABvon.Minimum = (decimal)Von;
    // Both fields get the same Von..Bis limits, so for 0–10 V the start and the end can each be
    // anywhere from 0 to 10.
    txtA1ABvon.Maximum = (decimal)Bis;
    txtA1ABbis.Minimum = (decimal)Von;
    txtA1ABbis.Maximum = (decimal)Bis;

    try
    {
        // dann Value zuweisen
        txtA1ABvon.Value = (decimal)Von;
    }
    catch (Exception Ex)
    {
        // A rejected start value is logged and replaced by the field minimum, the lower end of the
        // range just set.
        SchreibeMeldungInListe(_locRM.GetString("logA1ABvon"), Ex.Message);
        txtA1ABvon.Value = txtA1ABvon.Minimum;
    }
    try
    {
        // dann Value zuweisen
        txtA1ABbis.Value = (decimal)Bis;
    }
    catch (Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1ABbis"), Ex.Message);
        // A rejected end value falls back to the maximum, so the output range is as wide as
        // possible.
        txtA1ABbis.Value = txtA1ABbis.Maximum;
    }
    // The signal unit index equals the eeAusgangssignalEinheit value, so current or voltage is
    // selected to match the signal chosen above.
    cboA1ABvonEinh.SelectedIndex = SignalArt;
    // Called explicitly so the end-of-range unit label follows the unit just selected.
    AktiviereFelderNachAenderungA1SignalArtEinheit();

    // Aktiv is true only in the default branch, so the range and unit can be edited only for a
    // user-defined signal.
    lblA1AbBereich.Enabled = Aktiv;
    lblA1ABvon.Enabled = Aktiv;
    txtA1ABvon.Enabled = Aktiv;
    cboA1ABvonEinh.Enabled = Aktiv;
    lblA1ABbis.Enabled = Aktiv;
    txtA1ABbis.Enabled = Aktiv;
    lblA1ABbisEinh.Enabled = Aktiv;
}

private void AktiviereFelderNachAenderungA1SignalArtEinheit()
{
    // Copies the unit of the range start into the label at the range end, so both show the same
    // unit. An item must be selected in cboA1ABvonEinh when this runs.
    lblA1ABbisEinh.Text = cboA1ABvonEinh.SelectedItem.ToString();
}

private void AktiviereFelderA1StroemungsAbschaltung()
{
    bool FensterMode = false;
    // Computed from the current selection: -1 (nothing selected) does not count as temperature.
    bool MessgroesseTemperatur = ((int)eeMessgroesseA1.mgTemperatur == cboA1Messgroesse.SelectedIndex);

    // Whether the device supports the zero-point cutoff is asked from _tm. Without that support
    // the cutoff stays unchecked and disabled whatever the other selections are.
    bool bUnterstMBNullpunktabschaltung = _tm.UnterstuetzungMBus0Punktabschaltung();

    if((int)eeAusgangsArtA1.aaSchalter == cboA1AusgangsArt.SelectedIndex)
        FensterMode = true;
    else
        FensterMode = false;

    // The cutoff is on only for analog output of a flow quantity on a supporting device. Because
    // the check box state changes here, its CheckedChanged handler updates the inner fields and
    // recalculates the limits.
    chkMinimalStroemungsAbschaltungAktiv.Checked = ((false == FensterMode) && (false == MessgroesseTemperatur)) && bUnterstMBNullpunktabschaltung;
    gboA1MinimalStroemungsAbschaltung.Enabled = ((false == FensterMode) && (false == MessgroesseTemperatur)) && bUnterstMBNullpunktabschaltung;
}

/// <summary>
/// Fills the page from the model in a fixed order. The cutoff step reads the output type and
/// measured-variable selections made by the first two steps, so it must come after them.
/// </summary>
private void SchreibeDatenAufSeiteAusgang1()
{
    SchreibeDatenInA1AusgangsArt();
    SchreibeDatenInA1Messgroesse();
    SchreibeDatenInA1SchalterMode();
    SchreibeDatenInA1MesswertEinheit();
    SchreibeDatenInA1Messbereich();
    SchreibeDatenInA1Minimalstroemungsabschaltung();
    SchreibeDatenInA1Ausgangssignal();
    SchreibeDatenInA1Schaltpunkt();
}

private void SchreibeDatenInA1AusgangsArt()
{
    // Maps the model's four output modes onto the two entries: both analog modes become Analog and
    // both switch modes become Switch. Any other mode leaves the selection unchanged.
    switch(_tm.ALREREL_A1AusgangsModeDlg)
    {
        case ALREREL.AusgangsMode.AnalogStrom:
        case ALREREL.AusgangsMode.AnalogSpannung:
            cboA1AusgangsArt.SelectedIndex = (int)eeAusgangsArtA1.aaAnalog; // Analog
            break;
        case ALREREL.AusgangsMode.SchalterHysterese:
        case ALREREL.AusgangsMode.SchalterFenster:
            cboA1AusgangsArt.SelectedIndex = (int)eeAusgangsArtA1.aaSchalter; // Fenster
            break;
    }
}

private void SchreibeDatenInA1Messgroesse()
{
    // Fills the unit list for the measured variable currently selected, before the model value is
    // applied.
    FuelleCboA1MessgroesseEinheit();

    // The model's measured-variable ID is stored as the starting point for a later change of unit
    // system.
    _mgA1Alt = _tm.ALREREL_A1MessgroesseDlg;

    try
    {
        // Several model IDs that differ only in time unit fall into one entry of the combo box.
        // The exact unit is restored by the unit index below.
        switch(_tm.ALREREL_A1MessgroesseDlg)
        {
            case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
                cboA1Messgroesse.SelectedIndex = (int)eeMessgroesseA1.mgNormstroemung;
            break;
            case ALREREL.Messgroesse.Massenstrom_kg_s:
            case ALREREL.Messgroesse.Massenstrom_kg_min:
            case ALREREL.Messgroesse.Massenstrom_kg_h:
                cboA1Messgroesse.SelectedIndex = (int)eeMessgroesseA1.mgMassenstrom;
            break;
            case ALREREL.Messgroesse.Volumenstrom_m3_h:
            case ALREREL.Messgroesse.Volumenstrom_m3_min:
            case ALREREL.Messgroesse.Volumenstrom_l_min:
                cboA1Messgroesse.SelectedIndex = (int)eeMessgroesseA1.mgNormvolumenstrom;
            break;
            case ALREREL.Messgroesse.Temperatur:
                cboA1Messgroesse.SelectedIndex = (int)eeMessgroesseA1.mgTemperatur;
            break;
        }

        // Set after the measured variable, because changing the measured variable refills the unit
        // list through its handler. Any exception in this block is discarded and the current
        // selections are kept.
        cboA1MBvonEinh.SelectedIndex = HoleIndexFuerMessgroesseEinheit(_tm.ALREREL_A1MessgroesseDlg, _tm.ALREREL_MessEinheitDlg);
    }
    catch{}
}

private void SchreibeDatenInA1SchalterMode()
{
    // Every mode other than window, including both analog modes, selects hysteresis, so the combo
    // always has a valid entry.
    switch(_tm.ALREREL_A1AusgangsModeDlg)
    {
        case ALREREL.AusgangsMode.SchalterHysterese:
        default:
            cboA1SchalterMode.SelectedIndex = (int)eeFensterMode.fmHysterese;
        break;
        case ALREREL.AusgangsMode.SchalterFenster:
            cboA1SchalterMode.SelectedIndex = (int)eeFensterMode.fmFenster;
        break;
    }

    // An unknown relay mode falls back to normally open.
    switch(_tm.ALREREL_R1RelaisModeDlg)
    {
        case ALREREL.RelaisMode.RelaisNO:
        default:
            cboA1SchalterTyp.SelectedIndex = (int)eeAusgangsTyp.atNO;
        break;
        case ALREREL.RelaisMode.RelaisNC:
            cboA1SchalterTyp.SelectedIndex = (int)eeAusgangsTyp.atNC;
        break;
    }
}

private void SchreibeDatenInA1MesswertEinheit()
{
    // Records the unit system the model values are in. AendereMesswertEinheitInTabAusgang1
    // temporarily changes this and then restores it.
    _aktDlgEinheit = _tm.ALREREL_MessEinheitDlg;

    // Both outputs are set together. Assigning Checked does not raise Click, so the unit
    // conversion in the Click handlers does not run here.
    if(ALREREL.Einheit.SI == _tm.ALREREL_MessEinheitDlg)
    {
        rbtnA1SI.Checked = true;
        rbtnA2SI.Checked = true;
    }
    else
    {
        rbtnA1US.Checked = true;
        rbtnA2US.Checked = true;
    }
}

private void SchreibeDatenInA1Messbereich()
{
    try
    {
        // A rejected start value falls back to the minimum, and a rejected end value (below) falls
        // back to the maximum, so a bad model value widens the range instead of narrowing it.
        txtA1MBvon.Value = (decimal)_tm.ALREREL_A1MessbereichVonDlg;
    }
    catch(Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1MBvon"), Ex.Message);
        txtA1MBvon.Value = txtA1MBvon.Minimum;
    }
    try
    {
        txtA1MBbis.Value = (decimal)_tm.ALREREL_A1MessbereichBisDlg;
    }
    catch(Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1MBbis"), Ex.Message);
        txtA1MBbis.Value = txtA1MBbis.Maximum;
    }
}

private void SchreibeDatenInA1Minimalstroemungsabschaltung()
{
    // The model holds cutoff values only for analog output of a flow quantity. In every other case
    // the fields keep whatever they already show.
    if(((int)eeAusgangsArtA1.aaAnalog == cboA1AusgangsArt.SelectedIndex) && ((int)eeMessgroesseA1.mgTemperatur != cboA1Messgroesse.SelectedIndex))
    {
        try
        {
            // This catch handles SystemException, not just Exception. On failure the value is
            // first recomputed through BerechneNullpunktabschaltungWertA1, and only if that also
            // fails does the field fall back to its minimum.
            txtA1Abschaltwert.Value = (decimal)_tm.ALREREL_AbschaltwertDlg;
        }
        catch(SystemException Ex)
        {
            SchreibeMeldungInListe(_locRM.GetString("logA1StroemungAbschaltWert"), Ex.Message);
            try
            {
                txtA1Abschaltwert.Value = BerechneNullpunktabschaltungWertA1();
            }
            catch
            {
                txtA1Abschaltwert.Value = txtA1Abschaltwert.Minimum;
            }
        }
        try
        {
            // Same two-stage fallback as the cutoff value: a computed hysteresis first, then the
            // field minimum.
            txtA1Hysterese.Value = (decimal)_tm.ALREREL_HystereseDlg;
        }
        catch(SystemException Ex)
        {
            SchreibeMeldungInListe(_locRM.GetString("logA1StroemungAbschaltHysterese"), Ex.Message);
            try
            {
                txtA1Hysterese.Value = BerechneNullpunktabschaltungHystereseA1();
            }
            catch
            {
                txtA1Hysterese.Value = txtA1Hysterese.Minimum;
            }
        }
    }
}

private void SchreibeDatenInA1Ausgangssignal()
{
    float Von = _tm.ALREREL_A1AnalogVonDlg;
    float Bis = _tm.ALREREL_A1AnalogBisDlg;
    string Art = "";
    string Bereich = "";

    // The unit suffix comes from the analog mode. Any other mode leaves it empty.
    switch(_tm.ALREREL_A1AusgangsModeDlg)
    {
        case ALREREL.AusgangsMode.AnalogStrom:
        Art = "mA";
            break;
        case ALREREL.AusgangsMode.AnalogSpannung:
            Art = "V";
            break;
    }
    // Rebuilds the displayed text of a preset, such as Von = 4, Bis = 20 in current mode giving "4
    // - 20 mA", so a stored range can be matched against the preset list. The numbers are
    // formatted with the current culture.
    Bereich = String.Format("{0} - {1} {2}", Von, Bis, Art);

    // FindString returns -1 when no item starts with the text, and assigning -1 clears the
    // selection. The following branch relies on that.
    cboA1AusgangsSignal.SelectedIndex = cboA1AusgangsSignal.FindString(Bereich);
    if(-1 == cboA1AusgangsSignal.SelectedIndex)
    {
        // A range that matches no preset is shown as user-defined. The stored unit and values are
        // written afterwards, over the defaults that this selection sets up through its handler.
        cboA1AusgangsSignal.SelectedIndex = ((int)eeAusgangssignal.asBenutzerdefiniert);

        switch(_tm.ALREREL_A1AusgangsModeDlg)
        {
            case ALREREL.AusgangsMode.AnalogStrom:
                cboA1ABvonEinh.SelectedIndex = ((int)eeAusgangssignalEinheit.asStrom);
                break;
            case ALREREL.AusgangsMode.AnalogSpannung:
                cboA1ABvonEinh.SelectedIndex = ((int)eeAusgangssignalEinheit.asSpannung);
                break;
        }

        try
        {
            txtA1ABvon.Value = (decimal)Von;
        }
        catch(Exception Ex)
        {
            SchreibeMeldungInListe(_locRM.GetString("logA1ABvon"), Ex.Message);
            // A rejected start value falls back to the minimum, and a rejected end value falls
            // back to the maximum.
            txtA1ABvon.Value = txtA1ABvon.Minimum;
        }
        try
        {
            txtA1ABbis.Value = (decimal)Bis;
        }
        catch(Exception Ex)
        {
            SchreibeMeldungInListe(_locRM.GetString("logA1ABbis"), Ex.Message);
            txtA1ABbis.Value = txtA1ABbis.Maximum;
        }
    }
}

private void SchreibeDatenInA1Schaltpunkt()
{
    try
    {
        // Each switch point and hysteresis is set on its own with its own fallback, so one
        // rejected value does not block the rest.
        txtA1Schaltpunkt1.Value = (decimal)_tm.ALREREL_A1Schaltpunkt1Dlg;
    }
    catch(Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1Schaltpunkt1"), Ex.Message);
        txtA1Schaltpunkt1.Value = txtA1Schaltpunkt1.Minimum;
    }
    try
    {
        txtA1Schaltpunkt2.Value = (decimal)_tm.ALREREL_A1Schaltpunkt2Dlg;
    }
    catch(Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1Schaltpunkt2"), Ex.Message);
        // Switch point 2 falls back to its maximum rather than its minimum, unlike the other three
        // fields.
        txtA1Schaltpunkt2.Value = txtA1Schaltpunkt2.Maximum;
    }
    try
    {
        txtA1Hysterese1.Value = (decimal)_tm.ALREREL_A1Hysterese1Dlg;
    }
    catch(Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1Hysterese1"), Ex.Message);
        txtA1Hysterese1.Value = txtA1Hysterese1.Minimum;
    }
    try
    {
        txtA1Hysterese2.Value = (decimal)_tm.ALREREL_A1Hysterese2Dlg;
    }
    catch(Exception Ex)
    {
        SchreibeMeldungInListe(_locRM.GetString("logA1Hysterese2"), Ex.Message);
        txtA1Hysterese2.Value = txtA1Hysterese2.Minimum;
    }
}

/// <summary>
/// Copies the page back into the model. The output type step also stores the switch mode, which is
/// why there is no separate step for it.
/// </summary>
private void LeseDatenVonSeiteAusgang1()
{
    LeseDatenAusA1AusgangsArt();
    LeseDatenAusA1Messgroesse();
    LeseDatenAusA1SchalterTyp();
    LeseDatenAusA1Messeinheit();
    LeseDatenAusA1Messbereich();
    LeseDatenAusA1MinimalStrömungsAbschaltung();
    LeseDatenAusA1Ausgangsbereich();
    LeseDatenAusA1Schaltpunkt();
}

private void LeseDatenAusA1MinimalStrömungsAbschaltung()
{
    // Uses the same condition as SchreibeDatenInA1Minimalstroemungsabschaltung. Outside analog
    // flow measurement the model's cutoff values are left untouched.
    if(((int)eeAusgangsArtA1.aaAnalog == cboA1AusgangsArt.SelectedIndex) && ((int)eeMessgroesseA1.mgTemperatur != cboA1Messgroesse.SelectedIndex))
    {
        // The decimal field values are narrowed to float for the model, so digits beyond float
        // precision are dropped.
        _tm.ALREREL_AbschaltwertDlg = (float)txtA1Abschaltwert.Value;
        _tm.ALREREL_HystereseDlg = (float)txtA1Hysterese.Value;
    }
}

private void LeseDatenAusA1AusgangsArt()
{
    // Analog mode is taken from the signal unit (voltage or current), and switch mode from the
    // switch mode combo. An index matching none of the cases leaves the model mode as it was.
    switch(cboA1AusgangsArt.SelectedIndex)
    {
        case (int)eeAusgangsArtA1.aaAnalog: // Analog
            switch(cboA1ABvonEinh.SelectedIndex)
            {
                case (int)eeAusgangssignalEinheit.asSpannung:
                    _tm.ALREREL_A1AusgangsModeDlg = ALREREL.AusgangsMode.AnalogSpannung;
                    break;
                case (int)eeAusgangssignalEinheit.asStrom:
                    _tm.ALREREL_A1AusgangsModeDlg = ALREREL.AusgangsMode.AnalogStrom;
                    break;
            }
        break;
        case (int)eeAusgangsArtA1.aaSchalter: // Fenster
            switch(cboA1SchalterMode.SelectedIndex)
            {
                case (int)eeFensterMode.fmHysterese: // Hysterese
                    _tm.ALREREL_A1AusgangsModeDlg = ALREREL.AusgangsMode.SchalterHysterese;
                break;
                case (int)eeFensterMode.fmFenster: // Fenster
                    _tm.ALREREL_A1AusgangsModeDlg = ALREREL.AusgangsMode.SchalterFenster;
                break;
            }
        break;
    }
}

private void LeseDatenAusA1Messgroesse()
{
    switch(cboA1Messgroesse.SelectedIndex)
    {
        case (int)eeMessgroesseA1.mgMassenstrom: // Massendurchfluss
            // US and SI units map to the same model IDs, so lb/h is stored as Massenstrom_kg_h.
            // The US list has no per-second entry. An unmatched unit index leaves the model value
            // unchanged, unlike ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit, which falls
            // back to a default.
            if(rbtnA1US.Checked)
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeMassendurchflussEinheitUS.mekg_h: // lb/h
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_h;
                     break;
                    case (int)eeMassendurchflussEinheitUS.mekg_min: // lb/min
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_min;
                     break;
                }
            }
            else
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeMassendurchflussEinheitSI.mekg_h: // kg/h
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_h;
                     break;
                    case (int)eeMassendurchflussEinheitSI.mekg_sec: // kg/s
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_s;
                     break;
                    case (int)eeMassendurchflussEinheitSI.mekg_min: // kg/min
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_min;
                     break;
                }
            }
        break;
        case (int)eeMessgroesseA1.mgNormstroemung: // Normstroemung
            _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Normstroemungsgeschwindigkeit;
        break;
        case (int)eeMessgroesseA1.mgNormvolumenstrom: // Normvolumendurchfluss
            // As with mass flow, US volume units are stored under the SI model IDs, and an
            // unmatched index writes nothing.
            if(rbtnA1US.Checked)
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeNormvolumendurchflussEinheitUS.mem3_min: // ACF/min
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_m3_min;
                    break;
                    case (int)eeNormvolumendurchflussEinheitUS.mel_min: // GAL/min
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_l_min;
                    break;
                }
            }
            else
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeNormvolumendurchflussEinheitSI.mel_min: // l/min
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_l_min;
                    break;
                    case (int)eeNormvolumendurchflussEinheitSI.mem3_h: // m³/h
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_m3_h;
                    break;
                    case (int)eeNormvolumendurchflussEinheitSI.mem3_min:
                        _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_m3_min;
                    break;
                }
            }
        break;
        case (int)eeMessgroesseA1.mgTemperatur: // Temperatur
            _tm.ALREREL_A1MessgroesseDlg = ALREREL.Messgroesse.Temperatur;
        break;
    }
}

private void LeseDatenAusA1SchalterTyp()
{
    // Only the two defined relay types are written. With no selection the model keeps its previous
    // relay mode.
    switch(cboA1SchalterTyp.SelectedIndex)
    {
        case (int)eeAusgangsTyp.atNO:
            _tm.ALREREL_R1RelaisModeDlg = ALREREL.RelaisMode.RelaisNO;
        break;
        case (int)eeAusgangsTyp.atNC:
            _tm.ALREREL_R1RelaisModeDlg = ALREREL.RelaisMode.RelaisNC;
        break;
    }
}

private void LeseDatenAusA1Messeinheit()
{
    // The output 1 radio button decides the shared unit system, since output 2 is kept in step by
    // the Click handlers.
    if(rbtnA1US.Checked)
    {
        _tm.ALREREL_MessEinheitDlg = ALREREL.Einheit.US;
    }
    else
    {
        _tm.ALREREL_MessEinheitDlg = ALREREL.Einheit.SI;
    }
}

private void LeseDatenAusA1Messbereich()
{
    // The range is stored in the unit system currently shown, narrowed from decimal to float.
    _tm.ALREREL_A1MessbereichVonDlg = (float)txtA1MBvon.Value;
    _tm.ALREREL_A1MessbereichBisDlg = (float)txtA1MBbis.Value;
}

private void LeseDatenAusA1Ausgangsbereich()
{
    // The output range fields are read whether or not they are enabled, so for the fixed presets
    // the preset limits are stored.
    _tm.ALREREL_A1AnalogVonDlg = (float)txtA1ABvon.Value;
    _tm.ALREREL_A1AnalogBisDlg = (float)txtA1ABbis.Value;
}

private void LeseDatenAusA1Schaltpunkt()
{
    // All four values are read regardless of switch mode, including the hysteresis 2 field, which
    // is always disabled.
    _tm.ALREREL_A1Schaltpunkt1Dlg = (float)txtA1Schaltpunkt1.Value;
    _tm.ALREREL_A1Schaltpunkt2Dlg = (float)txtA1Schaltpunkt2.Value;
    _tm.ALREREL_A1Hysterese1Dlg = (float)txtA1Hysterese1.Value;
    _tm.ALREREL_A1Hysterese2Dlg = (float)txtA1Hysterese2.Value;
}

/// <summary>
/// Anzeigeeinheiten ermitteln und in Combobox Messgroesse/Einheit füllen.
/// </summary>
private void FuelleCboA1MessgroesseEinheit()
{
    // The suffix is appended to the enum member name to build the resource key. For example,
    // mekg_h in SI looks up "mekg_hSI".
    string Einheitensystem = rbtnA1US.Checked ? "US" : "SI";

    // Messgroesse
    cboA1MBvonEinh.Items.Clear();

    // Ueber Auswahl Messart iterieren
    switch(cboA1Messgroesse.SelectedIndex)
    {
        case (int)eeMessgroesseA1.mgMassenstrom: // Massendurchfluss
            if(rbtnA1US.Checked)
            {
                for(eeMassendurchflussEinheitUS Mfe = eeMassendurchflussEinheitUS.mekg_h; Mfe < eeMassendurchflussEinheitUS.Anzahl; Mfe++)
                {
                    cboA1MBvonEinh.Items.Add(_locRM.GetString(Mfe.ToString() + Einheitensystem));
                }
            }
            else
            {
                for(eeMassendurchflussEinheitSI Mfe = eeMassendurchflussEinheitSI.mekg_h; Mfe < eeMassendurchflussEinheitSI.Anzahl; Mfe++)
                {
                    cboA1MBvonEinh.Items.Add(_locRM.GetString(Mfe.ToString() + Einheitensystem));
                }
            }
        break;
        case (int)eeMessgroesseA1.mgNormstroemung: // Normstroemung
            for(eeNormstroemungEinheit Ne = eeNormstroemungEinheit.mem_sec; Ne < eeNormstroemungEinheit.Anzahl; Ne++)
            {
                cboA1MBvonEinh.Items.Add(_locRM.GetString(Ne.ToString() + Einheitensystem)); // mem_sec
            }
        break;
        case (int)eeMessgroesseA1.mgNormvolumenstrom: // Normvolumendurchfluss
            if(rbtnA1US.Checked)
            {
                for(eeNormvolumendurchflussEinheitUS Nve = eeNormvolumendurchflussEinheitUS.mem3_min; Nve < eeNormvolumendurchflussEinheitUS.Anzahl; Nve++)
                {
                    cboA1MBvonEinh.Items.Add(_locRM.GetString(Nve.ToString() + Einheitensystem));
                }
            }
            else
            {
                for(eeNormvolumendurchflussEinheitSI Nve = eeNormvolumendurchflussEinheitSI.mem3_h; Nve < eeNormvolumendurchflussEinheitSI.Anzahl; Nve++)
                {
                    cboA1MBvonEinh.Items.Add(_locRM.GetString(Nve.ToString() + Einheitensystem));
                }
            }
        break;
        case (int)eeMessgroesseA1.mgTemperatur: // Temperatur
            // Temperature has no low-flow cutoff, so the cutoff is switched off and locked while
            // the list is built.
            chkMinimalStroemungsAbschaltungAktiv.Checked = false;
            gboA1MinimalStroemungsAbschaltung.Enabled = false;

            for(eeTemperaturEinheit Te = eeTemperaturEinheit.meGrad; Te < eeTemperaturEinheit.Anzahl; Te++)
            {
                cboA1MBvonEinh.Items.Add(_locRM.GetString(Te.ToString() + Einheitensystem));
            }
        break;
    }
    // Always moves the selection to the first unit, or to none if the list is empty, which raises
    // the unit handler and relabels the fields.
    cboA1MBvonEinh.SelectedIndex = 0 < cboA1MBvonEinh.Items.Count ? 0 : -1;
}

private void AendereMesswertEinheitInTabAusgang1()
{
    int MbAltIndex;
    bool Einheit;

    Einheit = rbtnA1US.Checked;

    // The index is looked up from _mgA1Alt, captured before the change, in the newly selected unit
    // system, so the same physical unit can be selected again after the refill.
    MbAltIndex = HoleIndexFuerMessgroesseEinheit(
       _mgA1Alt,
       Einheit ? ALREREL.Einheit.US : ALREREL.Einheit.SI);

    // Messgroesse
    System.Diagnostics.Trace.WriteLine("AendereMesswertEinheitInTabAusgang1...");
    // Refilling selects the first entry, so the unit chosen before has to be restored from
    // MbAltIndex afterwards.
    FuelleCboA1MessgroesseEinheit();

    // die Werte stehen jetzt im neuen Einheitensystem: beim Wechsel der Einheit nicht nochmals SI/US umrechnen
    ALREREL.Einheit EinheitAlt = _aktDlgEinheit;
    // While the unit index is being restored, _aktDlgEinheit already holds the new system, so the
    // handlers fired by the selection change treat the values as already converted.
    _aktDlgEinheit = Einheit ? ALREREL.Einheit.US : ALREREL.Einheit.SI;

    // Einheiten setzen
    if(-1 < MbAltIndex)
    {
        // An index outside the new list, or a selection the control rejects, falls back to the
        // first unit, or to none if the list is empty.
        if(MbAltIndex < cboA1MBvonEinh.Items.Count)
        {
            try
            {
                cboA1MBvonEinh.SelectedIndex = MbAltIndex;
            }
            catch
            {
                if(0 == cboA1MBvonEinh.Items.Count)
                    cboA1MBvonEinh.SelectedIndex = -1;
                else
                    cboA1MBvonEinh.SelectedIndex = 0;
            }
        }
        else
        {
            if(0 == cboA1MBvonEinh.Items.Count)
                cboA1MBvonEinh.SelectedIndex = -1;
            else
                cboA1MBvonEinh.SelectedIndex = 0;
        }
        AktiviereFelderNachAenderungA1MessbereichEinheit();
    }
    // The previous unit system is restored, so _aktDlgEinheit only holds the new value while the
    // selection is being changed.
    _aktDlgEinheit = EinheitAlt;

    // The cutoff values depend on the unit just selected, so they are recomputed after the switch.
    BerechneWerteUndLimitsFuerMinimalStroemungsAbschaltungA1();
}

private void KorrekturFuerNeuesMediumInTabAusgang1()
{
    // A change of medium only requires recomputing the values and limits of the measured variable.
    // The selections themselves stay the same.
    BerechneWerteUndLimitsFuerMessgroessenA1();
}

private ALREREL.Messgroesse ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit()
{
    // Temperatur is the result when no measured variable is selected, since no case matches then.
    ALREREL.Messgroesse EE771Mb = ALREREL.Messgroesse.Temperatur;

    // Unlike LeseDatenAusA1Messgroesse, each flow branch has a default: an unknown or missing unit
    // index gives the per-minute ID. For example, mass flow in US with unit index -1 returns
    // Massenstrom_kg_min.
    switch(cboA1Messgroesse.SelectedIndex)
    {
        case (int)eeMessgroesseA1.mgMassenstrom: // Massendurchfluss
            if(rbtnA1US.Checked)
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeMassendurchflussEinheitUS.mekg_h: // lb/h
                    {
                        EE771Mb = ALREREL.Messgroesse.Massenstrom_kg_h;
                        break;
                    }
                    case (int)eeMassendurchflussEinheitUS.mekg_min: // lb/min
                    default:
                    {
                        EE771Mb = ALREREL.Messgroesse.Massenstrom_kg_min;
                        break;
                    }
                }
            }
            else
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeMassendurchflussEinheitSI.mekg_h: // kg/h
                    {
                        EE771Mb = ALREREL.Messgroesse.Massenstrom_kg_h;
                        break;
                    }
                    case (int)eeMassendurchflussEinheitSI.mekg_sec: // kg/s
                    {
                        EE771Mb = ALREREL.Messgroesse.Massenstrom_kg_s;
                        break;
                    }
                    case (int)eeMassendurchflussEinheitSI.mekg_min: // kg/min
                    default:
                    {
                        EE771Mb = ALREREL.Messgroesse.Massenstrom_kg_min;
                        break;
                    }
                }
            }
        break;
        case (int)eeMessgroesseA1.mgNormstroemung: // Normstroemung
        {
            EE771Mb = ALREREL.Messgroesse.Normstroemungsgeschwindigkeit;
            break;
        }
        case (int)eeMessgroesseA1.mgNormvolumenstrom: // Normvolumendurchfluss
            if(rbtnA1US.Checked)
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeNormvolumendurchflussEinheitUS.mel_min: // GAL/min
                    {
                        EE771Mb = ALREREL.Messgroesse.Volumenstrom_l_min;
                        break;
                    }
                    case (int)eeNormvolumendurchflussEinheitUS.mem3_min: // ACF/min
                    default:
                    {
                        EE771Mb = ALREREL.Messgroesse.Volumenstrom_m3_min;
                        break;
                    }
                }
            }
            else
            {
                switch(cboA1MBvonEinh.SelectedIndex)
                {
                    case (int)eeNormvolumendurchflussEinheitSI.mel_min: // l/min
                    {
                        EE771Mb = ALREREL.Messgroesse.Volumenstrom_l_min;
                        break;
                    }
                    case (int)eeNormvolumendurchflussEinheitSI.mem3_h: // m³/h
                    {
                        EE771Mb = ALREREL.Messgroesse.Volumenstrom_m3_h;
                        break;
                    }
                    case (int)eeNormvolumendurchflussEinheitSI.mem3_min:
                    default:
                    {
                        EE771Mb = ALREREL.Messgroesse.Volumenstrom_m3_min;
                        break;
                    }
                }
            }
        break;
        case (int)eeMessgroesseA1.mgTemperatur: // Temperatur
        {
            EE771Mb = ALREREL.Messgroesse.Temperatur;
            break;
        }
    }

    // The result is only returned and never written to the model. cboA1MBvonEinh_Enter stores it
    // in _mgA1Alt.
    return EE771Mb;
}

#endregion Tab Ausgang1
}
}
