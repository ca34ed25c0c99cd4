/*
 * Serializable monitor record of model and serial; the two-argument constructor leaves EquipoId at
 * 0.
 */
using System;

namespace AgenteEntidades
{
    [Serializable]
    public class Monitor
    {
        public Monitor() { }
        public Monitor(string modelo, string serie)
        {
            Modelo = modelo;
            Serie = serie;
        }

        public int EquipoId { get; set; }
        public string Modelo { get; set; }
        public string Serie { get; set; }
    }
}
