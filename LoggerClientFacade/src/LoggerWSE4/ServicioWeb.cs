using System.Configuration;
using System.Web.Services.Protocols;

namespace LoggerClientFacade.LoggerWSE4
{
    /// <summary>
    /// Base of the web-service client proxies (document/literal, namespace http://tempuri.org/).
    /// Servers 1 to 3 take their URL from the server list that GenerarWebServices writes; server 0
    /// is the WebServiceBase setting.
    /// </summary>
    public abstract class ServicioWeb : SoapHttpClientProtocol
    {
        protected ServicioWeb(int servidorId, string servicio)
        {
            if (servidorId == 0)
            {
                this.Url = ConfigurationManager.AppSettings["WebServiceBase"];
            }
            else
            {
                this.Url = global::LoggerClientFacade.Funciones.ObtenerWebService(servidorId.ToString(), servicio);
            }
        }
    }
}
