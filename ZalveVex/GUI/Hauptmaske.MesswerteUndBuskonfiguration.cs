/*
 * Drives the measured-values page and the bus-configuration page of the main form. It builds the
 * measurement grid and the min/max reset list, and moves the measuring rate and bus settings
 * between the `_tm` object's Dlg properties and the form's controls. The SchreibeDaten methods
 * copy those properties into the controls, and the LeseDaten methods copy them back. Device
 * exchanges such as resets, rate changes and counter reads open the COM port through `_tm`, send,
 * read back and close it again. A long run of Cfg wrappers forwards an `XML.CfgDat` selector and
 * matching `_param` values to `_cfgDat` and hands back its out values; the limit setup uses one of
 * them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;

using ALREREL;

using System.Xml.Serialization;
using System.Xml.XPath;
using System.Reflection.Emit;

namespace ZalveVex.GUI
{
	public partial class Hauptmaske : Form
	{
		/// <summary>
		/// Builds a five-column string table with one row per `eeMessTabelle` value below `Anzahl`,
		/// so grid row i always belongs to enum value i. The five localized header strings must
		/// differ, because a `DataTable` rejects duplicate column names.
		/// </summary>
		private void InitialisiereDgvMMesswert()
		{
		  DataTable tblMesswerte = new DataTable("Messwerte");
		  DataColumn dmcMgroesse = new DataColumn(_locRM.GetString("tabMMessgroesse"), System.Type.GetType("System.String"));
		  DataColumn dcIst = new DataColumn(_locRM.GetString("tabMIst"), System.Type.GetType("System.String"));
		  DataColumn dcMin = new DataColumn(_locRM.GetString("tabMMin"), System.Type.GetType("System.String"));
		  DataColumn dcMax = new DataColumn(_locRM.GetString("tabMMax"), System.Type.GetType("System.String"));
		  DataColumn dcEinheit = new DataColumn(_locRM.GetString("tabMEinheit"), System.Type.GetType("System.String"));
		  tblMesswerte.Columns.Add(dmcMgroesse);
		  tblMesswerte.Columns.Add(dcIst);
		  tblMesswerte.Columns.Add(dcMin);
		  tblMesswerte.Columns.Add(dcMax);
		  tblMesswerte.Columns.Add(dcEinheit);

		  DataRow szeile;
		  for (int i = 0; i < (int)eeMessTabelle.Anzahl; i++)
		  {
			szeile = tblMesswerte.NewRow();
			// The first pass stores the enum name, and the next loop overwrites it with its
			// localized text; row order stays the enum order either way.
			szeile[0] = ((eeMessTabelle)i).ToString();
			tblMesswerte.Rows.Add(szeile);
		  }

		  for (int i = 0; i < (int)eeMessTabelle.Anzahl; i++)
		  {
			tblMesswerte.Rows[i][0] = _locRM.GetString(((eeMessTabelle)i).ToString());
		  }

		  // Marks the prefilled rows as unchanged before the grid is bound to the table.
		  tblMesswerte.AcceptChanges();
		  dgvMMesswert.DataSource = tblMesswerte;
		  int breite = 0;
		  // The count of 5 matches the five columns added above. The first column (quantity name)
		  // is 100 pixels wide and the four value columns are 60 each, all read-only and
		  // unsortable.
		  for (int i = 0; i < 5; i++)
		  {
			if (i == 0)
			{
			  breite = 100;
			}
			else
			{
			  breite = 60;
			}

			dgvMMesswert.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			dgvMMesswert.Columns[i].ReadOnly = true;
			dgvMMesswert.Columns[i].Width = breite;
			dgvMMesswert.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
		  }

		  // Rows are fixed at 20 pixels high and cannot be resized; the loop indexes the grid rows
		  // produced by the binding, one per enum value.
		  for (int i = 0; i < (int)eeMessTabelle.Anzahl; i++)
		  {
			dgvMMesswert.Rows[i].Resizable = DataGridViewTriState.False;
			dgvMMesswert.Rows[i].Height = 20;
		  }
		}

		/// <summary>
		/// Item position equals the `eeMinMaxTabelle` value, and `RuecksetzenDerMinMaxWerte` maps
		/// checked items back through that position.
		/// </summary>
		private void InitialisiereLboMMinMaxReset()
		{
		  lboMMinMaxReset.Items.Clear();
		  for (int i = 0; i < (int)eeMinMaxTabelle.Anzahl; i++)
		  {
			lboMMinMaxReset.Items.Add(_locRM.GetString(((eeMinMaxTabelle)i).ToString()));
		  }
		}

		/// <summary>
		/// The limits are computed first, so that Minimum already holds the configured lower bound
		/// when the value is set to it.
		/// </summary>
		private void InitialisiereMessrate()
		{
		  BerechneLimitsFuerMessrate();
		  txtMMessrate.Value = txtMMessrate.Minimum;
		}

		private void SchreibeDatenAufSeiteMesswerte()
		{
		  AktiviereFelderMMessrate();
		  SchreibeDatenInMMessrate();
		}

		/// <summary>
		/// The NumericUpDown Value setter throws when the stored rate lies outside
		/// Minimum..Maximum. The catch logs the message and shows the minimum instead.
		/// </summary>
		private void SchreibeDatenInMMessrate()
		{
		  try
		  {
			txtMMessrate.Value = _tm.ALREREL_MessrateDlg;
		  }
		  catch (Exception e)
		  {
			SchreibeMeldungInListe(_locRM.GetString("logMMessrate"), e.Message);
			txtMMessrate.Value = txtMMessrate.Minimum;
		  }
		}

		/// <summary>
		/// All six rate controls follow the single support flag from `_tm`, so the rate can only be
		/// edited and sent when `UnterstuetzungMessrate` returns true.
		/// </summary>
		private void AktiviereFelderMMessrate()
		{
		  Boolean messrateModBus =
			_tm.UnterstuetzungMessrate();

		  gboMMessrate.Enabled = messrateModBus;
		  lblMMessrateBereich.Enabled = messrateModBus;
		  lblMMessrate.Enabled = messrateModBus;
		  txtMMessrate.Enabled = messrateModBus;
		  lblMMessrateEinh.Enabled = messrateModBus;
		  btnMMessrateSenden.Enabled = messrateModBus;
		}

		private void LeseDatenVonSeiteMesswerte()
		{
		  LeseDatenAusMMessrate();
		}

		/// <summary>
		/// The decimal-to-Byte cast throws OverflowException outside 0..255, so the control limits
		/// must stay within that range.
		/// </summary>
		private void LeseDatenAusMMessrate()
		{
		  _tm.ALREREL_MessrateDlg = (Byte)txtMMessrate.Value;
		}

		private void AendereMesswertEinheitInTabMesswerte()
		{
		  // The resource key joins the `mem3` enum name with "US" or "SI", depending on whether
		  // `rbtnA1US` is checked.
		  lblMNormverbrauchEinh.Text = _locRM.GetString(eeVolumenEinheit.mem3.ToString() + (rbtnA1US.Checked ? "US" : "SI"));
		}

		/// <summary>
		/// The fetch button stays disabled during the reads. Afterwards it is enabled only if
		/// automatic query is off, and a failed counter read unchecks that box, so a failure
		/// re-enables the button.
		/// </summary>
		private void HoleMMesswerte()
		{
		  btnMWerteHolen.Enabled = false;
		  HoleMMesswerteFuerStroemungVolumenstromMassenstrom();
		  HoleMMesswerteFuerTemperaturDruck();

		  HoleMNormverbrauchZaehler();

		  btnMWerteHolen.Enabled = !chkMAutoabfrage.Checked;
		}

		/// <summary>
		/// Requests only `VolumenKunde_m3` and returns true when the request succeeded, even if the
		/// value then could not be shown.
		/// </summary>
		private Boolean HoleMNormverbrauchZaehler()
		{
		  Boolean sendeOk = false;
		  Messgroesse[] messwerte = { Messgroesse.VolumenKunde_m3 };

		  if (_tm.B0x67_DatenAusgeben(messwerte))
		  {
			try
			{
			  // A conversion that overflows puts the field at Minimum. Any other failure, such as
			  // the Value setter rejecting a number outside the control's range, puts it at
			  // Maximum.
			  txtMNormverbrauch.Value = (decimal)_tm.ALREREL_VolumenKunde;
			}
			catch (OverflowException e)
			{
			  SchreibeMeldungInListe(_locRM.GetString("logMNormverbrauch"), e.Message);
			  txtMNormverbrauch.Value = txtMNormverbrauch.Minimum;
			}
			catch (Exception e)
			{
			  SchreibeMeldungInListe(_locRM.GetString("logMNormverbrauch"), e.Message);
			  txtMNormverbrauch.Value = txtMNormverbrauch.Maximum;
			}

			sendeOk = true;
		  }
		  else
		  {
			// A failed request unchecks automatic query and logs the localized error text.
			chkMAutoabfrage.Checked = false;
			SchreibeMeldungInListe(_locRM.GetString("logMNormverbrauch"), _locRM.GetString("logMNormverbrauchFehler"));
			sendeOk = false;
		  }

		  return sendeOk;
		}

		/// <summary>
		/// Reads the device's rate into `ALREREL_MessrateTM` and shows it, with the same
		/// Minimum/Maximum fallback and the same automatic-query shutdown on failure as the counter
		/// read.
		/// </summary>
		private Boolean HoleMMessrate()
		{
		  Boolean sendeOk = false;

		  if (_tm.B0xD5_MessrateAusgeben(Geraet.EE77x))
		  {
			try
			{
			  txtMMessrate.Value = (decimal)_tm.ALREREL_MessrateTM;
			}
			catch (OverflowException e)
			{
			  SchreibeMeldungInListe(_locRM.GetString("logMMessrate"), e.Message);
			  txtMMessrate.Value = txtMMessrate.Minimum;
			}
			catch (Exception e)
			{
			  SchreibeMeldungInListe(_locRM.GetString("logMMessrate"), e.Message);
			  txtMMessrate.Value = txtMMessrate.Maximum;
			}
			sendeOk = true;
		  }
		  else
		  {
			chkMAutoabfrage.Checked = false;
			SchreibeMeldungInListe(_locRM.GetString("logMMessrate"), _locRM.GetString("logMMessrateFehler"));
			sendeOk = false;
		  }
		  return sendeOk;
		}

		/// <summary>
		/// Each checked list entry adds two ASCII character bytes to the request, and count
		/// advances by 2 per entry. Five case branches of two bytes each fill the ten-byte buffer
		/// exactly when all five are checked. With nothing checked, the request is still sent with
		/// a count of 0.
		/// </summary>
		private void RuecksetzenDerMinMaxWerte()
		{
		  Byte[] min_max_rqst = new Byte[10];
		  int count = 0;
		  foreach (Object item in lboMMinMaxReset.CheckedItems)
		  {
			switch (lboMMinMaxReset.Items.IndexOf(item))
			{
			  case (int)eeMinMaxTabelle.tabMMinMaxMassenstrom:
				min_max_rqst[count] = (Byte)'6';
				min_max_rqst[count + 1] = (Byte)'7';
				break;
			  case (int)eeMinMaxTabelle.tabMMinMaxStroemung:
				min_max_rqst[count] = (Byte)'8';
				min_max_rqst[count + 1] = (Byte)'9';
				break;
			  case (int)eeMinMaxTabelle.tabMMinMaxTemperatur:
				min_max_rqst[count] = (Byte)'2';
				min_max_rqst[count + 1] = (Byte)'3';
				break;
			  case (int)eeMinMaxTabelle.tabMMinMaxVolumenstrom:
				min_max_rqst[count] = (Byte)'4';
				min_max_rqst[count + 1] = (Byte)'5';
				break;
			  case (int)eeMinMaxTabelle.tabMMinMaxDruck:
				min_max_rqst[count] = (Byte)'<';
				min_max_rqst[count + 1] = (Byte)'=';
				break;
			}
			count += 2;
		  }

		  // Runs in this order: open the port, reset, clear the checks only if the reset
		  // succeeded, pause 500 ms, re-read all values while the port is still open, then close.
		  if (_tm.ComOeffnen())
		  {
			if (_tm.B0x39_WerteRuecksetzen(min_max_rqst,count))
			{
			  for (int i = 0; i < lboMMinMaxReset.Items.Count; i++)
			  {
				lboMMinMaxReset.SetItemChecked(i,false);
			  }
			}
			Thread.Sleep(500);

			HoleMMesswerte();

			_tm.ComSchliessen();
		  }
		}

		/// <summary>
		/// Sends a one-byte reset request and reads the counter back whatever the reset returned;
		/// nothing happens if the port cannot be opened.
		/// </summary>
		private void RuecksetzenVomVerbrauchZaehler()
		{
		  if (_tm.ComOeffnen())
		  {
			Byte[] normverbrauch_rqst = { 30 };
			_tm.B0x39_WerteRuecksetzen(normverbrauch_rqst,1);

			HoleMNormverbrauchZaehler();

			_tm.ComSchliessen();
		  }
		}

		/// <summary>
		/// Sends the control's rate, reads the device's rate back into the control, and closes the
		/// port. `LeseTransmitterdaten` runs afterwards whether or not the port opened.
		/// </summary>
		private void AendereMessrate()
		{
		  if (_tm.ComOeffnen())
		  {
			_tm.B0xD5_MessrateEingeben(Geraet.EE77x, (Byte)txtMMessrate.Value);
			HoleMMessrate();
			_tm.ComSchliessen();
		  }
		  LeseTransmitterdaten();
		}

		/// <summary>
		/// `dezimalstellen` and `dezimalstellenBereich` are both 0, so the increment stays 1 and
		/// the format is "0.", which prints whole numbers. For example, limits 1 and 10 give the
		/// text "1 ... 10".
		/// </summary>
		private void BerechneLimitsFuerMessrate()
		{
		  string grenzenText = "";
		  int dezimalstellen = 0;
		  int dezimalstellenBereich = 0;
		  decimal inkrement = (decimal)1.0;

		  Trace.WriteLine("BerechneLimitsFuerMessrate...");

		  for (int i = 0; i < dezimalstellen && i < 3; i++)
		  {
			inkrement /= 10;
		  }

		  string format;

		  double min = _param.Limit_MessrateMin;
		  double max = _param.Limit_MessrateMax;
		  // Both values are out parameters, so this call replaces the values read just above; the
		  // `_param` limits reach `_cfgDat` only as arguments inside `CfgLimitMessrateMinMax`.
		  CfgLimitMessrateMinMax(out min, out max);

		  format = "0.";

		  for (int k = 0; k < dezimalstellenBereich; k++)
		  {
			format += "0";
		  }

		  grenzenText =
		  String.Format("{0:" + format +
						"} ... {1:" + format +
						"}", min, max);
		  // Casting a double that is too large, or NaN, to decimal throws OverflowException. The
		  // empty catch then leaves Minimum and Maximum as far as they got before the throw, while
		  // the label still shows the computed range.
		  try
		  {
			txtMMessrate.Minimum = (decimal)min;
			txtMMessrate.Maximum = (decimal)max;
		  }
		  catch
		  {
		  }
		  lblMMessrateBereich.Text = grenzenText;
		  txtMMessrate.DecimalPlaces = dezimalstellen;
		  txtMMessrate.Increment = inkrement;
		}

		/// <summary>
		/// Each Cfg wrapper from here on passes one `XML.CfgDat` selector and the matching `_param`
		/// values, cast to the type `_cfgDat` expects, and returns whatever `_cfgDat` writes into
		/// the out parameters.
		/// </summary>
		private void CfgLimitSpannungMinMax(out double min, out double max)
		{
		  _cfgDat.LimitAnalogMinMax(
			XML.CfgDat.CfgLimitAnalog.Spannung,
			out min, out max,
			(float)_param.Limit_SpngMin, (float)_param.Limit_SpngMax);
		}

		private void CfgLimitStromMinMax(out double min, out double max)
		{
		  _cfgDat.LimitAnalogMinMax(
			XML.CfgDat.CfgLimitAnalog.Strom,
			out min, out max,
			(float)_param.Limit_StromMin, (float)_param.Limit_StromMax);
		}

		private void CfgLimitHystereseModeMinMax(out double min, out double max)
		{
		  _cfgDat.LimitSchalterMinMax(
			XML.CfgDat.CfgLimitSchalter.HystereseMode,
			out min, out max,
			(float)_param.Limit_HmHyMin, (float)_param.Limit_HmHyMax);
		}

		private void CfgLimitFensterMode1MinMax(out double min, out double max)
		{
		  _cfgDat.LimitSchalterMinMax(
			XML.CfgDat.CfgLimitSchalter.FensterMode1,
			out min, out max,
			(float)_param.Limit_FmHy1Min, (float)_param.Limit_FmHy1Max);
		}

		private void CfgLimitFensterMode2MinMax(out double min, out double max)
		{
		  _cfgDat.LimitSchalterMinMax(
			XML.CfgDat.CfgLimitSchalter.FensterMode2,
			out min, out max,
			(float)_param.Limit_FmHy2Min, (float)_param.Limit_FmHy2Max);
		}

		/// <summary>
		/// Pause has a single value, so 0 is passed as the second value and the second out result
		/// stays in a local that is not returned.
		/// </summary>
		private void CfgLimitImpulsPause(out double pause)
		{
		  double max = 0;
		  _cfgDat.LimitSchalterMinMax(
			XML.CfgDat.CfgLimitSchalter.ImpulsPause,
			out pause, out max,
			(float)_param.Limit_ImpulsPause, 0);
		}

		private void CfgLimitImpulsBreiteMinMax(out double min, out double max)
		{
		  _cfgDat.LimitSchalterMinMax(
			XML.CfgDat.CfgLimitSchalter.ImpulsBreite,
			out min, out max,
			(float)_param.Limit_ImpulsBMin, (float)_param.Limit_ImpulsBMax);
		}

		private void CfgLimitImpulsWertMinMax(out double min, out double max)
		{
		  _cfgDat.LimitSchalterMinMax(
			XML.CfgDat.CfgLimitSchalter.ImpulsWert,
			out min, out max,
			(float)_param.Limit_ImpulsWMin, (float)_param.Limit_ImpulsWMax);
		}

		private void CfgLimitMessrateMinMax(out double min, out double max)
		{
		  _cfgDat.LimitMessrateMinMax(out min, out max,
			(float)_param.Limit_MessrateMin, (float)_param.Limit_MessrateMax);
		}

		private void CfgLimitProzessdruckMinMax(out double min, out double max)
		{
		  _cfgDat.LimitProzessMinMax(
			XML.CfgDat.CfgLimitProzess.ProzessDruck,
			out min, out max,
			(float)_param.Limit_ProzessdruckMin, (float)_param.Limit_ProzessdruckMax);
		}

		private void CfgLimitRohrnennweiteMinMax(out double min, out double max)
		{
		  _cfgDat.LimitProzessMinMax(
			XML.CfgDat.CfgLimitProzess.Rohrnennweite,
			out min, out max,
			(float)_param.Limit_RohrnennweiteMin, (float)_param.Limit_RohrnennweiteMax);
		}

		private void CfgLimitNormTemperaturMinMax(out double min, out double max)
		{
		  _cfgDat.LimitProzessMinMax(
			XML.CfgDat.CfgLimitProzess.NormTemperatur,
			out min, out max,
			(float)_param.Limit_NormTemperaturMin, (float)_param.Limit_NormTemperaturMax);
		}

		private void CfgLimitNormDruckMinMax(out double min, out double max)
		{
		  _cfgDat.LimitProzessMinMax(
			XML.CfgDat.CfgLimitProzess.NormDruck,
			out min, out max,
			(float)_param.Limit_NormDruckMin, (float)_param.Limit_NormDruckMax);
		}

		/// <summary>
		/// The measured-value interval passes its `_param` bounds as they are, while the adjustment
		/// interval below casts them to int.
		/// </summary>
		private void CfgIntervallMesswertMinMax(out int min, out int max)
		{
		  _cfgDat.IntervallMinMax(
			XML.CfgDat.CfgIntervall.MesswertHolen,
			out min, out max,
			_param.IntervallMesswerteHolen_Min, _param.IntervallMesswerteHolen_Max);
		}

		private void CfgIntervallJustageMinMax(out int min, out int max)
		{
		  _cfgDat.IntervallMinMax(
			XML.CfgDat.CfgIntervall.JustageWertHolen,
			out min, out max,
			(int)_param.IntervallJustageWertHolen_Min, (int)_param.IntervallJustageWertHolen_Max);
		}

		private void CfgDefaultHystereseMode_A1(out bool freigabe, out double wert)
		{
		  _cfgDat.DefaultHysterese(
			XML.CfgDat.CfgDefaultHysterese.HystereseMode_A1,
			out freigabe, out wert,
			_param.DefaultA1HmHyJN, (float)_param.DefaultA1HmHyWert);
		}

		private void CfgDefaultFensterMode_A1(out bool freigabe, out double wert)
		{
		  _cfgDat.DefaultHysterese(
			XML.CfgDat.CfgDefaultHysterese.FensterMode_A1,
			out freigabe, out wert,
			_param.DefaultA1FmHyJN, (float)_param.DefaultA1FmHyWert);
		}

		private void CfgDefaultHystereseMode_A2(out bool freigabe, out double wert)
		{
		  _cfgDat.DefaultHysterese(
			XML.CfgDat.CfgDefaultHysterese.HystereseMode_A2,
			out freigabe, out wert,
			_param.DefaultA2HmHyJN, (float)_param.DefaultA2HmHyWert);
		}

		private void CfgDefaultFensterMode_A2(out bool freigabe, out double wert)
		{
		  _cfgDat.DefaultHysterese(
			XML.CfgDat.CfgDefaultHysterese.FensterMode_A2,
			out freigabe, out wert,
			_param.DefaultA2FmHyJN, (float)_param.DefaultA2FmHyWert);
		}

		private void CfgDefaultNormstroemungMinMax(out double min, out double max)
		{
		  _cfgDat.DefaultProzess(
			XML.CfgDat.CfgDefaultProzess.Normströmung,
			out min, out max,
			(float)_param.NormstroemunggeschwindigkeitMinDefault, (float)_param.NormstroemunggeschwindigkeitMaxDefault);
		}

		private void CfgDefaultRohrnennweiteMinMax(out double min, out double max)
		{
		  _cfgDat.DefaultProzess(
			XML.CfgDat.CfgDefaultProzess.Rohrnennweite,
			out min, out max,
			(float)_param.DurchmesserMinDefault, (float)_param.DurchmesserMaxDefault);
		}

		private void CfgDefaultNormTemperaturMinMax(out double min, out double max)
		{
		  _cfgDat.DefaultProzess(
			XML.CfgDat.CfgDefaultProzess.Temperatur,
			out min, out max,
			(float)_param.StandardTemperaturMinDefault, (float)_param.StandardTemperaturMaxDefault);
		}

		private void CfgDefaultNormDruckMinMax(out double min, out double max)
		{
		  _cfgDat.DefaultProzess(
			XML.CfgDat.CfgDefaultProzess.Druck,
			out min, out max,
			(float)_param.StandardDruckMinDefault, (float)_param.StandardDruckMaxDefault);
		}

		/// <summary>
		/// Only `NormDruck` and `Drucktransmitter` pass `DecimalDrucktransmitter`; every other
		/// Dezimal wrapper passes `DecimalTemperatur` for both values.
		/// </summary>
		private void CfgDezimalTemperatur(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Temperatur, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalNormvolumenstrom(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Normvolumenstrom, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalMassenstrom(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Massenstrom, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalNormstroemung(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Normströmung, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalAnalog(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Analog, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalImpulsbreite(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Impulsbreite, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalImpulswert(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Impulswert, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalProzessdruck(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Prozessdruck, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalRohrnennweite(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Rohrnennweite, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalNormDruck(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.NormDruck, out dezMW, out dezMB, _param.DecimalDrucktransmitter, _param.DecimalDrucktransmitter);
		}

		private void CfgDezimalNormTemperatur(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.NormTemperatur, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgDezimalDrucktransmitter(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Drucktransmitter, out dezMW, out dezMB, _param.DecimalDrucktransmitter, _param.DecimalDrucktransmitter);
		}

		private void CfgDezimalVerbrauch(out int dezMW, out int dezMB)
		{
		  _cfgDat.Dezimalstellen(XML.CfgDat.CfgDezimal.Verbrauch, out dezMW, out dezMB, _param.DecimalTemperatur, _param.DecimalTemperatur);
		}

		private void CfgFreigabeRohrnennweite(out bool freigabe)
		{
		  _cfgDat.Freigabe(XML.CfgDat.CfgFreigabe.Rohrnennweite, out freigabe, _param.FreigabeRohrnennweite);
		}

		/// <summary>
		/// Unlike `CfgFreigabeRohrnennweite`, this returns the flag instead of using an out
		/// parameter; false is the starting value before `_cfgDat` writes it.
		/// </summary>
		private Boolean CfgFreigabeRohrnennweiteVonTM()
		{
		  Boolean auslesen = false;
		  _cfgDat.Freigabe(XML.CfgDat.CfgFreigabe.RohrnennweiteVonTM, out auslesen, _param.FreigabeRohrnennweiteVonTM);
		  return auslesen;
		}

		private void CfgVersionV100(out int verH)
		{
		  _cfgDat.Version(XML.CfgDat.CfgVersion.V100, out verH, _param.WahlMediumAbSwVersion);
		}

		private void CfgVersionV200(out int verH)
		{
		  _cfgDat.Version(XML.CfgDat.CfgVersion.V200, out verH, _param.MBus0PunktabschaltungAbSwVersion);
		}

		private void CfgVersionV300(out int verH)
		{
		  _cfgDat.Version(XML.CfgDat.CfgVersion.V300, out verH, _param.MessrateAbSwVersion);
		}

		private void CfgNullpunktabschaltungFaktorWert(out float faktor)
		{
		  _cfgDat.NullpunktAbschaltung(XML.CfgDat.CfgNullpunktAbschaltung.FaktorWert, out faktor, _param.Faktor_StroemungsAbschaltWert);
		}

		private void CfgNullpunktabschaltungFaktorHysterese(out float faktor)
		{
		  _cfgDat.NullpunktAbschaltung(XML.CfgDat.CfgNullpunktAbschaltung.FaktorHysterese, out faktor, _param.Faktor_StroemungsAbschaltHysterese);
		}

		/// <summary>
		/// Returns the minimum cutoff value directly. The local starts at 0 and is replaced by the
		/// out value written by `NullpunktAbschaltungMinimum`.
		/// </summary>
		private float CfgMinimalStroemungsAbschaltWert()
		{
		  float AbschaltWert = 0;
		  _cfgDat.NullpunktAbschaltungMinimum(XML.CfgDat.CfgNullpunktAbschaltung.MinimalWert, out AbschaltWert, _param.Minimal_StroemungsAbschaltWert);
		  return AbschaltWert;
		}

		private void CfgRelativerDruckTransmitterOffsetSI(out float offset)
		{
		  _cfgDat.DruckTmOffset(XML.CfgDat.CfgDruckTmOffset.OffsetSI, out offset, _param.DefaultDrucktransmitterOffset_mbar);
		}

		/// <summary>
		/// The SI and US offset wrappers pass the same `_param` default in mbar; only the selector
		/// differs.
		/// </summary>
		private void CfgRelativerDruckTransmitterOffsetUS(out float offset)
		{
		  _cfgDat.DruckTmOffset(XML.CfgDat.CfgDruckTmOffset.OffsetUS, out offset, _param.DefaultDrucktransmitterOffset_mbar);
		}

		/// <summary>
		/// Fills the three combo boxes first, so the reset can select its defaults from the lists.
		/// </summary>
		private void InitialisiereTabBuskonfiguration()
		{
		  InitialisiereCboBCBaudrateModBus();
		  InitialisiereCboBCParitaet();
		  InitialisiereCboBCStopbits();
		  ResetBCEingabefelder();
		}

		/// <summary>
		/// The items are boxed ints taken from the enum values, which is why selections elsewhere
		/// are made with an int cast of an enum value. The list is rebuilt whenever the protocol is
		/// switched between Modbus and MBus.
		/// </summary>
		private void InitialisiereCboBCBaudrateModBus()
		{
		  cboBCBaudrate.Items.Clear();
		  foreach (int x in Enum.GetValues(typeof(ModBusBaudrate)))
		  {
			cboBCBaudrate.Items.Add(x);
		  }
		}

		private void InitialisiereCboBCBaudrateMBus()
		{
		  cboBCBaudrate.Items.Clear();
		  foreach (int x in Enum.GetValues(typeof(MBusBaudrate)))
		  {
			cboBCBaudrate.Items.Add(x);
		  }
		}

		/// <summary>
		/// The parity list is bound to the enum names. `Enum.GetNames` orders them by value, so
		/// setting SelectedIndex to an int parity works only while the values run 0, 1, 2 and so
		/// on.
		/// </summary>
		private void InitialisiereCboBCParitaet()
		{
		  cboBCParitaet.DataSource = Enum.GetNames(typeof(ALREREL.Parity));
		}

		private void InitialisiereCboBCStopbits()
		{
		  foreach (int x in Enum.GetValues(typeof(Stopbits)))
		  {
			cboBCStopBit.Items.Add(x);
		  }
		}

		/// <summary>
		/// Restores the Modbus defaults (9600 baud, no parity, one stop bit) and the lowest
		/// address, and disables the settings group. The limits are recalculated last.
		/// </summary>
		private void ResetBCEingabefelder()
		{
		  gboBCEinstellungen.Enabled = false;
		  cboBCBaudrate.SelectedItem = (int)ModBusBaudrate.Baud9600;
		  cboBCParitaet.SelectedItem = ALREREL.Parity.None.ToString();
		  cboBCStopBit.SelectedItem = (int)Stopbits.ONE;
		  lblBCBusprotokollType.Text = Busprotokoll.Modbus.ToString();
		  txtBCNetzwerkadresse.Value = txtBCNetzwerkadresse.Minimum;
		  BerechneLimitsFuerBuskonfiguration();
		}

		/// <summary>
		/// The bus page is filled only if `_tm` reports `UnterstuetzungMBus0Punktabschaltung`. The
		/// transmitter's own protocol decides whether the settings group is enabled, while the Dlg
		/// properties supply the values shown.
		/// </summary>
		private void SchreibeDatenAufSeiteBuskonfiguration()
		{
		  if (_tm.UnterstuetzungMBus0Punktabschaltung())
		  {
			Busprotokoll busprotokollTM = _tm.ALREREL_BusprotokollTM;
			gboBCEinstellungen.Enabled = (busprotokollTM == Busprotokoll.KeinBus ? false : true);

			if (busprotokollTM == Busprotokoll.KeinBus)
			{
			  ResetBCEingabefelder();
			}
			else
			{
			  // Each field has its own try, so one unreadable value logs a localized message and
			  // falls back to its default without skipping the fields after it.
			  try
			  {
				if (_tm.ALREREL_BusprotokollDlg == Busprotokoll.Modbus)
				{
				  // The baud list must match the Dlg protocol before selecting, so that the stored
				  // rate is looked up among the values of that protocol.
				  InitialisiereCboBCBaudrateModBus();
				}
				else
				{
				  InitialisiereCboBCBaudrateMBus();
				}
				cboBCBaudrate.SelectedItem = (int)_tm.ALREREL_BaudrateDlg;
			  }
			  catch (Exception e)
			  {
				SchreibeMeldungInListe(_locRM.GetString("logBaudrate"), e.Message);
				cboBCBaudrate.SelectedItem = (int)ModBusBaudrate.Baud9600;
			  }

			  try
			  {
				cboBCParitaet.SelectedIndex = (int)_tm.ALREREL_ParitaetDlg;
			  }
			  catch (Exception e)
			  {
				SchreibeMeldungInListe(_locRM.GetString("logParitaet"), e.Message);
				cboBCParitaet.SelectedItem = ALREREL.Parity.None.ToString();
			  }

			  try
			  {
				cboBCStopBit.SelectedItem = (int)_tm.ALREREL_StopbitsDlg;
			  }
			  catch (Exception e)
			  {
				SchreibeMeldungInListe(_locRM.GetString("logStopbits"), e.Message);
				cboBCStopBit.SelectedItem = (int)Stopbits.ONE;
			  }

			  try
			  {
				lblBCBusprotokollType.Text = _tm.ALREREL_BusprotokollDlg.ToString();
			  }
			  catch (Exception e)
			  {
				SchreibeMeldungInListe(_locRM.GetString("logBusprotokoll"), e.Message);
				lblBCBusprotokollType.Text = Busprotokoll.Modbus.ToString();
			  }

			  try
			  {
				// The address is checked against the limits from the previous
				// `BerechneLimitsFuerBuskonfiguration` call, because the recalculation for the
				// current protocol only runs afterwards; a value outside them falls back to
				// Minimum.
				txtBCNetzwerkadresse.Value = _tm.ALREREL_NetzwerkAdresseDlg;
			  }
			  catch (Exception e)
			  {
				SchreibeMeldungInListe(_locRM.GetString("logNetzwerkadresse"), e.Message);
				txtBCNetzwerkadresse.Value = txtBCNetzwerkadresse.Minimum;
			  }

			  BerechneLimitsFuerBuskonfiguration();
			}
		  }
		  else
		  {
			gboBCEinstellungen.Enabled = false;
		  }
		}

		/// <summary>
		/// Copies the controls back into the Dlg properties, one try per field. An empty selection
		/// or a failed conversion stores the defaults: 9600 baud, no parity, one stop bit, or
		/// address 0.
		/// </summary>
		private void LeseDatenVonSeiteBuskonfiguration()
		{
		  try
		  {
			// The combo holds boxed ints, which unbox directly to the int-based `Baudrate` enum
			// even though the list was built from `ModBusBaudrate` or `MBusBaudrate`.
			_tm.ALREREL_BaudrateDlg = (Baudrate)cboBCBaudrate.SelectedItem;
		  }
		  catch
		  {
			_tm.ALREREL_BaudrateDlg = (Baudrate.Baud9600);
		  }

		  try
		  {
			// Parity is stored as a name string, so it is parsed back into the enum rather than
			// cast.
			_tm.ALREREL_ParitaetDlg = (ALREREL.Parity)Enum.Parse(typeof(ALREREL.Parity), cboBCParitaet.SelectedItem.ToString());
		  }
		  catch
		  {
			_tm.ALREREL_ParitaetDlg = (ALREREL.Parity.None);
		  }

		  try
		  {
			_tm.ALREREL_StopbitsDlg = (ALREREL.Stopbits)cboBCStopBit.SelectedItem;
		  }
		  catch
		  {
			_tm.ALREREL_StopbitsDlg = (ALREREL.Stopbits.ONE);
		  }

		  try
		  {
			_tm.ALREREL_NetzwerkAdresseDlg = (int)txtBCNetzwerkadresse.Value;
		  }
		  catch
		  {
			_tm.ALREREL_NetzwerkAdresseDlg = 0;
		  }
		}

		/// <summary>
		/// The address range is 0..254 for MBus and 0..255 for every other protocol. Setting a
		/// lower Maximum pulls a larger current Value down to it, so switching to MBus turns an
		/// address of 255 into 254.
		/// </summary>
		private void BerechneLimitsFuerBuskonfiguration()
		{
		  int min = 0;
		  int max = 0;

		  if (_tm.ALREREL_BusprotokollDlg == Busprotokoll.MBus)
		  {
			max = 254;
		  }
		  else
		  {
			max = 255;
		  }
		  string grenzenText =
			String.Format("{0} ... {1}",
			  min,
			  max);
		  lblBCNetzwerkadresseBereich.Text = grenzenText;
		  txtBCNetzwerkadresse.Minimum = min;
		  txtBCNetzwerkadresse.Maximum = max;
		}
	}
}
