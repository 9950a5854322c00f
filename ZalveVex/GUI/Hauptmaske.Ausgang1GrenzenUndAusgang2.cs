    /*
     * Keeps the two output tabs of the main dialog consistent. For output 1, it sets the ranges,
     * decimal places, step sizes and range labels of the NumericUpDown fields from the selected
     * measurand, unit and configuration. It also converts values already entered when the
     * measurand, the medium factor or set, or the unit system changes: each range is widened, the
     * value is set, and then the limit methods narrow the ranges again. For output 2, it handles
     * combo and field events, fills combos from enums and enables fields by output type and mode.
     * Schreibe methods copy _tm into the controls, and Lese methods copy the controls back into
     * _tm.
     */
    using System;
using System.Drawing.Printing;
using System.Runtime;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics;

namespace ZalveVex.GUI
{
    public partial class Hauptmaske : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the range, decimal places and step of output 1's measuring-range start and end
        /// fields and of both switch-point fields, and writes the range label. Decimal counts come
        /// from the Cfg helper for the selected measurand. Ranges come from two
        /// BerechneLimitsFuerMessgroesse calls and are applied only when both the measurand and the
        /// unit combos have a selection. With no selection the label is cleared, but decimals and
        /// step are still set.
        /// </summary>
        private void BerechneLimitsFuerMessgroessenA1()
        {
            string    szBereich = "";
            int       i;
            int       nDez = 0;
            int       nDezAnzeige = 0;
            decimal   decStep = 1.0M;

            Trace.WriteLine("BerechneLimitsFuerMessgroessenA1...");

            // Each measurand supplies two counts: nDez for the input fields' decimal places and
            // nDezAnzeige for the label text. An index that matches no case, including -1 when
            // nothing is selected, falls back to one decimal for both.
            switch (cboA1Messgroesse.SelectedIndex)
            {
                case (int)eeMessgroesseA1.mgMassenstrom: // Massenstrom
                    {
                        CfgDezimalMassenstrom(out nDez, out nDezAnzeige);
                        break;
                    }
                case (int)eeMessgroesseA1.mgNormstroemung: // Normstroemung
                    {
                        CfgDezimalNormstroemung(out nDez, out nDezAnzeige);
                        break;
                    }
                case (int)eeMessgroesseA1.mgNormvolumenstrom: // Normvolumenstrom
                    {
                        CfgDezimalNormvolumenstrom(out nDez, out nDezAnzeige);
                        break;
                    }
                case (int)eeMessgroesseA1.mgTemperatur: // Temperatur
                    {
                        CfgDezimalTemperatur(out nDez, out nDezAnzeige);
                        break;
                    }
                default:
                    {
                        nDez = 1;
                        nDezAnzeige = 1;
                        break;
                    }
            }

            // The step is 10 to the power of minus nDez, capped at three divisions. nDez 2 gives
            // 1.0 / 10 / 10 = 0.01, while nDez 5 still gives 0.001. nDez 0 keeps a step of 1.
            for (i = 0; i < nDez && i < 3; i++)
            {
                decStep = decStep / 10;
            }

            // Both selections are required because the measurand id is derived from the two combos
            // and because the label uses the unit combo's SelectedItem, which is null without a
            // selection.
            if (cboA1Messgroesse.SelectedIndex > -1 && 
                cboA1MBvonEinh.SelectedIndex > -1)
            {
                string szFormat = "";
                float  fLimitLow;
                float  fLimitHigh;
                ALREREL.Messgroesse  nMG = ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit();

                // The call with false yields the bounds for both switch points and for the label.
                // The call with true, two lines below, yields the bounds for the measuring-range
                // start and end fields.
                BerechneLimitsFuerMessgroesse(nMG, false, out fLimitLow, out fLimitHigh);

                float  fMinL;
                float  fMinH;

                BerechneLimitsFuerMessgroesse(nMG, true, out fMinL, out fMinH);

                // Builds a custom numeric format with nDezAnzeige zero placeholders. A count of 2
                // gives "0.00", so bounds 0.5 and 120 show as "0.50 ... 120.00", preceded by the
                // localized label text and followed by the selected unit text.
                szFormat = "0.";
                for (i = 0; i < nDezAnzeige; i++)
                {
                    szFormat = szFormat + "0";
                }
                
                szBereich = (string.Format("{0} {1:" + szFormat + "} ... {2:" + szFormat + "} {3}", _locRM.GetString("infoMessbereich"), fLimitLow, fLimitHigh, cboA1MBvonEinh.SelectedItem.ToString()));

                // Casting a float to decimal throws for NaN, infinity or values beyond the decimal
                // range, and NumericUpDown moves each Value into the new range as Minimum and
                // Maximum change. If an exception is thrown, the assignments after it are skipped
                // and those before it stay in effect.
                try
                {
                    txtA1MBvon       .Minimum = (decimal)fMinL;
                    txtA1MBvon       .Maximum = (decimal)fMinH;
                    txtA1MBbis       .Minimum = (decimal)fMinL;
                    txtA1MBbis       .Maximum = (decimal)fMinH;        
                    txtA1Schaltpunkt1.Minimum = (decimal)fLimitLow;
                    txtA1Schaltpunkt1.Maximum = (decimal)fLimitHigh;
                    txtA1Schaltpunkt2.Minimum = (decimal)fLimitLow;
                    txtA1Schaltpunkt2.Maximum = (decimal)fLimitHigh;
                }
                catch
                {
                }
            }

            lblA1MbBereich.Text = szBereich;

            // Decimal places and step are applied even when no range was computed, so the fields'
            // precision always follows the measurand switch above.
            txtA1MBvon       .DecimalPlaces = nDez;
            txtA1MBbis       .DecimalPlaces = nDez;
            txtA1MBvon       .Increment     = decStep;
            txtA1MBbis       .Increment     = decStep;
            txtA1Schaltpunkt1.DecimalPlaces = nDez;
            txtA1Schaltpunkt2.DecimalPlaces = nDez;
            txtA1Schaltpunkt1.Increment     = decStep;
            txtA1Schaltpunkt2.Increment     = decStep;
        }
        /// <summary>
        /// Works like the measurand limits, but for output 1's cut-off value and its hysteresis.
        /// The range starts from _tm's Normstroemung range start and end, with the configured
        /// cut-off value added to the lower end. It is then mapped into the selected measurand and
        /// unit by the BerechneLimitsFuerMessgroesse overload that takes explicit bounds.
        /// </summary>
        private void BerechneLimitsFuerMinimalStroemungsAbschaltungA1()
        {
            string    szBereich = "";
            int       i;
            int       nDez = 0;
            int       nDezAnzeige = 0;
            decimal   decStep = 1.0M;

            Trace.WriteLine("BerechneLimitsFuerMinimalStroemungsAbschaltungA1...");

            switch (cboA1Messgroesse.SelectedIndex)
            {
                case (int)eeMessgroesseA1.mgMassenstrom: // Massenstrom
                    {
                        CfgDezimalMassenstrom(out nDez, out nDezAnzeige);
                        break;
                    }
                case (int)eeMessgroesseA1.mgNormstroemung: // Normstroemung
                    {
                        CfgDezimalNormstroemung(out nDez, out nDezAnzeige);
                        break;
                    }
                case (int)eeMessgroesseA1.mgNormvolumenstrom: // Normvolumenstrom
                    {
                        CfgDezimalNormvolumenstrom(out nDez, out nDezAnzeige);
                        break;
                    }
                case (int)eeMessgroesseA1.mgTemperatur: // Temperatur
                    {
                        CfgDezimalTemperatur(out nDez, out nDezAnzeige);
                        break;
                    }
                default:
                    {
                        nDez = 1;
                        nDezAnzeige = 1;
                        break;
                    }
            }

            for (i = 0; i < nDez && i < 3; i++)
            {
                decStep = decStep / 10;
            }

            if (cboA1Messgroesse.SelectedIndex > -1 && 
                cboA1MBvonEinh.SelectedIndex > -1)
            {
                string szFormat = "";
                float  fLimitLow = _tm.NormstroemungMBvon;
                float  fLimitHigh = _tm.NormstroemungMBbis;
                float  fMinL;
                float  fMinH;

                // Raises the lower bound before conversion. With a range of 0 to 50 and a
                // configured value of 2, the converted range is computed from 2 to 50.
                fLimitLow = fLimitLow + CfgMinimalStroemungsAbschaltWert();

                BerechneLimitsFuerMessgroesse(ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit(), fLimitLow, fLimitHigh, out fMinL, out fMinH);

                szFormat = "0.";
                for (i = 0; i < nDezAnzeige; i++)
                {
                    szFormat = szFormat + "0";
                }
                
                // Unlike the measurand label, this one has no leading text, only "low ... high
                // unit", and it shows the converted bounds fMinL and fMinH rather than the raw
                // ones.
                szBereich = (string.Format("{0:" + szFormat + "} ... {1:" + szFormat + "} {2}", fMinL, fMinH, cboA1MBvonEinh.SelectedItem.ToString()));

                try
                {
                    // The hysteresis and the cut-off value share the same converted range.
                    txtA1Hysterese     .Minimum = (decimal)fMinL;
                    txtA1Hysterese     .Maximum = (decimal)fMinH;
                    txtA1Abschaltwert  .Minimum = (decimal)fMinL;
                    txtA1Abschaltwert  .Maximum = (decimal)fMinH;
                }
                catch
                {
                }
            }

            // The label is cleared whenever either combo has no selection.
            lblA10PAbschaltBereich.Text = szBereich;

            txtA1Abschaltwert         .DecimalPlaces = nDez;
            txtA1Hysterese            .DecimalPlaces = nDez;
            txtA1Abschaltwert         .Increment     = decStep;
            txtA1Hysterese            .Increment     = decStep;
        }
        /// <summary>
        /// Converts every value entered on output 1 when the measurand id, the medium factor or
        /// set, or the unit system has changed. It writes the converted values back and finally
        /// recomputes all limits. Values are read from the controls first because the conversion
        /// needs them as they stand in the old measurand and unit.
        /// </summary>
        private void BerechneWerteUndLimitsFuerMessgroessenA1()
        {
            ALREREL.Messgroesse  nMgNeu = ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit();

            decimal decMbvon = txtA1MBvon.Value;
            decimal decMbbis = txtA1MBbis.Value;
            decimal decSchaltpunkt1 = txtA1Schaltpunkt1.Value;
            decimal decSchaltpunkt2 = txtA1Schaltpunkt2.Value;
            decimal decAbschaltWert = txtA1Abschaltwert.Value;
            decimal decAbschaltHyst = txtA1Hysterese.Value;

            decimal decMbvonNeu = decMbvon;
            decimal decMbbisNeu = decMbbis;
            decimal decSchaltpunkt1Neu = decSchaltpunkt1;
            decimal decSchaltpunkt2Neu = decSchaltpunkt2;
            decimal decAbschaltWertNeu = decAbschaltWert;
            decimal decAbschaltHystNeu = decAbschaltHyst;

            // A pending medium change counts as a change even when the measurand id stays the
            // same. In that case the values are reconverted with identical old and new ids.
            bool blFaktOderSet = false;

            if (_MediumSet._FaktorAkt != _MediumSet._FaktorNeu ||
                _MediumSet._SetAkt != _MediumSet._SetNeu)
            {
                blFaktOderSet = true;
            }

            // _mgA1Alt holds the measurand id the current values are expressed in. It is advanced
            // to nMgNeu only here, after conversion, so a repeated call with nothing changed skips
            // this conversion.
            if (_mgA1Alt != nMgNeu || blFaktOderSet == true)
            {
                Trace.WriteLine("BerechneWerteUndLimitsFuerMessgroessenA1: Messwerteinheit oder Medium-Faktor geändert");

                decMbvonNeu = (decimal)BerechneWertFuerMesswerteEinheit((float)decMbvon, _mgA1Alt, nMgNeu, _aktDlgEinheit);
                decMbbisNeu = (decimal)BerechneWertFuerMesswerteEinheit((float)decMbbis, _mgA1Alt, nMgNeu, _aktDlgEinheit);
                decSchaltpunkt1Neu = (decimal)BerechneWertFuerMesswerteEinheit((float)decSchaltpunkt1, _mgA1Alt, nMgNeu, _aktDlgEinheit);
                decSchaltpunkt2Neu = (decimal)BerechneWertFuerMesswerteEinheit((float)decSchaltpunkt2, _mgA1Alt, nMgNeu, _aktDlgEinheit);
                decAbschaltWertNeu = (decimal)BerechneWertFuerMesswerteEinheit((float)decAbschaltWert, _mgA1Alt, nMgNeu, _aktDlgEinheit);
                decAbschaltHystNeu = (decimal)BerechneWertFuerMesswerteEinheit((float)decAbschaltHyst, _mgA1Alt, nMgNeu, _aktDlgEinheit);

                _mgA1Alt = nMgNeu;
            }

            // Zusätzlich die Umrechnung E<->SI berücksichtigen
            if (rbtnA1US.Checked && _aktDlgEinheit == ALREREL.Einheit.SI)
            {
                // The unit-system conversion runs after the measurand conversion and works on its
                // results. It fires only when the radio button differs from _aktDlgEinheit, which
                // this method reads but never sets.
                decMbvonNeu = (decimal)SIzuUS((float)decMbvonNeu,  nMgNeu);
                decMbbisNeu = (decimal)SIzuUS((float)decMbbisNeu,  nMgNeu);
                decSchaltpunkt1Neu = (decimal)SIzuUS((float)decSchaltpunkt1Neu, nMgNeu);
                decSchaltpunkt2Neu = (decimal)SIzuUS((float)decSchaltpunkt2Neu, nMgNeu);
                decAbschaltWertNeu = (decimal)SIzuUS((float)decAbschaltWertNeu, nMgNeu);
                decAbschaltHystNeu = (decimal)SIzuUS((float)decAbschaltHystNeu, nMgNeu);
            }
            if (rbtnA1SI.Checked && _aktDlgEinheit == ALREREL.Einheit.US)
            {
                decMbvonNeu = (decimal)USzuSI((float)decMbvonNeu, nMgNeu);
                decMbbisNeu = (decimal)USzuSI((float)decMbbisNeu, nMgNeu);
                decSchaltpunkt1Neu = (decimal)USzuSI((float)decSchaltpunkt1Neu, nMgNeu);
                decSchaltpunkt2Neu = (decimal)USzuSI((float)decSchaltpunkt2Neu, nMgNeu);
                decAbschaltWertNeu = (decimal)USzuSI((float)decAbschaltWertNeu, nMgNeu);
                decAbschaltHystNeu = (decimal)USzuSI((float)decAbschaltHystNeu, nMgNeu);
            }

            try
            {
                // Before each value is set, the range is widened to cover both the old and the new
                // value plus 1 on each side, so the new value lies inside it. For example, old 10
                // and new 2 give Minimum 1 and Maximum 11 before Value becomes 2. The limit
                // methods called at the end narrow the ranges again.
                txtA1MBvon.Minimum = (decMbvon < decMbvonNeu ? decMbvon : decMbvonNeu) - 1.0M;
                txtA1MBvon.Maximum = (decMbvon > decMbvonNeu ? decMbvon : decMbvonNeu) + 1.0M;
                txtA1MBvon.Value = decMbvonNeu;
            }
            catch (Exception ex)
            {
                // A failure is logged with a localized field name and the exception message. The
                // other fields are still processed because each has its own try block.
                SchreibeMeldungInListe(_locRM.GetString("logA1MBvon"), ex.Message);
            }
             try
            {
                txtA1MBbis.Minimum = (decMbbis < decMbbisNeu ? decMbbis : decMbbisNeu) - 1.0M;
                txtA1MBbis.Maximum = (decMbbis > decMbbisNeu ? decMbbis : decMbbisNeu) + 1.0M;
                txtA1MBbis.Value = decMbbisNeu;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA1MBbis"), ex.Message);
            }
            try
            {
                txtA1Abschaltwert.Minimum = (decAbschaltWert < decAbschaltWertNeu ? decAbschaltWert : decAbschaltWertNeu) - 1.0M;
                txtA1Abschaltwert.Maximum = (decAbschaltWert > decAbschaltWertNeu ? decAbschaltWert : decAbschaltWertNeu) + 1.0M;
                txtA1Abschaltwert.Value = decAbschaltWertNeu;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA1StroemungAbschaltWert"), ex.Message);
            }
            try
            {
                txtA1Hysterese.Minimum = (decAbschaltHyst < decAbschaltHystNeu ? decAbschaltHyst : decAbschaltHystNeu) - 1.0M;
                txtA1Hysterese.Maximum = (decAbschaltHyst > decAbschaltHystNeu ? decAbschaltHyst : decAbschaltHystNeu) + 1.0M;
                txtA1Hysterese.Value = decAbschaltHystNeu;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA1StroemungAbschaltHysterese"), ex.Message);
            }
            try
            {
                txtA1Schaltpunkt1.Minimum = (decSchaltpunkt1 < decSchaltpunkt1Neu ? decSchaltpunkt1 : decSchaltpunkt1Neu) - 1.0M;
                txtA1Schaltpunkt1.Maximum = (decSchaltpunkt1 > decSchaltpunkt1Neu ? decSchaltpunkt1 : decSchaltpunkt1Neu) + 1.0M;
                txtA1Schaltpunkt1.Value = decSchaltpunkt1Neu;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA1Schaltpunkt1"), ex.Message);
            }
            try
            {
                txtA1Schaltpunkt2.Minimum = (decSchaltpunkt2 < decSchaltpunkt2Neu ? decSchaltpunkt2 : decSchaltpunkt2Neu) - 1.0M;
                txtA1Schaltpunkt2.Maximum = (decSchaltpunkt2 > decSchaltpunkt2Neu ? decSchaltpunkt2 : decSchaltpunkt2Neu) + 1.0M;
                txtA1Schaltpunkt2.Value = decSchaltpunkt2Neu;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA1Schaltpunkt2"), ex.Message);
            }

            // Order matters: the ranges are narrowed only after all converted values are in place,
            // and NumericUpDown then moves any value that falls outside into the new range.
            BerechneLimitsFuerMessgroessenA1();
            BerechneLimitsFuerMinimalStroemungsAbschaltungA1();
        }     
        /// <summary>
        /// Sets the range, precision and label of output 1's analog output-signal start and end
        /// fields. Decimal counts come from CfgDezimalAnalog. The bounds come from the selected
        /// signal type: fixed ranges for the listed signals, and configured current or voltage
        /// limits otherwise.
        /// </summary>
        private void BerechneLimitsFuerAusgangssignalA1()
        {
            string    szBereich = "";
            int       i;
            int       nDez = 0;
            int       nDezAnzeige = 0;
            decimal   decStep = 1.0M;

            Trace.WriteLine("BerechneLimitsFuerAusgangssignalA1...");

            CfgDezimalAnalog(out nDez, out nDezAnzeige);

            for (i = 0; i < nDez && i < 3; i++)
            {
                decStep = decStep / 10;
            }

            if (cboA1AusgangsSignal.SelectedIndex > -1 && 
                cboA1ABvonEinh.SelectedIndex > -1)
            {
                string  szFormat = "";
                // The _param limits are only initial values, because every branch of the switch
                // below overwrites them.
                double  fLimitLow  = _param.Limit_StromMin;
                double  fLimitHigh = _param.Limit_StromMax;

                // The listed signals use fixed ranges, for example 4 to 20 for the 4–20 mA entry.
                // Any other index takes configured limits chosen by the unit combo: current limits
                // when it shows the current entry, voltage limits otherwise.
                switch (cboA1AusgangsSignal.SelectedIndex)
                {
                    case (int)eeAusgangssignal.asI0_20mA: // 0 - 20mA
                    {
                        fLimitLow  = 0;
                        fLimitHigh = 20;
                        break;
                    }
                    case (int)eeAusgangssignal.asI4_20mA: // 4 - 20mA
                    {
                        fLimitLow  = 4;
                        fLimitHigh = 20;
                        break;
                    }
                    case (int)eeAusgangssignal.asU0_10V: // 0 - 10V
                    {
                        fLimitLow  = 0;
                        fLimitHigh = 10;
                        break;
                    }
                    case (int)eeAusgangssignal.asU0_5V: // 0 - 5V
                    {
                        fLimitLow  = 0;
                        fLimitHigh = 5;
                        break;
                    }
                    default:
                    {
                        if (cboA1ABvonEinh.SelectedIndex == (int)eeAusgangssignalEinheit.asStrom) // Stromsignal
                        {
                            CfgLimitStromMinMax(out fLimitLow, out fLimitHigh);
                        }
                        else
                        {
                            CfgLimitSpannungMinMax(out fLimitLow, out fLimitHigh);
                        }
                        break;
                    }
                }

                szFormat = "0.";
                for (i = 0; i < nDezAnzeige; i++)
                {
                    szFormat = szFormat + "0";
                }
                
                // The label reuses the nDezAnzeige format, so with two display decimals the 4–20
                // mA case reads "4.00 ... 20.00" followed by the unit text.
                szBereich = (string.Format("{0:" + szFormat + "} ... {1:" + szFormat + "} {2}", 
                                        fLimitLow, 
                                        fLimitHigh, 
                                        cboA1ABvonEinh.SelectedItem.ToString()));

                try
                {
                    // Start and end share one range, and NumericUpDown adjusts each Value into it
                    // when the bounds change.
                    txtA1ABvon.Minimum = (decimal)fLimitLow;
                    txtA1ABvon.Maximum = (decimal)fLimitHigh;
                    txtA1ABbis.Minimum = (decimal)fLimitLow;
                    txtA1ABbis.Maximum = (decimal)fLimitHigh;
                }
                catch
                {
                }
            }

            lblA1AbBereich.Text = szBereich;

            txtA1ABvon.DecimalPlaces = nDez;
            txtA1ABbis.DecimalPlaces = nDez;
            txtA1ABvon.Increment = decStep;
            txtA1ABbis.Increment = decStep;
        }
        /// <summary>
        /// When the minimum-flow cut-off checkbox is ticked, sets output 1's cut-off value and
        /// hysteresis from configured factors. When it is not, both drop to their current Minimum.
        /// Their limits are then recomputed. An exception, such as a computed value outside a
        /// field's current range, skips the assignments after it.
        /// </summary>
        private void BerechneWerteUndLimitsFuerMinimalStroemungsAbschaltungA1()
        {
            Trace.WriteLine("BerechneWerteUndLimitsFuerMinimalStroemungsAbschaltungA1... ");

            try
            {
                if (chkMinimalStroemungsAbschaltungAktiv.Checked)
                {
                    txtA1Abschaltwert.Value = BerechneNullpunktabschaltungWertA1();
                    txtA1Hysterese   .Value = BerechneNullpunktabschaltungHystereseA1();
                }
                else
                {
                    txtA1Abschaltwert.Value = txtA1Abschaltwert.Minimum;
                    txtA1Hysterese   .Value = txtA1Hysterese   .Minimum;
                }
                Trace.WriteLine(string.Format("Abschaltwert = {0}, Hysterese = {1}",
                    txtA1Abschaltwert.Value,
                    txtA1Hysterese.Value));
            }
            catch
            {
            }

            // The limits are recomputed after the values are set, so a value written above is then
            // moved into the new range.
            BerechneLimitsFuerMinimalStroemungsAbschaltungA1();
        }
        /// <summary>
        /// Turns the configured factor into the cut-off value in the current output 1 measurand,
        /// through BerechneWertAusNormstroemung. The unit system is taken from the output 1 US
        /// radio button, not from _aktDlgEinheit.
        /// </summary>
        private decimal BerechneNullpunktabschaltungWertA1()
        {
            float   fFaktor;

            CfgNullpunktabschaltungFaktorWert(out fFaktor);

            return (decimal)(BerechneWertAusNormstroemung(
                fFaktor,
                ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit(),
                rbtnA1US.Checked ? ALREREL.Einheit.US : ALREREL.Einheit.SI));
        }
        /// <summary>
        /// Same computation as the cut-off value but with the hysteresis factor. Both must stay in
        /// step so that value and hysteresis end up in the same measurand and unit.
        /// </summary>
        private decimal BerechneNullpunktabschaltungHystereseA1()
        {
            float   fFaktor;

            CfgNullpunktabschaltungFaktorHysterese(out fFaktor);

            return (decimal)(BerechneWertAusNormstroemung(
                fFaktor,
                ErmittleA1MessgroesseIdVonMessgroesseUndMesseinheit(),
                rbtnA1US.Checked ? ALREREL.Einheit.US : ALREREL.Einheit.SI));
        }

        /// <summary>
        /// AIDA Ausgangsart ausgewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboA2AusgangsArt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The measurand list is refilled for the newly chosen output type before the dependent
            // fields are enabled or disabled.
            FuelleCboA2Messgroesse();
            AktiviereFelderNachAenderungA2AusgangsArt();
        }

        /// <summary>
        /// AIDA Messgröße ausgewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboA2Messgroesse_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Trace.WriteLine("___ cboA2Messgroesse_SelectedIndexChanged...");

            // The unit list is refilled for the new measurand before output 2's values and limits
            // are recomputed.
            FuelleCboA2MessgroesseEinheit();
            BerechneWerteUndLimitsFuerMessgroessenA2();
        }

        /// <summary>
        /// AIDA Schaltermode ausgewählt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboA2SchalterMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            AktiviereFelderNachAenderungA2SchalterMode();
        }

        /// <summary>
        /// SI Einheit gewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnA2SI_Click(object sender, System.EventArgs e)
        {
            Trace.WriteLine("___ rbtnA2SI_Click...");
            // Also ticks the output 1 SI button, so both tabs show the same unit system, before
            // AendereMesswertEinheitInDialoge is called.
            rbtnA1SI.Checked = true;
            AendereMesswertEinheitInDialoge();
        }

        /// <summary>
        /// US Einheit gewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnA2US_Click(object sender, System.EventArgs e)
        {
            Trace.WriteLine("___ rbtnA2US_Click...");
            // Mirrors the SI handler, ticking the output 1 US button.
            rbtnA1US.Checked = true;
            AendereMesswertEinheitInDialoge();
        }

        /// <summary>
        /// Mess-Start geändert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtA2MBvon_Leave(object sender, System.EventArgs e)
        {
            // Leaving the start field makes its value the lower bound of the end field and of both
            // switch points, and NumericUpDown raises any value below it. For example, a start of
            // 5 with switch point 1 at 3 moves switch point 1 to 5.
            txtA2MBbis.Minimum = txtA2MBvon.Value;
            txtA2Schaltpunkt1.Minimum = txtA2MBvon.Value;
            txtA2Schaltpunkt2.Minimum = txtA2MBvon.Value;
        }

        /// <summary>
        /// Mess-Ende geändert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtA2MBbis_Leave(object sender, System.EventArgs e)
        {
            // Leaving the end field caps the start field and both switch points at its value,
            // lowering any value that lies above it.
            txtA2MBvon.Maximum = txtA2MBbis.Value;
            txtA2Schaltpunkt1.Maximum=txtA2MBbis.Value;
            txtA2Schaltpunkt2.Maximum=txtA2MBbis.Value ;
        }
        
        /// <summary>
        /// enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboA2MBvonEinh_Enter(object sender, System.EventArgs e)
        {
            // Records the measurand id as it stands when the unit combo gets focus, before the
            // user changes the selection, so the earlier id is still held in _mgA2Alt when
            // SelectedIndexChanged fires.
            _mgA2Alt = ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit();
        }

        /// <summary>
        /// Mess-Einheit geändert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboA2MBvonEinh_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Trace.WriteLine("___ cboA2MBvonEinh_SelectedIndexChanged...");

            AktiviereFelderNachAenderungA2MessbereichEinheit();
            BerechneWerteUndLimitsFuerMessgroessenA2();
        }

        /// <summary>
        /// schaltpunkt1 geändert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtA2Schaltpunkt1_Leave(object sender, System.EventArgs e)
        {
            // Switch point 2 may not exceed switch point 1. The handler below enforces the same
            // rule from the other side.
            txtA2Schaltpunkt2.Maximum = txtA2Schaltpunkt1.Value;
        }

        private void txtA2Schaltpunkt2_Leave(object sender, System.EventArgs e)
        {
            // Switch point 1 may not fall below switch point 2.
            txtA2Schaltpunkt1.Minimum = txtA2Schaltpunkt2.Value;
        }

        /// <summary>
        /// Initialisierung Seite AIDA Ausgang 2
        /// </summary>
        private void InitialisiereTabAusgang2()
        {
            // Fills the three fixed combos and sets the limits of the impulse length and impulse
            // value fields.
            InitialisiereCboA2AusgangsArt();
            InitialisiereCboA2SchalterMode();
            InitialisiereCboA2SchalterTyp();
            BerechneLimitsFuerImpulsLaengeA2();
            BerechneLimitsFuerImpulsWertA2();
        }

        /// <summary>
        /// Adds one localized entry per enum member, from aaSchalter up to but not including
        /// Anzahl, looking up each text by the member name. The SelectedIndex checks in this file
        /// cast the same enum to int, so the item order must match the enum order.
        /// </summary>
        private void InitialisiereCboA2AusgangsArt()
        {
            cboA2AusgangsArt.Items.Clear();
            for (eeAusgangsArtA2 i = eeAusgangsArtA2.aaSchalter; i < eeAusgangsArtA2.Anzahl ; i++)
            {
                cboA2AusgangsArt.Items.Add(_locRM.GetString(i.ToString()));
            }
        }

        /// <summary>
        /// Same scheme as the output-type combo, using the window/hysteresis mode enum.
        /// </summary>
        private void InitialisiereCboA2SchalterMode()
        {
            cboA2SchalterMode.Items.Clear();
            for (eeFensterMode i = eeFensterMode.fmHysterese ;  i < eeFensterMode.Anzahl; i++)
            {
                cboA2SchalterMode.Items.Add(_locRM.GetString(i.ToString()));
            }
        }

        /// <summary>
        /// Same scheme, using the output-type enum whose members start at atNO.
        /// </summary>
        private void InitialisiereCboA2SchalterTyp()
        {
            cboA2SchalterTyp.Items.Clear();
            for (eeAusgangsTyp i = eeAusgangsTyp.atNO; i < eeAusgangsTyp.Anzahl; i++)
            {
                cboA2SchalterTyp.Items.Add(_locRM.GetString(i.ToString()));
            }
        }

        /// <summary>
        /// Switch mode enables the mode selection, measuring range and switch points and disables
        /// the impulse group. Any other index, including no selection, does the reverse. The
        /// mode-dependent fields are updated only in switch mode; otherwise they keep their last
        /// state.
        /// </summary>
        private void AktiviereFelderNachAenderungA2AusgangsArt()
        {
            bool blSchalter = false;

            if (cboA2AusgangsArt.SelectedIndex == (int)eeAusgangsArtA2.aaSchalter)
            {
                blSchalter = true;
            }
            else
            {
                blSchalter = false;
            }
            lblA2SchalterMode.Enabled   = blSchalter;
            cboA2SchalterMode.Enabled   = blSchalter;
            gboA2Messbereich.Enabled    = blSchalter;
            gboA2Impuls.Enabled         = !blSchalter;
            gboA2Schaltpunkt.Enabled    = blSchalter;
            if (blSchalter)
            {
                AktiviereFelderNachAenderungA2SchalterMode();
            }
        }

        /// <summary>
        /// Treats the window entry as window mode and any other index as hysteresis mode, then
        /// reads that mode's default from configuration. When the configuration asks for a default,
        /// both hysteresis fields receive it. If the value cannot be set, for example because it
        /// lies outside a field's range, the field falls back to its Minimum.
        /// </summary>
        private void AktiviereFelderNachAenderungA2SchalterMode()
        {
            bool   blFensterMode = false;
            bool   blSetDefault;
            double dDefault;

            //Init
            if (cboA2SchalterMode.SelectedIndex == (int)eeFensterMode.fmFenster)
            {
                /// Fenster-Mode
                blFensterMode = true;
                CfgDefaultFensterMode_A2(out blSetDefault, out dDefault);
            }
            else
            {
                /// Hysterese-Mode
                blFensterMode = false;
                CfgDefaultHystereseMode_A2(out blSetDefault, out dDefault);
            }
            if (blSetDefault)
            {
                try
                {
                    txtA2Hysterese1.Value = (decimal)dDefault;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logA2Hysterese1"), ex.Message);
                    txtA2Hysterese1.Value = txtA2Hysterese1.Minimum;
                }
                try
                {
                    txtA2Hysterese2.Value = (decimal)dDefault;
                }
                catch (Exception ex)
                {
                    SchreibeMeldungInListe(_locRM.GetString("logA2Hysterese2"), ex.Message);
                    txtA2Hysterese2.Value = txtA2Hysterese2.Minimum;
                }
            }
            // Hysteresis 1 can be edited only in hysteresis mode, and switch point 2 only in
            // window mode.
            lblA2Hysterese      .Enabled = !blFensterMode;
            txtA2Hysterese1     .Enabled = !blFensterMode;
            lblA2Hysterese1Einh .Enabled = !blFensterMode;

            lblA2Schaltpunkt2   .Enabled = blFensterMode;
            txtA2Schaltpunkt2   .Enabled = blFensterMode;
            txtA2Hysterese2     .Enabled = false;
            lblA2Hysterese2Einh .Enabled = false;
        }

        /// <summary>
        /// Copies the selected unit text to the end field's unit label. With no selection,
        /// SelectedItem is null, ToString throws, and the label is cleared.
        /// </summary>
        void AktiviereFelderNachAenderungA2MessbereichEinheit()
        {
            try
            {
                lblA2MBbisEinh.Text = cboA2MBvonEinh.SelectedItem.ToString();
            }
            catch
            {
                lblA2MBbisEinh.Text = "";
            }
        }

        /// <summary>
        /// Keep this order: setting a combo's SelectedIndex raises SelectedIndexChanged whenever
        /// the index changes, and the numeric fields are written only after the output-type,
        /// measurand and mode combos.
        /// </summary>
        private void SchreibeDatenAufSeiteAusgang2()
        {
            SchreibeDatenInA2AusgangsArt();
            SchreibeDatenInA2Messgroesse ();
            SchreibeDatenInA2SchalterMode();
            SchreibeDatenInA2Messbereich ();
            SchreibeDatenInA2Impuls      ();
            SchreibeDatenInA2Schaltpunkt ();
        }

        /// <summary>
        /// Both switch modes map to the single switch entry; the mode itself is written by
        /// SchreibeDatenInA2SchalterMode. Any other stored mode leaves the selection unchanged.
        /// </summary>
        private void SchreibeDatenInA2AusgangsArt()
        {
            switch (_tm.ALREREL_A2AusgangsModeDlg)
            {
                case ALREREL.AusgangsMode.Impuls :
                    cboA2AusgangsArt.SelectedIndex = (int)eeAusgangsArtA2.aaImpuls;
                    break;
                case ALREREL.AusgangsMode.SchalterHysterese :
                case ALREREL.AusgangsMode.SchalterFenster :
                    cboA2AusgangsArt.SelectedIndex = (int)eeAusgangsArtA2.aaSchalter;
                    break;
            }
        }
        /// <summary>
        /// The mass-flow ids and the volume-flow ids each collapse into one measurand entry. The
        /// exact unit is then chosen through HoleIndexFuerMessgroesseEinheit from the id and
        /// _tm.ALREREL_MessEinheitDlg. _mgA2Alt is set to the stored id before the combos change.
        /// An exception skips the rest without logging.
        /// </summary>
        private void SchreibeDatenInA2Messgroesse()
        {
            FuelleCboA2MessgroesseEinheit();

            // Einheit
            _mgA2Alt = _tm.ALREREL_A2MessgroesseDlg;

            try
            {
                switch (_tm.ALREREL_A2MessgroesseDlg)
                {
                    case ALREREL.Messgroesse.Massenstrom_kg_s :
                    case ALREREL.Messgroesse.Massenstrom_kg_min :
                    case ALREREL.Messgroesse.Massenstrom_kg_h :
                        cboA2Messgroesse.SelectedIndex = (int)eeMessgroesseA2Schalter.mgMassenstrom;
                        break;
                    case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit :
                        cboA2Messgroesse.SelectedIndex = (int)eeMessgroesseA2Schalter.mgNormstroemung;
                        break;
                    case ALREREL.Messgroesse.Temperatur :
                        cboA2Messgroesse.SelectedIndex = (int)eeMessgroesseA2Schalter.mgTemperatur;
                        break;
                    case ALREREL.Messgroesse.Volumenstrom_m3_min :
                    case ALREREL.Messgroesse.Volumenstrom_m3_h :
                    case ALREREL.Messgroesse.Volumenstrom_l_min :
                        cboA2Messgroesse.SelectedIndex = (int)eeMessgroesseA2Schalter.mgNormvolumenstrom;
                        break;
                    case ALREREL.Messgroesse.VolumenKunde_m3 :
                        cboA2Messgroesse.SelectedIndex = (int)eeMessgroesseA2Impuls.mgVerbrauch;
                        break;
                }
                cboA2MBvonEinh.SelectedIndex = HoleIndexFuerMessgroesseEinheit(_tm.ALREREL_A2MessgroesseDlg, _tm.ALREREL_MessEinheitDlg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Window mode selects the window entry, while hysteresis and every other stored mode
        /// select hysteresis. Relay NC selects NC, and any other relay mode selects NO.
        /// </summary>
        private void SchreibeDatenInA2SchalterMode()
        {
            switch (_tm.ALREREL_A2AusgangsModeDlg)
            {
                case ALREREL.AusgangsMode.SchalterFenster :
                    cboA2SchalterMode.SelectedIndex = (int)eeFensterMode.fmFenster;
                    break;
                case ALREREL.AusgangsMode.SchalterHysterese :
                default :
                    cboA2SchalterMode.SelectedIndex = (int)eeFensterMode.fmHysterese;
                    break;
            }

            switch (_tm.ALREREL_R2RelaisModeDlg)
            {
                case ALREREL.RelaisMode.RelaisNC :
                    cboA2SchalterTyp.SelectedIndex = (int)eeAusgangsTyp.atNC;
                    break;
                case ALREREL.RelaisMode.RelaisNO :
                default :
                    cboA2SchalterTyp.SelectedIndex = (int)eeAusgangsTyp.atNO;
                    break;
            }
        }

        /// <summary>
        /// On failure the start falls back to the field's Minimum and the end to its Maximum, so an
        /// unusable stored range opens to the field's full range.
        /// </summary>
        private void SchreibeDatenInA2Messbereich()
        {
            try
            {
                txtA2MBvon.Value = (decimal)_tm.ALREREL_A2MessbereichVonDlg;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2MBvon"), ex.Message);
                txtA2MBvon.Value = txtA2MBvon.Minimum;
            }
            try
            {
                txtA2MBbis.Value = (decimal)_tm.ALREREL_A2MessbereichBisDlg;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2MBbis"), ex.Message);
                txtA2MBbis.Value = txtA2MBbis.Maximum;
            }
        }

        /// <summary>
        /// Computes the impulse limits first, then clamps the stored length and value into them
        /// before assigning. With bounds 1 to 100, a stored 250 becomes 100 and 0.2 becomes 1. The
        /// catch blocks log the failure and fall back to Minimum.
        /// </summary>
        private void SchreibeDatenInA2Impuls()
        {
            decimal  decLaenge;
            decimal  decWert;

            decLaenge = (decimal)_tm.ALREREL_A2ImpulsbreiteDlg;
            decWert = (decimal)_tm.ALREREL_A2ImpulswertDlg;

            BerechneLimitsFuerImpulsLaengeA2();
            BerechneLimitsFuerImpulsWertA2();

            decLaenge = (decLaenge < txtA2Impulslaenge.Minimum ? txtA2Impulslaenge.Minimum : decLaenge);
            decLaenge = (decLaenge > txtA2Impulslaenge.Maximum ? txtA2Impulslaenge.Maximum : decLaenge);

            decWert = (decWert < txtA2Impulswert.Minimum ? txtA2Impulswert.Minimum : decWert);
            decWert = (decWert > txtA2Impulswert.Maximum ? txtA2Impulswert.Maximum : decWert);

            try
            {
                txtA2Impulslaenge.Value = decLaenge;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2Impulslaenge"), ex.Message);
                txtA2Impulslaenge.Value = txtA2Impulslaenge.Minimum;
            }
            try
            {
                txtA2Impulswert.Value = decWert;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2Impulswert"), ex.Message);
                txtA2Impulswert.Value = txtA2Impulswert.Minimum;
            }
        }

        /// <summary>
        /// Each field has its own try block, so one unusable value does not stop the rest. On
        /// failure, switch point 2 falls back to its Maximum and the other three fields to their
        /// Minimum.
        /// </summary>
        private void SchreibeDatenInA2Schaltpunkt()
        {
            try
            {
                txtA2Schaltpunkt1.Value = (decimal)_tm.ALREREL_A2Schaltpunkt1Dlg;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2Schaltpunkt1"), ex.Message);
                txtA2Schaltpunkt1.Value = txtA2Schaltpunkt1.Minimum;
            }
            try
            {
                txtA2Schaltpunkt2.Value = (decimal)_tm.ALREREL_A2Schaltpunkt2Dlg;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2Schaltpunkt2"), ex.Message);
                txtA2Schaltpunkt2.Value = txtA2Schaltpunkt2.Maximum;
            }
            try
            {
                txtA2Hysterese1.Value = (decimal)_tm.ALREREL_A2Hysterese1Dlg;
            }
            catch (Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2Hysterese1"), ex.Message);
                txtA2Hysterese1.Value = txtA2Hysterese1.Minimum;
            }
            try
            {
                txtA2Hysterese2.Value = (decimal)_tm.ALREREL_A2Hysterese2Dlg;
            }
            catch(Exception ex)
            {
                SchreibeMeldungInListe(_locRM.GetString("logA2Hysterese2"), ex.Message);
                txtA2Hysterese2.Value = txtA2Hysterese2.Minimum;
            }
        }

        /// <summary>
        /// Reads output 2 back into _tm. The measurand is read inside LeseDatenAusA2AusgangsArt
        /// because switch and impulse modes use different measurand enums.
        /// </summary>
        private void LeseDatenVonSeiteAusgang2()
        {
            LeseDatenAusA2AusgangsArt();
            LeseDatenAusA2SchalterTyp();
            LeseDatenAusA2Messbereich();
            LeseDatenAusA2Impuls     ();
            LeseDatenAusA2Schaltpunkt();
        }

        /// <summary>
        /// The mode stored in _tm combines the output type with the switch mode. An output-type
        /// index that matches no case leaves both the stored mode and the measurand unchanged.
        /// </summary>
        private void LeseDatenAusA2AusgangsArt()
        {
            switch (cboA2AusgangsArt.SelectedIndex)
            {
                case (int)eeAusgangsArtA2.aaSchalter :
                {
                    switch (cboA2SchalterMode.SelectedIndex)
                    {
                        case (int)eeFensterMode.fmHysterese :
                        {
                            _tm.ALREREL_A2AusgangsModeDlg = ALREREL.AusgangsMode.SchalterHysterese;
                            break;
                        }
                        case (int)eeFensterMode.fmFenster :
                        {
                            _tm.ALREREL_A2AusgangsModeDlg = ALREREL.AusgangsMode.SchalterFenster;
                            break;
                        }
                    }
                    LeseDatenAusA2MessgroesseSchalter();
                    break;
                }
                case (int)eeAusgangsArtA2.aaImpuls :
                {
                    _tm.ALREREL_A2AusgangsModeDlg = ALREREL.AusgangsMode.Impuls;
                    LeseDatenAusA2MessgroesseImpuls();
                    break;
                }
            }
        }

        /// <summary>
        /// Temperature and flow velocity map directly. Volume and mass flow also need the unit
        /// combo, whose index is read against the US or SI unit enum depending on the output 2 US
        /// button. In US mode only the m³/min and l/min volume units and the kg/h and kg/min mass
        /// units are matched. An unmatched index leaves _tm's measurand as it was.
        /// </summary>
        private void LeseDatenAusA2MessgroesseSchalter()
        {
            switch (cboA2Messgroesse.SelectedIndex)
            {
                case (int)eeMessgroesseA2Schalter.mgTemperatur : // Temperatur
                {
                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Temperatur;
                    break;
                }
                case (int)eeMessgroesseA2Schalter.mgNormstroemung : // Normstroemung
                {
                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Normstroemungsgeschwindigkeit;
                    break;
                }
                case (int)eeMessgroesseA2Schalter.mgNormvolumenstrom : // Normvolumenstrom
                {
                    if (rbtnA2US.Checked)
                    {
                        // US
                        switch (cboA2MBvonEinh.SelectedIndex)
                        {
                            case (int)eeNormvolumendurchflussEinheitUS.mem3_min:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_m3_min;
                                    break;
                                }
                            case (int)eeNormvolumendurchflussEinheitUS.mel_min:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_l_min;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // SI
                        switch (cboA2MBvonEinh.SelectedIndex)
                        {
                            case (int)eeNormvolumendurchflussEinheitSI.mem3_h:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_m3_h;
                                    break;
                                }
                            case (int)eeNormvolumendurchflussEinheitSI.mem3_min:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_m3_min;
                                    break;
                                }
                            case (int)eeNormvolumendurchflussEinheitSI.mel_min:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Volumenstrom_l_min;
                                    break;
                                }
                        }
                    }
                    break;
                }
                case (int)eeMessgroesseA2Schalter.mgMassenstrom : // Massenstrom
                {
                    if (rbtnA2US.Checked)
                    {
                        // US
                        switch (cboA2MBvonEinh.SelectedIndex)
                        {
                            case (int)eeMassendurchflussEinheitUS.mekg_h:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_h;
                                    break;
                                }
                            case (int)eeMassendurchflussEinheitUS.mekg_min:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_min;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // SI
                        switch (cboA2MBvonEinh.SelectedIndex)
                        {
                            case (int)eeMassendurchflussEinheitSI.mekg_h:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_h;
                                    break;
                                }
                            case (int)eeMassendurchflussEinheitSI.mekg_min:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_min;
                                    break;
                                }
                            case (int)eeMassendurchflussEinheitSI.mekg_sec:
                                {
                                    _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.Massenstrom_kg_s;
                                    break;
                                }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Only the consumption entry sets a measurand; any other index leaves the stored one
        /// unchanged.
        /// </summary>
        private void LeseDatenAusA2MessgroesseImpuls()
        {
            if (cboA2Messgroesse.SelectedIndex == (int)eeMessgroesseA2Impuls.mgVerbrauch)
            {
                _tm.ALREREL_A2MessgroesseDlg = ALREREL.Messgroesse.VolumenKunde_m3;
            }
        }

        /// <summary>
        /// An index that matches neither NO nor NC, such as -1 with no selection, leaves the stored
        /// relay mode unchanged.
        /// </summary>
        private void LeseDatenAusA2SchalterTyp()
        {
            switch (cboA2SchalterTyp.SelectedIndex)
            {
                case (int)eeAusgangsTyp.atNO:
                    {
                        _tm.ALREREL_R2RelaisModeDlg = ALREREL.RelaisMode.RelaisNO;
                        break;
                    }
                case (int)eeAusgangsTyp.atNC:
                    {
                        _tm.ALREREL_R2RelaisModeDlg = ALREREL.RelaisMode.RelaisNC;
                        break;
                    }
            }
        }

        /// <summary>
        /// The decimal field values are converted to float without a range check here, because each
        /// field already keeps its Value between its Minimum and Maximum.
        /// </summary>
        private void LeseDatenAusA2Messbereich()
        {
            _tm.ALREREL_A2MessbereichVonDlg = (float)txtA2MBvon.Value;
            _tm.ALREREL_A2MessbereichBisDlg = (float)txtA2MBbis.Value;
        }

        private void LeseDatenAusA2Impuls()
        {
            _tm.ALREREL_A2ImpulsbreiteDlg = (float)txtA2Impulslaenge.Value;
            _tm.ALREREL_A2ImpulswertDlg   = (float)txtA2Impulswert.Value;
        }

        /// <summary>
        /// All four values are read whatever the mode, including fields that are currently
        /// disabled.
        /// </summary>
        private void LeseDatenAusA2Schaltpunkt()
        {
            _tm.ALREREL_A2Schaltpunkt1Dlg = (float)txtA2Schaltpunkt1.Value;
            _tm.ALREREL_A2Schaltpunkt2Dlg = (float)txtA2Schaltpunkt2.Value;
            _tm.ALREREL_A2Hysterese1Dlg   = (float)txtA2Hysterese1.Value;
            _tm.ALREREL_A2Hysterese2Dlg   = (float)txtA2Hysterese2.Value;
        }
   }
}
