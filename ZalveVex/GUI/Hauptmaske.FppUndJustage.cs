/*
 * Implements two tabs of the main form: applying a firmware patch file, and customer adjustment
 * (Justage) of flow and temperature, plus the pipe-diameter limits those adjustments use. For the
 * patch, InitialisiereTabFppDatei creates the FPPtool and disables the update button. Reading the
 * transmitter then creates a per-minute password, and the update button runs the patch only when
 * that password is typed back. On the adjustment tab, a checkbox opens the COM port and starts a
 * timer that polls one measured value. The combo box chooses flow or temperature, which sets the
 * units and ranges, and the save button opens the KundenJustage dialog. _tm is shared by all of
 * these, and _DNmin, _DNmax and _DNfreigabe are written by ErmittleRohrnennweiteZuModell and read
 * when the flow dialog is set up.
 */
using ALREREL;

namespace ZalveVex.GUI
{
    partial class Hauptmaske
    {
        /// <summary>
        /// Ermittelt die Rohrnennweiten zum Modell aus der Konfiguration bzw. aus dem Transmitter.
        /// </summary>
        private void ErmittleRohrnennweiteZuModell()
        {
            // The limits are resolved in stages, and each later stage overwrites the earlier ones.
            // The order is: parameter and norm-data defaults, then the configuration fallback,
            // then the per-model values from the configuration XML, and last the transmitter
            // values if both firmware and configuration allow them.
            bool fg = false;
            double nMin = 0.0;
            double nMax = 0.0;

            // Defaultbelegung
            _DNfreigabe = _param.FreigabeRohrnennweite;
            _DNmin = _normDat.DurchmesserMin;
            _DNmax = _normDat.DurchmesserMax;

            // The configuration fallback runs only when both norm limits are exactly zero, meaning
            // the norm data holds no range. If just one of them is zero, the norm values are kept.
            if (0.0 == _DNmin && 0.0 == _DNmax)
            {
                CfgLimitRohrnennweiteMinMax(out _DNmin, out _DNmax);
                CfgFreigabeRohrnennweite(out _DNfreigabe);
            }

            // Die verwendeten Rohrnennweiten aus der CfgXml-Datei holen
            if (_modellDat.RohrnennweitenZuModell(_tm.ALREREL_Modell, _tm.EE97_Messbereich, out fg, out nMin, out nMax))
            {
                // These values are taken only if the lookup for this model and measuring range
                // returns true. Otherwise the values from the earlier stages stay in place.
                _DNfreigabe = fg;
                _DNmin = nMin;
                _DNmax = nMax;
            }

            // ALREREL_TM ab V3.xx
            if (_tm.UnterstuetzungMessrate())
            {
                System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): FW ab V3.xx...");

                // CFG.dat hat Freigabe für Abfrage 'Rohrnennweite-Änderung im TM'
                if (CfgFreigabeRohrnennweiteVonTM())
                {
                    System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): CFG.dat hat Freigabe für Abfrage 'Rohrnennweite-Änderung im TM'");

                    // The release flag now comes from the transmitter and replaces any earlier
                    // value, even when the transmitter reports false.
                    _DNfreigabe = _tm.FreigabeRohrnennweiteAenderungInFw;

                    // Nur bei True Min und Max aus dem TM holen
                    if (_DNfreigabe)
                    {
                        System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): TM hat Freigabe für 'Rohrnennweite-Änderung per Display-Tasten'");
                        System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): " + string.Format("DNmin(alt)= {0}, DNmax(alt)= {1}", _DNmin, _DNmax));
                        // The limits are taken from the transmitter's customer minimum and maximum
                        // only when release is true. When release is false, the limits from the
                        // earlier stages are left unchanged.
                        _DNmin = _tm.ALREREL_RohrnennweiteKundeMinTM;
                        _DNmax = _tm.ALREREL_RohrnennweiteKundeMaxTM;
                        System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): " + string.Format("DNmin(neu)= {0}, DNmax(neu)= {1}", _DNmin, _DNmax));
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): TM hat keine Freigabe für 'Rohrnennweite-Änderung per Display-Tasten'");
                    }
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("ErmittleRohrnennweiteZuModell(): CFG.dat hat keine Freigabe für Abfrage 'Rohrnennweite-Änderung im TM'");
                }
            }
        }

        /// <summary>
        /// This is the first step of the patch workflow. It reads the transmitter, creates the
        /// password and enables the update button.
        /// </summary>
        private void btnFppTmLesen_Click(object sender, System.EventArgs e)
        {
            txtFppSchritt2.Text = _locRM.GetString("txtFppTMlesen");

            LeseTransmitterdaten();

            // The password is fixed here and stored in _Passwort. A change of minute before the
            // user types it in does not make the stored value invalid.
            _Passwort = ErzeugePasswort();
            txtFppSchritt2.Text = string.Format(_locRM.GetString("txtFppPasswort"), _Passwort);

            btnFppUpdate.Enabled = true;

            txtFppSchritt2Passwort.Focus();
        }

        private void btnFppUpdate_Click(object sender, System.EventArgs e)
        {
            // The comparison is exact and case-sensitive. The button is only enabled after a read,
            // so _Passwort then always holds the four-character value rather than the empty
            // string.
            if (_Passwort == txtFppSchritt2Passwort.Text)
            {
                txtFppSchritt2.Text = _locRM.GetString("txtFppPatchAnwenden");

                // The input and the button are disabled before Bearbeitung runs on the UI thread,
                // so the user cannot start the patch a second time while it is running.
                txtFppSchritt2Passwort.Text = "";
                lblFppPasswort.Enabled = false;
                txtFppSchritt2Passwort.Enabled = false;
                btnFppUpdate.Enabled = false;

                // DoEvents lets the form repaint the new status text and the disabled controls
                // before the blocking patch call.
                System.Windows.Forms.Application.DoEvents();

                if (_fpp.Bearbeitung())
                {
                    txtFppSchritt2.Text = _locRM.GetString("txtFppPatchOK");
                }
                else
                {
                    txtFppSchritt2.Text = _locRM.GetString("txtFppPatchERR");
                }

                // The update button is left disabled after the patch. Another run needs a new
                // transmitter read, and with it a new password.
                lblFppPasswort.Enabled = true;
                txtFppSchritt2Passwort.Enabled = true;
                btnFppTmLesen.Focus();
            }
            else
            {
                // With a wrong password nothing is applied, and the update button stays enabled so
                // the user can try again.
                System.Windows.Forms.MessageBox.Show(_locRM.GetString("txtFppPasswortFalsch"), _locRM.GetString("txtProgrammname"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                txtFppSchritt2Passwort.Focus();
            }
        }

        /// <summary>
        /// Dateiinhalt anzeigen und für Bearbeitung vorbereiten
        /// </summary>
        /// <param name="fppDatei">Name der Datei</param>
        /// <param name="sprache">Ini-Sprachen-Kürzel</param>
        /// <param name="com">COM-Schnittstelle</param>
        private void InitialisiereTabFppDatei(string fppDatei, string sprache, string com)
        {
            // The password and button state are reset, so every newly loaded patch file needs a
            // fresh transmitter read before it can be applied.
            _Passwort = "";
            btnFppUpdate.Enabled = false;
            _fpp = new FPPtool.FPPtool(fppDatei, sprache, com);

            if (null != _fpp)
            {
                // The full path is split into its directory and its file name for display. The
                // descriptive text comes from the patch tool.
                txtFppPfad.Text = System.IO.Path.GetDirectoryName(fppDatei);
                txtFppDatei.Text = System.IO.Path.GetFileName(fppDatei);

                txtFppBezeichnung.Text = _fpp.FppInfotext();
            }

            btnFppTmLesen.Focus();
        }

        /// <summary>
        /// Aus der aktuellen Uhrzeit das Passwort für die Datenübertragung erzeugen.
        /// Jede Minute besitzt ein anderes Passwort.
        /// </summary>
        private string ErzeugePasswort()
        {
            string pw = "";
            string uhr = "";

            // The format "HHmm" uses the 24-hour clock and always gives four digits, so indexes 0
            // to 3 are always valid.
            uhr = System.DateTime.Now.ToString("HHmm");
            for (int idx = 0; idx < 4; idx++)
            {
                // Digit idx is shifted by 18 + 3·idx, that is by 18, 21, 24 and 27. For 14:37,
                // "1437" becomes 'C', 'I', 'K', 'R', giving "CIKR". Every possible digit lands in
                // the range 'B' to 'T', so the password is always four uppercase letters.
                pw += ((char)(uhr[idx] + (byte)(18 + idx * 3))).ToString();
            }

            return pw;
        }

        // -------------------------------------------------
        // Reiter "Justage" Start
        // -------------------------------------------------
        private void chkJKundenJustage_CheckedChanged(object sender, System.EventArgs e)
        {
            // The field enabling follows the checkbox before the port is opened. If opening the
            // port fails, unchecking the box below raises this handler again, and the else branch
            // then runs.
            AktiviereFelderJKundenJustage();

            if (chkJKundenJustage.Checked)
            {
                if (_tm.ComOeffnen())
                {
                    // While polling is active, the auto-measurement mode and the system-value and
                    // factory-adjustment groups stay locked. The else branch undoes this in the
                    // reverse order.
                    OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amKundenjustage, false);
                    gboESystemwerte.Enabled = false;
                    gboESystemwerte.Enabled = false;
                    gboJWerksJustage.Enabled = false;

                    // The interval field holds seconds and the timer needs milliseconds, so 2.5
                    // becomes 2500.
                    float wert = (float)txtJIntervall.Value;
                    timerKundenJustage.Interval = (int)(wert * 1000);
                    timerKundenJustage.Start();

                    MeldungAusgeben(_locRM.GetString("msgJustageAktiv"));
                }
                else
                {
                    // The failed port open is written to the log and also shown in a warning box,
                    // using the transmitter's stored error texts.
                    SchreibeMeldungInListe(_locRM.GetString("logTransmitterLesen"), _tm.HoleFehlerFormatiert);
                    System.Windows.Forms.MessageBox.Show(_tm.HoleFehlerMeldung, _tm.HoleFehlerFunktion, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    // This reentry into the handler runs the else branch. That branch stops the
                    // timer, closes the port and unlocks the rest of the form.
                    chkJKundenJustage.Checked = false;
                }
            }
            else
            {
                // The timer is stopped before the port is closed, so no further tick reads from a
                // closed port.
                timerKundenJustage.Stop();
                _tm.ComSchliessen();
                MeldungAusgeben("");

                gboESystemwerte.Enabled = true;
                gboESystemwerte.Enabled = true;
                gboJWerksJustage.Enabled = true;

                OberflaecheDeAktivierenBeiAutoMessung(eeAutoMessung.amKundenjustage, true);
            }
        }

        private void cboJJustage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing between flow and temperature updates the unit labels and the
            // reference-value range through JZeigeEinheiten.
            JZeigeEinheiten();
        }

        private void btnJJustageSpeichern_Click(object sender, System.EventArgs e)
        {
            JustageStroemungTemperatur();
        }

        private void btnJWerksJustageAktivieren_Click(object sender, System.EventArgs e)
        {
            JustageWerkseinstellungAktivieren();
        }

        private void timerKundenJustage_Tick(object sender, System.EventArgs e)
        {
            // Each tick reads one value from the transmitter. If the read fails, HoleJMesswert
            // unchecks the box, which ends polling.
            HoleJMesswert();
        }

        private void txtJIntervall_ValueChanged(object sender, System.EventArgs e)
        {
            // The new interval is applied immediately only while the timer is running. Otherwise
            // it is read from the field when polling next starts.
            if (timerKundenJustage.Enabled)
            {
                timerKundenJustage.Stop();

                float wert = (float)txtJIntervall.Value;
                timerKundenJustage.Interval = (int)(wert * 1000);

                timerKundenJustage.Start();
            }
        }

        private void chkJKundenjustageTemperatur_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking the box enables the factory-reset button, but unchecking it never disables
            // the button again.
            if (chkJKundenjustageTemperatur.Checked)
            {
                btnJWerksJustageAktivieren.Enabled = true;
            }
        }

        private void chkJKundenjustageStroemung_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkJKundenjustageStroemung.Checked)
            {
                btnJWerksJustageAktivieren.Enabled = true;
            }
        }

        private void InitialisiereTabJustage()
        {
            InitialisiereCboJJustage();
            AktiviereFelderJKundenJustage();

            int intMin;
            int intMax;
            // The interval limits come from the configuration and are set before Value, so the
            // value is checked against the new range.
            CfgIntervallJustageMinMax(out intMin, out intMax);

            txtJIntervall.Minimum = intMin;
            txtJIntervall.Maximum = intMax;

            try
            {
                // NumericUpDown throws if the stored interval lies outside Minimum and Maximum. In
                // that case the error is logged and the minimum is used.
                txtJIntervall.Value = (decimal)_param.IntervallJustageWertHolen_Ist;
            }
            catch (System.Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logJIntervall"), ex.Message);
                txtJIntervall.Value = txtJIntervall.Minimum;
            }
        }

        private void InitialisiereCboJJustage()
        {
            cboJJustage.Items.Clear();

            // One item is added for each enum member from jjStroemung up to, but not including,
            // Anzahl. Each item's text is the resource with the member's name. The switches
            // elsewhere compare SelectedIndex with these enum values, so an item's position must
            // equal its enum value.
            for (eeKundenJustage item = eeKundenJustage.jjStroemung; item < eeKundenJustage.Anzahl; item++)
            {
                cboJJustage.Items.Add(_locRM.GetString(item.ToString()));
            }

            if (0 < cboJJustage.Items.Count)
            {
                cboJJustage.SelectedIndex = 0;
            }
        }

        private void SchreibeDatenAufSeiteJustage()
        {
            AktiviereFelderJKundenJustage();
            AktiviereFelderJAufWerkseinstellungRuecksetzen();
            JZeigeEinheiten();

            // Whether the customer-adjustment checkbox can be used at all depends on the
            // transmitter's permission.
            chkJKundenJustage.Enabled = _tm.KundenjustageErlaubt();
        }

        private void LeseDatenVonSeiteJustage()
        {
        }

        private void JZeigeEinheiten()
        {
            // The suffix "US" or "SI" is appended to the unit enum name to build the resource key,
            // for example mem_sec plus "SI".
            string kz = (Einheit.US == _tm.ALREREL_MessEinheitTM ? "US" : "SI");

            // Normstroemung
            switch (cboJJustage.SelectedIndex)
            {
                case (int)eeKundenJustage.jjStroemung:
                    lblJIstWertEinh.Text = _locRM.GetString(eeNormstroemungEinheit.mem_sec.ToString() + kz);
                    lblJRefWertEinh.Text = _locRM.GetString(eeNormstroemungEinheit.mem_sec.ToString() + kz);
                    BerechneLimitsFuerJustageStroemung();
                    break;

                case (int)eeKundenJustage.jjTemperatur:
                    lblJIstWertEinh.Text = _locRM.GetString(eeTemperaturEinheit.meGrad.ToString() + kz);
                    lblJRefWertEinh.Text = _locRM.GetString(eeTemperaturEinheit.meGrad.ToString() + kz);
                    BerechneLimitsFuerJustageTemperatur();
                    break;

                // This case covers no selection (index -1), where both unit labels are cleared.
                default:
                    lblJIstWertEinh.Text = "";
                    lblJRefWertEinh.Text = "";
                    break;
            }
        }

        private void AktiviereFelderJKundenJustage()
        {
            bool state = chkJKundenJustage.Checked;

            txtJIntervall.Enabled = state;
            lblJIntervallEinh.Enabled = state;
            lblJJustage.Enabled = state;
            cboJJustage.Enabled = state;
            lblJIstWert.Enabled = state;
            txtJTMMesswert.Enabled = state;
            lblJIstWertEinh.Enabled = state;
            lblJJReferenzBereich.Enabled = state;
            lblJRefWert.Enabled = state;
            txtJRefWert.Enabled = state;
            lblJRefWertEinh.Enabled = state;
            btnJJustageSpeichern.Enabled = state;
            lblJKundenJustageInfo.Enabled = state;

            // Spezialfall: Nach einer Justage bleibt die Aktivierung für Werkseinstellung aus.
            // Diese ist erst nach einer neuen Prüfung der Kundenjustage (reload, Com-Schließ-Öffnung) verfügbar.
            if (!state)
            {
                // When the box is unchecked, the factory-reset controls are recomputed from the
                // transmitter flags. When it is checked, they keep their current state.
                AktiviereFelderJAufWerkseinstellungRuecksetzen();
            }
        }

        private void AktiviereFelderJAufWerkseinstellungRuecksetzen()
        {
            // If the transmitter does not allow customer adjustment, all factory-reset controls
            // are disabled.
            if (!_tm.KundenjustageErlaubt())
            {
                chkJKundenjustageTemperatur.Enabled = false;
                chkJKundenjustageStroemung.Enabled = false;
                btnJWerksJustageAktivieren.Enabled = false;
            }
            else
            {
                bool state = false;

                state = _tm.ALREREL_KundenjustageTemperaturAktiv;
                chkJKundenjustageTemperatur.Enabled = _tm.ALREREL_KundenjustageTemperaturAktiv;

                // The flags are ORed, so the reset button is enabled when at least one kind of
                // customer adjustment is active.
                state |= _tm.ALREREL_KundenjustageStroemungAktiv;
                chkJKundenjustageStroemung.Enabled = _tm.ALREREL_KundenjustageStroemungAktiv;

                btnJWerksJustageAktivieren.Enabled = state;
            }
        }

        private void BerechneLimitsFuerJustageStroemung()
        {
            string msg = "";
            string format = "";
            double min = _tm.NormstroemungMBvon;
            double max = _tm.NormstroemungMBbis;
            int dezNorm;
            int dezTemperatur;
            decimal inc = (decimal)1.0;

            // The transmitter range is given in SI and is converted only for the US unit system.
            // For SI it is used as it is.
            if (Einheit.US == _tm.ALREREL_MessEinheitTM)
            {
                min = SIzuUS(_tm.NormstroemungMBvon, Messgroesse.Normstroemungsgeschwindigkeit);
                max = SIzuUS(_tm.NormstroemungMBbis, Messgroesse.Normstroemungsgeschwindigkeit);
            }

            // Für "Masseinheit -> SI":
            //   Keine Umrechnungsfunktion erforderlich, da der Messbereich direkt aufgerufen wird.
            //   (Normstroemung -> SI)
            CfgDezimalNormstroemung(out dezNorm, out dezTemperatur);

            // The increment is 10 to the power of minus dezNorm, capped at three steps. A dezNorm
            // of 2 gives 0.01, and a dezNorm of 5 still gives 0.001.
            for (int i = 0; i < dezNorm && i < 3; i++)
            {
                inc /= 10;
            }

            // The label's digits come from the second value returned by CfgDezimalNormstroemung.
            // For 1, the format is "0.0", so the label reads like "0.5 ... 40.0" followed by the
            // unit text.
            format = "0.";
            for (int idx = 0; idx < dezTemperatur; idx++)
            {
                format += "0";
            }

            msg = string.Format("{0:" + format + "} ... {1:" + format + "} {2}", min, max, _locRM.GetString(eeNormstroemungEinheit.mem_sec.ToString() + (Einheit.US == _tm.ALREREL_MessEinheitTM ? "US" : "SI")));

            txtJTMMesswert.DecimalPlaces = dezNorm;
            txtJRefWert.DecimalPlaces = dezNorm;
            lblJJReferenzBereich.Text = msg;
            txtJRefWert.Increment = inc;
            // Minimum and Maximum are set last. NumericUpDown moves a current value that lies
            // outside the new range back inside it.
            txtJRefWert.Minimum = (decimal)min;
            txtJRefWert.Maximum = (decimal)max;
        }

        private void BerechneLimitsFuerJustageTemperatur()
        {
            string msg = "";
            string format = "";
            double min = _tm.ALREREL_TemperaturMBvon;
            double max = _tm.ALREREL_TemperaturMBbis;
            int dezTemperatur;
            int dezMax;
            decimal inc = (decimal)1.0;

            if (Einheit.US == _tm.ALREREL_MessEinheitTM)
            {
                min = SIzuUS(_tm.ALREREL_TemperaturMBvon, Messgroesse.Temperatur);
                max = SIzuUS(_tm.ALREREL_TemperaturMBbis, Messgroesse.Temperatur);
            }

            // Für "Masseinheit -> SI":
            //   Keine Umrechnungsfunktion erforderlich, da der Messbereich direkt aufgerufen wird.
            CfgDezimalTemperatur(out dezTemperatur, out dezMax);

            // This follows the same pattern as for flow. The first value from CfgDezimalTemperatur
            // sets the decimal places and the increment (at most 0.001), and the second sets the
            // label's digits.
            for (int i = 0; i < dezTemperatur && i < 3; i++)
            {
                inc /= 10;
            }

            format = "0.";
            for (int idx = 0; idx < dezMax; idx++)
            {
                format += "0";
            }

            msg = string.Format("{0:" + format + "} ... {1:" + format + "} {2}", min, max, _locRM.GetString(eeTemperaturEinheit.meGrad.ToString() + (Einheit.US == _tm.ALREREL_MessEinheitTM ? "US" : "SI")));

            txtJTMMesswert.DecimalPlaces = dezTemperatur;
            txtJRefWert.DecimalPlaces = dezTemperatur;
            lblJJReferenzBereich.Text = msg;
            txtJRefWert.Increment = inc;
            txtJRefWert.Minimum = (decimal)min;
            txtJRefWert.Maximum = (decimal)max;
        }

        private void JustageStroemungTemperatur()
        {
            bool einheitUS = (Einheit.US == _tm.ALREREL_MessEinheitTM);

            // Polling and the save button stay off for the whole dialog, with a 250 ms pause
            // first. Both are restored at the end on every path.
            btnJJustageSpeichern.Enabled = false;
            timerKundenJustage.Stop();
            System.Threading.Thread.Sleep(250);

            GUI.KundenJustage justageDialog = new KundenJustage();

            justageDialog.InitTransmitter(_tm);
            // The dialog gets the measured-value and reference-value fields with their current
            // decimals, increment, range and unit, so it starts with the same limits as the tab.
            justageDialog.InitMesswert(txtJTMMesswert.DecimalPlaces, txtJTMMesswert.Increment, txtJTMMesswert.Minimum, txtJTMMesswert.Maximum, txtJTMMesswert.Value, lblJIstWertEinh.Text);
            justageDialog.InitReferenzwert(txtJRefWert.DecimalPlaces, txtJRefWert.Increment, txtJRefWert.Minimum, txtJRefWert.Maximum, txtJRefWert.Value, lblJRefWertEinh.Text, lblJJReferenzBereich.Text);

            switch (cboJJustage.SelectedIndex)
            {
                case (int)eeKundenJustage.jjStroemung:
                    // For a flow adjustment, the dialog also needs the temperature, process
                    // pressure and pipe diameter, each with its own range and unit text.
                    string kz = HoleTextFuerMessgroesseEinheit(Messgroesse.Temperatur, _tm.ALREREL_MessEinheitTM);

                    justageDialog.InitJustageartStroemung(true, einheitUS);

                    int intDezKomma, intDezTemperatur;

                    double tempMin = _tm.ALREREL_TemperaturMBvon;
                    double tempMax = _tm.ALREREL_TemperaturMBbis;
                    double temperatur = _tm.ALREREL_Temperatur;

                    // The first value from the configuration gives the temperature decimal places.
                    // The increment is fixed at 0.01.
                    CfgDezimalTemperatur(out intDezKomma, out intDezTemperatur);

                    if (Einheit.US == _tm.ALREREL_MessEinheitTM)
                    {
                        tempMin = SIzuUS((float)tempMin, Messgroesse.TemperaturMessbereichStart);
                        tempMax = SIzuUS((float)tempMax, Messgroesse.TemperaturMessbereichEnde);
                    }

                    justageDialog.InitTemperaturwert(intDezKomma, (decimal)0.01, (decimal)tempMin, (decimal)tempMax, (decimal)temperatur, kz, string.Format("{0} ... {1} {2}", tempMin, tempMax, kz));

                    double prozessdruck = _tm.ALREREL_MessDruck;
                    string kzProzessdruck = HoleTextFuerMessgroesseEinheit(Messgroesse.Druck, _tm.ALREREL_MessEinheitTM);

                    // The process pressure is taken from the measured pressure. If that is zero,
                    // the customer air pressure is used, and if that is also zero, the factory air
                    // pressure. Conversion to US units happens only inside this branch, that is,
                    // only for the fallback values.
                    if (0.0 == prozessdruck)
                    {
                        prozessdruck = _tm.EE97_LuftdruckKundeTM;
                        if (0.0 == prozessdruck)
                        {
                            prozessdruck = _tm.EE97_LuftdruckWerk;
                        }

                        if (Einheit.US == _tm.ALREREL_MessEinheitTM)
                        {
                            prozessdruck = SIzuUS((float)prozessdruck, Messgroesse.Druck);
                        }
                    }

                    // tempMin and tempMax are reused here for the pressure limits.
                    // intDezTemperatur then holds the pressure decimal places, which come from the
                    // first value returned.
                    CfgLimitProzessdruckMinMax(out tempMin, out tempMax);
                    CfgDezimalProzessdruck(out intDezTemperatur, out intDezKomma);

                    if (Einheit.US == _tm.ALREREL_MessEinheitTM)
                    {
                        tempMin = SIzuUS((float)tempMin, Messgroesse.Druck_Min);
                        tempMax = SIzuUS((float)tempMax, Messgroesse.Druck_Max);
                    }

                    justageDialog.InitProzessdruck(intDezTemperatur, (decimal)0.01, (decimal)tempMin, (decimal)tempMax, (decimal)prozessdruck, kzProzessdruck, "");

                    string kzRn = _locRM.GetString(eeRohrnennweiteEinheit.memm.ToString() + (Einheit.US == _tm.ALREREL_MessEinheitTM ? "US" : "SI"));
                    // The limits are whatever ErmittleRohrnennweiteZuModell last stored in _DNmin
                    // and _DNmax. The current value is the customer pipe diameter from the
                    // transmitter.
                    double valueDN = _tm.EE97_RohrnennweiteKundeTM;
                    tempMin = _DNmin;
                    tempMax = _DNmax;

                    CfgDezimalRohrnennweite(out intDezTemperatur, out intDezKomma);

                    if (Einheit.US == _tm.ALREREL_MessEinheitTM)
                    {
                        // In US units, the limits and the value are all divided by the same result
                        // of Divisor for the inch-to-mm factor.
                        tempMin /= Divisor(_param.Faktor_InchZuMm);
                        tempMax /= Divisor(_param.Faktor_InchZuMm);
                        valueDN /= Divisor(_param.Faktor_InchZuMm);
                    }

                    justageDialog.InitRohrnennweite(intDezTemperatur, (decimal)0.01, (decimal)tempMin, (decimal)tempMax, (decimal)valueDN, kzRn, "");

                    // Only after OK is the flow-adjustment-active flag read back from the EEPROM.
                    // Then either the adjustment date is stored and the info list refreshed, or
                    // the dialog's field and message are logged.
                    if (System.Windows.Forms.DialogResult.OK == justageDialog.ShowDialog())
                    {
                        _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustStroemungAktiv);

                        if (justageDialog.Ergebnis)
                        {
                            _tm.EE97_DatumKundeJustageStroemungTM = justageDialog.Justagedatum;
                            FuelleInfoListe();
                        }
                        else
                        {
                            SchreibeMeldungInListe(justageDialog.Feld, justageDialog.Meldung);
                        }
                    }

                    break;

                case (int)eeKundenJustage.jjTemperatur:
                    // For temperature, only the type is set up. After OK, the dialog's reference
                    // value is written back to the tab before the flag is read back.
                    justageDialog.InitJustageartStroemung(false, einheitUS);

                    if (System.Windows.Forms.DialogResult.OK == justageDialog.ShowDialog())
                    {
                        // Neuen Kundenjustagewert übernehmen
                        txtJRefWert.Value = justageDialog.Referenzwert;

                        _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustTemperaturAktiv);

                        if (justageDialog.Ergebnis)
                        {
                            _tm.EE97_DatumKundeJustageTemperaturTM = justageDialog.Justagedatum;
                            FuelleInfoListe();
                        }
                        else
                        {
                            SchreibeMeldungInListe(justageDialog.Feld, justageDialog.Meldung);
                        }
                    }

                    break;
            }
            // The dialog is disposed after the switch. If neither case matches, it is created but
            // never shown.
            justageDialog.Dispose();

            // Nun darf wieder die Werkseinstellung freigegeben werden.
            AktiviereFelderJAufWerkseinstellungRuecksetzen();

            // Polling resumes and saving is re-enabled unconditionally, including after Cancel,
            // and whether or not the adjustment box is still checked.
            timerKundenJustage.Start();
            btnJJustageSpeichern.Enabled = true;
        }

        private void JustageWerkseinstellungAktivieren()
        {
            btnJWerksJustageAktivieren.Enabled = false;

            // gueltig is always 1. The bit mask holds 1 for temperature and 2 for flow, so both
            // together give 3, and it is 0 if neither box is checked.
            ushort gueltig = 1;
            ushort bitmaske = 0;

            if (chkJKundenjustageTemperatur.Checked)
            {
                // Each selected box is unchecked and disabled. The change events only react to
                // checking, so they do not re-enable the button.
                chkJKundenjustageTemperatur.Enabled = false;
                chkJKundenjustageTemperatur.Checked = false;

                bitmaske += 1;
            }

            if (chkJKundenjustageStroemung.Checked)
            {
                chkJKundenjustageStroemung.Enabled = false;
                chkJKundenjustageStroemung.Checked = false;

                bitmaske += 2;
            }

            // This method opens and closes the port itself. After the command it waits 250 ms,
            // then reads back both adjustment flags. If the port does not open, nothing is sent,
            // but the info list is still refreshed.
            if (_tm.ComOeffnen())
            {
                _tm.B0x38_WerkseinstellungAktivieren(gueltig, bitmaske);

                System.Threading.Thread.Sleep(250);

                _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustStroemungAktiv);
                _tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustTemperaturAktiv);
                _tm.ComSchliessen();
            }

            FuelleInfoListe();
        }

        private void HoleJMesswert()
        {
            // The switch runs only after a successful binary read of the norm data, and it copies
            // the value that matches the current selection into the display field.
            if (_tm.B0x34_NormdatenBinaerAusgeben())
            {
                switch (cboJJustage.SelectedIndex)
                {

                    case (int)eeKundenJustage.jjStroemung:
                        try
                        {
                            // The double is cast to decimal and assigned to the field. If either
                            // step throws, for example because the value is outside the field's
                            // range, the field falls back to its minimum and the message is
                            // logged.
                            txtJTMMesswert.Value = (decimal)_tm.ALREREL_Normstroemungsgeschwindigkeit;
                        }
                        catch (System.Exception ex)
                        {
                            SchreibeMeldungInListe(_locRM.GetString("logJTMMesswert"), ex.Message);
                            txtJTMMesswert.Value = txtJTMMesswert.Minimum;
                        }
                        break;

                    case (int)eeKundenJustage.jjTemperatur:

                        try
                        {
                            txtJTMMesswert.Value = (decimal)_tm.ALREREL_Temperatur;
                        }
                        catch (System.Exception ex)
                        {
                            SchreibeMeldungInListe(_locRM.GetString("logJTMMesswert"), ex.Message);
                            txtJTMMesswert.Value = txtJTMMesswert.Minimum;
                        }
                        break;
                }
            }
            else
            {
                // Unchecking the box raises its change handler, which stops the timer and closes
                // the port, so polling ends after a failed read.
                chkJKundenJustage.Checked = false;
                SchreibeMeldungInListe(_locRM.GetString("logJMesswertHolen"), _locRM.GetString("logJMesswertHolenFehler"));
                return;
            }
        }

        // -------------------------------------------------
        // Reiter "Justage" Ende
        // -------------------------------------------------
    }
}
