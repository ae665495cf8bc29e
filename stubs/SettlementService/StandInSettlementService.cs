// Stand-in for the settlement server, which is not available here: a plain program that lets the
// bridge run, not a settlement engine. No storage, no SQL engine, no configuration. Each reply is
// built from what the call sent and the session's state (its login, its company, its process).
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using ComBridge.ServiceReference;

namespace SettlementService
{
    // Mono replaces a FaultException's own text with a generic one unless exception detail is included.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class StandInSettlementService : ISettlementService
    {
        string usuario;
        string empresa;
        int proceso;
        int avance;
        static int ultimoProceso;

        /// <summary>Opens the host at net.tcp://127.0.0.1:puerto/ISettlementService.</summary>
        public static ServiceHost Abrir(int puerto)
        {
            ServiceHost host = new ServiceHost(typeof(StandInSettlementService));
            host.AddServiceEndpoint(typeof(ISettlementService), new NetTcpBinding(SecurityMode.None),
                "net.tcp://127.0.0.1:" + puerto + "/" + typeof(ISettlementService).Name);
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            Abrir(int.Parse(args[0]));
            Console.WriteLine("Settlement stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        static string Texto(object valor)
        {
            object[] arreglo = valor as object[];
            if (arreglo != null)
                return "[" + string.Join(",", arreglo.Select(Texto)) + "]";
            return valor is string ? "'" + valor + "'" : Convert.ToString(valor);
        }

        /// <summary>Prints the call; every operation but ProgramLogin needs a logged-in session.</summary>
        void Registrar(string operacion, params object[] argumentos)
        {
            Console.WriteLine(operacion + " usuario=" + (usuario ?? "-") + " " + Texto(argumentos));
            if (usuario == null && operacion != "ProgramLogin")
                throw new FaultException("La sesion no tiene login: llame antes a ProgramLogin");
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Registrar("AS_ApplyUpdates", ProviderName, Delta, MaxErrors, OwnerData);
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Registrar("AS_GetRecords", ProviderName, Count, Options, CommandText, Params, OwnerData);
            RecsOut = Count;
            return ProviderName + "|" + CommandText + "|" + Texto(Params);
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Registrar("AS_DataRequest", ProviderName, Data);
            return ProviderName + "|" + Texto(Data);
        }

        public object AS_GetProviderNames()
        {
            Registrar("AS_GetProviderNames");
            return "dsp" + usuario + (empresa == null ? "" : ",dsp" + empresa);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Registrar("AS_GetParams", ProviderName, OwnerData);
            OwnerData = usuario;
            return ProviderName + "|" + empresa;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Registrar("AS_RowRequest", ProviderName, Row, RequestType, OwnerData);
            return ProviderName + "|" + Texto(Row) + "|" + RequestType;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Registrar("AS_Execute", ProviderName, CommandText, Params, OwnerData);
            Params = ProviderName + "|" + CommandText + "|" + Texto(Params);
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Registrar("ProgramLogin", pDataIN);
            string usuarioPedido = pDataIN != null && pDataIN.Length > 0 ? Convert.ToString(pDataIN[0]) : "";
            if (usuarioPedido == "")
            {
                pDataOUT = new object[0];
                pStError = "Falta el usuario";
                return 1;
            }
            usuario = usuarioPedido;
            pDataOUT = new object[] { usuario, DateTime.Now };
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Registrar("Generic", pDataIN);
            pDataOUT = new object[] { usuario }.Concat(pDataIN).ToArray();
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Registrar("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Registrar("ActualizarSalidas", pStCodProg);
            if (string.IsNullOrEmpty(pStCodProg))
                throw new FaultException("Falta el codigo de programa");
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Registrar("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = pArrPrograma.Select(programa => (object)("/" + pStTipUsua + "/" + pStCodUsua + "/" + programa + " " + pStParams)).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Registrar("GenerarRMT", pDataIN);
            if (empresa == null)
                throw new FaultException("No hay empresa asignada");
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Registrar("AsignaEmpresa", pDataIN);
            empresa = Convert.ToString(pDataIN[0]);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Registrar("EjecutarSQL", pDataIN);
            string sentencia = pDataIN.Length > 0 ? Convert.ToString(pDataIN[0]) : "";
            pDataOUT = sentencia == "" ? new object[0] : new object[] { sentencia, usuario };
            pStError = sentencia == "" ? "La sentencia SQL esta vacia" : "";
            return sentencia == "" ? 1 : 0;
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string PStError)
        {
            Registrar("Procesar", pDataIn);
            proceso = Interlocked.Increment(ref ultimoProceso);
            avance = 0;
            pDataOut = new object[] { proceso, empresa };
            PStError = "";
            return proceso;
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string PStError)
        {
            Registrar("Progreso", pDataIn);
            if (proceso == 0 || Convert.ToInt32(pDataIn[0]) != proceso)
            {
                pDataOut = new object[0];
                PStError = "No hay un proceso " + Texto(pDataIn[0]) + " en esta sesion";
                return 1;
            }
            avance = Math.Min(avance + 50, 100);
            pDataOut = new object[] { proceso, avance };
            PStError = "";
            return 0;
        }

        public int ExecRemoteFunction(string FunctionName, object[] pDataIn, out object[] pDataOut, out string PStError)
        {
            Registrar("ExecRemoteFunction", FunctionName, pDataIn);
            pDataOut = new object[] { FunctionName + "(" + Texto(pDataIn) + ")", usuario };
            PStError = "";
            return 0;
        }
    }
}
