/*
 * Loads a model XML file into a DataSet and looks up the DN_Freigabe flag and the DN_Min and
 * DN_Max values of the Produkt table for a model and calibration pair. Datei must be set and
 * InitModellDatTabelle called before any lookup, and the file is accepted only when its header
 * names 'ALREREL' as product. A lookup reports success through its return value and falls back to
 * false and zero instead of caller defaults.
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
  class ModellDat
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
    /// If reading fails, _DateiGelesen is false and every later RohrnennweitenZuModell call returns
    /// false.
    /// </summary>
    public void InitModellDatTabelle()
    {
      if (_Set == null)
      {
        // einmalig Default-Set einrichten
        _Set = new DataSet();

        _Set.Locale = new System.Globalization.CultureInfo("en");

        // Datei einmalig lesen
        _DateiGelesen = LeseModellDaten(Datei);
      }
      else
      {
        // vorher Tabelle löschen
        _Set.Clear();

        // Datei neu lesen
        _DateiGelesen = LeseModellDaten(Datei);
      }
    }


    /// <summary>
    /// Both strings go into the filter as quoted literals, so modell "A1" with kalib "K2" gives
    /// Modell = 'A1' AND Kalibration = 'K2'. The method returns true only when a row matched and
    /// all three cells converted; otherwise the outputs are false, 0 and 0. Callers should
    /// therefore check the return value before using the range.
    /// </summary>
    public bool RohrnennweitenZuModell(string modell, string kalib, out bool freigabe, out double min, out double max)
    {
      bool erfolg = false;

      freigabe = false;
      min = 0F;
      max = 0F;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Modell = '{0}' AND Kalibration = '{1}'", modell, kalib);
          DataRow[] rows = _Set.Tables["Produkt"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            freigabe = Boolean.Parse(rows[0]["DN_Freigabe"].ToString());
            min = Convert.ToDouble(rows[0]["DN_Min"], NumberFormatInfo.InvariantInfo);
            max = Convert.ToDouble(rows[0]["DN_Max"], NumberFormatInfo.InvariantInfo);
            erfolg = true;
          }
        }
        catch
        {
          freigabe = false;
          min = 0F;
          max = 0F;
        }
      }

      return erfolg;
    }


    /* Interne Funktionen */

    private bool LeseModellDaten(string datei)
    {
      bool erfolg = false;

      // The header check reads the file once, and the data read below opens it again.
      if (TesteModellDatDatei(datei))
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
        }
      }

      return erfolg;
    }

    /// <summary>
    /// Testet eine angegebene Datei ob diese unter der Produktspalte 'ALREREL' hat.
    /// </summary>
    /// <param name="datei">Die zu testende Datei mit kompletter Pfadangabe.</param>
    /// <returns>true, wenn ok, sonst false.</returns>
    private bool TesteModellDatDatei(string datei)
    {
      bool erg = true;

      try
      {
        using (XmlTool xmlTool = new XmlTool())
        {
          xmlTool.LeseXmlDatei(datei);
          DataTable table = xmlTool.KopfTabelle();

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
    private string _Datei;
    private DataSet _Set;
    private bool _DateiGelesen = false;
    #endregion

  } // von class ModellDat
} // von namespace ZalveVex.XML
