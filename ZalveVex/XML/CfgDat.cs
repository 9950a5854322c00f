/*
 * Reads a configuration XML file into a DataSet and answers typed lookups of limits, defaults,
 * decimal places, release flags, versions and offsets from it. The caller sets Datei and then
 * calls InitCfgDatTabelle. That call accepts the file only if its header table names 'ALREREL' as
 * product, keeps the DataSet returned by XmlTool and records success in _DateiGelesen. Every
 * public lookup takes a key, selects the rows of one named table whose Feld column equals that
 * key, and copies the first match into out parameters. Each lookup first writes the caller's
 * defaults and keeps them when the file was not read, no row matches or any step throws.
 */
#region Using Directives
using System;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Data;

using XMLcryp;
#endregion

namespace ZalveVex.XML
{
  class CfgDat
  {
    /// <summary>
    /// The member names of these enums are used verbatim as Feld keys through ToString(), so
    /// renaming a member changes which row it finds. The numeric values play no part in the
    /// lookups.
    /// </summary>
    public enum CfgFreigabe
    {
      Rohrnennweite = 0,
      RohrnennweiteVonTM,
    }

    public enum CfgLimitAnalog
    {
      Spannung = 0,
      Strom,
    }

    public enum CfgLimitSchalter
    {
      HystereseMode = 0,
      FensterMode1,
      FensterMode2,
      ImpulsPause,
      ImpulsBreite,
      ImpulsWert
    }

    public enum CfgLimitProzess
    {
      ProzessDruck = 0,
      Rohrnennweite,
      NormDruck,
      NormTemperatur
    }

    public enum CfgDefaultHysterese
    {
      HystereseMode_A1 = 0,
      FensterMode_A1,
      HystereseMode_A2,
      FensterMode_A2
    }

    public enum CfgDefaultProzess
    {
      Normströmung = 0,
      Rohrnennweite,
      Temperatur,
      Druck
    }

    public enum CfgIntervall
    {
      MesswertHolen = 0,
      JustageWertHolen
    }

    public enum CfgDezimal
    {
      Temperatur = 0,
      Normvolumenstrom,
      Massenstrom,
      Normströmung,
      Analog,
      Impulsbreite,
      Impulswert,
      Prozessdruck,
      Rohrnennweite,
      NormDruck,
      NormTemperatur,
      Drucktransmitter,
      Verbrauch
    }

    public enum CfgVersion
    {
      V100 = 0,
      V200,
      V300,
    }

    public enum CfgNullpunktAbschaltung
    {
      FaktorWert = 0,
      FaktorHysterese,
      MinimalWert
    }

    public enum CfgDruckTmOffset
    {
      OffsetSI = 0,
      OffsetUS,
    }

    public string Datei
    {
      get { return _Datei; }
      set
      {
        // Resolves a relative path against the current directory and then cuts out any
        // build-output segment, so C:\App\bin\Debug\cfg.xml becomes C:\App\cfg.xml.
        _Datei = Path.GetFullPath(value);
        _Datei = _Datei.Replace("\\bin\\Debug\\", "\\");
        _Datei = _Datei.Replace("\\bin\\Release\\", "\\");
      }
    }

    /// <summary>
    /// Datei must be set before this call. The first call creates a placeholder set with English
    /// locale, and later calls clear the existing set. On success LeseCfgDaten replaces _Set with
    /// the set read from the file, so the placeholder only survives when reading fails. In that
    /// case _DateiGelesen becomes false and every lookup returns its defaults.
    /// </summary>
    public void InitCfgDatTabelle()
    {
      if (_Set == null)
      {
        // einmalig Default-Set einrichten
        _Set = new DataSet();

        _Set.Locale = new System.Globalization.CultureInfo("en");

        // Datei einmalig lesen
        _DateiGelesen = LeseCfgDaten(Datei);
      }
      else
      {
        // vorher Tabelle löschen
        _Set.Clear();

        // Datei neu lesen
        _DateiGelesen = LeseCfgDaten(Datei);
      }
    }

    /// <summary>
    /// The defaults are assigned first because out parameters must be set on every path. They stay
    /// the result unless the file was read and a row matched.
    /// </summary>
    public void LimitAnalogMinMax(
      CfgLimitAnalog la,
      out double min,
      out double max,
      double minDef,
      double maxDef)
    {
      // Standardwerte vorgeben
      min = minDef;
      max = maxDef;

      if (_DateiGelesen)
      {
        try
        {
          // The enum name is the key: CfgLimitAnalog.Strom gives the filter Feld = 'Strom'. If
          // several rows match, only the first is used.
          string strFilter = string.Format("Feld = '{0}'", la.ToString());
          // A missing Limit_Analog table makes the indexer return null, and the exception that
          // follows lands in the catch below.
          DataRow[] rows = _Set.Tables["Limit_Analog"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            // Invariant parsing reads a stored "0.5" as 0.5 whatever the machine culture is. If
            // Min converts but Max throws, the catch resets both, so the caller never gets one
            // value from the file and one default.
            min = Convert.ToDouble(rows[0]["Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToDouble(rows[0]["Max"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
          max = maxDef;
        }
      }
    }

    /// <summary>
    /// Same lookup and fallback rules as LimitAnalogMinMax, applied to the Limit_Schalter table.
    /// </summary>
    public void LimitSchalterMinMax(
      CfgLimitSchalter ls,
      out double min,
      out double max,
      double minDef,
      double maxDef)
    {
      // Standardwerte vorgeben
      min = minDef;
      max = maxDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", ls.ToString());
          DataRow[] rows = _Set.Tables["Limit_Schalter"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            min = Convert.ToDouble(rows[0]["Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToDouble(rows[0]["Max"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
          max = maxDef;
        }
      }
    }

    public void LimitMessrateMinMax(
      out double min,
      out double max,
      double minDef,
      double maxDef)
    {
      // Standardwerte vorgeben
      min = minDef;
      max = maxDef;

      if (_DateiGelesen)
      {
        try
        {
          // Uses a fixed key instead of an enum, so Limit_Messrate needs a row whose Feld is
          // 'Messrate'.
          string strFilter = string.Format("Feld = '{0}'", "Messrate");
          DataRow[] rows = _Set.Tables["Limit_Messrate"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            min = Convert.ToDouble(rows[0]["Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToDouble(rows[0]["Max"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
          max = maxDef;
        }
      }
    }

    /// <summary>
    /// Reads Min and Max from Limit_Prozess with the same fallback rules as the other min/max
    /// lookups.
    /// </summary>
    public void LimitProzessMinMax(
      CfgLimitProzess lp,
      out double min,
      out double max,
      double minDef,
      double maxDef)
    {
      // Standardwerte vorgeben
      min = minDef;
      max = maxDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", lp.ToString());
          DataRow[] rows = _Set.Tables["Limit_Prozess"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            min = Convert.ToDouble(rows[0]["Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToDouble(rows[0]["Max"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
          max = maxDef;
        }
      }
    }

    public void IntervallMinMax(
          CfgIntervall iv,
      out int min,
      out int max,
      int minDef,
      int maxDef)
    {
      // Standardwerte vorgeben
      min = minDef;
      max = maxDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", iv.ToString());
          DataRow[] rows = _Set.Tables["Intervall"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            // If the cell holds text, a fractional string such as "2.5" makes Convert.ToInt32
            // throw a FormatException, which sends both values back to their defaults.
            min = Convert.ToInt32(rows[0]["Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToInt32(rows[0]["Max"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
          max = maxDef;
        }
      }
    }

    public void DefaultHysterese(
      CfgDefaultHysterese dh,
      out bool freigabe,
      out double wert,
      bool freigabeDef,
      double wertDef)
    {
      // Standardwerte vorgeben
      freigabe = freigabeDef;
      wert = wertDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", dh.ToString());
          DataRow[] rows = _Set.Tables["Default_Hysterese"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            // Boolean.Parse accepts only True or False in any letter case. A cell holding 1 or yes
            // throws, and both defaults are restored.
            freigabe = Boolean.Parse(rows[0]["Freigabe"].ToString());
            wert = Convert.ToDouble(rows[0]["Wert"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          freigabe = freigabeDef;
          wert = wertDef;
        }
      }
    }

    /// <summary>
    /// Reads a Min/Max pair from Default_Prozess for one process quantity.
    /// </summary>
    public void DefaultProzess(
      CfgDefaultProzess dp,
      out double min,
      out double max,
      double minDef,
      double maxDef)
    {
      // Standardwerte vorgeben
      min = minDef;
      max = maxDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", dp.ToString());
          DataRow[] rows = _Set.Tables["Default_Prozess"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            min = Convert.ToDouble(rows[0]["Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToDouble(rows[0]["Max"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
          max = maxDef;
        }
      }
    }

    public void Dezimalstellen(
      CfgDezimal dz,
      out int dezMW,
      out int dezMB,
      int dezMWDef,
      int dezMBDef)
    {
      // Standardwerte vorgeben
      dezMW = dezMWDef;
      dezMB = dezMBDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", dz.ToString());
          DataRow[] rows = _Set.Tables["Dezimal"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            // The values are converted as Int16 and then widened to int, so a stored value above
            // 32767 overflows and both outputs revert to their defaults.
            dezMW = Convert.ToInt16(rows[0]["Wert"], NumberFormatInfo.InvariantInfo);
            dezMB = Convert.ToInt16(rows[0]["Bereich"], NumberFormatInfo.InvariantInfo);

          }
        }
        catch
        {
          dezMW = dezMWDef;
          dezMB = dezMBDef;
        }
      }
    }

    public void Freigabe(
      CfgFreigabe fg,
      out bool freigabe,
      bool freigabeDef)
    {
      // Standardwerte vorgeben
      freigabe = freigabeDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", fg.ToString());
          DataRow[] rows = _Set.Tables["Freigabe"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            // Follows the same Boolean.Parse rule as DefaultHysterese.
            freigabe = Boolean.Parse(rows[0]["Wert"].ToString());
          }
        }
        catch
        {
          freigabe = freigabeDef;
        }
      }
    }

    public void Version(
      CfgVersion ver,
      out int hvers,
      int hversDef)
    {
      // Standardwerte vorgeben
      hvers = hversDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", ver.ToString());
          DataRow[] rows = _Set.Tables["Version"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            // Unlike the other lookups, this parse uses the current culture. A plain integer such
            // as 200 parses the same in every culture.
            hvers = Int32.Parse(rows[0]["Wert"].ToString());
          }
        }
        catch
        {
          hvers = hversDef;
        }
      }
    }

    /// <summary>
    /// Returns the Wert column of NullpunktAbschaltung for the chosen key.
    /// </summary>
    public void NullpunktAbschaltung(
      CfgNullpunktAbschaltung np,
      out float faktor,
      float faktorDef)
    {
      // Standardwerte vorgeben
      faktor = faktorDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", np.ToString());
          DataRow[] rows = _Set.Tables["NullpunktAbschaltung"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            faktor = Convert.ToSingle(rows[0]["Wert"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          faktor = faktorDef;
        }
      }
    }

    /// <summary>
    /// Reads exactly the same table and column as NullpunktAbschaltung, so both methods return the
    /// same number for the same key. The caller picks the row through np, for example MinimalWert.
    /// </summary>
    public void NullpunktAbschaltungMinimum(
      CfgNullpunktAbschaltung np,
      out float min,
      float minDef)
    {
      // Standardwerte vorgeben
      min = minDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", np.ToString());
          DataRow[] rows = _Set.Tables["NullpunktAbschaltung"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            min = Convert.ToSingle(rows[0]["Wert"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          min = minDef;
        }
      }
    }

    /// <summary>
    /// Reads a float offset from DruckTmOffset, with the key choosing the SI row or the US row.
    /// </summary>
    public void DruckTmOffset(CfgDruckTmOffset dtoffs, out float offset, float offsetDef)
    {
      // Standardwert vorgeben
      offset = offsetDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", dtoffs.ToString());
          DataRow[] rows = _Set.Tables["DruckTmOffset"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            offset = Convert.ToSingle(rows[0]["Wert"], NumberFormatInfo.InvariantInfo);
          }
        }
        catch
        {
          offset = offsetDef;
        }
      }
    }


    /* Interne Funktionen */

    private bool LeseCfgDaten(string datei)
    {
      bool erfolg = false;

      // The file is opened twice: once by TesteCfgDatDatei to check the header, and again below
      // for the data.
      if (TesteCfgDatDatei(datei))
      {
        try
        {
          using (XmlTool xmlTool = new XmlTool())
          {
            xmlTool.LeseXmlDatei(datei);
            // Replaces the current set, including the placeholder and the locale created in
            // InitCfgDatTabelle.
            _Set = xmlTool.Datenset();
            erfolg = true;
          }
        }
        catch
        {
          erfolg = false;
        }
      }

      return erfolg;
    }

    /// <summary>
    /// Testet eine angegebene Datei ob diese unter der Produktspalte 'ALREREL' hat.
    /// </summary>
    /// <param name="datei">Die zu testende Datei mit kompletter Pfadangabe.</param>
    /// <returns>true, wenn ok, sonst false.</returns>
    private bool TesteCfgDatDatei(string datei)
    {
      // Starts as true and turns false on a wrong product name or on any exception. An unreadable
      // file is one such case, and so is an empty header table, where Rows[0] throws.
      bool erg = true;

      try
      {
        using (XmlTool xmlTool = new XmlTool())
        {
          xmlTool.LeseXmlDatei(datei);
          DataTable table = xmlTool.KopfTabelle();

          // Only the first header row is checked, using an exact, case-sensitive comparison.
          if ("ALREREL" != table.Rows[0]["Produkt"].ToString())
          {
            erg = false;
          }
        }
      }
      catch
      {
        erg = false;
      }

      return erg;
    }


    #region Variablen
    /// <summary>
    /// Holds the absolute path from the Datei setter and is null until Datei is set.
    /// </summary>
    private string _Datei;
    /// <summary>
    /// Null until the first InitCfgDatTabelle call.
    /// </summary>
    private DataSet _Set;
    /// <summary>
    /// True only after a file passed the header check and was read. Every lookup tests it before
    /// touching _Set.
    /// </summary>
    private bool _DateiGelesen = false;
    #endregion

  } // von class CfgDat
} // von namespace ZalveVex.XML
