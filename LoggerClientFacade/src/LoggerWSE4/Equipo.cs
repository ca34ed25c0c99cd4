/*
 * Client proxy for three Equipo operations. The constructor's server number picks the URL through
 * ServicioWeb, and each method sends its arguments, token last, as one SOAP request, casting the
 * first returned value where there is one.
 */
using AgenteEntidades;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace LoggerClientFacade.LoggerWSE4.Equipo
{
    /// <summary>
    /// Client proxy of the Equipo web service.
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public class Equipo : ServicioWeb
    {
        public Equipo(int servidorId) : base(servidorId, "Equipo") { }

        [SoapDocumentMethod]
        public EquipoInfo ObtenerModulo(string hostName, string token) { return (EquipoInfo)Invoke("ObtenerModulo", new object[] { hostName, token })[0]; }

        [SoapDocumentMethod]
        public void InsertarSoloEquipo(EquipoInfo oEquipoInfo, string token) { Invoke("InsertarSoloEquipo", new object[] { oEquipoInfo, token }); }

        [SoapDocumentMethod]
        public WMIClase[] ObtnerWMIClases(string token) { return (WMIClase[])Invoke("ObtnerWMIClases", new object[] { token })[0]; }
    }
}
