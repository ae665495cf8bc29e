using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using SettlementService;
using Xunit;

namespace ComBridge.Tests
{
    /// <summary>
    /// Each test calls SettlementComFacade as a COM client does, against the stand-in settlement
    /// server opened in-process on a free loopback port.
    /// </summary>
    public class SettlementComFacadeTests : IDisposable
    {
        /// <summary>
        /// Only the end of the exception message is checked against this text, in the test where
        /// the facade meets a lost session and does not reconnect.
        /// </summary>
        const string Inactividad = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        readonly int puerto;
        /// <summary>
        /// Not readonly because Soltar and the stopped-server test replace the host with a new one
        /// on the same port.
        /// </summary>
        ServiceHost host;
        readonly SettlementComFacade facade = new SettlementComFacade();

        public SettlementComFacadeTests()
        {
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            host = StandInSettlementService.Abrir(puerto);
        }

        public void Dispose()
        {
            // The facade is disposed while the host is still open. host may no longer be the
            // constructor's instance if a test reopened it.
            facade.Dispose();
            host.Close();
        }

        void Conectar()
        {
            facade.Set_Appserver("127.0.0.1", puerto.ToString());
            Object salida;
            string error;
            // Logs in as "ana". That name then shows up in the replies checked later, such as
            // "dspana" and the first element of Generic's output.
            Assert.Equal(0, facade.ProgramLogin(new Object[] { "ana", "clave" }, out salida, out error));
        }

        void Soltar()
        {
            host.Close();
            host = StandInSettlementService.Abrir(puerto);
        }

        [Fact]
        public void Dispose_CierraElCanal()
        {
            // A facade that never connected must be able to be disposed without throwing.
            new SettlementComFacade().Dispose();
            Conectar();
            facade.Dispose();
            Object salida;
            // After Dispose, the facade is expected to report the closed channel as a COMException
            // that names ObjectDisposedException, rather than reconnecting.
            COMException ex = Assert.Throws<COMException>(() => facade.Generic(new Object[] { 1 }, out salida));
            Assert.Contains("ObjectDisposedException", ex.Message);
        }

        [Fact]
        public void ProgramLogin_AceptaYRechaza()
        {
            facade.Set_Appserver("127.0.0.1", puerto.ToString());
            Object salida;
            string error;
            // An empty user gets 1 and "Falta el usuario" and no login is stored, so the next call
            // with "ana" succeeds on the same session.
            Assert.Equal(1, facade.ProgramLogin(new Object[] { "", "clave" }, out salida, out error));
            Assert.Equal("Falta el usuario", error);
            Assert.Equal(0, facade.ProgramLogin(new Object[] { "ana", "clave" }, out salida, out error));
            Assert.Equal("", error);
            Assert.Equal("ana", ((Object[])salida)[0]);
            Assert.IsType<DateTime>(((Object[])salida)[1]);
        }

        [Fact]
        public void LeeDatosDelProveedor()
        {
            Conectar();
            Assert.Equal("dspana", facade.AS_GetProviderNames());
            Object owner = "x";
            Assert.Equal("dspCli|", facade.AS_GetParams("dspCli", ref owner));
            Assert.Equal("ana", owner);
            Object parametros = new Object[] { 1, "b" };
            int recs;
            Assert.Equal("dspCli|SELECT|[1,'b']", facade.AS_GetRecords("dspCli", 10, out recs, 0, "SELECT", ref parametros, ref owner));
            Assert.Equal(10, recs);
            Assert.Equal("dspCli|[2]", facade.AS_DataRequest("dspCli", new Object[] { 2 }));
            Assert.Equal("dspCli|'fila'|3", facade.AS_RowRequest("dspCli", "fila", 3, ref owner));
        }

        [Fact]
        public void EscribeDatosDelProveedor()
        {
            Conectar();
            Object owner = "x";
            int errores;
            Assert.Equal(DBNull.Value, facade.AS_ApplyUpdates("dspCli", "delta", 0, out errores, ref owner));
            Assert.Equal(0, errores);
            Object parametros = 7;
            // AS_Execute writes its result back through Params, so the scalar 7 is replaced by the
            // string "dspCli|DELETE|7".
            facade.AS_Execute("dspCli", "DELETE", ref parametros, ref owner);
            Assert.Equal("dspCli|DELETE|7", parametros);
        }

        [Fact]
        public void Generic_DevuelveLaRespuesta()
        {
            Conectar();
            Object salida;
            // Generic returns the input's length, 2, and its output is the session's user followed
            // by the input.
            Assert.Equal(2, facade.Generic(new Object[] { "a", 5 }, out salida));
            Assert.Equal(new Object[] { "ana", "a", 5 }, salida);
        }

        [Fact]
        public void BuscarFechaServidor_DevuelveLaFecha()
        {
            Conectar();
            // The window is one minute either side because the server and the test read the clock
            // at different moments.
            Assert.InRange(facade.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void SalidasYPathProgramas()
        {
            Conectar();
            facade.ActualizarSalidas("P01");
            Assert.Equal("Falta el codigo de programa", Assert.Throws<COMException>(() => facade.ActualizarSalidas("")).Message);
            Object salida;
            // Each program becomes "/" + user type + "/" + user code + "/" + program + " " +
            // params, for example "/ADM/ana/P01 -x".
            facade.BuscarPathProgramaArreglo(new Object[] { "P01", "P02" }, "-x", "ADM", "ana", out salida);
            Assert.Equal(new Object[] { "/ADM/ana/P01 -x", "/ADM/ana/P02 -x" }, salida);
        }

        [Fact]
        public void AsignaEmpresaYGenerarRMT()
        {
            Conectar();
            // GenerarRMT fails until AsignaEmpresa stores a company in the session. After that it
            // returns the input's length, here 2.
            Assert.Equal("No hay empresa asignada", Assert.Throws<COMException>(() => facade.GenerarRMT(new Object[] { 1 })).Message);
            facade.AsignaEmpresa(new Object[] { "E1" });
            Assert.Equal(2, facade.GenerarRMT(new Object[] { 1, 2 }));
        }

        [Fact]
        public void EjecutarSQL_DevuelveLaSentencia()
        {
            Conectar();
            Object salida;
            string error;
            Assert.Equal(0, facade.EjecutarSQL(new Object[] { "SELECT 1" }, out salida, out error));
            Assert.Equal(new Object[] { "SELECT 1", "ana" }, salida);
            // An empty statement gets 1, an empty output array and the error text.
            Assert.Equal(1, facade.EjecutarSQL(new Object[] { "" }, out salida, out error));
            Assert.Equal("La sentencia SQL esta vacia", error);
        }

        [Fact]
        public void ProcesarYProgreso()
        {
            Conectar();
            Object salida;
            string error;
            // The process number comes from a counter shared by every session, so the test reads
            // it instead of expecting 1.
            int proceso = facade.Procesar(new Object[] { "liquidar" }, out salida, out error);
            Assert.Equal(proceso, ((Object[])salida)[0]);
            // Each Progreso call adds 50 to the progress, up to 100, so the first call reports 50.
            Assert.Equal(0, facade.Progreso(new Object[] { proceso }, out salida, out error));
            Assert.Equal(new Object[] { proceso, 50 }, salida);
            // Any number other than this session's process gets 1 and an error text that names
            // that number.
            Assert.Equal(1, facade.Progreso(new Object[] { proceso + 1 }, out salida, out error));
            Assert.Equal("No hay un proceso " + (proceso + 1) + " en esta sesion", error);
        }

        [Fact]
        public void ExecRemoteFunction_DevuelveLaRespuesta()
        {
            Conectar();
            Object salida;
            string error;
            Assert.Equal(0, facade.ExecRemoteFunction("Sumar", new Object[] { 1, 2 }, out salida, out error));
            // The input is written in brackets inside the call text, so Sumar with {1, 2} gives
            // "Sumar([1,2])".
            Assert.Equal(new Object[] { "Sumar([1,2])", "ana" }, salida);
        }

        [Fact]
        public void SesionPerdida_ReconectaONoSegunElMiembro()
        {
            Conectar();
            Soltar();
            Object salida;
            string error;
            // After the restart the new session has no login, yet the reply carries "ana". The
            // facade must therefore have called ProgramLogin again on a new session before
            // EjecutarSQL.
            Assert.Equal(0, facade.EjecutarSQL(new Object[] { "SELECT 2" }, out salida, out error));
            Assert.Equal(new Object[] { "SELECT 2", "ana" }, salida);
            Soltar();
            // After a second restart, Generic is expected to fail with the inactivity message
            // instead, so whether the facade reconnects depends on the member called.
            COMException ex = Assert.Throws<COMException>(() => facade.Generic(new Object[] { 1 }, out salida));
            Assert.EndsWith(Inactividad, ex.Message);
        }

        [Fact]
        public void ServidorCaido_ProgramLoginDevuelveElMensajeDelTransporte()
        {
            Conectar();
            host.Close();
            Object salida;
            string error;
            // With the host closed, ProgramLogin is expected to return 0 rather than throw, with 0
            // as its output and the transport's message in error.
            Assert.Equal(0, facade.ProgramLogin(new Object[] { "ana", "clave" }, out salida, out error));
            Assert.Equal(0, salida);
            Assert.NotEmpty(error);
            // The host is reopened on the same port before Dispose closes it.
            host = StandInSettlementService.Abrir(puerto);
        }

        [Fact]
        public void Errores_LleganComoCOMException()
        {
            // Before Set_Appserver there is no server to call, and the failure is still expected
            // as a COMException.
            Assert.Throws<COMException>(() => facade.BuscarFechaServidor());
            facade.Set_Appserver("127.0.0.1", puerto.ToString());
            COMException ex = Assert.Throws<COMException>(() => facade.BuscarFechaServidor());
            Assert.Equal("La sesion no tiene login: llame antes a ProgramLogin", ex.Message);
        }

        [Fact]
        public void NullYEscalares_SeConviertenEnArreglos()
        {
            Conectar();
            Object owner = "x";
            Object parametros = DBNull.Value;
            int recs;
            Assert.Equal("dspCli|SELECT|['']", facade.AS_GetRecords("dspCli", 1, out recs, 0, "SELECT", ref parametros, ref owner));
            Assert.Equal("", parametros);
            parametros = 5;
            // A scalar 5 is expected to arrive wrapped as [5]. The null CommandText leaves nothing
            // between the bars, because string concatenation treats null as empty.
            Assert.Equal("dspCli||[5]", facade.AS_GetRecords("dspCli", 1, out recs, 0, null, ref parametros, ref owner));
            Assert.Equal("", parametros);
            Assert.Equal("dspCli|['']", facade.AS_DataRequest("dspCli", DBNull.Value));
            Object salida;
            // DBNull.Value as Generic's input is expected to become a one-element array, so the
            // count is 1 and the output is "ana" followed by "".
            Assert.Equal(1, facade.Generic(DBNull.Value, out salida));
            Assert.Equal(new Object[] { "ana", "" }, salida);
        }
    }
}
