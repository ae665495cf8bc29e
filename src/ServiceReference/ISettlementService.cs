namespace ComBridge.ServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://valrevia", ConfigurationName="ServiceReference.IKNmLiqDeWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ISettlementService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_ApplyUpdates", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_ApplyUpdates(
                    string ProviderName, 
                    object Delta, 
                    int MaxErrors, 
                    out int ErrorCount, 
                    ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_GetRecords", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetRecords(
                    string ProviderName, 
                    int Count, 
                    out int RecsOut, 
                    int Options, 
                    string CommandText, 
                    ref object[] Params, 
                    ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_DataRequest", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_GetProviderNames", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_GetParams", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_RowRequest", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_RowRequest(
                    string ProviderName, 
                    object Row, 
                    int RequestType, 
                    ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AS_Execute", ReplyAction="http://valrevia/IKNmLiqDeWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AS_Execute(
                    string ProviderName, 
                    string CommandText, 
                    ref object Params, 
                    ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/ProgramLogin", ReplyAction="http://valrevia/IKNmLiqDeWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/Generic", ReplyAction="http://valrevia/IKNmLiqDeWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/BuscarFechaServidor", ReplyAction="http://valrevia/IKNmLiqDeWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/ActualizarSalidas", ReplyAction="http://valrevia/IKNmLiqDeWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/BuscarPathProgramaArreglo", ReplyAction="http://valrevia/IKNmLiqDeWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/GenerarRMT", ReplyAction="http://valrevia/IKNmLiqDeWCF/GenerarRMTResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/AsignaEmpresa", ReplyAction="http://valrevia/IKNmLiqDeWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/EjecutarSQL", ReplyAction="http://valrevia/IKNmLiqDeWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/Procesar", ReplyAction="http://valrevia/IKNmLiqDeWCF/ProcesarResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Procesar(object[] pDataIn, out object[] pDataOut, out string PStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/Progreso", ReplyAction="http://valrevia/IKNmLiqDeWCF/ProgresoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Progreso(object[] pDataIn, out object[] pDataOut, out string PStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://valrevia/IKNmLiqDeWCF/ExecRemoteFunction", ReplyAction="http://valrevia/IKNmLiqDeWCF/ExecRemoteFunctionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ExecRemoteFunction(string FunctionName, object[] pDataIn, out object[] pDataOut, out string PStError);
    }
}
