/*
 * Tests the UDP and TCP send helpers and the socket listener in Funciones against local loopback
 * endpoints. Each test either opens its own receiver to see what a send helper delivers, or sends
 * a reply in the background so SocketListen has something to read.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LoggerClientFacade;
using Xunit;

namespace BackEnd.Tests
{
    public class SocketsTests
    {
        public SocketsTests()
        {
            // xUnit makes a new instance for each test, so this runs before every test.
            Entorno.Preparar();
        }

        private static string Recibir(UdpClient udp)
        {
            // Receive fills in the sender's endpoint here, and the tests never read it.
            IPEndPoint origen = null;
            return Encoding.ASCII.GetString(udp.Receive(ref origen));
        }

        private static Task<string> Aceptar(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (TcpClient cliente = listener.AcceptTcpClient())
                {
                    byte[] buffer = new byte[256];
                    // A single read of up to 256 bytes, so the test assumes each short message
                    // arrives in one piece.
                    int leidos = cliente.GetStream().Read(buffer, 0, buffer.Length);
                    return Encoding.ASCII.GetString(buffer, 0, leidos);
                }
            });
        }

        [Fact]
        public void UDPSend_llega_al_puerto_2104_y_al_puerto_dado()
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 2104)))
            {
                // With this 5000 ms limit, a datagram that never arrives makes Receive throw
                // instead of hanging the test.
                udp.Client.ReceiveTimeout = 5000;
                Funciones.UDPSend("LOGIN|jperez");
                Assert.Equal("LOGIN|jperez", Recibir(udp));

                Funciones.UDPSend("ñ", "127.0.0.1", 2104);
                // The non-ASCII character is expected to arrive as one byte that ASCII-decodes to
                // a single "?".
                Assert.Equal("?", Recibir(udp));
            }
            // The .invalid name cannot resolve, and the exception is expected to reach the caller.
            Assert.ThrowsAny<SocketException>(() => Funciones.UDPSend("x", "host.invalid", 2104));
        }

        [Fact]
        public async Task TCPSend_y_SocketSend_escriben_el_mensaje_o_devuelven_false()
        {
            // Port 0 lets the system pick a free port, which is read back on the next line.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int puerto = ((IPEndPoint)listener.LocalEndpoint).Port;

            Task<string> recibido = Aceptar(listener);
            Assert.True(Funciones.TCPSend("CIERRE|1", "127.0.0.1", puerto));
            Assert.Equal("CIERRE|1", await recibido);

            recibido = Aceptar(listener);
            Assert.True(Funciones.SocketSend("DATOS|2", puerto));
            Assert.Equal("DATOS|2", await recibido);
            listener.Stop();

            Assert.False(Funciones.TCPSend("x", "127.0.0.1", Entorno.PuertoLibre()));
            Assert.False(Funciones.SocketSend("x", Entorno.PuertoLibre()));
        }

        /// <summary>Sends the reply once SocketListen has its listener up.</summary>
        private static void Responder(int puerto, string respuesta)
        {
            Task.Run(() =>
            {
                // Retries up to 50 times, 100 ms apart (about 5 seconds), until SocketSend returns
                // true.
                for (int i = 0; i < 50 && !Funciones.SocketSend(respuesta, puerto); i++)
                {
                    Thread.Sleep(100);
                }
            });
        }

        [Fact]
        public void SocketListen_devuelve_la_respuesta_o_error_al_vencer_el_plazo()
        {
            int puerto = Entorno.PuertoLibre();
            Responder(puerto, "OK|123");
            Assert.Equal("OK|123", Funciones.SocketListen(puerto, 10));

            puerto = Entorno.PuertoLibre();
            Responder(puerto, string.Empty);
            // An empty reply is expected to give the same "[error]" result as no reply at all.
            Assert.Equal("[error]", Funciones.SocketListen(puerto, 2));

            Assert.Equal("[error]", Funciones.SocketListen(Entorno.PuertoLibre(), 1));
        }
    }
}
