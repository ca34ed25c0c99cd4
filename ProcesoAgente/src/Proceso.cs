/*
 * Gathers an inventory of the local Windows machine into one EquipoInfo and hands it to EquipoBO
 * for insertion. Procesar is the entry point and fills the object in a fixed order. It starts with
 * drive, network, domain, software and registry data, then reads monitor data from EDID registry
 * blocks, then the WMI classes and properties that EquipoBO lists, and stamps the dates and module
 * code last. The collectors receive the same EquipoInfo by reference and either add to its lists
 * or overwrite its fields, and most of them trap their own exceptions. Other public methods read
 * or move XML snapshots in temporary folders, read dialer and phone extensions from ini files and
 * the registry, and query the domain and user.
 */
using AgenteEntidades;
using LoggerClientFacade;
using LoggerClientFacade.Clases;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;

// Objetivo: este proyecto es el encargado de recolectar los datos de la máquina y enviarlos al servidor
namespace ProcesoAgente
{
    /// <summary>
    /// Esta clase es la encargada de orquestar la busqueda y recolección de datos
    /// de la máquina donde se ejecuta el agente
    /// </summary>
    public class Proceso
    {
        #region Variables Locales

        /// <summary>
        /// Written and returned only by GetIPAddress as its working result; no other method here
        /// reads it.
        /// </summary>
        private string IPValida;

        #endregion

        #region Métodos

        /// <summary>
        /// Builds and inserts one record per call; the dates are stamped after all collectors run,
        /// so they mark the end of collection, not its start.
        /// </summary>
        public void Procesar()
        {
            EquipoInfo oEquipoInfo = new EquipoInfo();

            // ObtenerDatosPC lets errors from host-name and IP lookup escape, which ends Procesar
            // before the insert, while its other sections swallow their own errors.
            ObtenerDatosPC(ref oEquipoInfo);
            ObtenerDatosMonitor(ref oEquipoInfo);
            ObtenerDatosWMI(ref oEquipoInfo);

            // Otros datos
            oEquipoInfo.FechaProceso = DateTime.Now;
            oEquipoInfo.FechaAsignacion = DateTime.Now;
            // Every record built by Procesar is sent with the fixed module code "0".
            oEquipoInfo.CodigoModulo = "0";

            // Insertar en BD         
            new EquipoBO().InsertarSoloEquipo(oEquipoInfo);

            oEquipoInfo = null;
        }

        /// <summary>
        /// Replaces the caller's object rather than filling it. When the config XML exists, the
        /// deserialized instance takes its place; otherwise a fresh empty EquipoInfo does, so data
        /// already in the passed object is lost either way.
        /// </summary>
        public void ObtenerModulo(ref EquipoInfo oEquipoInfo)
        {
            string strRutaTmp = string.Empty;
            // The path is plain concatenation: for example, SystemDrive "C:" plus a RutaDatosTmp
            // setting of "\Temp\" gives "C:\Temp\MAPAgentConfig.xml", so the setting needs both
            // leading and trailing separators.
            strRutaTmp = Environment.GetEnvironmentVariable("SystemDrive") + ConfigurationManager.AppSettings["RutaDatosTmp"] + "MAPAgentConfig.xml";
            if (System.IO.File.Exists(strRutaTmp))
            {
                // The serializer is built from the runtime type of the passed object, so
                // oEquipoInfo must not be null on entry or GetType throws.
                XmlSerializer serializer = new XmlSerializer(oEquipoInfo.GetType());
                System.IO.StreamReader reader = new System.IO.StreamReader(strRutaTmp);
                // If deserialization throws, the finally still closes the file, and the exception
                // reaches the caller with oEquipoInfo unchanged.
                try
                {
                    oEquipoInfo = (EquipoInfo)serializer.Deserialize(reader);
                }
                finally
                {
                    reader.Close();
                    reader.Dispose();
                }
                serializer = null;
                reader = null;
            }
            else
            {
                oEquipoInfo = new EquipoInfo();
            }
        }

       

        public void InsertarEquiposServerTemp(string strRutaTmp, string strRutaServidor)
        {
            // Insertar los equipos que había en la ruta temp en la ruta del server
            string[] strFiles = System.IO.Directory.GetFiles(strRutaTmp);
            System.IO.FileInfo oFileInfo;
            foreach (string strFile in strFiles)
            {
                // This is a substring test on the full path, so any file whose path contains the
                // config name stays in place.
                if(!strFile.Contains("MAPAgentConfig.xml"))
                {
                    oFileInfo = new System.IO.FileInfo(strFile);
                    // Builds the target as strRutaServidor + host + file name. With "D:\out\",
                    // host "PC01" and "MAP1.xml", the file lands at "D:\out\PC01MAP1.xml". MoveTo
                    // throws if that file already exists, which stops the remaining moves.
                    oFileInfo.MoveTo(strRutaServidor + System.Net.Dns.GetHostName() + oFileInfo.Name);
                    oFileInfo = null;
                }
            }
        }

        /// <summary>
        /// Fills the dialer extension and platform label from text files, then the phone extension
        /// and platform label from the registry. Each file lookup tries a primary path and throws a
        /// bare Exception to jump to a fallback path. The empty catches mean an absent source
        /// leaves its fields unchanged.
        /// </summary>
        public void ObtenerDatosAnexo(ref EquipoInfo oEquipoInfo)
        {
            string strDrive = string.Empty;
            // Takes the drive letter and colon of the system folder; for example,
            // "C:\Windows\system32" gives "C:", so the paths below are built on the system drive.
            strDrive = Environment.SystemDirectory.Substring(0, 2);

            IniDataReader oIni = null;

            // Marcador

            try
            {
                // Intentar en Melita - Winnt
                if (System.IO.File.Exists(strDrive + @"\Winnt\magellan.ini"))
                {
                    oIni = new IniDataReader(strDrive + @"\Winnt\magellan.ini");
                    // GetStringValue returns an empty string when the key is absent, so the
                    // platform label can be set even when ExtensionMarcador ends up empty.
                    oEquipoInfo.ExtensionMarcador = oIni.GetStringValue("Extension");
                    oEquipoInfo.TipoPlataformaMarcador = "MELITA";
                }
                else
                {
                    // Throwing here only jumps into the catch, which tries the Windows folder as
                    // the fallback location of the same ini file.
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                try
                {
                    if (System.IO.File.Exists(strDrive + @"\Windows\magellan.ini"))
                    {
                        oIni = new IniDataReader(strDrive + @"\Windows\magellan.ini");
                        oEquipoInfo.ExtensionMarcador = oIni.GetStringValue("Extension");
                        oEquipoInfo.TipoPlataformaMarcador = "MELITA";
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                }
            }
            

            // Runs after the first lookup whatever its outcome, so when both find a file, the
            // values read here overwrite the ones from the ini above.
            try
            {
                // Intentar en MOSAIX
                // Archivo de ProgramFiles

                if (System.IO.Directory.Exists(strDrive + @"\Archivos de programa"))
                {
                    if (System.IO.File.Exists(strDrive + @"\Archivos de programa\avaya\Proactive Contact\MoAgent32.txt"))
                    {
                        oIni = new IniDataReader(strDrive + @"\Archivos de programa\avaya\Proactive Contact\MoAgent32.txt");
                    }
                    else
                    {
                        // Jumps to the catch, which repeats the same two-folder search for a
                        // second file name.
                        throw new Exception();
                    }
                }
                else
                {
                    if (System.IO.File.Exists(strDrive + @"\Program Files\avaya\Proactive Contact\MoAgent32.txt"))
                    {
                        oIni = new IniDataReader(strDrive + @"\Program Files\avaya\Proactive Contact\MoAgent32.txt");
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                // oIni is always set when this line is reached, because each branch that leaves it
                // unset throws first.
                oEquipoInfo.ExtensionMarcador = oIni.GetStringValue("Extension");
                oEquipoInfo.TipoPlataformaMarcador = "MOSAIX";
            }
            catch (Exception)
            {
                try
                {
                    // Intentar en MOSAIX
                    // Archivo de ProgramFiles

                    if (System.IO.Directory.Exists(strDrive + @"\Archivos de programa"))
                    {
                        if (System.IO.File.Exists(strDrive + @"\Archivos de programa\avaya\Proactive Contact\MosCTI.txt"))
                        {
                            oIni = new IniDataReader(strDrive + @"\Archivos de programa\avaya\Proactive Contact\MosCTI.txt");
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        if (System.IO.File.Exists(strDrive + @"\Program Files\avaya\Proactive Contact\MosCTI.txt"))
                        {
                            oIni = new IniDataReader(strDrive + @"\Program Files\avaya\Proactive Contact\MosCTI.txt");
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    oEquipoInfo.ExtensionMarcador = oIni.GetStringValue("Extension");
                    oEquipoInfo.TipoPlataformaMarcador = "MOSAIX";
                }
                catch (Exception)
                {
                }
            }
                


            // Plataforma Voz
            // HKLM\SOFTWARE\AVAYA\PassageWay\DEFINITY\DoLAN
            // HKEY_LOCAL_MACHINE\SOFTWARE\AVAYA\iClarity\Options


            string strExtension =  Convert.ToString(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Avaya\\PassageWay\\DEFINITY\\DoLAN", "Extension", "")) ;
            // Registry.GetValue yields null for a missing key and the empty default for a missing
            // value. Convert.ToString turns both into an empty string, so one emptiness test
            // covers both, and the second key is read only then.
            if(string.IsNullOrEmpty(strExtension))
            {
                strExtension = Convert.ToString(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Avaya\\iClarity\\Options", "Extension", ""));
                if (!string.IsNullOrEmpty(strExtension))
                {
                    oEquipoInfo.ExtensionPlataforma = strExtension;
                    oEquipoInfo.TipoPlataformaPlataforma = "AVAYA";
                }
            }
            else
            {
                // The first key wins whenever it holds a non-empty value; unlike the file lookups
                // above, the label is set only together with a non-empty extension.
                oEquipoInfo.ExtensionPlataforma = strExtension;
                oEquipoInfo.TipoPlataformaPlataforma = "AVAYA";
            }

            oIni = null;
        }

        /// <summary>
        /// Guarda en la ruta TMP la trama de datos del PC en XML, el cual luego sera importado
        /// en otro ciclo de ejecucion del agente
        /// </summary>
        /// <param name="oEquipoInfo"></param>
        /// <param name="strRutaTmp"></param>
        private void GuardarEquipoXML(EquipoInfo oEquipoInfo, string strRutaTmp)
        {
            if (!System.IO.Directory.Exists(strRutaTmp))
            {
                System.IO.Directory.CreateDirectory(strRutaTmp);
            }

            string strNombreArchivo = string.Empty;
            // ToFileTime is a count of 100-nanosecond ticks, so names look like "MAP" plus a long
            // number plus ".xml". Two saves in the same tick target the same file, and the second
            // overwrites it.
            strNombreArchivo = "MAP" + DateTime.Now.ToFileTime() + ".xml";

            XmlSerializer serializer = new XmlSerializer(oEquipoInfo.GetType());
            // The path is strRutaTmp plus the file name with no separator added, so strRutaTmp
            // must end with one.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(strRutaTmp + strNombreArchivo);
            serializer.Serialize(writer, oEquipoInfo);
            writer.Close();
        }
      
        /// <summary>
        /// Obtener los datos de la PC
        /// </summary>
        private void ObtenerDatosPC(ref EquipoInfo oEquipoInfo)
        {
            // Datos del Disco Duro y otros discos
            double totalSize = 0;
            // The totals are kept in bytes as doubles and converted to gigabytes only after the
            // loop.
            double totalAvailSpace = 0;
            bool bHayCD = false;
            
            // One try covers the whole loop, so if reading a drive throws, the drives after it are
            // skipped and the partial totals are still stored.
            try
            {
                foreach (System.IO.DriveInfo s in System.IO.DriveInfo.GetDrives())
                {
                    if (s.DriveType == System.IO.DriveType.Fixed)
                    {
                        totalSize += s.TotalSize;
                        totalAvailSpace += s.AvailableFreeSpace;
                    }
                    else if (s.DriveType == System.IO.DriveType.CDRom)
                    {
                        bHayCD = true;
                    }
                }
            }
            catch 
            { }

            // Dividing by 1024^3 (1073741824) and rounding to two places gives gigabytes; for
            // example, 500107862016 bytes becomes 465.76.
            totalSize = Math.Round((totalSize / (1024 * 1024 * 1024)), 2);
            totalAvailSpace = Math.Round((totalAvailSpace / (1024 * 1024 * 1024)), 2);

            oEquipoInfo.CapacidadAlmacenamientoTotal = totalSize;
            oEquipoInfo.CapacidadAlmacenamientoDisponible = totalAvailSpace;
            // Dominio y Usuario
            try
            {
                // DOMINIO/ USUARIO
                getDomainUser(ref oEquipoInfo);
            }
            catch { }
           
            // These lookups sit outside any try, so a failure in Dns.GetHostEntry inside
            // GetIPAddress propagates to Procesar and the record is not inserted.
            oEquipoInfo.HostName = Dns.GetHostName();
            oEquipoInfo.IP = GetIPAddress(Dns.GetHostName());
            oEquipoInfo.NombreEquipo = Environment.MachineName;
            oEquipoInfo.SistemaOperativo = Funciones.GetOSName() + " " + Environment.OSVersion.ServicePack;
            oEquipoInfo.TieneCD = bHayCD;

            // Windows release
            try
            {
                // An absent ReleaseId leaves an empty string, through the default and
                // Convert.ToString.
                oEquipoInfo.SistemaOperativoCompilacion = Convert.ToString(Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ReleaseId", ""));
            }
            catch
            { }
            // OBTENER SOFTWARE
            try
            {
                // Software and network collection each have their own empty catch, so an error
                // partway leaves the items already added in the lists.
                ObtenerSoftware(ref oEquipoInfo);

            }
            catch
            { }
            // OBTENER RED
            try
            {
                ObtenerRed(ref oEquipoInfo);
            }
            catch { }
        }

        /// <summary>
        /// With several Win32_ComputerSystem instances, the last one wins. If UserName is null,
        /// ToString throws after Dominio is already set, so the caller's empty catch keeps the
        /// domain and leaves Usuario unchanged.
        /// </summary>
        public void getDomainUser(ref EquipoInfo oEquipoInfo)
        {
            // WMI: Domain & UserName
            string strQuery = string.Format("SELECT * FROM Win32_ComputerSystem");
            using (ManagementObjectSearcher buscador = new ManagementObjectSearcher())
            {
                buscador.Query = new ObjectQuery(strQuery);
                using (ManagementObjectCollection resultados = buscador.Get())
                {
                    foreach (ManagementObject queryObj in resultados)
                    {
                        oEquipoInfo.Dominio = queryObj["Domain"].ToString();
                        oEquipoInfo.Usuario = queryObj["UserName"].ToString();
                    }
                }
            }

        }

        /// <summary>
        /// Obtener IPv4 address from a Hostname
        /// </summary>
        /// <param name="mStrHost"></param>
        /// <returns></returns>
        private string GetIPAddress(string mStrHost)
        {
            // Resetting first means a host with no IPv4 address returns an empty string rather
            // than the previous call's result.
            IPValida = "";
            // The list order decides the result: the first IPv4 entry is returned, and any IPv6
            // entries before it are skipped.
            foreach (IPAddress IPA in Dns.GetHostEntry(mStrHost).AddressList)
            {
                if (IPA.AddressFamily == AddressFamily.InterNetwork)
                {
                    IPValida = IPA.ToString();
                    break;
                }
            }

            return IPValida;
        }

        /// <summary>
        /// Obtener datos de las tarjetas de red
        /// </summary> 
        private void ObtenerRed(ref EquipoInfo oEquipoInfo)
        {
            // IPEnabled = 1 limits the query to adapters with IP bound; each such adapter becomes
            // one TarjetaRed.
            ManagementObjectSearcher objMOS = new ManagementObjectSearcher(new SelectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 1"));

            foreach (ManagementObject objMO in objMOS.Get())
            {
                // DefaultIPGateway is an array that may be null; only its first entry is kept, and
                // null is passed when there is none.
                string[] strGateways = (string[])objMO.GetPropertyValue("DefaultIPGateway");
                TarjetaRed oTarjetaRed = new TarjetaRed(
                    Convert.ToString(objMO.GetPropertyValue("Description"))
                    , Convert.ToString(objMO.GetPropertyValue("MACAddress"))
                    , strGateways != null && strGateways.Length > 0 ? strGateways[0] : null
                    , Convert.ToString(objMO.GetPropertyValue("DHCPServer"))
                    , Convert.ToString(objMO.GetPropertyValue("WINSPrimaryServer"))
                    , Convert.ToString(objMO.GetPropertyValue("WINSSecondaryServer"))
                    );

                // Agregar DNS
                object objDNSServerSearchOrder = objMO.GetPropertyValue("DNSServerSearchOrder");

                // An adapter is added to TarjetasRed only when it reports DNS servers; adapters
                // without them are dropped along with their other data.
                if (objDNSServerSearchOrder != null)
                {
                    string[] strDNS = (string[])objDNSServerSearchOrder;
                    foreach (string strDNSValor in strDNS)
                    {
                        oTarjetaRed.DNS.Add(new DNS(strDNSValor));
                    }
                    oEquipoInfo.TarjetasRed.Add(oTarjetaRed);

                    // Destruir Objeto
                    oTarjetaRed = null;
                }
            }

            // Destruir ManagementObjectSearcher y ManagementObject
            objMOS.Dispose();
            objMOS = null;
        }

        private void ObtenerSoftware(ref EquipoInfo oEquipoInfo)
        {
            // A SelectQuery built from a bare class name selects all instances of that class, so
            // each product reported by Win32_Product adds one Software entry.
            ManagementObjectSearcher objMOS = new ManagementObjectSearcher(new SelectQuery("Win32_Product"));

            foreach (ManagementObject objMO in objMOS.Get())
            {
                // Convert.ToString turns a null Name or Version into an empty string instead of
                // throwing.
                oEquipoInfo.Software.Add(new Software(Convert.ToString(objMO.GetPropertyValue("Name"))
                    , Convert.ToString(objMO.GetPropertyValue("Version"))));
            }

            // Destruir ManagementObjectSearcher y ManagementObject
            objMOS.Dispose();
            objMOS = null;
        }
        /// <summary>
        /// Obtener los datos del Monitor
        /// </summary>
        private void ObtenerDatosMonitor(ref EquipoInfo oEquipoInfo)
        {
            // Walks HKLM\SYSTEM\CurrentControlSet\Enum\DISPLAY down to each monitor instance and
            // returns quietly as soon as a level is missing.
            try
            {
                Microsoft.Win32.RegistryKey system = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM");
                if (system == null)
                    return;

                Microsoft.Win32.RegistryKey currentControlSet = system.OpenSubKey("CurrentControlSet");
                if (currentControlSet == null)
                    return;

                Microsoft.Win32.RegistryKey enumKey = currentControlSet.OpenSubKey("Enum");
                if (enumKey == null)
                    return;

                Microsoft.Win32.RegistryKey displayKey = enumKey.OpenSubKey("DISPLAY");
                if (displayKey == null)
                    return;

                string[] subKeyNamesDisplay = displayKey.GetSubKeyNames();
                foreach (string monitorKeyName in subKeyNamesDisplay)
                {
                    Microsoft.Win32.RegistryKey monitorKey = displayKey.OpenSubKey(monitorKeyName);
                    string[] subKeyNamesMonitor = monitorKey.GetSubKeyNames();
                    foreach (string instanceKeyName in subKeyNamesMonitor)
                    {
                        Microsoft.Win32.RegistryKey instanceKey = monitorKey.OpenSubKey(instanceKeyName);

                        // Iterating instances
                        string[] subKeyNamesInstance = instanceKey.GetSubKeyNames();

                        // The same Device Parameters EDID is read for every subkey name of an
                        // instance; the subkey name only decides which branch below runs.
                        foreach (string instanceSubKeyName in subKeyNamesInstance)
                        {
                            try
                            {
                                Microsoft.Win32.RegistryKey regDeviceParams = instanceKey.OpenSubKey("Device Parameters");
                                // A missing Device Parameters key or EDID value makes this cast or
                                // the loop below throw; the inner catch then drops that entry and
                                // the next one is tried.
                                byte[] edid = (byte[])regDeviceParams.GetValue("EDID");
                                string s = string.Empty;
                                // Each byte becomes the char with the same code, so string
                                // positions equal EDID byte offsets, which getValueFromEDID relies
                                // on for its Substring offsets.
                                foreach (byte b in edid)
                                {
                                    s += Convert.ToChar(b).ToString();
                                }

                                // SerialNumber and Description are four-character tags searched
                                // for inside the EDID blocks to pick which block to read.
                                string SerialNumber = string.Empty;
                                SerialNumber += "\0";
                                SerialNumber += "\0";
                                SerialNumber += "\0";
                                SerialNumber += "\xff";

                                string Description = string.Empty;
                                Description += "\0";
                                Description += "\0";
                                Description += "\0";
                                Description += "ü";

                                // An instance with a Control subkey replaces the whole list with
                                // its single monitor and ends the method, so monitors found
                                // earlier are discarded and later ones are never read.
                                if (instanceSubKeyName == "Control")
                                {
                                    oEquipoInfo.Monitores.Clear();
                                    oEquipoInfo.Monitores.Add(new Monitor(getValueFromEDID(s, Description), getValueFromEDID(s, SerialNumber)));
                                    return;
                                }
                                else
                                {
                                    Monitor o = new Monitor(getValueFromEDID(s, Description), getValueFromEDID(s, SerialNumber));
                                    // Other instances add their monitor unless the list already
                                    // contains one equal to it.
                                    if (!oEquipoInfo.Monitores.Contains(o))
                                        oEquipoInfo.Monitores.Add(o);
                                }

                            }
                            catch (Exception)
                            {
                                // Error Monitores
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside a single instance, such as a null monitor key, are logged and
                // stop the walk, keeping the monitors already added.
                LoggerClientFacade.Funciones.GuardarError(ex);
            }
        }

        /// <summary>
        /// Obtener un valor de los descriptores del EDID
        /// </summary>
        /// <param name="strEDID"></param>
        /// <param name="strTag"></param>
        /// <returns></returns>
        private string getValueFromEDID(string strEDID, string strTag)
        {
            // Reference http://en.wikipedia.org/wiki/EDID
            // EDID Monitor info starts at: KEY: HKEY_LOCAL_MACHINE\SYSTEM\ControlSet[00X]\Enum\DISPLAY\[Monitor_Code]\[Instance_Code]\Device Parameters Value: EDID

            List<string> lstDetalleEDID = new List<string>();

            // BYTES
            // 54 - 72
            lstDetalleEDID.Add(strEDID.Substring(54, 18));

            // 72 - 90
            lstDetalleEDID.Add(strEDID.Substring(72, 18));

            // 90 - 108
            lstDetalleEDID.Add(strEDID.Substring(90, 18));

            // 108 - 126
            lstDetalleEDID.Add(strEDID.Substring(108, 18));

            // Four 18-character blocks starting at offsets 54, 72, 90 and 108 are taken above.
            // strEDID must therefore be at least 126 characters, or Substring throws, which the
            // caller's inner catch absorbs.
            string strRet = string.Empty;

            // Every block is checked, so when more than one contains the tag the last match wins;
            // with no match the result stays empty.
            foreach (string detalleEDID in lstDetalleEDID)
            {
                if (detalleEDID.IndexOf(strTag) != -1)
                {
                    // The value is the last 13 characters of the matching block, trimmed. For
                    // example, a tail of "Screen 1" followed by a newline and four spaces becomes
                    // "Screen 1", since Trim removes the newline along with the spaces.
                    strRet = detalleEDID.Substring(detalleEDID.Length - 13);
                    strRet = strRet.Trim();

                    // The newline cut applies only when text follows the newline, because a
                    // trailing newline is already gone after Trim.
                    if (strRet.IndexOf('\n') > 0)
                    {
                        strRet = strRet.Substring(0, strRet.IndexOf('\n') - 1).Trim();
                    }
                    else
                    {
                        strRet = strRet.Trim();
                    }
                }
            }

            return strRet;
        }

        /// <summary>
        /// Obtener los datos WMI
        /// </summary>
        private void ObtenerDatosWMI(ref EquipoInfo oEquipoInfo)
        {
            try
            {
                // The classes and properties read here come from the list EquipoBO returns rather
                // than being fixed in code.
                List<WMIClase> oClases =  new EquipoBO().ObtnerWMIClases();
                WMIData oWMIData = null;

                foreach(WMIClase oClase in oClases)
                {
                    oWMIData = new WMIData();
                    // ID del WMI Class
                    oWMIData.WMIClaseId = oClase.WMIClaseId;
                    // Valor de la instrucción WMI
                    oWMIData.WMIValor = ObtenerValorWMI(oClase.WMIClass, oClase.WMIProperty);
                    // One WMIData is added per listed class, even when the query yields an empty
                    // value.
                    oEquipoInfo.WMIDatos.Add(oWMIData);

                    oWMIData = null;
                }
            }
            catch (Exception ex)
            {
                // ObtenerValorWMI catches its own errors, so this catch mainly receives failures
                // from fetching the list; they are logged and no entries are added.
                LoggerClientFacade.Funciones.GuardarError(ex);
            }
        }

        /// <summary>
        /// Returns the Property value of the last instance the query yields, or an empty string
        /// when there are none.
        /// </summary>
        private string ObtenerValorWMI(string Class, string Property)
        {
            string strReturn = string.Empty;
            // Ejecutar instrucción WMI
            try
            {
                // Class is appended straight into the query text; string.Format has no
                // placeholders here, so the text passes through unchanged.
                string strQuery = string.Format("SELECT * FROM " + Class);
                using (ManagementObjectSearcher buscador = new ManagementObjectSearcher())
                {
                    buscador.Query = new ObjectQuery(strQuery);
                    using (ManagementObjectCollection resultados = buscador.Get())
                    {
                        foreach (ManagementObject queryObj in resultados)
                        {
                            // A null value makes ToString throw; the error is logged, and the
                            // value from an earlier instance, or the empty string, is returned.
                            strReturn = queryObj.GetPropertyValue(Property).ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LoggerClientFacade.Funciones.GuardarError(ex);
            }
            return strReturn;
        }
        
        #endregion
    }
}
