#region Using Directives
using System;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Data;

using ALREREL;
using XMLcryp;
#endregion

namespace ZalveVex.FPPtool
{
  /// <summary>
  /// F/P-Paket (Formel/Parameter): verschlüsselte XML-Datei mit kopfsatz (Produkt 'ALREREL'), info (Sprache, Text)
  /// und medium (AktivesMedium, ID, ParameterVersion, Bezeichnung, F001 ... F009), die zum Transmitter gesendet werden.
  /// </summary>
  class FPPtool
  {
    public FPPtool(string datei, string sprache, string comPort)
    {
      _Sprache = sprache;
      _ComPort = comPort;

      _Set = new DataSet();
      _Set.Locale = new System.Globalization.CultureInfo("en");

      _DateiGelesen = LeseFppDaten(datei);
    }

    public bool FppDateiGelesen
    {
      get { return _DateiGelesen; }
    }

    /// <summary>
    /// Gibt den Infotext des Pakets in der eingestellten Sprache zurück.
    /// </summary>
    public string FppInfotext()
    {
      string text = "";

      if (_DateiGelesen)
      {
        try
        {
          string strFilter = string.Format("Sprache = '{0}'", _Sprache);
          DataRow[] rows = _Set.Tables["info"].Select(strFilter);

          if (0 < rows.GetLength(0))
          {
            text = rows[0]["Text"].ToString();
          }
        }
        catch
        {
          text = "";
        }
      }

      return text;
    }

    /// <summary>
    /// Sendet die Werte des Pakets zum Transmitter: Schnittstelle öffnen, SW-Version lesen,
    /// Medium-Parameter und aktives Medium senden, Schnittstelle schließen.
    /// </summary>
    /// <returns>true, wenn alle Werte gesendet wurden.</returns>
    public bool Bearbeitung()
    {
      bool erfolg = false;

      Transmitter tm = new Transmitter();
      tm.ComPort = _ComPort;

      if (tm.ComOeffnen())
      {
        try
        {
          erfolg = tm.B0x64_SwVersionAusgeben(Geraet.EE77x);

          if (erfolg)
          {
            DataRow row = _Set.Tables["medium"].Rows[0];

            tm.ALREREL_MediumIdDlg = Convert.ToUInt16(row["ID"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumParamVersDlg = Convert.ToUInt16(row["ParameterVersion"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumBezeichnungDlg = row["Bezeichnung"].ToString();
            tm.ALREREL_MediumF001Dlg = Convert.ToSingle(row["F001"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF002Dlg = Convert.ToSingle(row["F002"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF003Dlg = Convert.ToSingle(row["F003"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF004Dlg = Convert.ToSingle(row["F004"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF005Dlg = Convert.ToSingle(row["F005"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF006Dlg = Convert.ToSingle(row["F006"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF007Dlg = Convert.ToSingle(row["F007"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF008Dlg = Convert.ToSingle(row["F008"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_MediumF009Dlg = Convert.ToSingle(row["F009"], NumberFormatInfo.InvariantInfo);
            tm.ALREREL_AktivesMediumDlg = Convert.ToByte(row["AktivesMedium"], NumberFormatInfo.InvariantInfo);

            erfolg = tm.B0x9E_MediumParameterEingeben();

            if (erfolg)
            {
              erfolg = tm.B0xDE_EEPROMDatenEingeben(Geraet.EE77x, Eeprom.AktivesMedium);
            }
          }
        }
        catch
        {
          erfolg = false;
        }

        tm.ComSchliessen();
      }

      return erfolg;
    }


    /* Interne Funktionen */

    /// <summary>
    /// Liest das Paket ein, wenn es unter der Produktspalte 'ALREREL' hat.
    /// </summary>
    /// <param name="datei">Das Paket mit kompletter Pfadangabe.</param>
    /// <returns>true, wenn gelesen, sonst false.</returns>
    private bool LeseFppDaten(string datei)
    {
      bool erfolg = false;

      try
      {
        using (XmlTool xmlTool = new XmlTool())
        {
          if (xmlTool.LeseXmlDatei(datei) && "ALREREL" == xmlTool.KopfTabelle().Rows[0]["Produkt"].ToString())
          {
            _Set = xmlTool.Datenset();
            erfolg = true;
          }
        }
      }
      catch
      {
        erfolg = false;
      }

      return erfolg;
    }

    #region Variablen
    private string _Sprache;
    private string _ComPort;
    private DataSet _Set;
    private bool _DateiGelesen = false;
    #endregion

  } // von class FPPtool
} // von namespace ZalveVex.FPPtool
