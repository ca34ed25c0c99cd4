using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LoggerClientFacade;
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

        private static T Campo<T>(frmLoggerPad pad, string nombre)
        {
            return (T)typeof(frmLoggerPad).GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pad);
        }

        private static void Manejador(frmLoggerPad pad, string nombre)
        {
            typeof(frmLoggerPad).GetMethod(nombre, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pad, new object[] { pad, EventArgs.Empty });
        }

        /// <summary>Runs a handler that shows a MessageBox, closing the box once it is up.</summary>
        private static void CerrandoMensajes(frmLoggerPad pad, Action accion)
        {
            using (System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 200 })
            {
                reloj.Tick += (s, e) =>
                {
                    foreach (Form abierto in Application.OpenForms)
                    {
                        if (abierto != pad)
                        {
                            abierto.Close();
                            return;
                        }
                    }
                };
                reloj.Start();
                accion();
            }
        }

        [Fact]
        public void El_pad_muestra_al_operador_guarda_sus_notas_y_las_vuelve_a_cargar()
        {
            frmLoggerPad pad = new frmLoggerPad { operadorDNI = "40123456" };
            Manejador(pad, "frmLoggerPad_Load");
            Assert.Equal("40123456 - Juan Perez", Campo<Label>(pad, "lblUsuario").Text);
            Assert.Equal("Llamar a cliente 1001" + Environment.NewLine + "Revisar deuda", Campo<TextBox>(pad, "txtDatos").Text);
            Assert.True(Campo<PictureBox>(pad, "imgGuardar").Enabled);

            Campo<TextBox>(pad, "txtDatos").Text = "Nota 1" + Environment.NewLine + "Nota 2";
            CerrandoMensajes(pad, () => Manejador(pad, "imgGuardar_Click"));

            string guardado = string.Empty;
            Assert.True(new LoggerBO().LoggerPadObtener(pad.Operador.OperadorId, ref guardado));
            Assert.Equal("Nota 1%13&Nota 2", guardado);
            frmLoggerPad otro = new frmLoggerPad { operadorDNI = "40123456" };
            Manejador(otro, "frmLoggerPad_Load");
            Assert.Equal("Nota 1" + Environment.NewLine + "Nota 2", Campo<TextBox>(otro, "txtDatos").Text);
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
                pad.Kill();
            }

            Assert.NotNull(correo);
            Assert.StartsWith("To: seguridad@example.com", correo);
            Assert.Contains("Subject: Logger - Alerta de uso incorrecto del LoggerPad", correo);
        }
    }
}
