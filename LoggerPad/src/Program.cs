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

            if (args != null && args.Length > 0)
            {
                #region Obtener Valores

                string validacionRuta = new LoggerBO().ObtenerRutaLoggerPad();
                string correoAlerta = validacionRuta.Split('|')[0];
                string validarRuta = validacionRuta.Split('|')[1];

                string textoConsola = args[0];
                char valAuxiliar = ',';
                string dniOperador = "";
                string pocisionamiento = "";
                int valPosicionAux = -1;
                int valMaxLnig = textoConsola.Length;

                if (valMaxLnig >= 16)
                {
                    pocisionamiento = textoConsola.Substring(0, 15);
                }
                valPosicionAux = textoConsola.IndexOf(valAuxiliar);

                if (valPosicionAux >= 0)
                {
                    dniOperador = textoConsola.Substring(valPosicionAux + 1, valMaxLnig - valPosicionAux - 1);
                }
                #endregion

                if (validarRuta == "1")
                {
                    if (pocisionamiento == "LAUNCHTOKEN0000")
                    {
                        frl.operadorDNI = dniOperador;
                        Application.Run(frl);
                    }
                    else
                    {
                        #region Envio mensaje
                        frl.operadorDNI = textoConsola;

                        string pais = Funciones.ObtenerPais();

                        if (pais == "51")
                        {
                            StringBuilder htmlMensaje = new StringBuilder();
                            htmlMensaje.AppendLine("Sr.(a)  del area de Seguridad.");
                            htmlMensaje.AppendLine();
                            htmlMensaje.AppendLine("El usuario que esta en la pc '" + Convert.ToString(Dns.GetHostName()) + "', está intentando abrir el LoggerPad de forma incorrecta.");
                            htmlMensaje.AppendLine();
                            htmlMensaje.AppendLine("El Texto enviado mediante la ejecucion de Consola es: '" + textoConsola + "', y fue ejecutado a las: " + Convert.ToString(DateTime.Now));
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
                    if (pocisionamiento == "LAUNCHTOKEN0000")
                    {
                        frl.operadorDNI = dniOperador;

                    }
                    else
                    {
                        frl.operadorDNI = args[0];
                    }
                    Application.Run(frl);
                }

            }
        }
    }
}
