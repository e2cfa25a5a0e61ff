using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Midas;
using KNmPausoBD;
using Xunit;

/// <summary>
/// KNmPauso as its COM caller uses it, against the stand-in application server on a free localhost port.
/// </summary>
public class KNmPausoTests : IDisposable
{
    readonly int port;
    ServiceHost host;
    readonly KNmPauso pauso = new KNmPauso();
    readonly IAppServer appServer;
    readonly string provider = "Prov" + Guid.NewGuid().ToString("N");

    public KNmPausoTests()
    {
        // Binding to port 0 lets the operating system pick a free port. The listener is stopped at
        // once so that the service host can bind that port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        host = AppServer.AppServerService.Start(port);
        pauso.Set_Appserver("localhost", port.ToString());
        appServer = pauso;
    }

    public void Dispose() => host.Close();

    int Login(string user, out object dataOut, out string error) => pauso.ProgramLogin(new object[] { user }, out dataOut, out error);

    void Login(string user) => Assert.Equal(0, Login(user, out _, out _));

    void RestartHost()
    {
        // Closing the host ends the per-session service instance, so its user and company are
        // gone. The static packets dictionary survives the restart.
        host.Close();
        host = AppServer.AppServerService.Start(port);
    }

    [Fact]
    public void ProgramLogin_AnswersTheServersCodeAndData()
    {
        Assert.Equal(0, Login("ana", out object data, out string error));
        Assert.Equal(new object[] { "ana" }, data);
        Assert.Equal(1, Login("", out data, out error));
        Assert.Equal("Falta el usuario", error);
    }

    [Fact]
    public void ProgramLogin_WhenTheServerHasStopped_AnswersOneAndTheErrorText()
    {
        Login("ana");
        host.Close();
        // With the host closed, ProgramLogin is expected to answer 1 with the integer 0 as data
        // and some error text, not to throw.
        Assert.Equal(1, Login("ana", out object data, out string error));
        Assert.Equal(0, data);
        Assert.False(string.IsNullOrEmpty(error));
    }

    [Fact]
    public void Providers_KeepAppliedUpdatesAndCommandsAndAnswerThem()
    {
        Login("ana");
        object owner = null, parameters = DBNull.Value;
        Assert.Equal(DBNull.Value, appServer.AS_ApplyUpdates(provider, new byte[] { 1, 2 }, 0, out int errors, ref owner));
        Assert.Equal(0, errors);
        Assert.Equal(new byte[] { 1, 2 }, appServer.AS_GetRecords(provider, -1, out int records, 0, null, ref parameters, ref owner));
        Assert.Equal(1, records);
        // parameters goes in as DBNull.Value and is expected back as an empty string.
        Assert.Equal("", parameters);
        appServer.AS_Execute(provider, "delete from clientes", ref parameters, ref owner);
        // AS_Execute appends the command text to the same provider's list. The newest packet is
        // therefore the command and the count becomes 2.
        Assert.Equal("delete from clientes", appServer.AS_GetRecords(provider, -1, out records, 0, "", ref parameters, ref owner));
        Assert.Equal(2, records);
        Assert.Contains(provider, (string)appServer.AS_GetProviderNames());
    }

    [Fact]
    public void ProviderRequests_AnswerFromWhatTheyAreSent()
    {
        Login("ana");
        object owner = "dueno";
        // DBNull.Value as Data is expected to reach the server as a one-item array whose item
        // prints as empty, which gives "Clientes:1:".
        Assert.Equal("Clientes:1:", appServer.AS_DataRequest("Clientes", DBNull.Value));
        Assert.Equal("Clientes:params:dueno", appServer.AS_GetParams("Clientes", ref owner));
        Assert.Equal("Clientes:3:fila", appServer.AS_RowRequest("Clientes", "fila", 3, ref owner));
    }

    [Fact]
    public void ServerCalls_AnswerForTheLoggedInUserAndCompany()
    {
        Login("ana");
        Assert.Equal(1, pauso.Generic(DBNull.Value, out object data));
        Assert.Equal(new object[] { "" }, data);
        Assert.InRange(pauso.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        pauso.BuscarPathProgramaArreglo(new object[] { "NM001", "NM002" }, "rutas", "A", "ana", out data);
        Assert.Equal(new object[] { "rutas/ana/NM001", "rutas/ana/NM002" }, data);
        Assert.Equal(10, pauso.GenerarRMT(new object[] { "NM001", "12345" }));
        pauso.AsignaEmpresa(new object[] { "EMP01" });
        Assert.Equal(0, pauso.EjecutarSQL(new object[] { "select 1" }, out data, out string error));
        Assert.Equal(new object[] { "select 1", "ana", "EMP01" }, data);
        Assert.Equal(1, pauso.EjecutarSQL(new object[] { "" }, out data, out error));
        Assert.Equal("Falta la sentencia SQL", error);
    }

    [Fact]
    public void Failures_ReachTheCallerAsCOMExceptions()
    {
        COMException fault = Assert.Throws<COMException>(() => pauso.ActualizarSalidas("NM001"));
        Assert.StartsWith("La sesion no ha iniciado", fault.Message);
        Login("ana");
        pauso.ActualizarSalidas("NM001");
        // A string where an array is expected should fail with a message that begins with the
        // exception's type name.
        COMException other = Assert.Throws<COMException>(() => pauso.GenerarRMT("no es un arreglo"));
        Assert.StartsWith("System.InvalidCastException", other.Message);
    }

    [Fact]
    public void DroppedSession_IsLoggedInAgain_AndOnlyAReadIsRepeatedAfterATimeout()
    {
        Login("ana");
        RestartHost();
        // The first call after the restart is expected to throw. The next call succeeds as "ana"
        // but with a null company, so the expected login is repeated while AsignaEmpresa is not.
        Assert.Throws<COMException>(() => pauso.EjecutarSQL(new object[] { "select 1" }, out _, out _));
        Assert.Equal(0, pauso.EjecutarSQL(new object[] { "select 1" }, out object data, out _));
        Assert.Equal(new object[] { "select 1", "ana", null }, data);
        object owner = null, parameters = DBNull.Value;
        appServer.AS_ApplyUpdates(provider, "delta", 0, out _, ref owner);
        RestartHost();
        // A write after a restart is expected to throw rather than be repeated. Because Keep
        // checks the login before storing, the provider still holds only the first "delta", hence
        // records == 1.
        Assert.Throws<COMException>(() => appServer.AS_ApplyUpdates(provider, "delta", 0, out _, ref owner));
        RestartHost();
        Assert.Equal("delta", appServer.AS_GetRecords(provider, -1, out int records, 0, null, ref parameters, ref owner));
        Assert.Equal(1, records);
    }

    [Fact]
    public void DroppedSession_WithARefusedLoginOrWithoutRetry_EndsInCOMException()
    {
        Assert.Equal(1, Login("", out _, out _));
        RestartHost();
        // The earlier login used an empty user, so the repeated login after the drop is refused
        // and its error text becomes the message.
        COMException refused = Assert.Throws<COMException>(() => pauso.EjecutarSQL(new object[] { "select 1" }, out _, out _));
        Assert.Equal("Falta el usuario", refused.Message);
        Login("ana");
        RestartHost();
        COMException timeout = Assert.Throws<COMException>(() => appServer.AS_DataRequest("Clientes", DBNull.Value));
        // The expected message is the exception's type name joined directly to the text, with no
        // separator.
        Assert.Equal("System.TimeoutExceptionEl tiempo de inactividad ha sido superado, por favor ingrese nuevamente", timeout.Message);
    }

    [Fact]
    public void Dispose_ClosesTheChannel()
    {
        Login("ana");
        pauso.Dispose();
        COMException closed = Assert.Throws<COMException>(() => pauso.BuscarFechaServidor());
        // After Dispose, any call is expected to fail with a message starting with
        // ObjectDisposedException.
        Assert.StartsWith("System.ObjectDisposedException", closed.Message);
    }
}
