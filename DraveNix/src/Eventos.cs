/*
 * Serializable record with an int IdEvento, two approval flags, optional start and end times, an
 * optional Estado with its description, and an Operador under Asesor.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class Eventos
    {

        private Operador _Asesor;

        public int IdEvento { get; set; }

        public string Descripcion { get; set; }

        public bool RequiereAprobacionInicio { get; set; }

        public bool RequiereAprobacionFin { get; set; }

        public DateTime? FechaInicio { get; set; }

        public DateTime? FechaFin { get; set; }

        public int? Estado { get; set; }

        public string EstadoDescripcion { get; set; }

        public string TipoAutorizacion { get; set; }

        public string Hostname { get; set; }

        public Operador Asesor
        {
            get
            {
                // Unlike EventosAprobacion.Asesor, this getter creates an empty Operador when the
                // field is null, so it never returns null.
                if (_Asesor == null)
                {
                    _Asesor = new Operador();
                }
                return _Asesor;
            }
            set
            {
                _Asesor = value;
            }
        }



    }
}
