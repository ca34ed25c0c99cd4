/*
 * Serializable snapshot of one computer, holding identity, network, user, storage,
 * operating-system, date, extension, platform and cabling fields plus lists of Software,
 * TarjetaRed, WMIData and Monitor. Every member is a plain get/set except the four lists, whose
 * getters create an empty list whenever their field is null. Child objects carry their own
 * EquipoId, and nothing here copies this instance's EquipoId into them when they are added.
 */
using System;
using System.Collections.Generic;

namespace AgenteEntidades
{
    [Serializable]
    public class EquipoInfo
    {
        private int _equipoId;
        private string _HostName;
        private string _CodigoInventario;
        private string _CodigoModulo;
        private string _Dominio;
        private string _IP;
        private string _Usuario;
        /// <summary>
        /// Stored as double with no unit fixed here; nothing checks that the available figure stays
        /// within the total.
        /// </summary>
        private double _CapacidadAlmacenamientoTotal;
        private double _CapacidadAlmacenamientoDisponible;
        private bool _tieneCD;
        private string _SistemaOperativo;
        private string _NombreEquipo;
        private List<Software> _Software;
        private List<TarjetaRed> _TarjetasRed;
        /// <summary>
        /// Non-nullable, so an unassigned FechaAsignacion reads as DateTime.MinValue, while
        /// FechaProceso below can be null to mean unset.
        /// </summary>
        private DateTime _FechaAsignacion;
        private DateTime? _FechaProceso;
        private string _ExtensionMarcador;
        private string _ExtensionPlataforma;
        private string _TipoPlataformaMarcador;
        private string _TipoPlataformaPlataforma;
        private List<WMIData> _WMIDatos;
        /// <summary>
        /// Single monitor model and serial kept alongside the Monitores list; the two are
        /// independent, so filling one does not update the other.
        /// </summary>
        private string _MonitorModelo;
        private string _MonitorSerie;
        private List<Monitor> _Monitores;

        public int EquipoId
        {
            get { return _equipoId; }
            set { _equipoId = value; }
        }

        public string HostName
        {
            get { return _HostName; }
            set { _HostName = value; }
        }

        public string CodigoInventario
        {
            get { return _CodigoInventario; }
            set { _CodigoInventario = value; }
        }

        public string CodigoModulo
        {
            get { return _CodigoModulo; }
            set { _CodigoModulo = value; }
        }

        public string Dominio
        {
            get { return _Dominio; }
            set { _Dominio = value; }
        }

        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        public double CapacidadAlmacenamientoTotal
        {
            get { return _CapacidadAlmacenamientoTotal; }
            set { _CapacidadAlmacenamientoTotal = value; }
        }

        public double CapacidadAlmacenamientoDisponible
        {
            get { return _CapacidadAlmacenamientoDisponible; }
            set { _CapacidadAlmacenamientoDisponible = value; }
        }

        public bool TieneCD
        {
            get { return _tieneCD; }
            set { _tieneCD = value; }
        }

        public string SistemaOperativo
        {
            get { return _SistemaOperativo; }
            set { _SistemaOperativo = value; }
        }

        public string NombreEquipo
        {
            get { return _NombreEquipo; }
            set { _NombreEquipo = value; }
        }
        /// <summary>
        /// Created on first read or after null is assigned, so callers can Add without a null
        /// check; the getter returns the same list instance each time until the setter replaces it.
        /// </summary>
        public List<Software> Software
        {
            get
            {
                if (_Software == null)
                {
                    _Software = new List<Software>();
                }
                return _Software;
            }
            set { _Software = value; }
        }
        /// <summary>
        /// Same lazy pattern; each TarjetaRed keeps its own EquipoId and DNS list, which this
        /// getter does not touch.
        /// </summary>
        public List<TarjetaRed> TarjetasRed
        {
            get
            {
                if (_TarjetasRed == null)
                {
                    _TarjetasRed = new List<TarjetaRed>();
                }
                return _TarjetasRed;
            }
            set { _TarjetasRed = value; }
        }
        public DateTime FechaAsignacion
        {
            get { return _FechaAsignacion; }
            set { _FechaAsignacion = value; }
        }
        public DateTime? FechaProceso
        {
            get { return _FechaProceso; }
            set { _FechaProceso = value; }
        }
        public string ExtensionMarcador
        {
            get { return _ExtensionMarcador; }
            set { _ExtensionMarcador = value; }
        }
        public string ExtensionPlataforma
        {
            get { return _ExtensionPlataforma; }
            set { _ExtensionPlataforma = value; }
        }
        public string TipoPlataformaMarcador
        {
            get { return _TipoPlataformaMarcador; }
            set { _TipoPlataformaMarcador = value; }
        }
        public string TipoPlataformaPlataforma
        {
            get { return _TipoPlataformaPlataforma; }
            set { _TipoPlataformaPlataforma = value; }
        }
        /// <summary>
        /// Same lazy pattern; each WMIData holds only a WMIClaseId and a value, with the class and
        /// property names living in the separate WMIClase type.
        /// </summary>
        public List<WMIData> WMIDatos
        {
            get
            {
                if (_WMIDatos == null)
                {
                    _WMIDatos = new List<WMIData>();
                }
                return _WMIDatos;
            }
            set { _WMIDatos = value; }
        }
        public string MonitorModelo
        {
            get { return _MonitorModelo; }
            set { _MonitorModelo = value; }
        }
        public string MonitorSerie
        {
            get { return _MonitorSerie; }
            set { _MonitorSerie = value; }
        }
        /// <summary>
        /// Same lazy pattern as Software.
        /// </summary>
        public List<Monitor> Monitores
        {
            get
            {
                if (_Monitores == null)
                {
                    _Monitores = new List<Monitor>();
                }
                return _Monitores;
            }
            set { _Monitores = value; }
        }
        /// <summary>
        /// Auto-properties: their hidden backing fields are serialized with the rest and start
        /// null, with no default applied.
        /// </summary>
        public string PuertoCableado { get; set; }
        public string PuertoSwitch { get; set; }
        public string Switch { get; set; }
        public string Roceta { get; set; }
        public string SistemaOperativoCompilacion { get; set; }
    }
}
