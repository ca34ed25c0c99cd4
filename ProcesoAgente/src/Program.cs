namespace ProcesoAgente
{
    static class Program
    {
        /// <summary>
        /// Collects this PC's data and inserts it in the server.
        /// </summary>
        static void Main()
        {
            new Proceso().Procesar();
        }
    }
}
