/*
 * Round-trip tests for the two file tools. Each test writes plain XML to a temp file through
 * Quelle, and XmlTool or MedTool writes it encrypted to a second temp file. A fresh or reused
 * instance then reads that file back, and the test checks single table cells. A plain-text file
 * must be refused by both readers.
 */
using System.Data;
using System.IO;
using System.Linq;
using Medium;
using XMLcryp;
using Xunit;

namespace ZalveVex.Tests
{
	// Die Dateiaufgaben der Bibliothek: verschlüsselt schreiben, wieder lesen, fremde Dateien ablehnen
	public class DateiTests
	{
		/// <summary>
		/// Returns the path of a new temp file that holds the given XML text, used as the source
		/// for the write methods.
		/// </summary>
		private static string Quelle(string xml)
		{
			string pfad = Path.GetTempFileName();
			File.WriteAllText(pfad, xml);
			return pfad;
		}

		[Fact]
		public void XmlTool_SchreibtVerschluesseltUndLiestZurueck()
		{
			string quelle = Quelle("<XmlDaten><kopfsatz><Produkt>ALREREL</Produkt><Version>1</Version></kopfsatz></XmlDaten>");
			string ziel = Path.GetTempFileName();

			Assert.True(new XmlTool().SchreibeXmlDatei(quelle, ziel));
			// The product string must not appear as plain text in the target, so the output is not
			// a plain copy of the source.
			Assert.DoesNotContain("ALREREL", File.ReadAllText(ziel));

			XmlTool tool = new XmlTool();
			Assert.True(tool.LeseXmlDatei(ziel));
			// Cell values come back as strings, which is why the expected value is a string and
			// not a number.
			Assert.Equal("ALREREL", tool.KopfTabelle().Rows[0]["Produkt"]);

			// dieselbe Instanz schreibt nach dem Lesen nur die neue Quelle
			Assert.True(tool.SchreibeXmlDatei(Quelle("<XmlDaten><kopfsatz><Produkt>ALREREL</Produkt><Version>2</Version></kopfsatz></XmlDaten>"), ziel));
			Assert.True(tool.LeseXmlDatei(ziel));
			// Comparing the whole column to a single "2" checks that no row from the first read
			// (Version 1) is left in the reused instance.
			Assert.Equal(new object[] { "2" }, tool.KopfTabelle().Rows.Cast<DataRow>().Select(r => r["Version"]));
		}

		[Fact]
		public void MedTool_SchreibtMediumUndLiestZurueck()
		{
			string quelle = Quelle("<Medium><kopfsatz><Produkt>ALREREL</Produkt></kopfsatz><medium><ID>2</ID></medium>"
				+ "<faktor><ID>2</ID><F001>1.5</F001></faktor></Medium>");
			string ziel = Path.GetTempFileName();

			Assert.True(new MedTool().SchreibeMedium(quelle, ziel));

			MedTool tool = new MedTool();
			Assert.True(tool.LeseMedium(ziel));
			Assert.Equal("2", tool.MediumTabelle().Rows[0]["ID"]);
			Assert.Equal("1.5", tool.FaktorTabelle().Rows[0]["F001"]);

			// dieselbe Instanz schreibt nach dem Lesen nur das neue Medium
			Assert.True(tool.SchreibeMedium(Quelle("<Medium><kopfsatz><Produkt>ALREREL</Produkt></kopfsatz><medium><ID>3</ID></medium></Medium>"), ziel));
			Assert.True(tool.LeseMedium(ziel));
			// A leftover row with ID 2 from the first read would make this sequence two items
			// long.
			Assert.Equal(new object[] { "3" }, tool.MediumTabelle().Rows.Cast<DataRow>().Select(r => r["ID"]));
		}

		[Fact]
		public void UnverschluesselteDatei_WirdAbgelehnt()
		{
			string klartext = Quelle("<XmlDaten><kopfsatz><Produkt>ALREREL</Produkt></kopfsatz></XmlDaten>");

			// Both readers get the same unencrypted file, and each must return false rather than
			// parse it.
			Assert.False(new XmlTool().LeseXmlDatei(klartext));
			Assert.False(new MedTool().LeseMedium(klartext));
		}
	}
}
