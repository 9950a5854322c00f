/*
 * Drives each group of transmitter commands through a connected Transmitter and checks the values
 * the simulator returns. A typical test sets the ...Dlg properties, sends the write command, reads
 * back with the matching read command and compares the ...TM properties or the measured values.
 * Every test class is in the Simulator collection, so all of them share one SimulatorFixture, and
 * with it one simulator process and its stored settings, and xUnit runs them one after another
 * rather than in parallel. Some tests restore a setting at the end so that it does not carry over
 * into later tests.
 */
using System;
using System.Threading;
using ALREREL;
using Xunit;

// The library's jobs through the real ALREREL.Transmitter on the pty, answered by stubs/TransmitterSimulator
// (simulator values: v = 5 m/s ±1 %, t = 21.5 °C ±0.2, p = 1.013 bar, density = F002 of the active medium).
namespace ZalveVex.Tests
{
	/// <summary>
	/// Base class for the test classes. It keeps the fixture that xUnit passes in through each
	/// derived constructor, and its helpers put the library's formatted error text into failed
	/// assertions.
	/// </summary>
	public abstract class AmSimulator
	{
		readonly SimulatorFixture f;
		protected AmSimulator(SimulatorFixture f) { this.f = f; }

		/// <summary>
		/// Runs one test body on a freshly connected Transmitter, with the port open and the
		/// firmware version read by Verbinden. It closes the port in finally, so an assertion that
		/// throws inside job does not leave the pty held open for the next test.
		/// </summary>
		protected void Mit(Action<Transmitter> job)
		{
			Transmitter tm = f.Verbinden();
			try { job(tm); }
			finally { tm.ComSchliessen(); }
		}

		/// <summary>
		/// When a command returns false, the failure message is HoleFehlerFormatiert, so the report
		/// shows what the library recorded as the cause.
		/// </summary>
		protected static void Ok(Transmitter tm, bool erg) => Assert.True(erg, tm.HoleFehlerFormatiert);
		/// <summary>
		/// Allows a relative tolerance of 1e-4 of soll plus an absolute 1e-6, so soll = 0 still
		/// gets a nonzero window. Example: soll = 0.0098 accepts values from about 0.00979802 to
		/// 0.00980198.
		/// </summary>
		protected static void Nahe(double soll, double ist) => Assert.InRange(ist, soll - Math.Abs(soll) * 1e-4 - 1e-6, soll + Math.Abs(soll) * 1e-4 + 1e-6);
	}

	[Collection("Simulator")]
	public class KennungTests : AmSimulator
	{
		public KennungTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void ModellSeriennummerUndVersionen() => Mit(tm =>
		{
			// Each device type is queried on its own, and the answers land in separate ALREREL_
			// and EE97_ properties, which are checked after the loop.
			foreach (Geraet g in new[] { Geraet.EE77x, Geraet.EE97 })
			{
				Ok(tm, tm.B0x31_ModellKlartextausgeben(g));
				Ok(tm, tm.B0x61_SerienNrAusgeben(g));
				Ok(tm, tm.B0x64_SwVersionAusgeben(g));
			}
			Assert.Equal("EE776", tm.ALREREL_Modell);
			Assert.Equal("EE97", tm.EE97_Modell);
			Assert.Equal("19051600123401", tm.ALREREL_Seriennummer);
			Assert.Equal("19051600123402", tm.EE97_Seriennummer);
			Assert.Equal("V3.05.012", tm.ALREREL_SWVersion);
			Assert.Equal("V2.01.003", tm.EE97_SWVersion);
			Assert.True(tm.UnterstuetzungWahlMedium() && tm.UnterstuetzungMessrate());
		});

		[Fact]
		public void FuehlerdatenUndBerechnungsversion() => Mit(tm =>
		{
			// Reads the factory sensor items one request at a time. Each 0x6E request fills its
			// matching property, and the asserts below compare those properties with the
			// simulator's fixed values.
			foreach (Eeprom i in new[] { Eeprom.JustDatumWerk, Eeprom.LuftdruckWerk, Eeprom.RohrnennweiteWerk, Eeprom.Bauform, Eeprom.Messbereich,
				Eeprom.MediumBerechnungVersion, Eeprom.RohrnennweiteWerkMIN, Eeprom.RohrnennweiteWerkMAX })
				Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(i));
			Assert.Equal(new DateTime(2019, 5, 16), tm.EE97_JustDatumWerk);
			Assert.Equal(1.01325, tm.EE97_LuftdruckWerk, 4);
			Assert.Equal(50f, tm.EE97_RohrnennweiteWerk);
			Assert.Equal('A', tm.EE97_Bauform);
			Assert.Equal("20", tm.EE97_Messbereich);
			Assert.Equal(1, tm.ALREREL_BerechnungsVersion);
			Assert.Equal(10f, tm.ALREREL_RohrnennweiteWerkMin);
			Assert.Equal(300f, tm.ALREREL_RohrnennweiteWerkMax);
		});
	}

	[Collection("Simulator")]
	public class AusgangTests : AmSimulator
	{
		public AusgangTests(SimulatorFixture f) : base(f) { }

		/// <summary>
		/// Write-then-read round trip in analog mode. The Dlg values go out with the analog form of
		/// 0xDC and 0xDD reads them back into the TM properties. The four limits are compared as
		/// one array, so a mismatch shows all of them.
		/// </summary>
		[Fact]
		public void Analog() => Mit(tm =>
		{
			tm.ALREREL_A1AusgangsModeDlg = AusgangsMode.AnalogSpannung;
			tm.ALREREL_A1MessgroesseDlg = Messgroesse.Volumenstrom_m3_h;
			tm.ALREREL_A1MessbereichVonDlg = 10f;
			tm.ALREREL_A1MessbereichBisDlg = 250f;
			tm.ALREREL_A1AnalogVonDlg = 2f;
			tm.ALREREL_A1AnalogBisDlg = 10f;
			Ok(tm, tm.B0xDC_AusgangRelaisKonfigEingebenAnalog(AusgangsNummer.Ausgang1));
			Ok(tm, tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang1));
			Assert.Equal(AusgangsMode.AnalogSpannung, tm.ALREREL_A1AusgangsModeTM);
			Assert.Equal(Messgroesse.Volumenstrom_m3_h, tm.ALREREL_A1MessgroesseTM);
			Assert.Equal(new[] { 10f, 250f, 2f, 10f }, new[] { tm.ALREREL_A1MessbereichVonTM, tm.ALREREL_A1MessbereichBisTM, tm.ALREREL_A1AnalogVonTM, tm.ALREREL_A1AnalogBisTM });
		});

		[Fact]
		public void SchalterHysterese() => Mit(tm =>
		{
			// Hysteresis mode uses the relay mode and only the first switch point. The hysteresis
			// is compared to four decimal places, while the other values are compared exactly.
			tm.ALREREL_R2RelaisModeDlg = RelaisMode.RelaisNC;
			tm.ALREREL_A2MessgroesseDlg = Messgroesse.Normstroemungsgeschwindigkeit;
			tm.ALREREL_A2MessbereichVonDlg = 0f;
			tm.ALREREL_A2MessbereichBisDlg = 20f;
			tm.ALREREL_A2Schaltpunkt1Dlg = 12f;
			tm.ALREREL_A2Hysterese1Dlg = 5f;
			Ok(tm, tm.B0xDC_AusgangRelaisKonfigEingebenSchalterHMode(AusgangsNummer.Ausgang2));
			Ok(tm, tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang2));
			Assert.Equal(AusgangsMode.SchalterHysterese, tm.ALREREL_A2AusgangsModeTM);
			Assert.Equal(RelaisMode.RelaisNC, tm.ALREREL_R2RelaisModeTM);
			Assert.Equal(Messgroesse.Normstroemungsgeschwindigkeit, tm.ALREREL_A2MessgroesseTM);
			Assert.Equal(20f, tm.ALREREL_A2MessbereichBisTM);
			Assert.Equal(12f, tm.ALREREL_A2Schaltpunkt1TM);
			Assert.Equal(5, tm.ALREREL_A2Hysterese1TM, 4);
		});

		[Fact]
		public void SchalterFenster() => Mit(tm =>
		{
			// Window mode has two switch points, each with its own hysteresis. The range starts
			// below zero, so the round trip also checks that a negative limit keeps its sign.
			tm.ALREREL_R1RelaisModeDlg = RelaisMode.RelaisNO;
			tm.ALREREL_A1MessgroesseDlg = Messgroesse.Temperatur;
			tm.ALREREL_A1MessbereichVonDlg = -20f;
			tm.ALREREL_A1MessbereichBisDlg = 80f;
			tm.ALREREL_A1Schaltpunkt1Dlg = 10f;
			tm.ALREREL_A1Hysterese1Dlg = 2f;
			tm.ALREREL_A1Schaltpunkt2Dlg = 40f;
			tm.ALREREL_A1Hysterese2Dlg = 3f;
			Ok(tm, tm.B0xDC_AusgangRelaisKonfigEingebenSchalterFMode(AusgangsNummer.Ausgang1));
			Ok(tm, tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang1));
			Assert.Equal(AusgangsMode.SchalterFenster, tm.ALREREL_A1AusgangsModeTM);
			Assert.Equal(RelaisMode.RelaisNO, tm.ALREREL_R1RelaisModeTM);
			Assert.Equal(Messgroesse.Temperatur, tm.ALREREL_A1MessgroesseTM);
			Assert.Equal(new[] { -20f, 80f, 10f, 40f }, new[] { tm.ALREREL_A1MessbereichVonTM, tm.ALREREL_A1MessbereichBisTM, tm.ALREREL_A1Schaltpunkt1TM, tm.ALREREL_A1Schaltpunkt2TM });
			Assert.Equal(2, tm.ALREREL_A1Hysterese1TM, 4);
			Assert.Equal(3, tm.ALREREL_A1Hysterese2TM, 4);
		});

		[Fact]
		public void Impuls() => Mit(tm =>
		{
			// Pulse mode sets only the measurand, the pulse width and the pulse value. The range
			// properties are neither written nor checked here.
			tm.ALREREL_R2RelaisModeDlg = RelaisMode.RelaisNO;
			tm.ALREREL_A2MessgroesseDlg = Messgroesse.VolumenKunde_m3;
			tm.ALREREL_A2ImpulsbreiteDlg = 50f;
			tm.ALREREL_A2ImpulswertDlg = 10f;
			Ok(tm, tm.B0xDC_AusgangRelaisKonfigEingebenImpuls(AusgangsNummer.Ausgang2));
			Ok(tm, tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang2));
			Assert.Equal(AusgangsMode.Impuls, tm.ALREREL_A2AusgangsModeTM);
			Assert.Equal(Messgroesse.VolumenKunde_m3, tm.ALREREL_A2MessgroesseTM);
			Assert.Equal(50f, tm.ALREREL_A2ImpulsbreiteTM);
			Assert.Equal(10f, tm.ALREREL_A2ImpulswertTM);
		});

		[Fact]
		public void DrucktransmitterEingang() => Mit(tm =>
		{
			tm.ALREREL_DruckbereichVonDlg = 0f;
			tm.ALREREL_DruckbereichBisDlg = 10f;
			tm.ALREREL_DruckAnalogVonDlg = 3.5f;
			tm.ALREREL_DruckAnalogBisDlg = 20.5f;
			// The range is written without an output number and read back by naming
			// AusgangsNummer.Eingang1.
			Ok(tm, tm.B0xDC_DrucktransmitterBereichEingeben());
			Ok(tm, tm.B0xDD_DrucktransmitterBereichAusgeben(AusgangsNummer.Eingang1));
			Assert.Equal(new[] { 0f, 10f, 3.5f, 20.5f }, new[] { tm.ALREREL_DruckbereichVonTM, tm.ALREREL_DruckbereichBisTM, tm.ALREREL_DruckAnalogVonTM, tm.ALREREL_DruckAnalogBisTM });
		});

		[Fact]
		public void AbschaltwertUndHysterese() => Mit(tm =>
		{
			// 0xCA is used in two ways in this test. First the cutoff value and hysteresis are
			// passed as arguments. Later only the measurand is passed, and the asserts expect the
			// values from ALREREL_AbschaltwertDlg and ALREREL_HystereseDlg to be sent.
			Ok(tm, tm.B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(Messgroesse.Normstroemungsgeschwindigkeit, 0.3f, 0.05f));
			Ok(tm, tm.B0xCB_AbschaltwertHystereseAusgangAnalogAusgeben(Messgroesse.Normstroemungsgeschwindigkeit));
			Assert.Equal(0.3f, tm.ALREREL_AbschaltwertTM);
			Assert.Equal(0.05f, tm.ALREREL_HystereseTM);
			tm.ALREREL_AbschaltwertDlg = 1.5f;
			tm.ALREREL_HystereseDlg = 0.25f;
			Ok(tm, tm.B0xCA_AbschaltwertHystereseAusgangAnalogEingeben(Messgroesse.Volumenstrom_m3_h));
			Ok(tm, tm.B0xCB_AbschaltwertHystereseAusgangAnalogAusgeben(Messgroesse.Volumenstrom_m3_h));
			Assert.Equal(1.5f, tm.ALREREL_AbschaltwertTM);
			Assert.Equal(0.25f, tm.ALREREL_HystereseTM);
		});
	}

	[Collection("Simulator")]
	public class AnzeigeTests : AmSimulator
	{
		public AnzeigeTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void DisplayModeFreierTextUndEinheit() => Mit(tm =>
		{
			// The display mode is written as a byte holding two combined DisplayMode flags.
			tm.ALREREL_DisplayModeDlg = (byte)(DisplayMode.Display4Zeilig | DisplayMode.DisplayEElogo);
			Ok(tm, tm.B0xB9_DisplayModeEingeben());
			Ok(tm, tm.B0xBA_DisplayModeAusgeben());
			Assert.Equal(0x15, tm.ALREREL_DisplayModeTM);

			// The text contains a non-ASCII character, so the round trip also checks how that
			// character is encoded over the line.
			tm.ALREREL_FreierTextDlg = "Halle 3 Zähler";
			Ok(tm, tm.B0x3B_FreienTextEingeben());
			Ok(tm, tm.B0x32_FreienTextAusgeben());
			Assert.Equal("Halle 3 Zähler", tm.ALREREL_FreierTextTM);
			// An empty text must also survive the round trip, and this leaves the shared simulator
			// with no free text afterwards.
			tm.ALREREL_FreierTextDlg = "";
			Ok(tm, tm.B0x3B_FreienTextEingeben());
			Ok(tm, tm.B0x32_FreienTextAusgeben());
			Assert.Equal("", tm.ALREREL_FreierTextTM);

			// The unit is switched to US and then to SI, so the device ends in SI for the tests
			// that follow.
			foreach (Einheit e in new[] { Einheit.US, Einheit.SI })
			{
				Ok(tm, tm.B0x53_EinheitEingeben(e));
				Ok(tm, tm.B0x6A_EinheitAusgeben());
				Assert.Equal(e, tm.ALREREL_MessEinheitTM);
			}
		});
	}

	[Collection("Simulator")]
	public class MesswertTests : AmSimulator
	{
		public MesswertTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void VolumenUndMassenstroemeAusGeschwindigkeitUndRohrweite() => Mit(tm =>
		{
			// The customer pipe diameter and both medium parameter sets are read first, because
			// the expected flows below are calculated from them.
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKunde));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.AktivesMedium));
			Ok(tm, tm.B0x9F_MediumParameterAusgeben(false));
			Ok(tm, tm.B0x9F_MediumParameterAusgeben(true));
			// Mass flow uses the density of whichever medium is active: the process gas parameters
			// (read with true) or the calibration gas (read with false). Both were read above, so
			// either branch has a value.
			double dichte = tm.ALREREL_AktivesMediumTM == (byte)AktivesMedium.ProzessGas ? tm.ALREREL_MediumF002TM : tm.ALREREL_KalibMediumF002;
			// All measurands are requested together, so each derived flow is compared against the
			// velocity from the same response and not from a later one.
			Ok(tm, tm.B0x67_DatenAusgeben(new[] { Messgroesse.Normstroemungsgeschwindigkeit, Messgroesse.Volumenstrom_m3_s, Messgroesse.Volumenstrom_m3_min,
				Messgroesse.Volumenstrom_m3_h, Messgroesse.Volumenstrom_l_min, Messgroesse.Volumenstrom_l_s, Messgroesse.Massenstrom_kg_s,
				Messgroesse.Massenstrom_kg_min, Messgroesse.Massenstrom_kg_h, Messgroesse.Temperatur, Messgroesse.Druck, Messgroesse.Druckoffset }));
			// The diameter is given in mm and divided by 1000 to get metres, and q = v·π·d²/4 in
			// m³/s. Example: d = 50 mm gives 0.05 m, and with v = 5, q ≈ 0.0098175 m³/s or about
			// 35.34 m³/h.
			double d = tm.EE97_RohrnennweiteKundeTM / 1000.0;
			double q = tm.ALREREL_MessNormstroemungsgeschwindigkeit * Math.PI * d * d / 4;
			// 4.94 to 5.06 is the simulator's 5 m/s ±1 % with a small margin added.
			Assert.InRange(tm.ALREREL_MessNormstroemungsgeschwindigkeit, 4.94f, 5.06f);
			Nahe(q, tm.ALREREL_MessVolumenstrom_m3_s);
			Nahe(q * 60, tm.ALREREL_MessVolumenstrom_m3_min);
			Nahe(q * 3600, tm.ALREREL_MessVolumenstrom_m3_h);
			// One m³ is 1000 l, so m³/s times 60000 gives l/min and times 1000 gives l/s.
			Nahe(q * 60000, tm.ALREREL_MessVolumenstrom_l_min);
			Nahe(q * 1000, tm.ALREREL_MessVolumenstrom_l_s);
			Nahe(q * dichte, tm.ALREREL_MessMassenstrom_kg_s);
			Nahe(q * dichte * 60, tm.ALREREL_MessMassenstrom_kg_min);
			Nahe(q * dichte * 3600, tm.ALREREL_MessMassenstrom_kg_h);
			Assert.InRange(tm.ALREREL_MessTemperatur, 21.25f, 21.75f);
			// The expected pressure adds whatever offset the device reports to the simulator's
			// 1.013 bar, so any stored offset is taken into account.
			Nahe(1.013 + tm.ALREREL_DruckoffsetTM, tm.ALREREL_MessDruck);

			// These two commands fill the properties without the Mess prefix, and those are
			// checked against the same ranges as the 0x67 values.
			Ok(tm, tm.B0x34_NormdatenBinaerAusgeben());
			Ok(tm, tm.B0x4C_TemperaturwertAusgeben());
			Assert.InRange(tm.ALREREL_Normstroemungsgeschwindigkeit, 4.94f, 5.06f);
			Assert.InRange(tm.ALREREL_Temperatur, 21.25f, 21.75f);
		});

		[Fact]
		public void MinMaxFolgenUndWerdenZurueckgesetzt() => Mit(tm =>
		{
			var mg = new[] { Messgroesse.Normstroemungsgeschwindigkeit, Messgroesse.Normstroemgeschwindigkeit_Min, Messgroesse.Normstroemgeschwindigkeit_Max };
			tm.EE97_StroemungKundeDlg = 10f;       // the customer adjustment lifts the velocity to 10 m/s and back to 5 m/s
			// The adjustment to 10 m/s and its factory reset happen before the read. So the
			// maximum should stay near 10 while the current velocity is back near 5.
			Ok(tm, tm.B0xC6_StroemungEingebenKunde(Geraet.EE97));
			Ok(tm, tm.B0x38_WerkseinstellungAktivieren((ushort)B0x38Gruppe.KundenKonfiguration, (ushort)B0x38Index.JustageStroemung));
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			Assert.InRange(tm.ALREREL_MessNormstroemungsgeschwindigkeit, 4.94f, 5.06f);
			// The minimum is only bounded from above, because its lowest point depends on earlier
			// readings since the last reset.
			Assert.InRange(tm.ALREREL_MessNormstroemgeschwindigkeitMin, 0f, 5.06f);
			Assert.InRange(tm.ALREREL_MessNormstroemgeschwindigkeitMax, 9.8f, 10.2f);

			Ok(tm, tm.B0x39_WerteRuecksetzen(new[] { (byte)'8', (byte)'9' }, 2));     // as the program sends them
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			// After the reset, minimum and maximum restart from the current reading. So they must
			// bracket it and lie within 0.02 of each other.
			Assert.InRange(tm.ALREREL_MessNormstroemungsgeschwindigkeit, tm.ALREREL_MessNormstroemgeschwindigkeitMin, tm.ALREREL_MessNormstroemgeschwindigkeitMax);
			Assert.InRange(tm.ALREREL_MessNormstroemgeschwindigkeitMax - tm.ALREREL_MessNormstroemgeschwindigkeitMin, 0f, 0.02f);
		});

		[Fact]
		public void VerbrauchszaehlerWaechstUndWirdZurueckgesetzt() => Mit(tm =>
		{
			var mg = new[] { Messgroesse.VolumenKunde_m3 };
			// Two readings one second apart must increase, because the simulated flow is positive.
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			float a = tm.ALREREL_VolumenKunde;
			Thread.Sleep(1000);
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			float b = tm.ALREREL_VolumenKunde;
			Assert.True(b > a);
			// After the reset the counter may only have grown by about the time of the two
			// requests since then, so it is bounded by b − a, the growth over one second.
			Ok(tm, tm.B0x39_WerteRuecksetzen(new byte[] { 30 }, 1));
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			Assert.InRange(tm.ALREREL_VolumenKunde, 0f, b - a);
		});
	}

	[Collection("Simulator")]
	public class EepromTests : AmSimulator
	{
		public EepromTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void ProzessdruckUndRohrnennweite() => Mit(tm =>
		{
			tm.EE97_LuftdruckKundeDlg = 2.5f;
			tm.EE97_RohrnennweiteKundeDlg = 80f;
			// The customer air pressure and pipe diameter are written for EE97 and read back, then
			// restored to factory values below.
			Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE97, Eeprom.LuftdruckKunde));
			Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE97, Eeprom.RohrnennweiteKunde));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.LuftdruckKunde));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKunde));
			Assert.Equal(2.5, tm.EE97_LuftdruckKundeTM, 4);
			Assert.Equal(80f, tm.EE97_RohrnennweiteKundeTM);

			// Both items are reset in one request by combining their bit flags. The expected
			// values 1.01325 and 50 are the factory values that FuehlerdatenUndBerechnungsversion
			// reads.
			Ok(tm, tm.B0x38_WerkseinstellungAktivieren((ushort)B0x38Gruppe.KundenKonfiguration, (ushort)(B0x38Index.Prozessdruck | B0x38Index.Rohrnennweite)));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.LuftdruckKunde));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKunde));
			Assert.Equal(1.01325, tm.EE97_LuftdruckKundeTM, 4);
			Assert.Equal(50f, tm.EE97_RohrnennweiteKundeTM);
		});

		[Fact]
		public void NormbedingungenDruckoffsetUndRohrweitenbereich() => Mit(tm =>
		{
			tm.ALREREL_NormTemperaturDlg = 0f;
			tm.ALREREL_NormDruckDlg = 1000f;
			tm.ALREREL_DruckoffsetDlg = 0.25f;
			tm.ALREREL_RohrnennweiteKundeMinDlg = 20f;
			tm.ALREREL_RohrnennweiteKundeMaxDlg = 150f;
			foreach (Eeprom i in new[] { Eeprom.Kundenreferenztemperatur, Eeprom.Kundenreferenzdruck, Eeprom.Druckoffset, Eeprom.RohrnennweiteKundeMIN, Eeprom.RohrnennweiteKundeMAX })
				Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, i));
			Ok(tm, tm.B0x67_DatenAusgeben(new[] { Messgroesse.Kundenreferenztemperatur, Messgroesse.Kundenreferenzdruck, Messgroesse.Druckoffset, Messgroesse.Druck }));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKundeMIN));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKundeMAX));
			Assert.Equal(new[] { 0f, 1000f, 0.25f, 20f, 150f }, new[] { tm.ALREREL_NormTemperaturTM, tm.ALREREL_NormDruckTM, tm.ALREREL_DruckoffsetTM,
				tm.ALREREL_RohrnennweiteKundeMinTM, tm.ALREREL_RohrnennweiteKundeMaxTM });
			// 1.263 is the simulator's 1.013 bar plus the 0.25 offset written above.
			Nahe(1.263, tm.ALREREL_MessDruck);

			// The offset is set back to 0 so that the shared simulator does not carry it into
			// other tests.
			tm.ALREREL_DruckoffsetDlg = 0f;
			Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, Eeprom.Druckoffset));
		});
	}

	[Collection("Simulator")]
	public class BusTests : AmSimulator
	{
		public BusTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void KommunikationsparameterProtokollUndNetzwerkadresse() => Mit(tm =>
		{
			tm.ALREREL_BaudrateDlg = Baudrate.Baud19200;
			tm.ALREREL_ParitaetDlg = Parity.Even;
			tm.ALREREL_StopbitsDlg = Stopbits.TWO;
			tm.ALREREL_NetzwerkAdresseDlg = 17;
			Ok(tm, tm.B0xE2_KommunikationsparameterEingeben());
			Ok(tm, tm.B0x50_NetzwerkadresseEingeben());
			Ok(tm, tm.B0xE3_KommunikationsparameterAusgeben());
			// The protocol is never written here, only read, and it is expected to be Modbus.
			Ok(tm, tm.B0xE6_StandardBusprotokollAusgeben());
			Ok(tm, tm.B0x51_NetzwerkadresseAusgeben());
			Assert.Equal(Baudrate.Baud19200, tm.ALREREL_BaudrateTM);
			Assert.Equal(Parity.Even, tm.ALREREL_ParitaetTM);
			Assert.Equal(Stopbits.TWO, tm.ALREREL_StopbitsTM);
			Assert.Equal(Busprotokoll.Modbus, tm.ALREREL_BusprotokollTM);
			Assert.Equal(17, tm.ALREREL_NetzwerkAdresseTM);
		});

		[Fact]
		public void MessrateUndFreigaben() => Mit(tm =>
		{
			// The measuring rate is written and read back. Then the pipe-diameter release bit is
			// set, and both the raw bitfield and FreigabeRohrnennweiteAenderungInFw are expected
			// to report it.
			Ok(tm, tm.B0xD5_MessrateEingeben(Geraet.EE77x, 4));
			Ok(tm, tm.B0xD5_MessrateAusgeben(Geraet.EE77x));
			Assert.Equal(4, tm.ALREREL_MessrateTM);
			Ok(tm, tm.B0xD5_SetBits(Geraet.EE77x, (ushort)B0xD5Bitfeld.RohrnennweiteAenderbar));
			Ok(tm, tm.B0xD5_BitfeldFreigabenAusgeben(Geraet.EE77x));
			Assert.Equal(1, tm.ALREREL_BitfeldFreigaben);
			Assert.True(tm.FreigabeRohrnennweiteAenderungInFw);
		});
	}

	[Collection("Simulator")]
	public class MediumTests : AmSimulator
	{
		public MediumTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void MediumParameterUndAktivesMedium() => Mit(tm =>
		{
			// Reading with false gives the calibration medium, which the asserts expect to be air
			// with a density of 1.293.
			Ok(tm, tm.B0x9F_MediumParameterAusgeben(false));
			Assert.Equal("Luft", tm.ALREREL_KalibMediumBezeichnung);
			Assert.Equal(1.293f, tm.ALREREL_KalibMediumF002);

			tm.ALREREL_MediumIdDlg = 7;
			tm.ALREREL_MediumParamVersDlg = 2;
			tm.ALREREL_MediumBezeichnungDlg = "Stickstoff";
			tm.ALREREL_MediumF001Dlg = 1.165f;
			tm.ALREREL_MediumF009Dlg = 9.5f;
			// The process gas parameters are written with 0x9E and read back by passing true to
			// 0x9F.
			Ok(tm, tm.B0x9E_MediumParameterEingeben());
			Ok(tm, tm.B0x9F_MediumParameterAusgeben(true));
			Assert.Equal(7, tm.ALREREL_MediumIdTM);
			Assert.Equal(2, tm.ALREREL_MediumParamVersTM);
			Assert.Equal("Stickstoff", tm.ALREREL_MediumBezeichnungTM);
			Assert.Equal(1.165f, tm.ALREREL_MediumF001TM);
			Assert.Equal(9.5f, tm.ALREREL_MediumF009TM);

			tm.ALREREL_MediumFaktorDlg = 2.5f;
			Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, Eeprom.MediumFaktor));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.MediumFaktor));
			Assert.Equal(2.5f, tm.ALREREL_MediumFaktorTM);

			// The active medium is switched to process gas and then to calibration gas, so the
			// shared simulator ends on calibration gas. That choice decides which density
			// MesswertTests uses.
			foreach (byte m in new byte[] { (byte)AktivesMedium.ProzessGas, (byte)AktivesMedium.KalibGas })
			{
				tm.ALREREL_AktivesMediumDlg = m;
				Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, Eeprom.AktivesMedium));
				Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.AktivesMedium));
				Assert.Equal(m, tm.ALREREL_AktivesMediumTM);
			}
		});
	}

	[Collection("Simulator")]
	public class JustageTests : AmSimulator
	{
		public JustageTests(SimulatorFixture f) : base(f) { }

		[Fact]
		public void KundenjustageTemperaturUndStroemungUndZuruecksetzen() => Mit(tm =>
		{
			var mg = new[] { Messgroesse.Temperatur, Messgroesse.Normstroemungsgeschwindigkeit };
			tm.EE97_TemperaturKundeDlg = 25f;
			tm.EE97_StroemungKundeDlg = 8f;
			// Both customer adjustments are written first. The device then reports today's date
			// for each one, their active flags, and readings near the adjusted 25 °C and 8 m/s.
			Ok(tm, tm.B0x73_TemperaturEingebenKunde(Geraet.EE97));
			Ok(tm, tm.B0xC6_StroemungEingebenKunde(Geraet.EE97));
			Ok(tm, tm.B0x7C_JustagesdatumTemperaturAusgebenKunde());
			foreach (Eeprom i in new[] { Eeprom.TemperaturKunde, Eeprom.DatumKundeJustStroemung, Eeprom.KundenjustTemperaturAktiv, Eeprom.KundenjustStroemungAktiv })
				Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(i));
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			Assert.Equal(DateTime.Today, tm.EE97_KalibDatumTemperaturKundeTM);
			Assert.Equal(DateTime.Today, tm.EE97_DatumKundeJustageStroemungTM);
			Assert.Equal(25f, tm.EE97_TemperaturKundeTM);
			Assert.True(tm.ALREREL_KundenjustageTemperaturAktiv && tm.ALREREL_KundenjustageStroemungAktiv);
			Assert.InRange(tm.ALREREL_MessTemperatur, 24.5f, 25.5f);
			Assert.InRange(tm.ALREREL_MessNormstroemungsgeschwindigkeit, 7.8f, 8.2f);

			// Resetting both adjustments in one request must clear both active flags and bring the
			// readings back to the simulator's base values.
			Ok(tm, tm.B0x38_WerkseinstellungAktivieren((ushort)B0x38Gruppe.KundenKonfiguration, (ushort)(B0x38Index.JustageTemperatur | B0x38Index.JustageStroemung)));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustTemperaturAktiv));
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.KundenjustStroemungAktiv));
			Ok(tm, tm.B0x67_DatenAusgeben(mg));
			Assert.False(tm.ALREREL_KundenjustageTemperaturAktiv || tm.ALREREL_KundenjustageStroemungAktiv);
			Assert.InRange(tm.ALREREL_MessTemperatur, 21.25f, 21.75f);
			Assert.InRange(tm.ALREREL_MessNormstroemungsgeschwindigkeit, 4.94f, 5.06f);
		});

		[Fact]
		public void WerkseinstellungAlles() => Mit(tm =>
		{
			tm.ALREREL_DisplayModeDlg = (byte)DisplayMode.Display1Zeilig;
			tm.EE97_RohrnennweiteKundeDlg = 80f;
			Ok(tm, tm.B0xB9_DisplayModeEingeben());
			Ok(tm, tm.B0xDE_EEPROMDatenEingeben(Geraet.EE97, Eeprom.RohrnennweiteKunde));
			// Every group and every index is reset in one request. Afterwards the display mode and
			// the EE97 customer pipe diameter must be back at their defaults, and the diameter
			// must equal the factory 50.
			Ok(tm, tm.B0x38_WerkseinstellungAktivieren((ushort)B0x38Gruppe.Alles, (ushort)B0x38Index.Alles));
			Ok(tm, tm.B0xBA_DisplayModeAusgeben());
			Ok(tm, tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKunde));
			Assert.Equal(0x23, tm.ALREREL_DisplayModeTM);
			Assert.Equal(50f, tm.EE97_RohrnennweiteKundeTM);
		});
	}

	[Collection("Simulator")]
	public class FehlerTests : AmSimulator
	{
		/// <summary>
		/// This class keeps its own fixture reference because GeschlossenePort does not use Mit: it
		/// closes the port itself and so needs no second close.
		/// </summary>
		readonly SimulatorFixture f;
		public FehlerTests(SimulatorFixture f) : base(f) { this.f = f; }

		[Fact]
		public void NakMitFehlertext() => Mit(tm =>
		{
			Assert.False(tm.B0x39_WerteRuecksetzen(new byte[] { 0x05 }, 1));      // no value to reset: parameter out of range
			// StartsWith and EndsWith check the NAK code and text and the trailing dump, and leave
			// the middle of the message unchecked.
			Assert.StartsWith("Gerät antwortet mit NAK: Fehlercode 0xFC (Ungültiger oder falscher Parameter);", tm.HoleFehlerFormatiert);
			Assert.EndsWith("Dump: 00 00 39 01 05 3F", tm.HoleFehlerFormatiert);
		});

		[Fact]
		public void GeschlossenePort()
		{
			Transmitter tm = f.Verbinden();
			Ok(tm, tm.ComSchliessen());
			// With the port closed, the command must fail. HoleFehlerMeldung is checked here
			// instead of the formatted text, and it must be exactly the plain message.
			Assert.False(tm.B0x64_SwVersionAusgeben(Geraet.EE77x));
			Assert.Equal("Schnittstelle ist nicht geöffnet", tm.HoleFehlerMeldung);
		}
	}
}
