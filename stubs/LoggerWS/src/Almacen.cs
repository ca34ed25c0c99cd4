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
using DraveNix.AutoLogin;
using DraveNix.Restricciones;
using LoggerUpdaterBE;

namespace LoggerWS
{
    [XmlRoot("Datos")]
    public class Semilla
    {
        public List<FichaOperador> Operadores = new List<FichaOperador>();
        public List<EquipoInfo> Equipos = new List<EquipoInfo>();
        public List<WMIClase> WMIClases = new List<WMIClase>();
        public List<PuestoDatos> Puestos = new List<PuestoDatos>();
        public List<RestriccionesTipo> Restricciones = new List<RestriccionesTipo>();
        public List<AutoLoginOperador> AutoLogin = new List<AutoLoginOperador>();
        public List<CapturaDatos> Capturas = new List<CapturaDatos>();
        /// <summary>The event catalogue: which events need a supervisor to start or to end.</summary>
        public List<Eventos> Incidencias = new List<Eventos>();
        /// <summary>The operators' events, the owner in Asesor.</summary>
        public List<Eventos> Eventos = new List<Eventos>();
        public List<Tarea> Tareas = new List<Tarea>();
        public List<SonrisometroBE> Sonrisas = new List<SonrisometroBE>();
    }

    /// <summary>
    /// An operator as the server keeps it: the record the client sees plus the server's own data.
    /// </summary>
    public class FichaOperador
    {
        [XmlAttribute] public bool Activo = true;
        [XmlAttribute] public bool Supervisor;
        [XmlAttribute] public int SupervisorId;
        [XmlAttribute] public int Refrigerio = 30;
        [XmlAttribute] public string ClaveRRHH;
        /// <summary>Shift start and end, in minutes of the day.</summary>
        [XmlAttribute] public int TurnoInicio;
        [XmlAttribute] public int TurnoFin = 1440;
        public Operador Datos;
        public string Texto = string.Empty;
        public List<DraveNix.Campanas> Obligaciones = new List<DraveNix.Campanas>();
        public List<Mensajeria> Mensajes = new List<Mensajeria>();
        /// <summary>The logger session: its host and state (A active, B locked, C closed).</summary>
        public string Host;
        public string Sesion = "C";
        public bool AsistenciaCerrada;

        /// <summary>A copy of the record for the client, without the key.</summary>
        public Operador Publico()
        {
            XmlSerializer serializador = new XmlSerializer(typeof(Operador));
            StringWriter texto = new StringWriter();
            serializador.Serialize(texto, Datos);
            Operador copia = (Operador)serializador.Deserialize(new StringReader(texto.ToString()));
            copia.Clave = null;
            return copia;
        }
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

        /// <summary>The seat assigned to the host, or -1.</summary>
        public static int PuestoId(string hostName)
        {
            PuestoDatos puesto = Datos.Puestos.Find(p => p.Hostname == hostName);
            return puesto == null ? -1 : puesto.PuestoId;
        }

        public static FichaOperador OperadorPorDni(string dni)
        {
            return Operador(f => f.Datos.EmpleadoDni == dni);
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
