/*
 * Main configuration window that wires settings, several XML data sets, a transmitter link on a
 * COM port and a medium list into one form. The constructor does all setup in a fixed order: build
 * the controls, load the stored parameters, configure the transmitter object from those
 * parameters, then fill each tab. Menu items and buttons pass reads and writes on to
 * LeseTransmitterdaten and SchreibeTransmitterdaten, and the combined send-and-read only reads
 * back after a successful write. The window position is restored on load and saved on closing, and
 * the shared _Konfiguration object is disposed at that point and set to null so it is not disposed
 * twice.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Timers;
using System.Threading;
using System.Windows.Forms;

namespace ZalveVex.GUI
{
    /// <summary>
    /// Hauptfenster der MMA-Konfiguration
    /// </summary>
    public partial class Hauptmaske : Form
    {
        /// <summary>
        /// Localized texts for message boxes and prompts are looked up by key in the
        /// "ZalveVex.WinFormStrings" resources of this assembly; GetString returns null for a key
        /// that is not present.
        /// </summary>
        private ResourceManager _locRM = new ResourceManager("ZalveVex.WinFormStrings", typeof(Hauptmaske).Assembly);
        /// <summary>
        /// Application settings instance; the constructor reads the port, medium folder, language
        /// codes and pipe diameter limits from it, and the options dialog writes the COM port back
        /// through Save.
        /// </summary>
        private Properties.Settings _param = new Properties.Settings();
        /// <summary>
        /// Transmitter link shared by all read and write paths; the constructor sets its port,
        /// medium code and software version thresholds before any tab is filled.
        /// </summary>
        private ALREREL.Transmitter _tm = new ALREREL.Transmitter();
        /// <summary>
        /// Medium list; its folder and language code are set in the constructor from the settings
        /// and the current UI culture.
        /// </summary>
        private Medium.Medien _medien = new Medium.Medien();
        private XML.NormDat _normDat = new XML.NormDat();
        private XML.CfgDat _cfgDat = new XML.CfgDat();
        private XML.OemDat _oemDat = new XML.OemDat();
        private XML.ModellDat _modellDat = new XML.ModellDat();
        const string SplitV = "SplitV";
        private string Sprache { get; set; }
        private DefDaten _defMessgroesse;
        /// <summary>
        /// Aktuelle Einheit der Messgröße im Transmitter
        /// </summary>
        private ALREREL.Einheit _aktDlgEinheit;
        private Konfiguration _Konfiguration;
        private MedFaktor _MediumSet;
        private bool MesseinheitImTransmitterGeaendert;
        private ALREREL.Messgroesse _mgA1Alt;
        private ALREREL.Messgroesse _mgA2Alt;
        private ALREREL.Messgroesse _mgDTAlt;
        /// <summary>
        /// Pipe diameter release flag and limits are copied once from the settings in the
        /// constructor, so later changes to the settings do not reach these fields while the window
        /// is open.
        /// </summary>
        private bool _DNfreigabe;
        private double _DNmin;
        private double _DNmax;
        private FPPtool.FPPtool _fpp;
        private string _Passwort = "";

        /// <summary>
        /// Fixed upper limit per flow quantity, used with SI units; it holds the same ten keys as
        /// the US table below, so a lookup with any other quantity finds no entry in either table.
        /// </summary>
        private Dictionary<ALREREL.Messgroesse, float> _fixedUpperLimitsSI = new Dictionary<ALREREL.Messgroesse, float>()
        {
            { ALREREL.Messgroesse.Massenstrom_kg_h,     400000.0f },
            { ALREREL.Messgroesse.Massenstrom_kg_min,    6666.66650390625f },
            { ALREREL.Messgroesse.Massenstrom_kg_s,     111.111114501953f },
            { ALREREL.Messgroesse.Normstroemungsgeschwindigkeit,          300.0f },
            { ALREREL.Messgroesse.Volumenstrom_m3_h,      5000.0f },
            { ALREREL.Messgroesse.Volumenstrom_l_min, 5000000.0f },
            { ALREREL.Messgroesse.Volumenstrom_l_s,     83333.3359375f },
            { ALREREL.Messgroesse.Volumenstrom,     300000.0f },
            { ALREREL.Messgroesse.Volumenstrom_m3_min,   5000.0f },
            { ALREREL.Messgroesse.Volumenstrom_m3_s,         83.333335876465f }
        };
        /// <summary>
        /// US variant of the upper limit table; it matches the SI table except for three entries:
        /// Normstroemungsgeschwindigkeit, Volumenstrom_m3_h and Volumenstrom_m3_min.
        /// </summary>
        private Dictionary<ALREREL.Messgroesse, float> _fixedUpperLimitsUS = new Dictionary<ALREREL.Messgroesse, float>()
        {
            { ALREREL.Messgroesse.Massenstrom_kg_h,    400000.0f },
            { ALREREL.Messgroesse.Massenstrom_kg_min,   6666.66650390625f },
            { ALREREL.Messgroesse.Massenstrom_kg_s,    111.111114501953f },
            { ALREREL.Messgroesse.Normstroemungsgeschwindigkeit,       59055.1015625f },
            { ALREREL.Messgroesse.Volumenstrom_m3_h,      2942.889f },
            { ALREREL.Messgroesse.Volumenstrom_l_min, 5000000.0f },
            { ALREREL.Messgroesse.Volumenstrom_l_s,    83333.3359375f },
            { ALREREL.Messgroesse.Volumenstrom,    300000.0f },
            { ALREREL.Messgroesse.Volumenstrom_m3_min, 176573.296875f },
            { ALREREL.Messgroesse.Volumenstrom_m3_s,         83.333335876465f }
        };

        private System.ComponentModel.IContainer components;
        private MenuStrip menuHauptmaske;
        private StatusStrip statusHauptmaske;
        private Panel panelOben;
        private Button btnTransmitterSenden;
        private Button btnTransmitterLesen;
        private SplitContainer splitContainer1;
        private Label lblTransmitterdaten;
        private ListView lvAktuell;
        private TabControl tabControlALREREL;
        private TabPage tabPageAusgang1;
        private GroupBox gboA1Schaltpunkt;
        private Label lblA1Schaltpunkt2;
        private Label lblA1Schaltpunkt1;
        private Label lblA1Hysterese1;
        private Label lblA1Schaltpunkt;
        private GroupBox gboA1Messbereich;
        private Label lblA1MBbisEinh;
        private ComboBox cboA1MBvonEinh;
        private Label lblA1MBbis;
        private Label lblA1MBvon;
        private GroupBox gboA1Ausgangsbereich;
        private ComboBox cboA1ABvonEinh;
        private Label lblA1AusgangsSignal;
        private ComboBox cboA1AusgangsSignal;
        private Label lblA1ABbisEinh;
        private Label lblA1ABbis;
        private Label lblA1ABvon;
        private ComboBox cboA1Messgroesse;
        private Label lblA1Messgroesse;
        private ComboBox cboA1SchalterTyp;
        private Label lblA1SchalterTyp;
        private ComboBox cboA1SchalterMode;
        private Label lblA1SchalterMode;
        private ComboBox cboA1AusgangsArt;
        private Label lblA1Ausgangsart;
        private TabPage tabPageAusgang2;
        private GroupBox gboA2Schaltpunkt;
        private Label lblA2Schaltpunkt2;
        private Label lblA2Schaltpunkt1;
        private Label lblA2Hysterese;
        private Label lblA2Schaltpunkt;
        private GroupBox gboA2Messbereich;
        private Label lblA2MBbisEinh;
        private ComboBox cboA2MBvonEinh;
        private Label lblA2MBbis;
        private Label lblA2MBvon;
        private GroupBox gboA2Impuls;
        private Label lblA2ImpulswertEinh;
        private Label lblA2ImpulslaengeEinh;
        private Label lblA2Impulswert;
        private Label lblA2Impulslaenge;
        private ComboBox cboA2Messgroesse;
        private Label lblA2Messgroesse;
        private ComboBox cboA2SchalterTyp;
        private Label lblA2SchalterTyp;
        private ComboBox cboA2SchalterMode;
        private Label lblA2SchalterMode;
        private ComboBox cboA2AusgangsArt;
        private Label lblA2Ausgangsart;
        private TabPage tabPageDisplay;
        private GroupBox gboDDisplay;
        private CheckBox chkDHGbeleuchtung;
        private ComboBox cboDDisplayMode;
        private TabPage tabPageJustage;
        private GroupBox gboJWerksJustage;
        private Button btnJWerksJustageAktivieren;
        private GroupBox gboJKundenJustage;
        private TabPage tabPageMesswert;
        private DataGridView dgvMMesswert;
        private GroupBox gboMMinMaxReset;
        private Button btnMMinMaxReset;
        private GroupBox gboMNormverbrauchReset;
        private Button btnMNormverbrauchReset;
        private Label lblMIntervallEinh;
        private CheckBox chkMAutoabfrage;
        private ColumnHeader Element;
        private ColumnHeader Wert;
        private Label lblA1SiUs;
        private RadioButton rbtnA1US;
        private RadioButton rbtnA1SI;
        private Label lblA2Messwerteinheit;
        private RadioButton rbtnA2US;
        private RadioButton rbtnA2SI;
        private ToolStripStatusLabel toolStripStatusLabelInfo;
        private Label lblJJustage;
        private ComboBox cboJJustage;
        private Label lblJRefWertEinh;
        private Label lblJRefWert;
        private Label lblJIstWertEinh;
        private Label lblJIstWert;
        private Button btnJJustageSpeichern;
        private NumericUpDown txtMIntervall;
        private System.Windows.Forms.Timer timerMesswertHolen;
        private ToolStripMenuItem dateiToolStripHMDatei;
        private ToolStripMenuItem beendenToolStripHMDatei;
        private ToolStripMenuItem transmitterToolStripHM;
        private ToolStripMenuItem lesenToolStripHMTransmitter;
        private ToolStripMenuItem sendenToolStripHMTransmitter;
        private ToolStripMenuItem extrasToolStripHM;
        private ToolStripMenuItem optionenToolStripHMExtras;
        private ToolStripMenuItem infoToolStripHM;
        private ToolStripMenuItem infoÜberToolStripHMInfo;
        private NumericUpDown txtJRefWert;
        private NumericUpDown txtA1MBbis;
        private NumericUpDown txtA1MBvon;
        private NumericUpDown txtA1ABbis;
        private NumericUpDown txtA1ABvon;
        private NumericUpDown txtA1Schaltpunkt2;
        private Label lblA1Hysterese2Einh;
        private NumericUpDown txtA1Hysterese2;
        private NumericUpDown txtA1Hysterese1;
        private NumericUpDown txtA2MBvon;
        private NumericUpDown txtA2Schaltpunkt1;
        private Label lblA2Hysterese2Einh;
        private Label lblA2Hysterese1Einh;
        private NumericUpDown txtA2MBbis;
        private NumericUpDown txtA2Impulswert;
        private NumericUpDown txtA2Impulslaenge;
        private NumericUpDown txtA2Hysterese1;
        private NumericUpDown txtA2Hysterese2;
        private NumericUpDown txtA2Schaltpunkt2;
        private Button btnMWerteHolen;
        private GroupBox gboDBezeichnung;
        private TextBox txtDBezeichnung;
        private CheckBox chkJKundenJustage;
        private Label lblDBeschreibung;
        private NumericUpDown txtJTMMesswert;
        private Label lblMNormverbrauchEinh;
        private NumericUpDown txtMNormverbrauch;
        private CheckedListBox lboMMinMaxReset;
        private Label lblA1MbBereich;
        private Label lblA1AbBereich;
        private Label lblA2MbBereich;
        private Label lblA2ILaengeBereich;
        private Label lblA2IWertBereich;
        private System.Windows.Forms.Timer timerKundenJustage;
        private TabPage tabPageEinstellungen;
        private Button btnDBeschreibungSpeichern;
        private Label lblDisplayMode;
        private Label lblJJReferenzBereich;
        private Label lblJKundenJustageInfo;
        private Label lblStatusmeldungen;
        private ListBox lboStatusmeldungen;
        private ToolStripMenuItem statusmeldungToolStripHMDatei;
        private ToolStripSeparator toolStripSeparator1;
        private CheckBox chkJKundenjustageStroemung;
        private CheckBox chkJKundenjustageTemperatur;
        private NumericUpDown txtJIntervall;
        private Label lblJIntervallEinh;
        private ToolStripStatusLabel toolStripStatusLabelPort;
        private ToolStripStatusLabel toolStripStatusLabelVersion;
        private Label lblMeldung;
        private Button btnTransmitterSendenLesen;
        private GroupBox gboEMedium;
        private PictureBox picEWarnung;
        private TextBox txtEMediumText;
        private Label lblEMediumText;
        private ComboBox cboEMedien;
        private Label lblEMedium;
        private Label lblEWarnungInfo;
        private CheckBox chkEMediumFreigabe;
        private RadioButton rbtnEMedium2;
        private RadioButton rbtnEMedium1;
        private ToolStripProgressBar toolStripProgressBarTM;
        private GroupBox gboA1Ausgang;
        private GroupBox gboA2Ausgang;
        private GroupBox gboMMesswert;
        private GroupBox gboESystemwerte;
        private Button btnERohrnennweite;
        private NumericUpDown txtERohrnennweite;
        private Label lblERohrnennweiteEinh;
        private Label lblERohrnennweite;
        private Label lblERWeiteBereich;
        private Label lblEPDruckBereich;
        private NumericUpDown txtEProzessdruck;
        private Button btnEDruckSpeichern;
        private Label lblEProzessdruck;
        private Label lblEProzessdruckEinh;
        private TabPage tabPageDTransmitter;
        private GroupBox gboEDTAusgangsbereich;
        private Label lblEDTAusgangsSignal;
        private ComboBox cboEDTAusgangsSignal;
        private Label label7;
        private GroupBox gboEDTMessbereich;
        private Label lblEDTMbBereich;
        private NumericUpDown txtEDTMBbis;
        private NumericUpDown txtEDTMBvon;
        private Label lblDTMBbisEinh;
        private ComboBox cboEDTMBvonEinh;
        private Label lblEDTMBbis;
        private Label lblEDTMBvon;
        private CheckBox chkERohrnennweite;
        private CheckBox chkEProzessdruck;
        private Button btnEWerksJustageAktivieren;
        private GroupBox gboEWerksJustage;
        private TabPage tabPageBusKonfiguration;
        private CheckBox chkENormbedingungen;
        private Label lblENormbedingungTemperaturEinh;
        private Label lblENormbedingungDruckEinh;
        private NumericUpDown txtENormbedingungDruck;
        private NumericUpDown txtENormbedingungTemperatur;
        private Button btnENormDruckSpeichern;
        private Label lblENormbedingungen;
        private GroupBox gboA1MinimalStroemungsAbschaltung;
        private CheckBox chkMinimalStroemungsAbschaltungAktiv;
        private Label lblA1HystereseEinh;
        private Label lblA1AbschaltwertEinh;
        private NumericUpDown txtA1Hysterese;
        private NumericUpDown txtA1Abschaltwert;
        private Label lblA1Hysterese;
        private Label lblA1Abschaltwert;
        private GroupBox gboBCEinstellungen;
        private Label lblBCBaudrate;
        private ComboBox cboBCStopBit;
        private Label lblBCStopBit;
        private ComboBox cboBCBaudrate;
        private Label lblParity;
        private Button btnENormTemperaturSpeichern;
        private Label lblBCNetzwerkadresseBereich;
        private NumericUpDown txtBCNetzwerkadresse;
        private Label lblBCNetzwerkadresse;
        private Label lblBCBusprotokoll;
        private Label lblBCBusprotokollType;
        private ComboBox cboBCParitaet;
        private ComboBox cboEDTTransmitterTyp;
        private Label lblEDTTransmitterTyp;
        private Label lblA1Hysterese1Einh;
        private NumericUpDown txtA1Schaltpunkt1;
        private GroupBox gboMMessrate;
        private Label lblMMessrateBereich;
        private NumericUpDown txtMMessrate;
        private Button btnMMessrateSenden;
        private Label lblMMessrateEinh;
        private Label lblMMessrate;
        private TabPage tabPageFPP;
        private GroupBox gpoFpp;
        private Label lblFppSchritt3;
        private Button btnFppTmLesen;
        private Label lblFppSchritt1;
        private Label lblFppPfad;
        private TextBox txtFppPfad;
        private Label lblFppDatei;
        private TextBox txtFppDatei;
        private Button btnFppUpdate;
        private Label lblFppBeschreibung;
        private TextBox txtFppBezeichnung;
        private Label lblFppSchritt2;
        private TextBox txtFppSchritt2;
        private TextBox txtFppSchritt2Passwort;
        private Label lblFppPasswort;
        private Label lblA10PAbschaltBereich;

        public Hauptmaske()
        {
            // Controls must exist before anything below writes to labels, the title or the tabs.
            InitializeComponent();
            _Konfiguration = new Konfiguration(true);

            // Current, new and calibration medium states start as the standard medium with a
            // factor of 1.0, so medium factors have a defined starting value before any
            // transmitter data is read.
            _MediumSet._SetAkt = eeMediumsatz.msStdMedium;
            _MediumSet._SetNeu = eeMediumsatz.msStdMedium;
            _MediumSet._FaktorAkt = 1.0f;
            _MediumSet._FaktorNeu = 1.0f;
            _MediumSet._FaktorKalib = 1.0f;

            // The OEM, configuration, norm and model data are loaded first because the title, the
            // version thresholds and the tab setup below read from them.
            LeseOemParameter();
            LeseCfgParameter();
            LeseNormDatParameter();
            LeseModellDatParameter();

            _DNfreigabe = _param.FreigabeRohrnennweite;
            _DNmin = _param.Limit_RohrnennweiteMin;
            _DNmax = _param.Limit_RohrnennweiteMax;

            MesseinheitImTransmitterGeaendert = false;

            // The title from the OEM data replaces the designer title only if it is neither null
            // nor empty; otherwise the form keeps its default text.
            if (_oemDat.TitelHauptmaske != null && 0 < _oemDat.TitelHauptmaske.Length)
                this.Text = _oemDat.TitelHauptmaske;

            lblMeldung.Visible = false;

            // GetFullPath turns a relative medium folder into an absolute path based on the
            // current working directory, so the folder is fixed at startup even if the working
            // directory changes later.
            _medien.Ordner = Path.GetFullPath(_param.MediumOrdner);

            CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Only a German UI culture chooses the German medium language code and "de"; every
            // other culture, such as fr-FR, falls back to the English code and "en".
            if ("de" == ci.TwoLetterISOLanguageName)
            {
                _medien.Sprache = _param.KzSpracheGER;
                Sprache = "de";
            }
            else
            {
                _medien.Sprache = _param.KzSpracheENG;
                Sprache = "en";
            }

            _tm.ComPort = _param.COM_Port;
            _tm.MediumLuftKZ = _param.MediumLuftKZ;
            Int32 version;
            // Each CfgVersion call returns a software version threshold through its out parameter,
            // and the same local variable is reused for the next call, so each value is assigned
            // to the transmitter right after it is read.
            CfgVersionV100(out version);
            _tm.WahlMediumAbSwVersion = version;
            CfgVersionV200(out version);
            _tm.MBus0PunktabschaltungAbSwVersion = version;
            CfgVersionV300(out version);
            _tm.MessrateAbSwVersion = version;
            try
            {
                var ver = this.ProductVersion.Split('.');
                toolStripStatusLabelVersion.Text = string.Format("V{0}.{1:00}.{2:000}", Convert.ToInt16(ver[0]), Convert.ToInt16(ver[1]), Convert.ToInt16(ver[2]));
            }
            catch
            {
                // Fewer than three parts, a part that is not a number, or a value outside the
                // Int16 range makes the formatting throw, and the raw version string is shown
                // instead, for example "V1.2".
                toolStripStatusLabelVersion.Text = string.Format("V{0}", this.ProductVersion);
            }
            toolStripStatusLabelPort.Text = string.Format("Port: {0}", _param.COM_Port);

            // Every tab is set up after the transmitter and the parameters are configured, because
            // the tabs are filled from that state.
            InitialisiereTabAusgang1();
            InitialisiereTabAusgang2();
            InitialisiereTabDisplay();
            InitialisiereTabJustage();
            InitialisiereTabMesswert();
            InitialisiereTabEinstellungen();
            InitialisiereTabDruckTransmitter();
            InitialisiereTabBuskonfiguration();

            // Defaulteinstellungen
            _defMessgroesse.mgMassenstrom = ALREREL.Messgroesse.Massenstrom_kg_h;
            _defMessgroesse.mgStroemung = ALREREL.Messgroesse.Normstroemungsgeschwindigkeit;
            _defMessgroesse.mgTemperatur = ALREREL.Messgroesse.Temperatur;
            _defMessgroesse.mgVolumenstrom = ALREREL.Messgroesse.Volumenstrom_m3_h;

            // The release check runs last, once the controls, parameters and defaults are all in
            // place.
            PruefeFreigabeVomHauptprogramm();
        }

        private void beendenToolStripHMDatei_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void statusmeldungToolStripHMDatei_Click(object sender, EventArgs e)
        {
            // The confirmation prompt only appears when the list has entries; if the list is empty
            // or the user answers No, both the list and the status text stay as they are.
            if ((0 < lboStatusmeldungen.Items.Count) &&
                (DialogResult.Yes == MessageBox.Show(_locRM.GetString("txtStatusmeldungenLoeschen"),
                                                     _locRM.GetString("txtProgrammname"),
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Question)))
            {
                lboStatusmeldungen.Items.Clear();
                toolStripStatusLabelInfo.Text = "";
            }
        }

        private void lesenToolStripHMTransmitter_Click(object sender, EventArgs e)
        {
            LeseTransmitterdaten();
        }

        private void sendenToolStripHMTransmitter_Click(object sender, EventArgs e)
        {
            SchreibeTransmitterdaten();
        }

        private void optionenToolStripHMExtras_Click(object sender, EventArgs e)
        {
            // Schnittstelle anpassen
            Optionen f = new Optionen();
            f.ComPort = _param.COM_Port;
            f.StartPosition = FormStartPosition.CenterParent;
            // Port, settings and status label are only changed when the dialog returns OK; on
            // cancel the previous port stays active on the transmitter.
            if (DialogResult.OK == f.ShowDialog(this))
            {
                _tm.ComPort = f.ComPort;
                // The new port goes to the live transmitter object and to the saved settings, so
                // it applies now and at the next start.
                _param.COM_Port = f.ComPort;
                _param.Save();
                toolStripStatusLabelPort.Text = string.Format("Port: {0}", _param.COM_Port);
            }
        }

        private void infoÜberToolStripHMInfo_Click(object sender, EventArgs e)
        {
            About f = new About();
            f.Logo = _oemDat.LogoAbout;
            f.CopyRight = _oemDat.CopyRight;
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog(this);
        }

        private void btnTransmitterLesen_Click(object sender, EventArgs e)
        {
            LeseTransmitterdaten();
        }

        private void btnTransmitterSchreiben_Click(object sender, EventArgs e)
        {
            SchreibeTransmitterdaten();
        }

        /// <summary>
        /// Combined action: the read-back is skipped when the write reports failure, so the fields
        /// keep what the user entered instead of being overwritten by old device values.
        /// </summary>
        private void btnTransmitterSendenLesen_Click(object sender, EventArgs e)
        {
            if (SchreibeTransmitterdaten())
            {
                LeseTransmitterdaten();
            }
        }

        private void lboStatusmeldungen_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaving the list clears the status bar text.
        /// </summary>
        private void lboStatusmeldungen_Leave(object sender, EventArgs e)
        {
            toolStripStatusLabelInfo.Text = "";
        }

        private void lboStatusmeldungen_DoubleClick(object sender, EventArgs e)
        {
            // als MessageBox anzeigen
            if (-1 < lboStatusmeldungen.SelectedIndex)
            {
                string text = lboStatusmeldungen.SelectedItem.ToString();
                // A message that starts with a ten-character bracketed prefix, with '[' at index 0
                // and ']' at index 9, gets a line break inserted at index 11, after the character
                // that follows the bracket, so the prefix sits on its own line; for example
                // "[12:34:56] Text" becomes "[12:34:56] " and "Text" on the next line.
                if ((0 == text.IndexOf('[')) &&
                    (9 == text.IndexOf(']')))
                    text = text.Insert(11, "\n");
                // Semicolons act as line separators in stored messages, so "A;B" is shown as two
                // lines.
                text = text.Replace(';', '\n');
                MessageBox.Show(text,
                                _locRM.GetString("txtProgrammname"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Start parameters are processed in Shown, which WinForms raises after Load, so the
        /// restored window is already visible when they are handled.
        /// </summary>
        private void Hauptmaske_Shown(object sender, EventArgs e)
        {
            StartParameterAuswerten();
        }

        /// <summary>
        /// The base Load handling runs first, and the saved window position is then applied before
        /// the form first appears.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            HoleFensterPosition(this);
        }

        /// <summary>
        /// The null check ties position saving and disposal to the first close only; setting the
        /// field to null makes the finalizer and any repeated closing skip both steps.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (null != _Konfiguration)
            {
                SpeichereFensterPosition(this);

                _Konfiguration.Dispose();
                _Konfiguration = null;
            }
            base.OnClosing(e);
        }
        ~Hauptmaske()
        {
            if (null != _Konfiguration)
            {
                _Konfiguration.Dispose();
                _Konfiguration = null;
            }
        }
    }
}
