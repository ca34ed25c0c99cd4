/*
 * Names two-character string codes as constants, each value distinct from the others. The struct
 * has no instance data, so the codes are read through the type name and compared as ordinary
 * strings.
 */
namespace LoggerUpdaterBE
{
    public struct TipoPaso
    {
       /// <summary>
       /// Being const, each value is copied into the assemblies that use it at build time, so
       /// changing a code here takes effect only after those assemblies are rebuilt.
       /// </summary>
       public   const string Ejecutar= "EE";
       public const string CopiarArchivo= "XF";
       public const string CopiarDirectorio= "XD";
       public const string TerminarProceso= "KK";
       public const string IniciarServicio= "IS";
       public const string DetenerServicio= "DS";
       public const string CrearRegistry= "CR";
       public const string EliminarRegistry= "ER";
       public const string EliminarArchivo= "EA";     
       public const string EliminarDirectorio= "ED"; 
       public const string CrearArchivo= "CA"; 
       public const string CrearDirectorio= "CD";
       public const string EliminacionDirectorioBucle= "EB";
       public const string CreacionDirectorioBucle= "CB";
       public const string CopiarArchivoBucle= "XB";
       public const string EliminacionArchivoBucle= "FD";
       public const string CreacionArchivoBucle = "FC";
        public const string CrearRegistryUsuarios = "RU";
        public const string EliminarRegistryUsuarios = "EU";



    }
}
