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
  class OemDat
  {
    public string Datei
    {
      get { return _Datei; }
      set
      {
        // A relative path is resolved against the current directory, then bin\Debug\ or
        // bin\Release\ segments are cut out, e.g. C:\p\bin\Debug\oem.xml becomes C:\p\oem.xml.
        // Only backslash separators are matched.
        _Datei = Path.GetFullPath(value);
        _Datei = _Datei.Replace("\\bin\\Debug\\", "\\");
        _Datei = _Datei.Replace("\\bin\\Release\\", "\\");
      }
    }

    public string LogoHauptmaske
    {
      get { return HoleWert("LogoHauptmaske", ""); }
    }

    public string TitelHauptmaske
    {
      get { return HoleWert("TitelHauptmaske", _TitelDefault); }
    }

    public string LogoAbout
    {
      get { return HoleWert("LogoAbout", ""); }
    }

    public string CopyRight
    {
      get { return HoleWert("CopyRight", _CopyRightDefault); }
    }

    /// <summary>
    /// Stores the defaults on every call and rereads the file each time. It returns whether the
    /// read succeeded.
    /// </summary>
    public bool InitOemDatTabelle(string titelDef, string copyRightDef)
    {
      // Standardwerte vorgeben
      _TitelDefault = titelDef;
      _CopyRightDefault = copyRightDef;

      if (_Set == null)
      {
        // einmalig Default-Set einrichten
        _Set = new DataSet();

        // On a successful read this set is replaced by the one XmlTool returns.
        _Set.Locale = new System.Globalization.CultureInfo("en");

        // Datei einmalig lesen
        _DateiGelesen = LeseOemDaten(Datei);
      }
      else
      {
        // vorher Tabelle löschen
        _Set.Clear();

        // Datei neu lesen
        _DateiGelesen = LeseOemDaten(Datei);
      }

      return _DateiGelesen;
    }


    /* Interne Funktionen */

    private string HoleWert(string feld, string wertDef)
    {
      // Standardwert vorgeben
      string wert = wertDef;

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Feld = '{0}'", feld);
          // If several rows match, only the first is used. A missing OEM table or Wert column
          // throws, which leads to the default.
          DataRow[] rows = _Set.Tables["OEM"].Select(strFilter);

          // nur wenn die gelesene Datei gelesen werden konnte
          if (0 < rows.GetLength(0))
          {
            wert = rows[0]["Wert"].ToString();
          }
        }
        catch
        {
          wert = wertDef;
        }
      }

      return wert;
    }

    private bool LeseOemDaten(string datei)
    {
      bool erfolg = false;

      // The file is parsed twice: once for the header check, once for the data.
      if (TesteOemDatDatei(datei))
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
    private bool TesteOemDatDatei(string datei)
    {
      bool erg = true;

      try
      {
        using (XmlTool xmlTool = new XmlTool())
        {
          xmlTool.LeseXmlDatei(datei);
          DataTable table = xmlTool.KopfTabelle();

          // Only the first header row is checked. An empty header table throws, and the catch
          // turns that into false.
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
    private string _TitelDefault = "";
    private string _CopyRightDefault = "";
    #endregion

  } // von class OemDat
} // von namespace ZalveVex.XML
