// Stand-in for the back-end Funciones web service.
using System.Web.Services;

namespace LoggerWS
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class Funciones : WebService
    {
        [WebMethod]
        public void TestWS(string token)
        {
        }

        [WebMethod]
        public bool TestBD(string token)
        {
            try
            {
                return Almacen.Datos != null;
            }
            catch
            {
                return false;
            }
        }

        [WebMethod]
        public void GuardarError(string source, string message, string stackTrace, string hostName, string innerException, string token)
        {
            Almacen.Registrar("Error", hostName, source, message, innerException, stackTrace);
        }
    }
}
