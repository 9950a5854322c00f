/*
 * Drives the main window through Maske against the shared simulated transmitter, the way a user
 * would: it sets fields, clicks handlers and answers dialogs. Most job tests start from Gelesen,
 * which resets the simulator, reads it once and then asserts on what the window shows. After the
 * window is disposed, Pruefe runs a block on a transmitter object that queries the device, so a
 * test also confirms that the values reached the transmitter and not only the screen. Warte and
 * Justage keep the WinForms message loop running, so timers and modal dialogs can progress on the
 * test thread.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ALREREL;
using Xunit;

// Jobs Kundenjustage, Messwerte, Einstellungen, Drucktransmitter und Buskonfiguration, bedient über die Maske
// (MaskeFixture, Hilfen aus MaskeAmSimulator) am simulierten Transmitter (v = 5 m/s ±1 %, t = 21,5 °C ±0,2, p = 1,013 bar)
namespace ZalveVex.Tests
{
	/// <summary>
	/// xUnit runs every class of the "Simulator" collection one after another on the shared
	/// fixture, so tests that reset and write the one simulated device do not overlap.
	/// </summary>
	[Collection("Simulator")]
	public class TransmitterJobsB : MaskeAmSimulator
	{
		public TransmitterJobsB(SimulatorFixture sim) : base(sim) { }

		// Maske nach Werkseinstellung des Simulators, einmal gelesen
		Maske Gelesen()
		{
			// The reset comes before the window exists, so the read below loads the factory state
			// into a fresh form.
			Werkseinstellung();
			Maske m = new Maske(sim);
			// Reading may raise a modal dialog, and Antworte closes any such dialog with OK so
			// that Klick does not block.
			m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterLesen_Click"));
			return m;
		}

		static void Warte(int ms)
		{
			// Sleeps in 20 ms steps while pumping messages. A plain Thread.Sleep would block the
			// UI thread, and the WinForms timers that refresh live values would never tick during
			// the wait.
			DateTime ende = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < ende) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
		}

		// Bedient den modalen Dialog KundenJustage: Referenzwert eintragen, "Justage senden"
		static void Justage(Maske m, decimal referenz)
		{
			// The click below opens KundenJustage modally and does not return until the dialog
			// closes. The dialog is therefore filled from a timer whose ticks run inside the
			// dialog's message loop, polling every 300 ms until a visible instance exists.
			var timer = new Timer { Interval = 300 };
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.OfType<GUI.KundenJustage>().FirstOrDefault(x => x.Visible);
				if (f == null) return;
				// The timer stops before acting, so a later tick cannot fill and confirm the
				// dialog a second time.
				timer.Stop();
				// This relies on control order: the second NumericUpDown in Controls is the
				// reference value, so reordering the dialog's controls breaks this helper.
				f.Controls.OfType<NumericUpDown>().ElementAt(1).Value = referenz;     // Istwert, Referenzwert, ...
				((Button)f.AcceptButton).PerformClick();
			};
			timer.Start();
			// The finally disposes the timer even if the handler throws, so no stray tick answers
			// a later dialog.
			try { m.Klick("btnJJustageSpeichern_Click"); }
			finally { timer.Dispose(); }
		}

		/// <summary>
		/// Returns the second-column text of the lvAktuell row whose first column equals zeile;
		/// Single throws if that row is missing or appears twice.
		/// </summary>
		static string Info(Maske m, string zeile) => m.Element<ListView>("lvAktuell").Items.Cast<ListViewItem>().Single(i => i.Text == zeile).SubItems[1].Text;
		/// <summary>
		/// Cells of the table behind dgvMMesswert hold strings, which are parsed with the current
		/// culture. As the tests below use them, rows 0, 1, 2 and 4 are flow, volume, temperature
		/// and pressure, and columns 1, 2, 3 and 4 are current value, minimum, maximum and unit.
		/// </summary>
		static decimal Zelle(Maske m, int zeile, int spalte) => decimal.Parse((string)((System.Data.DataTable)m.Element<DataGridView>("dgvMMesswert").DataSource).Rows[zeile][spalte], CultureInfo.CurrentCulture);
		/// <summary>
		/// Both the TabControl and the page are found by name through Element, so each name must be
		/// unique in the form.
		/// </summary>
		static void Reiter(Maske m, string seite) => m.Element<TabControl>("tabControlALREREL").SelectedTab = m.Element<TabPage>(seite);

		[Fact]
		public void Kundenjustage_StroemungUndTemperatur_LiveWerte_Werkseinstellung()
		{
			using (Maske m = Gelesen())
			{
				// A short refresh interval, so each 1500 ms wait below spans a refresh of
				// txtJTMMesswert.
				Setze(m, "txtJIntervall", 1);
				m.Element<CheckBox>("chkJKundenJustage").Checked = true;
				Warte(1500);
				// Without any adjustment, the live value is the simulated flow.
				Assert.InRange(Wert(m, "txtJTMMesswert"), 4.9m, 5.1m);

				// Sending the reference 5.5 shifts the live flow to about 5.5 and sets the flow
				// adjustment date in the info list to today, in the short date format of the
				// current culture.
				Justage(m, 5.5m);
				Assert.Equal(DateTime.Today.ToShortDateString(), Info(m, "Datum kundenseitige Justage Strömung"));
				Warte(1500);
				Assert.InRange(Wert(m, "txtJTMMesswert"), 5.4m, 5.6m);

				// The second entry of cboJJustage switches the next adjustment to temperature,
				// whose live value then follows the reference of 24 within ±0.3.
				Waehle(m, "cboJJustage", 1);
				Justage(m, 24m);
				// The reference typed into the dialog also appears in txtJRefWert.
				Assert.Equal(24m, Wert(m, "txtJRefWert"));
				Warte(1500);
				Assert.InRange(Wert(m, "txtJTMMesswert"), 23.7m, 24.3m);
				m.Element<CheckBox>("chkJKundenJustage").Checked = false;

				// beide Justagen auf Werkseinstellung
				m.Element<CheckBox>("chkJKundenjustageTemperatur").Checked = true;
				// The two boxes choose which adjustments the factory reset undoes; with both
				// checked, both date rows become empty.
				m.Element<CheckBox>("chkJKundenjustageStroemung").Checked = true;
				m.Klick("btnJWerksJustageAktivieren_Click");
				Assert.Equal("", Info(m, "Datum kundenseitige Justage Strömung"));
				Assert.Equal("", Info(m, "Datum kundenseitige Justage Temperatur"));
			}
			// Runs after the window is gone: the device's norm data must again give the simulated
			// 21.5 °C and 5 m/s, which shows that both adjustments were undone in the transmitter
			// itself.
			Pruefe(tm =>
			{
				Assert.True(tm.B0x34_NormdatenBinaerAusgeben());
				Assert.InRange(tm.ALREREL_Temperatur, 21.2f, 21.8f);
				Assert.InRange(tm.ALREREL_Normstroemungsgeschwindigkeit, 4.9f, 5.1f);
			});
		}

		[Fact]
		public void Messwerte_EinmalUndAutomatisch_MinMaxUndZaehlerRuecksetzen_Messrate()
		{
			using (Maske m = Gelesen())
			{
				// One manual read fills the table. Pressure is compared exactly because the
				// simulator gives it no tolerance, while flow and temperature are compared within
				// ranges.
				m.Klick("btnMWerteHolen_Click");
				Assert.InRange(Zelle(m, 0, 1), 4.9m, 5.1m);
				Assert.InRange(Zelle(m, 2, 1), 21.2m, 21.8m);
				Assert.Equal(1.013m, Zelle(m, 4, 1));
				Assert.Equal(new[] { "m/s", "m³/h", "°C", "kg/h", "bar" }, Enumerable.Range(0, 5).Select(z => ((System.Data.DataTable)m.Element<DataGridView>("dgvMMesswert").DataSource).Rows[z][4]));

				// Min/Max nur für die angehakte Zeile Strömung
				decimal spanne = Zelle(m, 0, 3) - Zelle(m, 0, 2), volMin = Zelle(m, 1, 2), volMax = Zelle(m, 1, 3);
				// Only the first item, flow, is checked. After the reset the checks are cleared,
				// the flow span is strictly smaller, and the volume row keeps its old minimum and
				// maximum.
				m.Element<CheckedListBox>("lboMMinMaxReset").SetItemChecked(0, true);
				m.Klick("btnMMinMaxReset_Click");
				Assert.Empty(m.Element<CheckedListBox>("lboMMinMaxReset").CheckedItems);
				Assert.True(Zelle(m, 0, 3) - Zelle(m, 0, 2) < spanne);
				Assert.Equal(new[] { volMin, volMax }, new[] { Zelle(m, 1, 2), Zelle(m, 1, 3) });

				decimal zaehler = Wert(m, "txtMNormverbrauch");
				// Antworte returns one text per dialog, so Single asserts that exactly one
				// confirmation appeared; Yes accepts it.
				Assert.Single(m.Antworte(DialogResult.Yes, () => m.Klick("btnMNormverbrauchReset_Click")));     // Rückfrage
				Assert.True(Wert(m, "txtMNormverbrauch") < zaehler / 10);

				// automatisch alle txtMIntervall Sekunden
				((System.Data.DataTable)m.Element<DataGridView>("dgvMMesswert").DataSource).Rows[2][1] = "0";
				m.Element<CheckBox>("chkMAutoabfrage").Checked = true;
				// While automatic query is on, the manual button stays disabled; unchecking the
				// box re-enables it.
				Assert.False(m.Element<Button>("btnMWerteHolen").Enabled);
				Setze(m, "txtMIntervall", 6);
				// The interval field is in seconds and becomes timer milliseconds: 6 gives 6000.
				Assert.Equal(6000, m.Feld<Timer>("timerMesswertHolen").Interval);
				// Waits one 6 s period plus a 500 ms margin, with messages pumped so the timer can
				// fire.
				Warte(6500);
				Assert.InRange(Zelle(m, 2, 1), 21.2m, 21.8m);
				m.Element<CheckBox>("chkMAutoabfrage").Checked = false;
				Assert.True(m.Element<Button>("btnMWerteHolen").Enabled);

				Setze(m, "txtMMessrate", 4);
				// The send is confirmed through a dialog answered with OK; the field keeps 4, and
				// the device reads back 4 below.
				m.Antworte(DialogResult.OK, () => m.Klick("btnMMessrateSenden_Click"));
				Assert.Equal(4m, Wert(m, "txtMMessrate"));
			}
			Pruefe(tm => { Assert.True(tm.B0xD5_MessrateAusgeben(Geraet.EE77x)); Assert.Equal(4, tm.ALREREL_MessrateTM); });
		}

		[Fact]
		public void Einstellungen_Medium_Prozessdruck_Nennweite_Normbedingungen_Werkseinstellung()
		{
			using (Maske m = Gelesen())
			{
				// The norm-condition box stays disabled while the norm conditions are at factory
				// values. The changes below enable it, and the factory reset disables it again.
				Assert.False(m.Element<CheckBox>("chkENormbedingungen").Enabled);
				Setze(m, "txtEProzessdruck", 2.5m);
				m.Klick("btnEDruckSpeichern_Click");
				// The info list shows process pressure with three decimals, so 2.5 becomes "2.500
				// bar".
				Assert.Equal("2.500 bar", Info(m, "Prozessdruck"));
				Setze(m, "txtENormbedingungDruck", 1000m);
				m.Klick("btnENormDruckSpeichern_Click");
				Setze(m, "txtENormbedingungTemperatur", 15m);
				m.Klick("btnENormTemperaturSpeichern_Click");
				// Both norm values share one info row, temperature first and pressure in mbar.
				Assert.Equal("15 °C, 1000 mbar", Info(m, "Normbedingungen"));
				Setze(m, "txtERohrnennweite", 80m);
				m.Antworte(DialogResult.OK, () => m.Klick("btnERohrnennweite_Click"));
				Assert.Equal("80.0 mm", Info(m, "Rohrweite"));
				// Checked while the window is still open and before the factory reset below; the
				// pressure is compared to 4 decimal places.
				Pruefe(tm =>
				{
					Assert.True(tm.B0x6E_EEPROMDatenAusgeben(Eeprom.LuftdruckKunde) && tm.B0x6E_EEPROMDatenAusgeben(Eeprom.RohrnennweiteKunde));
					Assert.Equal(2.5f, tm.EE97_LuftdruckKundeTM, 4);
					Assert.Equal(80f, tm.EE97_RohrnennweiteKundeTM);
				});

				// Werkseinstellung der drei Gruppen über ihre Haken
				foreach (string chk in new[] { "chkEProzessdruck", "chkERohrnennweite", "chkENormbedingungen" })
				{
					// Each group's box must have been enabled by the change above, and chk names
					// the box that failed.
					Assert.True(m.Element<CheckBox>(chk).Enabled, chk);
					m.Element<CheckBox>(chk).Checked = true;
				}
				m.Antworte(DialogResult.OK, () => m.Klick("btnEWerksJustageAktivieren_Click"));
				// The factory values after the reset are 1.013 bar, 50.0 mm, and 0 °C at 1013.25
				// mbar.
				Assert.Equal("1.013 bar", Info(m, "Prozessdruck"));
				Assert.Equal("50.0 mm", Info(m, "Rohrweite"));
				Assert.Equal("0 °C, 1013.25 mbar", Info(m, "Normbedingungen"));
				Assert.False(m.Element<CheckBox>("chkENormbedingungen").Enabled);

				// Wahlmedium Argon aus der Bibliothek, mit seinen Faktoren gesendet
				Reiter(m, "tabPageEinstellungen");
				m.Element<RadioButton>("rbtnEMedium2").PerformClick();
				ComboBox medien = m.Element<ComboBox>("cboEMedien");
				// FindString matches the start of an entry, so the first item beginning with "03:"
				// is chosen; if none matched, it would return -1 and clear the selection.
				medien.SelectedIndex = medien.FindString("03:");
				// Choosing a library medium sets the release box.
				Assert.True(m.Element<CheckBox>("chkEMediumFreigabe").Checked);
				m.Antworte(DialogResult.Yes, () => m.Klick("btnTransmitterSchreiben_Click"));
				Assert.Contains(Meldungen(m), z => z.EndsWith("Wahl des aktiven Mediums: Wert alt: Luft Wert neu: Argon"));

				// Werkseinstellung der Nennweite bei US-Einheiten im Dialog: der Werkswert (mm) geht unverändert zum Transmitter
				Setze(m, "txtERohrnennweite", 80m);
				m.Antworte(DialogResult.OK, () => m.Klick("btnERohrnennweite_Click"));
				m.Element<RadioButton>("rbtnA1US").PerformClick();
				m.Element<CheckBox>("chkERohrnennweite").Checked = true;
				m.Antworte(DialogResult.OK, () => m.Klick("btnEWerksJustageAktivieren_Click"));
				Assert.DoesNotContain(Meldungen(m), z => z.Contains("Rohrweite wurde nicht gesendet"));
			}
			Pruefe(tm =>
			{
				// The device must hold the choice medium as index 1, with library id 3 and the
				// Argon factors from the library.
				Assert.True(tm.B0x6E_EEPROMDatenAusgeben(Eeprom.AktivesMedium) && tm.B0x9F_MediumParameterAusgeben(true));
				Assert.Equal(1, tm.ALREREL_AktivesMediumTM);
				Assert.Equal(3, tm.ALREREL_MediumIdTM);
				Assert.Equal(new[] { -40f, 1.784f, 0.0163f }, new[] { tm.ALREREL_MediumF001TM, tm.ALREREL_MediumF002TM, tm.ALREREL_MediumF003TM });
			});
		}

		[Fact]
		public void Drucktransmitter_RelativMitOffset_Bereich_Ausgang()
		{
			using (Maske m = Gelesen())
			{
				// Entry 1 of the type list makes it a relative transmitter, as the info row shows
				// after rereading.
				Waehle(m, "cboEDTTransmitterTyp", 1);
				Setze(m, "txtEDTMBbis", 10m);
				// Setting the range leaves the output signal at 4 - 20 mA, which the device reads
				// back as 4 and 20.
				Assert.Equal("4 - 20 mA", m.Element<ComboBox>("cboEDTAusgangsSignal").Text);
				m.Antworte(DialogResult.Yes, () => m.Klick("btnTransmitterSchreiben_Click"));
				// A fresh read, so that the info list reflects what the device now holds.
				m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterLesen_Click"));
				Assert.Equal("Relativ", Info(m, "Drucktransmitter"));
				m.Klick("btnMWerteHolen_Click");
				Assert.Equal(1.013m + 1.013m, Zelle(m, 4, 1));    // relativer Druck + Offset (Umgebungsdruck)
			}
			Pruefe(tm =>
			{
				Assert.True(tm.B0xDD_DrucktransmitterBereichAusgeben(AusgangsNummer.Eingang1) && tm.B0x67_DatenAusgeben(new[] { Messgroesse.Druckoffset }));
				// Expects a range of 0 to 10, analog 4 to 20 mA, and an offset of 1.01325 stored
				// in the device.
				Assert.Equal(new[] { 0f, 10f, 4f, 20f, 1.01325f }, new[] { tm.ALREREL_DruckbereichVonTM, tm.ALREREL_DruckbereichBisTM, tm.ALREREL_DruckAnalogVonTM, tm.ALREREL_DruckAnalogBisTM, tm.ALREREL_DruckoffsetTM });
			});
		}

		[Fact]
		public void Buskonfiguration_Protokoll_Baudrate_Paritaet_Stopbits_Adresse()
		{
			using (Maske m = Gelesen())
			{
				// A factory-set simulator reports Modbus.
				Assert.Equal("Modbus", m.Element<Label>("lblBCBusprotokollType").Text);
				// SelectedItem matches items by Equals, so baud rate and stop bits must be present
				// as int values, and parity as a string, for these lines to select anything.
				m.Element<ComboBox>("cboBCBaudrate").SelectedItem = 19200;
				m.Element<ComboBox>("cboBCParitaet").SelectedItem = "Even";
				m.Element<ComboBox>("cboBCStopBit").SelectedItem = 2;
				Setze(m, "txtBCNetzwerkadresse", 17);
				m.Antworte(DialogResult.Yes, () => m.Klick("btnTransmitterSchreiben_Click"));
			}
			Pruefe(tm =>
			{
				// Both reads must succeed before the four values are compared.
				Assert.True(tm.B0xE3_KommunikationsparameterAusgeben() && tm.B0x51_NetzwerkadresseAusgeben());
				Assert.Equal(Baudrate.Baud19200, tm.ALREREL_BaudrateTM);
				Assert.Equal(Parity.Even, tm.ALREREL_ParitaetTM);
				Assert.Equal(Stopbits.TWO, tm.ALREREL_StopbitsTM);
				Assert.Equal(17, tm.ALREREL_NetzwerkAdresseTM);
			});
		}
	}

	// Regeln und Fehlerwege der Jobs
	[Collection("Simulator")]
	public class TransmitterRegelnB : MaskeAmSimulator
	{
		public TransmitterRegelnB(SimulatorFixture sim) : base(sim) { }

		[Fact]
		public void MediumKorrektur_WahlmediumRechnetMessbereichUm_undZurueck()
		{
			Werkseinstellung();
			using (Maske m = new Maske(sim))
			{
				m.Antworte(DialogResult.OK, () => m.Klick("btnTransmitterLesen_Click"));
				m.Element<TabControl>("tabControlALREREL").SelectedTab = m.Element<TabPage>("tabPageEinstellungen");
				// Selects the third measured quantity with a range end of 50, which is the value
				// the medium switch recalculates.
				Waehle(m, "cboA1Messgroesse", 2);
				Setze(m, "txtA1MBbis", 50m);
				ComboBox medien = m.Element<ComboBox>("cboEMedien");
				// Clearing the library selection makes the switch to a choice medium warn and
				// leave the range unchanged.
				medien.SelectedIndex = -1;
				Assert.NotEmpty(m.Antworte(DialogResult.OK, () => m.Element<RadioButton>("rbtnEMedium2").PerformClick()));  // Warnung: kein Wahlmedium gewählt
				Assert.Equal(50m, Wert(m, "txtA1MBbis"));
				// Picking Argon rescales the range end with 1 − F002/100 of both media: 50 /
				// 0.98707 × 0.98216 ≈ 49.75.
				medien.SelectedIndex = medien.FindString("03:");     // Argon
				Nahe(50 / (1 - 0.01293) * (1 - 0.01784), Wert(m, "txtA1MBbis"));   // Faktor 1 − F002/100: Luft 1,293, Argon 1,784
				// Switching back to the first medium returns the range exactly to 50.
				m.Element<RadioButton>("rbtnEMedium1").PerformClick();
				Assert.Equal(50m, Wert(m, "txtA1MBbis"));
			}
		}

		[Fact]
		public void TransmitterAntwortetNicht_MeldungUndStatusliste()
		{
			using (Maske m = new Maske(sim))
			{
				// A port with no device behind it, so the read fails.
				m.Tm.ComPort = "/dev/kein-transmitter";
				// Exactly one dialog appears; Substring(11) skips the "[hh:mm:ss] " stamp of the
				// status line.
				string[] texte = m.Antworte(DialogResult.OK, () => m.Klick("btnMWerteHolen_Click"));
				Assert.Single(texte);
				Assert.StartsWith("Konfiguration vom Transmitter erhalten;", m.LetzteMeldung.Substring(11));

				// Enabling live adjustment without a device shows a dialog, after which the box is
				// unchecked again and its timer stays off.
				m.Antworte(DialogResult.OK, () => m.Element<CheckBox>("chkJKundenJustage").Checked = true);
				Assert.False(m.Element<CheckBox>("chkJKundenJustage").Checked);
				Assert.False(m.Feld<Timer>("timerKundenJustage").Enabled);
			}
		}
	}
}
