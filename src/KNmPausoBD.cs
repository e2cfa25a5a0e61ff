using System;
using System.Runtime.InteropServices;
using System.Security;
using Midas;
using KNmPausoBD.ServiceReference;
using KactusDiscovery;

namespace KNmPausoBD
{
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("70509C15-6819-4754-A4A5-2084272E1E81"), ProgId("KNmPausoBD.KNmPauso")]
    [ComVisible(true)]
    public class KNmPauso : IKNmPauso, IAppServer, IDisposable
    {
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object result;
            try
            {
                result = this.com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (result == null)
                {
                    result = DBNull.Value;
                }
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                result = this.com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (result == null)
                {
                    result = DBNull.Value;
                }
                return result;
            }
            catch (TimeoutException ex)
            {
                this.InicializaServer();
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            if (CommandText == null)
            {
                CommandText = "";
            }
            if (Params is DBNull)
            {
                Params = "";
            }
            object[] arrParams;
            if (Params is object[] && !(Params is DBNull))
            {
                arrParams = (object[])Params;
            }
            else
            {
                arrParams = new object[]
                {
                    Params
                };
            }
            object result;
            try
            {
                result = this.com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref arrParams, ref OwnerData);
                Params = "";
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                result = this.com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref arrParams, ref OwnerData);
                Params = "";
                return result;
            }
            catch (TimeoutException)
            {
                this.InicializaServer();
                result = this.com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref arrParams, ref OwnerData);
                Params = "";
                return result;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] arrData;
            if (!(Data is DBNull))
            {
                arrData = (object[])Data;
            }
            else
            {
                arrData = new object[]
                {
                    ""
                };
            }
            object result;
            try
            {
                result = this.com.AS_DataRequest(ProviderName, arrData);
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                result = this.com.AS_DataRequest(ProviderName, arrData);
                return result;
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetProviderNames()
        {
            object result;
            try
            {
                result = this.com.AS_GetProviderNames();
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                result = this.com.AS_GetProviderNames();
                return result;
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            object result;
            try
            {
                result = this.com.AS_GetParams(ProviderName, ref OwnerData);
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                result = this.com.AS_GetParams(ProviderName, ref OwnerData);
                return result;
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            object result;
            try
            {
                result = this.com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                result = this.com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
                return result;
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                this.com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public void Set_Appserver(string host, string port)
        {
            this.g_host = host;
            this.g_port = port;
            ServiceWrapper<IKNmPausoWCF> serviceWrapper = new ServiceWrapper<IKNmPausoWCF>(host, port);
            if (this.com != null)
            {
                ((global::System.ServiceModel.IClientChannel)this.com).Abort();
            }
            this.com = serviceWrapper.Channel;
        }

        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            int result;
            try
            {
                this.g_data_in = p_data_in;
                object[] arrDataIN = (object[])p_data_in;
                object[] arrDataOUT;
                result = this.com.ProgramLogin(arrDataIN, out arrDataOUT, out p_txtError);
                p_data_out = arrDataOUT;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                result = 1;
            }
            catch (TimeoutException ex)
            {
                p_data_out = 0;
                p_txtError = ex.Message;
                result = 1;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.Message);
            }
            return result;
        }

        private void InicializaServer()
        {
            this.Set_Appserver(this.g_host, this.g_port);
            if (this.ProgramLogin(this.g_data_in, out this.g_data_out, out this.g_Txterror) == 1)
            {
                throw new COMException(this.g_Txterror);
            }
        }

        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] arrDataIN;
            if (pDataIN is DBNull)
            {
                arrDataIN = new object[]
                {
                    ""
                };
            }
            else
            {
                arrDataIN = (object[])pDataIN;
            }
            int result;
            try
            {
                object[] arrDataOUT;
                result = this.com.Generic(arrDataIN, out arrDataOUT);
                pDataOUT = arrDataOUT;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
            return result;
        }

        public global::System.DateTime BuscarFechaServidor()
        {
            global::System.DateTime result;
            try
            {
                result = this.com.BuscarFechaServidor();
                return result;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                this.com.ActualizarSalidas(pStCodProg);
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                object[] arrPrograma = (object[])pArrPrograma;
                object[] arrDataOUT;
                this.com.BuscarPathProgramaArreglo(arrPrograma, pStParams, pStTipUsua, pStCodUsua, out arrDataOUT);
                pDataOUT = arrDataOUT;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int GenerarRMT(object pDataIN)
        {
            int result;
            try
            {
                object[] arrDataIN = (object[])pDataIN;
                result = this.com.GenerarRMT(arrDataIN);
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
            return result;
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] arrDataIN = (object[])pDataIN;
                this.com.AsignaEmpresa(arrDataIN);
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            int result;
            try
            {
                object[] arrDataIN = (object[])pDataIN;
                object[] arrDataOUT;
                result = this.com.EjecutarSQL(arrDataIN, out arrDataOUT, out pStError);
                pDataOUT = arrDataOUT;
            }
            catch (global::System.ServiceModel.FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (global::System.ServiceModel.CommunicationException)
            {
                this.InicializaServer();
                object[] arrDataIN = (object[])pDataIN;
                object[] arrDataOUT;
                result = this.com.EjecutarSQL(arrDataIN, out arrDataOUT, out pStError);
                pDataOUT = arrDataOUT;
            }
            catch (TimeoutException ex)
            {
                this.InicializaServer();
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
            return result;
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        public void Dispose()
        {
            if (this.com != null)
            {
                global::System.ServiceModel.IClientChannel channel = (global::System.ServiceModel.IClientChannel)this.com;
                if (channel.State == global::System.ServiceModel.CommunicationState.Faulted)
                {
                    channel.Abort();
                }
                else
                {
                    channel.Close();
                }
            }
        }

        private IKNmPausoWCF com;

        private object g_data_in;

        private object g_data_out;

        private string g_Txterror;

        private string g_host;

        private string g_port;

        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
    }
}
namespace KNmPausoBD.ServiceReference
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://kactus", ConfigurationName = "ServiceReference.IKNmPausoWCF", SessionMode = System.ServiceModel.SessionMode.Required)]
    public interface IKNmPausoWCF
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_ApplyUpdates", ReplyAction = "http://kactus/IKNmPausoWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_GetRecords", ReplyAction = "http://kactus/IKNmPausoWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_DataRequest", ReplyAction = "http://kactus/IKNmPausoWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_GetProviderNames", ReplyAction = "http://kactus/IKNmPausoWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_GetParams", ReplyAction = "http://kactus/IKNmPausoWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_RowRequest", ReplyAction = "http://kactus/IKNmPausoWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AS_Execute", ReplyAction = "http://kactus/IKNmPausoWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/ProgramLogin", ReplyAction = "http://kactus/IKNmPausoWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/Generic", ReplyAction = "http://kactus/IKNmPausoWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/BuscarFechaServidor", ReplyAction = "http://kactus/IKNmPausoWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/ActualizarSalidas", ReplyAction = "http://kactus/IKNmPausoWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/BuscarPathProgramaArreglo", ReplyAction = "http://kactus/IKNmPausoWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/GenerarRMT", ReplyAction = "http://kactus/IKNmPausoWCF/GenerarRMTResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/AsignaEmpresa", ReplyAction = "http://kactus/IKNmPausoWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);

        [System.ServiceModel.OperationContractAttribute(Action = "http://kactus/IKNmPausoWCF/EjecutarSQL", ReplyAction = "http://kactus/IKNmPausoWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
    }
}
