// Stand-in service object of the application server (see AppServer.cs), one per session: each answer is
// made from what came in and from the session's login, company and program.
using System;
using System.Collections.Generic;
using System.Linq;
using KNmSiminBD.ServiceReference;

namespace StubAppServer
{
    public class PayrollService : IPayrollService
    {
        string usuario;
        string empresa;
        string programa;
        readonly List<string> proveedores = new List<string>();

        /// <summary>
        /// Every operation but ProgramLogin needs a logged-in session; a provider named is kept for AS_GetProviderNames.
        /// </summary>
        void Sesion(string proveedor = null)
        {
            if (usuario == null)
                throw new InvalidOperationException("Sesion no iniciada: ingrese al sistema primero");
            if (proveedor != null && !proveedores.Contains(proveedor))
                proveedores.Add(proveedor);
        }

        object[] Respuesta(params object[] datos)
        {
            return new object[] { empresa, programa }.Concat(datos).ToArray();
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            string usuarioIN = pDataIN.Length > 0 ? pDataIN[0] as string : null;
            string clave = pDataIN.Length > 1 ? pDataIN[1] as string : null;
            if (string.IsNullOrEmpty(usuarioIN) || string.IsNullOrEmpty(clave))
            {
                pDataOUT = new object[0];
                pStError = "Usuario o clave invalidos";
                return 1;
            }
            usuario = usuarioIN;
            pDataOUT = new object[] { usuario, DateTime.Now };
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Sesion();
            pDataOUT = Respuesta(pDataIN);
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Sesion();
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Sesion();
            programa = pStCodProg;
            Console.WriteLine("Salida del programa " + programa + " de " + usuario);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Sesion();
            pDataOUT = pArrPrograma.Select(p => (object)(empresa + "/" + pStTipUsua + "/" + pStCodUsua + "/" + p + "?" + pStParams)).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Sesion();
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Sesion();
            empresa = Convert.ToString(pDataIN[0]);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Sesion();
            string sentencia = pDataIN.Length > 0 ? pDataIN[0] as string : null;
            if (string.IsNullOrWhiteSpace(sentencia))
            {
                pDataOUT = new object[0];
                pStError = "Sentencia SQL vacia";
                return -1;
            }
            pDataOUT = Respuesta(sentencia);
            pStError = "";
            return 0;
        }

        public int ProcesarIndem(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return ExecRemoteFunction("ProcesarIndem", pDataIn, out pDataOut, out pStError);
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return ExecRemoteFunction("Progreso", pDataIn, out pDataOut, out pStError);
        }

        public int ProcesarWebInd(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return ExecRemoteFunction("ProcesarWebInd", pDataIn, out pDataOut, out pStError);
        }

        public int ExecRemoteFunction(string FunctionName, object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            Sesion();
            pDataOut = Respuesta(new object[] { FunctionName }.Concat(pDataIn).ToArray());
            pStError = "";
            return pDataIn.Length;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Sesion(ProviderName);
            // Every change is applied: no errors and no result.
            ErrorCount = 0;
            OwnerData = Respuesta(ProviderName, Delta);
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Sesion(ProviderName);
            RecsOut = Params.Length;
            return Respuesta(new object[] { ProviderName, CommandText }.Concat(Params).ToArray());
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Sesion(ProviderName);
            return Respuesta(new object[] { ProviderName }.Concat(Data).ToArray());
        }

        public object AS_GetProviderNames()
        {
            Sesion();
            return string.Join(",", proveedores);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Sesion(ProviderName);
            return Respuesta(ProviderName, OwnerData);
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Sesion(ProviderName);
            return Respuesta(ProviderName, Row, RequestType);
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Sesion(ProviderName);
            OwnerData = Respuesta(ProviderName, CommandText, Params);
        }
    }
}
