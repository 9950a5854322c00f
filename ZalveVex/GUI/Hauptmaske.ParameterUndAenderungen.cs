/*
 * Builds the main window's info list, loads the OEM, configuration, norm and model settings from
 * the XML files named in _param, and checks the running assembly's MD5 hash against an expected
 * value from _param. It reads the start arguments to decide whether the FPP tab stays. It also
 * fans the shared device object _tm out to the per-tab write, read and unit-change methods. The
 * ZeigeAenderungen_* methods each turn an index into one field key plus old and new display texts,
 * taking old from a ...TM property and new from the matching ...Dlg property. They return false
 * once the index runs past their last field, so a caller can step the index up from 0 until false.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using Medium;
using System.Diagnostics;

namespace ZalveVex.GUI
{
    public partial class Hauptmaske : Form
    {
        /// <summary>
        /// Rebuilds lvAktuell from scratch. It makes one row per eeInfoliste value, with a
        /// localized label from _locRM and one value column taken from _tm. Rows whose feature the
        /// device does not support are left out.
        /// </summary>
        private void FuelleInfoListe()
        {
            // Details view with full-row selection and grid lines is needed so the value column
            // added as a sub-item is visible next to each label.
            lvAktuell.View = View.Details;
            lvAktuell.FullRowSelect = true;
            lvAktuell.GridLines = true;

            // Vorhandene Einträge entfernen
            for (int index = lvAktuell.Items.Count - 1; index >= 0; index--)
                lvAktuell.Items.RemoveAt(index);

            ListViewItem eintrag = null;
            // The "US" or "SI" text is both the value shown in the units row and the suffix for
            // the unit resource keys below. For example, in US mode the pipe unit key is the enum
            // name of eeRohrnennweiteEinheit.memm followed by "US".
            string einheitssystem = _tm.ALREREL_MessEinheitTM == ALREREL.Einheit.US ? "US" : "SI";
            string rohrweiteEinheit = _locRM.GetString(eeRohrnennweiteEinheit.memm.ToString() + einheitssystem);
            string druckEinheit = _locRM.GetString(eeProzessdruckEinheit.mebar.ToString() + einheitssystem);
            bool anzeigen = true;

            // Walks the enum values in numeric order from infoBeschreibung up to, but not
            // including, the Anzahl value. Row order in the list therefore follows the enum order,
            // not the order of the cases below.
            for (eeInfoliste info = eeInfoliste.infoBeschreibung; info < eeInfoliste.Anzahl; info++)
            {
                // The row label is looked up by the enum member's name, and the member's numeric
                // value doubles as the row's image index.
                eintrag = new ListViewItem(_locRM.GetString(info.ToString()), (int)info);
                // Reset for every row, because only the optional cases below set it to false.
                anzeigen = true;

                switch (info)
                {
                    case eeInfoliste.infoBauform:
                        eintrag.SubItems.Add(_tm.EE97_Bauform.ToString());
                        break;
                    case eeInfoliste.infoBeschreibung:
                        eintrag.SubItems.Add(_tm.ALREREL_FreierTextTM);
                        break;
                    case eeInfoliste.infoDatumKundJustTemperatur:
                        // A date whose year is 1 is the default DateTime value, so the date is
                        // treated as never set. The cell is also blanked when customer adjustment
                        // is switched off, even if a date exists.
                        if (_tm.EE97_DatumKundeJustageTemperaturTM.Year == 1 || !_tm.ALREREL_KundenjustageTemperaturAktiv)
                            eintrag.SubItems.Add("");
                        else
                            eintrag.SubItems.Add(_tm.EE97_DatumKundeJustageTemperaturTM.ToShortDateString());
                        break;
                    case eeInfoliste.infoDatumKundJustStroemung:
                        if (_tm.EE97_DatumKundeJustageStroemungTM.Year == 1 || !_tm.ALREREL_KundenjustageStroemungAktiv)
                            eintrag.SubItems.Add("");
                        else
                            eintrag.SubItems.Add(_tm.EE97_DatumKundeJustageStroemungTM.ToShortDateString());
                        break;
                    case eeInfoliste.infoEinheiten:
                        eintrag.SubItems.Add(einheitssystem);
                        break;
                    case eeInfoliste.infoMessbereich:
                        // Shows the sensor's measuring range together with the name held in
                        // _normDat, for example "value - name".
                        eintrag.SubItems.Add(string.Format("{0} - {1}", _tm.EE97_Messbereich, _normDat.Bezeichnung));
                        break;
                    case eeInfoliste.infoModellALREREL:
                        eintrag.SubItems.Add(_tm.ALREREL_Modell);
                        break;
                    case eeInfoliste.infoModellFuehler:
                        eintrag.SubItems.Add(_tm.EE97_Modell);
                        break;
                    case eeInfoliste.infoProzessdruck:
                        // In US mode the stored pressure is converted by BerechneProzessdruckUS
                        // before display. In SI mode it is shown as stored. Both use three
                        // decimals, so 1013.25 becomes "1013.250", followed by the localized unit.
                        if (_tm.ALREREL_MessEinheitTM == ALREREL.Einheit.US)
                            eintrag.SubItems.Add(string.Format("{0} {1}", BerechneProzessdruckUS(_tm.EE97_LuftdruckKundeTM).ToString("##0.000"), druckEinheit));
                        else
                            eintrag.SubItems.Add(string.Format("{0} {1}", _tm.EE97_LuftdruckKundeTM.ToString("##0.000"), druckEinheit));
                        break;
                    case eeInfoliste.infoRohrweite:
                        // Same pattern as the pressure row: converted by BerechneRohrnennweiteUS
                        // in US mode, raw in SI mode, and always with one decimal.
                        if (_tm.ALREREL_MessEinheitTM == ALREREL.Einheit.US)
                            eintrag.SubItems.Add(string.Format("{0} {1}", BerechneRohrnennweiteUS(_tm.EE97_RohrnennweiteKundeTM).ToString("##0.0"), rohrweiteEinheit));
                        else
                            eintrag.SubItems.Add(string.Format("{0} {1}", _tm.EE97_RohrnennweiteKundeTM.ToString("##0.0"), rohrweiteEinheit));
                        break;
                    case eeInfoliste.infoSeriennummerALREREL:
                        eintrag.SubItems.Add(_tm.ALREREL_Seriennummer);
                        break;
                    case eeInfoliste.infoSeriennummerFuehler:
                        eintrag.SubItems.Add(_tm.EE97_Seriennummer);
                        break;
                    case eeInfoliste.infoSWVersionALREREL:
                        eintrag.SubItems.Add(_tm.ALREREL_SWVersion);
                        break;
                    case eeInfoliste.infoSWVersionFuehler:
                        eintrag.SubItems.Add(_tm.EE97_SWVersion);
                        break;
                    case eeInfoliste.infoMedium2:
                        // The medium rows appear only when the device supports choosing a medium
                        // and the choice is changeable. Otherwise anzeigen is cleared and the
                        // whole row is dropped rather than shown empty.
                        if (_tm.UnterstuetzungWahlMedium() && _tm.WahlMediumAenderbar())
                            eintrag.SubItems.Add(_tm.ALREREL_MediumBezeichnungTM);
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoAktivesMedium:
                        if (_tm.UnterstuetzungWahlMedium() && _tm.WahlMediumAenderbar())
                            eintrag.SubItems.Add(_locRM.GetString("infoAktivesMediumText" + _tm.ALREREL_AktivesMediumTM.ToString()));
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoFormelVersion:
                        if (_tm.UnterstuetzungWahlMedium() && _tm.WahlMediumAenderbar())
                            eintrag.SubItems.Add(_tm.ALREREL_BerechnungsVersion.ToString());
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoStroemungsAbschaltung:
                        // The device feature check UnterstuetzungMBus0Punktabschaltung gates this
                        // row and the norm, pressure transmitter, communication, bus protocol and
                        // address rows. Older devices therefore show none of them.
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                            eintrag.SubItems.Add(string.Format("{0} / {1}", _tm.ALREREL_AbschaltwertTM.ToString(), _tm.ALREREL_HystereseTM.ToString()));
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoMessrate:
                        if (_tm.UnterstuetzungMessrate())
                            eintrag.SubItems.Add(string.Format("{0}", _tm.ALREREL_MessrateTM.ToString()));
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoNormbedingungen:
                        // The temperature and pressure units are hard-coded per unit system here
                        // (°C/mbar or °F/psi) instead of coming from the resource file.
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                            eintrag.SubItems.Add(string.Format("{0} {1}, {2} {3}",
                                _tm.ALREREL_NormTemperaturTM.ToString(),
                                _tm.ALREREL_MessEinheitTM == ALREREL.Einheit.SI ? "°C" : "°F",
                                _tm.ALREREL_NormDruckTM.ToString(),
                                _tm.ALREREL_MessEinheitTM == ALREREL.Einheit.SI ? "mbar" : "psi"));
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoDrucktransmitterTyp:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                            eintrag.SubItems.Add(HoleTextFuerDruckTransmitterTyp(_tm.ALREREL_DruckoffsetTM));
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoKommunikationsparameter:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                            eintrag.SubItems.Add(string.Format("{0}, {1}, {2}", _tm.ALREREL_BaudrateTM.ToString(), _tm.ALREREL_ParitaetTM.ToString(), _tm.ALREREL_StopbitsTM.ToString()));
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoBusprotokoll:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                            eintrag.SubItems.Add(_tm.ALREREL_BusprotokollTM.ToString());
                        else
                            anzeigen = false;
                        break;
                    case eeInfoliste.infoNetzadresse:
                        if (_tm.UnterstuetzungMBus0Punktabschaltung())
                            eintrag.SubItems.Add(_tm.ALREREL_NetzwerkAdresseTM.ToString());
                        else
                            anzeigen = false;
                        break;
                }

                // A row is added only when it was not suppressed. A value that is in the enum
                // range but has no case here is still added with just its label.
                if (anzeigen)
                    lvAktuell.Items.Add(eintrag);
            }
        }

        /// <summary>
        /// Shows a status text in lblMeldung, or hides the label when the text is empty. When
        /// hiding, the old text is kept in the label. A null argument throws, because Length is
        /// read directly.
        /// </summary>
        private void MeldungAusgeben(string meldung)
        {
            if (meldung.Length > 0)
            {
                lblMeldung.Text = meldung;
                lblMeldung.Visible = true;
            }
            else
            {
                lblMeldung.Visible = false;
            }
        }

        /// <summary>
        /// The OEM table is initialised with two built-in default strings. The logo is loaded only
        /// when initialisation succeeds and a logo path is set.
        /// </summary>
        private void LeseOemParameter()
        {
            _oemDat.Datei = _param.OEM_DateiXML;

            if (_oemDat.InitOemDatTabelle("Contoso Messtechnik", "by Contoso Messtechnik GmbH") && _oemDat.LogoHauptmaske != string.Empty)
            {
                try
                {
                    // Image.FromFile keeps the file locked while the image is in use. Any load
                    // error is swallowed, so the panel keeps whatever background it had.
                    panelOben.BackgroundImage = Image.FromFile(_oemDat.LogoHauptmaske);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Points the configuration table at the file named in _param and loads it.
        /// </summary>
        private void LeseCfgParameter()
        {
            _cfgDat.Datei = _param.CFG_DateiXML;
            _cfgDat.InitCfgDatTabelle();
        }

        /// <summary>
        /// Fills the default minimum and maximum limits of the norm data from the four
        /// CfgDefault...MinMax helpers. Each pair arrives as double and is narrowed to float.
        /// </summary>
        private void LeseNormDatParameter()
        {
            _normDat.Datei = _param.NormstroemunggeschwindigkeitXML;

            // The same two out variables are reused for each pair, so each pair must be stored
            // before the next helper call overwrites them.
            double min, max;

            CfgDefaultNormstroemungMinMax(out min, out max);
            _normDat.NormstroemungMinDefault = (float)min;
            _normDat.NormstroemungMaxDefault = (float)max;

            CfgDefaultRohrnennweiteMinMax(out min, out max);
            _normDat.DurchmesserMinDefault = (float)min;
            _normDat.DurchmesserMaxDefault = (float)max;

            CfgDefaultNormTemperaturMinMax(out min, out max);
            _normDat.StandardTemperaturMinDefault = (float)min;
            _normDat.StandardTemperaturMaxDefault = (float)max;

            CfgDefaultNormDruckMinMax(out min, out max);
            _normDat.StandardDruckMinDefault = (float)min;
            _normDat.StandardDruckMaxDefault = (float)max;
        }

        private void LeseModellDatParameter()
        {
            _modellDat.Datei = _param.Modell_DateiXML;
            _modellDat.InitModellDatTabelle();
        }

        /// <summary>
        /// Hashes the executable's own file and compares it with the expected hash from
        /// _param.QStatus. Both values are written to the trace output. A mismatch marks the window
        /// title as a test version.
        /// </summary>
        private void PruefeFreigabeVomHauptprogramm()
        {
            string dateiName = "";
            string md5Ist = "";
            string md5Soll = "";
            StringComparer vergleicher = StringComparer.OrdinalIgnoreCase;

            try
            {
                // FileName from FileVersionInfo is the full path of the running assembly, so the
                // hash covers exactly the file that is executing.
                dateiName = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileName;
                md5Ist = QStatus.BerechneMd5HashVonDatei(dateiName);
                md5Soll = _param.QStatus;

                Trace.WriteLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
                Trace.WriteLine("Name       : " + dateiName);
                Trace.WriteLine("MD5ist     : " + md5Ist);
                Trace.WriteLine("MD5soll    : " + md5Soll);

                // The comparison ignores case, so an upper-case and a lower-case hex spelling of
                // the same hash still count as equal.
                if (vergleicher.Compare(md5Soll, md5Ist) == 0)
                {
                    Trace.WriteLine("Q-Status   : Freigegeben");
                }
                else
                {
                    // Nicht freigegebene Version im Fenstertitel kennzeichnen
                    this.Text = this.Text + "     {*** Attention! This is a not released testversion! ***}";
                    Trace.WriteLine("Q-Status   : TEST");
                }

                Trace.WriteLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks at the first real command-line argument (index 0 is the program path). If it
        /// carries an FPP file that exists and reads successfully, the FPP tab is opened. Otherwise
        /// the FPP tab is removed and the first output tab is shown.
        /// </summary>
        private void StartParameterAuswerten()
        {
            string[] argumente = Environment.GetCommandLineArgs();
            bool fppGelesen = false;

            // The length check of at least 5 makes Substring(1, 4) safe. The character at index 0
            // is skipped, so any one-character prefix is accepted. For example, "/fpp:data.fpp"
            // matches because the comparison is upper-cased, and it yields "data.fpp".
            if (argumente.GetLength(0) > 1 && argumente[1].Length >= 5 && argumente[1].Substring(1, 4).ToUpper() == "FPP:")
            {
                // GetFullPath resolves a relative name against the current working directory.
                string fppDatei = Path.GetFullPath(argumente[1].Substring(5));
                // Removes a "\bin\Debug\" or "\bin\Release\" segment, so "C:\proj\bin\Debug\a.fpp"
                // becomes "C:\proj\a.fpp".
                fppDatei = fppDatei.Replace("\\bin\\Debug\\", "\\");
                fppDatei = fppDatei.Replace("\\bin\\Release\\", "\\");

                if (File.Exists(fppDatei))
                {
                    InitialisiereTabFppDatei(fppDatei, Sprache, _tm.ComPort);
                    tabControlALREREL.SelectTab("tabPageFPP");
                    // The success flag comes from _fpp after initialisation. A file that exists
                    // but fails to load is handled the same as a missing one.
                    fppGelesen = _fpp.FppDateiGelesen;
                }
            }

            if (!fppGelesen)
            {
                // Ohne FPP Datei wird die FPP Seite entfernt
                tabControlALREREL.TabPages.RemoveByKey("tabPageFPP");
                tabControlALREREL.SelectTab("tabPageAusgang1");

                // Restores a minimised window and brings it to the front, but only on the path
                // without an FPP file.
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;

                Activate();
            }
        }

        /// <summary>
        /// Pushes all values from _tm into the controls. The unit radio buttons are set first, then
        /// the info list, then each tab page in a fixed order.
        /// </summary>
        private void SchreibeDatenInDialoge()
        {
            SchreibeMesswertEinheitInDialoge();
            FuelleInfoListe();
            SchreibeDatenAufSeiteAusgang1();
            SchreibeDatenAufSeiteAusgang2();
            SchreibeDatenAufSeiteDisplay();
            SchreibeDatenAufSeiteJustage();
            SchreibeDatenAufSeiteMesswerte();
            SchreibeDatenAufSeiteEinstellungen();
            SchreibeDatenAufSeiteDruckTransmitter();
            SchreibeDatenAufSeiteBuskonfiguration();
        }

        /// <summary>
        /// Both output tabs' unit radio buttons follow the same dialog unit, so the two groups
        /// always agree after this call. Changing Checked raises the buttons' CheckedChanged
        /// events.
        /// </summary>
        private void SchreibeMesswertEinheitInDialoge()
        {
            if (_tm.ALREREL_MessEinheitDlg == ALREREL.Einheit.SI)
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

        /// <summary>
        /// Converts the displayed values on every unit-dependent tab, then records the new unit in
        /// _aktDlgEinheit. The per-tab methods run while _aktDlgEinheit still holds the previous
        /// unit. There are no unit calls for the adjustment and bus configuration tabs.
        /// </summary>
        private void AendereMesswertEinheitInDialoge()
        {
            AendereMesswertEinheitInTabAusgang1();
            AendereMesswertEinheitInTabAusgang2();
            AendereMesswertEinheitInTabDisplay();
            AendereMesswertEinheitInTabMesswerte();
            AendereMesswertEinheitInTabEinstellungen();
            AendereMesswertEinheitInTabDruckTransmitter();

            // Only the output 1 button decides the stored unit. This relies on the output 2
            // buttons being kept in sync with it.
            if (rbtnA1US.Checked)
                _aktDlgEinheit = ALREREL.Einheit.US;
            else
                _aktDlgEinheit = ALREREL.Einheit.SI;
        }

        /// <summary>
        /// Reads every tab's controls back into the ...Dlg values of _tm, in the same tab order
        /// used when writing them.
        /// </summary>
        private void LeseDatenAusDialoge()
        {
            LeseDatenVonSeiteAusgang1();
            LeseDatenVonSeiteAusgang2();
            LeseDatenVonSeiteDisplay();
            LeseDatenVonSeiteJustage();
            LeseDatenVonSeiteMesswerte();
            LeseDatenVonSeiteEinstellungen();
            LeseDatenVonSeiteDruckTransmitter();
            LeseDatenVonSeiteBuskonfiguration();
        }

        /// <summary>
        /// Change list for output 1, fields 0 to 16. Index 17 or above, or a negative index,
        /// returns false with empty texts. Fields whose control is disabled still return true with
        /// the field key set but alt and neu left empty.
        /// </summary>
        private bool ZeigeAenderungen_Ausgang1(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            switch (idx)
            {
                case 0:
                    feld = "feldAusgangsart";
                    neu = HoleTextFuerAusgangsart(_tm.ALREREL_A1AusgangsModeDlg);
                    alt = HoleTextFuerAusgangsart(_tm.ALREREL_A1AusgangsModeTM);
                    break;
                case 1:
                    feld = "feldMessgroesse";
                    neu = HoleTextFuerMessgroesse(_tm.ALREREL_A1MessgroesseDlg);
                    alt = HoleTextFuerMessgroesse(_tm.ALREREL_A1MessgroesseTM);
                    break;
                case 2:
                    feld = "feldSchaltermode";
                    // The switch mode text is taken from the same output mode value as field 0,
                    // only through a different text helper.
                    if (cboA1SchalterMode.Enabled)
                    {
                        neu = HoleTextFuerSchaltermode(_tm.ALREREL_A1AusgangsModeDlg);
                        alt = HoleTextFuerSchaltermode(_tm.ALREREL_A1AusgangsModeTM);
                    }
                    break;
                case 3:
                    feld = "feldSchaltertyp";
                    if (cboA1SchalterTyp.Enabled)
                    {
                        neu = HoleTextFuerSchaltertyp(_tm.ALREREL_R1RelaisModeDlg);
                        alt = HoleTextFuerSchaltertyp(_tm.ALREREL_R1RelaisModeTM);
                    }
                    break;
                case 4:
                    feld = "feldEinheiten";
                    neu = HoleTextFuerMesswerteinheit(_tm.ALREREL_MessEinheitDlg);
                    alt = HoleTextFuerMesswerteinheit(_tm.ALREREL_MessEinheitTM);
                    break;
                case 5:
                    feld = "feldMessbereichVon";
                    // The grouping format gives four decimals with group separators from the
                    // current culture. For example, 12345.6 becomes "12,345.6000" under an English
                    // culture.
                    neu = _tm.ALREREL_A1MessbereichVonDlg.ToString("###,###,##0.0000");
                    alt = _tm.ALREREL_A1MessbereichVonTM.ToString("###,###,##0.0000");
                    break;
                case 6:
                    feld = "feldMessbereichBis";
                    neu = _tm.ALREREL_A1MessbereichBisDlg.ToString("###,###,##0.0000");
                    alt = _tm.ALREREL_A1MessbereichBisTM.ToString("###,###,##0.0000");
                    break;
                case 7:
                    feld = "feldMessbereichEinh";
                    // The range unit depends on both the measured quantity and the unit system, so
                    // a change of either one shows up here.
                    neu = HoleTextFuerMessgroesseEinheit(_tm.ALREREL_A1MessgroesseDlg, _tm.ALREREL_MessEinheitDlg);
                    alt = HoleTextFuerMessgroesseEinheit(_tm.ALREREL_A1MessgroesseTM, _tm.ALREREL_MessEinheitTM);
                    break;
                case 8:
                    feld = "feldAnalogVon";
                    if (cboA1AusgangsSignal.Enabled)
                    {
                        // Two decimals, so 4 becomes "4.00". The analog limits are reported only
                        // while the output signal box is enabled.
                        neu = _tm.ALREREL_A1AnalogVonDlg.ToString("##0.00");
                        alt = _tm.ALREREL_A1AnalogVonTM.ToString("##0.00");
                    }
                    break;
                case 9:
                    feld = "feldAnalogBis";
                    if (cboA1AusgangsSignal.Enabled)
                    {
                        neu = _tm.ALREREL_A1AnalogBisDlg.ToString("##0.00");
                        alt = _tm.ALREREL_A1AnalogBisTM.ToString("##0.00");
                    }
                    break;
                case 10:
                    feld = "feldAnalogEinh";
                    // The analog unit's visibility follows cboA1ABvonEinh, while its text is
                    // derived from the output mode value.
                    if (cboA1ABvonEinh.Enabled)
                    {
                        neu = HoleTextFuerAnalogEinheit(_tm.ALREREL_A1AusgangsModeDlg);
                        alt = HoleTextFuerAnalogEinheit(_tm.ALREREL_A1AusgangsModeTM);
                    }
                    break;
                case 11:
                    feld = "feldSchaltpunkt1";
                    if (txtA1Schaltpunkt1.Enabled)
                    {
                        neu = _tm.ALREREL_A1Schaltpunkt1Dlg.ToString("###,###,##0.0000");
                        alt = _tm.ALREREL_A1Schaltpunkt1TM.ToString("###,###,##0.0000");
                    }
                    break;
                case 12:
                    feld = "feldHysterese1";
                    if (txtA1Hysterese1.Enabled)
                    {
                        neu = _tm.ALREREL_A1Hysterese1Dlg.ToString("##0.00");
                        alt = _tm.ALREREL_A1Hysterese1TM.ToString("##0.00");
                    }
                    break;
                case 13:
                    feld = "feldSchaltpunkt2";
                    if (txtA1Schaltpunkt2.Enabled)
                    {
                        neu = _tm.ALREREL_A1Schaltpunkt2Dlg.ToString("###,###,##0.0000");
                        alt = _tm.ALREREL_A1Schaltpunkt2TM.ToString("###,###,##0.0000");
                    }
                    break;
                case 14:
                    feld = "feldHysterese2";
                    if (txtA1Hysterese2.Enabled)
                    {
                        neu = _tm.ALREREL_A1Hysterese2Dlg.ToString("##0.00");
                        alt = _tm.ALREREL_A1Hysterese2TM.ToString("##0.00");
                    }
                    break;
                case 15:
                    feld = "feldAbschaltwert";
                    // The cut-off value and its hysteresis are both gated by whether the
                    // minimum-flow checkbox is enabled, not by whether it is checked.
                    if (chkMinimalStroemungsAbschaltungAktiv.Enabled)
                    {
                        neu = _tm.ALREREL_AbschaltwertDlg.ToString("##0.00");
                        alt = _tm.ALREREL_AbschaltwertTM.ToString("##0.00");
                    }
                    break;
                case 16:
                    feld = "feldHysterese";
                    if (chkMinimalStroemungsAbschaltungAktiv.Enabled)
                    {
                        neu = _tm.ALREREL_HystereseDlg.ToString("##0.00");
                        alt = _tm.ALREREL_HystereseTM.ToString("##0.00");
                    }
                    break;
                default:
                    gefunden = false;
                    break;
            }

            return gefunden;
        }

        /// <summary>
        /// Change list for output 2, fields 0 to 12. Unlike output 1 it has no unit or analog
        /// fields but adds pulse width and pulse value. Disabled controls again give the field key
        /// with empty texts.
        /// </summary>
        private bool ZeigeAenderungen_Ausgang2(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            switch (idx)
            {
                case 0:
                    feld = "feldAusgangsart";
                    neu = HoleTextFuerAusgangsart(_tm.ALREREL_A2AusgangsModeDlg);
                    alt = HoleTextFuerAusgangsart(_tm.ALREREL_A2AusgangsModeTM);
                    break;
                case 1:
                    feld = "feldMessgroesse";
                    neu = HoleTextFuerMessgroesse(_tm.ALREREL_A2MessgroesseDlg);
                    alt = HoleTextFuerMessgroesse(_tm.ALREREL_A2MessgroesseTM);
                    break;
                case 2:
                    feld = "feldSchaltermode";
                    if (cboA2SchalterMode.Enabled)
                    {
                        neu = HoleTextFuerSchaltermode(_tm.ALREREL_A2AusgangsModeDlg);
                        alt = HoleTextFuerSchaltermode(_tm.ALREREL_A2AusgangsModeTM);
                    }
                    break;
                case 3:
                    feld = "feldSchaltertyp";
                    if (cboA2SchalterTyp.Enabled)
                    {
                        neu = HoleTextFuerSchaltertyp(_tm.ALREREL_R2RelaisModeDlg);
                        alt = HoleTextFuerSchaltertyp(_tm.ALREREL_R2RelaisModeTM);
                    }
                    break;
                case 4:
                    feld = "feldMessbereichVon";
                    neu = _tm.ALREREL_A2MessbereichVonDlg.ToString("###,###,##0.0000");
                    alt = _tm.ALREREL_A2MessbereichVonTM.ToString("###,###,##0.0000");
                    break;
                case 5:
                    feld = "feldMessbereichBis";
                    neu = _tm.ALREREL_A2MessbereichBisDlg.ToString("###,###,##0.0000");
                    alt = _tm.ALREREL_A2MessbereichBisTM.ToString("###,###,##0.0000");
                    break;
                case 6:
                    feld = "feldMessbereichEinh";
                    neu = HoleTextFuerMessgroesseEinheit(_tm.ALREREL_A2MessgroesseDlg, _tm.ALREREL_MessEinheitDlg);
                    alt = HoleTextFuerMessgroesseEinheit(_tm.ALREREL_A2MessgroesseTM, _tm.ALREREL_MessEinheitTM);
                    break;
                case 7:
                    feld = "feldImpulsbreite";
                    if (txtA2Impulslaenge.Enabled)
                    {
                        neu = _tm.ALREREL_A2ImpulsbreiteDlg.ToString("##0.00");
                        alt = _tm.ALREREL_A2ImpulsbreiteTM.ToString("##0.00");
                    }
                    break;
                case 8:
                    feld = "feldImpulswert";
                    if (txtA2Impulswert.Enabled)
                    {
                        // The pulse value allows larger numbers with three decimals, so 1500
                        // becomes "1,500.000" under an English culture.
                        neu = _tm.ALREREL_A2ImpulswertDlg.ToString("###,###,###,##0.000");
                        alt = _tm.ALREREL_A2ImpulswertTM.ToString("###,###,###,##0.000");
                    }
                    break;
                case 9:
                    feld = "feldSchaltpunkt1";
                    if (txtA2Schaltpunkt1.Enabled)
                    {
                        neu = _tm.ALREREL_A2Schaltpunkt1Dlg.ToString("###,###,##0.0000");
                        alt = _tm.ALREREL_A2Schaltpunkt1TM.ToString("###,###,##0.0000");
                    }
                    break;
                case 10:
                    feld = "feldHysterese1";
                    if (txtA2Hysterese1.Enabled)
                    {
                        neu = _tm.ALREREL_A2Hysterese1Dlg.ToString("##0.00");
                        alt = _tm.ALREREL_A2Hysterese1TM.ToString("##0.00");
                    }
                    break;
                case 11:
                    feld = "feldSchaltpunkt2";
                    if (txtA2Schaltpunkt2.Enabled)
                    {
                        neu = _tm.ALREREL_A2Schaltpunkt2Dlg.ToString("###,###,##0.0000");
                        alt = _tm.ALREREL_A2Schaltpunkt2TM.ToString("###,###,##0.0000");
                    }
                    break;
                case 12:
                    feld = "feldHysterese2";
                    if (txtA2Hysterese2.Enabled)
                    {
                        neu = _tm.ALREREL_A2Hysterese2Dlg.ToString("##0.00");
                        alt = _tm.ALREREL_A2Hysterese2TM.ToString("##0.00");
                    }
                    break;
                default:
                    gefunden = false;
                    break;
            }

            return gefunden;
        }

        /// <summary>
        /// Change list for the display tab, fields 0 to 2. Fields 0 and 1 both derive from the
        /// single display mode value through different text helpers, so one mode change can show up
        /// in both rows.
        /// </summary>
        private bool ZeigeAenderungen_Display(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            switch (idx)
            {
                case 0:
                    feld = "feldDisplayMode";
                    neu = HoleTextFuerDisplaymode(_tm.ALREREL_DisplayModeDlg);
                    alt = HoleTextFuerDisplaymode(_tm.ALREREL_DisplayModeTM);
                    break;
                case 1:
                    feld = "feldDisplayBeleuchtung";
                    neu = HoleTextFuerDisplayBeleuchtung(_tm.ALREREL_DisplayModeDlg);
                    alt = HoleTextFuerDisplayBeleuchtung(_tm.ALREREL_DisplayModeTM);
                    break;
                case 2:
                    feld = "feldDisplayBezeichnung";
                    // The free text is compared as-is, with no formatting.
                    neu = _tm.ALREREL_FreierTextDlg;
                    alt = _tm.ALREREL_FreierTextTM;
                    break;
                default:
                    gefunden = false;
                    break;
            }

            return gefunden;
        }

        /// <summary>
        /// Change list for the measurement tab. It has only field 0, and only when the device
        /// supports the measuring rate. Unlike the other lists, an unsupported field returns false
        /// instead of true with empty texts.
        /// </summary>
        private bool ZeigeAenderungen_Messwerte(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            if (idx == 0)
            {
                if (_tm.UnterstuetzungMessrate())
                {
                    feld = "feldMessrate";
                    neu = _tm.ALREREL_MessrateDlg.ToString();
                    alt = _tm.ALREREL_MessrateTM.ToString();
                }
                else
                {
                    gefunden = false;
                }
            }
            else
            {
                gefunden = false;
            }

            return gefunden;
        }

        /// <summary>
        /// Change list for the settings tab, fields 0 to 15. The medium fields depend on device
        /// support and on whether chkEMediumFreigabe is checked. Process pressure and the norm
        /// values are always reported, and pipe width is reported only when _DNfreigabe is set.
        /// </summary>
        private bool ZeigeAenderungen_Einstellungen(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            switch (idx)
            {
                case 0:
                    feld = "feldAktivesMedium";
                    // The active medium is gated only by device support, not by the medium release
                    // checkbox.
                    if (_tm.UnterstuetzungWahlMedium())
                    {
                        neu = _tm.ALREREL_AktivesMediumDlg.ToString();
                        alt = _tm.ALREREL_AktivesMediumTM.ToString();
                    }
                    break;
                case 1:
                    feld = "feldWahlMedium";
                    // The medium name is gated only by the checkbox, while the ID and coefficient
                    // fields below need both the checkbox and device support.
                    if (chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumBezeichnungDlg;
                        alt = _tm.ALREREL_MediumBezeichnungTM;
                    }
                    break;
                case 2:
                    feld = "feldMediumID";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumIdDlg.ToString();
                        alt = _tm.ALREREL_MediumIdTM.ToString();
                    }
                    break;
                case 3:
                    feld = "feldMediumF001";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        // The coefficients use four decimals with grouping, so 1.5 becomes
                        // "1.5000".
                        neu = _tm.ALREREL_MediumF001Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF001TM.ToString("###,##0.0000");
                    }
                    break;
                case 4:
                    feld = "feldMediumF002";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF002Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF002TM.ToString("###,##0.0000");
                    }
                    break;
                case 5:
                    feld = "feldMediumF003";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF003Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF003TM.ToString("###,##0.0000");
                    }
                    break;
                case 6:
                    feld = "feldMediumF004";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF004Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF004TM.ToString("###,##0.0000");
                    }
                    break;
                case 7:
                    feld = "feldMediumF005";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF005Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF005TM.ToString("###,##0.0000");
                    }
                    break;
                case 8:
                    feld = "feldMediumF006";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF006Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF006TM.ToString("###,##0.0000");
                    }
                    break;
                case 9:
                    feld = "feldMediumF007";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF007Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF007TM.ToString("###,##0.0000");
                    }
                    break;
                case 10:
                    feld = "feldMediumF008";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF008Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF008TM.ToString("###,##0.0000");
                    }
                    break;
                case 11:
                    feld = "feldMediumF009";
                    if (_tm.UnterstuetzungWahlMedium() && chkEMediumFreigabe.Checked)
                    {
                        neu = _tm.ALREREL_MediumF009Dlg.ToString("###,##0.0000");
                        alt = _tm.ALREREL_MediumF009TM.ToString("###,##0.0000");
                    }
                    break;
                case 12:
                    feld = "feldProzessdruck";
                    // The pressure is formatted as stored, without the US conversion that the info
                    // list applies.
                    neu = _tm.EE97_LuftdruckKundeDlg.ToString("##0.000");
                    alt = _tm.EE97_LuftdruckKundeTM.ToString("##0.000");
                    break;
                case 13:
                    feld = "feldRohrnennweite";
                    // The pipe width values are reported only while _DNfreigabe is set. Otherwise
                    // the field key comes back with empty texts.
                    if (_DNfreigabe)
                    {
                        neu = _tm.EE97_RohrnennweiteKundeDlg.ToString("##0.00");
                        alt = _tm.EE97_RohrnennweiteKundeTM.ToString("##0.00");
                    }
                    break;
                case 14:
                    feld = "feldNormDruck";
                    neu = _tm.ALREREL_NormDruckDlg.ToString("##0.00");
                    alt = _tm.ALREREL_NormDruckTM.ToString("##0.00");
                    break;
                case 15:
                    feld = "feldNormTemperatur";
                    neu = _tm.ALREREL_NormTemperaturDlg.ToString("##0.00");
                    alt = _tm.ALREREL_NormTemperaturTM.ToString("##0.00");
                    break;
                default:
                    gefunden = false;
                    break;
            }

            return gefunden;
        }

        /// <summary>
        /// Change list for the pressure transmitter tab, fields 0 to 5. All fields are
        /// unconditional, so any index in range always yields both texts.
        /// </summary>
        private bool ZeigeAenderungen_DruckTransmitter(int idx, out string feld, out string alt, out string neu)
        {
            bool gefunden = true;
            feld = "";
            alt = "";
            neu = "";

            switch (idx)
            {
                case 0:
                    feld = "feldDruckbereichVon";
                    neu = _tm.ALREREL_DruckbereichVonDlg.ToString("###,##0.000");
                    alt = _tm.ALREREL_DruckbereichVonTM.ToString("###,##0.000");
                    break;
                case 1:
                    feld = "feldDruckbereichBis";
                    neu = _tm.ALREREL_DruckbereichBisDlg.ToString("###,##0.000");
                    alt = _tm.ALREREL_DruckbereichBisTM.ToString("###,##0.000");
                    break;
                case 2:
                    feld = "feldDruckAnalogVon";
                    neu = _tm.ALREREL_DruckAnalogVonDlg.ToString("##0.000");
                    alt = _tm.ALREREL_DruckAnalogVonTM.ToString("##0.000");
                    break;
                case 3:
                    feld = "feldDruckAnalogBis";
                    neu = _tm.ALREREL_DruckAnalogBisDlg.ToString("##0.000");
                    alt = _tm.ALREREL_DruckAnalogBisTM.ToString("##0.000");
                    break;
                case 4:
                    feld = "feldDruckoffset";
                    neu = _tm.ALREREL_DruckoffsetDlg.ToString("##0.000");
                    alt = _tm.ALREREL_DruckoffsetTM.ToString("##0.000");
                    break;
                case 5:
                    feld = "feldDruckTMTyp";
                    // The transmitter type is not stored separately. It is derived from the
                    // pressure offset, so an offset change can also change this row.
                    neu = HoleTextFuerDruckTransmitterTyp(_tm.ALREREL_DruckoffsetDlg);
                    alt = HoleTextFuerDruckTransmitterTyp(_tm.ALREREL_DruckoffsetTM);
                    break;
                default:
                    gefunden = false;
                    break;
            }

            return gefunden;
        }
    }
}
