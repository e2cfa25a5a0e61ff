/*
 * Declares the COM-visible contract whose methods the implementing class forwards to a remote
 * service, mostly casting their object arguments to object arrays first.
 */
using System;
using System.Runtime.InteropServices;

namespace KNmPausoBD
{
    [ComVisible(true), Guid("B8C346FE-B532-4866-A34C-EE815494E834")]
    public interface IKNmPauso
    {
        /// <summary>
        /// Must be called before any other method, because it opens the channel that the others
        /// use.
        /// </summary>
        void Set_Appserver(string host, string port);
        /// <summary>
        /// Returns 1 with the error text if the connection drops or times out; its input is kept
        /// and replayed to log in again whenever the channel is rebuilt.
        /// </summary>
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
    }
}
