/*
 * Checks the medium library's read-only queries against the shipped data folder. The tests cover
 * listing media per calculation version and language, and reading the text, parameter version and
 * factors of one medium. They also compare those values with device values, and check the empty
 * results for unknown ids, a missing folder and a file of another product.
 */
using System;
using System.IO;
using System.Linq;
using Medium;
using Xunit;

namespace ZalveVex.Tests
{
	// Die Medium-Bibliothek (Medium.Medien): die mitgelieferten Medien in ZalveVex/Daten/Medien und ihre Ersatzwerte
	public class MedienTests
	{
		/// <summary>
		/// Builds a fresh instance per call, so a test that changes Ordner does not affect the
		/// others.
		/// </summary>
		private static Medien Bibliothek(string sprache)
		{
			Medien medien = new Medien();
			medien.Ordner = DatenTests.Daten("Medien");
			medien.Sprache = sprache;
			return medien;
		}

		[Fact]
		public void Medienliste_ListetDieMedienDerBerechnungsversionMitIdUndNameDerSprache()
		{
			// Each entry is the id padded to five digits, followed by the name in the chosen
			// language; calculation version 2 has no media.
			Assert.Equal(new[] { "00001Luft", "00002Stickstoff", "00003Argon" }, Bibliothek("GER").HoleMedienliste(1).ToArray());
			Assert.Equal(new[] { "00001Air", "00002Nitrogen", "00003Argon" }, Bibliothek("ENG").HoleMedienliste(1).ToArray());
			Assert.Empty(Bibliothek("GER").HoleMedienliste(2));
		}

		[Fact]
		public void Medium_GibtLangtextParameterversionUndFaktorenDerDatei()
		{
			Medien medien = Bibliothek("GER");
			float f1, f2, f3, f4, f5, f6, f7, f8, f9;

			Assert.Equal("Stickstoff N2", medien.HoleLangtextZuMedium(2));
			Assert.Equal(1, medien.HoleParameterVersion(2));
			// Reads a single factor by its key; Argon's F001 is -40, the value the job tests
			// expect on the device.
			Assert.Equal(-40f, medien.HoleWertZuMediumFaktor(3, "F001"));
			// Returns all nine factors through out parameters; unused ones are 0, and the call
			// returns true for a known id.
			Assert.True(medien.HoleWerteZuMediumFaktoren(2, out f1, out f2, out f3, out f4, out f5, out f6, out f7, out f8, out f9));
			Assert.Equal(new[] { -1f, 1.2506f, 0.024f, 1.04f, 16.6f, 0.72f, 0f, 0f, 0f }, new[] { f1, f2, f3, f4, f5, f6, f7, f8, f9 });
		}

		[Fact]
		public void Teste_VergleichtParameterversionUndFaktorenMitDemTransmitter()
		{
			Medien medien = Bibliothek("GER");

			// The version must match exactly, and every one of the nine factors counts: changing
			// only the last one makes the comparison false.
			Assert.True(medien.TesteParameterVersion(2, 1));
			Assert.False(medien.TesteParameterVersion(2, 2));
			Assert.True(medien.TesteFaktorenGleich(2, -1f, 1.2506f, 0.024f, 1.04f, 16.6f, 0.72f, 0f, 0f, 0f));
			Assert.False(medien.TesteFaktorenGleich(2, -1f, 1.2506f, 0.024f, 1.04f, 16.6f, 0.72f, 0f, 0f, 1f));
		}

		[Fact]
		public void UnbekanntesMediumOderFehlenderOrdner_GibtLeereWerte()
		{
			Medien medien = Bibliothek("GER");
			float f1, f2, f3, f4, f5, f6, f7, f8, f9;

			Assert.Equal("", medien.HoleLangtextZuMedium(99));
			Assert.Equal(0, medien.HoleParameterVersion(99));
			Assert.Equal(0f, medien.HoleWertZuMediumFaktor(99, "F001"));
			Assert.False(medien.HoleWerteZuMediumFaktoren(99, out f1, out f2, out f3, out f4, out f5, out f6, out f7, out f8, out f9));
			// For an unknown id the comparisons are false, even against the 0 values the getters
			// return.
			Assert.False(medien.TesteParameterVersion(99, 0));
			Assert.False(medien.TesteFaktorenGleich(99, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f));

			// A fresh path under the temp folder that does not exist.
			medien.Ordner = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Assert.Empty(medien.HoleMedienliste(1));
			Assert.Equal(0, medien.HoleParameterVersion(1));
		}

		[Fact]
		public void MediumEinesAnderenProdukts_WirdNichtGelesen()
		{
			string ordner = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(ordner);
			string quelle = Path.Combine(ordner, "fremd.xml");
			File.WriteAllText(quelle, "<Medium><kopfsatz><Produkt>ANDERES</Produkt></kopfsatz>"
				+ "<medium><ID>5</ID><Berechnung>1</Berechnung><ParameterVersion>1</ParameterVersion></medium>"
				+ "<name><Sprache>GER</Sprache><Text>Fremd</Text></name><faktor><F001>1</F001></faktor></Medium>");
			// MedTool turns the XML source into a .mdm file. Its header names another product, so
			// the library lists nothing and reports version 0 for id 5.
			Assert.True(new MedTool().SchreibeMedium(quelle, Path.Combine(ordner, "fremd.mdm")));

			Medien medien = new Medien();
			medien.Ordner = ordner;
			medien.Sprache = "GER";

			Assert.Empty(medien.HoleMedienliste(1));
			Assert.Equal(0, medien.HoleParameterVersion(5));
		}
	}
}
