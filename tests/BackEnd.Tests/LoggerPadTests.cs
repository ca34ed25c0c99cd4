/*
 * Runs the LoggerPad Windows Forms program in two ways. In process, it starts through the assembly
 * entry point while a Windows Forms timer reads the pad's controls, enters notes, clicks save, and
 * closes any message box and then the pad. Out of process, it starts under mono with an argument
 * of a different form, and the test waits for an alert mail file in the server's output. The first
 * test runs the pad twice, so the second run shows the notes the first one saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LoggerPad;
using Xunit;

namespace BackEnd.Tests
{
    public class LoggerPadTests
    {
        public LoggerPadTests()
        {
            Entorno.Preparar();
        }

        private static Control Buscar(Form pad, string nombre)
        {
            // Find searches all nested controls; indexing [0] throws if the name is not there.
            return pad.Controls.Find(nombre, true)[0];
        }

        /// <summary>
        /// Starts LoggerPad through its own Main, as a user does. Once the pad is up it reads the
        /// "DNI - Name" label and the notes, puts <paramref name="notas"/> in and clicks the save
        /// image (when given), closes the message box and then the pad.
        /// </summary>
        private static string[] Iniciar(string notas)
        {
            string[] visto = null;
            bool listo = false;
            // A Windows Forms timer ticks through the message loop running on its thread, here the
            // pad's loop started by the entry point call below.
            using (System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 200 })
            {
                reloj.Tick += (s, e) =>
                {
                    Form pad = Application.OpenForms.OfType<frmLoggerPad>().FirstOrDefault();
                    // Any open form other than the pad counts as the message box and is closed on
                    // its own tick before anything else happens.
                    Form mensaje = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != pad);
                    if (mensaje != null)
                    {
                        mensaje.Close();
                    }
                    else if (pad != null && visto == null)
                    {
                        visto = new[] { Buscar(pad, "lblUsuario").Text, Buscar(pad, "txtDatos").Text };
                        // Clicked from the message loop, not in this Tick: Mono does not tick a
                        // timer again while its handler runs, and the message box has to close.
                        pad.BeginInvoke(new Action(() =>
                        {
                            if (notas != null)
                            {
                                Buscar(pad, "txtDatos").Text = notas;
                                // OnClick is protected, so reflection raises the image's Click
                                // event the way a user click does.
                                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Buscar(pad, "imgGuardar"), new object[] { EventArgs.Empty });
                            }
                            listo = true;
                        }));
                    }
                    else if (pad != null && listo)
                    {
                        pad.Close();
                    }
                };
                reloj.Start();
                // Invoke blocks until the pad's Main returns, and the array is passed as its
                // string[] args.
                typeof(frmLoggerPad).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "LAUNCHTOKEN0000,40123456" } });
            }
            return visto;
        }

        [Fact]
        public void El_pad_muestra_al_operador_guarda_sus_notas_y_las_vuelve_a_cargar()
        {
            // The first run shows the notes already on the server and saves two new lines. The
            // second run saves nothing and must show those two lines.
            Assert.Equal(new[] { "40123456 - Juan Perez", "Llamar a cliente 1001" + Environment.NewLine + "Revisar deuda" },
                Iniciar("Nota 1" + Environment.NewLine + "Nota 2"));
            Assert.Equal(new[] { "40123456 - Juan Perez", "Nota 1" + Environment.NewLine + "Nota 2" }, Iniciar(null));
        }

        [Fact]
        public void Un_argumento_sin_token_envia_la_alerta_al_correo_de_seguridad()
        {
            string argumento = "USO-" + Guid.NewGuid().ToString("N");
            ProcessStartInfo inicio = new ProcessStartInfo("mono", "LoggerPad.exe " + argumento)
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            string correo = null;
            using (Process pad = Process.Start(inicio))
            {
                // The loop polls up to 150 times, 200 ms apart, about 30 seconds in all, for a
                // mail file that holds the unique argument.
                for (int i = 0; i < 150 && correo == null; i++)
                {
                    Thread.Sleep(200);
                    string carpeta = Entorno.Servidor(Path.Combine("Salida", "Correo"));
                    foreach (string archivo in Directory.Exists(carpeta) ? Directory.GetFiles(carpeta) : new string[0])
                    {
                        if (File.ReadAllText(archivo).Contains(argumento))
                        {
                            correo = File.ReadAllText(archivo);
                        }
                    }
                }
                // The process is killed whether or not the mail arrived, so no pad stays open
                // after the test.
                pad.Kill();
            }

            Assert.NotNull(correo);
            // The mail must be addressed to the security mailbox and carry the misuse-alert
            // subject.
            Assert.StartsWith("To: seguridad@example.com", correo);
            Assert.Contains("Subject: Logger - Alerta de uso incorrecto del LoggerPad", correo);
        }
    }
}
