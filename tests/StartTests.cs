/*
 * Builds the main window the same way the program's entry point does, shows it and pumps messages
 * once so its Shown handling runs, then checks the tab pages and the title suffix.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalveVex.GUI;

namespace ZalveVex.Tests
{
	// Das Hauptfenster, wie Program.Main es erzeugt (unter Xvfb)
	[Collection("Simulator")]
	public class StartTests
	{
		[Fact]
		public void Hauptmaske_ZeigtAlleSeitenAusserFpp_UndKennzeichnetNichtFreigegebeneVersion()
		{
			Application.EnableVisualStyles();
			using (Hauptmaske maske = new Hauptmaske())
			{
				maske.Show();
				Application.DoEvents();     // Shown: StartParameterAuswerten ohne /FPP:

				// Find searches nested controls as well, and Single fails if the name matches no
				// control or more than one.
				TabControl tabs = (TabControl)maske.Controls.Find("tabControlALREREL", true).Single();
				Assert.Equal(new[] { "tabPageAusgang1", "tabPageAusgang2", "tabPageDisplay", "tabPageJustage", "tabPageMesswert",
					"tabPageEinstellungen", "tabPageDTransmitter", "tabPageBusKonfiguration" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
				Assert.EndsWith("{*** Attention! This is a not released testversion! ***}", maske.Text);
				maske.Close();
			}
		}
	}
}
