/*
 * Runs a modal customer-adjustment dialog. Once shown, it polls the transmitter every second for
 * the live value and sends the entered reference to the sensor. The caller must call
 * InitTransmitter, fill the rows with the Init methods and pick the kind of adjustment with
 * InitJustageartStroemung before showing, because the first timer tick uses _tm. Values entered in
 * US units are converted to °C, bar, mm and m/s first. For flow, four steps are sent in a fixed
 * order. Afterwards the caller reads Ergebnis, Feld, Meldung and Justagedatum, since DialogResult
 * is OK whether or not the send worked.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ALREREL;

namespace ZalveVex.GUI
{
    /// <summary>
    /// Dialog Kundenjustage: zeigt den aktuellen Messwert (Strömung oder Temperatur) des Transmitters,
    /// nimmt den Referenzwert (bei Strömung auch Temperatur, Prozessdruck und Nennweite) und sendet die Justage zum Fühler.
    /// Die Schnittstelle ist schon geöffnet (Reiter Justage).
    /// </summary>
    public class KundenJustage : Form
    {
        /// <summary>
        /// Supplies the localized title, labels and log texts. As a field initializer it runs
        /// before the constructor body, so InitializeComponent can already use it.
        /// </summary>
        private ResourceManager _locRM = new ResourceManager("ZalveVex.WinFormStrings", typeof(KundenJustage).Assembly);
        /// <summary>
        /// Provides the conversion factors used only for US-unit input in btnSenden_Click.
        /// </summary>
        private Properties.Settings _param = new Properties.Settings();
        /// <summary>
        /// Must be set through InitTransmitter before the form is shown; timerMesswert_Tick
        /// dereferences it without a null check.
        /// </summary>
        private Transmitter _tm;
        /// <summary>
        /// Chooses the live value the timer shows and the send sequence (four flow steps or one
        /// temperature step).
        /// </summary>
        private bool _stroemung;
        /// <summary>
        /// When set, the entered values are in °F, psi, inch and the SFPM-based unit, and are
        /// converted before sending.
        /// </summary>
        private bool _einheitUS;

        private Label lblMesswert;
        private NumericUpDown txtMesswert;
        private Label lblMesswertEinh;
        private Label lblReferenzwert;
        private NumericUpDown txtReferenzwert;
        private Label lblReferenzwertEinh;
        private Label lblReferenzBereich;
        private Label lblTemperatur;
        private NumericUpDown txtTemperatur;
        private Label lblTemperaturEinh;
        private Label lblTemperaturBereich;
        private Label lblProzessdruck;
        private NumericUpDown txtProzessdruck;
        private Label lblProzessdruckEinh;
        private Label lblProzessdruckBereich;
        private Label lblRohrnennweite;
        private NumericUpDown txtRohrnennweite;
        private Label lblRohrnennweiteEinh;
        private Label lblRohrnennweiteBereich;
        private Button btnSenden;
        private Button btnAbbrechen;
        private Timer timerMesswert;

        /// <summary>
        /// True only if every send step returned true. It stays false if the dialog is cancelled.
        /// </summary>
        public bool Ergebnis { get; private set; }
        /// <summary>
        /// Set on every send, also when it failed.
        /// </summary>
        public DateTime Justagedatum { get; private set; }
        /// <summary>
        /// Localized name of the last step attempted, or of the failed measurement read.
        /// </summary>
        public string Feld { get; private set; }
        /// <summary>
        /// Holds either the error text and the transmitter's formatted error, joined by ';', or the
        /// success text with the date.
        /// </summary>
        public string Meldung { get; private set; }

        /// <summary>
        /// Returns the value as entered, in the dialog's units, not converted to SI.
        /// </summary>
        public decimal Referenzwert
        {
            get { return txtReferenzwert.Value; }
        }

        public KundenJustage()
        {
            InitializeComponent();
        }

        public void InitTransmitter(Transmitter tm)
        {
            _tm = tm;
        }

        public void InitMesswert(int dez, decimal inc, decimal min, decimal max, decimal wert, string einheit)
        {
            // The live-value row has no range label, so null is passed and InitFeld skips it.
            InitFeld(txtMesswert, lblMesswertEinh, null, dez, inc, min, max, wert, einheit, "");
        }

        public void InitReferenzwert(int dez, decimal inc, decimal min, decimal max, decimal wert, string einheit, string bereich)
        {
            InitFeld(txtReferenzwert, lblReferenzwertEinh, lblReferenzBereich, dez, inc, min, max, wert, einheit, bereich);
        }

        public void InitTemperaturwert(int dez, decimal inc, decimal min, decimal max, decimal wert, string einheit, string bereich)
        {
            InitFeld(txtTemperatur, lblTemperaturEinh, lblTemperaturBereich, dez, inc, min, max, wert, einheit, bereich);
        }

        public void InitProzessdruck(int dez, decimal inc, decimal min, decimal max, decimal wert, string einheit, string bereich)
        {
            InitFeld(txtProzessdruck, lblProzessdruckEinh, lblProzessdruckBereich, dez, inc, min, max, wert, einheit, bereich);
        }

        public void InitRohrnennweite(int dez, decimal inc, decimal min, decimal max, decimal wert, string einheit, string bereich)
        {
            InitFeld(txtRohrnennweite, lblRohrnennweiteEinh, lblRohrnennweiteBereich, dez, inc, min, max, wert, einheit, bereich);
        }

        /// <summary>
        /// Justageart: Strömung (mit Temperatur, Prozessdruck und Nennweite) oder Temperatur.
        /// </summary>
        public void InitJustageartStroemung(bool stroemung, bool einheitUS)
        {
            _stroemung = stroemung;
            _einheitUS = einheitUS;

            // The title joins the program name with the localized name of the adjustment kind.
            this.Text = string.Format("{0} - {1}", _locRM.GetString("txtProgrammname"), _locRM.GetString(stroemung ? "jjStroemung" : "jjTemperatur"));

            // The three extra rows are only hidden; their positions stay, so a temperature dialog
            // shows an empty band above the buttons.
            lblTemperatur.Visible = txtTemperatur.Visible = lblTemperaturEinh.Visible = lblTemperaturBereich.Visible = stroemung;
            lblProzessdruck.Visible = txtProzessdruck.Visible = lblProzessdruckEinh.Visible = lblProzessdruckBereich.Visible = stroemung;
            lblRohrnennweite.Visible = txtRohrnennweite.Visible = lblRohrnennweiteEinh.Visible = lblRohrnennweiteBereich.Visible = stroemung;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Polling starts only once the form is visible, so the first read happens after the
            // 1000 ms interval.
            timerMesswert.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stopped before closing so no later tick calls _tm for a closed dialog.
            timerMesswert.Stop();
            base.OnFormClosing(e);
        }

        private void timerMesswert_Tick(object sender, EventArgs e)
        {
            if (_tm.B0x34_NormdatenBinaerAusgeben())
            {
                try
                {
                    // A value outside Minimum..Maximum, or a non-finite float that cannot be cast
                    // to decimal, throws; the catch then shows Minimum.
                    txtMesswert.Value = (decimal)(_stroemung ? _tm.ALREREL_Normstroemungsgeschwindigkeit : _tm.ALREREL_Temperatur);
                }
                catch
                {
                    txtMesswert.Value = txtMesswert.Minimum;
                }
            }
            else
            {
                // After one failed read, polling stays off for the rest of the dialog. Feld and
                // Meldung record the error, but the dialog stays open.
                timerMesswert.Stop();
                Feld = _locRM.GetString("logJMesswertHolen");
                Meldung = _locRM.GetString("logJMesswertHolenFehler") + ";" + _tm.HoleFehlerFormatiert;
            }
        }

        private void btnSenden_Click(object sender, EventArgs e)
        {
            // The timer is not restarted, so the live value freezes and no later tick can
            // overwrite Feld or Meldung from the send.
            timerMesswert.Stop();
            Cursor = Cursors.WaitCursor;

            if (_stroemung)
            {
                // Bedingungen der Justage und Referenzdurchfluss in SI-Einheiten (°C, bar, mm, m/s)
                float temperatur = (float)txtTemperatur.Value;
                float druck = (float)txtProzessdruck.Value;
                float weite = (float)txtRohrnennweite.Value;
                float referenz = (float)txtReferenzwert.Value;

                if (_einheitUS)
                {
                    // Fahrenheit to Celsius, e.g. 212 °F gives (212 − 32) / 1.8 = 100 °C.
                    temperatur = (temperatur - 32f) / 1.8f;
                    druck = (float)(druck / _param.Faktor_BarZuPsi);
                    weite = (float)(weite * _param.Faktor_InchZuMm);
                    referenz = (float)(referenz * _param.Faktor_SFPM);
                }

                // The values are stored on the Transmitter before the send calls, which only take
                // a device and an EEPROM index.
                _tm.EE97_TemperaturKundeDlg = temperatur;
                _tm.EE97_LuftdruckKundeDlg = druck;
                _tm.EE97_RohrnennweiteKundeDlg = weite;
                _tm.EE97_StroemungKundeDlg = referenz;

                // The && chain stops at the first failure. For example, if the pressure write
                // fails, the diameter and the reference are not sent, and Feld names the pressure
                // step.
                Ergebnis = Gesendet(_tm.B0xDE_EEPROMDatenEingeben(Geraet.EE97, Eeprom.TemperaturKunde), "logJKundenjustageSenden97Temperatur") &&
                           Gesendet(_tm.B0xDE_EEPROMDatenEingeben(Geraet.EE97, Eeprom.LuftdruckKunde), "logJKundenjustageSenden97Druck") &&
                           Gesendet(_tm.B0xDE_EEPROMDatenEingeben(Geraet.EE97, Eeprom.RohrnennweiteKunde), "logJKundenjustageSenden97Durchmesser") &&
                           Gesendet(_tm.B0xC6_StroemungEingebenKunde(Geraet.EE97), "logJKundenjustageSenden97Ref");
            }
            else
            {
                // Referenztemperatur in °C
                float referenz = (float)txtReferenzwert.Value;

                if (_einheitUS)
                {
                    referenz = (referenz - 32f) / 1.8f;
                }

                _tm.EE97_TemperaturKundeDlg = referenz;

                Ergebnis = Gesendet(_tm.B0x73_TemperaturEingebenKunde(Geraet.EE97), "logJKundenjustageSenden97Temperatur");
            }

            // Der Transmitter speichert das heutige Datum als Justagedatum
            Justagedatum = DateTime.Now.Date;
            // On failure, Meldung keeps the error set by Gesendet.
            if (Ergebnis)
            {
                Meldung = string.Format(_locRM.GetString("logJKundenjustageSenden97Dat"), Justagedatum.ToShortDateString());
            }

            Cursor = Cursors.Default;
            // OK closes the modal dialog even when Ergebnis is false.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Merkt sich Feld und Fehlermeldung eines Sendeschritts.
        /// </summary>
        private bool Gesendet(bool ok, string feld)
        {
            // Overwritten at every step, so after the chain Feld names the last step tried.
            Feld = _locRM.GetString(feld);
            if (!ok)
            {
                // Only failures set Meldung. A success leaves any earlier text, e.g. from a failed
                // poll, in place.
                Meldung = _locRM.GetString("logJKundenjustageSendenFehler") + ";" + _tm.HoleFehlerFormatiert;
            }
            return ok;
        }

        private void InitFeld(NumericUpDown txt, Label einh, Label bereich, int dez, decimal inc, decimal min, decimal max, decimal wert, string einheit, string bereichText)
        {
            txt.DecimalPlaces = dez;
            txt.Increment = inc;
            // Minimum and Maximum are set before Value, so the start value is checked against the
            // new range and falls back to Minimum if outside.
            txt.Minimum = min;
            txt.Maximum = max;
            try
            {
                txt.Value = wert;
            }
            catch
            {
                txt.Value = txt.Minimum;
            }
            einh.Text = einheit;
            if (bereich != null)
            {
                bereich.Text = bereichText;
            }
        }

        private void Zeile(int y, Label lbl, string text, NumericUpDown txt, Label einh, Label bereich)
        {
            // Places one row: label at x 12, input at 130 with width 100, unit at 236, range at
            // 300. Labels sit 3 px lower to line up with the input's text.
            lbl.AutoSize = true;
            lbl.Location = new Point(12, y + 3);
            lbl.Text = text;
            txt.Location = new Point(130, y);
            txt.Size = new Size(100, 20);
            einh.AutoSize = true;
            einh.Location = new Point(236, y + 3);
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            this.Controls.Add(einh);
            if (bereich != null)
            {
                bereich.AutoSize = true;
                bereich.Location = new Point(300, y + 3);
                this.Controls.Add(bereich);
            }
        }

        /// <summary>
        /// Row y positions are 12 and 40, then 76, 104 and 132. The extra gap separates the
        /// flow-only rows from the two value rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMesswert = new Label();
            this.txtMesswert = new NumericUpDown();
            this.lblMesswertEinh = new Label();
            this.lblReferenzwert = new Label();
            this.txtReferenzwert = new NumericUpDown();
            this.lblReferenzwertEinh = new Label();
            this.lblReferenzBereich = new Label();
            this.lblTemperatur = new Label();
            this.txtTemperatur = new NumericUpDown();
            this.lblTemperaturEinh = new Label();
            this.lblTemperaturBereich = new Label();
            this.lblProzessdruck = new Label();
            this.txtProzessdruck = new NumericUpDown();
            this.lblProzessdruckEinh = new Label();
            this.lblProzessdruckBereich = new Label();
            this.lblRohrnennweite = new Label();
            this.txtRohrnennweite = new NumericUpDown();
            this.lblRohrnennweiteEinh = new Label();
            this.lblRohrnennweiteBereich = new Label();
            this.btnSenden = new Button();
            this.btnAbbrechen = new Button();
            this.timerMesswert = new Timer();
            this.SuspendLayout();

            Zeile(12, this.lblMesswert, "Istwert:", this.txtMesswert, this.lblMesswertEinh, null);
            this.txtMesswert.ReadOnly = true;
            this.txtMesswert.BackColor = SystemColors.Info;
            Zeile(40, this.lblReferenzwert, "Referenzwert:", this.txtReferenzwert, this.lblReferenzwertEinh, this.lblReferenzBereich);
            Zeile(76, this.lblTemperatur, _locRM.GetString("mgTemperatur") + ":", this.txtTemperatur, this.lblTemperaturEinh, this.lblTemperaturBereich);
            Zeile(104, this.lblProzessdruck, _locRM.GetString("feldProzessdruck"), this.txtProzessdruck, this.lblProzessdruckEinh, this.lblProzessdruckBereich);
            Zeile(132, this.lblRohrnennweite, _locRM.GetString("feldRohrnennweite"), this.txtRohrnennweite, this.lblRohrnennweiteEinh, this.lblRohrnennweiteBereich);

            this.btnSenden.Location = new Point(262, 170);
            this.btnSenden.Size = new Size(110, 23);
            this.btnSenden.Text = "Justage senden";
            this.btnSenden.UseVisualStyleBackColor = true;
            this.btnSenden.Click += new EventHandler(this.btnSenden_Click);

            this.btnAbbrechen.DialogResult = DialogResult.Cancel;
            this.btnAbbrechen.Location = new Point(378, 170);
            this.btnAbbrechen.Size = new Size(80, 23);
            this.btnAbbrechen.Text = "Abbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;

            this.timerMesswert.Interval = 1000;
            this.timerMesswert.Tick += new EventHandler(this.timerMesswert_Tick);

            this.AcceptButton = this.btnSenden;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new Size(470, 205);
            this.Controls.Add(this.btnSenden);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
