/*
 * Bridges the settings tab of the main form and the transmitter object `_tm`. The Schreibe methods
 * copy transmitter values into the medium combo box and the numeric fields, converting to US units
 * when rbtnA1US is checked. The Lese methods copy the fields back into `_tm`'s Dlg properties,
 * converted back to SI. The limit methods set each numeric field's range, decimals, step and unit
 * label. The Einstellungen methods open the COM link, write single EEPROM entries, read results
 * back and refresh the info list. EinstellungenWerkseinstellungAktivieren resets the checked
 * groups and then sends one B0x38 command with a bit mask.
 */
using Medium;
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ZalveVex.Properties;

namespace ZalveVex.GUI
{
    public partial class Hauptmaske : Form
    {
        /// <summary>
        /// Fills cboEMedien from `_medien` with entries of the form "NN: name", then picks the
        /// radio button and the `_MediumSet` state from the transmitter's active-medium flag. It
        /// selects the entry whose prefix matches the transmitter's medium id and sets the approval
        /// checkbox. FeldstatusEMedium runs last and may undo the selection.
        /// </summary>
        private void SchreibeDatenInEMedium()
        {
            string line = "";

            InitialisiereEMedium();
            cboEMedien.BeginUpdate();
            try
            {
                // Each list string carries a numeric id in its first five characters and the name
                // after them. For example "00012Water" becomes "12: Water". A string shorter than
                // five characters or with a non-numeric prefix throws. The empty catch then ends
                // the loop, so only the entries added before it remain.
                foreach (string s in _medien.HoleMedienliste(_tm.ALREREL_BerechnungsVersion))
                {
                    line = string.Format("{0:00}: {1}",
                                                  Convert.ToInt16(s.Substring(0, 5)),
                                                  s.Substring(5));
                    cboEMedien.Items.Add(line);
                }
            }
            catch
            {
            }
            // EndUpdate sits after the catch, so the combo box leaves update mode even when
            // parsing stopped early.
            cboEMedien.EndUpdate();

            // A value of 0 means the standard medium, and any other value means the selectable
            // (Wahl) medium. `_SetAkt` and `_SetNeu` start out equal, so no change is pending.
            if (_tm.ALREREL_AktivesMediumTM == 0)
            {
                _MediumSet._SetAkt = eeMediumsatz.msStdMedium;
                _MediumSet._SetNeu = eeMediumsatz.msStdMedium;
                rbtnEMedium1.Checked = true;
            }
            else
            {
                _MediumSet._SetAkt = eeMediumsatz.msWahlMedium;
                _MediumSet._SetNeu = eeMediumsatz.msWahlMedium;
                rbtnEMedium2.Checked = true;
            }

            // FindString matches a prefix, so id 7 searches for "07:" and finds "07: ...". It does
            // not match "107: ...". If no entry matches it returns -1, and assigning -1 clears the
            // selection.
            int index = cboEMedien.FindString(string.Format("{0:00}:",
                                                            _tm.ALREREL_MediumIdTM));
            cboEMedien.SelectedIndex = index;
            if (-1 < index)
            {
                // SindMediumParameterVomTmAktuell returns true whenever no Wahl medium is active.
                // The checkbox is therefore only left unchecked when the id is missing or when an
                // active medium's version or factors differ.
                chkEMediumFreigabe.Checked = SindMediumParameterVomTmAktuell();
            }
            else
            {
                chkEMediumFreigabe.Checked = false;
            }
            // FeldstatusEMedium reads chkEMediumFreigabe.Checked as its "changes allowed" flag, so
            // the checkbox must be set before this call.
            FeldstatusEMedium();
        }

        /// <summary>
        /// Limits are set before Value is assigned. NumericUpDown.Value throws when the value lies
        /// outside Minimum..Maximum, and in that case the error is logged and the field falls back
        /// to Minimum. The pipe-diameter limits are also computed here, and
        /// SchreibeDatenInERohrnennweite relies on them being in place.
        /// </summary>
        private void SchreibeDatenInEProzessdruck()
        {
            BerechneLimitsFuerProzessdruckE();
            BerechneLimitsFuerRohrnennweiteE();

            // The transmitter holds the pressure in SI units. It is converted for display only
            // when the US radio button is checked.
            float fDruck = _tm.EE97_LuftdruckKundeDlg;
            if (rbtnA1US.Checked)
            {
                fDruck = BerechneProzessdruckUS(fDruck);
            }

            try
            {
                // Casting a NaN or infinite float to decimal throws an OverflowException. That
                // case is caught too and also ends at Minimum.
                txtEProzessdruck.Value = (decimal)fDruck;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logEProzessdruck"), ex.Message);
                txtEProzessdruck.Value = txtEProzessdruck.Minimum;
            }
        }

        /// <summary>
        /// Computes no limits of its own. It needs BerechneLimitsFuerRohrnennweiteE to have run, as
        /// SchreibeDatenInEProzessdruck does, or the old range applies. It then refreshes the
        /// enable state of the diameter controls.
        /// </summary>
        private void SchreibeDatenInERohrnennweite()
        {
            float fWeite = _tm.EE97_RohrnennweiteKundeDlg;
            if (rbtnA1US.Checked)
            {
                fWeite = BerechneRohrnennweiteUS(fWeite);
            }

            try
            {
                txtERohrnennweite.Value = (decimal)fWeite;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logERohrnennweite"), ex.Message);
                txtERohrnennweite.Value = txtERohrnennweite.Minimum;
            }

            AktiviereFelderERohrnennweite();
        }

        /// <summary>
        /// Runs only when the transmitter supports the M-Bus zero-point cutoff; otherwise the field
        /// keeps its previous state. Unlike the process pressure, the stored value is shown without
        /// any US conversion.
        /// </summary>
        private void SchreibeDatenInENormTemperatur()
        {
            if (_tm.UnterstuetzungMBus0Punktabschaltung())
            {
                BerechneLimitsFuerNormTemperaturE();

                float fTemperatur = _tm.ALREREL_NormTemperaturDlg;
                try
                {
                    txtENormbedingungTemperatur.Value = (decimal)fTemperatur;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logENormTemperatur"), ex.Message);
                    txtENormbedingungTemperatur.Value = txtENormbedingungTemperatur.Minimum;
                }
            }
        }

        /// <summary>
        /// Works like the norm temperature method. Without M-Bus zero-point support nothing is
        /// touched. Values outside the freshly set range are logged and replaced by Minimum.
        /// </summary>
        private void SchreibeDatenInENormDruck()
        {
            if (_tm.UnterstuetzungMBus0Punktabschaltung())
            {
                BerechneLimitsFuerNormDruckE();

                float fDruck = _tm.ALREREL_NormDruckDlg;
                try
                {
                    txtENormbedingungDruck.Value = (decimal)fDruck;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logENormDruck"), ex.Message);
                    txtENormbedingungDruck.Value = txtENormbedingungDruck.Minimum;
                }
            }
        }

        /// <summary>
        /// Copies all five settings from the dialog into `_tm`'s Dlg properties. Each step writes
        /// separate properties, so the order does not matter.
        /// </summary>
        private void LeseDatenVonSeiteEinstellungen()
        {
            LeseDatenAusEMedium();
            LeseDatenAusEProzessdruck();
            LeseDatenAusERohrnennweite();
            LeseDatenAusENormTemperatur();
            LeseDatenAusENormDruck();
        }

        /// <summary>
        /// Turns the selected "NN: name" entry back into transmitter values: the medium id, the
        /// active flag, the database's parameter version, the name and the nine factors F001 to
        /// F009 looked up by id. When nothing is selected, or any step throws, every one of these
        /// fields is reset to 0 or an empty string.
        /// </summary>
        private void LeseDatenAusEMedium()
        {
            if (-1 < cboEMedien.SelectedIndex)
            {
                try
                {
                    // Split on ':' puts the id in item[0] and the name in item[1]. A name that
                    // itself contains ':' is cut off at that colon.
                    string[] item = cboEMedien.SelectedItem.ToString().Split(':');
                    int id = Convert.ToInt16(item[0]);

                    // 1 when the Wahl medium radio button is checked, otherwise 0, matching the
                    // 0/non-0 meaning of ALREREL_AktivesMediumTM.
                    _tm.ALREREL_AktivesMediumDlg = Convert.ToByte((rbtnEMedium2.Checked ? 1 : 0));
                    _tm.ALREREL_MediumIdDlg = (ushort)id;
                    _tm.ALREREL_MediumParamVersDlg = (ushort)_medien.HoleParameterVersion(id);
                    _tm.ALREREL_MediumBezeichnungDlg = item[1].Trim();
                    _tm.ALREREL_MediumF001Dlg = _medien.HoleWertZuMediumFaktor(id, "F001");
                    _tm.ALREREL_MediumF002Dlg = _medien.HoleWertZuMediumFaktor(id, "F002");
                    _tm.ALREREL_MediumF003Dlg = _medien.HoleWertZuMediumFaktor(id, "F003");
                    _tm.ALREREL_MediumF004Dlg = _medien.HoleWertZuMediumFaktor(id, "F004");
                    _tm.ALREREL_MediumF005Dlg = _medien.HoleWertZuMediumFaktor(id, "F005");
                    _tm.ALREREL_MediumF006Dlg = _medien.HoleWertZuMediumFaktor(id, "F006");
                    _tm.ALREREL_MediumF007Dlg = _medien.HoleWertZuMediumFaktor(id, "F007");
                    _tm.ALREREL_MediumF008Dlg = _medien.HoleWertZuMediumFaktor(id, "F008");
                    _tm.ALREREL_MediumF009Dlg = _medien.HoleWertZuMediumFaktor(id, "F009");
                }
                catch
                {
                    _tm.ALREREL_AktivesMediumDlg = 0;
                    _tm.ALREREL_MediumIdDlg = 0;
                    _tm.ALREREL_MediumParamVersDlg = 0;
                    _tm.ALREREL_MediumBezeichnungDlg = ""; 
                    _tm.ALREREL_MediumF001Dlg = 0.0f;
                    _tm.ALREREL_MediumF002Dlg = 0.0f;
                    _tm.ALREREL_MediumF003Dlg = 0.0f;
                    _tm.ALREREL_MediumF004Dlg = 0.0f;
                    _tm.ALREREL_MediumF005Dlg = 0.0f;
                    _tm.ALREREL_MediumF006Dlg = 0.0f;
                    _tm.ALREREL_MediumF007Dlg = 0.0f;
                    _tm.ALREREL_MediumF008Dlg = 0.0f;
                    _tm.ALREREL_MediumF009Dlg = 0.0f;
                }
            }
            else
            {
                _tm.ALREREL_AktivesMediumDlg = 0;
                _tm.ALREREL_MediumIdDlg = 0;
                _tm.ALREREL_MediumParamVersDlg = 0;
                _tm.ALREREL_MediumBezeichnungDlg = ""; 
                _tm.ALREREL_MediumF001Dlg = 0.0f;
                _tm.ALREREL_MediumF002Dlg = 0.0f;
                _tm.ALREREL_MediumF003Dlg = 0.0f;
                _tm.ALREREL_MediumF004Dlg = 0.0f;
                _tm.ALREREL_MediumF005Dlg = 0.0f;
                _tm.ALREREL_MediumF006Dlg = 0.0f;
                _tm.ALREREL_MediumF007Dlg = 0.0f;
                _tm.ALREREL_MediumF008Dlg = 0.0f;
                _tm.ALREREL_MediumF009Dlg = 0.0f;
            }
        }

        private void LeseDatenAusEProzessdruck()
        {
            // Der im Dialog eingestellte PFluid-Wert wird in den Transmitter geschrieben
            float fDruck = (float)txtEProzessdruck.Value;
            // BerechneEProzessdruckSI returns the input unchanged in SI mode and divides it by the
            // bar-to-psi factor in US mode.
            _tm.EE97_LuftdruckKundeDlg = BerechneEProzessdruckSI(fDruck);
        }

        private void LeseDatenAusERohrnennweite()
        {
            // Der im Dialog eingestellte DN-Wert wird in den Transmitter geschrieben
            float fWeite = (float)txtERohrnennweite.Value;
            // BerechneERohrnennweiteSI multiplies by the inch-to-mm factor in US mode and leaves
            // SI values unchanged.
            _tm.EE97_RohrnennweiteKundeDlg = BerechneERohrnennweiteSI(fWeite);
        }

        private void LeseDatenAusENormTemperatur()
        {
            // The norm temperature is written as displayed, with no unit conversion, and only when
            // M-Bus zero-point cutoff is supported.
            if (_tm.UnterstuetzungMBus0Punktabschaltung())
            {
                // Den im Dialog eingestellte Norm-Temperatur wird in den Transmitter geschrieben
                _tm.ALREREL_NormTemperaturDlg = (float)txtENormbedingungTemperatur.Value;
            }
        }

        private void LeseDatenAusENormDruck()
        {
            // Same gating as the norm temperature. The value is copied straight from the field,
            // whatever unit the dialog shows.
            if (_tm.UnterstuetzungMBus0Punktabschaltung())
            {
                // Den im Dialog eingestellte Norm-Druck wird in den Transmitter geschrieben
                _tm.ALREREL_NormDruckDlg = (float)txtENormbedingungDruck.Value;
            }
        }

        /// <summary>
        /// The result starts as true and can only become false when the transmitter supports a Wahl
        /// medium and one is active. In that case both the parameter version and all nine factors
        /// must match `_medien`'s entry for the transmitter's id. `&amp;=` does not short-circuit,
        /// so the factor comparison runs even after a version mismatch.
        /// </summary>
        private bool SindMediumParameterVomTmAktuell()
        {
            bool ret = true;

            if (_tm.UnterstuetzungWahlMedium() && (0 != _tm.ALREREL_AktivesMediumTM))
            {//Besonderes Medium ist aktiv
                ret = _medien.TesteParameterVersion((int)_tm.ALREREL_MediumIdTM, _tm.ALREREL_MediumParamVersTM);
                ret &= _medien.TesteFaktorenGleich((int)_tm.ALREREL_MediumIdTM,
                                          _tm.ALREREL_MediumF001TM,
                                          _tm.ALREREL_MediumF002TM,
                                          _tm.ALREREL_MediumF003TM,
                                          _tm.ALREREL_MediumF004TM,
                                          _tm.ALREREL_MediumF005TM,
                                          _tm.ALREREL_MediumF006TM,
                                          _tm.ALREREL_MediumF007TM,
                                          _tm.ALREREL_MediumF008TM,
                                          _tm.ALREREL_MediumF009TM);
            }


            return ret;
        }

        /// <summary>
        /// Derives the enable and visibility state of every medium control from three inputs:
        /// transmitter support, whether its parameters match the database, and the approval
        /// checkbox. The cases are: no support (standard only); empty list (list-empty warning); id
        /// 0 (no medium, no warning); id not in the list (not-exists warning); and id found but
        /// parameters differ (other-version warning). If the medium cannot be changed at all,
        /// everything is disabled and the method returns early.
        /// </summary>
        private void FeldstatusEMedium()
        {
            bool bWahlMediumVorhanden = _tm.UnterstuetzungWahlMedium();
            bool bMediumVorhanden = SindMediumParameterVomTmAktuell();
            bool bAenderungen = chkEMediumFreigabe.Checked;
            bool bFreigabeAnzeigen = false;
            bool bMediumAuswaehlbar = true;

            if (bWahlMediumVorhanden)
            {
                // Keeps the text before the first ':' of the radio button as it stands and appends
                // the transmitter's medium name. For example "2: Old" becomes "2: " plus the new
                // name. A text without ':' is kept whole as the prefix.
                string[] s = rbtnEMedium2.Text.Split(':');
                rbtnEMedium2.Text = string.Format("{0:00}: {1}", s[0], _tm.ALREREL_MediumBezeichnungTM);
                if (0 == _tm.ALREREL_AktivesMediumTM)
                {
                    rbtnEMedium1.Checked = true;
                }
                else
                {
                    rbtnEMedium2.Checked = true;
                }

                // An empty list means nothing can be chosen. bMediumAuswaehlbar = false later
                // disables the approval checkbox while the warning stays visible.
                if (0 == cboEMedien.Items.Count)
                {
                    bMediumVorhanden = false;
                    bFreigabeAnzeigen = true;
                    bMediumAuswaehlbar = false;
                    cboEMedien.SelectedIndex = -1;
                    txtEMediumText.Text = "";
                    lblEWarnungInfo.Text = _locRM.GetString("infoMediumListeLeer");
                }
                else if (0 == _tm.ALREREL_MediumIdTM)
                {
                    bMediumVorhanden = false;
                    cboEMedien.SelectedIndex = -1;
                    txtEMediumText.Text = "";
                    lblEWarnungInfo.Text = "";
                }
                else
                {
                    int index = cboEMedien.FindString(string.Format("{0:00}:", (int)_tm.ALREREL_MediumIdTM));

                    if (-1 == index)
                    {
                        bMediumVorhanden = false;
                        bFreigabeAnzeigen = true;
                        cboEMedien.SelectedIndex = -1;
                        txtEMediumText.Text = "";
                        lblEWarnungInfo.Text = _locRM.GetString("infoMediumExistiertNicht");
                    }
                    else
                    {
                        // If the id is found and the parameters match, nothing changes here, and
                        // the selection made by SchreibeDatenInEMedium stays.
                        if (!bMediumVorhanden)
                        {

                            bFreigabeAnzeigen = true;
                            cboEMedien.SelectedIndex = -1;
                            txtEMediumText.Text = "";
                            lblEWarnungInfo.Text = _locRM.GetString("infoMediumAndereVersion");

                        }
                    }
                }
            }
            else
            {
                bMediumAuswaehlbar = false;
                rbtnEMedium1.Checked = true;
                cboEMedien.SelectedIndex = -1;
                txtEMediumText.Text = "";
                lblEWarnungInfo.Text = "";
            }

            // This early return skips the final block, so the state computed above is not applied.
            // All medium controls stay disabled and the standard medium is forced.
            if (!_tm.WahlMediumAenderbar())
            {//Wahlmedium können grundsätzlich nicht eingestellt werden
                rbtnEMedium1.Checked = true;
                rbtnEMedium1.Enabled = false;
                rbtnEMedium2.Enabled = false;

                chkEMediumFreigabe.Visible = false;
                chkEMediumFreigabe.Enabled = false;

                lblEMedium.Enabled = false;
                lblEMediumText.Enabled = false;

                cboEMedien.Enabled = false;
                txtEMediumText.Enabled = false;

                picEWarnung.Visible = false;
                lblEWarnungInfo.Visible = false;
                return;
            }


            rbtnEMedium1.Enabled = bWahlMediumVorhanden;
            rbtnEMedium2.Enabled = bWahlMediumVorhanden;

            // Worked case: the id is not in the list and the checkbox is unchecked.
            // bMediumVorhanden and bAenderungen are both false, so the combo box is disabled while
            // the checkbox and warning are shown. Once the checkbox is checked and this method
            // runs again, the combo box is enabled.
            chkEMediumFreigabe.Visible = bWahlMediumVorhanden && bFreigabeAnzeigen;
            chkEMediumFreigabe.Enabled = bMediumAuswaehlbar;

            lblEMedium.Enabled = bWahlMediumVorhanden;
            lblEMediumText.Enabled = bWahlMediumVorhanden;

            // The combo box and text field are editable only while the transmitter's parameters
            // are current, or when the user has explicitly approved a change via the checkbox.
            cboEMedien.Enabled = bWahlMediumVorhanden && (bMediumVorhanden || bAenderungen);
            txtEMediumText.Enabled = bWahlMediumVorhanden && (bMediumVorhanden || bAenderungen);

            picEWarnung.Visible = bWahlMediumVorhanden && bFreigabeAnzeigen;
            lblEWarnungInfo.Visible = bWahlMediumVorhanden && bFreigabeAnzeigen;
        }

        /// <summary>
        /// `_DNfreigabe` alone decides whether the pipe-diameter controls are usable. The
        /// factory-reset controls are recomputed only while customer adjustment (chkJKundenJustage)
        /// is unchecked.
        /// </summary>
        private void AktiviereFelderERohrnennweite()
        {
            bool bFreigeben = _DNfreigabe;
            bool bJKundenJustage = chkJKundenJustage.Checked;

            lblERohrnennweite.Enabled = bFreigeben;
            txtERohrnennweite.Enabled = bFreigeben;
            lblERohrnennweiteEinh.Enabled = bFreigeben;
            btnERohrnennweite.Visible = bFreigeben;

            if (!bJKundenJustage)
            {
                AktiviereFelderEAufWerkseinstellungRuecksetzen();
            }
        }

        /// <summary>
        /// Each reset checkbox is enabled only when the matching EE97_Kunde flag is set on the
        /// transmitter. The reset button is enabled if any of them is. The pipe-diameter flag
        /// counts only with `_DNfreigabe`. Example: process pressure false, norm pressure true,
        /// diameter true and `_DNfreigabe` false enable only chkENormbedingungen and the button.
        /// </summary>
        private void AktiviereFelderEAufWerkseinstellungRuecksetzen()
        {
            bool bFreigeben = false;

            bFreigeben = _tm.EE97_KundeProzessdruck;
            chkEProzessdruck.Enabled = _tm.EE97_KundeProzessdruck;

            bFreigeben |= _tm.EE97_KundeNormDruck || _tm.EE97_KundeNormTemperatur;
            chkENormbedingungen.Enabled = _tm.EE97_KundeNormDruck || _tm.EE97_KundeNormTemperatur;

            if (_DNfreigabe)
            {
                bFreigeben |= _tm.EE97_KundeRohrnennweite;
                chkERohrnennweite.Enabled = _tm.EE97_KundeRohrnennweite;
            }
            else
            {
                chkERohrnennweite.Enabled = false;
            }

            btnEWerksJustageAktivieren.Enabled = bFreigeben;
        }

        /// <summary>
        /// Enables the norm-condition fields only with M-Bus zero-point support.
        /// chkENormbedingungen.Enabled is also set by
        /// AktiviereFelderEAufWerkseinstellungRuecksetzen, so whichever of the two runs last
        /// decides its state.
        /// </summary>
        private void AktiviereFelderENormbedingungen()
        {
            bool bFreigeben = _tm.UnterstuetzungMBus0Punktabschaltung();

            lblENormbedingungen.Enabled = bFreigeben;
            txtENormbedingungDruck.Enabled = bFreigeben;
            txtENormbedingungTemperatur.Enabled = bFreigeben;
            lblENormbedingungDruckEinh.Enabled = bFreigeben;
            lblENormbedingungTemperaturEinh.Enabled = bFreigeben;
            btnENormDruckSpeichern.Enabled = bFreigeben;
            btnENormTemperaturSpeichern.Enabled = bFreigeben;

            chkENormbedingungen.Enabled = bFreigeben;
        }

        /// <summary>
        /// Called after the unit radio buttons change. It converts each of the four field values
        /// into the new unit and recomputes their limits.
        /// </summary>
        private void AendereMesswertEinheitInTabEinstellungen()
        {
            BerechneWerteUndLimitsFuerProzessdruckE();
            BerechneWerteUndLimitsFuerRohrnennweiteE();
            BerechneWerteUndLimitsFuerNormTemperaturE();
            BerechneWerteUndLimitsFuerNormDruckE();
        }

        /// <summary>
        /// Sets the process-pressure field's range, decimals, step and unit label from the
        /// configured SI limits, converted when US is selected. The step is 10 to the power of
        /// minus the smaller of nDez and 3. For example nDez 2 gives 0.01 and nDez 5 gives 0.001.
        /// </summary>
        private void BerechneLimitsFuerProzessdruckE()
        {
            string sBereich = "";
            string sEinh = "";
            string sFormat = "";
            double fMin, fMax;
            float fWertMin, fWertMax;
            int nDezAnzeige, nDez;
            decimal inkrement = 1.0M;

            CfgLimitProzessdruckMinMax(out fMin, out fMax);
            CfgDezimalProzessdruck(out nDez, out nDezAnzeige);

            fWertMin = (float)fMin;
            fWertMax = (float)fMax;

            if (rbtnA1US.Checked)
            {//US
                fWertMin = SIzuUS(fWertMin, ALREREL.Messgroesse.Druck);
                fWertMax = SIzuUS(fWertMax, ALREREL.Messgroesse.Druck);
            }

            for (int j = 0; (j < nDez) && (j < 3); j++)
            {
                inkrement /= 10.0M;
            }

            // The display format is "0." followed by nDezAnzeige zeros. nDezAnzeige 2 gives
            // "0.00", so limits 1 and 10 show as "1.00 ... 10.00 unit". With 0 it becomes "0.",
            // which shows no decimals.
            sFormat = "0.";
            for (int j = 0; j < nDezAnzeige; j++)
            {
                sFormat += "0";
            }
            // The resource key is the enum member's name plus "US" or "SI", so both variants must
            // exist in the resource set.
            sEinh = _locRM.GetString(eeProzessdruckEinheit.mebar.ToString() + (rbtnA1US.Checked ? "US" : "SI"));
            sBereich = string.Format("{0:" + sFormat + "} ... {1:" + sFormat + "} {2}", fWertMin, fWertMax, sEinh);

            lblEPDruckBereich.Text = sBereich;
            txtEProzessdruck.DecimalPlaces = nDez;
            txtEProzessdruck.Increment = inkrement;
            // Setting Minimum or Maximum moves Value into the new range. This is why the
            // BerechneWerteUndLimits methods read the value before calling this method.
            txtEProzessdruck.Minimum = (decimal)fWertMin;
            txtEProzessdruck.Maximum = (decimal)fWertMax;
            lblEProzessdruckEinh.Text = sEinh;
        }

        /// <summary>
        /// Reads the current value first, because recomputing the limits clamps it. It converts the
        /// value only when the selected radio button differs from `_aktDlgEinheit`, the unit the
        /// field values are currently in, then sets the new limits and writes the value back. This
        /// method does not update `_aktDlgEinheit`, so calling it again before that changes
        /// converts the value a second time.
        /// </summary>
        private void BerechneWerteUndLimitsFuerProzessdruckE()
        {
            decimal druck = txtEProzessdruck.Value;

            Trace.WriteLine("BerechneWerteUndLimitsFuerProzessdruckE...");

            if (rbtnA1US.Checked && (_aktDlgEinheit == ALREREL.Einheit.SI))
            {//MesseinheitImDialogGeaendert = US
                druck = (decimal)SIzuUS((float)txtEProzessdruck.Value, ALREREL.Messgroesse.Druck);
            }
            if (rbtnA1SI.Checked && (_aktDlgEinheit == ALREREL.Einheit.US))
            {//MesseinheitImDialogGeaendert = SI
                druck = (decimal)USzuSI((float)txtEProzessdruck.Value, ALREREL.Messgroesse.Druck);
            }

            // The limits must follow the conversion. Converting after the new limits were applied
            // would start from an already clamped value.
            BerechneLimitsFuerProzessdruckE();

            try
            {
                txtEProzessdruck.Value = druck;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logEProzessdruck"), ex.Message);
                txtEProzessdruck.Value = txtEProzessdruck.Minimum;
            }
        }

        /// <summary>
        /// The pipe-diameter range comes from the `_DNmin` and `_DNmax` fields rather than from a
        /// configuration call. In US mode both are divided by the value Divisor returns for the
        /// inch-to-mm factor. The step and display format are built the same way as for the process
        /// pressure.
        /// </summary>
        private void BerechneLimitsFuerRohrnennweiteE()
        {
            string sBereich = "";
            string sEinh = "";
            string sFormat = "";
            double fMin = _DNmin;
            double fMax = _DNmax;
            int nDezAnzeige, nDez;
            decimal inkrement = 1M;

            CfgDezimalRohrnennweite(out nDez, out nDezAnzeige);

            if (rbtnA1US.Checked)
            {//US
                fMin /= Divisor(_param.Faktor_InchZuMm);
                fMax /= Divisor(_param.Faktor_InchZuMm);
            }

            for (int j = 0; (j < nDez) && (j < 3); j++)
            {
                inkrement /= 10;
            }

            sFormat = "0.";
            for (int j = 0; j < nDezAnzeige; j++)
            {
                sFormat += "0";
            }
            sEinh = _locRM.GetString(eeRohrnennweiteEinheit.memm.ToString() + (rbtnA1US.Checked ? "US" : "SI"));
            sBereich = string.Format("{0:" + sFormat + "} ... {1:" + sFormat + "} {2}", fMin, fMax, sEinh);

            lblERWeiteBereich.Text = sBereich;
            txtERohrnennweite.DecimalPlaces = nDez;
            txtERohrnennweite.Increment = inkrement;
            txtERohrnennweite.Minimum = (decimal)fMin;
            txtERohrnennweite.Maximum = (decimal)fMax;
            lblERohrnennweiteEinh.Text = sEinh;
        }

        /// <summary>
        /// Converts SI to US by dividing by Divisor(Faktor_InchZuMm) and US to SI by multiplying by
        /// Faktor_InchZuMm, matching BerechneERohrnennweiteSI. Out-of-range results are logged and
        /// replaced by Minimum.
        /// </summary>
        private void BerechneWerteUndLimitsFuerRohrnennweiteE()
        {
            decimal weite = txtERohrnennweite.Value;

            Trace.WriteLine("BerechneWerteUndLimitsFuerRohrnennweiteE...");

            if (rbtnA1US.Checked && (_aktDlgEinheit == ALREREL.Einheit.SI))
            {//MesseinheitImDialogGeaendert = US
                weite = (decimal)((double)txtERohrnennweite.Value / Divisor(_param.Faktor_InchZuMm));
            }
            if (rbtnA1SI.Checked && (_aktDlgEinheit == ALREREL.Einheit.US))
            {//MesseinheitImDialogGeaendert = SI
                weite = (decimal)((double)txtERohrnennweite.Value * _param.Faktor_InchZuMm);
            }

            BerechneLimitsFuerRohrnennweiteE();

            try
            {
                txtERohrnennweite.Value = weite;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logERohrnennweite"), ex.Message);
                txtERohrnennweite.Value = txtERohrnennweite.Minimum;
            }
        }

        /// <summary>
        /// Works like the process-pressure limits but for the norm temperature, converted with the
        /// Kundenreferenztemperatur measurement type. No range label is written for this field.
        /// </summary>
        private void BerechneLimitsFuerNormTemperaturE()
        {
            string sEinh = "";
            string sFormat = "";
            double fMin, fMax;
            float fWertMin, fWertMax;
            int nDezAnzeige, nDez;
            decimal inkrement = 1.0M;

            CfgLimitNormTemperaturMinMax(out fMin, out fMax);
            CfgDezimalNormTemperatur(out nDez, out nDezAnzeige);

            fWertMin = (float)fMin;
            fWertMax = (float)fMax;

            if (rbtnA1US.Checked)
            {//US
                fWertMin = SIzuUS(fWertMin, ALREREL.Messgroesse.Kundenreferenztemperatur);
                fWertMax = SIzuUS(fWertMax, ALREREL.Messgroesse.Kundenreferenztemperatur);
            }

            for (int j = 0; (j < nDez) && (j < 3); j++)
            {
                inkrement /= 10.0M;
            }

            sFormat = "0.";
            for (int j = 0; j < nDezAnzeige; j++)
            {
                sFormat += "0";
            }
            sEinh = _locRM.GetString(eeNormTemperaturEinheitSI.meGrad.ToString() + (rbtnA1US.Checked ? "US" : "SI"));

            txtENormbedingungTemperatur.DecimalPlaces = nDez;
            txtENormbedingungTemperatur.Increment = inkrement;
            txtENormbedingungTemperatur.Minimum = (decimal)fWertMin;
            txtENormbedingungTemperatur.Maximum = (decimal)fWertMax;
            lblENormbedingungTemperaturEinh.Text = sEinh;
        }

        /// <summary>
        /// Uses BerechneNormTemperaturUS and BerechneNormTemperaturSI instead of SIzuUS and USzuSI.
        /// Otherwise it follows the same capture-convert-relimit-restore order as the process
        /// pressure.
        /// </summary>
        private void BerechneWerteUndLimitsFuerNormTemperaturE()
        {
            decimal temperatur = txtENormbedingungTemperatur.Value;

            Trace.WriteLine("BerechneWerteUndLimitsFuerNormTemperaturE...");

            if (rbtnA1US.Checked && (_aktDlgEinheit == ALREREL.Einheit.SI))
            {//MesseinheitImDialogGeaendert = US
                 temperatur = (decimal)BerechneNormTemperaturUS((float)txtENormbedingungTemperatur.Value);
            }
            if (rbtnA1SI.Checked && (_aktDlgEinheit == ALREREL.Einheit.US))
            {//MesseinheitImDialogGeaendert = SI
                 temperatur = (decimal)BerechneNormTemperaturSI((float)txtENormbedingungTemperatur.Value);
            }

            BerechneLimitsFuerNormTemperaturE();

            try
            {
                txtENormbedingungTemperatur.Value = temperatur;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logENormTemperatur"), ex.Message);
                txtENormbedingungTemperatur.Value = txtENormbedingungTemperatur.Minimum;
            }
        }

        /// <summary>
        /// Converts with the Kundenreferenzdruck measurement type, the same one
        /// BerechneLimitsFuerNormDruckE uses for its limits.
        /// </summary>
        private void BerechneWerteUndLimitsFuerNormDruckE()
        {
            decimal druck = txtENormbedingungDruck.Value;

            Trace.WriteLine("BerechneWerteUndLimitsFuerProzessdruckE...");

            if (rbtnA1US.Checked && (_aktDlgEinheit == ALREREL.Einheit.SI))
            {//MesseinheitImDialogGeaendert = US
                 druck = (decimal)SIzuUS((float)txtENormbedingungDruck.Value, ALREREL.Messgroesse.Kundenreferenzdruck);
            }
            if (rbtnA1SI.Checked && (_aktDlgEinheit == ALREREL.Einheit.US))
            {//MesseinheitImDialogGeaendert = SI
                 druck = (decimal)USzuSI((float)txtENormbedingungDruck.Value, ALREREL.Messgroesse.Kundenreferenzdruck);
            }

            BerechneLimitsFuerNormDruckE();

            try
            {
                txtENormbedingungDruck.Value = druck;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logENormDruck"), ex.Message);
                txtENormbedingungDruck.Value = txtENormbedingungDruck.Minimum;
            }
        }

        /// <summary>
        /// Sets the norm pressure's range, decimals, step and unit label. There is no range label,
        /// as with the norm temperature.
        /// </summary>
        private void BerechneLimitsFuerNormDruckE()
        {
            string sEinh = "";
            string sFormat = "";
            double fMin, fMax;
            float fWertMin, fWertMax;
            int nDezAnzeige, nDez;
            decimal inkrement = 1.0M;

            CfgLimitNormDruckMinMax(out fMin, out fMax);
            CfgDezimalNormDruck(out nDez, out nDezAnzeige);

            fWertMin = (float)fMin;
            fWertMax = (float)fMax;

            if (rbtnA1US.Checked)
            {//US
                fWertMin = SIzuUS(fWertMin, ALREREL.Messgroesse.Kundenreferenzdruck);
                fWertMax = SIzuUS(fWertMax, ALREREL.Messgroesse.Kundenreferenzdruck);
            }

            for (int j = 0; (j < nDez) && (j < 3); j++)
            {
                inkrement /= 10.0M;
            }

            sFormat = "0.";
            for (int j = 0; j < nDezAnzeige; j++)
            {
                sFormat += "0";
            }
            sEinh = _locRM.GetString(eeNormDruckEinheitSI.membar.ToString() + (rbtnA1US.Checked ? "US" : "SI"));

            txtENormbedingungDruck.DecimalPlaces = nDez;
            txtENormbedingungDruck.Increment = inkrement;
            txtENormbedingungDruck.Minimum = (decimal)fWertMin;
            txtENormbedingungDruck.Maximum = (decimal)fWertMax;
            lblENormbedingungDruckEinh.Text = sEinh;
        }

        /// <summary>
        /// Stores the norm pressure in `_tm` and writes it to the EE77x EEPROM. If the transmitter
        /// unit was not changed in this session and the dialog's US/SI selection differs from
        /// ALREREL_MessEinheitDlg, the value is first converted into that unit. Example: US checked
        /// and MessEinheitDlg SI means a US→SI conversion. After a successful write the measurement
        /// is read back and the info list and reset controls are refreshed.
        /// </summary>
        private void EinstellungenNormDruckSpeichern(float fDruck)
        {
            try
            {
                _tm.ALREREL_NormDruckDlg = fDruck;
                if (rbtnA1US.Checked)
                {
                    if (!MesseinheitImTransmitterGeaendert)
                    {
                        if(_tm.ALREREL_MessEinheitDlg == ALREREL.Einheit.SI)
                        {//Wandle "normal" berechneten Dialogwert gemäß US in SI-Einheit
                            _tm.ALREREL_NormDruckDlg = USzuSI(fDruck, ALREREL.Messgroesse.Kundenreferenzdruck);
                        }
                    }
                }
                else
                {
                    if (!MesseinheitImTransmitterGeaendert)
                    {
                        if (ALREREL.Einheit.US == _tm.ALREREL_MessEinheitDlg)
                        {//Wandle "normal" berechneten Dialogwert gemäß SI in US-Einheit
                            _tm.ALREREL_NormDruckDlg = SIzuUS(fDruck, ALREREL.Messgroesse.Kundenreferenzdruck);
                        }
                    }
                }

                // The return value of ComOeffnen is not checked here. A failed write just skips
                // the read-back without a log entry, and only exceptions are logged.
                _tm.ComOeffnen();
                if (_tm.B0xDE_EEPROMDatenEingeben(ALREREL.Geraet.EE77x, ALREREL.Eeprom.Kundenreferenzdruck))
                {
                    _tm.B0x67_DatenAusgeben(new[] { ALREREL.Messgroesse.Kundenreferenzdruck });
                    FuelleInfoListe();
                    AktiviereFelderEAufWerkseinstellungRuecksetzen();
                }
                // The return inside the try still runs the finally block, so ComSchliessen runs on
                // both success and exception.
                return;
            }
            catch
            {
                SchreibeMeldungInListe(_locRM.GetString("logENormDruck"), _locRM.GetString("logENormdruckSendenFehler"));
            }
            finally
            {
                _tm.ComSchliessen();
            }
        }

        /// <summary>
        /// Mirrors EinstellungenNormDruckSpeichern for the norm temperature. The conversion uses
        /// BerechneNormTemperaturSI and BerechneNormTemperaturUS, and the read-back uses the
        /// Kundenreferenztemperatur EEPROM entry.
        /// </summary>
        private void EinstellungenNormTemperaturSpeichern(float fTemperatur)
        {
            try
            {
                _tm.ALREREL_NormTemperaturDlg = fTemperatur;
                if (rbtnA1US.Checked)
                {
                    if (!MesseinheitImTransmitterGeaendert)
                    {
                        if(_tm.ALREREL_MessEinheitDlg == ALREREL.Einheit.SI)
                        {//Wandle "normal" berechneten Dialogwert gemäß US in SI-Einheit
                            _tm.ALREREL_NormTemperaturDlg = BerechneNormTemperaturSI(fTemperatur);
                        }
                    }
                }
                else
                {
                    if (!MesseinheitImTransmitterGeaendert)
                    {
                        if (ALREREL.Einheit.US == _tm.ALREREL_MessEinheitDlg)
                        {//Wandle "normal" berechneten Dialogwert gemäß SI in US-Einheit
                            _tm.ALREREL_NormTemperaturDlg = BerechneNormTemperaturUS(fTemperatur);
                        }
                    }
                }

                _tm.ComOeffnen();
                if (_tm.B0xDE_EEPROMDatenEingeben(ALREREL.Geraet.EE77x, ALREREL.Eeprom.Kundenreferenztemperatur))
                {
                    _tm.B0x67_DatenAusgeben(new[] { ALREREL.Messgroesse.Kundenreferenztemperatur });
                    FuelleInfoListe();
                    AktiviereFelderEAufWerkseinstellungRuecksetzen();
                }
                return;
            }
            catch
            {
                SchreibeMeldungInListe(_locRM.GetString("logENormTemperatur"), _locRM.GetString("logENormtemperaturSendenFehler"));
            }
            finally
            {
                _tm.ComSchliessen();
            }
        }

        /// <summary>
        /// A plain save treats fDruck as a dialog value in the currently selected unit.
        /// </summary>
        private void EinstellungenDruckSpeichern(float fDruck)
        {
            EinstellungenDruckSpeichern(fDruck, false);
        }

        /// <summary>
        /// Does nothing, not even logging, when the COM port cannot be opened. Factory values are
        /// already SI and are written as they are, while dialog values are converted to SI first.
        /// The EE97 board is written first, and only if that succeeds is the EE77x copy written
        /// (its result is ignored). Both pressures are then read back for the info list.
        /// </summary>
        private void EinstellungenDruckSpeichern(float fDruck, bool bWerkseinstellung)
        {
            if (_tm.ComOeffnen())
            {
                if (bWerkseinstellung)
                {
                    _tm.EE97_LuftdruckKundeDlg = fDruck;
                }
                else
                {
                    _tm.EE97_LuftdruckKundeDlg = BerechneEProzessdruckSI(fDruck);
                }

                if (_tm.B0xDE_EEPROMDatenEingeben(ALREREL.Geraet.EE97, ALREREL.Eeprom.LuftdruckKunde))
                {
                    // Eintrag wird auch in Master-Board geschrieben
                    _tm.B0xDE_EEPROMDatenEingeben(ALREREL.Geraet.EE77x, ALREREL.Eeprom.LuftdruckKunde);

                    // A fixed 250 ms pause separates the writes from the EEPROM read-back.
                    System.Threading.Thread.Sleep(250);

                    // Die für den Druckabgleich benötigten Parameter werden ausgelesen.
                    _tm.B0x6E_EEPROMDatenAusgeben(ALREREL.Eeprom.LuftdruckWerk);
                    _tm.B0x6E_EEPROMDatenAusgeben(ALREREL.Eeprom.LuftdruckKunde);

                    FuelleInfoListe();
                    AktiviereFelderEAufWerkseinstellungRuecksetzen();
                }
                else
                {
                    SchreibeMeldungInListe(_locRM.GetString("logEProzessdruck"), _locRM.GetString("logEProzessdruckSendenFehler"));
                }

                _tm.ComSchliessen();
            }
        }

        /// <summary>
        /// Saves the diameter and then reads all transmitter data again. The single-value save
        /// performs no read-back of its own.
        /// </summary>
        private void EinstellungenRohrnennweiteSpeichernUndLesen(float fWeite)
        {
            EinstellungenRohrnennweiteSpeichern(fWeite);
            LeseTransmitterdaten();
        }

        private void EinstellungenRohrnennweiteSpeichern(float fWeite)
        {
            EinstellungenRohrnennweiteSpeichern(fWeite, false);
        }

        /// <summary>
        /// Skipped entirely when the diameter is not released (`_DNfreigabe`) or the port cannot be
        /// opened. Unlike the pressure save, there is no read-back or info-list refresh after a
        /// successful write.
        /// </summary>
        private void EinstellungenRohrnennweiteSpeichern(float fWeite, bool bWerkseinstellung)
        {
            if (_DNfreigabe)
            {
                if (_tm.ComOeffnen())
                {
                    _tm.EE97_RohrnennweiteKundeDlg = bWerkseinstellung ? fWeite : BerechneERohrnennweiteSI(fWeite);

                    if (_tm.B0xDE_EEPROMDatenEingeben(ALREREL.Geraet.EE97, ALREREL.Eeprom.RohrnennweiteKunde))
                    {
                        // Eintrag wird auch in Master-Board geschrieben
                        _tm.B0xDE_EEPROMDatenEingeben(ALREREL.Geraet.EE77x, ALREREL.Eeprom.RohrnennweiteKunde);

                        System.Threading.Thread.Sleep(250);
                    }
                    else
                    {
                        SchreibeMeldungInListe(_locRM.GetString("logERohrnennweite"), _locRM.GetString("logERohrnennweiteSendenFehler"));
                    }
                    _tm.ComSchliessen();
                }
            }
        }

        /// <summary>
        /// Disables the reset button first. For each checked group it unchecks the box, writes the
        /// factory value and disables the box. It adds the group's B0x38 bit only when the write
        /// call did not throw. Each block runs at most once, so each bit is added at most once.
        /// </summary>
        private void EinstellungenWerkseinstellungAktivieren()
        {
            btnEWerksJustageAktivieren.Enabled = false;

            ushort gruppe;
            ushort bitmaske;

            gruppe = (ushort)ALREREL.B0x38Gruppe.KundenKonfiguration;
            bitmaske = 0x0000;
            if (chkEProzessdruck.Checked)
            {
                chkEProzessdruck.Checked = false;
                try
                {
                    // bWerkseinstellung = true stores EE97_LuftdruckWerk unconverted, because it
                    // is already in SI units.
                    EinstellungenDruckSpeichern(_tm.EE97_LuftdruckWerk, true);
                    chkEProzessdruck.Enabled = false;
                    bitmaske += (ushort)ALREREL.B0x38Index.Prozessdruck;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logEProzessdruck"), ex.Message);
                }
            }
            if (chkERohrnennweite.Checked)
            {
                chkERohrnennweite.Checked = false;
                try
                {
                    EinstellungenRohrnennweiteSpeichern(_tm.EE97_RohrnennweiteWerk, true);
                    chkERohrnennweite.Enabled = false;
                    bitmaske += (ushort)ALREREL.B0x38Index.Rohrnennweite;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logERohrnennweite"), ex.Message);
                }
            }
            // The norm conditions add no bit to the mask. Their values are written directly
            // through the two Speichern methods, which catch their own exceptions, so a failed
            // write there does not reach this catch.
            if (chkENormbedingungen.Checked)
            {
                chkENormbedingungen.Checked = false;
                try
                {
                    // ALREREL_NormDruck and ALREREL_NormTemperatur are treated as SI values. They
                    // are converted to US only when the transmitter itself runs in US units, and
                    // the Speichern methods may then convert again depending on the radio buttons.
                    float drucknorm = _tm.ALREREL_NormDruck;
                    float tempnorm = _tm.ALREREL_NormTemperatur;

                    if (_tm.ALREREL_MessEinheitTM == ALREREL.Einheit.US)
                    {
                        drucknorm = SIzuUS(drucknorm, ALREREL.Messgroesse.Kundenreferenzdruck);
                        tempnorm = SIzuUS(tempnorm, ALREREL.Messgroesse.Kundenreferenztemperatur);
                    }

                    EinstellungenNormDruckSpeichern(drucknorm);
                    EinstellungenNormTemperaturSpeichern(tempnorm);
                    chkENormbedingungen.Enabled = false;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logENormbedingungen"), ex.Message);
                }
            }

            // The B0x38 command is sent whenever the port opens, even with a mask of 0 when no
            // pressure or diameter reset succeeded.
            if (_tm.ComOeffnen())
            {
                _tm.B0x38_WerkseinstellungAktivieren(gruppe, bitmaske);
                System.Threading.Thread.Sleep(250);
                _tm.ComSchliessen();
            }

            // The fields are refilled from `_tm` before the full re-read. After
            // LeseTransmitterdaten the info list is rebuilt from the fresh data.
            SchreibeDatenInEProzessdruck();
            SchreibeDatenInERohrnennweite();
            SchreibeDatenInENormTemperatur();
            SchreibeDatenInENormDruck();
            LeseTransmitterdaten();
            FuelleInfoListe();
        }

        /// <summary>
        /// Converts a dialog pressure into SI units: US values are divided by
        /// Divisor(Faktor_BarZuPsi), SI values pass through. Example: if Divisor yields 14.5, then
        /// 29 psi gives 2 bar.
        /// </summary>
        private float BerechneEProzessdruckSI(float druck)
        {
            float ret = druck;

            if (rbtnA1US.Checked)
            {
                ret = (float)(ret / Divisor(_param.Faktor_BarZuPsi));
            }

            return ret;
        }

        /// <summary>
        /// Converts a dialog diameter into SI units by multiplying US values by Faktor_InchZuMm.
        /// With a factor of 25.4, 2 inches gives 50.8 mm, and SI values pass through unchanged.
        /// </summary>
        private float BerechneERohrnennweiteSI(float weite)
        {
            float ret = weite;

            if (rbtnA1US.Checked)
            {
                ret = (float)(ret * _param.Faktor_InchZuMm);
            }

            return ret;
        }
    }
}
