using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ZalveVex.GUI
{
    /// <summary>
    /// Dialog Info/Über: Logo, Programmname, Version und Copyright
    /// </summary>
    public class About : Form
    {
        private ResourceManager _locRM = new ResourceManager("ZalveVex.WinFormStrings", typeof(About).Assembly);
        private PictureBox picLogo;
        private Label lblProgramm;
        private Label lblVersion;
        private Label lblCopyRight;
        private Button btnOK;

        /// <summary>
        /// Pfad der Bilddatei des Logos; leer = Logo des Programms
        /// </summary>
        public string Logo { get; set; }

        public string CopyRight
        {
            get { return lblCopyRight.Text; }
            set { lblCopyRight.Text = value; }
        }

        public About()
        {
            InitializeComponent();

            lblProgramm.Text = _locRM.GetString("txtProgrammname");
            try
            {
                var ver = Application.ProductVersion.Split('.');
                lblVersion.Text = string.Format("V{0}.{1:00}.{2:000}", Convert.ToInt16(ver[0]), Convert.ToInt16(ver[1]), Convert.ToInt16(ver[2]));
            }
            catch
            {
                lblVersion.Text = string.Format("V{0}", Application.ProductVersion);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            picLogo.Image = Properties.Resources.LogoGroß;
            if (!string.IsNullOrEmpty(Logo))
            {
                try
                {
                    using (Image bild = Image.FromFile(Logo))
                        picLogo.Image = new Bitmap(bild);
                }
                catch
                {
                }
            }
        }

        private void InitializeComponent()
        {
            this.picLogo = new PictureBox();
            this.lblProgramm = new Label();
            this.lblVersion = new Label();
            this.lblCopyRight = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.picLogo.Location = new Point(12, 12);
            this.picLogo.Size = new Size(360, 80);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;

            this.lblProgramm.AutoSize = true;
            this.lblProgramm.Font = new Font(this.Font, FontStyle.Bold);
            this.lblProgramm.Location = new Point(12, 104);

            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new Point(12, 126);

            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.Location = new Point(12, 148);

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(297, 176);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(384, 211);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblProgramm);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = "Über " + _locRM.GetString("txtProgrammname");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
