namespace PRIVATE_.SELDERO_v2015_05 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO/")]
    public enum VolumeIDType {
        
        InternalStorage,
        
        USBDrive,
        
        SDCard,
    }
}
