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
		private void FuelleCboA2Messgroesse()
		{
			cboA2Messgroesse.Items.Clear();
			switch (cboA2AusgangsArt.SelectedIndex)
			{
			case (int)eeAusgangsArtA2.aaSchalter:
				for (eeMessgroesseA2Schalter eeMessgroesseA2Schalter = eeMessgroesseA2Schalter.mgTemperatur; eeMessgroesseA2Schalter < eeMessgroesseA2Schalter.Anzahl; eeMessgroesseA2Schalter++)
				{
					cboA2Messgroesse.Items.Add(_locRM.GetString(eeMessgroesseA2Schalter.ToString()));
				}
				break;
			case (int)eeAusgangsArtA2.aaImpuls:
			{
				for (eeMessgroesseA2Impuls eeMessgroesseA2Impuls = eeMessgroesseA2Impuls.mgVerbrauch; eeMessgroesseA2Impuls < eeMessgroesseA2Impuls.Anzahl; eeMessgroesseA2Impuls++)
				{
					cboA2Messgroesse.Items.Add(_locRM.GetString(eeMessgroesseA2Impuls.ToString()));
				}
				break;
			}
			}
			if (0 < cboA2Messgroesse.Items.Count)
			{
				cboA2Messgroesse.SelectedIndex = 0;
			}
		}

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
						for (eeMassendurchflussEinheitUS eeMassendurchflussEinheitUS = eeMassendurchflussEinheitUS.mekg_h; eeMassendurchflussEinheitUS < eeMassendurchflussEinheitUS.Anzahl; eeMassendurchflussEinheitUS++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(eeMassendurchflussEinheitUS.ToString() + postfix));
						}
					}
					else
					{
						for (eeMassendurchflussEinheitSI eeMassendurchflussEinheitSI = eeMassendurchflussEinheitSI.mekg_h; eeMassendurchflussEinheitSI < eeMassendurchflussEinheitSI.Anzahl; eeMassendurchflussEinheitSI++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(eeMassendurchflussEinheitSI.ToString() + postfix));
						}
					}
					break;
				case (int)eeMessgroesseA2Schalter.mgNormstroemung:
				{
					for (eeNormstroemungEinheit eeNormstroemungEinheit = eeNormstroemungEinheit.mem_sec; eeNormstroemungEinheit < eeNormstroemungEinheit.Anzahl; eeNormstroemungEinheit++)
					{
						cboA2MBvonEinh.Items.Add(_locRM.GetString(eeNormstroemungEinheit.ToString() + postfix));
					}
					break;
				}
				case (int)eeMessgroesseA2Schalter.mgNormvolumenstrom:
					if (rbtnA2US.Checked)
					{
						for (eeNormvolumendurchflussEinheitUS eeNormvolumendurchflussEinheitUS = eeNormvolumendurchflussEinheitUS.mem3_min; eeNormvolumendurchflussEinheitUS < eeNormvolumendurchflussEinheitUS.Anzahl; eeNormvolumendurchflussEinheitUS++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(eeNormvolumendurchflussEinheitUS.ToString() + postfix));
						}
					}
					else
					{
						for (eeNormvolumendurchflussEinheitSI eeNormvolumendurchflussEinheitSI = eeNormvolumendurchflussEinheitSI.mem3_h; eeNormvolumendurchflussEinheitSI < eeNormvolumendurchflussEinheitSI.Anzahl; eeNormvolumendurchflussEinheitSI++)
						{
							cboA2MBvonEinh.Items.Add(_locRM.GetString(eeNormvolumendurchflussEinheitSI.ToString() + postfix));
						}
					}
					break;
				case (int)eeMessgroesseA2Schalter.mgTemperatur:
				{
					for (eeTemperaturEinheit eeTemperaturEinheit = eeTemperaturEinheit.meGrad; eeTemperaturEinheit < eeTemperaturEinheit.Anzahl; eeTemperaturEinheit++)
					{
						cboA2MBvonEinh.Items.Add(_locRM.GetString(eeTemperaturEinheit.ToString() + postfix));
					}
					break;
				}
				}
				break;
			case (int)eeAusgangsArtA2.aaImpuls:
				if (cboA2Messgroesse.SelectedIndex == (int)eeMessgroesseA2Impuls.mgVerbrauch)
				{
					for (eeVolumenEinheit eeVolumenEinheit = eeVolumenEinheit.mem3; eeVolumenEinheit < eeVolumenEinheit.Anzahl; eeVolumenEinheit++)
					{
						cboA2MBvonEinh.Items.Add(_locRM.GetString(eeVolumenEinheit.ToString() + postfix));
					}
				}
				break;
			}
			cboA2MBvonEinh.SelectedIndex = ((0 < cboA2MBvonEinh.Items.Count) ? 0 : (-1));
		}

		private void AendereMesswertEinheitInTabAusgang2()
		{
			int num = HoleIndexFuerMessgroesseEinheit(_mgA2Alt, (rbtnA1US.Checked ? ALREREL.Einheit.US : ALREREL.Einheit.SI));
			Trace.WriteLine("AendereMesswertEinheitInTabAusgang2...");
			FuelleCboA2MessgroesseEinheit();
			// die Werte stehen jetzt im neuen Einheitensystem: beim Wechsel der Einheit nicht nochmals SI/US umrechnen
			ALREREL.Einheit einheitAlt = _aktDlgEinheit;
			_aktDlgEinheit = (rbtnA1US.Checked ? ALREREL.Einheit.US : ALREREL.Einheit.SI);
			if (-1 < num)
			{
				if (num < cboA2MBvonEinh.Items.Count)
				{
					try
					{
						cboA2MBvonEinh.SelectedIndex = num;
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
			_aktDlgEinheit = einheitAlt;
			lblA2ImpulswertEinh.Text = _locRM.GetString(eeVolumenEinheit.mem3.ToString() + (rbtnA2US.Checked ? "US" : "SI"));
			BerechneLimitsFuerImpulsLaengeA2();
			BerechneWerteUndLimitsFuerImpulsWertA2();
		}

		private void KorrekturFuerNeuesMediumInTabAusgang2()
		{
			BerechneWerteUndLimitsFuerMessgroessenA2();
		}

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

		private void BerechneLimitsFuerMessgroessenA2()
		{
			string text = "";
			int nachkomma_wert = 0;
			int nachkomma_limit = 0;
			decimal num = Decimal.One;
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
			for (int i = 0; i < nachkomma_wert && i < 3; i++)
			{
				num /= 10m;
			}
			if (-1 < cboA2Messgroesse.SelectedIndex && -1 < cboA2MBvonEinh.SelectedIndex)
			{
				string text2 = "";
				ALREREL.Messgroesse messgroesse = ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit();
				float min;
				float max;
				BerechneLimitsFuerMessgroesse(messgroesse, fixedMaxValues: false, out min, out max);
				float min2;
				float max2;
				BerechneLimitsFuerMessgroesse(messgroesse, fixedMaxValues: true, out min2, out max2);
				text2 = "0.";
				for (int j = 0; j < nachkomma_limit; j++)
				{
					text2 += "0";
				}
				text = string.Format("{0} {1:" + text2 + "} ... {2:" + text2 + "} {3}", new object[4]
				{
					_locRM.GetString("infoMessbereich"),
					min,
					max,
					cboA2MBvonEinh.SelectedItem.ToString()
				});
				try
				{
					txtA2MBvon.Minimum = (decimal)min2;
					txtA2MBvon.Maximum = (decimal)max2;
					txtA2MBbis.Minimum = (decimal)min2;
					txtA2MBbis.Maximum = (decimal)max2;
					txtA2Schaltpunkt1.Minimum = (decimal)min;
					txtA2Schaltpunkt1.Maximum = (decimal)max;
					txtA2Schaltpunkt2.Minimum = (decimal)min;
					txtA2Schaltpunkt2.Maximum = (decimal)max;
				}
				catch
				{
				}
			}
			lblA2MbBereich.Text = text;
			txtA2MBvon.DecimalPlaces = nachkomma_wert;
			txtA2MBbis.DecimalPlaces = nachkomma_wert;
			txtA2MBvon.Increment = num;
			txtA2MBbis.Increment = num;
			txtA2Schaltpunkt1.DecimalPlaces = nachkomma_wert;
			txtA2Schaltpunkt2.DecimalPlaces = nachkomma_wert;
			txtA2Schaltpunkt1.Increment = num;
			txtA2Schaltpunkt2.Increment = num;
		}

		private void BerechneWerteUndLimitsFuerMessgroessenA2()
		{
			ALREREL.Messgroesse messgroesse = ErmittleA2MessgroesseIdVonMessgroesseUndMesseinheit();
			decimal num = txtA2MBvon.Value;
			decimal num2 = txtA2MBbis.Value;
			decimal num3 = txtA2Schaltpunkt1.Value;
			decimal num4 = txtA2Schaltpunkt2.Value;
			decimal num5 = num;
			decimal num6 = num2;
			decimal num7 = num3;
			decimal num8 = num4;
			bool flag = _MediumSet._FaktorAkt != _MediumSet._FaktorNeu || _MediumSet._SetAkt != _MediumSet._SetNeu;
			if (_mgA2Alt != messgroesse || flag)
			{
				Trace.WriteLine("BerechneWerteUndLimitsFuerMessgroessenA2: Messwerteinheit oder Medium-Faktor geändert");
				num5 = (decimal)BerechneWertFuerMesswerteEinheit((float)num, _mgA2Alt, messgroesse, _aktDlgEinheit);
				num6 = (decimal)BerechneWertFuerMesswerteEinheit((float)num2, _mgA2Alt, messgroesse, _aktDlgEinheit);
				num7 = (decimal)BerechneWertFuerMesswerteEinheit((float)num3, _mgA2Alt, messgroesse, _aktDlgEinheit);
				num8 = (decimal)BerechneWertFuerMesswerteEinheit((float)num4, _mgA2Alt, messgroesse, _aktDlgEinheit);
				_mgA2Alt = messgroesse;
			}
			if (rbtnA1US.Checked && _aktDlgEinheit == ALREREL.Einheit.SI)
			{
				num5 = (decimal)SIzuUS((float)num5, messgroesse);
				num6 = (decimal)SIzuUS((float)num6, messgroesse);
				num7 = (decimal)SIzuUS((float)num7, messgroesse);
				num8 = (decimal)SIzuUS((float)num8, messgroesse);
			}
			if (rbtnA1SI.Checked && _aktDlgEinheit == ALREREL.Einheit.US)
			{
				num5 = (decimal)USzuSI((float)num5, messgroesse);
				num6 = (decimal)USzuSI((float)num6, messgroesse);
				num7 = (decimal)USzuSI((float)num7, messgroesse);
				num8 = (decimal)USzuSI((float)num8, messgroesse);
			}
			try
			{
				txtA2MBvon.Minimum = ((num >= num5) ? num5 : num) - 1m;
				txtA2MBvon.Maximum = ((num > num5) ? num : num5) + 1m;
				txtA2MBvon.Value = num5;
			}
			catch (Exception ex)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2MBvon"), ex.Message);
			}
			try
			{
				txtA2MBbis.Minimum = ((num2 >= num6) ? num6 : num2) - 1m;
				txtA2MBbis.Maximum = ((num2 > num6) ? num2 : num6) + 1m;
				txtA2MBbis.Value = num6;
			}
			catch (Exception ex2)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2MBbis"), ex2.Message);
			}
			try
			{
				txtA2Schaltpunkt1.Minimum = ((num3 >= num7) ? num7 : num3) - 1m;
				txtA2Schaltpunkt1.Maximum = ((num3 > num7) ? num3 : num7) + 1m;
				txtA2Schaltpunkt1.Value = num7;
			}
			catch (Exception ex3)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2Schaltpunkt1"), ex3.Message);
			}
			try
			{
				txtA2Schaltpunkt2.Minimum = ((num4 >= num8) ? num8 : num4) - 1m;
				txtA2Schaltpunkt2.Maximum = ((num4 > num8) ? num4 : num8) + 1m;
				txtA2Schaltpunkt2.Value = num8;
			}
			catch (Exception ex4)
			{
				SchreibeMeldungInListe(_locRM.GetString("logA2Schaltpunkt2"), ex4.Message);
			}
			BerechneLimitsFuerMessgroessenA2();
		}

		private void BerechneLimitsFuerImpulsLaengeA2()
		{
			string text = "";
			decimal num = 1m;
			string text2 = "";
			Trace.WriteLine("BerechneLimitsFuerImpulsLaengeA2...");
			CfgLimitImpulsBreiteMinMax(out double min, out double max);
			CfgDezimalImpulsbreite(out var nachkomma_wert, out var nachkomma_limit);
			for (int i = 0; i < nachkomma_wert && i < 3; i++)
			{
				num /= 10m;
			}
			text2 = "0.";
			for (int j = 0; j < nachkomma_limit; j++)
			{
				text2 += "0";
			}
			text = string.Format("{0:" + text2 + "} ... {1:" + text2 + "} sec", min, max);
			lblA2ILaengeBereich.Text = text;
			txtA2Impulslaenge.DecimalPlaces = nachkomma_wert;
			txtA2Impulslaenge.Increment = num;
			txtA2Impulslaenge.Minimum = (decimal)min;
			txtA2Impulslaenge.Maximum = (decimal)max;
		}

		private void BerechneLimitsFuerImpulsWertA2()
		{
			string text = "";
			decimal num = 1m;
			string text3 = "";
			string str = "";
			Trace.WriteLine("BerechneLimitsFuerImpulsWertA2...");
			CfgDezimalImpulswert(out var nachkomma_wert, out var nachkomma_limit);
			CfgLimitImpulsWertMinMax(out var myMin, out var myMax);
			float num2 = (float)myMin;
			float num3 = (float)myMax;
			if (rbtnA2US.Checked)
			{
				num2 = SIzuUS(num2, ALREREL.Messgroesse.VolumenKunde_m3);
				num3 = SIzuUS(num3, ALREREL.Messgroesse.VolumenKunde_m3);
			}
			for (int i = 0; i < nachkomma_wert && i < 3; i++)
			{
				num /= 10m;
			}
			text3 = "###,###,###,##0.";
			for (int j = 0; j < nachkomma_limit; j++)
			{
				text3 += "0";
			}
			str = _locRM.GetString(eeVolumenEinheit.mem3.ToString() + (rbtnA2US.Checked ? "US" : "SI"));
			text = string.Format("{0:" + text3 + "} ... {1:" + text3 + "} {2}", num2, num3, str);
			lblA2IWertBereich.Text = text;
			txtA2Impulswert.DecimalPlaces = nachkomma_wert;
			txtA2Impulswert.Increment = num;
			txtA2Impulswert.Minimum = (decimal)num2;
			txtA2Impulswert.Maximum = (decimal)num3;
			lblA2ImpulswertEinh.Text = str;
		}

		private void BerechneWerteUndLimitsFuerImpulsWertA2()
		{
			decimal val = (decimal)_tm.ALREREL_A2ImpulswertDlg;
			Trace.WriteLine("BerechneWerteUndLimitsFuerImpulsWertA2...");
			if (rbtnA1US.Checked && _aktDlgEinheit == ALREREL.Einheit.SI)
			{
				val = (decimal)BerechneVolumenUS((float)txtA2Impulswert.Value);
			}
			if (rbtnA1SI.Checked && _aktDlgEinheit == ALREREL.Einheit.US)
			{
				val = (decimal)BerechneVolumenSI((float)txtA2Impulswert.Value);
			}
			BerechneLimitsFuerImpulsWertA2();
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

		private float SIzuUS(float si, ALREREL.Messgroesse mg)
		{
			float num = si;
			switch (mg)
			{
			case ALREREL.Messgroesse.Temperatur:
			case ALREREL.Messgroesse.TemperaturMessbereichStart:
			case ALREREL.Messgroesse.TemperaturMessbereichEnde:
			case ALREREL.Messgroesse.Kundenreferenztemperatur:
				num = si * 1.8f + 32f;
				break;
			case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
			case ALREREL.Messgroesse.NormstroemungMessbereichStart:
			case ALREREL.Messgroesse.NormstroemungMessbereichEnde:
				num = (float)((double)si / Divisor(_param.Faktor_SFPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom:
			case ALREREL.Messgroesse.Volumenstrom_m3_s:
			case ALREREL.Messgroesse.Massenstrom_Min:
			case ALREREL.Messgroesse.Massenstrom_Max:
				num = (float)((double)si / Divisor(_param.Faktor_SLPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_min:
				num = (float)((double)si / 1000.0 / 60.0 / Divisor(_param.Faktor_SLPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_s:
				num = (float)((double)si / 1000.0 / Divisor(_param.Faktor_SLPM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_h:
				num = (float)((double)si / 60.0 / 60.0 / Divisor(_param.Faktor_SCFM));
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_min:
				num = (float)((double)si / 60.0 / Divisor(_param.Faktor_SCFM));
				break;
			case ALREREL.Messgroesse.VolumenKunde_m3:
			case ALREREL.Messgroesse.Volumen_Min:
			case ALREREL.Messgroesse.Volumen_Max:
				num = (float)((double)si * _param.Faktor_M3ZuFt3);
				break;
			case ALREREL.Messgroesse.Druck:
			case ALREREL.Messgroesse.Druck_Min:
			case ALREREL.Messgroesse.Druck_Max:
				num = (float)((double)si * _param.Faktor_BarZuPsi);
				break;
			case ALREREL.Messgroesse.Kundenreferenzdruck:
				si /= 1000f;
				num = (float)((double)si * _param.Faktor_BarZuPsi);
				break;
			}
			return num;
		}

		private float USzuSI(float us, ALREREL.Messgroesse mg)
		{
			float num = us;
			switch (mg)
			{
			case ALREREL.Messgroesse.Temperatur:
			case ALREREL.Messgroesse.TemperaturMessbereichStart:
			case ALREREL.Messgroesse.TemperaturMessbereichEnde:
			case ALREREL.Messgroesse.Kundenreferenztemperatur:
				num = (us - 32f) / 1.8f;
				break;
			case ALREREL.Messgroesse.Normstroemungsgeschwindigkeit:
			case ALREREL.Messgroesse.NormstroemungMessbereichStart:
			case ALREREL.Messgroesse.NormstroemungMessbereichEnde:
				num = (float)((double)us * _param.Faktor_SFPM);
				break;
			case ALREREL.Messgroesse.Volumenstrom:
			case ALREREL.Messgroesse.Volumenstrom_m3_s:
			case ALREREL.Messgroesse.Massenstrom_Min:
			case ALREREL.Messgroesse.Massenstrom_Max:
				num = (float)((double)us * _param.Faktor_SLPM);
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_min:
				num = (float)((double)us * _param.Faktor_SLPM * 1000.0 * 60.0);
				break;
			case ALREREL.Messgroesse.Volumenstrom_l_s:
				num = (float)((double)us * _param.Faktor_SLPM * 1000.0);
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_h:
				num = (float)((double)us * _param.Faktor_SCFM * 60.0 * 60.0);
				break;
			case ALREREL.Messgroesse.Volumenstrom_m3_min:
				num = (float)((double)us * _param.Faktor_SCFM * 60.0);
				break;
			case ALREREL.Messgroesse.VolumenKunde_m3:
			case ALREREL.Messgroesse.Volumen_Min:
			case ALREREL.Messgroesse.Volumen_Max:
				num = (float)((double)us / Divisor(_param.Faktor_M3ZuFt3));
				break;
			case ALREREL.Messgroesse.Druck:
			case ALREREL.Messgroesse.Druck_Min:
			case ALREREL.Messgroesse.Druck_Max:
				num = (float)((double)us / Divisor(_param.Faktor_BarZuPsi));
				break;
			case ALREREL.Messgroesse.Kundenreferenzdruck:
				num = (float)((double)us / Divisor(_param.Faktor_BarZuPsi));
				num *= 1000f;
				break;
			}
			return num;
		}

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
				ALREREL.Einheit einheit2 = ((!rbtnA1US.Checked) ? ALREREL.Einheit.SI : ALREREL.Einheit.US);
				min = BerechneWertAusNormstroemung(minNormstroemung, mg, einheit2);
				max = ((!maxNormstroemung.HasValue) ? ((einheit2 == ALREREL.Einheit.SI) ? _fixedUpperLimitsSI[mg] : _fixedUpperLimitsUS[mg]) : BerechneWertAusNormstroemung(maxNormstroemung.Value, mg, einheit2));
				Trace.WriteLine($"BerechneLimitsFuerMessgroesse.... {mg}: Limit = {min}...{max} {einheit2}");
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
