/*
 * Serializable message record. Leido is a string, not a bool, and both dates default to
 * DateTime.MinValue when unset.
 */
using System;

namespace DraveNix
{
    [Serializable]
    public class Mensajeria
    {
        public int MensajeId { get; set; }

        public string Titulo { get; set; }

        public string Mensaje { get; set; }

        public string Detalles { get; set; }

        public string Leido { get; set; }

        public DateTime FechaLectura { get; set; }

        public DateTime FechaRegistro { get; set; }
    }
}
