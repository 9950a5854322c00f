/*
 * Lets the user choose the serial port for the transmitter, from the names the system reports or
 * typed freely, and hands it out through ComPort after the dialog closes.
 */
using System;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;

namespace ZalveVex.GUI
{
    /// <summary>
    /// Dialog Extras/Optionen: Auswahl der seriellen Schnittstelle zum Transmitter
    /// </summary>
    public class Optionen : Form
    {
        private ResourceManager _locRM = new ResourceManager("ZalveVex.WinFormStrings", typeof(Optionen).Assembly);
        private Label lblComPort;
        private ComboBox cboComPort;
        private Button btnOK;
        private Button btnAbbrechen;

        /// <summary>
        /// Name der Schnittstelle, z.B. COM1 oder /dev/ttyUSB0
        /// </summary>
        public string ComPort
        {
            // Trimmed so stray spaces do not become part of the port name.
            get { return cboComPort.Text.Trim(); }
            set { cboComPort.Text = value; }
        }

        public Optionen()
        {
            InitializeComponent();

            // Die vom System gemeldeten Schnittstellen; ein anderer Gerätename kann eingetippt werden
            string[] ports = SerialPort.GetPortNames();
            // Sorted as strings, so for example COM10 comes before COM2.
            Array.Sort(ports);
            cboComPort.Items.AddRange(ports);
        }

        private void InitializeComponent()
        {
            this.lblComPort = new Label();
            this.cboComPort = new ComboBox();
            this.btnOK = new Button();
            this.btnAbbrechen = new Button();
            this.SuspendLayout();

            this.lblComPort.AutoSize = true;
            this.lblComPort.Location = new System.Drawing.Point(12, 19);
            this.lblComPort.Text = "Schnittstelle:";

            this.cboComPort.DropDownStyle = ComboBoxStyle.DropDown;
            this.cboComPort.Location = new System.Drawing.Point(100, 16);
            this.cboComPort.Size = new System.Drawing.Size(180, 21);

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(124, 56);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;

            this.btnAbbrechen.DialogResult = DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(205, 56);
            this.btnAbbrechen.Size = new System.Drawing.Size(75, 23);
            this.btnAbbrechen.Text = "Abbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(294, 93);
            this.Controls.Add(this.lblComPort);
            this.Controls.Add(this.cboComPort);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = _locRM.GetString("txtProgrammname") + " - Optionen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
