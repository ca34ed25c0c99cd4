/*
 * Client proxy for the Sonrisometro service. Obtener and the two insert calls send a whole
 * SonrisometroBE record with the token, and ObtenerRuta sends only the token. Each is one
 * synchronous Invoke whose fault or transport error reaches the caller.
 */
using DraveNix;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LoggerClientFacade.LoggerWSE4.Sonrisometro
{
    /// <summary>
    /// Client proxy of the Sonrisometro web service.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class Sonrisometro : ServicioWeb
    {
        public Sonrisometro(int servidorId) : base(servidorId, "Sonrisometro") { }

        [SoapDocumentMethod]
        public SonrisometroBE Obtener(SonrisometroBE parametro, string token) { return (SonrisometroBE)Invoke("Obtener", new object[] { parametro, token })[0]; }

        [SoapDocumentMethod]
        public void Insertar(SonrisometroBE parametro, string token) { Invoke("Insertar", new object[] { parametro, token }); }

        [SoapDocumentMethod]
        public void InsertarNoMarca(SonrisometroBE parametro, string token) { Invoke("InsertarNoMarca", new object[] { parametro, token }); }

        [SoapDocumentMethod]
        public string ObtenerRuta(string token) { return (string)Invoke("ObtenerRuta", new object[] { token })[0]; }
    }
}
