/*
 * Gives each test a fresh AppServer and KNmSimin, since xUnit builds a new instance of the class
 * for every test, and tears both down afterwards. Login opens a session as ana with company 07.
 * PayrollService puts the company and the program ahead of every echoed value, and the program
 * stays null until ActualizarSalidas sets it, so most expected arrays start with "07", null.
 */
using System;
using System.Runtime.InteropServices;
using KNmSiminBD;
using StubAppServer;
using Xunit;

namespace KNmSiminBD.Tests
{
    /// <summary>
    /// Drives KNmSimin as a COM caller does, against the stand-in application server on a free loopback port.
    /// </summary>
    public class KNmSiminTests : IDisposable
    {
        readonly AppServer server = new AppServer();
        readonly int port;
        readonly KNmSimin simin = new KNmSimin();

        public KNmSiminTests()
        {
            // Port 0 takes a free one. It is kept so DroppedSession can start a new listener on
            // the same port that simin already points at.
            port = server.Start(0);
            simin.Set_Appserver("127.0.0.1", port.ToString());
        }

        public void Dispose()
        {
            // This runs after every test, even after those that already disposed simin or stopped
            // the server, so a second Dispose or Stop must not throw here.
            simin.Dispose();
            server.Stop();
        }

        void Login()
        {
            // ProgramLogin stores the user in the server's session, and every other PayrollService
            // operation throws until it has, so each test logs in first.
            Assert.Equal(0, simin.ProgramLogin(new object[] { "ana", "secreto" }, out _, out _));
            simin.AsignaEmpresa(new object[] { "07" });
        }

        [Fact]
        public void ProgramLogin_AnswersTheUserOrTheErrorText()
        {
            Assert.Equal(0, simin.ProgramLogin(new object[] { "ana", "secreto" }, out object datos, out string error));
            Assert.Equal("ana", ((object[])datos)[0]);
            Assert.Equal("", error);

            // An empty password fails the server's IsNullOrEmpty check: result 1 and the error
            // text, with no user stored.
            Assert.Equal(1, simin.ProgramLogin(new object[] { "ana", "" }, out _, out error));
            Assert.Equal("Usuario o clave invalidos", error);
        }

        [Fact]
        public void Generic()
        {
            Login();
            Assert.Equal(2, simin.Generic(new object[] { "a", 5 }, out object datos));
            Assert.Equal(new object[] { "07", null, "a", 5 }, (object[])datos);
        }

        [Fact]
        public void BuscarFechaServidor()
        {
            Login();
            // The date comes from the server's clock on this same machine, and a minute each way
            // covers the round trip.
            Assert.InRange(simin.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ActualizarSalidas()
        {
            Login();
            // ActualizarSalidas returns nothing, so the program it sets is read back as the second
            // element of a Generic echo.
            simin.ActualizarSalidas("NOM001");
            simin.Generic(new object[0], out object datos);
            Assert.Equal("NOM001", ((object[])datos)[1]);
        }

        [Fact]
        public void BuscarPathProgramaArreglo()
        {
            Login();
            simin.BuscarPathProgramaArreglo(new object[] { "NOM001" }, "x=1", "ADM", "ana", out object datos);
            // Each program becomes company/user type/user code/program?params, so "NOM001" gives
            // "07/ADM/ana/NOM001?x=1".
            Assert.Equal(new object[] { "07/ADM/ana/NOM001?x=1" }, (object[])datos);
        }

        [Fact]
        public void GenerarRMT()
        {
            Login();
            Assert.Equal(3, simin.GenerarRMT(new object[] { 1, 2, 3 }));
        }

        [Fact]
        public void AsignaEmpresa()
        {
            Login();
            simin.AsignaEmpresa(new object[] { "12" });
            simin.Generic(new object[0], out object datos);
            Assert.Equal("12", ((object[])datos)[0]);
        }

        [Fact]
        public void EjecutarSQL()
        {
            Login();
            Assert.Equal(0, simin.EjecutarSQL(new object[] { "SELECT 1" }, out object datos, out string error));
            Assert.Equal(new object[] { "07", null, "SELECT 1" }, (object[])datos);
            Assert.Equal("", error);
        }

        [Fact]
        public void ProcesarIndem()
        {
            Login();
            // ProcesarIndem goes through ExecRemoteFunction with its own name placed ahead of the
            // inputs, and the result is the input count, 1.
            Assert.Equal(1, simin.ProcesarIndem(new object[] { 9 }, out object datos, out _));
            Assert.Equal(new object[] { "07", null, "ProcesarIndem", 9 }, (object[])datos);
        }

        [Fact]
        public void Progreso()
        {
            Login();
            Assert.Equal(1, simin.Progreso(new object[] { 9 }, out object datos, out _));
            Assert.Equal(new object[] { "07", null, "Progreso", 9 }, (object[])datos);
        }

        [Fact]
        public void ProcesarWebInd()
        {
            Login();
            Assert.Equal(1, simin.ProcesarWebInd(new object[] { 9 }, out object datos, out _));
            Assert.Equal(new object[] { "07", null, "ProcesarWebInd", 9 }, (object[])datos);
        }

        [Fact]
        public void ExecRemoteFunction()
        {
            Login();
            Assert.Equal(1, simin.ExecRemoteFunction("Liquidar", new object[] { 9 }, out object datos, out _));
            Assert.Equal(new object[] { "07", null, "Liquidar", 9 }, (object[])datos);
        }

        [Fact]
        public void AS_ApplyUpdates_PassesANullResultOnAsDBNull()
        {
            Login();
            object owner = null;
            // The server operation returns null, and KNmSimin hands that to the caller as
            // DBNull.Value. OwnerData comes back through ref holding the provider and the delta.
            Assert.Equal(DBNull.Value, simin.AS_ApplyUpdates("dspNomina", "delta", 0, out int errores, ref owner));
            Assert.Equal(0, errores);
            Assert.Equal(new object[] { "07", null, "dspNomina", "delta" }, (object[])owner);
        }

        [Fact]
        public void AS_GetRecords()
        {
            Login();
            object parametros = new object[] { 4 }, owner = null;
            // RecsOut is the length of Params, so one parameter gives 1. The stub does not use
            // Count or Options.
            object datos = simin.AS_GetRecords("dspNomina", -1, out int registros, 0, "SELECT 1", ref parametros, ref owner);
            Assert.Equal(new object[] { "07", null, "dspNomina", "SELECT 1", 4 }, (object[])datos);
            Assert.Equal(1, registros);
        }

        [Fact]
        public void AS_DataRequest()
        {
            Login();
            Assert.Equal(new object[] { "07", null, "dspNomina", "x" }, (object[])simin.AS_DataRequest("dspNomina", new object[] { "x" }));
        }

        [Fact]
        public void AS_GetProviderNames()
        {
            Login();
            simin.AS_DataRequest("dspNomina", new object[0]);
            simin.AS_DataRequest("dspEmpleados", new object[0]);
            Assert.Equal("dspNomina,dspEmpleados", simin.AS_GetProviderNames());
        }

        [Fact]
        public void AS_GetParams()
        {
            Login();
            object owner = "o";
            Assert.Equal(new object[] { "07", null, "dspNomina", "o" }, (object[])simin.AS_GetParams("dspNomina", ref owner));
        }

        [Fact]
        public void AS_RowRequest()
        {
            Login();
            object owner = null;
            Assert.Equal(new object[] { "07", null, "dspNomina", "fila", 2 }, (object[])simin.AS_RowRequest("dspNomina", "fila", 2, ref owner));
        }

        [Fact]
        public void AS_Execute()
        {
            Login();
            object parametros = "p", owner = null;
            simin.AS_Execute("dspNomina", "DELETE", ref parametros, ref owner);
            Assert.Equal(new object[] { "07", null, "dspNomina", "DELETE", "p" }, (object[])owner);
        }

        [Fact]
        public void Dispose_ClosesTheChannel()
        {
            Login();
            // After Dispose, the next call fails with a COMException whose message names
            // ObjectDisposedException, not with that exception itself.
            simin.Dispose();
            var ex = Assert.Throws<COMException>(() => simin.BuscarFechaServidor());
            Assert.Contains("ObjectDisposedException", ex.Message);
        }

        [Fact]
        public void DBNullInput_IsSentAsOneEmptyString()
        {
            Login();
            // A DBNull given where an array is expected reaches the server as an array holding one
            // empty string. A null CommandText arrives as an empty string, and the ref Params
            // comes back as that one-element array.
            simin.Generic(DBNull.Value, out object datos);
            Assert.Equal(new object[] { "07", null, "" }, (object[])datos);
            Assert.Equal(new object[] { "07", null, "dspNomina", "" }, (object[])simin.AS_DataRequest("dspNomina", DBNull.Value));

            object parametros = DBNull.Value, owner = null;
            datos = simin.AS_GetRecords("dspNomina", -1, out _, 0, null, ref parametros, ref owner);
            Assert.Equal(new object[] { "07", null, "dspNomina", "", "" }, (object[])datos);
            Assert.Equal(new object[] { "" }, (object[])parametros);
        }

        [Fact]
        public void ServerFault_ReachesTheCallerAsCOMExceptionWithItsText()
        {
            // There is no Login here, so the server's session check throws, and its message
            // reaches the caller unchanged as the COMException text.
            var ex = Assert.Throws<COMException>(() => simin.Generic(new object[0], out _));
            Assert.Equal("Sesion no iniciada: ingrese al sistema primero", ex.Message);
        }

        [Fact]
        public void DroppedSession_IsRenewedOnlyByTheMethodsThatRetry()
        {
            Login();
            // Restarting on the same port drops the TCP session. The next connection gets a fresh
            // PayrollService with no user or company.
            server.Stop();
            server.Start(port);

            var ex = Assert.Throws<COMException>(() => simin.Generic(new object[0], out _));
            Assert.EndsWith("El tiempo de inactividad ha sido superado, por favor ingrese nuevamente", ex.Message);

            // EjecutarSQL still succeeds, so it must have opened a new session and logged in
            // again. The company is not reassigned, though, so the echo starts with null, null.
            Assert.Equal(0, simin.EjecutarSQL(new object[] { "SELECT 1" }, out object datos, out _));
            Assert.Equal(new object[] { null, null, "SELECT 1" }, (object[])datos);
        }

        [Fact]
        public void NoServer_LoginReturnsZeroWithTheErrorAndDisposeDoesNotThrow()
        {
            server.Stop();
            // With no listener, the login gives result 0 and datos 0 and puts the failure in
            // error, so a caller has to check error as well as the result.
            Assert.Equal(0, simin.ProgramLogin(new object[] { "ana", "secreto" }, out object datos, out string error));
            Assert.Equal(0, datos);
            Assert.NotEmpty(error);
            simin.Dispose();
        }
    }
}
