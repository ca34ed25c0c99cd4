/*
 * Serializable bundle of an operator type with its lists of Campanas and Aplicativos.
 */
using System.Collections.Generic;
using System;

namespace AgenteEntidades
{
    [Serializable]
    public class DeslocalizadosInfo
    {

        private string _TipoOperador;
        private List<Campanas> _Campanas;
        private List<Aplicativos> _Aplicativos;

        public string TipoOperador
        {
            get { return _TipoOperador; }
            set { _TipoOperador = value; }
        }
        /// <summary>
        /// The getter creates an empty list on first read or after null is assigned, so readers
        /// never get null; until then the backing field stays null, and field-based serialization
        /// carries it that way.
        /// </summary>
        public List<Campanas> Campanas
        {
            get
            {
                if (_Campanas == null)
                {
                    _Campanas = new List<Campanas>();
                }
                return _Campanas;
            }
            set { _Campanas = value; }
        }
        /// <summary>
        /// Same lazy creation as Campanas.
        /// </summary>
        public List<Aplicativos> Aplicativos
        {
            get
            {
                if (_Aplicativos == null)
                {
                    _Aplicativos = new List<Aplicativos>();
                }
                return _Aplicativos;
            }
            set { _Aplicativos = value; }
        }

        
    }

}
