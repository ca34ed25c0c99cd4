/*
 * Tests the updater and smile-survey business objects against the data that Entorno.Preparar sets
 * up in the constructor. xUnit builds a new instance for each test, so that setup runs before
 * every test. The first test takes a task from pending, saves a step result and marks it finished.
 * The second test stores an answer, then stores a no-answer record, and reads both back.
 */
using System;
using DraveNix;
using LoggerClientFacade;
using LoggerUpdaterBE;
using Xunit;

namespace BackEnd.Tests
{
    public class ActualizadorYSonrisometroTests
    {
        public ActualizadorYSonrisometroTests()
        {
            Entorno.Preparar();
        }

        [Fact]
        public void Una_tarea_pendiente_guarda_sus_pasos_y_terminada_deja_de_estar_pendiente()
        {
            LoggerUpdaterBO bo = new LoggerUpdaterBO();
            Tarea tarea = Assert.Single(bo.ObtenerTareasPendientes("PC-VENTAS-01"));
            Assert.Equal("Actualizar LoggerPad", tarea.Nombre);

            Paso paso = bo.PasosListar(tarea)[0];
            paso.Resultado = "OK";
            bo.GuardarResultadoPaso(tarea, paso);
            Assert.Equal("OK", bo.PasosListar(tarea)[0].Resultado);

            // The test expects that setting any state other than pending, here F, and saving it
            // removes the task from the host's pending list.
            tarea.Estado = "F";
            bo.ActualizarEstadoTarea(tarea);
            Assert.Empty(bo.ObtenerTareasPendientes("PC-VENTAS-01"));
        }

        [Fact]
        public void Sonrisometro_guarda_la_respuesta_o_la_falta_de_ella_por_operador()
        {
            SonrisometroBO bo = new SonrisometroBO();
            SonrisometroBE respuesta = new SonrisometroBE { Fecha = DateTime.Today, Respuesta = "FELIZ", Hostname = "PC-VENTAS-01" };
            respuesta.Operador.OperadorId = 1;
            bo.Insertar(respuesta);

            SonrisometroBE consulta = new SonrisometroBE { Fecha = DateTime.Today };
            consulta.Operador.OperadorId = 1;
            Assert.Equal("FELIZ", bo.Obtener(consulta).Respuesta);

            // TRISTE is passed in, but the assertion below only checks that some record exists for
            // operator 6 today, not what its Respuesta holds.
            SonrisometroBE sinMarca = new SonrisometroBE { Fecha = DateTime.Today, Respuesta = "TRISTE" };
            sinMarca.Operador.OperadorId = 6;
            bo.InsertarNoMarca(sinMarca);
            consulta = new SonrisometroBE { Fecha = DateTime.Today };
            consulta.Operador.OperadorId = 6;
            Assert.NotNull(bo.Obtener(consulta));

            Assert.Equal("http://127.0.0.1:8731/Sonrisometro/", bo.ObtenerRuta());
        }
    }
}
