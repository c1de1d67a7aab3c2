namespace PRIVATE_.SELDERO_v2016_05 {
    #pragma warning disable 1591

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetFactorySettings : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2016_05 {
    
    #pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PersistentScanDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint scanIDField;
        
        private System.DateTime scanStartField;
        
        private System.DateTime scanEndField;
        
        private string scanLabelField;
        
        private ScanKindType scanKindField;
        
        private bool scanKindFieldSpecified;
        
        private SpectrumTypeMeasurement[] rawSpectrumField;
        
        private SpectrumTypeMeasurement[] processedSpectrumField;
        
        private PersistenceScanAuxDataTypeKeyValuePair[] auxDataField;
        
        private uint backgroundIDField;
        
        private bool backgroundIDFieldSpecified;
        
        private uint referenceIDField;
        
        private bool referenceIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
                this.RaisePropertyChanged("ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ScanStart {
            get {
                return this.scanStartField;
            }
            set {
                this.scanStartField = value;
                this.RaisePropertyChanged("ScanStart");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ScanEnd {
            get {
                return this.scanEndField;
            }
            set {
                this.scanEndField = value;
                this.RaisePropertyChanged("ScanEnd");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ScanLabel {
            get {
                return this.scanLabelField;
            }
            set {
                this.scanLabelField = value;
                this.RaisePropertyChanged("ScanLabel");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ScanKindType ScanKind {
            get {
                return this.scanKindField;
            }
            set {
                this.scanKindField = value;
                this.RaisePropertyChanged("ScanKind");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanKindSpecified {
            get {
                return this.scanKindFieldSpecified;
            }
            set {
                this.scanKindFieldSpecified = value;
                this.RaisePropertyChanged("ScanKindSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public SpectrumTypeMeasurement[] RawSpectrum {
            get {
                return this.rawSpectrumField;
            }
            set {
                this.rawSpectrumField = value;
                this.RaisePropertyChanged("RawSpectrum");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Measurement", Namespace="http://www.soltetia.com/Schemas/2015-05/SELDERO-Common/", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        public SpectrumTypeMeasurement[] ProcessedSpectrum {
            get {
                return this.processedSpectrumField;
            }
            set {
                this.processedSpectrumField = value;
                this.RaisePropertyChanged("ProcessedSpectrum");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("KeyValuePair", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        public PersistenceScanAuxDataTypeKeyValuePair[] AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
                this.RaisePropertyChanged("AuxData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public uint BackgroundID {
            get {
                return this.backgroundIDField;
            }
            set {
                this.backgroundIDField = value;
                this.RaisePropertyChanged("BackgroundID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackgroundIDSpecified {
            get {
                return this.backgroundIDFieldSpecified;
            }
            set {
                this.backgroundIDFieldSpecified = value;
                this.RaisePropertyChanged("BackgroundIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public uint ReferenceID {
            get {
                return this.referenceIDField;
            }
            set {
                this.referenceIDField = value;
                this.RaisePropertyChanged("ReferenceID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceIDSpecified {
            get {
                return this.referenceIDFieldSpecified;
            }
            set {
                this.referenceIDFieldSpecified = value;
                this.RaisePropertyChanged("ReferenceIDSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceGetFolderSummaryResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryResponse ScanPersistenceGetFolderSummaryResponse;
        
        public ScanPersistenceGetFolderSummaryResponse1() {
        }
        
        public ScanPersistenceGetFolderSummaryResponse1(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryResponse ScanPersistenceGetFolderSummaryResponse) {
            this.ScanPersistenceGetFolderSummaryResponse = ScanPersistenceGetFolderSummaryResponse;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceGetScanDetailsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetails ScanPersistenceGetScanDetails;
        
        public ScanPersistenceGetScanDetailsRequest() {
        }
        
        public ScanPersistenceGetScanDetailsRequest(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetails ScanPersistenceGetScanDetails) {
            this.ScanPersistenceGetScanDetails = ScanPersistenceGetScanDetails;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceGetScanDetails : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VolumeIDType volumeField;
        
        private string folderField;
        
        private uint[] scanIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VolumeIDType Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("Volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
                this.RaisePropertyChanged("Folder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ScanID", Order=2)]
        public uint[] ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
                this.RaisePropertyChanged("ScanID");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceGetScanDetailsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ScanPersistenceGetScanDetailsResponse", Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Scan", IsNullable=false)]
        public PRIVATE_.SELDERO_v2017_04.PersistentScanDetailsType[] ScanPersistenceGetScanDetailsResponse1;
        
        public ScanPersistenceGetScanDetailsResponse() {
        }
        
        public ScanPersistenceGetScanDetailsResponse(PRIVATE_.SELDERO_v2017_04.PersistentScanDetailsType[] ScanPersistenceGetScanDetailsResponse1) {
            this.ScanPersistenceGetScanDetailsResponse1 = ScanPersistenceGetScanDetailsResponse1;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceSubset : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VolumeIDType volumeField;
        
        private string folderField;
        
        private uint lowerBound_ScanIDField;

        private bool lowerBound_ScanIDFieldSpecified;
        
        private uint upperBound_ScanIDField;

        private bool upperBound_ScanIDFieldSpecified;
        
        private System.DateTime lowerBound_DateTimeField;

        private bool lowerBound_DateTimeFieldSpecified;
        
        private System.DateTime upperBound_DateTimeField;

        private bool upperBound_DateTimeFieldSpecified;
        
        private ScanKindType onlyScanKindField;

        private bool onlyScanKindFieldSpecified;
        
        private uint maxPointsField;

        private bool maxPointsFieldSpecified;
        
        private ScanPersistenceSubsetPreferWhichPoints preferWhichPointsField;

        private bool preferWhichPointsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VolumeIDType Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("Volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
                this.RaisePropertyChanged("Folder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint LowerBound_ScanID {
            get {
                return this.lowerBound_ScanIDField;
            }
            set {
                this.lowerBound_ScanIDField = value;
                this.RaisePropertyChanged("LowerBound_ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBound_ScanIDSpecified {
            get {
                return this.lowerBound_ScanIDFieldSpecified;
            }
            set {
                this.lowerBound_ScanIDFieldSpecified = value;
                this.RaisePropertyChanged("LowerBound_ScanIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint UpperBound_ScanID {
            get {
                return this.upperBound_ScanIDField;
            }
            set {
                this.upperBound_ScanIDField = value;
                this.RaisePropertyChanged("UpperBound_ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBound_ScanIDSpecified {
            get {
                return this.upperBound_ScanIDFieldSpecified;
            }
            set {
                this.upperBound_ScanIDFieldSpecified = value;
                this.RaisePropertyChanged("UpperBound_ScanIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime LowerBound_DateTime {
            get {
                return this.lowerBound_DateTimeField;
            }
            set {
                this.lowerBound_DateTimeField = value;
                this.RaisePropertyChanged("LowerBound_DateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBound_DateTimeSpecified {
            get {
                return this.lowerBound_DateTimeFieldSpecified;
            }
            set {
                this.lowerBound_DateTimeFieldSpecified = value;
                this.RaisePropertyChanged("LowerBound_DateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime UpperBound_DateTime {
            get {
                return this.upperBound_DateTimeField;
            }
            set {
                this.upperBound_DateTimeField = value;
                this.RaisePropertyChanged("UpperBound_DateTime");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBound_DateTimeSpecified {
            get {
                return this.upperBound_DateTimeFieldSpecified;
            }
            set {
                this.upperBound_DateTimeFieldSpecified = value;
                this.RaisePropertyChanged("UpperBound_DateTimeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ScanKindType OnlyScanKind {
            get {
                return this.onlyScanKindField;
            }
            set {
                this.onlyScanKindField = value;
                this.RaisePropertyChanged("OnlyScanKind");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OnlyScanKindSpecified {
            get {
                return this.onlyScanKindFieldSpecified;
            }
            set {
                this.onlyScanKindFieldSpecified = value;
                this.RaisePropertyChanged("OnlyScanKindSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public uint MaxPoints {
            get {
                return this.maxPointsField;
            }
            set {
                this.maxPointsField = value;
                this.RaisePropertyChanged("MaxPoints");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxPointsSpecified {
            get {
                return this.maxPointsFieldSpecified;
            }
            set {
                this.maxPointsFieldSpecified = value;
                this.RaisePropertyChanged("MaxPointsSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ScanPersistenceSubsetPreferWhichPoints PreferWhichPoints {
            get {
                return this.preferWhichPointsField;
            }
            set {
                this.preferWhichPointsField = value;
                this.RaisePropertyChanged("PreferWhichPoints");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PreferWhichPointsSpecified {
            get {
                return this.preferWhichPointsFieldSpecified;
            }
            set {
                this.preferWhichPointsFieldSpecified = value;
                this.RaisePropertyChanged("PreferWhichPointsSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceSubsetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubset ScanPersistenceSubset;
        
        public ScanPersistenceSubsetRequest() {
        }
        
        public ScanPersistenceSubsetRequest(PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubset ScanPersistenceSubset) {
            this.ScanPersistenceSubset = ScanPersistenceSubset;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceSubsetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ScanPersistenceSubsetResponse", Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ScanID", IsNullable=false)]
        public uint[] ScanPersistenceSubsetResponse1;
        
        public ScanPersistenceSubsetResponse() {
        }
        
        public ScanPersistenceSubsetResponse(uint[] ScanPersistenceSubsetResponse1) {
            this.ScanPersistenceSubsetResponse1 = ScanPersistenceSubsetResponse1;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceUpdate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private VolumeIDType volumeField;
        
        private string folderField;
        
        private uint scanIDField;
        
        private PersistenceScanAuxDataTypeKeyValuePair[] auxDataField;
        
        private string scanLabelField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VolumeIDType Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
                this.RaisePropertyChanged("Volume");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Folder {
            get {
                return this.folderField;
            }
            set {
                this.folderField = value;
                this.RaisePropertyChanged("Folder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint ScanID {
            get {
                return this.scanIDField;
            }
            set {
                this.scanIDField = value;
                this.RaisePropertyChanged("ScanID");
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("KeyValuePair", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public PersistenceScanAuxDataTypeKeyValuePair[] AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
                this.RaisePropertyChanged("AuxData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ScanLabel {
            get {
                return this.scanLabelField;
            }
            set {
                this.scanLabelField = value;
                this.RaisePropertyChanged("ScanLabel");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ScanPersistenceUpdateResponse : object, System.ComponentModel.INotifyPropertyChanged {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceUpdateRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdate ScanPersistenceUpdate;
        
        public ScanPersistenceUpdateRequest() {
        }
        
        public ScanPersistenceUpdateRequest(PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdate ScanPersistenceUpdate) {
            this.ScanPersistenceUpdate = ScanPersistenceUpdate;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class ScanPersistenceUpdateResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/", Order=0)]
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateResponse ScanPersistenceUpdateResponse;
        
        public ScanPersistenceUpdateResponse1() {
        }
        
        public ScanPersistenceUpdateResponse1(PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateResponse ScanPersistenceUpdateResponse) {
            this.ScanPersistenceUpdateResponse = ScanPersistenceUpdateResponse;
        }
    }
    #pragma warning restore 1591
}
namespace PRIVATE_.SELDERO_v2017_04 {
    #pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class ScanPersistenceClient : System.ServiceModel.ClientBase<PRIVATE_.SELDERO_v2017_04.IScanPersistence>, PRIVATE_.SELDERO_v2017_04.IScanPersistence {
        
        public ScanPersistenceClient() {
        }
        
        public ScanPersistenceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ScanPersistenceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ScanPersistenceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ScanPersistenceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceAddResponse1 PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceAdd(PRIVATE_.SELDERO_v2017_04.ScanPersistenceAddRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceAdd(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceAddResponse ScanPersistenceAdd(PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdd ScanPersistenceAdd1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceAddRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceAddRequest();
            inValue.ScanPersistenceAdd = ScanPersistenceAdd1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceAddResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceAdd(inValue);
            return retVal.ScanPersistenceAddResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvanceResponse PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceAdvance(PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvanceRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceAdvance(request));
        }
        
        public uint[] ScanPersistenceAdvance(PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvance ScanPersistenceAdvance1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvanceRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvanceRequest();
            inValue.ScanPersistenceAdvance = ScanPersistenceAdvance1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceAdvanceResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceAdvance(inValue);
            return retVal.ScanPersistenceAdvanceResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceClearResponse1 PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceClear(PRIVATE_.SELDERO_v2017_04.ScanPersistenceClearRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceClear(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceClearResponse ScanPersistenceClear(PRIVATE_.SELDERO_v2017_04.ScanPersistenceClear ScanPersistenceClear1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceClearRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceClearRequest();
            inValue.ScanPersistenceClear = ScanPersistenceClear1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceClearResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceClear(inValue);
            return retVal.ScanPersistenceClearResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportResponse1 PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceExport(PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceExport(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportResponse ScanPersistenceExport(PRIVATE_.SELDERO_v2017_04.ScanPersistenceExport ScanPersistenceExport1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportRequest();
            inValue.ScanPersistenceExport = ScanPersistenceExport1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceExportResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceExport(inValue);
            return retVal.ScanPersistenceExportResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanDataResponse PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceGetAuxScanData(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanDataRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceGetAuxScanData(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanDataResponseScan[] ScanPersistenceGetAuxScanData(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanData ScanPersistenceGetAuxScanData1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanDataRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanDataRequest();
            inValue.ScanPersistenceGetAuxScanData = ScanPersistenceGetAuxScanData1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetAuxScanDataResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceGetAuxScanData(inValue);
            return retVal.ScanPersistenceGetAuxScanDataResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryResponse1 PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceGetFolderSummary(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceGetFolderSummary(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryResponse ScanPersistenceGetFolderSummary(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummary ScanPersistenceGetFolderSummary1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryRequest();
            inValue.ScanPersistenceGetFolderSummary = ScanPersistenceGetFolderSummary1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetFolderSummaryResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceGetFolderSummary(inValue);
            return retVal.ScanPersistenceGetFolderSummaryResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetailsResponse PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceGetScanDetails(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetailsRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceGetScanDetails(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.PersistentScanDetailsType[] ScanPersistenceGetScanDetails(PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetails ScanPersistenceGetScanDetails1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetailsRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetailsRequest();
            inValue.ScanPersistenceGetScanDetails = ScanPersistenceGetScanDetails1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceGetScanDetailsResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceGetScanDetails(inValue);
            return retVal.ScanPersistenceGetScanDetailsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubsetResponse PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceSubset(PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubsetRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceSubset(request));
        }
        
        public uint[] ScanPersistenceSubset(PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubset ScanPersistenceSubset1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubsetRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubsetRequest();
            inValue.ScanPersistenceSubset = ScanPersistenceSubset1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceSubsetResponse retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceSubset(inValue);
            return retVal.ScanPersistenceSubsetResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateResponse1 PRIVATE_.SELDERO_v2017_04.IScanPersistence.ScanPersistenceUpdate(PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateRequest request) {
            return PRIVATE_.ClientCall.Run(() => base.Channel.ScanPersistenceUpdate(request));
        }
        
        public PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateResponse ScanPersistenceUpdate(PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdate ScanPersistenceUpdate1) {
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateRequest inValue = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateRequest();
            inValue.ScanPersistenceUpdate = ScanPersistenceUpdate1;
            PRIVATE_.SELDERO_v2017_04.ScanPersistenceUpdateResponse1 retVal = ((PRIVATE_.SELDERO_v2017_04.IScanPersistence)(this)).ScanPersistenceUpdate(inValue);
            return retVal.ScanPersistenceUpdateResponse;
        }
    }
    #pragma warning restore 1591
}
