namespace PRIVATE_.SELDERO_v2016_05 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public enum FactorySettingsTypeACUBoardReadbackStrategy {
        
        ReadbackMirrorCurrent,
        
        DriveBasedBinning,
    }
}
