namespace ZalveVex.GUI
{
    partial class Hauptmaske
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hauptmaske));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lboStatusmeldungen = new System.Windows.Forms.ListBox();
            this.lblStatusmeldungen = new System.Windows.Forms.Label();
            this.lblTransmitterdaten = new System.Windows.Forms.Label();
            this.lvAktuell = new System.Windows.Forms.ListView();
            this.Element = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Wert = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabControlALREREL = new System.Windows.Forms.TabControl();
            this.tabPageAusgang1 = new System.Windows.Forms.TabPage();
            this.gboA1MinimalStroemungsAbschaltung = new System.Windows.Forms.GroupBox();
            this.lblA10PAbschaltBereich = new System.Windows.Forms.Label();
            this.chkMinimalStroemungsAbschaltungAktiv = new System.Windows.Forms.CheckBox();
            this.lblA1HystereseEinh = new System.Windows.Forms.Label();
            this.lblA1AbschaltwertEinh = new System.Windows.Forms.Label();
            this.txtA1Hysterese = new System.Windows.Forms.NumericUpDown();
            this.txtA1Abschaltwert = new System.Windows.Forms.NumericUpDown();
            this.lblA1Hysterese = new System.Windows.Forms.Label();
            this.lblA1Abschaltwert = new System.Windows.Forms.Label();
            this.gboA1Ausgang = new System.Windows.Forms.GroupBox();
            this.lblA1Ausgangsart = new System.Windows.Forms.Label();
            this.lblA1SiUs = new System.Windows.Forms.Label();
            this.cboA1AusgangsArt = new System.Windows.Forms.ComboBox();
            this.rbtnA1US = new System.Windows.Forms.RadioButton();
            this.lblA1SchalterMode = new System.Windows.Forms.Label();
            this.cboA1SchalterMode = new System.Windows.Forms.ComboBox();
            this.rbtnA1SI = new System.Windows.Forms.RadioButton();
            this.lblA1SchalterTyp = new System.Windows.Forms.Label();
            this.cboA1SchalterTyp = new System.Windows.Forms.ComboBox();
            this.lblA1Messgroesse = new System.Windows.Forms.Label();
            this.cboA1Messgroesse = new System.Windows.Forms.ComboBox();
            this.gboA1Schaltpunkt = new System.Windows.Forms.GroupBox();
            this.txtA1Schaltpunkt1 = new System.Windows.Forms.NumericUpDown();
            this.lblA1Hysterese2Einh = new System.Windows.Forms.Label();
            this.lblA1Hysterese1Einh = new System.Windows.Forms.Label();
            this.txtA1Hysterese2 = new System.Windows.Forms.NumericUpDown();
            this.txtA1Hysterese1 = new System.Windows.Forms.NumericUpDown();
            this.txtA1Schaltpunkt2 = new System.Windows.Forms.NumericUpDown();
            this.lblA1Schaltpunkt2 = new System.Windows.Forms.Label();
            this.lblA1Schaltpunkt1 = new System.Windows.Forms.Label();
            this.lblA1Hysterese1 = new System.Windows.Forms.Label();
            this.lblA1Schaltpunkt = new System.Windows.Forms.Label();
            this.gboA1Messbereich = new System.Windows.Forms.GroupBox();
            this.lblA1MbBereich = new System.Windows.Forms.Label();
            this.txtA1MBbis = new System.Windows.Forms.NumericUpDown();
            this.txtA1MBvon = new System.Windows.Forms.NumericUpDown();
            this.lblA1MBbisEinh = new System.Windows.Forms.Label();
            this.cboA1MBvonEinh = new System.Windows.Forms.ComboBox();
            this.lblA1MBbis = new System.Windows.Forms.Label();
            this.lblA1MBvon = new System.Windows.Forms.Label();
            this.gboA1Ausgangsbereich = new System.Windows.Forms.GroupBox();
            this.lblA1AbBereich = new System.Windows.Forms.Label();
            this.txtA1ABbis = new System.Windows.Forms.NumericUpDown();
            this.txtA1ABvon = new System.Windows.Forms.NumericUpDown();
            this.cboA1ABvonEinh = new System.Windows.Forms.ComboBox();
            this.lblA1AusgangsSignal = new System.Windows.Forms.Label();
            this.cboA1AusgangsSignal = new System.Windows.Forms.ComboBox();
            this.lblA1ABbisEinh = new System.Windows.Forms.Label();
            this.lblA1ABbis = new System.Windows.Forms.Label();
            this.lblA1ABvon = new System.Windows.Forms.Label();
            this.tabPageAusgang2 = new System.Windows.Forms.TabPage();
            this.gboA2Ausgang = new System.Windows.Forms.GroupBox();
            this.lblA2Ausgangsart = new System.Windows.Forms.Label();
            this.lblA2Messwerteinheit = new System.Windows.Forms.Label();
            this.cboA2AusgangsArt = new System.Windows.Forms.ComboBox();
            this.rbtnA2US = new System.Windows.Forms.RadioButton();
            this.lblA2SchalterMode = new System.Windows.Forms.Label();
            this.cboA2SchalterMode = new System.Windows.Forms.ComboBox();
            this.rbtnA2SI = new System.Windows.Forms.RadioButton();
            this.lblA2SchalterTyp = new System.Windows.Forms.Label();
            this.cboA2SchalterTyp = new System.Windows.Forms.ComboBox();
            this.lblA2Messgroesse = new System.Windows.Forms.Label();
            this.cboA2Messgroesse = new System.Windows.Forms.ComboBox();
            this.gboA2Schaltpunkt = new System.Windows.Forms.GroupBox();
            this.txtA2Hysterese2 = new System.Windows.Forms.NumericUpDown();
            this.txtA2Schaltpunkt2 = new System.Windows.Forms.NumericUpDown();
            this.txtA2Hysterese1 = new System.Windows.Forms.NumericUpDown();
            this.txtA2Schaltpunkt1 = new System.Windows.Forms.NumericUpDown();
            this.lblA2Hysterese2Einh = new System.Windows.Forms.Label();
            this.lblA2Hysterese1Einh = new System.Windows.Forms.Label();
            this.lblA2Schaltpunkt2 = new System.Windows.Forms.Label();
            this.lblA2Schaltpunkt1 = new System.Windows.Forms.Label();
            this.lblA2Hysterese = new System.Windows.Forms.Label();
            this.lblA2Schaltpunkt = new System.Windows.Forms.Label();
            this.gboA2Messbereich = new System.Windows.Forms.GroupBox();
            this.lblA2MbBereich = new System.Windows.Forms.Label();
            this.txtA2MBbis = new System.Windows.Forms.NumericUpDown();
            this.txtA2MBvon = new System.Windows.Forms.NumericUpDown();
            this.lblA2MBbisEinh = new System.Windows.Forms.Label();
            this.cboA2MBvonEinh = new System.Windows.Forms.ComboBox();
            this.lblA2MBbis = new System.Windows.Forms.Label();
            this.lblA2MBvon = new System.Windows.Forms.Label();
            this.gboA2Impuls = new System.Windows.Forms.GroupBox();
            this.lblA2IWertBereich = new System.Windows.Forms.Label();
            this.lblA2ILaengeBereich = new System.Windows.Forms.Label();
            this.txtA2Impulswert = new System.Windows.Forms.NumericUpDown();
            this.txtA2Impulslaenge = new System.Windows.Forms.NumericUpDown();
            this.lblA2ImpulswertEinh = new System.Windows.Forms.Label();
            this.lblA2ImpulslaengeEinh = new System.Windows.Forms.Label();
            this.lblA2Impulswert = new System.Windows.Forms.Label();
            this.lblA2Impulslaenge = new System.Windows.Forms.Label();
            this.tabPageDisplay = new System.Windows.Forms.TabPage();
            this.gboDBezeichnung = new System.Windows.Forms.GroupBox();
            this.btnDBeschreibungSpeichern = new System.Windows.Forms.Button();
            this.lblDBeschreibung = new System.Windows.Forms.Label();
            this.txtDBezeichnung = new System.Windows.Forms.TextBox();
            this.gboDDisplay = new System.Windows.Forms.GroupBox();
            this.lblDisplayMode = new System.Windows.Forms.Label();
            this.chkDHGbeleuchtung = new System.Windows.Forms.CheckBox();
            this.cboDDisplayMode = new System.Windows.Forms.ComboBox();
            this.tabPageJustage = new System.Windows.Forms.TabPage();
            this.gboJWerksJustage = new System.Windows.Forms.GroupBox();
            this.chkJKundenjustageStroemung = new System.Windows.Forms.CheckBox();
            this.chkJKundenjustageTemperatur = new System.Windows.Forms.CheckBox();
            this.btnJWerksJustageAktivieren = new System.Windows.Forms.Button();
            this.gboJKundenJustage = new System.Windows.Forms.GroupBox();
            this.txtJIntervall = new System.Windows.Forms.NumericUpDown();
            this.lblJIntervallEinh = new System.Windows.Forms.Label();
            this.lblJKundenJustageInfo = new System.Windows.Forms.Label();
            this.lblJJReferenzBereich = new System.Windows.Forms.Label();
            this.txtJTMMesswert = new System.Windows.Forms.NumericUpDown();
            this.chkJKundenJustage = new System.Windows.Forms.CheckBox();
            this.txtJRefWert = new System.Windows.Forms.NumericUpDown();
            this.btnJJustageSpeichern = new System.Windows.Forms.Button();
            this.lblJRefWertEinh = new System.Windows.Forms.Label();
            this.lblJRefWert = new System.Windows.Forms.Label();
            this.lblJIstWertEinh = new System.Windows.Forms.Label();
            this.lblJIstWert = new System.Windows.Forms.Label();
            this.lblJJustage = new System.Windows.Forms.Label();
            this.cboJJustage = new System.Windows.Forms.ComboBox();
            this.tabPageMesswert = new System.Windows.Forms.TabPage();
            this.gboMMessrate = new System.Windows.Forms.GroupBox();
            this.lblMMessrateBereich = new System.Windows.Forms.Label();
            this.txtMMessrate = new System.Windows.Forms.NumericUpDown();
            this.btnMMessrateSenden = new System.Windows.Forms.Button();
            this.lblMMessrateEinh = new System.Windows.Forms.Label();
            this.lblMMessrate = new System.Windows.Forms.Label();
            this.gboMMesswert = new System.Windows.Forms.GroupBox();
            this.dgvMMesswert = new System.Windows.Forms.DataGridView();
            this.btnMWerteHolen = new System.Windows.Forms.Button();
            this.chkMAutoabfrage = new System.Windows.Forms.CheckBox();
            this.txtMIntervall = new System.Windows.Forms.NumericUpDown();
            this.lblMIntervallEinh = new System.Windows.Forms.Label();
            this.gboMMinMaxReset = new System.Windows.Forms.GroupBox();
            this.lboMMinMaxReset = new System.Windows.Forms.CheckedListBox();
            this.btnMMinMaxReset = new System.Windows.Forms.Button();
            this.gboMNormverbrauchReset = new System.Windows.Forms.GroupBox();
            this.lblMNormverbrauchEinh = new System.Windows.Forms.Label();
            this.txtMNormverbrauch = new System.Windows.Forms.NumericUpDown();
            this.btnMNormverbrauchReset = new System.Windows.Forms.Button();
            this.tabPageEinstellungen = new System.Windows.Forms.TabPage();
            this.gboESystemwerte = new System.Windows.Forms.GroupBox();
            this.btnENormTemperaturSpeichern = new System.Windows.Forms.Button();
            this.lblENormbedingungTemperaturEinh = new System.Windows.Forms.Label();
            this.lblENormbedingungDruckEinh = new System.Windows.Forms.Label();
            this.txtENormbedingungDruck = new System.Windows.Forms.NumericUpDown();
            this.txtENormbedingungTemperatur = new System.Windows.Forms.NumericUpDown();
            this.btnENormDruckSpeichern = new System.Windows.Forms.Button();
            this.lblENormbedingungen = new System.Windows.Forms.Label();
            this.gboEWerksJustage = new System.Windows.Forms.GroupBox();
            this.chkENormbedingungen = new System.Windows.Forms.CheckBox();
            this.btnEWerksJustageAktivieren = new System.Windows.Forms.Button();
            this.chkEProzessdruck = new System.Windows.Forms.CheckBox();
            this.chkERohrnennweite = new System.Windows.Forms.CheckBox();
            this.btnERohrnennweite = new System.Windows.Forms.Button();
            this.txtERohrnennweite = new System.Windows.Forms.NumericUpDown();
            this.lblERohrnennweiteEinh = new System.Windows.Forms.Label();
            this.lblERohrnennweite = new System.Windows.Forms.Label();
            this.lblERWeiteBereich = new System.Windows.Forms.Label();
            this.lblEPDruckBereich = new System.Windows.Forms.Label();
            this.txtEProzessdruck = new System.Windows.Forms.NumericUpDown();
            this.btnEDruckSpeichern = new System.Windows.Forms.Button();
            this.lblEProzessdruck = new System.Windows.Forms.Label();
            this.lblEProzessdruckEinh = new System.Windows.Forms.Label();
            this.gboEMedium = new System.Windows.Forms.GroupBox();
            this.rbtnEMedium2 = new System.Windows.Forms.RadioButton();
            this.rbtnEMedium1 = new System.Windows.Forms.RadioButton();
            this.txtEMediumText = new System.Windows.Forms.TextBox();
            this.lblEMediumText = new System.Windows.Forms.Label();
            this.cboEMedien = new System.Windows.Forms.ComboBox();
            this.lblEMedium = new System.Windows.Forms.Label();
            this.lblEWarnungInfo = new System.Windows.Forms.Label();
            this.chkEMediumFreigabe = new System.Windows.Forms.CheckBox();
            this.picEWarnung = new System.Windows.Forms.PictureBox();
            this.tabPageDTransmitter = new System.Windows.Forms.TabPage();
            this.gboEDTAusgangsbereich = new System.Windows.Forms.GroupBox();
            this.lblEDTAusgangsSignal = new System.Windows.Forms.Label();
            this.cboEDTAusgangsSignal = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gboEDTMessbereich = new System.Windows.Forms.GroupBox();
            this.cboEDTTransmitterTyp = new System.Windows.Forms.ComboBox();
            this.lblEDTTransmitterTyp = new System.Windows.Forms.Label();
            this.lblEDTMbBereich = new System.Windows.Forms.Label();
            this.txtEDTMBbis = new System.Windows.Forms.NumericUpDown();
            this.txtEDTMBvon = new System.Windows.Forms.NumericUpDown();
            this.lblDTMBbisEinh = new System.Windows.Forms.Label();
            this.cboEDTMBvonEinh = new System.Windows.Forms.ComboBox();
            this.lblEDTMBbis = new System.Windows.Forms.Label();
            this.lblEDTMBvon = new System.Windows.Forms.Label();
            this.tabPageBusKonfiguration = new System.Windows.Forms.TabPage();
            this.gboBCEinstellungen = new System.Windows.Forms.GroupBox();
            this.cboBCParitaet = new System.Windows.Forms.ComboBox();
            this.lblBCNetzwerkadresseBereich = new System.Windows.Forms.Label();
            this.txtBCNetzwerkadresse = new System.Windows.Forms.NumericUpDown();
            this.lblBCNetzwerkadresse = new System.Windows.Forms.Label();
            this.lblBCBusprotokoll = new System.Windows.Forms.Label();
            this.lblBCBusprotokollType = new System.Windows.Forms.Label();
            this.cboBCStopBit = new System.Windows.Forms.ComboBox();
            this.lblBCStopBit = new System.Windows.Forms.Label();
            this.cboBCBaudrate = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblBCBaudrate = new System.Windows.Forms.Label();
            this.tabPageFPP = new System.Windows.Forms.TabPage();
            this.gpoFpp = new System.Windows.Forms.GroupBox();
            this.lblFppPasswort = new System.Windows.Forms.Label();
            this.txtFppSchritt2Passwort = new System.Windows.Forms.TextBox();
            this.lblFppSchritt2 = new System.Windows.Forms.Label();
            this.txtFppSchritt2 = new System.Windows.Forms.TextBox();
            this.lblFppSchritt3 = new System.Windows.Forms.Label();
            this.btnFppTmLesen = new System.Windows.Forms.Button();
            this.lblFppSchritt1 = new System.Windows.Forms.Label();
            this.lblFppPfad = new System.Windows.Forms.Label();
            this.txtFppPfad = new System.Windows.Forms.TextBox();
            this.lblFppDatei = new System.Windows.Forms.Label();
            this.txtFppDatei = new System.Windows.Forms.TextBox();
            this.btnFppUpdate = new System.Windows.Forms.Button();
            this.lblFppBeschreibung = new System.Windows.Forms.Label();
            this.txtFppBezeichnung = new System.Windows.Forms.TextBox();
            this.menuHauptmaske = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripHMDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.statusmeldungToolStripHMDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.beendenToolStripHMDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.transmitterToolStripHM = new System.Windows.Forms.ToolStripMenuItem();
            this.lesenToolStripHMTransmitter = new System.Windows.Forms.ToolStripMenuItem();
            this.sendenToolStripHMTransmitter = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripHM = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenToolStripHMExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripHM = new System.Windows.Forms.ToolStripMenuItem();
            this.infoÜberToolStripHMInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.statusHauptmaske = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarTM = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelOben = new System.Windows.Forms.Panel();
            this.btnTransmitterSendenLesen = new System.Windows.Forms.Button();
            this.lblMeldung = new System.Windows.Forms.Label();
            this.btnTransmitterSenden = new System.Windows.Forms.Button();
            this.btnTransmitterLesen = new System.Windows.Forms.Button();
            this.timerMesswertHolen = new System.Windows.Forms.Timer(this.components);
            this.timerKundenJustage = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlALREREL.SuspendLayout();
            this.tabPageAusgang1.SuspendLayout();
            this.gboA1MinimalStroemungsAbschaltung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Hysterese)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Abschaltwert)).BeginInit();
            this.gboA1Ausgang.SuspendLayout();
            this.gboA1Schaltpunkt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Schaltpunkt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Hysterese2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Hysterese1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Schaltpunkt2)).BeginInit();
            this.gboA1Messbereich.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1MBbis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1MBvon)).BeginInit();
            this.gboA1Ausgangsbereich.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1ABbis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1ABvon)).BeginInit();
            this.tabPageAusgang2.SuspendLayout();
            this.gboA2Ausgang.SuspendLayout();
            this.gboA2Schaltpunkt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Hysterese2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Schaltpunkt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Hysterese1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Schaltpunkt1)).BeginInit();
            this.gboA2Messbereich.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2MBbis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2MBvon)).BeginInit();
            this.gboA2Impuls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Impulswert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Impulslaenge)).BeginInit();
            this.tabPageDisplay.SuspendLayout();
            this.gboDBezeichnung.SuspendLayout();
            this.gboDDisplay.SuspendLayout();
            this.tabPageJustage.SuspendLayout();
            this.gboJWerksJustage.SuspendLayout();
            this.gboJKundenJustage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJIntervall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJTMMesswert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJRefWert)).BeginInit();
            this.tabPageMesswert.SuspendLayout();
            this.gboMMessrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMMessrate)).BeginInit();
            this.gboMMesswert.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMMesswert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMIntervall)).BeginInit();
            this.gboMMinMaxReset.SuspendLayout();
            this.gboMNormverbrauchReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMNormverbrauch)).BeginInit();
            this.tabPageEinstellungen.SuspendLayout();
            this.gboESystemwerte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtENormbedingungDruck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtENormbedingungTemperatur)).BeginInit();
            this.gboEWerksJustage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtERohrnennweite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEProzessdruck)).BeginInit();
            this.gboEMedium.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEWarnung)).BeginInit();
            this.tabPageDTransmitter.SuspendLayout();
            this.gboEDTAusgangsbereich.SuspendLayout();
            this.gboEDTMessbereich.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEDTMBbis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEDTMBvon)).BeginInit();
            this.tabPageBusKonfiguration.SuspendLayout();
            this.gboBCEinstellungen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBCNetzwerkadresse)).BeginInit();
            this.tabPageFPP.SuspendLayout();
            this.gpoFpp.SuspendLayout();
            this.menuHauptmaske.SuspendLayout();
            this.statusHauptmaske.SuspendLayout();
            this.panelOben.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.lboStatusmeldungen);
            this.splitContainer1.Panel1.Controls.Add(this.lblStatusmeldungen);
            this.splitContainer1.Panel1.Controls.Add(this.lblTransmitterdaten);
            this.splitContainer1.Panel1.Controls.Add(this.lvAktuell);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tabControlALREREL);
            // 
            // lboStatusmeldungen
            // 
            resources.ApplyResources(this.lboStatusmeldungen, "lboStatusmeldungen");
            this.lboStatusmeldungen.BackColor = System.Drawing.SystemColors.Info;
            this.lboStatusmeldungen.FormattingEnabled = true;
            this.lboStatusmeldungen.Name = "lboStatusmeldungen";
            this.lboStatusmeldungen.SelectedIndexChanged += new System.EventHandler(this.lboStatusmeldungen_SelectedIndexChanged);
            this.lboStatusmeldungen.DoubleClick += new System.EventHandler(this.lboStatusmeldungen_DoubleClick);
            this.lboStatusmeldungen.Leave += new System.EventHandler(this.lboStatusmeldungen_Leave);
            // 
            // lblStatusmeldungen
            // 
            resources.ApplyResources(this.lblStatusmeldungen, "lblStatusmeldungen");
            this.lblStatusmeldungen.Name = "lblStatusmeldungen";
            // 
            // lblTransmitterdaten
            // 
            resources.ApplyResources(this.lblTransmitterdaten, "lblTransmitterdaten");
            this.lblTransmitterdaten.Name = "lblTransmitterdaten";
            // 
            // lvAktuell
            // 
            resources.ApplyResources(this.lvAktuell, "lvAktuell");
            this.lvAktuell.BackColor = System.Drawing.SystemColors.Info;
            this.lvAktuell.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvAktuell.CausesValidation = false;
            this.lvAktuell.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Element,
            this.Wert});
            this.lvAktuell.GridLines = true;
            this.lvAktuell.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvAktuell.MultiSelect = false;
            this.lvAktuell.Name = "lvAktuell";
            this.lvAktuell.UseCompatibleStateImageBehavior = false;
            this.lvAktuell.View = System.Windows.Forms.View.Details;
            // 
            // Element
            // 
            resources.ApplyResources(this.Element, "Element");
            // 
            // Wert
            // 
            resources.ApplyResources(this.Wert, "Wert");
            // 
            // tabControlALREREL
            // 
            resources.ApplyResources(this.tabControlALREREL, "tabControlALREREL");
            this.tabControlALREREL.Controls.Add(this.tabPageAusgang1);
            this.tabControlALREREL.Controls.Add(this.tabPageAusgang2);
            this.tabControlALREREL.Controls.Add(this.tabPageDisplay);
            this.tabControlALREREL.Controls.Add(this.tabPageJustage);
            this.tabControlALREREL.Controls.Add(this.tabPageMesswert);
            this.tabControlALREREL.Controls.Add(this.tabPageEinstellungen);
            this.tabControlALREREL.Controls.Add(this.tabPageDTransmitter);
            this.tabControlALREREL.Controls.Add(this.tabPageBusKonfiguration);
            this.tabControlALREREL.Controls.Add(this.tabPageFPP);
            this.tabControlALREREL.Multiline = true;
            this.tabControlALREREL.Name = "tabControlALREREL";
            this.tabControlALREREL.SelectedIndex = 0;
            // 
            // tabPageAusgang1
            // 
            resources.ApplyResources(this.tabPageAusgang1, "tabPageAusgang1");
            this.tabPageAusgang1.Controls.Add(this.gboA1MinimalStroemungsAbschaltung);
            this.tabPageAusgang1.Controls.Add(this.gboA1Ausgang);
            this.tabPageAusgang1.Controls.Add(this.gboA1Schaltpunkt);
            this.tabPageAusgang1.Controls.Add(this.gboA1Messbereich);
            this.tabPageAusgang1.Controls.Add(this.gboA1Ausgangsbereich);
            this.tabPageAusgang1.Name = "tabPageAusgang1";
            this.tabPageAusgang1.UseVisualStyleBackColor = true;
            // 
            // gboA1MinimalStroemungsAbschaltung
            // 
            resources.ApplyResources(this.gboA1MinimalStroemungsAbschaltung, "gboA1MinimalStroemungsAbschaltung");
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.lblA10PAbschaltBereich);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.chkMinimalStroemungsAbschaltungAktiv);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.lblA1HystereseEinh);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.lblA1AbschaltwertEinh);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.txtA1Hysterese);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.txtA1Abschaltwert);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.lblA1Hysterese);
            this.gboA1MinimalStroemungsAbschaltung.Controls.Add(this.lblA1Abschaltwert);
            this.gboA1MinimalStroemungsAbschaltung.Name = "gboA1MinimalStroemungsAbschaltung";
            this.gboA1MinimalStroemungsAbschaltung.TabStop = false;
            // 
            // lblA10PAbschaltBereich
            // 
            resources.ApplyResources(this.lblA10PAbschaltBereich, "lblA10PAbschaltBereich");
            this.lblA10PAbschaltBereich.Name = "lblA10PAbschaltBereich";
            // 
            // chkMinimalStroemungsAbschaltungAktiv
            // 
            resources.ApplyResources(this.chkMinimalStroemungsAbschaltungAktiv, "chkMinimalStroemungsAbschaltungAktiv");
            this.chkMinimalStroemungsAbschaltungAktiv.Name = "chkMinimalStroemungsAbschaltungAktiv";
            this.chkMinimalStroemungsAbschaltungAktiv.UseVisualStyleBackColor = true;
            this.chkMinimalStroemungsAbschaltungAktiv.CheckedChanged += new System.EventHandler(this.chkMinimalStroemungsAbschaltungAktiv_CheckedChanged);
            // 
            // lblA1HystereseEinh
            // 
            resources.ApplyResources(this.lblA1HystereseEinh, "lblA1HystereseEinh");
            this.lblA1HystereseEinh.Name = "lblA1HystereseEinh";
            // 
            // lblA1AbschaltwertEinh
            // 
            resources.ApplyResources(this.lblA1AbschaltwertEinh, "lblA1AbschaltwertEinh");
            this.lblA1AbschaltwertEinh.Name = "lblA1AbschaltwertEinh";
            // 
            // txtA1Hysterese
            // 
            resources.ApplyResources(this.txtA1Hysterese, "txtA1Hysterese");
            this.txtA1Hysterese.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA1Hysterese.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA1Hysterese.Name = "txtA1Hysterese";
            // 
            // txtA1Abschaltwert
            // 
            resources.ApplyResources(this.txtA1Abschaltwert, "txtA1Abschaltwert");
            this.txtA1Abschaltwert.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA1Abschaltwert.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA1Abschaltwert.Name = "txtA1Abschaltwert";
            // 
            // lblA1Hysterese
            // 
            resources.ApplyResources(this.lblA1Hysterese, "lblA1Hysterese");
            this.lblA1Hysterese.Name = "lblA1Hysterese";
            // 
            // lblA1Abschaltwert
            // 
            resources.ApplyResources(this.lblA1Abschaltwert, "lblA1Abschaltwert");
            this.lblA1Abschaltwert.Name = "lblA1Abschaltwert";
            // 
            // gboA1Ausgang
            // 
            resources.ApplyResources(this.gboA1Ausgang, "gboA1Ausgang");
            this.gboA1Ausgang.Controls.Add(this.lblA1Ausgangsart);
            this.gboA1Ausgang.Controls.Add(this.lblA1SiUs);
            this.gboA1Ausgang.Controls.Add(this.cboA1AusgangsArt);
            this.gboA1Ausgang.Controls.Add(this.rbtnA1US);
            this.gboA1Ausgang.Controls.Add(this.lblA1SchalterMode);
            this.gboA1Ausgang.Controls.Add(this.cboA1SchalterMode);
            this.gboA1Ausgang.Controls.Add(this.rbtnA1SI);
            this.gboA1Ausgang.Controls.Add(this.lblA1SchalterTyp);
            this.gboA1Ausgang.Controls.Add(this.cboA1SchalterTyp);
            this.gboA1Ausgang.Controls.Add(this.lblA1Messgroesse);
            this.gboA1Ausgang.Controls.Add(this.cboA1Messgroesse);
            this.gboA1Ausgang.Name = "gboA1Ausgang";
            this.gboA1Ausgang.TabStop = false;
            // 
            // lblA1Ausgangsart
            // 
            resources.ApplyResources(this.lblA1Ausgangsart, "lblA1Ausgangsart");
            this.lblA1Ausgangsart.Name = "lblA1Ausgangsart";
            // 
            // lblA1SiUs
            // 
            resources.ApplyResources(this.lblA1SiUs, "lblA1SiUs");
            this.lblA1SiUs.Name = "lblA1SiUs";
            // 
            // cboA1AusgangsArt
            // 
            resources.ApplyResources(this.cboA1AusgangsArt, "cboA1AusgangsArt");
            this.cboA1AusgangsArt.FormattingEnabled = true;
            this.cboA1AusgangsArt.Name = "cboA1AusgangsArt";
            this.cboA1AusgangsArt.SelectedIndexChanged += new System.EventHandler(this.cboA1AusgangsArt_SelectedIndexChanged);
            // 
            // rbtnA1US
            // 
            resources.ApplyResources(this.rbtnA1US, "rbtnA1US");
            this.rbtnA1US.Name = "rbtnA1US";
            this.rbtnA1US.TabStop = true;
            this.rbtnA1US.UseVisualStyleBackColor = true;
            this.rbtnA1US.Click += new System.EventHandler(this.rbtnA1US_Click);
            // 
            // lblA1SchalterMode
            // 
            resources.ApplyResources(this.lblA1SchalterMode, "lblA1SchalterMode");
            this.lblA1SchalterMode.Name = "lblA1SchalterMode";
            // 
            // cboA1SchalterMode
            // 
            resources.ApplyResources(this.cboA1SchalterMode, "cboA1SchalterMode");
            this.cboA1SchalterMode.FormattingEnabled = true;
            this.cboA1SchalterMode.Name = "cboA1SchalterMode";
            this.cboA1SchalterMode.SelectedIndexChanged += new System.EventHandler(this.cboA1SchalterMode_SelectedIndexChanged);
            // 
            // rbtnA1SI
            // 
            resources.ApplyResources(this.rbtnA1SI, "rbtnA1SI");
            this.rbtnA1SI.Name = "rbtnA1SI";
            this.rbtnA1SI.TabStop = true;
            this.rbtnA1SI.UseVisualStyleBackColor = true;
            this.rbtnA1SI.Click += new System.EventHandler(this.rbtnA1SI_Click);
            // 
            // lblA1SchalterTyp
            // 
            resources.ApplyResources(this.lblA1SchalterTyp, "lblA1SchalterTyp");
            this.lblA1SchalterTyp.Name = "lblA1SchalterTyp";
            // 
            // cboA1SchalterTyp
            // 
            resources.ApplyResources(this.cboA1SchalterTyp, "cboA1SchalterTyp");
            this.cboA1SchalterTyp.FormattingEnabled = true;
            this.cboA1SchalterTyp.Name = "cboA1SchalterTyp";
            // 
            // lblA1Messgroesse
            // 
            resources.ApplyResources(this.lblA1Messgroesse, "lblA1Messgroesse");
            this.lblA1Messgroesse.Name = "lblA1Messgroesse";
            // 
            // cboA1Messgroesse
            // 
            resources.ApplyResources(this.cboA1Messgroesse, "cboA1Messgroesse");
            this.cboA1Messgroesse.FormattingEnabled = true;
            this.cboA1Messgroesse.Name = "cboA1Messgroesse";
            this.cboA1Messgroesse.SelectedIndexChanged += new System.EventHandler(this.cboA1Messgroesse_SelectedIndexChanged);
            // 
            // gboA1Schaltpunkt
            // 
            resources.ApplyResources(this.gboA1Schaltpunkt, "gboA1Schaltpunkt");
            this.gboA1Schaltpunkt.Controls.Add(this.txtA1Schaltpunkt1);
            this.gboA1Schaltpunkt.Controls.Add(this.lblA1Hysterese2Einh);
            this.gboA1Schaltpunkt.Controls.Add(this.lblA1Hysterese1Einh);
            this.gboA1Schaltpunkt.Controls.Add(this.txtA1Hysterese2);
            this.gboA1Schaltpunkt.Controls.Add(this.txtA1Hysterese1);
            this.gboA1Schaltpunkt.Controls.Add(this.txtA1Schaltpunkt2);
            this.gboA1Schaltpunkt.Controls.Add(this.lblA1Schaltpunkt2);
            this.gboA1Schaltpunkt.Controls.Add(this.lblA1Schaltpunkt1);
            this.gboA1Schaltpunkt.Controls.Add(this.lblA1Hysterese1);
            this.gboA1Schaltpunkt.Controls.Add(this.lblA1Schaltpunkt);
            this.gboA1Schaltpunkt.Name = "gboA1Schaltpunkt";
            this.gboA1Schaltpunkt.TabStop = false;
            // 
            // txtA1Schaltpunkt1
            // 
            resources.ApplyResources(this.txtA1Schaltpunkt1, "txtA1Schaltpunkt1");
            this.txtA1Schaltpunkt1.Name = "txtA1Schaltpunkt1";
            this.txtA1Schaltpunkt1.Leave += new System.EventHandler(this.txtA1Schaltpunkt1_Leave);
            // 
            // lblA1Hysterese2Einh
            // 
            resources.ApplyResources(this.lblA1Hysterese2Einh, "lblA1Hysterese2Einh");
            this.lblA1Hysterese2Einh.Name = "lblA1Hysterese2Einh";
            // 
            // lblA1Hysterese1Einh
            // 
            resources.ApplyResources(this.lblA1Hysterese1Einh, "lblA1Hysterese1Einh");
            this.lblA1Hysterese1Einh.Name = "lblA1Hysterese1Einh";
            // 
            // txtA1Hysterese2
            // 
            resources.ApplyResources(this.txtA1Hysterese2, "txtA1Hysterese2");
            this.txtA1Hysterese2.DecimalPlaces = 1;
            this.txtA1Hysterese2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtA1Hysterese2.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.txtA1Hysterese2.Name = "txtA1Hysterese2";
            this.txtA1Hysterese2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // txtA1Hysterese1
            // 
            resources.ApplyResources(this.txtA1Hysterese1, "txtA1Hysterese1");
            this.txtA1Hysterese1.DecimalPlaces = 1;
            this.txtA1Hysterese1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtA1Hysterese1.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.txtA1Hysterese1.Name = "txtA1Hysterese1";
            this.txtA1Hysterese1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // txtA1Schaltpunkt2
            // 
            resources.ApplyResources(this.txtA1Schaltpunkt2, "txtA1Schaltpunkt2");
            this.txtA1Schaltpunkt2.Name = "txtA1Schaltpunkt2";
            this.txtA1Schaltpunkt2.Leave += new System.EventHandler(this.txtA1Schaltpunkt2_Leave);
            // 
            // lblA1Schaltpunkt2
            // 
            resources.ApplyResources(this.lblA1Schaltpunkt2, "lblA1Schaltpunkt2");
            this.lblA1Schaltpunkt2.Name = "lblA1Schaltpunkt2";
            // 
            // lblA1Schaltpunkt1
            // 
            resources.ApplyResources(this.lblA1Schaltpunkt1, "lblA1Schaltpunkt1");
            this.lblA1Schaltpunkt1.Name = "lblA1Schaltpunkt1";
            // 
            // lblA1Hysterese1
            // 
            resources.ApplyResources(this.lblA1Hysterese1, "lblA1Hysterese1");
            this.lblA1Hysterese1.Name = "lblA1Hysterese1";
            // 
            // lblA1Schaltpunkt
            // 
            resources.ApplyResources(this.lblA1Schaltpunkt, "lblA1Schaltpunkt");
            this.lblA1Schaltpunkt.Name = "lblA1Schaltpunkt";
            // 
            // gboA1Messbereich
            // 
            resources.ApplyResources(this.gboA1Messbereich, "gboA1Messbereich");
            this.gboA1Messbereich.Controls.Add(this.lblA1MbBereich);
            this.gboA1Messbereich.Controls.Add(this.txtA1MBbis);
            this.gboA1Messbereich.Controls.Add(this.txtA1MBvon);
            this.gboA1Messbereich.Controls.Add(this.lblA1MBbisEinh);
            this.gboA1Messbereich.Controls.Add(this.cboA1MBvonEinh);
            this.gboA1Messbereich.Controls.Add(this.lblA1MBbis);
            this.gboA1Messbereich.Controls.Add(this.lblA1MBvon);
            this.gboA1Messbereich.Name = "gboA1Messbereich";
            this.gboA1Messbereich.TabStop = false;
            // 
            // lblA1MbBereich
            // 
            resources.ApplyResources(this.lblA1MbBereich, "lblA1MbBereich");
            this.lblA1MbBereich.Name = "lblA1MbBereich";
            // 
            // txtA1MBbis
            // 
            resources.ApplyResources(this.txtA1MBbis, "txtA1MBbis");
            this.txtA1MBbis.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA1MBbis.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA1MBbis.Name = "txtA1MBbis";
            this.txtA1MBbis.ValueChanged += new System.EventHandler(this.txtA1MBbis_ValueChanged);
            this.txtA1MBbis.Leave += new System.EventHandler(this.txtA1MBbis_Leave);
            // 
            // txtA1MBvon
            // 
            resources.ApplyResources(this.txtA1MBvon, "txtA1MBvon");
            this.txtA1MBvon.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA1MBvon.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA1MBvon.Name = "txtA1MBvon";
            this.txtA1MBvon.Leave += new System.EventHandler(this.txtA1MBvon_Leave);
            // 
            // lblA1MBbisEinh
            // 
            resources.ApplyResources(this.lblA1MBbisEinh, "lblA1MBbisEinh");
            this.lblA1MBbisEinh.Name = "lblA1MBbisEinh";
            // 
            // cboA1MBvonEinh
            // 
            resources.ApplyResources(this.cboA1MBvonEinh, "cboA1MBvonEinh");
            this.cboA1MBvonEinh.DropDownHeight = 140;
            this.cboA1MBvonEinh.FormattingEnabled = true;
            this.cboA1MBvonEinh.Name = "cboA1MBvonEinh";
            this.cboA1MBvonEinh.SelectedIndexChanged += new System.EventHandler(this.cboA1MBvonEinh_SelectedIndexChanged);
            this.cboA1MBvonEinh.Enter += new System.EventHandler(this.cboA1MBvonEinh_Enter);
            // 
            // lblA1MBbis
            // 
            resources.ApplyResources(this.lblA1MBbis, "lblA1MBbis");
            this.lblA1MBbis.Name = "lblA1MBbis";
            // 
            // lblA1MBvon
            // 
            resources.ApplyResources(this.lblA1MBvon, "lblA1MBvon");
            this.lblA1MBvon.Name = "lblA1MBvon";
            // 
            // gboA1Ausgangsbereich
            // 
            resources.ApplyResources(this.gboA1Ausgangsbereich, "gboA1Ausgangsbereich");
            this.gboA1Ausgangsbereich.Controls.Add(this.lblA1AbBereich);
            this.gboA1Ausgangsbereich.Controls.Add(this.txtA1ABbis);
            this.gboA1Ausgangsbereich.Controls.Add(this.txtA1ABvon);
            this.gboA1Ausgangsbereich.Controls.Add(this.cboA1ABvonEinh);
            this.gboA1Ausgangsbereich.Controls.Add(this.lblA1AusgangsSignal);
            this.gboA1Ausgangsbereich.Controls.Add(this.cboA1AusgangsSignal);
            this.gboA1Ausgangsbereich.Controls.Add(this.lblA1ABbisEinh);
            this.gboA1Ausgangsbereich.Controls.Add(this.lblA1ABbis);
            this.gboA1Ausgangsbereich.Controls.Add(this.lblA1ABvon);
            this.gboA1Ausgangsbereich.Name = "gboA1Ausgangsbereich";
            this.gboA1Ausgangsbereich.TabStop = false;
            // 
            // lblA1AbBereich
            // 
            resources.ApplyResources(this.lblA1AbBereich, "lblA1AbBereich");
            this.lblA1AbBereich.Name = "lblA1AbBereich";
            // 
            // txtA1ABbis
            // 
            resources.ApplyResources(this.txtA1ABbis, "txtA1ABbis");
            this.txtA1ABbis.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA1ABbis.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA1ABbis.Name = "txtA1ABbis";
            // 
            // txtA1ABvon
            // 
            resources.ApplyResources(this.txtA1ABvon, "txtA1ABvon");
            this.txtA1ABvon.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA1ABvon.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA1ABvon.Name = "txtA1ABvon";
            // 
            // cboA1ABvonEinh
            // 
            resources.ApplyResources(this.cboA1ABvonEinh, "cboA1ABvonEinh");
            this.cboA1ABvonEinh.FormattingEnabled = true;
            this.cboA1ABvonEinh.Name = "cboA1ABvonEinh";
            this.cboA1ABvonEinh.SelectedIndexChanged += new System.EventHandler(this.cboA1SignalArt_SelectedIndexChanged);
            // 
            // lblA1AusgangsSignal
            // 
            resources.ApplyResources(this.lblA1AusgangsSignal, "lblA1AusgangsSignal");
            this.lblA1AusgangsSignal.Name = "lblA1AusgangsSignal";
            // 
            // cboA1AusgangsSignal
            // 
            resources.ApplyResources(this.cboA1AusgangsSignal, "cboA1AusgangsSignal");
            this.cboA1AusgangsSignal.FormattingEnabled = true;
            this.cboA1AusgangsSignal.Name = "cboA1AusgangsSignal";
            this.cboA1AusgangsSignal.SelectedIndexChanged += new System.EventHandler(this.cboA1AusgangsSignal_SelectedIndexChanged);
            // 
            // lblA1ABbisEinh
            // 
            resources.ApplyResources(this.lblA1ABbisEinh, "lblA1ABbisEinh");
            this.lblA1ABbisEinh.Name = "lblA1ABbisEinh";
            // 
            // lblA1ABbis
            // 
            resources.ApplyResources(this.lblA1ABbis, "lblA1ABbis");
            this.lblA1ABbis.Name = "lblA1ABbis";
            // 
            // lblA1ABvon
            // 
            resources.ApplyResources(this.lblA1ABvon, "lblA1ABvon");
            this.lblA1ABvon.Name = "lblA1ABvon";
            // 
            // tabPageAusgang2
            // 
            resources.ApplyResources(this.tabPageAusgang2, "tabPageAusgang2");
            this.tabPageAusgang2.Controls.Add(this.gboA2Ausgang);
            this.tabPageAusgang2.Controls.Add(this.gboA2Schaltpunkt);
            this.tabPageAusgang2.Controls.Add(this.gboA2Messbereich);
            this.tabPageAusgang2.Controls.Add(this.gboA2Impuls);
            this.tabPageAusgang2.Name = "tabPageAusgang2";
            this.tabPageAusgang2.UseVisualStyleBackColor = true;
            // 
            // gboA2Ausgang
            // 
            resources.ApplyResources(this.gboA2Ausgang, "gboA2Ausgang");
            this.gboA2Ausgang.Controls.Add(this.lblA2Ausgangsart);
            this.gboA2Ausgang.Controls.Add(this.lblA2Messwerteinheit);
            this.gboA2Ausgang.Controls.Add(this.cboA2AusgangsArt);
            this.gboA2Ausgang.Controls.Add(this.rbtnA2US);
            this.gboA2Ausgang.Controls.Add(this.lblA2SchalterMode);
            this.gboA2Ausgang.Controls.Add(this.cboA2SchalterMode);
            this.gboA2Ausgang.Controls.Add(this.rbtnA2SI);
            this.gboA2Ausgang.Controls.Add(this.lblA2SchalterTyp);
            this.gboA2Ausgang.Controls.Add(this.cboA2SchalterTyp);
            this.gboA2Ausgang.Controls.Add(this.lblA2Messgroesse);
            this.gboA2Ausgang.Controls.Add(this.cboA2Messgroesse);
            this.gboA2Ausgang.Name = "gboA2Ausgang";
            this.gboA2Ausgang.TabStop = false;
            // 
            // lblA2Ausgangsart
            // 
            resources.ApplyResources(this.lblA2Ausgangsart, "lblA2Ausgangsart");
            this.lblA2Ausgangsart.Name = "lblA2Ausgangsart";
            // 
            // lblA2Messwerteinheit
            // 
            resources.ApplyResources(this.lblA2Messwerteinheit, "lblA2Messwerteinheit");
            this.lblA2Messwerteinheit.Name = "lblA2Messwerteinheit";
            // 
            // cboA2AusgangsArt
            // 
            resources.ApplyResources(this.cboA2AusgangsArt, "cboA2AusgangsArt");
            this.cboA2AusgangsArt.FormattingEnabled = true;
            this.cboA2AusgangsArt.Name = "cboA2AusgangsArt";
            this.cboA2AusgangsArt.SelectedIndexChanged += new System.EventHandler(this.cboA2AusgangsArt_SelectedIndexChanged);
            // 
            // rbtnA2US
            // 
            resources.ApplyResources(this.rbtnA2US, "rbtnA2US");
            this.rbtnA2US.Name = "rbtnA2US";
            this.rbtnA2US.UseVisualStyleBackColor = true;
            this.rbtnA2US.Click += new System.EventHandler(this.rbtnA2US_Click);
            // 
            // lblA2SchalterMode
            // 
            resources.ApplyResources(this.lblA2SchalterMode, "lblA2SchalterMode");
            this.lblA2SchalterMode.Name = "lblA2SchalterMode";
            // 
            // cboA2SchalterMode
            // 
            resources.ApplyResources(this.cboA2SchalterMode, "cboA2SchalterMode");
            this.cboA2SchalterMode.FormattingEnabled = true;
            this.cboA2SchalterMode.Name = "cboA2SchalterMode";
            this.cboA2SchalterMode.SelectedIndexChanged += new System.EventHandler(this.cboA2SchalterMode_SelectedIndexChanged);
            // 
            // rbtnA2SI
            // 
            resources.ApplyResources(this.rbtnA2SI, "rbtnA2SI");
            this.rbtnA2SI.Checked = true;
            this.rbtnA2SI.Name = "rbtnA2SI";
            this.rbtnA2SI.TabStop = true;
            this.rbtnA2SI.UseVisualStyleBackColor = true;
            this.rbtnA2SI.Click += new System.EventHandler(this.rbtnA2SI_Click);
            // 
            // lblA2SchalterTyp
            // 
            resources.ApplyResources(this.lblA2SchalterTyp, "lblA2SchalterTyp");
            this.lblA2SchalterTyp.Name = "lblA2SchalterTyp";
            // 
            // cboA2SchalterTyp
            // 
            resources.ApplyResources(this.cboA2SchalterTyp, "cboA2SchalterTyp");
            this.cboA2SchalterTyp.FormattingEnabled = true;
            this.cboA2SchalterTyp.Name = "cboA2SchalterTyp";
            // 
            // lblA2Messgroesse
            // 
            resources.ApplyResources(this.lblA2Messgroesse, "lblA2Messgroesse");
            this.lblA2Messgroesse.Name = "lblA2Messgroesse";
            // 
            // cboA2Messgroesse
            // 
            resources.ApplyResources(this.cboA2Messgroesse, "cboA2Messgroesse");
            this.cboA2Messgroesse.FormattingEnabled = true;
            this.cboA2Messgroesse.Name = "cboA2Messgroesse";
            this.cboA2Messgroesse.SelectedIndexChanged += new System.EventHandler(this.cboA2Messgroesse_SelectedIndexChanged);
            // 
            // gboA2Schaltpunkt
            // 
            resources.ApplyResources(this.gboA2Schaltpunkt, "gboA2Schaltpunkt");
            this.gboA2Schaltpunkt.Controls.Add(this.txtA2Hysterese2);
            this.gboA2Schaltpunkt.Controls.Add(this.txtA2Schaltpunkt2);
            this.gboA2Schaltpunkt.Controls.Add(this.txtA2Hysterese1);
            this.gboA2Schaltpunkt.Controls.Add(this.txtA2Schaltpunkt1);
            this.gboA2Schaltpunkt.Controls.Add(this.lblA2Hysterese2Einh);
            this.gboA2Schaltpunkt.Controls.Add(this.lblA2Hysterese1Einh);
            this.gboA2Schaltpunkt.Controls.Add(this.lblA2Schaltpunkt2);
            this.gboA2Schaltpunkt.Controls.Add(this.lblA2Schaltpunkt1);
            this.gboA2Schaltpunkt.Controls.Add(this.lblA2Hysterese);
            this.gboA2Schaltpunkt.Controls.Add(this.lblA2Schaltpunkt);
            this.gboA2Schaltpunkt.Name = "gboA2Schaltpunkt";
            this.gboA2Schaltpunkt.TabStop = false;
            // 
            // txtA2Hysterese2
            // 
            resources.ApplyResources(this.txtA2Hysterese2, "txtA2Hysterese2");
            this.txtA2Hysterese2.DecimalPlaces = 1;
            this.txtA2Hysterese2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtA2Hysterese2.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.txtA2Hysterese2.Name = "txtA2Hysterese2";
            this.txtA2Hysterese2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // txtA2Schaltpunkt2
            // 
            resources.ApplyResources(this.txtA2Schaltpunkt2, "txtA2Schaltpunkt2");
            this.txtA2Schaltpunkt2.Name = "txtA2Schaltpunkt2";
            this.txtA2Schaltpunkt2.Leave += new System.EventHandler(this.txtA2Schaltpunkt2_Leave);
            // 
            // txtA2Hysterese1
            // 
            resources.ApplyResources(this.txtA2Hysterese1, "txtA2Hysterese1");
            this.txtA2Hysterese1.DecimalPlaces = 1;
            this.txtA2Hysterese1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtA2Hysterese1.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.txtA2Hysterese1.Name = "txtA2Hysterese1";
            this.txtA2Hysterese1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // txtA2Schaltpunkt1
            // 
            resources.ApplyResources(this.txtA2Schaltpunkt1, "txtA2Schaltpunkt1");
            this.txtA2Schaltpunkt1.Name = "txtA2Schaltpunkt1";
            this.txtA2Schaltpunkt1.Leave += new System.EventHandler(this.txtA2Schaltpunkt1_Leave);
            // 
            // lblA2Hysterese2Einh
            // 
            resources.ApplyResources(this.lblA2Hysterese2Einh, "lblA2Hysterese2Einh");
            this.lblA2Hysterese2Einh.Name = "lblA2Hysterese2Einh";
            // 
            // lblA2Hysterese1Einh
            // 
            resources.ApplyResources(this.lblA2Hysterese1Einh, "lblA2Hysterese1Einh");
            this.lblA2Hysterese1Einh.Name = "lblA2Hysterese1Einh";
            // 
            // lblA2Schaltpunkt2
            // 
            resources.ApplyResources(this.lblA2Schaltpunkt2, "lblA2Schaltpunkt2");
            this.lblA2Schaltpunkt2.Name = "lblA2Schaltpunkt2";
            // 
            // lblA2Schaltpunkt1
            // 
            resources.ApplyResources(this.lblA2Schaltpunkt1, "lblA2Schaltpunkt1");
            this.lblA2Schaltpunkt1.Name = "lblA2Schaltpunkt1";
            // 
            // lblA2Hysterese
            // 
            resources.ApplyResources(this.lblA2Hysterese, "lblA2Hysterese");
            this.lblA2Hysterese.Name = "lblA2Hysterese";
            // 
            // lblA2Schaltpunkt
            // 
            resources.ApplyResources(this.lblA2Schaltpunkt, "lblA2Schaltpunkt");
            this.lblA2Schaltpunkt.Name = "lblA2Schaltpunkt";
            // 
            // gboA2Messbereich
            // 
            resources.ApplyResources(this.gboA2Messbereich, "gboA2Messbereich");
            this.gboA2Messbereich.Controls.Add(this.lblA2MbBereich);
            this.gboA2Messbereich.Controls.Add(this.txtA2MBbis);
            this.gboA2Messbereich.Controls.Add(this.txtA2MBvon);
            this.gboA2Messbereich.Controls.Add(this.lblA2MBbisEinh);
            this.gboA2Messbereich.Controls.Add(this.cboA2MBvonEinh);
            this.gboA2Messbereich.Controls.Add(this.lblA2MBbis);
            this.gboA2Messbereich.Controls.Add(this.lblA2MBvon);
            this.gboA2Messbereich.Name = "gboA2Messbereich";
            this.gboA2Messbereich.TabStop = false;
            // 
            // lblA2MbBereich
            // 
            resources.ApplyResources(this.lblA2MbBereich, "lblA2MbBereich");
            this.lblA2MbBereich.Name = "lblA2MbBereich";
            // 
            // txtA2MBbis
            // 
            resources.ApplyResources(this.txtA2MBbis, "txtA2MBbis");
            this.txtA2MBbis.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA2MBbis.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA2MBbis.Name = "txtA2MBbis";
            this.txtA2MBbis.Leave += new System.EventHandler(this.txtA2MBbis_Leave);
            // 
            // txtA2MBvon
            // 
            resources.ApplyResources(this.txtA2MBvon, "txtA2MBvon");
            this.txtA2MBvon.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtA2MBvon.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtA2MBvon.Name = "txtA2MBvon";
            this.txtA2MBvon.Leave += new System.EventHandler(this.txtA2MBvon_Leave);
            // 
            // lblA2MBbisEinh
            // 
            resources.ApplyResources(this.lblA2MBbisEinh, "lblA2MBbisEinh");
            this.lblA2MBbisEinh.Name = "lblA2MBbisEinh";
            // 
            // cboA2MBvonEinh
            // 
            resources.ApplyResources(this.cboA2MBvonEinh, "cboA2MBvonEinh");
            this.cboA2MBvonEinh.DropDownHeight = 140;
            this.cboA2MBvonEinh.FormattingEnabled = true;
            this.cboA2MBvonEinh.Name = "cboA2MBvonEinh";
            this.cboA2MBvonEinh.SelectedIndexChanged += new System.EventHandler(this.cboA2MBvonEinh_SelectedIndexChanged);
            this.cboA2MBvonEinh.Enter += new System.EventHandler(this.cboA2MBvonEinh_Enter);
            // 
            // lblA2MBbis
            // 
            resources.ApplyResources(this.lblA2MBbis, "lblA2MBbis");
            this.lblA2MBbis.Name = "lblA2MBbis";
            // 
            // lblA2MBvon
            // 
            resources.ApplyResources(this.lblA2MBvon, "lblA2MBvon");
            this.lblA2MBvon.Name = "lblA2MBvon";
            // 
            // gboA2Impuls
            // 
            resources.ApplyResources(this.gboA2Impuls, "gboA2Impuls");
            this.gboA2Impuls.Controls.Add(this.lblA2IWertBereich);
            this.gboA2Impuls.Controls.Add(this.lblA2ILaengeBereich);
            this.gboA2Impuls.Controls.Add(this.txtA2Impulswert);
            this.gboA2Impuls.Controls.Add(this.txtA2Impulslaenge);
            this.gboA2Impuls.Controls.Add(this.lblA2ImpulswertEinh);
            this.gboA2Impuls.Controls.Add(this.lblA2ImpulslaengeEinh);
            this.gboA2Impuls.Controls.Add(this.lblA2Impulswert);
            this.gboA2Impuls.Controls.Add(this.lblA2Impulslaenge);
            this.gboA2Impuls.Name = "gboA2Impuls";
            this.gboA2Impuls.TabStop = false;
            // 
            // lblA2IWertBereich
            // 
            resources.ApplyResources(this.lblA2IWertBereich, "lblA2IWertBereich");
            this.lblA2IWertBereich.Name = "lblA2IWertBereich";
            // 
            // lblA2ILaengeBereich
            // 
            resources.ApplyResources(this.lblA2ILaengeBereich, "lblA2ILaengeBereich");
            this.lblA2ILaengeBereich.Name = "lblA2ILaengeBereich";
            // 
            // txtA2Impulswert
            // 
            resources.ApplyResources(this.txtA2Impulswert, "txtA2Impulswert");
            this.txtA2Impulswert.DecimalPlaces = 3;
            this.txtA2Impulswert.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txtA2Impulswert.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.txtA2Impulswert.Name = "txtA2Impulswert";
            this.txtA2Impulswert.Value = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            // 
            // txtA2Impulslaenge
            // 
            resources.ApplyResources(this.txtA2Impulslaenge, "txtA2Impulslaenge");
            this.txtA2Impulslaenge.DecimalPlaces = 2;
            this.txtA2Impulslaenge.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.txtA2Impulslaenge.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtA2Impulslaenge.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this.txtA2Impulslaenge.Name = "txtA2Impulslaenge";
            this.txtA2Impulslaenge.Value = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            // 
            // lblA2ImpulswertEinh
            // 
            resources.ApplyResources(this.lblA2ImpulswertEinh, "lblA2ImpulswertEinh");
            this.lblA2ImpulswertEinh.Name = "lblA2ImpulswertEinh";
            // 
            // lblA2ImpulslaengeEinh
            // 
            resources.ApplyResources(this.lblA2ImpulslaengeEinh, "lblA2ImpulslaengeEinh");
            this.lblA2ImpulslaengeEinh.Name = "lblA2ImpulslaengeEinh";
            // 
            // lblA2Impulswert
            // 
            resources.ApplyResources(this.lblA2Impulswert, "lblA2Impulswert");
            this.lblA2Impulswert.Name = "lblA2Impulswert";
            // 
            // lblA2Impulslaenge
            // 
            resources.ApplyResources(this.lblA2Impulslaenge, "lblA2Impulslaenge");
            this.lblA2Impulslaenge.Name = "lblA2Impulslaenge";
            // 
            // tabPageDisplay
            // 
            resources.ApplyResources(this.tabPageDisplay, "tabPageDisplay");
            this.tabPageDisplay.Controls.Add(this.gboDBezeichnung);
            this.tabPageDisplay.Controls.Add(this.gboDDisplay);
            this.tabPageDisplay.Name = "tabPageDisplay";
            this.tabPageDisplay.UseVisualStyleBackColor = true;
            // 
            // gboDBezeichnung
            // 
            resources.ApplyResources(this.gboDBezeichnung, "gboDBezeichnung");
            this.gboDBezeichnung.Controls.Add(this.btnDBeschreibungSpeichern);
            this.gboDBezeichnung.Controls.Add(this.lblDBeschreibung);
            this.gboDBezeichnung.Controls.Add(this.txtDBezeichnung);
            this.gboDBezeichnung.Name = "gboDBezeichnung";
            this.gboDBezeichnung.TabStop = false;
            // 
            // btnDBeschreibungSpeichern
            // 
            resources.ApplyResources(this.btnDBeschreibungSpeichern, "btnDBeschreibungSpeichern");
            this.btnDBeschreibungSpeichern.Name = "btnDBeschreibungSpeichern";
            this.btnDBeschreibungSpeichern.UseVisualStyleBackColor = true;
            this.btnDBeschreibungSpeichern.Click += new System.EventHandler(this.btnDBeschreibungSpeichern_Click);
            // 
            // lblDBeschreibung
            // 
            resources.ApplyResources(this.lblDBeschreibung, "lblDBeschreibung");
            this.lblDBeschreibung.Name = "lblDBeschreibung";
            // 
            // txtDBezeichnung
            // 
            resources.ApplyResources(this.txtDBezeichnung, "txtDBezeichnung");
            this.txtDBezeichnung.Name = "txtDBezeichnung";
            // 
            // gboDDisplay
            // 
            resources.ApplyResources(this.gboDDisplay, "gboDDisplay");
            this.gboDDisplay.Controls.Add(this.lblDisplayMode);
            this.gboDDisplay.Controls.Add(this.chkDHGbeleuchtung);
            this.gboDDisplay.Controls.Add(this.cboDDisplayMode);
            this.gboDDisplay.Name = "gboDDisplay";
            this.gboDDisplay.TabStop = false;
            // 
            // lblDisplayMode
            // 
            resources.ApplyResources(this.lblDisplayMode, "lblDisplayMode");
            this.lblDisplayMode.Name = "lblDisplayMode";
            // 
            // chkDHGbeleuchtung
            // 
            resources.ApplyResources(this.chkDHGbeleuchtung, "chkDHGbeleuchtung");
            this.chkDHGbeleuchtung.Name = "chkDHGbeleuchtung";
            this.chkDHGbeleuchtung.UseVisualStyleBackColor = true;
            // 
            // cboDDisplayMode
            // 
            resources.ApplyResources(this.cboDDisplayMode, "cboDDisplayMode");
            this.cboDDisplayMode.FormattingEnabled = true;
            this.cboDDisplayMode.Name = "cboDDisplayMode";
            // 
            // tabPageJustage
            // 
            resources.ApplyResources(this.tabPageJustage, "tabPageJustage");
            this.tabPageJustage.Controls.Add(this.gboJWerksJustage);
            this.tabPageJustage.Controls.Add(this.gboJKundenJustage);
            this.tabPageJustage.Name = "tabPageJustage";
            this.tabPageJustage.UseVisualStyleBackColor = true;
            // 
            // gboJWerksJustage
            // 
            resources.ApplyResources(this.gboJWerksJustage, "gboJWerksJustage");
            this.gboJWerksJustage.Controls.Add(this.chkJKundenjustageStroemung);
            this.gboJWerksJustage.Controls.Add(this.chkJKundenjustageTemperatur);
            this.gboJWerksJustage.Controls.Add(this.btnJWerksJustageAktivieren);
            this.gboJWerksJustage.Name = "gboJWerksJustage";
            this.gboJWerksJustage.TabStop = false;
            // 
            // chkJKundenjustageStroemung
            // 
            resources.ApplyResources(this.chkJKundenjustageStroemung, "chkJKundenjustageStroemung");
            this.chkJKundenjustageStroemung.Name = "chkJKundenjustageStroemung";
            this.chkJKundenjustageStroemung.UseVisualStyleBackColor = true;
            this.chkJKundenjustageStroemung.CheckedChanged += new System.EventHandler(this.chkJKundenjustageStroemung_CheckedChanged);
            // 
            // chkJKundenjustageTemperatur
            // 
            resources.ApplyResources(this.chkJKundenjustageTemperatur, "chkJKundenjustageTemperatur");
            this.chkJKundenjustageTemperatur.Name = "chkJKundenjustageTemperatur";
            this.chkJKundenjustageTemperatur.UseVisualStyleBackColor = true;
            this.chkJKundenjustageTemperatur.CheckedChanged += new System.EventHandler(this.chkJKundenjustageTemperatur_CheckedChanged);
            // 
            // btnJWerksJustageAktivieren
            // 
            resources.ApplyResources(this.btnJWerksJustageAktivieren, "btnJWerksJustageAktivieren");
            this.btnJWerksJustageAktivieren.Name = "btnJWerksJustageAktivieren";
            this.btnJWerksJustageAktivieren.UseVisualStyleBackColor = true;
            this.btnJWerksJustageAktivieren.Click += new System.EventHandler(this.btnJWerksJustageAktivieren_Click);
            // 
            // gboJKundenJustage
            // 
            resources.ApplyResources(this.gboJKundenJustage, "gboJKundenJustage");
            this.gboJKundenJustage.Controls.Add(this.txtJIntervall);
            this.gboJKundenJustage.Controls.Add(this.lblJIntervallEinh);
            this.gboJKundenJustage.Controls.Add(this.lblJKundenJustageInfo);
            this.gboJKundenJustage.Controls.Add(this.lblJJReferenzBereich);
            this.gboJKundenJustage.Controls.Add(this.txtJTMMesswert);
            this.gboJKundenJustage.Controls.Add(this.chkJKundenJustage);
            this.gboJKundenJustage.Controls.Add(this.txtJRefWert);
            this.gboJKundenJustage.Controls.Add(this.btnJJustageSpeichern);
            this.gboJKundenJustage.Controls.Add(this.lblJRefWertEinh);
            this.gboJKundenJustage.Controls.Add(this.lblJRefWert);
            this.gboJKundenJustage.Controls.Add(this.lblJIstWertEinh);
            this.gboJKundenJustage.Controls.Add(this.lblJIstWert);
            this.gboJKundenJustage.Controls.Add(this.lblJJustage);
            this.gboJKundenJustage.Controls.Add(this.cboJJustage);
            this.gboJKundenJustage.Name = "gboJKundenJustage";
            this.gboJKundenJustage.TabStop = false;
            // 
            // txtJIntervall
            // 
            resources.ApplyResources(this.txtJIntervall, "txtJIntervall");
            this.txtJIntervall.DecimalPlaces = 1;
            this.txtJIntervall.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtJIntervall.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtJIntervall.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.txtJIntervall.Name = "txtJIntervall";
            this.txtJIntervall.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtJIntervall.ValueChanged += new System.EventHandler(this.txtJIntervall_ValueChanged);
            // 
            // lblJIntervallEinh
            // 
            resources.ApplyResources(this.lblJIntervallEinh, "lblJIntervallEinh");
            this.lblJIntervallEinh.Name = "lblJIntervallEinh";
            // 
            // lblJKundenJustageInfo
            // 
            resources.ApplyResources(this.lblJKundenJustageInfo, "lblJKundenJustageInfo");
            this.lblJKundenJustageInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblJKundenJustageInfo.Name = "lblJKundenJustageInfo";
            // 
            // lblJJReferenzBereich
            // 
            resources.ApplyResources(this.lblJJReferenzBereich, "lblJJReferenzBereich");
            this.lblJJReferenzBereich.Name = "lblJJReferenzBereich";
            // 
            // txtJTMMesswert
            // 
            resources.ApplyResources(this.txtJTMMesswert, "txtJTMMesswert");
            this.txtJTMMesswert.DecimalPlaces = 2;
            this.txtJTMMesswert.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtJTMMesswert.InterceptArrowKeys = false;
            this.txtJTMMesswert.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtJTMMesswert.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtJTMMesswert.Name = "txtJTMMesswert";
            this.txtJTMMesswert.ReadOnly = true;
            // 
            // chkJKundenJustage
            // 
            resources.ApplyResources(this.chkJKundenJustage, "chkJKundenJustage");
            this.chkJKundenJustage.Name = "chkJKundenJustage";
            this.chkJKundenJustage.UseVisualStyleBackColor = true;
            this.chkJKundenJustage.CheckedChanged += new System.EventHandler(this.chkJKundenJustage_CheckedChanged);
            // 
            // txtJRefWert
            // 
            resources.ApplyResources(this.txtJRefWert, "txtJRefWert");
            this.txtJRefWert.DecimalPlaces = 2;
            this.txtJRefWert.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.txtJRefWert.Name = "txtJRefWert";
            // 
            // btnJJustageSpeichern
            // 
            resources.ApplyResources(this.btnJJustageSpeichern, "btnJJustageSpeichern");
            this.btnJJustageSpeichern.Name = "btnJJustageSpeichern";
            this.btnJJustageSpeichern.UseVisualStyleBackColor = true;
            this.btnJJustageSpeichern.Click += new System.EventHandler(this.btnJJustageSpeichern_Click);
            // 
            // lblJRefWertEinh
            // 
            resources.ApplyResources(this.lblJRefWertEinh, "lblJRefWertEinh");
            this.lblJRefWertEinh.Name = "lblJRefWertEinh";
            // 
            // lblJRefWert
            // 
            resources.ApplyResources(this.lblJRefWert, "lblJRefWert");
            this.lblJRefWert.Name = "lblJRefWert";
            // 
            // lblJIstWertEinh
            // 
            resources.ApplyResources(this.lblJIstWertEinh, "lblJIstWertEinh");
            this.lblJIstWertEinh.Name = "lblJIstWertEinh";
            // 
            // lblJIstWert
            // 
            resources.ApplyResources(this.lblJIstWert, "lblJIstWert");
            this.lblJIstWert.Name = "lblJIstWert";
            // 
            // lblJJustage
            // 
            resources.ApplyResources(this.lblJJustage, "lblJJustage");
            this.lblJJustage.Name = "lblJJustage";
            // 
            // cboJJustage
            // 
            resources.ApplyResources(this.cboJJustage, "cboJJustage");
            this.cboJJustage.FormattingEnabled = true;
            this.cboJJustage.Name = "cboJJustage";
            this.cboJJustage.SelectedIndexChanged += new System.EventHandler(this.cboJJustage_SelectedIndexChanged);
            // 
            // tabPageMesswert
            // 
            resources.ApplyResources(this.tabPageMesswert, "tabPageMesswert");
            this.tabPageMesswert.Controls.Add(this.gboMMessrate);
            this.tabPageMesswert.Controls.Add(this.gboMMesswert);
            this.tabPageMesswert.Controls.Add(this.gboMMinMaxReset);
            this.tabPageMesswert.Controls.Add(this.gboMNormverbrauchReset);
            this.tabPageMesswert.Name = "tabPageMesswert";
            this.tabPageMesswert.UseVisualStyleBackColor = true;
            // 
            // gboMMessrate
            // 
            resources.ApplyResources(this.gboMMessrate, "gboMMessrate");
            this.gboMMessrate.Controls.Add(this.lblMMessrateBereich);
            this.gboMMessrate.Controls.Add(this.txtMMessrate);
            this.gboMMessrate.Controls.Add(this.btnMMessrateSenden);
            this.gboMMessrate.Controls.Add(this.lblMMessrateEinh);
            this.gboMMessrate.Controls.Add(this.lblMMessrate);
            this.gboMMessrate.Name = "gboMMessrate";
            this.gboMMessrate.TabStop = false;
            // 
            // lblMMessrateBereich
            // 
            resources.ApplyResources(this.lblMMessrateBereich, "lblMMessrateBereich");
            this.lblMMessrateBereich.Name = "lblMMessrateBereich";
            // 
            // txtMMessrate
            // 
            resources.ApplyResources(this.txtMMessrate, "txtMMessrate");
            this.txtMMessrate.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtMMessrate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtMMessrate.Name = "txtMMessrate";
            this.txtMMessrate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnMMessrateSenden
            // 
            resources.ApplyResources(this.btnMMessrateSenden, "btnMMessrateSenden");
            this.btnMMessrateSenden.Name = "btnMMessrateSenden";
            this.btnMMessrateSenden.UseVisualStyleBackColor = true;
            this.btnMMessrateSenden.Click += new System.EventHandler(this.btnMMessrateSenden_Click);
            // 
            // lblMMessrateEinh
            // 
            resources.ApplyResources(this.lblMMessrateEinh, "lblMMessrateEinh");
            this.lblMMessrateEinh.Name = "lblMMessrateEinh";
            // 
            // lblMMessrate
            // 
            resources.ApplyResources(this.lblMMessrate, "lblMMessrate");
            this.lblMMessrate.Name = "lblMMessrate";
            // 
            // gboMMesswert
            // 
            resources.ApplyResources(this.gboMMesswert, "gboMMesswert");
            this.gboMMesswert.Controls.Add(this.dgvMMesswert);
            this.gboMMesswert.Controls.Add(this.btnMWerteHolen);
            this.gboMMesswert.Controls.Add(this.chkMAutoabfrage);
            this.gboMMesswert.Controls.Add(this.txtMIntervall);
            this.gboMMesswert.Controls.Add(this.lblMIntervallEinh);
            this.gboMMesswert.Name = "gboMMesswert";
            this.gboMMesswert.TabStop = false;
            // 
            // dgvMMesswert
            // 
            resources.ApplyResources(this.dgvMMesswert, "dgvMMesswert");
            this.dgvMMesswert.AllowUserToAddRows = false;
            this.dgvMMesswert.AllowUserToDeleteRows = false;
            this.dgvMMesswert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMMesswert.Name = "dgvMMesswert";
            this.dgvMMesswert.ReadOnly = true;
            this.dgvMMesswert.RowHeadersVisible = false;
            // 
            // btnMWerteHolen
            // 
            resources.ApplyResources(this.btnMWerteHolen, "btnMWerteHolen");
            this.btnMWerteHolen.Name = "btnMWerteHolen";
            this.btnMWerteHolen.UseVisualStyleBackColor = true;
            this.btnMWerteHolen.Click += new System.EventHandler(this.btnMWerteHolen_Click);
            // 
            // chkMAutoabfrage
            // 
            resources.ApplyResources(this.chkMAutoabfrage, "chkMAutoabfrage");
            this.chkMAutoabfrage.Name = "chkMAutoabfrage";
            this.chkMAutoabfrage.UseVisualStyleBackColor = true;
            this.chkMAutoabfrage.CheckedChanged += new System.EventHandler(this.chkMAutoabfrage_CheckedChanged);
            // 
            // txtMIntervall
            // 
            resources.ApplyResources(this.txtMIntervall, "txtMIntervall");
            this.txtMIntervall.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.txtMIntervall.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtMIntervall.Name = "txtMIntervall";
            this.txtMIntervall.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtMIntervall.ValueChanged += new System.EventHandler(this.txtMIntervall_ValueChanged);
            // 
            // lblMIntervallEinh
            // 
            resources.ApplyResources(this.lblMIntervallEinh, "lblMIntervallEinh");
            this.lblMIntervallEinh.Name = "lblMIntervallEinh";
            // 
            // gboMMinMaxReset
            // 
            resources.ApplyResources(this.gboMMinMaxReset, "gboMMinMaxReset");
            this.gboMMinMaxReset.Controls.Add(this.lboMMinMaxReset);
            this.gboMMinMaxReset.Controls.Add(this.btnMMinMaxReset);
            this.gboMMinMaxReset.Name = "gboMMinMaxReset";
            this.gboMMinMaxReset.TabStop = false;
            // 
            // lboMMinMaxReset
            // 
            resources.ApplyResources(this.lboMMinMaxReset, "lboMMinMaxReset");
            this.lboMMinMaxReset.CheckOnClick = true;
            this.lboMMinMaxReset.FormattingEnabled = true;
            this.lboMMinMaxReset.Name = "lboMMinMaxReset";
            // 
            // btnMMinMaxReset
            // 
            resources.ApplyResources(this.btnMMinMaxReset, "btnMMinMaxReset");
            this.btnMMinMaxReset.Name = "btnMMinMaxReset";
            this.btnMMinMaxReset.UseVisualStyleBackColor = true;
            this.btnMMinMaxReset.Click += new System.EventHandler(this.btnMMinMaxReset_Click);
            // 
            // gboMNormverbrauchReset
            // 
            resources.ApplyResources(this.gboMNormverbrauchReset, "gboMNormverbrauchReset");
            this.gboMNormverbrauchReset.Controls.Add(this.lblMNormverbrauchEinh);
            this.gboMNormverbrauchReset.Controls.Add(this.txtMNormverbrauch);
            this.gboMNormverbrauchReset.Controls.Add(this.btnMNormverbrauchReset);
            this.gboMNormverbrauchReset.Name = "gboMNormverbrauchReset";
            this.gboMNormverbrauchReset.TabStop = false;
            // 
            // lblMNormverbrauchEinh
            // 
            resources.ApplyResources(this.lblMNormverbrauchEinh, "lblMNormverbrauchEinh");
            this.lblMNormverbrauchEinh.Name = "lblMNormverbrauchEinh";
            // 
            // txtMNormverbrauch
            // 
            resources.ApplyResources(this.txtMNormverbrauch, "txtMNormverbrauch");
            this.txtMNormverbrauch.DecimalPlaces = 2;
            this.txtMNormverbrauch.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtMNormverbrauch.InterceptArrowKeys = false;
            this.txtMNormverbrauch.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.txtMNormverbrauch.Name = "txtMNormverbrauch";
            this.txtMNormverbrauch.ReadOnly = true;
            // 
            // btnMNormverbrauchReset
            // 
            resources.ApplyResources(this.btnMNormverbrauchReset, "btnMNormverbrauchReset");
            this.btnMNormverbrauchReset.Name = "btnMNormverbrauchReset";
            this.btnMNormverbrauchReset.UseVisualStyleBackColor = true;
            this.btnMNormverbrauchReset.Click += new System.EventHandler(this.btnMNormverbrauchReset_Click);
            // 
            // tabPageEinstellungen
            // 
            resources.ApplyResources(this.tabPageEinstellungen, "tabPageEinstellungen");
            this.tabPageEinstellungen.Controls.Add(this.gboESystemwerte);
            this.tabPageEinstellungen.Controls.Add(this.gboEMedium);
            this.tabPageEinstellungen.Name = "tabPageEinstellungen";
            this.tabPageEinstellungen.UseVisualStyleBackColor = true;
            // 
            // gboESystemwerte
            // 
            resources.ApplyResources(this.gboESystemwerte, "gboESystemwerte");
            this.gboESystemwerte.Controls.Add(this.btnENormTemperaturSpeichern);
            this.gboESystemwerte.Controls.Add(this.lblENormbedingungTemperaturEinh);
            this.gboESystemwerte.Controls.Add(this.lblENormbedingungDruckEinh);
            this.gboESystemwerte.Controls.Add(this.txtENormbedingungDruck);
            this.gboESystemwerte.Controls.Add(this.txtENormbedingungTemperatur);
            this.gboESystemwerte.Controls.Add(this.btnENormDruckSpeichern);
            this.gboESystemwerte.Controls.Add(this.lblENormbedingungen);
            this.gboESystemwerte.Controls.Add(this.gboEWerksJustage);
            this.gboESystemwerte.Controls.Add(this.btnERohrnennweite);
            this.gboESystemwerte.Controls.Add(this.txtERohrnennweite);
            this.gboESystemwerte.Controls.Add(this.lblERohrnennweiteEinh);
            this.gboESystemwerte.Controls.Add(this.lblERohrnennweite);
            this.gboESystemwerte.Controls.Add(this.lblERWeiteBereich);
            this.gboESystemwerte.Controls.Add(this.lblEPDruckBereich);
            this.gboESystemwerte.Controls.Add(this.txtEProzessdruck);
            this.gboESystemwerte.Controls.Add(this.btnEDruckSpeichern);
            this.gboESystemwerte.Controls.Add(this.lblEProzessdruck);
            this.gboESystemwerte.Controls.Add(this.lblEProzessdruckEinh);
            this.gboESystemwerte.Name = "gboESystemwerte";
            this.gboESystemwerte.TabStop = false;
            // 
            // btnENormTemperaturSpeichern
            // 
            resources.ApplyResources(this.btnENormTemperaturSpeichern, "btnENormTemperaturSpeichern");
            this.btnENormTemperaturSpeichern.Name = "btnENormTemperaturSpeichern";
            this.btnENormTemperaturSpeichern.UseVisualStyleBackColor = true;
            this.btnENormTemperaturSpeichern.Click += new System.EventHandler(this.btnENormTemperaturSpeichern_Click);
            // 
            // lblENormbedingungTemperaturEinh
            // 
            resources.ApplyResources(this.lblENormbedingungTemperaturEinh, "lblENormbedingungTemperaturEinh");
            this.lblENormbedingungTemperaturEinh.Name = "lblENormbedingungTemperaturEinh";
            // 
            // lblENormbedingungDruckEinh
            // 
            resources.ApplyResources(this.lblENormbedingungDruckEinh, "lblENormbedingungDruckEinh");
            this.lblENormbedingungDruckEinh.Name = "lblENormbedingungDruckEinh";
            // 
            // txtENormbedingungDruck
            // 
            resources.ApplyResources(this.txtENormbedingungDruck, "txtENormbedingungDruck");
            this.txtENormbedingungDruck.DecimalPlaces = 3;
            this.txtENormbedingungDruck.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.txtENormbedingungDruck.Name = "txtENormbedingungDruck";
            this.txtENormbedingungDruck.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // txtENormbedingungTemperatur
            // 
            resources.ApplyResources(this.txtENormbedingungTemperatur, "txtENormbedingungTemperatur");
            this.txtENormbedingungTemperatur.DecimalPlaces = 3;
            this.txtENormbedingungTemperatur.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.txtENormbedingungTemperatur.Name = "txtENormbedingungTemperatur";
            this.txtENormbedingungTemperatur.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // btnENormDruckSpeichern
            // 
            resources.ApplyResources(this.btnENormDruckSpeichern, "btnENormDruckSpeichern");
            this.btnENormDruckSpeichern.Name = "btnENormDruckSpeichern";
            this.btnENormDruckSpeichern.UseVisualStyleBackColor = true;
            this.btnENormDruckSpeichern.Click += new System.EventHandler(this.btnENormDruckSpeichern_Click);
            // 
            // lblENormbedingungen
            // 
            resources.ApplyResources(this.lblENormbedingungen, "lblENormbedingungen");
            this.lblENormbedingungen.Name = "lblENormbedingungen";
            // 
            // gboEWerksJustage
            // 
            resources.ApplyResources(this.gboEWerksJustage, "gboEWerksJustage");
            this.gboEWerksJustage.Controls.Add(this.chkENormbedingungen);
            this.gboEWerksJustage.Controls.Add(this.btnEWerksJustageAktivieren);
            this.gboEWerksJustage.Controls.Add(this.chkEProzessdruck);
            this.gboEWerksJustage.Controls.Add(this.chkERohrnennweite);
            this.gboEWerksJustage.Name = "gboEWerksJustage";
            this.gboEWerksJustage.TabStop = false;
            // 
            // chkENormbedingungen
            // 
            resources.ApplyResources(this.chkENormbedingungen, "chkENormbedingungen");
            this.chkENormbedingungen.Name = "chkENormbedingungen";
            this.chkENormbedingungen.UseVisualStyleBackColor = true;
            this.chkENormbedingungen.CheckedChanged += new System.EventHandler(this.chkENormbedingungen_CheckedChanged);
            // 
            // btnEWerksJustageAktivieren
            // 
            resources.ApplyResources(this.btnEWerksJustageAktivieren, "btnEWerksJustageAktivieren");
            this.btnEWerksJustageAktivieren.Name = "btnEWerksJustageAktivieren";
            this.btnEWerksJustageAktivieren.UseVisualStyleBackColor = true;
            this.btnEWerksJustageAktivieren.Click += new System.EventHandler(this.btnEWerksJustageAktivieren_Click);
            // 
            // chkEProzessdruck
            // 
            resources.ApplyResources(this.chkEProzessdruck, "chkEProzessdruck");
            this.chkEProzessdruck.Name = "chkEProzessdruck";
            this.chkEProzessdruck.UseVisualStyleBackColor = true;
            this.chkEProzessdruck.CheckedChanged += new System.EventHandler(this.chkEProzessdruck_CheckedChanged);
            // 
            // chkERohrnennweite
            // 
            resources.ApplyResources(this.chkERohrnennweite, "chkERohrnennweite");
            this.chkERohrnennweite.Name = "chkERohrnennweite";
            this.chkERohrnennweite.UseVisualStyleBackColor = true;
            this.chkERohrnennweite.CheckedChanged += new System.EventHandler(this.chkERohrnennweite_CheckedChanged);
            // 
            // btnERohrnennweite
            // 
            resources.ApplyResources(this.btnERohrnennweite, "btnERohrnennweite");
            this.btnERohrnennweite.Name = "btnERohrnennweite";
            this.btnERohrnennweite.UseVisualStyleBackColor = true;
            this.btnERohrnennweite.Click += new System.EventHandler(this.btnERohrnennweite_Click);
            // 
            // txtERohrnennweite
            // 
            resources.ApplyResources(this.txtERohrnennweite, "txtERohrnennweite");
            this.txtERohrnennweite.DecimalPlaces = 1;
            this.txtERohrnennweite.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.txtERohrnennweite.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.txtERohrnennweite.Minimum = new decimal(new int[] {
            161,
            0,
            0,
            65536});
            this.txtERohrnennweite.Name = "txtERohrnennweite";
            this.txtERohrnennweite.Value = new decimal(new int[] {
            161,
            0,
            0,
            65536});
            // 
            // lblERohrnennweiteEinh
            // 
            resources.ApplyResources(this.lblERohrnennweiteEinh, "lblERohrnennweiteEinh");
            this.lblERohrnennweiteEinh.Name = "lblERohrnennweiteEinh";
            // 
            // lblERohrnennweite
            // 
            resources.ApplyResources(this.lblERohrnennweite, "lblERohrnennweite");
            this.lblERohrnennweite.Name = "lblERohrnennweite";
            // 
            // lblERWeiteBereich
            // 
            resources.ApplyResources(this.lblERWeiteBereich, "lblERWeiteBereich");
            this.lblERWeiteBereich.Name = "lblERWeiteBereich";
            // 
            // lblEPDruckBereich
            // 
            resources.ApplyResources(this.lblEPDruckBereich, "lblEPDruckBereich");
            this.lblEPDruckBereich.Name = "lblEPDruckBereich";
            // 
            // txtEProzessdruck
            // 
            resources.ApplyResources(this.txtEProzessdruck, "txtEProzessdruck");
            this.txtEProzessdruck.DecimalPlaces = 3;
            this.txtEProzessdruck.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.txtEProzessdruck.Name = "txtEProzessdruck";
            this.txtEProzessdruck.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // btnEDruckSpeichern
            // 
            resources.ApplyResources(this.btnEDruckSpeichern, "btnEDruckSpeichern");
            this.btnEDruckSpeichern.Name = "btnEDruckSpeichern";
            this.btnEDruckSpeichern.UseVisualStyleBackColor = true;
            this.btnEDruckSpeichern.Click += new System.EventHandler(this.btnEDruckSpeichern_Click);
            // 
            // lblEProzessdruck
            // 
            resources.ApplyResources(this.lblEProzessdruck, "lblEProzessdruck");
            this.lblEProzessdruck.Name = "lblEProzessdruck";
            // 
            // lblEProzessdruckEinh
            // 
            resources.ApplyResources(this.lblEProzessdruckEinh, "lblEProzessdruckEinh");
            this.lblEProzessdruckEinh.Name = "lblEProzessdruckEinh";
            // 
            // gboEMedium
            // 
            resources.ApplyResources(this.gboEMedium, "gboEMedium");
            this.gboEMedium.Controls.Add(this.rbtnEMedium2);
            this.gboEMedium.Controls.Add(this.rbtnEMedium1);
            this.gboEMedium.Controls.Add(this.txtEMediumText);
            this.gboEMedium.Controls.Add(this.lblEMediumText);
            this.gboEMedium.Controls.Add(this.cboEMedien);
            this.gboEMedium.Controls.Add(this.lblEMedium);
            this.gboEMedium.Controls.Add(this.lblEWarnungInfo);
            this.gboEMedium.Controls.Add(this.chkEMediumFreigabe);
            this.gboEMedium.Controls.Add(this.picEWarnung);
            this.gboEMedium.Name = "gboEMedium";
            this.gboEMedium.TabStop = false;
            // 
            // rbtnEMedium2
            // 
            resources.ApplyResources(this.rbtnEMedium2, "rbtnEMedium2");
            this.rbtnEMedium2.Name = "rbtnEMedium2";
            this.rbtnEMedium2.TabStop = true;
            this.rbtnEMedium2.UseVisualStyleBackColor = true;
            this.rbtnEMedium2.Click += new System.EventHandler(this.rbtnEMedium2_Click);
            // 
            // rbtnEMedium1
            // 
            resources.ApplyResources(this.rbtnEMedium1, "rbtnEMedium1");
            this.rbtnEMedium1.Name = "rbtnEMedium1";
            this.rbtnEMedium1.TabStop = true;
            this.rbtnEMedium1.UseVisualStyleBackColor = true;
            this.rbtnEMedium1.Click += new System.EventHandler(this.rbtnEMedium1_Click);
            // 
            // txtEMediumText
            // 
            resources.ApplyResources(this.txtEMediumText, "txtEMediumText");
            this.txtEMediumText.BackColor = System.Drawing.SystemColors.Info;
            this.txtEMediumText.Name = "txtEMediumText";
            this.txtEMediumText.ReadOnly = true;
            // 
            // lblEMediumText
            // 
            resources.ApplyResources(this.lblEMediumText, "lblEMediumText");
            this.lblEMediumText.Name = "lblEMediumText";
            // 
            // cboEMedien
            // 
            resources.ApplyResources(this.cboEMedien, "cboEMedien");
            this.cboEMedien.FormattingEnabled = true;
            this.cboEMedien.Name = "cboEMedien";
            this.cboEMedien.Sorted = true;
            this.cboEMedien.SelectedIndexChanged += new System.EventHandler(this.cboEMedien_SelectedIndexChanged);
            this.cboEMedien.TextUpdate += new System.EventHandler(this.cboEMedien_TextUpdate);
            // 
            // lblEMedium
            // 
            resources.ApplyResources(this.lblEMedium, "lblEMedium");
            this.lblEMedium.Name = "lblEMedium";
            // 
            // lblEWarnungInfo
            // 
            resources.ApplyResources(this.lblEWarnungInfo, "lblEWarnungInfo");
            this.lblEWarnungInfo.ForeColor = System.Drawing.Color.Blue;
            this.lblEWarnungInfo.Name = "lblEWarnungInfo";
            // 
            // chkEMediumFreigabe
            // 
            resources.ApplyResources(this.chkEMediumFreigabe, "chkEMediumFreigabe");
            this.chkEMediumFreigabe.Checked = true;
            this.chkEMediumFreigabe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEMediumFreigabe.Name = "chkEMediumFreigabe";
            this.chkEMediumFreigabe.UseVisualStyleBackColor = true;
            this.chkEMediumFreigabe.CheckedChanged += new System.EventHandler(this.chkEMediumFreigabe_CheckedChanged);
            // 
            // picEWarnung
            // 
            resources.ApplyResources(this.picEWarnung, "picEWarnung");
            this.picEWarnung.Image = global::ZalveVex.Properties.Resources.Warning;
            this.picEWarnung.Name = "picEWarnung";
            this.picEWarnung.TabStop = false;
            // 
            // tabPageDTransmitter
            // 
            resources.ApplyResources(this.tabPageDTransmitter, "tabPageDTransmitter");
            this.tabPageDTransmitter.Controls.Add(this.gboEDTAusgangsbereich);
            this.tabPageDTransmitter.Controls.Add(this.gboEDTMessbereich);
            this.tabPageDTransmitter.Name = "tabPageDTransmitter";
            this.tabPageDTransmitter.UseVisualStyleBackColor = true;
            // 
            // gboEDTAusgangsbereich
            // 
            resources.ApplyResources(this.gboEDTAusgangsbereich, "gboEDTAusgangsbereich");
            this.gboEDTAusgangsbereich.Controls.Add(this.lblEDTAusgangsSignal);
            this.gboEDTAusgangsbereich.Controls.Add(this.cboEDTAusgangsSignal);
            this.gboEDTAusgangsbereich.Controls.Add(this.label7);
            this.gboEDTAusgangsbereich.Name = "gboEDTAusgangsbereich";
            this.gboEDTAusgangsbereich.TabStop = false;
            // 
            // lblEDTAusgangsSignal
            // 
            resources.ApplyResources(this.lblEDTAusgangsSignal, "lblEDTAusgangsSignal");
            this.lblEDTAusgangsSignal.Name = "lblEDTAusgangsSignal";
            // 
            // cboEDTAusgangsSignal
            // 
            resources.ApplyResources(this.cboEDTAusgangsSignal, "cboEDTAusgangsSignal");
            this.cboEDTAusgangsSignal.FormattingEnabled = true;
            this.cboEDTAusgangsSignal.Name = "cboEDTAusgangsSignal";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gboEDTMessbereich
            // 
            resources.ApplyResources(this.gboEDTMessbereich, "gboEDTMessbereich");
            this.gboEDTMessbereich.Controls.Add(this.cboEDTTransmitterTyp);
            this.gboEDTMessbereich.Controls.Add(this.lblEDTTransmitterTyp);
            this.gboEDTMessbereich.Controls.Add(this.lblEDTMbBereich);
            this.gboEDTMessbereich.Controls.Add(this.txtEDTMBbis);
            this.gboEDTMessbereich.Controls.Add(this.txtEDTMBvon);
            this.gboEDTMessbereich.Controls.Add(this.lblDTMBbisEinh);
            this.gboEDTMessbereich.Controls.Add(this.cboEDTMBvonEinh);
            this.gboEDTMessbereich.Controls.Add(this.lblEDTMBbis);
            this.gboEDTMessbereich.Controls.Add(this.lblEDTMBvon);
            this.gboEDTMessbereich.Name = "gboEDTMessbereich";
            this.gboEDTMessbereich.TabStop = false;
            // 
            // cboEDTTransmitterTyp
            // 
            resources.ApplyResources(this.cboEDTTransmitterTyp, "cboEDTTransmitterTyp");
            this.cboEDTTransmitterTyp.DropDownHeight = 140;
            this.cboEDTTransmitterTyp.FormattingEnabled = true;
            this.cboEDTTransmitterTyp.Name = "cboEDTTransmitterTyp";
            this.cboEDTTransmitterTyp.SelectedIndexChanged += new System.EventHandler(this.cboEDTTransmitterTyp_SelectedIndexChanged);
            // 
            // lblEDTTransmitterTyp
            // 
            resources.ApplyResources(this.lblEDTTransmitterTyp, "lblEDTTransmitterTyp");
            this.lblEDTTransmitterTyp.Name = "lblEDTTransmitterTyp";
            // 
            // lblEDTMbBereich
            // 
            resources.ApplyResources(this.lblEDTMbBereich, "lblEDTMbBereich");
            this.lblEDTMbBereich.Name = "lblEDTMbBereich";
            // 
            // txtEDTMBbis
            // 
            resources.ApplyResources(this.txtEDTMBbis, "txtEDTMBbis");
            this.txtEDTMBbis.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtEDTMBbis.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtEDTMBbis.Name = "txtEDTMBbis";
            // 
            // txtEDTMBvon
            // 
            resources.ApplyResources(this.txtEDTMBvon, "txtEDTMBvon");
            this.txtEDTMBvon.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtEDTMBvon.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtEDTMBvon.Name = "txtEDTMBvon";
            // 
            // lblDTMBbisEinh
            // 
            resources.ApplyResources(this.lblDTMBbisEinh, "lblDTMBbisEinh");
            this.lblDTMBbisEinh.Name = "lblDTMBbisEinh";
            // 
            // cboEDTMBvonEinh
            // 
            resources.ApplyResources(this.cboEDTMBvonEinh, "cboEDTMBvonEinh");
            this.cboEDTMBvonEinh.DropDownHeight = 140;
            this.cboEDTMBvonEinh.FormattingEnabled = true;
            this.cboEDTMBvonEinh.Name = "cboEDTMBvonEinh";
            this.cboEDTMBvonEinh.SelectedIndexChanged += new System.EventHandler(this.cboEDTMBvonEinh_SelectedIndexChanged);
            this.cboEDTMBvonEinh.Enter += new System.EventHandler(this.cboEDTMBvonEinh_Enter);
            // 
            // lblEDTMBbis
            // 
            resources.ApplyResources(this.lblEDTMBbis, "lblEDTMBbis");
            this.lblEDTMBbis.Name = "lblEDTMBbis";
            // 
            // lblEDTMBvon
            // 
            resources.ApplyResources(this.lblEDTMBvon, "lblEDTMBvon");
            this.lblEDTMBvon.Name = "lblEDTMBvon";
            // 
            // tabPageBusKonfiguration
            // 
            resources.ApplyResources(this.tabPageBusKonfiguration, "tabPageBusKonfiguration");
            this.tabPageBusKonfiguration.Controls.Add(this.gboBCEinstellungen);
            this.tabPageBusKonfiguration.Name = "tabPageBusKonfiguration";
            this.tabPageBusKonfiguration.UseVisualStyleBackColor = true;
            // 
            // gboBCEinstellungen
            // 
            resources.ApplyResources(this.gboBCEinstellungen, "gboBCEinstellungen");
            this.gboBCEinstellungen.Controls.Add(this.cboBCParitaet);
            this.gboBCEinstellungen.Controls.Add(this.lblBCNetzwerkadresseBereich);
            this.gboBCEinstellungen.Controls.Add(this.txtBCNetzwerkadresse);
            this.gboBCEinstellungen.Controls.Add(this.lblBCNetzwerkadresse);
            this.gboBCEinstellungen.Controls.Add(this.lblBCBusprotokoll);
            this.gboBCEinstellungen.Controls.Add(this.lblBCBusprotokollType);
            this.gboBCEinstellungen.Controls.Add(this.cboBCStopBit);
            this.gboBCEinstellungen.Controls.Add(this.lblBCStopBit);
            this.gboBCEinstellungen.Controls.Add(this.cboBCBaudrate);
            this.gboBCEinstellungen.Controls.Add(this.lblParity);
            this.gboBCEinstellungen.Controls.Add(this.lblBCBaudrate);
            this.gboBCEinstellungen.Name = "gboBCEinstellungen";
            this.gboBCEinstellungen.TabStop = false;
            // 
            // cboBCParitaet
            // 
            resources.ApplyResources(this.cboBCParitaet, "cboBCParitaet");
            this.cboBCParitaet.FormattingEnabled = true;
            this.cboBCParitaet.Name = "cboBCParitaet";
            // 
            // lblBCNetzwerkadresseBereich
            // 
            resources.ApplyResources(this.lblBCNetzwerkadresseBereich, "lblBCNetzwerkadresseBereich");
            this.lblBCNetzwerkadresseBereich.Name = "lblBCNetzwerkadresseBereich";
            // 
            // txtBCNetzwerkadresse
            // 
            resources.ApplyResources(this.txtBCNetzwerkadresse, "txtBCNetzwerkadresse");
            this.txtBCNetzwerkadresse.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtBCNetzwerkadresse.Minimum = new decimal(new int[] {
            1000000000,
            0,
            0,
            -2147483648});
            this.txtBCNetzwerkadresse.Name = "txtBCNetzwerkadresse";
            // 
            // lblBCNetzwerkadresse
            // 
            resources.ApplyResources(this.lblBCNetzwerkadresse, "lblBCNetzwerkadresse");
            this.lblBCNetzwerkadresse.Name = "lblBCNetzwerkadresse";
            // 
            // lblBCBusprotokoll
            // 
            resources.ApplyResources(this.lblBCBusprotokoll, "lblBCBusprotokoll");
            this.lblBCBusprotokoll.Name = "lblBCBusprotokoll";
            // 
            // lblBCBusprotokollType
            // 
            resources.ApplyResources(this.lblBCBusprotokollType, "lblBCBusprotokollType");
            this.lblBCBusprotokollType.Name = "lblBCBusprotokollType";
            // 
            // cboBCStopBit
            // 
            resources.ApplyResources(this.cboBCStopBit, "cboBCStopBit");
            this.cboBCStopBit.FormattingEnabled = true;
            this.cboBCStopBit.Name = "cboBCStopBit";
            // 
            // lblBCStopBit
            // 
            resources.ApplyResources(this.lblBCStopBit, "lblBCStopBit");
            this.lblBCStopBit.Name = "lblBCStopBit";
            // 
            // cboBCBaudrate
            // 
            resources.ApplyResources(this.cboBCBaudrate, "cboBCBaudrate");
            this.cboBCBaudrate.FormattingEnabled = true;
            this.cboBCBaudrate.Name = "cboBCBaudrate";
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.Name = "lblParity";
            // 
            // lblBCBaudrate
            // 
            resources.ApplyResources(this.lblBCBaudrate, "lblBCBaudrate");
            this.lblBCBaudrate.Name = "lblBCBaudrate";
            // 
            // tabPageFPP
            // 
            resources.ApplyResources(this.tabPageFPP, "tabPageFPP");
            this.tabPageFPP.Controls.Add(this.gpoFpp);
            this.tabPageFPP.Name = "tabPageFPP";
            this.tabPageFPP.UseVisualStyleBackColor = true;
            // 
            // gpoFpp
            // 
            resources.ApplyResources(this.gpoFpp, "gpoFpp");
            this.gpoFpp.Controls.Add(this.lblFppPasswort);
            this.gpoFpp.Controls.Add(this.txtFppSchritt2Passwort);
            this.gpoFpp.Controls.Add(this.lblFppSchritt2);
            this.gpoFpp.Controls.Add(this.txtFppSchritt2);
            this.gpoFpp.Controls.Add(this.lblFppSchritt3);
            this.gpoFpp.Controls.Add(this.btnFppTmLesen);
            this.gpoFpp.Controls.Add(this.lblFppSchritt1);
            this.gpoFpp.Controls.Add(this.lblFppPfad);
            this.gpoFpp.Controls.Add(this.txtFppPfad);
            this.gpoFpp.Controls.Add(this.lblFppDatei);
            this.gpoFpp.Controls.Add(this.txtFppDatei);
            this.gpoFpp.Controls.Add(this.btnFppUpdate);
            this.gpoFpp.Controls.Add(this.lblFppBeschreibung);
            this.gpoFpp.Controls.Add(this.txtFppBezeichnung);
            this.gpoFpp.Name = "gpoFpp";
            this.gpoFpp.TabStop = false;
            // 
            // lblFppPasswort
            // 
            resources.ApplyResources(this.lblFppPasswort, "lblFppPasswort");
            this.lblFppPasswort.Name = "lblFppPasswort";
            // 
            // txtFppSchritt2Passwort
            // 
            resources.ApplyResources(this.txtFppSchritt2Passwort, "txtFppSchritt2Passwort");
            this.txtFppSchritt2Passwort.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFppSchritt2Passwort.Name = "txtFppSchritt2Passwort";
            // 
            // lblFppSchritt2
            // 
            resources.ApplyResources(this.lblFppSchritt2, "lblFppSchritt2");
            this.lblFppSchritt2.Name = "lblFppSchritt2";
            // 
            // txtFppSchritt2
            // 
            resources.ApplyResources(this.txtFppSchritt2, "txtFppSchritt2");
            this.txtFppSchritt2.Name = "txtFppSchritt2";
            this.txtFppSchritt2.ReadOnly = true;
            // 
            // lblFppSchritt3
            // 
            resources.ApplyResources(this.lblFppSchritt3, "lblFppSchritt3");
            this.lblFppSchritt3.Name = "lblFppSchritt3";
            // 
            // btnFppTmLesen
            // 
            resources.ApplyResources(this.btnFppTmLesen, "btnFppTmLesen");
            this.btnFppTmLesen.Name = "btnFppTmLesen";
            this.btnFppTmLesen.UseVisualStyleBackColor = true;
            this.btnFppTmLesen.Click += new System.EventHandler(this.btnFppTmLesen_Click);
            // 
            // lblFppSchritt1
            // 
            resources.ApplyResources(this.lblFppSchritt1, "lblFppSchritt1");
            this.lblFppSchritt1.Name = "lblFppSchritt1";
            // 
            // lblFppPfad
            // 
            resources.ApplyResources(this.lblFppPfad, "lblFppPfad");
            this.lblFppPfad.Name = "lblFppPfad";
            // 
            // txtFppPfad
            // 
            resources.ApplyResources(this.txtFppPfad, "txtFppPfad");
            this.txtFppPfad.Name = "txtFppPfad";
            this.txtFppPfad.ReadOnly = true;
            // 
            // lblFppDatei
            // 
            resources.ApplyResources(this.lblFppDatei, "lblFppDatei");
            this.lblFppDatei.Name = "lblFppDatei";
            // 
            // txtFppDatei
            // 
            resources.ApplyResources(this.txtFppDatei, "txtFppDatei");
            this.txtFppDatei.Name = "txtFppDatei";
            this.txtFppDatei.ReadOnly = true;
            // 
            // btnFppUpdate
            // 
            resources.ApplyResources(this.btnFppUpdate, "btnFppUpdate");
            this.btnFppUpdate.Name = "btnFppUpdate";
            this.btnFppUpdate.UseVisualStyleBackColor = true;
            this.btnFppUpdate.Click += new System.EventHandler(this.btnFppUpdate_Click);
            // 
            // lblFppBeschreibung
            // 
            resources.ApplyResources(this.lblFppBeschreibung, "lblFppBeschreibung");
            this.lblFppBeschreibung.Name = "lblFppBeschreibung";
            // 
            // txtFppBezeichnung
            // 
            resources.ApplyResources(this.txtFppBezeichnung, "txtFppBezeichnung");
            this.txtFppBezeichnung.Name = "txtFppBezeichnung";
            this.txtFppBezeichnung.ReadOnly = true;
            // 
            // menuHauptmaske
            // 
            resources.ApplyResources(this.menuHauptmaske, "menuHauptmaske");
            this.menuHauptmaske.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripHMDatei,
            this.transmitterToolStripHM,
            this.extrasToolStripHM,
            this.infoToolStripHM});
            this.menuHauptmaske.Name = "menuHauptmaske";
            // 
            // dateiToolStripHMDatei
            // 
            resources.ApplyResources(this.dateiToolStripHMDatei, "dateiToolStripHMDatei");
            this.dateiToolStripHMDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusmeldungToolStripHMDatei,
            this.toolStripSeparator1,
            this.beendenToolStripHMDatei});
            this.dateiToolStripHMDatei.Name = "dateiToolStripHMDatei";
            // 
            // statusmeldungToolStripHMDatei
            // 
            resources.ApplyResources(this.statusmeldungToolStripHMDatei, "statusmeldungToolStripHMDatei");
            this.statusmeldungToolStripHMDatei.Name = "statusmeldungToolStripHMDatei";
            this.statusmeldungToolStripHMDatei.Click += new System.EventHandler(this.statusmeldungToolStripHMDatei_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // beendenToolStripHMDatei
            // 
            resources.ApplyResources(this.beendenToolStripHMDatei, "beendenToolStripHMDatei");
            this.beendenToolStripHMDatei.Name = "beendenToolStripHMDatei";
            this.beendenToolStripHMDatei.Click += new System.EventHandler(this.beendenToolStripHMDatei_Click);
            // 
            // transmitterToolStripHM
            // 
            resources.ApplyResources(this.transmitterToolStripHM, "transmitterToolStripHM");
            this.transmitterToolStripHM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lesenToolStripHMTransmitter,
            this.sendenToolStripHMTransmitter});
            this.transmitterToolStripHM.Name = "transmitterToolStripHM";
            // 
            // lesenToolStripHMTransmitter
            // 
            resources.ApplyResources(this.lesenToolStripHMTransmitter, "lesenToolStripHMTransmitter");
            this.lesenToolStripHMTransmitter.Name = "lesenToolStripHMTransmitter";
            this.lesenToolStripHMTransmitter.Click += new System.EventHandler(this.lesenToolStripHMTransmitter_Click);
            // 
            // sendenToolStripHMTransmitter
            // 
            resources.ApplyResources(this.sendenToolStripHMTransmitter, "sendenToolStripHMTransmitter");
            this.sendenToolStripHMTransmitter.Name = "sendenToolStripHMTransmitter";
            this.sendenToolStripHMTransmitter.Click += new System.EventHandler(this.sendenToolStripHMTransmitter_Click);
            // 
            // extrasToolStripHM
            // 
            resources.ApplyResources(this.extrasToolStripHM, "extrasToolStripHM");
            this.extrasToolStripHM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionenToolStripHMExtras});
            this.extrasToolStripHM.Name = "extrasToolStripHM";
            // 
            // optionenToolStripHMExtras
            // 
            resources.ApplyResources(this.optionenToolStripHMExtras, "optionenToolStripHMExtras");
            this.optionenToolStripHMExtras.Name = "optionenToolStripHMExtras";
            this.optionenToolStripHMExtras.Click += new System.EventHandler(this.optionenToolStripHMExtras_Click);
            // 
            // infoToolStripHM
            // 
            resources.ApplyResources(this.infoToolStripHM, "infoToolStripHM");
            this.infoToolStripHM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoÜberToolStripHMInfo});
            this.infoToolStripHM.Name = "infoToolStripHM";
            // 
            // infoÜberToolStripHMInfo
            // 
            resources.ApplyResources(this.infoÜberToolStripHMInfo, "infoÜberToolStripHMInfo");
            this.infoÜberToolStripHMInfo.Name = "infoÜberToolStripHMInfo";
            this.infoÜberToolStripHMInfo.Click += new System.EventHandler(this.infoÜberToolStripHMInfo_Click);
            // 
            // statusHauptmaske
            // 
            resources.ApplyResources(this.statusHauptmaske, "statusHauptmaske");
            this.statusHauptmaske.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelVersion,
            this.toolStripStatusLabelPort,
            this.toolStripProgressBarTM,
            this.toolStripStatusLabelInfo});
            this.statusHauptmaske.Name = "statusHauptmaske";
            // 
            // toolStripStatusLabelVersion
            // 
            resources.ApplyResources(this.toolStripStatusLabelVersion, "toolStripStatusLabelVersion");
            this.toolStripStatusLabelVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelVersion.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabelVersion.Name = "toolStripStatusLabelVersion";
            // 
            // toolStripStatusLabelPort
            // 
            resources.ApplyResources(this.toolStripStatusLabelPort, "toolStripStatusLabelPort");
            this.toolStripStatusLabelPort.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabelPort.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabelPort.Name = "toolStripStatusLabelPort";
            // 
            // toolStripProgressBarTM
            // 
            resources.ApplyResources(this.toolStripProgressBarTM, "toolStripProgressBarTM");
            this.toolStripProgressBarTM.ForeColor = System.Drawing.Color.Lime;
            this.toolStripProgressBarTM.Name = "toolStripProgressBarTM";
            this.toolStripProgressBarTM.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // toolStripStatusLabelInfo
            // 
            resources.ApplyResources(this.toolStripStatusLabelInfo, "toolStripStatusLabelInfo");
            this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
            // 
            // panelOben
            // 
            resources.ApplyResources(this.panelOben, "panelOben");
            this.panelOben.BackColor = System.Drawing.Color.White;
            this.panelOben.BackgroundImage = global::ZalveVex.Properties.Resources.LogoGroß;
            this.panelOben.Controls.Add(this.btnTransmitterSendenLesen);
            this.panelOben.Controls.Add(this.lblMeldung);
            this.panelOben.Controls.Add(this.btnTransmitterSenden);
            this.panelOben.Controls.Add(this.btnTransmitterLesen);
            this.panelOben.Name = "panelOben";
            // 
            // btnTransmitterSendenLesen
            // 
            resources.ApplyResources(this.btnTransmitterSendenLesen, "btnTransmitterSendenLesen");
            this.btnTransmitterSendenLesen.BackColor = System.Drawing.Color.Transparent;
            this.btnTransmitterSendenLesen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransmitterSendenLesen.FlatAppearance.BorderSize = 0;
            this.btnTransmitterSendenLesen.ForeColor = System.Drawing.Color.Blue;
            this.btnTransmitterSendenLesen.Name = "btnTransmitterSendenLesen";
            this.btnTransmitterSendenLesen.UseVisualStyleBackColor = false;
            this.btnTransmitterSendenLesen.Click += new System.EventHandler(this.btnTransmitterSendenLesen_Click);
            // 
            // lblMeldung
            // 
            resources.ApplyResources(this.lblMeldung, "lblMeldung");
            this.lblMeldung.BackColor = System.Drawing.Color.Transparent;
            this.lblMeldung.ForeColor = System.Drawing.Color.Crimson;
            this.lblMeldung.Name = "lblMeldung";
            // 
            // btnTransmitterSenden
            // 
            resources.ApplyResources(this.btnTransmitterSenden, "btnTransmitterSenden");
            this.btnTransmitterSenden.BackColor = System.Drawing.Color.Transparent;
            this.btnTransmitterSenden.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransmitterSenden.FlatAppearance.BorderSize = 0;
            this.btnTransmitterSenden.ForeColor = System.Drawing.Color.Blue;
            this.btnTransmitterSenden.Name = "btnTransmitterSenden";
            this.btnTransmitterSenden.UseVisualStyleBackColor = false;
            this.btnTransmitterSenden.Click += new System.EventHandler(this.btnTransmitterSchreiben_Click);
            // 
            // btnTransmitterLesen
            // 
            resources.ApplyResources(this.btnTransmitterLesen, "btnTransmitterLesen");
            this.btnTransmitterLesen.BackColor = System.Drawing.Color.Transparent;
            this.btnTransmitterLesen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTransmitterLesen.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnTransmitterLesen.FlatAppearance.BorderSize = 0;
            this.btnTransmitterLesen.ForeColor = System.Drawing.Color.Blue;
            this.btnTransmitterLesen.Name = "btnTransmitterLesen";
            this.btnTransmitterLesen.UseVisualStyleBackColor = false;
            this.btnTransmitterLesen.Click += new System.EventHandler(this.btnTransmitterLesen_Click);
            // 
            // timerMesswertHolen
            // 
            this.timerMesswertHolen.Tick += new System.EventHandler(this.timerMesswertHolen_Tick);
            // 
            // timerKundenJustage
            // 
            this.timerKundenJustage.Interval = 1000;
            this.timerKundenJustage.Tick += new System.EventHandler(this.timerKundenJustage_Tick);
            // 
            // Hauptmaske
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelOben);
            this.Controls.Add(this.statusHauptmaske);
            this.Controls.Add(this.menuHauptmaske);
            this.Name = "Hauptmaske";
            this.Shown += new System.EventHandler(this.Hauptmaske_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControlALREREL.ResumeLayout(false);
            this.tabPageAusgang1.ResumeLayout(false);
            this.gboA1MinimalStroemungsAbschaltung.ResumeLayout(false);
            this.gboA1MinimalStroemungsAbschaltung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Hysterese)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Abschaltwert)).EndInit();
            this.gboA1Ausgang.ResumeLayout(false);
            this.gboA1Ausgang.PerformLayout();
            this.gboA1Schaltpunkt.ResumeLayout(false);
            this.gboA1Schaltpunkt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Schaltpunkt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Hysterese2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Hysterese1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1Schaltpunkt2)).EndInit();
            this.gboA1Messbereich.ResumeLayout(false);
            this.gboA1Messbereich.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1MBbis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1MBvon)).EndInit();
            this.gboA1Ausgangsbereich.ResumeLayout(false);
            this.gboA1Ausgangsbereich.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1ABbis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA1ABvon)).EndInit();
            this.tabPageAusgang2.ResumeLayout(false);
            this.gboA2Ausgang.ResumeLayout(false);
            this.gboA2Ausgang.PerformLayout();
            this.gboA2Schaltpunkt.ResumeLayout(false);
            this.gboA2Schaltpunkt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Hysterese2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Schaltpunkt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Hysterese1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Schaltpunkt1)).EndInit();
            this.gboA2Messbereich.ResumeLayout(false);
            this.gboA2Messbereich.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2MBbis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2MBvon)).EndInit();
            this.gboA2Impuls.ResumeLayout(false);
            this.gboA2Impuls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Impulswert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtA2Impulslaenge)).EndInit();
            this.tabPageDisplay.ResumeLayout(false);
            this.gboDBezeichnung.ResumeLayout(false);
            this.gboDBezeichnung.PerformLayout();
            this.gboDDisplay.ResumeLayout(false);
            this.gboDDisplay.PerformLayout();
            this.tabPageJustage.ResumeLayout(false);
            this.gboJWerksJustage.ResumeLayout(false);
            this.gboJWerksJustage.PerformLayout();
            this.gboJKundenJustage.ResumeLayout(false);
            this.gboJKundenJustage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtJIntervall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJTMMesswert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJRefWert)).EndInit();
            this.tabPageMesswert.ResumeLayout(false);
            this.gboMMessrate.ResumeLayout(false);
            this.gboMMessrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMMessrate)).EndInit();
            this.gboMMesswert.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMMesswert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMIntervall)).EndInit();
            this.gboMMinMaxReset.ResumeLayout(false);
            this.gboMNormverbrauchReset.ResumeLayout(false);
            this.gboMNormverbrauchReset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMNormverbrauch)).EndInit();
            this.tabPageEinstellungen.ResumeLayout(false);
            this.gboESystemwerte.ResumeLayout(false);
            this.gboESystemwerte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtENormbedingungDruck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtENormbedingungTemperatur)).EndInit();
            this.gboEWerksJustage.ResumeLayout(false);
            this.gboEWerksJustage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtERohrnennweite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEProzessdruck)).EndInit();
            this.gboEMedium.ResumeLayout(false);
            this.gboEMedium.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEWarnung)).EndInit();
            this.tabPageDTransmitter.ResumeLayout(false);
            this.gboEDTAusgangsbereich.ResumeLayout(false);
            this.gboEDTAusgangsbereich.PerformLayout();
            this.gboEDTMessbereich.ResumeLayout(false);
            this.gboEDTMessbereich.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEDTMBbis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEDTMBvon)).EndInit();
            this.tabPageBusKonfiguration.ResumeLayout(false);
            this.gboBCEinstellungen.ResumeLayout(false);
            this.gboBCEinstellungen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBCNetzwerkadresse)).EndInit();
            this.tabPageFPP.ResumeLayout(false);
            this.gpoFpp.ResumeLayout(false);
            this.gpoFpp.PerformLayout();
            this.menuHauptmaske.ResumeLayout(false);
            this.menuHauptmaske.PerformLayout();
            this.statusHauptmaske.ResumeLayout(false);
            this.statusHauptmaske.PerformLayout();
            this.panelOben.ResumeLayout(false);
            this.panelOben.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
