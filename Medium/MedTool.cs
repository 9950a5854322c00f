using System;
using System.Data;
using System.IO;
//Globale Definitionen und Strukturen
using System.Security.Cryptography;
//Wegen der Verschlüsselung
using System.Text;
//Wegen des Encodings.
using System.Xml;

namespace Medium
{
  /// <summary>
  /// Interface-Klasse zum Einlesen und Schreiben von Mess-Medium-Dateien (*.mdm). Eine Mess-Medium-Datei enthaelt alle Daten, die innerhalb einer
  /// Mess-Vorschrift ueber ein Mess-Medium definiert sind. Die Mess-Medium-Datei wird in verschluesselter Form hinterlegt.
  /// </summary>
  /// <remarks>
  /// Zum Einlesen und Schreiben von Mess-Medium-Strukturen dient die Klasse MedTool. Dazu ist zuerst eine Instanz der Klasse MedTool zu erzeugen.
  /// Mit Hilfe der Methode LeseMedium() kann eine Medium-Datei eingelesen werden. Die Methode SchreibeMedium() schreibt die Medium-Datei in verschluesselter
  /// Form in den angegebenen Pfad.
  /// 
  /// Ueber die Methoden KopfTabelle(), MediumTabelle(), NameTabelle(), InfoTabelle(), ParameterTabelle() und FaktorTabelle() koennen die Tabellen der aktuell
  /// eingelesenen Medium-Datei abgefragt werden.
  /// </remarks>
  public class MedTool : IDisposable
  {
    private DataSet _DataSet;
    //Enthält das Geladene Medium
    private byte[] _key = new byte[32];
    //Schlüssel für die Verschlüsselung
    private byte[] _IV = new byte[16];
    //Initialisierungsvektor für die Verschlüsselung
    /// <summary>
    /// Erstellt die Instanz und initialisiert die Verschlüsselungs-Keys
    /// </summary>
    public MedTool()
    {
      _DataSet = new DataSet("Medium");
      //Platzhalter: Initialisierungsvektor (16 Byte) und Schlüssel (32 Byte) hier eintragen.
      _IV = new byte[16] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
      _key = new byte[32] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    }

    /// <summary>
    /// Freigabe der Ressourcen.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// Gibt die Tabelle kopfsatz zurück.
    /// </summary>
    /// <returns>Tabelle kopfsatz. Mit dieser Tabelle kann der Kopfsatz der geladenen Datei ausgelesen werden.</returns>
    public DataTable KopfTabelle()
    {
      //Zurückgeben der Datenstruktur kopfsatz.
      return _DataSet.Tables["kopfsatz"];
    }

    /// <summary>
    /// Gibt die Tabelle medium zurück.
    /// </summary>
    /// <returns>Tabelle medium. Mit dieser Tabelle können die allgemeinen Mediumsinformationen der geladenen Datei ausgelesen werden.</returns>
    public DataTable MediumTabelle()
    {
      //Zurückgeben der Datenstruktur medium
      return _DataSet.Tables["medium"];
    }

    /// <summary>
    /// Gibt die Tabelle name zurück.
    /// </summary>
    /// <returns>Tabelle name. Mit dieser Tabelle können die Mediumsbenennung fuer verschiedene Sprachen der geladenen Datei ausgelesen werden.</returns>
    public DataTable NameTabelle()
    {
      //Zurückgeben der Datenstruktur name.
      return _DataSet.Tables["name"];
    }

    /// <summary>
    /// Gibt die Tabelle info zurück.
    /// </summary>
    /// <returns>Tabelle info. Mit dieser Tabelle können die Informationen zum Mess-Medium der geladenen Datei ausgelesen werden.</returns>
    public DataTable InfoTabelle()
    {
      //Zurückgeben der Datenstruktur info.
      return _DataSet.Tables["info"];
    }

    /// <summary>
    /// Gibt die Tabelle parameter zurück.
    /// </summary>
    /// <returns>Tabelle parameter. Mit dieser Tabelle können die Stoffwerte fuer ein Mess-Medium der geladenen Datei ausgelesen werden.</returns>
    public DataTable ParameterTabelle()
    {
      //Zurückgeben der Datenstruktur parameter.
      return _DataSet.Tables["parameter"];
    }

    /// <summary>
    /// Gibt die Tabelle faktor zurück.
    /// </summary>
    /// <returns>Tabelle faktor. Mit dieser Tabelle können die Stoffwerte sortiert nach einem Feld fuer ein Mess-Medium der geladenen Datei ausgelesen werden.</returns>
    public DataTable FaktorTabelle()
    {
      //Zurückgeben der Datenstruktur faktor.
      return _DataSet.Tables["faktor"];
    }

    /// <summary>
    /// Liest die angegebene Datei ein.
    /// </summary>
    /// <param name="pfad">Pfad der anzuzeigenden Datei.</param>
    /// <returns>true im Erfolgsfall.</returns>
    public bool LeseMedium(string pfad)
    {
      //Liest eine Datei ein.
      _DataSet.Clear();
      return LiesDatei(pfad);
    }

    /// <summary>
    /// Schreibt eine Konfigurations-Datei aus einer XML-Datei in die angegebene Mess-Medium-Datei.
    /// </summary>
    /// <param name="quelle">Pfad der XML-Datei, die als Muster dient.</param>
    /// <param name="ziel">Pfad der in der Mess-Medium-Datei erzeugt werden soll.</param>
    /// <returns>true im Erfolgsfall.</returns>
    public bool SchreibeMedium(string quelle, string ziel)
    {
      bool erg = false;
      try
      {
        _DataSet.Clear();
        using (XmlReader reader = XmlReader.Create(quelle, SichereLeseEinstellungen()))
        {
          _DataSet.ReadXml(reader);
        }
        erg = SchreibeDatei(ziel);
      }
      catch
      {
      }
      return erg;
    }

    /// <summary>
    /// Interne Funktion - Einstellungen zum Lesen von XML ohne DTD-Verarbeitung und externe Entitäten.
    /// </summary>
    private static XmlReaderSettings SichereLeseEinstellungen()
    {
      XmlReaderSettings einstellungen = new XmlReaderSettings();
      einstellungen.DtdProcessing = DtdProcessing.Ignore;
      einstellungen.XmlResolver = null;
      return einstellungen;
    }

    /// <summary>
    /// Interne Funktion - Liest das angegebene File ein.
    /// </summary>
    /// <param name="pfad">Voller Pfad des einzulesenden Files.</param>
    /// <returns>true im Erfolgsfall.</returns>
    private bool LiesDatei(string pfad)
    {
      //Liest das angegebene File ein.
      bool erg = false;
      StreamReader tmpStream = null;
      ICryptoTransform dec = null;
      try
      {
        dec = new RijndaelManaged().CreateDecryptor(_key, _IV);

        //Ab gehts ...
        tmpStream = new StreamReader(pfad);
        CryptoStream cStream = new CryptoStream(tmpStream.BaseStream, dec, CryptoStreamMode.Read);
        _DataSet.ReadXml(XmlReader.Create(cStream, SichereLeseEinstellungen()));
        dec.Dispose();
        dec = null;
        cStream.Close();
        cStream = null;
        erg = true;
      }
      catch
      {
        erg = false;
      }
      finally
      {
        if (dec != null)
        {
          dec.Dispose();
        }
        if (tmpStream != null)
        {
          tmpStream.Close();
          tmpStream = null;
        }
      }
      return erg;
    }

    /// <summary>
    /// Interne Funktion - Schreibt das angegebene File.
    /// </summary>
    /// <param name="pfad">Voller Pfad des zu speichernden Files.</param>
    /// <returns>true im Erfolgsfall.</returns>
    private bool SchreibeDatei(string pfad)
    {
      //Schreibt das angegebene File.
      bool erg = false;
      StreamWriter tmpStream = null;
      try
      {
        ICryptoTransform enc = new RijndaelManaged().CreateEncryptor(_key, _IV);

        //Ab gehts ...
        tmpStream = new StreamWriter(pfad, false, new UTF8Encoding(false));
        CryptoStream cStream = new CryptoStream(tmpStream.BaseStream, enc, CryptoStreamMode.Write, true);
        _DataSet.WriteXml(cStream);
        cStream.Close();
        cStream = null;
        enc.Dispose();
        erg = true;
        tmpStream.Close();
        tmpStream = null;
      }
      catch
      {
        erg = false;
      }
      finally
      {
        if (tmpStream != null)
        {
          tmpStream.Close();
          tmpStream = null;
        }
      }
      return erg;
    }
  } //class MedTool
} //namespace Medium
