/*
 * The form loads one operator's notes and saves them through LoggerBO. Program sets operadorDNI
 * before Application.Run. Load then resolves the Operador, shows it in the header label and fills
 * the text box. Line breaks are stored as "%13&" on save and turned back into newlines on load.
 * While Operador is null, nothing is loaded and save does nothing.
 */
using System;
using System.Windows.Forms;
using DraveNix;
using LoggerClientFacade;

namespace LoggerPad
{
    public partial class frmLoggerPad : Form
    {

        /// <summary>
        /// Set in Load. It stays null when operadorDNI is empty or the lookup finds nothing.
        /// </summary>
        public Operador Operador;

        /// <summary>
        /// Must be assigned before the form is shown, because Load reads it.
        /// </summary>
        public string operadorDNI = string.Empty;

        public frmLoggerPad()
        {
            InitializeComponent();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (Operador != null)
            {
                string text = string.Empty;
                text = txtDatos.Text.Replace(Environment.NewLine, "%13&");

                // A return value of 0 means success; any other value shows the retry message.
                if (new LoggerBO().LoggerPadActualizar(Operador.OperadorId, text) == 0)
                {
                    MessageBox.Show("Datos guardados correctamente", "LoggerPad", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("Ocurrió un error al guardar sus datos, intente nuevamente en unos momentos.", "LoggerPad", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void frmLoggerPad_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.operadorDNI))
            {
                //Obtener el OperadorID
                this.Operador = new LoggerBO().ObtenerOperadorLoggerPad(this.operadorDNI);
            }

            if (this.Operador != null)
            {
                lblUsuario.Text = this.Operador.EmpleadoDni + " - " + this.Operador.NombreOperador;

                string text = string.Empty;

                // The stored text comes back through the ref argument. The returned flag decides
                // whether saving stays allowed.
                bool existeSesion = new LoggerBO().LoggerPadObtener(Operador.OperadorId, ref text);

                // This reverses the save encoding; for example, stored "a%13&b" shows as two
                // lines.
                txtDatos.Text = text.Replace("%13&", Environment.NewLine);

                if (!existeSesion)
                {
                    this.imgGuardar.Enabled = false;
                }
            }
        }

        private void frmLoggerPad_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Bound to the save image's Click event. A disabled image does not raise it.
        /// </summary>
        private void imgGuardar_Click(object sender, EventArgs e)
        {
            if (Operador != null)
            {
                string text = string.Empty;
                // Newlines are encoded so that Load can restore them.
                text = txtDatos.Text.Replace(Environment.NewLine, "%13&");

                if (new LoggerBO().LoggerPadActualizar(Operador.OperadorId, text) == 0)
                {
                    MessageBox.Show("Datos guardados correctamente", "LoggerPad", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show("Ocurrió un error al guardar sus datos, intente nuevamente en unos momentos.", "LoggerPad", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
