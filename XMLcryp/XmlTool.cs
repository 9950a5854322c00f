using System;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Globalization;
using System.Xml;

namespace XMLcryp{
	/// <summary>
	/// Allgemeine XMLTool
	/// </summary>
	/// 
	public class XmlTool : IDisposable {
		// Ein Dataset aller Tabellen
		private DataSet _DataSet = null;
		
		// Platzhalter: Schlüssel und IV vor dem Einsatz eintragen
		private byte[] _key = new byte[32];
		private byte[] _IV = new byte[16];
		
		public XmlTool() {
			//	Das Dataset für alle Tabellen
			_DataSet = new DataSet("XmlDaten");
			_DataSet.Locale = new CultureInfo( "en" );
		}
		
		// Explizites Disposed
		public void Dispose() {
		}
		
		/// <summary>
		/// Gibt das Datenset zurück
		/// </summary>
		/// <value>
        /// Das gesamte Datenset</value>
		public DataSet Datenset() {
			return _DataSet;
		}
		
		/// <summary>
		/// Gibt die Datentabelle mit den Kopfdaten zurück.
		/// </summary>
		/// <value>Kopfdaten</value>
		public DataTable KopfTabelle() {
			return _DataSet.Tables["kopfsatz"];
		}
		
		/// <summary>
		/// Gibt die Datentabelle Normtyp zurück.
		/// </summary>
		/// <value>Normtyp</value>
		public DataTable NormTypTabelle() {
			return _DataSet.Tables["normtyp"];
		}
		
		/// <summary>
		/// Gibt die Datentabelle Normdaten zurück.
		/// </summary>
		/// <value>Normdaten</value>
		public DataTable NormDatTabelle() {
			return _DataSet.Tables["normdat"];
		}
		
		/// <summary>
		/// Liest eine XML-Datei ein und schreibt diese in das Dataset
		/// </summary>
		/// <param name="xmlDatei">ist der Name der Quell-XML-Datei</param>
		///<returns>true wenn alles vollständig ist</returns>
		public bool LeseXmlDatei(string xmlDatei){
			_DataSet.Clear();
			return LiesDatei(xmlDatei);
		}
		
		/// <summary>
		/// Schreibt das aktuelle Datenset in eine Datei
		/// </summary>
		/// <param name="quelle">ist der Name der Quell-Datei</param>
		/// <param name="ziel">ist der Name der Ziel-XML-Datei</param>
		///<returns>true wenn alles vollständig ist</returns>
		public bool SchreibeXmlDatei( string quelle , string ziel){
			bool retVal = false;
			
			try {
				_DataSet.Clear();
				using (XmlReader xr = XmlReader.Create(quelle, SichereLeseEinstellungen())) {
					_DataSet.ReadXml(xr);
				}
				retVal = SchreibeDatei(ziel);
			} catch {}
			return retVal;
		}		
		
		/// <summary>
		/// Lies die Datei in das Datenset
		/// </summary>
		/// <param name="quelle">ist der Name der Quell-Datei</param>
		///<returns>true wenn alles vollständig ist</returns>
		private bool LiesDatei(string quelle) {
			bool retVal = false;
			StreamReader dh = null;
			ICryptoTransform decrypt = null;
			
			try {
				decrypt = new RijndaelManaged().CreateDecryptor(_key, _IV);
				dh = new StreamReader(quelle);
				CryptoStream cryptostreamDecr = new CryptoStream(dh.BaseStream, decrypt, CryptoStreamMode.Read );
				using (XmlReader xr = XmlReader.Create(cryptostreamDecr, SichereLeseEinstellungen())) {
					_DataSet.ReadXml(xr);
				}

				decrypt.Dispose();
				decrypt = null;
				
				cryptostreamDecr.Close();
				cryptostreamDecr = null;
				
				retVal = true;
			} catch {
				retVal = false;
			} finally {
				if (decrypt != null){
					decrypt.Dispose();
				}
				if (dh != null){
					dh.Close();
					dh = null;
				}
			}	
			return retVal;
		}
		
		/// <summary>
		/// Schreibt das aktuelle Datenset in eine Datei
		/// </summary>
		/// <param name="ziel">ist der Name der Ziel-Datei</param>
		///<returns>true wenn alles vollständig ist</returns>
		private bool SchreibeDatei(string ziel){
			bool retVal = false;
			StreamWriter dw = null;
			try{
				ICryptoTransform encrypt = new RijndaelManaged().CreateEncryptor(_key, _IV);
				dw = new StreamWriter(ziel, false, new UTF8Encoding(false));
				CryptoStream cryptostreamEncr = new CryptoStream(dw.BaseStream, encrypt, CryptoStreamMode.Write, true);
				_DataSet.WriteXml(cryptostreamEncr);

				cryptostreamEncr.Close();
				cryptostreamEncr = null;
				encrypt.Dispose();
				
				retVal = true;
				dw.Close();
				dw = null;
			}				
			catch { 
				retVal = false;
				
			}	
			finally {
				if (dw != null){
					dw.Close();
					dw = null;
				}
			}	
			
			return retVal;
		}
		
		/// <summary>
		/// Leseeinstellungen ohne DTD-Verarbeitung und externe Entitäten
		/// </summary>
		private static XmlReaderSettings SichereLeseEinstellungen() {
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			return settings;
		}
	}
}
