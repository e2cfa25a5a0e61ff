// Does the COM caller's part: creates KNmPauso by its ProgId (its full type name; there is no COM here), connects, logs in and makes a few calls.
// Usage: Example.exe host port user company sql
using System;
using Midas;
using KNmPausoBD;

class Program
{
    static void Main(string[] args)
    {
        using (KNmPauso pauso = (KNmPauso)Activator.CreateInstance(Type.GetType("KNmPausoBD.KNmPauso, KNmPausoBD")))
        {
            pauso.Set_Appserver(args[0], args[1]);
            object data;
            string error;
            int login = pauso.ProgramLogin(new object[] { args[2] }, out data, out error);
            Console.WriteLine("ProgramLogin: " + login + " " + Show(data) + " " + error);
            pauso.AsignaEmpresa(new object[] { args[3] });
            Console.WriteLine("BuscarFechaServidor: " + pauso.BuscarFechaServidor());
            int sql = pauso.EjecutarSQL(new object[] { args[4] }, out data, out error);
            Console.WriteLine("EjecutarSQL: " + sql + " " + Show(data) + " " + error);
            IAppServer appServer = pauso;
            object owner = null, parameters = DBNull.Value;
            int errors, records;
            appServer.AS_ApplyUpdates("Clientes", "paquete de " + args[2], 0, out errors, ref owner);
            object packet = appServer.AS_GetRecords("Clientes", -1, out records, 0, null, ref parameters, ref owner);
            Console.WriteLine("AS_GetRecords: " + packet + " (" + records + " paquetes)");
        }
    }

    static string Show(object data) => data is object[] items ? "[" + string.Join(", ", items) + "]" : Convert.ToString(data);
}
