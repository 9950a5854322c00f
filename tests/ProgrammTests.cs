/*
 * Tests jobs of the program itself through the main window, triggering menu entries through their
 * private ToolStripMenuItem fields. Some tests change process-wide state, such as the command line
 * through the Mono runtime, the UI culture or the saved configuration; where they set the command
 * line or culture, they restore it in finally. The F/P package tests start the window with a /FPP:
 * argument and check whether it selects or drops the package page.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ALREREL;
using Xunit;
using ZalveVex.GUI;

// Jobs des Programms selbst: Optionen, Über, Statusliste, Fensterposition, Beenden und das F/P-Paket (Start mit /FPP:)
namespace ZalveVex.Tests
{
	[Collection("Simulator")]
	public class ProgrammJobs : MaskeAmSimulator
	{
		public ProgrammJobs(SimulatorFixture sim) : base(sim) { }

		// Die Befehlszeile des Prozesses, die Environment.GetCommandLineArgs dem Programm gibt (Mono-Laufzeit)
		[DllImport("__Internal")]
		static extern int mono_runtime_set_main_args(int argc, string[] argv);

		/// <summary>
		/// Replaces the arguments with the program path and one argument while job runs, and
		/// restores them even if it throws. The tests build their window inside job, so its
		/// constructor sees the argument.
		/// </summary>
		static void MitBefehlszeile(string argument, Action job)
		{
			string[] alt = Environment.GetCommandLineArgs();
			mono_runtime_set_main_args(2, new[] { alt[0], argument });
			try { job(); }
			finally { mono_runtime_set_main_args(alt.Length, alt); }
		}

		/// <summary>
		/// Menu items are private fields of the form, and PerformClick raises their Click event.
		/// </summary>
		static void Menue(Maske m, string eintrag) => m.Feld<ToolStripMenuItem>(eintrag).PerformClick();

		[Fact]
		public void Optionen_PortGiltSofortUndBleibtGespeichert()
		{
			using (Maske m = new Maske(sim))
			{
				// Breaks the port first, so the read below succeeds only if the options dialog
				// applied the new port.
				m.Tm.ComPort = "/dev/kein-transmitter";
				// The eingabe callback sets the port on the Optionen dialog before OK closes it.
				m.Antworte(DialogResult.OK, () => Menue(m, "optionenToolStripHMExtras"), f => ((Optionen)f).ComPort = sim.Port);

				Assert.Equal("Port: " + sim.Port, m.Feld<ToolStripStatusLabel>("toolStripStatusLabelPort").Text);
				// A new Settings instance reads the stored value, which shows that the port was
				// saved.
				Assert.Equal(sim.Port, new Properties.Settings().COM_Port);     // beim nächsten Start
				// No dialog appears during the read, and the serial number comes from the
				// simulator.
				Assert.Empty(m.Antworte(DialogResult.OK, () => Menue(m, "lesenToolStripHMTransmitter")));
				Assert.Equal("19051600123401", m.Tm.ALREREL_Seriennummer);
			}
		}

		[Fact]
		public void Ueber_ZeigtProgrammVersionCopyrightUndLogo()
		{
			using (Maske m = new Maske(sim))
			{
				PictureBox logo = null;
				// The callback grabs the dialog's only PictureBox. Since this dialog is not a
				// MessageBox, its text is the space-joined text of its controls, and the leading
				// space comes from a control with empty text.
				string[] texte = m.Antworte(DialogResult.OK, () => Menue(m, "infoÜberToolStripHMInfo"), f => logo = f.Controls.OfType<PictureBox>().Single());
				Assert.Equal(new[] { " ALREREL - Konfigurator V1.00.000 © Contoso Messtechnik GmbH OK" }, texte);
				Assert.NotNull(logo.Image);
			}
		}

		[Fact]
		public void Statusliste_DoppelklickZeigtMeldung_LoeschenNachRueckfrage()
		{
			using (Maske m = new Maske(sim))
			{
				Menue(m, "lesenToolStripHMTransmitter");
				ListBox liste = m.Element<ListBox>("lboStatusmeldungen");
				// Status lines are "[hh:mm:ss] " followed by parts separated by ';'.
				Assert.Matches(@"^\[\d\d:\d\d:\d\d\] Konfiguration vom Transmitter erhalten;Konfiguration vom Transmitter lesen$", m.LetzteMeldung);

				liste.SelectedIndex = 0;
				string[] texte = m.Antworte(DialogResult.OK, () => m.Klick("lboStatusmeldungen_DoubleClick"));
				// The double click shows the 11-character stamp, followed by each part on its own
				// line.
				Assert.Equal(new[] { m.LetzteMeldung.Substring(0, 11) + "\nKonfiguration vom Transmitter erhalten\nKonfiguration vom Transmitter lesen" }, texte);

				// Answering No keeps the single line, while Yes clears the list.
				Assert.Equal(new[] { "Statusmeldungen löschen?" }, m.Antworte(DialogResult.No, () => Menue(m, "statusmeldungToolStripHMDatei")));
				Assert.Single(liste.Items);
				m.Antworte(DialogResult.Yes, () => Menue(m, "statusmeldungToolStripHMDatei"));
				Assert.Empty(liste.Items);
			}
		}

		[Fact]
		public void Beenden_SpeichertFensterpositionUndTeilung_NaechsterStartStelltSieHer()
		{
			// Without the saved file, the first window starts from default placement.
			File.Delete(Path.Combine(Application.CommonAppDataPath, "config.xml"));     // Konfiguration(true): für alle Benutzer
			Rectangle lage = new Rectangle(40, 30, 1010, 730);
			using (Maske m = new Maske(sim))
			{
				m.Form.Bounds = lage;
				m.Element<SplitContainer>("splitContainer1").SplitterDistance = 333;
				// Beenden closes and disposes the form, saving bounds and splitter position; the
				// second window must restore both.
				Menue(m, "beendenToolStripHMDatei");
				Assert.True(m.Form.IsDisposed);
			}
			using (Maske m = new Maske(sim))
			{
				Assert.Equal(lage, m.Form.Bounds);
				Assert.Equal(333, m.Element<SplitContainer>("splitContainer1").SplitterDistance);
			}
		}

		[Fact]
		public void FppPaket_SeiteZeigtPaket_LesenGibtUpdateFrei_FalschesPasswortAbgelehnt_BearbeitungSchreibt()
		{
			Werkseinstellung();
			string paket = DatenTests.Daten("Beispiel.fpp");
			CultureInfo kultur = Thread.CurrentThread.CurrentUICulture;
			// The asserted texts are German, so the UI culture is set to de-DE and restored in
			// finally.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
			try
			{
				MitBefehlszeile("/FPP:" + paket, () =>
				{
					using (Maske m = new Maske(sim))
					{
						// With /FPP:, the package page is selected and the path is split into
						// folder and file name.
						Assert.Equal("tabPageFPP", m.Element<TabControl>("tabControlALREREL").SelectedTab.Name);
						Assert.Equal(Path.GetDirectoryName(paket), m.Element<TextBox>("txtFppPfad").Text);
						Assert.Equal("Beispiel.fpp", m.Element<TextBox>("txtFppDatei").Text);
						Assert.Equal("Medium Stickstoff N2 für die Berechnungs-Version 1", m.Element<TextBox>("txtFppBezeichnung").Text);
						Button update = m.Element<Button>("btnFppUpdate");
						// Update stays disabled until the transmitter has been read.
						Assert.False(update.Enabled);

						m.Antworte(DialogResult.OK, () => m.Element<Button>("btnFppTmLesen").PerformClick());
						Assert.Equal("19051600123401", m.Tm.ALREREL_Seriennummer);
						Assert.True(update.Enabled);
						Assert.Equal("Um fortzufahren, geben Sie bitte das F/P-Paket - Update - Passwort ein", m.Element<TextBox>("txtFppSchritt2").Text);

						m.Element<TextBox>("txtFppSchritt2Passwort").Text = "falsch";
						// A wrong password yields a single message dialog.
						Assert.Equal(new[] { "Das F/P-Paket-Update-Passwort stimmt nicht überein" }, m.Antworte(DialogResult.OK, () => update.PerformClick()));

						// hinter der Passwortprüfung: das Update selbst
						Assert.True(m.Feld<FPPtool.FPPtool>("_fpp").Bearbeitung());
						Pruefe(tm =>
						{
							// HoleFehlerFormatiert supplies the failure message. The device must
							// then hold the package's nitrogen medium as the active choice medium,
							// with the first three factors the library lists for medium 2.
							Assert.True(tm.B0x9F_MediumParameterAusgeben(true) && tm.B0x6E_EEPROMDatenAusgeben(Eeprom.AktivesMedium), tm.HoleFehlerFormatiert);
							Assert.Equal("Stickstoff", tm.ALREREL_MediumBezeichnungTM);
							Assert.Equal(new[] { -1f, 1.2506f, 0.024f }, new[] { tm.ALREREL_MediumF001TM, tm.ALREREL_MediumF002TM, tm.ALREREL_MediumF003TM });
							Assert.Equal(1, tm.ALREREL_AktivesMediumTM);
						});
					}
				});
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = kultur;
			}
		}

		[Fact]
		public void FppPaket_DateiIstKeinPaket_SeiteEntfernt()
		{
			// A plain XML source is not a package, so the page is removed and the first output
			// page is selected instead.
			MitBefehlszeile("/FPP:" + DatenTests.Daten("Beispiel.xml"), () =>     // die unverschlüsselte Quelle
			{
				using (Maske m = new Maske(sim))
				{
					TabControl tabs = m.Element<TabControl>("tabControlALREREL");
					Assert.DoesNotContain("tabPageFPP", tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
					Assert.Equal("tabPageAusgang1", tabs.SelectedTab.Name);
				}
			});
		}
	}
}
