using System;

// Objetivo: este proyecto es el encargado de recolectar los datos de la máquina y enviarlos al servidor
namespace ProcesoAgente
{
    class IniDataReader
    {
        private string iniFile;

        public IniDataReader(string iniFileName)
        {
            iniFile = iniFileName;
        }

        /// <summary>
        /// Returns the rest of the first line starting with "keyName=", without that prefix; an
        /// empty string when the file or key is missing.
        /// </summary>
        public string GetStringValue(string keyName)
        {
            string stringValue = "";

            if (System.IO.File.Exists(iniFile))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(iniFile);

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // keyName is used as a regex pattern, anchored to the start of the line.
                    string search = System.Text.RegularExpressions.Regex.Match(line, "^" + keyName + "=.*").Value;
                    if (search != "")
                    {
                        stringValue = search.Replace(keyName + "=", "");
                        break;
                    }
                }

                sr.Close();
                sr.Dispose();
                sr = null;
            }

            return stringValue;
        }
    }
}
