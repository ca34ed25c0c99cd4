// Stand-in server: the in-memory store, seeded from Datos.xml at start. What one call stores,
// the next call reads; nothing is written back to the seed file.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using AgenteEntidades;
using DraveNix;

namespace LoggerWS
{
    [XmlRoot("Datos")]
    public class Semilla
    {
        public List<FichaOperador> Operadores = new List<FichaOperador>();
        public List<EquipoInfo> Equipos = new List<EquipoInfo>();
        public List<WMIClase> WMIClases = new List<WMIClase>();
    }

    /// <summary>
    /// An operator as the server keeps it: the record the client sees plus the server's own data.
    /// </summary>
    public class FichaOperador
    {
        public Operador Datos;
        public string Texto = string.Empty;
    }

    public static class Almacen
    {
        public static readonly Semilla Datos;

        static Almacen()
        {
            using (StreamReader lector = new StreamReader(Path.Combine(HttpRuntime.AppDomainAppPath, "Datos.xml")))
            {
                Datos = (Semilla)new XmlSerializer(typeof(Semilla)).Deserialize(lector);
            }
        }

        /// <summary>A path setting, taken relative to the application root.</summary>
        public static string Ruta(string clave)
        {
            string ruta = Path.Combine(HttpRuntime.AppDomainAppPath, ConfigurationManager.AppSettings[clave]);
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            return ruta;
        }

        public static void Registrar(params string[] campos)
        {
            lock (Datos)
            {
                File.AppendAllText(Ruta("ArchivoLog"), DateTime.Now.ToString("s") + " | " + string.Join(" | ", campos) + Environment.NewLine);
            }
        }

        public static FichaOperador Operador(Predicate<FichaOperador> condicion)
        {
            lock (Datos)
            {
                return Datos.Operadores.Find(condicion);
            }
        }

        public static FichaOperador OperadorPorId(int operadorId)
        {
            FichaOperador ficha = Operador(f => f.Datos.OperadorId == operadorId);
            if (ficha == null)
            {
                throw new ArgumentException("Operador desconocido: " + operadorId);
            }
            return ficha;
        }
    }
}
