/*
 * Tests CfgDat, NormDat, ModellDat and OemDat against the shipped data files, which Daten locates.
 * Each reader is also tested against a path that was never created and against an encrypted file
 * whose header names another product. For those inputs each reader must report failure or return
 * the fallback values the test passes in. Verschluesselt builds encrypted files by running XmlTool
 * over XML text. FppTests reuses it to build packages for FPPtool.
 */
using System;
using System.IO;
using XMLcryp;
using Xunit;
using ZalveVex.XML;

namespace ZalveVex.Tests
{
	// Die Datendateien des Programms (ZalveVex/Daten): CfgDat, NormDat, ModellDat und OemDat geben die Werte
	// der mitgelieferten Dateien und ihre Ersatzwerte, wenn die Datei fehlt oder zu einem anderen Produkt gehört
	public class DatenTests
	{
		// Ordner der mitgelieferten Datendateien, vom Testprogramm aus gesucht
		internal static string Daten(string datei)
		{
			// Walks up from the test binary folder until a folder contains a "ZalveVex" directory;
			// if no ancestor has one, dir eventually becomes null and dir.FullName throws.
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(dir.FullName, "ZalveVex")))
			{
				dir = dir.Parent;
			}
			return Path.Combine(dir.FullName, "ZalveVex", "Daten", datei);
		}

		// Eine verschlüsselte Datei aus XML-Text, wie DatenErzeugen.csx sie macht
		internal static string Verschluesselt(string xml)
		{
			// Two temp files: the plain XML source and the encrypted target whose path is
			// returned; the Assert fails the calling test if the write fails.
			string quelle = Path.GetTempFileName();
			string ziel = Path.GetTempFileName();
			File.WriteAllText(quelle, xml);
			Assert.True(new XmlTool().SchreibeXmlDatei(quelle, ziel));
			return ziel;
		}

		/// <summary>
		/// A random GUID name in the temp folder that is never created, so every reader sees a
		/// missing file.
		/// </summary>
		private static readonly string Fehlt = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".dat");

		/// <summary>
		/// Holds an entry for each table the readers query, with keys the tests also use (type 20,
		/// medium 1, the same model), so only the header product can make the readers reject it.
		/// </summary>
		private static readonly string AnderesProdukt = Verschluesselt("<XmlDaten><kopfsatz><Produkt>ANDERES</Produkt></kopfsatz>"
			+ "<OEM><Feld>TitelHauptmaske</Feld><Wert>Fremd</Wert></OEM>"
			+ "<Limit_Prozess><Feld>NormDruck</Feld><Min>1</Min><Max>2</Max></Limit_Prozess>"
			+ "<Typ><KZ>20</KZ><Bezeichnung>Fremd</Bezeichnung></Typ>"
			+ "<NormDat><TypKZ>20</TypKZ><MedKZ>1</MedKZ><DNmin>1</DNmin><DNmax>500</DNmax><MBvon>1</MBvon><MBbis>2</MBbis><F01>3</F01></NormDat>"
			+ "<Produkt><Modell>EE776</Modell><Kalibration>20</Kalibration><DN_Freigabe>True</DN_Freigabe><DN_Min>1</DN_Min><DN_Max>2</DN_Max></Produkt></XmlDaten>");

		/// <summary>
		/// Datei must be set before InitCfgDatTabelle, which loads the table that the query methods
		/// read.
		/// </summary>
		private static CfgDat Cfg(string datei)
		{
			CfgDat cfg = new CfgDat();
			cfg.Datei = datei;
			cfg.InitCfgDatTabelle();
			return cfg;
		}

		[Fact]
		public void CfgDat_GibtDieWerteDerMitgeliefertenDatei()
		{
			CfgDat cfg = Cfg(Daten("CFG.dat"));
			double min, max;
			int dezMW, dezMB, version;
			bool freigabe;
			double wert;
			float faktor;

			// The trailing arguments are the fallbacks; with the shipped file the file values 16.1
			// and 250 are returned, so -1 never shows up.
			cfg.LimitProzessMinMax(CfgDat.CfgLimitProzess.Rohrnennweite, out min, out max, -1, -1);
			Assert.Equal(new[] { 16.1, 250 }, new[] { min, max });
			cfg.LimitAnalogMinMax(CfgDat.CfgLimitAnalog.Strom, out min, out max, -1, -1);
			Assert.Equal(new[] { 0.0, 20 }, new[] { min, max });
			cfg.IntervallMinMax(CfgDat.CfgIntervall.JustageWertHolen, out dezMW, out dezMB, -1, -1);
			Assert.Equal(new[] { 1, 10 }, new[] { dezMW, dezMB });
			cfg.Dezimalstellen(CfgDat.CfgDezimal.Normströmung, out dezMW, out dezMB, -1, -1);
			Assert.Equal(new[] { 2, 2 }, new[] { dezMW, dezMB });
			// DefaultHysterese takes a bool fallback and a number fallback; the file gives true
			// and 2 here.
			cfg.DefaultHysterese(CfgDat.CfgDefaultHysterese.FensterMode_A2, out freigabe, out wert, false, -1);
			Assert.True(freigabe);
			Assert.Equal(2, wert);
			cfg.Version(CfgDat.CfgVersion.V300, out version, -1);
			Assert.Equal(3, version);
			cfg.DruckTmOffset(CfgDat.CfgDruckTmOffset.OffsetSI, out faktor, -1);
			// Exact float comparison, so the stored value must parse to the same single-precision
			// value as 1.01325f.
			Assert.Equal(1.01325f, faktor);
		}

		[Fact]
		public void CfgDat_FehlendeOderFremdeDatei_GibtDieErsatzwerte()
		{
			foreach (string datei in new[] { Fehlt, AnderesProdukt })
			{
				double min, max;
				// The fallbacks -1 and -2 come back unchanged, which shows no row was taken from
				// either file.
				Cfg(datei).LimitProzessMinMax(CfgDat.CfgLimitProzess.NormDruck, out min, out max, -1, -2);
				Assert.Equal(new[] { -1.0, -2 }, new[] { min, max });
			}
		}

		[Fact]
		public void NormDat_GibtMessbereichNennweiteUndFaktorZuKennungUndNennweite()
		{
			NormDat normDat = new NormDat();
			normDat.Datei = Daten("NormDat.dat");

			// Arguments are type code "20", medium code 1 and nominal width 50; the matching row
			// yields flow 0..20, width 16.1..250 and factor 1, and the label text.
			Assert.True(normDat.InitNormDatListe("20", 1, 50f));
			Assert.Equal("0 ... 20 m/s", normDat.Bezeichnung);
			Assert.Equal(new[] { 0f, 20f, 16.1f, 250f, 1f }, new[] { normDat.NormstroemungMin, normDat.NormstroemungMax, normDat.DurchmesserMin, normDat.DurchmesserMax, normDat.Faktor });
		}

		[Fact]
		public void NormDat_OhnePassendenEintragOderDatei_GibtDieErsatzwerte()
		{
			foreach (string datei in new[] { Daten("NormDat.dat"), Fehlt, AnderesProdukt })
			{
				NormDat normDat = new NormDat();
				normDat.Datei = datei;
				normDat.NormstroemungMinDefault = -1f;
				normDat.NormstroemungMaxDefault = -2f;
				normDat.DurchmesserMinDefault = -3f;
				normDat.DurchmesserMaxDefault = -4f;

				// The shipped file gets type code "99", which matches no row; the missing and
				// foreign files get the valid code "20", so the failure comes from the file and
				// not the key. In each case the preset defaults are returned and Faktor is 1.
				Assert.False(normDat.InitNormDatListe(datei == Daten("NormDat.dat") ? "99" : "20", 1, 50f));
				Assert.Equal(new[] { -1f, -2f, -3f, -4f, 1f }, new[] { normDat.NormstroemungMin, normDat.NormstroemungMax, normDat.DurchmesserMin, normDat.DurchmesserMax, normDat.Faktor });
			}
		}

		[Fact]
		public void ModellDat_GibtDieNennweitenZumModell()
		{
			ModellDat modellDat = new ModellDat();
			modellDat.Datei = Daten("Modell.dat");
			modellDat.InitModellDatTabelle();
			bool freigabe;
			double min, max;

			// A known model and type code return true with the release flag and width range; an
			// unknown model returns false.
			Assert.True(modellDat.RohrnennweitenZuModell("EE776", "20", out freigabe, out min, out max));
			Assert.True(freigabe);
			Assert.Equal(new[] { 16.1, 250 }, new[] { min, max });
			Assert.False(modellDat.RohrnennweitenZuModell("EE999", "20", out freigabe, out min, out max));
		}

		[Fact]
		public void ModellDat_FehlendeOderFremdeDatei_FindetKeinModell()
		{
			foreach (string datei in new[] { Fehlt, AnderesProdukt })
			{
				ModellDat modellDat = new ModellDat();
				modellDat.Datei = datei;
				modellDat.InitModellDatTabelle();
				bool freigabe;
				double min, max;

				// The same known model that the shipped file resolves is not found in a missing or
				// foreign file.
				Assert.False(modellDat.RohrnennweitenZuModell("EE776", "20", out freigabe, out min, out max));
			}
		}

		[Fact]
		public void OemDat_GibtTitelLogosUndCopyrightDerMitgeliefertenDatei()
		{
			OemDat oemDat = new OemDat();
			oemDat.Datei = Daten("OEM.dat");

			Assert.True(oemDat.InitOemDatTabelle("Titel", "Copyright"));
			Assert.Equal("ALREREL - Konfigurator", oemDat.TitelHauptmaske);
			Assert.Equal("© Contoso Messtechnik GmbH", oemDat.CopyRight);
			Assert.Equal("", oemDat.LogoHauptmaske);
			Assert.Equal("", oemDat.LogoAbout);
		}

		[Fact]
		public void OemDat_FehlendeOderFremdeDatei_GibtDieUebergebenenErsatztexte()
		{
			foreach (string datei in new[] { Fehlt, AnderesProdukt })
			{
				OemDat oemDat = new OemDat();
				oemDat.Datei = datei;

				Assert.False(oemDat.InitOemDatTabelle("Titel", "Copyright"));
				Assert.Equal("Titel", oemDat.TitelHauptmaske);
				Assert.Equal("Copyright", oemDat.CopyRight);
				Assert.Equal("", oemDat.LogoHauptmaske);
				Assert.Equal("", oemDat.LogoAbout);
			}
		}
	}

	// F/P-Paket (ZalveVex.FPPtool.FPPtool): liest das Paket und sendet seine Werte zum Transmitter
	public class FppTests
	{
		/// <summary>
		/// Package with header, one info text for each language and one medium record with factors
		/// F001..F009; internal so other tests can use it.
		/// </summary>
		internal static readonly string Paket = DatenTests.Verschluesselt("<XmlDaten><kopfsatz><Produkt>ALREREL</Produkt><Version>1</Version></kopfsatz>"
			+ "<info><Sprache>de</Sprache><Text>Medium Stickstoff</Text></info><info><Sprache>en</Sprache><Text>Medium nitrogen</Text></info>"
			+ "<medium><AktivesMedium>1</AktivesMedium><ID>2</ID><ParameterVersion>3</ParameterVersion><Bezeichnung>Stickstoff</Bezeichnung>"
			+ "<F001>-1</F001><F002>1.2506</F002><F003>0.024</F003><F004>1.04</F004><F005>16.6</F005><F006>0.72</F006><F007>0</F007><F008>0</F008><F009>0</F009></medium></XmlDaten>");

		[Fact]
		public void Paket_WirdGelesenUndGibtDenInfotextDerSprache()
		{
			// The constructor already reads the package; FppDateiGelesen reports whether that
			// worked.
			FPPtool.FPPtool de = new FPPtool.FPPtool(Paket, "de", "COM1");
			Assert.True(de.FppDateiGelesen);
			Assert.Equal("Medium Stickstoff", de.FppInfotext());
			// The language argument selects which info entry FppInfotext returns.
			Assert.Equal("Medium nitrogen", new FPPtool.FPPtool(Paket, "en", "COM1").FppInfotext());
		}

		[Fact]
		public void FehlendesOderFremdesPaket_WirdNichtGelesen()
		{
			string fremd = DatenTests.Verschluesselt("<XmlDaten><kopfsatz><Produkt>ANDERES</Produkt></kopfsatz><info><Sprache>de</Sprache><Text>x</Text></info></XmlDaten>");
			// A GUID path without extension that does not exist, and a package whose header names
			// another product.
			foreach (string datei in new[] { Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), fremd })
			{
				FPPtool.FPPtool fpp = new FPPtool.FPPtool(datei, "de", "COM1");
				Assert.False(fpp.FppDateiGelesen);
				Assert.Equal("", fpp.FppInfotext());
			}
		}

		// ohne erreichbaren Transmitter (mit Transmitter: ProgrammJobs, Start mit /FPP:)
		[Fact]
		public void Bearbeitung_OhneTransmitter_MeldetFehler()
		{
			// The port argument is a nonexistent temp path, so no connection can be opened and
			// Bearbeitung returns false.
			Assert.False(new FPPtool.FPPtool(FppTests.Paket, "de", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).Bearbeitung());
		}
	}
}
