/*
 * UI tests that drive the configuration form Maske against the simulated transmitter from
 * SimulatorFixture. Each test resets the simulator to factory settings and opens a form. It runs
 * event handlers by name with Klick and answers the form's message boxes through Antworte, which
 * returns the shown texts. It then checks controls and the status list. Pruefe opens a separate
 * Transmitter connection to query what the simulator actually holds. The shared "Simulator"
 * collection keeps xUnit from running these classes in parallel on the one simulator.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ALREREL;
using Xunit;

// Jobs Lesen, Senden, Ausgang 1, Ausgang 2 und Display, bedient über die Maske (MaskeFixture) am simulierten Transmitter
namespace ZalveVex.Tests
{
	/// <summary>
	/// Base class with the simulator handle and helpers for reading and setting form controls by
	/// name.
	/// </summary>
	public abstract class MaskeAmSimulator
	{
		protected readonly SimulatorFixture sim;
		protected MaskeAmSimulator(SimulatorFixture sim) { this.sim = sim; }

		// Der Simulator wird von allen Tests der Sammlung geteilt: vorher auf Werkseinstellung
		protected void Werkseinstellung() => Pruefe(tm => Assert.True(tm.B0x38_WerkseinstellungAktivieren(0xFFFF, 0xFFFF), tm.HoleFehlerFormatiert));

		// Was am Transmitter angekommen ist, über eine eigene Verbindung (die Maske hat den Port geschlossen)
		protected void Pruefe(Action<Transmitter> job)
		{
			// The finally block closes the connection even when an assertion inside job throws, so
			// the next Verbinden is not blocked by an open port.
			Transmitter tm = sim.Verbinden();
			try { job(tm); }
			finally { tm.ComSchliessen(); }
		}

		/// <summary>
		/// Status list lines as strings; each line carries an 11-character prefix that the tests
		/// cut off or skip with EndsWith.
		/// </summary>
		protected static string[] Meldungen(Maske m) => m.Element<ListBox>("lboStatusmeldungen").Items.Cast<object>().Select(o => o.ToString()).ToArray();
		protected static decimal Wert(Maske m, string name) => m.Element<NumericUpDown>(name).Value;
		protected static void Setze(Maske m, string name, decimal wert) => m.Element<NumericUpDown>(name).Value = wert;
		protected static void Waehle(Maske m, string name, int index) => m.Element<ComboBox>(name).SelectedIndex = index;
		// eingetippt und das Feld verlassen (Validating prüft den Text)
		protected static void Tippe(NumericUpDown feld, string text)
		{
			feld.Text = text;
			// Calls NumericUpDown's non-public ValidateEditText through reflection, which parses
			// Text into Value as leaving the field would; if the method were not found, GetMethod
			// returns null and Invoke throws.
			typeof(NumericUpDown).GetMethod("ValidateEditText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(feld, null);
		}
		/// <summary>
		/// Tolerance is 1e-4 relative plus 1e-6 absolute; e.g. soll 0.2 accepts about
		/// 0.199979..0.200021, and soll 0 accepts only ±1e-6.
		/// </summary>
		protected static void Nahe(double soll, decimal ist) => Assert.InRange((double)ist, soll - Math.Abs(soll) * 1e-4 - 1e-6, soll + Math.Abs(soll) * 1e-4 + 1e-6);
	}

	[Collection("Simulator")]
	public class TransmitterJobsA : MaskeAmSimulator
	{
		public TransmitterJobsA(SimulatorFixture sim) : base(sim) { }

		[Fact]
		public void Lesen_FuelltInfolisteUndSeiten()
		{
			Werkseinstellung();
			using (Maske m = new Maske(sim))
			{
				// An empty result means reading showed no message box text.
				Assert.Empty(m.Antworte(DialogResult.OK, () => m.Klick("lesenToolStripHMTransmitter_Click")));

				// Statusliste: der Lesevorgang, kein Schritt mit Fehler
				Assert.Equal(new[] { "Konfiguration vom Transmitter erhalten;Konfiguration vom Transmitter lesen" }, Meldungen(m).Select(z => z.Substring(11)));
				// Builds "name=value" from the first and second column of each info row.
				var info = m.Element<ListView>("lvAktuell").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text).ToArray();
				Assert.Contains("Seriennummer=19051600123401", info);
				Assert.Contains("Modell=EE776", info);
				Assert.Contains("SW-Version=V3.05.012", info);
				Assert.Contains("Strömungsabschaltung=0.2 / 0.05", info);
				Assert.Contains("Netzadresse=1", info);

				// Ausgang 1: Strom 4..20 mA, Normströmung 0..20 m/s, Abschaltung 0,2/0,05 m/s
				Assert.Equal("4 - 20 mA", m.Element<ComboBox>("cboA1AusgangsSignal").Text);
				Assert.Equal("Normströmung", m.Element<ComboBox>("cboA1Messgroesse").Text);
				Assert.Equal(20m, Wert(m, "txtA1MBbis"));
				Nahe(0.2, Wert(m, "txtA1Abschaltwert"));
				Nahe(0.05, Wert(m, "txtA1Hysterese"));
				// Ausgang 2: Impuls 0,1 s je 0,001 m³; Display zweizeilig mit Beleuchtung
				Assert.Equal("Impuls", m.Element<ComboBox>("cboA2AusgangsArt").Text);
				Nahe(0.1, Wert(m, "txtA2Impulslaenge"));
				Nahe(0.001, Wert(m, "txtA2Impulswert"));
				Assert.Equal("Zweizeilig", m.Element<ComboBox>("cboDDisplayMode").Text);
				Assert.True(m.Element<CheckBox>("chkDHGbeleuchtung").Checked);
				// Sending is only enabled once a read has filled the form.
				Assert.True(m.Element<Button>("btnTransmitterSenden").Enabled);
			}
		}

		[Fact]
		public void SendenLesen_ZeigtAenderungen_SchreibtSchalterUndDisplay()
		{
			Werkseinstellung();
			using (Maske m = new Maske(sim))
			{
				m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterLesen_Click"));
				// Ausgang 1: Schalter im Fenstermodus, Öffner, 5..15 m/s
				Waehle(m, "cboA1AusgangsArt", 1);
				Waehle(m, "cboA1SchalterMode", 1);
				Waehle(m, "cboA1SchalterTyp", 1);
				Setze(m, "txtA1Schaltpunkt1", 15m);
				Setze(m, "txtA1Schaltpunkt2", 5m);
				// Ausgang 2: Schalter mit Hysterese, Massenstrom 0..180 kg/h, Schaltpunkt 100 kg/h
				Waehle(m, "cboA2AusgangsArt", 0);
				Waehle(m, "cboA2Messgroesse", 3);
				Setze(m, "txtA2MBbis", 180m);
				Setze(m, "txtA2Schaltpunkt1", 100m);
				// Display einzeilig, ohne Beleuchtung
				Waehle(m, "cboDDisplayMode", 0);
				m.Element<CheckBox>("chkDHGbeleuchtung").Checked = false;

				// abgelehnt: nichts gesendet
				Assert.Contains("Einzeilig", Assert.Single(m.Antworte(DialogResult.No, () => m.Klick("btnTransmitterSchreiben_Click"))));
				Assert.Single(Meldungen(m));
				Pruefe(tm => { Assert.True(tm.B0xBA_DisplayModeAusgeben()); Assert.Equal(0x23, tm.ALREREL_DisplayModeTM); });

				// Yes sends and then reads back. The log then holds one line for each changed
				// field with its old and new value, the send line, and the read line last.
				m.Antworte(DialogResult.Yes, () => m.Klick("btnTransmitterSendenLesen_Click"));
				string[] log = Meldungen(m);
				// The double space is an empty old value for the switch mode.
				Assert.Contains(log, z => z.EndsWith("Änderung am Transmitter - Feld: Schaltermode: Wert alt:  Wert neu: Fenster"));
				Assert.Contains(log, z => z.EndsWith("Änderung am Transmitter - Feld: Darstellung: Wert alt: Zweizeilig Wert neu: Einzeilig"));
				Assert.Contains(log, z => z.EndsWith("Neue Konfiguration zum Transmitter gesendet;Konfiguration zum Transmitter senden"));
				Assert.EndsWith("Konfiguration vom Transmitter erhalten;Konfiguration vom Transmitter lesen", log.Last());

				Pruefe(tm =>
				{
					// The B0x.. calls fetch values into the ...TM properties, so they must succeed
					// before those properties are compared.
					Assert.True(tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang1) && tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang2) && tm.B0xBA_DisplayModeAusgeben());
					Assert.Equal(AusgangsMode.SchalterFenster, tm.ALREREL_A1AusgangsModeTM);
					Assert.Equal(RelaisMode.RelaisNC, tm.ALREREL_R1RelaisModeTM);
					Assert.Equal(new[] { 15f, 5f }, new[] { tm.ALREREL_A1Schaltpunkt1TM, tm.ALREREL_A1Schaltpunkt2TM });
					Assert.Equal(AusgangsMode.SchalterHysterese, tm.ALREREL_A2AusgangsModeTM);
					Assert.Equal(Messgroesse.Massenstrom_kg_h, tm.ALREREL_A2MessgroesseTM);
					Assert.Equal(100f, tm.ALREREL_A2Schaltpunkt1TM);
					Assert.Equal(0x01, tm.ALREREL_DisplayModeTM);
				});
				// zurückgelesen wie gesendet
				Assert.Equal("Fenster", m.Element<ComboBox>("cboA1SchalterMode").Text);
				Assert.Equal("Öffner", m.Element<ComboBox>("cboA1SchalterTyp").Text);
				Assert.Equal(100m, Wert(m, "txtA2Schaltpunkt1"));

				// nichts mehr geändert: nur die Meldung "Konfiguration wurde nicht geändert"
				int anzahl = Meldungen(m).Length;
				Assert.Equal(new[] { "Konfiguration wurde nicht geändert" }, m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterSchreiben_Click")));
				Assert.Equal(anzahl, Meldungen(m).Length);
			}
		}

		[Fact]
		public void Senden_AnalogUndImpuls_TextSofortGespeichert()
		{
			Werkseinstellung();
			using (Maske m = new Maske(sim))
			{
				m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterLesen_Click"));
				// Ausgang 1: 0-10 V, Normvolumenstrom in m³/min; Ausgang 2: Impuls 0,5 s je 0,01 m³
				Waehle(m, "cboA1AusgangsSignal", 1);
				Waehle(m, "cboA1Messgroesse", 2);
				Waehle(m, "cboA1MBvonEinh", 1);
				Setze(m, "txtA1MBbis", 1.5m);
				Setze(m, "txtA2Impulslaenge", 0.5m);
				Setze(m, "txtA2Impulswert", 0.01m);
				// Sent through the menu handler instead of the button, with Yes to the
				// confirmation.
				m.Antworte(DialogResult.Yes, () => m.Klick("sendenToolStripHMTransmitter_Click"));

				m.Element<TextBox>("txtDBezeichnung").Text = "Halle 3";
				// The description is saved at once without another send, and the info list shows
				// it.
				m.Klick("btnDBeschreibungSpeichern_Click");
				Assert.Contains(m.Element<ListView>("lvAktuell").Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "Halle 3");

				Pruefe(tm =>
				{
					Assert.True(tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang1) && tm.B0xDD_AusgangRelaisKonfigAusgeben(AusgangsNummer.Ausgang2) && tm.B0x32_FreienTextAusgeben());
					Assert.Equal(AusgangsMode.AnalogSpannung, tm.ALREREL_A1AusgangsModeTM);
					Assert.Equal(Messgroesse.Volumenstrom_m3_min, tm.ALREREL_A1MessgroesseTM);
					// Signal index 1 gives 0..10 V; the flow range is 0..1.5 in m³/min.
					Assert.Equal(new[] { 0f, 1.5f, 0f, 10f }, new[] { tm.ALREREL_A1MessbereichVonTM, tm.ALREREL_A1MessbereichBisTM, tm.ALREREL_A1AnalogVonTM, tm.ALREREL_A1AnalogBisTM });
					Assert.Equal(AusgangsMode.Impuls, tm.ALREREL_A2AusgangsModeTM);
					Assert.Equal(new[] { 0.5f, 0.01f }, new[] { tm.ALREREL_A2ImpulsbreiteTM, tm.ALREREL_A2ImpulswertTM });
					Assert.Equal("Halle 3", tm.ALREREL_FreierTextTM);
				});
			}
		}
	}

	// Regeln, auf denen die Jobs ruhen: Grenzen je Einheitensystem, SI/US-Umrechnung, Eingaben außerhalb der Grenzen
	[Collection("Simulator")]
	public class AusgangsRegelnA : MaskeAmSimulator
	{
		public AusgangsRegelnA(SimulatorFixture sim) : base(sim) { }

		[Fact]
		public void Grenzen_Umrechnung_UndAbgelehnteEingaben()
		{
			Werkseinstellung();
			using (Maske m = new Maske(sim))
			{
				m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterLesen_Click"));
				NumericUpDown mbBis = m.Element<NumericUpDown>("txtA1MBbis"), sp1 = m.Element<NumericUpDown>("txtA1Schaltpunkt1"), abschalt = m.Element<NumericUpDown>("txtA1Abschaltwert");

				// SI: Schaltpunkte im Messbereich 0..20 m/s, Abschaltung ab 0,05 m/s
				Assert.Equal(new[] { 0m, 20m }, new[] { sp1.Minimum, sp1.Maximum });
				Assert.Equal("Messbereich 0.00 ... 20.00 m/s", m.Element<Label>("lblA1MbBereich").Text);
				Nahe(0.05, abschalt.Minimum);
				// NumericUpDown throws when Value exceeds Maximum, so 20 is a hard limit.
				Assert.Throws<ArgumentOutOfRangeException>(() => sp1.Value = 20.01m);

				// US: m/s -> ft/min (Faktor_SFPM 0,00508), beide Ausgänge, Grenzen mit; zurück auf SI
				m.Element<RadioButton>("rbtnA1US").PerformClick();
				Assert.True(m.Element<RadioButton>("rbtnA2US").Checked);
				Nahe(20 / 0.00508, mbBis.Value);
				Nahe(20 / 0.00508, sp1.Maximum);
				Nahe(0.2 / 0.00508, abschalt.Value);
				Nahe(0.001 * 35.314666721, Wert(m, "txtA2Impulswert"));
				Nahe(0.001 * 35.314666721, m.Element<NumericUpDown>("txtA2Impulswert").Minimum);
				// Back to SI restores 20 and 0.2, so the two conversions cancel within tolerance.
				m.Element<RadioButton>("rbtnA1SI").PerformClick();
				Nahe(20, mbBis.Value);
				Nahe(0.2, abschalt.Value);

				// Massenstrom: Volumenstrom × Normdichte der Luft (F002 1,293 kg/m³), 0..20 m/s bei DN 50 → 0..182,79 kg/h
				Waehle(m, "cboA1Messgroesse", 3);
				// Worked: DN 50 area π·0.025² ≈ 0.0019635 m², × 20 m/s × 3600 ≈ 141.37 m³/h, ×
				// 1.293 ≈ 182.79 kg/h.
				Assert.Equal("Messbereich 0.00 ... 182.79 kg/h", m.Element<Label>("lblA1MbBereich").Text);

				// Analogsignal: feste Bereiche gesperrt, benutzerdefiniert in den CFG-Grenzen (Strom 0..20 mA)
				ComboBox signal = m.Element<ComboBox>("cboA1AusgangsSignal");
				NumericUpDown abVon = m.Element<NumericUpDown>("txtA1ABvon"), abBis = m.Element<NumericUpDown>("txtA1ABbis");
				decimal[][] bereiche = { new[] { 0m, 5m }, new[] { 0m, 10m }, new[] { 4m, 20m }, new[] { 0m, 20m } };
				// Indices 0..3 are fixed signals that set the analog range themselves and lock the
				// upper field.
				for (int i = 0; i < 4; i++)
				{
					signal.SelectedIndex = i;
					Assert.Equal(bereiche[i], new[] { abVon.Value, abBis.Value });
					Assert.False(abBis.Enabled);
				}
				// Index 4 is the custom signal; unit index 1 gives the CFG current limits 0..20 mA
				// and unlocks the field.
				signal.SelectedIndex = 4;
				m.Element<ComboBox>("cboA1ABvonEinh").SelectedIndex = 1;
				Assert.True(abBis.Enabled);
				Assert.Equal(new[] { 0m, 20m }, new[] { abBis.Minimum, abBis.Maximum });
				// eingetippt: zu groß wird auf die Grenze gesetzt, leer wird verworfen
				Tippe(abBis, "25");
				Assert.Equal(20m, abBis.Value);
				abBis.Value = 12m;
				// Empty text leaves the earlier Value of 12 unchanged.
				Tippe(abBis, "");
				Assert.Equal(12m, abBis.Value);

				// Temperatur: keine Strömungsabschaltung
				Waehle(m, "cboA1Messgroesse", 0);
				Assert.False(m.Element<CheckBox>("chkMinimalStroemungsAbschaltungAktiv").Checked);
				Assert.False(m.Element<GroupBox>("gboA1MinimalStroemungsAbschaltung").Enabled);

				// Ausgang 2, Impuls: Breite 0,02..2 s, Wert ab 0,001 m³
				NumericUpDown breite = m.Element<NumericUpDown>("txtA2Impulslaenge");
				Assert.Equal(new[] { 0.02m, 2m }, new[] { breite.Minimum, breite.Maximum });
				Assert.Throws<ArgumentOutOfRangeException>(() => breite.Value = 2.5m);
				// 0.0005 lies below the 0.001 m³ minimum of the impulse value.
				Assert.Throws<ArgumentOutOfRangeException>(() => m.Element<NumericUpDown>("txtA2Impulswert").Value = 0.0005m);

				// Normvolumenstrom, Schaltpunkte 80 % / 20 %, an beiden Ausgängen: nach US und zurück dieselben Ströme
				// (m³/h → ACF/min → m³/min, l/min → GAL/min → l/min)
				Waehle(m, "cboA1AusgangsArt", 1);
				Waehle(m, "cboA2AusgangsArt", 0);
				// Tuple: unit index, full scale, expected unit after the round trip, factor into
				// that unit. E.g. 100 m³/h comes back as m³/min, giving 100/60 ≈ 1.667 with switch
				// points 1.333 and 0.333; 1000 l/min stays 1000, 800 and 200.
				foreach (var (einheit, wert, zurueck, faktor) in new[] { (0, 100m, "m³/min", 1 / 60.0), (2, 1000m, "l/min", 1.0) })
				{
					foreach (string a in new[] { "A1", "A2" })
					{
						Waehle(m, "cbo" + a + "Messgroesse", 2);
						Waehle(m, "cbo" + a + "MBvonEinh", einheit);
						Setze(m, "txt" + a + "MBbis", wert);
						Setze(m, "txt" + a + "Schaltpunkt1", wert * 0.8m);
						Setze(m, "txt" + a + "Schaltpunkt2", wert * 0.2m);
					}
					// US then SI on output 1 converts both outputs there and back; the values are
					// compared in the unit shown afterwards.
					m.Element<RadioButton>("rbtnA1US").PerformClick();
					m.Element<RadioButton>("rbtnA1SI").PerformClick();
					foreach (string a in new[] { "A1", "A2" })
					{
						Assert.Equal(zurueck, m.Element<ComboBox>("cbo" + a + "MBvonEinh").Text);
						Nahe((double)wert * faktor, Wert(m, "txt" + a + "MBbis"));
						Nahe((double)wert * 0.8 * faktor, Wert(m, "txt" + a + "Schaltpunkt1"));
						Nahe((double)wert * 0.2 * faktor, Wert(m, "txt" + a + "Schaltpunkt2"));
					}
				}
			}
		}
	}
}
