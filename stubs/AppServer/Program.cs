// Stand-in for the application server: not a rebuild of it, just a host of the project's own
// IKNmPausoWCF contract whose every answer is computed from the call and the session.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using KNmPausoBD.ServiceReference;

namespace AppServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class AppServerService : IKNmPausoWCF
    {
        static readonly Dictionary<string, List<object>> packets = new Dictionary<string, List<object>>();
        string user, company, program;

        public static ServiceHost Start(int port)
        {
            ServiceHost host = new ServiceHost(typeof(AppServerService));
            host.AddServiceEndpoint(typeof(IKNmPausoWCF), new NetTcpBinding(SecurityMode.None), "net.tcp://localhost:" + port + "/IKNmPausoWCF");
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Application server stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        static string First(object[] items) => items != null && items.Length > 0 ? Convert.ToString(items[0]) : "";

        void LoggedIn()
        {
            if (user == null) throw new FaultException("La sesion no ha iniciado: llame primero a ProgramLogin");
        }

        void Keep(string name, object packet)
        {
            LoggedIn();
            lock (packets)
            {
                if (!packets.ContainsKey(name)) packets[name] = new List<object>();
                packets[name].Add(packet);
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            pDataOUT = new object[0];
            pStError = "";
            if (First(pDataIN) == "")
            {
                pStError = "Falta el usuario";
                return 1;
            }
            user = First(pDataIN);
            pDataOUT = new object[] { user };
            return 0;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Keep(ProviderName, Delta);
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            LoggedIn();
            lock (packets)
            {
                List<object> kept;
                RecsOut = packets.TryGetValue(ProviderName, out kept) ? kept.Count : 0;
                return RecsOut > 0 ? kept[RecsOut - 1] : null;
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData) => Keep(ProviderName, CommandText);

        public object AS_GetProviderNames()
        {
            LoggedIn();
            lock (packets) return string.Join(";", packets.Keys);
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            LoggedIn();
            return ProviderName + ":" + Data.Length + ":" + string.Join(",", Data);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            LoggedIn();
            return ProviderName + ":params:" + OwnerData;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            LoggedIn();
            return ProviderName + ":" + RequestType + ":" + Row;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            LoggedIn();
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            LoggedIn();
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            LoggedIn();
            program = pStCodProg;
            Console.WriteLine("Salidas actualizadas del programa " + program + " por " + user);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            LoggedIn();
            pDataOUT = pArrPrograma.Select(code => (object)(pStParams + "/" + user + "/" + code)).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            LoggedIn();
            return pDataIN.Sum(item => Convert.ToString(item).Length);
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            LoggedIn();
            company = First(pDataIN);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            LoggedIn();
            pDataOUT = new object[0];
            pStError = "";
            if (First(pDataIN) == "")
            {
                pStError = "Falta la sentencia SQL";
                return 1;
            }
            pDataOUT = new object[] { First(pDataIN), user, company };
            return 0;
        }
    }
}
