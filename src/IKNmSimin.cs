/*
 * Declares the COM-visible contract that the payroll client class offers to COM callers: a
 * server-address setter, a login, and calls that pass loosely typed object arrays to the remote
 * service and return an int status with output data and error text.
 */
using System;
using System.Runtime.InteropServices;

namespace KNmSiminBD
{
    [ComVisible(true)]
    [Guid("007974F9-E780-44FB-9AC6-72E1FE61C2C5")]
    public interface IKNmSimin
    {
        //Conexiones Al Servidor
        void Set_Appserver(string valueA, string valueB);
        //Conexiones Generales
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);

        int ProcesarIndem(object pDataIn, out object pDataOut, out string pStError);
        int Progreso(object pDataIn, out object pDataOut, out string pStError);
        int ProcesarWebInd(object pDataIn, out object pDataOut, out string pStError);
        /// <summary>
        /// Takes the remote function's name as a string alongside the same object-array input and
        /// outputs.
        /// </summary>
        int ExecRemoteFunction(string FunctionName, object pDataIn, out object pDataOut, out string pStError);
    }
}
