/*
 * Runs the second-output (A2) tab of the main form. It fills the measured-quantity and unit combo
 * boxes for the chosen output kind (switch or pulse) and the US/SI option, maps that choice to an
 * ALREREL.Messgroesse id, and sets the range labels, decimal places, steps and bounds of the
 * numeric fields from it. When the quantity, unit, medium or unit system changes, it converts the
 * entered range, switch-point and pulse values and writes them back, then tightens the bounds
 * again. _mgA2Alt holds the quantity the shown values are expressed in, _aktDlgEinheit holds their
 * unit system, and _param supplies the SI/US factors. The unit list must be refilled after the
 * quantity list, because it depends on the selected quantity.
 */
using ALREREL;

using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Linq;
using ZalveVex.Properties;
using System.Security;
using ZalveVex.FPPtool;

namespace ZalveVex.GUI
{
	public partial class Hauptmaske : Form
	{
		/// <summary>
		/// Rebuilds the quantity list from the enum members between the first one and Anzahl
		/// (exclusive), using each member name as the resource key for its localized text. Other
		/// methods compare SelectedIndex directly with these enum values, so the list order must
		/// follow the enum order.
		/// </summary>
		private void FuelleCboA2Messgroesse()
		{
			cboA2Messgroesse.Items.Clear();
			// If no output kind is selected (index -1) or it is neither switch nor pulse, the list
			// stays empty and nothing is selected.
			switch (cboA2AusgangsArt.SelectedIndex)
			{
			case (int)eeAusgangsArtA2.aaSchalter:
				for (eeMessgroesseA2Schalter mg = eeMessgroesseA2Schalter.mgTemperatur; mg < eeMessgroesseA2Schalter.Anzahl; mg++)
				{
					cboA2Messgroesse.Items.Add(_locRM.GetString(mg.ToString()));
				}
				break;
			case (int)eeAusgangsArtA2.aaImpuls:
			{
				for (eeMessgroesseA2Impuls mg = eeMessgroesseA2Impuls.mgVerbrauch; mg < eeMessgroesseA2Impuls.Anzahl; mg++)
				{
					cboA2Messgroesse.Items.Add(_locRM.GetString(mg.ToString()));
				}
				break;
			}
			}
			// Selecting the first entry can raise the combo box's SelectedIndexChanged event, so
			// the unit list and limits may be recomputed from here.
			if (0 < cboA2Messgroesse.Items.Count)
			{
				cboA2Messgroesse.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Builds the unit list for the selected output kind and quantity. The resource key is the
		/// enum member name plus "SI" or "US", e.g. mekg_h with US gives "mekg_hUS". Flow velocity,
		/// temperature and consumption use one enum for both systems and differ only in that key
		/// suffix.
		/// </summary>
		private void FuelleCboA2MessgroesseEinheit()
		{
			string postfix = ((!rbtnA2US.Checked) ? "SI" : "US");
			cboA2MBvonEinh.Items.Clear();
			switch (cboA2AusgangsArt.SelectedIndex)
			{
			case (int)eeAusgangsArtA2.aaSchalter:
				switch (cboA2Messgroesse.SelectedIndex)
				{
				case (int)eeMessgroesseA2Schalter.mgMassenstrom:
					if (rbtnA2US.Checked)
					{
						// Mass flow and standard volume flow have separate US and SI enums, so the
						// list length and order differ per system.
						// ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit reads the selected
						// index against these same enums.
						for (eeMassendurchflussEinheitUS einheit = eeMassendurchflussEinheitUS.mekg_h; einheit < eeMassendurchflussEinheitUS.Anzahl; einheit++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
						}
					}
					else
					{
						for (eeMassendurchflussEinheitSI einheit = eeMassendurchflussEinheitSI.mekg_h; einheit < eeMassendurchflussEinheitSI.Anzahl; einheit++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
						}
					}
					break;
				case (int)eeMessgroesseA2Schalter.mgNormstroemung:
				{
					for (eeNormstroemungEinheit einheit = eeNormstroemungEinheit.mem_sec; einheit < eeNormstroemungEinheit.Anzahl; einheit++)
					{
						cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
					}
					break;
				}
				case (int)eeMessgroesseA2Schalter.mgNormvolumenstrom:
					if (rbtnA2US.Checked)
					{
						for (eeNormvolumendurchflussEinheitUS einheit = eeNormvolumendurchflussEinheitUS.mem3_min; einheit < eeNormvolumendurchflussEinheitUS.Anzahl; einheit++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
						}
					}
					else
					{
						// The SI loop starts at mem3_h while the US loop starts at mem3_min, so
						// the same index can name different units in the two systems.
						for (eeNormvolumendurchflussEinheitSI einheit = eeNormvolumendurchflussEinheitSI.mem3_h; einheit < eeNormvolumendurchflussEinheitSI.Anzahl; einheit++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
						}
					}
					break;
				case (int)eeMessgroesseA2Schalter.mgTemperatur:
				{
					for (eeTemperaturEinheit einheit = eeTemperaturEinheit.meGrad; einheit < eeTemperaturEinheit.Anzahl; einheit++)
					{
						cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
					}
					break;
				}
				}
				break;
			// For pulse output only the consumption quantity gets units; any other selection
			// leaves the list empty.
			case (int)eeAusgangsArtA2.aaImpuls:
				if (cboA2Messgroesse.SelectedIndex == (int)eeMessgroesseA2Impuls.mgVerbrauch)
				{
					for (eeVolumenEinheit einheit = eeVolumenEinheit.mem3; einheit < eeVolumenEinheit.Anzahl; einheit++)
					{
						cboA2MBvonEinh.Items.Add(_locRM.GetString(einheit.ToString() + postfix));
					}
				}
				break;
			}
			// An empty list yields -1. BerechneLimitsFuerMessgroessenA2 then leaves the range
			// label blank and does not touch the bounds.
			cboA2MBvonEinh.SelectedIndex = ((0 < cboA2MBvonEinh.Items.Count) ? 0 : (-1));
		}

		/// <summary>
		/// Handles a switch of the unit system. It keeps the previously chosen unit position where
		/// possible, refreshes the range fields, then converts the pulse value. The unit system is
		/// read from the A1 radio buttons (rbtnA1US/rbtnA1SI).
		/// </summary>
		private void AendereMesswertEinheitInTabAusgang2()
		{
			// The old unit's index is looked up before the list is refilled, because the refill
			// resets the selection to the first entry.
			int mbAltIndex = HoleIndexFuerMessgroesseEinheit(_mgA2Alt, (rbtnA1US.Checked ? ALREREL.Einheit.US : ALREREL.Einheit.SI));
			Trace.WriteLine("AendereMesswertEinheitInTabAusgang2...");
			FuelleCboA2MessgroesseEinheit();
			// die Werte stehen jetzt im neuen Einheitensystem: beim Wechsel der Einheit nicht nochmals SI/US umrechnen
			ALREREL.Einheit einheitAlt = _aktDlgEinheit;
			// The dialog unit system is switched temporarily so that the handlers triggered below
			// see the values as already converted.
			_aktDlgEinheit = (rbtnA1US.Checked ? ALREREL.Einheit.US : ALREREL.Einheit.SI);
			// If no index is found for the old quantity (-1), the refill's default selection stays
			// and the dependent fields are not re-enabled here.
			if (-1 < mbAltIndex)
			{
				if (mbAltIndex < cboA2MBvonEinh.Items.Count)
				{
					// If assigning the remembered index throws, the first entry is selected
					// instead, or none if the list is empty.
					try
					{
						cboA2MBvonEinh.SelectedIndex = mbAltIndex;
					}
					catch
					{
						if (cboA2MBvonEinh.Items.Count == 0)
						{
							cboA2MBvonEinh.SelectedIndex = -1;
						}
						else
						{
							cboA2MBvonEinh.SelectedIndex = 0;
						}
					}
				}
				else if (cboA2MBvonEinh.Items.Count == 0)
				{
					cboA2MBvonEinh.SelectedIndex = -1;
				}
				else
				{
					cboA2MBvonEinh.SelectedIndex = 0;
				}
				AktiviereFelderNachAenderungA2MessbereichEinheit();
			}
			// The old system is restored before the pulse-value step, because
			// BerechneWerteUndLimitsFuerImpulsWertA2 decides to convert the pulse value only by
			// comparing _aktDlgEinheit with the radio button.
			_aktDlgEinheit = einheitAlt;
			lblA2ImpulswertEinh.Text = _locRM.GetString(eeVolumenEinheit.mem3.ToString() + (rbtnA2US.Checked ? "US" : "SI"));
			// The pulse length limits come from configuration only. The pulse value needs
			// converting and clamping against the new limits.
			BerechneLimitsFuerImpulsLaengeA2();
			BerechneWerteUndLimitsFuerImpulsWertA2();
		}

		/// <summary>
		/// A medium change alters the _MediumSet factors. BerechneWerteUndLimitsFuerMessgroessenA2
		/// detects that and reconverts the A2 values.
		/// </summary>
		private void KorrekturFuerNeuesMediumInTabAusgang2()
		{
			BerechneWerteUndLimitsFuerMessgroessenA2();
		}

		/// <summary>
		/// Derives the quantity id from output kind, quantity and unit index. Temperatur is
		/// returned when the selections match no case, for example with nothing selected. Any unit
		/// index not named explicitly falls to the minute-based default, so US mass flow index 0
		/// gives kg/h and any other index gives kg/min. Pulse output always gives VolumenKunde_m3.
		/// </summary>
		private ALREREL.Messgroesse ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit()
		{
			ALREREL.Messgroesse result = ALREREL.Messgroesse.Temperatur;
			switch (cboA2AusgangsArt.SelectedIndex)
			{
			case (int)eeAusgangsArtA2.aaSchalter:
			{
				switch (cboA2Messgroesse.SelectedIndex)
				{
				case (int)eeMessgroesseA2Schalter.mgMassenstrom:
					if (rbtnA2US.Checked)
					{
						switch (cboA2MBvonEinh.SelectedIndex)
						{
						case (int)eeMassendurchflussEinheitUS.mekg_h:
							result = ALREREL.Messgroesse.Massenstrom_kg_h;
							break;
						default:
							result = ALREREL.Messgroesse.Massenstrom_kg_min;
							break;
						}
					}
					else
					{
						switch (cboA2MBvonEinh.SelectedIndex)
						{
						case (int)eeMassendurchflussEinheitSI.mekg_h:
							result = ALREREL.Messgroesse.Massenstrom_kg_h;
							break;
						case (int)eeMassendurchflussEinheitSI.mekg_sec:
							result = ALREREL.Messgroesse.Massenstrom_kg_s;
							break;
						default:
							result = ALREREL.Messgroesse.Massenstrom_kg_min;
							break;
						}
					}
					break;
				case (int)eeMessgroesseA2Schalter.mgNormstroemung:
					result = ALREREL.Messgroesse.Normstroemungsgeschwindigkeit;
					break;
				case (int)eeMessgroesseA2Schalter.mgNormvolumenstrom:
					if (rbtnA2US.Checked)
					{
						switch (cboA2MBvonEinh.SelectedIndex)
						{
						case (int)eeNormvolumendurchflussEinheitUS.mel_min:
							result = ALREREL.Messgroesse.Volumenstrom_l_min;
							break;
						default:
							result = ALREREL.Messgroesse.Volumenstrom_m3_min;
							break;
						}
					}
					else
					{
						switch (cboA2MBvonEinh.SelectedIndex)
						{
						case (int)eeNormvolumendurchflussEinheitSI.mel_min:
							result = ALREREL.Messgroesse.Volumenstrom_l_min;
							break;
						case (int)eeNormvolumendurchflussEinheitSI.mem3_h:
							result = ALREREL.Messgroesse.Volumenstrom_m3_h;
							break;
						default:
							result = ALREREL.Messgroesse.Volumenstrom_m3_min;
							break;
						}
					}
					break;
				case (int)eeMessgroesseA2Schalter.mgTemperatur:
					result = ALREREL.Messgroesse.Temperatur;
					break;
				}
				break;
			}
			case (int)eeAusgangsArtA2.aaImpuls:
			{
				result = ALREREL.Messgroesse.VolumenKunde_m3;
				break;
			}
			}
			return result;
		}

		/// <summary>
		/// Sets the range label, decimal places, step and bounds of the four range/switch-point
		/// fields for the current selection. The range fields get the fixed upper limits and the
		/// switch points get the configured flow range.
		/// </summary>
		private void BerechneLimitsFuerMessgroessenA2()
		{
			string bereich = "";
			int nachkomma_wert = 0;
			int nachkomma_limit = 0;
			decimal schritt = Decimal.One;
			switch (cboA2AusgangsArt.SelectedIndex)
			{
			case (int)eeAusgangsArtA2.aaSchalter:
				switch (cboA2Messgroesse.SelectedIndex)
				{
				case (int)eeMessgroesseA2Schalter.mgMassenstrom:
					CfgDezimalMassenstrom(out nachkomma_wert, out nachkomma_limit);
					break;
				case (int)eeMessgroesseA2Schalter.mgNormstroemung:
					CfgDezimalNormstroemung(out nachkomma_wert, out nachkomma_limit);
					break;
				case (int)eeMessgroesseA2Schalter.mgNormvolumenstrom:
					CfgDezimalNormvolumenstrom(out nachkomma_wert, out nachkomma_limit);
					break;
				case (int)eeMessgroesseA2Schalter.mgTemperatur:
					CfgDezimalTemperatur(out nachkomma_wert, out nachkomma_limit);
					break;
				}
				break;
			case (int)eeAusgangsArtA2.aaImpuls:
				if (cboA2Messgroesse.SelectedIndex == (int)eeMessgroesseA2Impuls.mgVerbrauch)
				{
					CfgDezimalVerbrauch(out nachkomma_wert, out nachkomma_limit);
				}
				break;
			}
			// The step is 10 to the power of minus the value decimals, capped at three. For
			// example, 2 decimals give 0.01, and 5 decimals still give 0.001.
			for (int i = 0; i < nachkomma_wert && i < 3; i++)
			{
				schritt /= 10m;
			}
			if (-1 < cboA2Messgroesse.SelectedIndex && -1 < cboA2MBvonEinh.SelectedIndex)
			{
				string format = "";
				ALREREL.Messgroesse messgroesse = ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit();
				float min;
				float max;
				// With fixedMaxValues false, the upper limit comes from the configured flow range
				// end. With true, it comes from the fixed limit tables, which bound the range
				// start/end fields.
				BerechneLimitsFuerMessgroesse(messgroesse, fixedMaxValues: false, out min, out max);
				float mbMin;
				float mbMax;
				BerechneLimitsFuerMessgroesse(messgroesse, fixedMaxValues: true, out mbMin, out mbMax);
				// The label format has nachkomma_limit zeros after the point. For example, 2 gives
				// "0.00", so 12.5 shows as 12.50.
				format = "0.";
				for (int j = 0; j < nachkomma_limit; j++)
				{
					format += "0";
				}
				bereich = string.Format("{0} {1:" + format + "} ... {2:" + format + "} {3}", new object[4]
				{
					_locRM.GetString("infoMessbereich"),
					min,
					max,
					cboA2MBvonEinh.SelectedItem.ToString()
				});
				// For pulse consumption, the id is VolumenKunde_m3, for which the limit method
				// returns 0 and 0, so all four fields get the bounds 0..0. A failing cast or
				// assignment stops the remaining bound assignments, and the error is not reported.
				try
				{
					txtA2MBvon.Minimum = (decimal)mbMin;
					txtA2MBvon.Maximum = (decimal)mbMax;
					txtA2MBbis.Minimum = (decimal)mbMin;
					txtA2MBbis.Maximum = (decimal)mbMax;
					txtA2Schaltpunkt1.Minimum = (decimal)min;
					txtA2Schaltpunkt1.Maximum = (decimal)max;
					txtA2Schaltpunkt2.Minimum = (decimal)min;
					txtA2Schaltpunkt2.Maximum = (decimal)max;
				}
				catch
				{
				}
			}
			// Decimal places and step are set even when no selection exists and the label stays
			// empty.
			lblA2MbBereich.Text = bereich;
			txtA2MBvon.DecimalPlaces = nachkomma_wert;
			txtA2MBbis.DecimalPlaces = nachkomma_wert;
			txtA2MBvon.Increment = schritt;
			txtA2MBbis.Increment = schritt;
			txtA2Schaltpunkt1.DecimalPlaces = nachkomma_wert;
			txtA2Schaltpunkt2.DecimalPlaces = nachkomma_wert;
			txtA2Schaltpunkt1.Increment = schritt;
			txtA2Schaltpunkt2.Increment = schritt;
		}

		/// <summary>
		/// Converts the entered range and switch-point values when the quantity id, the medium
		/// factor or the unit system changed, then resets the limits.
		/// </summary>
		private void BerechneWerteUndLimitsFuerMessgroessenA2()
		{
			ALREREL.Messgroesse messgroesse = ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit();
			decimal mbVon = txtA2MBvon.Value;
			decimal mbBis = txtA2MBbis.Value;
			decimal schaltpunkt1 = txtA2Schaltpunkt1.Value;
			decimal schaltpunkt2 = txtA2Schaltpunkt2.Value;
			decimal mbVonNeu = mbVon;
			decimal mbBisNeu = mbBis;
			decimal schaltpunkt1Neu = schaltpunkt1;
			decimal schaltpunkt2Neu = schaltpunkt2;
			// Only the current and new medium values are compared here; this method does not
			// update them.
			bool faktorOderSetGeaendert = _MediumSet._FaktorAkt != _MediumSet._FaktorNeu || _MediumSet._SetAkt != _MediumSet._SetNeu;
			// _mgA2Alt is moved to the new quantity only after conversion, so the next call
			// compares against the unit the values are now in.
			if (_mgA2Alt != messgroesse || faktorOderSetGeaendert)
			{
				Trace.WriteLine("BerechneWerteUndLimitsFuerMessgroessenA2: Messwerteinheit oder Medium-Faktor geändert");
				mbVonNeu = (decimal)BerechneWertFuerMesswerteEinheit((float)mbVon, _mgA2Alt, messgroesse, _aktDlgEinheit);
				mbBisNeu = (decimal)BerechneWertFuerMesswerteEinheit((float)mbBis, _mgA2Alt, messgroesse, _aktDlgEinheit);
				schaltpunkt1Neu = (decimal)BerechneWertFuerMesswerteEinheit((float)schaltpunkt1, _mgA2Alt, messgroesse, _aktDlgEinheit);
				schaltpunkt2Neu = (decimal)BerechneWertFuerMesswerteEinheit((float)schaltpunkt2, _mgA2Alt, messgroesse, _aktDlgEinheit);
				_mgA2Alt = messgroesse;
			}
			// The SI/US conversion applies only when the dialog system differs from the radio
			// selection. AendereMesswertEinheitInTabAusgang2 suppresses it by setting
			// _aktDlgEinheit beforehand.
			if (rbtnA1US.Checked && _aktDlgEinheit == ALREREL.Einheit.SI)
			{
				mbVonNeu = (decimal)SIzuUS((float)mbVonNeu, messgroesse);
				mbBisNeu = (decimal)SIzuUS((float)mbBisNeu, messgroesse);
				schaltpunkt1Neu = (decimal)SIzuUS((float)schaltpunkt1Neu, messgroesse);
				schaltpunkt2Neu = (decimal)SIzuUS((float)schaltpunkt2Neu, messgroesse);
			}
			if (rbtnA1SI.Checked && _aktDlgEinheit == ALREREL.Einheit.US)
			{
				mbVonNeu = (decimal)USzuSI((float)mbVonNeu, messgroesse);
				mbBisNeu = (decimal)USzuSI((float)mbBisNeu, messgroesse);
				schaltpunkt1Neu = (decimal)USzuSI((float)schaltpunkt1Neu, messgroesse);
				schaltpunkt2Neu = (decimal)USzuSI((float)schaltpunkt2Neu, messgroesse);
			}
			try
			{
				// The bounds are widened to cover both old and new value with a margin of 1 before
				// the new value is assigned, so the assignment does not fall outside the range.
				// For example, old 10 and new 600 give bounds 9..601. The final call to
				// BerechneLimitsFuerMessgroessenA2 narrows them again and clamps the value.
				txtA2MBvon.Minimum = ((mbVon >= mbVonNeu) ? mbVonNeu : mbVon) - 1m;
				txtA2MBvon.Maximum = ((mbVon > mbVonNeu) ? mbVon : mbVonNeu) + 1m;
				txtA2MBvon.Value = mbVonNeu;
			}
			catch (Exception ex)
			{
				// Each field is guarded separately, so one failing field is logged and the others
				// are still updated.
				SchreibeMeldungInListe(_locRM.GetString("logA2MBvon"), ex.Message);
			}
			try
			{
				txtA2MBbis.Minimum = ((mbBis >= mbBisNeu) ? mbBisNeu : mbBis) - 1m;
				txtA2MBbis.Maximum = ((mbBis > mbBisNeu) ? mbBis : mbBisNeu) + 1m;
				txtA2MBbis.Value = mbBisNeu;
			}
			catch (Exception ex)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2MBbis"), ex.Message);
			}
			try
			{
				txtA2Schaltpunkt1.Minimum = ((schaltpunkt1 >= schaltpunkt1Neu) ? schaltpunkt1Neu : schaltpunkt1) - 1m;
				txtA2Schaltpunkt1.Maximum = ((schaltpunkt1 > schaltpunkt1Neu) ? schaltpunkt1 : schaltpunkt1Neu) + 1m;
				txtA2Schaltpunkt1.Value = schaltpunkt1Neu;
			}
			catch (Exception ex)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2Schaltpunkt1"), ex.Message);
			}
			try
			{
				txtA2Schaltpunkt2.Minimum = ((schaltpunkt2 >= schaltpunkt2Neu) ? schaltpunkt2Neu : schaltpunkt2) - 1m;
				txtA2Schaltpunkt2.Maximum = ((schaltpunkt2 > schaltpunkt2Neu) ? schaltpunkt2 : schaltpunkt2Neu) + 1m;
				txtA2Schaltpunkt2.Value = schaltpunkt2Neu;
			}
			catch (Exception ex)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2Schaltpunkt2"), ex.Message);
			}
			BerechneLimitsFuerMessgroessenA2();
		}

		/// <summary>
		/// Sets the pulse length field from the configured min/max in seconds, with the same step
		/// and label-format rules as the measured-value fields.
		/// </summary>
		private void BerechneLimitsFuerImpulsLaengeA2()
		{
			string bereich = "";
			decimal schritt = 1m;
			string format = "";
			Trace.WriteLine("BerechneLimitsFuerImpulsLaengeA2...");
			CfgLimitImpulsBreiteMinMax(out double min, out double max);
			CfgDezimalImpulsbreite(out var nachkomma_wert, out var nachkomma_limit);
			for (int i = 0; i < nachkomma_wert && i < 3; i++)
			{
				schritt /= 10m;
			}
			format = "0.";
			for (int j = 0; j < nachkomma_limit; j++)
			{
				format += "0";
			}
			bereich = string.Format("{0:" + format + "} ... {1:" + format + "} sec", min, max);
			lblA2ILaengeBereich.Text = bereich;
			txtA2Impulslaenge.DecimalPlaces = nachkomma_wert;
			txtA2Impulslaenge.Increment = schritt;
			txtA2Impulslaenge.Minimum = (decimal)min;
			txtA2Impulslaenge.Maximum = (decimal)max;
		}

		/// <summary>
		/// Sets the pulse value range. The configured limits are taken in m³ and converted with the
		/// volume factor when A2 shows US units.
		/// </summary>
		private void BerechneLimitsFuerImpulsWertA2()
		{
			string bereich = "";
			decimal schritt = 1m;
			string format = "";
			string einheit = "";
			Trace.WriteLine("BerechneLimitsFuerImpulsWertA2...");
			CfgDezimalImpulswert(out var nachkomma_wert, out var nachkomma_limit);
			CfgLimitImpulsWertMinMax(out var limitMin, out var limitMax);
			float min = (float)limitMin;
			float max = (float)limitMax;
			if (rbtnA2US.Checked)
			{
				min = SIzuUS(min, ALREREL.Messgroesse.VolumenKunde_m3);
				max = SIzuUS(max, ALREREL.Messgroesse.VolumenKunde_m3);
			}
			for (int i = 0; i < nachkomma_wert && i < 3; i++)
			{
				schritt /= 10m;
			}
			// The format adds digit grouping, so 1234567.5 with one decimal prints as 1,234,567.5,
			// with separators depending on the current culture.
			format = "###,###,###,##0.";
			for (int j = 0; j < nachkomma_limit; j++)
			{
				format += "0";
			}
			einheit = _locRM.GetString(eeVolumenEinheit.mem3.ToString() + (rbtnA2US.Checked ? "US" : "SI"));
			bereich = string.Format("{0:" + format + "} ... {1:" + format + "} {2}", min, max, einheit);
			lblA2IWertBereich.Text = bereich;
			txtA2Impulswert.DecimalPlaces = nachkomma_wert;
			txtA2Impulswert.Increment = schritt;
			txtA2Impulswert.Minimum = (decimal)min;
			txtA2Impulswert.Maximum = (decimal)max;
			lblA2ImpulswertEinh.Text = einheit;
		}

		/// <summary>
		/// Starts from the stored dialog pulse value. If the unit system changed, it uses the
		/// control's current value converted to the new system instead.
		/// </summary>
		private void BerechneWerteUndLimitsFuerImpulsWertA2()
		{
			decimal val = (decimal)_tm.ALREREL_A2ImpulswertDlg;
			Trace.WriteLine("BerechneWerteUndLimitsFuerImpulsWertA2...");
			if (rbtnA1US.Checked && _aktDlgEinheit == ALREREL.Einheit.SI)
			{
				// The control value is read before the limits are recomputed, because resetting
				// Minimum/Maximum below would clamp it.
				val = (decimal)BerechneVolumenUS((float)txtA2Impulswert.Value);
			}
			if (rbtnA1SI.Checked && _aktDlgEinheit == ALREREL.Einheit.US)
			{
				val = (decimal)BerechneVolumenSI((float)txtA2Impulswert.Value);
			}
			BerechneLimitsFuerImpulsWertA2();
			// Clamping before assignment avoids an out-of-range error. If assignment still fails,
			// the error is logged and the field falls back to its minimum.
			val = ((val < txtA2Impulswert.Minimum) ? txtA2Impulswert.Minimum : val);
			val = ((val > txtA2Impulswert.Maximum) ? txtA2Impulswert.Maximum : val);
			try
			{
				txtA2Impulswert.Value = val;
			}
			catch (Exception ex)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2Impulswert"), ex.Message);
				txtA2Impulswert.Value = txtA2Impulswert.Minimum;
			}
		}

		/// <summary>
		/// Returns the divisor unchanged unless it is exactly zero, in which case it returns 1.
		/// Dividing by a zero factor therefore leaves the value unchanged.
		/// </summary>
		private double Divisor(double div)
		{
			if (0.0 != div)
			{
				return div;
			}
			return 1.0;
		}

		private float Divisor(float div)
		{
			if (0f != div)
			{
				return div;
			}
			return 1f;
		}

		/// <summary>
		/// Converts an SI value to US for the given quantity id; ids not listed, including the
		/// kg-based mass-flow ids, are returned unchanged. Temperature uses the
		/// Celsius-to-Fahrenheit formula, so 20 becomes 68. Flow ids are divided by their factor,
		/// and volume and pressure are multiplied by theirs.
		/// </summary>
		private float SIzuUS(float si, ALREREL.Messgroesse mg)
		{
			float result = si;
			switch (mg)
			{
			case ALREREL.Messgroesse.Temperatur:
			case ALREREL.Messgroesse.TemperaturMessbereichStart:
			case ALREREL.Messgroesse.TemperaturMessbereichEnde:
			case ALREREL.Messgroesse.Kundenreferenztemperatur:
				result = si * 1.8f + 32f;
				break;
			case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
			case ALREREL.Messgroesse.NormstroemungMessbereichStart:
			case ALREREL.Messgroesse.NormstroemungMessbereichEnde:
				result = (float)((double)si / Divisor(_param.Faktor_SFPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom:
			case ALREREL.Messgroesse.Volumenstrom_m3_s:
			case ALREREL.Messgroesse.Massenstrom_Min:
			case ALREREL.Messgroesse.Massenstrom_Max:
				result = (float)((double)si / Divisor(_param.Faktor_SLPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_min:
				// Litres per minute are first divided by 60000 before the factor is applied, so
				// 60000 l/min becomes 1 divided by Faktor_SLPM.
				result = (float)((double)si / 1000.0 / 60.0 / Divisor(_param.Faktor_SLPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_s:
				result = (float)((double)si / 1000.0 / Divisor(_param.Faktor_SLPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_h:
				result = (float)((double)si / 60.0 / 60.0 / Divisor(_param.Faktor_SCFM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_min:
				result = (float)((double)si / 60.0 / Divisor(_param.Faktor_SCFM));
				break;
			case ALREREL.Messgroesse.VolumenKunde_m3:
			case ALREREL.Messgroesse.Volumen_Min:
			case ALREREL.Messgroesse.Volumen_Max:
				result = (float)((double)si * _param.Faktor_M3ZuFt3);
				break;
			case ALREREL.Messgroesse.Druck:
			case ALREREL.Messgroesse.Druck_Min:
			case ALREREL.Messgroesse.Druck_Max:
				result = (float)((double)si * _param.Faktor_BarZuPsi);
				break;
			case ALREREL.Messgroesse.Kundenreferenzdruck:
				// The reference pressure is divided by 1000 before the bar-to-psi factor is
				// applied. USzuSI multiplies by 1000 after dividing, which reverses this.
				si /= 1000f;
				result = (float)((double)si * _param.Faktor_BarZuPsi);
				break;
			}
			return result;
		}

		/// <summary>
		/// Inverts SIzuUS case by case. Each division there becomes a multiplication here and vice
		/// versa, so a round trip returns the input up to float rounding. Temperature 68 becomes
		/// 20.
		/// </summary>
		private float USzuSI(float us, ALREREL.Messgroesse mg)
		{
			float result = us;
			switch (mg)
			{
			case ALREREL.Messgroesse.Temperatur:
			case ALREREL.Messgroesse.TemperaturMessbereichStart:
			case ALREREL.Messgroesse.TemperaturMessbereichEnde:
			case ALREREL.Messgroesse.Kundenreferenztemperatur:
				result = (us - 32f) / 1.8f;
				break;
			case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
			case ALREREL.Messgroesse.NormstroemungMessbereichStart:
			case ALREREL.Messgroesse.NormstroemungMessbereichEnde:
				result = (float)((double)us * _param.Faktor_SFPM);
				break;
			case ALREREL.Messgroesse.Volumenstrom:
			case ALREREL.Messgroesse.Volumenstrom_m3_s:
			case ALREREL.Messgroesse.Massenstrom_Min:
			case ALREREL.Messgroesse.Massenstrom_Max:
				result = (float)((double)us * _param.Faktor_SLPM);
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_min:
				result = (float)((double)us * _param.Faktor_SLPM * 1000.0 * 60.0);
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_s:
				result = (float)((double)us * _param.Faktor_SLPM * 1000.0);
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_h:
				result = (float)((double)us * _param.Faktor_SCFM * 60.0 * 60.0);
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_min:
				result = (float)((double)us * _param.Faktor_SCFM * 60.0);
				break;
			case ALREREL.Messgroesse.VolumenKunde_m3:
			case ALREREL.Messgroesse.Volumen_Min:
			case ALREREL.Messgroesse.Volumen_Max:
				result = (float)((double)us / Divisor(_param.Faktor_M3ZuFt3));
				break;
			case ALREREL.Messgroesse.Druck:
			case ALREREL.Messgroesse.Druck_Min:
			case ALREREL.Messgroesse.Druck_Max:
				result = (float)((double)us / Divisor(_param.Faktor_BarZuPsi));
				break;
			case ALREREL.Messgroesse.Kundenreferenzdruck:
				result = (float)((double)us / Divisor(_param.Faktor_BarZuPsi));
				result *= 1000f;
				break;
			}
			return result;
		}

		/// <summary>
		/// The lower limit always comes from the configured flow range start. The upper limit comes
		/// from the configured flow range end, or is left null to select the fixed tables.
		/// </summary>
		private void BerechneLimitsFuerMessgroesse(ALREREL.Messgroesse mg, bool fixedMaxValues, out float min, out float max)
		{
			float minNormstroemung = _tm.NormstroemungMBvon;
			float? maxNormstroemung;
			if (!fixedMaxValues)
			{
				maxNormstroemung = _tm.NormstroemungMBbis;
			}
			else
			{
				maxNormstroemung = null;
			}
			BerechneLimitsFuerMessgroesse(mg, minNormstroemung, maxNormstroemung, out min, out max);
		}

		/// <summary>
		/// For flow ids, converts the flow-velocity bounds into the target quantity and system. A
		/// null upper bound is taken from the SI or US fixed-limit table keyed by the id.
		/// Temperature limits come from _tm in SI and are converted when US is chosen. All other
		/// ids get 0 and 0.
		/// </summary>
		private void BerechneLimitsFuerMessgroesse(ALREREL.Messgroesse mg, float minNormstroemung, float? maxNormstroemung, out float min, out float max)
		{
			min = 0f;
			max = 0f;
			switch (mg)
			{
			case ALREREL.Messgroesse.Massenstrom_kg_s:
			case ALREREL.Messgroesse.Volumenstrom:
			case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
			case ALREREL.Messgroesse.Massenstrom_kg_min:
			case ALREREL.Messgroesse.Massenstrom_kg_h:
			case ALREREL.Messgroesse.Volumenstrom_m3_s:
			case ALREREL.Messgroesse.Volumenstrom_m3_min:
			case ALREREL.Messgroesse.Volumenstrom_m3_h:
			case ALREREL.Messgroesse.Volumenstrom_l_min:
			case ALREREL.Messgroesse.Volumenstrom_l_s:
			{
				ALREREL.Einheit einheit = ((!rbtnA1US.Checked) ? ALREREL.Einheit.SI : ALREREL.Einheit.US);
				min = BerechneWertAusNormstroemung(minNormstroemung, mg, einheit);
				max = ((!maxNormstroemung.HasValue) ? ((einheit == ALREREL.Einheit.SI) ? _fixedUpperLimitsSI[mg] : _fixedUpperLimitsUS[mg]) : BerechneWertAusNormstroemung(maxNormstroemung.Value, mg, einheit));
				Trace.WriteLine($"BerechneLimitsFuerMessgroesse.... {mg}: Limit = {min}...{max} {einheit}");
				break;
			}
			case ALREREL.Messgroesse.Temperatur:
				min = _tm.ALREREL_TemperaturMBvon;
				max = _tm.ALREREL_TemperaturMBbis;
				if (rbtnA1US.Checked)
				{
					min = SIzuUS(min, ALREREL.Messgroesse.Temperatur);
					max = SIzuUS(max, ALREREL.Messgroesse.Temperatur);
				}
				Trace.WriteLine($"BerechneLimitsFuerMessgroesse.... {mg}: Limit = {min}...{max}");
				break;
			default:
				Trace.WriteLine($"BerechneLimitsFuerMessgroesse.... {mg}: Limit = {min}...{max}");
				break;
			}
		}

		/// <summary>
		/// Converts a value when the unit within mass flow or volume flow changes, passing the
		/// result through MediumKorrektur as an input value. If the old id is neither a mass-flow
		/// nor a volume-flow id, the number is carried over as is. For example, a temperature of 25
		/// stays 25 after switching to kg/h.
		/// </summary>
		private float BerechneWertFuerMesswerteEinheit(float wertAlt, ALREREL.Messgroesse mgAlt, ALREREL.Messgroesse mgNeu, ALREREL.Einheit einh)
		{
			float result = 0f;
			switch (mgAlt)
			{
			case ALREREL.Messgroesse.Massenstrom_kg_s:
			case ALREREL.Messgroesse.Massenstrom_kg_min:
			case ALREREL.Messgroesse.Massenstrom_kg_h:
				if (ALREREL.Einheit.US == einh)
				{
					result = MediumKorrektur(BerechneMassenstromFuerMesswerteEinheitUS(wertAlt, mgAlt, mgNeu), eeWertHerkunft.whEingabewert);
				}
				else
				{
					result = MediumKorrektur(BerechneMassenstromFuerMesswerteEinheitSI(wertAlt, mgAlt, mgNeu), eeWertHerkunft.whEingabewert);
				}
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_s:
			case ALREREL.Messgroesse.Volumenstrom_m3_min:
			case ALREREL.Messgroesse.Volumenstrom_m3_h:
			case ALREREL.Messgroesse.Volumenstrom_l_min:
			case ALREREL.Messgroesse.Volumenstrom_l_s:
				if (ALREREL.Einheit.US == einh)
				{
					result = MediumKorrektur(BerechneVolumenstromFuerMesswerteEinheitUS(wertAlt, mgAlt, mgNeu), eeWertHerkunft.whEingabewert);
				}
				else
				{
					result = MediumKorrektur(BerechneVolumenstromFuerMesswerteEinheitSI(wertAlt, mgAlt, mgNeu), eeWertHerkunft.whEingabewert);
				}
				break;
			default:
				result = wertAlt;
				break;
			}
			return result;
		}
	}
}
