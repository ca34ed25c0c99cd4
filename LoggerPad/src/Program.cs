/*
 * Main shows the note form only when it gets at least one command-line argument. It reads a
 * pipe-separated setting from LoggerBO that holds an alert mail address and a check flag, and
 * takes the operator DNI from the first argument. When the flag is "1", only arguments with the
 * launch-token prefix open the form. Otherwise, if Funciones.ObtenerPais returns "51", it mails
 * the alert address, warns the user and returns. With any other flag, the form always runs.
 */
using System;
using System.Net;
using System.Windows.Forms;
using LoggerClientFacade;
using System.Text;

namespace LoggerPad
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmLoggerPad frl = new frmLoggerPad();

            // With no arguments nothing is shown and Main returns at once.
            if (args != null && args.Length > 0)
            {
                #region Obtener Valores

                // The setting must contain at least one '|'; otherwise index 1 of the split
                // throws. Part 0 is the alert address and part 1 is the check flag.
                string validacionRuta = new LoggerBO().ObtenerRutaLoggerPad();
                string correoAlerta = validacionRuta.Split('|')[0];
                string validarRuta = validacionRuta.Split('|')[1];

                string textoConsola = args[0];
                char separador = ',';
                string dniOperador = "";
                string prefijo = "";
                int posicionSeparador = -1;
                int largoTexto = textoConsola.Length;

                // A prefix is taken only when the text is at least 16 characters long, so a bare
                // 15-character token leaves the prefix empty.
                if (largoTexto >= 16)
                {
                    prefijo = textoConsola.Substring(0, 15);
                }
                posicionSeparador = textoConsola.IndexOf(separador);

                if (posicionSeparador >= 0)
                {
                    // Everything after the first comma becomes the DNI. For
                    // "LAUNCHTOKEN0000,12345678" (length 24, comma at 15), Substring(16, 8) gives
                    // "12345678".
                    dniOperador = textoConsola.Substring(posicionSeparador + 1, largoTexto - posicionSeparador - 1);
                }
                #endregion

                // Flag "1" turns on token enforcement.
                if (validarRuta == "1")
                {
                    if (prefijo == "LAUNCHTOKEN0000")
                    {
                        frl.operadorDNI = dniOperador;
                        Application.Run(frl);
                    }
                    else
                    {
                        #region Envio mensaje
                        frl.operadorDNI = textoConsola;

                        string pais = Funciones.ObtenerPais();

                        // Only this country value triggers the alert mail, warning and early
                        // return.
                        if (pais == "51")
                        {
                            StringBuilder htmlMensaje = new StringBuilder();
                            htmlMensaje.AppendLine("Sr.(a)  del area de Seguridad.");
                            htmlMensaje.AppendLine();
                            htmlMensaje.AppendLine("El usuario que esta en la pc '" + Dns.GetHostName() + "', está intentando abrir el LoggerPad de forma incorrecta.");
                            htmlMensaje.AppendLine();
                            htmlMensaje.AppendLine("El Texto enviado mediante la ejecucion de Consola es: '" + textoConsola + "', y fue ejecutado a las: " + DateTime.Now);
                            htmlMensaje.AppendLine();
                            htmlMensaje.AppendLine("Logger");
                            string[] correos = { correoAlerta };
                            new LoggerBO().SendMail(correos, null, "Logger - Alerta de uso incorrecto del LoggerPad", htmlMensaje.ToString());
                            MessageBox.Show("Uso indebido del LoggerPad; Se envía información al área de Seguridad.", "Logger", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        #endregion
                    }
                }
                else
                {
                    // With enforcement off, a tokenized argument still has its DNI part extracted.
                    if (prefijo == "LAUNCHTOKEN0000")
                    {
                        frl.operadorDNI = dniOperador;

                    }
                    else
                    {
                        // With no token, the whole raw argument is used as the DNI.
                        frl.operadorDNI = args[0];
                    }
                    Application.Run(frl);
                }

            }
        }
    }
}
