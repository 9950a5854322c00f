/*
 * Reads a norm data XML file and derives a designation, a flow measuring range, the diameter band
 * containing a given diameter, and a factor, all for a type code, medium code and diameter. The
 * caller sets Datei and the default properties, then calls InitNormDatListe, which reloads the
 * file and runs four lookups that fill the read-only properties. Each lookup first writes its
 * default, then overwrites it from the first matching row and logs the outcome through Trace.
 * Standard pressure and temperature limits are never read from the file; they are copied from
 * their defaults on each initialisation.
 */
#region Using Directives
using System;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Data;
using System.Diagnostics;

using XMLcryp;
#endregion

namespace ZalveVex.XML
{
  class NormDat
  {
    public string Datei
    {
      get { return _Datei; }
      set
      {
        _Datei = Path.GetFullPath(value);
        _Datei = _Datei.Replace("\\bin\\Debug\\", "\\");
        _Datei = _Datei.Replace("\\bin\\Release\\", "\\");
      }
    }

    /// <summary>
    /// Type code matched against Typ.KZ and NormDat.TypKZ; InitNormDatListe overwrites it.
    /// </summary>
    public string TypKZ
    {
      get { return _TypKZ; }
      set { _TypKZ = value; }
    }

    /// <summary>
    /// Medium code. Only HoleFaktor filters on it.
    /// </summary>
    public int MediumKZ
    {
      get { return _MedKZ; }
      set { _MedKZ = value; }
    }

    /// <summary>
    /// This and the other Default properties are copied at the moment InitNormDatListe runs, so
    /// they must be set before that call to take effect.
    /// </summary>
    public float NormstroemungMinDefault
    {
      get { return _NormstroemungMinDefault; }
      set { _NormstroemungMinDefault = value; }
    }

    public float NormstroemungMaxDefault
    {
      get { return _NormstroemungMaxDefault; }
      set { _NormstroemungMaxDefault = value; }
    }

    public float DurchmesserMinDefault
    {
      get { return _DurchmesserMinDefault; }
      set { _DurchmesserMinDefault = value; }
    }

    public float DurchmesserMaxDefault
    {
      get { return _DurchmesserMaxDefault; }
      set { _DurchmesserMaxDefault = value; }
    }

    public float StandardDruckMinDefault
    {
      get { return _StandardDruckMinDefault; }
      set { _StandardDruckMinDefault = value; }
    }

    public float StandardDruckMaxDefault
    {
      get { return _StandardDruckMaxDefault; }
      set { _StandardDruckMaxDefault = value; }
    }

    public float StandardTemperaturMinDefault
    {
      get { return _StandardTemperaturMinDefault; }
      set { _StandardTemperaturMinDefault = value; }
    }

    public float StandardTemperaturMaxDefault
    {
      get { return _StandardTemperaturMaxDefault; }
      set { _StandardTemperaturMaxDefault = value; }
    }

    public string Bezeichnung
    {
      get { return _Bezeichnung; }
    }

    public float NormstroemungMin
    {
      get { return _NormstroemungMin; }
    }

    public float NormstroemungMax
    {
      get { return _NormstroemungMax; }
    }

    public float DurchmesserMin
    {
      get { return _DurchmesserMin; }
    }

    public float DurchmesserMax
    {
      get { return _DurchmesserMax; }
    }

    public float StandardDruckMin
    {
      get { return _StandardDruckMin; }
    }

    public float StandardDruckMax
    {
      get { return _StandardDruckMax; }
    }

    public float StandardTemperaturMin
    {
      get { return _StandardTemperaturMin; }
    }

    public float StandardTemperaturMax
    {
      get { return _StandardTemperaturMax; }
    }

    /// <summary>
    /// Stays 1 unless HoleFaktor found a matching row.
    /// </summary>
    public float Faktor
    {
      get { return _Faktor; }
    }

    /// <summary>
    /// All four lookups run even after an earlier failure, because &amp;= does not short-circuit,
    /// and the result is true only when the read and every lookup succeeded. If the file could not
    /// be read, the lookups find no tables or no rows and leave every output at its default.
    /// </summary>
    public bool InitNormDatListe(string kzTyp, int kzMed, float durchmesser)
    {
      bool erfolg = true;

      Trace.WriteLine(string.Format("InitNormDatListe(): kzTyp = '{0}', kzMed = '{1}', Durchmesser = '{2}'", kzTyp, kzMed, durchmesser));

      TypKZ = kzTyp;
      MediumKZ = kzMed;

      // Norm-Druck und -Temperatur stehen nicht in der Datei: es gelten die Vorgaben
      _StandardDruckMin = StandardDruckMinDefault;
      _StandardDruckMax = StandardDruckMaxDefault;
      _StandardTemperaturMin = StandardTemperaturMinDefault;
      _StandardTemperaturMax = StandardTemperaturMaxDefault;

      // On a repeat call the old rows are cleared first, and a successful read then replaces _Set
      // completely.
      if (_Set == null)
      {
        // einmalig Default-Set einrichten
        _Set = new DataSet();

        _Set.Locale = new System.Globalization.CultureInfo("en");
      }
      else
      {
        // vorher Tabelle löschen
        _Set.Clear();
      }

      // Datei lesen
      erfolg &= LeseNormDaten(Datei);

      // alle Methoden, die mit der gelesenen Datei arbeiten müssen!
      erfolg &= HoleBezeichnung();
      erfolg &= HoleMessbereich(durchmesser);
      erfolg &= HoleDurchmesserMinMax(durchmesser);
      erfolg &= HoleFaktor(durchmesser);

      return erfolg;
    }

    /// <summary>
    /// Looks up Typ.Bezeichnung by TypKZ, giving an empty string when nothing is found.
    /// </summary>
    private bool HoleBezeichnung()
    {
      bool erfolg = false;

      _Bezeichnung = "";

      try
      {
        string strFilter = string.Format("KZ = '{0}'", TypKZ);
        DataRow[] rows = _Set.Tables["Typ"].Select(strFilter);

        // nur wenn die gelesene Datei gelesen werden konnte
        if (0 < rows.GetLength(0))
        {
          _Bezeichnung = rows[0]["Bezeichnung"].ToString();
          erfolg = true;

          Trace.WriteLine(string.Format("HoleBezeichnung(): KZ = '{0}', Bezeichnung = '{1}'", TypKZ, _Bezeichnung));
        }
      }
      catch
      {
        _Bezeichnung = "";
        erfolg = false;

        Trace.WriteLine(string.Format("HoleBezeichnung(): KZ = '{0}', Bezeichnung konnte nicht gefunden werden!", TypKZ));
      }

      return erfolg;
    }

    private bool HoleFaktor(float durchmesser)
    {
      bool erfolg = false;

      _Faktor = 1F;

      // DecimalSeparator in den Durchmesser auf '.' setzen
      string dnStr = durchmesser.ToString("0.00", CultureInfo.CreateSpecificCulture("en"));

      try
      {
        // The diameter is formatted with two decimals and a point, so 50 becomes 50.00 and 12.5
        // becomes 12.50. The filter then reads TypKZ = 'X' AND MedKZ = 1 AND DNmin <= 50.00 AND
        // DNmax >= 50.00. Both band ends are inclusive, and when bands overlap only the first
        // matching row counts.
        string strFilter = string.Format("TypKZ = '{0}' AND MedKZ = {1} AND DNmin <= {2} AND DNmax >= {2}", TypKZ, MediumKZ, dnStr);
        DataRow[] rows = _Set.Tables["NormDat"].Select(strFilter);

        if (0 < rows.GetLength(0))
        {
          // Reads the F01 column; the factor stays 1 when no row matches.
          _Faktor = Convert.ToSingle(rows[0]["F01"], NumberFormatInfo.InvariantInfo);
          erfolg = true;
          Trace.WriteLine(string.Format("HoleFaktor(): KZ = '{0}', MedKZ = '{1}', Durchmesser = '{2}', Faktor = '{3}'", TypKZ, MediumKZ, dnStr, _Faktor));
        }
        else
        {
          Trace.WriteLine(string.Format("HoleFaktor(): KZ = '{0}', MedKZ = '{1}', Durchmesser = '{2}', Faktor konnte nicht ermittelt werden!", TypKZ, MediumKZ, dnStr));
        }
      }
      catch
      {
        _Faktor = 1F;
        erfolg = false;
        Trace.WriteLine(string.Format("HoleFaktor(): KZ = '{0}', MedKZ = '{1}', Durchmesser = '{2}', Faktor konnte nicht ermittelt werden!", TypKZ, MediumKZ, dnStr));
      }

      return erfolg;
    }

    /// <summary>
    /// Uses the same band search as HoleFaktor but without the medium code, so a row for any medium
    /// of this type can supply the band.
    /// </summary>
    private bool HoleDurchmesserMinMax(float durchmesser)
    {
      bool erfolg = false;

      _DurchmesserMin = DurchmesserMinDefault;
      _DurchmesserMax = DurchmesserMaxDefault;

      // DecimalSeparator in den Durchmesser auf '.' setzen
      string dnStr = durchmesser.ToString("0.00", CultureInfo.CreateSpecificCulture("en"));

      try
      {
        string strFilter = string.Format("TypKZ = '{0}' AND DNmin <= {1} AND DNmax >= {1}", TypKZ, dnStr);
        DataRow[] rows = _Set.Tables["NormDat"].Select(strFilter);

        if (0 < rows.GetLength(0))
        {
          // Returns the band edges, not the diameter: 50 inside a 40..65 row gives DurchmesserMin
          // 40 and DurchmesserMax 65.
          _DurchmesserMin = Convert.ToSingle(rows[0]["DNmin"], NumberFormatInfo.InvariantInfo);
          _DurchmesserMax = Convert.ToSingle(rows[0]["DNmax"], NumberFormatInfo.InvariantInfo);
          erfolg = true;
          Trace.WriteLine(string.Format("HoleDurchmesserMinMax(): KZ = '{0}', Durchmesser = '{1}', Bereich = '{2}..{3}'", TypKZ, dnStr, _DurchmesserMin, _DurchmesserMax));
        }
        else
        {
          Trace.WriteLine(string.Format("HoleDurchmesserMinMax(): KZ = '{0}', Durchmesser = '{1}'", TypKZ, dnStr));
        }
      }
      catch
      {
        _DurchmesserMin = DurchmesserMinDefault;
        _DurchmesserMax = DurchmesserMaxDefault;
        erfolg = false;
        Trace.WriteLine(string.Format("HoleDurchmesserMinMax(): KZ = '{0}', Durchmesser = '{1}', Bereich konnte nicht ermittelt werden!", TypKZ, dnStr));
      }

      return erfolg;
    }

    /// <summary>
    /// Uses the same filter as HoleDurchmesserMinMax and takes MBvon and MBbis from the first
    /// matching row as the flow range.
    /// </summary>
    private bool HoleMessbereich(float durchmesser)
    {
      bool erfolg = false;

      _NormstroemungMin = NormstroemungMinDefault;
      _NormstroemungMax = NormstroemungMaxDefault;

      // DecimalSeparator in den Durchmesser auf '.' setzen
      string dnStr = durchmesser.ToString("0.00", CultureInfo.CreateSpecificCulture("en"));

      try
      {
        string strFilter = string.Format("TypKZ = '{0}' AND DNmin <= {1} AND DNmax >= {1}", TypKZ, dnStr);
        DataRow[] rows = _Set.Tables["NormDat"].Select(strFilter);

        if (0 < rows.GetLength(0))
        {
          _NormstroemungMin = Convert.ToSingle(rows[0]["MBvon"], NumberFormatInfo.InvariantInfo);
          _NormstroemungMax = Convert.ToSingle(rows[0]["MBbis"], NumberFormatInfo.InvariantInfo);
          erfolg = true;
          Trace.WriteLine(string.Format("HoleMessbereich(): KZ '{0}', Durchmesser = '{1}', Bereich = '{2}..{3}'", TypKZ, dnStr, _NormstroemungMin, _NormstroemungMax));
        }
        else
        {
          Trace.WriteLine(string.Format("HoleMessbereich(): KZ = '{0}', Durchmesser = '{1}', Messbereich konnte nicht ermittelt werden!", TypKZ, dnStr));
        }
      }
      catch
      {
        _NormstroemungMin = NormstroemungMinDefault;
        _NormstroemungMax = NormstroemungMaxDefault;
        erfolg = false;
        Trace.WriteLine(string.Format("HoleMessbereich(): KZ = '{0}', Durchmesser = '{1}', Messbereich konnte nicht gefunden werden!", TypKZ, dnStr));
      }

      return erfolg;
    }

    private bool LeseNormDaten(string datei)
    {
      bool erfolg = false;

      // A failed header check skips reading and leaves _Set as InitNormDatListe prepared it,
      // either new or cleared.
      if (TesteNormDatDatei(datei))
      {
        try
        {
          using (XmlTool xmlTool = new XmlTool())
          {
            xmlTool.LeseXmlDatei(datei);
            _Set = xmlTool.Datenset();
            erfolg = true;
          }
        }
        catch
        {
          erfolg = false;
          Trace.WriteLine(string.Format("LeseNormDaten(): Datei '{0}' konnte nicht gelesen werden!", datei));
        }
      }

      return erfolg;
    }

    /// <summary>
    /// Testet eine angegebene Datei ob diese unter der Produktspalte 'ALREREL' hat.
    /// </summary>
    /// <param name="datei">Die zu testende Datei mit kompletter Pfadangabe.</param>
    /// <returns>true, wenn ok, sonst false.</returns>
    private bool TesteNormDatDatei(string datei)
    {
      // Stays true until the product name differs or an exception occurs; both cases are logged.
      bool erg = true;

      try
      {
        using (XmlTool xmlTool = new XmlTool())
        {
          xmlTool.LeseXmlDatei(datei);
          DataTable table = xmlTool.KopfTabelle();

          // Compares only the first header row, exactly and case-sensitively.
          if ("ALREREL" != table.Rows[0]["Produkt"].ToString())
          {
            erg = false;
            Trace.WriteLine("TesteNormDatDatei(): Wert 'ALREREL' unter 'Produkt' nicht gefunden!");
          }
        }
      }
      catch
      {
        erg = false;
        Trace.WriteLine(string.Format("TesteNormDatDatei(): Datei '{0}' konnte nicht gelesen werden", datei));
      }

      return erg;
    }

    #region Variablen
    private string _Datei = "";
    private DataSet _Set;
    private string _TypKZ = "";
    /// <summary>
    /// The medium code starts at 1 until InitNormDatListe sets it.
    /// </summary>
    private int _MedKZ = 1;
    private float _NormstroemungMinDefault;
    /// <summary>
    /// The default flow range is 0..100 unless the caller sets other defaults. The diameter,
    /// pressure and temperature defaults start at 0.
    /// </summary>
    private float _NormstroemungMaxDefault = 100F;
    private float _DurchmesserMinDefault;
    private float _DurchmesserMaxDefault;
    private float _StandardTemperaturMinDefault;
    private float _StandardTemperaturMaxDefault;
    private float _StandardDruckMinDefault;
    private float _StandardDruckMaxDefault;
    private string _Bezeichnung = "";
    private float _NormstroemungMin;
    private float _NormstroemungMax;
    private float _DurchmesserMin;
    private float _DurchmesserMax;
    private float _StandardTemperaturMin;
    private float _StandardTemperaturMax;
    private float _StandardDruckMin;
    private float _StandardDruckMax;
    /// <summary>
    /// Starts at 1, the same value HoleFaktor falls back to.
    /// </summary>
    private float _Faktor = 1F;
    #endregion

  } // von class NormDat
} // von namespace ZalveVex.XML
