/*
 * Serializable record that carries two login and password string pairs, one plain and one marked
 * Agente. It also holds a nullable OperadorId, an int Usuario and a Campanas under CampanaMAP. It
 * holds data only; no value is checked or derived.
 */
using Selsaza.SolucionesCorporativas.MAP.BusinessEntities;
using System;

namespace DraveNix
{
    [Serializable]
    public class CampanasPlataformaOperadorBE
    {
        /// <summary>
        /// Nullable, so an OperadorId that was never assigned reads as null, while Usuario below
        /// defaults to 0.
        /// </summary>
        private int? _OperadorId;
        private string _LogIn;
        private string _Pass;
        private string _LogInAgente;
        private string _PassAgente;
        private Campanas _CampanaMAP;
        private int _Usuario;

        public int? OperadorId
        {
            get
            {
                return _OperadorId;
            }

            set
            {
                _OperadorId = value;
            }
        }

        public string LogIn
        {
            get
            {
                return _LogIn;
            }

            set
            {
                _LogIn = value;
            }
        }

        public string Pass
        {
            get
            {
                return _Pass;
            }

            set
            {
                _Pass = value;
            }
        }

        public string LogInAgente
        {
            get
            {
                return _LogInAgente;
            }

            set
            {
                _LogInAgente = value;
            }
        }

        public string PassAgente
        {
            get
            {
                return _PassAgente;
            }

            set
            {
                _PassAgente = value;
            }
        }

        public Campanas CampanaMAP
        {
            get
            {
                // Lazily creates an empty Campanas, so CampanaMAP is never null when read. A
                // field-based serializer sees null in this field until the getter has run once.
                if (_CampanaMAP == null)
                {
                    _CampanaMAP = new Campanas();
                }
                return _CampanaMAP;
            }

            set
            {
                _CampanaMAP = value;
            }
        }

        public int Usuario
        {
            get
            {
                return _Usuario;
            }

            set
            {
                _Usuario = value;
            }
        }
    }
}
