/*
 * Exposes a remote settlement service to COM clients. Each COM-visible method converts
 * variant-style Object arguments into the object arrays the service contract expects, forwards the
 * call over the channel held in com, and turns failures into COMException. Set_Appserver must run
 * first, because it builds that channel from a server and port and stores both. ProgramLogin then
 * stores its input so InicializaServer can later rebuild the channel and replay the same login.
 * Some methods answer a transport failure by calling InicializaServer and repeating the call once,
 * others report it or return 0, and Dispose closes or aborts the channel.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;
using ValreviaDiscovery;


namespace ComBridge
{
    /// <summary>
    /// COM-facing contract: arrays travel as plain Object, because COM clients pass them as
    /// variants, and the implementation casts them to Object[] before calling the service. The Guid
    /// identifies the interface to registered COM clients, so it has to stay stable.
    /// </summary>
    [ComVisible(true)]
    [Guid("F646BAF1-AF37-430A-BC12-D6A6ABA692B5")]
    public interface ISettlementComFacade
    {
        void Set_Appserver(string servidor, string puerto);
        int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError);
        int Generic(Object pDataIN,
                    out Object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(Object pArrPrograma,
                                  string pStParams,
                                  string pStTipUsua,
                                  string pStCodUsua,
                                  out Object pDataOUT);
        int GenerarRMT(Object pDataIN);
        void AsignaEmpresa(Object pDataIN);
        int EjecutarSQL(Object pDataIN,
                         out Object pDataOUT,
                            out string pStError);
        int Procesar(Object pDataIn,
                     out Object pDataOut,
                        out string PStError);
        int Progreso(Object pDataIn,
                     out Object pDataOut,
                        out string PStError);
        int ExecRemoteFunction(string FunctionName,
                    Object pDataIn,
                    out Object pDataOut,
                    out string PStError);
    }

    /// <summary>
    /// Implements both the COM facade and the Midas.IAppServer members (the AS_ methods). AutoDual
    /// exposes the class members through a dual interface, and the ProgId is the name COM clients
    /// use to create it.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("403581AA-D1CA-4387-96AC-254F82FF73C2")]
    [ProgId("KNmLiqDeBD.KNmLiqDe")]
    public class SettlementComFacade : ISettlementComFacade, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// WCF channel to the service. It stays null until Set_Appserver runs, so any call made
        /// before that throws NullReferenceException, which the general catch clauses rethrow as
        /// COMException.
        /// </summary>
        ServiceReference.ISettlementService com;
        /// <summary>
        /// Last login payload passed to ProgramLogin, kept so InicializaServer can log in again
        /// with the same data after rebuilding the channel.
        /// </summary>
        Object g_data_in;
        /// <summary>
        /// Receives the output of the login replayed by InicializaServer. A boxed int here marks a
        /// transport failure.
        /// </summary>
        Object g_data_out;
        /// <summary>
        /// Error text from the replayed login, used as the message of the COMException when that
        /// replay fails.
        /// </summary>
        string g_Txterror;
        /// <summary>
        /// Server and port from the last Set_Appserver call, reused by InicializaServer to rebuild
        /// the channel.
        /// </summary>
        string g_servidor;
        string g_puerto;

        /// <summary>
        /// Fixed text appended to the exception type name when a timeout or communication failure
        /// is reported instead of retried. For example, a timeout in AS_DataRequest gives
        /// "System.TimeoutException" followed directly by this text, with no separator.
        /// </summary>
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        /// <summary>
        /// The FaultException clause must come before CommunicationException because it derives
        /// from it. Otherwise a service-side fault would be treated as a transport failure and
        /// retried.
        /// </summary>
        public Object AS_ApplyUpdates(string ProviderName, Object Delta, int MaxErrors, out int ErrorCount, ref Object OwnerData)
        {
            try
            {
                Object respuesta = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                // A null reply becomes DBNull.Value, so the COM caller receives a null variant
                // rather than an empty one.
                if (respuesta == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return respuesta;
                }
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // Rebuilds the channel and replays the login, then repeats the call once.
                // Exceptions thrown inside this catch block, whether from the relogin or from the
                // repeated call, are not handled by the later catch clauses and reach the caller
                // as they are.
                InicializaServer();
                Object respuesta = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (respuesta == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return respuesta;
                }
            }
            catch (System.TimeoutException)
            {
                // TimeoutException does not derive from CommunicationException, so it needs its
                // own clause for the same reconnect-and-repeat path.
                InicializaServer();
                Object respuesta = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (respuesta == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return respuesta;
                }
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        public Object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref Object Params, ref Object OwnerData)
        {
            // Normalises COM inputs before the call. A null CommandText becomes "". Params is
            // always sent as an array: DBNull becomes [""], a scalar such as 5 becomes [5], and an
            // Object[] is passed through unchanged.
            if (CommandText == null)
                CommandText = "";
            if (Params is DBNull)
                Params = "";
            Object[] ParamsActual;
            if (Params is Object[])
            {
                ParamsActual = (Object[])Params;
            }
            else
            {
                ParamsActual = new Object[1];
                ParamsActual[0] = Params;
            }
            try
            {
                Object respuesta = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref ParamsActual, ref OwnerData);
                // The caller always gets "" back in Params. Whatever the service wrote into
                // ParamsActual is not copied back, while OwnerData is passed through by reference.
                Params = "";
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // Same single reconnect-and-retry as AS_ApplyUpdates, reusing the already
                // normalised ParamsActual.
                InicializaServer();
                Object respuesta = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref ParamsActual, ref OwnerData);
                Params = "";
                return respuesta;
            }
            catch (System.TimeoutException)
            {
                InicializaServer();
                Object respuesta = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref ParamsActual, ref OwnerData);
                Params = "";
                return respuesta;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        public Object AS_DataRequest(string ProviderName, Object Data)
        {
            Object[] DataActual;
            // This cast sits outside the try, so a Data that is neither DBNull nor an object array
            // reaches the caller as a raw InvalidCastException rather than a COMException.
            if (!(Data is DBNull))
            {
                DataActual = (Object[])Data;
            }
            else
            {
                DataActual = new Object[1];
                DataActual[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, DataActual);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                // Only transport failures trigger a reconnect and one retry here. A timeout is
                // reported as a COMException without retrying.
                InicializaServer();
                return com.AS_DataRequest(ProviderName, DataActual);
            }
            catch (System.TimeoutException tex)
            {
                // Message format is the exception type name immediately followed by the fixed text
                // in Message.
                throw new COMException(tex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Same error policy as AS_DataRequest: one reconnect-and-retry on CommunicationException,
        /// and a COMException on timeout.
        /// </summary>
        public Object AS_GetProviderNames()
        {

            try
            {
                return com.AS_GetProviderNames();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// OwnerData is passed by reference both to the first call and to the retry, so the caller
        /// sees the value from whichever call completed.
        /// </summary>
        public Object AS_GetParams(string ProviderName, ref Object OwnerData)
        {

            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Forwards Row and RequestType unchanged, with the same reconnect-on-transport-failure
        /// policy as AS_GetParams.
        /// </summary>
        public Object AS_RowRequest(string ProviderName, Object Row, int RequestType, ref Object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        /// <summary>
        /// Unlike the other AS_ methods, this one never reconnects. Any transport failure becomes a
        /// COMException carrying only the exception's message.
        /// </summary>
        public void AS_Execute(string ProviderName, string CommandText, ref Object Params, ref Object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }
        public int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError)
        {
            try
            {
                // Stored before the call so that InicializaServer can replay this exact login
                // later, even if this attempt fails.
                g_data_in = p_data_in;
                // The cast is inside the try, so a non-array input ends in the general catch and
                // becomes a COMException with just the message.
                Object[] p_data_in_a = (Object[])p_data_in;
                Object[] p_data_out_a;
                // InicializaServer treats a result of 1, or the integer 0 that a transport failure
                // leaves in p_data_out below, as a failed login and throws p_txtError.
                int respuesta = com.ProgramLogin(p_data_in_a, out p_data_out_a, out p_txtError);
                p_data_out = p_data_out_a;
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                // A transport failure is not thrown. The method returns 0 and puts a boxed int 0
                // in p_data_out, so InicializaServer can tell it apart from a real login reply by
                // testing for int.
                p_data_out = 0;
                p_txtError = ex.Message;
                return 0;
            }
            catch (System.TimeoutException tex)
            {
                p_data_out = 0;
                p_txtError = tex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.Message);
            }
        }
        /// <summary>
        /// Same DBNull handling as AS_DataRequest: DBNull becomes a one-element array holding "".
        /// Any other non-array value fails the cast before the try.
        /// </summary>
        public int Generic(Object pDataIN,
                           out Object pDataOUT)
        {
            Object[] pDataIN_A;
            if (pDataIN is DBNull)
            {
                pDataIN_A = new Object[1];//DBnull
                pDataIN_A[0] = "";
            }
            else
            {
                pDataIN_A = (Object[])pDataIN;
            }            

            try
            {
                Object[] pDataOUT_A;
                int respuesta = com.Generic(pDataIN_A, out pDataOUT_A);
                pDataOUT = pDataOUT_A;
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }

        }
        /// <summary>
        /// Returns the server's DateTime. There is no retry, and errors are formatted as type name,
        /// two spaces, then text.
        /// </summary>
        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        /// <summary>
        /// Passes the code straight through with no retry. Transport failures and timeouts report
        /// the fixed Message text.
        /// </summary>
        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }

        }
        public void BuscarPathProgramaArreglo(Object pArrPrograma,
                                         string pStParams,
                                         string pStTipUsua,
                                         string pStCodUsua,
                                         out Object pDataOUT)
        {
            try
            {
                // The cast is inside the try, so a non-array pArrPrograma becomes a COMException
                // starting with "System.InvalidCastException".
                Object[] pArrProgramaA = (Object[])pArrPrograma;
                Object[] pDataOUTA;
                com.BuscarPathProgramaArreglo(pArrProgramaA, pStParams, pStTipUsua, pStCodUsua, out pDataOUTA);
                pDataOUT = pDataOUTA;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }

        }
        /// <summary>
        /// Input is cast inside the try. Errors follow the same mapping as
        /// BuscarPathProgramaArreglo, with no reconnect.
        /// </summary>
        public int GenerarRMT(Object pDataIN)
        {
            try
            {
                Object[] pDataIN_A = (Object[])pDataIN;
                return com.GenerarRMT(pDataIN_A);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }


        }
        /// <summary>
        /// Sends the array without reading any reply. The error mapping is the same as in
        /// GenerarRMT.
        /// </summary>
        public void AsignaEmpresa(Object pDataIN)
        {
            try
            {
                Object[] pDataIN_A = (Object[])pDataIN;
                com.AsignaEmpresa(pDataIN_A);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        public int EjecutarSQL(Object pDataIN,
                         out Object pDataOUT,
                            out string pStError)
        { 
            try
            {
                Object[] pDataIN_A = (Object[])pDataIN;
                Object[] pDataOUT_A;
                int respuesta = com.EjecutarSQL(pDataIN_A, out pDataOUT_A, out pStError);
                pDataOUT = pDataOUT_A;
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                Object[] pDataIN_A = (Object[])pDataIN;
                Object[] pDataOUT_A;
                int respuesta = com.EjecutarSQL(pDataIN_A, out pDataOUT_A, out pStError);
                pDataOUT = pDataOUT_A;
                return respuesta;
            }
            catch (System.TimeoutException)
            {
                InicializaServer();
                Object[] pDataIN_A = (Object[])pDataIN;
                Object[] pDataOUT_A;
                int respuesta = com.EjecutarSQL(pDataIN_A, out pDataOUT_A, out pStError);
                pDataOUT = pDataOUT_A;
                return respuesta;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }

        }
        public int Procesar(Object pDataIn,
                     out Object pDataOut,
                        out string PStError)
        {

            try
            {
                Object[] pDataIN_A = (Object[])pDataIn;
                Object[] pDataOut_A;
                int respuesta = com.Procesar(pDataIN_A, out pDataOut_A, out PStError);
                pDataOut = pDataOut_A;
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                pDataOut = 0;
                PStError = ex.Message;
                return 0;
            }
            catch (System.TimeoutException tex)
            {
                pDataOut = 0;
                PStError = tex.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }

        }
        public int Progreso(Object pDataIn,
                         out Object pDataOut,
                            out string PStError)
        {
            try
            {
                Object[] pDataIN_A = (Object[])pDataIn;
                Object[] pDataOut_A;
                int respuesta = com.Progreso(pDataIN_A, out pDataOut_A, out PStError);
                pDataOut = pDataOut_A;
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException)
            {
                InicializaServer();
                Object[] pDataIN_A = (Object[])pDataIn;
                Object[] pDataOut_A;
                int respuesta = com.Progreso(pDataIN_A, out pDataOut_A, out PStError);
                pDataOut = pDataOut_A;
                return respuesta;
            }
            catch (System.TimeoutException)
            {
                InicializaServer();
                Object[] pDataIN_A = (Object[])pDataIn;
                Object[] pDataOut_A;
                int respuesta = com.Progreso(pDataIN_A, out pDataOut_A, out PStError);
                pDataOut = pDataOut_A;
                return respuesta;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }
        /// <summary>
        /// FunctionName is sent next to the array unchanged. Transport failures and timeouts are
        /// reported with Message and never retried.
        /// </summary>
        public int ExecRemoteFunction(string FunctionName,
                    Object pDataIn,
                    out Object pDataOut,
                    out string PStError)
        {

            try
            {
                Object[] pDataIN_A = (Object[])pDataIn;
                Object[] pDataOut_A;
                int respuesta = com.ExecRemoteFunction(FunctionName, pDataIN_A, out pDataOut_A, out PStError);
                pDataOut = pDataOut_A;
                return respuesta;
            }
            catch (System.ServiceModel.FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (System.TimeoutException tex)
            {
                throw new COMException(tex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Creates an instance with no channel. Set_Appserver has to be called before any service
        /// method.
        /// </summary>
        public SettlementComFacade()
        {
        }
        /// <summary>
        /// Rebuilds the channel with the stored server and port, then replays the stored login. It
        /// throws COMException with the login's error text when the login returns 1, or when
        /// g_data_out is an int. That int is the boxed 0 ProgramLogin sets on a transport failure,
        /// so a relogin that cannot reach the server also throws.
        /// </summary>
        private void InicializaServer()
        {
            Set_Appserver(g_servidor, g_puerto);
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1 || g_data_out is int)
            {
                throw new COMException(g_Txterror);
            }
        }
        public void Set_Appserver(string servidor, string puerto)
        {
            g_servidor = servidor;
            g_puerto = puerto;
            // The old channel is aborted rather than closed, because Close on a faulted WCF
            // channel throws. Abort tears it down in any state.
            if (com != null)
            {
                ((IClientChannel)com).Abort();
            }
            // The new channel comes from ServiceWrapper's Channel, built from the same server and
            // port that were just stored.
            com = new ServiceWrapper<ComBridge.ServiceReference.ISettlementService>(servidor, puerto).Channel;
        }
        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Close is only called when the channel is not faulted, since closing a faulted channel
        /// throws. A faulted channel is aborted instead.
        /// </summary>
        public void Dispose()
        {
            if (com != null)
            {
                if (((IClientChannel)com).State == System.ServiceModel.CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }

        }
    }
}
