/*
 * Persists window positions and named string settings in a DataSet with two tables, Window and
 * Property, each keyed by name. The constructor registers the table schema, then fills it from an
 * XML file in the per-user or all-users application data folder. Callers read or store values
 * through FensterPosition and Eigenschaft, choosing the direction with Modus. The data is written
 * back to the file only in Dispose, so an instance must be disposed for changes to persist.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Text;
using System.IO;

namespace ZalveVex
{
	internal class Konfiguration :IDisposable
	{
		#region Public Funktionen
		public Konfiguration() : this(false, _StandardDateiname)
		{
		}
		public Konfiguration(bool alleBenutzer) : this(alleBenutzer, _StandardDateiname)
		{
		}
		/// <summary>
		/// alleBenutzer picks the folder: the all-users data path when true, the current user's
		/// otherwise; the two shorter constructors pass false and "config.xml".
		/// </summary>
		public Konfiguration(bool alleBenutzer, string dateiName)
		{
			_AlleBenutzer=alleBenutzer;
			this._AktuellerDateiname=dateiName;
			//
			// Creates a new DataSet object. 
			//
			_DataSet = new DataSet("ALREREL-config");
			//
			// Tabellen anlegen
			//  
			TabellenRegistrieren();
			//
			// Daten einlesen
			// 
			try
			{
				// Read and parse errors are swallowed, so a missing or damaged file leaves the
				// empty tables from TabellenRegistrieren in place. The schema must exist before
				// this call so that stored values load as the registered column types.
				_DataSet.ReadXml(AktuellerDateiname);
			}
			catch
			{
			}
		}

		public void Dispose()
		{
			// Saving happens only here; a failed write is swallowed inside XmlSpeichern.
			XmlSpeichern();
			_DataSet.Dispose();
			_DataSet = null;
		}
	
		/// <summary>
		/// Always resolves under the per-user data folder with the default file name, independent
		/// of any instance's AlleBenutzer or file name.
		/// </summary>
		public static string StandardName
		{
			get
			{
				string standardName = Application.UserAppDataPath;
				CheckDirectorySeparator(ref standardName);
				standardName += _StandardDateiname;
				return standardName;
			}
		}
		public bool AlleBenutzer 
		{ 
			get 
			{ 
				return this._AlleBenutzer; 
			} 
		}
		/// <summary>
		/// Example: with AlleBenutzer true and file name "settings.xml", this yields the common
		/// data path, one separator, then "settings.xml". Constructor and Dispose both use this
		/// path.
		/// </summary>
		public string AktuellerDateiname
		{
			get 
			{ 
				string dateiName="";
				if (_AlleBenutzer)
				{
					dateiName = Application.CommonAppDataPath;
				}
				else
				{
					dateiName = Application.UserAppDataPath;
				}
				CheckDirectorySeparator(ref dateiName);
				dateiName += _AktuellerDateiname;
				return dateiName;
			} 
		}
		/// <summary>
		/// Appends the platform separator only when it is missing, so "a\" stays "a\" and "a"
		/// becomes "a\"; null is left null.
		/// </summary>
		public static void CheckDirectorySeparator(ref string path)
		{
			string s = System.IO.Path.DirectorySeparatorChar.ToString();
			if (path!=null && !path.EndsWith(s))
				path = path + s;
		}
		public enum Modus : int { Speichern=0 , Lesen=1 }
		public void FensterPosition(System.Windows.Forms.Form f , Modus m)
		{
			switch (m)
			{
				case Modus.Speichern :
					FensterPositionSpeichern(f);
					break;
				case Modus.Lesen :
					FensterPositionLesen(f);
					break;
			}
		}
		/// <summary>
		/// In read mode wert is overwritten: with the stored value, or with "" when the name is
		/// absent or the value is not a string.
		/// </summary>
		public void Eigenschaft(string name , ref string wert , Modus m)
		{
			switch (m)
			{
				case Modus.Speichern :
					EigenschaftSpeichern(name , wert);
					break;
				case Modus.Lesen :
					EigenschaftLesen(name , out wert);
					break;
			}
		}

		#endregion
		#region Interne Funktionen
		private void XmlSpeichern()
		{
			System.Xml.XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(AktuellerDateiname , Encoding.UTF8);
				writer.Formatting = System.Xml.Formatting.Indented;
				writer.Indentation = 8;
				// Passing true writes standalone="yes" in the XML declaration; the comment records
				// who saved the file and when.
				writer.WriteStartDocument(true);
				writer.WriteComment("config-file from " + Environment.UserName + " from " + System.DateTime.Now.ToString());
				_DataSet.WriteXml(writer);
			}
			catch
			{
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();   
					writer = null;
				}
			}
		}
		private void FensterPositionLesen(System.Windows.Forms.Form f)
		{
			DataRow  dr = null;
			DataTable dt = _DataSet.Tables[Tabellen.Window.ToString()];
			dr = dt.Rows.Find(f.Name);
			if (dr != null)
			{
				try
				{
					// A row first saved while the form was minimized or maximized has no Left
					// value, so this cast throws and the catch leaves the form unchanged. An
					// exception on a later cast keeps the values already applied.
					f.Left = (int) dr[FensterSpalten.Left.ToString()];
					f.Top = (int) dr[FensterSpalten.Top.ToString()];
					// Size is restored only for resizable forms; fixed-border forms keep their
					// designed size.
					if (f.FormBorderStyle == FormBorderStyle.Sizable)
					{
						f.Width = (int) dr[FensterSpalten.Width.ToString()];
						f.Height = (int) dr[FensterSpalten.Height.ToString()];
					}
					// The state is stored as an int; anything other than Maximized, including
					// Minimized, comes back as Normal.
					if ((FormWindowState) dr[FensterSpalten.WindowState.ToString()] == FormWindowState.Maximized)
					{
						f.WindowState = FormWindowState.Maximized;
					}
					else
					{
						f.WindowState = FormWindowState.Normal;
					}
				}
				catch
				{
				}
			}
			dt.Dispose();
			dt = null;
		}
		private void FensterPositionSpeichern(System.Windows.Forms.Form f)
		{
			DataRow  dr = null;
			DataTable dt = _DataSet.Tables[Tabellen.Window.ToString()];
			dr = dt.Rows.Find(f.Name);
			if (dr == null)
			{
				dr = dt.NewRow();
				dr[FensterSpalten.Name.ToString()] = f.Name;
				dt.Rows.Add(dr);
			}
			//Fensterzustand speichern , der ist egal , wird immer gespeichert						
			dr[FensterSpalten.WindowState.ToString()] = Convert.ToInt32(f.WindowState);
			//Fenster-Dimensionen nur wenn er nicht gerade minimiert oder maximiert ist
			if (f.WindowState==FormWindowState.Normal)
			{
				dr[FensterSpalten.Left.ToString()] = f.Left;
				dr[FensterSpalten.Top.ToString()] = f.Top;
				dr[FensterSpalten.Height.ToString()] = f.Height;
				dr[FensterSpalten.Width.ToString()] = f.Width;
			}
			dr.AcceptChanges();
		}
		private void EigenschaftLesen(string name , out string wert)
		{
			DataRow dr=null;
			DataTable dt = _DataSet.Tables[Tabellen.Property.ToString()];
			wert="";
			dr=dt.Rows.Find(name);
			if (dr!=null)
			{
				try
				{
					wert = (string) dr[EigenschaftenSpalten.Value.ToString()];
				}
				catch 
				{
				}
			}
			dt.Dispose();
			dt = null;
		}
		private void EigenschaftSpeichern(string name , string wert)
		{
			DataRow dr=null;
			DataTable dt = _DataSet.Tables[Tabellen.Property.ToString()];
			dr = dt.Rows.Find(name);
			if (dr==null)
			{
				dr = dt.NewRow();
				dr[EigenschaftenSpalten.Name.ToString()] = name;
				dt.Rows.Add(dr);
			}
			dr[EigenschaftenSpalten.Value.ToString()] = wert;
			dr.AcceptChanges();
		}
		#region Tabellendefinitionen
		private const string _StandardDateiname = "config.xml";
		private bool _AlleBenutzer;
		private string _AktuellerDateiname="config.xml";
		private DataSet  _DataSet;
		private enum Tabellen
		{
			Window=0,
			Property=1
		}
		private enum FensterSpalten
		{
			Name=0,
			Left=1,
			Top=2,
			Height=3,
			Width=4,
			WindowState=5
		}
		private enum EigenschaftenSpalten
		{
			Name=0,
			Value=1
		}
		/// <summary>
		/// The Name column is the primary key of each table, which makes Rows.Find work and rejects
		/// two rows with the same name. The same one-element key array is refilled for the second
		/// table.
		/// </summary>
		protected void TabellenRegistrieren()
		{
			// 
			// Tabellen für die Position von Fenstern
			//
			DataTable dt;
			DataColumn[] keys = new DataColumn[1];
			dt = _DataSet.Tables.Add(Tabellen.Window.ToString());
			keys[0] = dt.Columns.Add(FensterSpalten.Name.ToString() , Type.GetType("System.String"));
			dt.Columns.Add(FensterSpalten.Left.ToString() , Type.GetType("System.Int32"));
			dt.Columns.Add(FensterSpalten.Top.ToString() , Type.GetType("System.Int32"));
			dt.Columns.Add(FensterSpalten.Height.ToString() , Type.GetType("System.Int32"));
			dt.Columns.Add(FensterSpalten.Width.ToString() , Type.GetType("System.Int32"));
			dt.Columns.Add(FensterSpalten.WindowState.ToString() , Type.GetType("System.Int32")); 
			dt.PrimaryKey = keys;
			dt.Dispose();
			dt = null;
			// 
			// Tabellen für Eigenschaften
			//
			dt = _DataSet.Tables.Add(Tabellen.Property.ToString());
			keys[0] = dt.Columns.Add(EigenschaftenSpalten.Name.ToString() , Type.GetType("System.String"));
			dt.Columns.Add(EigenschaftenSpalten.Value.ToString() , Type.GetType("System.String"));
			dt.PrimaryKey = keys;
			dt.Dispose();
			dt = null;
		}
		#endregion
		#endregion
	}
}
