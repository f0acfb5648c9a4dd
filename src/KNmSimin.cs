/*
 * Exposes a remote payroll service to COM clients. Calls arrive through IKNmSimin and IAppServer,
 * and each method casts its loosely typed arguments to object arrays, forwards them over one WCF
 * channel held in com, and turns WCF errors into COMException. Set_Appserver must run first to
 * build the channel, and ProgramLogin stores its input so InicializaServer can later rebuild the
 * channel and log in again. Several methods retry once after a communication failure, and some
 * also after a timeout; the rest report the failure with the inactivity text. Dispose closes or
 * aborts the channel depending on its state.
 */
using KactusDiscovery;
using KNmSiminBD.ServiceReference;
using Midas;
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;

namespace KNmSiminBD
{
    /// <summary>
    /// All state lives in instance fields: the channel, the last host and port, and the last login
    /// input and outputs, which every reconnect reuses.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("B3E41E7E-663D-4CBC-B518-073A8C14DF8B")]
    [ProgId("KNmSiminBD.KNmSimin")]
    public class KNmSimin : IKNmSimin, IAppServer, IDisposable  
    {
        #region Atributos Privados
        #endregion

        #region Metodos Privados
        #endregion

        #region Atributos Publicos
        /// <summary>
        /// Appended after the exception type name when a call fails on a timeout or communication
        /// error without a retry; it tells the user the inactivity time was exceeded and asks them
        /// to log in again.
        /// </summary>
        string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        #endregion

        #region Metodos Publicos

        public KNmSimin()
        {
           
        }  

        /// <summary>
        /// Rebuilds the channel from the stored host and port and replays the last login input. The
        /// contract requires a session, so a fresh channel has no login until this replay succeeds.
        /// A failed login throws COMException with the server's error text, and that exception
        /// leaves the calling method's catch block as it is.
        /// </summary>
        private void InicializaServer()
        {
            // Set_Appserver aborts the old channel before replacing it.
            Set_Appserver(g_host, g_port);

            //se ingresa al sistema
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1 || g_data_out is int)
            {
                // A return value of 1 is a failed login. ProgramLogin returns 0 with an output of 0
                // on a communication failure or timeout, which fails the login too.
                throw new COMException(g_Txterror);
            }
        }

        /// <summary>
        /// Keeps the server's host (valueA) and port (valueB) so InicializaServer can rebuild the
        /// channel after a failure.
        /// Every method below needs this call first, or com is null.
        /// </summary>
        public void Set_Appserver(string valueA, string valueB)
        {
            g_host = valueA;
            g_port = valueB;
            // The previous channel, often faulted, is aborted before it is replaced.
            if (com != null)
                ((IClientChannel)com).Abort();
            // Only the channel of the new wrapper is kept; the wrapper object itself is not stored
            // in any field.
            com = new ServiceWrapper<IPayrollService>(valueA, valueB).Channel;
        }  
        
        void OnChannelFaulted(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the channel gracefully when it is usable and aborts it when faulted, because
        /// Close on a faulted WCF channel throws instead of releasing it. Nothing happens when
        /// Set_Appserver was never called.
        /// </summary>
        public void Dispose()
        {
            if (com != null)
            {
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }
        } 
        #endregion

        #region Metodos De Comunicación
        
        //metodo que tiene la logica para las peticiones al servicio
        //localiza los metodos que enlazan usan los metodos de la interface
        
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object lResult;

            try
            {
                // A null result becomes DBNull.Value, so the COM caller receives a database null
                // rather than an empty reference.
                lResult = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (lResult == null)
                    return DBNull.Value;
                else
                    return lResult;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                // FaultException derives from CommunicationException, so this clause has to stay
                // ahead of the retry clause; server-side faults are reported, not retried.
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                // Reconnects and retries once. An exception thrown here or by the repeated call
                // propagates as it is, because sibling catch clauses do not handle exceptions
                // raised inside a catch block, so it is not wrapped in COMException.
                InicializaServer();
                lResult = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (lResult == null)
                    return DBNull.Value;
                else
                    return lResult;
            }
            catch (TimeoutException)
            {
                // Unlike most methods, a timeout here also triggers a reconnect and one retry,
                // with the same null-to-DBNull mapping.
                InicializaServer();
                lResult = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (lResult == null)
                    return DBNull.Value;
                else
                    return lResult;
            }
            catch (Exception Ex)
            {
                // Any other exception reaches COM as its full type name joined directly to its
                // message, with no separator.
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, String CommandText, ref object Params, ref object OwnerData)
        {
            // Null command text and DBNull parameters are normalized before the call, because the
            // service takes a string and an object array.
            if (CommandText == null)
                CommandText = "";
            if (Params is DBNull)
                Params = "";

            // Params must reach the service as an array. An existing array is passed as is, and
            // anything else is wrapped as its only element: Params = 5 gives p = {5}, and DBNull,
            // already turned into "", gives p = {""}. After the call the caller gets an array back
            // even if it passed a scalar.
            object[] p;
            if (Params is object[] && !(Params is DBNull))
            {
                p = (object[])Params;
            }
            else
            {
                p = new object[1];
                p[0] = Params;
            }
            object result;
            try
            {
                result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref p, ref OwnerData);
                // Values returned through the ref array reach the caller.
                Params = p;
                return result;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                // The retry sends the same p and, like the first attempt, copies it back into
                // Params only after the call returns.
                InicializaServer();
                result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref p, ref OwnerData);
                Params = p;
                return result;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref p, ref OwnerData);
                Params = p;
                return result;
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_DataRequest(string ProviderName, object Data)
        {
            // Data other than DBNull is cast to object[] outside the try, so a non-array value
            // raises InvalidCastException to the caller instead of a COMException. DBNull becomes
            // a one-element array holding an empty string.
            object[] p;

            if (!(Data is DBNull))
            {
                p = (object[])Data;
            }
            else
            {
                p = new object[1];
                p[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, p);
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                // Reconnects and retries once on communication failure; a timeout is reported with
                // the inactivity text instead of retried.
                InicializaServer();
                return com.AS_DataRequest(ProviderName, p);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_GetProviderNames()
        {
            try
            {
                // There are no arguments to adapt; the same pattern as AS_DataRequest applies,
                // with a retry on communication failure and a report on timeout.
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                // OwnerData travels by ref, so the server's updated value reaches the caller, on
                // the retry as well.
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
				// Row is forwarded as an object without conversion; the contract declares object[]
				// as a known type for this operation so arrays can be serialized inside it.
				return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
				// The only IAppServer method here with no retry: a communication failure is
				// reported with the exception's own message instead of the inactivity text.
				com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }
        #endregion        

        /// <summary>
        /// Last login input, kept by ProgramLogin and replayed by InicializaServer on every
        /// reconnect; it stays null until ProgramLogin has run.
        /// </summary>
        private Object g_data_in;
        /// <summary>
        /// Targets for the replayed login's outputs; InicializaServer reads g_data_out to detect
        /// the boxed 0 written on a communication failure or timeout.
        /// </summary>
        private Object g_data_out;
        private String g_Txterror;

        /// <summary>
        /// Host and port from the latest Set_Appserver call, reused by reconnects.
        /// </summary>
        private String g_host;
        private String g_port;

        /// <summary>
        /// The single WCF channel all calls go through; it is replaced by Set_Appserver, including
        /// during reconnects, and closed by Dispose.
        /// </summary>
        private IPayrollService com;


        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            object[] gaParam;
            object[] gaCampos;

            try
            {
                // The input is saved before the cast and the call, so later reconnects replay it
                // even when this login fails.
                g_data_in = p_data_in;

                // A non-array input throws InvalidCastException here, which the last catch clause
                // reports as a COMException carrying only its message.
                gaParam = (object[])p_data_in;

                // The service's int result is returned unchanged; InicializaServer treats 1 as a
                // failed login.
                var iRetorno = com.ProgramLogin(gaParam, out gaCampos, out p_txtError);

                p_data_out = gaCampos;

                return iRetorno;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (System.ServiceModel.CommunicationException gEx)
            {
                // On a communication failure or timeout, the output is 0, the error text is filled
                // in, and 0 is returned instead of throwing. InicializaServer tells this case by the
                // output of 0.
                p_data_out = 0;
                p_txtError = gEx.Message;
                return 0;
            }
            catch (TimeoutException gEx)
            {
                p_data_out = 0;
                p_txtError = gEx.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
        }

        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] pUpData;
            // DBNull becomes a one-element array holding an empty string. Any other value is cast
            // outside the try, so a non-array raises InvalidCastException without being converted.
            if (pDataIN is DBNull)
            {
                pUpData = new object[1];
                pUpData[0] = "";
            }
            else
                pUpData = (object[])pDataIN;

            try
            {
                object[] pDwData;
                int iResultado = com.Generic(pUpData, out pDwData);
                pDataOUT = pDwData;
                return iResultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                // Unlike the AS_ methods, communication failures are not retried here; the caller
                // gets the type name plus the inactivity text.
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public System.DateTime BuscarFechaServidor()
        {
            try
            {
                // Returns the server's date and time as the service sends it. From this method on,
                // the non-fault clauses join the type name and the text with two spaces.
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException gex)
            {
                throw new COMException(gex.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new COMException(gEx.GetType().FullName + "  " + Message);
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
                // Returns nothing; failures surface only as COMException, with no retry.
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException gex)
            {
                throw new COMException(gex.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new COMException(gEx.GetType().FullName + "  " + Message);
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
                // The cast is inside the try, so a non-array argument is reported as a
                // COMException, unlike in Generic.
                object[] pData = (object[])pArrPrograma;
                object[] pResultado;
                com.BuscarPathProgramaArreglo(pData, pStParams, pStTipUsua, pStCodUsua, out pResultado);
                // The result array goes back through the out parameter typed as a plain object for
                // COM.
                pDataOUT = pResultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int GenerarRMT(object pDataIN)
        {
            try
            {
                object[] pData = (object[])pDataIN;
                // Returns the service's int unchanged, with no retry on connection loss.
                return com.GenerarRMT(pData);
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] pData = (object[])pDataIN;
                com.AsignaEmpresa(pData);
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] pData = (object[])pDataIN;
                object[] pResultado;
                // pStError is filled by the service, and on success both outputs come straight
                // from it.
                int iResultado = com.EjecutarSQL(pData, out pResultado, out pStError);
                pDataOUT = pResultado;
                return iResultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                // Reconnects and repeats the whole cast and call once, for communication failures
                // and timeouts alike; a second failure propagates without being converted.
                InicializaServer();
                object[] pData = (object[])pDataIN;
                object[] pResultado;
                int iResultado = com.EjecutarSQL(pData, out pResultado, out pStError);
                pDataOUT = pResultado;
                return iResultado;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                object[] pData = (object[])pDataIN;
                object[] pResultado;
                int iResultado = com.EjecutarSQL(pData, out pResultado, out pStError);
                pDataOUT = pResultado;
                return iResultado;
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int ProcesarIndem(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pDataEntrada = (object[])pDataIn;
                object[] pDataSalida;
                // No retry: both communication failures and timeouts end in a COMException with
                // the inactivity text.
                int resultado = com.ProcesarIndem(pDataEntrada, out pDataSalida, out pStError );
                pDataOut = pDataSalida;
                return resultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            object[] pDataEntrada;
            object[] pDataSalida;
            try
            {
                pDataEntrada = (object[])pDataIn;
                int resultado = com.Progreso(pDataEntrada, out pDataSalida, out pStError);
                pDataOut = pDataSalida;
                return resultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException)
            {
                // Like EjecutarSQL, this reconnects and retries once after a communication failure
                // and after a timeout.
                InicializaServer();
                pDataEntrada = (object[])pDataIn;
                int resultado = com.Progreso(pDataEntrada, out pDataSalida, out pStError);
                pDataOut = pDataSalida;
                return resultado;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                pDataEntrada = (object[])pDataIn;
                int resultado = com.Progreso(pDataEntrada, out pDataSalida, out pStError);
                pDataOut = pDataSalida;
                return resultado;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int ProcesarWebInd(object pDataIn, out object pDataOut, out string pStError)
        {
            object[] pDataEntrada;
            object[] pDataSalida;
            try
            {
                pDataEntrada = (object[])pDataIn;
                // Reports failures without retrying, the same as ProcesarIndem.
                int resultado = com.ProcesarWebInd(pDataEntrada, out pDataSalida, out pStError);
                pDataOut = pDataSalida;
                return resultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int ExecRemoteFunction(string FunctionName, object pDataIn, out object pDataOut, out string pStError)
        {
            object[] pDataEntrada;
            object[] pDataSalida;
            try
            {
                pDataEntrada = (object[])pDataIn;
                // FunctionName is passed through as a string for the server to resolve, with no
                // local check. Failures are reported without a retry.
                int resultado = com.ExecRemoteFunction(FunctionName, pDataEntrada, out pDataSalida, out pStError);
                pDataOut = pDataSalida;
                return resultado;
            }
            catch (System.ServiceModel.FaultException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.Message);
            }
            catch (CommunicationException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException gEx)
            {
                throw new System.Runtime.InteropServices.COMException(gEx.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new System.Runtime.InteropServices.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }
    }
}
