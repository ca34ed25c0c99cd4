/*
 * Serializable pairing of a Campanas and an Operador with a FechaRegistro and an int Usuario.
 */
using System;

namespace Selsaza.SolucionesCorporativas.MAP.BusinessEntities
{
    [Serializable]
    public class OperadorXCampana
    {
        /// <summary>
        /// Unlike the lazy getters elsewhere in these types, Campana and Operador return the stored
        /// value as is. They are null until assigned, so callers must check before dereferencing
        /// them.
        /// </summary>
        private DraveNix.Campanas oCampana;
        private DraveNix.Operador oOperador;
        /// <summary>
        /// FechaRegistro defaults to DateTime.MinValue and Usuario to 0 when unset.
        /// </summary>
        private DateTime fechaRegistro;
        private int usuario;
        
        public DraveNix.Campanas Campana
        {
            get
            {
                return oCampana;
            }
            set
            {
                oCampana = value;
            }
        }

        public DraveNix.Operador Operador
        {
            get
            {
                return oOperador;
            }
            set
            {
                oOperador = value;
            }
        }

        public DateTime FechaRegistro
        {
            get
            {
                return fechaRegistro;
            }

            set
            {
                fechaRegistro = value;
            }
        }

        public int Usuario
        {
            get
            {
                return usuario;
            }

            set
            {
                usuario = value;
            }
        }

    }
}
