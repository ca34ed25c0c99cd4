/*
 * Serializable holder of an Eventos, two Operador roles and a Hostname. Its auto-properties stay
 * null until assigned.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class EventosAprobacion
    {
        public Eventos Evento { get; set; }

        public Operador Asesor { get; set; }

        public Operador Supervisor { get; set; }

        public string Hostname { get; set; }
    }
}
