namespace PRIVATE_.SELDERO_v2015_05 {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Analyze/", ConfigurationName="SELDERO_v2015_05.IAnalyze")]
    internal interface IAnalyze {
        
        [System.ServiceModel.OperationContractAttribute(Action="GetAnalysisEngines", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        GetAnalysisEnginesResponse GetAnalysisEngines(GetAnalysisEnginesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Analyze", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TunerFactorySettingsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LaserTuneStepType))]
        AnalyzeResponse Analyze(AnalyzeRequest request);
    }
}
